using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro
{
    partial class frmUMLTool
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.umlTabControl = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageEditor = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tabPageManagement = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.umlSplitContainer = new System.Windows.Forms.SplitContainer();
            this.btnStopProcess = new GlassButton();
            this.btnStartProcess = new GlassButton();
            this.umlLogWindow = new System.Windows.Forms.RichTextBox();
            this.tabPageReports = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.fldrBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.umlTabControl)).BeginInit();
            this.umlTabControl.SuspendLayout();
            this.tabPageManagement.SuspendLayout();
            this.umlSplitContainer.Panel1.SuspendLayout();
            this.umlSplitContainer.Panel2.SuspendLayout();
            this.umlSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // umlTabControl
            // 
            this.umlTabControl.ActiveTabColor = System.Drawing.Color.AliceBlue;
            this.umlTabControl.ActiveTabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.umlTabControl.BackColor = System.Drawing.Color.AliceBlue;
            this.umlTabControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.umlTabControl.Controls.Add(this.tabPageEditor);
            this.umlTabControl.Controls.Add(this.tabPageManagement);
            this.umlTabControl.Controls.Add(this.tabPageReports);
            this.umlTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.umlTabControl.FixedSingleBorderColor = System.Drawing.Color.Black;
            this.umlTabControl.FocusOnTabClick = false;
            this.umlTabControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.umlTabControl.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.umlTabControl.ItemSize = new System.Drawing.Size(100, 28);
            this.umlTabControl.Location = new System.Drawing.Point(0, 0);
            this.umlTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.umlTabControl.Name = "umlTabControl";
            this.umlTabControl.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Black;
            this.umlTabControl.Padding = new System.Drawing.Point(6, 6);
            this.umlTabControl.Size = new System.Drawing.Size(817, 364);
            this.umlTabControl.TabIndex = 2;
            this.umlTabControl.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(178)))), ((int)(((byte)(213)))));
            this.umlTabControl.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
            // 
            // tabPageEditor
            // 
            this.tabPageEditor.Location = new System.Drawing.Point(0, 33);
            this.tabPageEditor.Name = "tabPageEditor";
            this.tabPageEditor.Size = new System.Drawing.Size(817, 331);
            this.tabPageEditor.TabFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabPageEditor.TabIndex = 2;
            this.tabPageEditor.Text = "        Editor      ";
            this.tabPageEditor.ThemesEnabled = false;
            // 
            // tabPageManagement
            // 
            this.tabPageManagement.Controls.Add(this.umlSplitContainer);
            this.tabPageManagement.Location = new System.Drawing.Point(0, 33);
            this.tabPageManagement.Name = "tabPageManagement";
            this.tabPageManagement.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageManagement.Size = new System.Drawing.Size(817, 331);
            this.tabPageManagement.TabIndex = 3;
            this.tabPageManagement.Text = "    Management    ";
            this.tabPageManagement.ThemesEnabled = false;
            // 
            // umlSplitContainer
            // 
            this.umlSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.umlSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.umlSplitContainer.Location = new System.Drawing.Point(3, 3);
            this.umlSplitContainer.Name = "umlSplitContainer";
            this.umlSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // umlSplitContainer.Panel1
            // 
            this.umlSplitContainer.Panel1.Controls.Add(this.btnStopProcess);
            this.umlSplitContainer.Panel1.Controls.Add(this.btnStartProcess);
            // 
            // umlSplitContainer.Panel2
            // 
            this.umlSplitContainer.Panel2.Controls.Add(this.umlLogWindow);
            this.umlSplitContainer.Size = new System.Drawing.Size(811, 325);
            this.umlSplitContainer.SplitterDistance = 74;
            this.umlSplitContainer.TabIndex = 0;
            // 
            // btnStopProcess
            // 
            this.btnStopProcess.BackColor = System.Drawing.Color.Transparent;
            this.btnStopProcess.DropDownColor = System.Drawing.Color.Black;
            this.btnStopProcess.HasDropDown = false;
            this.btnStopProcess.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnStopProcess.HotShineColor = System.Drawing.Color.White;
            this.btnStopProcess.InnerBorderColor = System.Drawing.Color.Black;
            this.btnStopProcess.Location = new System.Drawing.Point(483, 21);
            this.btnStopProcess.Name = "btnStopProcess";
            this.btnStopProcess.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnStopProcess.OuterBorderColor = System.Drawing.Color.White;
            this.btnStopProcess.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnStopProcess.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnStopProcess.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnStopProcess.Size = new System.Drawing.Size(136, 32);
            this.btnStopProcess.TabIndex = 3;
            this.btnStopProcess.Text = "Stop Process";
            this.btnStopProcess.UseVisualStyleBackColor = true;
            // 
            // btnStartProcess
            // 
            this.btnStartProcess.BackColor = System.Drawing.Color.Transparent;
            this.btnStartProcess.DropDownColor = System.Drawing.Color.Black;
            this.btnStartProcess.HasDropDown = false;
            this.btnStartProcess.HotGlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(222)))), ((int)(((byte)(137)))));
            this.btnStartProcess.HotShineColor = System.Drawing.Color.White;
            this.btnStartProcess.InnerBorderColor = System.Drawing.Color.Black;
            this.btnStartProcess.Location = new System.Drawing.Point(192, 21);
            this.btnStartProcess.Name = "btnStartProcess";
            this.btnStartProcess.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(205)))), ((int)(((byte)(247)))));
            this.btnStartProcess.OuterBorderColor = System.Drawing.Color.White;
            this.btnStartProcess.SelectedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.btnStartProcess.SelectedFirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.btnStartProcess.SelectedSecColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.btnStartProcess.Size = new System.Drawing.Size(136, 32);
            this.btnStartProcess.TabIndex = 2;
            this.btnStartProcess.Text = "Start Process";
            this.btnStartProcess.UseVisualStyleBackColor = true;
            this.btnStartProcess.Click += new System.EventHandler(this.btnStartProcess_Click);
            // 
            // umlLogWindow
            // 
            this.umlLogWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.umlLogWindow.Location = new System.Drawing.Point(0, 0);
            this.umlLogWindow.Name = "umlLogWindow";
            this.umlLogWindow.Size = new System.Drawing.Size(811, 247);
            this.umlLogWindow.TabIndex = 0;
            this.umlLogWindow.Text = "";
            // 
            // tabPageReports
            // 
            this.tabPageReports.Location = new System.Drawing.Point(0, 33);
            this.tabPageReports.Name = "tabPageReports";
            this.tabPageReports.Size = new System.Drawing.Size(817, 331);
            this.tabPageReports.TabIndex = 4;
            this.tabPageReports.TabVisible = false;
            this.tabPageReports.Text = "    Reports    ";
            this.tabPageReports.ThemesEnabled = false;
            // 
            // frmUMLTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 364);
            this.Controls.Add(this.umlTabControl);
            this.Name = "frmUMLTool";
            this.Text = "UML Tool";
            this.Load += new System.EventHandler(this.frmUMLTool_Load);
            ((System.ComponentModel.ISupportInitialize)(this.umlTabControl)).EndInit();
            this.umlTabControl.ResumeLayout(false);
            this.tabPageManagement.ResumeLayout(false);
            this.umlSplitContainer.Panel1.ResumeLayout(false);
            this.umlSplitContainer.Panel2.ResumeLayout(false);
            this.umlSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private TabControlAdv umlTabControl;
        private TabPageAdv tabPageEditor;
        private TabPageAdv tabPageManagement;
        private TabPageAdv tabPageReports;
        private SplitContainer umlSplitContainer;
        private GlassButton btnStopProcess;
        private GlassButton btnStartProcess;
        private FolderBrowserDialog fldrBrowserDlg;
        private RichTextBox umlLogWindow;
    }
}
