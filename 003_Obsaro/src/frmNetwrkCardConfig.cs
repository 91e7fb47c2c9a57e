/*
 * Lets the user pick one network adapter, from the list GlobalVariables reports, for either GOOSE
 * or SV scanning, depending on the string passed to the constructor. On load it fills a drop-down
 * list and preselects the adapter held in the matching static field, or else the first entry,
 * which it writes back to that field. Apply stores the chosen name in that static field and in the
 * application settings, then returns OK. Cancel returns Cancel. Apply stays disabled until an item
 * is selected.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Obsaro
{
    public class frmNetwrkCardConfig : Form
    {
        private GlobalVariables m_GlobalVars; 
        /// <summary>
        /// Set true only when the adapter list is non-null and a selection has been made. It stays
        /// false if the list is null or loading throws.
        /// </summary>
        public bool             IsReadyToLoad;
        private IContainer      components;
        private Panel           panel1;
        private Label           labelTitle;
        private System.Windows.Forms.Panel panel2;
        private ComboBox        cmbNetworkCards;
        private GlassButton     btnOK;
        private GlassButton     btnCancel;
        /// <summary>
        /// "GOOSE" picks the event-message fields. Any other value, including this empty default,
        /// picks the SV fields.
        /// </summary>
        private string          typeParam = "";

        public frmNetwrkCardConfig(GlobalVariables GlobalVars,string fromGSEorSV)
        {
            m_GlobalVars = GlobalVars;
            InitializeComponent();
            typeParam = fromGSEorSV;
            GStaticVars.SetTheme(this);
            // Must follow InitializeComponent because it writes the button texts. If the lookup
            // fails, the error is logged and the designer texts "Apply" and "Cancel" remain.
            SetCultureInfo();
            this.BringToFront();
            TopMost = true;
        }

        private void SetCultureInfo()
        {
            try
            {
                string langRes = GStaticVars.GetLanguageResourceFile("frmConfigRpt");
                // The resource base name comes from the report form's language file, resolved in
                // the assembly that holds frmConfigReport.
                var rm  = new System.Resources.ResourceManager(langRes, typeof(frmConfigReport).Assembly);

                btnOK.Text  = rm.GetString("String19");
                btnCancel.Text  = rm.GetString("String21");
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


        private void frmNetwrkCardConfig_Load(object sender, EventArgs e)
        {
            try
            {
                // Disabled first. Setting SelectedIndex below raises SelectedIndexChanged, which
                // enables it again. An empty array makes Items[0] throw; the catch logs it, and
                // Apply stays disabled with IsReadyToLoad false.
                btnOK.Enabled = false;
                string[] oCards = m_GlobalVars.getAvailableNetworkIDs();
                if (oCards != null)
                {
                    
                    foreach (var card in oCards)
                    {
                        cmbNetworkCards.Items.Add(card);
                    }

                    labelTitle.Text = "Network card selection for " + typeParam + " scanning. ";
                    // Only the exact string "GOOSE" selects the event-message adapter; any other
                    // value falls through to the sampled-value adapter.
                    if (typeParam == "GOOSE")
                    {
                        // Example: with cards ["A","B"], a stored "B" selects index 1, while a
                        // stored "C" is replaced by "A" and index 0 is selected.
                        if (oCards.Contains(GStaticVars.sCurrentNetworkCardID))
                        {
                            cmbNetworkCards.SelectedIndex = cmbNetworkCards.FindStringExact(GStaticVars.sCurrentNetworkCardID);
                        }
                        else
                        {
                            GStaticVars.sCurrentNetworkCardID   = cmbNetworkCards.Items[0].ToString();
                            cmbNetworkCards.SelectedIndex       = 0;
                        }
                    }
                    else
                    {
                        if (oCards.Contains(GStaticVars.sCurrentNetworkCardID_forSV))
                        {
                            cmbNetworkCards.SelectedIndex = cmbNetworkCards.FindStringExact(GStaticVars.sCurrentNetworkCardID_forSV);
                        }
                        else
                        {
                            GStaticVars.sCurrentNetworkCardID_forSV = cmbNetworkCards.Items[0].ToString();
                            cmbNetworkCards.SelectedIndex = 0;
                        }
                    }
                    
                    IsReadyToLoad   = true;
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Guards against saving with nothing selected, which could only happen if the button
            // were enabled while the list was empty.
            if (cmbNetworkCards.SelectedIndex == -1)
            {
                return;
            }

            if (typeParam == "GOOSE")
            {
                GStaticVars.sCurrentNetworkCardID = cmbNetworkCards.Text;
                // The flag picks which saved setting is written: true for GOOSE, false for SV.
                m_GlobalVars._ApplicationSettings.SetNetworkCardID(cmbNetworkCards.Text, true);
                // Only the GOOSE choice refreshes the discovery instance; the SV choice is just
                // stored.
                m_GlobalVars.m_DiscvInstnce.setNetworkID();
            }
            else
            {
                GStaticVars.sCurrentNetworkCardID_forSV = cmbNetworkCards.Text ;
                m_GlobalVars._ApplicationSettings.SetNetworkCardID(cmbNetworkCards.Text, false);
            }

            // On a modally shown form, setting DialogResult closes it.
            DialogResult = DialogResult.OK;
        }
        
        private void cmbNetworkCards_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps Apply usable only while an adapter is selected.
            if (cmbNetworkCards.SelectedIndex == -1)
            {
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title label and the button panel are both docked to the top inside panel1. The combo
        /// box fills the top of panel2, with Apply and Cancel placed below it.
        /// </summary>
        private void InitializeComponent()
        {
            panel1          = new Panel();
            panel2          = new System.Windows.Forms.Panel();
            btnCancel       = new GlassButton();
            btnOK           = new GlassButton();
            cmbNetworkCards = new ComboBox();
            labelTitle      = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.AliceBlue;
            panel1.BorderWidth = 50;
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(labelTitle);
            panel1.Dock = DockStyle.Fill;
            panel1.GradientAngle = 270f;
            panel1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            panel1.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Panel3DStyle = Border3DStyle.Flat;
            panel1.Size = new System.Drawing.Size(700, 93);
            panel1.TabIndex = 2;
            panel1.Use3DBorder = false;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.Transparent;
            panel2.Controls.Add(btnCancel);
            panel2.Controls.Add(btnOK);
            panel2.Controls.Add(cmbNetworkCards);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 27);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(6);
            panel2.Size = new System.Drawing.Size(700, 64);
            panel2.TabIndex = 8;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.Transparent;
            btnCancel.DropDownColor = System.Drawing.Color.Black;
            btnCancel.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnCancel.HasDropDown = false;
            btnCancel.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            btnCancel.HotShineColor = System.Drawing.Color.White;
            btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancel.InnerBorderColor = System.Drawing.Color.Black;
            btnCancel.Location = new System.Drawing.Point(589, 30);
            btnCancel.Name = "btnCancel";
            btnCancel.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            btnCancel.OuterBorderColor = System.Drawing.Color.White;
            btnCancel.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            btnCancel.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            btnCancel.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            btnCancel.Size = new System.Drawing.Size(105, 30);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            btnOK.BackColor = System.Drawing.Color.Transparent;
            btnOK.DropDownColor = System.Drawing.Color.Black;
            btnOK.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnOK.HasDropDown = false;
            btnOK.HotGlowColor = System.Drawing.Color.FromArgb(254, 222, 137);
            btnOK.HotShineColor = System.Drawing.Color.White;
            btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOK.InnerBorderColor = System.Drawing.Color.Black;
            btnOK.Location = new System.Drawing.Point(478, 30);
            btnOK.Name = "btnOK";
            btnOK.NormalBackColor = System.Drawing.Color.FromArgb(163, 205, 247);
            btnOK.OuterBorderColor = System.Drawing.Color.White;
            btnOK.SelectedBorderColor = System.Drawing.Color.FromArgb(125, 162, 206);
            btnOK.SelectedFirstColor = System.Drawing.Color.FromArgb(218, 235, 255);
            btnOK.SelectedSecColor = System.Drawing.Color.FromArgb(209, 230, 255);
            btnOK.Size = new System.Drawing.Size(105, 30);
            btnOK.TabIndex = 8;
            btnOK.Text = "Apply";
            btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += new EventHandler(btnSave_Click);
            // 
            // cmbNetworkCards
            // 
            cmbNetworkCards.Dock = DockStyle.Top;
            cmbNetworkCards.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbNetworkCards.FormattingEnabled = true;
            cmbNetworkCards.Location = new System.Drawing.Point(6, 6);
            cmbNetworkCards.Margin = new Padding(0);
            cmbNetworkCards.Name = "cmbNetworkCards";
            cmbNetworkCards.Size = new System.Drawing.Size(688, 21);
            cmbNetworkCards.TabIndex = 7;
            cmbNetworkCards.SelectedIndexChanged += new EventHandler(cmbNetworkCards_SelectedIndexChanged);
            // 
            // labelTitle
            // 
            labelTitle.BackColor = System.Drawing.Color.Transparent;
            labelTitle.Dock = DockStyle.Top;
            labelTitle.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelTitle.GradientAngle = 90f;
            labelTitle.GradientFirstColor = System.Drawing.Color.AliceBlue;
            labelTitle.GradientSecondColor = System.Drawing.Color.FromArgb(142, 178, 213);
            labelTitle.Location = new System.Drawing.Point(0, 0);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size(700, 27);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Network card selection for Station Bus.";
            labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmNetwrkCardConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(700, 93);
            this.Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            this.Name = "frmNetwrkCardConfig";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Network Card Selection";
            Load += new EventHandler(frmNetwrkCardConfig_Load);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
