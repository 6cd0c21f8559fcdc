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

namespace PelraLor
{
    /// <summary>Actions of the live pane's UserEvent (_value: the new value where one is given).</summary>
    public enum LIVE_USER_EVENT
    {
        RUN, STOP, EXPTIM, GAIN, APPLY, SET_REFERENCE, CONNECT, CONNECT_TO_DHCP_BY_IP,
        SET_INT_DARK_ILLUMINATION, RESET_INT_DARK_ILLUMINATION, SET_INT_PWR_ILLUMINATION,
        RESET_EXT_ILLUMINATION, SET_EXT_ILLUMINATION, TRIGGER_INDEX, TRIGGER_DELAY_VALUE,
        TRIGGER_DURATION_VALUE, RESOLUTION_INDEX, AUTOEXPOSURE, SEND_TRIGGER
    }

    /// <summary>Actions of the discovery pane's UserEvent; FINDSVSIP carries the chosen sensor's record.</summary>
    public enum DISCOVERY_EVENTS { CONNECT, FINDSVS, FINDSVSIP }

    /// <summary>
    /// Action of the outputs pane's UserEvent (_value: index of the output changed, 4 for image
    /// saving). Its value is the index of output 4, the one whose mode sets the hardware revision.
    /// </summary>
    public enum OUTPUTS_EVENTS { MODE_CHANGED = 3 }
}
