/*
 * Keeps the settings and results of an edge counting tool and keeps its parameter views in step
 * with them. Property setters check ranges, store the value and call UpdateValue on every non-null
 * ParamView, using PARAMS for settings and RESULTS for direction and edge positions. The
 * EdgePositions setter also derives the edge count. Events coming back from the views go through
 * ParamChanged, which stores values directly and raises tool events instead of notifying views.
 * Assigning ToolRoi decides USE_DIRECTION from whether the ROI may rotate.
 */
using System;
using System.Windows.Controls;
using WPFResourceLibrary.Shared;
using System.Windows;

using System.Drawing;
using System.Drawing.Imaging;


namespace VisionToolLibrary5
{
    public class EdgeCount : Tool
    {
        /// <summary>
        /// Threshold defaults are association 5 and search 60, each also copied into a separate
        /// default field exposed by the _DEF getters, which no setter changes; the bar threshold
        /// starts at 40.
        /// </summary>
        private int thresholdAss = 5;
        private int thresholdAssDefault = 5;
        private int thresholdBar = 40;
        private int thresholdSearchDefault = 60;
        private int thresholdSearch = 60;
        /// <summary>
        /// Count limits start at 1 and 100, while both setters accept anything from 0 to 255.
        /// </summary>
        private int countMin = 1;
        private int countMax = 100;
        private int edgeVariation = 0;
        private double distMin;
        private double distMax;
        protected int _direction;
        /// <summary>
        /// Assigned through EdgePositions, which also recomputes countFound; null means no edges.
        /// </summary>
        private PointF[] edgePositions;
        private int countFound;
        /// <summary>
        /// AdjustableFlags returns a fixed list naming four of these plus Roi_Adjustable;
        /// ThresholdBar, DistMin, DistMax and CountMax are not in it.
        /// </summary>
        protected bool EdgeVariation_Adjustable = false,
                       ThresholdAss_Adjustable = false,
                       ThresholdBar_Adjustable = false,
                       ThresholdSearch_Adjustable = false,
                       DistMin_Adjustable = false,
                       DistMax_Adjustable =false,
                       CountMin_Adjustable = false,
                       CountMax_Adjustable = false;


        public EdgeCount() : base() 
        {
            this.toolType = ToolType.EDGE_COUNT_TOOL;
            this._toolName = "CountTool";
            this.multipleViewFlag = true;
            this.resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("varType", true);
            resultStringParameterList.Add("pointsNum", true);
            resultStringParameterList.Add("resX", true);
            resultStringParameterList.Add("resY", true);
        }

        public EdgeCount(ROI roi, ParamView[] edgeParams): base(roi, edgeParams) 
        {
            this.toolType = ToolType.EDGE_COUNT_TOOL;
            this._toolName = "CountTool";
            this.multipleViewFlag = true;
            this.resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("varType", true);
            resultStringParameterList.Add("pointsNum", true);
            resultStringParameterList.Add("resX", true);
            resultStringParameterList.Add("resY", true);
        }
        /// <summary>
        /// The list is the same on every read, but each read builds a new array.
        /// </summary>
        public override string[] AdjustableFlags
        {
            get
            {
                string[] returnFlags = new string[5];
                returnFlags[0] = "Roi_Adjustable";
                returnFlags[1] = "EdgeVariation_Adjustable";
                returnFlags[2] = "ThresholdAss_Adjustable";
                returnFlags[3] = "ThresholdSearch_Adjustable";
                returnFlags[4] = "CountMin_Adjustable";
                return returnFlags;
            }
        }
        /// <summary>
        /// No range check here, and views get a RESULTS update rather than PARAMS.
        /// </summary>
        public int DIRECTION
        {
            get { return _direction; }
            set
            {
                _direction = value;
                // Null entries in _toolParams are skipped, but the collection itself must be
                // non-null for the foreach.
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.RESULTS);
                    }
                }
            }
        }
        /// <summary>
        /// Read-only; follows the length of the last array assigned to EdgePositions.
        /// </summary>
        public int EDGE_COUNT
        {
            get { return countFound; }            
        }
        public int EDGE_VARIATION
        {
            get { return edgeVariation; }
            set
            {
                // Out-of-range values are dropped silently, with no exception, no change and no
                // view update, so EDGE_VARIATION = 4 keeps the old value.
                if (value < 0 || value > 3) { return; }
                edgeVariation = value;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }            
            }
        }


        public int THRESHOLD_ASS
        {
            get { return thresholdAss; }
            set
            {
                // Accepts 0 to 255, unlike THRESHOLD_BAR and THRESHOLD_SEARCH, which stop at 100;
                // THRESHOLD_ASS = 300 leaves the previous value in place.
                if (value < 0 || value > 255) { return; }
                thresholdAss = value;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }
        public int THRESHOLD_SEARCH_DEF
        {
            get { return thresholdSearchDefault; }
        }
        public int THRESHOLD_ASS_DEF
        {
            get { return thresholdAssDefault; }
        }
        public int THRESHOLD_BAR
        {
            get { return thresholdBar; }
            set
            {
                if (value < 0 || value > 100) { return; }
                thresholdBar = value;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }
        public int THRESHOLD_SEARCH
        {
            get { return thresholdSearch; }
            set
            {
                if (value < 0 || value > 100) { return; }
                thresholdSearch = value;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }
        public int COUNT_MIN
        {
            get { return countMin; }
            set
            {
                if (value < 0 || value > 255) { return; }
                countMin = value;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }
        public int COUNT_MAX
        {
            get { return countMax; }
            set
            {
                if (value < 0 || value > 255) { return; }
                countMax = value;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }
        /// <summary>
        /// Distance limits have no range check and nothing keeping DIST_MIN at or below DIST_MAX.
        /// </summary>
        public double DIST_MIN
        {
            get { return distMin; }
            set
            {
                distMin = value;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }
        public double DIST_MAX
        {
            get { return distMax; }
            set
            {
                distMax = value;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
            }
        }
        public PointF[] EdgePositions
        {
            get
            {
                return edgePositions;
            }
            set
            {
                edgePositions = value;
                // Three points give EDGE_COUNT 3 and null gives 0; the views then receive a
                // RESULTS update.
                if (edgePositions != null)
                {
                    countFound = edgePositions.Length;
                }
                else
                    countFound = 0;
                foreach (ParamView param in this._toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue((int)UpdateValues.RESULTS);
                    }
                }               
            }
        }
        public override ROI ToolRoi
        {
            get
            {
                return base.ToolRoi;
            }
            set
            {
                // The base setter runs first, then the direction flag follows the ROI: a rotatable
                // ROI turns USE_DIRECTION off and a fixed one turns it on.
                base.ToolRoi = value;
                if (ToolRoi.AllowRotation == true)
                {
                    USE_DIRECTION = false;
                }
                else
                {
                    USE_DIRECTION = true;
                }
            }
        }
        /// <summary>
        /// Parameter edits write fields directly and skip the range checks in the property setters.
        /// Each event 2 carries the value of the field that was edited.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            ToolEventArgs tee;
            String oldName;
            int newDirection;
            
            switch (pe.type)
            {
                case 4:
                    oldName = ToolName;
                    this.ToolName = (string)pe.value;
                    tee = new ToolEventArgs((int)eventType.TOOL_NAME_CHANGED, oldName);
                    ActivateToolEvent(tee);
                    break;
                case 5:
                    // An unchanged value ends here with no event. The cast needs a boxed int, so a
                    // long or string value throws InvalidCastException, while the other cases go
                    // through Convert.
                    if ((int)pe.value == edgeVariation)
                        break;
                    edgeVariation = (int)pe.value;
                    // Each setting event carries the new value as its argument.
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, edgeVariation);
                    ActivateToolEvent(tee);
                    break;
                case 6:
                    // Stored without COUNT_MIN's 0 to 255 check and without notifying the
                    // ParamViews, unlike the property setter.
                    countMin = Convert.ToInt32(pe.value);
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, countMin);
                    ActivateToolEvent(tee);
                    break;
                case 7:
                    countMax = Convert.ToInt32(pe.value);
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, countMax);
                    ActivateToolEvent(tee);
                    break;
                case 8:
                    thresholdSearch = Convert.ToInt32(pe.value);
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, thresholdSearch);
                    ActivateToolEvent(tee);
                    break;
                case 9:
                    thresholdAss = Convert.ToInt32(pe.value);
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, thresholdAss);
                    ActivateToolEvent(tee);
                    break;
                case 11:
                    distMin = Convert.ToDouble(pe.value);
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, distMin);
                    ActivateToolEvent(tee);
                    break;
                case 12:
                    distMax = Convert.ToDouble(pe.value);
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, distMax);
                    ActivateToolEvent(tee);
                    break;
                case 13:
                    newDirection = Convert.ToInt32(pe.value);
                    // An event is raised only when the direction differs, so sending the current
                    // direction again does nothing.
                    if (newDirection != _direction)
                    {
                        _direction = Convert.ToInt32(pe.value);
                        tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, _direction);
                        ActivateToolEvent(tee);
                    }
                    break;
                // Types not handled here, such as 1 or 3, pass through the switch with no effect.
                case 10:
                    tee = new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null);
                    ActivateToolEvent(tee);
                    break;
                case 50:
                    AddInput(Convert.ToString(pe.value));
                    tee = new ToolEventArgs((int)eventType.INPUT_TOOL_ADDED, null);
                    ActivateToolEvent(tee);
                    break;
                case 51:
                    RemoveInput(Convert.ToString(pe.value));
                    tee = new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED, null);
                    ActivateToolEvent(tee);
                    break;
            }
        }

        /// <summary>
        /// Returns an empty string, not a summary of settings or results.
        /// </summary>
        public override String ToString()
        {
            return "";
        }
    }
}
