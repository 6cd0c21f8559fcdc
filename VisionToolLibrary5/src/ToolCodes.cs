namespace VisionToolLibrary5
{
    /// <summary>
    /// Refresh codes a tool sends to its views (ParamView.UpdateValue) and to its ROI
    /// (ROI.UpdateValue: 1 copies the tool's pose, 2 redraws the results).
    /// </summary>
    public enum UpdateValues { LAYOUT = 0, ROI = 1, RESULTS = 2, PARAMS = 3, NAME = 4, LANGUAGE = 5, PRE_RUN_MODE_FLAG = 6, INPUTS = 7 }

    /// <summary>
    /// The same refresh codes under the names LogicalTool uses. AdjustableFlags has no view
    /// refresh of its own.
    /// </summary>
    public enum ParamEventType { Layout = 0, Results = 2, Label = 4, Culture = 5, FlagPreRunMode = 6, Inputs = 7, ReloadInputs = 7, AdjustableFlags = 8 }

    /// <summary>
    /// Pre-run mode values: 0 is the run mode, which starts with cleared counters; 1 is pre-run
    /// (teach).
    /// </summary>
    public enum ToolRunMode { Reset = 0, PreRun = 1 }

    public enum PreRunModeEnum { PRE_ALL = 1 }

    public enum ToolPreRunMode { AUTO = 1 }

    public class PreRunStatus
    {
        public const int PreRunNotContinuous = 1;
    }

    public class ImageProcModel
    {
        public class PreRunModes
        {
            public const int SVE = 1;
        }
    }

    /// <summary>
    /// Index of a tool's parameter view: 0 standard, 1 expert.
    /// </summary>
    public class ToolControlPanelType
    {
        public const int STANDARD_MODE_TYPE = 0;
        public const int EXPERT_MODE_TYPE = 1;
    }

    /// <summary>
    /// Tool event codes (ToolEventArgs.valueType) the host reads: 0 ROI or geometry, 2 parameter
    /// changed, 3 renamed (old name as value), 10 delete, 20 NOT gate, 50 inputs changed.
    /// </summary>
    public enum eventType { TOOL_AND_ROI_CHANGED = 0, RESULT_PARAMETERLIST_CHANGED = 2, TOOL_NAME_CHANGED = 3, ROI_TYPE_CHANGED = 5, DELETE_TOOL_CALLED = 10, INPUT_TOOL_ADDED = 50, INPUT_TOOL_REMOVED = 50 }

    public enum toolEvent { ROI_UPDATE = 0, TOOL_PARAM_CHANGED = 2, TOOL_NAME_CHANGED = 3, ROI_CHANGED = 5, GET_RESULT = 7, NOT_GATE_CHANGED = 20, INPUT_CHANGED = 50 }

    public class ToolEvents
    {
        public const int PARAM_HASH_TABLE_EVENT = 2;
        public const int TOOL_TYPE_EVENT = 3;
        public const int TOOLNAME = 3;
        public const int TOOL_TYPE_DISTVALUECALCULATION = 8;
        public const int PORTS = 50;
    }

    public enum Param_Events { _CHANGE_SELECTED_TOOL_NAME = 3 }

    /// <summary>
    /// Parameter codes of the OCR tool (0..3 are the ROI x, y, width and height) and of the shape
    /// match tool (from 100, keeping 1 free for its ROI-type event); 50/51 add and remove an input.
    /// </summary>
    public enum paramType
    {
        xRoi = 0, yRoi, wRoi, hRoi, Name, Threshold, MinValue, MaxValue, roiType, getResult, notGate, MaxThreshold,
        LightDarkCharacterValue, TrainValue, MinCharWidthValue, MaxCharWidthValue, MinCharHeightValue, MaxCharHeightValue,
        HorContinuityValue, VerContinuityValue, AddInputTool = 50, RemoveInputTool = 51,
        _ADDED_INPUT_TOOL_NAME = 50, _REMOVED_INPUT_TOOL_NAME = 51,
        _SM_STRING_NAME = 100, _SM_MIN_ANGLE, _SM_MAX_ANGLE, _SM_ANGLE_STEP, _SM_MATCH_THRESHOLD, _SM_TEST_PATTERN,
        _SM_COUNTER_MODE, _SM_MIN_COUNT, _SM_MAX_COUNT, _SM_MIN_OBJECT_DISTANCE, _SM_MIN_SCALE, _SM_MAX_SCALE,
        _SM_SCALE_STEP, _SM_PYRAMID_DEPTH, _SM_LOWEST_PYRAMID_LEVEL, _SM_OPTIMIZATION, _SM_SELECTED_ROI,
        _SM_CONTOURS_TH, _SM_AREA_TH, _SM_METRIC, _SM_GRAY_SENSITIVITY, _SM_CAPTURE_POINT, _SM_CONTOURS_ADD_REMOVE
    }

    /// <summary>
    /// ROI event codes (ROIEventArgs._eventType): 0 geometry changed, 1 focus gained, 2 delete
    /// asked, 3 focus lost; a geometry change is announced first as 4, as 5 for a resize and 6
    /// for a rotation, then as 0.
    /// </summary>
    public enum ROIEvents { _ROI_PARAMETER_CHANGED = 4 }

    public class VaoConfig
    {
        /// <summary>
        /// Adorner sets by image resolution: full, half and quarter size.
        /// </summary>
        public enum VaoRoiInnerAdorners { Normal = 0, Mid = 1, Small = 2 }
    }

    public class VisualTool
    {
        public class VT
        {
            /// <summary>
            /// ToolContainer.BackgroundimageLayout value that draws the image from the top-left
            /// corner.
            /// </summary>
            public class ImageLayout
            {
                public const int None = 0;
            }
        }
    }

    public class VTLTypedefLibrary
    {
        public class LogicalToolValue
        {
            /// <summary>
            /// The event an image saving tool raises when its input changes (LogicalImgSaving).
            /// </summary>
            public const byte LOGICALTOOLVALUE_IMAGESAVINGMODE = 51;
        }
    }
}
