using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// Base of the inspection explorer panel that SplitterN2 shows above the control panel.
    /// </summary>
    public class JobExplorer : ControlPanel
    {
    }

    /// <summary>User event codes of SplitterN2.</summary>
    public static class SplitterControl
    {
        /// <summary>The user picked the standard or the expert view (SplitterN2.ButtonSelected).</summary>
        public const int ACTION_VIEW_CHANGED = 0;
    }
}
