/*
 * Checks that an SVSInspection keeps its tools, output links, parameter blocks and flags through
 * XML and byte-stream round trips, that version conversion changes what is written, and that
 * result blocks update results, counters and outputs. Sample builds one fixed inspection, and
 * AssertSameAsSample checks every value it set, so both round-trip tests share one set of
 * expectations. ResultBlock builds a little-endian int block for the result loaders. Each handler
 * is attached to InspectionEvent before the call under test, so the list holds exactly the events
 * that call raised. The last tests cover the static locator and version helpers.
 */
using System.Collections.Generic;
using System.Xml;
using InspManagerDLL;
using InspManagerDLL.TCPSupport;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;
using Xunit;

namespace Tests.InspManagerDLL
{
    /// <summary>
    /// The inspection model under Mono: vision tools need WPF, so these use logical tools,
    /// outputs, image saving and the parameter blocks.
    /// </summary>
    public class SVSInspectionTests
    {
        /// <summary>OR of nothing, then AND fed by the OR; output 2 follows the AND.</summary>
        private static SVSInspection Sample()
        {
            // The "5.0" given here is the bytestream version the XML round trip later expects to
            // read back.
            SVSInspection insp = new SVSInspection("5.0");
            insp.InspectionName = "Caps";
            insp.ModelType = 1;
            insp.HW_Revision = 2;
            insp.InspectionCmosParams.ExposureTime = 1234;
            // ParamsTable turns the names into byte codes; AssertSameAsSample expects 1, 1 and 2
            // for these three settings after a round trip.
            insp.InspectionCmosParams.FrameResolution = ParamsTable.GetByte("QVGA");
            insp.InspectionCmosParams.SetAdjustableFlag("Gain_Adjustable", true);
            insp.InspectionTriggerParams.TriggerMode = ParamsTable.GetByte("HARDWARE");
            insp.InspectionTriggerParams.TriggerDelay = 40;
            insp.InspectionIlluminatorParams.ExtIllMode = ParamsTable.GetByte("POWER");
            SVSInspectionElement or = SVSToolFactory.CreateSVSTool(ToolType.OR);
            ((LogicalTool)or).ToolName = "Gate1";
            insp.AddTool(or);
            SVSInspectionElement and = SVSToolFactory.CreateSVSTool(ToolType.AND);
            ((LogicalTool)and).ToolName = "Gate2";
            ((LogicalTool)and).SetAdjustableFlag("Name_Adjustable", true);
            // Both gates are in the pool before AllowedInputs is assigned and the OR is added as
            // the AND's input.
            insp.AddTool(and);
            ((LogicalTool)and).AllowedInputs = insp.InspectionToolsPool;
            ((LogicalTool)and).AddInput((LogicalTool)or);
            // Index 1 is the second output; the copy is checked at the same index.
            LogicalOutput output = insp.InspectionOutputParams[1];
            output.Mode = OUTPUT_MODES.PART_FAIL;
            output.Delay = 7;
            output.AllowedInputs = insp.InspectionToolsPool;
            output.AddInput((LogicalTool)and);
            insp.ImageSavingMode.Mode = IMG_SAVING_MODES.PART_FAIL;
            return insp;
        }

        private static void AssertSameAsSample(SVSInspection copy)
        {
            Assert.Equal("Caps", copy.InspectionName);
            Assert.Equal(1, copy.ModelType);
            Assert.Equal(2, copy.HW_Revision);
            Assert.Equal(1234u, copy.InspectionCmosParams.ExposureTime);
            Assert.Equal(1, copy.InspectionCmosParams.FrameResolution);
            Assert.Equal(1, copy.InspectionTriggerParams.TriggerMode);
            Assert.Equal(40u, copy.InspectionTriggerParams.TriggerDelay);
            Assert.Equal(2, copy.InspectionIlluminatorParams.ExtIllMode);
            // Two tools in pool order: the OR at 0 and the AND at 1.
            Assert.Equal(2, copy.InspectionToolsPool.Count);
            LogicalTool and = (LogicalTool)copy.GetToolAt(1);
            Assert.Equal("Gate2", and.ToolName);
            // Assert.Same shows the loader wires the AND's input to the copy's own OR object, not
            // to a separate instance.
            Assert.Same(copy.GetToolAt(0), and.Inputs[0]);
            Assert.Equal(OUTPUT_MODES.PART_FAIL, copy.InspectionOutputParams[1].Mode);
            Assert.Equal(7, copy.InspectionOutputParams[1].Delay);
            // InputPosition 1 is the AND's index in the pool, so an output's link is stored and
            // restored as a pool position.
            Assert.Equal(1, copy.InspectionOutputParams[1].InputPosition);
            Assert.Equal(IMG_SAVING_MODES.PART_FAIL, copy.ImageSavingMode.Mode);
            Assert.True(copy.InspectionCmosParams.GetAdjustableFlag("Gain_Adjustable"));
            Assert.True(and.GetAdjustableFlag("Name_Adjustable"));
        }

        [Fact]
        public void XmlRoundTripKeepsToolsOutputsBlocksAndFlags()
        {
            XmlDocument doc = Sample().GetSVSInspectionAsXmlDocument();
            // Built without a version; the version comes from the document, as the later assertion
            // on InspectionVersion shows.
            SVSInspection copy = new SVSInspection();
            List<int> events = new List<int>();
            copy.InspectionEvent += (s, e) => events.Add(e._eventType);

            copy.LoadSVSInspectionFromXmlDocument(doc);

            AssertSameAsSample(copy);
            Assert.Equal("5.0", copy.InspectionVersion.ToString());
            // Loading from XML raises exactly one event, of type 5.
            Assert.Equal(new List<int> { 5 }, events);
        }

        [Fact]
        public void StreamRoundTripWithLengthAtOffset8()
        {
            SVSInspection insp = Sample();
            // PreRunMode is set only here because only the stream test checks that it survives.
            insp.PreRunMode = (int)Inspection.PRERUN_MODE.PRERUN;
            byte[] stream = insp.GetSVSInspectionAsStream("5.0");
            // The int at offset 8 holds the length of everything after the first 8 bytes; a
            // 300-byte stream carries 292 there.
            Assert.Equal(stream.Length, System.BitConverter.ToInt32(stream, 8) + 8);

            // Built as "1.2" so the assertion shows the version read from the stream replaces the
            // constructor's.
            SVSInspection copy = new SVSInspection("1.2");
            copy.LoadSVSInspectionFromStream(stream);

            AssertSameAsSample(copy);
            Assert.Equal("5.0", copy.InspectionVersion.ToString());
            Assert.Equal((int)Inspection.PRERUN_MODE.PRERUN, copy.PreRunMode);
        }

        [Fact]
        public void NotAnInspectionRaisesSVSException()
        {
            XmlDocument doc = new XmlDocument();
            // Well-formed XML whose root is not an inspection must still come out as SVSException.
            doc.LoadXml("<Settings><FwVersion>1.5.0.0</FwVersion></Settings>");
            Assert.Throws<SVSException>(() => new SVSInspection().LoadSVSInspectionFromXmlDocument(doc));
            byte[] cut = Sample().GetSVSInspectionAsStream("5.0");
            // Cutting three bytes leaves the stream shorter than the length it carries, and the
            // loader must report that as SVSException too.
            System.Array.Resize(ref cut, cut.Length - 3);
            Assert.Throws<SVSException>(() => new SVSInspection().LoadSVSInspectionFromStream(cut));
        }

        [Fact]
        public void ConvertVersionChangesWhatIsWritten()
        {
            SVSInspection insp = Sample();
            // Measured with the name "Caps"; "Caf?" is also four characters, so the 8-byte
            // difference checked below comes from the version, not the name.
            int length5 = insp.GetSVSInspectionAsStream("5.0").Length;
            insp.InspectionName = "Café";
            List<int> events = new List<int>();
            insp.InspectionEvent += (s, e) => events.Add(e._eventType);

            insp.ConvertVersion("1.2");

            Assert.Equal("1.2", insp.InspectionVersion.ToString());
            // Conversion to 1.2 turns the é into '?'.
            Assert.Equal("Caf?", insp.InspectionName);
            Assert.Null(insp.GetSVSInspectionAsXmlDocument().DocumentElement["ImageSaving"]);
            byte[] stream = insp.GetSVSInspectionAsStream(insp.InspectionVersion.ToString());
            // Bytes 4 and 5 of the stream hold the major and minor version, 1 and 2.
            Assert.Equal(1, stream[4]);
            Assert.Equal(2, stream[5]);
            Assert.Equal(length5 - 8, stream.Length);
            // Conversion raises exactly one event, of type 13.
            Assert.Equal(new List<int> { 13 }, events);
        }

        /// <summary>A result block as the stand-ins write it: header, two tools, four outputs, image saving.</summary>
        private static byte[] ResultBlock(bool fast, int toolResult)
        {
            // Ten header ints; the first is overwritten below with the block length. Of the rest,
            // 7, 10 and 800 come back as the inspection's IntResult, CurPartCounter and
            // CurExecutionTime 0.8.
            List<int> ints = new List<int> { 0, 7, 10, 8, 2, 900, 100, 800, 50, 2 };
            List<byte> values = new List<byte>();
            for (int tool = 0; tool < 2; tool++)
            {
                // Five ints per tool; only the AND, at index 1, gets toolResult. 1500 is read back
                // as ExecutionTime 1.5 and 9 as CurPartPassCounter.
                ints.AddRange(new[] { tool == 1 ? toolResult : 0, 1500, 10, 9, 1 });
                // The full block carries one more int per tool than the fast block; this is the
                // only difference between the two layouts.
                if (!fast)
                    ints.Add(0);
            }
            // Trailing outputs and image saving; the second output and image saving both read back
            // IntResult 1.
            ints.AddRange(new[] { 4, 0, 1, 0, 0, 1 });
            // The 100 spare bytes lie beyond the length written at index 0, so the loader must go
            // by that length and not by the array size.
            byte[] block = new byte[ints.Count * 4 + 100];
            int index = 0;
            // The full block has 10 + 2×6 + 6 = 28 ints, giving 112; the fast block has 10 + 2×5 +
            // 6 = 26 ints, giving 104.
            ints[0] = ints.Count * 4;
            foreach (int v in ints)
                ByteStreamUtilities.WriteInt32LI(v, ref block, ref index);
            return block;
        }

        [Fact]
        public void ResultBlockSetsResultsCountersAndRaises21_FastRaises22()
        {
            SVSInspection insp = Sample();
            List<int> events = new List<int>();
            insp.InspectionEvent += (s, e) => events.Add(e._eventType);

            // The AND gets result 3; after this load its Result is false with IntResult 3, while
            // the fast block below, with 0, turns Result true.
            insp.LoadInspectionResultFromStream(ResultBlock(false, 3));

            LogicalTool and = (LogicalTool)insp.GetToolAt(1);
            Assert.False(and.Result);
            Assert.Equal(3, and.IntResult);
            Assert.Equal(1.5, and.ExecutionTime);
            Assert.Equal(9, and.CurPartPassCounter);
            Assert.Equal(7, insp.IntResult);
            Assert.False(insp.CurExecutionResult);
            Assert.Equal(10, insp.CurPartCounter);
            Assert.Equal(0.8, insp.CurExecutionTime);
            Assert.Equal(1, insp.InspectionOutputParams[1].IntResult);
            Assert.Equal(1, insp.ImageSavingMode.IntResult);

            insp.LoadFastInspectionResultFromStream(ResultBlock(true, 0));
            Assert.True(and.Result);
            // One event per load: 21 for the full block and 22 for the fast one.
            Assert.Equal(new List<int> { 21, 22 }, events);
        }

        [Fact]
        public void UpdateOutputsFalseLeavesOutputsForOneBlock()
        {
            SVSInspection insp = Sample();
            // While this is false, the next block leaves the outputs unchanged; the second load
            // shows the skip covers only one block.
            insp.UpdateOutputs = false;
            insp.LoadInspectionResultFromStream(ResultBlock(false, 0));
            Assert.Equal(-1, insp.InspectionOutputParams[1].IntResult);

            insp.LoadInspectionResultFromStream(ResultBlock(false, 0));
            Assert.Equal(1, insp.InspectionOutputParams[1].IntResult);
        }

        [Fact]
        public void LocatorNamesOfTheStepBoxesAreLocators()
        {
            // Each name must map to a locator type; the name is passed as the message so a failure
            // says which one failed.
            foreach (string name in new[] { "POSITIONLOCATOR", "PATTERNMATCHLOCATOR", "SVEPATTERNMATCHLOCATOR", "SHAPEMATCHLOCATOR",
                "BARCODELOCATOR", "DATAMATRIXLOCATOR", "QRCODELOCATOR" })
                Assert.True(SVSToolFactory.IsLocator(ParamsTable.GetToolTypeFromString(name)), name);
            // Names close to the locator ones, plus AND, must not be locators.
            foreach (string name in new[] { "BRIGHTNESS", "POSITION", "PATTERNMATCH", "SVEPATTERNMATCH", "SHAPEMATCHQUALITY", "QRCODE", "AND" })
                Assert.False(SVSToolFactory.IsLocator(ParamsTable.GetToolTypeFromString(name)), name);
        }

        [Fact]
        public void FirmwareVersionsMapToBytestreamVersions()
        {
            Assert.Equal("5.0", Versions.GetBytestreamVersionFromFwVersion("1.5.0.0"));
            Assert.Equal("2.1", Versions.GetBytestreamVersionFromFwVersion("1.2.3.1"));
            Assert.Equal("1.2", Versions.GetBytestreamVersionFromFwVersion("1.1.4"));
            // An empty firmware string maps to an empty version, while GetBytestreamVersion with
            // an empty string gives "5.0".
            Assert.Equal("", Versions.GetBytestreamVersionFromFwVersion(""));
            Assert.Equal("5.0", Versions.GetBytestreamVersion(""));
            // Versions compare part by part as numbers, so "2.1" is below "10.0" even though a
            // string compare would put it above, and a missing minor part counts as zero.
            Assert.True(InspVersion.CompareVersions("2.1", "10.0") < 0);
            Assert.Equal(0, InspVersion.CompareVersions("4.0", "4"));
            Assert.Equal(2, Versions.CalculateFirmwareUpdateRoutine("1.5.0.0", "1.1.4"));
            Assert.Equal(0, Versions.CalculateFirmwareUpdateRoutine("1.5.1.0", "1.5.0.0"));
        }
    }
}
