/*
 * Keeps the settings and result of an edge-position tool built on Tool: edge variation, three
 * thresholds, an integer minimum and maximum distance with a ceiling, a direction, a computed
 * distance value and an edge position. No image processing happens here. Setters check ranges and
 * refresh every non-null ParamView. ParamChanged maps view event codes to field writes plus a
 * ToolEventArgs. The ceiling is the ROI reference width for directions 0 and 1 and its height for
 * 2 and 3. It is recomputed on direction change, ROI assignment and ROI rotation.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Drawing;
using System.Xml.Schema;
using WPFResourceLibrary.Shared;
namespace VisionToolLibrary5
{
    public class EdgeLocator : Tool
    {
        /// <summary>
        /// Codes matched against pe.type in ParamChanged. Several differ from Calibre's (the search
        /// threshold is 6 here and 12 there), so views must send this tool's numbers.
        /// </summary>
        const int EDIT_EVENT_TOOL_NAME = 4;
        const int CHECKED_CHANGED_EVENT_EDGE_VARIATION = 5;
        const int VALUE_CHANGED_EVENT_THRESHOLD_SEARCH = 6;
        /// <summary>
        /// Only this tool handles a bar-threshold event. Calibre exposes THRESHOLD_BAR only as a
        /// property.
        /// </summary>
        const int VALUE_CHANGED_EVENT_THRESHOLD_BAR = 7;
        const int VALUE_CHANGED_EVENT_THRESHOLD_ASS = 8;
        const int AUTO = 10;
        const int VALUE_CHANGED_EVENT_DIST_MIN = 11;
        const int VALUE_CHANGED_EVENT_DIST_MAX = 12;
        const int DIRECTION_CHANGED_EVENT = 13;
        const int ADD_INPUT = 50;
        const int REMOVE_INPUT = 51;

        int edgeVariation;

        int thresholdAss = 5;
        int thresholdAssDefault = 5;
        int thresholdBar = 40;
        int thresholdSearch = 60;
        int thresholdSearchDefault =60;
        /// <summary>
        /// Distances are ints here, unlike Calibre's doubles. Incoming values pass through
        /// Convert.ToInt32, which rounds to nearest with ties to even: 12.5 becomes 12 and 13.5
        /// becomes 14.
        /// </summary>
        int distanceMin = 1;
        int distanceMax;
        int maxDistanceMax;
        /// <summary>
        /// Distance value published through DIST_VALUE with a RESULTS refresh.
        /// </summary>
        int distValue;

        protected int _direction;

        PointF edgePosition;


        protected bool EdgeVariation_Adjustable;
        protected bool ThresholdAss_Adjustable;
        protected bool ThresholdBar_Adjustable;
        protected bool ThresholdSearch_Adjustable;
        protected bool DistMin_Adjustable;
        protected bool DistMax_Adjustable;
        #region costruttori
        /// <summary>
        /// Sets the type, default name and multiple-view flag, then replaces the result keys with
        /// nine. These include peakIndex but not Calibre's scalar or pointsNum. The other
        /// constructor repeats this setup and must stay identical.
        /// </summary>
        public EdgeLocator()
            : base()
        {
            toolType = ToolType.POSITIONLOCATOR;
            _toolName = "Position";
            multipleViewFlag = true;
            // Clearing first drops any keys already present, so only the nine added below remain.
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("varType", true);
            resultStringParameterList.Add("resX",true);
            resultStringParameterList.Add("resY",true);
            resultStringParameterList.Add("peakIndex",true);
        }



        /// <summary>
        /// Same setup as the parameterless constructor, run after the base constructor has taken
        /// the ROI and the parameter views.
        /// </summary>
        public EdgeLocator(ROI roi, ParamView[] edgeParams)
            : base(roi, edgeParams)
        {
            toolType = ToolType.POSITIONLOCATOR;
            _toolName = "Position";
            multipleViewFlag = true;
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("varType", true);
            resultStringParameterList.Add("resX",true);
            resultStringParameterList.Add("resY",true);
            resultStringParameterList.Add("peakIndex",true);
        }

        #endregion
        /// <summary>
        /// Builds a new array of five flag names on each call.
        /// </summary>
        public override string[] AdjustableFlags
        {
            get
            {

                return new string[] {   "Roi_Adjustable",
                                        "EdgeVariation_Adjustable",
                                        "ThresholdAss_Adjustable",
                                        "ThresholdSearch_Adjustable",
                                        "DistMin_Adjustable"
                };
               
            }
        }

        /// <summary>
        /// Setting the direction recomputes the distance ceiling and clamps DIST_MIN and DIST_MAX
        /// to it: 0 and 1 (left-right) use the ROI width, 2 and 3 (top-bottom) its height, as in
        /// ToolRoi, ParamChanged and RoiChanged. Any other value keeps the previous ceiling.
        /// </summary>
        public int DIRECTION
        {
            get { return _direction; }
            set
            {

                // _toolRoi must already be set when a value from 0 to 3 is assigned, because the
                // switch reads its reference size.
                _direction = value;
                switch (_direction)
                {
                    case 0:
                    case 1:
                        {
                            maxDistanceMax = _toolRoi.RifSize.Width;
                            break;
                        }
                    case 2:
                    case 3:
                        {
                            
                            maxDistanceMax = _toolRoi.RifSize.Height;
                            break;
                        }
                }
                if (distanceMin > maxDistanceMax)
                    distanceMin = maxDistanceMax;

                if (distanceMax > maxDistanceMax)
                    distanceMax = maxDistanceMax;

                // Views get a RESULTS refresh, as with DIST_VALUE, while the other setters ask for
                // PARAMS.
                foreach (ParamView PV in _toolParams)
                    if (PV != null)
                        PV.UpdateValue((int)UpdateValues.RESULTS);
            }
        }

        public int DIST_VALUE
        {
            get {return distValue;}
            set
            {
                // Stored without a check. Every non-null view then refreshes its results.
                distValue= value;
                foreach (ParamView PV in _toolParams)
                    if(PV != null)
                        PV.UpdateValue((int)UpdateValues.RESULTS);
            }
        }
        public int DIST_MIN
        {
            get { return distanceMin; }
            set
            {
                // Stored as given. It is clamped to the ceiling only on a direction change or a
                // ROI rotation.
                distanceMin = value;
                foreach (ParamView PV in _toolParams)
                    if (PV != null)
                        PV.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public int DIST_MAX
        {
            get { return distanceMax; }
            set
            {
                distanceMax = value;
                foreach (ParamView PV in _toolParams)
                    if (PV != null)
                        PV.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public int MAX_DIST_MAX
        {
            get { return maxDistanceMax; }
            set
            {
                // Setting the ceiling does not clamp the current bounds. The next ROI assignment,
                // rotation or direction from 0 to 3 recomputes and overwrites it.
                maxDistanceMax = value;
                foreach (ParamView PV in _toolParams)
                    if (PV != null)
                        PV.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public int EDGE_VARIATION
        {
            get { return edgeVariation; }
            set
            {
                // A value outside 0 to 3 leaves the field and the views untouched, with no error.
                if (value >= 0 && value <= 3)
                {
                    edgeVariation = value;
                    foreach (ParamView PV in _toolParams)
                        if (PV != null)
                            PV.UpdateValue((int)UpdateValues.PARAMS);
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

        public int THRESHOLD_ASS
        {
            get { return thresholdAss; }
            set
            {
                // The absolute threshold accepts 0 to 255, while bar and search accept 0 to 100.
                // Other values are ignored silently.
                if (value >= 0 && value <= 255)
                {
                    thresholdAss = value;

                    foreach (ParamView PV in _toolParams)
                        if (PV != null)
                            PV.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        public int THRESHOLD_BAR
        {
            get { return thresholdBar; }
            set
            {
                if (value >= 0 && value <= 100)
                {
                    thresholdBar = value;
                    foreach (ParamView PV in _toolParams)
                        if (PV != null)
                            PV.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        public int THRESHOLD_SEARCH
        {
            get { return thresholdSearch; }
            set
            {
                if (value >= 0 && value <= 100)
                {
                    thresholdSearch = value;
                    foreach (ParamView PV in _toolParams)
                        if (PV != null)
                            PV.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        /// <summary>
        /// Plain storage. Unlike the other setters, no view is refreshed.
        /// </summary>
        public PointF EdgePosition
        {
            get {return edgePosition;}
            set {edgePosition = value;}
        }

        public override ROI ToolRoi
        {
            set
            {
                // The base setter runs first, so the ToolRoi reads below return the new ROI.
                base.ToolRoi = value;

                #region ROTATION PARAMETERS INIT
                if (ToolRoi.AllowRotation)
                {
                    USE_DIRECTION = false;
                }
                else
                {
                    USE_DIRECTION = true;
                }
                #endregion
                switch(DIRECTION)
                {
                    case 0:
                    case 1:
                        {
                            
                            maxDistanceMax = _toolRoi.RifSize.Width;
                            break;
                        }
                    case 2:
                    case 3:
                        {
                            
                            maxDistanceMax = _toolRoi.RifSize.Height;
                            break;                              
                        }
                }
                // Assigning a ROI resets DIST_MAX to the full ceiling, so a narrowed maximum is
                // lost. DIST_MIN is left as it is.
                distanceMax = maxDistanceMax;
            }

            get { return base.ToolRoi; }
        }

        #region eventi
        /// <summary>
        /// The edge-variation case and the three threshold cases unbox pe.value with a cast, so it
        /// must be a boxed int: a boxed long, double or string throws InvalidCastException. The
        /// distance, direction and port cases go through Convert and accept any convertible value.
        /// Fields are written directly, skipping range checks and view refreshes, and listeners
        /// learn of each change through ActivateToolEvent.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            ToolEventArgs tea;
            String oldName;

            switch (pe.type)
            {
                case EDIT_EVENT_TOOL_NAME:
                    {
                        oldName = ToolName;
                        // The event carries the name captured before the assignment.
                        ToolName = (string)pe.value;
                        tea = new ToolEventArgs(ToolEvents.TOOLNAME, oldName);
                        ActivateToolEvent(tea);
                        break;
                    }
                case CHECKED_CHANGED_EVENT_EDGE_VARIATION:

                    // Only a real change raises an event. Repeating the current value is silent.
                    if ((int)pe.value != edgeVariation)
                    {
                        edgeVariation = (int)pe.value;
                        tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, edgeVariation);
                        ActivateToolEvent(tea);
                    }

                    break;

                case VALUE_CHANGED_EVENT_THRESHOLD_SEARCH:                    
                    thresholdSearch = (int)pe.value;
                    tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, thresholdSearch);
                    ActivateToolEvent(tea);

                    break;

                case VALUE_CHANGED_EVENT_THRESHOLD_BAR:

                    thresholdBar = (int)pe.value;
                    tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, thresholdBar);
                    ActivateToolEvent(tea);

                    break;

                case VALUE_CHANGED_EVENT_THRESHOLD_ASS:

                    thresholdAss = (int)pe.value;
                    tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, thresholdAss);
                    ActivateToolEvent(tea);
                    break;
                // Asks listeners for a distance calculation. No field changes here.
                case AUTO:
                    tea = new ToolEventArgs (ToolEvents.TOOL_TYPE_DISTVALUECALCULATION, null);
                    ActivateToolEvent(tea);
                    break;

                case VALUE_CHANGED_EVENT_DIST_MIN:
                    distanceMin = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, distanceMin);
                    ActivateToolEvent(tea);
                    break;

                case VALUE_CHANGED_EVENT_DIST_MAX:
                    {
                        Console.WriteLine("EVENTO SLIDER");
                        // Stored without clamping against the ceiling. For example, 250 with a
                        // ceiling of 200 stays 250 until the next direction change or rotation.
                        distanceMax = Convert.ToInt32(pe.value);
                        tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, distanceMax);
                        ActivateToolEvent(tea);
                    }

                    break;

                case DIRECTION_CHANGED_EVENT:
                    // Only a different value acts. Direction 1 here measures against the width,
                    // while in Calibre 1 means height.
                    if (Convert.ToInt32(pe.value) != _direction)
                    {
                    
                        _direction = Convert.ToInt32(pe.value);

                        switch (DIRECTION)
                        {
                            case 0:
                            case 1:
                                {

                                    maxDistanceMax = _toolRoi.RifSize.Width;
                                    break;
                                }
                            case 2:
                            case 3:
                                {

                                    maxDistanceMax = _toolRoi.RifSize.Height;
                                    break;
                                }
                        }
                        if (distanceMin > maxDistanceMax)
                            distanceMin = maxDistanceMax;

                        if (distanceMax > maxDistanceMax)
                            distanceMax = maxDistanceMax;
                        tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, _direction);
                        ActivateToolEvent(tea);

                    }

                    break;

                // Port changes are reported with a PORTS event that carries no value.
                case ADD_INPUT:

                    AddInput(Convert.ToString(pe.value));

                    tea = new ToolEventArgs(ToolEvents.PORTS, null);
                    ActivateToolEvent(tea);
                    break;

                case REMOVE_INPUT:

                    RemoveInput(Convert.ToString(pe.value));

                    tea = new ToolEventArgs(ToolEvents.PORTS, null);
                    ActivateToolEvent(tea);
                    break;
            }
        }

        /// <summary>
        /// Only ROTATION events recompute the ceiling and clamp both bounds. Base handling runs
        /// afterwards for every event type.
        /// </summary>
        public override void RoiChanged(object sender, ROIEventArgs re)
        {
            if (re._eventType == ROIEventArgs.ROTATION)
            {
                switch (DIRECTION)
                {
                    case 0:
                    case 1:
                        {

                            maxDistanceMax = _toolRoi.RifSize.Width;
                            break;
                        }
                    case 2:
                    case 3:
                        {

                            maxDistanceMax = _toolRoi.RifSize.Height;
                            break;
                        }
                }
                if (distanceMin > maxDistanceMax)
                    distanceMin = maxDistanceMax;

                if (distanceMax > maxDistanceMax)
                    distanceMax = maxDistanceMax;
            }
            base.RoiChanged(sender, re);
        }
        #endregion
        #region metodi
        /// <summary>
        /// Prints the ROI bounds, state, edge variation and thresholds to the console and returns
        /// an empty string, so its output appears only on the console.
        /// </summary>
        public override String ToString()
        {
            Console.WriteLine("------------ Edge Locator ---------------------------");
            Console.WriteLine("ROI: " + xRoi + " " + yRoi + " " + wRoi + " " + hRoi);
            Console.WriteLine("State: " + result);
            Console.WriteLine("EdgeVAriation: " + edgeVariation);
            Console.WriteLine("Threshold Absolute: " + thresholdAss);
            Console.WriteLine("ThresholdBar: " + thresholdBar);
            Console.WriteLine("ThresholdSearch: " + thresholdSearch);
            Console.WriteLine("-----------------------------------------------------");
            return "";
        }
        #endregion
    }
}
