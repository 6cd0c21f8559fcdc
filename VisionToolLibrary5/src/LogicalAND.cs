/*
 * Defines an AND logic tool that accepts 2 to 255 inputs and turns parameter edits into input
 * changes and tool events. The constructor sets the tool kind and name, then resets the result
 * parameter list to the toolName and logicResult entries. ParamChanged changes the inputs or the
 * name first and raises the matching event afterwards, so listeners see the updated state.
 */
using System;
using VisionToolLibrary5.LogicalTools;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    [Serializable]
    public class LogicalAND : LogicalTool
    {
        #region Constructor

        public LogicalAND()
            : base()
        {
            toolType = ToolType.TOOL_AND;
            multipleViewFlag = false;

            _toolName = "AND";
            
            this.minNumberOfInputs = 2;
            this.maxNumberOfInputs = 255;

            // The list is cleared first so it holds only the two entries added below, whatever the
            // base constructor put there.
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
        }

        #endregion

        #region Public/protected methods

        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            switch (pe.type)
            {
                case (int)LogicalToolAction.InputAdded:
                    AddInput(Convert.ToString(pe.value));
                    ActivateToolEvent(new ToolEventArgs((int)eventType.INPUT_TOOL_ADDED, null));
                    break;
                case (int)LogicalToolAction.InputRemoved:
                    RemoveInput(Convert.ToString(pe.value));
                    ActivateToolEvent(new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED, null));
                    break;
                case (int)LogicalToolAction.ToolDeleted:
                    ActivateToolEvent(new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null));
                    break;
                case (int)LogicalToolAction.NameChanged:
                    // The old name is captured before the assignment so the TOOL_NAME_CHANGED
                    // event can carry it. Any action not listed in this switch is ignored.
                    string oldName = ToolName;
                    ToolName = (string)pe.value;
                    ActivateToolEvent(new ToolEventArgs((int)eventType.TOOL_NAME_CHANGED, oldName));
                    break;
            }
        }

        #endregion
    }
}
