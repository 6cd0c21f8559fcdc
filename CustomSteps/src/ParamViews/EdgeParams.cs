using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// Edge count tool: name, count limits, edge variation and direction (0..3; the tool casts the
    /// variation to int), the edges found and delete.
    /// </summary>
    public class EdgeCountParams : ToolParamsView<EdgeCount>
    {
        public EdgeCountParams() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Found", t => t.EDGE_COUNT);
            Number("MinCount", 6, t => t.COUNT_MIN, 0, 255);
            Number("MaxCount", 7, t => t.COUNT_MAX, 0, 255);
            Number("EdgeVariation", 5, t => t.EDGE_VARIATION, 0, 3);
            Number("Direction", 13, t => t.DIRECTION, 0, 3);
            Button("Delete", (int)eventType.DELETE_TOOL_CALLED, null);
        }
    }

    /// <summary>Edge count tool, expert: search and absolute thresholds, distance limits.</summary>
    public class EdgeCountParamsAdv : ToolParamsView<EdgeCount>
    {
        public EdgeCountParamsAdv() : base(true)
        {
            Number("SearchThreshold", 8, t => t.THRESHOLD_SEARCH, 0, 100);
            Number("AbsThreshold", 9, t => t.THRESHOLD_ASS, 0, 255);
            Number("MinDistance", 11, t => t.DIST_MIN, 0, 10000, typeof(double));
            Number("MaxDistance", 12, t => t.DIST_MAX, 0, 10000, typeof(double));
        }
    }

    /// <summary>
    /// Edge locator (also the edge tool): name, edge variation, direction, distance limits, the
    /// distance found and the request to calculate it (10; this tool has no delete code).
    /// </summary>
    public class EdgeLocatorParams : ToolParamsView<EdgeLocator>
    {
        public EdgeLocatorParams() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Distance", t => t.DIST_VALUE);
            Number("EdgeVariation", 5, t => t.EDGE_VARIATION, 0, 3);
            Number("Direction", 13, t => t.DIRECTION, 0, 3);
            Number("MinDistance", 11, t => t.DIST_MIN, 0, 10000);
            Number("MaxDistance", 12, t => t.DIST_MAX, 0, 10000);
            Button("Auto", 10, null);
        }
    }

    /// <summary>Edge locator, expert: the search, bar and absolute thresholds (cast to int).</summary>
    public class EdgeLocatorParamsAdv : ToolParamsView<EdgeLocator>
    {
        public EdgeLocatorParamsAdv() : base(true)
        {
            Number("SearchThreshold", 6, t => t.THRESHOLD_SEARCH, 0, 100);
            Number("BarThreshold", 7, t => t.THRESHOLD_BAR, 0, 100);
            Number("AbsThreshold", 8, t => t.THRESHOLD_ASS, 0, 255);
        }
    }

    /// <summary>
    /// Caliper (Calibre): name, internal (1) or external (0) gauge, tolerance and distance limits,
    /// the width found and the request to calculate it (10).
    /// </summary>
    public class CalibreParams : ToolParamsView<Calibre>
    {
        public CalibreParams() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("Width", t => t.VALORE_CALIBRO);
            Choice("CaliperType", 6, t => t.TIPO_CALIBRO, new[] { "External", "Internal" });
            Number("Tolerance", 8, t => t.TOLLERANCE, 0, 10000, typeof(double), 1, 1);
            Number("MinDistance", 9, t => t.DIST_MIN, 0, 10000, typeof(double));
            Number("MaxDistance", 11, t => t.DIST_MAX, 0, 10000, typeof(double));
            Button("Auto", 10, null);
        }
    }

    /// <summary>Caliper, expert: edge variation, thresholds and direction (0 width, 1 height).</summary>
    public class CalibreParamsAdv : ToolParamsView<Calibre>
    {
        public CalibreParamsAdv() : base(true)
        {
            Number("EdgeVariation", 5, t => t.EDGE_VARIATION, 0, 3);
            Number("SearchThreshold", 12, t => t.THRESHOLD_SEARCH, 0, 100);
            Number("AbsThreshold", 13, t => t.THRESHOLD_ASS, 0, 255);
            Number("Direction", 14, t => t.DIRECTION, 0, 1);
        }
    }
}
