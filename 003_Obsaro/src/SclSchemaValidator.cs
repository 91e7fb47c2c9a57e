/*
 * Checks an SCL XML file against the schema kept under the application's startup folder and
 * returns its findings as text. Validate loads the schema for the requested version and reads the
 * whole file through a validating reader. The reader's ValidationHandler appends each warning or
 * error to the shared bldr, and Validate then confirms that the root element is SCL. The result is
 * "success", the collected messages under a header, an error sentence, or null when the schema
 * cannot be loaded.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;

namespace Obsaro
{
    public class SclSchemaValidator
    {
        #region Fields
        /// <summary>
        /// Shared by Validate, ValidationHandler and Validate2 for the life of the instance, and
        /// Validate never clears it. A second call on the same object therefore starts with the
        /// first call's text already inside.
        /// </summary>
        StringBuilder bldr = new StringBuilder();
        #endregion

        #region Constructors
        public SclSchemaValidator()
        { }
        #endregion

        #region Public Methods
        public StringBuilder Validate2(string FileName, int version)
        {
            try
            {                
                string filePath = Application.StartupPath;
                XmlReaderSettings settings = new XmlReaderSettings();
                if (version.Equals(2))
                {
                    filePath += "\\XSD_2.0";
                }
                else if (version.Equals(3))
                {
                    filePath += "\\XSD_3.1";
                }
                return null;
            }
            catch (Exception exc)
            {
                LogUtils.Instance.WriteToLog(exc.Message + "\t" + exc.StackTrace);

                bldr.Append("Error: " + exc.Message);
            }
            return bldr;
        }
        private void ValidationHandler(object sender, ValidationEventArgs e)
        {
            bldr.Append(e.Severity + ":," + e.Message + ":," + e.Exception.LineNumber +"\n");
        }
        public StringBuilder Validate(string FileName, int version)
        {
            try
            {
                XmlTextReader reader = new XmlTextReader(FileName);
                if (reader != null)
                {
                    // A null XmlResolver stops the reader from fetching external resources, such
                    // as a DTD the file refers to.
                    reader.XmlResolver = null;
                    XmlSchemaSet schemaSet = new XmlSchemaSet();

                    try
                    {
                        // Versions 1, 2 and 3 select the XSD_1.4, XSD_2.0 and XSD_3.1 folders
                        // under the startup path; any other version adds no schema.
                        if (version == 1)
                            schemaSet.Add("http://www.iec.ch/61850/2003/SCL", Application.StartupPath + "\\XSD_1.4\\SCL.xsd");
                        else if (version == 2)
                            schemaSet.Add("http://www.iec.ch/61850/2003/SCL", Application.StartupPath + "\\XSD_2.0\\SCL.xsd");
                        else if (version == 3)
                            schemaSet.Add("http://www.iec.ch/61850/2003/SCL", Application.StartupPath + "\\XSD_3.1\\SCL.xsd");
                    }
                    catch (Exception exc)
                    {
                        LogUtils.Instance.WriteToLog(exc.Message + "\t" + exc.StackTrace);

                        // This English text is the fallback when the localized text cannot be
                        // loaded. Any failure while loading it is swallowed so the message box
                        // still appears. Returning null tells the caller that no validation ran,
                        // unlike the text results below.
                        string strMsg = "The Schema Files are not there in XSD Folder.";
                        try
                        {
                            string filename = GStaticVars.GetLanguageResourceFile("Message_Labels");
                            ResourceManager manager = new ResourceManager(filename, typeof(frmParent).Assembly);
                            strMsg = manager.GetString("SCLValidatorString1");
                        }
                        catch { }
                        MessageBox.Show(strMsg);
                        
                        return null;
                    }

                    // Create the typed XmlReaderSettings.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.ValidationType = ValidationType.Schema;
                    settings.Schemas = schemaSet;
                    // With a handler attached, schema problems arrive as events written into bldr
                    // instead of as exceptions, so reading continues past them.
                    settings.ValidationEventHandler += new ValidationEventHandler(ValidationHandler);
                    XmlReader xmlReader = XmlReader.Create(reader, settings);

                    bool bSCLFile = false;
                    // The loop reads to the end so that every node is validated. It also records
                    // whether the element at depth 0 is named SCL.
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Depth == 0 && xmlReader.Name == "SCL")
                            bSCLFile = true;
                    }

                    // A file without an SCL root is reported through the XmlException handler, the
                    // same path that malformed XML thrown by Read takes.
                    if (!bSCLFile)
                        throw new XmlException();

                    // No validation event means success; otherwise the header goes in front of the
                    // collected lines.
                    if (bldr.Length == 0)
                        bldr.Append("success");
                    else
                        bldr.Insert(0, "Validation failed for file: " + FileName + "\n\n\n");


                    xmlReader.Close();
                }
            }
            catch (UnauthorizedAccessException unauthexe)
            {
                // Access errors replace everything gathered so far with the exception message
                // alone.
                bldr = new StringBuilder();
                bldr.Append(unauthexe.Message);
            }
            catch (XmlException)
            {
                bldr.Append( "The file is not a valid SCL file! Please check if the file is in SCL format or if the file contains well-formed SCL Xml or if the encoding suggested in the file is same as the actual encoding of the file.");
            }
            catch (Exception exc)
            {
                LogUtils.Instance.WriteToLog(exc.Message + "\t" + exc.StackTrace);

                bldr.Append( "An Error has occurred while validating the SCL File!");
            }

            return bldr;
        }
        #endregion

        #region Private Methods

        private void validationCheck(object sender, ValidationEventArgs args)
        {
        }

        #endregion
    }
}
