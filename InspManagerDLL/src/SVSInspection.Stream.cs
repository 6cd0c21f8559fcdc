/*
 * The byte streams exchanged with the sensor and the simulator (and their stand-ins in stubs/).
 * Every Int32 is 4 bytes little-endian (ByteStreamUtilities.ReadInt32LI/WriteInt32LI). A "string"
 * is an Int32 byte count followed by that many UTF-8 bytes; for bytestream versions up to 1.2 every
 * character above 127 is written as '?'. Numbers inside parameter strings use the invariant
 * culture ("12.5", "True"/"False", enums as their number).
 *
 * INSPECTION STREAM (GetSVSInspectionAsStream(version) / LoadSVSInspectionFromStream)
 *   offset 0   4 bytes  ASCII "SVSI"
 *   offset 4   byte     bytestream version major (5 for "5.0", 2 for "2.1")
 *   offset 5   byte     bytestream version minor
 *   offset 6   byte     PreRunMode (0 = execute / NOPRERUN, 1 = teach / preview)
 *   offset 7   byte     ModelType
 *   offset 8   Int32    N: the stream is N + 8 bytes long (the sensor appends the reference image)
 *   offset 12  string   inspection name
 *              Int32    HW_Revision
 *              Int32    ExposureTime, Gain, FrameResolution (0 VGA 640x480, 1 QVGA 320x240, 2 QQVGA 160x120)
 *              Int32    TriggerMode (0 continuous, 1 hardware, 2 software), TriggerPolarity (0 rising,
 *                       1 falling), TriggerDelay, TriggerDivide (the trigger duration)
 *              Int32    IntIllMode, ExtIllMode (0 OFF, 1 NORMAL, 2 POWER)
 *              Int32    T, the number of tools, then T tool records in pool order (a locator first):
 *                Int32   type code: (int) of the tool's WPFResourceLibrary.Shared.ToolType
 *                Int32   sensor code: the ParamsTable tool code for vision tools (BRIGHTNESS 0,
 *                        CONTRAST 1, PATTERNMATCH 2, CONTOURMATCH 3, EDGECOUNT 4, OCV 5, DATAMATRIX 6,
 *                        BARCODE 7, WIDTH 9, POSITIONLOCATOR 10, SVEPATTERNMATCH 13), -1 for vision
 *                        tools without one (OCR, shape match); logical gates: 100 AND, 101 OR,
 *                        102 NAND, 103 NOR, 104 NOT, 105 XOR, 106 XNOR, 107 MAJORITY
 *                string  tool name
 *                Int32   ROI shape (0 rectangular, 1 circular, 2 elliptical, 3 parallelogram), X, Y,
 *                        width, height (the tool's XRoi, YRoi, WRoi, HRoi: the ROI's top-left corner
 *                        and size on the image), angle in 1/100 degree (all 0 for logical gates)
 *                Int32   I, then I Int32: pool indexes of the tool's inputs
 *                Int32   P, then P pairs (string name, string value): the tool's parameters, e.g.
 *                        brightness: BrightnessThreshold, BrightnessMaxThreshold; contrast:
 *                        ContrastThreshold, MaxContrastThreshold; every tool: Reversed (NOT of result);
 *                        barcode and data matrix: EXPECTED_STRINGS ("A,B,C"); shape match:
 *                        CAPTURE_POINT ("x,y"); pattern and shape match: REMOVED_COMPONENTS, the
 *                        contour pieces the user removed ("x,y x,y;x,y x,y", one piece per ';');
 *                        then the tool's adjustable flags ("Name_Adjustable", "true"/"false")
 *              Int32    4 (outputs), then per output Int32 Mode (OUTPUT_MODES), ActivationLogic,
 *                       Duration, Delay, input pool index (-1 = none)
 *              from version 4.0 only: Int32 image saving Mode (IMG_SAVING_MODES), input pool index (-1 = none)
 *              Int32    F, then F pairs (string name, "true"/"false"): the adjustable flags of the
 *                       inspection and of its camera, trigger and illuminator blocks
 *
 * RESULT BLOCK (LoadInspectionResultFromStream, sensor GETINSPRESULT / simulator RESINSP) and
 * FAST RESULT BLOCK (LoadFastInspectionResultFromStream, sensor GETINSPDIA):
 *   offset 0   Int32    L: block length including these 4 bytes (bytes after L are ignored)
 *   offset 4   Int32    inspection result code: 0 = pass, any other = fail (250 shows a dedicated message)
 *   offset 8   Int32    part counter, pass counter, fail counter
 *   offset 20  Int32    worst execution time, grab time, execution time, output time (microseconds)
 *   offset 36  Int32    T, then T tool records in the pool order of the inspection stream:
 *                Int32   result code (0 = pass, other = fail; for a tool with Reversed set, already reversed)
 *                Int32   execution time (microseconds), part counter, pass counter, fail counter
 *                full block only: Int32 V, then V pairs (string name, string value): result values set
 *                        on the tool by name, e.g. "BrightnessValue" (0..255 grey level) or "ContrastValue" (0..1)
 *              Int32    O, then O Int32: output states (1 = active)
 *              from version 4.0 only: Int32 image saving state (1 = save this image)
 * The version is the inspection's, or the one given to LoadInspectionResultFromStream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using InspManagerDLL.TCPSupport;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;

namespace InspManagerDLL
{
    public partial class SVSInspection
    {
        private static readonly byte[] MAGIC = Encoding.ASCII.GetBytes("SVSI");

        /// <summary>Sensor codes by element class (see the layout above).</summary>
        private static readonly Dictionary<string, int> SensorCodes = new Dictionary<string, int>
        {
            { "SVSBrightnessTool", ParamsTable.GetByte("BRIGHTNESS") }, { "SVSContrastTool", ParamsTable.GetByte("CONTRAST") },
            { "SVSPatternMatch", ParamsTable.GetByte("PATTERNMATCH") }, { "SVSContourMatchTool", ParamsTable.GetByte("CONTOURMATCH") },
            { "SVSEdgeCount", ParamsTable.GetByte("EDGECOUNT") }, { "SVSOcv", ParamsTable.GetByte("OCV") },
            { "SVSDataMatrixTool", ParamsTable.GetByte("DATAMATRIX") }, { "SVSBarcodeTool", ParamsTable.GetByte("BARCODE") },
            { "SVSCalibre", ParamsTable.GetByte("WIDTH") }, { "SVSEdgeLocator", ParamsTable.GetByte("POSITIONLOCATOR") },
            { "SVSSVEPatternMatch", ParamsTable.GetByte("SVEPATTERNMATCH") },
            { "SVSLogicalAND", 100 }, { "SVSLogicalOR", 101 }, { "SVSLogicalNAND", 102 }, { "SVSLogicalNOR", 103 },
            { "SVSLogicalNOT", 104 }, { "SVSLogicalXOR", 105 }, { "SVSLogicalXNOR", 106 }, { "SVSLogicalMAJORITY", 107 }
        };

        /// <summary>The inspection in the sensor/simulator layout of that bytestream version.</summary>
        public byte[] GetSVSInspectionAsStream(string bytestreamVersion)
        {
            bool ascii = IsAsciiOnly(bytestreamVersion);
            string[] parts = bytestreamVersion.Split('.');
            StreamWriter w = new StreamWriter();
            w.Bytes(MAGIC);
            w.Bytes(new byte[] { byte.Parse(parts[0], CultureInfo.InvariantCulture), byte.Parse(parts.Length > 1 ? parts[1] : "0", CultureInfo.InvariantCulture),
                (byte)_preRunMode, (byte)_modelType });
            w.Int(0);
            w.Str(_name, ascii);
            w.Int(_hwRevision);
            w.Int((int)_cmosParams.ExposureTime);
            w.Int((int)_cmosParams.Gain);
            w.Int(_cmosParams.FrameResolution);
            w.Int(_triggerParams.TriggerMode);
            w.Int(_triggerParams.TriggerPolarity);
            w.Int((int)_triggerParams.TriggerDelay);
            w.Int((int)_triggerParams.TriggerDivide);
            w.Int(_illParams.IntIllMode);
            w.Int(_illParams.ExtIllMode);

            w.Int(_toolsPool.Count);
            foreach (LogicalTool tool in _toolsPool)
            {
                int code;
                w.Int((int)tool.ToolType);
                w.Int(SensorCodes.TryGetValue(tool.GetType().Name, out code) ? code : -1);
                w.Str(tool.ToolName, ascii);
                IRoiElement roi = tool as IRoiElement;
                foreach (int v in roi != null ? roi.GetRoi() : new int[ElementIO.RoiNames.Length])
                    w.Int(v);
                w.Int(tool.Inputs.Count);
                foreach (LogicalTool input in tool.Inputs)
                    w.Int(_toolsPool.IndexOf(input));
                List<KeyValuePair<string, string>> parameters = ElementIO.GetParams(tool);
                foreach (string flag in tool.AdjustableFlags)
                    parameters.Add(new KeyValuePair<string, string>(flag, tool.GetAdjustableFlag(flag) ? "true" : "false"));
                w.Int(parameters.Count);
                foreach (KeyValuePair<string, string> p in parameters)
                {
                    w.Str(p.Key, ascii);
                    w.Str(p.Value, ascii);
                }
            }
            w.Int(_outputs.Length);
            foreach (InspOutputParams output in _outputs)
            {
                w.Int((int)output.Mode);
                w.Int(output.ActivationLogic);
                w.Int(output.Duration);
                w.Int(output.Delay);
                w.Int(InputPositions.Of(output, true));
            }
            if (HasImageSaving(bytestreamVersion))
            {
                w.Int((int)_imgSaving.Mode);
                w.Int(InputPositions.Of(_imgSaving, true));
            }
            object[] owners = FlagOwners();
            string[][] flags = FlagNames();
            w.Int(flags[0].Length + flags[1].Length + flags[2].Length + flags[3].Length);
            for (int i = 0; i < owners.Length; i++)
            {
                foreach (string flag in flags[i])
                {
                    w.Str(flag, ascii);
                    w.Str(FlagAccess.Get(owners[i], flag) ? "true" : "false", ascii);
                }
            }
            return w.ToArray(8);
        }

        /// <summary>Rebuilds the inspection from a stream; throws SVSException when it is not one.</summary>
        public void LoadSVSInspectionFromStream(byte[] stream)
        {
            if (stream == null || stream.Length < 12 || Encoding.ASCII.GetString(stream, 0, 4) != "SVSI")
                throw new SVSException("The data is not an inspection stream");
            StreamReader r = new StreamReader(stream, 8);
            if (r.Int() + 8 > stream.Length)
                throw new SVSException("The inspection stream is cut short");
            string version = stream[4] + "." + stream[5];
            _version = new InspVersion(version);
            _modelType = stream[7];
            _name = r.Str();
            _hwRevision = r.Int();
            _cmosParams.ExposureTime = (uint)r.Int();
            _cmosParams.Gain = (uint)r.Int();
            _cmosParams.FrameResolution = (byte)r.Int();
            _triggerParams.TriggerMode = (byte)r.Int();
            _triggerParams.TriggerPolarity = (byte)r.Int();
            _triggerParams.TriggerDelay = (uint)r.Int();
            _triggerParams.TriggerDivide = (uint)r.Int();
            _illParams.IntIllMode = (byte)r.Int();
            _illParams.ExtIllMode = (byte)r.Int();

            _toolsPool.Clear();
            ResetOutputs();
            int count = r.Int();
            List<int[]> inputs = new List<int[]>();
            for (int i = 0; i < count; i++)
            {
                int type = r.Int();
                r.Int();
                SVSInspectionElement element = SVSToolFactory.CreateSVSTool((ToolType)type);
                if (element == null)
                    throw new SVSException("Unknown tool type " + type);
                LogicalTool tool = (LogicalTool)element;
                tool.ToolName = r.Str();
                int[] roi = new int[ElementIO.RoiNames.Length];
                for (int k = 0; k < roi.Length; k++)
                    roi[k] = r.Int();
                if (element is IRoiElement)
                    ((IRoiElement)element).SetRoi(roi);
                int[] toolInputs = new int[r.Int()];
                for (int k = 0; k < toolInputs.Length; k++)
                    toolInputs[k] = r.Int();
                inputs.Add(toolInputs);
                int paramCount = r.Int();
                for (int k = 0; k < paramCount; k++)
                {
                    string name = r.Str();
                    string value = r.Str();
                    if (Array.IndexOf(tool.AdjustableFlags, name) >= 0)
                        tool.SetAdjustableFlag(name, value == "true");
                    else
                        ElementIO.SetParam(tool, name, value);
                }
                ElementIO.KeepType(tool, (ToolType)type);
                _toolsPool.Add(tool);
            }
            for (int i = 0; i < count; i++)
                LinkByIndex((LogicalTool)_toolsPool[i], inputs[i]);

            int outputs = r.Int();
            for (int i = 0; i < outputs; i++)
            {
                InspOutputParams output = _outputs[i];
                output.Mode = (OUTPUT_MODES)r.Int();
                output.ActivationLogic = r.Int();
                output.Duration = r.Int();
                output.Delay = r.Int();
                LinkByIndex(output, new int[] { r.Int() });
            }
            if (HasImageSaving(version))
            {
                _imgSaving.Mode = (IMG_SAVING_MODES)r.Int();
                LinkByIndex(_imgSaving, new int[] { r.Int() });
            }
            object[] owners = FlagOwners();
            string[][] flags = FlagNames();
            int flagCount = r.Int();
            for (int i = 0; i < flagCount; i++)
            {
                string flag = r.Str();
                bool value = r.Str() == "true";
                for (int k = 0; k < owners.Length; k++)
                {
                    if (Array.IndexOf(flags[k], flag) >= 0)
                        FlagAccess.Set(owners[k], flag, value);
                }
            }
            LinkOutputs();
            PreRunMode = stream[6];
            ActivateInspectionEvent(EVENT_LOADED);
        }

        /// <summary>The inspection and its camera, trigger and illuminator blocks, with their flags in FlagNames.</summary>
        private object[] FlagOwners()
        {
            return new object[] { this, _cmosParams, _triggerParams, _illParams };
        }

        private string[][] FlagNames()
        {
            return new string[][] { AdjustableFlags, _cmosParams.AdjustableFlags, _triggerParams.AdjustableFlags, _illParams.AdjustableFlags };
        }

        private void LinkByIndex(LogicalTool tool, int[] positions)
        {
            tool.AllowedInputs = _toolsPool;
            foreach (int position in positions)
            {
                if (position >= 0 && position < _toolsPool.Count)
                    tool.AddInput((LogicalTool)_toolsPool[position]);
            }
        }

        /// <summary>A result block for this inspection's own version; raises event 21.</summary>
        public void LoadInspectionResultFromStream(byte[] results)
        {
            LoadInspectionResultFromStream(results, _version.ToString());
        }

        /// <summary>A result block written for the given bytestream version; raises event 21.</summary>
        public void LoadInspectionResultFromStream(byte[] results, string bytestreamVersion)
        {
            LoadResults(results, bytestreamVersion, false);
            ActivateInspectionEvent(EVENT_RESULTS);
        }

        /// <summary>A fast (statistics) block, without result values; raises event 22.</summary>
        public void LoadFastInspectionResultFromStream(byte[] results)
        {
            LoadResults(results, _version.ToString(), true);
            ActivateInspectionEvent(EVENT_FAST_RESULTS);
        }

        private void LoadResults(byte[] results, string version, bool fast)
        {
            if (results == null || results.Length < 40)
                throw new SVSException("The result block is too short");
            StreamReader r = new StreamReader(results, 0);
            int length = r.Int();
            if (length < 40 || length > results.Length)
                throw new SVSException("The result block length is wrong");
            _intResult = r.Int();
            CurPartCounter = r.Int();
            CurPartPassCounter = r.Int();
            CurPartFailCounter = r.Int();
            CurWorstExecutionTime = r.Int() / 1000.0;
            CurGrabTime = r.Int() / 1000.0;
            CurExecutionTime = r.Int() / 1000.0;
            CurOutputTime = r.Int() / 1000.0;

            int count = r.Int();
            for (int i = 0; i < count; i++)
            {
                LogicalTool tool = i < _toolsPool.Count ? (LogicalTool)_toolsPool[i] : null;
                int intResult = r.Int();
                int time = r.Int();
                int parts = r.Int(), pass = r.Int(), fail = r.Int();
                List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
                int valueCount = fast ? 0 : r.Int();
                for (int k = 0; k < valueCount; k++)
                {
                    string name = r.Str();
                    values.Add(new KeyValuePair<string, string>(name, r.Str()));
                }
                if (tool == null)
                    continue;
                foreach (KeyValuePair<string, string> value in values)
                    ElementIO.SetParam(tool, value.Key, value.Value);
                tool.ExecutionTime = time / 1000.0;
                tool.CurPartCounter = parts;
                tool.CurPartPassCounter = pass;
                tool.CurPartFailCounter = fail;
                tool.IntResult = intResult;
            }
            int outputs = r.Int();
            int[] states = new int[outputs];
            for (int i = 0; i < outputs; i++)
                states[i] = r.Int();
            int imgSaving = HasImageSaving(version) ? r.Int() : -1;
            if (_updateOutputs)
            {
                for (int i = 0; i < outputs && i < _outputs.Length; i++)
                    _outputs[i].IntResult = states[i];
                if (imgSaving >= 0)
                    _imgSaving.IntResult = imgSaving;
            }
            _updateOutputs = true;
        }

        /// <summary>Builds a stream with ByteStreamUtilities; ToArray fills in the length field.</summary>
        private class StreamWriter
        {
            private byte[] _buffer = new byte[256];
            private int _index;

            private void Ensure(int count)
            {
                if (_index + count > _buffer.Length)
                    Array.Resize(ref _buffer, Math.Max(_buffer.Length * 2, _index + count));
            }

            public void Bytes(byte[] bytes)
            {
                Ensure(bytes.Length);
                Array.Copy(bytes, 0, _buffer, _index, bytes.Length);
                _index += bytes.Length;
            }

            public void Int(int value)
            {
                Ensure(4);
                ByteStreamUtilities.WriteInt32LI(value, ref _buffer, ref _index);
            }

            public void Str(string s, bool ascii)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(ascii ? ToAscii(s ?? "") : (s ?? ""));
                Int(bytes.Length);
                Bytes(bytes);
            }

            /// <summary>The stream, with the length of what follows the first 8 bytes written at offset 8.</summary>
            public byte[] ToArray(int lengthOffset)
            {
                byte[] result = new byte[_index];
                Array.Copy(_buffer, result, _index);
                ByteStreamUtilities.WriteInt32LI(_index - 8, ref result, ref lengthOffset);
                return result;
            }
        }

        private class StreamReader
        {
            private byte[] _buffer;
            private int _index;

            public StreamReader(byte[] buffer, int index)
            {
                _buffer = buffer;
                _index = index;
            }

            public int Int()
            {
                if (_index + 4 > _buffer.Length)
                    throw new SVSException("The stream is cut short");
                int value = 0;
                ByteStreamUtilities.ReadInt32LI(ref value, ref _buffer, ref _index);
                return value;
            }

            public string Str()
            {
                int length = Int();
                if (length < 0 || _index + length > _buffer.Length)
                    throw new SVSException("The stream is cut short");
                string s = Encoding.UTF8.GetString(_buffer, _index, length);
                _index += length;
                return s;
            }
        }
    }
}
