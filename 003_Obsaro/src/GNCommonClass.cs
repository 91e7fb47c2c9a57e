using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro {
    /// <summary>
    /// Base Class with common functions for all GPSet type items
    /// </summary>
    [Serializable]
    public class GNGPCommonAttributes {
        private string sDeviceName = "";
        private string sDeviceAddress = "";
        private string sPosition;
        /// <summary>
        /// Variable holding complete info about a DA
        /// </summary>
        private DA _DA;
        /// <summary>
        /// Variable keeping Data Object Name
        /// </summary>
        private string sdoName;
        /// <summary>
        /// Variable keeping Data Attribute Name
        /// </summary>
        private string sdaName;
        /// <summary>
        /// Variable keeping label for the data attribute
        /// </summary>
        private string sLabel;
        /// <summary>
        /// Variable keeping default value for data attribute
        /// </summary>
        private string sDefaultValue;
        private string sSCLName;
        private int iSlNo;
        private int iDataItemName;
        private string sValue;
        private int iPositionNo;
        private int iStructLev0;
        private int itemIndex;
        public GNGPCommonAttributes() {

        }

        /// <summary>
        /// Property to return position no( same as DA Index in dataset)
        /// </summary>
        public int PositionNo {
            get { return iPositionNo; }
            set { iPositionNo = value; }
        }

        /// <summary>
        /// Property to return complete DA
        /// </summary>
        public DA Da {
            get { return _DA; }
            set { _DA = value; }
        }

        /// <summary>
        /// Property to return Device IP Address
        /// </summary>
        public string DeviceAddress {
            get { return sDeviceAddress; }
            set { sDeviceAddress = value; }
        }

        /// <summary>
        /// Property to return Device Name
        /// </summary>
        public string DeviceName {
            get { return sDeviceName; }
            set { sDeviceName = value; }
        }    

        /// <summary>
        /// Property to return position
        /// </summary>
        public string Position {
            get { return sPosition; }
            set { sPosition = value; }
        }

        /// <summary>
        /// Property to return Data Set Name
        /// </summary>
        public string DataSetName {
            // Reads through Da, so it throws if Da has not been set; the base constructor leaves
            // Da null and only GNConfigItem assigns it.
            get { return Da.Dataset.DataSetName; }
        }

        /// <summary>
        /// Property to return Do Name
        /// </summary>
        public string DoName {
            get { return sdoName; }
            set { sdoName = value; }
        }

        /// <summary>
        /// Property to return Da Name
        /// </summary>
        public string DaName {
            get { return sdaName; }
            set { sdaName = value; }
        }

        /// <summary>
        /// Property to return Label
        /// </summary>
        public string Label {
            get { return sLabel; }
            set { sLabel = value; }
        }

        /// <summary>
        /// Property to return default value 
        /// </summary>
        public string DefaultValue{
            get { return sDefaultValue; }
            set { sDefaultValue = value; }
        }

        /// <summary>
        /// Property to return sl.no
        /// </summary>
        public int SlNo {
            get { return iSlNo; }
            set { iSlNo = value; }
        }

        /// <summary>
        /// Property to return SCL Address
        /// </summary>
        public string SCLName {
            get { return sSCLName; }
            set { sSCLName = value; }
        }

        /// <summary>
        /// Property to return DataItem Name
        /// </summary>
        public int DataItemName {
            get { return iDataItemName; }
            set { iDataItemName = value; }
        }
        
        /// <summary>
        /// Property to return value 
        /// </summary>
        public string Value {
            get { return sValue; }
            set { sValue = value; }
        }
        
        /// <summary>
        /// Property to return index in dataset
        /// </summary>
        public int ItemIndexInDataSet {
            // The getter always reads Da.IndexInDataset and never returns what the setter stored
            // in itemIndex, so a value assigned here is not read back.
            get { return Da.IndexInDataset; }
            set { itemIndex = value; }
        }
        
        /// <summary>
        /// Property to return Data type
        /// </summary>
        public string DataType { get; set; }
        
        /// <summary>
        /// Property to return control blockref
        /// </summary>
        public string ControlBlockRef {
            // Like DataSetName, this and the DA-based properties below need Da to be non-null
            // before they are read.
            get { return Da.ControlBlockRef; }
        }
        
        /// <summary>
        /// Property to return dataref
        /// </summary>
        public string DatasetRef {
            get { return Da.DatasetRef;}
            // Writes through to the shared DA object, so every config item that refers to the same
            // DA sees the change.
            set { Da.DatasetRef = value; }
        }
        
        /// <summary>
        /// Property to return Application id of Device
        /// </summary>
        public string ApplicationID {
            get { return Da.ApplicationID;}
        }

        public int StructLevel0 {
            get { return iStructLev0; }
            set { iStructLev0 = value; }
        }
            
    }


    [Serializable]
    /// <summary>
    /// Class Representing the configuration Item
    /// </summary>
    public class GNConfigItem : GNGPCommonAttributes {
        /// <summary>
        /// PRogram Expression if Any
        /// </summary>
        private string sExp;
        
        /// <summary>
        /// Complex Expression Status
        /// </summary>
        private string sComplexExpStatus;
        
        /// <summary>
        /// Comparison operater when comparision value persists
        /// </summary>
        private string sCompare;

        /// <summary>
        /// Property to return Exp
        /// </summary>
        public string Exp {
            get { return sExp; }
            set { sExp = value; }
        }

        /// <summary>
        /// Property to return Compare
        /// </summary>
        public string Compare {
            get { return sCompare; }
            set { sCompare = value; }
        }

        /// <summary>
        /// Property to return StatusComplex
        /// </summary>
        public string ComplexExpStatus {
            get { return sComplexExpStatus; }
            set { sComplexExpStatus = value; }
        }

        /// <summary>
        /// Builds an item from a DA. DaName holds the DA's dataset index as text: a DA at index 3
        /// gives DaName "3".
        /// </summary>
        public GNConfigItem(DA DA) {
            Position = "0";
            DoName = "";
            DaName = DA.IndexInDataset.ToString();
            Exp = "";
            Label = DA.DefaultLabel;
            DefaultValue = DA.DefaultValue;
            SlNo = 0;
            SCLName = DA.SCLDetails;
            DataItemName = 0;
            // Value starts equal to DefaultValue, so an item that was never edited keeps the DA's
            // default.
            Value = DA.DefaultValue;
            ComplexExpStatus = "";
            StructLevel0 = 0;
            // Da is assigned last, but the properties that read through Da are not used by the
            // lines above, so the order has no effect on them.
            Da = DA;
        }
    }

    [Serializable]
    /// <summary>
    /// Collection of configuration Item class
    /// </summary>
    public class GNConfigItemCollection : CollectionBase {
        /// <summary>
        /// Initialises a new instance of GNConfigItems class, 
        /// which is a collection of GNItems
        /// </summary>
        public GNConfigItemCollection() {

        }
        /// <summary>
        /// Method To Add a new Grid Config item cionsisting of DA
        /// </summary>
        /// <param name="GNItem">Grid Config item cionsisting of DA</param>
        /// <returns>Success code</returns>
        public int Add(GNConfigItem GNItem)
        {
            // Always returns 0; there is no duplicate check, so the same item or several items for
            // one DA can be added.
            List.Add( GNItem );
            return 0;
        }

        /// <summary>
        /// Method to find the corresponding GN Config item
        /// for the given Device Attribute
        /// </summary>
        /// <param name="da">
        /// Device Attribute, corresponding to which we have to return Grid Item
        /// </param>
        /// <returns>Array of GN CONfig items</returns>
        public GNConfigItem[] FindByDA(DA da)
        {
            // Matches by reference on Da, not by value, so only items holding this exact DA
            // instance are found.
            var query = from GNConfigItem gnitm in List
                        where gnitm.Da == da
                        select gnitm;
            // Returns null rather than an empty array when nothing matches, so callers must check
            // for null.
            if (query.Count() > 0) {
                GNConfigItem[] gn = new GNConfigItem[query.Count()];
                // The query is deferred, so each Count() and ElementAt() call scans List again.
                for (int i = 0; i < query.Count(); i++)
                {
                    gn[i] = query.ElementAt(i);
                }
                return gn;
            }
            return null;
        }

        /// <summary>
        /// Method to remove the GNConfig corresponding to DA
        /// </summary>
        /// <param name="da">
        /// Device Attribute, for which GN Item have to be deleted..
        /// </param>
        /// <returns>Whether success / failure</returns>
        public bool RemoveGNConfigItemByDa(DA da)
        {
            // Both null and empty results count as nothing to remove and return false.
            GNConfigItem[] gn = FindByDA(da);
            if (gn == null){
                return false;
            }
            else if (gn.Length == 0){
                return false;
            }
            else{
                foreach (GNConfigItem gnt in gn){
                    List.Remove(gnt);
                    // Lowers the DA's GNCount once per removed item, keeping it in step with the
                    // number of items that point to that DA.
                    da.GNCount--;
                }
            }
            return true;
        }

        /// <summary>
        /// Method to insert an item in the grid config collection
        /// </summary>
        /// <param name="GNItem">Item to be inserted</param>
        /// <param name="Index">Index in which it is to be inserted</param>
        public void Insert( GNConfigItem GNItem, int Index) {
            // Index runs from 0 to Count; a value outside that range makes the list throw.
            List.Insert( Index, GNItem );
        }

        /// <summary>
        /// Method to remove an item from config item collection
        /// </summary>
        /// <param name="GNItem">Item to be removed</param>
        /// <returns>Whether success / failure</returns>
        public int Remove( GNConfigItem GNItem ) {
            // Returns -1 instead of throwing when the item is absent.
            if( List.Contains( GNItem ) ) {
                List.Remove( GNItem );
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Method to delete an item at a specified Index
        /// </summary>
        /// <param name="Index">Index at which item is to be deleted</param>
        /// <returns>Whether success / failure</returns>
        public int DeleteAt(int Index) {
            // Always returns 0; an index out of range throws from the list rather than giving a
            // failure code.
            List.RemoveAt( Index );
            return 0;
        }
        /// <summary>
        /// Property to return Grid Item by Index
        /// </summary>
        public GNConfigItem this[ int Index ] {
            get {
                // A stored object that is not a GNConfigItem comes back as null here.
                return List[Index] as GNConfigItem;
            }
            set {
                List[Index] = value;
            }
        }
    }
}
