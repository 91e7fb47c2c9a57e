/*
 * Keeps the settings of each widget-grid cell in m_WidgetItemsColl, one 48-slot ArrayList per grid
 * row and column, and moves them between that store and an SCL-shaped XML document. The
 * constructor adds five grid rows and then fills every cell with defaults. LoadAllWidgets copies
 * the attributes of matching WidgetPosition elements into the slots. WriteToFile rebuilds the
 * layout element named by cmbFileName from the same slots, so both methods must agree on each
 * attribute's slot index. btnSave_Click checks for a layout name, calls writeFile and reads
 * m_bWriteFailed. updateMACAddress rewrites slots 19 to 22 and their XML attributes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
    #region Class frmWidgetConf

    public partial class frmWidgetConf : Form
    {
        #region Constructor

        /// <summary>
        /// IsGoose decides whether LoadAllWidgets reads GooseWidgetFile or RuntimeWidgetFile
        /// elements, and which shared document WriteToFile falls back on when no file loads.
        /// </summary>
        public frmWidgetConf(Obsaro.GlobalVariables GlobalVars, bool IsGoose)
        {
            m_bIsGoose = IsGoose;
            // m_GlobalVars and m_stcGlobalVars are both set to the same GlobalVariables object
            // passed in.
            m_GlobalVars = GlobalVars;
            m_stcGlobalVars = GlobalVars;
            InitializeComponent();
            // Adds five rows to the grid. The loops in InitailizeWidgetItemsArray take their
            // bounds from Rows.Count and Columns.Count, so the row count must be final before the
            // widget arrays are filled.
            grdAnnuanciationView.Rows.Add(5);
            InitailizeWidgetItemsArray(); // called After initialize the  number of rows and columns
            resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWidgetConf));
            // Theming is applied last, after the designer controls and the added rows exist.
            GStaticVars.SetTheme(this);
        }
        #endregion

            /// <summary>
        /// Method Used to Initialize the arrays for Widget Items
        /// </summary>
        private void InitailizeWidgetItemsArray()
        {
            // Gives every grid cell a new ArrayList of 48 defaults. Slots 0 and 1 hold the cell's
            // own row and column, slot 2 holds the integer value of eWidgetType.None, slots 6 to 9
            // hold color names, slots 24, 27 and 30 hold "8", and slots 34 to 36 and 42 to 43 hold
            // "true". The rest hold "0" or an empty string. LoadAllWidgets and WriteToFile use
            // these same indexes, so a new attribute means appending an entry here and handling it
            // in both of them.
            try
            {
                int iRow = 0;
                int iCol = 0;
                // iSerialNo numbers cells row by row, so each cell gets one entry in
                // m_TempWidgetItems. With 5 rows and 4 columns, cell row 1 column 2 gets serial 1
                // * 4 + 2 = 6, and the last cell gets 19.
                int iSerialNo = 0;
                for (iRow = 0; iRow < grdAnnuanciationView.Rows.Count; iRow++)
                {
                    for (iCol = 0; iCol < grdAnnuanciationView.Columns.Count; iCol++)
                    {
                        // A new list is made for each cell, so no two cells share a list, and
                        // writing one slot changes only that cell.
                        m_WidgetItemsColl[iRow, iCol] = new ArrayList();
                        m_WidgetItemsColl[iRow, iCol].Add(iRow);
                        m_WidgetItemsColl[iRow, iCol].Add(iCol);
                        m_WidgetItemsColl[iRow, iCol].Add((int)WidgetContainer.eWidgetType.None);
                        m_WidgetItemsColl[iRow, iCol].Add("0");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("0");
                        // Slots 6 to 9 are the default colors that WriteToFile later saves as
                        // HeaderBackColor, WidgetFirstColor, WidgetSecondColor and ValueBackColor.
                        m_WidgetItemsColl[iRow, iCol].Add("Black");
                        m_WidgetItemsColl[iRow, iCol].Add("Gray");
                        m_WidgetItemsColl[iRow, iCol].Add("SteelBlue");
                        m_WidgetItemsColl[iRow, iCol].Add("SlateGray");
                        m_WidgetItemsColl[iRow, iCol].Add("0");
                        m_WidgetItemsColl[iRow, iCol].Add("0");
                        m_WidgetItemsColl[iRow, iCol].Add("0");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        // Slots 24, 27 and 30 are the default font sizes of the three display
                        // values. The font name and style slots around them stay empty.
                        m_WidgetItemsColl[iRow, iCol].Add("8");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("8");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("8");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        // Slots 34 to 36 start as "true" for DisplayVal1Enable to
                        // DisplayVal3Enable. Slots 42 and 43 below do the same for ShowWidget and
                        // ShowTextualDisplay.
                        m_WidgetItemsColl[iRow, iCol].Add("true");
                        m_WidgetItemsColl[iRow, iCol].Add("true");
                        m_WidgetItemsColl[iRow, iCol].Add("true");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("true");
                        m_WidgetItemsColl[iRow, iCol].Add("true");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");
                        m_WidgetItemsColl[iRow, iCol].Add("");

                        // The temporary list has the same 48-entry layout and defaults as the cell
                        // list, except that slots 0 and 1 are the integer 0 rather than the cell's
                        // row and column.
                        m_TempWidgetItems[iSerialNo] = new ArrayList();
                        m_TempWidgetItems[iSerialNo].Add(0);
                        m_TempWidgetItems[iSerialNo].Add(0);
                        m_TempWidgetItems[iSerialNo].Add((int)WidgetContainer.eWidgetType.None);
                        m_TempWidgetItems[iSerialNo].Add("0");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("0");
                        m_TempWidgetItems[iSerialNo].Add("Black");
                        m_TempWidgetItems[iSerialNo].Add("Gray");
                        m_TempWidgetItems[iSerialNo].Add("SteelBlue");
                        m_TempWidgetItems[iSerialNo].Add("SlateGray");
                        m_TempWidgetItems[iSerialNo].Add("0");
                        m_TempWidgetItems[iSerialNo].Add("0");
                        m_TempWidgetItems[iSerialNo].Add("0");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("8");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("8");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("8");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("true");
                        m_TempWidgetItems[iSerialNo].Add("true");
                        m_TempWidgetItems[iSerialNo].Add("true");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("true");
                        m_TempWidgetItems[iSerialNo].Add("true");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        m_TempWidgetItems[iSerialNo].Add("");
                        iSerialNo = iSerialNo + 1;
                    }
                }
            }
            catch (Exception excp)
            {
                // A failure is only logged. The loops stop at that point, so the cells after the
                // failing one get no new list.
                LogUtils.Instance.WriteToLog(excp.Message + "\t" + excp.StackTrace);
            }
        }
        //************** Loading Widgets from XMLDocument ********************

        /// <summary>
        /// ### Method Used to Load All widgets
        /// </summary>
        private void LoadAllWidgets(XmlDocument XmlDocAllWidgets)
        {
            // Reads the layout named in cmbFileName from XmlDocAllWidgets into m_WidgetItemsColl
            // one cell at a time. A slot is overwritten only when its attribute is present in the
            // XML, so a cell keeps its earlier value for any attribute its element lacks.
            try
            {
                // A layout is grouped under a GooseWidgetFile element in goose mode and under
                // RuntimeWidgetFile otherwise. Only the element whose FileName matches the combo
                // text is searched.
                string localName = "GooseWidgetFile";
                if (!m_bIsGoose)
                {
                    localName = "RuntimeWidgetFile";
                }

                for (int GoosePos = 0; GoosePos < grdAnnuanciationView.Rows.Count; GoosePos++)
                {
                    for (int GooseLoc = 0; GooseLoc < grdAnnuanciationView.Columns.Count; GooseLoc++)
                    {
                        // WidgetType is reset to "21" before the lookup. A cell with no matching
                        // WidgetPosition element, or with an element that has no WidgetType
                        // attribute, ends with "21" while its other slots keep their previous
                        // values.
                        m_WidgetItemsColl[GoosePos, GooseLoc][2] = "21";

                        // Grid indexes are 0-based but Row and Col in the XML are 1-based, so grid
                        // row 0, column 2 is looked up as Row='1' Col='3'. Only the first IED
                        // element and its Private element of type WidGetConf are searched.
                        string strSelXPath = "/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                       "/*[local-name()='Private'][@type='WidGetConf'] /*[local-name() = '" + localName + "'][@FileName='" + cmbFileName.Text + "'] " +
                                                       "/*[local-name()= 'WidgetPosition'][@Row = '" + Convert.ToString(GoosePos + 1) + "'][@Col = '" + Convert.ToString(GooseLoc + 1) + "']";

                        XmlNodeList xmlNodes = XmlDocAllWidgets.SelectNodes(strSelXPath);

                        // When several elements match the same position, only the first one is
                        // read.
                        if (xmlNodes.Count != 0)
                        {
                            // Each attribute is matched by exact name to a fixed slot, so the
                            // order of attributes in the element does not matter, and an attribute
                            // with any other name is ignored.
                            foreach (XmlAttribute eachAttribute in xmlNodes[0].Attributes)
                            {
                                if (eachAttribute.Name == "WidgetType")
                                {
                                    // The raw string is stored even when it does not parse, so the
                                    // coloring test below still compares that text with "21".
                                    m_WidgetItemsColl[GoosePos, GooseLoc][2] = eachAttribute.Value;
                                    try
                                    {
                                        // iLastSelectedWidget ends as the last non-empty
                                        // WidgetType that parsed, in row-by-row order. A value
                                        // that is not an integer is logged and leaves it
                                        // unchanged, and an empty one is skipped.
                                        if (eachAttribute.Value != "")
                                        {
                                            iLastSelectedWidget = Int32.Parse(eachAttribute.Value);
                                        }
                                    }
                                    catch (Exception excp)
                                    {
                                        LogUtils.Instance.WriteToLog(excp.Message + "\t" + excp.StackTrace);
                                    }

                                    // A cell whose type is not "21" gets GradientInactiveCaption,
                                    // and a cell of type "21" gets InactiveCaptionText. The color
                                    // is set only when the element has a WidgetType attribute, so
                                    // any other cell keeps its current color.
                                    if (m_WidgetItemsColl[GoosePos, GooseLoc][2].ToString() != "21")
                                    {
                                        grdAnnuanciationView.Rows[GoosePos].Cells[GooseLoc].Style.BackColor = SystemColors.GradientInactiveCaption;
                                    }
                                    else
                                    {
                                        grdAnnuanciationView.Rows[GoosePos].Cells[GooseLoc].Style.BackColor = SystemColors.InactiveCaptionText;
                                    }
                                }
                                else if (eachAttribute.Name == "Arrange")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][3] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DatasetSignel")
                                {
                                    // DatasetSignel goes to slot 4, the slot that btnSave_Click
                                    // scans for empty values.
                                    m_WidgetItemsColl[GoosePos, GooseLoc][4] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "Rotate")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][5] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "HeaderBackColor")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][6] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "WidgetFirstColor")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][7] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "WidgetSecondColor")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][8] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "ValueBackColor")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][9] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayValue1")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][10] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayValue2")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][11] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayValue3")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][12] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty1")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][13] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty2")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][14] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty3")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][15] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty4")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][16] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty5")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][17] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "Label")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][18] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DataItemNameForWidget")
                                {
                                    // Slots 19 to 22 hold the data item names, which are the only
                                    // slots updateMACAddress rewrites.
                                    m_WidgetItemsColl[GoosePos, GooseLoc][19] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DataItemNameForDispVal1")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][20] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DataItemNameForDispVal2")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][21] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DataItemNameForDispVal3")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][22] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal1FontName")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][23] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal1FontSize")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][24] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal1FontStyle")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][25] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal2FontName")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][26] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal2FontSize")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][27] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal2FontStyle")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][28] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal3FontName")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][29] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal3FontSize")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][30] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal3FontStyle")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][31] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DataType")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][32] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DataSignelTextBoxVal")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][33] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal1Enable")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][34] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal2Enable")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][35] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "DisplayVal3Enable")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][36] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty6")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][37] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty7")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][38] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty8")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][39] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty9")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][40] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty10")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][41] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "ShowWidget")
                                {
                                    // ShowWidget and ShowTextualDisplay go to slots 42 and 43,
                                    // which InitailizeWidgetItemsArray sets to "true" by default.
                                    m_WidgetItemsColl[GoosePos, GooseLoc][42] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "ShowTextualDisplay")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][43] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty11")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][44] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty12")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][45] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty13")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][46] = eachAttribute.Value;
                                }
                                else if (eachAttribute.Name == "OptionalProperty14")
                                {
                                    m_WidgetItemsColl[GoosePos, GooseLoc][47] = eachAttribute.Value;
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                // Any other exception, such as a failing XPath query, is logged and ends the load.
                // The current cell may be partly read, and later cells keep their values from
                // before the call.
                LogUtils.Instance.WriteToLog(excp.Message + "\t" + excp.StackTrace);
            }
        }

        /// <summary>
        /// When bTextChangeReq is false the handler returns at once. The finally block sets the
        /// flag back to true on every path, so clearing the flag suppresses exactly one call, and
        /// the next call finds it true again.
        /// </summary>
        void Temp_ValueChanged(object sender, EventArgs e)
        {

            try
            {
                if (!bTextChangeReq)
                {
                    return;
                }
            }
            catch
            {
                m_WidgetItemsColl[m_iWidgetRowPos, m_iWidgetColPos][15] = "9";
            }
            finally
            {
                bTextChangeReq = true;
            }

        }

        /// <summary>
        /// This Function define the properties of  each control 
        /// </summary>
        private void ShapeCtrl(Control Ctrl, int Left, int Top)
        {
            // Every control passed in gets the same fixed size of 222 by 20. Only the position
            // differs between calls.
            Ctrl.Width = 222;
            Ctrl.Height = 20;
            Ctrl.Left = Left;
            Ctrl.Top = Top;
        }

        //##*_*_*_*_* Save Button Event *_*_*_*_*_
        ////### Widget config Data Will Be Stored in Xml file when save button is clicked. Before writing checks for Widgets has datasetsignel assigned or not.

        public void btnSave_Click(object sender, EventArgs e)
        {
            // Saving needs a layout name, either typed into txtCreateNewFileName or chosen in
            // cmbFileName as something other than sCreateNewConfig.
            try
            {
              
                int iRow = 0;
                int iCol = 0;
                // With no typed name and no usable combo choice, the name box gets focus and the
                // method returns without writing. bCanClose is still set to true on this path.
                if (txtCreateNewFileName.Text == "")// Validating the file Name Added / Not 
                {
                    if (cmbFileName.Text == "" || cmbFileName.Text == sCreateNewConfig)
                    {
                        txtCreateNewFileName.Focus();
                        bCanClose = true;                        
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                // When no name was typed, the combo text is copied into the name box. WriteToFile
                // itself keys the layout by cmbFileName.Text, not by this box.
                if (txtCreateNewFileName.Text == "")// Validating the file Name Added / Not 
                {
                    if (cmbFileName.Text != "" || cmbFileName.Text != sCreateNewConfig)
                    {
                        txtCreateNewFileName.Text = cmbFileName.Text;                        
                    }
                }

                this.Cursor = Cursors.WaitCursor;

                // The scan stops at the first cell whose type is not "21" and whose slot 4, the
                // DatasetSignel value, is empty. Both loop conditions test the flag, so no further
                // pass runs once it is set. For example, if cell (0,0) has type "21" and cell
                // (0,1) has another type with an empty slot 4, the scan ends at (0,1).
                bool bEmptySignalFound = false;
                for (iRow = 0; iRow < grdAnnuanciationView.Rows.Count && !bEmptySignalFound; iRow++)
                {
                    for (iCol = 0; iCol < grdAnnuanciationView.Columns.Count && !bEmptySignalFound; iCol++)
                    {
                        if (m_WidgetItemsColl[iRow, iCol][2].ToString() != "21")
                        {
                            if (m_WidgetItemsColl[iRow, iCol][4].ToString() == "")
                            {
                                bEmptySignalFound = true;
                            }
                        }
                    }
                }

                // writeFile saves to GStaticVars.sLoadedGCSFile. WriteToFile reports failure only
                // through m_bWriteFailed, so the flag has to be checked right after this call.
                writeFile();
                if (m_bWriteFailed)
                {
                    // The throw goes to this method's own catch block, which shows the error
                    // message. The restart flag below is then not set.
                    throw new IOException(sErrorInSavivng);
                }
                // A successful save flags the parent for a restart. The flag is set only when
                // WriteToFile did not fail.
                frmParent.m_IsNeedRestart = true;
                this.Cursor = Cursors.Default;
                bCanClose = true;
            }
            catch 
            {
                // bCanClose ends true on every path through this handler, including a failed save.
                bCanClose = true;
                MessageBox.Show(sErrorInSavivng + ".", sFail, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally { this.Cursor = Cursors.Default; }

        }

        /// <summary>
        /// Set to false at the start of each WriteToFile call and to true when an exception escapes
        /// its body. btnSave_Click reads it after writeFile to decide whether to report an error.
        /// </summary>
        private bool m_bWriteFailed = false;

        public void gridCollapse()
        {

        }

        /// <summary>
        /// Writes to the file currently loaded. When GStaticVars.sLoadedGCSFile is empty,
        /// WriteToFile loads no file and only updates the shared in-memory document.
        /// </summary>
        public void writeFile()
        {
            WriteToFile(Obsaro.GStaticVars.sLoadedGCSFile);
        }

        /// <summary>
        /// Writes the current layout into the named file. The file is rewritten only when it
        /// already exists and loads.
        /// </summary>
        public void writeFile(string fileName)
        {
            WriteToFile(fileName);
        }

        public void updateMACAddress(string oldMAC, string newMAC)
        {
            // Replaces every occurrence of oldMAC with newMAC in the DataItemNameForWidget and
            // DataItemNameForDispVal1 to 3 attributes of every layout listed in cmbFileName. For
            // example, with oldMAC "abc" and newMAC "xyz", a data item name "abc.Ind1" becomes
            // "xyz.Ind1".
            try
            {
                // Layouts are looked up under GooseWidgetFile elements only.
                string localName = "GooseWidgetFile";
                
                XmlDocument widgetDoc = new XmlDocument();
                // With a loaded file, the document is read from disk and saved back at the end.
                // Otherwise the shared XmlDocForGooseWidget object itself is edited, and nothing
                // is written to disk.
                if (GStaticVars.sLoadedGCSFile.Length > 0)
                {
                    widgetDoc.Load(GStaticVars.sLoadedGCSFile);
                }
                else
                {
                    widgetDoc = m_GlobalVars.XmlDocForGooseWidget;
                }

                // A value found in the XML also overwrites the matching in-memory cell, but only
                // for the layout shown in the combo.
                for (int iindex = 0; iindex < cmbFileName.Items.Count; iindex++)
                {
                    // Each combo item's display text is used as the FileName to match, so every
                    // layout in the list is updated, not only the one shown.
                    string FilePath = cmbFileName.GetItemText(cmbFileName.Items[iindex]);
                    bool bIsCurrentLayout = (FilePath == cmbFileName.Text);

                    for (int GoosePos = 0; GoosePos < grdAnnuanciationView.Rows.Count; GoosePos++)
                    {
                        for (int GooseLoc = 0; GooseLoc < grdAnnuanciationView.Columns.Count; GooseLoc++)
                        {

                            string strSelXPath = "/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                           "/*[local-name()='Private'][@type='WidGetConf'] /*[local-name() = '" + localName + "'][@FileName='" + FilePath + "'] " +
                                                           "/*[local-name()= 'WidgetPosition'][@Row = '" + Convert.ToString(GoosePos + 1) + "'][@Col = '" + Convert.ToString(GooseLoc + 1) + "']";

                            XmlNodeList xmlNodes = widgetDoc.SelectNodes(strSelXPath);

                            if (xmlNodes.Count != 0)
                            {
                                foreach (XmlAttribute eachAttribute in xmlNodes[0].Attributes)
                                {

                                    if (eachAttribute.Name == "DataItemNameForWidget")
                                    {
                                        // Replace changes every occurrence of oldMAC inside the
                                        // value, not just a prefix. An empty oldMAC makes Replace
                                        // throw when a matching attribute is reached, and the
                                        // empty outer catch swallows that before any save.
                                        eachAttribute.Value = eachAttribute.Value.Replace(oldMAC, newMAC);
                                        if (bIsCurrentLayout) m_WidgetItemsColl[GoosePos, GooseLoc][19] = eachAttribute.Value;
                                    }
                                    else if (eachAttribute.Name == "DataItemNameForDispVal1")
                                    {
                                        eachAttribute.Value = eachAttribute.Value.Replace(oldMAC, newMAC);
                                        if (bIsCurrentLayout) m_WidgetItemsColl[GoosePos, GooseLoc][20] = eachAttribute.Value;
                                    }
                                    else if (eachAttribute.Name == "DataItemNameForDispVal2")
                                    {
                                        eachAttribute.Value = eachAttribute.Value.Replace(oldMAC, newMAC);
                                        if (bIsCurrentLayout) m_WidgetItemsColl[GoosePos, GooseLoc][21] = eachAttribute.Value;
                                    }
                                    else if (eachAttribute.Name == "DataItemNameForDispVal3")
                                    {
                                        eachAttribute.Value = eachAttribute.Value.Replace(oldMAC, newMAC);
                                        if (bIsCurrentLayout) m_WidgetItemsColl[GoosePos, GooseLoc][22] = eachAttribute.Value;
                                    }

                                }

                            }
                        }
                    }
                }

                // The file is saved only when it was the source of the document. An exception
                // anywhere above skips this save.
                if (GStaticVars.sLoadedGCSFile.Length > 0)
                {
                    widgetDoc.Save(GStaticVars.sLoadedGCSFile);
                }
            }
            catch { }

            // This second pass rewrites slots 19 to 22 for every in-memory cell, including cells
            // with no element in the XML. The grid data therefore changes even when the XML step
            // failed.
            for (int iRow = 0; iRow < grdAnnuanciationView.Rows.Count; iRow++)
            {
                for (int iCol = 0; iCol < grdAnnuanciationView.Columns.Count; iCol++)
                {
                    // Each cell has its own try, so a cell whose slots cannot be read, or an empty
                    // oldMAC, skips only that cell and not the rest.
                    try
                    {
                        m_WidgetItemsColl[iRow, iCol][19] = m_WidgetItemsColl[iRow, iCol][19].ToString().Replace(oldMAC, newMAC);
                        m_WidgetItemsColl[iRow, iCol][20] = m_WidgetItemsColl[iRow, iCol][20].ToString().Replace(oldMAC, newMAC);
                        m_WidgetItemsColl[iRow, iCol][21] = m_WidgetItemsColl[iRow, iCol][21].ToString().Replace(oldMAC, newMAC);
                        m_WidgetItemsColl[iRow, iCol][22] = m_WidgetItemsColl[iRow, iCol][22].ToString().Replace(oldMAC, newMAC);
                    }
                    catch { }
                }
            }

            // gridCellClick is called with the column position first and the row second. It runs
            // twice for the selected cell, and Application.DoEvents lets pending window messages
            // run between the two calls.
            gridCellClick(m_iWidgetColPos, m_iWidgetRowPos);
            Application.DoEvents();
            gridCellClick(m_iWidgetColPos, m_iWidgetRowPos);

        }

        /// <summary>
        /// This Method is used to Write the Widget configurations onto the file passed to it
        /// </summary>
        /// <param name="FileName"></param>
        private void WriteToFile(String FileName)
        {

            // Builds the layout named by cmbFileName into an XML document. It starts from the file
            // if it exists and loads, otherwise from the shared goose or runtime document,
            // otherwise from a new SCL element with one IED child. The layout's old element is
            // removed and a new one gets one WidgetPosition element per grid cell, so the saved
            // layout covers the whole grid.
            try
            {
                m_bWriteFailed = false;
                GSXFileCreator GsX = new GSXFileCreator();

                XmlDocument widgetDoc = new XmlDocument();
                bool isFileLoaded = false;
                try
                {
                    // A missing file or a failed load is only logged. isFileLoaded stays false, so
                    // the method carries on with an in-memory document and does not save to the
                    // file later.
                    if (FileName.Length > 0 && File.Exists(FileName))
                    {
                        widgetDoc.Load(FileName);
                        isFileLoaded = true;
                    }
                }
                catch (Exception excp)
                {
                    LogUtils.Instance.WriteToLog(excp.Message + "\t" + excp.StackTrace);
                }

                XmlElement eleComtrade = null;
                if (!isFileLoaded)
                {
                    // IsGoose picks which shared document to reuse. A new skeleton is built only
                    // when that document is null, and it has no Private element yet, so the check
                    // below adds one.
                    if (m_bIsGoose)
                    {
                        if (m_GlobalVars.XmlDocForGooseWidget == null)
                        {
                            eleComtrade = widgetDoc.CreateElement("SCL");
                            widgetDoc.AppendChild(eleComtrade);
                            eleComtrade.AppendChild(widgetDoc.CreateElement("IED"));
                        }
                        else
                        {
                            // The shared document is reused by reference, so the edits below
                            // change it in place.
                            widgetDoc = m_GlobalVars.XmlDocForGooseWidget;
                        }
                    }
                    else
                    {
                        if (m_GlobalVars.XmlDocForRuntimeWidget == null)
                        {
                            eleComtrade = widgetDoc.CreateElement("SCL");
                            widgetDoc.AppendChild(eleComtrade);
                            eleComtrade.AppendChild(widgetDoc.CreateElement("IED"));
                        }
                        else
                        {
                            widgetDoc = m_GlobalVars.XmlDocForRuntimeWidget;
                        }
                    }
                }
                string localName = "GooseWidgetFile";
                // The Private element of type WidGetConf under the first IED holds all layouts.
                // GsX.AddPrivateAtFirst is asked to add one when the query finds none.
                XmlNodeList xmlPrivate = widgetDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                           "/*[local-name()='Private'][@type='WidGetConf']");

                if (xmlPrivate != null)
                {
                    if (xmlPrivate.Count == 0)
                    {
                        GsX.AddPrivateAtFirst(widgetDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", new string[] { "type", "WidGetConf" });
                    }
                }
                else
                {
                    GsX.AddPrivateAtFirst(widgetDoc, "/*[local-name()='SCL']/*[local-name()='IED'][1]", "Private", new string[] { "type", "WidGetConf" });
                }


                // This query selects the layout element itself, not a cell position. It is used
                // both to find the old element and as the parent path of the new WidgetPosition
                // elements.
                string strSelXPath = "/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                               "/*[local-name()='Private'][@type='WidGetConf'] /*[local-name() = '" + localName + "'][@FileName='" + cmbFileName.Text + "'] ";

                XmlNodeList xmlNodes = widgetDoc.SelectNodes(strSelXPath);

                // Removing this layout's existing element before adding a new one stops rewrites
                // from piling up elements with the same FileName. Only the first match is removed.
                if (xmlNodes != null && xmlNodes.Count > 0)
                {
                    XmlNode xmlTemp = xmlNodes[0].ParentNode;
                    if (xmlTemp != null)
                    {
                        xmlTemp.RemoveChild(xmlNodes[0]);
                    }
                }

                string strPath = "/*[local-name()='SCL']/*[local-name()='IED'][1]" +
                                                          "/*[local-name()='Private'][@type='WidGetConf'] ";

                // The new layout element carries the combo text as its FileName, which is the
                // value strSelXPath matches, so the WidgetPosition elements below are placed under
                // it through that query.
                GsX.AddPrivateElementInaPath(widgetDoc, strPath, "esel:" + localName,
                                                  new string[] { "FileName", cmbFileName.Text });

                for (int GoosePos = 0; GoosePos < grdAnnuanciationView.Rows.Count; GoosePos++)
                {
                    for (int GooseLoc = 0; GooseLoc < grdAnnuanciationView.Columns.Count; GooseLoc++)
                    {

                        // The string array alternates attribute names and values. Row and Col are
                        // written 1-based, so grid row 2, column 0 becomes Row="3" Col="1", and
                        // every other name maps to the slot LoadAllWidgets reads it into. A null
                        // slot makes ToString throw, which marks the whole write as failed.
                        GsX.AddPrivateElementInaPath(widgetDoc, strSelXPath, "esel:WidgetPosition",
                        new string[] {"Row",Convert.ToString(GoosePos+1),
                                        "Col",Convert.ToString(GooseLoc+1),
                                        "WidgetType",m_WidgetItemsColl[GoosePos,GooseLoc][2].ToString(),
                                        "Arrange",m_WidgetItemsColl[GoosePos,GooseLoc][3].ToString(),
                                        "DatasetSignel",m_WidgetItemsColl[GoosePos,GooseLoc][4].ToString(),
                                        "Rotate",m_WidgetItemsColl[GoosePos,GooseLoc][5].ToString(),
                                        "HeaderBackColor",m_WidgetItemsColl[GoosePos,GooseLoc][6].ToString(),
                                        "WidgetFirstColor",m_WidgetItemsColl[GoosePos,GooseLoc][7].ToString(),
                                        "WidgetSecondColor",m_WidgetItemsColl[GoosePos,GooseLoc][8].ToString(),
                                        "ValueBackColor",m_WidgetItemsColl[GoosePos,GooseLoc][9].ToString(),
                                        "DisplayValue1",m_WidgetItemsColl[GoosePos,GooseLoc][10].ToString(),
                                        "DisplayValue2",m_WidgetItemsColl[GoosePos,GooseLoc][11].ToString(),
                                        "DisplayValue3",m_WidgetItemsColl[GoosePos,GooseLoc][12].ToString(),
                                        "OptionalProperty1",m_WidgetItemsColl[GoosePos,GooseLoc][13].ToString(),
                                        "OptionalProperty2",m_WidgetItemsColl[GoosePos,GooseLoc][14].ToString(),
                                        "OptionalProperty3",m_WidgetItemsColl[GoosePos,GooseLoc][15].ToString(),
                                        "OptionalProperty4",m_WidgetItemsColl[GoosePos,GooseLoc][16].ToString(),
                                        "OptionalProperty5",m_WidgetItemsColl[GoosePos,GooseLoc][17].ToString(),
                                        "Label",m_WidgetItemsColl[GoosePos,GooseLoc][18].ToString(),
                                        "DataItemNameForWidget",m_WidgetItemsColl[GoosePos,GooseLoc][19].ToString(),
                                        "DataItemNameForDispVal1",m_WidgetItemsColl[GoosePos,GooseLoc][20].ToString(),
                                        "DataItemNameForDispVal2",m_WidgetItemsColl[GoosePos,GooseLoc][21].ToString(),
                                        "DataItemNameForDispVal3",m_WidgetItemsColl[GoosePos,GooseLoc][22].ToString(),
                                        "DisplayVal1FontName",m_WidgetItemsColl[GoosePos,GooseLoc][23].ToString(),
                                        "DisplayVal1FontSize",m_WidgetItemsColl[GoosePos,GooseLoc][24].ToString(),
                                        "DisplayVal1FontStyle",m_WidgetItemsColl[GoosePos,GooseLoc][25].ToString(),
                                        "DisplayVal2FontName",m_WidgetItemsColl[GoosePos,GooseLoc][26].ToString(),
                                        "DisplayVal2FontSize",m_WidgetItemsColl[GoosePos,GooseLoc][27].ToString(),
                                        "DisplayVal2FontStyle",m_WidgetItemsColl[GoosePos,GooseLoc][28].ToString(),
                                        "DisplayVal3FontName",m_WidgetItemsColl[GoosePos,GooseLoc][29].ToString(),
                                        "DisplayVal3FontSize",m_WidgetItemsColl[GoosePos,GooseLoc][30].ToString(),
                                        "DisplayVal3FontStyle",m_WidgetItemsColl[GoosePos,GooseLoc][31].ToString(),
                                        "DataType",m_WidgetItemsColl[GoosePos,GooseLoc][32].ToString(),
                                        "DataSignelTextBoxVal",m_WidgetItemsColl[GoosePos,GooseLoc][33].ToString(),
                                        "DisplayVal1Enable",m_WidgetItemsColl[GoosePos,GooseLoc][34].ToString(),
                                        "DisplayVal2Enable",m_WidgetItemsColl[GoosePos,GooseLoc][35].ToString(),
                                        "DisplayVal3Enable",m_WidgetItemsColl[GoosePos,GooseLoc][36].ToString(),
                                        "OptionalProperty6",m_WidgetItemsColl[GoosePos,GooseLoc][37].ToString(),
                                        "OptionalProperty7",m_WidgetItemsColl[GoosePos,GooseLoc][38].ToString(),
                                        "OptionalProperty8",m_WidgetItemsColl[GoosePos,GooseLoc][39].ToString(),
                                        "OptionalProperty9",m_WidgetItemsColl[GoosePos,GooseLoc][40].ToString(),
                                        "OptionalProperty10",m_WidgetItemsColl[GoosePos,GooseLoc][41].ToString(),
                                        "ShowWidget",m_WidgetItemsColl[GoosePos,GooseLoc][42].ToString(),
                                        "ShowTextualDisplay",m_WidgetItemsColl[GoosePos,GooseLoc][43].ToString(),
                                        "OptionalProperty11",m_WidgetItemsColl[GoosePos,GooseLoc][44].ToString(),
                                        "OptionalProperty12",m_WidgetItemsColl[GoosePos,GooseLoc][45].ToString(),
                                        "OptionalProperty13",m_WidgetItemsColl[GoosePos,GooseLoc][46].ToString(),
                                        "OptionalProperty14",m_WidgetItemsColl[GoosePos,GooseLoc][47].ToString()
                        });
                    }
                }

                // Only a document that came from FileName is saved back to it. In the other cases
                // the result exists only in memory.
                if(isFileLoaded)
                {
                    widgetDoc.Save(FileName);
                }
                // The finished document is kept as XmlDocForGooseWidget whether or not it was
                // saved to disk.
                m_GlobalVars.XmlDocForGooseWidget = widgetDoc;
            }
            catch (Exception excp)
            {
                // Any failure while building or saving is logged and recorded in m_bWriteFailed
                // rather than thrown. Callers other than btnSave_Click must read the flag to learn
                // of it.
                m_bWriteFailed = true;
                LogUtils.Instance.WriteToLog(excp.Message + "\t" + excp.StackTrace);
            }

        }

        private void txtCreateNewFileName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter runs MakeFileName. Escape calls the cancel button handler directly, with
                // null sender and event arguments. Other keys are left to the text box's usual
                // handling.
                if (e.KeyCode == Keys.Enter)
                {
                    MakeFileName();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    btnFileNameCancel_Click(null, null);
                }
            }
            catch (Exception excp)
            {
                LogUtils.Instance.WriteToLog(excp.Message + "\t" + excp.StackTrace);
            }
        }
    }

    #endregion
}
