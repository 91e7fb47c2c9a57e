/*
 * Renames a source MAC address everywhere the trend view holds it. First the goose trend form is
 * updated. Then the tree's channel nodes and their series and dataset objects are updated. Last,
 * the chart entries in the trend XML are updated for each file name listed in the combo box. Each
 * of the three stages has its own empty catch, so a failure in one stage does not stop the later
 * ones.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using COMFEDE;

namespace Obsaro
{
    public partial class frmTrendContainer : System.Windows.Forms.Form
    {
        internal void refillSourceMACAddress(string newSourceMAC,string  oldSourceMACAddress)
        {
            try
            {
                m_frmGooseTrnd.UpdateSourceMAC(newSourceMAC, oldSourceMACAddress);
            }
            catch { }

            try
            {
                // Only two tree levels are walked: top nodes and their direct child channels.
                foreach (TreeNode trNode in treeView.Nodes)
                {
                    foreach (TreeNode trChnl in trNode.Nodes)
                    {
                        // This is a plain substring match, so the old MAC is replaced wherever it
                        // appears inside the text and names, not only as a whole value.
                        if (trChnl.Text.Contains(oldSourceMACAddress))
                        {
                            (trChnl.Tag as DSeries).DisplayName = (trChnl.Tag as DSeries).DisplayName.Replace(oldSourceMACAddress, newSourceMAC);
                            (trChnl.Tag as DSeries).SeriesName = (trChnl.Tag as DSeries).SeriesName.Replace(oldSourceMACAddress, newSourceMAC);
                            trChnl.Text = trChnl.Text.Replace(oldSourceMACAddress, newSourceMAC);
                        }

                        DSeries chns = (trChnl.Tag as DSeries);
                        if (chns != null && chns.Tag is DA)
                        {
                            // A dataset MAC that is empty or begins with the eight characters
                            // AB-CD-EF is re-resolved from MACList rather than renamed. An exact
                            // match with the old MAC is swapped for the new one.
                            if (string.IsNullOrEmpty((chns.Tag as DA).Dataset.SourceMACAddress) || ((chns.Tag as DA).Dataset.SourceMACAddress.Substring(0, 8) == "AB-CD-EF"))
                            {
                                // The key joins the three fields with no separator, e.g. "CB1" +
                                // "DS1" + "4001" gives "CB1DS14001"; the first address stored
                                // under it wins.
                                string key = (chns.Tag as DA).Dataset.ControlBlockRef + (chns.Tag as DA).Dataset.DataSetName + (chns.Tag as DA).Dataset.ApplicationID;
                                if (m_GlobalVars.MACList.ContainsKey(key))
                                {
                                    (chns.Tag as DA).Dataset.SourceMACAddress = m_GlobalVars.MACList[key].FirstOrDefault();
                                }
                            }
                            else if ((chns.Tag as DA).Dataset.SourceMACAddress == oldSourceMACAddress)
                            { (chns.Tag as DA).Dataset.SourceMACAddress = newSourceMAC; }


                            // The series keeps its own SourceMACAddress, separate from its
                            // dataset's. It goes through the same resolve-or-rename rule, using
                            // the same dataset key.
                            if (string.IsNullOrEmpty(chns.SourceMACAddress) || (chns.SourceMACAddress.Substring(0, 8) == "AB-CD-EF"))
                            {
                                string key = (chns.Tag as DA).Dataset.ControlBlockRef + (chns.Tag as DA).Dataset.DataSetName + (chns.Tag as DA).Dataset.ApplicationID;
                                if (m_GlobalVars.MACList.ContainsKey(key))
                                {
                                    chns.SourceMACAddress = m_GlobalVars.MACList[key].FirstOrDefault();
                                }
                            }
                            else if (chns.SourceMACAddress == oldSourceMACAddress)
                            { chns.SourceMACAddress = newSourceMAC; }
                        }
                    }
                }
            }
            catch
            { }

            try
            {
                 //Update Xml

                for (int i = 0; i < cmbFileName.Items.Count; i++)
                {
                    string sFileName = cmbFileName.GetItemText(cmbFileName.Items[i]);

                    XmlDocument xmlDoc = new XmlDocument();
                    // A null resolver means the document does not fetch external resources while
                    // loading.
                    xmlDoc.XmlResolver = null;
                    // With a loaded file, it is re-read from disk for every listed file name.
                    // Because it is saved again at the end of each pass, edits from earlier passes
                    // carry over. Without a file, the one in-memory document is edited each pass.
                    if (GStaticVars.sLoadedGCSFile.Length > 0)
                    {
                        xmlDoc.Load(GStaticVars.sLoadedGCSFile);
                        m_GlobalVars.XmlDocForGooseTrend = xmlDoc;
                    }
                    else { xmlDoc = m_GlobalVars.XmlDocForGooseTrend; }

                    // local-name() matches elements regardless of namespace. Only the first IED's
                    // TrendConfig is searched, and only charts under the FileName entry whose Name
                    // equals the current combo item.
                    string chartXPath = "/*[local-name()='SCL']/*[local-name()='IED'][1]   " +
                                 "/*[local-name()='Private'][@type='TrendConfig']/*[local-name() = 'TrendType'][@type='GooseTrendConfig']  " +
                                 "/*[local-name()='FileName'][@Name='" + sFileName + "'] /*[local-name()='Chart']";

                    XmlNodeList nodes = xmlDoc.SelectNodes(chartXPath);
                    foreach (XmlNode chartNode in nodes)
                    {
                        // Every child of a Chart is treated as a series. It is expected to carry
                        // DisplayName, SeriesName and SourceMAC attributes.
                        foreach (XmlNode seriesNode in chartNode.ChildNodes)
                        {
                            if (seriesNode.Attributes["DisplayName"].Value.Contains(oldSourceMACAddress))
                            { seriesNode.Attributes["DisplayName"].Value = seriesNode.Attributes["DisplayName"].Value.Replace(oldSourceMACAddress, newSourceMAC); }

                            if (seriesNode.Attributes["SeriesName"].Value.Contains(oldSourceMACAddress))
                            { seriesNode.Attributes["SeriesName"].Value = seriesNode.Attributes["SeriesName"].Value.Replace(oldSourceMACAddress, newSourceMAC); }

                            if (seriesNode.Attributes["SourceMAC"].Value.Contains(oldSourceMACAddress))
                            { seriesNode.Attributes["SourceMAC"].Value = seriesNode.Attributes["SourceMAC"].Value.Replace(oldSourceMACAddress, newSourceMAC); }
                        }
                    }

                    // Changes are written back to the loaded file, or kept in the shared in-memory
                    // document when no file is loaded.
                    if (GStaticVars.sLoadedGCSFile.Length > 0) { xmlDoc.Save(GStaticVars.sLoadedGCSFile); }
                    else { m_GlobalVars.XmlDocForGooseTrend = xmlDoc; }
                    
                }
            }
            catch { }
        }

        /// <summary>
        /// The designer components are disposed only on an explicit dispose. The base form is
        /// always given its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
