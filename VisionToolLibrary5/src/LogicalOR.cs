/*
 * Configures an OR gate tool that combines two to 255 input tools and turns edits from its
 * parameter view into changes and events on the tool. The constructor sets the tool type, the
 * input limits and which result fields are reported. ParamChanged reads the action code in each
 * ParamEventArgs, changes the tool, and then raises a ToolEventArgs through ActivateToolEvent.
 */
using System;
using VisionToolLibrary5.LogicalTools;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    public class LogicalOR : LogicalTool
    {
        public LogicalOR()
            : base()
	    {
            this.toolType = ToolType.OR;
            this.multipleViewFlag = false;

            this._toolName = "OR";
            // An OR accepts from 2 to 255 inputs, unlike XOR and XNOR, which take exactly two.
            maxNumberOfInputs = 255;
            minNumberOfInputs = 2;

            // Clears whatever the base constructor registered, so only the tool name and the logic
            // outcome are reported.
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
                    // The event is raised only when AddInput returns true, so a rejected input
                    // notifies no listener.
                    if (AddInput(Convert.ToString(pe.value)))
                    {
                        tEvent = new ToolEventArgs((int)eventType.INPUT_TOOL_ADDED, null);
                        ActivateToolEvent(tEvent);
                    }
				    break;
			    case (int)LogicalToolAction.InputRemoved: // delete input
                    if (RemoveInput(Convert.ToString(pe.value)))
                    {
                        tEvent = new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED, null);
                        ActivateToolEvent(tEvent);
                    }
				    break;
			    // Codes 2 and 3 are accepted and do nothing.
			    case 2: // nothing
				    break;
			    case 3: // nothing
				    break;
			    case (int)LogicalToolAction.NameChanged: // name tool
                    string nomePrecedente=ToolName;
				    ToolName=(string)pe.value;
                    // The old name goes in the event payload, and the new one is already readable
                    // through ToolName.
                    tEvent = new ToolEventArgs((int)eventType.TOOL_NAME_CHANGED, nomePrecedente);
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
