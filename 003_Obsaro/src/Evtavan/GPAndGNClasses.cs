using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;



namespace Evtavan
{
    /// <summary>
    /// Represents an item in GN Gate Configuration Item list
    /// </summary>
    [Serializable]
    public class GNConfigItem: GNGPCommonAttributes
    {
        #region Private Members

        private string sExp;
        private string sComplexExpStatus;
        private string sCompare;

        #endregion

        #region Public Operations & Properties
        public string Exp { get=> sExp;set => sExp=value; }
        /// <summary>
        /// The Comparison such as - > >= etc
        /// </summary>
        public string Compare { get => sCompare; set => sCompare=value; }
        public string ComplexExpStatus { get => sComplexExpStatus; set => sComplexExpStatus=value; }
        #endregion

        #region Constructors


        /// <summary>
        /// Create a new instance of GNConfigItem
        /// </summary>
        /// <param name="DA">The Data Attribute to map to the GateNumber data item</param>
        public GNConfigItem(DA DA)
        {
            Position = "0";//from base class

            DoName = string.Empty;//from base class
            // DaName holds the DA's position in its dataset as text, not the attribute name.
            DaName = DA.IndexInDataset.ToString();//from base class
            Exp = string.Empty;
            Label =DA.DefaultLabel;//from base class
            DefaultValue = DA.DefaultValue;//from base class Default Value should come from DA.Default value
            // SlNo and DataItemName start at zero and are expected to be assigned once the item is
            // placed in a collection.
            SlNo = 0; //from base class initial value is zero 
            SCLName = DA.SCLDetails;//from base class
            DataItemName = 0;//from base class
            Value = DA.DefaultValue;//from base class
            ComplexExpStatus = string.Empty;
            StructLevel0 = 0;
            Da = DA;//from base class
        }

        #endregion

    }

    /// <summary>
    ///  This is the backbone for the Gate Number Configuration of any protection element. For each expected sub function in a protection function you will have 8,16 or 32 configurable boolean type.
    /// see the GandP_Lib4 library for details
    /// </summary>
    [Serializable]
    public class GNConfigItemCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Create an instance of GNConfigCollection
        /// </summary>
        public GNConfigItemCollection()
        {
        }

        /// <summary>
        /// Add a new Gate number configuration item
        /// </summary>
        /// <param name="GNItem"></param>
        /// <returns></returns>
        public int Add(GNConfigItem GNItem)
        {
            // No duplicate check: the same DA can map to several gate items, which is why FindByDA
            // returns an array.
            List.Add(GNItem);
            return 0;
        }

        /// <summary>
        /// Find a  Gate Number Config Item based on the matching DA. 
        /// </summary>
        /// <param name="da"></param>
        /// <returns></returns>
        public GNConfigItem [] FindByDA(DA da)
        {
            // Matches by object reference, so a different DA instance with equal fields is not
            // found.
            var n = this.Cast<GNConfigItem>().Where(gnitm => gnitm.Da == da);
            if (n.Count() > 0)
            {
                // n is re-evaluated by each Count and ElementAt call, so filling the array walks
                // the list repeatedly.
                GNConfigItem[] gnitem = new GNConfigItem[n.Count()];
                for (int nCount = 0; nCount < n.Count(); nCount++)
                {
                    gnitem[nCount] = n.ElementAt(nCount);
                }
                return gnitem;
            }
            else
                return null;
        }

        /// <summary>
        /// Removes every item mapped to da and lowers da.GNCount once per removed item, keeping the
        /// count in step with the collection.
        /// </summary>
        public bool RemoveGNConfigItemByDa(DA da)
        {

            GNConfigItem[] gnItems = FindByDA(da);
            if (gnItems == null)
                return false;

            // FindByDA never returns an empty array, so only the null check decides the result in
            // practice.
            if (gnItems.Length == 0)
                return false;

            foreach (GNConfigItem g in gnItems)
            {
                List.Remove(g);
                da.GNCount = da.GNCount - 1;
            }
            return true;
        }
        /// <summary>
        /// Insert a Gate Number Config Item at a particular position
        /// </summary>
        /// <param name="GNItem"></param>
        /// <returns></returns>
        public void Insert(GNConfigItem GNItem, int Index)
        {
            List.Insert(Index, GNItem);
        }


        /// <summary>
        /// Remove a Gate Number Config Item from the collection
        /// </summary>
        /// <param name="GNItem"></param>
        /// <returns></returns>
        public int Remove(GNConfigItem GNItem)
        {
            if (List.Contains(GNItem))
            {
                List.Remove(GNItem);
                return 0;
            }
            else
                return -1;

        }

        /// <summary>
        /// Remove an item present at a given position,
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public int DeleteAt(int Index)
        {
            List.RemoveAt(Index);
            return 0;
        }

        /// <summary>
        /// Get a Gate Number Config Item matching a particular index
        /// </summary>
        public GNConfigItem this[int Index]
        {
            get
            {
                return List[Index] as GNConfigItem;
            }
            set
            {
                List[Index] = value;
            }
        }
    }

    /// <summary>
    ///  IED Datamodel is a collection of Logical Nodes and that is a collection of Data Object.
    ///  As we travel down the hierarchial datamodel eg IED>LD>LN>Dataobject, we add FCDO references in each DO. Each DO can have childrens and those childrens can have their own childrens
    ///  DO is a class defined to represent these Daataobjects.This DO class is inherited from IDD specification
    /// </summary>
    [Serializable]
    public class DO : ICloneable
    {
        private DO _ParentDO;
        private int iDADOIndex;
        private string sDOName;
        private string sDOID;
        private LEAF _sclLeaf;//this identifies the node in SCL.

        private IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;

        private List<DO> _InnerDO = new List<DO>();

        private List<DA> _DAs = new List<DA>();

        public IEDs.CompareStatuses CompareStatus
        {
            get { return _CompareStatus; }
            set { _CompareStatus = value; }
        }
        public DO ParentDO { get => _ParentDO; set => _ParentDO=value; }
        public int DADOIndex { get => iDADOIndex; set => iDADOIndex=value; }

        /// <summary>
        /// DO has a parameterizied constructor. It overwrites its name.
        /// </summary>
        /// <param name="DOName"></param>
        public DO(string DOName)
        {
            sDOName = DOName;
            DOID = DOName;
        }
        
        public string DOID { get => sDOID; set => sDOID=value; }

        /// <summary>
        /// DO name is the name of the Data Object
        /// </summary>
        public string Name
        {
            get { return sDOName; }
            set { sDOName = value; }
        }
        
        /// <summary>
        /// This has all the inner DO's of an existing DO.
        /// Parent DO>inner Do's>each inner DO
        /// </summary>
        public List<DO> InnerDO
        {
            get { return _InnerDO; }
            set { _InnerDO = value; }
        }

        /// <summary>
        /// This is the leaf of the XML navigator which identifies the node in the XML tree structure.If the leaft belongs to LN, the part of it identifies the LN.
        /// </summary>
        public LEAF SclLeaf
        {
            get { return _sclLeaf; }
            set { _sclLeaf = value; }
        }

        /// <summary>
        /// This indexer takes an integer to get to a particular inner DO. Inner DO's is a List
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public DO this[int Index]
        {
            get
            {
                // Out-of-range indexes return null instead of throwing; negative indexes still
                // throw.
                if (_InnerDO.Count > Index)
                {
                    return _InnerDO[Index] as DO;
                }
                else
                    return null;
            }
            set
            {
                // Writes past the end are silently ignored rather than appending.
                if (_InnerDO.Count > Index)
                {
                    _InnerDO[Index] = value as DO;
                }
            }
        }

        /// <summary>
        /// This indexer takes a string DOname parameter to get a particular inner DO.
        /// </summary>
        /// <param name="DoName"></param>
        /// <returns></returns>
        public DO this[string DoName]//indexer for inner DO list
        {
            get
            {
                foreach (DO dObject in _InnerDO)
                {
                    // Lookup is case-insensitive and returns the first matching name.
                    if (dObject.Name.Equals(DoName, StringComparison.OrdinalIgnoreCase))
                        return dObject;
                }
                return null;
            }
        }

        /// <summary>
        /// Adds a new Data Object at the IED or LN level. Note - This is a report object
        /// </summary>
        /// <param name="DOName"></param>
        public DO AddDO(string DOName)
        {
            // Adding a name that already exists, ignoring case, returns the existing DO, so
            // repeated calls never create duplicates.
            foreach (DO dObject in _InnerDO)
            {
                if (dObject.Name.Equals(DOName, StringComparison.OrdinalIgnoreCase))
                {
                    return dObject;//If the DO already exist return the existing DO
                }
            }

            DO newDO = new DO(DOName);
            newDO.ParentDO = this;
            _InnerDO.Add(newDO);

            return newDO;//return the new one.

        }

        /// <summary>
        /// Adds an existing DO as an inner DO
        /// </summary>
        /// <param name="item"></param>
        public void AddDO(DO item)
        {
            // A DO that already has a parent keeps it, so one DO can appear under several parents
            // while pointing back to only the first.
            if (!_InnerDO.Contains(item))
            {
                if (item.ParentDO == null)
                    item.ParentDO = this;
                _InnerDO.Add(item);
            }
        }

        /// <summary>
        /// Helper Function added 29-05-2017
        /// </summary>
        /// <param name="_do"></param>
        /// <returns></returns>
        public int IndexofDO(DO _do)
        {
            for (int indx = 0; indx < InnerDO.Count; indx++)
            {
                if (InnerDO[indx] == _do)
                    return indx;

            }
            return -1;
        }
        /// <summary>
        /// Remove a DO based on DO name
        /// </summary>
        /// <param name="DOName"></param>
        public void RemoveDO(string DOName)
        {
            // Removing inside the foreach is safe only because the method returns immediately
            // after.
            foreach (DO dObject in _InnerDO)
            {
                if (dObject.Name.Equals(DOName, StringComparison.OrdinalIgnoreCase))
                {
                    _InnerDO.Remove(dObject);
                    return;
                }
            }
        }
        /// <summary>
        /// Remove DO at a particular Index
        /// </summary>
        /// <param name="Index"></param>
        public void RemoveDOAt(int Index)
        {
            if(_InnerDO.Count >Index )
            {
                _InnerDO.RemoveAt(Index);
            }
        }

        /// <summary>
        /// Proper as of 12/12/2014 .DAs is the list of Data Attributes in the current DO
        /// </summary>
        public List<DA> DAs
        {
            get { return _DAs; }
            set { _DAs = value; }
        }

        /// <summary>
        /// Add FCDA data item to this IEC61850 data item. A datam item is Collection of Datatypes
        /// </summary>
        /// <param name="item"></param>
        public void AddDA(DA item)
        {

            // The DA's ParentDO is always overwritten, unlike AddDO, so the last owner wins.
            if (!_DAs.Contains(item))
            {
                item.ParentDO = this;
                _DAs.Add(item);
            }
        }

        /// <summary>
        /// Add a new DataAttribute to this data object
        /// </summary>
        /// <param name="DAName"></param>
        /// <param name="dataset"></param>
        public void AddDA(string DAName, DataSet dataset)
        {
            foreach (DA daObject in _DAs)
            {
                // Name comparison here is case-sensitive, unlike the DO name lookups.
                if (daObject.Name == DAName)
                    return;
            }
            DA _da = new DA(DAName, dataset);
            _da.ParentDO = this;
            _DAs.Add(_da);
        }

        /// <summary>
        /// Add a new DataAttribute to this data object
        /// </summary>
        /// <param name="DAName"></param>
        /// <param name="Type"></param>
        /// <param name="dataset"></param>
        public void AddDA(string DAName, DA.DataTypes Type, DataSet dataset)
        {

            foreach (DA daObject in _DAs)
            {
                if (daObject.Name == DAName)
                    return;
            }
            DA _da = new DA(DAName, Type, dataset);
            _da.ParentDO = this;
            _DAs.Add(_da);
        }

        /// <summary>
        /// Add a new DataAttribute to this data object
        /// </summary>
        /// <param name="DAName"></param>
        /// <param name="Type"></param>
        public void AddDA(string DAName, DA.DataTypes Type,string SCLDetails,DataSet dataset)
        {

            foreach (DA daObject in _DAs)
            {
                if (daObject.Name == DAName)
                    return;
            }
            DA _da = new DA(DAName, Type,SCLDetails, dataset);
            _da.ParentDO = this;
            _DAs.Add(_da);
        }

        /// <summary>
        /// Remove a DA from this data object
        /// </summary>
        /// <param name="DAName"></param>
        public void RemoveDA(string DAName)
        {
            foreach (DA daObject in _DAs)
            {
                if (daObject.Name == DAName)
                {
                    _DAs.Remove(daObject);
                    return;
                }
            }
        }

        public void RemoveDA(DA _da)
        {
            foreach (DA daObject in _DAs)
            {
                if (daObject == _da)
                {
                    _DAs.Remove(daObject);
                    return;
                }
            }
        }

        public object Clone()
        {
            // New lists are built but their DO and DA elements are shared with the source, so
            // changes to a child show in both copies.
            DO theClone = new DO(this.Name);
            if (ParentDO!=null)
                theClone.ParentDO = ParentDO;
            theClone.DADOIndex = DADOIndex;
            theClone.DOID = DOID;
            if (InnerDO != null)
                theClone.InnerDO = InnerDO.ToArray().ToList();
            if (DAs != null)
                theClone.DAs = DAs.ToArray().ToList();
            return theClone;
        }

        /// <summary>
        /// Same shallow copy as Clone, but returns DO directly and always copies ParentDO,
        /// including null.
        /// </summary>
        public DO CloneForLogging()
        {
            DO theClone = new DO(this.Name);
            theClone.ParentDO = ParentDO;
            theClone.DADOIndex = DADOIndex;
            theClone.DOID = DOID;
            if (InnerDO != null)
                theClone.InnerDO = InnerDO.ToArray().ToList();
            if (DAs != null)
                theClone.DAs = DAs.ToArray().ToList();//shallow copy.
            return theClone;

        }

    }
}
