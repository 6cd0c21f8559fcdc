namespace VisionToolLibrary5
{
    using System;
    using VisionToolLibrary5.LogicalTools;
    using WPFResourceLibrary.Shared;

    /// <summary>
    /// Majority gate. Its minimum input count follows SCALAR and starts at 1, with up to 255
    /// inputs.
    /// </summary>
    public class LogicalMAJORITY : LogicalTool
    {
        protected int scalar = 1;

        public int SCALAR
        {
            get
            {
                return this.scalar;
            }

            set
            {
                this.scalar = value;
                // Setting SCALAR also changes the minimum input count, so it must come before the
                // level and connection recalculation.
                this.minNumberOfInputs = scalar;
                UpdateLevelAndConnected();
            }
        }

        public LogicalMAJORITY()
        {
            this.toolType = ToolType.LOGICALMAJORITY;
            this.multipleViewFlag = false;
            this._toolName = "MAJ";
            this.minNumberOfInputs = this.scalar;
            this.maxNumberOfInputs = 255;
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
        }

        /// <summary>
        /// pe.type selects the change: 0 add an input, 1 remove one, 2 new scalar, 4 rename, 10
        /// pass on event 10. Other codes are ignored. Codes 0 to 2 raise event 50.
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
                        // Only this gate recalculates level and connection on input removal. NAND,
                        // NOR and NOT only raise event 50.
                        this.UpdateLevelAndConnected();

                            ToolEventArgs tea = new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED, null);
                            this.ActivateToolEvent(tea);
                       
                    }
                    break;
                case 2:
                    // Convert.ToInt32 throws on values that are not numeric. The scalar is stored
                    // without a range check.
                    int newScalar = Convert.ToInt32(pe.value);
                    this.scalar = newScalar;
                    this.minNumberOfInputs = scalar;

                    UpdateLevelAndConnected();

                    ToolEventArgs toolEvents = new ToolEventArgs(50, null);
                    this.ActivateToolEvent(toolEvents);
                    break;

                case (int)LogicalToolAction.NameChanged:
                    // Keeps the old name so event 3 carries it after the rename.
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
