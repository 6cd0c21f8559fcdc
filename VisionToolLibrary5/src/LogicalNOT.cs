namespace VisionToolLibrary5
{
    using System;
    using VisionToolLibrary5.LogicalTools;
    using WPFResourceLibrary.Shared;

    /// <summary>
    /// Defines a one-input logic tool named "NOT". Its ParamChanged handling is the same as the
    /// other gates': input adds and removes, renames and delete requests are each re-raised as tool
    /// events once the local state has changed.
    /// </summary>
    public class LogicalNOT: LogicalTool
    {
        public LogicalNOT()
        {
            this.toolType = ToolType.LOGICALNOT;
            this.multipleViewFlag = false;
            this._toolName = "NOT";
            // Setting both the minimum and the maximum to 1 fixes the input count at exactly one.
            this.maxNumberOfInputs = 1;
            this.minNumberOfInputs = 1;
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
        }
                
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            switch (pe.type)
            {
                case (int)LogicalToolAction.InputAdded:
                    // A second, distinct input name still goes through AddInput, so whether the
                    // one-input limit is enforced rests with AddInput.
                    if (this.AddInput(Convert.ToString(pe.value)))  // did not already exist
                    {
                        this.ActivateToolEvent(new ToolEventArgs((int)eventType.INPUT_TOOL_ADDED, null));
                        
                    }
                    break;
                case (int)LogicalToolAction.InputRemoved:
                    // The removal event fires only when the named input was found and taken out.
                    if (this.RemoveInput(Convert.ToString(pe.value))) // if found in new list remove it
                    {
                        this.ActivateToolEvent(new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED, null));
                       
                    }
                    break;

                case (int)LogicalToolAction.NameChanged:
                    // The previous name travels with the event so that listeners can re-key the
                    // tool.
                    string oldName = this.ToolName;
                    this.ToolName = (string)pe.value;
                    this.ActivateToolEvent(new ToolEventArgs((int)eventType.TOOL_NAME_CHANGED, oldName));
                    break;

                case (int)LogicalToolAction.ToolDeleted:
                    this.ActivateToolEvent(new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null));
                    break;

                // Unknown action codes have no effect on this tool.
                default:
                    break;
            }
        }
    }
}
