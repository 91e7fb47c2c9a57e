/*
 * Static flags shared by all frmTrendContainer instances. Goose trend type starts on.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmTrendContainer : Form
    {
        public static Boolean mTrendType_Goose = true;
        static Boolean loadFromFile = false;
    }
}
