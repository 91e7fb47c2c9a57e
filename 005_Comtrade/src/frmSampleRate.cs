/*
 * Dialog that lets the user pick a 50 Hz or 60 Hz sample rate; after it closes with OK, the caller
 * reads select60Hz to learn the choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comtrade.ClassFiles;

namespace Comtrade
{
    public partial class frmSampleRate : Form
    {
        /// <summary>
        /// Starts true, matching the 60 Hz radio button that is checked by default.
        /// </summary>
        public bool select60Hz = true;

        public frmSampleRate()
        {
            InitializeComponent();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Reset to true first, so only an unchecked 60 Hz button (50 Hz chosen) yields false.
            select60Hz = true;
            DialogResult = DialogResult.OK;

            if (!rBtn60Hz.Checked)
                select60Hz = false;

            this.Close();
        }

        private void gBoxSampleRate_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush gradientBrush = null;
            try
            {
                Graphics g = e.Graphics;
                // Width and Height are the form's, so the gradient covers the whole window behind
                // the docked group box.
                Rectangle rectangle = new Rectangle(0, 0, Width, Height);
                gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, Color.AliceBlue, Color.SteelBlue, 90.0f);
                g.FillRectangle(gradientBrush, rectangle);
                gradientBrush.Dispose();
            }
            catch
            {
                if (gradientBrush != null)
                    gradientBrush.Dispose();
            }
        }
    }
}
