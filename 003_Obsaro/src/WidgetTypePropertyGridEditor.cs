/*
 * Supplies a drop-down for choosing a widget type in a property grid. EditValue fills a ListBox,
 * hands it to the grid's editor service and returns the item selected when the list closes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Obsaro
{
    /// <summary>
    /// Property grid editor for a WidgetContainer.eWidgetType value: a drop-down list of the
    /// widget types, None left out. Picking an item closes the list and returns that type.
    /// </summary>
    public class WidgetTypePropertyGridEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = null;
            if (provider != null)
                editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            // Without the editor service no list can be shown, so the value comes back unchanged.
            if (editorService == null)
                return value;

            ListBox lstWidgetTypes = new ListBox();
            lstWidgetTypes.BorderStyle = BorderStyle.None;
            foreach (WidgetContainer.eWidgetType WidgetType in Enum.GetValues(typeof(WidgetContainer.eWidgetType)))
            {
                if (WidgetType != WidgetContainer.eWidgetType.None)
                    lstWidgetTypes.Items.Add(WidgetType);
            }
            // A value not in the list, such as None, leaves nothing selected.
            lstWidgetTypes.SelectedItem = value;
            // Shows at most 12 rows plus a few pixels of padding; longer lists scroll.
            lstWidgetTypes.Height = lstWidgetTypes.ItemHeight * Math.Min(lstWidgetTypes.Items.Count, 12) + 4;
            lstWidgetTypes.Click += delegate { editorService.CloseDropDown(); };

            // Blocks until the drop-down closes, whether by a click on an item or otherwise. If
            // nothing is selected, the original value is kept.
            editorService.DropDownControl(lstWidgetTypes);
            object result = lstWidgetTypes.SelectedItem ?? value;
            lstWidgetTypes.Dispose();
            return result;
        }
    }
}
