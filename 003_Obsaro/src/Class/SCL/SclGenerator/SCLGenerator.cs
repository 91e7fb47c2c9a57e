/*
 * Generates SCL output from IEDs: the constructors build an SCL object and serialize it to the
 * given file, while GetSCLInstance returns the object without writing. Every entry point first
 * clears earlier generation messages and sets the two static flags, then builds.
 */
namespace Obsaro.Class.SCL.SclGenerator
{
    using System.Xml.Serialization;
    using System.Windows.Forms;
    using System;
    using System.IO;

    public class SCLGenerator
    {
        /// <summary>
        /// These are static, so all instances share them; each call overwrites both flags, and the
        /// most recent call's values stay in effect.
        /// </summary>
        public static bool m_isSimulation = false;
        public static bool m_ValidateData = true;
        public SCLGenerator()
        {
        }
        public SCLGenerator(IED ied, GlobalVariables globalVars
            , String filename, bool isSimulation, bool validateData)
        {
            if (globalVars._SclFileGenMsgItems != null)
                globalVars._SclFileGenMsgItems.Clear();
            m_ValidateData = validateData;
            m_isSimulation = isSimulation;
            XmlSerializer serializer = new XmlSerializer(typeof(SCL));
            SCL scl = new SCL(globalVars);
            // StreamWriter creates or overwrites the file; the SCL object is fully built before
            // Serialize writes it.
            TextWriter writer = new StreamWriter(filename);
            serializer.Serialize(writer, scl);
            writer.Close();
            writer.Dispose();
        }

        public SCLGenerator(IED[] ieds, GlobalVariables globalVars
            , String filename, bool isSimulation, bool validateData)
        {
            if (globalVars._SclFileGenMsgItems != null)
                globalVars._SclFileGenMsgItems.Clear();
            m_ValidateData = validateData;
            m_isSimulation = isSimulation;
            XmlSerializer serializer = new XmlSerializer(typeof(SCL));
            SCL scl = new SCL(globalVars, ieds);
            TextWriter writer = new StreamWriter(filename);
            serializer.Serialize(writer, scl);
            writer.Close();
            writer.Dispose();
        }
        /// <summary>
        /// Builds the same document as the array constructor for the given IEDs, for callers that
        /// serialize or inspect it themselves.
        /// </summary>
        public SCL GetSCLInstance(IED[] ieds, GlobalVariables globalVars
            , bool isSimulation, bool validateData)
        {
            if (globalVars._SclFileGenMsgItems != null)
                globalVars._SclFileGenMsgItems.Clear();
            m_ValidateData = validateData;
            m_isSimulation = isSimulation;
            return new SCL(globalVars, ieds);
        }
    }
}
