using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>Brightness tool: name, thresholds (0..255) and the measured value.</summary>
    public class BrightnessParams2 : ToolParamsView<BrightnessTool>
    {
        public BrightnessParams2() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Value", t => t.BrightnessValue);
            Number("Threshold", (int)Tool.ParamViewType.BRIGHTNESS, t => t.BrightnessThreshold, 0, 255);
            Number("MaxThreshold", (int)Tool.ParamViewType.BRIGHTNESS_MAX_THRESHOLD, t => t.BrightnessMaxThreshold, 0, 255);
        }
    }

    /// <summary>Brightness tool, expert: the grey value limits and the reversed result.</summary>
    public class BrightnessParamsAdv2 : ToolParamsView<BrightnessTool>
    {
        public BrightnessParamsAdv2() : base(true)
        {
            Number("MinValue", (int)Tool.ParamViewType.BRIGHTNESS_MIN, t => t.BrightnessMinValue, 0, 255);
            Number("MaxValue", (int)Tool.ParamViewType.BRIGHTNESS_MAX, t => t.BrightnessMaxValue, 0, 255);
            Check("Reverse", (int)Tool.ParamViewType.NOTGATEVIEW, t => t.Reversed);
        }
    }

    /// <summary>
    /// Contrast tool, its only view. The thresholds are 0..1 floats shown in %; the gain is a float
    /// between the tool's gain limits.
    /// </summary>
    public class ContrastParams2 : ToolParamsView<ContrastTool>
    {
        public ContrastParams2() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Value", t => t.ContrastValue * 100);
            Number("Threshold", 5, t => t.ContrastThreshold, 0, 100, typeof(float), 100);
            Number("MaxThreshold", 12, t => t.MaxContrastThreshold, 0, 100, typeof(float), 100);
            Number("Gain", 6, t => t.ContrastGain, 0, 10, typeof(float), 1, 1);
            Check("Reverse", 11, t => t.Reversed);
            Button("Delete", (int)eventType.DELETE_TOOL_CALLED, null);
        }
    }
}
