/*
 * Keeps the settings and results of a caliper tool built on Tool: edge variation, inner or outer
 * type, thresholds, tolerance, a minimum and a maximum search distance, a scan direction, the
 * points found and an integer result. No image is processed here. Property setters check ranges
 * and then ask every non-null ParamView to refresh. ParamChanged takes codes from the parameter
 * views, writes fields directly and reports each change through ActivateToolEvent. Direction
 * changes, ROI assignment and ROI rotation share one rule: the distance ceiling is the ROI
 * reference width for direction 0 or its height for direction 1, and the distance bounds follow
 * that ceiling.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Schema;
using WPFResourceLibrary.Shared;
namespace VisionToolLibrary5
{
    public class Calibre : Tool
    {
        /// <summary>
        /// Event codes compared with pe.type in ParamChanged. EdgeLocator uses other numbers for
        /// several of the same events (its search threshold is 6, its direction change 13), so each
        /// tool's codes must match what that tool's own views send.
        /// </summary>
        const int EDIT_EVENT_TOOL_NAME = 4;
        const int CHECKED_CHANGED_EVENT_EDGE_VARIATION = 5;
        const int CHECKED_CHANGED_EVENT_TIPO_CALIBRE = 6;
        /// <summary>
        /// Handled exactly like code 6, so either code sets the caliper type.
        /// </summary>
        const int CHECKED_CHANGED_EVENT_TIPO_CALIBRE_ALT = 7;
        const int NEW_TOLLERANCE = 8;
        const int VALUE_CHANGED_EVENT_DIST_MIN = 9;
        const int AUTO = 10;
        const int VALUE_CHANGED_EVENT_DIST_MAX = 11;
        const int VALUE_CHANGED_EVENT_THRESHOLD_SEARCH = 12;
        const int VALUE_CHANGED_EVENT_THRESHOLD_ASS = 13;
        const int DIRECTION_CHANGED_EVENT = 14;
        /// <summary>
        /// Port codes 50 and 51 are the same in EdgeLocator.
        /// </summary>
        const int ADD_INPUT = 50;
        const int REMOVE_INPUT = 51;

        int edgeVariation;      //variazione di cui tenere conto
        int tipoCalibre = 1;    //tipo di calibro : INTERNO (1), ESTERNO (0)
        int thresholdAss = 5;   //valore che regola la soglia assoluta
        int thresholdAssDefault = 5;   //valore di default della soglia assoluta
        int thresholdBar = 40; //valore che regola la soglia bar
        int thresholdSearch = 60; //valore che regola la soglia di ricerca
        int thresholdSearchDefault =60; //valore di default della soglia di ricerca
        double tollerance = 5; //tolleranza massima passata dal exe
        double distanceMin = 1; //valore che regola la distanza minima alla quale funziona il tool
        double distanceMax; //valore che regola la distanza massima alla quale funziona il tool
        /// <summary>
        /// Distance ceiling derived from the direction and the ROI reference size. DIRECTION, the
        /// direction event and ROI rotation clamp DIST_MIN and DIST_MAX down to it.
        /// </summary>
        double maxDistanceMax;
        protected int _direction; //variabile che mantiene la direzione in cui eseguire la calibrazione
        int pointsNumber; //numero di punti trovati dal tool
        PointF[] points;  //punti trovati
        int value; //valore della calibrazione fatta con questo tool. E' il risultato del tool


        protected bool EdgeVariation_Adjustable;
        protected bool ThresholdAss_Adjustable;
        protected bool ThresholdBar_Adjustable;
        protected bool ThresholdSearch_Adjustable;
        protected bool DistMin_Adjustable;
        protected bool DistMax_Adjustable;
        protected bool Tollerance_Adjustable;
        protected bool TipoCalibro_Adjustable;
        #region costruttori
        /// <summary>
        /// Fixes the tool type, default name and multiple-view flag, then replaces the result-key
        /// list with ten keys. The (roi, params) constructor repeats this setup, so the two must be
        /// kept in step.
        /// </summary>
        public Calibre()
            : base()
        {
            toolType = ToolType.WIDTHTOOL;
            _toolName = "WidthTool";
            multipleViewFlag = true;
            // Clearing first drops any keys already present, so only the keys added below remain.
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("scalar", true);
            resultStringParameterList.Add("varType", true);
            resultStringParameterList.Add("pointsNum", true);
            resultStringParameterList.Add("resX", true);
            resultStringParameterList.Add("resY", true);
        }



        /// <summary>
        /// Same setup as the parameterless constructor, run after the base constructor has taken
        /// the ROI and the parameter views.
        /// </summary>
        public Calibre(ROI roi, ParamView[] calibreParams)
            : base(roi, calibreParams)
        {
            toolType = ToolType.WIDTHTOOL;
            _toolName = "WidthTool";
            multipleViewFlag = true;
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("scalar", true);
            resultStringParameterList.Add("varType", true);
            resultStringParameterList.Add("pointsNum", true);
            resultStringParameterList.Add("resX", true);
            resultStringParameterList.Add("resY", true);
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
        /// Stores the direction, sets the ceiling from the ROI reference width for 0 or from its
        /// height for 1, then lowers DIST_MIN and DIST_MAX to the ceiling if they exceed it. Any
        /// other value keeps the old ceiling. Example: size 200x80, direction 1, distanceMax 150
        /// gives a ceiling of 80 and distanceMax 80, while distanceMin 1 is unchanged. _toolRoi
        /// must already be set when 0 or 1 is assigned.
        /// </summary>
        public int DIRECTION
        {
            get { return _direction; }
            set
            {

                _direction = value;
                switch (_direction)
                {
                    case 0:
                        {
                            maxDistanceMax = _toolRoi.RifSize.Width;
                            break;
                        }
                    case 1:
                        {
                            
                            maxDistanceMax = _toolRoi.RifSize.Height;
                            break;
                        }
                }
                if (distanceMin > maxDistanceMax)
                    distanceMin = maxDistanceMax;

                if (distanceMax > maxDistanceMax)
                    distanceMax = maxDistanceMax;

                // Views get a RESULTS refresh here, while most other setters ask for PARAMS.
                foreach (ParamView PV in _toolParams)
                    if (PV != null)
                        PV.UpdateValue((int)UpdateValues.RESULTS);
            }
        }

        /// <summary>
        /// Holds the tool's result. Setting it stores the value without any check and refreshes the
        /// views.
        /// </summary>
        public int VALORE_CALIBRO
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
                foreach (ParamView PV in _toolParams)
                    if (PV != null)
                        PV.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public int TIPO_CALIBRO
        {
            get
            {
                return tipoCalibre;
            }
            set
            {
                // Values other than 0 and 1 are ignored without error and without refreshing the
                // views.
                if (value == 0 || value == 1)
                {
                    tipoCalibre = value;
                    foreach (ParamView PV in _toolParams)
                        if (PV != null)
                            PV.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        public int EDGE_VARIATION
        {
            get { return edgeVariation; }
            set
            {
                // A value outside 0 to 3 leaves the field and the views untouched. The threshold
                // setters below follow the same silent rule, with 0 to 255 for the absolute
                // threshold and 0 to 100 for bar and search.
                if (value >= 0 && value <= 3)
                {
                    edgeVariation = value;
                    foreach (ParamView PV in _toolParams)
                        if (PV != null)
                            PV.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        /// <summary>
        /// Read-only. No code here changes either default after construction.
        /// </summary>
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
        /// Stored as given. It is brought back under MAX_DIST_MAX only when the direction or the
        /// ROI rotation changes.
        /// </summary>
        public double DIST_MIN
        {
            get { return distanceMin; }
            set
            {
                distanceMin = value;
                foreach (ParamView PV in _toolParams)
                    if (PV != null)
                        PV.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public double DIST_MAX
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

        /// <summary>
        /// Setting the ceiling directly does not clamp the current bounds. A later direction change
        /// to 0 or 1, a rotation or a ROI assignment recomputes it from the ROI and overwrites this
        /// value.
        /// </summary>
        public double MAX_DIST_MAX
        {
            get { return maxDistanceMax; }
            set
            {
                maxDistanceMax = value;
                foreach (ParamView PV in _toolParams)
                    if (PV != null)
                        PV.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        /// <summary>
        /// Stored without a range check, then the views are refreshed.
        /// </summary>
        public double TOLLERANCE 
        {
            get { return tollerance; }
            set
            {
                tollerance = value;
                foreach (ParamView PV in _toolParams)
                    if (PV != null)
                        PV.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        /// <summary>
        /// Setting keeps pointsNumber equal to the array length, or 0 for null. Unlike the other
        /// setters, no view is refreshed.
        /// </summary>
        public PointF[] Positions
        {
            get
            {
                return points;
            }
            set
            {
                points = value;
                if (points != null)
                    pointsNumber = points.Length;
                else
                    pointsNumber = 0;
            }
        }

        public override ROI ToolRoi
        {
            set
            {
                // The base setter runs first, so the ToolRoi reads below return the new ROI.
                base.ToolRoi = value;

                #region ROTATION PARAMETERS INIT
                // A rotatable ROI turns direction use off, and a fixed ROI turns it on.
                if (ToolRoi.AllowRotation)
                {
                    USE_DIRECTION = false;
                }
                else
                {
                    USE_DIRECTION = true;
                }
                #endregion
                switch (DIRECTION)
                {
                    case 0:
                        {

                            maxDistanceMax = _toolRoi.RifSize.Width;
                            break;
                        }
                    case 1:
                        {

                            maxDistanceMax = _toolRoi.RifSize.Height;
                            break;
                        }
                }
                // Unlike the clamping elsewhere, assigning a ROI resets DIST_MAX to the full
                // ceiling, so a narrowed maximum is lost. DIST_MIN is left as it is.
                distanceMax = maxDistanceMax;
            }

            get { return base.ToolRoi; }
        }

        #region eventi
        /// <summary>
        /// Dispatches on pe.type. Each case converts pe.value with Convert and writes the field
        /// directly rather than through its property, so range checks and view refreshes are
        /// skipped. It then raises a ToolEventArgs, usually PARAM_HASH_TABLE_EVENT carrying the new
        /// value. Codes not listed do nothing.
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
                        ToolName = (string)pe.value;
                        // The event carries the name from before the change, captured on the line
                        // above.
                        tea = new ToolEventArgs(ToolEvents.TOOLNAME, oldName);
                        ActivateToolEvent(tea);
                        break;
                    }
                case CHECKED_CHANGED_EVENT_EDGE_VARIATION:
                    // Only a real change raises an event, so repeating the current value is
                    // silent. Convert.ToInt32 accepts any convertible value, for example the
                    // string "2".
                    if (Convert.ToInt32(pe.value) != edgeVariation)
                    {
                        edgeVariation = Convert.ToInt32(pe.value);
                        tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, edgeVariation);
                        ActivateToolEvent(tea);

                    }
                    break;

                case CHECKED_CHANGED_EVENT_TIPO_CALIBRE:
                     if (Convert.ToInt32(pe.value) != tipoCalibre)
                    {
                        tipoCalibre = Convert.ToInt32(pe.value);
                        tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, tipoCalibre);
                        ActivateToolEvent(tea);

                    }
                    break;

                case CHECKED_CHANGED_EVENT_TIPO_CALIBRE_ALT:
                    if (Convert.ToInt32(pe.value) != tipoCalibre)
                    {
                        tipoCalibre = Convert.ToInt32(pe.value);
                        tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, tipoCalibre);
                        ActivateToolEvent(tea);

                    }
                    break;

                case NEW_TOLLERANCE:
                    // There is no equality check, so every tolerance event is reported even when
                    // the value is unchanged.
                    Console.WriteLine("Partito evento tollerance");
                    tollerance = Convert.ToDouble(pe.value);
                    tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, tollerance);
                    ActivateToolEvent(tea);
                    break;

                case VALUE_CHANGED_EVENT_DIST_MIN:
                    distanceMin = Convert.ToDouble(pe.value);
                    tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, distanceMin);
                    ActivateToolEvent(tea);
                    break;

                // Asks listeners for a distance calculation. No field changes here.
                case AUTO:
                    tea = new ToolEventArgs(ToolEvents.TOOL_TYPE_DISTVALUECALCULATION, null);
                    ActivateToolEvent(tea);
                    break;

                case VALUE_CHANGED_EVENT_DIST_MAX:
                    distanceMax = Convert.ToDouble(pe.value);
                    tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, distanceMax);
                    ActivateToolEvent(tea);

                    break;

                case VALUE_CHANGED_EVENT_THRESHOLD_SEARCH:
                    thresholdSearch = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, thresholdSearch);
                    ActivateToolEvent(tea);

                    break;

                case VALUE_CHANGED_EVENT_THRESHOLD_ASS:

                    thresholdAss = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(ToolEvents.PARAM_HASH_TABLE_EVENT, thresholdAss);
                    ActivateToolEvent(tea);
                    break;

                case DIRECTION_CHANGED_EVENT:
                    // Applies the same ceiling and clamp as the DIRECTION setter but without the
                    // view refresh. The switch reads DIRECTION, which already returns the new
                    // value.
                    if (Convert.ToInt32(pe.value) != _direction)
                    {

                        _direction = Convert.ToInt32(pe.value);

                        switch (DIRECTION)
                        {
                            case 0:
                                {

                                    maxDistanceMax = _toolRoi.RifSize.Width;
                                    break;
                                }
                            case 1:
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
        /// Only ROTATION events recompute the ceiling and clamp the bounds. Base handling runs
        /// afterwards for every event type.
        /// </summary>
        public override void RoiChanged(object sender, ROIEventArgs re)
        {
            if (re._eventType == ROIEventArgs.ROTATION)
            {
                switch (DIRECTION)
                {
                    case 0:
                        {

                            maxDistanceMax = _toolRoi.RifSize.Width;
                            break;
                        }
                    case 1:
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
        /// Returns an empty string and prints nothing, unlike EdgeLocator.ToString, which writes
        /// its settings to the console.
        /// </summary>
        public override String ToString()
        {
            return "";
        }
        #endregion
    }
}
