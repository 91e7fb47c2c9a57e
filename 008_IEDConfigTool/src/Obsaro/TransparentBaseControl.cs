/*
 * Control base whose background and foreground paint overrides do nothing and skip the base calls.
 */
using System.Windows.Forms;


namespace Obsaro
{
    public class TransparentBaseControl : Control
    {
        public TransparentBaseControl() : base()
        {

        }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {

        }
        protected override void OnPaint(PaintEventArgs e)
        {

        }
    }
}
