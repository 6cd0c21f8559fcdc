/*
 * Holds the settings and last results of a pattern-match tool and links them to its parameter
 * views and tool events. Results arrive through the Results and BadResults properties, and setting
 * Results also recomputes SCORE as the lowest match score. Public setters store a value and ask
 * every non-null view to refresh its parameters. ParamChanged, driven by the views, instead writes
 * the backing fields directly and raises a ToolEvent carrying the new value. The counter mode
 * picks both the tool type and which adjustable flags are offered.
 */
using System;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    public class SVEPatternMatch : Tool
    {
        #region ENUM DEFINITIONS

        /// <summary>
        /// One match: an integer position, a rotation and a score. SVEPMRoi uses x and y as canvas
        /// left and top, alpha as degrees and score as a percentage.
        /// </summary>
        public struct MatchResult
        {
            public Int32 x;
            public Int32 y;
            public Double alpha;
            public Double score;
        }

        #endregion
        private int numberOfMatch;
        private double matchScore;
        private int templateQuality;

        /// <summary>
        /// These field names match the strings returned by AdjustableFlags.
        /// </summary>
        protected bool QualMin_Adjustable, QualSpeed_Adjustable, MinCount_Adjustable, MaxCount_Adjustable, NCounterMode_Adjustable;

        /// <summary>
        /// Field initializers bypass the N_COUNTER_MODE setter, so the starting mode 1 does not by
        /// itself set toolType.
        /// </summary>
        private int nCounterMode = 1;
        private int minCount = 1;
        private int maxCount = 10;
        private int qualSpeed = 400;
        private int qualMin = 150;

        private MatchResult[] results;
        private MatchResult[] badMatches;

        /// <summary>
        /// Both constructors clear the inherited result-string parameter list and refill it with
        /// the same ten keys in the same order, all flagged true, and turn on multipleViewFlag.
        /// </summary>
        public SVEPatternMatch()
        {
            _toolName = "PatternMatchTool";
            multipleViewFlag = true;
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
        /// Does the same setup as the parameterless constructor, after the base constructor has
        /// received the ROI and parameter views.
        /// </summary>
        public SVEPatternMatch(ROI roi, ParamView[] calibreParams)
            : base(roi, calibreParams)
        {
            _toolName = "PatternMatchTool";
            multipleViewFlag = true;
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



        public override string[] AdjustableFlags
        {
            get
            {
                // Mode 0 leaves out MinCount_Adjustable. Mode 1 and any other value, for example
                // 5, fall to the four-flag list. A new array is built on every read.
                switch(N_COUNTER_MODE)
                {
                    case 0:
                        return new string[] { "External_Roi_Adjustable", "QualMin_Adjustable", "QualSpeed_Adjustable" };
                    case 1:
                    default:
                        return new string[] { "External_Roi_Adjustable", "QualMin_Adjustable", "QualSpeed_Adjustable", "MinCount_Adjustable" };
                }
            }
        }

        /// <summary>
        /// A plain stored value; SVEPMRoi draws rejected matches only when it is not 1.
        /// </summary>
        public Int32 TEMPLATE_QUALITY
        {
            get {
                return templateQuality;
            }
            set {
                templateQuality = value;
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
                // Stores the array, then derives SCORE as the lowest score. An empty array gives
                // 0. The scan starts at 100, so scores 92.5, 80 and 97 give 80, while scores that
                // are all above 100 leave SCORE at 100. No view is refreshed here.
                results = value;
                Double lowestScore = 0;
                if (results.Length > 0)
                {
                    lowestScore = 100.0;
                    foreach (MatchResult match in results)
                    {
                        if (match.score < lowestScore)
                            lowestScore = match.score;
                    }
                }
                SCORE = lowestScore;
            }
        }

        public MatchResult[] BadResults
        {
            get
            {
                return badMatches;
            }
            set
            {
                // Only stores the array; unlike Results, it leaves SCORE untouched.
                badMatches = value;
            }
        }

        public Double SCORE
        {
            // Also written by the Results setter, which overwrites any value set here.
            get { return matchScore;}
            set { matchScore = value; }
        }
        public Int32 NUM_MATCH
        {
            // Unlike the fields behind the other parameter setters, numberOfMatch has no
            // ParamChanged case, so only this setter changes it.
            get { return numberOfMatch; }
            set 
            {
                numberOfMatch = value;
                // Every setter refreshes all non-null views with the PARAMS code, whichever value
                // changed.
                foreach (ParamView view in _toolParams)
                {
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
   
                }
            }
        }

        public Int32 MIN_COUNT
        {
            get { return minCount; }
            set 
            { 
                minCount = value;
                foreach (ParamView view in _toolParams)
                {
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);

                }
            }
        }
        public Int32 MAX_COUNT
        {
            get { return maxCount; }
            set 
            { 
                maxCount = value;
                foreach (ParamView view in _toolParams)
                {
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);

                }
            }
        }
        public Int32 QUAL_SPEED
        {
            get { return qualSpeed; }
            set
            {
                qualSpeed = value;
                foreach (ParamView view in _toolParams)
                {
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);

                }
            }
        }
        public Int32 QUAL_MIN
        {
            get { return qualMin; }
            set
            {
                qualMin = value;
                foreach (ParamView view in _toolParams)
                {
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);

                }
            }
        }
        public Int32 N_COUNTER_MODE
        {
            get { return nCounterMode; }
            set 
            { 
                // Mode 0 selects SVE_PATTERN_MATCH_2 and mode 1 selects SVE_PATTERN_MATCH. Any
                // other value is stored but leaves toolType as it was, while AdjustableFlags
                // treats it like mode 1.
                nCounterMode = value;
                switch (nCounterMode)
                {
                    case 0:
                        toolType = ToolType.SVE_PATTERN_MATCH_2;
                        break;
                    case 1:
                        toolType = ToolType.SVE_PATTERN_MATCH;
                        break;
                    default:
                        break;
                }
                foreach (ParamView view in _toolParams)
                {
                    if (view != null)
                        view.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        #region ROIRelated
        /// <summary>
        /// Evento scatenato al ridimensionamento della ROI
        /// </summary>
        /// <param name="sender">Tool invocato</param>
        /// <param name="re">Evento ROI</param>
        public override void ExternalRoiChanged(object sender, ROIEventArgs re)
        {
            // Only termination and update events reach the base handler; every other ROI event
            // type is dropped.
            switch (re._eventType)
            {
                case (int)ROIEventArgs.EVENT_TYPE.TERMINATION_EVENT:
                    base.ExternalRoiChanged(sender, re);
                    break;
                case (int)ROIEventArgs.EVENT_TYPE.UPDATE_EVENT:
                    base.ExternalRoiChanged(sender, re);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region ParamHandler
        /// <summary>
        /// Evento scatenato dalla variazione di parametri del tool
        /// </summary>
        /// <param name="sebder">Oggetto scatenante l'evento</param>
        /// <param name="pe">Evento parametro</param>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            // Each case writes the backing field rather than the property, so views are not
            // refreshed and the NCOUNTERMODE case does not change toolType. The change is
            // announced through ActivateToolEvent with the parameter code and the new value.
            ToolEventArgs te;
            switch (pe.type)
            {
                case (int)eventType.DELETE_TOOL_CALLED:
                    // Forwarded with no payload.
                    ActivateToolEvent(new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null));
                    break;
                //nome del tool
                case (int)ParamView.AVAILABLE_PARAM.STRING_TOOL_NAME:
                    // The old name is captured before the assignment so the event can carry it.
                    string oldString = ToolName;
                    ToolName = (string)pe.value;
                    te = new ToolEventArgs((int)toolEvent.TOOL_NAME_CHANGED, oldString);
                    ActivateToolEvent(te);
                    break;
                //qualMin
                case (int)ParamView.AVAILABLE_PARAM.QUALMIN:
                    // Convert.ToInt32 on an object parses a numeric string, rounds a double and
                    // turns null into 0.
                    qualMin = Convert.ToInt32(pe.value);
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.QUALMIN, qualMin);
                    ActivateToolEvent(te);
                    break;
                //qualSpeed
                case (int)ParamView.AVAILABLE_PARAM.QUALSPEED:
                    qualSpeed = Convert.ToInt32(pe.value);
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.QUALSPEED, qualSpeed);
                    ActivateToolEvent(te);
                    break;
                //minCount
                case (int)ParamView.AVAILABLE_PARAM.MINCOUNT:
                    minCount = Convert.ToInt32(pe.value);
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.MINCOUNT, minCount);
                    ActivateToolEvent(te);
                    break;
                //maxCount
                case (int)ParamView.AVAILABLE_PARAM.MAXCOUNT:
                    maxCount = Convert.ToInt32(pe.value);
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.MAXCOUNT, maxCount);
                    ActivateToolEvent(te);
                    break;
                //press show result button
                case (int)ParamView.AVAILABLE_PARAM.INT_EVENT_SHOW_RESULT:
                    // Carries only the event code, with no value.
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.INT_EVENT_SHOW_RESULT);
                    ActivateToolEvent(te);
                    break;
                //cambio modalità pattern
                case (int)ParamView.AVAILABLE_PARAM.NCOUNTERMODE:
                    nCounterMode = Convert.ToInt32(pe.value);
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.NCOUNTERMODE, nCounterMode);
                    ActivateToolEvent(te);
                    break;
                //minCount
                case (int)ParamView.AVAILABLE_PARAM.MIN_COUNT_2:
                    minCount = Convert.ToInt32(pe.value);
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.MIN_COUNT_2, minCount);
                    ActivateToolEvent(te);
                    break;
                //maxCount
                case (int)ParamView.AVAILABLE_PARAM.MAX_COUNT_2:
                    maxCount = Convert.ToInt32(pe.value);
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.MAX_COUNT_2, maxCount);
                    ActivateToolEvent(te);
                    break;
                //cambio della ROI
                case (int)ParamView.AVAILABLE_PARAM.EXTERNAL_ROI_EVENT:
                    // The value is converted to a string and passed to AddInput before listeners
                    // are told.
                    AddInput(Convert.ToString(pe.value));
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.EXTERNAL_ROI_EVENT);
                    ActivateToolEvent(te);
                    break;
                //rimozione ROI
                case (int)ParamView.AVAILABLE_PARAM.EXTERNAL_REMOVE_ROI_EVENT:
                    RemoveInput(Convert.ToString(pe.value));
                    te = new ToolEventArgs((int)ParamView.AVAILABLE_PARAM.EXTERNAL_REMOVE_ROI_EVENT);
                    ActivateToolEvent(te);
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Override di controllo della visibilità per ROIs
        /// </summary>
        public override bool ROIVisibleEnabled
        {
            set
            {
                // The base setter runs first. The tool's ROI is then shown only when the flag is
                // true and the tool is in pre-run mode.
                base.ROIVisibleEnabled = value;
                if (value && PreRunMode == (int)ToolRunMode.PreRun)
                    ToolRoi.Visible = true;
                else
                    ToolRoi.Visible = false;
            }
        }

        public override string ToString()
        {
            // Returns an empty string, not the tool name.
            return "";
        }

    }
}
