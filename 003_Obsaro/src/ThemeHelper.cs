/*
 * Recolours a Windows Forms window from one of a set of named colour schemes.
 * SetColor(ThemeStyles) stores a first and a second gradient colour (the darker and the lighter
 * one in every listed style) plus a button colour in fields. SetTheme(Form, style) calls it, walks
 * the control tree, gives each recognised control type the pair through a ChangeControlColor
 * overload, and finally paints the form itself. The property getters expose the same pair,
 * lightened or darkened, in the slots of a menu colour table, and a CustomMenuStrip receives the
 * helper itself. Every colour read during a walk comes from the last SetColor call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace Obsaro
{
    public class ThemeHelper
    {
        #region Public Enums

        /// <summary>
        /// Thirteen styles, each with its own case in SetColor(ThemeStyles). Blue's colours also
        /// serve as the default for values outside the enum.
        /// </summary>
        public enum ThemeStyles
        {
            Blue,
            Silver,
            Black,
            Green,
            Orange,
            Metalic,
            Yellow,
            Brown,
            Rose,
            SkyBlue,
            Gold,
            Violet,
            RedOrange
        }
        #endregion
 
        /// <summary>
        /// Starts as the Blue style's pair, so the getters give the Blue look before any SetColor
        /// call.
        /// </summary>
        private Color _FirstColor = Color.FromArgb(157, 185, 235);
        private Color _SecondColor = Color.WhiteSmoke;
        /// <summary>
        /// This field is assigned only here, so every GlassButton gets this one colour whatever the
        /// style.
        /// </summary>
        private Color _ButtonFirstColor = Color.FromArgb(157, 185, 235);
        /// <summary>
        /// Set only by SetColor(ThemeStyles); SetColor(Color, Color) leaves it as it was.
        /// </summary>
        private Color _ButtonSecColor;

        #region Properties
        /// <summary>
        /// Begin, middle and end of the image margin run first, second, first, so the gradient
        /// returns to the theme colour at both edges.
        /// </summary>
        public Color ImageMarginGradientBegin
        {
            get
            {
                return _FirstColor;
            }
        }
        public Color ImageMarginGradientMiddle
        {
            get
            {
                return _SecondColor;
            }
        }
        public Color ImageMarginGradientEnd
        {
            get
            {
                return _FirstColor;
            }
        }
        public Color ImageMarginRevealedGradientBegin
        {
            get
            {
                return _FirstColor;
            }
        }
        public Color ImageMarginRevealedGradientEnd
        {
            get
            {
                // The revealed margin ends on a darkened first colour, so it closes darker than it
                // begins.
                return ControlPaint.Dark(_FirstColor);
            }
        }
        public Color ImageMarginRevealedGradientMiddle
        {
            get
            {
                return _SecondColor;
            }
        }
        public Color MenuItemSelected
        {
            get
            {
                // LightLight gives a much paler tint of the first colour; the pressed middle below
                // uses the same tint.
                return ControlPaint.LightLight(_FirstColor);
            }
        }
        public Color MenuItemSelectedGradientBegin
        {
            get
            {
                return _FirstColor;
            }
        }
        public Color MenuItemSelectedGradientEnd
        {
            get
            {
                return _SecondColor;
            }
        }
        /// <summary>
        /// The menu strip gradient begins on the light second colour, the opposite end from the
        /// image margin.
        /// </summary>
        public Color MenuStripGradientBegin
        {
            get
            {
                return _SecondColor;
            }
        }
        /// <summary>
        /// The pressed gradient runs the other way from selection: it begins at the second colour,
        /// passes a pale tint of the first and ends at the first.
        /// </summary>
        public Color MenuItemPressedGradientEnd
        {
            get
            {
                return _FirstColor;
            }
        }
        public Color MenuItemPressedGradientMiddle
        {
            get
            {
                return ControlPaint.LightLight(_FirstColor);
            }
        }
        public Color MenuItemPressedGradientBegin
        {
            get
            {
                return _SecondColor;
            }
        }
        #endregion
        #region Constructor
        public ThemeHelper()
        {

        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Changes only the two gradient colours. The button colour stays, nothing is repainted,
        /// and SetTheme replaces the pair again because it calls SetColor(ThemeStyles) first.
        /// </summary>
        public void SetColor(Color c1, Color c2)
        {
            _FirstColor = c1;
            _SecondColor = c2;
        }
        /// <summary>
        /// Each case sets all three fields, so no colour survives from the previous style. The
        /// returned array is a fresh copy of the pair; Silver gives {(219,219,219), WhiteSmoke}.
        /// </summary>
        public Color[] SetColor(ThemeHelper.ThemeStyles style)
        {
            switch (style)
            {
                case Obsaro.ThemeHelper.ThemeStyles.Blue:
                    _FirstColor = Color.FromArgb(157, 185, 235);
                    _SecondColor = Color.WhiteSmoke;
                    _ButtonSecColor = Color.Azure;
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Silver:
                    _FirstColor = Color.FromArgb(219, 219, 219);
                    _SecondColor = Color.WhiteSmoke;
                    _ButtonSecColor = Color.FromArgb(211, 211, 211);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Orange:
                    _FirstColor = Color.FromArgb(157, 119, 5);
                    _SecondColor = Color.FromArgb(253, 247, 230);
                    _ButtonSecColor = Color.FromArgb(253, 236, 188);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Green:
                    _FirstColor = Color.FromArgb(154, 230, 167);
                    _SecondColor = Color.FromArgb(247, 255, 248);
                    _ButtonSecColor = Color.FromArgb(175, 245, 187);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Metalic:
                    _FirstColor = Color.FromArgb(222, 222, 226);
                    _SecondColor = Color.WhiteSmoke;
                    _ButtonSecColor = Color.FromArgb(206, 204, 204);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Yellow:
                    _FirstColor = Color.FromArgb(218, 125, 199);
                    _SecondColor = Color.FromArgb(251, 237, 248);
                    _ButtonSecColor = Color.FromArgb(239, 239, 167);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Brown:
                    _FirstColor = Color.FromArgb(223, 193, 115);
                    _SecondColor = Color.WhiteSmoke;
                    _ButtonSecColor = Color.FromArgb(233, 217, 174);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Rose:
                    _FirstColor = Color.FromArgb(216, 127, 145);
                    _SecondColor = Color.FromArgb(252, 238, 241);
                    _ButtonSecColor = Color.FromArgb(245, 201, 196);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.SkyBlue:     
                    _FirstColor = Color.FromArgb(183, 226, 238);
                    _SecondColor = Color.FromArgb(235, 247, 250);
                    _ButtonSecColor = Color.FromArgb(187, 231, 243);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Gold:
                    _FirstColor = Color.FromArgb(228, 227, 152);
                    _SecondColor = Color.WhiteSmoke;
                    _ButtonSecColor = Color.FromArgb(236, 236, 175);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Violet:
                    _FirstColor = Color.FromArgb(212, 191, 253);
                    _SecondColor = Color.WhiteSmoke;
                    _ButtonSecColor = Color.FromArgb(211, 195, 242);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.RedOrange:
                    _FirstColor = Color.FromArgb(251, 145, 87);
                    _SecondColor = Color.FromArgb(252, 246, 243);
                    _ButtonSecColor = Color.FromArgb(252, 241, 235);
                    break;
                case Obsaro.ThemeHelper.ThemeStyles.Black:
                    _FirstColor = Color.FromArgb(119, 119, 120);
                    _SecondColor = Color.FromArgb(232, 232, 233);
                    _ButtonSecColor = Color.FromArgb(203, 203, 203);
                    break;
                // Reached only by a number cast to the enum outside its named values, since each
                // named style has a case; it repeats Blue.
                default:
                    _FirstColor = Color.FromArgb(157, 185, 235);
                    _SecondColor = Color.WhiteSmoke;
                    _ButtonSecColor = Color.Azure;
                    break;
            }
            return new Color[] { _FirstColor, _SecondColor };
        }
        public void SetTheme( Form Window, ThemeHelper.ThemeStyles style)
        {
            // The colours must be set before the walk, because every helper reads the fields.
            SetColor(style);
            // Only the form's direct children are checked for WidgetContainer. Those skipped keep
            // their colours together with everything inside them, while a WidgetContainer nested
            // deeper is still visited by the recursive SetTheme.
            for (int child = 0; child < Window.Controls.Count; child++)
            {
                if (!(Window.Controls[child] is WidgetContainer))
                {
                    SetTheme(Window.Controls[child]);
                }
            }
            // The form gets the first colour and is invalidated so the new back colour is
            // repainted.
            Window.BackColor = _FirstColor;
            Window.Invalidate();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// The else-if chain is ordered, and the first matching test decides how a control is
        /// coloured, so moving a branch can change the result for a control that would match a
        /// later test too.
        /// </summary>
        private void SetTheme(Control control)
        {
            
            if (control is GradientTableLayoutPanel)
            {
               ChangeControlColor(control as GradientTableLayoutPanel);
            }
            else if (control is System.Windows.Forms.SplitContainer)
            {
                   // A SplitContainer gets a flat back colour, a darkened first colour, instead of
                   // a gradient pair.
                   control.BackColor = ControlPaint.Dark(_FirstColor);
            }

            else if (control is Syncfusion.Windows.Forms.Tools.ProgressBarAdv)
            {
                ChangeControlColor(control as Syncfusion.Windows.Forms.Tools.ProgressBarAdv);
            }
            else if (control is Syncfusion.Windows.Forms.Grid.GridControl)
            {
                ChangeControlColor(control as Syncfusion.Windows.Forms.Grid.GridControl);

            }
            else if (control is GradiantGroupBox)
            {
                ChangeControlColor(control as GradiantGroupBox);
            }
            else if (control is Panel)
            {
                ChangeControlColor(control as Panel);
            }
            else if (control is Label)
            {
                ChangeControlColor(control as Label);
            }
            else if (control is TreelistVew)
            {
                ChangeControlColor(control as TreelistVew);
            }
            else if (control is CustomTabControl)
            {
                ChangeControlColor(control as CustomTabControl);

            }
            else if (control is CustomGrid)
            {
                ChangeControlColor(control as CustomGrid);
            }
            else if (control is CustomListView)
            {
                ChangeControlColor(control as CustomListView);
                // CustomListView and GradientMenuStrip are repainted at once with Refresh instead
                // of waiting for the Invalidate at the end.
                control.Refresh();
            }
            else if (control is GradientStatusStrip)
            {
                ChangeControlColor(control as GradientStatusStrip);

            }
            else if (control is GradientMenuStrip)
            {

                ChangeControlColor(control as GradientMenuStrip);
                control.Refresh();
            }
            else if (control is CustomMenuStrip)
            {
                // After its own gradient is reoriented, a CustomMenuStrip is also handed this
                // helper through SetThemeStyle.
                ChangeControlColor(control as CustomMenuStrip);
                (control as CustomMenuStrip).SetThemeStyle(this);

            }
            else if (control is GradientToolStrip)
            {
                ChangeControlColor(control as GradientToolStrip);
            }
            else if (control is GlassButton)
            {
                ChangeControlColor(control as GlassButton);
            }
            else if (control.Name.Equals("lstvDatasetInfo") || control.Name.Equals("lstvDataItemInfo") ||
                control is DirectoryTree)
            {
                // This test is by name and comes after the type tests, so a control with one of
                // these names is caught here only when no earlier branch matched it. Any
                // DirectoryTree reaching this point also gets the light second colour.
                control.BackColor = _SecondColor;
            }
            else if (control is CheckBox)
            {
                // Transparent checkboxes are left alone; others get whichever colour of the pair
                // is brighter. With Blue, (157,185,235) has brightness (235+157)/2/255 ≈ 0.77 and
                // WhiteSmoke ≈ 0.96, so the box gets WhiteSmoke.
                if (control.BackColor != Color.Transparent)
                {
                    if (_FirstColor.GetBrightness() > _SecondColor.GetBrightness())
                       control.BackColor = _FirstColor;
                    else
                        control.BackColor = _SecondColor;
                }
            }

            else if (control is ListView)
            {
                control.BackColor = _SecondColor;
            }
            else if (control is TreeView)
            {
                // TreeView and ListBox always get white, whatever the style.
                control.BackColor = System.Drawing.Color.White;
            }
            else if (control is ListBox)
            {
                control.BackColor = System.Drawing.Color.White;
            }
            else if (control is FlowLayoutPanel)
            {
                control.BackColor = _SecondColor;
            }

            // Once a control is coloured, its children are themed the same way, depth first,
            // whichever branch matched and even when none did.
            if (control.Controls.Count > 0)
            {
                foreach (Control child in control.Controls)
                {
                    SetTheme(child);
                }
            }
            // Invalidate only queues a repaint, so the colours show on the next paint cycle.
            control.Invalidate();
        }
        #endregion
        #region Control Change Helper Methods
        /// <summary>
        /// Keeps each control's light/dark orientation. Each theme's first colour is its darker
        /// one, so if the control's first colour was at most as bright as its second, the theme
        /// pair goes on in order; otherwise the pair is swapped.
        /// Example: with the Blue theme, a header that went white-to-blue stays light-to-dark.
        /// </summary>
        private Color[] SetFirstSecondColor(Color CotrolFirstColor, Color ControlSecColor)
        {
            if (CotrolFirstColor.GetBrightness() <= ControlSecColor.GetBrightness())
            {
                CotrolFirstColor = _FirstColor;
                ControlSecColor = _SecondColor;
            }
            else
            {
                CotrolFirstColor = _SecondColor;
                ControlSecColor = _FirstColor;
            }
            return new Color[] { CotrolFirstColor, ControlSecColor };
        }
        private void ChangeControlColor(GradientTableLayoutPanel coltrol)
        {
            // Each gradient control follows the same pattern: read its current pair, orient the
            // theme pair to it, then write the result back. Take a panel going from the Blue
            // style's blue (brightness ≈ 0.77) to white (1.0) after a switch to Green. It gets
            // Green's first colour (≈ 0.75) then its second (≈ 0.99), so it still runs dark to
            // light.
            Color[] colors = SetFirstSecondColor(coltrol.GradientFirstColor, coltrol.GradientSecondColor);
            coltrol.GradientFirstColor = colors[0];
            coltrol.GradientSecondColor = colors[1];
        }
        private void ChangeControlColor(Syncfusion.Windows.Forms.Grid.GridControl coltrol)
        {
            Color[] colors;
            Syncfusion.Windows.Forms.Grid.GridBaseStyle mstyle = coltrol.BaseStylesMap["Column Header"];
            // Only a grid whose "Column Header" base style exists and is painted as a gradient is
            // changed; any other grid keeps its colours.
            if (mstyle != null && mstyle.StyleInfo.Interior.Style == Syncfusion.Drawing.BrushStyle.Gradient)
            {
                colors = SetFirstSecondColor(mstyle.StyleInfo.Interior.BackColor, mstyle.StyleInfo.Interior.ForeColor);
                // The interior is rebuilt as a backward-diagonal gradient. The old back and fore
                // colours gave the orientation, and the oriented pair becomes the new ends.
                mstyle.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, colors[0]
                  , colors[1]);
                    coltrol.Properties.BackgroundColor = _SecondColor;
            }
        }
        private void ChangeControlColor(Syncfusion.Windows.Forms.Tools.ProgressBarAdv coltrol)
        {
            // The progress bar's back tube keeps its light-to-dark direction through the same
            // orientation step.
            Color[] colors = SetFirstSecondColor(coltrol.BackTubeStartColor, coltrol.BackTubeEndColor);
            coltrol.BackTubeStartColor = colors[0];
            coltrol.BackTubeEndColor = colors[1];
        }
       
        private void ChangeControlColor(GradiantGroupBox coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.GradientFirstColor, coltrol.GradientSecondColor);
            coltrol.GradientFirstColor = colors[0];
            coltrol.GradientSecondColor = colors[1];
        }
        private void ChangeControlColor(CustomGrid coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.GridHeaderColorTop, coltrol.GridHeaderColorBottom);
            coltrol.GridHeaderColorTop = colors[0];
            coltrol.GridHeaderColorBottom = colors[1];
            // The grid body takes the light second colour, while the header takes the oriented
            // pair.
            coltrol.BackgroundColor = _SecondColor;
        }
        private void ChangeControlColor(CustomListView coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.HeaderColorTop, coltrol.HeaderColorBottom);
            coltrol.HeaderColorTop = colors[0];
            coltrol.HeaderColorBottom = colors[1];
        }
        private void ChangeControlColor(CustomTabControl coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.FirstColor, coltrol.SecondColor);
            coltrol.FirstColor = colors[0];
            coltrol.SecondColor = colors[1];
        }
        private void ChangeControlColor(TreelistVew coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.HeaderFirstColor, coltrol.HeaderSecondColor);
            coltrol.HeaderFirstColor = colors[0];
            coltrol.HeaderSecondColor = colors[1];
            coltrol.BackColor = _SecondColor;
            // Selected nodes reuse the header pair, so a selection looks like the header.
            coltrol.SelectedNodeFirstColor = colors[0];
            coltrol.SelectedNodeSecondColor = colors[1];

        }
        private void ChangeControlColor(DirectoryTree coltrol)
        {

            coltrol.BackColor = _SecondColor;

        }
        private void ChangeControlColor(GradientMenuStrip coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.GradientFirstColor, coltrol.GradientSecondColor);
            coltrol.GradientFirstColor = colors[0];
            coltrol.GradientSecondColor = colors[1];
        }
        private void ChangeControlColor(CustomMenuStrip coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.GradientFirstColor, coltrol.GradientSecondColor);
            coltrol.GradientFirstColor = colors[0];
            coltrol.GradientSecondColor = colors[1];            
        }
        private void ChangeControlColor(GradientStatusStrip coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.GradientFirstColor, coltrol.GradientSecondColor);
            coltrol.GradientFirstColor = colors[0];
            coltrol.GradientSecondColor = colors[1];
        }
        private void ChangeControlColor(GradientToolStrip coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.GradientFirstColor, coltrol.GradientSecondColor);
            coltrol.GradientFirstColor = colors[0];
            coltrol.GradientSecondColor = colors[1];
        }
        private void ChangeControlColor(RoundButton coltrol)
        {           
                coltrol.GradientFirstColor = _ButtonFirstColor;
                coltrol.GradientSecondColor=_ButtonSecColor;
        }
        private void ChangeControlColor(GlassButton coltrol)
        {
            // Uses _ButtonFirstColor as a flat back colour, never the style's pair, and
            // _ButtonSecColor plays no part here.
            coltrol.BackColor = _ButtonFirstColor;
        }
        private void ChangeControlColor(Panel coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.GradientFirstColor, coltrol.GradientSecondColor);
            coltrol.GradientFirstColor = colors[0];
            coltrol.GradientSecondColor = colors[1];
        }
        private void ChangeControlColor(Label coltrol)
        {
            Color[] colors = SetFirstSecondColor(coltrol.GradientFirstColor, coltrol.GradientSecondColor);
            coltrol.GradientFirstColor = colors[0];
            coltrol.GradientSecondColor = colors[1];
        }
        #endregion
    }
    
}
