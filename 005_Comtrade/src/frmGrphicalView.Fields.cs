/*
 * Declares the controls and components of frmGrphicalView as fields only: a toolbar panel with
 * grouped buttons, check and radio boxes, split containers, a zoom scroll bar, a delta label, a
 * background worker and a timer. Nothing here creates them, so each stays null until assigned.
 */
namespace Comtrade
{
    partial class frmGrphicalView
    {
        // Designer control fields that no other part of the form declares.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel_ToolBar;
        private Obsaro.GlassButton btnPcktLoss;
        private System.Windows.Forms.GroupBox grpInterPolate;
        private System.Windows.Forms.CheckBox chkInterpolation;
        private System.Windows.Forms.GroupBox groupBox1;
        private Obsaro.GlassButton btnExport;
        private System.Windows.Forms.GroupBox grpBoxPopOut;
        private System.Windows.Forms.GroupBox grpBoxShowMisc;
        private System.Windows.Forms.GroupBox grpBoxCursor;
        private System.Windows.Forms.RadioButton rdBtnZoomOut;
        private System.Windows.Forms.RadioButton rdBtnZoonIn;
        private System.Windows.Forms.Button glassBtnResetZoom;
        private System.Windows.Forms.RadioButton rdBtnScroll;
        private System.Windows.Forms.GroupBox grpBoxMarker;
        private System.Windows.Forms.Button glasBtnEdit;
        private System.Windows.Forms.Button glassBtnAdd;
        private System.Windows.Forms.GroupBox grpBoxChart;
        private System.Windows.Forms.Button glassBtnAlignChrt;
        private System.Windows.Forms.Button glassBtnChartEdit;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.HScrollBar hScrollBarZoom;
        private System.Windows.Forms.SplitContainer splitChanelDetails;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblDeltaDisplay;
        /// <summary>
        /// DoWork runs on a thread-pool thread, so work there must not touch these controls
        /// directly.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorker;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler may update controls
        /// but blocks the UI while it runs.
        /// </summary>
        private System.Windows.Forms.Timer pgrsTimer;
    }
}
