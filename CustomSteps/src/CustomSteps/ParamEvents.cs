using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// Parameter codes the shape match views send to their tool (ShapeMatchTool.ParamChanged reads
    /// paramType codes). Delete uses the tool's delete event code, as SVEPMParams does.
    /// </summary>
    public static class ParamEvents
    {
        public const int EVT_TOOL_UPDATE_NAME = (int)paramType._SM_STRING_NAME;
        public const int EVT_SSSM_MATCH_THRESHOLD = (int)paramType._SM_MATCH_THRESHOLD;
        public const int EVT_SSSM_COUNT_MIN = (int)paramType._SM_MIN_COUNT;
        public const int EVT_SSSM_COUNT_MAX = (int)paramType._SM_MAX_COUNT;
        public const int EVT_SSCC_MIN_OBJ_DISTANCE = (int)paramType._SM_MIN_OBJECT_DISTANCE;
        public const int EVT_DELETE_TOOL = (int)eventType.DELETE_TOOL_CALLED;
    }
}
