/*
 * Hosts one selectable gauge or indicator control in a panel, with a header label across the top
 * and up to three read-only text boxes beside it. Setting WidgetModel disposes the previous
 * widgets, builds the chosen one and hands it to AddControl. AddControl centers the widget and
 * records its size ratios, which pnlForWidget_Resize later uses to scale it. WidgetValue and
 * WidgetTimer then route strings and timer values to whichever widget WidgetModel selected,
 * converting them to float, bool or a two-bit code first. WidgetSide, ShowWidget, ShowTextualVals
 * and the ShowTextValN setters redock the child panels and rerun pnlForWTextVals_DockChanged,
 * which places the visible text boxes according to their count and the panel's shape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro
{
    /// <summary>
    /// Owns three child panels: pnlForWidget holds the active widget, pnlForWTextVals holds the
    /// text boxes and pnlForSignalName holds the header label. The resize and layout code addresses
    /// the widget as pnlForWidget.Controls[0], so that panel is expected to hold a single child.
    /// </summary>
    public class WidgetContainer : System.Windows.Forms.Panel
    {
        private IContainer components;

        /// <summary>
        /// Chooses what TextBox1Signal to TextBox3Signal write into their box: None restores a
        /// placeholder, Time stamps the clock once, and Value and Quality write the member name
        /// itself.
        /// </summary>
        public enum eDisplaySignal
        {
            None,
            Quality,
            Time,
            Value
        }

        /// <summary>
        /// Backing field for ShowTextualVals. pnlForWTextVals_DockChanged also sets it to true on
        /// every layout pass without going through the setter, so the panel's Visible flag is not
        /// touched there.
        /// </summary>
        private bool bShowTextualVals;

        ///<summary>
        ///Control Properties Declaration
        ///</summary>
        private LED _Led;

        /// <summary>
        /// These stay null until WidgetModel builds their kind, and the read-only properties below
        /// return them as they are.
        /// </summary>
        private Arrow _Arrow;
        private AngularGauge _AngularGauge;
        private CircularGauge _CircularGauge;
        private CircuitBreaker1 _CircuitBreaker1;
        private CircuitBreaker2 _CircuitBreaker2;
        private LinearGauge _LinearGauge;
        private Contact1 _ContactIndicator1;
        private Contact2 _ContactIndicator2;
        private DigitalDisplay _DigitalDisplay;
        private DisconnectSwitch _DisconnectedSwitch;
        private FourWayLED _FourWayLED;
        private LEDBar _LEDBar;
        private Knob _Knob;
        private PushButton _PushButton;
        private SelectorSwitch _SelectorSwitch;
        private ThreeWayLEDIndicator _ThreeWayLEDIndicator;
        private CustomText _ValueDisplayBox;
        private LedSwitch _LEDSwitch;
        private UserText _CircuitCircuitText;
        int iWidgetPanelLastWidth;
        int iWidgetPanelLastHeight;
        /// <summary>
        /// Widget size as a fraction of pnlForWidget's size, captured by AddControl;
        /// pnlForWidget_Resize multiplies the panel's new size by these. Both are 0 until the first
        /// AddControl.
        /// </summary>
        float fRatioPnlWidth, fRatioPnlHeight;
        /// <summary>
        /// The widget's size when it was added; pnlForWidget_Resize never scales it below this
        /// unless the panel itself is smaller.
        /// </summary>
        int iWidgetMinHeight;
        int iWidgetMinWidth;
        /// <summary>
        /// Stays false until the last line of the constructor, so pnlForWidget_Resize ignores any
        /// Resize raised during setup; nothing in this class sets it back to false.
        /// </summary>
        bool bCanResize;
        #region User_Methods_and_Properties

        #region Class_Members

        /// <summary>
        /// The unqualified Panel resolves to a type with gradient and 3D-border properties (used
        /// below), unlike the fully qualified panels on the next lines.
        /// </summary>
        Panel pnlForWidget = new Panel();
        System.Windows.Forms.Panel pnlForWTextVals = new System.Windows.Forms.Panel();
        System.Windows.Forms.Panel pnlForSignalName = new System.Windows.Forms.Panel();
        /// <summary>
        /// This Label type also exposes GradientSecondColor, which HeaderBackColor reads and
        /// writes.
        /// </summary>
        Label lblSignalName = new Label();
        /// <summary>
        /// Per-box settings; the DisplayValN setters copy each one's Show flag, default text and
        /// font into the matching text box.
        /// </summary>
        DisplayVal _DisplayVal1 = new DisplayVal();
        DisplayVal _DisplayVal2 = new DisplayVal();
        DisplayVal _DisplayVal3 = new DisplayVal();
        SelectedItem _WidgetDataItem = new SelectedItem();
        private bool bShowWidget = true;
        private bool bShowTextVal1 = true;
        private bool bShowTextVal2 = true;
        private bool bShowTextVal3 = true;
        string strSelectedWidget = "";
        int iPnlWidth = -1;
        int iPnlHeight = -1;

        /// <summary>
        /// A box's place in pnlForWTextVals.Controls, not its number, decides where the layout code
        /// puts it, because hiding and reshowing a box removes it and appends it at the end.
        /// </summary>
        TextBox txtWidgetVal1 = new TextBox();
        TextBox txtWidgetVal2 = new TextBox();
        TextBox txtWidgetVal3 = new TextBox();

		/// <summary>
		/// One balloon tooltip per text box, filled by the DisplayValNToolTip setters.
		/// </summary>
		ToolTip tlTipForDisplayVal1 = new ToolTip();
		ToolTip tlTipForDisplayVal2 = new ToolTip();
		ToolTip tlTipForDisplayVal3 = new ToolTip();

        private IContainer PanelContainer;
        /// <summary>
        /// Index of pnlForWidget within this.Controls, set by AddControl; while it is -1 no widget
        /// has been added yet and SetDockToPanel does nothing.
        /// </summary>
        int iControlIndx = -1;
        /// <summary>
        /// Written by ScaleMaxLimit and ScaleMinLimit; the max starts at 100 and the min at 0.
        /// </summary>
        double iScaleMax = 100, iScaleMin;
        /// <summary>
        /// Backing fields for TextBox1Signal to TextBox3Signal; they default to None, the first
        /// enum member.
        /// </summary>
        eDisplaySignal TextBox1Sig, TextBox2Sig, TextBox3Sig;
        #endregion

        #region Class_Methods

        /// <summary>
        /// ClassConstructor: Initiliaze the Widget
        /// </summary>
        public WidgetContainer()
        {
            // Has no body, so everything below builds the layout by hand.
            InitializeComponent();
            // The header is 20 pixels tall; its width is later governed by docking it to the top.
            pnlForSignalName.Height = 20;
            pnlForSignalName.Width = this.Width;

            pnlForSignalName.BackColor = Color.CornflowerBlue;
            pnlForWTextVals.BackColor = Color.SteelBlue;
            lblSignalName.ForeColor = Color.White;

            pnlForSignalName.BorderStyle = BorderStyle.FixedSingle;
            lblSignalName.Dock = DockStyle.Fill;
            lblSignalName.Width = pnlForSignalName.Width;
            lblSignalName.Text = "Signal Name";
            lblSignalName.Font = new Font(FontFamily.GenericSansSerif, 7.75f, FontStyle.Regular);
            lblSignalName.TextAlign = ContentAlignment.MiddleCenter;

            pnlForSignalName.Controls.Add(lblSignalName);

            BackColor = Color.SkyBlue;

            // Taken before Dock is set to Fill below, so these hold the control's default size
            // rather than its parent's.
            iPnlWidth = Width;
            iPnlHeight = Height;
            PanelContainer = new Container();

            // Added in order 1, 2, 3, so txtWidgetVal1 is Controls[0] for the layout code until a
            // ShowTextValN setter removes and re-adds a box.
            pnlForWTextVals.Controls.Add(txtWidgetVal1);
            pnlForWTextVals.Controls.Add(txtWidgetVal2);
            pnlForWTextVals.Controls.Add(txtWidgetVal3);

            Dock = DockStyle.Fill;
            Margin = new Padding(0);

            // Initial size only; once the panel is docked, the docked edge decides its length
            // along that side.
            pnlForWTextVals.Width = Width / 2;
            pnlForWTextVals.Height = Height / 2;
            pnlForWidget.GradientFirstColor = Color.Gray;
            pnlForWidget.GradientSecondColor = Color.SteelBlue;
            pnlForWTextVals.BackColor = Color.CornflowerBlue;
            pnlForWTextVals.BorderStyle = BorderStyle.FixedSingle;

            pnlForWidget.AutoSizeMode =AutoSizeMode.GrowAndShrink;

            // WinForms docks children from the last in Controls to the first, so the header, added
            // last, takes the top strip first, then the text panel its side, and pnlForWidget at
            // index 0 gets what remains. AddControl later stores this index in iControlIndx.
            Controls.Add(pnlForWidget);
            Controls.Add(pnlForWTextVals);
            Controls.Add(pnlForSignalName);

            iWidgetPanelLastWidth = pnlForWidget.Width;
            iWidgetPanelLastHeight = pnlForWidget.Height;
            DoubleBuffered = true;

            // Both start docked Left; SetDockToPanel later sets pnlForWidget to Fill and moves the
            // text panel to the side picked through WidgetSide.
            pnlForSignalName.Dock = DockStyle.Top;
            pnlForWidget.Dock = DockStyle.Left;
            pnlForWTextVals.Dock = DockStyle.Left;
            pnlForWidget.Padding = new Padding(1);
            pnlForWTextVals.Padding = new Padding(1);

            // A dock change on the text panel reruns the text box layout; the Resize handler wired
            // below does the same.
            pnlForWTextVals.DockChanged += new EventHandler(pnlForWTextVals_DockChanged);

            txtWidgetVal1.TextAlign = HorizontalAlignment.Center;
            txtWidgetVal2.TextAlign = HorizontalAlignment.Center;
            txtWidgetVal3.TextAlign = HorizontalAlignment.Center;
            txtWidgetVal1.BorderStyle = BorderStyle.FixedSingle;
            txtWidgetVal2.BorderStyle = BorderStyle.FixedSingle;
            txtWidgetVal3.BorderStyle = BorderStyle.FixedSingle;
            // Read-only because the boxes only show values pushed in through TxtDisplayValueN and
            // the signal setters.
            txtWidgetVal1.ReadOnly = true;
            txtWidgetVal2.ReadOnly = true;
            txtWidgetVal3.ReadOnly = true;

            txtWidgetVal1.BackColor = Color.White;
            txtWidgetVal3.BackColor = Color.White;
            txtWidgetVal2.BackColor = Color.White;

            // ResizeRedraw repaints the whole control on any size change; the double-buffer styles
            // keep that repaint from flickering.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			// ShowAlways lets the balloon appear even when the owning form is not active.
			tlTipForDisplayVal1.ShowAlways= true;
			tlTipForDisplayVal1.IsBalloon = true;

			tlTipForDisplayVal2.ShowAlways = true;
			tlTipForDisplayVal2.IsBalloon = true;

			tlTipForDisplayVal3.ShowAlways = true;
			tlTipForDisplayVal3.IsBalloon = true;
            // Wired after all children exist and are docked, so the handlers don't run against
            // half-built panels.
            pnlForWTextVals.Resize += new EventHandler(pnlForWTextVals_Resize);
            pnlForWidget.Resize += new EventHandler(pnlForWidget_Resize);
            bCanResize = true;
        }

        /// <summary>
        /// Rescales and recenters the widget using the ratios and minimum size captured by
        /// AddControl. Example: a 50x40 widget added in a 200x100 panel gives ratios 0.25 and 0.4;
        /// at 400x200 the widget becomes 100x80. At 100x50 the products 25 and 20 fall under the
        /// minimum, so it stays 50x40 and is centered at left 25, top 5.
        /// </summary>
        void pnlForWidget_Resize(object sender, EventArgs e)
        {
            if (bCanResize == false) return;
            try
            {
                // No widget yet, for example while WidgetModel is None, so there is nothing to
                // scale.
                if (pnlForWidget.Controls.Count < 1)   return;
                if ((pnlForWidget.Width * fRatioPnlWidth) > iWidgetMinWidth)
                    pnlForWidget.Controls[0].Width = (int)(pnlForWidget.Width * fRatioPnlWidth);
                else
                    pnlForWidget.Controls[0].Width = iWidgetMinWidth;

                if ((pnlForWidget.Height * fRatioPnlHeight) > iWidgetMinHeight)
                    pnlForWidget.Controls[0].Height = (int)(pnlForWidget.Height * fRatioPnlHeight);
                else
                    pnlForWidget.Controls[0].Height = iWidgetMinHeight;

                // The minimum can be larger than a shrunken panel, so after the minimum is applied
                // the size is clipped to the panel.
                if (pnlForWidget.Controls[0].Height > pnlForWidget.Height)
                    pnlForWidget.Controls[0].Height = pnlForWidget.Height;

                if (pnlForWidget.Controls[0].Width > pnlForWidget.Width)
                    pnlForWidget.Controls[0].Width = pnlForWidget.Width;
                else if (pnlForWidget.Controls[0] == _Led)
                {
                    if (pnlForWidget.Controls[0].Width > pnlForWidget.Controls[0].Height)
                        pnlForWidget.Controls[0].Height = pnlForWidget.Controls[0].Width;
                    else
                        pnlForWidget.Controls[0].Width = pnlForWidget.Controls[0].Height;
                }
                // Integer centering; with an odd leftover the extra pixel goes to the right or
                // bottom.
                pnlForWidget.Controls[0].Left = (pnlForWidget.Width - pnlForWidget.Controls[0].Width) / 2;
                pnlForWidget.Controls[0].Top = (pnlForWidget.Height - pnlForWidget.Controls[0].Height) / 2;

                // Invalidate(true) also repaints the children, including the widget.
                Invalidate(true);
            }
            catch (Exception ex)
            {
                // Any exception during scaling is logged and swallowed, leaving the widget at the
                // size it had reached.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// A resize of the text panel reruns the same layout as a dock change; that handler ignores
        /// its arguments, so null is passed.
        /// </summary>
        void pnlForWTextVals_Resize(object sender, EventArgs e)
        {
            pnlForWTextVals_DockChanged(null, null);
        }

        /// <summary>
        /// Positions the one, two or three text boxes currently in pnlForWTextVals. A panel taller
        /// than wide, or any panel while the widget is hidden, gets the boxes stacked vertically. A
        /// wider panel gets a fixed height of 48 for three boxes or 26 otherwise, and the boxes go
        /// in rows. With no boxes nothing is positioned, though the wide branch still sets the
        /// height to 26. Setting Width or Height here can raise Resize, which calls back into this
        /// method.
        /// </summary>
        void pnlForWTextVals_DockChanged(object sender, EventArgs e)
        {
            try
            {
                // Every layout pass marks textual values as shown through the field only.
                if (bShowTextualVals == false)
                    bShowTextualVals = true;
                Control cntrl = null;
                if (bShowWidget == false)
                {
                    // With the widget hidden, margins come from this fixed 334-pixel width: margin
                    // 33, left offset 16.
                    pnlForWTextVals.Width = 334;
                }
                if (pnlForWTextVals.Height > pnlForWTextVals.Width || bShowWidget == false)
                {
                    int iMargin = 0;
                    if (bShowWidget == false)
                    {
                        // A tenth of the width with a floor of 2, used only when the widget is
                        // hidden; with the widget shown the margin stays 0 and boxes span the full
                        // width.
                        iMargin = pnlForWTextVals.Width / 10 > 2 ? pnlForWTextVals.Width / 10 : 2;
                    }

                    int iLeftOffset = iMargin / 2;                  
                    int iHalfOfComponentHeight = 0;

                    // One box: full width less margin, centered vertically, so a panel 100 high
                    // with a box 20 high gives top 40.
                    if (pnlForWTextVals.Controls.Count == 1)
                    {
                        cntrl = pnlForWTextVals.Controls[0];
                        iHalfOfComponentHeight = cntrl.Height / 2;
                        cntrl.Width = pnlForWTextVals.Width - iMargin;
                        cntrl.Left = iLeftOffset;
                        cntrl.Top = pnlForWTextVals.Height / 2 - iHalfOfComponentHeight;
                    }
                    else if (pnlForWTextVals.Controls.Count == 2)
                    {
                        // Two boxes: tops at a third of the height minus half a box, and at half
                        // the height plus half a box; height 120 with 20-pixel boxes gives 30 and
                        // 70. The half-height of the first box is reused for the second.
                        cntrl = pnlForWTextVals.Controls[0];
                        iHalfOfComponentHeight = cntrl.Height / 2;
                        cntrl.Width = pnlForWTextVals.Width - iMargin;
                        cntrl.Left = iLeftOffset;
                        cntrl.Top = pnlForWTextVals.Height / 3 - iHalfOfComponentHeight;
                        cntrl = pnlForWTextVals.Controls[1];
                        cntrl.Width = pnlForWTextVals.Width - iMargin;
                        cntrl.Left = iLeftOffset;
                        cntrl.Top = pnlForWTextVals.Height / 2 - iHalfOfComponentHeight + 2*iHalfOfComponentHeight;
                    }
                    else if (pnlForWTextVals.Controls.Count == 3)
                    {
                        // Three boxes: tops at H/4 - h/2, H/3 + h/2 and H/2 + h, so H 120 and h 20
                        // give 20, 50 and 80. With the widget hidden each box is 334 - 66 = 268
                        // wide and starts 50 pixels further right, at 66.
                        cntrl = pnlForWTextVals.Controls[0];
                        iHalfOfComponentHeight = cntrl.Height / 2;
                        if (bShowWidget == false)
                        {
                            cntrl.Width = pnlForWTextVals.Width - 2 * iMargin; 
                            cntrl.Left = iLeftOffset+50; 
                        }
                        else
                        {
                            cntrl.Width = pnlForWTextVals.Width - iMargin; 
                            cntrl.Left = iLeftOffset;
                        }                        
                        cntrl.Top = pnlForWTextVals.Height / 4 - 1*iHalfOfComponentHeight;
                        cntrl = pnlForWTextVals.Controls[1];
                        if (bShowWidget == false)
                        {
                            cntrl.Width = pnlForWTextVals.Width - 2 * iMargin;
                            cntrl.Left = iLeftOffset + 50;
                        }
                        else
                        {
                            cntrl.Width = pnlForWTextVals.Width - iMargin;
                            cntrl.Left = iLeftOffset;
                        }
                        cntrl.Top = pnlForWTextVals.Height / 3 - 1 * iHalfOfComponentHeight + 2* iHalfOfComponentHeight;
                        cntrl = pnlForWTextVals.Controls[2];
                        if (bShowWidget == false)
                        {
                            cntrl.Width = pnlForWTextVals.Width - 2 * iMargin;
                            cntrl.Left = iLeftOffset + 50;
                        }
                        else
                        {
                            cntrl.Width = pnlForWTextVals.Width - iMargin;
                            cntrl.Left = iLeftOffset;
                        }
                        cntrl.Top = pnlForWTextVals.Height / 2 - 1 * iHalfOfComponentHeight + 3*iHalfOfComponentHeight;
                    }
                    
                }
                else
                {
                    // Row layout for a panel wider than tall while the widget is shown; the margin
                    // is a tenth of the width, at least 2.
                    int iHalfOfComponentWidth = 0;
                    int iMargin = 0;

                    iMargin = pnlForWTextVals.Width / 10 > 2 ? pnlForWTextVals.Width / 10 : 2;

                    int iLeftOffset = iMargin / 2;
                    // The height is forced to fit one row (26) or two rows (48), overriding
                    // whatever height the panel had.
                    if (pnlForWTextVals.Controls.Count == 3)
                    {
                        pnlForWTextVals.Height = 48;
                    }
                    else
                    {
                        pnlForWTextVals.Height = 26;
                    }
                    if (pnlForWTextVals.Controls.Count == 1)
                    {
                        iLeftOffset = 2;
                        // One box: width less margin, centered horizontally, so width 200 gives a
                        // 180-wide box at left 10. iLeftOffset is reused as the 2-pixel top gap
                        // here and below.
                        cntrl = pnlForWTextVals.Controls[0];
                        cntrl.Width = pnlForWTextVals.Width - iMargin;
                        iHalfOfComponentWidth = cntrl.Width / 2;
                        cntrl.Top = iLeftOffset;
                        cntrl.Left = pnlForWTextVals.Width / 2 - iHalfOfComponentWidth;
                    }
                    else if (pnlForWTextVals.Controls.Count == 2)
                    {
                        iLeftOffset = 2;
                        // Two boxes side by side, each half the width less half the margin, the
                        // first at a third of the margin and the second that same gap after it;
                        // width 200 gives 90-wide boxes at left 6 and 102.
                        cntrl = pnlForWTextVals.Controls[0];
                        cntrl.Width = pnlForWTextVals.Width/2 - iMargin/2;
                        iHalfOfComponentWidth = cntrl.Width/2;
                        cntrl.Top = iLeftOffset;
                        cntrl.Left = iMargin / 3;
                        cntrl = pnlForWTextVals.Controls[1];
                        cntrl.Width = pnlForWTextVals.Width / 2 - iMargin / 2;
                        iHalfOfComponentWidth = cntrl.Width / 2;
                        cntrl.Top = iLeftOffset;
                        cntrl.Left = pnlForWTextVals.Controls[0].Width+pnlForWTextVals.Controls[0].Left  + iMargin / 3;
                    }
                    else if (pnlForWTextVals.Controls.Count == 3)
                    {
                        iLeftOffset = 2;
                        // Three boxes: the first two laid out as in the two-box row, the third on
                        // a second row and centered, so width 200 gives the third box 90 wide at
                        // left 55.
                        cntrl = pnlForWTextVals.Controls[0];
                        cntrl.Width = pnlForWTextVals.Width / 2 - iMargin/2;
                        iHalfOfComponentWidth = cntrl.Width / 2;
                        cntrl.Top = iLeftOffset;
                        cntrl.Left = iMargin/3;

                        cntrl = pnlForWTextVals.Controls[1];
                        cntrl.Width = pnlForWTextVals.Width / 2 - iMargin / 2;
                        iHalfOfComponentWidth = cntrl.Width / 2;
                        cntrl.Top = iLeftOffset;
                        cntrl.Left = pnlForWTextVals.Controls[0].Width + pnlForWTextVals.Controls[0].Left + iMargin / 3;

                        cntrl = pnlForWTextVals.Controls[2];
                        cntrl.Width = pnlForWTextVals.Width / 2 - iMargin / 2;
                        iHalfOfComponentWidth = cntrl.Width / 2;
                        // The second row starts at 4 plus the box's own height, leaving a 2-pixel
                        // gap below the first row, which starts at 2.
                        cntrl.Top = iLeftOffset*2 + pnlForWTextVals.Controls[2].Height;
                        cntrl.Left = pnlForWTextVals.Width / 2 - iHalfOfComponentWidth;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Detaches each given control from pnlForWidget if it is a child there, without disposing
        /// it.
        /// </summary>
        private void RemoveControls(params Control[] cntrls)
        {
            try
            {
                foreach (Control item in cntrls)
                {
                    if (pnlForWidget.Controls.Contains(item))
                    {
                        pnlForWidget.Controls.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Makes cntl the only widget in pnlForWidget: removes the previous child, shrinks cntl to
        /// fit, centers it, and records its size both as the minimum and as ratios of the panel for
        /// pnlForWidget_Resize. WidgetModel must set _WidgetType first, because ResetWidgetSize
        /// reads it.
        /// </summary>
        private void AddControl(Control cntl)
        {
            try
            {
                if (pnlForWidget.Controls.Count > 0)
                {
                    RemoveControls(pnlForWidget.Controls[0]);
                }
                // Clipping happens before the ratios are taken, so a widget larger than the panel
                // starts with ratio 1 on that side.
                if (cntl.Height > pnlForWidget.Height)
                    cntl.Height = pnlForWidget.Height;
                if (cntl.Width > pnlForWidget.Width)
                    cntl.Width = pnlForWidget.Width;

                // Lets an Arrow, LED or LedSwitch recompute its own size before it is centered;
                // other kinds keep their size.
                ResetWidgetSize();
                cntl.Left = (pnlForWidget.Width / 2) - (cntl.Width / 2);
                cntl.Top = (pnlForWidget.Height / 2) - (cntl.Height / 2);
                pnlForWidget.Controls.Add(cntl);
                pnlForWidget.Visible = true;
                // The size at add time becomes the floor that pnlForWidget_Resize won't scale
                // below.
                iWidgetMinHeight = cntl.Height;
                iWidgetMinWidth = cntl.Width;
                fRatioPnlHeight = (float)cntl.Height / pnlForWidget.Height;
                fRatioPnlWidth = (float)cntl.Width / pnlForWidget.Width;
                strSelectedWidget = cntl.Name;
                // Setting this ends SetDockToPanel's early return, so the WidgetSide assignment
                // below can redock the panels.
                iControlIndx = this.Controls.IndexOf(pnlForWidget);
                cntl.BackColor = Color.Transparent;
                // Each added widget resets the side to Left, which docks the text panel on the
                // right, replacing any earlier WidgetSide choice.
                WidgetSide = eWidgetArrange.Left;
                this.Invalidate();
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads and writes the text of the header label that fills pnlForSignalName.
        /// </summary>
        public string HeaderText
        {
            get
            {
                return lblSignalName.Text;
            }
            set
            {
                lblSignalName.Text = value;
            }
        }

        /// <summary>
        /// Re-docks the header to Top, pnlForWidget to Fill and the text panel to the given side,
        /// then recenters the widget. It does nothing until AddControl has set iControlIndx.
        /// </summary>
        private void SetDockToPanel(DockStyle oDockStyle)
        {
            try
            {
                if (iControlIndx == -1)
                    return;
                pnlForSignalName.Dock = DockStyle.Top;
                pnlForWidget.Dock = DockStyle.Fill;
                pnlForWTextVals.Dock = oDockStyle;
                if (pnlForWidget.Controls.Count > 0)
                {
                    ResetWidgetSize();
                    // Centers with the size ResetWidgetSize has just produced.
                    pnlForWidget.Controls[0].Left = (pnlForWidget.Width / 2) - (pnlForWidget.Controls[0].Width / 2);
                    pnlForWidget.Controls[0].Top = (pnlForWidget.Height / 2) - (pnlForWidget.Controls[0].Height / 2);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Only the Arrow, LED and square LED kinds are asked to resize themselves, through the
        /// field for the current _WidgetType, so that field must already be built.
        /// </summary>
        private void ResetWidgetSize()
        {
            if (_WidgetType == eWidgetType.Arrow)
                _Arrow.ResizeSize();
            else if (_WidgetType == eWidgetType.Led)
                _Led.ResizeSize();
            else if (_WidgetType == eWidgetType.SquareLed)
                _LEDSwitch.ResizeSize();
        }

        /// <summary>
        /// With DockBase "Width", the LED bar, LED, LED switch and linear gauge dock Left and any
        /// other control docks Fill; any other DockBase leaves ctrl unchanged.
        /// </summary>
        private void DockWidget(string DockBase, Control ctrl)
        {
            try
            {
                if (DockBase == "Width")
                {
                    if (ctrl == _LEDBar || ctrl == _Led || ctrl == _LEDSwitch || ctrl == _LinearGauge)
                    {
                        ctrl.Dock = DockStyle.Left;
                    }
                    else
                        ctrl.Dock = DockStyle.Fill;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Places txtBx at the given point, sizes it to a third of the width of the child at
        /// iControlIndx, and adds it to this container directly rather than to pnlForWTextVals.
        /// With iControlIndx still -1 the indexer throws and the error is logged.
        /// </summary>
        private void SetTexBoxPosition(Control txtBx, int iTop, int iLeft)
        {
            try
            {
                txtBx.Left = iLeft;
                txtBx.Top = iTop;
                txtBx.Width = this.Controls[iControlIndx].Width / 3;
                this.Controls.Add(txtBx);
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


        #endregion

        /// <summary>
        /// Stores the settings and pushes them into text box 1. Show goes through ShowTextVal1, so
        /// the box is added or removed and the boxes are laid out again. The default text is copied
        /// only when the inner DataItem is set, and the tooltip then shows whatever text the box
        /// holds.
        /// </summary>
        public DisplayVal DisplayVal1
        {
            get
            {
                return _DisplayVal1;
            }
            set
            {
                _DisplayVal1 = value;
                ShowTextVal1 = value.Show;
				if (value.DataItem.DataItem != null)
				{
					txtWidgetVal1.Text = value.DataItem.DefaultValue;
				}
                txtWidgetVal1.Font = value.TextFont;
				DisplayVal1ToolTip = txtWidgetVal1.Text;
                Invalidate();
            }
        }

        /// <summary>
        /// Same steps as DisplayVal1, applied to text box 2 and its tooltip.
        /// </summary>
        public DisplayVal DisplayVal2
        {
            get
            {
                return _DisplayVal2;
            }

            set
            {
                _DisplayVal2 = value;
                ShowTextVal2 = value.Show;
                if (value.DataItem.DataItem != null)
                {
                    txtWidgetVal2.Text = value.DataItem.DefaultValue;
                }
				DisplayVal2ToolTip = txtWidgetVal2.Text;
                txtWidgetVal2.Font = value.TextFont;
                Invalidate();
            }
        }

        /// <summary>
        /// Same steps as DisplayVal1, applied to text box 3 and its tooltip.
        /// </summary>
        public DisplayVal DisplayVal3
        {
            get
            {
                return _DisplayVal3;
            }
            set
            {
                _DisplayVal3 = value;
                ShowTextVal3 = value.Show;
                if (value.DataItem.DataItem != null)
                {
                    txtWidgetVal3.Text = value.DataItem.DefaultValue;
                }
				DisplayVal3ToolTip = txtWidgetVal3.Text;
                txtWidgetVal3.Font = value.TextFont;
                Invalidate();
            }
        }

        /// <summary>
        /// Stores the selection edited in the property grid; the setter does nothing else.
        /// </summary>
        [Category(" General Settings"), Description("Select the Data item for the selected widget")]
        public SelectedItem WidgetDataItem
        {
            get { return _WidgetDataItem; }
            set 
            { 
                _WidgetDataItem = value;
            
           }
        }

        /// <summary>
        /// Shows or hides pnlForWidget. Showing it while text values are on reapplies the current
        /// WidgetSide so the panels redock. Hiding it lets the text panel fill the container, and
        /// the boxes are laid out again in the vertical, fixed-width style.
        /// </summary>
        public bool ShowWidget
        {
            get
            {
                return bShowWidget;
            }
            set
            {
                bShowWidget = value;
                pnlForWidget.Visible = value;
                pnlForSignalName.Dock = DockStyle.Top;
                if (value)
                {
                    if (ShowTextualVals)
                    {
                        WidgetSide = eWidgetDock;
                    }
                }
                else
                {
                    pnlForWTextVals.Dock = DockStyle.Fill;
                    pnlForWTextVals_DockChanged(null, null);
                    Invalidate();
                }

            }
        }

        /// <summary>
        /// Shows or hides the text panel. With the widget visible it reapplies WidgetSide and sets
        /// the widget panel to Fill; with the widget hidden the text panel fills instead.
        /// </summary>
        public bool ShowTextualVals
        {
            get
            {
                return bShowTextualVals;
            }
            set
            {
                bShowTextualVals = value;
                pnlForWTextVals.Visible = value;
                pnlForSignalName.Dock = DockStyle.Top;
                if (value)
                {
                    if (bShowWidget)
                    {
                        WidgetSide = eWidgetDock;
                        pnlForWidget.Dock = DockStyle.Fill;

                    }
                    else
                    {
                        pnlForWTextVals.Dock = DockStyle.Fill;
                    }
                }
                else
                {
                    pnlForWidget.Dock = DockStyle.Fill;
                }
                // Runs the resize handler directly so the widget is rescaled even if no Resize is
                // raised.
                pnlForWidget_Resize(null, null);
            }
        }

        /// <summary>
        /// Adds or removes text box 1 rather than only hiding it, because the layout code counts
        /// pnlForWTextVals.Controls. A re-added box goes to the end of the collection and takes the
        /// last slot, so hiding and reshowing box 1 with all three shown orders them 2, 3, 1.
        /// </summary>
        public bool ShowTextVal1
        {
            get
            {
                return bShowTextVal1;
            }
            set
            {
                bShowTextVal1 = value;
                txtWidgetVal1.Visible = value;
                if (value == false)
                {
                    if (pnlForWTextVals.Controls.Contains(txtWidgetVal1))
                        pnlForWTextVals.Controls.Remove(txtWidgetVal1);
                }
                else
                {
                    if (pnlForWTextVals.Controls.Contains(txtWidgetVal1) == false)
                        pnlForWTextVals.Controls.Add(txtWidgetVal1);
                }
                // Layout reruns only while text values are shown; otherwise the boxes are placed
                // at the next dock change or resize.
                if (ShowTextualVals)
                {
                    pnlForWTextVals_DockChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Same as ShowTextVal1, for text box 2.
        /// </summary>
        public bool ShowTextVal2
        {
            get
            {
                return bShowTextVal2;
            }
            set
            {
                bShowTextVal2 = value;
                txtWidgetVal2.Visible = value;
                if (value == false)
                {
                    if (pnlForWTextVals.Controls.Contains(txtWidgetVal2))
                        pnlForWTextVals.Controls.Remove(txtWidgetVal2);
                }
                else
                {
                    if (pnlForWTextVals.Controls.Contains(txtWidgetVal2) == false)
                        pnlForWTextVals.Controls.Add(txtWidgetVal2);
                }
                if (ShowTextualVals)
                {
                    pnlForWTextVals_DockChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Same as ShowTextVal1, for text box 3.
        /// </summary>
        public bool ShowTextVal3
        {
            get
            {
                return bShowTextVal3;
            }
            set
            {
                bShowTextVal3 = value;
                txtWidgetVal3.Visible = value;
                if (value == false)
                {
                    if (pnlForWTextVals.Controls.Contains(txtWidgetVal3))
                        pnlForWTextVals.Controls.Remove(txtWidgetVal3);
                }
                else
                {
                    if (pnlForWTextVals.Controls.Contains(txtWidgetVal3) == false)
                        pnlForWTextVals.Controls.Add(txtWidgetVal3);
                }
                if (ShowTextualVals)
                {
                    pnlForWTextVals_DockChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Read-only accessors for the widget fields; each returns null until WidgetModel builds
        /// that kind.
        /// </summary>
        public LED LED
        {
            get { return _Led; }
        }

        public Arrow Arrow
        {
            get { return _Arrow; }
        }

        [DisplayName("Angular Gauge")]
        public AngularGauge AngularGauge
        {
            get { return _AngularGauge; }
        }

        [DisplayName("Circular Gauge")]
        public CircularGauge CircularGauge
        {
            get { return _CircularGauge; }
        }

        [DisplayName("Circuit Breaker1")]
        public CircuitBreaker1 CircuitBreaker1
        {
            get { return _CircuitBreaker1; }
        }

        public CircuitBreaker2 CircuitBreaker2
        {
            get { return _CircuitBreaker2; }
        }

        public LinearGauge LinearGauge
        {
            get { return _LinearGauge; }
        }

        public Contact1 Contact1
        {
            get { return _ContactIndicator1; }
        }

        public Contact2 Contact2
        {
            get { return _ContactIndicator2; }
        }

        public DigitalDisplay DigitalDisplay
        {
            get { return _DigitalDisplay; }
        }
        public DisconnectSwitch DisconnectSwitch
        {
            get { return _DisconnectedSwitch; }
        }

        public FourWayLED FourWayLED
        {
            get { return _FourWayLED; }
        }

        public LEDBar LEDBar
        {
            get { return _LEDBar; }
        }

        public Knob Knob
        {
            get { return _Knob; }
        }

        public PushButton PushButton
        {
            get { return _PushButton; }
        }

        public SelectorSwitch SelectorSwitch
        {
            get { return _SelectorSwitch; }
        }

        public ThreeWayLEDIndicator ThreeWayLEDIndicator
        {
            get { return _ThreeWayLEDIndicator; }
        }

        public CustomText ValueDisplayBox
        {
            get { return _ValueDisplayBox; }
        }

        public LedSwitch LEDSwitch
        {
            get { return _LEDSwitch; }
        }

        public UserText UserText
        {
            get { return _CircuitCircuitText; }
        }
        /// <summary>
        /// Writes a value into text box 3. When DisplayVal3's data item has one of three time
        /// types, matched by name without regard to case, and the value contains a space, the text
        /// after the first space is checked. If that text is longer than 12 characters, only its
        /// first 12 are shown, so "x 12:34:56.7890123" shows "12:34:56.789". Otherwise, including
        /// when it is empty because of two spaces in a row, the whole value is shown.
        /// </summary>
        public string TxtDisplayValue3
        {
            get
            {
                return txtWidgetVal3.Text;
            }
            set
            {
                if (txtWidgetVal3 != null)
                {
                    if (txtWidgetVal3 != null)
                    {
                        if (DisplayVal3 == null)
                            txtWidgetVal3.Text = value;
                        else if (DisplayVal3.DataItem == null)
                            txtWidgetVal3.Text = value;
                        else if (DisplayVal3.DataItem.DataItem == null)
                            txtWidgetVal3.Text = value;
                        else if ((DisplayVal3.DataItem.DataType.ToLower() == DA.DataTypes.UTCTimeStamp.ToString().ToLower() || DisplayVal3.DataItem.DataType.ToLower() == DA.DataTypes.GeneralTime.ToString().ToLower() || DisplayVal3.DataItem.DataType.ToLower() == DA.DataTypes.TimeStamp.ToString().ToLower()))
                        {
                            if (value.Contains(" "))
                            {
                                string[] strDateTimeStamps = value.Split(' ');
                                if (strDateTimeStamps[1].Length > 12)
                                    txtWidgetVal3.Text = strDateTimeStamps[1].Substring(0, 12);
                                else
                                    txtWidgetVal3.Text = value;
                            }
                            else
                                txtWidgetVal3.Text = value;
                        }
                        else
                            txtWidgetVal3.Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same setter rules as TxtDisplayValue3, for text box 2.
        /// </summary>
        public string TxtDisplayValue2
        {
            get
            {
                return txtWidgetVal2.Text;
            }
            set
            {
                if (txtWidgetVal2 != null)
                {
                    if (txtWidgetVal2 != null)
                    {
                        if (DisplayVal2 == null)
                            txtWidgetVal2.Text = value;
                        else if (DisplayVal2.DataItem == null)
                            txtWidgetVal2.Text = value;
                        else if (DisplayVal2.DataItem.DataItem == null)
                            txtWidgetVal2.Text = value;
                        else if ((DisplayVal2.DataItem.DataType.ToLower() == DA.DataTypes.UTCTimeStamp.ToString().ToLower() || DisplayVal2.DataItem.DataType.ToLower() == DA.DataTypes.GeneralTime.ToString().ToLower() || DisplayVal2.DataItem.DataType.ToLower() == DA.DataTypes.TimeStamp.ToString().ToLower()))
                        {
                            if (value.Contains(" "))
                            {
                                string[] strDateTimeStamps = value.Split(' ');
                                if (strDateTimeStamps[1].Length > 12)
                                    txtWidgetVal2.Text = strDateTimeStamps[1].Substring(0, 12);
                                else
                                    txtWidgetVal2.Text = value;
                            }
                            else
                                txtWidgetVal2.Text = value;
                        }
                        else
                            txtWidgetVal2.Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same setter rules as TxtDisplayValue3, for text box 1.
        /// </summary>
        public string TxtDisplayValue1
        {
            get
            {
                return null;
            }
            set
            {
                if (txtWidgetVal1 != null)
                {
                    if (txtWidgetVal1 != null)
                    {
                        if (DisplayVal1 == null)
                            txtWidgetVal1.Text = value;
                        else if (DisplayVal1.DataItem == null)
                            txtWidgetVal1.Text = value;
                        else if (DisplayVal1.DataItem.DataItem == null)
                            txtWidgetVal1.Text = value;
                        else if ((DisplayVal1.DataItem.DataType.ToLower() == DA.DataTypes.UTCTimeStamp.ToString().ToLower() || DisplayVal1.DataItem.DataType.ToLower() == DA.DataTypes.GeneralTime.ToString().ToLower() || DisplayVal1.DataItem.DataType.ToLower() == DA.DataTypes.TimeStamp.ToString().ToLower()))
                        {
                            if (value.Contains(" "))
                            {
                                string[] strDateTimeStamps = value.Split(' ');
                                if (strDateTimeStamps[1].Length > 12)
                                    txtWidgetVal1.Text = strDateTimeStamps[1].Substring(0, 12);
                                else
                                    txtWidgetVal1.Text = value;
                            }
                            else
                                txtWidgetVal1.Text = value;
                        }
                        else
                            txtWidgetVal1.Text = value;
                    }
                }
            }
        }

		/// <summary>Represents the widgets inner text for ToolTip </summary>	
	    public string DisplayVal1ToolTip
		{
			// Write-only; sets the balloon text for text box 1, and DisplayVal1 calls it with the
			// box's current text.
			set
			{		
				tlTipForDisplayVal1.SetToolTip(txtWidgetVal1, value);
			}
		}

		/// <summary>Represents the widgets inner text for ToolTip </summary>	
		public string DisplayVal2ToolTip
		{
			set
			{
				tlTipForDisplayVal2.SetToolTip(txtWidgetVal2, value);
			}
		}

		/// <summary>Represents the widgets inner text for ToolTip </summary>	
		public string DisplayVal3ToolTip
		{
			set
			{
				tlTipForDisplayVal3.SetToolTip(txtWidgetVal3, value);
			}
		}

        /// <summary>
        /// Writes a one-time label into text box 1. Time puts the clock as HH:mm:ss, which does not
        /// update afterwards, while Value and Quality put their own names. Other kinds re-add the
        /// box if ShowTextVal1 had removed it, then lay the boxes out again. None lays them out
        /// first and restores the placeholder, without re-adding the box or invalidating.
        /// </summary>
        public eDisplaySignal TextBox1Signal
        {
            get
            {
                return TextBox1Sig;
            }
            set
            {
                TextBox1Sig = value;
                if (TextBox1Sig == eDisplaySignal.None)
                {
                    pnlForWTextVals_DockChanged(null, null);
                    txtWidgetVal1.Text = "Textual Disp 1";
                    return;
                }
                if (pnlForWTextVals.Controls.Contains(txtWidgetVal1) == false)
                    pnlForWTextVals.Controls.Add(txtWidgetVal1);
                if (TextBox1Sig == eDisplaySignal.Time)
                {
                    txtWidgetVal1.Text = DateTime.Now.ToString("HH:mm:ss");
                }
                else if (TextBox1Sig == eDisplaySignal.Value)
                {
                    txtWidgetVal1.Text = eDisplaySignal.Value.ToString();
                }
                else if (TextBox1Sig == eDisplaySignal.Quality)
                {
                    txtWidgetVal1.Text = eDisplaySignal.Quality.ToString();
                }
                pnlForWTextVals_DockChanged(null, null);
                Invalidate();
            }
        }

        public double ScaleMaxLimit
        {
            set
            {
                iScaleMax = value;
            }
        }

        public double ScaleMinLimit
        {
            set
            {
                iScaleMin = value;
            }
        }
           /// <summary>
           /// Sets text box 1's font directly, without updating DisplayVal1.TextFont, and logs any
           /// failure. Layout is not rerun, so the boxes keep their positions until the next layout
           /// pass.
           /// </summary>
           public Font DisplayVal1Font
           {
               set
               {
                   try
                   {
                    txtWidgetVal1.Font = value;
                   }
                   catch (Exception ex)
                   {
                       LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                   }
               }
               get
               {
                   return txtWidgetVal1.Font ;
               }
           }
           public Font DisplayVal2Font
           {
               set
               {
                   try
                   {
                       txtWidgetVal2.Font = value;
                   }
                   catch (Exception ex)
                   {
                       LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                   }
               }
               get
               {
                   return txtWidgetVal2.Font;
               }
           }

           public Font DisplayVal3Font
           {
               set
               {
                   try
                   {
                       txtWidgetVal3.Font = value;
                   }
                   catch (Exception ex)
                   {
                       LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                   }
               }
               get
               {
                   return txtWidgetVal3.Font;
               }
           }
        /// <summary>
        /// Same as TextBox1Signal, for text box 2 and its placeholder.
        /// </summary>
        public eDisplaySignal TextBox2Signal
        {
            get
            {
                return TextBox2Sig;
            }
            set
            {
                TextBox2Sig = value;
                if (TextBox2Sig == eDisplaySignal.None)
                {
                    pnlForWTextVals_DockChanged(null, null);
                    txtWidgetVal2.Text = "Textual Disp 2";
                    return;
                }
                if (pnlForWTextVals.Controls.Contains(txtWidgetVal2) == false)
                    pnlForWTextVals.Controls.Add(txtWidgetVal2);
                if (TextBox2Sig == eDisplaySignal.Time)
                {
                    txtWidgetVal2.Text = DateTime.Now.ToString("HH:mm:ss");
                }
                else if (TextBox2Sig == eDisplaySignal.Value)
                {
                    txtWidgetVal2.Text = eDisplaySignal.Value.ToString();
                }
                else if (TextBox2Sig == eDisplaySignal.Quality)
                {
                    txtWidgetVal2.Text = eDisplaySignal.Quality.ToString();
                }
                pnlForWTextVals_DockChanged(null, null);
                Invalidate();
            }
        }

        /// <summary>
        /// Same as TextBox1Signal, for text box 3 and its placeholder.
        /// </summary>
        public eDisplaySignal TextBox3Signal
        {
            get
            {
                return TextBox3Sig;
            }
            set
            {
                TextBox3Sig = value;
                if (TextBox3Sig == eDisplaySignal.None)
                {
                    pnlForWTextVals_DockChanged(null, null);
                    txtWidgetVal3.Text = "Textual Disp 3";
                    return;
                }
                if (pnlForWTextVals.Controls.Contains(txtWidgetVal3) == false)
                    pnlForWTextVals.Controls.Add(txtWidgetVal3);
                if (TextBox3Sig == eDisplaySignal.Time)
                {
                    txtWidgetVal3.Text = DateTime.Now.ToString("HH:mm:ss");
                }
                else if (TextBox3Sig == eDisplaySignal.Value)
                {
                    txtWidgetVal3.Text = eDisplaySignal.Value.ToString();
                }
                else if (TextBox3Sig == eDisplaySignal.Quality)
                {
                    txtWidgetVal3.Text = eDisplaySignal.Quality.ToString();
                }
                pnlForWTextVals_DockChanged(null, null);
                Invalidate();
            }
        }

        /// <summary>
        /// Maps null, empty and "0" to false and "1" to true; anything else is parsed after
        /// lower-casing, so "TRUE" gives true while "on" or "2" throws FormatException, which
        /// WidgetValue catches and logs.
        /// </summary>
        private bool ConvertValToBool(string Value)
        {
            string strBool = "false";
            if (Value == null)
                strBool = "false";
            else if (Value.Length == 0)
                strBool = "false";
            else if (Value.Equals("0"))
                strBool = "false";
            else if (Value.Equals("1"))
                strBool = "true";
            else
                strBool = Value.ToLower();
            return Boolean.Parse(strBool);
        }

        /// <summary>
        /// Reduces a state string to a code from "0" to "3". It accepts decimal, two-digit binary,
        /// parenthesized and combined forms, so "2", "10", "(10)" and "2(10)" all give "2". "10" is
        /// read as binary, and "false" and "true" give "0" and "1". Null, empty and anything
        /// unrecognized fall back to "0".
        /// </summary>
        private string ConvertValToBitPair(string Value)
        {
            if (Value == null)
                return "0";
            else if (Value.Length == 0)
                return "0";
            else if (Value.Equals("0") || Value.Equals("00") || Value.Equals("(0)") || Value.Equals("(00)") || Value.Equals("0(00)") || Value.ToLower().Equals("false"))
                return "0";
            else if (Value.Equals("1") || Value.Equals("01") || Value.Equals("(1)") || Value.Equals("(01)") || Value.Equals("1(01)")  || Value.ToLower().Equals("true"))
                return "1";
            else if (Value.Equals("2") || Value.Equals("10") || Value.Equals("(2)")  || Value.Equals("2(10)") || Value.Equals("(10)"))
                return "2";
            else if (Value.Equals("3") || Value.Equals("11") || Value.Equals("(3)") || Value.Equals("3(11)") || Value.Equals("(11)"))
                return "3";
            else
                return "0";
        }

        /// <summary>
        /// The last string given to WidgetValue, returned by its getter.
        /// </summary>
        string strWidgetValue = "0";
        int strWidgetTimer = 0;
        /// <summary>
        /// Passes twice the given value to the TimerValue of the widget selected by WidgetModel, so
        /// 5 becomes 10. Arrow, CircularGauge, DisplayString and None have no case and are ignored,
        /// and any exception is discarded without logging.
        /// </summary>
        public int WidgetTimer
        {
            get
            {
                return strWidgetTimer;
            }

            set
            {
                try
                {
                    switch (WidgetModel)
                    {
                        case WidgetContainer.eWidgetType.Led:
                            if (_Led != null)
                                _Led.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.CircuitBreaker1:
                            if (_CircuitBreaker1 != null)
                                _CircuitBreaker1.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.CircuitBreaker2:
                            if (_CircuitBreaker2 != null)
                                _CircuitBreaker2.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.AngularGauge:
                            if (_AngularGauge != null)
                                _AngularGauge.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.UserText:
                            if (_CircuitCircuitText != null)
                                _CircuitCircuitText.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.FourWayLED:
                            if (_FourWayLED != null)
                                _FourWayLED.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.Contact1:
                            if (_ContactIndicator1 != null)
                                _ContactIndicator1.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.Contact2:
                            if (_ContactIndicator2 != null)
                                _ContactIndicator2.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.DigitalDisplay:
                            if (_DigitalDisplay != null)
                                _DigitalDisplay.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.DisconnectSwitch:
                            if (_DisconnectedSwitch != null)
                                _DisconnectedSwitch.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.Knob:
                            if (_Knob != null)
                                _Knob.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.LEDBar:
                            if (_LEDBar != null)
                                _LEDBar.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.LinearGuage:
                            if (_LinearGauge != null)
                                _LinearGauge.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.PushButton:
                            if (_PushButton != null)
                                _PushButton.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.SelectorSwitch:
                            if (_SelectorSwitch != null)
                                _SelectorSwitch.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.ThreeWayLED:
                            if (_ThreeWayLEDIndicator != null)
                                _ThreeWayLEDIndicator.TimerValue = value * 2;
                            break;
                        case WidgetContainer.eWidgetType.SquareLed:
                            if (_LEDSwitch != null)
                                _LEDSwitch.TimerValue = value * 2;
                            break;
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Converts the string for the current WidgetModel and pushes it into that widget. The
        /// gauges, LED bar and knob get float.Parse, which follows the current culture. The LED,
        /// square LED and Arrow get ConvertValToBool. Breakers, contacts, the disconnect switch,
        /// push button and three- and four-way LEDs get ConvertValToBitPair, and the user text,
        /// digital display, selector switch and display box get the raw string.
        /// </summary>
        public string WidgetValue
        {
            get
            {
                return strWidgetValue;
            }
            set
            {
                try
                {
                    switch (WidgetModel)
                    {
                        case WidgetContainer.eWidgetType.AngularGauge:
                            if (_AngularGauge != null)
                                _AngularGauge.Value = float.Parse(value);
                            break;
                        case WidgetContainer.eWidgetType.Led:
                            if (_Led != null)
                                _Led.Value = ConvertValToBool(value);
                            break;
                        case WidgetContainer.eWidgetType.SquareLed:
                            if (_LEDSwitch != null)
                                _LEDSwitch.Value = ConvertValToBool(value);
                            break;
                        case WidgetContainer.eWidgetType.Arrow:
                            if (_Arrow != null)
                                _Arrow.Value = ConvertValToBool(value);
                            break;
                        case WidgetContainer.eWidgetType.CircularGauge:
                            if (_CircularGauge != null)
                                _CircularGauge.Value = float.Parse(value);
                            break;
                        case WidgetContainer.eWidgetType.UserText:
                            if (_CircuitCircuitText != null)
                                _CircuitCircuitText.Value = value;
                            break;
                        case WidgetContainer.eWidgetType.CircuitBreaker1:
                            if (_CircuitBreaker1 != null)
                                _CircuitBreaker1.Value = ConvertValToBitPair(value);
                            break;
                        case WidgetContainer.eWidgetType.CircuitBreaker2:
                            if (_CircuitBreaker2 != null)
                                _CircuitBreaker2.Value = ConvertValToBitPair(value);
                            break;
                        case WidgetContainer.eWidgetType.Contact1:
                            if (_ContactIndicator1 != null)
                                _ContactIndicator1.Value = ConvertValToBitPair(value);
                            break;
                        case WidgetContainer.eWidgetType.Contact2:
                            if (_ContactIndicator2 != null)
                                _ContactIndicator2.Value = ConvertValToBitPair(value);
                            break;
                        case WidgetContainer.eWidgetType.DigitalDisplay:
                            if (_DigitalDisplay != null)
                                _DigitalDisplay.Value = value;
                            break;
                        case WidgetContainer.eWidgetType.DisconnectSwitch:
                            if (_DisconnectedSwitch != null)
                                _DisconnectedSwitch.Value = ConvertValToBitPair(value);
                            break;
                        case WidgetContainer.eWidgetType.FourWayLED:
                            if (_FourWayLED != null)
                                _FourWayLED.Value = ConvertValToBitPair(value);
                            break;
                        case WidgetContainer.eWidgetType.LEDBar:
                            if (_LEDBar != null)
                                _LEDBar.Value = float.Parse(value);
                            break;
                        case WidgetContainer.eWidgetType.Knob:
                            if (_Knob != null)
                                _Knob.Value = float.Parse(value);
                            break;
                        case WidgetContainer.eWidgetType.PushButton:
                            if (_PushButton != null)
                                _PushButton.Value = ConvertValToBitPair(value);
                            break;
                        case WidgetContainer.eWidgetType.SelectorSwitch:
                            if (_SelectorSwitch != null)
                                _SelectorSwitch.Value = value;
                            break;
                        case WidgetContainer.eWidgetType.DisplayString:
                            if (_ValueDisplayBox != null)
                                _ValueDisplayBox.Value = value;
                            break;
                        case WidgetContainer.eWidgetType.LinearGuage:
                            if (_LinearGauge != null)
                                _LinearGauge.Value = float.Parse(value);
                            break;
                        case WidgetContainer.eWidgetType.ThreeWayLED:
                            if (_ThreeWayLEDIndicator != null)
                                _ThreeWayLEDIndicator.Value = ConvertValToBitPair(value);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failed conversion is logged and the widget keeps its previous value.
                    LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                }
                // Stored even when the conversion failed, so the getter returns the last string
                // given rather than the last one applied.
                strWidgetValue = value;
            }
        }

        /// <summary>
        /// Disposes every control passed in.
        /// </summary>
        private void DisposeOtherWidgets(params Control[] cntrls)
        {
            foreach (Control ctrl in cntrls)
            {
                ctrl.Dispose();
            }
        }

        /// <summary>
        /// Disposes and nulls every widget field except _LEDSwitch, which is left as it is.
        /// WidgetModel calls this before building the next widget, so every kind except the square
        /// LED is rebuilt from scratch on each change of kind.
        /// </summary>
        private void DisposeWidgets()
        {
            if (this._Led != null)
            {
                _Led.Dispose();
                _Led = null;
            }
            if (this.Arrow != null)
            {
                _Arrow.Dispose();
                _Arrow = null;
            }
            if (this.AngularGauge != null)
            {
                _AngularGauge.Dispose();
                _AngularGauge = null;
            }
            if (this.CircularGauge != null)
            {
                _CircularGauge.Dispose();
                _CircularGauge = null;
            }
            if (_CircuitCircuitText != null)
            {
                _CircuitCircuitText.Dispose();
                _CircuitCircuitText = null;
            }
            if (this.CircuitBreaker1 != null)
            {
                _CircuitBreaker1.Dispose();
                _CircuitBreaker1 = null;
            }
            if (this.CircuitBreaker2 != null)
            {
                _CircuitBreaker2.Dispose();
                _CircuitBreaker2 = null;
            }
            if (this.LinearGauge != null)
            {
                _LinearGauge.Dispose();
                _LinearGauge = null;
            }
            if (this.Contact1 != null)
            {
                _ContactIndicator1.Dispose();
                _ContactIndicator1 = null;
            }
            if (this.Contact2 != null)
            {
                _ContactIndicator2.Dispose();
                _ContactIndicator2 = null;
            }
            if (this.DigitalDisplay != null)
            {
                _DigitalDisplay.Dispose();
                _DigitalDisplay = null;
            }
            if (this.DisconnectSwitch != null)
            {
                _DisconnectedSwitch.Dispose();
                _DisconnectedSwitch = null;
            }
            if (this.FourWayLED != null)
            {
                _FourWayLED.Dispose();
                _FourWayLED = null;
            }
            if (this.LEDBar != null)
            {
                _LEDBar.Dispose();
                _LEDBar = null;
            }
            if (this.Knob != null)
            {
                _Knob.Dispose();
                _Knob = null;
            }
            if (this.PushButton != null)
            {
                _PushButton.Dispose();
                _PushButton = null;
            }
            if (this.SelectorSwitch != null)
            {
                _SelectorSwitch.Dispose();
                _SelectorSwitch = null;
            }
            if (this.ThreeWayLEDIndicator != null)
            {
                _ThreeWayLEDIndicator.Dispose();
                _ThreeWayLEDIndicator = null;
            }
            if (ValueDisplayBox != null)
            {
                _ValueDisplayBox.Dispose();
                _ValueDisplayBox = null;
            }
        }

        private void DeleteControl(Control Cntl)
        {
            if (Cntl != null)
            {
                Cntl.Dispose();
                Cntl = null;
            }
        }

        /// <summary>
        /// Numbered from 1, so the default value 0 matches no member; _WidgetType is set to None
        /// explicitly instead.
        /// </summary>
        public enum eWidgetType
        {
            Arrow = 1,
            AngularGauge,
            CircularGauge,
            LinearGuage,
            CircuitBreaker1,
            CircuitBreaker2,
            Contact1,
            Contact2,
            DigitalDisplay,
            DisconnectSwitch,
            FourWayLED,
            ThreeWayLED,
            LEDBar,
            Led,
            SquareLed,
            Knob,
            PushButton,
            SelectorSwitch,
            DisplayString,
            UserText,
            None
        }

        private eWidgetType _WidgetType = eWidgetType.None;

        /// <summary>
        /// The property grid edits this value through the editor type named here.
        /// </summary>
        [Editor(typeof(WidgetTypePropertyGridEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public eWidgetType WidgetModel
        {
            get
            {
                return _WidgetType;
            }
            // Records the kind first, detaches the listed widgets from pnlForWidget and disposes
            // them, then builds the new kind and passes it to AddControl. Since DisposeWidgets has
            // just nulled the fields, the null checks below create a new instance each time,
            // except for the square LED, whose field survives.
            set
            {
                _WidgetType = value;
                RemoveControls(new Control[] { this.LED, this.Arrow, this.AngularGauge, this.CircularGauge, this.UserText, this.CircuitBreaker1,
                this.CircuitBreaker2, this.LinearGauge , this.Contact1, this.Contact2, this.DigitalDisplay, this.DisconnectSwitch, this.FourWayLED, 
                this.LEDBar, this.Knob, this.PushButton, this.SelectorSwitch, this.ThreeWayLEDIndicator, ValueDisplayBox});
                DisposeWidgets();
                switch (_WidgetType)
                {
                    case eWidgetType.AngularGauge:
                        if (_AngularGauge == null)
                        {
                            _AngularGauge = new AngularGauge();
                        }
                        AddControl(_AngularGauge);
                        break;

                    case eWidgetType.Arrow:
                        if (_Arrow == null)
                        {
                            _Arrow = new Arrow();
                        }
                        AddControl(_Arrow);
                        break;

                    case eWidgetType.CircularGauge:
                        if (_CircularGauge == null)
                        {
                            _CircularGauge = new CircularGauge();
                        }
                        AddControl(_CircularGauge);
                        break;

                    case eWidgetType.UserText:
                        if (_CircuitCircuitText == null)
                        {
                            _CircuitCircuitText = new UserText();
                        }
                        AddControl(_CircuitCircuitText);
                        break;

                    case eWidgetType.CircuitBreaker1:
                        if (_CircuitBreaker1 == null)
                        {
                            _CircuitBreaker1 = new CircuitBreaker1();
                        }
                        AddControl(_CircuitBreaker1);
                        break;

                    case eWidgetType.CircuitBreaker2:
                        if (_CircuitBreaker2 == null)
                        {
                            _CircuitBreaker2 = new CircuitBreaker2();
                        }
                        AddControl(_CircuitBreaker2);
                        break;

                    case eWidgetType.Contact1:
                        if (_ContactIndicator1 == null)
                        {
                            _ContactIndicator1 = new Contact1();
                        }
                        AddControl(_ContactIndicator1);
                        break;

                    case eWidgetType.Contact2:
                        if (_ContactIndicator2 == null)
                        {
                            _ContactIndicator2 = new Contact2();
                        }
                        AddControl(_ContactIndicator2);
                        break;

                    case eWidgetType.DigitalDisplay:
                        if (_DigitalDisplay == null)
                        {
                            _DigitalDisplay = new DigitalDisplay();
                        }
                        AddControl(_DigitalDisplay);
                        break;

                    case eWidgetType.DisconnectSwitch:
                        if (_DisconnectedSwitch == null)
                        {
                            _DisconnectedSwitch = new DisconnectSwitch();
                        }
                        AddControl(_DisconnectedSwitch);
                        break;

                    case eWidgetType.FourWayLED:
                        if (_FourWayLED == null)
                        {
                            _FourWayLED = new FourWayLED();
                        }
                        AddControl(_FourWayLED);
                        break;

                    case eWidgetType.LEDBar:
                        if (_LEDBar == null)
                        {
                            _LEDBar = new LEDBar();
                        }
                        AddControl(_LEDBar);
                        break;

                    case eWidgetType.Knob:
                        if (_Knob == null)
                        {
                            _Knob = new Knob();
                        }
                        AddControl(_Knob);
                        break;

                    case eWidgetType.PushButton:
                        if (_PushButton == null)
                        {
                            _PushButton = new PushButton();
                        }
                        AddControl(_PushButton);
                        break;

                    case eWidgetType.SelectorSwitch:
                        if (_SelectorSwitch == null)
                        {
                            _SelectorSwitch = new SelectorSwitch();
                        }
                        AddControl(_SelectorSwitch);
                        break;

                    case eWidgetType.DisplayString:
                        if (_ValueDisplayBox == null)
                        {
                            _ValueDisplayBox = new CustomText();
                        }
                        AddControl(_ValueDisplayBox);
                        break;

                    case eWidgetType.LinearGuage:
                        if (_LinearGauge == null)
                        {
                            _LinearGauge = new LinearGauge();
                        }
                        AddControl(_LinearGauge);
                        break;

                    case eWidgetType.Led:
                        if (_Led == null)
                        {
                            _Led = new LED();
                        }
                        // Set here as well as in AddControl, which sets it again.
                        _Led.BackColor = Color.Transparent;
                        AddControl(_Led);
                        break;

                    case eWidgetType.SquareLed:
                        if (_LEDSwitch == null)
                        {
                            _LEDSwitch = new LedSwitch();
                        }
                        AddControl(_LEDSwitch);
                        break;

                    case eWidgetType.ThreeWayLED:
                        if (_ThreeWayLEDIndicator == null)
                        {
                            _ThreeWayLEDIndicator = new ThreeWayLEDIndicator();
                        }
                        AddControl(_ThreeWayLEDIndicator);
                        break;

                    // None has no widget to build; any child still left in pnlForWidget, such as a
                    // surviving square LED, is removed, and WidgetSide skips redocking while the
                    // kind is None.
                    case eWidgetType.None:
                        if (pnlForWidget.Controls.Count > 0)
                        {
                            RemoveControls(this.pnlForWidget.Controls[0]);
                        }
                        break;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Names the side the widget sits on; WidgetSide docks the text panel on the opposite side.
        /// </summary>
        public enum eWidgetArrange
        {
            Left,
            Top,
            Right,
            Bottom
        }

        /// <summary>
        /// Starts as Right, but AddControl resets it to Left each time a widget is added.
        /// </summary>
        eWidgetArrange eWidgetDock = eWidgetArrange.Right;

        public eWidgetArrange WidgetSide
        {
            get
            {
                return eWidgetDock;
            }
            // The value is stored even with no widget chosen, but redocking happens only for a
            // kind other than None, and SetDockToPanel also waits for AddControl's first run. Left
            // docks the text panel Right, Bottom docks it Top, Right docks it Left and Top docks
            // it Bottom.
            set
            {
                eWidgetDock = value;
                if (_WidgetType != eWidgetType.None)
                {
                    switch (eWidgetDock)
                    {
                        case eWidgetArrange.Left:
                            SetDockToPanel(DockStyle.Right);
                            break;
                        case eWidgetArrange.Bottom:
                            SetDockToPanel(DockStyle.Top);
                            break;
                        case eWidgetArrange.Right:
                            SetDockToPanel(DockStyle.Left);
                            break;
                        case eWidgetArrange.Top:
                            SetDockToPanel(DockStyle.Bottom);
                            break;
                    }
                }
                Invalidate();
            }
        }

        string strDataItemNameForWidget;

        public string DataItemNameForWidget
        {
            get
            {
                return strDataItemNameForWidget;
            }
            set
            {
                strDataItemNameForWidget = value;
            }
        }

        string strDataItemNameForDispVal1;

        public string DataItemNameForDispVal1
        {
            get
            {
                return strDataItemNameForDispVal1;
            }
            set
            {
                strDataItemNameForDispVal1 = value;
            }
        }

        string strDataItemNameForDispVal2;

        public string DataItemNameForDispVal2
        {
            get
            {
                return strDataItemNameForDispVal2;
            }
            set
            {
                strDataItemNameForDispVal2 = value;
            }
        }

        string strDataItemNameForDispVal3;

        public string DataItemNameForDispVal3
        {
            get
            {
                return strDataItemNameForDispVal3;
            }
            set
            {
                strDataItemNameForDispVal3 = value;
            }
        }


        string strDataSetSignal;

        public string DataSetName
        {
            get
            {
                return strDataSetSignal;
            }
            set
            {
                strDataSetSignal = value;
            }
        }
        Color _widgetPanelBackColor = Color.SkyBlue;

        /// <summary>
        /// Sets pnlForWidget's BackColor; the gradient colors below are separate properties of the
        /// same panel.
        /// </summary>
        public Color WidGetPanelColor
        {
            get
            {
                return pnlForWidget.BackColor;
            }
            set
            {
                pnlForWidget.BackColor = value;
                Invalidate();
            }
        }

        public Color TextValueBackColor
        {
            get
            {
                return pnlForWTextVals.BackColor;
            }
            set
            {
                pnlForWTextVals.BackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Maps to the label's second gradient color, not to BackColor, so the header panel's own
        /// background is unaffected.
        /// </summary>
        public Color HeaderBackColor
        {
            get
            {
                return lblSignalName.GradientSecondColor;
            }
            set
            {
                lblSignalName.GradientSecondColor = value;
                Invalidate();
            }
        }

        public Color WidgetPanelGradientColor1
        {
            get
            {
                return pnlForWidget.GradientFirstColor;
            }
            set
            {
                pnlForWidget.GradientFirstColor = value;
                Invalidate();
            }
        }

        public Color WidgetPanelGradientColor2
        {
            get
            {
                return pnlForWidget.GradientSecondColor;
            }
            set
            {
                pnlForWidget.GradientSecondColor = value;
                Invalidate();
            }
        }

        public float WidgetPanelGradientAngle
        {
            get
            {
                return pnlForWidget.GradientAngle;
            }
            set
            {
                pnlForWidget.GradientAngle = value;
                Invalidate();
            }
        }

        public Border3DStyle Panel3DStyle
        {
			get
			{
				return pnlForWidget.Panel3DStyle;
			}
			set 
			{
				pnlForWidget.Panel3DStyle = value;
				Invalidate();
			}
		}
        #endregion

		#region Component_Designer_Variables

        private void InitializeComponent()
        {
        }
				
		#endregion

        #region Clean_up

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The base disposal also disposes the child panels and the widget now in pnlForWidget,
            // since they are in the Controls tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
		#endregion

    }

    
}
