/*
 * Holds per-item attributes of one data item, such as position, names, label, default and current
 * value and device details, alongside a reference to its DA. DataSetName, ItemIndexInDataSet,
 * ControlBlockRef, DatasetRef and ApplicationID store nothing themselves and read from or write to
 * that DA, so Da must be set before any of them is used. Reading them while Da is null throws
 * NullReferenceException, and DataSetName also needs Da.Dataset to be set. Because the class is
 * marked Serializable, binary serialization also writes the referenced DA.
 */
using System;

namespace Evtavan
{
    [Serializable()]
    public class GNGPCommonAttributes
    {
        private string sPosition;
        private DA _DA;
        private string sdoName;    
        private string sdaName;    
        private string sLabel;    
        private string sDefaultValue;
        private string sSCLName;

        private int iSlNo;
        private int iDataItemName;
        private string sValue;
        private int iPositionNo;

        
        /// <summary>
        /// These two start as empty strings, unlike the other string fields, which start null.
        /// </summary>
        private string sDeviceName="";
        private string sDeviceAddress="";
        private int iStructLev0;


        public GNGPCommonAttributes()
        {
            
        }

        public int PositionNo
        {
            get { return iPositionNo; }
            set { iPositionNo = value; }
        }

        public DA Da
        {
            get { return _DA; }
            set { _DA = value; }
        }

        public string DeviceAddress
        {
            get { return sDeviceAddress; }
            set { sDeviceAddress = value; }
        }
        public string DeviceName
        {
            get { return sDeviceName; }
            set { sDeviceName = value; }
        }


        public string Position
        {
            get { return sPosition; }
            set { sPosition = value; }
        }

        /// <summary>
        /// Reads through Da.Dataset, so both Da and its Dataset must be non-null.
        /// </summary>
        public string DataSetName
        {
            get { return Da.Dataset.DataSetName; }
        }

        public string DoName
        {
            get { return sdoName; }
            set { sdoName = value; }
        }
        public string DaName
        {
            get { return sdaName; }
            set { sdaName = value; }
        }
        public string Label
        {
            get { return sLabel; }
            set { sLabel = value; }
        }
        public string DefaultValue
        {
            get { return sDefaultValue; }
            set { sDefaultValue = value; }
        }
        public int SlNo
        {
            get { return iSlNo; }
            set { iSlNo = value; }
        }
        public string SCLName
        {
            get { return sSCLName; }
            set { sSCLName = value; }
        }
        public int DataItemName
        {
            get { return iDataItemName; }
            set { iDataItemName = value; }
        }
        public string Value
        {
            get { return sValue; }
            set { sValue = value; }
        }
        public int ItemIndexInDataSet
        {
            get { return Da.IndexInDataset; }
        }

        public string ControlBlockRef
        {
            get { return Da.ControlBlockRef; }
        }
        /// <summary>
        /// The setter writes into the DA object itself, so every other holder of the same DA sees
        /// the new reference.
        /// </summary>
        public string DatasetRef
        {
            get { return Da.DatasetRef; }
            set { Da.DatasetRef = value; }
        }
        public string ApplicationID
        {
            get { return Da.ApplicationID; }
        }
        public int StructLevel0
        {
            get { return iStructLev0; }
            set { iStructLev0 = value; }
        }
    }
    
}
