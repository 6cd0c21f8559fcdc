using WPFResourceLibrary.Shared;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ToolType as the host uses it: the output names are keyed by the output type's name, and
    /// OutputPanelContainer.AddTool sorts a tool by the first of IsControl, IsLogicalTool,
    /// IsOutput, IsOutputMode and IsImageSaving that holds.
    /// </summary>
    public class ToolTypeTests
    {
        [Fact]
        public void OutputTypeNamesTheOutputKeys()
        {
            // Form1 names output n by the key ToolType.ToString() + n, and the keys are OUTPUT1..4.
            Assert.Equal("OUTPUT", ToolType.TOOL_LOGICALOUTPUT.ToString());
        }

        [Theory]
        [InlineData(ToolType.BrightnessTool, "control")]
        [InlineData(ToolType.TOOL_DM, "control")]
        [InlineData(ToolType.TrackingToolEx, "control")]
        [InlineData(ToolType.TOOL_AND, "logical")]
        [InlineData(ToolType.LOGICALMAJORITY, "logical")]
        [InlineData(ToolType.TOOL_LOGICALOUTPUT, "output")]
        [InlineData(ToolType.OUTPUTMODE, "outputmode")]
        [InlineData(ToolType.IMAGE_SAVING, "imagesaving")]
        [InlineData(ToolType.STATISTIC, "none")]
        [InlineData(ToolType.NONE, "none")]
        public void FirstMatchingTestSortsTheTool(ToolType type, string expected)
        {
            string kind = type.IsControl() ? "control" : type.IsLogicalTool() ? "logical" : type.IsOutput() ? "output"
                : type.IsOutputMode() ? "outputmode" : type.IsImageSaving() ? "imagesaving" : "none";
            Assert.Equal(expected, kind);
        }
    }
}
