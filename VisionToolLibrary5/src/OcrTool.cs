/*
 * Holds the settings of an OCR vision tool and keeps its parameter views and event listeners in
 * step with them. The public properties store a value, usually echo it to the console, and ask
 * every non-null ParamView in _toolParams to refresh with the PARAMS code. ParamChanged is the
 * inbound path: it reads a ParamEventArgs and writes the matching backing field rather than going
 * through those properties. It then raises a ToolEventArgs through ActivateToolEvent so listeners
 * hear of ROI, name, input or parameter changes. The constructors fix the tool type, the tool name
 * and the five result keys, and AdjustableFlags lists the names of the settings that can be marked
 * adjustable.
 */
using System;
using WPFResourceLibrary;
using WPFResourceLibrary.Shared;
using System.Windows;

namespace VisionToolLibrary5
{
    /// <summary>
    /// The fields below are written by two separate paths, the public setters and ParamChanged, and
    /// only the setters trigger the PARAMS refresh of the views.
    /// </summary>
    public class OcrTool : Tool
    {
        /// <summary>
        /// Brightness state and its starting values: min value 0, value 0, threshold 50, max
        /// threshold 100, max value 100 and gain 1. brightnessValue is a float, while the others
        /// are ints.
        /// </summary>
        int brightnessMinValue = 0;
        float brightnessValue = 0;
        int brightnessThreshold = 50;
        int brightnessMaxThreshold = 100;
        int brightnessMaxValue = 100;
        int brightnessGain = 1;

        /// <summary>
        /// OCR parameter state. Character size limits start at 0 to 999 for both width and height,
        /// horizontal continuity starts at 1, and the other values start at 0.
        /// </summary>
        private int _LightDarkCharacterValue = 0;
        private int _CharBoxingModeValue = 0;
        private int _MinCharWidthValue = 0;
        private int _MaxCharWidthValue = 999;
        private int _MinCharHeightValue = 0;
        private int _MaxCharHeightValue = 999;
        private int _HorContinuityValue = 1;
        private int _VerContinuityValue = 0;
        private int _TrainValue = 0;
        /// <summary>
        /// Both strings start as "" rather than null, so their getters return an empty string until
        /// something sets them.
        /// </summary>
        private string _TrainString = "";
        private string _ReadCharsString = "";

        /// <summary>
        /// Per-parameter adjustable flags, all false at construction. Their names match the
        /// tool-specific entries of AdjustableFlags character for character, and no code in this
        /// class sets them.
        /// </summary>
        protected bool Threshold_Adjustable = false;
        protected bool MaxThreshold_Adjustable = false;
        protected bool Gain_Adjustable = false;
        protected bool MinValue_Adjustable = false;
        protected bool MaxValue_Adjustable = false;
        protected bool LightDarkCharacterValue_Adjustable = false;
        protected bool CharBoxingModeValue_Adjustable = false;
        protected bool MinCharWidthValue_Adjustable = false;
        protected bool MaxCharWidthValue_Adjustable = false;
        protected bool MinCharHeightValue_Adjustable = false;
        protected bool MaxCharHeightValue_Adjustable = false;
        protected bool HorContinuityValue_Adjustable = false;
        protected bool VerContinuityValue_Adjustable = false;
        protected bool TrainValue_Adjustable = false;

        /// <summary>
        /// Held by reference only. Their properties are plain get/set, so setting them neither logs
        /// nor refreshes any view.
        /// </summary>
        ToolFrame resultFrame;
        OCRFontData fontData;
        



        /// <summary>
        /// A new array is built on every read, so a caller may change it without affecting later
        /// reads. It holds 21 names: the first seven are flags not declared in this class, and the
        /// last fourteen are the protected flags declared above.
        /// </summary>
        public override string[] AdjustableFlags
        {
            get
            {
                return new string[]
                {
                    "Input_Adjustable",
                    "GetResult_Adjustable",
                    "Name_Adjustable",
                    "IncludedParams_Adjustable",
                    "Roi_Adjustable",
                    "External_Roi_Adjustable",
                    "NotGate_Adjustable",
                    "Threshold_Adjustable" ,
                    "MaxThreshold_Adjustable" ,
                    "Gain_Adjustable",
                    "MinValue_Adjustable",
                    "MaxValue_Adjustable",
                    "LightDarkCharacterValue_Adjustable",
                    "CharBoxingModeValue_Adjustable",
                    "MinCharWidthValue_Adjustable",
                    "MaxCharWidthValue_Adjustable" ,
                    "MinCharHeightValue_Adjustable",
                    "MaxCharHeightValue_Adjustable",
                    "HorContinuityValue_Adjustable",
                    "VerContinuityValue_Adjustable",
                    "TrainValue_Adjustable"
                };
            }
        }

        /// <summary>
        /// Null is accepted and stored as given, and no view is told about the change.
        /// </summary>
        public OCRFontData FontData
        {
            get
            {
                return this.fontData;
            }
            set
            {
                fontData = value;
            }
        }

        public ToolFrame ResultFrame
        {
            get
            {
                return this.resultFrame;
            }
            set
            {
                resultFrame = value;
            }
        }

        /// <summary>
        /// Any int is stored with no range check, including a negative one. The value is logged
        /// before the views refresh, and the getter returns it unchanged.
        /// </summary>
        public int LightDarkCharacterValue
        {
            set
            {
                this._LightDarkCharacterValue = value;
                Console.WriteLine("VALORE DARK/LIGTH: " + _LightDarkCharacterValue);


                // Every property setter refreshes all views with the PARAMS code, whichever value
                // changed. Null slots in _toolParams are skipped, so a partly filled view array is
                // allowed.
                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._LightDarkCharacterValue;
            }

        }

        /// <summary>
        /// ParamChanged has no case that writes _CharBoxingModeValue, so within this class this
        /// setter is the only way to change it.
        /// </summary>
        public int CharBoxingModeValue
        {
            set
            {
                this._CharBoxingModeValue = value;
                Console.WriteLine("VALORE CHAR BOXING MODE: " + _CharBoxingModeValue);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._CharBoxingModeValue;
            }

        }

        /// <summary>
        /// Stored independently of MaxCharWidthValue, which starts at 999. Each bound is also
        /// written by its own case in ParamChanged, which skips this setter.
        /// </summary>
        public int MinCharWidthValue
        {
            set
            {
                this._MinCharWidthValue = value;
                Console.WriteLine("VALORE MIN CHAR WIDTH: " + _MinCharWidthValue);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._MinCharWidthValue;
            }

        }

        public int MaxCharWidthValue
        {
            set
            {
                this._MaxCharWidthValue = value;
                Console.WriteLine("VALORE MAX CHAR WIDTH: " + _MaxCharWidthValue);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._MaxCharWidthValue;
            }

        }

        /// <summary>
        /// Height limits follow the same pattern as widths: they start at 0 and 999 and each is
        /// stored on its own.
        /// </summary>
        public int MinCharHeightValue
        {
            set
            {
                this._MinCharHeightValue = value;
                Console.WriteLine("VALORE MIN CHAR HEIGHT: " + _MinCharHeightValue);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._MinCharHeightValue;
            }

        }

        public int MaxCharHeightValue
        {
            set
            {
                this._MaxCharHeightValue = value;
                Console.WriteLine("VALORE MAX CHAR HEIGHT: " + _MaxCharHeightValue);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._MaxCharHeightValue;
            }

        }

        /// <summary>
        /// Starts at 1, while the vertical counterpart starts at 0.
        /// </summary>
        public int HorContinuityValue
        {
            set
            {
                this._HorContinuityValue = value;
                Console.WriteLine("VALORE HOR CONTINUITY: " + _HorContinuityValue);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._HorContinuityValue;
            }

        }

        public int VerContinuityValue
        {
            set
            {
                this._VerContinuityValue = value;
                Console.WriteLine("VALORE VER CONTINUITY: " + _VerContinuityValue);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._VerContinuityValue;
            }

        }

        /// <summary>
        /// This setter changes only the number. ParamChanged's TrainValue case writes both the
        /// number and _TrainString from one event.
        /// </summary>
        public int TrainValue
        {
            set
            {
                this._TrainValue = value;
                Console.WriteLine("VALORE TRAIN: " + _TrainValue);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._TrainValue;
            }

        }

        /// <summary>
        /// Null is stored as given. The string concatenation in the log line prints it as empty.
        /// </summary>
        public string TrainString
        {
            set
            {
                this._TrainString = value;
                Console.WriteLine("TRAIN STRING: " + this._TrainString);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._TrainString;
            }
        }

        /// <summary>
        /// ParamChanged has no case for the read characters, so within this class this setter is
        /// the only writer.
        /// </summary>
        public string ReadCharsString
        {
            set
            {
                this._ReadCharsString = value;
                Console.WriteLine("READ CHARS: " + this._ReadCharsString);


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }


            get
            {
                return this._ReadCharsString;
            }
        }

        /// <summary>
        /// The log line converts the float with Convert.ToInt32, which rounds halves to even: 2.5
        /// prints 2 and 3.5 prints 4, while the field keeps the fraction. A NaN or out-of-range
        /// value makes Convert.ToInt32 throw OverflowException after the field is set, so the views
        /// are not refreshed. ParamChanged has no case for this value.
        /// </summary>
        public float BrightnessValue
        {
            get { return this.brightnessValue; }
            set
            {
                this.brightnessValue = value;
                Console.WriteLine("VALORE BRIGHTNESS: " + Convert.ToInt32(brightnessValue));


                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }

        /// <summary>
        /// The integer brightness setters write no log line. They only store the value and refresh
        /// the views.
        /// </summary>
        public int BrightnessThreshold
        {
            get { return this.brightnessThreshold; }
            set
            {
                this.brightnessThreshold = value;

                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }

        public int BrightnessMaxThreshold
        {
            get { return this.brightnessMaxThreshold; }
            set
            {
                this.brightnessMaxThreshold = value;

                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }

        /// <summary>
        /// ParamChanged has no Gain case, so within this class only this setter changes
        /// brightnessGain.
        /// </summary>
        public int BrightnessGain
        {
            get { return this.brightnessGain; }
            set
            {
                this.brightnessGain = value;
                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }

        public int BrightnessMinValue
        {
            get { return this.brightnessMinValue; }
            set
            {
                this.brightnessMinValue = value;
                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }

        public int BrightnessMaxValue
        {
            get { return this.brightnessMaxValue; }
            set
            {
                this.brightnessMaxValue = value;
                foreach (ParamView item in this._toolParams)
                {
                    if (item != null)
                    {
                        item.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }

        /// <summary>
        /// This form calls the base class's parameterless constructor implicitly, then sets the
        /// same identity and result keys as the other constructor.
        /// </summary>
        public OcrTool() 
        {
            toolType = ToolType.OCR;
            this.multipleViewFlag = true;
            _toolName = "OcrTool";
            // Clear runs first, so afterwards the list holds exactly these five keys, each flagged
            // true, whatever it held before.
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName",true);
            resultStringParameterList.Add("logicResult",true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
        }

        /// <summary>
        /// Hands roi and the view array to the base constructor, then repeats the same setup as the
        /// parameterless form. A change to one body has to be made in both.
        /// </summary>
        public OcrTool(ROI roi, ParamView[] brightnessParams) : 
            base(roi, brightnessParams)
        {
            toolType = ToolType.OCR;
            this.multipleViewFlag = true;
            _toolName = "OcrTool";
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
        }

        /// <summary>
        /// Writes a block to the console on every call and returns "", so formatting or
        /// concatenating the tool yields no text. The lines labelled Gain max and Gain min print
        /// brightnessMaxValue and brightnessMinValue.
        /// </summary>
        public override string ToString()
        {

            Console.WriteLine("--------------Ocr tool------------------");
            Console.WriteLine("Roi: " + xRoi + " " + yRoi + " " + wRoi + " " + hRoi);
            Console.WriteLine("Value: " + this.brightnessValue);
            Console.WriteLine("Threshold: " + this.brightnessThreshold);
            Console.WriteLine("Gain: " + this.brightnessGain);
            Console.WriteLine("Gain max: " + this.brightnessMaxValue);
            Console.WriteLine("Gain min: " + this.brightnessMinValue);
            Console.WriteLine("---------------------------------------------");

            return "";
        }

        /// <summary>
        /// Dispatches on pe.type, updates the matching state, then raises one ToolEventArgs.
        /// Because it writes fields and not the properties, there is no console log and no PARAMS
        /// refresh. A type with no case falls through the switch and does nothing. Several cases
        /// return early without an event when the value is unchanged.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            ToolEventArgs ea;
            string oldName;
            int newType;
            switch (pe.type)
            {
                case (int)paramType.xRoi:
                    // The value is turned into text and parsed, so a boxed int, a long or a
                    // numeric string all work. Other text throws FormatException, and a null
                    // pe.value throws NullReferenceException, before xRoi changes. The four ROI
                    // cases skip the equality check, so setting the same coordinate still raises
                    // ROI_UPDATE.
                    xRoi = int.Parse(pe.value.ToString());
                    // For each of the four ROI keys, the ROI view is refreshed with the ROI code
                    // before the update event is raised.
                    _toolRoi.UpdateValue((int)UpdateValues.ROI);
                    ea = new ToolEventArgs((int)toolEvent.ROI_UPDATE, null);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.yRoi:
                    yRoi = int.Parse(pe.value.ToString());
                    _toolRoi.UpdateValue((int)UpdateValues.ROI);
                    ea = new ToolEventArgs((int)toolEvent.ROI_UPDATE, null);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.wRoi:
                    wRoi = int.Parse(pe.value.ToString());
                    _toolRoi.UpdateValue((int)UpdateValues.ROI);
                    ea = new ToolEventArgs((int)toolEvent.ROI_UPDATE, null);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.hRoi:
                    hRoi = int.Parse(pe.value.ToString());
                    _toolRoi.UpdateValue((int)UpdateValues.ROI);
                    ea = new ToolEventArgs((int)toolEvent.ROI_UPDATE, null);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.Name:
                    // The old name is read before the change and sent as the event payload, so
                    // handlers learn the tool's previous name. The (string) cast lets null through
                    // and throws InvalidCastException for any other type. There is no equality
                    // check, so renaming to the same name still raises TOOL_NAME_CHANGED.
                    oldName = this.ToolName;
                    this.ToolName = (string)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_NAME_CHANGED, oldName);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.Threshold:
                    // The (int) unbox needs exactly a boxed int; a boxed long, a double or a
                    // string throws InvalidCastException. An equal value returns before any event.
                    // The payload of TOOL_PARAM_CHANGED is only the new number, not which
                    // parameter changed.
                    if (this.brightnessThreshold == (int)pe.value)
                    {
                        return;
                    }
                    this.brightnessThreshold = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.brightnessThreshold);
                    ActivateToolEvent(ea);
                    break;
                // Min and max values are each compared only with their own previous value, so a
                // new min is stored whatever the current max is.
                case (int)paramType.MinValue:
                    if (brightnessMinValue == (int)pe.value)
                    {
                        return;
                    }
                    this.brightnessMinValue = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.brightnessMinValue);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.MaxValue:
                    if (brightnessMaxValue == (int)pe.value)
                    {
                        return;
                    }
                    this.brightnessMaxValue = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.brightnessMaxValue);
                    ActivateToolEvent(ea);
                    break;

                case (int)paramType.roiType:
                    // Compared with the current type of the ROI object, not with a field of this
                    // class. The event raised is ROI_CHANGED, carrying the new type, not
                    // ROI_UPDATE.
                    newType = (int)pe.value;
                    if (newType == this._toolRoi.Type)
                    {
                        return;
                    }
                    this._toolRoi.Type = newType;
                    ea = new ToolEventArgs((int)toolEvent.ROI_CHANGED, newType);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.getResult:
                    // Changes no state, carries no payload and is raised on every call; it only
                    // forwards the request as a GET_RESULT event.
                    ea = new ToolEventArgs((int)toolEvent.GET_RESULT, null);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.notGate:
                    // Convert.ToBoolean accepts a bool, a "true" or "false" string in any letter
                    // case, or a number where nonzero means true, and it yields false for null.
                    // The value is converted twice, once to compare and once to store.
                    if (this.NotGate.Equals(Convert.ToBoolean(pe.value)))
                    {
                        return;
                    }
                    this.NotGate = Convert.ToBoolean(pe.value);
                    ea = new ToolEventArgs((int)toolEvent.NOT_GATE_CHANGED, null);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.MaxThreshold:
                    if (brightnessMaxThreshold == (int)pe.value)
                    {
                        return;
                    }
                    this.brightnessMaxThreshold = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.brightnessMaxThreshold);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.LightDarkCharacterValue:
                    if (_LightDarkCharacterValue == (int)pe.value)
                    {
                        return;
                    }
                    this._LightDarkCharacterValue = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this._LightDarkCharacterValue);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.TrainValue:
                    // There is no equality check, so the same training value raises the event
                    // again. pe.text is copied into _TrainString along with the number, but only
                    // the number travels in the event.
                    this._TrainValue = (int)pe.value;
                    this._TrainString = pe.text;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this._TrainValue);
                    ActivateToolEvent(ea);
                    break;
                // The size and continuity cases store without comparing, so each such event is
                // raised again even when the value is unchanged, unlike the threshold and min/max
                // cases above.
                case (int)paramType.MinCharWidthValue:
                    this._MinCharWidthValue = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this._MinCharWidthValue);
                    ActivateToolEvent(ea);
                    break;

                case (int)paramType.MaxCharWidthValue:
                    this._MaxCharWidthValue = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this._MaxCharWidthValue);
                    ActivateToolEvent(ea);
                    break;

                case (int)paramType.MinCharHeightValue:
                    this._MinCharHeightValue = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this._MinCharHeightValue);
                    ActivateToolEvent(ea);
                    break;

                case (int)paramType.MaxCharHeightValue:
                    this._MaxCharHeightValue = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this._MaxCharHeightValue);
                    ActivateToolEvent(ea);
                    break;

                case (int)paramType.HorContinuityValue:
                    this._HorContinuityValue = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this._HorContinuityValue);
                    ActivateToolEvent(ea);
                    break;

                case (int)paramType.VerContinuityValue:
                    this._VerContinuityValue = (int)pe.value;
                    ea = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this._VerContinuityValue);
                    ActivateToolEvent(ea);
                    break;
                // Both input cases raise INPUT_CHANGED with no payload as soon as AddInput or
                // RemoveInput returns, without checking whether the inputs actually changed.
                case (int)paramType.AddInputTool:
                    // Convert.ToString turns a null value into an empty string, so AddInput gets
                    // "" rather than null.
                    this.AddInput(Convert.ToString(pe.value));
                    ea = new ToolEventArgs((int)toolEvent.INPUT_CHANGED, null);
                    ActivateToolEvent(ea);
                    break;
                case (int)paramType.RemoveInputTool:
                    this.RemoveInput(Convert.ToString(pe.value));
                    ea = new ToolEventArgs((int)toolEvent.INPUT_CHANGED, null);
                    ActivateToolEvent(ea);
                    break;
            }
        }

        

       
    }
}
