using System;
using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// Data Matrix and QR code readers (DataMatrixTool): name, the check (type, expected string,
    /// count and quality limits, character count), what was read and delete. ParamChanged only
    /// announces codes 5..8 and 11, so the view writes the tool first.
    /// </summary>
    public class CodeParams : ToolParamsView<DataMatrixTool>
    {
        public CodeParams() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Decoded", t => t.DECODED_STRING == null ? "" : string.Join(", ", t.DECODED_STRING));
            Readout("Quality", t => t.QUALITY_VALUE);
            Number("CheckType", 11, t => t.CHECK_TYPE, 0, 3).Set = (t, v) => t.CHECK_TYPE = (int)v;
            Entry("ExpectedString", 11, t => t.EXPECTED_STRINGS == null ? "" : string.Join(",", t.EXPECTED_STRINGS)).Set = (t, v) => t.EXPECTED_STRINGS = ((string)v).Split(',');
            Number("ExpectedMin", 11, t => t.EXPECTED_MIN, 0, 100).Set = (t, v) => t.EXPECTED_MIN = (int)v;
            Number("ExpectedMax", 11, t => t.EXPECTED_MAX, 0, 100).Set = (t, v) => t.EXPECTED_MAX = (int)v;
            Number("ExpectedQuality", 11, t => t.EXPECTED_QUALITY, 0, 100).Set = (t, v) => t.EXPECTED_QUALITY = (int)v;
            Check("CharCountEnabled", 11, t => t.CHAR_COUNT_ENABLED).Set = (t, v) => t.CHAR_COUNT_ENABLED = (bool)v;
            Number("MinCharCount", 11, t => t.MIN_CHAR_COUNT, 0, 3116).Set = (t, v) => t.MIN_CHAR_COUNT = (int)v;
            Number("MaxCharCount", 11, t => t.MAX_CHAR_COUNT, 0, 3116).Set = (t, v) => t.MAX_CHAR_COUNT = (int)v;
            Button("Delete", (int)eventType.DELETE_TOOL_CALLED, null);
        }
    }

    /// <summary>
    /// Reader modes of the expert view: cell colour (5), mirror (6), then the Data Matrix speed
    /// (7) and label (8) modes or the QR mode (7), and automatic settings (11).
    /// </summary>
    public class CodeParamsAdv : ToolParamsView<DataMatrixTool>
    {
        public CodeParamsAdv(bool qr) : base(true)
        {
            Number("CellColor", 5, t => t.CELL_COLOR, 0, 3).Set = (t, v) => t.CELL_COLOR = (int)v;
            Number("MirrorMode", 6, t => t.MIRROR_MODE, 0, 3).Set = (t, v) => t.MIRROR_MODE = (int)v;
            if (qr)
                Number("QRMode", 7, t => t.QR_MODE, 0, 3).Set = (t, v) => t.QR_MODE = (int)v;
            else
            {
                Number("SpeedMode", 7, t => t.SPEED_MODE, 0, 3).Set = (t, v) => t.SPEED_MODE = (int)v;
                Number("LabelMode", 8, t => t.LABEL_MODE, 0, 3).Set = (t, v) => t.LABEL_MODE = (int)v;
            }
            Check("Auto", 11, t => t.AUTO).Set = (t, v) => t.AUTO = (bool)v;
        }
    }

    public class DMParams : CodeParams { }

    public class QRParams : CodeParams { }

    public class DMParamsAdv : CodeParamsAdv
    {
        public DMParamsAdv() : base(false) { }
    }

    public class QRParamsAdv : CodeParamsAdv
    {
        public QRParamsAdv() : base(true) { }
    }

    /// <summary>
    /// Bar code reader: name, expected code type, the check, what was read and delete. Like the
    /// 2D readers, ParamChanged only announces codes 5..9, 11 and 12, so the view writes the tool.
    /// </summary>
    public class BCParams : ToolParamsView<BarcodeTool>
    {
        public BCParams() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Decoded", t => t.DECODED_STRING == null ? "" : string.Join(", ", t.DECODED_STRING));
            Readout("Quality", t => t.QUALITY_VALUE);
            Array types = Enum.GetValues(typeof(BC_CODE_TYPES));
            object[] values = new object[types.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = (int)types.GetValue(i);
            Choice("CodeType", 5, t => (int)t.EXPECTED_TYPE_CODE, Enum.GetNames(typeof(BC_CODE_TYPES)), values).Set = (t, v) => t.EXPECTED_TYPE_CODE = (BC_CODE_TYPES)(int)v;
            Number("CheckType", 6, t => t.CHECK_TYPE, 0, 3).Set = (t, v) => t.CHECK_TYPE = (int)v;
            Entry("ExpectedString", 7, t => t.EXPECTED_STRINGS == null ? "" : string.Join(",", t.EXPECTED_STRINGS)).Set = (t, v) => t.EXPECTED_STRINGS = ((string)v).Split(',');
            Number("ExpectedMin", 8, t => t.EXPECTED_MIN, 0, 100).Set = (t, v) => t.EXPECTED_MIN = (int)v;
            Number("ExpectedMax", 8, t => t.EXPECTED_MAX, 0, 100).Set = (t, v) => t.EXPECTED_MAX = (int)v;
            Number("ExpectedQuality", 9, t => t.EXPECTED_QUALITY, 0, 100).Set = (t, v) => t.EXPECTED_QUALITY = (int)v;
            Button("Delete", (int)eventType.DELETE_TOOL_CALLED, null);
        }
    }

    /// <summary>Bar code reader, expert: character count, check sums and decoding options.</summary>
    public class BCParamsAdv : ToolParamsView<BarcodeTool>
    {
        public BCParamsAdv() : base(true)
        {
            Check("CharCountEnabled", 11, t => t.CHAR_COUNT_ENABLED).Set = (t, v) => t.CHAR_COUNT_ENABLED = (bool)v;
            Number("MinCharCount", 11, t => t.MIN_CHAR_EXPECTED, 0, 200).Set = (t, v) => t.MIN_CHAR_EXPECTED = (int)v;
            Number("MaxCharCount", 11, t => t.MAX_CHAR_EXPECTED, 0, 200).Set = (t, v) => t.MAX_CHAR_EXPECTED = (int)v;
            Check("CheckSumC39", 12, t => t.CHECK_SUM_C39).Set = (t, v) => t.CHECK_SUM_C39 = (bool)v;
            Check("CheckSumI25", 12, t => t.CHECK_SUM_I25).Set = (t, v) => t.CHECK_SUM_I25 = (bool)v;
            Check("ShortInterleaved", 12, t => t.SHORT_INTERLEAVED).Set = (t, v) => t.SHORT_INTERLEAVED = (bool)v;
            Check("Auto", 12, t => t.AUTO).Set = (t, v) => t.AUTO = (bool)v;
        }
    }
}
