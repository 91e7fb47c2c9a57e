/*
 * Shows a read-only, two-column list of GOOSE mappings, with one row per dictionary entry: the key
 * goes in the first column and the value in the second, in the dictionary's enumeration order. A
 * null dictionary gives an empty list. The controls are built in code, and their anchors let the
 * list grow with the window and keep the Close button at the bottom right.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IED_Config_Tool
{
    /// <summary>
    /// Lists the GOOSE mappings: each published item and the input it is mapped to.
    /// </summary>
    public class frmMapList : Form
    {
        public ListView lstMapping;
        private Button btnClose;

        public frmMapList(Dictionary<string, string> mappingList)
        {
            this.lstMapping = new ListView();
            this.btnClose = new Button();
            this.lstMapping.SetBounds(12, 12, 660, 300);
            this.lstMapping.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstMapping.View = View.Details;
            this.lstMapping.FullRowSelect = true;
            this.lstMapping.Columns.Add("GOOSE data", 330);
            this.lstMapping.Columns.Add("Mapped to", 320);
            this.btnClose.SetBounds(597, 320, 75, 25);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Text = "Close";
            // With this result and CancelButton set, both Close and Escape end the dialog with
            // Cancel.
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.lstMapping);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(684, 357);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mapping List";
            if (mappingList != null)
            {
                foreach (KeyValuePair<string, string> map in mappingList)
                {
                    this.lstMapping.Items.Add(new ListViewItem(new string[] { map.Key, map.Value }));
                }
            }
        }
    }
}
