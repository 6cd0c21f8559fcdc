/*
 * Holds the settings for a contour-match check: a binarising threshold, an object type, quality
 * limits, several min/max limits, and the stored and found contour point arrays. Edits arrive
 * through ParamChanged, which writes the backing fields directly and raises a ToolEventArgs for
 * listeners. The upper-case properties are the other way in; the threshold, object type,
 * difference and quality setters refresh every non-null view. The threshold is shared state
 * between three paths: a view edit, the automatic value pushed through AUTO_THRESHOLD, and
 * RoiChanged, which clears it on a resize so the next automatic value can take its place.
 */
using System;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using Point = System.Drawing.Point;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Contour-match check. It holds the binarising threshold, the object type and quality limits,
    /// plus the stored and found contour points sent to the overlay.
    /// </summary>
    public class ContourMatchTool : Tool
    {
        /// <summary>
        /// Backs TIPO_OGGETTO. The TIPO_OGGETTO case in ParamChanged writes here directly, so that
        /// path refreshes no views.
        /// </summary>
        private int objectType;
        private int threshold;
        /// <summary>
        /// Written only by the AUTO_THRESHOLD setter. The working threshold takes its value only
        /// under the conditions checked in that setter.
        /// </summary>
        private int automaticThreshold;
        private int qualityMin;
        /// <summary>
        /// Quality max starts at 5 and every other limit starts at 0.
        /// </summary>
        private int qualityMax = 5;
        private int aMin;
        private int aMax;
        private int pMin;
        private int pMax;
        private double paMin;
        private double paMax;
        private int gMin;
        private int gMax;
        private int dxMin;
        private int dxMax;
        private int dyMin;
        private int dyMax;
        /// <summary>
        /// Plain storage behind PuntiPerMem and DIFFERENCE. Only DIFFERENCE notifies views when it
        /// changes.
        /// </summary>
        private int puntiPerMem;
        private int difference;

        /// <summary>
        /// Both arrays are kept by reference as given to their setters. A caller that later changes
        /// an array's contents also changes what this tool holds.
        /// </summary>
        private System.Drawing.Point[] perMem;
        private System.Drawing.Point[] perTrov;

        /// <summary>
        /// These protected flags start as false. AdjustableFlags names some of them as strings, so
        /// a renamed field no longer matches its entry there.
        /// </summary>
        protected bool QualityMin_Adjustable;
        protected bool QualityMax_Adjustable;
        protected bool BinThreshold_Adjustable;
        protected bool AutoThreshold_Adjustable;
        protected bool TipoOggetto_Adjustable;

        public ContourMatchTool()
        {
            toolType = WPFResourceLibrary.Shared.ToolType.ContourMatchTool;
            // BrightnessTool sets this to true, while this tool sets it to false.
            multipleViewFlag = false;

            //aggiungo alle stringhe da aggiungere al risultato finale
            resultStringParameterList.Clear();
            
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);

            // The four keys after the five common ones are specific to contour matching.
            resultStringParameterList.Add("binTh", true);
            resultStringParameterList.Add("perim", true);
            resultStringParameterList.Add("pointsNum", true);
            resultStringParameterList.Add("calcVal", true);
        }
        /// <summary>
        /// This does the same setup as the parameterless constructor, but first passes the ROI and
        /// views to the base class. The two key lists must be kept identical by hand.
        /// </summary>
        public ContourMatchTool(ROI roi, ParamView[] contourMatchParams)
            : base(roi, contourMatchParams)
        {
            toolType = WPFResourceLibrary.Shared.ToolType.ContourMatchTool;
            multipleViewFlag = false;

            //aggiungo alle stringhe da aggiungere al risultato finale
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);

            resultStringParameterList.Add("binTh", true);
            resultStringParameterList.Add("perim", true);
            resultStringParameterList.Add("pointsNum", true);
            resultStringParameterList.Add("calcVal", true);
        }
        /// <summary>
        /// Only these flags are offered for adjustment; QualityMax and AutoThreshold are declared
        /// but not listed.
        /// </summary>
        public override string[] AdjustableFlags
        {
            get
            {
                return new string[] { "Roi_Adjustable", "QualityMin_Adjustable", "BinThreshold_Adjustable", "TipoOggetto_Adjustable" };
            }
        }
        /// <summary>
        /// This only forwards to the base property and adds no behaviour.
        /// </summary>
        public override bool Result { 
            get
            {
                return base.Result;
            }
            set
            {
                base.Result = value;
            }
        }

        public int PuntiPerMem
        {
            get { return puntiPerMem; }
            set { puntiPerMem = value; }
        }


        /// <summary>
        /// Setting this to null is allowed; the overlay then hides the found contour.
        /// </summary>
        public Point[] PerTrov
        {
            get { return perTrov; }
            // The count is logged only for a non-null array. A null array is stored without any
            // message.
            set 
            {
                perTrov = value; 
                if (perTrov != null)
                    System.Console.WriteLine("Trovati punti: " + perTrov.Length);
            }
        }

        public Point[] PerMem
        {
            get { return perMem; }
            set { perMem = value; }
        }


        /// <summary>
        /// Views are refreshed under CMATCH. The THRESHOLD case in ParamChanged skips this setter,
        /// so a threshold changed from a view does not refresh the other views.
        /// </summary>
        public int THRESHOLD
        {
            get { return threshold; }
            set 
            { 
                threshold = value;
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.CMATCH);
                    }
                }
            }
        }

        /// <summary>
        /// For example, after a resize clears the threshold, setting AUTO_THRESHOLD to 90 in
        /// PRE_ALL mode makes the threshold 90. A later value of 95 leaves it at 90, because the
        /// threshold is no longer 0.
        /// </summary>
        public int AUTO_THRESHOLD
        {
            get { return automaticThreshold; }
            set 
            { 
                automaticThreshold = value;
                // The automatic threshold is copied in only in PRE_ALL mode and only while the
                // threshold is 0, which is how a resize marks it for recalculation. The copy
                // bypasses THRESHOLD, but the views are refreshed just below.
                if (FlagPreRunMode == (int)PreRunModeEnum.PRE_ALL && threshold == 0)
                    threshold = automaticThreshold;

                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.CMATCH);
                    }
                }
            }
        }

        public int TIPO_OGGETTO
        {
            get { return objectType; }
            set 
            {
                objectType = value;
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.CMATCH);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other plain limits, DIFFERENCE refreshes views under CMATCH.
        /// </summary>
        public int DIFFERENCE
        {
            get { return difference; }
            set
            {
                difference = value;
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.CMATCH);
                    }
                }
            }
        }

        /// <summary>
        /// The quality setters refresh views under INFO, while the other parameters use CMATCH.
        /// </summary>
        public int QUAL_MIN
        {
            get { return qualityMin; }
            set 
            { 
                qualityMin = value;
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.INFO);
                    }
                }
            }
        }

        public int QUAL_MAX
        {
            get { return qualityMax; }
            set
            {
                qualityMax = value;
                // The log runs on every set, even when the value has not changed.
                System.Console.WriteLine("VALORE QUALITY MAX: " + qualityMax);
                foreach (ParamView pt in _toolParams)
                {
                    if (pt != null)
                    {
                        pt.UpdateValue((int)Tool.ParamViewType.INFO);
                    }
                }
            }
        }

        /// <summary>
        /// The area, perimeter, G, DX and DY limits are plain storage and refresh no views.
        /// </summary>
        public int A_MIN
        {
            // The setters below raise no events and refresh no views, so a change made through
            // them reaches the views only through a later refresh.
            get { return aMin; }
            set { aMin = value; }
        }

        public int A_MAX
        {
            get { return aMax; }
            set { aMax = value; }
        }

        public int P_MIN
        {
            get { return pMin; }
            set { pMin = value; }
        }

        public int P_MAX
        {
            get { return pMax; }
            set { pMax = value; }
        }

        public double PA_MIN
        {
            get { return paMin; }
            set { paMin = value; }
        }

        public double PA_MAX
        {
            get { return paMax; }
            set { paMax = value; }
        }

        public int G_MIN
        {
            get { return gMin; }
            set { gMin = value; }
        }

        public int G_MAX
        {
            get { return gMax; }
            set { gMax = value; }
        }

        public int DX_MIN
        {
            get { return dxMin; }
            set { dxMin = value; }
        }

        public int DX_MAX
        {
            get { return dxMax; }
            set { dxMax = value; }
        }

        public int DY_MIN
        {
            get { return dyMin; }
            set { dyMin = value; }
        }

        public int DY_MAX
        {
            get { return dyMax; }
            set { dyMax = value; }
        }


        /// <summary>
        /// Unlike BrightnessTool, this version always raises an event, even when the value has not
        /// changed.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {

            // View types with no case here, such as the ROI coordinates or NOTGATEVIEW, are
            // ignored without any event. The (int) casts throw if the value is not a boxed int.
            ToolEventArgs tea;
            switch (pe.type)
            {
               
                case (int)Tool.ParamViewType.TOOL_NAME:
                    string oldName = this.ToolName;
                    this.ToolName = (string)pe.value;

                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_NAME_CHANGED, oldName);
                    this.ActivateToolEvent(tea);
                    break;

                // This writes the field rather than the property, so no views are refreshed. The
                // event carries the new value.
                case (int)Tool.ParamViewType.TIPO_OGGETTO:
                    this.objectType = (int)pe.value;
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_PARAM_CHANGED, objectType);
                    this.ActivateToolEvent(tea);
                    break;

                // Setting 0 here lets the next AUTO_THRESHOLD in PRE_ALL mode replace the user's
                // value, just as it does after a resize.
                case (int)Tool.ParamViewType.THRESHOLD:
                    this.threshold = (int)pe.value;
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_PARAM_CHANGED, threshold);
                    this.ActivateToolEvent(tea);
                    break;
               
                // MIN_QUALITY needs a boxed int. The MAX_QUALITY case below converts its value
                // instead.
                case (int)Tool.ParamViewType.MIN_QUALITY:
                    this.qualityMin = (int)pe.value;
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_PARAM_CHANGED, qualityMin);
                    this.ActivateToolEvent(tea);
                    break;

                case (int)Tool.ParamViewType.MAX_QUALITY:
                    // Convert.ToInt32 accepts several value types here, while the other cases need
                    // a boxed int.
                    this.qualityMax = Convert.ToInt32(pe.value);
                    // This log runs before the event, so it shows the stored value even if a
                    // listener throws.
                    System.Console.WriteLine("VALORE QUlALITYMAX: " + qualityMax);
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.TOOL_PARAM_CHANGED, qualityMax);
                    this.ActivateToolEvent(tea);
                    break;


                // No state is changed here. Listeners are left to read the gate state themselves.
                case (int)Tool.ParamViewType.NOTGATE:
                    
                    tea = new ToolEventArgs((int)Tool.ToolEventEnum.NOTGATE_CHANGED, null);
                    this.ActivateToolEvent(tea);

                    break;

                // Adding and removing an input raise the same event, so listeners cannot tell
                // which one happened from the event alone.
                case (int)Tool.ParamViewType.TOOL_INPUT:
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

        /// <summary>
        /// Only ONLYRESIZE gets special handling here. Every event, including that one, is then
        /// passed on to the base handler.
        /// </summary>
        public override void RoiChanged(object sender, ROIEventArgs re)
        {
            switch (re._eventType)
            {
                // A resize sets the threshold to 0, so the next AUTO_THRESHOLD in PRE_ALL mode
                // sets it again. This is done before the base handler runs, so base listeners see
                // the reset value.
                case (int)ROI.EventEnum.ONLYRESIZE:
                    threshold = 0;
                    break;
            }

            base.RoiChanged(sender, re);
        }

        /// <summary>
        /// Prints the state to the console and returns an empty string.
        /// </summary>
        public override string ToString()
        {
            System.Console.WriteLine("---------------------- ContourMatch Tool ------------------------");
            System.Console.WriteLine("Roi: " + this.xRoi + " " + this.yRoi + " " + this.wRoi + " " + this.hRoi);
            // This prints the base result field, not the Result property, so it shows what is
            // stored without calling the property's getter.
            System.Console.WriteLine("State: " + result);
            System.Console.WriteLine("AutoThreshold: " + automaticThreshold);
            System.Console.WriteLine("Threshold: " + threshold);
            System.Console.WriteLine("Object Type: " + objectType);
            System.Console.WriteLine("Quality min: " + qualityMin);
            System.Console.WriteLine("Quality max: " + qualityMax);
            System.Console.WriteLine("-----------------------------------------------------------------");
            

            // Callers that format the tool as text get an empty string. The details go only to the
            // console.
            return "";
        }

    }
}
