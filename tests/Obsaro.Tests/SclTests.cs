/*
 * Runs the program's SCL reading, schema checking, SCL writing and GOOSE simulation export on
 * temporary copies of fixture files and on a hand-built IED model, then checks the results. The
 * program's internal parser and Program type are reached by reflection. The static constructor
 * copies the schema and the type templates to where the program looks for them. Each test instance
 * works in its own temporary folder. The static paths in GStaticVars are saved when an instance is
 * created and restored in Dispose, so a test that points them at its folder leaves no trace for
 * the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Obsaro;
using Obsaro.Class.SCL.SclGenerator;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;
using Obsaro.Class.Simulation;
using Xunit;

namespace Obsaro.Tests
{
    /// <summary>
    /// The SCL layer: reading SCL files into the IED model (SCLParser), schema validation
    /// (SclSchemaValidator), writing an SCL file from the model (SCLGenerator) and building the
    /// GOOSE simulation file (SimulationUtil, PopulateLeaves). Needs MONO_IOMAP=all, as the program
    /// builds its paths with backslashes.
    /// </summary>
    [Collection("SCL")]
    public class SclTests : IDisposable
    {
        /// <summary>
        /// Folder of the built test assembly, which holds the SclFiles fixtures and the schema and
        /// template copies.
        /// </summary>
        static readonly string TestDir = Path.GetDirectoryName(typeof(SclTests).Assembly.Location);
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each instance gets a distinct
        /// folder, and tests that edit files never share them.
        /// </summary>
        readonly string tmp = Path.Combine(Path.GetTempPath(), "scltest-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs once before the class is first used; overwrite is true so a rerun into a folder
        /// that already holds the files does not throw.
        /// </summary>
        static SclTests()
        {
            // The program reads its schema and type templates from Application.StartupPath, which
            // under the test runner is the runner's folder; the build puts them beside the tests.
            foreach (string rel in new[] { "XSD_1.4/SCL.xsd", "61850Details EDITION 1.xml" })
            {
                string dst = Path.Combine(Application.StartupPath, rel);
                // Needed for the XSD_1.4 subfolder; for the details file the parent is StartupPath
                // itself, and creating an existing folder does nothing.
                Directory.CreateDirectory(Path.GetDirectoryName(dst));
                File.Copy(Path.Combine(TestDir, rel), dst, true);
            }
        }

        /// <summary>
        /// Captured before the test body can change these static paths, so Dispose can put back the
        /// values the process had.
        /// </summary>
        readonly string appDataPath = GStaticVars.AppDataPath;
        readonly string simulationFilePath = GStaticVars._sSimulationFilePath;

        public SclTests()
        {
            Directory.CreateDirectory(tmp);
        }

        public void Dispose()
        {
            GStaticVars.AppDataPath = appDataPath;
            GStaticVars._sSimulationFilePath = simulationFilePath;
            // A failed delete, for example on a file still open, is ignored so cleanup never fails
            // a test that passed.
            try { Directory.Delete(tmp, true); } catch { }
        }

        string Fixture(string name)
        {
            // Tests edit fixtures in place, so they work on this copy and the files under SclFiles
            // stay unchanged.
            string path = Path.Combine(tmp, name);
            File.Copy(Path.Combine(TestDir, "SclFiles", name), path, true);
            return path;
        }

        // SCLParser is internal to the program; the file browser and substation view call it so.
        static bool CallParser(GlobalVariables gv, string method, params object[] args)
        {
            // The parser is looked up by full name and built with the given GlobalVariables; the
            // invoked method's result is cast to bool, so any method called here must return bool.
            Type parser = typeof(GlobalVariables).Assembly.GetType("Obsaro.SCLParser");
            return (bool)parser.GetMethod(method).Invoke(Activator.CreateInstance(parser, gv), args);
        }

        static bool ReadSubstationMessages(GlobalVariables gv, string path)
        {
            // Passes null as the method's second argument.
            return CallParser(gv, "GetGOOSE2SubstationMessages", path, null);
        }

        static DataSet OnlyDataset(GlobalVariables gv, string ied, string ld)
        {
            // Single throws unless the logical device holds exactly one data set, so each caller
            // also checks that count.
            return gv.IEDColl[ied][ld].Datasets.Single();
        }

        // ---- Reading an SCL file's IEDs, logical devices and GOOSE (GOOSE) blocks ----

        [Fact]
        public void ReadsEachIedOfAnScdWithItsGooseMessage()
        {
            GlobalVariables gv = new GlobalVariables();
            Assert.True(ReadSubstationMessages(gv, Fixture("TwoIED.scd")));

            Assert.Equal("127.0.0.1", gv.IEDColl["IEDA"].IPAddress);
            DataSet a = OnlyDataset(gv, "IEDA", "LD0");
            Assert.Equal("DSA", a.DataSetName);
            Assert.Equal("GCB01", a.ControlBlockRef);
            Assert.Equal("IEDA_GOOSE", a.ApplicationID);
            // The reference joins IED name and LD name with no separator, then "/LLN0$" and the
            // data set name: IEDA + LD0 gives "IEDALD0/LLN0$DSA".
            Assert.Equal("IEDALD0/LLN0$DSA", a.DataSetRef);
            Assert.Equal("3", a.ConfigRev);
            Assert.Equal("01-0C-CD-01-00-0A", a.DestMACAddress);
            Assert.Equal("4", a.VLANPriority);
            Assert.Equal("2", a.MinTime);
            Assert.Equal("2000", a.MaxTime);

            DataSet b = OnlyDataset(gv, "IEDB", "PROT");
            Assert.Equal("DSB", b.DataSetName);
            Assert.Equal("7", b.ConfigRev);
            Assert.Equal("01-0C-CD-01-00-0B", b.DestMACAddress);
            // The VLAN ID stays a string, so its leading zeros survive.
            Assert.Equal("005", b.VLANID);
        }

        [Fact]
        public void EveryLogicalDeviceIsReadButOnlyGooseBlocksBecomeMessages()
        {
            GlobalVariables gv = new GlobalVariables();
            Assert.True(ReadSubstationMessages(gv, Fixture("TwoLD.icd")));

            IED ied = gv.IEDColl["IED1"];
            // Count is the number of logical devices read into the IED.
            Assert.Equal(2, ied.Count);
            // LD0 also holds a report and an SV control block; CTRL has only a data set.
            Assert.Equal("DS_GOOSE", OnlyDataset(gv, "IED1", "LD0").DataSetName);
            Assert.Empty(ied["CTRL"].Datasets);
        }

        [Fact]
        public void ADataSetReferenceEndingInDollarStopsTheLoad()
        {
            string path = Fixture("TwoIED.scd");
            // Rewrites the data set attribute so the reference ends in "$"; the load must then
            // report failure.
            File.WriteAllText(path, File.ReadAllText(path).Replace("datSet=\"DSA\"", "datSet=\"LLN0$\""));
            Assert.False(ReadSubstationMessages(new GlobalVariables(), path));
        }

        [Fact]
        public void ReadsTheMessagesAndDataItemsOfAVersionOneProjectFile()
        {
            // Placeholders: {0} item GUID, {1} stored default value, {2} label, {3} data type;
            // both items point at data set g1, the GOOSE message.
            string item = "<anyType><DataSetID>g1</DataSetID><GUID>{0}</GUID><DefaultValue><F6Value>{1}</F6Value></DefaultValue>"
                + "<ShowLiveData>false</ShowLiveData><SCLDetail/><DefaultLabel>{2}</DefaultLabel><DataType>{3}</DataType><GNsUsing/><GPsUsing/></anyType>";
            string path = Path.Combine(tmp, "Station.gcx");
            // A GSSE message of another IED comes first.
            File.WriteAllText(path, "<TestConfiguration><Substation><DataSets><anyType><MessageType>GSSE</MessageType>"
                + "<GCRef>IEDB/LLN0$GO$GCB09</GCRef><DSRef>IEDB/LLN0$DSB</DSRef><MacAddress>01-0C-CD-01-00-0B</MacAddress><GUID>g0</GUID>"
                + "<StoredAppID>IEDB_GSSE</StoredAppID><VLanID>000</VLanID><VLanPriority>4</VLanPriority><ConfRev>1</ConfRev>"
                + "<AppIDNum>11</AppIDNum></anyType><anyType><MessageType>GOOSE</MessageType>"
                + "<GCRef>IEDA/LLN0$GO$GCB01</GCRef><DSRef>IEDA/LLN0$DSA</DSRef><MacAddress>01-0C-CD-01-00-0A</MacAddress><GUID>g1</GUID>"
                + "<StoredAppID>IEDA_GOOSE</StoredAppID><VLanID>000</VLanID><VLanPriority>4</VLanPriority><ConfRev>3</ConfRev>"
                + "<AppIDNum>4096</AppIDNum></anyType></DataSets><DataItems>"
                + string.Format(item, "i1", "true", "Trip", "Boolean") + string.Format(item, "i2", "C", "Breaker", "BitPair")
                + "</DataItems></Substation></TestConfiguration>");
            GlobalVariables gv = new GlobalVariables();

            // The version one loader takes only the file path.
            Assert.True(CallParser(gv, "FillGOOSE1SubstationMessages", path));

            // The project file carries no LD name, so its messages sit under the empty LD key.
            DataSet ds = gv.IEDColl["IEDA"][""].Datasets.Single();
            // Unlike the SCD read, the data set name here is the whole DSRef text.
            Assert.Equal("IEDA/LLN0$DSA", ds.DataSetName);
            Assert.Equal("IEDA/LLN0$GO$GCB01", ds.ControlBlockRef);
            Assert.Equal("IEDA_GOOSE", ds.ApplicationID);
            // AppIDNum is shown in hex: 4096 is 0x1000, giving "1000".
            Assert.Equal("1000", ds.GooseAPPID);
            Assert.Equal("3", ds.ConfigRev);
            Assert.True(ds.ISGoose);
            // The GSSE message is still read, but is not flagged as GOOSE.
            Assert.False(gv.IEDColl["IEDB"][""].Datasets.Single().ISGoose);
            Assert.Equal(new[] { "Boo", "DNA" }, ds.DAs.Select(d => d.Name).ToArray());
            // The Boolean's "true" is stored as "1" and the bit pair's "C" as "2 (10)".
            Assert.Equal(new[] { "1", "2 (10)" }, ds.DAs.Select(d => d.DefaultValue).ToArray());
            Assert.Equal(new[] { "Trip", "Breaker" }, ds.DAs.Select(d => d.DefaultLabel).ToArray());
            // Shown in the GOOSE editor's item tree, the bit pair keeps its value.
            TreelistVew tree = new TreelistVew();
            // Ten plain columns give the display call a tree to fill; only the model's value is
            // checked afterwards.
            for (int i = 0; i < 10; i++) tree.Columns.Add(new TreeListColumn("c" + i));
            gv.DisplayDatasetItemInTreeListView(tree, ds, 1, 1, null);
            Assert.Equal("2 (10)", ds.DAs[1].DefaultValue);
        }

        // ---- Schema validation ----

        [Fact]
        public void AGoodFilePassesAndABrokenOneReportsEachError()
        {
            // The second argument is passed as 1 in every call here; a passing file yields the
            // text "success".
            Assert.Equal("success", new SclSchemaValidator().Validate(Fixture("TwoLD.icd"), 1).ToString());

            string path = Fixture("TwoIED.scd");
            string[] lines = File.ReadAllLines(path);
            // FindIndex is zero-based, so adding 1 gives the one-based line number the validator
            // reports.
            int line = Array.FindIndex(lines, l => l.Contains("name=\"GCB02\"")) + 1;
            // Removing the attribute together with its trailing space keeps the rest of the
            // element well formed.
            lines[line - 1] = lines[line - 1].Replace("name=\"GCB02\" ", "");
            File.WriteAllLines(path, lines);

            string result = new SclSchemaValidator().Validate(path, 1).ToString();
            Assert.StartsWith("Validation failed for file: " + path, result);
            Assert.Contains("Error:,", result);
            Assert.Contains("'name'", result);
            // The report puts ":," before the line number and ends each error with "\n", so this
            // matches exactly the broken line.
            Assert.Contains(":," + line + "\n", result);
        }

        [Fact]
        public void AnXmlFileWithoutAnSclRootIsRejected()
        {
            string path = Path.Combine(tmp, "other.xml");
            File.WriteAllText(path, "<Other/>");
            Assert.StartsWith("The file is not a valid SCL file!", new SclSchemaValidator().Validate(path, 1).ToString());
        }

        // ---- Writing an SCL file from the model and reading it back ----

        // The standard type templates, as the simulation job loads them into Program (internal).
        static void LoadTemplate()
        {
            // The deserialized templates go into a static field, so they stay set for the whole
            // process; each generator test loads them again rather than relying on test order.
            using (FileStream fs = File.OpenRead(Path.Combine(Application.StartupPath, "61850Details EDITION 1.xml")))
                typeof(GlobalVariables).Assembly.GetType("Obsaro.Program").GetField("_TemplateStadard")
                    .SetValue(null, new XmlSerializer(typeof(DataTypeTemplate)).Deserialize(fs));
        }

        /// <summary>
        /// One IED as discovery leaves it: the leaves of LD0, also in its tree file in the
        /// application data folder, a data set with two leaves, and the GOOSE block sending it.
        /// </summary>
        IED MakeIed(GlobalVariables gv)
        {
            IED ied = new IED("IED1", "00-00-00-00-00-01", "127.0.0.1") { AccessPointName = "S1" };
            LogicalDevice ld = new LogicalDevice("IED1", "LD0", 1, 0, 0, 0, 1, "IED1", 0, 0, false);
            ied.Add(ld);
            // The IED is also registered in the collection under access point "S1".
            gv.IEDColl.AddIED(ied, "S1");

            // Each entry: leaf name, type, number of LN elements it closes in the tree file.
            var leaves = new[] {
                Tuple.Create("LLN0", "RT_STR_START", 0), Tuple.Create("LLN0$ST", "RT_STR_START", 0),
                Tuple.Create("LLN0$ST$Mod", "RT_STR_START", 0), Tuple.Create("LLN0$ST$Mod$stVal", "RT_INTEGER", 4),
                Tuple.Create("GGIO1", "RT_STR_START", 0), Tuple.Create("GGIO1$ST", "RT_STR_START", 0),
                Tuple.Create("GGIO1$ST$Ind1", "RT_STR_START", 0), Tuple.Create("GGIO1$ST$Ind1$stVal", "RT_BOOL", 1),
                Tuple.Create("GGIO1$ST$Ind1$q", "RT_BIT_STRING", 4) };
            // Item3 closes that many LN elements, so nesting follows the leaf paths: LLN0, ST, Mod
            // and stVal open four and stVal closes all four; GGIO1, ST, Ind1 and stVal open four,
            // stVal closes one, and q closes itself plus Ind1, ST and GGIO1, leaving nine opened
            // and nine closed.
            StringBuilder tree = new StringBuilder("<IED Name=\"IED1\"><LD Name=\"LD0\">");
            foreach (var l in leaves)
            {
                tree.Append("<LN Leaf=\"" + l.Item1 + "\" IEC61850type=\"" + l.Item2 + "\" SCADAtype=\"\" drvrName=\"" + l.Item1
                    + "\" LD=\"LD0\" IED=\"IED1\">");
                for (int i = 0; i < l.Item3; i++)
                    tree.Append("</LN>");
                LEAF leaf = new LEAF();
                // The same leaf names also go into the model's LD0 leaf list, so the tree file and
                // the model agree.
                leaf.AddLEAFValues(ld, l.Item1, l.Item2, "", l.Item1);
                ld.Leaves.Add(leaf);
            }
            tree.Append("</LD></IED>");
            // Points the application data folder at the test folder, where the tree file is
            // written; Dispose restores the old path.
            GStaticVars.AppDataPath = tmp;
            Directory.CreateDirectory(Path.Combine(tmp, "IEC61850"));
            File.WriteAllText(Path.Combine(tmp, "IEC61850", "IED1-0-Tree.xml"), tree.ToString());

            DataSet ds = new DataSet("DS1", "IED1LD0/LLN0$GO$GCB01", "IED1_G1", 2, 0) { DataSetRef = "IED1LD0/LLN0$DS1", LDName = "LD0", IEDName = "IED1" };
            foreach (string name in new[] { "GGIO1$ST$Ind1$stVal", "GGIO1$ST$Ind1$q" })
            {
                LEAF l = new LEAF();
                // Data set leaves carry only their name and LD; the IED name is set separately
                // below.
                l.AddLEAFValues(name, "", "", name, "", "", "LD0");
                l.IEDName = "IED1";
                ds.Leaves.Add(l);
            }
            ld.Datasets.Add(ds);
            // The block carries MinTime 4 and MaxTime 1000, the values the read-back test expects
            // in the written file.
            ld.GOCBs.Add(new GOCBINFO("LLN0$GO$GCB01", "IED1_G1", "IED1LD0/LLN0$DS1", "000", "4", "01-0C-CD-01-00-01", "0001", "1",
                1000, 4, 2, false, "ms", "ms"));
            return ied;
        }

        [Fact]
        public void GeneratesAnSclFileFromTheModelThatReadsBack()
        {
            LoadTemplate();
            GlobalVariables gv = new GlobalVariables();
            gv.fromSCLGeneration = true;
            IED ied = MakeIed(gv);
            // LLN0's setting group control block, which the Services element announces.
            string tree = Path.Combine(tmp, "IEC61850", "IED1-0-Tree.xml");
            // Adds the setting group control block as one more LN subtree just before the LD
            // closes, in the same form as the other leaves.
            File.WriteAllText(tree, File.ReadAllText(tree).Replace("</LD>", "<LN Leaf=\"LLN0$SP$SGCB\" IEC61850type=\"RT_STR_START\" SCADAtype=\"\" drvrName=\"\" LD=\"LD0\" IED=\"IED1\">"
                + "<LN Leaf=\"LLN0$SP$SGCB$NumOfSG\" IEC61850type=\"RT_INTEGER\" SCADAtype=\"\" drvrName=\"\" LD=\"LD0\" IED=\"IED1\"/></LN></LD>"));
            string path = Path.Combine(tmp, "IED1.icd");
            // The block's MaxTime is counted in seconds, its MinTime in milliseconds.
            ied["LD0"].GOCBs[0].MaxTimeUnit = "s";

            // The constructor itself writes the file; no further call is made before reading it.
            new SCLGenerator(new[] { ied }, gv, path, false, true);

            Assert.Contains("<SettingGroups", File.ReadAllText(path));
            Assert.Equal("success", new SclSchemaValidator().Validate(path, 1).ToString());
            GlobalVariables back = new GlobalVariables();
            Assert.True(ReadSubstationMessages(back, path));
            Assert.Equal("127.0.0.1", back.IEDColl["IED1"].IPAddress);
            DataSet ds = OnlyDataset(back, "IED1", "LD0");
            Assert.Equal("DS1", ds.DataSetName);
            Assert.Equal("GCB01", ds.ControlBlockRef);
            Assert.Equal("IED1_G1", ds.ApplicationID);
            Assert.Equal("01-0C-CD-01-00-01", ds.DestMACAddress);
            // The file has MinTime 4 and MaxTime 1000, and the model's block keeps its own.
            GOCBINFO gocb = ied["LD0"].GOCBs[0];
            // All four times are joined into one string, so a single assertion checks the file's
            // values and the model's unchanged ones.
            Assert.Equal("4 1000 4 1000", ds.MinTime + " " + ds.MaxTime + " " + gocb.MinTime + " " + gocb.MaxTime);
            // Each time keeps its own unit.
            XmlDocument icd = new XmlDocument();
            icd.Load(path);
            // local-name() matches the elements whatever their namespace, so no namespace manager
            // is needed here.
            Assert.Equal("ms s", icd.SelectSingleNode("//*[local-name()='GSE']/*[local-name()='MinTime']/@unit").Value + " "
                + icd.SelectSingleNode("//*[local-name()='GSE']/*[local-name()='MaxTime']/@unit").Value);
        }

        [Fact]
        public void NumberedReportBlocksBecomeOneReportControlWithTheirCount()
        {
            LoadTemplate();
            GlobalVariables gv = new GlobalVariables();
            gv.fromSCLGeneration = true;
            IED ied = MakeIed(gv);
            LogicalDevice ld = ied["LD0"];
            // Both blocks share the base name brcbA and differ only in their two-digit suffix.
            foreach (string rcb in new[] { "LLN0$BR$brcbA01", "LLN0$BR$brcbA02" })
                ld.BRCBs.Add(new RCB_INFO(100, 1000, 1, "0110100100", "011011", true, rcb, "IED1/brcbA", "IED1LD0/LLN0$DS1", rcb, 0));
            string path = Path.Combine(tmp, "IED1.icd");

            new SCLGenerator(new[] { ied }, gv, path, false, true);

            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            // The SCL elements are in this namespace, and XPath 1.0 needs a prefix to match them.
            ns.AddNamespace("s", "http://www.iec.ch/61850/2003/SCL");
            XmlNodeList rc = doc.SelectNodes("//s:LN0/s:ReportControl", ns);
            Assert.Equal(1, rc.Count);
            Assert.Equal("brcbA", rc[0].Attributes["name"].Value);
            Assert.Equal("DS1", rc[0].Attributes["datSet"].Value);
            // max is the number of numbered blocks merged into the one element: 01 and 02 give 2.
            Assert.Equal("2", rc[0].SelectSingleNode("s:RptEnabled", ns).Attributes["max"].Value);
            Assert.Equal("true", rc[0].SelectSingleNode("s:TrgOps", ns).Attributes["gi"].Value);
            Assert.Equal("false", rc[0].SelectSingleNode("s:OptFields", ns).Attributes["reasonCode"].Value);

            // Interleaved names keep a count each: A01, B01, A02 give brcbA 2 and brcbB 1.
            ld.BRCBs.Insert(1, new RCB_INFO(100, 1000, 1, "0110100100", "011011", true, "LLN0$BR$brcbB01", "IED1/brcbB", "IED1LD0/LLN0$DS1", "LLN0$BR$brcbB01", 0));
            string path2 = Path.Combine(tmp, "IED1b.icd");
            new SCLGenerator(new[] { ied }, gv, path2, false, true);
            doc.Load(path2);
            Assert.Equal("2", doc.SelectSingleNode("//s:LN0/s:ReportControl[@name='brcbA']/s:RptEnabled", ns).Attributes["max"].Value);
            Assert.Equal("1", doc.SelectSingleNode("//s:LN0/s:ReportControl[@name='brcbB']/s:RptEnabled", ns).Attributes["max"].Value);
        }

        // ---- The GOOSE simulation file ----

        [Fact]
        public void BuildsTheSimulationFileWithAUserDefinedItem()
        {
            GlobalVariables gv = new GlobalVariables();
            IED ied = MakeIed(gv);
            // Both the IED flag and the data set flag are set, so the data set is picked for
            // simulation.
            ied.EnablePCSimulation = true;
            DataSet ds = ied["LD0"].Datasets[0];
            ds.EnableGooseSim = true;
            DA item = new DA("Trip", DA.DataTypes.Boolean, ds) { ItemSource = DA.ItemSrc.userDefined };
            ds.DAs.Add(item);
            // The data set also holds the unnumbered native double point and float leaves; a
            // user-defined item of each type is added beside them.
            foreach (string[] native in new[] { new[] { "GGIO1$ST$DPCSO$stVal", "RT_dbpos" }, new[] { "GGIO1$MX$AnIn$instMag$f", "RT_FLOATING_POINT" } })
            {
                LEAF l = new LEAF();
                l.AddLEAFValues(native[0], native[1], "", native[0], "", "", "LD0");
                l.IEDName = "IED1";
                ds.Leaves.Add(l);
            }
            ds.DAs.Add(new DA("Pos", DA.DataTypes.CodedEnum, ds) { ItemSource = DA.ItemSrc.userDefined });
            ds.DAs.Add(new DA("Amps", DA.DataTypes.Float, ds) { ItemSource = DA.ItemSrc.userDefined });
            // The simulation file is written into the test folder; its path is built with a
            // backslash, which is why the class needs MONO_IOMAP.
            GStaticVars._sSimulationFilePath = Path.Combine(tmp, "sim");

            Assert.True(new SimulationUtil(gv).GetGooseEnabledIEDs(gv));

            XmlDocument doc = new XmlDocument();
            // The file name is joined with a backslash to match how the program writes it.
            doc.LoadXml(File.ReadAllText(GStaticVars._sSimulationFilePath + "\\simlFile.xml"));
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", "http://www.iec.ch/61850/2003/SCL");
            Assert.Equal("2003", doc.DocumentElement.Attributes["version"].Value);
            Assert.Equal("GCB01", doc.SelectSingleNode("//s:IED[@name='IED1']//s:LN0/s:GSEControl", ns).Attributes["name"].Value);
            // PopulateLeaves gives the user-defined Boolean a GGIO1 indication to publish.
            Assert.NotNull(doc.SelectSingleNode("//s:LN0/s:DataSet[@name='DS1']/s:FCDA[@lnClass='GGIO'][@doName='Ind2'][@daName='stVal']", ns));
            // The native ones are renamed to DO 1, the sub-object's number on its DO, and the new
            // ones are numbered after them.
            Assert.Equal("Ind1.stVal Ind1.q DPCSO1.stVal AnIn1.instMag.f Ind2.stVal DPCSO2.stVal AnIn2.instMag.f", string.Join(" ",
                doc.SelectNodes("//s:LN0/s:DataSet[@name='DS1']/s:FCDA", ns).Cast<XmlElement>().Select(f => f.GetAttribute("doName") + "." + f.GetAttribute("daName"))));
        }

        [Fact]
        public void OnlyTheRowsPickedForTheRunAreSimulated()
        {
            GlobalVariables gv = new GlobalVariables();
            IED ied = MakeIed(gv);
            ied.EnablePCSimulation = true;
            DataSet ds = ied["LD0"].Datasets[0];
            ds.EnableGooseSim = true;
            ds.DAs.Add(new DA("Trip", DA.DataTypes.Boolean, ds));
            GStaticVars._sSimulationFilePath = Path.Combine(tmp, "sim");
            // DS9 and IED1_G9 match no block of IED1, so the list picks none of its GOOSE
            // messages.
            PCSimInfo other = new PCSimInfo { iedName = "IED1", datSetName = "DS9", appID = "IED1_G9" };

            Assert.True(new SimulationUtil(gv).GetGooseEnabledIEDs(gv, new List<PCSimInfo> { other }));

            // With its only GOOSE block left out, the IED is dropped from the simulation file.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(File.ReadAllText(GStaticVars._sSimulationFilePath + "\\simlFile.xml"));
            // Tag name matching finds no IED element anywhere, proving the IED was left out
            // entirely.
            Assert.Equal(0, doc.GetElementsByTagName("IED").Count);
        }
    }
}
