/*
 * Models an output tool with at most one input, which can be a regular logical tool or one of the
 * mode entries held in allowedModes. AddInput and RemoveInput first defer to the base class. When
 * the base class declines, they look the name up among the allowed modes and announce a match
 * through ModeChanged. The AllowedModes setter passes the entry whose MODE equals the current Mode
 * to AddInput, so Mode should be set before AllowedModes. Mode, activation logic, duration (10 by
 * default) and delay are plain stored values.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using VisionToolLibrary5.LogicalTools;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    [Serializable]
    public class LogicalOutput : LogicalTool
    {
        #region Variables

        protected OUTPUT_MODES OutputMode;
        protected int OutputActivationLogic;
        protected int OutputDuration = 10;
        protected int OutputDelay;

        protected bool Output_Adjustable;

        protected ArrayList allowedModes = new ArrayList();
        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribers out of binary serialization
        /// of this tool. After deserialization the event has no handlers until they are attached
        /// again.
        /// </summary>
        [field: NonSerialized()]
        public event ModeChangeHandler ModeChanged;

        #endregion

        #region Constructor

        public LogicalOutput()
            : base()
        {
            toolType = ToolType.TOOL_LOGICALOUTPUT;
            multipleViewFlag = false;
            _toolName = "OUTPUT";
            this.maxNumberOfInputs = 1;
        }

        #endregion
        #region Public/Protected methods

        public override int IntResult
        {
            get
            {
                return intResult;
            }
            // Keeps Result in step with the integer. A value of 1 makes Result true, and any other
            // value, such as 0 or -1, makes it false.
            set
            {
                intResult = value;
                if (intResult == 1)
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
            }
        }

        public ArrayList AllowedModes
        {
            get
            {
                return this.allowedModes;
            }
            // The new list replaces the old one. Each entry whose MODE equals OutputMode is then
            // added through the LogicalTool overload of AddInput, and inputsPositions is cleared
            // after each match. A null list makes the foreach throw.
            set
            {
                this.allowedModes = value;

                foreach (LogicalOutputMode toolMode in this.allowedModes)
                {
                    if (this.OutputMode == toolMode.MODE)
                    {
                        this.AddInput(toolMode);
                        this.inputsPositions.Clear();
                    }
                }
            }
        }

        public OUTPUT_MODES Mode
        {
            get
            {
                return OutputMode;
            }
            set
            {
                OutputMode = value;
            }
        }

        public int ActivationLogic
        {
            get
            {
                return OutputActivationLogic;
            }
            set
            {
                OutputActivationLogic = value;
            }
        }

        public int Duration
        {
            get
            {
                return OutputDuration;
            }
            set
            {
                OutputDuration = value;
            }
        }

        public int Delay
        {
            get
            {
                return OutputDelay;
            }
            set
            {
                OutputDelay = value;
            }
        }

        /// <summary>
        /// Builds a new array on each read, naming the five flags this tool exposes for adjustment,
        /// Output_Adjustable among them.
        /// </summary>
        public override string[] AdjustableFlags
        {
            get
            {
                return new string[] { "Input_Adjustable", "GetResult_Adjustable", "Name_Adjustable", "IncludedParams_Adjustable", "Output_Adjustable" };
            }
        }

        #endregion
        #region Method(s)

        /// <summary>
        /// Only input additions and removals are handled, and every other action is ignored. The
        /// removal branch raises no tool event, unlike the add branch.
        /// </summary>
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
                    break;
            }
        }

        public override bool AddInput(string inputName)
        {
            bool result = base.AddInput(inputName);
            // When the base class rejects the name, the code first checks that the name is not
            // already among the inputs. It then searches the allowed modes for a tool with that
            // name. Example: the base returns false and the name matches a mode entry, so the
            // result becomes true and ModeChanged gets that entry. If the name is already an
            // input, the result stays false and nothing fires.
            if (!result)
            {
                bool found = false;

                foreach (LogicalTool lt in inputs)
                {
                    if (inputName.Equals(lt.ToolName))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    LogicalTool newTool = null;
                    foreach (LogicalTool lt in allowedModes)
                    {
                        if (inputName.Equals(lt.ToolName))
                        {
                            newTool = lt;
                            result = true;
                            break;
                        }
                    }

                    // The event fires only when a mode entry matched. With no subscribers, the
                    // method still returns true for a match.
                    if (result && ModeChanged != null)
                    {
                        ModeChanged(this, newTool, LogicalToolAction.InputAdded);
                    }
                }
            }

            return result;
        }

        public override bool RemoveInput(string inputName)
        {
            bool result = base.RemoveInput(inputName);
            // Mode handling is used only when base removal failed and the name equals the mode
            // name of the current OutputMode. A name belonging to any other mode returns false.
            if (!result && LogicalOutputMode.GetModeName(OutputMode).Equals(inputName))
            {
                foreach (LogicalTool lt in allowedModes)
                {
                    if (lt.ToolName.Equals(inputName))
                    {
                        if (ModeChanged != null)
                        {
                            ModeChanged(this, lt, LogicalToolAction.InputRemoved);
                        }
                        result = true;
                        break;
                    }
                }

            }
            return result;
        }

        #endregion

        #region Nested classes and types

        /// <summary>
        /// ModeChanged is invoked with the output tool itself, the mode entry that was added or
        /// removed, and which of the two actions happened.
        /// </summary>
        public delegate void ModeChangeHandler(LogicalTool tool, LogicalTool changedInputTool, LogicalToolAction action);

        #endregion
    }
}
