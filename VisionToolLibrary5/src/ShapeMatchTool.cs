/*
 * Holds the settings, results and contour edits of a shape-matching tool, and turns UI parameter
 * messages into tool events. COUNTER_MODE picks toolType, and toolType then decides which setting
 * names AdjustableFlags reports to the UI. The Results setter derives SCORE from the lowest match
 * score. ParamChanged can move contour points into a list of removed connected components and can
 * restore them. Any change to the ROI geometry comes in through RoiChanged, which calls resetRoi
 * to put the capture point back at the ROI centre and drop those removals.
 */
namespace VisionToolLibrary5
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Utils;
    using WPFResourceLibrary.Shared;

    /// <summary>
    /// Shape-matching tool. Search settings are kept in fields; the public setters refresh every
    /// parameter view, while ParamChanged updates fields from the UI and raises a tool event for
    /// each change.
    /// </summary>
    public class ShapeMatchTool : Tool
    {
        /// <summary>
        /// ParamChanged gets a metric by casting an int to this enum, and C# does not check that
        /// cast. A value outside 0 to 4, such as 7, is stored as an unnamed metric with no error.
        /// </summary>
        public enum SHAPE_QUALITY_METRIC : int
        {
            EDGE_BOTH = 0,
            EDGE_CLUTTER = 1,
            EDGE_COVERAGE = 2,
            GRAY_VAR = 3,
            GRAY_COR = 4
        }

        /// <summary>
        /// One found match. Of its fields, this class reads only score, in the Results setter.
        /// </summary>
        public struct MatchResult
        {
            public int x;
            public int y;
            public float alpha;
            public int scale;
            public int score;
            public System.Drawing.Point capturePointFound;
        }

        // non-adjustable params
        private const int subsampling = 1;

        /// <summary>
        /// Code passed to ParamView.UpdateValue to ask for a refresh of all displayed parameters.
        /// </summary>
        private const int updateAllParams = 3;

        /// <summary>
        /// Event id raised when the ROI type changes. It shares the number space with the paramType
        /// ids used in other events.
        /// </summary>
        private const int roiTypeChangedEvent = 1;

        /// <summary>
        /// These fields have no initializer, so they start at their type defaults: 0 for the ints,
        /// null for contourPoints, (0,0) for capturePoint and EDGE_BOTH for metric.
        /// </summary>
        int lowestPyramidLevel;
        int optimization;
        int numberOfMatch;
        /// <summary>
        /// Backs SCORE. It is a derived result, separate from matchThreshold, which is the user
        /// setting.
        /// </summary>
        int matchScore;
        /// <summary>
        /// Only the CONTOUR_POINTS setter writes this, so it always equals the array length, or 0
        /// when the array is null.
        /// </summary>
        int numberOfContourPoints;
        /// <summary>
        /// The source that the contour-removal branch of ParamChanged splits into connected
        /// components. That branch reads it but never changes it.
        /// </summary>
        System.Drawing.Point[] contourPoints;
        int areaTh;
        /// <summary>
        /// Unlike most settings, this has no view refresh and no ParamChanged case.
        /// </summary>
        byte templateQuality;
        /// <summary>
        /// resetRoi sets this back to the ROI centre through CAPTURE_POINT. ParamChanged writes it
        /// directly.
        /// </summary>
        System.Windows.Point capturePoint;
        SHAPE_QUALITY_METRIC metric;

        // custom shape selection
        private List<System.Windows.Media.PointCollection> removedConnectedComponents;

        // match results
        private MatchResult[] results;// reference to matching results

        /// <summary>
        /// Only stored and returned through ResultFrame in this class.
        /// </summary>
        private ToolFrame resultFrame;

        //Adjustable flags
        protected bool MinAngle_Adjustable;

        protected bool MaxAngle_Adjustable;

        protected bool AngleStep_Adjustable;

        protected bool MinScale_Adjustable;

        protected bool MaxScale_Adjustable;

        protected bool ScaleStep_Adjustable;

        protected bool PyramidDepth_Adjustable;

        protected bool LowestPyramidLevel_Adjustable;

        protected bool Optimization_Adjustable;

        protected bool MatchThreshold_Adjustable;

        protected bool Mode_Adjustable;

        protected bool MinCount_Adjustable;

        protected bool MaxCount_Adjustable;

        protected bool MinObjDistance_Adjustable;

        protected bool ContoursTh_Adjustable;
        
        protected bool AreaTh_Adjustable;

        protected bool CapturePoint_Adjustable;

        protected bool Metric_Adjustable;

        protected bool GraySensitivity_Adjustable;

        /// <summary>
        /// The default field values declared further down apply to both constructors.
        /// </summary>
        public ShapeMatchTool()
        {
            _toolName = "ShapeMatchTool";
            multipleViewFlag = true;
            // N_REMOVED_POINTS, resetRoi and the add branch of ParamChanged use this list without
            // a null check, so it is created before anything else can use it.
            removedConnectedComponents = new List<System.Windows.Media.PointCollection>();
            // Clear drops any entries the base class added. After it the list holds exactly these
            // twelve names, each flagged true.
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("objNumber", true);
            resultStringParameterList.Add("resX", true);
            resultStringParameterList.Add("resY", true);
            resultStringParameterList.Add("resAlpha", true);
            resultStringParameterList.Add("resScore", true);
            resultStringParameterList.Add("capturePointX", true);
            resultStringParameterList.Add("capturePointY", true);
        }


        /// <summary>
        /// This list leaves out resX and resY, unlike the parameterless constructor, so tools built
        /// from an ROI do not report them in the result string.
        /// </summary>
        public ShapeMatchTool(ROI roi, ParamView[] shapeMatchParams)
            : base(roi, shapeMatchParams)
        {
            _toolName = "ShapeMatchTool";
            multipleViewFlag = true;
            removedConnectedComponents = new List<System.Windows.Media.PointCollection>();
            // After Clear this constructor's list holds ten names, each flagged true.
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("objNumber", true);
            resultStringParameterList.Add("resAlpha", true);
            resultStringParameterList.Add("resScore", true);
            resultStringParameterList.Add("capturePointX", true);
            resultStringParameterList.Add("capturePointY", true);
        }

        /// <summary>
        /// Which settings the UI may expose depends on toolType, as set through COUNTER_MODE. Any
        /// type other than single or counter also exposes the metric.
        /// </summary>
        public override string[] AdjustableFlags
        {
            // All three lists share five names: External_Roi, MinAngle, PyramidDepth,
            // MatchThreshold and ContoursTh. The counter list adds MinCount and MinObjDistance.
            get 
            {
                string[] flags;

                // In this class, toolType changes only through the COUNTER_MODE setter. The field
                // default counterMode = 1 does not set it, so until that setter runs, the flags
                // follow whatever toolType the base class holds.
                switch (toolType)
                {
                    case ToolType.SINGLE_SHAPEMATCH:
                        flags = new string[]{
                                         "External_Roi_Adjustable"
                                        ,"MinAngle_Adjustable"
                                        ,"PyramidDepth_Adjustable"
                                        ,"MatchThreshold_Adjustable"
                                        ,"ContoursTh_Adjustable"};
                       
                        break;

                    case ToolType.COUNTER_SHAPEMATCH:
                        flags = new string[]{
                                         "External_Roi_Adjustable"
                                        ,"MinAngle_Adjustable"
                                        ,"PyramidDepth_Adjustable"
                                        ,"MatchThreshold_Adjustable"
                                        ,"MinCount_Adjustable"
                                        ,"MinObjDistance_Adjustable"
                                        ,"ContoursTh_Adjustable" };
                       
                        break;

                    default:

                        flags = new string[]{
                                         "External_Roi_Adjustable"
                                        ,"MinAngle_Adjustable"
                                        ,"PyramidDepth_Adjustable"
                                        ,"MatchThreshold_Adjustable"
                                        ,"ContoursTh_Adjustable"
                                        ,"Metric_Adjustable" };
                        
                        break;
                   
                        
                }

                // A new array is built on every read, so a caller can change the returned array
                // without affecting the tool.
                return flags;      
            }
        }


        /// <summary>
        /// The getter returns the stored array itself. If a caller changes an element's score
        /// later, SCORE stays at the value worked out when the array was set.
        /// </summary>
        public MatchResult[] Results
        {
            get { return results; }
            // SCORE becomes the lowest score among the results, starting from 100. So scores above
            // 100 never raise it, and an empty array gives 0. For example, scores {95, 88, 97}
            // give 88. A null array throws.
            set
            {
                results = value;
                int lowestScore = 0;
                if (results.Length > 0)
                {
                    lowestScore = 100;
                    foreach (MatchResult match in results)
                    {
                        if (match.score < lowestScore)
                        {
                            lowestScore = match.score;
                        }
                    }
                }

                SCORE = lowestScore;
            }
        }

        /// <summary>
        /// A plain setter with no view refresh. The next assignment to Results overwrites whatever
        /// is set here.
        /// </summary>
        public int SCORE
        {
            get
            {
                return matchScore;
            }
            set
            {
                matchScore = value;
            }
        }

        /// <summary>
        /// Every setter below has the same pattern: it stores the value, then refreshes all views.
        /// It raises no tool event, unlike ParamChanged.
        /// </summary>
        public int NUM_MATCH
        {
            // ParamChanged has no case for numberOfMatch, so this setter is its only writer in
            // this class.
            get { return numberOfMatch; }
            set
            {
                numberOfMatch = value;
                // Each non-null view gets code 3, which redraws every value and not just this one.
                // Setting several properties in a row repeats the full refresh once per property.
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// Neither this setter nor ParamChanged compares minCount with maxCount. The two can be
        /// stored in either order, and the defaults are 1 and 10.
        /// </summary>
        public int MIN_COUNT
        {
            get { return minCount; }
            set 
            {
                minCount = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        public int MAX_COUNT
        {
            get { return maxCount; }
            set 
            {
                maxCount = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// The default is 40. ParamChanged writes the same field under _SM_MIN_OBJECT_DISTANCE.
        /// </summary>
        public int MIN_OBJ_DISTANCE
        {
            get { return minObjDistance; }
            set 
            {
                minObjDistance = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// The defaults are -90 to 90 in steps of 2. No setter checks that min is at most max or
        /// that the step is positive.
        /// </summary>
        public int MIN_ANGLE
        {
            get { return minAngle; }
            set 
            {
                minAngle = value; 
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        public int MAX_ANGLE
        {
            get { return maxAngle; }
            set
            {
                maxAngle = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        public int ANGLE_STEP
        {
            get { return angleStep; }
            set 
            {
                angleStep = value; 
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// Both scale bounds default to 100, so by default the scale range is the single value 100,
        /// with a step of 10.
        /// </summary>
        public int MIN_SCALE
        {
            get { return minScale; }
            set 
            {
                minScale = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        public int MAX_SCALE
        {
            get { return maxScale; }
            set 
            {
                maxScale = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }

        }

        public int SCALE_STEP
        {
            get { return scaleStep; }
            set 
            {
                scaleStep = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// The default depth is 2. LOWEST_PYRAMID_LEVEL starts at 0 because its field has no
        /// initializer.
        /// </summary>
        public int PYRAMID_DEPTH
        {
            get { return pyramidDepth; }
            set 
            {
                pyramidDepth = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        public int LOWEST_PYRAMID_LEVEL
        {
            get { return lowestPyramidLevel; }
            set 
            {
                lowestPyramidLevel = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        public int OPTIMIZATION
        {
            get { return optimization; }
            set 
            {
                optimization = value; 
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// The default is 90. It is the user's threshold, while SCORE is derived from the results.
        /// </summary>
        public int MATCH_THRESHOLD
        {
            get { return matchThreshold; }
            set
            {
                matchThreshold = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// Starts at 1 without going through the setter, so toolType is not yet switched to the
        /// counter type.
        /// </summary>
        private int counterMode = 1;
        /// <summary>
        /// 0 gives single match, 1 gives counter, 2 gives plain shape match. Other values are
        /// stored but leave toolType unchanged.
        /// </summary>
        public int COUNTER_MODE
        {
            get { return counterMode; }
            set
            {
                counterMode = value;
                switch (counterMode)
                {
                    case 0:
                        toolType = ToolType.SINGLE_SHAPEMATCH;
                        break;
                    case 1:
                        toolType = ToolType.COUNTER_SHAPEMATCH;
                        break;
                    case 2:
                        toolType = ToolType.SHAPEMATCH;
                        break;
                }

                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }


        public int NUM_CONTOUR_POINTS
        {
            get { return numberOfContourPoints; }
        }

        /// <summary>
        /// The array is kept by reference, not copied. The count is taken once, when the array is
        /// set.
        /// </summary>
        public System.Drawing.Point[] CONTOUR_POINTS
        {
            get { return contourPoints; }
            // The point count is kept in step with the array, and null counts as 0.
            set
            {
                contourPoints = value;
                numberOfContourPoints = contourPoints != null ? contourPoints.Length : 0;
            }
        }

        /// <summary>
        /// The default is 20, one of the five settings exposed for every tool type.
        /// </summary>
        private int contoursTh = 20;
        public int CONTOURS_THRESHOLD
        {
            get
            {
                return contoursTh;
            }
            set
            {
                contoursTh = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }


        }

        public int AREA_THRESHOLD
        {
            get { return areaTh; }
            set
            {
                areaTh = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// A plain byte store. Unlike the other setters, it does not refresh the parameter views.
        /// </summary>
        public byte TEMPLATE_QUALITY
        {
            get { return templateQuality; }
            set { templateQuality = value; }
        }

        /// <summary>
        /// This is the total number of points over all removed components, not the number of
        /// components.
        /// </summary>
        public int N_REMOVED_POINTS
        {
            // For example, two removed components of 12 and 30 points give 42.
            get
            {
                int retValue = 0;
                foreach (System.Windows.Media.PointCollection ccomp in removedConnectedComponents)
                {
                    retValue += ccomp.Count;
                }
                return retValue;
            }
        }


        /// <summary>
        /// This exposes the live list, and the setter replaces it. resetRoi clears whichever list
        /// is current, so a list passed in here is emptied on the next ROI geometry change.
        /// </summary>
        public List<System.Windows.Media.PointCollection> REMOVED_COMPONENTS
        {
            get { return removedConnectedComponents; }
            set { removedConnectedComponents = value; }
        }

        /// <summary>
        /// Fixed at 1. It is passed when splitting contours into connected components.
        /// </summary>
        public int SUBSAMPLING
        {
            get { return subsampling; }
        }

        /// <summary>
        /// The default is 50. It can be changed through this setter or the _SM_GRAY_SENSITIVITY
        /// case of ParamChanged.
        /// </summary>
        private int gray_sensitivity = 50;
        public int GRAY_SENSITIVITY
        {
            get
            {
                return gray_sensitivity; 
            }
            set 
            { 
                gray_sensitivity = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        public SHAPE_QUALITY_METRIC METRIC
        {
            get { return metric; }
            set 
            { 
                metric = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// resetRoi goes through this setter, so a reset also refreshes every view.
        /// </summary>
        public System.Windows.Point CAPTURE_POINT
        {
            get { return capturePoint; }
            set 
            { 
                capturePoint = value;
                foreach (ParamView param in _toolParams)
                {
                    if (param != null)
                    {
                        param.UpdateValue(updateAllParams);
                    }
                }
            }
        }

        /// <summary>
        /// These defaults belong to settings whose properties are declared above. The ParamChanged
        /// cases write these fields directly, not through those properties.
        /// </summary>
        private int minAngle = -90;

        private int maxAngle = 90;

        private int angleStep = 2;

        private int minScale = 100;

        private int maxScale = 100;

        private int scaleStep = 10;

        private int pyramidDepth = 2;

        private int matchThreshold = 90; 
        
        private int minCount = 1;
        
        private int maxCount = 10;

        private int minObjDistance = 40;

        /// <summary>
        /// A plain reference store with no view refresh.
        /// </summary>
        public ToolFrame ResultFrame
        {
            get { return resultFrame; }
            set { resultFrame = value; }
        }
        

        /// <summary>
        /// Applies one setting change from the UI and re-raises it as a tool event with the same id
        /// and the new value, so listeners can re-run or redraw.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            // A type that matches no case is ignored without error. Most cases go through
            // Convert.ToInt32, which accepts any convertible value, including numeric strings.
            switch (pe.type)
            {
                // Nothing is removed here. The request is only forwarded with a null payload.
                case (int)eventType.DELETE_TOOL_CALLED:
                    ActivateToolEvent(new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null));
                    break;
                case (int)paramType._SM_STRING_NAME:
                    // The rename event uses an id from Param_Events, while most other cases reuse
                    // their paramType id.
                    String oldName = ToolName;
                    // The old name is sent in the event so listeners can find the entry to rename.
                    ToolName = (String)pe.value;
                    ActivateToolEvent(new ToolEventArgs((int)Param_Events._CHANGE_SELECTED_TOOL_NAME, oldName));
                    break;

                case (int)paramType._SM_MIN_ANGLE:
                    {
                        // Convert.ToInt32 rounds fractional values to the nearest even integer, so
                        // 2.5 gives 2 and 3.5 gives 4. A string that is not a number throws.
                        minAngle = System.Convert.ToInt32(pe.value);
                        ActivateToolEvent(new ToolEventArgs((int)paramType._SM_MIN_ANGLE, minAngle));
                    }
                    break;

                case (int)paramType._SM_MAX_ANGLE:
                    {
                        maxAngle = System.Convert.ToInt32(pe.value);
                        ActivateToolEvent(new ToolEventArgs((int)paramType._SM_MAX_ANGLE, maxAngle));
                    }
                    break;

                case (int)paramType._SM_ANGLE_STEP:
                    {
                        angleStep = System.Convert.ToInt32(pe.value);
                        ActivateToolEvent(new ToolEventArgs((int)paramType._SM_ANGLE_STEP, angleStep));
                    }
                    break;

                case (int)paramType._SM_MATCH_THRESHOLD:
                    {
                        matchThreshold = System.Convert.ToInt32(pe.value);
                        ActivateToolEvent(new ToolEventArgs((int)paramType._SM_MATCH_THRESHOLD, matchThreshold));
                    }
                    break;
                // No setting changes. The event carries no value and only passes the request on.
                case (int)paramType._SM_TEST_PATTERN:
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_TEST_PATTERN));
                    break;
                       
                // This writes the field directly, so toolType is not updated here as it is by the
                // COUNTER_MODE setter.
                case (int)paramType._SM_COUNTER_MODE:
                    counterMode = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_COUNTER_MODE, counterMode));
                    break;
               
                case (int)paramType._SM_MIN_COUNT:
                    minCount = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_MIN_COUNT, minCount));
                    break;
                case (int)paramType._SM_MAX_COUNT:
                    maxCount = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_MAX_COUNT, maxCount));
                    break;
                case (int)paramType._SM_MIN_OBJECT_DISTANCE:
                    minObjDistance = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_MIN_OBJECT_DISTANCE, minObjDistance));
                    break;

                case (int)paramType._SM_MIN_SCALE:
                    minScale = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_MIN_SCALE, minScale));
                    break;
                case (int)paramType._SM_MAX_SCALE:
                    maxScale = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_MAX_SCALE, maxScale));
                    break;

                case (int)paramType._SM_SCALE_STEP:
                    scaleStep = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_SCALE_STEP, scaleStep));
                    break;
                case (int)paramType._SM_PYRAMID_DEPTH:
                    pyramidDepth = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_PYRAMID_DEPTH, pyramidDepth));
                    break;
                case (int)paramType._SM_LOWEST_PYRAMID_LEVEL:
                    lowestPyramidLevel = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_LOWEST_PYRAMID_LEVEL, lowestPyramidLevel));
                    break;
                case (int)paramType._SM_OPTIMIZATION:
                    optimization = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_OPTIMIZATION, optimization));
                    break;

                case (int)paramType._SM_SELECTED_ROI:
                    // This is a direct cast, so the value must be a boxed int. Choosing the
                    // current type again raises no event.
                    int newVal = (int)pe.value;
                    // ToolRoi.Type is compared before it is assigned. Only a real change writes
                    // the type and notifies listeners.
                    if (newVal == ToolRoi.Type)
                    {
                        break;
                    }

                    ToolRoi.Type = newVal;
                    ActivateToolEvent(new ToolEventArgs(roiTypeChangedEvent, newVal));
                    break;

                case (int)paramType._SM_CONTOURS_TH:
                    contoursTh = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_CONTOURS_TH, contoursTh));
                    break;

                case (int)paramType._SM_AREA_TH:
                    areaTh = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_AREA_TH, areaTh));
                    break;

                case (int)paramType._SM_METRIC:
                    // The event payload is the enum value, not the raw int that came in.
                    metric = (SHAPE_QUALITY_METRIC)System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_METRIC, metric));
                    break;

                case (int)paramType._SM_GRAY_SENSITIVITY:
                    gray_sensitivity = System.Convert.ToInt32(pe.value);
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_GRAY_SENSITIVITY, gray_sensitivity));
                    break;

                case (int)paramType._SM_CAPTURE_POINT:
                    // This is a direct unbox, so the payload must be a boxed System.Windows.Point.
                    // It skips the CAPTURE_POINT setter, so no view is refreshed.
                    capturePoint = (System.Windows.Point)pe.value;
                    ActivateToolEvent(new ToolEventArgs((int)paramType._SM_CAPTURE_POINT, capturePoint));
                    break;

                // A value of 0 moves the current contour points into the removed list as connected
                // components. Any other value restores all removed contours. An event is raised
                // only if something actually changed.
                case (int)paramType._SM_CONTOURS_ADD_REMOVE:
                    // The cast needs a boxed int payload; other numeric types throw.
                    if ((int)pe.value == 0)
                    {
                        // New components are appended, not swapped in. contourPoints stays as it
                        // was, so sending 0 twice with the same points adds the same components
                        // twice. With null or empty points, nothing changes and no event is
                        // raised.
                        if (contourPoints != null && contourPoints.Length > 0)
                        {
                            // SUBSAMPLING is always 1 here. The helper turns the flat point array
                            // into a list of point collections.
                            List<System.Windows.Media.PointCollection> newRemovedContourSegments = Utils.ContoursUtil.PointArrayToConnectedComponentList(contourPoints, this.SUBSAMPLING);
                            foreach (System.Windows.Media.PointCollection points in newRemovedContourSegments)
                            {
                                removedConnectedComponents.Add(points);
                            }

                            ActivateToolEvent(new ToolEventArgs((int)paramType._SM_CONTOURS_ADD_REMOVE, (int)pe.value));
                        }
                    }
                    else
                    {
                        // The null check here lets a null list pass without a restore or an event.
                        if (removedConnectedComponents != null && removedConnectedComponents.Count > 0)
                        {
                            removedConnectedComponents.Clear();
                            ActivateToolEvent(new ToolEventArgs((int)paramType._SM_CONTOURS_ADD_REMOVE, (int)pe.value));
                        }

                    }
                    break;

                case (int)paramType._ADDED_INPUT_TOOL_NAME:
                    
                    // The event carries only the id, so listeners learn that an input was added
                    // but not which one.
                    AddInput(System.Convert.ToString(pe.value));
                    ActivateToolEvent(new ToolEventArgs((int)paramType._ADDED_INPUT_TOOL_NAME));
                    break;

                case (int)paramType._REMOVED_INPUT_TOOL_NAME:
                    // As with adding, the event does not name the removed input.
                    RemoveInput(System.Convert.ToString(pe.value));
                    ActivateToolEvent(new ToolEventArgs((int)paramType._REMOVED_INPUT_TOOL_NAME));
                    break;
             }
        }


        /// <summary>
        /// Only the setter is overridden, so reads use the base getter. For example, setting true
        /// while the pre-run mode is not AUTO stores true in the base but keeps the ROI hidden.
        /// </summary>
        public override bool ROIVisibleEnabled
        {
            set
            {
                base.ROIVisibleEnabled = value;
                // The ROI is drawn only when visibility is on and the pre-run mode is AUTO.
                this.ToolRoi.Visible = value && this.PreRunMode == (int)ToolPreRunMode.AUTO;
            }
        }

        public override void RoiChanged(object sender, ROIEventArgs re)
        {
            // A change to the ROI geometry resets the capture point and custom contour removals
            // before the base class handles the event, because both depend on the old ROI.
            if (re._eventType == (int)ROIEvents._ROI_PARAMETER_CHANGED)
            {
                resetRoi();
            }

            // Other ROI event types skip the reset and go straight to the base class.
            base.RoiChanged(sender, re);
        }

        /// <summary>
        /// This is public, so it can run outside RoiChanged too. It resets the capture point first,
        /// then clears the removals.
        /// </summary>
        public override void resetRoi()
        {
            // The capture point goes back to the ROI centre. Going through the setter refreshes
            // all parameter views.
            CAPTURE_POINT = GDI2WPFLib.ConvertPointToWPFPoint(ToolRoi.RifCenterLocation);
            // Clearing here raises no tool event, unlike the restore branch of ParamChanged. Only
            // the capture point change reaches the views.
            removedConnectedComponents.Clear();
        }

        /// <summary>
        /// Always returns an empty string. No setting or result appears in it.
        /// </summary>
        public override string ToString()
        {
            return String.Empty;
        }
    }
}
