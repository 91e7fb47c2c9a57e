/*
 * Supplies menu and tool-strip colors by overriding ProfessionalColorTable properties and reading
 * each one from a ThemeHelper every time it is requested. Because the getters hold no color values
 * themselves, calling SetThemeHelper with a different helper changes what every later paint sees,
 * with no need to rebuild the table. A null helper, in the constructor or in SetThemeHelper, falls
 * back to a fresh ThemeHelper set to the Blue style, so _helper is never left null.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace Obsaro
{
    internal class CustomProfessionalColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// The initializer's instance never survives construction, because both branches of the
        /// constructor assign _helper again.
        /// </summary>
        private ThemeHelper _helper = new ThemeHelper();

        /// <summary>
        /// A null argument makes this table build its own ThemeHelper with the Blue style;
        /// otherwise it shares the given helper, so later changes to that helper show through here.
        /// </summary>
        internal CustomProfessionalColorTable(ThemeHelper themeHelper)
        {
            if (themeHelper == null)
            {
                _helper = new ThemeHelper();
                _helper.SetColor(ThemeHelper.ThemeStyles.Blue);
            }
            else
                _helper = themeHelper;
        }

        /// <summary>
        /// Uses the same null fallback as the constructor; the new helper takes effect on the next
        /// property read, such as the next repaint.
        /// </summary>
        public void SetThemeHelper(ThemeHelper themeHelper)
        {
            if (themeHelper == null)
            {
                _helper = new ThemeHelper();
                _helper.SetColor(ThemeHelper.ThemeStyles.Blue);
            }
            else
                _helper = themeHelper;

        }

        /// <summary>
        /// The image-margin gradient colors come from the helper's values of the same names.
        /// </summary>
        public override Color ImageMarginGradientBegin
        {
            get { return _helper.ImageMarginGradientBegin; }
        }

        public override Color ImageMarginGradientEnd
        {
            get
            { return _helper.ImageMarginGradientEnd; }
        }

        public override Color ImageMarginGradientMiddle
        {
            get
            {
                return _helper.ImageMarginGradientMiddle;
            }
        }

        /// <summary>
        /// The "Revealed" margin colors are separate helper values and are not derived from the
        /// plain image-margin colors above.
        /// </summary>
        public override Color ImageMarginRevealedGradientBegin
        {
            get
            {
                return _helper.ImageMarginRevealedGradientBegin;
            }
        }

        public override Color ImageMarginRevealedGradientEnd
        {
            get
            {
                return _helper.ImageMarginRevealedGradientEnd;
            }
        }

        public override Color ImageMarginRevealedGradientMiddle
        {
            get
            {
                return _helper.ImageMarginRevealedGradientMiddle;
            }
        }

        /// <summary>
        /// Each getter below reads through _helper at call time, so its value can differ between
        /// two reads if the helper's colors change.
        /// </summary>
        public override Color MenuItemSelected
        {
            get
            {
                return _helper.MenuItemSelected;
            }
        }

        public override Color MenuStripGradientBegin
        {
            get
            {
                return _helper.MenuStripGradientBegin;
            }
        }

        public override Color MenuStripGradientEnd
        {
            get
            {
                return _helper.MenuItemPressedGradientEnd;
            }
        }

        public override Color MenuItemPressedGradientBegin
        {
            get
            {
                return _helper.MenuItemPressedGradientBegin;
            }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get
            {
                return _helper.MenuItemPressedGradientEnd;
            }
        }

        public override Color MenuItemPressedGradientMiddle
        {
            get
            {
                return _helper.MenuItemPressedGradientMiddle;
            }
        }
    }
}
