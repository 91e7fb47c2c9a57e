using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
	public partial class frmWidgetConf : System.Windows.Forms.Form
	{
        #region Components
        private System.ComponentModel.IContainer components;    
        private System.Windows.Forms.ImageList imageList1;
        private GradiantGroupBox gradiantGroupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFileName;
        private System.Windows.Forms.DataGridView grdAnnuanciationView;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private GradientTableLayoutPanel gradientTableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Label lblHead;
        private GlassButton btnAddNewFile;
        private GlassButton btnSaveConf;
        private GlassButton btnDeleteFile;
        private GlassButton btnActivateConf;
        private GradientTableLayoutPanel gradientTableLayoutPanel2;
        private System.Windows.Forms.Panel panel2;
        private GlassButton btnGridSetOk;
        private System.Windows.Forms.Label lblCols;
        private System.Windows.Forms.NumericUpDown txtBoxRow;
        private System.Windows.Forms.Label lblRows;
        private System.Windows.Forms.NumericUpDown txtBoxColumn;
        private GradiantGroupBox grpBxNewFileName;
        private GlassButton btnFileNameCancel;
        private GlassButton btnCreateNewFileOK;
        private System.Windows.Forms.TextBox txtCreateNewFileName;
        private System.Windows.Forms.RadioButton rBtnReport;
        private System.Windows.Forms.RadioButton rBtnGoose;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.GroupBox gBox_Grid;
        private System.Windows.Forms.Label lblHelp;
        private GlassButton btnDeleteConfig;
        private System.Windows.Forms.GroupBox gBox_List;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox grpBxPreview;
        private GlassButton btnClearConf;
        private System.Windows.Forms.Panel panel1;
        private GlassButton btnClearACell;
        private GlassButton btnEditName;
        #endregion

        #region Variables

        private GlobalVariables m_GlobalVars;

        private int iLastSelectedWidget;

        private Dictionary<string, string> dictRowCol;
        private Dictionary<string, string> dictWidgetList;

        private string sForeColor;
        private string sBackColor;
        private string sColoOn;
        private string sColorOff;
        private string sPointerColor;
        private string sFontSize;

        private ArrayList[,] m_WidgetItemsColl;
        private ArrayList[] m_TempWidgetItems;
        private ArrayList m_DatasetColl;
        private WidgetContainer m_WidgetCntnr;
        private int m_iWidgetRowPos;
        private int m_iWidgetColPos;

        private XmlDocument oXmlDoc;

        private string sDisplay1DataItem;
        private string sDisplay2DataItem;
        private string sDisplay3DataItem;

        private System.ComponentModel.ComponentResourceManager resources;

        public bool bCanClose;
        #endregion       

        #region Local Variables

		private string enterFilename;

		private string ValidWidgetType;
        
		private string Position;

		private string Information;

		private string DataSignal;

		private string Warning;

		private string ValidName;

		private string AlredyExists;

		private string AreUSure;

		private string Confirm;

		private string FileDeleted;

		private string Activted;

		private string InvalidDatatype;

        private string sSavedSuccess;
        private string sErrorInSavivng;
        private string sPlzSelectDataItemMsg;
        private string ctrlDrag;
        private string clrDest;
        private string sEmptyWidgetMsg;
        private string sInvalidSpanVal;
        private string sEmptyDatasetSignalForWidget;
		private string sSelectFileMsg;
		private string sConfirm;
        private string sSuccess;
        private string sInfoCap;
        private string sFail;
        public string sCloseMsg1;
        public string sCloseMsg2;

        private bool _fileload = false;

        private bool fileLoaded;
        private bool gridSettingCheck = false;

        private string sLoadedFileName;

        private bool bTextChangeReq;
		#endregion

        private bool loadingWidget = false;
        private bool bHitLeft = false;

        private bool bHitCtrl = false;

        private int iCurCellRowNum;
        private int iCurCellColNum;

        private IntPtr intPtr;
    }
}
