/*
 * Keeps the settings of a contrast tool (threshold, max threshold, gain and its bounds) together
 * with its measured value, and applies edits coming from the parameter panels. Each property
 * setter stores the new value and then asks every non-null ParamView in _toolParams to refresh,
 * with RESULTS for ContrastValue and PARAMS for the others. ParamChanged receives panel edits as a
 * numeric code plus a boxed value, writes the matching field or ROI coordinate directly, and
 * raises a ToolEventArgs through ActivateToolEvent so listeners can propagate the change. Because
 * ParamChanged bypasses the setters, the ParamView refresh in them does not run for those edits.
 */
using System;
using System.Windows;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    public class ContrastTool : Tool
    {
        public ContrastTool()
        {
            // Both constructors set the same type, name and result keys; a change to one must be
            // copied to the other.
            toolType = ToolType.CONTRAST_BLACK;
            _toolName = "ContrastTool";
            multipleViewFlag = false;

            //Result params setting
            resultStringParameterList.Clear();
            // The list is cleared just above, so these six keys, each added with true, are its
            // whole content whatever was in it before.
            resultStringParameterList.Add("toolName",true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X",true);
            resultStringParameterList.Add("ROI_Y",true);
            resultStringParameterList.Add("ROI_alpha",true);
            resultStringParameterList.Add("valPerc", true);
        }

        /// <summary>
        /// Hands the ROI and parameter views to the base constructor, then repeats the setup of the
        /// parameterless constructor.
        /// </summary>
        public ContrastTool(ROI roi, ParamView[] contrastParams)
            :base(roi, contrastParams)
        {
            toolType = ToolType.CONTRAST_BLACK;
            _toolName = "ContrastTool";
            multipleViewFlag = false;

            //Result params setting
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName",true);
            resultStringParameterList.Add("logicResult",true);
            resultStringParameterList.Add("ROI_X",true);
            resultStringParameterList.Add("ROI_Y",true);
            resultStringParameterList.Add("ROI_alpha",true);
            resultStringParameterList.Add("valPerc",true);
        }

        public override string[] AdjustableFlags
        {
            get
            {
                // A new array is built on each read, so a caller that modifies it does not affect
                // later reads.
                return new string[]
				{
						"Roi_Adjustable", 
						"Threshold_Adjustable", 
                        "Gain_Adjustable"
				};
            }
        }
        //Dati
        private float contrastValue;
        /// <summary>
        /// Defaults: threshold 0.5 within a maximum of 1.0, gain 1.0 within the integer range 0 to
        /// 10.
        /// </summary>
        private float contrastThreshold = 0.5f;
        private float maxContrastThreshold = 1.0f;
        private float contrastGain = 1.0f;
        private int contrastGainMax = 10;
        private int contrastGainMin = 0;
        
        //Specification
		protected bool Threshold_Adjustable;
        protected bool MaxThreshold_Adjustable;
        protected bool Gain_Adjustable;
        protected bool MaxValue_Adjustable;
        protected bool MinValue_Adjustable;

        /// <summary>
        /// The measured result: setting it refreshes every non-null ParamView with RESULTS, while
        /// the parameter properties below use PARAMS.
        /// </summary>
        public float ContrastValue
        {
            get { return contrastValue; }
            set
            {
                contrastValue = value;
                foreach(ParamView param in this._toolParams)
                {
                    if (param != null)
                    param.UpdateValue((int)UpdateValues.RESULTS);
                }
            }
        }

        public float ContrastGain
        {
            get { return contrastGain; }
            set
            {
                contrastGain = value;
                foreach(ParamView param in this._toolParams)
                {
                    if (param != null)
                    param.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        public int ContrastGainMax
        {
            get { return contrastGainMax; }
            set
            {
                contrastGainMax = value;
                foreach(ParamView param in this._toolParams)
                {
                    if (param != null)
                        param.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        public int ContrastGainMin
        {
            get { return contrastGainMin; }
            set
            {
                contrastGainMin = value;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                        param.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        public float ContrastThreshold
        {
            get { return contrastThreshold; }
            set
            {
                contrastThreshold = value;
                foreach(ParamView param in this._toolParams)
                {
                    if (param != null)
                        param.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        public float MaxContrastThreshold
        {
            get { return maxContrastThreshold; }
            set
            {
                maxContrastThreshold = value;
                foreach(ParamView param in this._toolParams)
                {
                    if (param != null)
                        param.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        /// <summary>
        /// Writes the ROI rectangle and contrast settings to the console and returns an empty
        /// string, so concatenating or logging the tool as text yields nothing.
        /// </summary>
        public override string ToString()
        {
            Console.WriteLine("--------------Contrast tool------------------");
            Console.WriteLine("Roi: " + xRoi + " " + yRoi + " " + wRoi + " " + hRoi);
            Console.WriteLine("Value: " + contrastValue);
            Console.WriteLine("Threshold: " + contrastThreshold);
            Console.WriteLine("Gain: " + contrastGain);
            Console.WriteLine("Gain max: " + contrastGainMax);
            Console.WriteLine("Gain min: " + contrastGainMin);
            Console.WriteLine("---------------------------------------------");
            return "";
        }


        /// <summary>
        /// Codes 0 to 3 set the ROI x, y, width and height, 4 renames, 5 and 12 set the thresholds,
        /// 6 the gain, 8 the ROI type, 11 the not gate, 10 asks for deletion and 50/51 add or
        /// remove an input; codes 7, 9 and any other fall to default and do nothing. Codes 5, 6, 8,
        /// 11 and 12 return without an event when the value is unchanged; the rest raise one every
        /// time.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            ToolEventArgs te;
            switch (pe.type)
            {
                case 0:
                    // int.Parse on the value's text throws FormatException for non-integer input
                    // such as "12.5"; the ROI view is redrawn before the event is raised.
                    xRoi = int.Parse(pe.value.ToString());
                    this._toolRoi.UpdateValue((int)UpdateValues.ROI);
                    te = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED, null);
                    ActivateToolEvent(te);
                    break;

                case 1:
                    yRoi = int.Parse(pe.value.ToString());
                    this._toolRoi.UpdateValue((int)UpdateValues.ROI);
                    te = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED, null);
                    ActivateToolEvent(te);
                    break;

                case 2:
                    wRoi = int.Parse(pe.value.ToString());
                    this._toolRoi.UpdateValue((int)UpdateValues.ROI);
                    te = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED, null);
                    ActivateToolEvent(te);
                    break;

                case 3:
                    hRoi = int.Parse(pe.value.ToString());
                    this._toolRoi.UpdateValue((int)UpdateValues.ROI);
                    te = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED, null);
                    ActivateToolEvent(te);
                    break;

                case 4:
                    // The old name is captured before the assignment so the event carries the
                    // previous name alongside the renamed tool.
                    string oldName = this.ToolName;
					ToolName = (string)pe.value;
					te = new ToolEventArgs((int)eventType.TOOL_NAME_CHANGED, oldName);
                    ActivateToolEvent(te);
                    break;

                case 5:
                    //Bisogna verificare se il valore di uscita e' lo stesso,in questo caso non bisogna lanciare alcun eventi
                    if (contrastThreshold == (float)pe.value)
                        break;

					// The value is unboxed with a direct float cast, so pe.value must be a boxed
					// float; a boxed double or a string throws InvalidCastException here and in
					// the comparison above.
					contrastThreshold = (float)pe.value;
                    te = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, contrastThreshold);
                    ActivateToolEvent(te);
                    break;

                case 6:
                    if (contrastGain == Convert.ToSingle(pe.value))
                        break;

					// Convert.ToSingle accepts any convertible value, e.g. a boxed double 2.0 or
					// the string "2", unlike the unboxing used for the thresholds.
					contrastGain = Convert.ToSingle(pe.value);
                    te = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, contrastGain);
                    ActivateToolEvent(te);
                    break;

                case 8:
                    // pe.value must be a boxed int; an equal type exits before the ROI is touched.
                    int type = (int)pe.value;
                    if (type == _toolRoi.Type) break;
                    _toolRoi.Type = type;
                    te = new ToolEventArgs((int)eventType.ROI_TYPE_CHANGED, type);
                    ActivateToolEvent(te);
                    break;

                case 10:
                    //Evento che permette di eliminare il tool dalla collection income di toolcontroller
                    te = new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null);
                    // No state changes here, and the event carries no payload.
                    ActivateToolEvent(te);
                    break;

                case 11:
                    // Convert.ToBoolean accepts a bool or text such as "True"; unlike the
                    // threshold and gain events, the event raised below carries no payload.
                    if (this.NotGate.Equals(Convert.ToBoolean(pe.value)))
                        break;
                    //Modifico il tool ordinario
                    NotGate = Convert.ToBoolean(pe.value);
                    //Mando l'evento di modifica
                    te = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, null); 
                    ActivateToolEvent(te);
                    break;

                case 12:
                    //Bisogna verificare se il valore di uscita e' lo stesso,in questo caso non bisogna lanciare alcun eventi

                    if (maxContrastThreshold == (float)pe.value)
                        break;

					// Same boxed-float requirement as code 5; the event carries the new maximum.
					maxContrastThreshold = (float)pe.value;

                    //Lancio l'evento per far propagare la variazione
                    te = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, maxContrastThreshold);
                    ActivateToolEvent(te); 
                    break;

                case 50:
                    //Aggiungo un nuovo input
                    //lancio un evento personalizzato di aggiunta
                    this.AddInput(Convert.ToString(pe.value));
                    // The event is raised whether or not AddInput accepted the name.
                    te = new ToolEventArgs((int)eventType.INPUT_TOOL_ADDED, null);
                    ActivateToolEvent(te); 
                    break;

                case 51:
                    //Tolgo un input
                    // RemoveInput's result is not checked; the event is raised either way.
                    this.RemoveInput(Convert.ToString(pe.value));
                    te = new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED, null);
                    ActivateToolEvent(te);
                    break;
                
                default:
                    break;

            }
        }
    
    }
}
