/*
 * Wraps a data item picked for a widget so it can be edited in a WinForms PropertyGrid.
 * SelectedItem holds either a DA or a LEAF; it copies some of the item's fields into private
 * strings when the item is attached and reads others live from it. When nothing is attached, it
 * falls back to stored strings. UIFormEditor is the modal editor behind the grid's button: it asks
 * for an item kind through frmDataType, then opens a GOOSE or runtime picker and returns a new
 * SelectedItem wrapping the choice. The editor shares frmWidgetConf's static fields, both for the
 * last edited value and for the chosen kind, and DatItemConvertor supplies SelectedItem's property
 * list and a one-line summary for the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Obsaro;



namespace Obsaro
{
    /// <summary>
    /// SelectedItem class
    /// Contains selected data item properties
    /// </summary>
    [Editor(typeof(UIFormEditor), typeof(UITypeEditor))]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public class SelectedItem
	{
		//object reference can be DA or LEAF
        private object _DataItem;
        private string _displayText;
        private string _DataType;
        /// <summary>
        /// Cached copies default to empty rather than null so DisplayText's Length checks work
        /// before any item is attached; _displayText and _DataType start null.
        /// </summary>
        private string _SourceMAC = string.Empty;
        private string _DataItemName = string.Empty;
        private string _SCLDetails = string.Empty;
        private string _DefaultLabel = string.Empty;
        private string _ControlBlockRef = string.Empty;
        private string _ApplicationID = string.Empty;
        private string _DatasetRef = string.Empty;
        /// <summary>
        /// -1 is what IndexInDataset returns when no DA is attached and no index was ever set.
        /// </summary>
        private int _IndexInDataset = -1;
        private string _DefaultValue = string.Empty;
        private string _LeafIEDName = string.Empty;
        private string _LeafLDNameName = string.Empty;

        public SelectedItem()
        {

        }
        /// <summary>
        /// Assigning through the DataItem property fills the cached fields at construction, which
        /// is how the editor builds the value it hands back to the grid.
        /// </summary>
        public SelectedItem(object dataitem)
        {
            DataItem = dataitem;
        }

        [Browsable(false)]
        public object DataItem
        {
            get { return _DataItem; }
            set
            {
                // The reference is stored even when null, but a null leaves the earlier cached
                // strings in place, so DisplayText keeps showing the previous item.
                _DataItem = value;
                if (value != null)
                {
                    // A DA refreshes all nine cached fields, and it needs a non-null Dataset here
                    // because the source MAC is read from it.
                    if (value is DA)
                    {
                        _DataItemName = (value as DA).Name;
                        _DataType = (value as DA).DataType.ToString();
                        _SCLDetails = (value as DA).SCLDetails;
                        _DefaultLabel = (value as DA).DefaultLabel;
                        _DatasetRef = (value as DA).DatasetRef;
                        _ControlBlockRef = (value as DA).ControlBlockRef;
                        _ApplicationID = (value as DA).ApplicationID;
                        _IndexInDataset = (value as DA).IndexInDataset;
                        _SourceMAC = (value as DA).Dataset.SourceMACAddress;
                    }
                    else if (value is LEAF)
                    {
                        // A LEAF refreshes only name, type, SCL details and label; dataset ref,
                        // control block, application ID, index and MAC keep whatever an earlier
                        // item or SetValues left.
                        _DataItemName = (value as LEAF).LeafName;
                        // A LEAF without a SCADA_Type gets an empty type string instead of null.
                        _DataType = (value as LEAF).SCADA_Type == null ? string.Empty : (value as LEAF).SCADA_Type.ToString();
                        _SCLDetails = (value as LEAF).SCLDetails;
                        _DefaultLabel = (value as LEAF).Label;
                    }
                }
            }
        }

        /// <summary>
        /// Stores values without attaching a DataItem; with no DA or LEAF attached the getters
        /// return these stored values. DatSetName is not stored.
        /// </summary>
        public void SetValues(string IEDname, string LDName, string ControlBlockref, string Datasetref, string AppID, string DataItemName, string DataType, string SCLDetails, string Label, string SrcMAC, string DatSetName)
        {
            _LeafIEDName = IEDname;
            _LeafLDNameName = LDName;
            _DataType = DataType;
            _SCLDetails = SCLDetails;
            _DefaultLabel = Label;
            _DatasetRef = Datasetref;
            _ControlBlockRef = ControlBlockref;
            _ApplicationID = AppID;
            _DataItemName = DataItemName;
            _SourceMAC = SrcMAC;

        }


        [Description("Header of selected data item")]
        public string DisplayText
        {
            get
            {
                // Picks the first non-empty of label, SCL details, dataset ref and item name, in
                // that order, using the cached copies rather than the live item. For example, an
                // empty label with SCL details "X" yields "X", and all four empty yields an empty
                // string.
                _displayText = "";
                if (_DefaultLabel.Length > 0)
                {
                    _displayText = _DefaultLabel;
                }
                else if (_SCLDetails.Length > 0)
                {
                    _displayText = _SCLDetails;
                }
                else if (_DatasetRef.Length > 0)
                {
                    _displayText = _DatasetRef;
                }
                else if (_DataItemName.Length > 0)
                {
                    _displayText = _DataItemName;
                }

                return _displayText;

            }
            set
            {
                _displayText = value;
            }
        }

        [Description("Source MAC Address")]
        public string SourceMAC
        {
            get
            {
                return _SourceMAC;
            }
            set
            {
                _SourceMAC = value;
            }
        }

        [Description("Name of selected data item")]
        public string DataItemName
        {
            get { return _DataItemName; }
            set { _DataItemName = value; }
        }
        [Description("Data type of selected data item")]
        public string DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }
        [Description("SCL detail from file of selected data item")]
        public string SCLDetails
        {
            get { return _SCLDetails; }
            set { _SCLDetails = value; }
        }
        [Description("User defined label of selected data item")]
        public string DefaultLabel
        {
            get { return _DefaultLabel; }
            set { _DefaultLabel = value; }
        }
        [Description("Control block Ref. of selected data item")]
        public string ControlBlockRef
        {
            get
            {
                // The getter reads the attached DA directly; for LEAF or no item it returns the
                // value stored through the setter or SetValues.
                if (_DataItem is DA)
                    return (_DataItem as DA).ControlBlockRef;
                else
                    return _ControlBlockRef;
            }
            set { _ControlBlockRef = value; }
        }
        [Description("Application ID of selected data item")]
        public string ApplicationID
        {
            get
            {
                // Like ControlBlockRef, the value is read live from an attached DA; for a LEAF or
                // no item the stored value is returned.
                if (_DataItem is DA)
                    return (_DataItem as DA).ApplicationID;
                else
                    return _ApplicationID;
            }
            set { _ApplicationID = value; }
        }

        [Description("Dataset ref. of selected dataset item")]
        public string DatasetRef
        {
            get
            {
                if (_DataItem is DA)
                    return (_DataItem as DA).DatasetRef;
                else
                    return _DatasetRef;
            }
            set { _DatasetRef = value; }
        }

        [Browsable(false)]
        public int IndexInDataset
        {
            get
            {
                // Live from a DA; otherwise the stored value, which stays -1 unless the setter
                // changed it.
                if (_DataItem is DA)
                    return (_DataItem as DA).IndexInDataset;
                else
                    return _IndexInDataset;
            }
            set
            {
                _IndexInDataset = value;
            }
        }

        [Browsable(false)]
        public string DefaultValue
        {
            get
            {
                // For a DA or LEAF, a numeric default is rounded to three decimals and written
                // back to the item itself, so reading this property changes the item: "2.71828"
                // becomes "2.718". Text that does not parse as a double passes through unchanged.
                // With no item attached, the stored value (empty by default) is returned, and only
                // that case is affected by the setter.
                double result = 0;
                if (_DataItem is DA)
                {
                    if (Double.TryParse((_DataItem as DA).DefaultValue, out result))
                    {
                        (_DataItem as DA).DefaultValue = Math.Round(result, 3).ToString();
                    }
                    return (_DataItem as DA).DefaultValue;
                }
                else if (_DataItem is LEAF)
                {
                    if (Double.TryParse((_DataItem as LEAF).DefaultValue, out result))
                    {
                        (_DataItem as LEAF).DefaultValue = Math.Round(result, 3).ToString();
                    }
                    return (_DataItem as LEAF).DefaultValue;
                }
                else
                    return _DefaultValue;
            }
            set
            {
                _DefaultValue = value;
            }
        }

        [Description("IED name of selected data item")]
        public string IEDName
        {
            get
            {
                // For a DA the names come from its Dataset, for a LEAF from the leaf itself; with no
                // item attached the getter returns the value stored by the setter or SetValues.
                if (_DataItem is DA)
                    return (_DataItem as DA).Dataset.IEDName;
                else if (_DataItem is LEAF)
                    return (_DataItem as LEAF).IEDName;
                else
                    return _LeafIEDName;
            }
            set { _LeafIEDName = value; }

        }
        [Description("Logical device name of selected data item")]
        public string LDName
        {
            get
            {
                if (_DataItem is DA)
                    return (_DataItem as DA).Dataset.LDName;
                else if (_DataItem is LEAF)
                    return (_DataItem as LEAF).LDName;
                else
                    return _LeafLDNameName;

            }
            set { _LeafLDNameName = value; }
        }
	}

    /// <summary>
    /// Property-grid editor for SelectedItem values; the Modal style makes the grid show a button
    /// whose click calls EditValue.
    /// </summary>
    class UIFormEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal; 
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the Windows Forms editor service no dialog can be shown, so the edit yields
            // null.
            IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (service != null)
            {
                // A null value is replaced by the shared tempValue, and a non-null one becomes the
                // new tempValue, so an edit that starts from null reopens the previous selection.
                if (value == null)
                {
                    value = Obsaro.frmWidgetConf.m_stcGlobalVars.tempValue;
                }
                else
                {
                    Obsaro.frmWidgetConf.m_stcGlobalVars.tempValue = value;
                }
                
                return ShowDataItemWindow(value, service);
            }

            return null;
        }

        private SelectedItem ShowDataItemWindow(object value, IWindowsFormsEditorService wfes)
        {
            SelectedItem m_SelectedItem = null;
            
            // The type dialog's choice is written to frmWidgetConf.m_bIsGoose and tested after it:
            // a GOOSE (GOOSE) item opens the GOOSE picker, a report item the runtime one.
            Obsaro.frmWidgetConfigContainer.bIsGoose = true;

            // The kind dialog comes first; cancelling it makes the whole edit return null.
            frmDataType objFrmDataType = new Obsaro.frmDataType();

            if (objFrmDataType.ShowDialog() == DialogResult.OK)
            {
                Obsaro.frmWidgetConf.m_bIsGoose = objFrmDataType.lDataType;
                objFrmDataType = null;
                if (Obsaro.frmWidgetConf.m_bIsGoose)
                {
                    frmSelectGooseDataItem SelItms =
                        new frmSelectGooseDataItem(false, true, 0);

                    m_SelectedItem = value as SelectedItem;
                    SelItms.m_GlobalVars = Obsaro.frmWidgetConf.m_stcGlobalVars;
                    // When the widget property asked for a particular display type, the picker is
                    // limited to it; otherwise all items are listed.
                    if (Obsaro.frmWidgetConf.m_IsWidgetDataitemPropertySel)
                    {
                        SelItms.m_DisplayType = Obsaro.frmWidgetConf.m_ItemDisplayType;
                    }
                    else
                    {
                        SelItms.m_DisplayType = frmSelectGooseDataItem.DisplayType.All;
                    }
                    // If the current selection wraps a DA, it is preselected in the GOOSE picker.
                    if (m_SelectedItem != null && m_SelectedItem.DataItem != null)
                    {

                        SelItms.SelectedDA = m_SelectedItem.DataItem as DA;
                    }
                    SelItms.bForWidgets = true;
                    // On OK, the existing SelectedItem is updated in place so its cached fields
                    // follow the new DA, but a fresh SelectedItem is what goes back to the grid.
                    // On Cancel, the value passed in is returned, which may be null.
                    if (wfes.ShowDialog(SelItms) == DialogResult.OK)
                    {
                        if (m_SelectedItem == null)
                        {
                            m_SelectedItem = value as SelectedItem;
                        }
                        if (m_SelectedItem != null)
                        {
                            m_SelectedItem.DataItem = SelItms.SelectedDA;
                        }
                        return new SelectedItem(SelItms.SelectedDA);

                    }
                    return m_SelectedItem;
                }
                {
                    // Reached only for report items, since every path of the GOOSE branch returns;
                    // this block mirrors that branch with a LEAF in place of a DA.
                    frmSelectRuntimeDataItem SelItms =
                        new frmSelectRuntimeDataItem(true, false);

                    m_SelectedItem = value as SelectedItem;
                    SelItms.m_GlobalVars = Obsaro.frmWidgetConf.m_stcGlobalVars;
                    if (Obsaro.frmWidgetConf.m_IsWidgetDataitemPropertySel)
                    {
                        SelItms.m_DisplayType = Obsaro.frmWidgetConf.m_ItemDisplayType;
                    }
                    else
                    {
                        SelItms.m_DisplayType = frmSelectGooseDataItem.DisplayType.All;
                    }
                    if (m_SelectedItem != null && m_SelectedItem.DataItem != null)
                    {

                        // A LEAF in the current selection is preselected; if the selection holds a
                        // DA, the cast gives null.
                        SelItms.m_SelectedLeaf = m_SelectedItem.DataItem as LEAF;
                    }
                    SelItms.m_IsForWidgets = true;
                    // As in the GOOSE branch, the current item is updated and the grid receives a
                    // new SelectedItem around the chosen leaf; Cancel returns the incoming value.
                    if (wfes.ShowDialog(SelItms) == DialogResult.OK)
                    {
                        if (m_SelectedItem == null)
                        {
                            m_SelectedItem = new SelectedItem();
                        }
                        {
                            m_SelectedItem.DataItem = SelItms.m_SelectedLeaf;
                            return new SelectedItem(SelItms.m_SelectedLeaf);
                        }

                    }
                    return m_SelectedItem;
                }
            }
            else
                return null;
        }
    }

    /// <summary>
    /// Converter that presents SelectedItem properties as expandable children and renders a value
    /// as a one-line summary.
    /// </summary>
    public class DatItemConvertor : ExpandableObjectConverter
    {
        public DatItemConvertor()
            : base()
        {
        }

        //For the dropdown button
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the grid offer an expand box for the value.
            return true;
        }

        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // The property list always comes from the SelectedItem type, whatever value and
            // attribute filter are passed in.
            return TypeDescriptor.GetProperties(typeof(SelectedItem));
        }

        //For display in the property grid
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // The result is a string for any destination type. With an item attached it is
            // DisplayText, a comma and DataType, so "Pump1" and "Float" give "Pump1, Float"; a
            // non-SelectedItem value or one with no item gives an empty string.
            SelectedItem obj = value as SelectedItem;
            
            if ((obj != null) && (obj.DataItem!=null))
            {
                return (obj.DisplayText + ", " + obj.DataType.ToString());
                
            }
            else
            {
                return "";
            }
        }
    }
}
