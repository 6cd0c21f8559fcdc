/*
 * Defines a logic tool named "MAJ" that takes up to 255 inputs and has a settable scalar, which
 * also sets its minimum input count. Parameter events from the editor add or remove inputs, change
 * the scalar, rename the tool or request deletion, and each accepted change is passed on to
 * listeners as a tool event.
 */
namespace VisionToolLibrary5
{
    using System;
    using VisionToolLibrary5.LogicalTools;
    using WPFResourceLibrary.Shared;

    public class LogicalMAJORITY : LogicalTool
    {
        /// <summary>
        /// Starts at 1. Both the SCALAR setter and parameter type 2 copy it into minNumberOfInputs,
        /// so the two values stay equal.
        /// </summary>
        protected int scalar = 1;

        public int SCALAR
        {
            get
            {
                return this.scalar;
            }

            // Unlike parameter type 2 in ParamChanged, this setter raises no INPUT_CHANGED event.
            set
            {
                this.scalar = value;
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
            // Drops whatever result entries the base class registered, so only these two, both
            // flagged true, are reported.
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
        }

        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            switch (pe.type)
            {
                case (int)LogicalToolAction.InputAdded:
                    // A name that is already an input makes AddInput return false, and then no
                    // event is raised.
                    if (this.AddInput(Convert.ToString(pe.value)))  // did not already exist
                    {
                        this.ActivateToolEvent(new ToolEventArgs((int)eventType.INPUT_TOOL_ADDED, null));
                    }
                    break;
                case (int)LogicalToolAction.InputRemoved:
                    if (this.RemoveInput(Convert.ToString(pe.value))) // if found in new list remove it
                    {
                        // Unlike the other gates in this document, removal here runs
                        // UpdateLevelAndConnected before listeners hear of it.
                        this.UpdateLevelAndConnected();

                            this.ActivateToolEvent(new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED, null));
                       
                    }
                    break;
                case 2:
                    // Convert.ToInt32 turns a null value into 0 and throws FormatException on
                    // non-numeric text.
                    this.scalar = Convert.ToInt32(pe.value);
                    this.minNumberOfInputs = scalar;

                    UpdateLevelAndConnected();

                    this.ActivateToolEvent(new ToolEventArgs((int)toolEvent.INPUT_CHANGED, null));
                    break;

                case (int)LogicalToolAction.NameChanged:
                    // The old name is read before it is overwritten so that the event can carry
                    // it.
                    string oldName = this.ToolName;
                    this.ToolName = (string)pe.value;
                    this.ActivateToolEvent(new ToolEventArgs((int)eventType.TOOL_NAME_CHANGED, oldName));
                    break;

                case (int)LogicalToolAction.ToolDeleted:
                    this.ActivateToolEvent(new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null));
                    break;

                default:
                    break;
            }
        }
    }
}
