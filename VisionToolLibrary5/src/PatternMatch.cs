/*
 * Holds the parameters and latest results of a pattern-matching tool and hands them to the
 * framework and to the PMRoi overlay. Parameters change in two ways. Property setters store a
 * value and refresh every non-null ParamView, while ParamChanged decodes a numbered command,
 * writes the field directly and raises a tool event carrying the new value. The array setters for
 * results, features and contours keep cached counts and the minimum match score in step. The
 * removed-components list is shared with PMRoi, which edits it as the user clicks contours, and
 * N_REMOVED_POINTS totals it on demand.
 */
using System;
using WPFResourceLibrary;
using WPFResourceLibrary.Shared;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using VisionToolLibrary5.Utils;

namespace VisionToolLibrary5
{
    /*****************************************************************************************
     * Tool definition: This is the class representing a tool
     ******************************************************************************************/

    public class PatternMatch : Tool
    {
        /// <summary>
        /// Fixed at 1 and exposed only through SUBSAMPLING, which PMRoi passes to ContoursUtil when
        /// grouping contour points and when testing how near a point is to a right-click.
        /// </summary>
        private const int subsampling = 1;
        private int nDistance = 0;
        private int nFeatureMax = 0;
        private uint nHarrisMaxModel = 0;
        private float fThr = 0.8f;
        private float fElectionThr = 0.25f;
        private float fCorrelationThr = 0.75f;
        private int nCounterMode = 1;
        private int minCount = 1;
        private int maxCount = 10;
        /// <summary>
        /// The count fields are derived and are set only by the matching array setters, which store
        /// the array length, or 0 for null.
        /// </summary>
        private int numberOfMatch = 0;
        private int numberOfFeatures = 0;
        /// <summary>
        /// The default angle range covers the full circle, from -180 to +180 degrees.
        /// </summary>
        private float minAngle = -180;
        private float maxAngle = +180;
        /// <summary>
        /// The Results setter sets this to the lowest match score; see that setter for the rule.
        /// </summary>
        private double matchScore = 0.0;
        /// <summary>
        /// RoiChanged writes 0 here whenever the ROI geometry changes.
        /// </summary>
        private int qualitySpeed = 0;
        private int templateQuality = 0;

        private MatchResult[] results = null;
        private Feature[] features = null;

        private int numberOfContourPoints = 0;
        private System.Drawing.Point[] contourPoints = null;

        private int numberOfTemplateContourPoints = 0;
        private System.Drawing.Point[] templateContourPoints = null;
        /// <summary>
        /// Both constructors create this list empty. It is shared by reference with PMRoi, which
        /// adds and removes contour pieces in it directly.
        /// </summary>
        private List<PointCollection> removedConnectedComponents;

        /// <summary>
        /// PMRoi draws each match as a box whose top-left corner is (x, y), rotated by alpha
        /// degrees about that corner; the Results setter reads score.
        /// </summary>
        public struct MatchResult
        {
            public int x;
            public int y;
            public double alpha;
            public double score;
            public int x_start;
            public int y_start;
            public int x_end;
            public int y_end;
        }

        public struct Feature
        {
            public int x;
            public int y;
            public int value;
        }

        /// <summary>
        /// Both constructors set the same state: the pattern-match tool type, the tool name, zero
        /// inputs allowed, an empty removed-components list and the result-string keys. Any change
        /// to one must be mirrored in the other, which differs only in passing roi and
        /// calibreParams to the base.
        /// </summary>
        public PatternMatch() : base()
        {
            toolType = ToolType.SVE_PATTERN_MATCH;
            _toolName = "PatternMatchTool";
            multipleViewFlag = false;
            maxNumberOfInputs = 0; 
            minNumberOfInputs = 0; 

            removedConnectedComponents = new List<PointCollection>();

            // Clearing first leaves exactly these ten keys, each set to true, in this order.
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
        }

        public PatternMatch(ROI roi, ParamView[] calibreParams) : base(roi, calibreParams)
        {
            toolType = ToolType.SVE_PATTERN_MATCH;
            _toolName = "PatternMatchTool";
            multipleViewFlag = false;
            maxNumberOfInputs = 0; 
            minNumberOfInputs = 0; 

            removedConnectedComponents = new List<PointCollection>();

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
        }

        /// <summary>
        /// All flags start false; AdjustableFlags names only some of them.
        /// </summary>
        protected bool FThr_Adjustable = false;
        protected bool NDistance_Adjustable = false;
        protected bool NFeaturesMax_Adjustable = false;
        protected bool FElectionThreshold_Adjustable = false;
        protected bool FCorrelationThreshold_Adjustable = false;
        protected bool NCounterMode_Adjustable = false;
        protected bool MinCount_Adjustable = false;
        protected bool MaxCount_Adjustable = false;
        protected bool MinAngle_Adjustable = false;
        protected bool MaxAngle_Adjustable = false;
        protected bool QualitySpeed_Adjustable = false;

        public override string[] AdjustableFlags
        {
            get
            {
                // A new array of five names is built on every read, so a caller that changes it
                // affects no later read.
                return new string[] 
                    {
                        "External_Roi_Adjustable",
                        "FThr_Adjustable",
                        "FCorrelationThreshold_Adjustable",
                        "MinAngle_Adjustable",
                        "QualitySpeed_Adjustable"
                    }; 
            }
        }

        /// <summary>
        /// This property and the four after it only store and return their field. Unlike MIN_COUNT
        /// and the other parameter setters below, they do not refresh the parameter views.
        /// </summary>
        public int TEMPLATE_QUALITY
        {
            get
            {
                return templateQuality;
            }
            set
            {
                templateQuality = value;
            }
        }

        public int QUALITY_SPEED
        {
            get
            {
                return qualitySpeed;
            }
            set
            {
                qualitySpeed = value;
            }
        }

        public float MIN_ANGLE
        {
            get
            {
                return minAngle;
            }
            set
            {
                minAngle = value;
            }
        }

        public float MAX_ANGLE
        {
            get
            {
                return maxAngle;
            }
            set
            {
                maxAngle = value;
            }
        }

        public double SCORE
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

        public Feature[] Features
        {
            get
            {
                return features;
            }
            set
            {
                // The cached count follows the array: its length, or 0 for null.
                features = value;
                if (features != null)
                    numberOfFeatures = features.Length;
                else 
                    numberOfFeatures = 0;
            }
        }

        public MatchResult[] Results 
        {
            get
            {
                return results;
            }
            set
            {
                results = value;
                // SCORE becomes the lowest score among the matches, but the search starts at 1, so
                // scores above 1 never raise it. Scores 0.9 and 0.7 give 0.7, and a single score
                // of 1.3 gives 1. A null or empty array gives 0.
                double min_score = 0;
                if (results != null && results.Length > 0)
                {
                    min_score = 1;
                    foreach (MatchResult match in results)
                    {
                        double score = match.score;
                        if (score < min_score)
                            min_score = score;
                        System.Console.WriteLine("Score: " + match.score + " " + score + " " + min_score);
                    }
                }

                SCORE = min_score;

                if (results != null)
                    numberOfMatch = results.Length;
                else
                    numberOfMatch = 0;
            }
        }

        public System.Drawing.Point[] CONTOUR_POINTS
        {
            get
            {
                return contourPoints;
            }
            set
            {
                contourPoints = value;
                if (contourPoints != null)
                    numberOfContourPoints = contourPoints.Length;
                else
                    numberOfContourPoints = 0;
            }
        }

        /// <summary>
        /// The count follows the array in the same way as for CONTOUR_POINTS.
        /// </summary>
        public System.Drawing.Point[] TEMPLATE_CONTOUR_POINTS
        {
            get
            {
                return templateContourPoints;
            }
            set
            {
                templateContourPoints = value;
                if (templateContourPoints != null)
                    numberOfTemplateContourPoints = templateContourPoints.Length;
                else
                    numberOfTemplateContourPoints = 0;
            }
        }

        /// <summary>
        /// The count properties are read-only; their values come from the array setters.
        /// </summary>
        public int NUM_FEATURES
        {
            get
            {
                return numberOfFeatures;
            }
        }

        public int NUM_MATCH
        {
            get
            {
                return numberOfMatch;
            }
        }

        public int NUM_CONTOUR_POINTS
        {
            get
            {
                return numberOfContourPoints;
            }
        }

        /// <summary>
        /// The parameter setters here and below store the value and then tell every non-null view
        /// in _toolParams to refresh its PARAMS. They raise no tool event, unlike ParamChanged.
        /// </summary>
        public int MIN_COUNT
        {
            get
            {
                return minCount;
            }
            set
            {
                minCount = value;

                foreach (ParamView view in _toolParams)
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public int MAX_COUNT
        {
            get
            {
                return maxCount;
            }
            set
            {
                maxCount = value;

                foreach (ParamView view in _toolParams)
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public float F_THR
        {
            get
            {
                return fThr;
            }
            set
            {
                fThr = value;

                foreach (ParamView view in _toolParams)
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public int N_DISTANCE
        {
            get
            {
                return nDistance;
            }
            set
            {
                nDistance = value;

                foreach (ParamView view in _toolParams)
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public int N_FEATURE_MAX
        {
            get
            {
                return nFeatureMax;
            }
            set
            {
                nFeatureMax = value;

                foreach (ParamView view in _toolParams)
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public float F_ELECTION_THR
        {
            get
            {
                return fElectionThr;
            }
            set
            {
                fElectionThr = value;

                foreach (ParamView view in _toolParams)
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public float F_CORRELATION_THR
        {
            get
            {
                return fCorrelationThr;
            }
            set
            {
                fCorrelationThr = value;

                foreach (ParamView view in _toolParams)
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        /// <summary>
        /// The setter also switches the tool type: 0 selects the ELNOVEX variant and 1 the
        /// standard one. Any other value leaves the type unchanged. ParamChanged case 11 writes
        /// only the field, so there the type does not follow.
        /// </summary>
        public int N_COUNTER_MODE
        {
            get
            {
                return nCounterMode;
            }
            set
            {
                nCounterMode = value;
            
                switch(nCounterMode){
                    case 0:
                        toolType = ToolType.SVE_PATTERN_MATCH_ELNOVEX;
                        break;
                    case 1:
                        toolType = ToolType.SVE_PATTERN_MATCH;
                        break;
                }

                foreach (ParamView view in _toolParams)
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        public UInt32 N_HARRIS_MAX_MODEL
        {
            get
            {
                return nHarrisMaxModel;
            }
            set
            {
                nHarrisMaxModel = value;

                foreach (ParamView view in _toolParams)
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
            }
        }

        /// <summary>
        /// Computed on every read by adding the point counts of all removed components: pieces of
        /// 12 and 5 points give 17. A piece added twice is counted twice.
        /// </summary>
        public int N_REMOVED_POINTS
        {
            get
            {
                int totalRemovedPoints = 0;
                foreach (PointCollection pc in removedConnectedComponents)
                    totalRemovedPoints += pc.Count;
                return totalRemovedPoints;
            }
        }

        /// <summary>
        /// The getter hands out the live list, which PMRoi.DeleteLine edits in place; the setter
        /// swaps in another list object.
        /// </summary>
        public List<PointCollection> REMOVED_COMPONENTS
        {
            get
            {
                return removedConnectedComponents;
            }
            set
            {
                removedConnectedComponents = value;
            }
        }

        public int SUBSAMPLING { get { return subsampling; } }

        /// <summary>
        /// Decodes a parameter command by pe.type. Each value case converts pe.value and writes the
        /// backing field directly, so views are not refreshed and N_COUNTER_MODE's type switch does
        /// not run. It then raises a tool event whose code is the command number and whose payload
        /// is the stored value. Convert throws on values it cannot convert, and types with no case
        /// are ignored.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            ToolEventArgs tea;
            string name, inputName;

            switch (pe.type)
            {
                // The event carries the old name, read before the ToolName property is set to the
                // new one.
                case 4: //ToolNameCmd
                    name = ToolName;
                    ToolName = (string)pe.value;
                    tea = new ToolEventArgs((int)toolEvent.TOOL_NAME_CHANGED, name);
                    ActivateToolEvent(tea);
                    break;
                case 5: //FThrCmd
                    fThr = Convert.ToSingle(pe.value);
                    tea = new ToolEventArgs(5, fThr);
                    ActivateToolEvent(tea);
                    break;
                case 6: //QualitySpeedCmd
                    qualitySpeed = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(6, qualitySpeed);
                    ActivateToolEvent(tea);
                    break;
                case 7: //NFeatureMaxCmd
                    nFeatureMax = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(7, nFeatureMax);
                    ActivateToolEvent(tea);
                    break;
                case 8: //FElectionThrCmd
                    fElectionThr = Convert.ToSingle(pe.value);
                    tea = new ToolEventArgs(8, fElectionThr);
                    ActivateToolEvent(tea);
                    break;
                case 9: //FCorrelationThrCmd
                    fCorrelationThr = Convert.ToSingle(pe.value);
                    tea = new ToolEventArgs(9, fCorrelationThr);
                    ActivateToolEvent(tea);
                    break;
                // The delete command changes no state here; it only forwards the event with no
                // payload.
                case (int)eventType.DELETE_TOOL_CALLED: //DeleteLastCmd
                    tea = new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null);
                    ActivateToolEvent(tea);
                    break;
                case 11: //NCounterModeCmd
                    nCounterMode = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(11, nCounterMode);
                    ActivateToolEvent(tea);
                    break;
                case 12: //NHarrisMaxModelCmd
                    // Convert.ToUInt32 throws OverflowException for a negative value.
                    nHarrisMaxModel = Convert.ToUInt32(pe.value);
                    tea = new ToolEventArgs(12, nHarrisMaxModel);
                    ActivateToolEvent(tea);
                    break;
                case 13: //MinCountCmd
                    minCount = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(13, minCount);
                    ActivateToolEvent(tea);
                    break;
                // Case 14 sets the maximum count; cases 15 and 16 set the maximum and minimum
                // angle.
                case 14:
                    maxCount = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(14, maxCount);
                    ActivateToolEvent(tea);
                    break;
                case 15:
                    // Convert.ToInt32 rounds to a whole number before the value is stored as a
                    // float, so an angle of 12.6 arrives as 13.
                    maxAngle = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(15, maxAngle);
                    ActivateToolEvent(tea);
                    break;
                case 16:
                    minAngle = Convert.ToInt32(pe.value);
                    tea = new ToolEventArgs(16, minAngle);
                    ActivateToolEvent(tea);
                    break;
                // Inputs are added or removed by name, then INPUT_CHANGED is raised with no
                // payload.
                case (int)paramType.AddInputTool: //AddInput
                    inputName = Convert.ToString(pe.value);
                    AddInput(inputName);
                    tea = new ToolEventArgs((int)toolEvent.INPUT_CHANGED,null);
                    ActivateToolEvent(tea);
                    break;
                case (int)paramType.RemoveInputTool: //RemoveInput:
                    inputName = Convert.ToString(pe.value);
                    RemoveInput(inputName);
                    tea = new ToolEventArgs((int)toolEvent.INPUT_CHANGED, null);
                    ActivateToolEvent(tea);
                    break;
            }
        }

        /// <summary>
        /// Set-only override: after the base stores the value, the ROI is shown only if it is
        /// enabled and the tool is in pre-run mode.
        /// </summary>
        public override bool ROIVisibleEnabled
        {
            set
            {
                base.ROIVisibleEnabled = value;
                ToolRoi.Visible = value && PreRunMode == (int)ToolRunMode.PreRun;
            }
        }

        /// <summary>
        /// Returns an empty string whatever the tool's state.
        /// </summary>
        public override string ToString()
        {
            return string.Empty; 
        }

        /// <summary>
        /// A geometry change of the ROI writes 0 to the field behind QUALITY_SPEED before the base
        /// handles the event; other events go straight to the base. The field is written directly,
        /// so the parameter views are not refreshed here.
        /// </summary>
        public override void RoiChanged(object sender, ROIEventArgs re)
        {
            switch (re._eventType)
            {
                case (int)ROI.EventEnum.GEOMETRY: // RoiMoved
                    qualitySpeed = 0;
                    break;
                default:
                    break;
            }

            base.RoiChanged(sender, re);
        }
    }
}
