/*
 * Links configuration entries to the DA objects they were created from and keeps them in a typed
 * list. Each GPConfigItem copies the DA's name, default label, default value and SCL details,
 * starts with zeroed counters and empty true and false values, and keeps a reference to the DA.
 * GPConfigItemCollection wraps CollectionBase with add, insert, remove and index access, plus a
 * lookup by DA and a bulk removal that lowers the DA's GPCount once per entry removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro
{
    /// <summary>
    /// GPConfigItem的实现
    /// 继承自GNGPCommonAttributes，所有的基类属性，自身作为一个GPConfigItem对象的具体表示
    /// </summary>
    [Serializable]
    public class GPConfigItem : GNGPCommonAttributes
    {
        /// <summary>
        /// True值
        /// </summary>
        private string sTrueValue;
        /// <summary>
        /// False值
        /// </summary>
        private string sFalseValue;
        /// <summary>
        /// True值
        /// </summary>
        public string TrueValue
        {
            get
            {
                return sTrueValue;
            }
            set
            {
                sTrueValue = value;
            }
        }
        /// <summary>
        /// False值
        /// </summary>
        public string FalseValue
        {
            get
            {
                return sFalseValue;
            }
            set
            {
                sFalseValue = value;
            }
        }
        /// <summary>
        /// 通过一个给定的DA实例构造一个GPConfigItem
        /// </summary>
        /// <param name="da"></param>
        public GPConfigItem(DA da)
        {
            // Both the DO name and the label start as the DA's default label, and both the value
            // and the default value start as its default value.
            Position = "0";
            DoName = da.DefaultLabel;
            DaName = da.Name;
            Label = da.DefaultLabel;
            DefaultValue = da.DefaultValue;
            SlNo = 0;
            DataItemName = 0;
            SCLName = da.SCLDetails;
            Value = da.DefaultValue;
            StructLevel0 = 0;
            TrueValue = "";
            FalseValue = "";
            // The stored DA is what FindByDA matches on, so an item created here can later be
            // found and removed by the same DA.
            Da = da;
        }
        /// <summary>
        /// 通过一个给定的DA构造一个数据集的GPConfigItem
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="DA"></param>
        public GPConfigItem(DataSet dataset, DA DA)
        {
            Position = "0";
            DoName = DA.DefaultLabel;
            DaName = DA.Name;
            Label = DA.DefaultLabel;
            DefaultValue = DA.DefaultValue;
            SlNo = 0;
            SCLName = DA.SCLDetails;
            DataItemName = 0;
            Value = DA.DefaultValue;
            StructLevel0 = 0;
            TrueValue = "";
            FalseValue = "";
            Da = DA;
        }
    }
    /// <summary>
    /// GPConfigItemCollection的实现
    /// 用于管理GPConfigItem
    /// </summary>
    [Serializable]
    public class GPConfigItemCollection : CollectionBase
    {
        /// <summary>
        /// 基类
        /// </summary>
        public GPConfigItemCollection()
        {
        }
        /// <summary>
        /// 添加一个
        /// </summary>
        /// <param name="GPItem"></param>
        /// <returns></returns>
        public int Add(GPConfigItem GPItem)
        {
            // Returns 0 on every add rather than the position the item landed at.
            List.Add(GPItem);
            return 0;
        }
        /// <summary>
        /// 插入一个
        /// </summary>
        /// <param name="GPItem"></param>
        /// <param name="Index"></param>
        public void Insert(GPConfigItem GPItem, int Index)
        {
            List.Insert(Index, GPItem);
        }
        /// <summary>
        /// 删除一个
        /// </summary>
        /// <param name="GPItem"></param>
        /// <returns></returns>
        public int Remove(GPConfigItem GPItem)
        {
            // Returns 0 when the item was present and removed and -1 when it was not, so callers
            // can tell a missing item from a removal.
            if (List.Contains(GPItem))
            {
                List.Remove(GPItem);
                return 0;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// 按位置删除
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public int DeleteAt(int Index)
        {
            // An index outside the list throws ArgumentOutOfRangeException from the underlying
            // list; the 0 return only signals success.
            List.RemoveAt(Index);
            return 0;
        }
        /// <summary>
        /// 索引器
        /// </summary>
        public GPConfigItem this[int Index]
        {
            get
            {
                // The as-cast yields null for an entry that is not a GPConfigItem instead of
                // throwing.
                return List[Index] as GPConfigItem;
            }
            set
            {
                List[Index] = value;
            }
        }
        /// <summary>
        /// 通过一个DA寻找GPConfig数组
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        public GPConfigItem[] FindByDA(DA da)
        {
            // Items are matched to the DA with ==; the query is deferred, so each Count() and
            // ElementAt below walks the list again.
            IEnumerable<GPConfigItem> gpitms = from GPConfigItem gpitm in List where gpitm.Da == da select gpitm;
            // When no item matches, null is returned, not an empty array, so callers must check
            // for null.
            if (gpitms.Count() > 0)
            {
                GPConfigItem[] gpitmary = new GPConfigItem[gpitms.Count()];
                for (int i = 0; i < gpitms.Count(); i++)
                {
                    gpitmary[i] = gpitms.ElementAt(i);
                }
                return gpitmary;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 通过一个给定的DA删除GPConfig
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        public bool RemoveGPConfigItemByDa(DA da)
        {
            // The matches are copied into an array first, so removing them from List inside the
            // loop does not disturb the enumeration.
            GPConfigItem[] gps = FindByDA(da);
            if (gps == null)
            {
                return false;
            }
            if (gps.Length == 0)
            {
                return false;
            }
            foreach (var gpitem in gps)
            {
                List.Remove(gpitem);
                // GPCount drops by one for each removed item, e.g. three matching entries lower it
                // by three.
                da.GPCount = da.GPCount - 1;
            }
            return true;
        }
    }
}
