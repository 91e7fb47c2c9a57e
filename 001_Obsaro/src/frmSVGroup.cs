/*
 * Shows a picker dialog that lists sampled-value streams, taken either from the shared SV dataset
 * collection or from a list of captured stream records, and hands the chosen one back to the
 * caller. Each constructor fills the grid through its own fill method, skipping streams whose key
 * already appears in groupList, and stores the source object in the first cell's Tag. Grid clicks
 * record a row in rowIndex. Select then reads that row's Tag into SelectedSVDataSet or
 * m_SVPCAPStruct and sets DialogResult to OK, while Cancel sets it to Cancel.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


namespace Obsaro
{
    public partial class frmSVGroup : Form
    {
        #region Member Variables
        private GlobalVariables m_GlobalVars;

        private bool fromPCAP = false;
        private string m_SelectedSVChart;
        private SVDataSet m_SVDataSet;
        /// <summary>
        /// Set only when the selected row's Tag is a captured stream record; otherwise it keeps its
        /// default value.
        /// </summary>
        public SVHelper.PCAPSV_Struct m_SVPCAPStruct;

        /// <summary>
        /// Static, so it is shared by every instance of the form and carries over between openings;
        /// fillDtSet resets it to 0, but fillPCAP leaves it as it was.
        /// </summary>
        static int rowIndex = 0;

        #endregion
        #region  Constructors
        /// <summary>
        /// Parameteriseded Constructor
        /// /// </summary>
        /// <param name="GlobalVars">Input GlobalVariables object as</param>
        public frmSVGroup(GlobalVariables GlobalVars, List<string> groupList, bool isPCAP)
        {
            // Any exception during setup is swallowed, so the form can still be created with an
            // empty or partly filled grid.
            try
            {
                InitializeComponent();
                fromPCAP = false;
                m_GlobalVars = GlobalVars;
                fillDtSet(groupList, isPCAP);
            }
            catch { }
        }
        /// <summary>
        /// Parameteriseded Constructor
        /// /// </summary>
        /// <param name="GlobalVars">Input GlobalVariables object as</param>
        public frmSVGroup(GlobalVariables GlobalVars, List<string> groupList,List<SVHelper.PCAPSV_Struct> pCapLst)
        {
            try
            {
                InitializeComponent();
                fromPCAP = true;
                m_GlobalVars = GlobalVars;
                fillPCAP(groupList, pCapLst);
            }
            catch { }
        }
        /// <summary>
        /// Lists captured streams whose svID is not in groupList; here the key is the bare svID,
        /// whereas fillDtSet matches svID plus "_" plus source MAC.
        /// </summary>
        private void fillPCAP(List<string> groupList, List<SVHelper.PCAPSV_Struct> pCapLst)
        {
            try
            {
                // Counts only the rows actually added, since skipped streams add no row; the grid
                // allows no user-added rows, so the row just added sits at index rowCount.
                int rowCount = 0;
                foreach (SVHelper.PCAPSV_Struct s in pCapLst)
                {
                     if (!groupList.Contains(s.svID))
                                {
                                    dtSVGrid.Rows.Add();
                                     string[] delimeter1 = new string[] { "/" };
                                     // A dataset reference such as "IED1/DS1" splits into IED
                                     // "IED1" and dataset "DS1"; with more slashes only the first
                                     // two pieces are shown, and with none the IED column shows "
                                     // - ".
                                     string[] sptDSet = s.svDataset.Split(delimeter1,StringSplitOptions.None);
                                     dtSVGrid[0, rowCount].Value = s.svID;
                                     if (sptDSet.Length > 1)
                                     {
                                         dtSVGrid[1, rowCount].Value = sptDSet[0].ToString();
                                         dtSVGrid[2, rowCount].Value = sptDSet[1].ToString();
                                     }
                                     else
                                     {
                                         dtSVGrid[1, rowCount].Value = " - ";
                                         // An empty dataset string still splits into one empty
                                         // piece, so it reaches this branch and shows " - ".
                                         if (s.svDataset != "")
                                         {
                                             dtSVGrid[2, rowCount].Value = s.svDataset;
                                         }
                                         else
                                         {
                                             dtSVGrid[2, rowCount].Value = " - ";
                                         }
                                     }
                                     
                                    dtSVGrid[3, rowCount].Value = s.sMAC;
                                    dtSVGrid[4, rowCount].Value = s.smplRate;
                                    // selectGrp reads this Tag back to return the captured stream.
                                    dtSVGrid[0, rowCount].Tag = s;

                                    rowCount++;
                                }
                }
            }
            catch
            {
            }
        }
        private void fillDtSet(List<string> groupList, bool isPCAP)
        {
            try
            {
                // Starting at row 0 means pressing Select without any click picks the first listed
                // stream.
                rowIndex = 0;
                this.m_SVDataSet = null;
                int rowCount = 0;
                foreach (SVDataSet svDataSet in m_GlobalVars._SVDatasetCollection)
                {
                    // Skips datasets whose key, svID joined to SourceMACAdd by "_", is already in
                    // groupList.
                    if (!groupList.Contains(svDataSet.svID + "_" + svDataSet.SourceMACAdd))
                    {
                        dtSVGrid.Rows.Add();
                        string[] delimeter1 = new string[] { "/" };
                        string[] sptDSet = svDataSet.DatSet.Split(delimeter1, StringSplitOptions.None);
                        dtSVGrid[0, rowCount].Value = svDataSet.svID;
                        if (sptDSet.Length > 1)
                        {
                            dtSVGrid[1, rowCount].Value = sptDSet[0].ToString();
                            dtSVGrid[2, rowCount].Value = sptDSet[1].ToString();
                        }
                        else
                        {
                            dtSVGrid[1, rowCount].Value = " - ";
                            if (svDataSet.DatSet != "")
                            {
                                dtSVGrid[2, rowCount].Value = svDataSet.DatSet;
                            }
                            else
                            {
                                dtSVGrid[2, rowCount].Value = " - ";
                            }
                        }
                        dtSVGrid[3, rowCount].Value = svDataSet.SourceMACAdd;
                        if (isPCAP)
                        {
                            dtSVGrid[4, rowCount].Value = svDataSet.SmpRate;
                        }
                        else
                        {
                            // Outside capture mode the shown rate is one more than the stored
                            // value, so SmpRate 79 shows as 80; with isPCAP it is shown unchanged.
                            dtSVGrid[4, rowCount].Value = svDataSet.SmpRate + 1;
                        }
                        dtSVGrid[0, rowCount].Tag = svDataSet;

                        rowCount++;
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


        #endregion
#region Public Properties

        public string SelectedSVChart
        {
            get
            {
                return m_SelectedSVChart;
            }
            set
            {
                m_SelectedSVChart = value;
            }
        }

        public SVDataSet SelectedSVDataSet
        {
            get
            { 
                return m_SVDataSet; 
            }
            set 
            {
                m_SVDataSet = value; 
            }
        }
        #endregion
        #region SplitContainer Events

        private void btnSelect_Click(object sender, EventArgs e)
        {
            selectGrp(rowIndex);
        }
        /// <summary>
        /// If the grid is empty, or rowIndex is -1 from a header click, indexing the cell throws;
        /// the error is logged and the dialog stays open.
        /// </summary>
        private void selectGrp(int rIndex)
        {
            try
            {
                // A captured stream's Tag is kept in m_SVPCAPStruct; any Tag other than an SVDataSet
                // leaves SelectedSVDataSet null while the dialog still closes with OK.
                m_SVDataSet = dtSVGrid[0, rIndex].Tag as SVDataSet;
                if (dtSVGrid[0, rIndex].Tag is SVHelper.PCAPSV_Struct pcapStruct) m_SVPCAPStruct = pcapStruct;
                // Setting DialogResult closes the form when it was opened with ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void dtSVGrid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Both click handlers only record the row; the selection is made when Select is
            // pressed.
            rowIndex = e.RowIndex;
        }

        /// <summary>
        /// Wired to CellClick as well as CellContentClick, so a click anywhere in a cell updates
        /// the row, not just a click on its content.
        /// </summary>
        private void dtSVGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            rowIndex = e.RowIndex;
        }



    }
}
