using System;
using System.Windows.Forms;
using System.Xml;

namespace Obsaro
{
    /// <summary>
    /// Merges two substation configuration files (*.gsx2, SCL documents written by
    /// GSXFileCreator) into a third. The first file is the base; from the second it takes the
    /// IEDs, communication entries, data type templates and other sections the first lacks. A
    /// dataset both files hold with different contents keeps the first file's version when the
    /// latest file is to be used; otherwise the user is asked for each one.
    /// </summary>
    public class GSXMergeHelper
    {
        private string strLatestFile = "found mismatching in the two selected files.Do you want to include this dataset from latest file";
        private string strMergedSucce = "Merged successfully";
        private string strUnablMerge = "Unable to merge the files";

        public bool MergeFiles(string FirstFile, string SecondFile, string MergedFile, bool UseLatest)
        {
            try
            {
                XmlDocument firstDoc = Load(FirstFile);
                XmlDocument secondDoc = Load(SecondFile);
                XmlElement firstRoot = firstDoc.DocumentElement;

                foreach (XmlNode secondIED in secondDoc.SelectNodes("/*[local-name()='SCL']/*[local-name()='IED']"))
                {
                    string iedName = Attribute(secondIED, "name");
                    XmlNode firstIED = firstDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='IED'][@name='" + iedName + "']");
                    if (firstIED == null)
                    {
                        InsertBeforeTemplates(firstDoc, firstDoc.ImportNode(secondIED, true));
                    }
                    else
                    {
                        MergeDatasets(firstDoc, firstIED, secondIED, UseLatest);
                    }
                }

                MergeCommunication(firstDoc, secondDoc);
                MergeChildrenById(firstDoc, secondDoc, "DataTypeTemplates", "id");

                foreach (XmlNode section in secondDoc.DocumentElement.ChildNodes)
                {
                    if (section.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    string name = section.LocalName;
                    if (name == "Header" || name == "Communication" || name == "IED" || name == "DataTypeTemplates")
                    {
                        continue;
                    }
                    string xpath = "/*[local-name()='SCL']/*[local-name()='" + name + "']";
                    string type = Attribute(section, "type");
                    if (type.Length > 0)
                    {
                        xpath += "[@type='" + type + "']";
                    }
                    if (firstDoc.SelectSingleNode(xpath) == null)
                    {
                        firstRoot.AppendChild(firstDoc.ImportNode(section, true));
                    }
                }

                firstDoc.Save(MergedFile);
                MessageBox.Show(strMergedSucce + ".", frmParent.informationMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                MessageBox.Show(strUnablMerge + ".", frmParent.FailedMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private static XmlDocument Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            return doc;
        }

        private static string Attribute(XmlNode node, string name)
        {
            return node.Attributes != null && node.Attributes[name] != null ? node.Attributes[name].Value : "";
        }

        private static void InsertBeforeTemplates(XmlDocument doc, XmlNode node)
        {
            XmlNode templates = doc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='DataTypeTemplates']");
            if (templates != null)
            {
                doc.DocumentElement.InsertBefore(node, templates);
            }
            else
            {
                doc.DocumentElement.AppendChild(node);
            }
        }

        /// <summary>
        /// Datasets of an IED both files hold, matched by logical device and dataset name.
        /// </summary>
        private void MergeDatasets(XmlDocument firstDoc, XmlNode firstIED, XmlNode secondIED, bool UseLatest)
        {
            foreach (XmlNode secondLD in secondIED.SelectNodes(".//*[local-name()='LDevice']"))
            {
                string ldInst = Attribute(secondLD, "inst");
                XmlNode firstLD = firstIED.SelectSingleNode(".//*[local-name()='LDevice'][@inst='" + ldInst + "']");
                if (firstLD == null)
                {
                    XmlNode server = firstIED.SelectSingleNode(".//*[local-name()='Server']");
                    if (server != null)
                    {
                        server.AppendChild(firstDoc.ImportNode(secondLD, true));
                    }
                    continue;
                }
                XmlNode firstLN0 = firstLD.SelectSingleNode("*[local-name()='LN0']");
                foreach (XmlNode secondDataset in secondLD.SelectNodes("*[local-name()='LN0']/*[local-name()='DataSet']"))
                {
                    string datasetName = Attribute(secondDataset, "name");
                    XmlNode firstDataset = firstLN0 == null ? null : firstLN0.SelectSingleNode("*[local-name()='DataSet'][@name='" + datasetName + "']");
                    if (firstDataset == null)
                    {
                        if (firstLN0 != null)
                        {
                            firstLN0.AppendChild(firstDoc.ImportNode(secondDataset, true));
                        }
                    }
                    else if (firstDataset.InnerXml != secondDataset.InnerXml && !UseLatest)
                    {
                        string sMessage = Attribute(firstIED, "name") + ldInst + "/" + datasetName + " " + strLatestFile + "?";
                        if (MessageBox.Show(sMessage, frmParent.confirmMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            firstLN0.ReplaceChild(firstDoc.ImportNode(secondDataset, true), firstDataset);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subnetworks by name; within a subnetwork the connected access points by IED and access
        /// point name.
        /// </summary>
        private static void MergeCommunication(XmlDocument firstDoc, XmlDocument secondDoc)
        {
            XmlNode firstComm = firstDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='Communication']");
            XmlNode secondComm = secondDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='Communication']");
            if (secondComm == null)
            {
                return;
            }
            if (firstComm == null)
            {
                XmlNode header = firstDoc.SelectSingleNode("/*[local-name()='SCL']/*[local-name()='Header']");
                firstDoc.DocumentElement.InsertAfter(firstDoc.ImportNode(secondComm, true), header);
                return;
            }
            foreach (XmlNode secondSubNet in secondComm.SelectNodes("*[local-name()='SubNetwork']"))
            {
                XmlNode firstSubNet = firstComm.SelectSingleNode("*[local-name()='SubNetwork'][@name='" + Attribute(secondSubNet, "name") + "']");
                if (firstSubNet == null)
                {
                    firstComm.AppendChild(firstDoc.ImportNode(secondSubNet, true));
                    continue;
                }
                foreach (XmlNode secondAP in secondSubNet.SelectNodes("*[local-name()='ConnectedAP']"))
                {
                    if (firstSubNet.SelectSingleNode("*[local-name()='ConnectedAP'][@iedName='" + Attribute(secondAP, "iedName") + "'][@apName='" + Attribute(secondAP, "apName") + "']") == null)
                    {
                        firstSubNet.AppendChild(firstDoc.ImportNode(secondAP, true));
                    }
                }
            }
        }

        private static void MergeChildrenById(XmlDocument firstDoc, XmlDocument secondDoc, string sectionName, string idAttribute)
        {
            string xpath = "/*[local-name()='SCL']/*[local-name()='" + sectionName + "']";
            XmlNode secondSection = secondDoc.SelectSingleNode(xpath);
            if (secondSection == null)
            {
                return;
            }
            XmlNode firstSection = firstDoc.SelectSingleNode(xpath);
            if (firstSection == null)
            {
                firstDoc.DocumentElement.AppendChild(firstDoc.ImportNode(secondSection, true));
                return;
            }
            foreach (XmlNode child in secondSection.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (firstSection.SelectSingleNode("*[local-name()='" + child.LocalName + "'][@" + idAttribute + "='" + Attribute(child, idAttribute) + "']") == null)
                {
                    firstSection.AppendChild(firstDoc.ImportNode(child, true));
                }
            }
        }
    }
}
