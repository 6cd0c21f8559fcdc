using System;
using System.Windows.Forms;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;
using CustomSteps;

namespace BLayout
{
    // The codes the main window names for its state ints (_state, _step, _activePanel,
    // _currentTask), its message types and the events of its panels and windows. Each set is
    // defined once; its values are those the rest of the code and the other parts use.

    /// <summary>_state: 0 offline, 1 online (connected to a sensor), 2 running on the sensor.</summary>
    public enum ApplicationMode { Offline = 0, Online = 1, Run = 2 }
    public enum InspectorState { Connected = 1, Running = 2 }
    public enum MachineStates { OFF_LINE = 0 }
    public enum STATE { LIVE = 2 }
    /// <summary>Compared with the int _state directly, so these are int constants.</summary>
    public static class State
    {
        public const int DISCONNECTED = 0;
        public const int CONNECTED = 1;
        public const int RUNNING = 2;
    }

    /// <summary>_step: 1 reference image (parameter setup), 2 tools, 3 run (StepsPanel's steps).</summary>
    public enum ApplicationStep { ReferenceImage = 1, ToolsSetting = 2, InspectionSetting = 3 }
    public enum STEP { PARAM_SETUP = 1, DIAGNOSTIC = 2, RUN = 3 }
    public enum Steps { Output = 2, Test = 3 }
    public enum STEPS { STEP_SETUP = 1, STEP_DIAGNOSTIC = 3 }
    public enum VisionProStatus { STEP_ROI = 1, STEP_INSPECTION = 2 }
    public enum StepTab { ADD_TOOL = 2 }

    /// <summary>_activePanel: the page shown in tableLayoutPanel5, one per side button.</summary>
    public enum PanelIndexes { IMG = 0, OUTPUTS = 1, STATISTICS = 2, CONSOLE = 3 }
    public enum FormView { INSPECTIONTOOLS = 0, LOGICALTOOLS = 1, IMAGEPROCESSING = 2 }
    public enum ActivePanelEnum { Edit = 0 }
    public enum BUTTON { IP = 0 }
    /// <summary>Column of tableLayoutPanel7 that holds the outputs button (side buttons ip, o, s, c).</summary>
    public enum Panels { OUTPUT = 1 }

    /// <summary>Tasks: the steps panel's task box (new, open from PC, open from sensor).</summary>
    public enum TASK { NONE = -1 }
    public enum NewTaskOption { NONE = -1, SETUP = 0 }
    public enum ProductTask { SETUP = 0 }

    /// <summary>
    /// Message types of DisplayMessage(int, ...): 0 message box, 1 error box, 2 worker window
    /// error, 3 worker window information, 4 warning with "do not show again".
    /// </summary>
    public enum DisplayType { ERROR = 2, WORKER = 3 }
    public enum Msg { SHORT_MESSAGE = 2, LONG_MESSAGE = 3 }
    public enum MsgType { FATAL = 1 }
    public enum MESSAGE_CODE { WARNING = 2, INFO = 3 }
    public enum WindowWorkerMessageResults { ConnectionAlert = 2 }
    public static class DialogType
    {
        public const int ERROR_LOG = 2;
    }
    public static class MessageWindow
    {
        public const int WARNING_MESSAGE = 2;
        public const int INFO_MESSAGE = 3;
        public enum MessageType { Warning = 2, Info = 3 }
    }

    /// <summary>
    /// Actions of the steps panel (CustomSteps UserStep), of QuestionWindowVariableDim (yes/no) and
    /// of StartWindow/ConnectWindow (EventCodes). No one switch holds two equal values.
    /// </summary>
    public enum UserAction
    {
        FORWARD = UserStep.eu_StepClick,
        NEW_TASK = UserStep.eu_TaskBoxChanged,
        ONLINE = UserStep.eu_OnLineChanged,
        SETUPMODE = UserStep.eu_OffLineChanged,
        SETROI = UserStep.eu_ImgSetupClick,
        LOGICAL_TOOL_SELECTED = UserStep.eu_ToolChanged,
        TOOL_SELECTED = UserStep.eu_ToolComboBoxChanged,
        OUTPUTS = UserStep.eu_OutputClick,
        RUN_MODE = UserStep.eu_TestClick,
        LOAD_SETTINGS = UserStep.eu_SettingsClick,
        DIAGNOSTIC = UserStep.eu_StartClick,
        YESOPTION = 0,
        NOOPTION = 1,
        ACTIVATE_DISCOVERY = EventCodes.FIRSTCONNECT,
        OK = EventCodes.CONNECT,
        SETUP_ON_FILE = EventCodes.CANCELLED
    }

    /// <summary>NoSensorFoundWindow raises RETRY and CLOSE; IPWorkerWindow OK, CLOSE and ROTATE.</summary>
    public enum UserEvents { RETRY = 0, CLOSE = 1, OK = 2, ROTATE = 3 }

    /// <summary>The sensor's model codes (as CustomSteps' step controls use them).</summary>
    public enum ModelType
    {
        LOCALIZE = VisionProToolsMainForm.ModelType.BASIC,
        LOCALIZE_NO_ROTATION = VisionProToolsMainForm.ModelType.ADVANCED,
        CENTERING = VisionProToolsMainForm.ModelType.ID,
        DMX = VisionProToolsMainForm.ModelType.DMX,
        PRO = VisionProToolsMainForm.ModelType.PROFESSIONAL
    }
    public enum VisionSensorModelType { Inspector = ModelType.CENTERING, Unknown = ModelType.PRO }
    public static class VisionTool
    {
        public enum ModelTypeInspection { Basic = ModelType.LOCALIZE }
    }

    /// <summary>Image resolutions: the codes of the frame resolution (full, half, quarter).</summary>
    public enum RESOLUTION { FULL = 0, HALF = 1, QUARTER = 2 }
    public enum SVSTypes { SVSCAM_640x480 = RESOLUTION.FULL, SVSCAM_320x240 = RESOLUTION.HALF, SVSCAM_160x120 = RESOLUTION.QUARTER }

    /// <summary>Trigger index of the panels: 0 internal, 1 rising edge, 2 falling edge, 3 software.</summary>
    public enum TRIGGER_MODE { INTERNAL = 0, NEG_EDGE = 2 }
    /// <summary>InspTriggerParams.TriggerMode values.</summary>
    public enum TriggerModes { Hardware = ParamsTable.TRIGGER_MODE.HARDWARE }

    /// <summary>Worker arguments and results.</summary>
    public enum W_Connection { Disconnection = 1 }
    public enum W_Commands { CHANGEIP = 0 }
    public enum OperationResult { Success = 0, Failure = 1 }
    /// <summary>SVSConnectionHandler.GetFastDiagnosticResult: 0 results, 1 NODATA, 2 error reply.</summary>
    public enum FastResultCode { Success = 0, Retry = 1, Failure = 2 }

    public enum MENU { MAIN = 0, ADVANCED = 1 }
    public enum CtrlViewType { GUI = 0 }
    /// <summary>Columns of the slot table (_svsInspStatus) and of SensorSettingsWindow.SetRows.</summary>
    public enum ColIdxInspStatus { ID = 0, NAME = 1, STATUS = 2, SELECTED = 3 }
    /// <summary>Suffixes of the output names (OUTPUT1..OUTPUT4 in the tool name table).</summary>
    public static class RuleOutputs
    {
        public const string MAJOR_1 = "1";
        public const string MAJOR_2 = "2";
        public const string MAJOR_3 = "3";
        public const string MAJOR_4 = "4";
    }
    /// <summary>ToolEventArgs.valueType that carries no value. It shadows System.ValueType inside BLayout.</summary>
    public static class ValueType
    {
        public const int VALUE_TYPE_NULL = -1;
    }

    /// <summary>SVSJobExplorer's UserEvent actions: (0, 1, toolName) and (0, 2, null).</summary>
    public static class JobExplorerControl
    {
        public const int ACTION_LAYER_FOCUSED = 1;
        public const int ACTION_TOOL_START_DRAWING = 2;
    }

    public static class OSVersionInfo
    {
        public enum ProcessorArchitecture { Bit32, Bit64 }

        public static ProcessorArchitecture ProcessorBits
        {
            get { return Environment.Is64BitOperatingSystem ? ProcessorArchitecture.Bit64 : ProcessorArchitecture.Bit32; }
        }
    }

    /// <summary>The tool cursor of the form, from the cursor file of VisionToolLibrary5's CursorFactory.</summary>
    public static class CursorsFactory
    {
        public static Cursor CreateToolCursor(ToolType toolType)
        {
            // A cursor loaded from a file names that file; the built-in ones name their type.
            string file = CursorFactory.GetCursor(toolType).ToString();
            return System.IO.File.Exists(file) ? new Cursor(file) : Cursors.Default;
        }
    }

    public partial class Form1
    {
        // Tasks of the steps panel's task box.
        private const int TASK_NEW = (int)StepsPanel.OpenType.NewTask;
        private const int TASK_PC = (int)StepsPanel.OpenType.PC;
        private const int TASK_SVS = (int)StepsPanel.OpenType.Sensor;
        private const int NEW_TASK_NONE = (int)TASK.NONE;
        // ResetState flags: ALL_TASKS also resets the task box.
        private const int STATE_INIT = 0;
        private const int ALL_TASKS = 1;
        // _state values.
        private const int OFFLINE_STATE = (int)ApplicationMode.Offline;
        private const int CONVIS_STATE = (int)ApplicationMode.Online;
        private const int STATE_DIAGNOSTIC = (int)ApplicationMode.Run;
        // Steps.
        private const int CONFIGURE_STEP = 1;
        private const int STATISTICS_STEP = 2;
        private const int STEP_NAME_ACTIONS = 2;
        private const int RUN_STEP = 3;
        // _activePanel values.
        private const int ACTIVE_NONE = (int)PanelIndexes.IMG;
        private const int OUTPUTS_STEP = (int)PanelIndexes.OUTPUTS;
        // Worker arguments.
        private const int CONNECT_LIVE = 0;
        private const int SIM_CONNECT = 0;
        private const int SIM_DISCONNECT = 1;
    }
}
