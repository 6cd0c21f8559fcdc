/*
 * Two parameter views for an Ocv tool, built by calling the ToolParamsView helpers in display
 * order. Each entry takes a label key, a numeric id, an accessor on the tool and, for Number, a
 * range and a value type. The basic view passes false to the base constructor and the expert view
 * passes true.
 */
using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// OCV tool: name, manual threshold, global and character error thresholds, the calculated
    /// global error, the reversed result and delete.
    /// </summary>
    public class OCVParams2 : ToolParamsView<Ocv>
    {
        public OCVParams2() : base(false)
        {
            Entry("Name", (int)Tool.ParamViewType.TOOL_NAME, t => t.ToolName);
            Readout("Status", t => t.Result);
            Readout("GlobalError", t => t.SOGLIA_PER_SCARTO_GLOBALE_CALC);
            // Accepts 0..255 and stores the value as short.
            Number("ManualThreshold", 13, t => t.SOGLIA_MANUALE, 0, 255, typeof(short));
            Number("GlobalErrorThreshold", 12, t => t.SOGLIA_PER_SCARTO_GLOBALE, 0, 1000, typeof(short));
            Number("CharErrorThreshold", 11, t => t.SOGLIA_PER_SCARTO_CARATTERE, 0, 1000, typeof(short));
            Check("Reverse", 14, t => t.Reversed);
            // Has no accessor and sends the DELETE_TOOL_CALLED event code as its id.
            Button("Delete", (int)eventType.DELETE_TOOL_CALLED, null);
        }
    }

    /// <summary>OCV tool, expert: segmentation settings.</summary>
    public class OCVParams2Adv : ToolParamsView<Ocv>
    {
        /// <summary>
        /// true marks this as the expert view.
        /// </summary>
        public OCVParams2Adv() : base(true)
        {
            Number("PeakMinDistance", 5, t => t.PEAK_MIN_DIST, 0, 255);
            // Unlike the others, this value is a double and gets two extra arguments.
            Number("CoeffPercentile", 6, t => t.COEFF_PERCENTILE, 0, 100, typeof(double), 1, 2);
            Number("MinClusterSize", 7, t => t.MIN_SIZE_CLUSTER, 0, 1000, typeof(short));
            Number("DilationCycles", 8, t => t.CICLI_DILATION, 0, 10, typeof(short));
            Number("HistogramCount", 9, t => t.NUM_ISTO, 1, 10, typeof(short));
        }
    }
}
