/*
 * Supplies the colors that a Windows Forms professional tool strip renderer uses for menus. Each
 * overridden property returns the same-named color from the current ThemeHelper, with one
 * exception: MenuStripGradientEnd returns MenuItemPressedGradientEnd. Any color not overridden
 * here keeps the ProfessionalColorTable default. The getters read _helper on every call, so after
 * SetThemeHelper they return the new helper's colors.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Obsaro
{
	internal class CustomProfessionalColorTable:ProfessionalColorTable
	{
        /// <summary>
        /// The constructor always replaces this initializer's instance, so it only decides what
        /// _helper holds before the constructor body runs.
        /// </summary>
        private ThemeHelper _helper = new ThemeHelper();
        internal CustomProfessionalColorTable(ThemeHelper themeHelper)
		{
            // A null helper is not stored; a fresh ThemeHelper set to the Blue style takes its
            // place, so _helper is never null afterward.
            if (themeHelper == null)
            {
                _helper = new ThemeHelper();
                _helper.SetColor(ThemeHelper.ThemeStyles.Blue);
            }
            else
            {
                _helper = themeHelper;
            }
        }
        /// <summary>
        /// Uses the same null fallback as the constructor, so it can be called with null to reset
        /// to the Blue style.
        /// </summary>
        public void SetThemeHelper(ThemeHelper themeHelper)
        {
            if (themeHelper == null)
            {
                _helper = new ThemeHelper();
                _helper.SetColor(ThemeHelper.ThemeStyles.Blue);
            }
            else
            {
                _helper = themeHelper;
            }
        }
       

        #region Override
        public override Color ImageMarginGradientBegin
        {
            get 
            {
                return _helper.ImageMarginGradientBegin;
            }
        }
        public override Color ImageMarginGradientEnd
        {
            get 
            {
                return _helper.ImageMarginGradientEnd;
            }
        }
        public override Color ImageMarginGradientMiddle
        {
            get 
            {
                return _helper.ImageMarginGradientMiddle;
            }
        }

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
        #endregion Override
    }
}
