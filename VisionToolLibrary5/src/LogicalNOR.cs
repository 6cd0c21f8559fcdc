namespace VisionToolLibrary5
{
    using System;
    using VisionToolLibrary5.LogicalTools;
    using WPFResourceLibrary.Shared;

    /// <summary>
    /// NOR gate with 2 to 255 inputs.
    /// </summary>
    public class LogicalNOR: LogicalTool
    {
        public LogicalNOR()
        {
            this.toolType = ToolType.LOGICALNOR;
            this.multipleViewFlag = false;
            this._toolName = "NOR";
            this.minNumberOfInputs = 2;
            this.maxNumberOfInputs = 255;
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
        }

        /// <summary>
        /// pe.type 0 adds an input and 1 removes one, and each raises event 50 only when the list
        /// actually changed. 4 renames and 10 passes on event 10. Other codes are ignored.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            int tArg = pe.type;
            switch (tArg)
            {
                case (int)LogicalToolAction.InputAdded:
                    string inName = Convert.ToString(pe.value);
                    if (this.AddInput(inName))  // did not already exist
                    {
                        ToolEventArgs tea = new ToolEventArgs((int)eventType.INPUT_TOOL_ADDED, null);
                        this.ActivateToolEvent(tea);
                    }
                    break;
                case (int)LogicalToolAction.InputRemoved:
                    string rmInName = Convert.ToString(pe.value);
                    if (this.RemoveInput(rmInName)) // if found in new list remove it
                    {
                        ToolEventArgs tea = new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED, null);
                        this.ActivateToolEvent(tea);
                    }
                    break;

                case (int)LogicalToolAction.NameChanged:
                    // Keeps the old name so event 3 carries it after the rename. The cast throws
                    // if pe.value is not a string.
                    string oldName = this.ToolName;
                    this.ToolName = (string)pe.value;
                    ToolEventArgs to = new ToolEventArgs((int)eventType.TOOL_NAME_CHANGED, oldName);
                    this.ActivateToolEvent(to);
                    break;

                case (int)LogicalToolAction.ToolDeleted:
                    ToolEventArgs to1 = new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null);
                    this.ActivateToolEvent(to1);
                    break;

                default:
                    break;
            }
        }
    }
}
