/*
 * Changing a widget's type on the configuration form comes down to one method. It records the
 * chosen type on the shared widget container and puts a property object built around that
 * container into the property grid. It then copies the container's current settings for that
 * widget into string slots of the cell at m_iWidgetRowPos, m_iWidgetColPos in m_WidgetItemsColl,
 * and sets m_ItemDisplayType to the data-item kind that suits the widget. The row and column
 * fields must point at the cell being edited before the call, because every slot write goes to
 * that cell. Errors are written to the log and not raised to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro
{
    public partial class frmWidgetConf : Form
    {
        #region Private Methods

        /// <summary>
        /// Applies SelectedModel to the grid and the current cell in three steps: the model is
        /// written to m_WidgetCntnr, a property object wrapping m_WidgetCntnr becomes the grid's
        /// SelectedObject, and the widget's settings are copied into the cell as text. Slots 13 to
        /// 17 hold the first settings of each type, and 37 onward hold any further ones. Slots 18
        /// to 36 are never touched here. Slots the new type does not write keep whatever an earlier
        /// type left in them.
        /// </summary>
        private void SetPropertyGridObj(WidgetContainer.eWidgetType SelectedModel)
        {
            // The whole body is guarded, including the model assignment. If a slot index is out of
            // range or a widget sub-object is null, the grid may already show the new property
            // object while the cell is only partly updated.
            try
            {
                // The write is skipped when the container already holds the selected type, so
                // re-selecting the same type leaves the container's model untouched. The container
                // is still re-wrapped and its values copied again below.
                if (m_WidgetCntnr.WidgetModel != SelectedModel)
                {
                    m_WidgetCntnr.WidgetModel = SelectedModel;
                }

                // There is no default branch, so a type not listed here leaves the grid, the cell
                // slots and m_ItemDisplayType exactly as they were.
                switch (SelectedModel)
                {
                    // None only swaps in the empty property window. No slots are written and
                    // m_ItemDisplayType keeps the value set for the previous type.
                    case WidgetContainer.eWidgetType.None:
                        propertyGrid1.SelectedObject = new WidgetEmptyPropertyWindow(m_WidgetCntnr);
                        break;

                    case WidgetContainer.eWidgetType.Led:
                        propertyGrid1.SelectedObject = new LEDProperties(m_WidgetCntnr);
                        // Colors are stored through Color.Name, which gives the known-color name
                        // for a named color (Color.Red gives "Red") and a hex ARGB string for any
                        // other color (FromArgb(255, 18, 52, 86) gives "ff123456"). Every color
                        // slot in this method is written the same way.
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LED.OnColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LED.OffColor.Name;
                        // LED-style widgets that show an on/off state are paired with Bool data
                        // items.
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                        break;

                    // The SquareLed type is backed by the container's LEDSwitch member and fills
                    // four slots, 13 to 16.
                    case WidgetContainer.eWidgetType.SquareLed:
                        propertyGrid1.SelectedObject = new LEDSwitchProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LEDSwitch.OnColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LEDSwitch.OffColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.LEDSwitch.BackColor.Name;
                        // A bool ToString gives "True" or "False", so slot 16 holds one of those
                        // two words for this type.
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.LEDSwitch.ShowText.ToString();
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                        break;

                    // LEDBar fills slots 13 to 17: four colors and then the maximum as text. Its
                    // analog range means it is paired with Analog items rather than Bool.
                    case WidgetContainer.eWidgetType.LEDBar:
                        propertyGrid1.SelectedObject = new LEDBarProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LEDBar.OuterBackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LEDBar.ColorLower.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.LEDBar.ColorMiddle.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.LEDBar.ColorUpper.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.LEDBar.Max.ToString();
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                        break;

                    case WidgetContainer.eWidgetType.Arrow:
                        propertyGrid1.SelectedObject = new ArrowProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Arrow.OnColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Arrow.OffColor.Name;
                        // The arrow type is cast to its underlying integer before ToString, so the
                        // slot holds a number such as "2" rather than the enum member's name.
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((int)m_WidgetCntnr.Arrow.ArrowType).ToString();
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                        break;

                    // DigitalDisplay stores only its inner and digit colors, but it accepts the
                    // widest mix of item kinds among the indicator types: bool, analog, coded enum
                    // and quality.
                    case WidgetContainer.eWidgetType.DigitalDisplay:
                        propertyGrid1.SelectedObject = new DigitalDisplayProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.DigitalDisplay.InnerColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.DigitalDisplay.DigitColor.Name;
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool_Analog_CodedEnu_Quality;
                        break;

                    // Contact1 and Contact2 share one property class because it wraps the whole
                    // container. Both fill slots 13 to 16 in the order Mode1 back, Mode1 fore,
                    // Mode2 back, Mode2 fore.
                    case WidgetContainer.eWidgetType.Contact1:
                        propertyGrid1.SelectedObject = new ContactIndicatorProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Contact1.Mode1Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Contact1.Mode1Settings.ForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.Contact1.Mode2Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.Contact1.Mode2Settings.ForeColor.Name;
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                        break;

                    // Same layout as Contact1, but every value is read from the container's
                    // Contact2 member.
                    case WidgetContainer.eWidgetType.Contact2:
                        propertyGrid1.SelectedObject = new ContactIndicatorProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Contact2.Mode1Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Contact2.Mode1Settings.ForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.Contact2.Mode2Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.Contact2.Mode2Settings.ForeColor.Name;
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                        break;

                    // PushButton follows the same four-slot Mode1/Mode2 back and fore color layout
                    // as the contact indicators.
                    case WidgetContainer.eWidgetType.PushButton:
                        propertyGrid1.SelectedObject = new PushButtonProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.PushButton.Mode1Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.PushButton.Mode1Settings.ForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.PushButton.Mode2Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.PushButton.Mode2Settings.ForeColor.Name;
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool;
                        break;

                    // UserText writes the most slots of any type. It fills 13 to 16 and 37 to 40
                    // with the back and fore colors of its four modes, and 44 to 47 with the four
                    // display texts.
                    case WidgetContainer.eWidgetType.UserText:
                        propertyGrid1.SelectedObject = new CircuitCircuitTextProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.UserText.Mode1Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.UserText.Mode1Settings.ForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.UserText.Mode2Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.UserText.Mode2Settings.ForeColor.Name;

                        // Mode 3 and Mode 4
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.UserText.Mode3Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.UserText.Mode3Settings.ForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.UserText.Mode4Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = m_WidgetCntnr.UserText.Mode4Settings.ForeColor.Name;
                        // The display texts are copied as they are, without conversion. UserText
                        // is the only type that writes slots 44 to 47.
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][44] = m_WidgetCntnr.UserText.Mode1DisplayText;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][45] = m_WidgetCntnr.UserText.Mode2DisplayText;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][46] = m_WidgetCntnr.UserText.Mode3DisplayText;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][47] = m_WidgetCntnr.UserText.Mode4DisplayText;

                        // UserText and both circuit breaker types accept bool, integer and
                        // coded-enum items.
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool_Int_CodedEnu;
                        break;

                    // Both circuit breaker types use the same four-mode color layout as UserText:
                    // 13 to 16 for modes 1 and 2, 37 to 40 for modes 3 and 4. They have no display
                    // texts.
                    case WidgetContainer.eWidgetType.CircuitBreaker1:
                        propertyGrid1.SelectedObject = new CircuitBreakerProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.CircuitBreaker1.Mode1Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.CircuitBreaker1.Mode1Settings.ForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.CircuitBreaker1.Mode2Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.CircuitBreaker1.Mode2Settings.ForeColor.Name;

                        // Mode 3 and Mode 4
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.CircuitBreaker1.Mode3Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.CircuitBreaker1.Mode3Settings.ForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.CircuitBreaker1.Mode4Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = m_WidgetCntnr.CircuitBreaker1.Mode4Settings.ForeColor.Name;

                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool_Int_CodedEnu;
                        break;

                    // Identical to CircuitBreaker1 apart from reading the container's
                    // CircuitBreaker2 member. The two types share CircuitBreakerProperties.
                    case WidgetContainer.eWidgetType.CircuitBreaker2:
                        propertyGrid1.SelectedObject = new CircuitBreakerProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.CircuitBreaker2.Mode1Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.CircuitBreaker2.Mode1Settings.ForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.CircuitBreaker2.Mode2Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.CircuitBreaker2.Mode2Settings.ForeColor.Name;

                        // Mode 3 and Mode 4
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.CircuitBreaker2.Mode3Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.CircuitBreaker2.Mode3Settings.ForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.CircuitBreaker2.Mode4Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = m_WidgetCntnr.CircuitBreaker2.Mode4Settings.ForeColor.Name;

                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool_Int_CodedEnu;
                        break;

                    // DisconnectSwitch stores only its Mode1 colors, in slots 13 and 14. Anything
                    // left in 15 and up comes from an earlier type.
                    case WidgetContainer.eWidgetType.DisconnectSwitch:
                        propertyGrid1.SelectedObject = new DisconnectedSwitchProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.DisconnectSwitch.Mode1Settings.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.DisconnectSwitch.Mode1Settings.ForeColor.Name;

                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Bool_CodedEnu;
                        break;

                    // DisplayString fills slots 13 to 17 and is the only type paired with
                    // DisplayType.All.
                    case WidgetContainer.eWidgetType.DisplayString:
                        propertyGrid1.SelectedObject = new DisplayValuesProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.ValueDisplayBox.DisplayBackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.ValueDisplayBox.DisplayForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.ValueDisplayBox.FontSettings.Name;
                        // The font name and size are assigned straight from FontSettings with no
                        // conversion. The style is cast to an integer before ToString, like the
                        // other enum values in this method.
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.ValueDisplayBox.FontSettings.Size;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = ((int)m_WidgetCntnr.ValueDisplayBox.FontSettings.Style).ToString();
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.All;
                        break;

                    // The enum member is spelled LinearGuage. LinearGuage and CircularGauge share
                    // GaugeProperties, but they write different slot layouts below.
                    case WidgetContainer.eWidgetType.LinearGuage:
                        propertyGrid1.SelectedObject = new GaugeProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LinearGauge.InnerBackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LinearGauge.OuterBackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.LinearGauge.LabelColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.LinearGauge.GaugeInnerForeColor.Name;

                        // Min lands in 17, the last of the first block of slots. Max and the
                        // division count continue at 37 and 38, because slots 18 to 36 are
                        // skipped.
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.LinearGauge.Min.ToString();
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.LinearGauge.Max.ToString();
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.LinearGauge.NoOfDivisions.ToString();

                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                        break;

                    // CircularGauge stores five colors, filling 13 to 17. Its Min therefore moves
                    // to 37, where the linear gauge stores Max, so a slot's meaning depends on the
                    // widget type recorded for the cell.
                    case WidgetContainer.eWidgetType.CircularGauge:
                        propertyGrid1.SelectedObject = new GaugeProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.CircularGauge.InnerBackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.CircularGauge.OuterBackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.CircularGauge.InnerLabelColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.CircularGauge.OuterLabelColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.CircularGauge.NeedleColor.Name;

                        // Min, Max and the outer subdivision count are written with ToString in
                        // slots 37 to 39.
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.CircularGauge.Min.ToString();
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.CircularGauge.Max.ToString();
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.CircularGauge.OuterNoOfSubDivisions.ToString();

                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                        break;

                    // AngularGauge matches the circular gauge slot for slot from 13 to 39 and adds
                    // its gauge type at 40.
                    case WidgetContainer.eWidgetType.AngularGauge:
                        propertyGrid1.SelectedObject = new AngularGaugeProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.AngularGauge.InnerBackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.AngularGauge.OuterBackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.AngularGauge.InnerLabelColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.AngularGauge.OuterLabelColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.AngularGauge.NeedleColor.Name;

                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.AngularGauge.Min.ToString();
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.AngularGauge.Max.ToString();
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.AngularGauge.OuterNoOfSubDivisions.ToString();
                        // The gauge type is stored as its underlying integer, the same way as the
                        // arrow and selector types. The member is spelled TypeofGaguge.
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][40] = ((int)m_WidgetCntnr.AngularGauge.TypeofGaguge).ToString();

                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                        break;

                    // Knob has three colors in 13 to 15, so Min and Max fall in 16 and 17 and the
                    // subdivision count moves to 37.
                    case WidgetContainer.eWidgetType.Knob:
                        propertyGrid1.SelectedObject = new KnobProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Knob.Color1.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Knob.Color2.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.Knob.LabelColor.Name;

                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.Knob.Min.ToString();
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.Knob.Max.ToString();
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.Knob.NoOfSubDivisions.ToString();

                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Analog;
                        break;

                    // FourWayLED fills slots 13 to 17: back color, first active and inactive
                    // colors, value color and the ShowValue flag.
                    case WidgetContainer.eWidgetType.FourWayLED:
                        propertyGrid1.SelectedObject = new FourwayLEDProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.FourWayLED.BackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.FourWayLED.ActiveColor1.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.FourWayLED.InactiveColor1.Name;

                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.FourWayLED.ValueColor.Name;
                        // ShowValue is stored as "True" or "False".
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.FourWayLED.ShowValue.ToString();

                        // The multi-state indicators and the selector switch accept integer and
                        // coded-enum items, not plain bool.
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Int_CodedEnum;
                        break;

                    // ThreeWayLED is read from the container's ThreeWayLEDIndicator member and
                    // fills slots 13 to 16: its fill color, then its upper, middle and lower light
                    // colors.
                    case WidgetContainer.eWidgetType.ThreeWayLED:
                        propertyGrid1.SelectedObject = new ThreeWayLEDProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.ThreeWayLEDIndicator.FillColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.ThreeWayLEDIndicator.UpperColorLight.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.ThreeWayLEDIndicator.MiddleColorLight.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.ThreeWayLEDIndicator.LowerColorLight.Name;

                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Int_CodedEnum;
                        break;

                    // SelectorSwitch stores two colors, the switch type as an integer and three
                    // position captions. The captions go to 16, 17 and then 37.
                    case WidgetContainer.eWidgetType.SelectorSwitch:
                        propertyGrid1.SelectedObject = new SelectorSwitchProperties(m_WidgetCntnr);
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.SelectorSwitch.LEDBackColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.SelectorSwitch.SwitchForeColor.Name;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = ((int)m_WidgetCntnr.SelectorSwitch.SwitchType).ToString();
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.SelectorSwitch.Position1Text;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.SelectorSwitch.Position2Text;
                        m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.SelectorSwitch.Position3Text;
                        m_ItemDisplayType = frmSelectGooseDataItem.DisplayType.Int_CodedEnum;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are joined with a tab. The method then returns
                // normally, so callers cannot tell that it failed.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        #endregion Private Methods
    }
}
