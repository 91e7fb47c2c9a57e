/*
 * Serializable, cloneable model classes for type definitions and data references. DAType holds BDA
 * items, DOType holds a mixed list of DA and SDO items, and FCDA refers to a data item by device,
 * class, instance, prefix and names. Each Clone starts from MemberwiseClone and then rebuilds the
 * lists that must not be shared. DOType.GetDAItems walks its items, recursing through nested SDOs
 * via fetchDAinSDOItems, and returns only the attributes with a given fc value inside trimmed
 * copies of the SDOs.
 */
using System;
using System.Collections.Generic;


namespace IED_Config_Tool
{
    [Serializable]
    public class DAType : ICloneable
    {
        #region PRIVATE_VARIABLES
        private string strName = "";
        /// <summary>
        /// Public field that starts empty. Clone replaces it in the copy with a new list of
        /// BDA.Clone results.
        /// </summary>
        public List<BDA> BDAItems = new List<BDA>();
        private string strPath = "";
        #endregion

        #region PROPERTIES
        public string id
        {
            get { return strName; }
            set { strName = value; }
        }

        public string Path
        {
            get { return strPath; }
            set { strPath = value; }
        }
        #endregion

        #region FUNCTIONS
        public DAType()
        {
            
        }
        public DAType(string id)
        {
            this.id = id;
        }
        #endregion

        public object Clone()
        {
            DAType instance = (DAType)this.MemberwiseClone();
            List<BDA> temp = new List<BDA>();
            foreach (BDA obj in this.BDAItems)
            {
                temp.Add((BDA)obj.Clone());
            }
            instance.BDAItems = temp;
            return instance;
        }
    }

    /// <summary>
    /// Clone is shallow: the copy shares daType and MappedItem with the original. The strings,
    /// which are immutable, and the flags need no further copying.
    /// </summary>
    [Serializable]
    public class DA : ICloneable
    {
        #region PRIVATE_VARIABLES
        private string strdevice = "";
        private string strName = "";
        private string strType = "";
        private string strbType = "";
        private string strfc = "";
        private string strPath = "";
        private string strdchg = "";
        private DAType _DaType;
        private bool isLeaf = false;
        private string strMapPath = "";
        private bool isMapped = false;
        private object mappedItem = null;
        #endregion

        #region PROPERTIES
        public string DataSetDeviceName
        {
            get { return strdevice; }
            set { strdevice = value; }
        }
        public string Path
        {
            get { return strPath; }
            set { strPath = value; }
        }
        public string name
        {
            get { return strName; }
            set { strName = value; }
        }

        public string type
        {
            get { return strType; }
            set { strType = value; }
        }

        public string bType
        {
            get { return strbType; }
            set { strbType = value; }
        }

        public string fc
        {
            get { return strfc; }
            set { strfc = value; }
        }

        public string dchg
        {
            get { return strdchg; }
            set { strdchg = value; }
        }

        public DAType daType
        {
            get { return _DaType; }
            set { _DaType = value; }
        }

        public bool IsLeaf
        {
            get { return isLeaf; }
            set { isLeaf = value; }
        }

        public string MapPath
        {
            get { return strMapPath; }
            set { strMapPath = value; }
        }
        
        public bool IsMapped
        {
            get { return isMapped; }
            set { isMapped = value; }
        }

        public object MappedItem
        {
            get { return mappedItem; }
            set { mappedItem = value; }
        }
        #endregion

        public DA()
        {

        }

        /// <summary>
        /// Parameters come in the order name, type, btype, fc, so callers must pass fc last, after
        /// btype.
        /// </summary>
        public DA(string name, string type, string btype, string strfc)
        {
            this.name = name;
            this.type = type;
            this.fc = strfc;
            this.bType = btype;
        }

        public object Clone()
        {
            return (DA)this.MemberwiseClone();
        }
    }

    [Serializable]
    public class DOType : ICloneable
    {
        #region PRIVATE_VARIABLES
        private string strID = "";
        private string strcdc = "";
        /// <summary>
        /// Holds DA and SDO objects typed as object. Every method here tells them apart by runtime
        /// class name, so items of any other class are skipped by GetDAItems and dropped by Clone.
        /// </summary>
        public List<object> DAItems = new List<object>();
        /// <summary>
        /// Counter shared through the instance by GetDAItems and the recursive fetchDAinSDOItems.
        /// It is reset to 0 before each top-level SDO and raised by each matching DA at any depth
        /// beneath it.
        /// </summary>
        private int iDACnt = 0;
        /// <summary>
        /// Replaced by a new list at the start of each GetDAItems call. The returned list is this
        /// same object, which stays in the field until the next call.
        /// </summary>
        private List<object> DAItemscolne = new List<object>();
        #endregion

        #region PROPERTIES
        public string id
        {
            get { return strID; }
            set { strID = value; }
        }

        public string cdc
        {
            get { return strcdc; }
            set { strcdc = value; }
        }
        #endregion

        #region FUNCTIONS
        /// <summary>
        /// Returns matching DA items by reference and, for each SDO, a new SDO whose type holds
        /// only its matching items. An entry is skipped when the same object or the same Path was
        /// already added. Example with fc ST: items a(ST, Path p1), b(MX) and c(ST, Path p1) give
        /// [a], since b fails the fc test and c repeats p1.
        /// </summary>
        public List<object> GetDAItems(string fc)
        {
            DAItemscolne = new List<object>();
            List<string> lststrPaths = new List<string>();
            for (int i = 0; i < DAItems.Count; i++)
            {
                // Name compares the exact class name, so a subclass of DA or SDO matches neither
                // branch.
                if (DAItems[i].GetType().Name == "DA")
                {
                    DA tempDa = (DA)DAItems[i];
                    if (tempDa.fc == fc && !DAItemscolne.Contains(tempDa) && !lststrPaths.Contains(tempDa.Path))
                    {
                        DAItemscolne.Add(tempDa);
                        lststrPaths.Add(tempDa.Path);
                    }
                }
                else if (DAItems[i].GetType().Name == "SDO")
                {
                    SDO tempSdo = (SDO)DAItems[i];
                    SDO newSdo = new SDO();
                    newSdo.name = tempSdo.name;
                    newSdo.type = tempSdo.type;
                    newSdo.Path = tempSdo.Path;
                    newSdo.doType = new DOType();

                    iDACnt = 0;
                    fetchDAinSDOItems(newSdo, tempSdo, fc);
                    // An SDO with no matching attribute anywhere below it leaves iDACnt at 0 and
                    // is left out of the result.
                    if (iDACnt > 0 && !DAItemscolne.Contains(newSdo) && !lststrPaths.Contains(newSdo.Path))
                    {
                        DAItemscolne.Add(newSdo);
                        lststrPaths.Add(newSdo.Path);
                    }
                }
            }
            return DAItemscolne;
        }

        /// <summary>
        /// Copies the nesting of sdoActual into sdoNew. Each nested SDO gets a new skeleton, added
        /// even when nothing under it matches, while only matching DAs are added and counted.
        /// Example with FC ST: SDO X holding SDO Y (no ST items) and DA d (ST) gives an X copy
        /// holding an empty Y copy and d, with iDACnt at 1.
        /// </summary>
        private void fetchDAinSDOItems(SDO sdoNew, SDO sdoActual, string FC)
        {
            for (int i = 0; i < sdoActual.doType.DAItems.Count; i++)
            {
                if (sdoActual.doType.DAItems[i].GetType().Name == "DA")
                {
                    DA tempDa = (DA)sdoActual.doType.DAItems[i];
                    if (tempDa.fc == FC && !sdoNew.doType.DAItems.Contains(tempDa))
                    {
                        // The DA is added by reference, not cloned, so changes made to it through
                        // the result also change the source type.
                        sdoNew.doType.DAItems.Add(tempDa);
                        iDACnt++;
                    }
                }
                else if (sdoActual.doType.DAItems[i].GetType().Name == "SDO")
                {
                    SDO tempSdo = (SDO)sdoActual.doType.DAItems[i];
                    SDO newSdo = new SDO();
                    newSdo.name = tempSdo.name;
                    newSdo.type = tempSdo.type;
                    newSdo.Path = tempSdo.Path;
                    newSdo.doType = new DOType();
                    if (!sdoNew.doType.DAItems.Contains(newSdo))
                    {
                        sdoNew.doType.DAItems.Add(newSdo);
                    }
                    fetchDAinSDOItems(newSdo, tempSdo, FC);
                }
            }
        }

        public DOType()
        {

        }

        public DOType(string id)
        {
            this.id = id;
        }
        #endregion

        /// <summary>
        /// DA and SDO items are cloned one by one. DAItemscolne and iDACnt are still copied by
        /// MemberwiseClone, so the copy shares the last GetDAItems result list with this object.
        /// </summary>
        public object Clone()
        {
            DOType instance = (DOType)this.MemberwiseClone();
            List<object> temp = new List<object>();
            foreach (object obj in this.DAItems)
            {
                if (obj.GetType().Name == "DA")
                {
                    temp.Add(((DA)obj).Clone());
                }
                else if (obj.GetType().Name == "SDO")
                {
                    temp.Add(((SDO)obj).Clone());
                }
            }
            instance.DAItems = temp;
            return instance;
        }
    }
    

    [Serializable]
    public class FCDA : ICloneable
    {
        #region PRIVATE_VARIABLES
        private string ldinst = "";
        private string lnclass = "";
        private string strfc = "";
        private string lninst = "";
        /// <summary>
        /// Unlike the other strings, these two start null, so doname and daname stay null until
        /// set.
        /// </summary>
        private string strdoName;
        private string strdaName;
        private string strprefix = "";
        private List<DO> _do = new List<DO>();
        private DA _da = null;
        #endregion

        #region PROPERTIES
        public string ldInst
        {
            get { return ldinst; }
            set { ldinst = value; }
        }

        public string prefix
        {
            get { return strprefix; }
            set { strprefix = value; }
        }

        public string lnInst
        {
            get { return lninst; }
            set { lninst = value; }
        }

        public string lnClass
        {
            get { return lnclass; }
            set { lnclass = value; }
        }

        public string fc
        {
            get { return strfc; }
            set { strfc = value; }
        }

        public string doname
        {
            get { return strdoName; }
            set { strdoName = value; }
        }

        public string daname
        {
            get { return strdaName; }
            set { strdaName = value; }
        }

        public List<DO> DORef
        {
            get { return _do; }
            set { _do = value; }
        }

        public DA DARef
        {
            get { return _da; }
            set { _da = value; }
        }
        #endregion

        #region FUNCTIONS
        public FCDA()
        {
            
        }

        /// <summary>
        /// Parameter order differs from the field order: DAname comes after doName, and Prefix
        /// comes last.
        /// </summary>
        public FCDA(string LDevice, string lnclassvalue, string fcValue, string lnInstValue, string doName, string DAname, string Prefix)
        {
            this.ldInst = LDevice;
            this.lnClass = lnclassvalue;
            this.fc = fcValue;
            this.lnInst = lnInstValue;
            this.doname = doName; 
            this.prefix = Prefix;
            this.daname = DAname;
        }

        #endregion
        /// <summary>
        /// DORef is rebuilt from DO.Clone results, and a null DORef becomes an empty list in the
        /// copy. DARef stays shared with the original.
        /// </summary>
        public object Clone()
        {
            FCDA instance = (FCDA)this.MemberwiseClone();
            List<DO> temp = new List<DO>();
            if (this.DORef != null)
            {
                foreach (DO obj in this.DORef)
                {
                    temp.Add((DO)obj.Clone());
                }
            }
            instance.DORef = temp;
            
            return instance;
        }
    }
}
