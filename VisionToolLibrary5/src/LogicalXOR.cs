/*
 * Configures an XOR gate tool that takes exactly two input tools and turns parameter-view edits
 * into changes and events on the tool. The constructor sets both input limits to two and keeps
 * only the name and logic result as reported fields. ParamChanged maps each action code to a
 * change and a ToolEventArgs.
 */
using System;
using VisionToolLibrary5.LogicalTools;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    public class LogicalXOR : LogicalTool
    {
        public LogicalXOR()
            : base()
	    {
            this.toolType = ToolType.XOR;
            this.multipleViewFlag = false;

            this._toolName = "XOR";
            // With both limits at 2, the exclusive-or always has exactly one pair of inputs.
            maxNumberOfInputs = 2;
            minNumberOfInputs = 2;

            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
        }

        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {            
            ToolEventArgs tEvent;
            
		    switch(pe.type)
		    {
			    case (int)LogicalToolAction.InputAdded: //  add input
                    // Add and remove raise toolEvent.INPUT_CHANGED only when the base method
                    // reports success.
                    if (AddInput(Convert.ToString(pe.value)))
                    {
                        tEvent = new ToolEventArgs((int)toolEvent.INPUT_CHANGED, null);
                        ActivateToolEvent(tEvent);
                    }
				    break;
			    case (int)LogicalToolAction.InputRemoved: // delete input
                    if (RemoveInput(Convert.ToString(pe.value)))
                    {
                        tEvent = new ToolEventArgs((int)toolEvent.INPUT_CHANGED, null);
                        ActivateToolEvent(tEvent);
                    }
				    break;
			    // Codes 2 and 3 are accepted and do nothing.
			    case 2: // nothing
				    break;
			    case 3: // nothing
				    break;
			    case (int)LogicalToolAction.NameChanged: // name tool
                    string nomePrecedente = ToolName;
				    ToolName=(string)pe.value;
                    // The old name is captured before ToolName changes and sent as the payload.
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_NAME_CHANGED, nomePrecedente);
                    ActivateToolEvent(tEvent);
				    break;
                case (int)LogicalToolAction.ToolDeleted:
                    tEvent = new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null);
                    ActivateToolEvent(tEvent);
                    break;
                    
		    }

		    return;
        }
    }
}
