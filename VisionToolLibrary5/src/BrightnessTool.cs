/*
 * Holds the brightness check's settings (threshold, maximum threshold, gain, minimum and maximum
 * value) and the last measured brightness, and keeps parameter views and listeners in step with
 * them. Setting a value through a property stores it and asks every non-null ParamView to refresh
 * its BRIGHTNESS entry. Edits coming from the views arrive in ParamChanged, which writes the
 * matching field or ROI coordinate and raises a ToolEventArgs so the owner can react. Both
 * constructors mark the tool as a BrightnessTool and reset the result string list to the tool
 * name, logic result, ROI position and angle, and valPerc.
 */
using System;

namespace VisionToolLibrary5
{
    public class BrightnessTool : Tool
    {
        /// <summary>
        /// The defaults put the threshold at the middle of the 0 to 255 range, with the upper
        /// threshold and the maximum value at its top; the minimum value starts at 0.
        /// </summary>
        private int brightnessThreshold = 127;
        private int brightnessMaxValue = 255;
        private int brightnessMaxThreshold = 255;
        private int brightnessMinValue;
        private int brightnessGain = 1;

        protected bool Threshold_Adjustable;
        protected bool MaxThreshold_Adjustable;
        protected bool Gain_Adjustable;
        protected bool GreyValue_Adjustable;
        protected bool MaxValue_Adjustable;

        /// <summary>
        /// Last measured brightness, written through BrightnessValue; it is a float while every
        /// setting is an int.
        /// </summary>
        private float brightnessValue;
        #region costruttori
        public BrightnessTool()
        {
            toolType = WPFResourceLibrary.Shared.ToolType.BrightnessTool;
            multipleViewFlag = true;

            _toolName = "BrightnessTool";

            //aggiungo alle stringhe da aggiungere al risultato finale
            resultStringParameterList.Clear();
            // The list is cleared first so that only these six entries, each enabled with true,
            // make up the tool's result string.
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);

            resultStringParameterList.Add("valPerc", true);
        }
        /// <summary>
        /// Same setup as the parameterless constructor, done after the base constructor has taken
        /// the ROI and the parameter views.
        /// </summary>
        public BrightnessTool(ROI roi, ParamView[] brightnessParams)
            : base(roi, brightnessParams)
        {
            toolType = WPFResourceLibrary.Shared.ToolType.BrightnessTool;
            multipleViewFlag = true;

            _toolName = "BrightnessTool";

            //aggiungo alle stringhe da aggiungere al risultato finale
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);

            resultStringParameterList.Add("valPerc", true);
        }

        #endregion

        public override string[] AdjustableFlags
        {
            get
            {
                // Only the ROI, threshold and grey value are reported as adjustable, and a new
                // array is built on each read.
                return new string[] { "Roi_Adjustable", "Threshold_Adjustable", "GreyValue_Adjustable" };
            }
        }

        #region GETTER SETTERS

        public float BrightnessValue
        {
            get { return brightnessValue; }
            set
            {
                brightnessValue = value;
                // Convert.ToInt32 rounds a float to the nearest integer with ties to even, so
                // 127.5 prints as 128 and 126.5 as 126; the stored value keeps its fraction.
                System.Console.WriteLine("VALORE BRIGHTNESS: " + Convert.ToInt32(brightnessValue));

                // Every setter sends the same BRIGHTNESS code to the views whichever field
                // changed, so a view is told only that brightness data changed, not which field.
                // Null slots in _toolParams are skipped.
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.BRIGHTNESS);
                    }
                }
            }
        }

        public int BrightnessThreshold
        {
            get { return brightnessThreshold; }
            set
            {
                brightnessThreshold = value;
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.BRIGHTNESS);
                    }
                }
            }
        }

        public int BrightnessMaxThreshold
        {
            get { return brightnessMaxThreshold; }
            set
            {
                brightnessMaxThreshold = value;
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.BRIGHTNESS);
                    }
                }
            }
        }

        public int BrightnessGain
        {
            get { return brightnessGain; }
            set
            {
                brightnessGain = value;
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.BRIGHTNESS);
                    }
                }
            }
        }

        public int BrightnessMinValue
        {
            get { return brightnessMinValue; }
            set
            {
                brightnessMinValue = value;
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.BRIGHTNESS);
                    }
                }
            }
        }

        public int BrightnessMaxValue
        {
            get { return brightnessMaxValue; }
            set
            {
                brightnessMaxValue = value;
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.BRIGHTNESS);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes a dump of the ROI and the settings to the console and returns an empty string, so
        /// the text never reaches the caller.
        /// </summary>
        public override string ToString()
        {
            System.Console.WriteLine("--------------Brightness tool------------------");
            System.Console.WriteLine("Roi: " + this.xRoi + " " + this.yRoi + " " + this.wRoi + " " + this.hRoi);
            System.Console.WriteLine("Value: " + brightnessValue);
            System.Console.WriteLine("Threshold: " + brightnessThreshold);
            System.Console.WriteLine("Gain: " + brightnessGain);
            System.Console.WriteLine("Gain max: " + brightnessMaxValue);
            System.Console.WriteLine("Gain min: " + brightnessMinValue);

            System.Console.WriteLine("---------------------------------------------");

            return "";
        }

        /// <summary>
        /// Each case writes state straight to the field rather than through the properties, so the
        /// views' UpdateValue broadcast does not run; listeners learn of the change only through
        /// the raised ToolEventArgs. Types not listed are ignored.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {

            ToolEventArgs tea;

            switch (pe.type)
            {
                case (int)Tool.ParamViewType.XROI:
                    // The value goes through ToString and int.Parse, so both a boxed integer and
                    // integer text are accepted, and anything else throws FormatException. The ROI
                    // views are refreshed before ROI_CHANGED is raised.
                    this.xRoi = int.Parse(pe.value.ToString());
                    this._toolRoi.UpdateValue((int)Tool.ParamViewType.ROI);

                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.ROI_CHANGED, null);
                    this.ActivateToolEvent(tea);
                    break;
                case (int)Tool.ParamViewType.YROI:
                    this.yRoi = int.Parse(pe.value.ToString());
                    this._toolRoi.UpdateValue((int)Tool.ParamViewType.ROI);

                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.ROI_CHANGED, null);
                    this.ActivateToolEvent(tea);
                    break;
                case (int)Tool.ParamViewType.WROI:
                    this.wRoi = int.Parse(pe.value.ToString());
                    this._toolRoi.UpdateValue((int)Tool.ParamViewType.ROI);

                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.ROI_CHANGED, null);
                    this.ActivateToolEvent(tea);
                    break;
                case (int)Tool.ParamViewType.HROI:
                    this.hRoi = int.Parse(pe.value.ToString());
                    this._toolRoi.UpdateValue((int)Tool.ParamViewType.ROI);

                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.ROI_CHANGED, null);
                    this.ActivateToolEvent(tea);
                    break;

                case (int)Tool.ParamViewType.TOOL_NAME:
                    string oldName = this.ToolName;
                    this.ToolName = (string)pe.value;

                    // The event carries the name held before the change, not the new one.
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_NAME_CHANGED, oldName);
                    this.ActivateToolEvent(tea);
                    break;


                case (int)Tool.ParamViewType.BRIGHTNESS:
                    // An equal value ends the case with no event, so repeated edits of the same
                    // number raise nothing. The unboxing cast needs a boxed int; a long or a
                    // string raises InvalidCastException.
                    if (brightnessThreshold == (int)pe.value)
                        break;
                    this.brightnessThreshold = (int)pe.value;
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_PARAM_CHANGED, brightnessThreshold);
                    this.ActivateToolEvent(tea);

                    break;

                case (int)Tool.ParamViewType.BRIGHTNESS_MIN:
                    if (brightnessMinValue == (int)pe.value)
                        break;
                    this.brightnessMinValue = (int)pe.value;
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_PARAM_CHANGED, brightnessMinValue);
                    this.ActivateToolEvent(tea);

                    break;

                case (int)Tool.ParamViewType.BRIGHTNESS_MAX:
                    if (brightnessMaxValue == (int)pe.value)
                        break;
                    this.brightnessMaxValue = (int)pe.value;
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_PARAM_CHANGED, brightnessMaxValue);
                    this.ActivateToolEvent(tea);

                    break;

                case (int)Tool.ParamViewType.ROI_TYPE:
                   
                    int type = (int)pe.value;
                    // The ROI type change is skipped when that type is already set; otherwise the
                    // new type travels in the event.
                    if (type == this._toolRoi.Type)
                        break;
                    this._toolRoi.Type = type;

                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.ROI_TYPE_CHANGED, type);
                    this.ActivateToolEvent(tea);

                    break;

                case (int)Tool.ParamViewType.NOTGATE:
                    
                    // This case changes no state and always raises NOTGATE_CHANGED.
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.NOTGATE_CHANGED, null);
                    this.ActivateToolEvent(tea);

                    break;

                case (int)Tool.ParamViewType.NOTGATEVIEW:
                    // Both sides go through Convert.ToBoolean, so a value such as 1 or the text
                    // "True" compares equal to true and raises no event when NotGate already holds
                    // that state.
                    if (System.Convert.ToBoolean(this.NotGate).Equals(Convert.ToBoolean(pe.value)))
                        break;

                    this.NotGate = Convert.ToBoolean(pe.value);

                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.NOTGATE_VIEW_CHANGED, null);
                    this.ActivateToolEvent(tea);

                    break;

                case (int)Tool.ParamViewType.BRIGHTNESS_MAX_THRESHOLD:
                    if (brightnessMaxThreshold == (int)pe.value)
                        break;
                    this.brightnessMaxThreshold = (int)pe.value;
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_PARAM_CHANGED, brightnessMaxThreshold);
                    this.ActivateToolEvent(tea);

                    break;


                case (int)Tool.ParamViewType.TOOL_INPUT:
                    // Adding and removing inputs both raise TOOL_INPUT_CHANGED without data, so
                    // the event alone does not say which input changed or whether it was added or
                    // removed.
                    AddInput(Convert.ToString(pe.value));

                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_INPUT_CHANGED, null);
                    this.ActivateToolEvent(tea);

                    break;

                case (int)Tool.ParamViewType.TOOL_INPUT_REMOVE:
                    RemoveInput(Convert.ToString(pe.value));

                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_INPUT_CHANGED, null);
                    this.ActivateToolEvent(tea);

                    break;
            }
        }
    }
}
