/*
 * Takes one SV stream record from the capture-file window and shows its ID, source MAC, sample
 * rate and channel count in a header label. On Load it fills one list row per channel, with the
 * minimum and maximum values decoded from the record's byte blocks.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Shows the channels of one SV stream found in a capture file: for each of its channels the
    /// smallest and largest value, read from the stream record's min and max blocks (one 32-bit
    /// float per channel, 24 at most).
    /// </summary>
    public class frmChnlDtl : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblStream;
        private ListView lvChannels;
        private ColumnHeader colChannel;
        private ColumnHeader colMin;
        private ColumnHeader colMax;
        private GlassButton btnClose;
        private frmPCAP.PCAPSV_Struct m_PcapSV;

        public frmChnlDtl(frmPCAP.PCAPSV_Struct pcapSV)
        {
            m_PcapSV = pcapSV;
            InitializeComponent();
            GStaticVars.SetTheme(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblStream = new System.Windows.Forms.Label();
            this.lvChannels = new ListView();
            this.colChannel = new ColumnHeader();
            this.colMin = new ColumnHeader();
            this.colMax = new ColumnHeader();
            this.btnClose = new GlassButton();
            this.SuspendLayout();
            // 
            // lblStream
            // 
            this.lblStream.Location = new System.Drawing.Point(6, 6);
            this.lblStream.Name = "lblStream";
            this.lblStream.Size = new System.Drawing.Size(360, 32);
            this.lblStream.TabIndex = 0;
            // 
            // lvChannels
            // 
            this.lvChannels.Columns.AddRange(new ColumnHeader[] { this.colChannel, this.colMin, this.colMax });
            this.lvChannels.FullRowSelect = true;
            this.lvChannels.GridLines = true;
            this.lvChannels.Location = new System.Drawing.Point(6, 42);
            this.lvChannels.Name = "lvChannels";
            this.lvChannels.Size = new System.Drawing.Size(360, 260);
            this.lvChannels.TabIndex = 1;
            this.lvChannels.View = View.Details;
            this.colChannel.Text = "Channel";
            this.colChannel.Width = 100;
            this.colMin.Text = "Minimum";
            this.colMin.Width = 120;
            this.colMax.Text = "Maximum";
            this.colMax.Width = 120;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Location = new System.Drawing.Point(291, 308);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmChnlDtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(142, 178, 213);
            this.ClientSize = new System.Drawing.Size(372, 342);
            this.Controls.Add(this.lblStream);
            this.Controls.Add(this.lvChannels);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmChnlDtl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Channel Details";
            this.Load += new EventHandler(this.frmChnlDtl_Load);
            this.ResumeLayout(false);
        }

        private void frmChnlDtl_Load(object sender, EventArgs e)
        {
            lblStream.Text = "SVID: " + m_PcapSV.svID + "    Source MAC: " + m_PcapSV.sMAC + "\nSample rate: " + m_PcapSV.smplRate + "    Channels: " + m_PcapSV.NoOfChannels;
            // At most 24 rows are built. A record claiming 30 channels shows channels 1 to 24, and
            // a count of zero or less shows no rows.
            int channels = Math.Min(m_PcapSV.NoOfChannels, 24);
            for (int i = 0; i < channels; i++)
            {
                string min = "", max = "";
                // Each value is four bytes at offset 4*i, read in the machine's byte order.
                // Channel 3 (i = 2) needs at least 12 bytes and reads bytes 8 to 11. A missing or
                // short block leaves that cell blank instead of throwing.
                if (m_PcapSV.minPtr != null && m_PcapSV.minPtr.Length >= 4 * (i + 1))
                    min = BitConverter.ToSingle(m_PcapSV.minPtr, 4 * i).ToString();
                if (m_PcapSV.maxPtr != null && m_PcapSV.maxPtr.Length >= 4 * (i + 1))
                    max = BitConverter.ToSingle(m_PcapSV.maxPtr, 4 * i).ToString();
                lvChannels.Items.Add(new ListViewItem(new string[] { "Channel" + (i + 1), min, max }));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
