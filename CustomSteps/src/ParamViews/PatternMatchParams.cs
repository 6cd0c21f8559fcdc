using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// Pattern match tool (PatternMatch): name, match and correlation thresholds (0..1 floats, in %),
    /// count limits, what was found and delete.
    /// </summary>
    public class PMLParams : ToolParamsView<PatternMatch>
    {
        public PMLParams() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Found", t => t.NUM_MATCH);
            Readout("Score", t => t.SCORE * 100);
            Number("MatchThreshold", 5, t => t.F_THR, 0, 100, typeof(float), 100);
            Number("CorrelationThreshold", 9, t => t.F_CORRELATION_THR, 0, 100, typeof(float), 100);
            Number("MinCount", 13, t => t.MIN_COUNT, 0, 100);
            Number("MaxCount", 14, t => t.MAX_COUNT, 0, 100);
            Button("Delete", (int)eventType.DELETE_TOOL_CALLED, null);
        }
    }

    /// <summary>Pattern match tool, expert: angles, speed, features and the counter mode.</summary>
    public class PMLParamsAdv : ToolParamsView<PatternMatch>
    {
        public PMLParamsAdv() : base(true)
        {
            Number("MinAngle", 16, t => t.MIN_ANGLE, -180, 180);
            Number("MaxAngle", 15, t => t.MAX_ANGLE, -180, 180);
            Number("QualitySpeed", 6, t => t.QUALITY_SPEED, 0, 1000);
            Number("FeatureMax", 7, t => t.N_FEATURE_MAX, 0, 10000);
            Number("ElectionThreshold", 8, t => t.F_ELECTION_THR, 0, 100, typeof(float), 100);
            Number("HarrisMaxModel", 12, t => t.N_HARRIS_MAX_MODEL, 0, 100000, typeof(uint));
            Check("CounterMode", 11, t => t.N_COUNTER_MODE, typeof(int));
        }
    }

    /// <summary>
    /// SVE pattern match tool, expert partner of SVEPMParams: speed, counter mode (the count limits
    /// apply in mode 1) and the request to show the results. Codes are ParamView.AVAILABLE_PARAM.
    /// </summary>
    public class SVEPMParamsAdv : ToolParamsView<SVEPatternMatch>
    {
        public SVEPMParamsAdv() : base(true)
        {
            Number("QualitySpeed", (int)AVAILABLE_PARAM.QUALSPEED, t => t.QUAL_SPEED, 0, 1000);
            Check("CounterMode", (int)AVAILABLE_PARAM.NCOUNTERMODE, t => t.N_COUNTER_MODE, typeof(int));
            Button("ShowResult", (int)AVAILABLE_PARAM.INT_EVENT_SHOW_RESULT, null);
        }
    }

    /// <summary>
    /// Contour match tool, its only view (in the standard slot): name, object type, binary
    /// threshold, quality limits and the reversed result, whose event (NOTGATE) only announces
    /// it, so the view sets it.
    /// </summary>
    public class ContourMatchParamsAdv : ToolParamsView<ContourMatchTool>
    {
        public ContourMatchParamsAdv() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Difference", t => t.DIFFERENCE);
            Readout("AutoThreshold", t => t.AUTO_THRESHOLD);
            Number("ObjectType", (int)Tool.ParamViewType.TIPO_OGGETTO, t => t.TIPO_OGGETTO, 0, 1);
            Number("Threshold", (int)Tool.ParamViewType.THRESHOLD, t => t.THRESHOLD, 0, 255);
            Number("MinQuality", (int)Tool.ParamViewType.MIN_QUALITY, t => t.QUAL_MIN, 0, 100);
            Number("MaxQuality", (int)Tool.ParamViewType.MAX_QUALITY, t => t.QUAL_MAX, 0, 100);
            Check("Reverse", (int)Tool.ParamViewType.NOTGATE, t => t.Reversed).Set = (t, v) => t.Reversed = (bool)v;
        }
    }
}
