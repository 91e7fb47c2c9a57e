/*
 * Holds the settings of one control block for display in a PropertyGrid. Public properties wrap
 * private fields, and the Category, DisplayName and ReadOnly attributes set how the grid shows
 * them, while Browsable(false) hides the device and node reference fields. GSEControl derives from
 * it and fills these properties in its constructor.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace IED_Config_Tool
{
    /// <summary>
    /// Marked Serializable so a control block can be saved with the rest of the project, which
    /// means the fields it holds, including the DataSet behind DataSetRef, need serializable types.
    /// </summary>
    [Serializable]
   public  class ControlBlock
   {
       
        List<VI> ControlBlockValues = new List<VI>();
        string strComm;
        string strname;
        string strdesc;
        string strID;
        string strcbOrgName;
        string strCBName;
        string strDataset;
        string strconf;
        string strsqnum;
        /// <summary>
        /// Unlike most string fields here, the logical device name and the prefix, lnClass and inst
        /// fields start as empty strings, so reading them on a new object never gives null.
        /// </summary>
        string strLDName="";
        DataSet dsRef;
        string strprefix = "";
        string strlnClass = "";
        string strinst = "";

       [Category("Control Block Properties")]
       public string desc
        {
            set { strdesc = value; }
            get { return strdesc; }
        }

       [Category("Control Block Properties")]
       public string ID
        {
            set { strID = value; }
            get { return strID; }
        }

       /// <summary>
       /// Shares the display name GOOSE Name with the editable name property but is read-only.
       /// GSEControl's constructor sets both to the same value, so this one keeps the starting name
       /// after name is edited.
       /// </summary>
       [Category("Control Block Properties"), ReadOnly(true)]
       [DisplayName("GOOSE Name")]
       public string CBOrginalName
        {
            set { strcbOrgName = value; }
            get { return strcbOrgName; }
        }

       [Category("Control Block Properties")]
       [DisplayName("GOOSE Name")]
       [Description("Name of GOOSE.Changing will reflect on all subscribers")]
       public string name
        {
            set { strname = value; }
            get { return strname; }
        }

       [Category("Control Block Properties"), ReadOnly(true)]
       public string DataSetName
        {
            set { strDataset = value; }
            get { return strDataset; }
        }

       [Category("Control Block Properties"), ReadOnly(true)]
       [DisplayName("Configuration Revision")]
       public string confRev
        {
            set { strconf = value; }
            get { return strconf; }
        }

       [ReadOnly(true)]
       [Category("Control Block Properties")]
       [DisplayName("State Number")]
        public string sqNum
        {
            set { strsqnum = value; }
            get { return strsqnum; }
        }

       /// <summary>
       /// Browsable(false) keeps this and the following reference properties out of the grid while
       /// leaving them settable from code.
       /// </summary>
       [Browsable(false)]
       public string CBLDeviceName
        {
            set { strLDName = value; }
            get { return strLDName; }
        }

       [Browsable(false)]
       public DataSet DataSetRef
        {
            set { dsRef = value; }
            get { return dsRef; }
        }

       [Browsable(false)]
       public string prefix
        {
            set { strprefix = value; }
            get { return strprefix; }
        }

       [Browsable(false)]
       public string lnClass
        {
            set { strlnClass = value; }
            get { return strlnClass; }
        }

       [Browsable(false)]
       public string inst
        {
            set { strinst = value; }
            get { return strinst; }
        }
   }
}
