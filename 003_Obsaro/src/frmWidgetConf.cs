using System;
using System.Drawing;
using System.Windows.Forms;
using Ionic.Zip;


namespace Obsaro
{
    public partial class frmWidgetConf : Form
    {
        #region Private Methods

        /// <summary>
        /// Handle Property changed event for Number Of Divisions and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void NumOfDivPropChange(PropertyValueChangedEventArgs e)
        {
            // Each branch sets the widget object first and then stores that object's value, not
            // the raw grid value, as text in the cell's settings. The stored text therefore always
            // matches the preview.
            try
            {
                // The settings index differs by widget type: 38 for the linear gauge, 39 for the
                // circular and angular gauges and 37 for the knob. Each index must match the slot
                // read back when the panel is loaded.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LinearGuage)
                {
                    //Update the linear gauge object
                    m_WidgetCntnr.LinearGauge.NoOfDivisions = (int)e.ChangedItem.Value;
                    //Update linear gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.LinearGauge.NoOfDivisions.ToString();
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircularGauge)
                {
                    //Update the Circular gauge object
                    m_WidgetCntnr.CircularGauge.OuterNoOfSubDivisions = (int)e.ChangedItem.Value;
                    //Update circular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.CircularGauge.OuterNoOfSubDivisions.ToString();
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.AngularGauge)
                {
                    //Update the Angular gauge object
                    m_WidgetCntnr.AngularGauge.OuterNoOfSubDivisions = (int)e.ChangedItem.Value;
                    //Update angular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][39] = m_WidgetCntnr.AngularGauge.OuterNoOfSubDivisions.ToString();
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Knob)
                {
                    //Update the Knob object
                    m_WidgetCntnr.Knob.NoOfSubDivisions = (int)e.ChangedItem.Value;
                    //Update knob mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.Knob.NoOfSubDivisions.ToString();
                }
            }
            catch (System.Exception ex)
            {
                // Every handler in this file swallows exceptions after logging them. An invalid
                // cast or an out-of-range cell position leaves the preview and the stored settings
                // unchanged, and the user is not told.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handle Property changed event for Minimum Value and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void MinValPropChange(PropertyValueChangedEventArgs e)
        {
            // Only the linear gauge minimum is cast to float; the other gauges and the knob take
            // int. The boxed value must be of exactly that type, or the unboxing throws and only
            // the log records it.
            try
            {
                // Min goes to index 17 for the linear gauge, 37 for the circular and angular
                // gauges and 16 for the knob. These slots are shared with other properties on
                // other widget types, so the meaning of an index depends on the widget type.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LinearGuage)
                {
                    //Update the linear gauge object
                    m_WidgetCntnr.LinearGauge.Min = (float)e.ChangedItem.Value;
                    //Update linear gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.LinearGauge.Min.ToString();
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircularGauge)
                {
                    //Update the Circular gauge object
                    m_WidgetCntnr.CircularGauge.Min = (int)e.ChangedItem.Value;
                    //Update circular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.CircularGauge.Min.ToString();
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.AngularGauge)
                {
                    //Update the Angular gauge object
                    m_WidgetCntnr.AngularGauge.Min = (int)e.ChangedItem.Value;
                    //Update angular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.AngularGauge.Min.ToString();

                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Knob)
                {
                    //Update the Knob object
                    m_WidgetCntnr.Knob.Min = (int)e.ChangedItem.Value;
                    //Update knob mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.Knob.Min.ToString();

                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged with the message and stack trace separated by a tab.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handle Property changed event for Maximum Value and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void MaxValPropChange(PropertyValueChangedEventArgs e)
        {
            // The branches run in order and stop at the first match; only the LED bar maximum is a
            // float, and every other maximum here is an int.
            try
            {
                // The linear gauge stores Max at 37, the circular and angular gauges at 38, and
                // the LED bar and knob at 17.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LinearGuage)
                {
                    //Update the linear gauge object
                    m_WidgetCntnr.LinearGauge.Max = (int)e.ChangedItem.Value;
                    //Update linear gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][37] = m_WidgetCntnr.LinearGauge.Max.ToString();
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircularGauge)
                {
                    //Update the Circular gauge object
                    m_WidgetCntnr.CircularGauge.Max = (int)e.ChangedItem.Value;
                    //Update circular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.CircularGauge.Max.ToString();
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.AngularGauge)
                {
                    //Update the Angular gauge object
                    m_WidgetCntnr.AngularGauge.Max = (int)e.ChangedItem.Value;
                    //Update angular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][38] = m_WidgetCntnr.AngularGauge.Max.ToString();
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LEDBar)
                {
                    //Update the LED bar object
                    m_WidgetCntnr.LEDBar.Max = (float)e.ChangedItem.Value;
                    //Update LED bar mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.LEDBar.Max.ToString();
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Knob)
                {
                    //Update the Knob object
                    m_WidgetCntnr.Knob.Max = (int)e.ChangedItem.Value;
                    //Update knob mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.Knob.Max.ToString();
                }
            }
            catch (System.Exception ex)
            {
                // The failure is logged and swallowed, so the property grid keeps showing the new
                // value even though the widget did not take it.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handle Property changed event for Inner Back Color and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void WidgetGaugeInnerBackColorPropChange(PropertyValueChangedEventArgs e)
        {
            // Only the three gauge types have an inner back colour; any other widget type falls
            // through and nothing changes.
            try
            {
                // Colours are stored by Color.Name. A known colour keeps its name, while a custom
                // ARGB colour is stored as its hex form, so the loader must accept both.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LinearGuage)
                {
                    //Update the LineraGauge object           
                    m_WidgetCntnr.LinearGauge.InnerBackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update linear gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LinearGauge.InnerBackColor.Name;
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircularGauge)
                {
                    //Update the CircularGauge object           
                    m_WidgetCntnr.CircularGauge.InnerBackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update circular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.CircularGauge.InnerBackColor.Name;
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.AngularGauge)
                {
                    //Update the Angular Gauge object           
                    m_WidgetCntnr.AngularGauge.InnerBackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update angular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.AngularGauge.InnerBackColor.Name;
                    
                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);               
            }
        }

        /// <summary>
        /// Handle Property changed event for Outer Label Color and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void WidgetGaugeOuterLabelColorPropChange(PropertyValueChangedEventArgs e)
        {
            // The outer label colour exists only on the circular and angular gauges and shares
            // index 16, which the linear gauge uses for its needle colour.
            try
            {
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircularGauge)
                {
                    //Update the CircularGauge object           
                    m_WidgetCntnr.CircularGauge.OuterLabelColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update circular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.CircularGauge.OuterLabelColor.Name;

                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.AngularGauge)
                {
                    //Update the AngularGauge object           
                    m_WidgetCntnr.AngularGauge.OuterLabelColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update angular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.AngularGauge.OuterLabelColor.Name;
                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Handle Property changed event for Outer Back Color and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void WidgetGaugeOuterBackColorPropChange(PropertyValueChangedEventArgs e)
        {
            // The outer back colour is stored at index 14 for all three gauge types.
            try
            {
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LinearGuage)
                {
                    //Update the LineraGauge object           
                    m_WidgetCntnr.LinearGauge.OuterBackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update linear gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.LinearGauge.OuterBackColor.Name;
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircularGauge)
                {
                    //Update the CircularGauge object           
                    m_WidgetCntnr.CircularGauge.OuterBackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update circular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.CircularGauge.OuterBackColor.Name;
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.AngularGauge)
                {
                    //Update the AngularGauge object           
                    m_WidgetCntnr.AngularGauge.OuterBackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update angular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.AngularGauge.OuterBackColor.Name;

                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handle Property changed event for Needle Color and Gauge Inner fore Color and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void WidgetGaugeNeedleColorPropChange(PropertyValueChangedEventArgs e)
        {
            // A single grid entry covers two different properties: for the linear gauge it sets
            // GaugeInnerForeColor at index 16, and for the round gauges it sets NeedleColor at
            // index 17.
            try
            {
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LinearGuage)
                {
                    //Update the LineraGauge object           
                    m_WidgetCntnr.LinearGauge.GaugeInnerForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update linear gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.LinearGauge.GaugeInnerForeColor.Name;
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircularGauge)
                {
                    //Update the CircularGauge object           
                    m_WidgetCntnr.CircularGauge.NeedleColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update circular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.CircularGauge.NeedleColor.Name;
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.AngularGauge)
                {
                    //Update the AngularGauge object           
                    m_WidgetCntnr.AngularGauge.NeedleColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update angular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][17] = m_WidgetCntnr.AngularGauge.NeedleColor.Name;

                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        
        }

        /// <summary>
        /// Handle Property changed event for Inner Label Color and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void WidgetGaugeInnerLabelColorPropChange(PropertyValueChangedEventArgs e)
        {
            // Inner label colours go to index 15 for all three gauges; the linear gauge's property
            // is named LabelColor.
            try
            {
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LinearGuage)
                {
                    //Update the LineraGauge object           
                    m_WidgetCntnr.LinearGauge.LabelColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update linear gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.LinearGauge.LabelColor.Name;
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircularGauge)
                {
                    //Update the CircularGauge object           
                    m_WidgetCntnr.CircularGauge.InnerLabelColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update circular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.CircularGauge.InnerLabelColor.Name;
                    
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.AngularGauge)
                {
                    //Update the AngularGauge object           
                    m_WidgetCntnr.AngularGauge.InnerLabelColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update angular gague mimic in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = m_WidgetCntnr.AngularGauge.InnerLabelColor.Name;

                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handle Property changed event for Fore Color and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void WidgetForeColorPropChange(PropertyValueChangedEventArgs e)
        {
            // These are independent ifs rather than else-ifs, but WidgetModel holds one value, so
            // at most one block runs.
            try
            {
                //Contact 1 Fore Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact1)
                {
                    //Update both the mode setting object     
                    m_WidgetCntnr.Contact1.Mode2Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Every mode of the widget gets the same fore colour, so switching the mode in
                    // the preview does not change the text colour. The grid stores the colour only
                    // once, read back from Mode1Settings.
                    m_WidgetCntnr.Contact1.Mode1Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Fore Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Contact1.Mode1Settings.ForeColor.Name;
                }
                //Contact 2 Fore Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact2)
                {
                    //Update both the mode setting object     
                    m_WidgetCntnr.Contact2.Mode2Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Both Contact2 modes are set for the same reason as Contact1, so the one
                    // stored value stays true for every state.
                    m_WidgetCntnr.Contact2.Mode1Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Fore Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.Contact2.Mode1Settings.ForeColor.Name;
                }

                //Push Button Fore Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.PushButton)
                {
                    //Update both the mode setting object     
                    m_WidgetCntnr.PushButton.Mode2Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // The push button keeps two modes, and both get the colour so it stays the
                    // same while the button is pressed or released.
                    m_WidgetCntnr.PushButton.Mode1Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Fore Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.PushButton.Mode1Settings.ForeColor.Name;
                }
                //Circuit Breaker 1 Fore Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                {
                    //Update all the mode setting objects     
                    m_WidgetCntnr.CircuitBreaker1.Mode4Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // The circuit breaker has four modes, and all of them must be set because only
                    // the Mode1 value is stored at index 14 and used on reload.
                    m_WidgetCntnr.CircuitBreaker1.Mode3Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // All modes of the breaker are set to the same fore colour.
                    m_WidgetCntnr.CircuitBreaker1.Mode2Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Mode1 is written last, and it is the value read back for storage.
                    m_WidgetCntnr.CircuitBreaker1.Mode1Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Fore Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.CircuitBreaker1.Mode1Settings.ForeColor.Name;
                }
                //Circuit Breaker 2 Fore Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                {
                    //Update all the mode setting objects     
                    m_WidgetCntnr.CircuitBreaker2.Mode4Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // This is the same four-mode rule as for CircuitBreaker1.
                    m_WidgetCntnr.CircuitBreaker2.Mode3Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // All modes of the breaker are set to the same fore colour.
                    m_WidgetCntnr.CircuitBreaker2.Mode2Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Mode1 is the source of the stored value.
                    m_WidgetCntnr.CircuitBreaker2.Mode1Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Fore Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.CircuitBreaker2.Mode1Settings.ForeColor.Name;
                }
                //Disconnect Switch Fore Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                {
                    //Update all the mode setting objects     
                    m_WidgetCntnr.DisconnectSwitch.Mode4Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // The disconnect switch also has four modes, all set to the same colour.
                    m_WidgetCntnr.DisconnectSwitch.Mode3Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // All modes of the switch are set to the same fore colour.
                    m_WidgetCntnr.DisconnectSwitch.Mode2Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Mode1 is the source of the stored value.
                    m_WidgetCntnr.DisconnectSwitch.Mode1Settings.ForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Fore Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.DisconnectSwitch.Mode1Settings.ForeColor.Name;
                }
                //If the widget is display string
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisplayString)
                {
                    // The display string has a single colour property and no modes.
                    m_WidgetCntnr.ValueDisplayBox.DisplayForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // The fore colour is stored at index 14, the same slot the mode-based widgets
                    // use.
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.ValueDisplayBox.DisplayForeColor.Name;
                }
                // The selector switch fore colour is also stored at index 14.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SelectorSwitch)
                {
                    // This sets the switch text colour used in the preview.
                    m_WidgetCntnr.SelectorSwitch.SwitchForeColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // The colour is stored by name, as for the other widgets.
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][14] = m_WidgetCntnr.SelectorSwitch.SwitchForeColor.Name;
                }
            }
            catch (System.Exception ex)
            {
                // As in the other handlers, a failure leaves the widget and the settings
                // unchanged.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handle Property changed event for Back Color and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void WidgetBackColorPropChange(PropertyValueChangedEventArgs e)
        {
            // The first two checks are an if / else-if pair; the rest are separate ifs, and only
            // one of them can match a given WidgetModel.
            try
            {
                // The square LED stores its back colour at index 16, unlike most widgets, which
                // use 13.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SquareLed)
                {
                    //Update the LED object      
                    m_WidgetCntnr.LEDSwitch.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update LED Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][16] = m_WidgetCntnr.LEDSwitch.BackColor.Name;
                }
                else if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DigitalDisplay)
                {
                    //Update the Digital Display object
                    m_WidgetCntnr.DigitalDisplay.InnerColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Inner color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.DigitalDisplay.InnerColor.Name;
                }
                //Contact 1 Back Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact1)
                {
                    //Update both the mode setting object     
                    m_WidgetCntnr.Contact1.Mode1Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Both contact modes share one back colour, stored once from Mode1.
                    m_WidgetCntnr.Contact1.Mode2Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Contact1.Mode1Settings.BackColor.Name;
                }
                //Contact 2 Back Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.Contact2)
                {
                    //Update both the mode setting object     
                    m_WidgetCntnr.Contact2.Mode1Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // The same two-mode rule applies as for Contact1.
                    m_WidgetCntnr.Contact2.Mode2Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.Contact2.Mode1Settings.BackColor.Name;
                }

                //Push Button Back Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.PushButton)
                {
                    //Update both the mode setting object     
                    m_WidgetCntnr.PushButton.Mode1Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Both push button states share the back colour.
                    m_WidgetCntnr.PushButton.Mode2Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = 
                        m_WidgetCntnr.PushButton.Mode1Settings.BackColor.Name;
                }
                //Circuit Breaker 1 Back Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker1)
                {
                    //Update all the mode setting objects     
                    m_WidgetCntnr.CircuitBreaker1.Mode4Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // The circuit breakers store the back colour at index 13, where the load reads
                    // the Mode1 back colour; their fore colour goes to index 14.
                    m_WidgetCntnr.CircuitBreaker1.Mode3Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // All four breaker modes are set to the same back colour.
                    m_WidgetCntnr.CircuitBreaker1.Mode2Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Mode1 is the value read back for storage.
                    m_WidgetCntnr.CircuitBreaker1.Mode1Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.CircuitBreaker1.Mode1Settings.BackColor.Name;
                }
                //Circuit Breaker 2 Back Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.CircuitBreaker2)
                {
                    //Update all the mode setting objects     
                    m_WidgetCntnr.CircuitBreaker2.Mode4Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // This follows the same index-13 rule as CircuitBreaker1.
                    m_WidgetCntnr.CircuitBreaker2.Mode3Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // All four breaker modes are set to the same back colour.
                    m_WidgetCntnr.CircuitBreaker2.Mode2Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Mode1 is the value read back for storage.
                    m_WidgetCntnr.CircuitBreaker2.Mode1Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.CircuitBreaker2.Mode1Settings.BackColor.Name;
                }
                //Disconnect Switch Back Color
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisconnectSwitch)
                {
                    //Update all the mode setting objects     
                    m_WidgetCntnr.DisconnectSwitch.Mode4Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // The disconnect switch also stores its back colour at index 13, apart from
                    // its fore colour at 14.
                    m_WidgetCntnr.DisconnectSwitch.Mode3Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // All four switch modes are set to the same back colour.
                    m_WidgetCntnr.DisconnectSwitch.Mode2Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    // Mode1 is the value read back for storage.
                    m_WidgetCntnr.DisconnectSwitch.Mode1Settings.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.DisconnectSwitch.Mode1Settings.BackColor.Name;
                }
                // The display string back colour is stored at index 13.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.DisplayString)
                {
                    // This is a single property, with no modes.
                    m_WidgetCntnr.ValueDisplayBox.DisplayBackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.ValueDisplayBox.DisplayBackColor.Name;

                }
                // The four-way LED has one back colour, stored at index 13.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.FourWayLED)
                {
                    // This sets the preview's background.
                    m_WidgetCntnr.FourWayLED.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.FourWayLED.BackColor.Name;
                }
                // The three-way LED back colour goes to slot 13.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.ThreeWayLED)
                {
                    m_WidgetCntnr.ThreeWayLEDIndicator.BackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.ThreeWayLEDIndicator.FillColor.Name;
                }
                // For the LED bar, the back colour entry maps to its OuterBackColor.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.LEDBar)
                {
                    // This sets the outer frame colour of the bar.
                    m_WidgetCntnr.LEDBar.OuterBackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.LEDBar.OuterBackColor.Name;
                }
                // For the selector switch, the back colour entry sets the LED back colour.
                if (m_WidgetCntnr.WidgetModel == WidgetContainer.eWidgetType.SelectorSwitch)
                {
                    // The stored name is taken from the same property that was just set.
                    m_WidgetCntnr.SelectorSwitch.LEDBackColor = (System.Drawing.Color)e.ChangedItem.Value;
                    //Update Back Color in grid view
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][13] = m_WidgetCntnr.SelectorSwitch.LEDBackColor.Name;
                }
            }
            catch (System.Exception ex)
            {
                // The failure is logged only, and the cell settings keep their old value.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handle Property changed event for Widget Type and update
        /// accordingly widget and underlying collection
        /// </summary>
        /// <param name="e"></param>
        private void WidgetModelPropChange(PropertyValueChangedEventArgs e)
        {
            // The whole type change runs inside one try block, so a failure partway leaves some
            // steps done and others not; for example, the cell colour may already be updated.
            try
            {
                // No widget type change is applied while no file name is chosen in cmbFileName;
                // the grid cell colour, the stored type at index 2 and the preview all stay as
                // they were.
                if (cmbFileName.Text.Length == 0)
                {
                    // The method returns before any state is touched.
                    return;
                }
                // The changed grid item's value is the selected enum entry itself, so a direct
                // cast is enough; any other value type throws and is only logged by the catch
                // below.
                WidgetContainer.eWidgetType eWidgetType = (WidgetContainer.eWidgetType)e.ChangedItem.Value;
                // Choosing None clears the stored entry at index 4 and paints the cell with
                // InactiveCaptionText; every other type paints it with GradientInactiveCaption, so
                // the cell colour shows at a glance whether a widget is set.
                if (eWidgetType == WidgetContainer.eWidgetType.None)
                {
                    // An empty string at index 4 marks the cell as having no linked item.
                    m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][4] = "";
                    // This marks the cell as unused in the panel grid.
                    grdAnnuanciationView.Rows[m_iWidgetRowPos].Cells[m_iWidgetColPos].Style.BackColor = SystemColors.InactiveCaptionText;
                }
                else
                {
                    // This marks the cell as holding a widget.
                    grdAnnuanciationView.Rows[m_iWidgetRowPos].Cells[m_iWidgetColPos].Style.BackColor = SystemColors.GradientInactiveCaption;
                }
                // For a Bool data item, certain widget types drop the linked data item by setting
                // it to null; the reset only touches DataItem and leaves the widget's own settings
                // alone.
                if (m_ItemDisplayType == frmSelectGooseDataItem.DisplayType.Bool)
                {
                    if (eWidgetType != WidgetContainer.eWidgetType.Arrow && eWidgetType != WidgetContainer.eWidgetType.Led
                        && eWidgetType != WidgetContainer.eWidgetType.DisplayString
                        && eWidgetType != WidgetContainer.eWidgetType.PushButton
                        && eWidgetType != WidgetContainer.eWidgetType.Contact1
                        && eWidgetType == WidgetContainer.eWidgetType.DisconnectSwitch
                        && eWidgetType != WidgetContainer.eWidgetType.Contact2)
                    {
                        // The linked item is dropped so it does not stay bound to a widget of the
                        // new type.
                        m_WidgetCntnr.WidgetDataItem.DataItem = null;
                    }
                }
                // For an Analog data item, the data item is kept only for the value-showing
                // widgets listed here (Knob, the three gauges, DisplayString, DigitalDisplay and
                // LEDBar); any other type clears it.
                if (m_ItemDisplayType == frmSelectGooseDataItem.DisplayType.Analog)
                {
                    if (eWidgetType != WidgetContainer.eWidgetType.Knob &&
                            eWidgetType != WidgetContainer.eWidgetType.CircularGauge &&
                            eWidgetType != WidgetContainer.eWidgetType.AngularGauge &&
                            eWidgetType != WidgetContainer.eWidgetType.LinearGuage &&
                            eWidgetType != WidgetContainer.eWidgetType.DisplayString &&
                            eWidgetType != WidgetContainer.eWidgetType.DigitalDisplay &&
                            eWidgetType != WidgetContainer.eWidgetType.LEDBar)
                    {
                        // A widget that cannot show an analog value loses the link to the item.
                        m_WidgetCntnr.WidgetDataItem.DataItem = null;
                    }
                }
                // For a BoolAndAnalog data item the rule is the other way round: only the types
                // listed here clear the data item and every other type keeps it.
                if (m_ItemDisplayType == frmSelectGooseDataItem.DisplayType.BoolAndAnalog)
                {
                    if (eWidgetType == WidgetContainer.eWidgetType.ThreeWayLED || eWidgetType == WidgetContainer.eWidgetType.FourWayLED
                        || eWidgetType == WidgetContainer.eWidgetType.CircuitBreaker1 || eWidgetType == WidgetContainer.eWidgetType.CircuitBreaker2
                        || eWidgetType == WidgetContainer.eWidgetType.SelectorSwitch
                        || eWidgetType == WidgetContainer.eWidgetType.UserText)
                    {
                        // These types drop the link for BoolAndAnalog items.
                        m_WidgetCntnr.WidgetDataItem.DataItem = null;
                    }
                }
                // Remembered as the integer value of the enum, the same form that is written to
                // index 2 of the cell's settings below.
                iLastSelectedWidget = (int)eWidgetType;
                // The property grid is set from the newly chosen type first, so the rest of the
                // method works on the container for that type; it is set again below from the
                // container's own WidgetModel once the container is in the preview.
                SetPropertyGridObj(eWidgetType);
                // This check comes after the first SetPropertyGridObj call and after the DataItem
                // resets above, which already use m_WidgetCntnr; it only covers the steps from the
                // preview onward.
                if (m_WidgetCntnr == null)
                {
                    // A fresh container is created only when none exists.
                    m_WidgetCntnr = new WidgetContainer();
                }
                // The preview group box holds one widget at a time, so any earlier control is
                // removed before the container is added.
                if (grpBxPreview.Controls.Count > 0)
                {
                    // Clearing first keeps exactly one child in the preview.
                    grpBxPreview.Controls.Clear();
                }

                // The container must be a child of the preview before it is refreshed, or nothing
                // would be painted there.
                grpBxPreview.Controls.Add(m_WidgetCntnr);
                // Called a second time with the container's WidgetModel rather than the chosen
                // value, so the grid matches the container actually shown in the preview.
                SetPropertyGridObj(m_WidgetCntnr.WidgetModel);
                // Invalidate marks the control for repainting and Refresh forces the paint at
                // once, so the preview shows the new type before the handler returns.
                m_WidgetCntnr.Invalidate();
                // The preview is repainted now, not on the next idle paint.
                m_WidgetCntnr.Refresh();
                //Rotation /Mirroring
                m_WidgetCntnr.WidgetSide = (WidgetContainer.eWidgetArrange)int.Parse(m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][3].ToString());
                //Widget Type
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][2] = ((int)eWidgetType).ToString();
            }
            catch (System.Exception ex)
            {
                // The error is logged; the dialog stays open with whatever steps had already
                // completed.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }
        #endregion
    }
}
