namespace Obsaro
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A message box for long texts (for example the list of simulation errors): the text sits
    /// in a scrolling box, with the buttons and icon of MessageBox.
    /// </summary>
    public static class CustomMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (Form form = new Form())
            {
                form.Text = caption;
                form.ClientSize = new Size(560, 360);
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;

                PictureBox picIcon = new PictureBox();
                picIcon.Location = new Point(12, 12);
                picIcon.Size = new Size(32, 32);
                picIcon.Image = IconOf(icon).ToBitmap();

                TextBox txtMessage = new TextBox();
                txtMessage.Location = new Point(56, 12);
                txtMessage.Size = new Size(492, 296);
                txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                txtMessage.Multiline = true;
                txtMessage.ReadOnly = true;
                txtMessage.ScrollBars = ScrollBars.Vertical;
                txtMessage.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");

                FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
                pnlButtons.Dock = DockStyle.Bottom;
                pnlButtons.FlowDirection = FlowDirection.RightToLeft;
                pnlButtons.Height = 40;

                DialogResult[] results;
                switch (buttons)
                {
                    case MessageBoxButtons.OKCancel: results = new[] { DialogResult.Cancel, DialogResult.OK }; break;
                    case MessageBoxButtons.YesNo: results = new[] { DialogResult.No, DialogResult.Yes }; break;
                    case MessageBoxButtons.YesNoCancel: results = new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes }; break;
                    case MessageBoxButtons.RetryCancel: results = new[] { DialogResult.Cancel, DialogResult.Retry }; break;
                    case MessageBoxButtons.AbortRetryIgnore: results = new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Abort }; break;
                    default: results = new[] { DialogResult.OK }; break;
                }
                foreach (DialogResult result in results)
                {
                    Button btn = new Button();
                    btn.Text = result.ToString();
                    btn.DialogResult = result;
                    pnlButtons.Controls.Add(btn);
                }

                form.Controls.Add(txtMessage);
                form.Controls.Add(picIcon);
                form.Controls.Add(pnlButtons);
                return form.ShowDialog();
            }
        }

        private static Icon IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Error: return SystemIcons.Error;
                default: return SystemIcons.Information;
            }
        }
    }
}
