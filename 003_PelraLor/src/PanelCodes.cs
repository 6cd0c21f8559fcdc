using VisionToolLibrary5;

namespace PelraLor
{
    /// <summary>ParamEvent codes of the output pane, as LogicalOutput.ParamChanged reads them: 0 adds an input or mode, 1 removes it.</summary>
    public class PARAM_EVENT_TYPE
    {
        public const int INPUT_MODE = 0;
        public const int INPUT_REMOVED = 1;
    }

    /// <summary>Pre-run modes of LogicalTool.PreRunMode: the current pattern (teach) mode is ToolRunMode.PreRun.</summary>
    public class PreRunModes
    {
        public const int CURRENT_PATTERN = (int)ToolRunMode.PreRun;
    }

    /// <summary>View type of a single-image panel: the standard view.</summary>
    public class ImageProviderView
    {
        public const int SINGLE_IMAGE_PROVIDER = ToolControlPanelType.STANDARD_MODE_TYPE;
    }
}
