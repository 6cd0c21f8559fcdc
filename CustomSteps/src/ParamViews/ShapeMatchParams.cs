using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// Shape match tool used for quality or location (SMCounterParams is the counter's view):
    /// name, match threshold, the score and delete. Codes are paramType, as ShapeMatchTool reads.
    /// </summary>
    public class ShapeMatchParams : ToolParamsView<ShapeMatchTool>
    {
        public ShapeMatchParams() : base(false)
        {
            Entry("Name", (int)paramType._SM_STRING_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Score", t => t.SCORE);
            Number("MatchThreshold", (int)paramType._SM_MATCH_THRESHOLD, t => t.MATCH_THRESHOLD, 0, 100);
            Button("Delete", (int)eventType.DELETE_TOOL_CALLED, null);
        }
    }

    /// <summary>
    /// Shape match tool, expert: search angles and scales, pyramid, optimisation, contour and
    /// area thresholds, grey sensitivity, the metric (locator only), removing the model's contours
    /// (0) or restoring them (1) and testing the pattern.
    /// </summary>
    public class ShapeMatchParamsAdv : ToolParamsView<ShapeMatchTool>
    {
        public ShapeMatchParamsAdv(bool metric) : base(true)
        {
            Number("MinAngle", (int)paramType._SM_MIN_ANGLE, t => t.MIN_ANGLE, -180, 180);
            Number("MaxAngle", (int)paramType._SM_MAX_ANGLE, t => t.MAX_ANGLE, -180, 180);
            Number("AngleStep", (int)paramType._SM_ANGLE_STEP, t => t.ANGLE_STEP, 1, 90);
            Number("MinScale", (int)paramType._SM_MIN_SCALE, t => t.MIN_SCALE, 10, 400);
            Number("MaxScale", (int)paramType._SM_MAX_SCALE, t => t.MAX_SCALE, 10, 400);
            Number("ScaleStep", (int)paramType._SM_SCALE_STEP, t => t.SCALE_STEP, 1, 100);
            Number("PyramidDepth", (int)paramType._SM_PYRAMID_DEPTH, t => t.PYRAMID_DEPTH, 1, 8);
            Number("LowestPyramidLevel", (int)paramType._SM_LOWEST_PYRAMID_LEVEL, t => t.LOWEST_PYRAMID_LEVEL, 0, 8);
            Number("Optimization", (int)paramType._SM_OPTIMIZATION, t => t.OPTIMIZATION, 0, 3);
            Number("ContoursThreshold", (int)paramType._SM_CONTOURS_TH, t => t.CONTOURS_THRESHOLD, 0, 255);
            Number("AreaThreshold", (int)paramType._SM_AREA_TH, t => t.AREA_THRESHOLD, 0, 10000);
            Number("GraySensitivity", (int)paramType._SM_GRAY_SENSITIVITY, t => t.GRAY_SENSITIVITY, 0, 100);
            if (metric)
                Choice("Metric", (int)paramType._SM_METRIC, t => (int)t.METRIC, new[] { "EDGE_BOTH", "EDGE_CLUTTER", "EDGE_COVERAGE", "GRAY_VAR", "GRAY_COR" });
            Button("RemoveContours", (int)paramType._SM_CONTOURS_ADD_REMOVE, 0);
            Button("RestoreContours", (int)paramType._SM_CONTOURS_ADD_REMOVE, 1);
            Button("TestPattern", (int)paramType._SM_TEST_PATTERN, null);
        }
    }

    public class SMCounterParamsAdv : ShapeMatchParamsAdv
    {
        public SMCounterParamsAdv() : base(false) { }
    }

    public class SMQualityParams : ShapeMatchParams { }

    public class SMQualityParamsAdv : ShapeMatchParamsAdv
    {
        public SMQualityParamsAdv() : base(false) { }
    }

    public class SMLocatorParams : ShapeMatchParams { }

    public class SMLocatorParamsAdv : ShapeMatchParamsAdv
    {
        public SMLocatorParamsAdv() : base(true) { }
    }
}
