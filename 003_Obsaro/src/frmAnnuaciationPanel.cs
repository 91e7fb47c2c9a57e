/*
 * Builds an annunciator grid of widget controls from an XML widget configuration and keeps the
 * values they show current. DrawWidgets resets the configured flags, picks the Goose or runtime
 * widget file, rebuilds the grid through setSize and calls FillCell per cell, which binds a main
 * data item, up to three textual display values and the OptionalPropertyN settings. Live values
 * arrive through the two DataSetItemValueChange overloads, and DisplayCurrentVals shows stored
 * default values. Every update method walks the grid's child controls and shares state through
 * m_GlobalVars.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;

namespace Obsaro
{
    /// <summary>
    /// Widgets are found by walking tblLayPnlWidgetBase.Controls and casting each child to
    /// WidgetContainer. A container that FillCell creates but never adds to the panel therefore
    /// receives no value updates, display refreshes or address rewrites.
    /// </summary>
    public class frmAnnuaciationPanel : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Outer single-cell panel that hosts the widget grid. setSize removes the old grid from
        /// this panel and adds a new one, so this panel stays in place while its child is replaced.
        /// </summary>
        private GradientTableLayoutPanel gradientTableLayoutPanel1;

        /// <summary>
        /// setSize replaces this grid with a new TableLayoutPanel instance. Any code that keeps a
        /// reference to an earlier instance is left holding a panel that is no longer on the form.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tblLayPnlWidgetBase;
        /// <summary>
        /// Containers are stored row-major: the index is zero-based row times ColumnCount plus
        /// zero-based column. The initial length of 625 matches the 25 by 25 grid that clearWidgets
        /// sets up, and setSize reallocates the array to rows times columns. Entries for cells that
        /// have no WidgetPosition node stay null.
        /// </summary>
        private WidgetContainer[] m_WidgetCntnr = new WidgetContainer[25 * 25];
        /// <summary>
        /// Shared application state given to the constructor. This form reads it and writes to it:
        /// the widget data item list, the enum cache, the MAC maps, the display text list and the
        /// UI display configuration.
        /// </summary>
        private GlobalVariables m_GlobalVars;
        private System.Collections.ArrayList m_ConfDataItemArray = new System.Collections.ArrayList();

        /// <summary>
        /// DrawWidgets sets this from the Goose or runtime setting before any FillCell call.
        /// FillCell builds its XPath from it, so FillCell only finds nodes when DrawWidgets has run
        /// first.
        /// </summary>
        private string strActiveWidgetFileName = "";

        /// <summary>
        /// The mode flag is stored before the designer code runs, and the form is hidden at this
        /// point. No widgets exist until DrawWidgets is called.
        /// </summary>
        public frmAnnuaciationPanel(GlobalVariables GlobalVars, bool IsGoose)
        {
            m_bIsGoose = IsGoose;
            m_GlobalVars = GlobalVars;
            this.Hide();
            InitializeComponent();
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true. The base Form then
        /// disposes the controls still parented to the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout for the outer panel and an initial widget grid. setSize replaces the
        /// grid and its row and column styles when DrawWidgets or clearWidgets runs, so styles set
        /// here only shape the form before the first of those calls.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientTableLayoutPanel1 = new Obsaro.GradientTableLayoutPanel();
            this.tblLayPnlWidgetBase = new System.Windows.Forms.TableLayoutPanel();
            this.gradientTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // gradientTableLayoutPanel1
            //
            this.gradientTableLayoutPanel1.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel1.ColumnCount = 1;
            this.gradientTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.Controls.Add(this.tblLayPnlWidgetBase, 0, 0);
            this.gradientTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTableLayoutPanel1.GradientAngle = 90F;
            this.gradientTableLayoutPanel1.GradientFirstColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel1.GradientSecondColor = System.Drawing.Color.AliceBlue;
            this.gradientTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientTableLayoutPanel1.Name = "gradientTableLayoutPanel1";
            this.gradientTableLayoutPanel1.RowCount = 1;
            this.gradientTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTableLayoutPanel1.Size = new System.Drawing.Size(1130, 606);
            this.gradientTableLayoutPanel1.TabIndex = 0;
            //
            // tblLayPnlWidgetBase
            //
            this.tblLayPnlWidgetBase.AutoScroll = true;
            this.tblLayPnlWidgetBase.AutoSize = true;
            this.tblLayPnlWidgetBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblLayPnlWidgetBase.BackColor = System.Drawing.Color.Transparent;
            this.tblLayPnlWidgetBase.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblLayPnlWidgetBase.ColumnCount = 1;
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 159F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlWidgetBase.Location = new System.Drawing.Point(3, 3);
            this.tblLayPnlWidgetBase.Name = "tblLayPnlWidgetBase";
            this.tblLayPnlWidgetBase.RowCount = 1;
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayPnlWidgetBase.Size = new System.Drawing.Size(1124, 600);
            this.tblLayPnlWidgetBase.TabIndex = 1;
            //
            // frmAnnuaciationPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1130, 606);
            this.Controls.Add(this.gradientTableLayoutPanel1);
            this.Name = "frmAnnuaciationPanel";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.gradientTableLayoutPanel1.ResumeLayout(false);
            this.gradientTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// True selects Goose behaviour in three places: DrawWidgets reads the Goose widget file
        /// and resets the HasWidgetConfigured flags, and FillCell shows default values only while
        /// discovery is running. False reads the runtime file and always shows defaults.
        /// </summary>
        private bool m_bIsGoose = true;
        /// <summary>
        /// Gate for live updates. DisplayCurrentVals clears it while it writes default values, and
        /// both DataSetItemValueChange overloads return at once while it is false, so a live value
        /// cannot overwrite a widget halfway through that refresh.
        /// </summary>
        private bool m_CanUpdate = true;

        /// <summary>
        /// Changes the Goose or runtime mode. The change affects which file the next DrawWidgets
        /// call loads, and whether that call resets the data item flags.
        /// </summary>
        public void WidgetTypeSetting(bool lValue)
        {
            m_bIsGoose = lValue;
        }

        /// <summary>
        /// Rebuilds the whole grid. It clears the configured flags left from the previous drawing,
        /// resolves the active file name, loads the XML, resizes the grid and fills it cell by
        /// cell. _fileload true with a non-empty loaded file path reads that file from disk;
        /// otherwise the in-memory document from m_GlobalVars is used. Any exception is logged and
        /// the grid is left as far as it got.
        /// </summary>
        public void DrawWidgets(bool _fileload)
        {
            try
            {
                #region-For Resetting the SelectedItem of DataItem to false

                // Flags on the previous widgets' data items are cleared first so that only items
                // bound again by this drawing end up marked as configured.
                WidgetDataItem widgetDataItem_ = null;
                // HasWidgetConfigured is reset only in Goose mode. In runtime mode the flags on
                // the previous items stay as they were, although the list is still cleared below.
                if (m_bIsGoose)
                {
                    for (int i = 0; i < m_GlobalVars.m_WidgetDataItems.Count; i++)
                    {
                        widgetDataItem_ = m_GlobalVars.m_WidgetDataItems[i];
                        if (widgetDataItem_ != null)
                        {
                            widgetDataItem_.Dataitem.HasWidgetConfigured = false;
                        }
                    }
                }
                // The list is emptied in both modes. FillCell and CreateWidgetTextualVals add a
                // fresh WidgetDataItem for each bound main item and each bound display value.
                m_GlobalVars.m_WidgetDataItems.Clear();

                // LEAF items exist only when client IED data is loaded, so their
                // _bConfiguredWidget flags are cleared only in that case. The flags are read from
                // the widgets that are still on the current grid before it is cleared.
                if (m_GlobalVars._61850ClientIEDColl.Count != 0)
                {
                    WidgetContainer oWidget = null;
                    foreach (Control ctrl in tblLayPnlWidgetBase.Controls)
                    {
                        oWidget = ctrl as WidgetContainer;
                        if (oWidget != null)
                        {
                            // Each link in the chain is tested for null before the cast, so a
                            // widget without a data item, or one bound to a DA, is skipped rather
                            // than throwing.
                            if (oWidget.WidgetDataItem != null && oWidget.WidgetDataItem.DataItem != null && oWidget.WidgetDataItem.DataItem is LEAF)
                            {
                                (oWidget.WidgetDataItem.DataItem as LEAF)._bConfiguredWidget = false;
                            }

                            // The three display value slots hold their item one level deeper, in
                            // DisplayValN.DataItem.DataItem, and they are cleared the same way as
                            // the main item.
                            if (oWidget.DisplayVal1 != null && oWidget.DisplayVal1.DataItem != null && oWidget.DisplayVal1.DataItem.DataItem != null && oWidget.DisplayVal1.DataItem.DataItem is LEAF)
                            {
                                (oWidget.DisplayVal1.DataItem.DataItem as LEAF)._bConfiguredWidget = false;
                            }

                            if (oWidget.DisplayVal2 != null && oWidget.DisplayVal2.DataItem != null && oWidget.DisplayVal2.DataItem.DataItem != null && oWidget.DisplayVal2.DataItem.DataItem is LEAF)
                            {
                                (oWidget.DisplayVal2.DataItem.DataItem as LEAF)._bConfiguredWidget = false;
                            }

                            if (oWidget.DisplayVal3 != null && oWidget.DisplayVal3.DataItem != null && oWidget.DisplayVal3.DataItem.DataItem != null && oWidget.DisplayVal3.DataItem.DataItem is LEAF)
                            {
                                (oWidget.DisplayVal3.DataItem.DataItem as LEAF)._bConfiguredWidget = false;
                            }
                        }
                    }
                }

                #endregion

                // Goose mode and runtime mode keep separate active widget file names in
                // m_GlobalVars. Both are then looked up under the same GooseWidgetFile element
                // name in the XPath below.
                if (m_bIsGoose)
                {
                    strActiveWidgetFileName = m_GlobalVars._ActivateGooseWidgetFile;
                }
                else
                {
                    strActiveWidgetFileName = m_GlobalVars._ActivateRuntimeWidgetFile;
                }

                // The return happens before the grid is cleared, so the widgets from the previous
                // drawing stay on screen even though their flags and the data item list have just
                // been reset.
                if (strActiveWidgetFileName == "")
                    return;

                XmlDocument LoadedXmlDoc = new XmlDocument();

                // The file on disk is read only when its path is non-empty and _fileload is true.
                // Both other cases use the document kept in m_GlobalVars, which may be null.
                if ((GStaticVars.sLoadedGCSFile).Length > 0 && _fileload != false)
                {
                    LoadedXmlDoc.Load(GStaticVars.sLoadedGCSFile);
                }
                else
                {
                    LoadedXmlDoc = m_GlobalVars.XmlDocForGooseWidget;
                }

                // A null in-memory document ends the drawing here, again before the grid is
                // cleared.
                if (LoadedXmlDoc == null)
                    return;
                // Removes the current widgets before setSize builds a new grid, so the old
                // containers no longer sit in the panel that is walked for updates.
                tblLayPnlWidgetBase.Controls.Clear();
                string strName = "GooseWidgetFile";
                // local-name() matches elements whatever their namespace. The path takes the first
                // IED under the SCL root, its Private element whose type is WidGetConf, and the
                // GooseWidgetFile child whose FileName equals the active file name. A quote
                // character in the file name would break the expression.
                string strXpath = @"/*[local-name()='SCL']/*[local-name()='IED'][1]
                                                        /*[local-name()='Private'][@type='WidGetConf'] /*[local-name() = '" + strName + "'][@FileName='" + strActiveWidgetFileName + @"'] ";

                // When no file node matches, indexing the first element of this list in the lines
                // below raises an exception. The catch logs it, and the grid stays cleared and
                // empty.
                XmlNodeList GooseWidgetFileNode = LoadedXmlDoc.SelectNodes(strXpath);

                int nChildNodeCnt = GooseWidgetFileNode[0].ChildNodes.Count;
                int nMaxColumn = Convert.ToInt32(GooseWidgetFileNode[0].ChildNodes[nChildNodeCnt - 1].Attributes["Col"].Value);
                int nMaxRows = Convert.ToInt32(GooseWidgetFileNode[0].ChildNodes[nChildNodeCnt - 1].Attributes["Row"].Value);

                // The grid size comes from the stored annunciator row and column counts, not from
                // the XML. A WidgetPosition with a Row or Col outside that range is never asked
                // for by the loop below.
                setSize(m_GlobalVars.annuciatorRow, m_GlobalVars.annuciatorColumn);

                // Counts cells in row-major order, so it matches the m_WidgetCntnr layout. For
                // example, with 3 columns, row index 1 and column index 2 give 1 × 3 + 2 = 5.
                int nWidgetCount = 0;
                for (int i = 0; i < tblLayPnlWidgetBase.RowCount; i++)
                {
                    for (int j = 0; j < tblLayPnlWidgetBase.ColumnCount; j++)
                    {
                        // FillCell takes 1-based row and column numbers because the XML stores
                        // positions from 1. It subtracts 1 again when it places the control.
                        FillCell(i + 1, j + 1, LoadedXmlDoc, nWidgetCount);
                        nWidgetCount++;
                    }
                }
            }
            catch (Exception _e)
            {
                // One log entry covers any failure in the drawing, including a missing file node
                // or a file that cannot be read.
                LogUtils.Instance.WriteToLog(_e.Message + "\t" + _e.StackTrace);
            }
        }

        /// <summary>
        /// Translates an enum ordinal into its text. The third dot-separated part of strSCLDetails
        /// names the enum type; for "X.Y.Z" the type id is "Z". The ordinal is looked up in that
        /// type's items. When no type or item matches, the input value comes back unchanged. When
        /// the details have fewer than three parts and the cache is non-empty, indexing the split
        /// throws to the caller.
        /// </summary>
        private string textDisplayString(string strSCLDetails, string strCurrDefaultValue)
        {
            string strDefaultVal = strCurrDefaultValue;
            XmlDocument xmlDocEnumTypes;
            XmlNodeList EnumTypeNodeList;
            List<EnumType> EnumTypeCollections;

            // The enum definitions are loaded once and cached in m_GlobalVars.EnumCollections. A
            // non-empty cache skips the file read on later calls, even if another caller filled
            // it.
            if (m_GlobalVars.EnumCollections.Count == 0)
            {
                xmlDocEnumTypes = new XmlDocument();
                // The definitions file is read from the application's startup folder. A missing or
                // malformed file throws to the caller, because this method has no catch.
                xmlDocEnumTypes.Load(System.Windows.Forms.Application.StartupPath + "//61850Details Edition 1.xml");
                // Selects the EnumType children of the first DataTypeTemplate root element,
                // ignoring namespaces. Every child element of each EnumType becomes one item.
                EnumTypeNodeList = xmlDocEnumTypes.SelectNodes(@"/*[local-name()='DataTypeTemplate'][1]
                                                        /*[local-name()='EnumType']");

                EnumTypeCollections = new List<EnumType>();
                for (int i = 0; i < EnumTypeNodeList.Count; i++)
                {
                    EnumType enumType = new EnumType();
                    List<EnumItem> Enums = new List<EnumItem>();

                    for (int j = 0; j < EnumTypeNodeList[i].ChildNodes.Count; j++)
                    {
                        EnumItem enum_ = new EnumItem();
                        // The ordinal is taken from each item's first attribute by position, not
                        // by name, so the attribute order in the file matters.
                        enum_.ord = EnumTypeNodeList[i].ChildNodes[j].Attributes[0].Value;
                        enum_.Value = EnumTypeNodeList[i].ChildNodes[j].InnerText;

                        Enums.Add(enum_);
                    }
                    // The type id is also read from the first attribute by position.
                    enumType.id = EnumTypeNodeList[i].Attributes[0].Value;
                    enumType.EnumVal = Enums;

                    EnumTypeCollections.Add(enumType);
                }

                // The list is stored in shared state, so later calls from any instance use this
                // cache.
                m_GlobalVars.EnumCollections = EnumTypeCollections;
                xmlDocEnumTypes = null;
            }


            // Splits on every dot. An id that itself contains a dot can never match the third
            // part.
            string[] sclsplit = strSCLDetails.Split('.');
            foreach (EnumType enump in m_GlobalVars.EnumCollections)
            {
                // Types are compared by exact, case-sensitive id. For a matching type, the first
                // item whose ordinal equals the input wins.
                if (enump.id == sclsplit[2])
                {
                    foreach (EnumItem val in enump.EnumVal)
                    {
                        if (val.ord == strCurrDefaultValue)
                        {
                            strDefaultVal = val.Value;
                            break;
                        }
                    }
                }
                // Once the value has changed, the outer loop stops. If the translated text happens
                // to equal the ordinal, the loop keeps going and a later type with the same id can
                // still translate it.
                if (strDefaultVal != strCurrDefaultValue)
                {
                    break;
                }
            }

            // The result is either the translated text or the unchanged input.
            return strDefaultVal;
        }

        /// <summary>
        /// Shows each widget's stored DefaultValue instead of a live value, formatting coded enums
        /// and booleans. Live updates are switched off for the duration. A failure in one widget is
        /// logged and the loop moves on to the next widget.
        /// </summary>
        public void DisplayCurrentVals()
        {
            try
            {
                // Blocks DataSetItemValueChange while defaults are written. The flag is set back
                // to true after the outer catch, so an exception cannot leave updates switched
                // off.
                m_CanUpdate = false;
                WidgetContainer oWidget = null;

                foreach (Control ctrl in tblLayPnlWidgetBase.Controls)
                {
                    oWidget = ctrl as WidgetContainer;
                    if (oWidget != null)
                    {
                        try
                        {
                            // Coded enum defaults are shown as the number plus its two-bit form.
                            // Both the decimal and the bit spelling map to the same text; for
                            // example "2" and "10" both become "2 (10)". Any other value leaves
                            // WidgetValue as it was.
                            if (oWidget.WidgetDataItem.DataType == "CodedEnum")
                            {
                                switch (oWidget.WidgetDataItem.DefaultValue)
                                {
                                    case "0":
                                    case "00":
                                        oWidget.WidgetValue = "0 (00)";
                                        break;
                                    case "1":
                                    case "01":
                                        oWidget.WidgetValue = "1 (01)";
                                        break;
                                    case "2":
                                    case "10":
                                        oWidget.WidgetValue = "2 (10)";
                                        break;
                                    case "3":
                                    case "11":
                                        oWidget.WidgetValue = "3 (11)";
                                        break;
                                }
                            }
                            else if (oWidget.WidgetDataItem.DataType == "Boolean")
                            {
                                // Boolean defaults "0" and "1" become "False" and "True". Any
                                // other text, including "True" itself, leaves WidgetValue
                                // unchanged.
                                switch (oWidget.WidgetDataItem.DefaultValue)
                                {
                                    case "0":
                                        oWidget.WidgetValue = "False";
                                        break;
                                    case "1":
                                        oWidget.WidgetValue = "True";
                                        break;
                                }
                            }
                            else
                            {
                                // Every other data type shows the default value as stored, without
                                // formatting.
                                oWidget.WidgetValue = oWidget.WidgetDataItem.DefaultValue;
                            }

                            // The raw default is written first and then replaced for coded enums
                            // and booleans. An unlisted enum or boolean value therefore still
                            // shows its raw text. If DisplayVal1 is null, the exception skips this
                            // widget's remaining slots.
                            if (oWidget.DisplayVal1.DataItem != null && oWidget.DisplayVal1.DataItem.DataItem != null)
                            {
                                oWidget.TxtDisplayValue1 = oWidget.DisplayVal1.DataItem.DefaultValue;
                                if (oWidget.DisplayVal1.DataItem.DataType == "CodedEnum")
                                {
                                    switch (oWidget.DisplayVal1.DataItem.DefaultValue)
                                    {
                                        case "0":
                                        case "00":
                                            oWidget.TxtDisplayValue1 = "0 (00)";
                                            break;
                                        case "1":
                                        case "01":
                                            oWidget.TxtDisplayValue1 = "1 (01)";
                                            break;
                                        case "2":
                                        case "10":
                                            oWidget.TxtDisplayValue1 = "2 (10)";
                                            break;
                                        case "3":
                                        case "11":
                                            oWidget.TxtDisplayValue1 = "3 (11)";
                                            break;
                                    }
                                }
                                else if (oWidget.DisplayVal1.DataItem.DataType == "Boolean")
                                {
                                    switch (oWidget.DisplayVal1.DataItem.DefaultValue)
                                    {
                                        case "0":
                                            oWidget.TxtDisplayValue1 = "False";
                                            break;
                                        case "1":
                                            oWidget.TxtDisplayValue1 = "True";
                                            break;
                                    }
                                }
                            }
                            // The second slot follows the same rules as the first: raw default
                            // first, then the coded enum or boolean text when the value is listed.
                            if (oWidget.DisplayVal2.DataItem != null && oWidget.DisplayVal2.DataItem.DataItem != null)
                            {
                                oWidget.TxtDisplayValue2 = oWidget.DisplayVal2.DataItem.DefaultValue;
                                if (oWidget.DisplayVal2.DataItem.DataType == "CodedEnum")
                                {
                                    switch (oWidget.DisplayVal2.DataItem.DefaultValue)
                                    {
                                        case "0":
                                        case "00":
                                            oWidget.TxtDisplayValue2 = "0 (00)";
                                            break;
                                        case "1":
                                        case "01":
                                            oWidget.TxtDisplayValue2 = "1 (01)";
                                            break;
                                        case "2":
                                        case "10":
                                            oWidget.TxtDisplayValue2 = "2 (10)";
                                            break;
                                        case "3":
                                        case "11":
                                            oWidget.TxtDisplayValue2 = "3 (11)";
                                            break;
                                    }
                                }
                                else if (oWidget.DisplayVal2.DataItem.DataType == "Boolean")
                                {
                                    switch (oWidget.DisplayVal2.DataItem.DefaultValue)
                                    {
                                        case "0":
                                            oWidget.TxtDisplayValue2 = "False";
                                            break;
                                        case "1":
                                            oWidget.TxtDisplayValue2 = "True";
                                            break;
                                    }
                                }
                            }
                            // The third slot follows the same rules as the first two.
                            if (oWidget.DisplayVal3.DataItem != null && oWidget.DisplayVal3.DataItem.DataItem != null)
                            {
                                oWidget.TxtDisplayValue3 = oWidget.DisplayVal3.DataItem.DefaultValue;
                                if (oWidget.DisplayVal3.DataItem.DataType == "CodedEnum")
                                {
                                    switch (oWidget.DisplayVal3.DataItem.DefaultValue)
                                    {
                                        case "0":
                                        case "00":
                                            oWidget.TxtDisplayValue3 = "0 (00)";
                                            break;
                                        case "1":
                                        case "01":
                                            oWidget.TxtDisplayValue3 = "1 (01)";
                                            break;
                                        case "2":
                                        case "10":
                                            oWidget.TxtDisplayValue3 = "2 (10)";
                                            break;
                                        case "3":
                                        case "11":
                                            oWidget.TxtDisplayValue3 = "3 (11)";
                                            break;
                                    }
                                }
                                else if (oWidget.DisplayVal3.DataItem.DataType == "Boolean")
                                {
                                    switch (oWidget.DisplayVal3.DataItem.DefaultValue)
                                    {
                                        case "0":
                                            oWidget.TxtDisplayValue3 = "False";
                                            break;
                                        case "1":
                                            oWidget.TxtDisplayValue3 = "True";
                                            break;
                                    }
                                }
                            }
                        }
                        catch (Exception _e)
                        {
                            // Per-widget catch, so one widget with a missing data item does not
                            // stop the rest from being refreshed.
                            LogUtils.Instance.WriteToLog(_e.Message + "\t" + _e.StackTrace);
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                // Catches failures outside the per-widget loop body, such as an error while
                // walking the controls.
                LogUtils.Instance.WriteToLog(_e.Message + "\t" + _e.StackTrace);
            }
            // Reached after both the normal path and the catch, so live updates are always
            // switched back on.
            m_CanUpdate = true;
        }
        /// <summary>
        /// Resolves the source address a display value should match. An address starting with
        /// "AB-CD-EF" is replaced by the first entry in MACList for the identifier. Another address
        /// is mapped through macUpdateCollection when its stored "old|new" pair matches it.
        /// Otherwise the address is returned as given. An empty string comes back when no MACList
        /// entry exists or when anything throws.
        /// </summary>
        private string getMAC(string macAddress, string GooseIdentifier)
        {
            string oldMAC = string.Empty;
            try
            {
                // Substring throws for a null address or one shorter than eight characters. The
                // empty catch then returns the initial empty string, so that display value cannot
                // match any incoming address.
                if (macAddress.Substring(0, 8) == "AB-CD-EF")
                {
                    if (m_GlobalVars.MACList.Count > 0 && m_GlobalVars.MACList.ContainsKey(GooseIdentifier))
                    {
                        // FirstOrDefault gives null when the list for this identifier is empty.
                        oldMAC = m_GlobalVars.MACList[GooseIdentifier].FirstOrDefault();
                    }
                }
                else if (m_GlobalVars.macUpdateCollection.Count > 0 && m_GlobalVars.macUpdateCollection.ContainsKey(GooseIdentifier))
                {
                    // The map stores "old|new". For example "11-22|33-44" turns 11-22 into 33-44,
                    // while any other address passes through unchanged. A value without '|' throws
                    // at index 1 and makes the method return an empty string.
                    string[] macUpdateSt = m_GlobalVars.macUpdateCollection[GooseIdentifier].Split('|');
                    if (macUpdateSt[0] == macAddress)
                    {
                        macAddress = macUpdateSt[1];
                    }
                    oldMAC = macAddress;
                }
                else
                {
                    oldMAC = macAddress;
                }
            }
            catch { }
            return oldMAC;
        }

        /// <summary>
        /// Applies one live DA value to every widget bound to the same data attribute. A match
        /// needs the control block, dataset, application ID, DA/DO index and source address to be
        /// equal. The main value is formatted by data type and widget model; each display slot
        /// resolves its address through getMAC first. A failure in one widget is logged and the
        /// loop moves on to the next widget.
        /// </summary>
        public void DataSetItemValueChange(DA _da)
        {
            try
            {
                // Skips the whole update while DisplayCurrentVals is writing defaults. The value
                // is dropped, not queued.
                if (!m_CanUpdate)
                {
                    return;
                }
                WidgetContainer oWidget = null;
                DA da;
                string sourceMAC;

                foreach (Control ctrl in tblLayPnlWidgetBase.Controls)
                {
                    oWidget = ctrl as WidgetContainer;
                    if (oWidget != null)
                    {
                        try
                        {
                            // The main item's stored address is the default for the comparison
                            // below.
                            sourceMAC = oWidget.WidgetDataItem.SourceMAC;

                            // A dataset name that contains "AB-CD-EF" keeps the stored address.
                            // Otherwise the fifth '|'-separated field of the name, when it exists,
                            // overrides the address and is also written back into the item, so
                            // later calls read it directly.
                            if (!string.IsNullOrEmpty(oWidget.DataSetName) && !oWidget.DataSetName.Contains("AB-CD-EF"))
                            {
                                if (oWidget.DataSetName.Split('|').Length > 4)
                                {
                                    sourceMAC = oWidget.WidgetDataItem.SourceMAC = oWidget.DataSetName.Split('|')[4];
                                }
                            }

                            // Only a DA-bound main item can match here. LEAF-bound widgets are
                            // handled by the other overload.
                            da = oWidget.WidgetDataItem.DataItem as DA;
                            if (da != null && _da.ControlBlockRef == da.ControlBlockRef && _da.DatasetRef == da.DatasetRef && _da.ApplicationID == da.ApplicationID
                                && _da.DADOIndex == da.DADOIndex && _da.Dataset.SourceMACAddress == sourceMAC)
                            {
                                #region-Goose hrtbeat
                                // A zero allowed-time value is replaced by 2400 on the incoming
                                // dataset itself, so the change persists for every later reader of
                                // that dataset.
                                if (_da.Dataset.TimeAllowedtoLeave == 0)
                                {
                                    _da.Dataset.TimeAllowedtoLeave = 2400;
                                }
                                // Restarts the widget's timer from the dataset's allowed time
                                // whenever a matching value arrives.
                                oWidget.WidgetTimer = _da.Dataset.TimeAllowedtoLeave;

                                #endregion

                                // Integer values on a UserText widget are shifted down by one:
                                // live "1" to "4" become "0" to "3", so live "3" shows as "2".
                                // Other values leave the widget unchanged.
                                if (oWidget.WidgetDataItem.DataType == "Integer" && oWidget.WidgetModel == WidgetContainer.eWidgetType.UserText)
                                {
                                    switch (_da.LiveValue)
                                    {
                                        case "1":
                                            oWidget.WidgetValue = "0";
                                            break;
                                        case "2":
                                            oWidget.WidgetValue = "1";
                                            break;
                                        case "3":
                                            oWidget.WidgetValue = "2";
                                            break;
                                        case "4":
                                            oWidget.WidgetValue = "3";
                                            break;
                                    }
                                }
                                else if (oWidget.WidgetModel == WidgetContainer.eWidgetType.SelectorSwitch)
                                {
                                    // Selector switches accept the plain number, the two-bit form
                                    // and both formatted spellings. For example "10", "2(10)" and
                                    // "2 (10)" all select position "2".
                                    switch (_da.LiveValue)
                                    {
                                        case "0":
                                        case "00":
                                        case "0(00)":
                                        case "0 (00)":
                                            oWidget.WidgetValue = "0";
                                            break;
                                        case "1":
                                        case "1(01)":
                                        case "01":
                                        case "1 (01)":
                                            oWidget.WidgetValue = "1";
                                            break;
                                        case "2":
                                        case "10":
                                        case "2(10)":
                                        case "2 (10)":
                                            oWidget.WidgetValue = "2";
                                            break;
                                        case "3":
                                        case "11":
                                        case "3(11)":
                                        case "3 (11)":
                                            oWidget.WidgetValue = "3";
                                            break;
                                    }
                                }
                                else if (oWidget.WidgetDataItem.DataType == "CodedEnum" && oWidget.WidgetModel == WidgetContainer.eWidgetType.DigitalDisplay)
                                {
                                    // Coded enums on a digital display are shown in their two-bit
                                    // form, so "2" becomes "10". An already bit-form value is
                                    // passed through unchanged.
                                    switch (_da.LiveValue)
                                    {
                                        case "0":
                                        case "00":
                                            oWidget.WidgetValue = "00";
                                            break;
                                        case "1":
                                        case "01":
                                            oWidget.WidgetValue = "01";
                                            break;
                                        case "2":
                                        case "10":
                                            oWidget.WidgetValue = "10";
                                            break;
                                        case "3":
                                        case "11":
                                            oWidget.WidgetValue = "11";
                                            break;
                                    }
                                }
                                else if (oWidget.WidgetDataItem.DataType == "Boolean" && oWidget.WidgetModel == WidgetContainer.eWidgetType.DigitalDisplay)
                                {
                                    // Booleans on a digital display are reduced to "0" or "1",
                                    // accepting either the digits or "False"/"True" with exactly
                                    // that capitalisation.
                                    switch (_da.LiveValue)
                                    {
                                        case "0":
                                        case "False":
                                            oWidget.WidgetValue = "0";
                                            break;
                                        case "1":
                                        case "True":
                                            oWidget.WidgetValue = "1";
                                            break;
                                    }
                                }
                                else if (oWidget.WidgetModel == WidgetContainer.eWidgetType.LEDBar)
                                {
                                    oWidget.WidgetValue = Math.Round(Convert.ToDouble(_da.LiveValue), 2).ToString();
                                }
                                
                                else
                                {
                                    // Every other combination shows the live text unchanged.
                                    oWidget.WidgetValue = _da.LiveValue;
                                }
                            }

                            // Display slots are checked whether or not the main item matched, so
                            // one live value can update several slots of the same widget.
                            if (oWidget.DisplayVal1.DataItem != null && oWidget.DisplayVal1.DataItem.DataItem != null)
                            {
                                da = oWidget.DisplayVal1.DataItem.DataItem as DA;
                                if (da != null)
                                {
                                    // The address lookup key is the control block, the dataset
                                    // name and the application ID joined with no separator.
                                    sourceMAC = getMAC(oWidget.DisplayVal1.DataItem.SourceMAC, da.ControlBlockRef + da.Dataset.DataSetName + da.ApplicationID);
                                    if (_da.ControlBlockRef == da.ControlBlockRef && _da.DatasetRef == da.DatasetRef && _da.ApplicationID == da.ApplicationID
                                     && _da.DADOIndex == da.DADOIndex && _da.Dataset.SourceMACAddress == sourceMAC)
                                    {
                                        // Stores the resolved address on the slot's item, so that
                                        // item keeps the mapped address after this match.
                                        oWidget.DisplayVal1.DataItem.SourceMAC = sourceMAC;
                                        oWidget.TxtDisplayValue1 = _da.LiveValue;
                                        // A two-character bitstring is shown like a coded enum;
                                        // for example "01" becomes "1 (01)". Longer bitstrings
                                        // keep the raw text written just above.
                                        if (oWidget.DisplayVal1.DataItem.DataType == "CodedEnum" || (oWidget.DisplayVal1.DataItem.DataType == DA.DataTypes.Bitstring.ToString() && _da.LiveValue.Length == 2))
                                        {
                                            switch (_da.LiveValue)
                                            {
                                                case "0":
                                                case "00":
                                                    oWidget.TxtDisplayValue1 = "0 (00)";
                                                    break;
                                                case "1":
                                                case "01":
                                                    oWidget.TxtDisplayValue1 = "1 (01)";
                                                    break;
                                                case "2":
                                                case "10":
                                                    oWidget.TxtDisplayValue1 = "2 (10)";
                                                    break;
                                                case "3":
                                                case "11":
                                                    oWidget.TxtDisplayValue1 = "3 (11)";
                                                    break;
                                            }
                                        }
                                        else if (oWidget.DisplayVal1.DataItem.DataType == "Float")
                                        {
                                            // Float slot values are rounded to three decimals, so
                                            // "2.71828" becomes "2.718".
                                            oWidget.TxtDisplayValue1 = Math.Round(Convert.ToDouble(_da.LiveValue), 3).ToString();
                                        }
                                        else if (oWidget.DisplayVal1.DataItem.DataType == "Boolean")
                                        {
                                            // Boolean slot values "0" and "1" become "False" and
                                            // "True". Other text stays raw.
                                            switch (_da.LiveValue)
                                            {
                                                case "0":
                                                    oWidget.TxtDisplayValue1 = "False";
                                                    break;
                                                case "1":
                                                    oWidget.TxtDisplayValue1 = "True";
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The second slot uses the same matching and formatting as the first.
                            // sourceMAC is only recomputed when the slot holds a DA, and the da !=
                            // null test below then stops any match for non-DA items.
                            if (oWidget.DisplayVal2.DataItem != null && oWidget.DisplayVal2.DataItem.DataItem != null)
                            {
                                da = oWidget.DisplayVal2.DataItem.DataItem as DA;
                                if (da != null)
                                    sourceMAC = getMAC(oWidget.DisplayVal2.DataItem.SourceMAC, da.ControlBlockRef + da.Dataset.DataSetName + da.ApplicationID);
                                if (da != null && _da.ControlBlockRef == da.ControlBlockRef && _da.DatasetRef == da.DatasetRef && _da.ApplicationID == da.ApplicationID
                                    && _da.DADOIndex == da.DADOIndex && _da.Dataset.SourceMACAddress == sourceMAC)
                                {
                                    oWidget.DisplayVal2.DataItem.SourceMAC = sourceMAC;
                                    oWidget.TxtDisplayValue2 = _da.LiveValue;
                                    if (oWidget.DisplayVal2.DataItem.DataType == "CodedEnum" || (oWidget.DisplayVal2.DataItem.DataType == DA.DataTypes.Bitstring.ToString() && _da.LiveValue.Length == 2))
                                    {
                                        switch (_da.LiveValue)
                                        {
                                            case "0":
                                            case "00":
                                                oWidget.TxtDisplayValue2 = "0 (00)";
                                                break;
                                            case "1":
                                            case "01":
                                                oWidget.TxtDisplayValue2 = "1 (01)";
                                                break;
                                            case "2":
                                            case "10":
                                                oWidget.TxtDisplayValue2 = "2 (10)";
                                                break;
                                            case "3":
                                            case "11":
                                                oWidget.TxtDisplayValue2 = "3 (11)";
                                                break;
                                        }
                                    }
                                    else if (oWidget.DisplayVal2.DataItem.DataType == "Float")
                                    {
                                        oWidget.TxtDisplayValue2 = Math.Round(Convert.ToDouble(_da.LiveValue), 3).ToString();
                                    }
                                    else if (oWidget.DisplayVal2.DataItem.DataType == "Boolean")
                                    {
                                        switch (_da.LiveValue)
                                        {
                                            case "0":
                                                oWidget.TxtDisplayValue2 = "False";
                                                break;
                                            case "1":
                                                oWidget.TxtDisplayValue2 = "True";
                                                break;
                                        }
                                    }
                                }
                            }
                            // The third slot repeats the second slot's matching and formatting.
                            if (oWidget.DisplayVal3.DataItem != null && oWidget.DisplayVal3.DataItem.DataItem != null)
                            {
                                da = oWidget.DisplayVal3.DataItem.DataItem as DA;
                                if (da != null)
                                    sourceMAC = getMAC(oWidget.DisplayVal3.DataItem.SourceMAC, da.ControlBlockRef + da.Dataset.DataSetName + da.ApplicationID);
                                if (da != null && _da.ControlBlockRef == da.ControlBlockRef && _da.DatasetRef == da.DatasetRef && _da.ApplicationID == da.ApplicationID
                                    && _da.DADOIndex == da.DADOIndex && _da.Dataset.SourceMACAddress == sourceMAC)
                                {
                                    oWidget.DisplayVal3.DataItem.SourceMAC = sourceMAC;
                                    oWidget.TxtDisplayValue3 = _da.LiveValue;
                                    if (oWidget.DisplayVal3.DataItem.DataType == "CodedEnum" || (oWidget.DisplayVal3.DataItem.DataType == DA.DataTypes.Bitstring.ToString() && _da.LiveValue.Length == 2))
                                    {
                                        switch (_da.LiveValue)
                                        {
                                            case "0":
                                            case "00":
                                                oWidget.TxtDisplayValue3 = "0 (00)";
                                                break;
                                            case "1":
                                            case "01":
                                                oWidget.TxtDisplayValue3 = "1 (01)";
                                                break;
                                            case "2":
                                            case "10":
                                                oWidget.TxtDisplayValue3 = "2 (10)";
                                                break;
                                            case "3":
                                            case "11":
                                                oWidget.TxtDisplayValue3 = "3 (11)";
                                                break;
                                        }
                                    }
                                    else if (oWidget.DisplayVal3.DataItem.DataType == "Float")
                                    {
                                        oWidget.TxtDisplayValue3 = Math.Round(Convert.ToDouble(_da.LiveValue), 3).ToString();
                                    }
                                    else if (oWidget.DisplayVal3.DataItem.DataType == "Boolean")
                                    {
                                        switch (_da.LiveValue)
                                        {
                                            case "0":
                                                oWidget.TxtDisplayValue3 = "False";
                                                break;
                                            case "1":
                                                oWidget.TxtDisplayValue3 = "True";
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception _e)
                        {
                            // A missing display slot or a bad numeric conversion stops only this
                            // widget's update.
                            LogUtils.Instance.WriteToLog(_e.Message + "\t" + _e.StackTrace);
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                LogUtils.Instance.WriteToLog(_e.Message + "\t" + _e.StackTrace);
            }
        }

        /// <summary>
        /// Applies a LEAF value to widgets bound to LEAF items, matching by full leaf path. A
        /// widget that is bound to a report entry takes its value from that entry instead.
        /// Formatting follows the DA overload, except that the main item uses the leaf's
        /// IEC61850_Type and there is no selector switch branch.
        /// </summary>
        public void DataSetItemValueChange(LEAF WidgetLeaf)
        {
            try
            {
                if (!m_CanUpdate)
                {
                    return;
                }
                WidgetContainer oWidget = null;
                foreach (Control ctrl in tblLayPnlWidgetBase.Controls)
                {
                    oWidget = ctrl as WidgetContainer;
                    if (oWidget != null)
                    {
                        try
                        {
                            // Widgets without a main data item are skipped entirely, including
                            // their display slots.
                            if (oWidget.WidgetDataItem.DataItem != null)
                            {
                                // By default the incoming leaf is the candidate for this widget.
                                // The report lookup below may replace it.
                                LEAF newLeaf = WidgetLeaf;
                                if (oWidget.WidgetDataItem.DataItem is LEAF)
                                {
                                    // When the widget's path differs from the incoming one, the
                                    // report list is searched for an entry whose leaf has the
                                    // widget's path. That entry's value is used whichever leaf
                                    // triggered the call.
                                    if (!(oWidget.WidgetDataItem.DataItem as LEAF)._fullLeafPath.Equals(WidgetLeaf._fullLeafPath))
                                    {
                                        foreach (RptLEAFStruct item in m_GlobalVars.ReportLEAFStructLst)
                                        {
                                            if ((oWidget.WidgetDataItem.DataItem as LEAF)._fullLeafPath.Equals(item.rptLEAF._fullLeafPath))
                                            {
                                                // Looks for the parent DA whose SCL leaf has the
                                                // widget's path. Its DefaultValue is copied onto the
                                                // report leaf, and that leaf becomes the candidate.
                                                for (int i = 0; i < item.rptLEAF._parentDAForRptItem.Count; i++)
                                                {
                                                    if ((oWidget.WidgetDataItem.DataItem as LEAF)._fullLeafPath.Equals(item.rptLEAF._parentDAForRptItem[i].SclLeaf._fullLeafPath))
                                                    {
                                                        newLeaf = item.rptLEAF;
                                                        newLeaf.DefaultValue = item.rptLEAF._parentDAForRptItem[i].DefaultValue;
                                                        // This break leaves only the inner loop. Later
                                                        // report entries with the same path are still
                                                        // visited.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Only a candidate whose path equals the widget's path updates
                                    // the main value. An unmatched incoming leaf leaves the widget
                                    // as it is.
                                    if ((oWidget.WidgetDataItem.DataItem as LEAF)._fullLeafPath.Equals(newLeaf._fullLeafPath))
                                    {
                                        #region MyRegion

                                        // Any type containing "INTEGER", in any case, on a
                                        // UserText widget is shifted down by one, as in the DA
                                        // overload: "4" shows as "3".
                                        if (newLeaf.IEC61850_Type.ToUpper().Contains("INTEGER") && oWidget.WidgetModel == WidgetContainer.eWidgetType.UserText)
                                        {
                                            switch (newLeaf.DefaultValue)
                                            {
                                                case "1":
                                                    oWidget.WidgetValue = "0";
                                                    break;
                                                case "2":
                                                    oWidget.WidgetValue = "1";
                                                    break;
                                                case "3":
                                                    oWidget.WidgetValue = "2";
                                                    break;
                                                case "4":
                                                    oWidget.WidgetValue = "3";
                                                    break;
                                            }
                                        }
                                        else if (newLeaf.IEC61850_Type.ToUpper() == "CODEDENUM" && oWidget.WidgetModel == WidgetContainer.eWidgetType.DigitalDisplay)
                                        {
                                            // Coded enum leaves on a digital display are shown as
                                            // two bits, so "1" and "01" both give "01".
                                            switch (newLeaf.DefaultValue)
                                            {
                                                case "0":
                                                case "00":
                                                    oWidget.WidgetValue = "00";
                                                    break;
                                                case "1":
                                                case "01":
                                                    oWidget.WidgetValue = "01";
                                                    break;
                                                case "2":
                                                case "10":
                                                    oWidget.WidgetValue = "10";
                                                    break;
                                                case "3":
                                                case "11":
                                                    oWidget.WidgetValue = "11";
                                                    break;
                                            }
                                        }
                                        else if (newLeaf.IEC61850_Type.ToUpper().Contains("BOOL") && oWidget.WidgetModel == WidgetContainer.eWidgetType.DigitalDisplay)
                                        {
                                            // The value is upper-cased first, so "true", "True"
                                            // and "1" all give "1".
                                            switch (newLeaf.DefaultValue.ToUpper())
                                            {
                                                case "0":
                                                case "FALSE":
                                                    oWidget.WidgetValue = "0";
                                                    break;
                                                case "1":
                                                case "TRUE":
                                                    oWidget.WidgetValue = "1";
                                                    break;
                                            }
                                        }
                                        else if (oWidget.WidgetModel == WidgetContainer.eWidgetType.LEDBar)
                                        {
                                            // LED bar values are rounded to two decimals.
                                            // Non-numeric text throws and is logged by the
                                            // per-widget catch.
                                            oWidget.WidgetValue = Math.Round(Convert.ToDouble(newLeaf.DefaultValue), 2).ToString();
                                        }
                                        else
                                        {
                                            // Other types show the leaf value unchanged.
                                            oWidget.WidgetValue = newLeaf.DefaultValue;
                                        }

                                        #endregion
                                    }
                                }

                                // A display slot updates only when its own item is a LEAF with the
                                // candidate's exact path.
                                if (oWidget.DisplayVal1.DataItem != null && oWidget.DisplayVal1.DataItem.DataItem != null && oWidget.DisplayVal1.DataItem.DataItem is LEAF
                                    && (oWidget.DisplayVal1.DataItem.DataItem as LEAF)._fullLeafPath.Equals(newLeaf._fullLeafPath))
                                {
                                    oWidget.TxtDisplayValue1 = newLeaf.DefaultValue;
                                    // This type test is case-sensitive against "CODEDENUM". Only
                                    // the decimal digits "0" to "3" are translated, and any other
                                    // value, including "10", shows as "0 (00)".
                                    if (newLeaf.IEC61850_Type == "CODEDENUM")
                                    {
                                        switch (newLeaf.DefaultValue)
                                        {
                                            case "0":
                                                oWidget.TxtDisplayValue1 = "0 (00)";
                                                break;
                                            case "1":
                                                oWidget.TxtDisplayValue1 = "1 (01)";
                                                break;
                                            case "2":
                                                oWidget.TxtDisplayValue1 = "2 (10)";
                                                break;
                                            case "3":
                                                oWidget.TxtDisplayValue1 = "3 (11)";
                                                break;
                                            default:
                                                oWidget.TxtDisplayValue1 = "0 (00)";
                                                break;
                                        }
                                    }
                                    else if (oWidget.DisplayVal1.DataItem.DataType == "FLOAT")
                                    {
                                        // Rounding depends on the slot item's DataType being
                                        // exactly "FLOAT", not on the leaf type. For example
                                        // "1.23456" shows as "1.235".
                                        oWidget.TxtDisplayValue1 = Math.Round(Convert.ToDouble((newLeaf.DefaultValue)), 3).ToString();
                                    }
                                }

                                // The second slot uses the same path match and formatting as the
                                // first.
                                if (oWidget.DisplayVal2.DataItem != null && oWidget.DisplayVal2.DataItem.DataItem != null && oWidget.DisplayVal2.DataItem.DataItem is LEAF
                                            && (oWidget.DisplayVal2.DataItem.DataItem as LEAF)._fullLeafPath.Equals(newLeaf._fullLeafPath))
                                {
                                    oWidget.TxtDisplayValue2 = newLeaf.DefaultValue;
                                    if (newLeaf.IEC61850_Type == "CODEDENUM")
                                    {
                                        switch (newLeaf.DefaultValue)
                                        {
                                            case "0":
                                                oWidget.TxtDisplayValue2 = "0 (00)";
                                                break;
                                            case "1":
                                                oWidget.TxtDisplayValue2 = "1 (01)";
                                                break;
                                            case "2":
                                                oWidget.TxtDisplayValue2 = "2 (10)";
                                                break;
                                            case "3":
                                                oWidget.TxtDisplayValue2 = "3 (11)";
                                                break;
                                            default:
                                                oWidget.TxtDisplayValue2 = "0 (00)";
                                                break;
                                        }
                                    }
                                    else if (oWidget.DisplayVal2.DataItem.DataType == "FLOAT")
                                    {
                                        oWidget.TxtDisplayValue2 = Math.Round(Convert.ToDouble((newLeaf.DefaultValue)), 3).ToString();
                                    }
                                }

                                // The third slot uses the same path match and formatting as the
                                // first.
                                if (oWidget.DisplayVal3.DataItem != null && oWidget.DisplayVal3.DataItem.DataItem != null && oWidget.DisplayVal3.DataItem.DataItem is LEAF
                                            && (oWidget.DisplayVal3.DataItem.DataItem as LEAF)._fullLeafPath.Equals(newLeaf._fullLeafPath))
                                {
                                    oWidget.TxtDisplayValue3 = newLeaf.DefaultValue;
                                    if (newLeaf.IEC61850_Type == "CODEDENUM")
                                    {
                                        switch (newLeaf.DefaultValue)
                                        {
                                            case "0":
                                                oWidget.TxtDisplayValue3 = "0 (00)";
                                                break;
                                            case "1":
                                                oWidget.TxtDisplayValue3 = "1 (01)";
                                                break;
                                            case "2":
                                                oWidget.TxtDisplayValue3 = "2 (10)";
                                                break;
                                            case "3":
                                                oWidget.TxtDisplayValue3 = "3 (11)";
                                                break;
                                            default:
                                                oWidget.TxtDisplayValue3 = "0 (00)";
                                                break;
                                        }
                                    }
                                    else if (oWidget.DisplayVal3.DataItem.DataType == "FLOAT")
                                    {
                                        oWidget.TxtDisplayValue3 = Math.Round(Convert.ToDouble(newLeaf.DefaultValue), 3).ToString();

                                    }
                                }
                            }
                        }
                        catch (Exception _e)
                        {
                            // One failing widget is logged and the loop continues with the next.
                            LogUtils.Instance.WriteToLog(_e.Message + "\t" + _e.StackTrace);
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                LogUtils.Instance.WriteToLog(_e.Message + "\t" + _e.StackTrace);
            }
        }

        /// <summary>
        /// Maps a two-bit state to a word. 0 or "00" is intermediate, 1 or "01" is off, 2 or "10"
        /// is on, and 3 or "11" is bad. Each number is also accepted in the "n (bb)" form that the
        /// display methods produce.
        /// </summary>
        private string fillStateValue(string strDefaultValue)
        {
            string strStateValue = "";
            switch (strDefaultValue)
            {
                case "0":
                case "00":
                case "0 (00)":
                    strStateValue = "INTERMEDIATE STATE";
                    break;
                case "1":
                case "01":
                case "1 (01)":
                    strStateValue = "OFF";
                    break;
                case "2":
                case "10":
                case "2 (10)":
                    strStateValue = "ON";
                    break;
                case "3":
                case "11":
                case "3 (11)":
                    strStateValue = "BAD STATE";
                    break;
                // Any unrecognised text, including an empty string, is reported as a bad state.
                default: strStateValue = "BAD STATE";
                    break;
            }
            return strStateValue;
        }
        /// <summary>
        /// Builds the widget for one 1-based grid cell from the matching WidgetPosition node. It
        /// creates a container, applies each attribute of the node in document order, adds the
        /// container to the grid and may show its default value. An exception anywhere is logged
        /// and leaves that cell without a control.
        /// </summary>
        private void FillCell(int RowNo, int ColumnNo, XmlDocument LoadedXmlDoc, int WidgetCount)
        {
            try
            {
                String strName = "GooseWidgetFile";
                // Selects WidgetPosition nodes whose Row and Col attributes equal this cell's
                // numbers as text. A value written as "01" would not match the 1 sent here.
                String strXpath = @"/*[local-name()='SCL']/*[local-name()='IED'][1]
                                                        /*[local-name()='Private'][@type='WidGetConf'] /*[local-name() = '" + strName + "'][@FileName='" + strActiveWidgetFileName + @"'] /*[local-name()= 'WidgetPosition'][@Row = '" + Convert.ToString(RowNo) + "'][@Col = '" + Convert.ToString(ColumnNo) + "'] ";

                #region -checking whether the node to be present for any particular position or not

                XmlNodeList ConfigNode = LoadedXmlDoc.SelectNodes(strXpath);
                // A cell without a configuration node is left empty, and its array slot stays as
                // it was.
                if (ConfigNode.Count == 0)
                    return;
                #endregion -checking whether  the node to be present for any particular position or not

                {
                    // The model starts as None, so optional property attributes that appear before
                    // WidgetType in the node match no case in their switch.
                    m_WidgetCntnr[WidgetCount] = new WidgetContainer();
                    m_WidgetCntnr[WidgetCount].WidgetModel = WidgetContainer.eWidgetType.None;
                    string Position;
                    DA selDataIt;
                    string displayText;
                    LEAF selLeafIt;
                    // Attributes are applied in document order, and later ones can override
                    // earlier ones. HeaderText, for example, is written by DatasetSignel, by
                    // DataItemNameForWidget and by Label, and the last one present wins.
                    foreach (XmlAttribute attr in ConfigNode[0].Attributes)
                    {
                        if (attr.Name == "WidgetType")
                        {
                            // An empty widget type or type "21" ends the cell here, so the
                            // container is never added to the grid.
                            if (attr.Value == null || attr.Value == "" || attr.Value == "21")
                            {
                                return;
                            }
                            else
                            {
                                // The numeric type is cast straight to the enum. Non-numeric text
                                // throws and abandons the cell.
                                m_WidgetCntnr[WidgetCount].WidgetModel = (WidgetContainer.eWidgetType)int.Parse(attr.Value);
                            }
                        }
                        else if (attr.Name == "Arrange")
                        {
                            // The arrangement value is parsed the same way, and a non-numeric
                            // value throws.
                            m_WidgetCntnr[WidgetCount].WidgetSide = (WidgetContainer.eWidgetArrange)int.Parse(attr.Value);
                        }
                        else if (attr.Name == "DatasetSignel")
                        {
                            // Values that split into three or fewer '-' parts get the suffix
                            // "|AB-CD-EF-00-00-00". A value that already ends in a six-group
                            // address such as "..|01-02-03-04-05-06" has at least six parts and is
                            // left as it is.
                            Position = attr.Value;
                            if (Position.Split('-').Length <= 3)
                            {
                                Position = attr.Value + "|AB-CD-EF-00-00-00";
                            }
                            m_WidgetCntnr[WidgetCount].HeaderText = Position;
                            // DataSetName holds the completed value. Its fifth '|' field is read
                            // as the source address by DataSetItemValueChange, and
                            // refillSourceMACAddress rewrites it.
                            m_WidgetCntnr[WidgetCount].DataSetName = Position;
                        }
                        else if (attr.Name == "ShowWidget")
                        {
                            // bool.Parse accepts "True" or "False" in any case and throws on
                            // anything else, which abandons the cell.
                            m_WidgetCntnr[WidgetCount].ShowWidget = bool.Parse(attr.Value);
                        }
                        else if (attr.Name == "ShowTextualDisplay")
                        {
                            m_WidgetCntnr[WidgetCount].ShowTextualVals = bool.Parse(attr.Value);
                        }
                        else if (attr.Name == "DataItemNameForWidget")
                        {
                            // The same suffix rule as DatasetSignel is applied before the DA
                            // lookup.
                            Position = attr.Value;
                            if (Position.Split('-').Length <= 3)
                            {
                                Position = attr.Value + "|AB-CD-EF-00-00-00";
                            }
                            // DA binding is tried first. The LEAF lookup below runs only when no
                            // DA matches and client IED data is loaded.
                            selDataIt = m_GlobalVars.GetAssignedDataItem(Position, m_GlobalVars);
                            m_WidgetCntnr[WidgetCount].WidgetDataItem = new SelectedItem();

                            if (selDataIt != null)
                            {
                                #region SCL based dataitem
                                // Marks the DA as configured and registers it in the UI display
                                // configuration before it is stored on the widget.
                                selDataIt.HasWidgetConfigured = true;
                                setUIDisplayValue(true, selDataIt);
                                m_WidgetCntnr[WidgetCount].WidgetDataItem.DataItem = selDataIt;
                                #region-Goose hrtbeat

                                // A zero allowed time is set to 2400 on the shared dataset, so
                                // later live updates see the same value.
                                if (selDataIt.Dataset.TimeAllowedtoLeave == 0)
                                {
                                    selDataIt.Dataset.TimeAllowedtoLeave = 2400;
                                }

                                // Only LED widgets use the timer value; fillTimerValue ignores
                                // other models.
                                fillTimerValue(selDataIt.Dataset.TimeAllowedtoLeave, WidgetCount);

                                #endregion

                                #region-Display Text
                                // The header text starts as the selected item's DisplayText. When
                                // that is empty, the header set by an earlier DatasetSignel
                                // attribute is cleared at the assignment below.
                                displayText = m_WidgetCntnr[WidgetCount].WidgetDataItem.DisplayText;

                                if (!string.IsNullOrEmpty(displayText))
                                {
                                    foreach(var item in m_GlobalVars.displayTextList)
                                    {
                                        // A display text entry applies when its control block,
                                        // dataset, application ID and dataset index all match.
                                        // Without a break, the last matching entry in the list
                                        // wins.
                                        if (item.ctrlBlkRef == selDataIt.ControlBlockRef && item.DatsetRef == selDataIt.DatasetRef && item.ApplicationID == selDataIt.ApplicationID)
                                        {
                                            if (item.dtSetIndex == selDataIt.IndexInDataset.ToString())
                                            {
                                                displayText = item.defaultLabel;
                                            }
                                        }
                                    }
                                }

                                m_WidgetCntnr[WidgetCount].HeaderText = displayText;
                                #endregion

                                // Index 0 marks the main widget item. Display slots are registered
                                // as 1 to 3 by CreateWidgetTextualVals. Row and column are stored
                                // zero-based.
                                m_GlobalVars.m_WidgetDataItems.Add(new WidgetDataItem(selDataIt, (RowNo - 1), (ColumnNo - 1), 0));
                                #endregion

                            }
                            else if (m_GlobalVars._61850ClientIEDColl.Count != 0)
                            {
                                // The leaf lookup uses the raw attribute value, without the
                                // address suffix that the DA lookup received.
                                selLeafIt = m_GlobalVars.GetAssignedLeafItem(attr.Value, m_GlobalVars);
                                m_WidgetCntnr[WidgetCount].WidgetDataItem = new SelectedItem();

                                if (selLeafIt != null)
                                {
                                    // The widget keeps a clone of the leaf, while the flag is set
                                    // on the original. The DrawWidgets reset later clears the flag
                                    // on the widget's clone.
                                    m_WidgetCntnr[WidgetCount].WidgetDataItem.DataItem = selLeafIt.Clone();
                                    selLeafIt._bConfiguredWidget = true;
                                    
                                }
                                else
                                {
                                    // If widget configuration is saved without loading SCD file
                                    string[] strSplit = attr.Value.Split('|');
                                    // With no leaf found, the fields are split out of the stored
                                    // name. Parts 0, 1 and 2 fill the item, and the third part
                                    // also fills another field with its '$' characters turned into
                                    // '.'. Names with three or fewer parts leave the item empty.
                                    if (strSplit.Length > 3)
                                        m_WidgetCntnr[WidgetCount].WidgetDataItem.SetValues(strSplit[0], strSplit[1], "", "", "", strSplit[2], "", strSplit[2].Replace('$', '.'), "", "", "");
                                }
                            }
                            else if (m_GlobalVars._61850ClientIEDColl.Count == 0)
                            {
                                // With no client IED data and no DA, the header and dataset name
                                // set earlier by DatasetSignel are cleared.
                                m_WidgetCntnr[WidgetCount].HeaderText = "";
                                m_WidgetCntnr[WidgetCount].DataSetName = "";
                            }
                        }
                        else if (attr.Name == "HeaderBackColor")
                        {
                            // Colour text is converted by GStaticVars.GetColor, which here takes
                            // no current value.
                            m_WidgetCntnr[WidgetCount].HeaderBackColor = GStaticVars.GetColor(attr.Value);
                        }
                        else if (attr.Name == "WidgetFirstColor")
                        {
                            m_WidgetCntnr[WidgetCount].WidgetPanelGradientColor1 = GStaticVars.GetColor(attr.Value);

                        }
                        else if (attr.Name == "WidgetSecondColor")
                        {
                            m_WidgetCntnr[WidgetCount].WidgetPanelGradientColor2 = Color.Purple;
                            m_WidgetCntnr[WidgetCount].WidgetPanelGradientColor2 = GStaticVars.GetColor(attr.Value);

                        }
                        else if (attr.Name == "ValueBackColor")
                        {
                            m_WidgetCntnr[WidgetCount].TextValueBackColor = GStaticVars.GetColor(attr.Value);

                        }
                        else if (attr.Name == "Label")
                        {
                            // An empty Label leaves the header as the earlier attributes set it.
                            if (attr.Value != null && attr.Value != "")
                            {
                                m_WidgetCntnr[WidgetCount].HeaderText = attr.Value;
                            }
                        }
                        else if (attr.Name == "DataItemNameForDispVal1")
                        {

                            #region -for DisplayVal1

                            // Builds the slot from the same node using prefix index 1. Its font,
                            // enable flag and data item come from the DisplayVal1 attributes.
                            m_WidgetCntnr[WidgetCount].DisplayVal1 = CreateWidgetTextualVals(ConfigNode[0], 1, RowNo - 1, ColumnNo - 1);
                            // The tooltip shows the bound item's display text and is empty when
                            // nothing could be bound.
                            m_WidgetCntnr[WidgetCount].DisplayVal1ToolTip = m_WidgetCntnr[WidgetCount].DisplayVal1.DataItem != null ? m_WidgetCntnr[WidgetCount].DisplayVal1.DataItem.DisplayText : "";

                            #endregion
                        }
                        else if (attr.Name == "DataItemNameForDispVal2")
                        {
                            #region -for displayVal2
                            m_WidgetCntnr[WidgetCount].DisplayVal2 = CreateWidgetTextualVals(ConfigNode[0], 2, RowNo - 1, ColumnNo - 1);
                            m_WidgetCntnr[WidgetCount].DisplayVal2ToolTip = m_WidgetCntnr[WidgetCount].DisplayVal2.DataItem != null ? m_WidgetCntnr[WidgetCount].DisplayVal2.DataItem.DisplayText : "";
                            #endregion
                        }
                        else if (attr.Name == "DataItemNameForDispVal3")
                        {

                            #region -for DisplayVal3
                            m_WidgetCntnr[WidgetCount].DisplayVal3 = CreateWidgetTextualVals(ConfigNode[0], 3, RowNo - 1, ColumnNo - 1);
                            m_WidgetCntnr[WidgetCount].DisplayVal3ToolTip = m_WidgetCntnr[WidgetCount].DisplayVal3.DataItem != null ? m_WidgetCntnr[WidgetCount].DisplayVal3.DataItem.DisplayText : "";
                            #endregion
                        }
                        else if (attr.Name == "OptionalProperty1")
                        {
                            // Each OptionalPropertyN handler switches on WidgetModel. WidgetType
                            // must therefore come earlier in the node, or the handler finds None
                            // and sets nothing.
                            SetWidgetOptionalProperty1(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty2")
                        {
                            SetWidgetOptionalProperty2(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty3")
                        {
                            SetWidgetOptionalProperty3(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty4")
                        {
                            SetWidgetOptionalProperty4(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty5")
                        {
                            SetWidgetOptionalProperty5(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty6")
                        {

                            SetWidgetOptionalProperty6(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty7")
                        {

                            SetWidgetOptionalProperty7(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty8")
                        {
                            SetWidgetOptionalProperty8(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty9")
                        {
                            SetWidgetOptionalProperty9(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty11")
                        {
                            SetWidgetOptionalProperty11(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty12")
                        {
                            SetWidgetOptionalProperty12(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty13")
                        {
                            SetWidgetOptionalProperty13(WidgetCount, ConfigNode[0]);
                        }
                        else if (attr.Name == "OptionalProperty14")
                        {
                            SetWidgetOptionalProperty14(WidgetCount, ConfigNode[0]);
                        }
                    }//end For

                    // Placed by zero-based column then row, which is the reverse of FillCell's
                    // parameter order.
                    tblLayPnlWidgetBase.Controls.Add(m_WidgetCntnr[WidgetCount], ColumnNo - 1, RowNo - 1);
                    m_WidgetCntnr[WidgetCount].Show();
                    m_WidgetCntnr[WidgetCount].Dock = DockStyle.Fill;
                    m_WidgetCntnr[WidgetCount].Location = new System.Drawing.Point(0, 0);

                    m_WidgetCntnr[WidgetCount].WidgetSide = m_WidgetCntnr[WidgetCount].WidgetSide;

                    // In Goose mode the default value is shown only while discovery is in
                    // progress. In runtime mode it is always shown.
                    if (m_WidgetCntnr[WidgetCount].WidgetDataItem != null)
                    {
                        if (m_bIsGoose)
                        {
                            if (frmParent.m_IsDiscovering)
                            {
                                m_WidgetCntnr[WidgetCount].WidgetValue = m_WidgetCntnr[WidgetCount].WidgetDataItem.DefaultValue;
                            }
                        }
                        else
                        {
                            m_WidgetCntnr[WidgetCount].WidgetValue = m_WidgetCntnr[WidgetCount].WidgetDataItem.DefaultValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here go to the application log rather than LogUtils. A cell that fails
                // before the Controls.Add above is left without a control.
                m_GlobalVars._ApplicationLog.AddNewLog("Fill Cell-Annunciator", ex);

            }


        }
        /// <summary>
        /// Set Timer value
        /// </summary>
        /// <param name="timerValue"></param>
        /// <param name="WidgetCount"></param>
        private void fillTimerValue(int timerValue, int WidgetCount)
        {
            // Zero becomes 2400, the same default the callers apply. Only an LED widget receives
            // the value; the other models ignore it.
            if (timerValue == 0)
            {
                timerValue = 2400;
            }
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.Led:
                    m_WidgetCntnr[WidgetCount].LED.TimerValue = timerValue;
                    break;
            }


        }

        /// <summary>
        /// Records a DA in the UI display configuration. An existing entry matching the five keys
        /// gets its HasWidgetConfigured flag set. Otherwise the DA is appended with
        /// HasTrendConfigured set, and only when _ShowWidget is true. Both callers in this form
        /// pass true.
        /// </summary>
        private void setUIDisplayValue(bool _ShowWidget, DA _DA)
        {
            bool searchFlag = false;
            foreach (DA isSetinUIDisp in m_GlobalVars.UIDisplayConfiguration)
            {
                // The same five keys identify a data attribute here as in the live update
                // matching: control block, dataset, application ID, DA/DO index and source
                // address.
                if (_DA.ControlBlockRef == isSetinUIDisp.ControlBlockRef && _DA.DatasetRef == isSetinUIDisp.DatasetRef && _DA.ApplicationID == isSetinUIDisp.ApplicationID
                    && _DA.DADOIndex == isSetinUIDisp.DADOIndex && _DA.Dataset.SourceMACAddress == isSetinUIDisp.Dataset.SourceMACAddress)
                {
                    searchFlag = true;
                    isSetinUIDisp.HasWidgetConfigured = _ShowWidget;
                    break;
                }
            }
            if (!searchFlag)
            {
                if (_ShowWidget)
                {
                    // The appended object is the DA that was passed in, so the flag set here is
                    // visible through every other reference to it.
                    DA dataTmpSrvr = _DA;
                    dataTmpSrvr.HasTrendConfigured = _ShowWidget;
                    m_GlobalVars.UIDisplayConfiguration.Add(dataTmpSrvr);
                }
            }
        }

        #region-All Widget Optional Property
        /// <summary>
        /// Widget Optional Property14
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty14(int WidgetCount, XmlNode xlmNode)
        {
            // Sets the fourth text shown by a UserText widget. An empty value becomes
            // "INTERMEDIATE", and other models ignore the property.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty14"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode4DisplayText = optiPrpty.Value.Length == 0 ? "INTERMEDIATE" : optiPrpty.Value;
                    break;
            }
        }
        /// <summary>
        /// Widget Optional Property13
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty13(int WidgetCount, XmlNode xlmNode)
        {
            // Sets the third UserText mode text, with "INTERMEDIATE" for an empty value.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty13"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode3DisplayText = optiPrpty.Value.Length == 0 ? "INTERMEDIATE" : optiPrpty.Value;
                    break;
            }
        }
        /// <summary>
        /// Widget OpitonalProperty12
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty12(int WidgetCount, XmlNode xlmNode)
        {
            // Sets the second UserText mode text, with "INTERMEDIATE" for an empty value.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty12"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode2DisplayText = optiPrpty.Value.Length == 0 ? "INTERMEDIATE" : optiPrpty.Value;
                    break;
            }
        }
        /// <summary>
        /// Widget OpitonalProperty11
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty11(int WidgetCount, XmlNode xlmNode)
        {
            // Sets the first UserText mode text, with "INTERMEDIATE" for an empty value.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty11"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode1DisplayText = optiPrpty.Value.Length == 0 ? "INTERMEDIATE" : optiPrpty.Value;
                    break;
            }
        }
        /// <summary>
        /// Widget OpitonalProperty10
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty10(int WidgetCount, XmlNode xlmNode)
        {
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty10"];
        }
        /// <summary>
        /// Widget OpitonalProperty9
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty9(int WidgetCount, XmlNode xlmNode)
        {
            // Property 9 is the fourth-mode foreground colour for breakers and user text, and the
            // gauge type for angular gauges. The current colour is passed to GetColor as its
            // second argument.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty9"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.CircuitBreaker1:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode4Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode4Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker2:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode4Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode4Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode4Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].UserText.Mode4Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.CircularGauge:

                    break;
                case WidgetContainer.eWidgetType.AngularGauge:
                    // An empty value selects gauge type 0, and non-numeric text throws and
                    // abandons the cell.
                    m_WidgetCntnr[WidgetCount].AngularGauge.TypeofGaguge = (AngularGauge.GagugeType)int.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "0");
                    break;
                case WidgetContainer.eWidgetType.LinearGuage:

                    break;
            }
        }
        /// <summary>
        /// Widget OpitonalProperty8
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty8(int WidgetCount, XmlNode xlmNode)
        {
            // Property 8 is the fourth-mode background colour for breakers and user text, and the
            // outer subdivision count for circular and angular gauges.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty8"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.CircuitBreaker1:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode4Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode4Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker2:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode4Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode4Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode4Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].UserText.Mode4Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.CircularGauge:
                    // An empty value gives 5 subdivisions.
                    m_WidgetCntnr[WidgetCount].CircularGauge.OuterNoOfSubDivisions = int.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "5");
                    break;
                case WidgetContainer.eWidgetType.AngularGauge:
                    m_WidgetCntnr[WidgetCount].AngularGauge.OuterNoOfSubDivisions = int.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "5");
                    break;
                case WidgetContainer.eWidgetType.LinearGuage:

                    break;
            }
        }
        /// <summary>
        /// Widget OpitonalProperty7
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty7(int WidgetCount, XmlNode xlmNode)
        {
            // Property 7 is the third-mode foreground colour for breakers, user text and
            // disconnect switches, the division count for linear gauges, and the maximum for
            // circular and angular gauges.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty7"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.CircuitBreaker1:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode3Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode3Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker2:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode3Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode3Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode3Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].UserText.Mode3Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.DisconnectSwitch:
                    m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode3Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode3Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.LinearGuage:
                    // Empty gives 5 divisions, parsed as an integer.
                    m_WidgetCntnr[WidgetCount].LinearGauge.NoOfDivisions = int.Parse(optiPrpty.Value.Length == 0 ? "5" : optiPrpty.Value);
                    break;
                case WidgetContainer.eWidgetType.CircularGauge:
                    // Empty gives a maximum of 100.
                    m_WidgetCntnr[WidgetCount].CircularGauge.Max = int.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "100");
                    break;
                case WidgetContainer.eWidgetType.AngularGauge:
                    m_WidgetCntnr[WidgetCount].AngularGauge.Max = int.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "100");
                    break;
                case WidgetContainer.eWidgetType.Contact1:
                    break;
                case WidgetContainer.eWidgetType.Contact2:
                    break;
                case WidgetContainer.eWidgetType.DigitalDisplay:
                    break;
            }
        }
        /// <summary>
        /// Widget OpitonalProperty6
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty6(int WidgetCount, XmlNode xlmNode)
        {
            // Property 6 covers third-mode background colours, the linear gauge maximum, circular
            // and angular gauge minimums, knob subdivisions and the third selector position text.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty6"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.CircuitBreaker1:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode3Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode3Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker2:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode3Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode3Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode3Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].UserText.Mode3Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.DisconnectSwitch:
                    m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode3Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode3Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.LinearGuage:
                    // The linear gauge maximum is parsed as a float, so "99.5" is accepted here
                    // but would throw in the integer gauges below.
                    m_WidgetCntnr[WidgetCount].LinearGauge.Max = float.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "100");
                    break;
                case WidgetContainer.eWidgetType.CircularGauge:
                    m_WidgetCntnr[WidgetCount].CircularGauge.Min = int.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "0");
                    break;
                case WidgetContainer.eWidgetType.AngularGauge:
                    m_WidgetCntnr[WidgetCount].AngularGauge.Min = int.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "0");
                    break;
                case WidgetContainer.eWidgetType.Knob:
                    m_WidgetCntnr[WidgetCount].Knob.NoOfSubDivisions = int.Parse(optiPrpty.Value.Length == 0 ? "5" : optiPrpty.Value);
                    break;
                case WidgetContainer.eWidgetType.SelectorSwitch:
                    // Selector position text is taken as stored, including an empty string.
                    m_WidgetCntnr[WidgetCount].SelectorSwitch.Position3Text = optiPrpty.Value;
                    break;
                case WidgetContainer.eWidgetType.Contact1:
                    break;
                case WidgetContainer.eWidgetType.Contact2:
                    break;
                case WidgetContainer.eWidgetType.DigitalDisplay:
                    break;
                case WidgetContainer.eWidgetType.PushButton:
                    break;
                case WidgetContainer.eWidgetType.DisplayString:
                    break;
            }
        }
        /// <summary>
        /// Widget OpitonalProperty5
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty5(int WidgetCount, XmlNode xlmNode)
        {
            // Property 5 covers the LED bar and linear gauge ranges, gauge needle colours, the
            // knob maximum, whether a four-way LED shows its value, and the second selector
            // position text.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty5"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.LEDBar:
                    m_WidgetCntnr[WidgetCount].LEDBar.Max = float.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "100");
                    break;
                case WidgetContainer.eWidgetType.LinearGuage:
                    m_WidgetCntnr[WidgetCount].LinearGauge.Min = float.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "0");
                    break;
                case WidgetContainer.eWidgetType.CircularGauge:
                    m_WidgetCntnr[WidgetCount].CircularGauge.NeedleColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircularGauge.NeedleColor);
                    break;
                case WidgetContainer.eWidgetType.AngularGauge:
                    m_WidgetCntnr[WidgetCount].AngularGauge.NeedleColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].AngularGauge.NeedleColor);
                    break;
                case WidgetContainer.eWidgetType.Knob:
                    m_WidgetCntnr[WidgetCount].Knob.Max = int.Parse(optiPrpty.Value.Length == 0 ? "100" : optiPrpty.Value);
                    break;
                case WidgetContainer.eWidgetType.FourWayLED:
                    // Empty means false; any text other than true or false throws.
                    m_WidgetCntnr[WidgetCount].FourWayLED.ShowValue = bool.Parse(optiPrpty.Value.Length == 0 ? "false" : optiPrpty.Value);
                    break;
                case WidgetContainer.eWidgetType.SelectorSwitch:
                    m_WidgetCntnr[WidgetCount].SelectorSwitch.Position2Text = optiPrpty.Value;
                    break;
                case WidgetContainer.eWidgetType.ThreeWayLED:
                    break;
                case WidgetContainer.eWidgetType.PushButton:
                    break;
            }
        }
        /// <summary>
        /// Widget OpitonalProperty4
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty4(int WidgetCount, XmlNode xlmNode)
        {
            // Property 4 covers second-mode foreground colours, label and value colours, the knob
            // minimum, the lower light of a three-way LED and the first selector position text.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty4"];
            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.SquareLed:
                    // This parse has no default, so an empty value throws and abandons the cell.
                    m_WidgetCntnr[WidgetCount].LEDSwitch.ShowText = bool.Parse(optiPrpty.Value);
                    break;
                case WidgetContainer.eWidgetType.LEDBar:
                    m_WidgetCntnr[WidgetCount].LEDBar.ColorUpper = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LEDBar.ColorUpper);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker1:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode2Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode2Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker2:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode2Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode2Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode2Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].UserText.Mode2Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.PushButton:
                    m_WidgetCntnr[WidgetCount].PushButton.Mode2Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].PushButton.Mode2Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.Contact1:
                    m_WidgetCntnr[WidgetCount].Contact1.Mode2Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Contact1.Mode2Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.Contact2:
                    m_WidgetCntnr[WidgetCount].Contact2.Mode2Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Contact2.Mode2Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.DisconnectSwitch:
                    m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode2Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode2Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.LinearGuage:
                    m_WidgetCntnr[WidgetCount].LinearGauge.GaugeInnerForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LinearGauge.GaugeInnerForeColor);
                    break;
                case WidgetContainer.eWidgetType.CircularGauge:
                    m_WidgetCntnr[WidgetCount].CircularGauge.OuterLabelColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircularGauge.OuterLabelColor);
                    break;
                case WidgetContainer.eWidgetType.AngularGauge:
                    m_WidgetCntnr[WidgetCount].AngularGauge.OuterLabelColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].AngularGauge.OuterLabelColor);
                    break;
                case WidgetContainer.eWidgetType.Knob:
                    m_WidgetCntnr[WidgetCount].Knob.Min = int.Parse(optiPrpty.Value.Length == 0 ? "0" : optiPrpty.Value);
                    break;
                case WidgetContainer.eWidgetType.FourWayLED:
                    m_WidgetCntnr[WidgetCount].FourWayLED.ValueColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].FourWayLED.ValueColor);
                    break;
                case WidgetContainer.eWidgetType.ThreeWayLED:
                    m_WidgetCntnr[WidgetCount].ThreeWayLEDIndicator.LowerColorLight = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].ThreeWayLEDIndicator.LowerColorLight);
                    break;
                case WidgetContainer.eWidgetType.SelectorSwitch:
                    m_WidgetCntnr[WidgetCount].SelectorSwitch.Position1Text = optiPrpty.Value;
                    break;
                case WidgetContainer.eWidgetType.DigitalDisplay:
                    break;
                case WidgetContainer.eWidgetType.Led:
                    break;
                case WidgetContainer.eWidgetType.DisplayString:
                    break;

            }

        }


        /// <summary>
        /// Widget OpitonalProperty3
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty3(int WidgetCount, XmlNode xlmNode)
        {
            // Property 3 is the colour or type value. For DisplayString widgets it is the font
            // name, with properties 4 and 5 as size and style.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty3"];
            // These two are read only for the DisplayString font. When absent they default to size
            // "8" and style "0".
            XmlAttribute lblPrperty = xlmNode.Attributes["OptionalProperty4"];
            XmlAttribute lblSize = xlmNode.Attributes["OptionalProperty5"];

            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {

                case WidgetContainer.eWidgetType.SquareLed:
                    m_WidgetCntnr[WidgetCount].LEDSwitch.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LEDSwitch.BackColor);
                    break;
                case WidgetContainer.eWidgetType.Arrow:
                    // An empty value selects arrow type 0.
                    m_WidgetCntnr[WidgetCount].Arrow.ArrowType = (Arrow.TypeArrow)int.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "0");
                    break;
                case WidgetContainer.eWidgetType.LEDBar:
                    m_WidgetCntnr[WidgetCount].LEDBar.ColorMiddle = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LEDBar.ColorMiddle);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker1:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode2Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode2Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker2:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode2Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode2Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode2Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].UserText.Mode2Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.PushButton:
                    m_WidgetCntnr[WidgetCount].PushButton.Mode2Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].PushButton.Mode2Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.Contact1:
                    m_WidgetCntnr[WidgetCount].Contact1.Mode2Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Contact1.Mode2Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.Contact2:
                    m_WidgetCntnr[WidgetCount].Contact2.Mode2Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Contact2.Mode2Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.DisconnectSwitch:
                    m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode2Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode2Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.DisplayString:
                    m_WidgetCntnr[WidgetCount].ValueDisplayBox.FontSettings = GStaticVars.CreateFont(optiPrpty.Value, lblPrperty != null ? lblPrperty.Value : "8", lblSize != null ? lblSize.Value : "0");
                    break;
                case WidgetContainer.eWidgetType.LinearGuage:
                    m_WidgetCntnr[WidgetCount].LinearGauge.LabelColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LinearGauge.LabelColor);
                    break;
                case WidgetContainer.eWidgetType.CircularGauge:
                    m_WidgetCntnr[WidgetCount].CircularGauge.InnerLabelColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircularGauge.InnerLabelColor);
                    break;
                case WidgetContainer.eWidgetType.AngularGauge:
                    m_WidgetCntnr[WidgetCount].AngularGauge.InnerLabelColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].AngularGauge.InnerLabelColor);
                    break;
                case WidgetContainer.eWidgetType.Knob:
                    m_WidgetCntnr[WidgetCount].Knob.LabelColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Knob.LabelColor);
                    break;
                case WidgetContainer.eWidgetType.FourWayLED:
                    m_WidgetCntnr[WidgetCount].FourWayLED.InactiveColor1 = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].FourWayLED.InactiveColor1);
                    break;
                case WidgetContainer.eWidgetType.ThreeWayLED:
                    m_WidgetCntnr[WidgetCount].ThreeWayLEDIndicator.MiddleColorLight = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].ThreeWayLEDIndicator.MiddleColorLight);
                    break;
                case WidgetContainer.eWidgetType.SelectorSwitch:
                    // An empty value selects switch type 0.
                    m_WidgetCntnr[WidgetCount].SelectorSwitch.SwitchType = (SelectorSwitch.Switch)int.Parse(optiPrpty.Value.Length > 0 ? optiPrpty.Value : "0");
                    break;
                case WidgetContainer.eWidgetType.DigitalDisplay:
                    break;
                case WidgetContainer.eWidgetType.Led:
                    break;
            }

        }
        /// <summary>
        /// Widget OpitonalProperty2
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty2(int WidgetCount, XmlNode xlmNode)
        {
            // Property 2 is mostly the off colour or first-mode foreground colour, depending on
            // the widget model. Each value is passed with the current colour as GetColor's second
            // argument.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty2"];

            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.Led:
                    m_WidgetCntnr[WidgetCount].LED.OffColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LED.OffColor);
                    break;
                case WidgetContainer.eWidgetType.Arrow:
                    m_WidgetCntnr[WidgetCount].Arrow.OffColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Arrow.OffColor);
                    break;
                case WidgetContainer.eWidgetType.SquareLed:
                    m_WidgetCntnr[WidgetCount].LEDSwitch.OffColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LEDSwitch.OffColor);
                    break;
                case WidgetContainer.eWidgetType.LEDBar:
                    m_WidgetCntnr[WidgetCount].LEDBar.ColorLower = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LEDBar.ColorLower);
                    break;
                case WidgetContainer.eWidgetType.DigitalDisplay:
                    m_WidgetCntnr[WidgetCount].DigitalDisplay.DigitColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].DigitalDisplay.DigitColor);
                    break;
                case WidgetContainer.eWidgetType.Contact1:
                    m_WidgetCntnr[WidgetCount].Contact1.Mode1Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Contact1.Mode1Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.Contact2:
                    m_WidgetCntnr[WidgetCount].Contact2.Mode1Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Contact2.Mode1Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.PushButton:
                    m_WidgetCntnr[WidgetCount].PushButton.Mode1Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].PushButton.Mode1Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker1:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode1Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode1Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker2:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode1Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode1Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode1Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].UserText.Mode1Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.DisconnectSwitch:
                    m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode1Settings.ForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode1Settings.ForeColor);
                    break;
                case WidgetContainer.eWidgetType.DisplayString:
                    m_WidgetCntnr[WidgetCount].ValueDisplayBox.DisplayForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].ValueDisplayBox.DisplayForeColor);
                    break;
                case WidgetContainer.eWidgetType.LinearGuage:
                    m_WidgetCntnr[WidgetCount].LinearGauge.OuterBackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LinearGauge.OuterBackColor);
                    break;
                case WidgetContainer.eWidgetType.CircularGauge:
                    m_WidgetCntnr[WidgetCount].CircularGauge.OuterBackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircularGauge.OuterBackColor);
                    break;
                case WidgetContainer.eWidgetType.AngularGauge:
                    m_WidgetCntnr[WidgetCount].AngularGauge.OuterBackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].AngularGauge.OuterBackColor);
                    break;
                case WidgetContainer.eWidgetType.Knob:
                    m_WidgetCntnr[WidgetCount].Knob.Color2 = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Knob.Color2);
                    break;
                case WidgetContainer.eWidgetType.FourWayLED:
                    m_WidgetCntnr[WidgetCount].FourWayLED.ActiveColor1 = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].FourWayLED.ActiveColor1);
                    break;
                case WidgetContainer.eWidgetType.ThreeWayLED:
                    m_WidgetCntnr[WidgetCount].ThreeWayLEDIndicator.UpperColorLight = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].ThreeWayLEDIndicator.UpperColorLight);
                    break;
                case WidgetContainer.eWidgetType.SelectorSwitch:
                    m_WidgetCntnr[WidgetCount].SelectorSwitch.SwitchForeColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].SelectorSwitch.SwitchForeColor);
                    break;

            }
        }
        /// <summary>
        /// WidgetOptionalproperty1
        /// </summary>
        /// <param name="WidgetCount"></param>
        /// <param name="xlmNode"></param>
        private void SetWidgetOptionalProperty1(int WidgetCount, XmlNode xlmNode)
        {
            // Property 1 is mostly the on colour or first-mode background colour, depending on the
            // widget model. As in the other handlers, models without a case are left unchanged.
            XmlAttribute optiPrpty = xlmNode.Attributes["OptionalProperty1"];

            WidgetContainer.eWidgetType wDgetSym = m_WidgetCntnr[WidgetCount].WidgetModel;
            switch (wDgetSym)
            {
                case WidgetContainer.eWidgetType.Led:
                    m_WidgetCntnr[WidgetCount].LED.OnColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LED.OnColor);
                    break;
                case WidgetContainer.eWidgetType.Arrow:
                    m_WidgetCntnr[WidgetCount].Arrow.OnColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Arrow.OnColor);
                    break;
                case WidgetContainer.eWidgetType.SquareLed:
                    m_WidgetCntnr[WidgetCount].LEDSwitch.OnColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LEDSwitch.OnColor);
                    break;
                case WidgetContainer.eWidgetType.LEDBar:
                    m_WidgetCntnr[WidgetCount].LEDBar.OuterBackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LEDBar.OuterBackColor);
                    break;
                case WidgetContainer.eWidgetType.Contact1:
                    m_WidgetCntnr[WidgetCount].Contact1.Mode1Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Contact1.Mode1Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.Contact2:
                    m_WidgetCntnr[WidgetCount].Contact2.Mode1Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Contact2.Mode1Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.PushButton:
                    m_WidgetCntnr[WidgetCount].PushButton.Mode1Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].PushButton.Mode1Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker1:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode1Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker1.Mode1Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.CircuitBreaker2:
                    m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode1Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircuitBreaker2.Mode1Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.UserText:
                    m_WidgetCntnr[WidgetCount].UserText.Mode1Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].UserText.Mode1Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.DisconnectSwitch:
                    m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode1Settings.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].DisconnectSwitch.Mode1Settings.BackColor);
                    break;
                case WidgetContainer.eWidgetType.DisplayString:
                    m_WidgetCntnr[WidgetCount].ValueDisplayBox.DisplayBackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].ValueDisplayBox.DisplayBackColor);
                    break;
                case WidgetContainer.eWidgetType.LinearGuage:
                    m_WidgetCntnr[WidgetCount].LinearGauge.InnerBackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].LinearGauge.InnerBackColor);
                    break;
                case WidgetContainer.eWidgetType.CircularGauge:
                    m_WidgetCntnr[WidgetCount].CircularGauge.InnerBackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].CircularGauge.InnerBackColor);
                    break;
                case WidgetContainer.eWidgetType.AngularGauge:
                    m_WidgetCntnr[WidgetCount].AngularGauge.InnerBackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].AngularGauge.InnerBackColor);
                    break;
                case WidgetContainer.eWidgetType.Knob:
                    m_WidgetCntnr[WidgetCount].Knob.Color1 = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].Knob.Color1);
                    break;
                case WidgetContainer.eWidgetType.FourWayLED:
                    m_WidgetCntnr[WidgetCount].FourWayLED.BackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].FourWayLED.BackColor);
                    break;
                case WidgetContainer.eWidgetType.ThreeWayLED:
                    m_WidgetCntnr[WidgetCount].ThreeWayLEDIndicator.FillColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].ThreeWayLEDIndicator.FillColor);
                    break;
                case WidgetContainer.eWidgetType.SelectorSwitch:
                    m_WidgetCntnr[WidgetCount].SelectorSwitch.LEDBackColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].SelectorSwitch.LEDBackColor);
                    break;

                case WidgetContainer.eWidgetType.DigitalDisplay:
                    m_WidgetCntnr[WidgetCount].DigitalDisplay.InnerColor = GStaticVars.GetColor(optiPrpty.Value, m_WidgetCntnr[WidgetCount].DigitalDisplay.InnerColor);
                    break;

            }

        }
        #endregion All Widget Optional Property

        /// <summary>
        /// Create DisplayVal1 and DisplayVal2 Properties
        /// </summary>
        /// <param name="xlmNode"></param>
        /// <param name="DisplayValIndex"></param>
        /// <returns></returns>
        private DisplayVal CreateWidgetTextualVals(XmlNode xlmNode, int DisplayValIndex, int RowIndex, int ColIndex)
        {
            // Builds display slot 1, 2 or 3 from the attributes named with that index, for example
            // DisplayVal2FontSize and DataItemNameForDispVal2. It returns null only when the node
            // is null or has no attributes. Binding follows FillCell: a DA first, then a LEAF when
            // client IED data is loaded, then fields split from the name.
            DisplayVal cWidgetDispVal1Val2 = null;
            if (xlmNode != null && xlmNode.Attributes.Count > 0)
            {
                bool blShow = false;
                // An absent or empty Enable attribute leaves the slot hidden. Non-boolean text
                // throws out of this method, into FillCell's catch.
                if (xlmNode.Attributes["DisplayVal" + DisplayValIndex + "Enable"] != null
                    && xlmNode.Attributes["DisplayVal" + DisplayValIndex + "Enable"].Value != null && xlmNode.Attributes["DisplayVal" + DisplayValIndex + "Enable"].Value.Length != 0)
                {
                    blShow = bool.Parse(xlmNode.Attributes["DisplayVal" + DisplayValIndex + "Enable"].Value);
                }

                // Defaults used when the font attributes are absent or empty: Arial, size 8, style
                // 0.
                string fontName = "Arial";
                string fontSize = "8";
                string fontStyle = "0";
                string strDatasetName = "";

                if (xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontName"] != null
                    && xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontName"].Value != null && xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontName"].Value.Length != 0)
                {
                    fontName = xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontName"].Value;
                }

                if (xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontSize"] != null
                    && xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontSize"].Value != null && xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontSize"].Value.Length != 0)
                {
                    fontSize = xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontSize"].Value;
                }

                if (xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontStyle"] != null
                    && xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontStyle"].Value != null && xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontStyle"].Value.Length != 0)
                {
                    fontStyle = xlmNode.Attributes["DisplayVal" + DisplayValIndex + "FontStyle"].Value;
                }

                #region -for FillDataSetName

                if (xlmNode.Attributes["DataItemNameForDispVal" + DisplayValIndex] != null
                    && xlmNode.Attributes["DataItemNameForDispVal" + DisplayValIndex].Value != null && xlmNode.Attributes["DataItemNameForDispVal" + DisplayValIndex].Value.Length != 0)
                {
                    string strDispPoint = xlmNode.Attributes["DataItemNameForDispVal" + DisplayValIndex].Value;
                    // Applies the same address suffix rule as FillCell, so the slot's name has the
                    // same shape as a main item's name.
                    if (strDispPoint.Split('-').Length <= 3)
                    {
                        strDispPoint += "|AB-CD-EF-00-00-00";
                    }
                    strDatasetName = strDispPoint;
                }

                #endregion

                cWidgetDispVal1Val2 = new DisplayVal();
                cWidgetDispVal1Val2.Show = blShow;
                #region-BIT FONT STYLE CONVERSION
                // A style stored as a boolean is turned into a number: "True" becomes "1" and
                // "False" becomes "0". Other values pass through unchanged.
                if (fontStyle == "False")
                {
                    fontStyle = "0";
                }
                else if (fontStyle == "True")
                {
                    fontStyle = "1";
                }
                #endregion
                cWidgetDispVal1Val2.TextFont = GStaticVars.CreateFont(fontName, fontSize, fontStyle);

                try
                {
                    // Lookup failures from here on are logged, and a slot is still returned with
                    // its font and visibility set.
                    DA selDAIt = m_GlobalVars.GetAssignedDataItem(strDatasetName, m_GlobalVars);
                    if (selDAIt != null)
                    {
                        cWidgetDispVal1Val2.DataItem = new SelectedItem();
                        selDAIt.HasWidgetConfigured = true;
                        setUIDisplayValue(true, selDAIt);
                        cWidgetDispVal1Val2.DataItem.DataItem = selDAIt;

                        // Registers the slot under its index, with the zero-based row and column
                        // passed in by FillCell.
                        m_GlobalVars.m_WidgetDataItems.Add(new WidgetDataItem(selDAIt, RowIndex, ColIndex, DisplayValIndex));
                    }
                    else if (m_GlobalVars._61850ClientIEDColl.Count != 0)
                    {
                        // Unlike the main item, the slot keeps the leaf object itself rather than
                        // a clone. DrawWidgets later clears _bConfiguredWidget directly on that
                        // leaf.
                        LEAF selDAIt_ = m_GlobalVars.GetAssignedLeafItem(strDatasetName, m_GlobalVars);
                        cWidgetDispVal1Val2.DataItem = new SelectedItem();
                        if (selDAIt_ != null)
                        {
                            selDAIt_._bConfiguredWidget = true;
                            cWidgetDispVal1Val2.DataItem.DataItem = selDAIt_;
                            
                        }
                        else
                        {
                            // If widget configuration is saved without loading SCD file
                            string[] strSplit = strDatasetName.Split('|');
                            // Names with more than three '|' parts fill the item's fields. With
                            // fewer parts the slot has an empty SelectedItem.
                            if (strSplit.Length > 3)
                                cWidgetDispVal1Val2.DataItem.SetValues(strSplit[0], strSplit[1], "", "", "", strSplit[2], "", strSplit[2].Replace('$', '.'), "", "", "");
                        }
                    }
                }
                catch (Exception _e)
                {
                    LogUtils.Instance.WriteToLog(_e.Message + "\t" + _e.StackTrace);
                }
            }

            // Null when the node had no attributes. Otherwise the slot, whether or not a data item
            // was bound.
            return cWidgetDispVal1Val2;
        }

        /// <summary>
        /// Empties the grid and rebuilds it as 25 by 25, which also reallocates the widget array to
        /// 625 entries.
        /// </summary>
        public void clearWidgets()
        {
            tblLayPnlWidgetBase.Controls.Clear();
            setSize(25, 25);
        }

        /// <summary>
        /// Replaces the grid with a new TableLayoutPanel of nRows by nCols, reallocates the widget
        /// array to match and adds row and column styles. Any failure is swallowed, so the form can
        /// be left without a grid or with a partly styled one.
        /// </summary>
        private void setSize(int nRows, int nCols)
        {
            try
            {
                try
                {
                    // The old grid is removed before the new one is added, so only one grid
                    // occupies the outer panel's single cell.
                    if (gradientTableLayoutPanel1.Controls.Contains(this.tblLayPnlWidgetBase))
                    {
                        gradientTableLayoutPanel1.Controls.Remove(this.tblLayPnlWidgetBase);
                    }
                    // A new instance is assigned to the field. Every method that walks the grid
                    // after this call sees the new, empty panel.
                    this.tblLayPnlWidgetBase = new System.Windows.Forms.TableLayoutPanel();
                    gradientTableLayoutPanel1.Controls.Add(this.tblLayPnlWidgetBase, 0, 0);

                    this.tblLayPnlWidgetBase.AutoScroll = true;
                    this.tblLayPnlWidgetBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    this.tblLayPnlWidgetBase.BackColor = System.Drawing.Color.Transparent;
                    this.tblLayPnlWidgetBase.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
                    this.tblLayPnlWidgetBase.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.tblLayPnlWidgetBase.Location = new System.Drawing.Point(3, 3);
                    this.tblLayPnlWidgetBase.Name = "tblLayPnlWidgetBase";
                    // The requested size is 160 pixels per column and 100 per row; for 4 rows and
                    // 6 columns that is 960 by 400. The Fill dock set above still governs the size
                    // shown.
                    this.tblLayPnlWidgetBase.Size = new System.Drawing.Size(160 * nCols, 100 * nRows);
                }
                catch { }


                // The array is sized from the same counts as the grid, so FillCell's row-major
                // index stays in range.
                m_WidgetCntnr = new WidgetContainer[nCols * nRows];
                tblLayPnlWidgetBase.ColumnCount = nCols;
                tblLayPnlWidgetBase.RowCount = nRows;
                tblLayPnlWidgetBase.Invalidate();
                gradientTableLayoutPanel1.Refresh();
                for (int i = 0; i < nCols; i++)
                {
                    // Fewer than 8 columns gives percent-sized columns with weight 20, sharing the
                    // width. 8 or more gives fixed 160-pixel columns, which the AutoScroll setting
                    // lets the user scroll.
                    if (nCols < 8)
                    {
                        tblLayPnlWidgetBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent));
                        tblLayPnlWidgetBase.ColumnStyles[i].Width = 20;
                    }
                    else
                    {
                        tblLayPnlWidgetBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
                        tblLayPnlWidgetBase.ColumnStyles[i].Width = 160;
                    }

                    for (int j = 0; j < nRows; j++)
                    {
                        // Rows follow the same threshold: weight 20 below 8 rows, and fixed
                        // 120-pixel rows from 8 upward. The row styles are added inside the column
                        // loop.
                        if (nRows < 8)
                        {
                            tblLayPnlWidgetBase.RowStyles.Add(new RowStyle(SizeType.Percent));
                            tblLayPnlWidgetBase.RowStyles[j].Height = 20;
                        }
                        else
                        {
                            tblLayPnlWidgetBase.RowStyles.Add(new RowStyle(SizeType.Absolute));
                            tblLayPnlWidgetBase.RowStyles[j].Height = 120;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Updating Datasetnames based on source mac address
        /// </summary>
        /// <param name="newSourceMAC"></param>
        /// <param name="oldSourceMACAddress"></param>
        internal void refillSourceMACAddress(string newSourceMAC, string oldSourceMACAddress)
        {
            // Replaces an old source address with a new one on every widget. The dataset address,
            // the dataset name, the main item and the three display slots are each updated. Values
            // that are empty or start with "AB-CD-EF" are replaced as well. Errors in one widget
            // skip that widget, and any outer failure is swallowed.
            try
            {
                WidgetContainer oWidget = null;
                DA da = null;
                SelectedItem selectedItem = null;

                foreach (Control ctrl in tblLayPnlWidgetBase.Controls)
                {
                    oWidget = ctrl as WidgetContainer;
                    if (oWidget != null)
                    {
                        try
                        {
                            da = null;
                            da = oWidget.WidgetDataItem.DataItem as DA;
                            if (da != null)
                            {
                                // IsNullOrEmpty is evaluated before Substring, so a null address
                                // is safe. An address of one to seven characters throws, and the
                                // rest of this widget is skipped.
                                if (da.Dataset.SourceMACAddress == oldSourceMACAddress || string.IsNullOrEmpty(da.Dataset.SourceMACAddress) || da.Dataset.SourceMACAddress.Substring(0, 8) == "AB-CD-EF")
                                {
                                    da.Dataset.SourceMACAddress = newSourceMAC;
                                }
                            }

                            // Replace changes every occurrence of the old address in the name, not
                            // only the fifth field.
                            if (oWidget.DataSetName.Contains(oldSourceMACAddress))
                            {
                                oWidget.DataSetName = oWidget.DataSetName.Replace(oldSourceMACAddress, newSourceMAC);
                            }

                            selectedItem = oWidget.WidgetDataItem;
                            // The address stored on the main item is what DataSetItemValueChange
                            // compares against, so updating it keeps live matching working after
                            // the change.
                            if (selectedItem != null && (selectedItem.SourceMAC == oldSourceMACAddress || string.IsNullOrEmpty(selectedItem.SourceMAC) || selectedItem.SourceMAC.Substring(0, 8) == "AB-CD-EF"))
                            {
                                selectedItem.SourceMAC = newSourceMAC;
                            }

                            if (oWidget.WidgetDataItem.DataItem != null)
                            {
                                // This applies only when the bound item is itself a SelectedItem.
                                // DA and LEAF items give null here and are left alone.
                                selectedItem = oWidget.WidgetDataItem.DataItem as SelectedItem;
                                if (selectedItem != null && (selectedItem.SourceMAC == oldSourceMACAddress || string.IsNullOrEmpty(selectedItem.SourceMAC) || selectedItem.SourceMAC.Substring(0, 8) == "AB-CD-EF"))
                                {
                                    selectedItem.SourceMAC = newSourceMAC;
                                }
                            }

                            // Each display slot's stored address is replaced under the same three
                            // conditions. The getMAC lookup later starts from this new value.
                            if (oWidget.DisplayVal1.DataItem != null && (oWidget.DisplayVal1.DataItem.SourceMAC == oldSourceMACAddress || string.IsNullOrEmpty(oWidget.DisplayVal1.DataItem.SourceMAC) || oWidget.DisplayVal1.DataItem.SourceMAC.Substring(0, 8) == "AB-CD-EF"))
                            {
                                oWidget.DisplayVal1.DataItem.SourceMAC = newSourceMAC;
                            }
                            if (oWidget.DisplayVal2.DataItem != null && (oWidget.DisplayVal2.DataItem.SourceMAC == oldSourceMACAddress || string.IsNullOrEmpty(oWidget.DisplayVal2.DataItem.SourceMAC) || oWidget.DisplayVal2.DataItem.SourceMAC.Substring(0, 8) == "AB-CD-EF"))
                            {
                                oWidget.DisplayVal2.DataItem.SourceMAC = newSourceMAC;
                            }
                            if (oWidget.DisplayVal3.DataItem != null && (oWidget.DisplayVal3.DataItem.SourceMAC == oldSourceMACAddress || string.IsNullOrEmpty(oWidget.DisplayVal3.DataItem.SourceMAC) || oWidget.DisplayVal3.DataItem.SourceMAC.Substring(0, 8) == "AB-CD-EF"))
                            {
                                oWidget.DisplayVal3.DataItem.SourceMAC = newSourceMAC;
                            }
                        }
                        catch { }
                    }
                }

                // Processes pending window messages so the grid can repaint after the changes.
                Application.DoEvents();
            }
            catch { }
        }
    }
}
