/*
 * Holds the settings of an OCV inspection tool: peak distance, percentile, cluster size, dilation
 * cycles, histogram count, character and global reject thresholds, and a manual threshold. It also
 * holds the model and result frames. Public properties write a setting and then ask every attached
 * ParamView to refresh its parameters. ParamChanged instead writes the fields directly and
 * announces each change with a TOOL_PARAM_CHANGED event that carries the new value. The threshold
 * type, tipoSoglia, picks which settings the view may adjust, and on geometry changes it decides
 * whether the manual threshold is reset.
 */
using System;
using System.Windows.Controls;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    public class Ocv : Tool
    {   
        /// <summary>
        /// Defaults reported by the *_DEF properties; these are not the initial values of every
        /// field.
        /// </summary>
        private const int PeakMinDistDef = 20;
        private const double CoeffPercentileDef = 0d;
        private const short MinSizeClusterDef = 30;
        private const short CicliDilationDef = 0;
        private const short NumIstoDef = 1;
        private const short SogliaPerScartoCarattereDef = 10;

        /// <summary>
        /// Fields without initializers start at zero: 0.0, 0 or 0.
        /// </summary>
        private double coeffPercentile;
        private short cicliDilation;
        private short sogliaPerScartoGlobaleCalc;
        private int tipoSoglia;
        private short sogliaManuale;
        /// <summary>
        /// Set from outside through ResultFrame; OcvROI reads it back to draw the result image.
        /// </summary>
        private ToolFrame resultFrame;

        /// <summary>
        /// Several of these flag names also appear as strings in AdjustableFlags.
        /// </summary>
        protected bool PeakMinDist_Adjustable;
        protected bool CoeffPercentile_Adjustable;
        protected bool MinSizeCluster_Adjustable;
        protected bool CicliDilationX_Adjustable;
        protected bool TipoSogliaOcv_Adjustable;
        protected bool SogliaManuale_Adjustable;
        protected bool NumIsto_Adjustable;
        protected bool SogliaPerScartoCarattere_Adjustable;
        protected bool SogliaPerScartoGlobale_Adjustable;
 
        public Ocv()
            : base()
        {
            // OCV uses multiple views, unlike the logical gates, which set this flag to false.
            this.toolType = ToolType.OCV;
            this.multipleViewFlag = true;
            // Besides the name and the outcome, the reported fields include the ROI position and
            // angle, maxError and the manual threshold.
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("maxError", true);
            resultStringParameterList.Add("manualTh", true);
           
        }

        /// <summary>
        /// Same setup as the parameterless constructor, with the ROI and parameter views first
        /// handed to the base class.
        /// </summary>
        public Ocv(ROI roi, ParamView[] calibreParams)
            : base(roi, calibreParams)
	    {
            this.toolType = ToolType.OCV;
            this.multipleViewFlag = true;
            resultStringParameterList.Clear();
            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("maxError", true);
            resultStringParameterList.Add("manualTh", true);
            
	    }

        #region Utility Tool Functions Methods

        //proprieta che ritorna le bandiere di visibilita abilitata
        public override string[] AdjustableFlags
        {
            // The threshold type chooses the list: 0 (manual) offers SogliaManuale and leaves out
            // PeakMinDist and NumIsto. 1 and every other value, for example 2, get the same list
            // with PeakMinDist and NumIsto and without SogliaManuale.
            get
            {
                switch (tipoSoglia)
                {
                    case 0:
                        return new string[] { "Roi_Adjustable", "SogliaPerScartoGlobale_Adjustable", 
                                                "NotGate_Adjustable", "MinSizeCluster_Adjustable", "CicliDilationX_Adjustable", 
                                                "SogliaManuale_Adjustable"};
                    case 1:
                        return new string[] { "Roi_Adjustable", "SogliaPerScartoGlobale_Adjustable", 
                                                "NotGate_Adjustable", "PeakMinDist_Adjustable", "MinSizeCluster_Adjustable", 
                                                "CicliDilationX_Adjustable", "NumIsto_Adjustable" };
                    default:
                        return new string[] { "Roi_Adjustable", "SogliaPerScartoGlobale_Adjustable", 
                                                "NotGate_Adjustable", "PeakMinDist_Adjustable", "MinSizeCluster_Adjustable", 
                                                "CicliDilationX_Adjustable", "NumIsto_Adjustable" };
                }
            }
        }
        #endregion
        #region Properties
        //proprieta che ritorna la variabile in cui e memorizzato il tipo di soglia
        public int TIPO_SOGLIA
        {
            get { return this.tipoSoglia; }
            // Stores the type and refreshes each non-null view, so AdjustableFlags is read again
            // with the new type.
            set
            {
                this.tipoSoglia = value;
                foreach (ParamView paramview in _toolParams)
                {
                    if (paramview != null)
                        paramview.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }
        //proprieta che ritorna la variabile in cui e memorizzato il valore della soglia manuale
        public short SOGLIA_MANUALE
        {
            get { return this.sogliaManuale; }
            // Null entries in _toolParams are skipped; every other view gets a PARAMS refresh.
            set
            {
                this.sogliaManuale = value;
                foreach (ParamView paramview in _toolParams)
                {
                    if (paramview != null)
                        paramview.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }
        //proprieta per accedere alla variabile tipo CoeffPercentile
        public double COEFF_PERCENTILE
        {
            get { return this.coeffPercentile; }
            // Writing through this property refreshes the views, while ParamChanged code 6 writes
            // the field without that loop.
            set
            {
                this.coeffPercentile = value;
                foreach (ParamView paramview in _toolParams)
                {
                    if (paramview != null)
                        paramview.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        public double COEFF_PERCENTILE_DEF
        {
            // Returns the constant 0.0, so the default percentile coefficient is zero.
            get { return CoeffPercentileDef; }
        }
        #endregion
        #region Default Parameter (public static, read only)
        /// <summary>
        /// proprieta di sola lettura per leggere la variabile tipo PEAK_MIN_DIST_DEF
        /// </summary> 
        public int PEAK_MIN_DIST_DEF
        {
            // Reports 20, while peakMinDist itself starts at 50.
            get { return PeakMinDistDef; }
        }

        public short SOGLIA_PER_SCARTO_CARATTERE_DEF
        {
            // Reports 10, while sogliaPerScartoCarattere starts at 100.
            get { return SogliaPerScartoCarattereDef; }
        }

        public short SOGLIA_PER_SCARTO_GLOBALE_DEF
        {
            // Unlike the other defaults, this one reads an instance field,
            // sogliaPerScartoGlobaleDef, which starts at 10.
            get { return this.sogliaPerScartoGlobaleDef; }
        }
        #endregion
        #region private variable Get and Set
        /// <summary>
        /// Initial values: peak distance 50, cluster size 30, one histogram, character threshold
        /// 100, global threshold 10.
        /// </summary>
        private int peakMinDist = 50;
        private short minSizeCluster = 30;
        private short numIsto = 1;
        private short sogliaPerScartoCarattere =100;
        private short sogliaPerScartoGlobale =10;
        private short sogliaPerScartoGlobaleDef = 10;

        /// <summary>
        /// Created at construction, so ModelFrame has a value before anything assigns it.
        /// </summary>
        private ToolFrame modelFrame = new ToolFrame();

        //proprieta per accedere alla variabile peakMinDist
        public int PEAK_MIN_DIST
        {
            get { return this.peakMinDist; }
            // Stores the value, then asks every attached view to reload its parameters.
            set { this.peakMinDist = value;
                  foreach (ParamView paramview in _toolParams)
                  {
                      if (paramview != null)
                          paramview.UpdateValue((int)UpdateValues.PARAMS);
                  }
            }
        }
        //proprieta per accedere alla variabile minSizeCluster
        public short MIN_SIZE_CLUSTER
        {
            get { return this.minSizeCluster; }
            // Same pattern: write the field, then refresh each non-null ParamView.
            set { this.minSizeCluster = value;
                  foreach (ParamView paramview in _toolParams)
                  {
                      if (paramview != null)
                          paramview.UpdateValue((int)UpdateValues.PARAMS);
                  }
           }
        }

        public short MIN_SIZE_CLUSTER_DEF
        {
            // Matches the initial value 30 of minSizeCluster.
            get { return MinSizeClusterDef; }

        }
        //proprieta per accedere alla variabile cicliDilation
        public short CICLI_DILATION
        {
            get { return this.cicliDilation; }
            set {
                // cicliDilation has no initializer, so it starts at 0, which matches
                // CICLI_DILATION_DEF.
                this.cicliDilation = value;
                foreach (ParamView paramview in _toolParams)
                {
                    if (paramview != null)
                        paramview.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }
        public short CICLI_DILATION_DEF
        {
            get { return CicliDilationDef; }
        }
        //proprieta per accedere alla variabile numIsto
        public short NUM_ISTO
        {
            get { return this.numIsto; }
            set {
                // numIsto starts at 1, the same as NUM_ISTO_DEF.
                this.numIsto = value;
                foreach (ParamView paramview in _toolParams)
                {
                    if (paramview != null)
                        paramview.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }
        public short NUM_ISTO_DEF
        {
            get { return NumIstoDef; }
        }
        //proprieta per accedere alla variabile sogliaPerScartoCarattere
        public short SOGLIA_PER_SCARTO_CARATTERE
        {
            get { return this.sogliaPerScartoCarattere; }
            set {
                // Writes the character reject threshold and refreshes the views.
                this.sogliaPerScartoCarattere = value;
                foreach (ParamView paramview in _toolParams)
                {
                    if (paramview != null)
                        paramview.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        //proprieta per accedere alla variabile sogliaPerScartoGlobale
        public short SOGLIA_PER_SCARTO_GLOBALE
        {
            get { return this.sogliaPerScartoGlobale; }
            set
            {
                // Writes the global reject threshold and refreshes the views. This is separate
                // from the calculated value held in SOGLIA_PER_SCARTO_GLOBALE_CALC.
                this.sogliaPerScartoGlobale = value;
                foreach (ParamView paramview in _toolParams)
                {
                    if (paramview != null)
                        paramview.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }

        public short SOGLIA_PER_SCARTO_GLOBALE_CALC
        {
            get { return this.sogliaPerScartoGlobaleCalc; }
            set
            {
                // Holds a calculated global threshold; setting it also refreshes each attached
                // view.
                this.sogliaPerScartoGlobaleCalc = value;
                foreach (ParamView paramview in _toolParams)
                {
                    if (paramview != null)
                        paramview.UpdateValue((int)UpdateValues.PARAMS);
                }
            }
        }
        
        public ToolFrame ModelFrame
        {
            get { return this.modelFrame; }
            // Plain accessor with no view refresh.
            set { this.modelFrame = value; }
        }

        public ToolFrame ResultFrame
        {
            get { return this.resultFrame; }
            // Plain accessor; OcvROI reads this frame when it builds its result bitmap.
            set { this.resultFrame = value; }
        }
        #endregion



        public override void RoiChanged(object sender, ROIEventArgs re)
        {
            switch (re._eventType)
            {
                case (int)ROI.EventEnum.GEOMETRY:
                    // On a geometry change, the manual threshold is zeroed only in PRE_ALL pre-run
                    // mode with threshold type 0. It is written to the field, so no view refresh
                    // comes from this line.
                    if (FlagPreRunMode == (int)PreRunModeEnum.PRE_ALL && TIPO_SOGLIA == 0)
                        this.sogliaManuale = 0;
                    break;
            }
            // The base class always runs afterwards, whatever the event type.
            base.RoiChanged(sender, re);
        }

        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            ToolEventArgs tEvent;

            // Codes 5–13 write a setting straight into its field and raise TOOL_PARAM_CHANGED with
            // the new value as payload. Going through the field skips the property setters' view
            // refresh.
            switch (pe.type)
            {
                case 4: // name tool
                    string nomePrecedente = ToolName;
                    ToolName = (string)pe.value;
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_NAME_CHANGED, nomePrecedente);
                    ActivateToolEvent(tEvent);
                    break;
                case 5: // changed PeakMinDist
                    // Convert.ToInt32 throws if the value cannot be converted, and then no event
                    // is raised.
                    this.peakMinDist = Convert.ToInt32(pe.value);
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, peakMinDist); //tool flal flag
                    ActivateToolEvent(tEvent);
                    break;
                case 6: // changed CoeffPercentile
                    this.coeffPercentile = Convert.ToDouble(pe.value);
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.coeffPercentile); //tool flal flag
                    ActivateToolEvent(tEvent);
                    break;
                case 7: // changed minSizeCluster
                    // Convert.ToInt16 accepts only -32768 to 32767; a value of 40000, for example,
                    // throws OverflowException.
                    this.minSizeCluster = Convert.ToInt16(pe.value);
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.minSizeCluster); //tool flal flag
                    ActivateToolEvent(tEvent);
                    break;
                case 8: // Changed  Dilation_X
                    this.cicliDilation = Convert.ToInt16(pe.value);
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.cicliDilation); //tool flal flag
                    ActivateToolEvent(tEvent);
                    break;
                case 9: // Changed numIsto
                    this.numIsto = Convert.ToInt16(pe.value);
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.numIsto); //tool flal flag
                    ActivateToolEvent(tEvent);
                    break;
                case (int)eventType.DELETE_TOOL_CALLED:
                    tEvent = new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null);
                    // Forwards the delete request unchanged to the tool's own listeners.
                    ActivateToolEvent(tEvent); //inoltro evento ad argomento param
                    break;
                case 11://sogliaPerScartoCarattere
                    this.sogliaPerScartoCarattere = Convert.ToInt16(pe.value);
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.sogliaPerScartoCarattere); //tool flal flag
                    ActivateToolEvent(tEvent);
                    break;
                case 12://sogliaPerScartoGlobale
                    this.sogliaPerScartoGlobale = Convert.ToInt16(pe.value);
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.sogliaPerScartoGlobale); //tool flal flag
                    ActivateToolEvent(tEvent);
                    break;
                case 13://Soglia Manuale
                    this.sogliaManuale = Convert.ToInt16(pe.value);
                    tEvent = new ToolEventArgs((int)toolEvent.TOOL_PARAM_CHANGED, this.sogliaManuale); //tool flal flag
                    ActivateToolEvent(tEvent);
                    break;
                case 14: // NotGate
                    // Sets the negation flag and raises NOT_GATE_CHANGED with no payload.
                    this.NotGate = Convert.ToBoolean(pe.value);
                    tEvent = new ToolEventArgs((int)toolEvent.NOT_GATE_CHANGED, null); //tool change
                    ActivateToolEvent(tEvent);
                    break;
                case (int)paramType.AddInputTool:
                    // The return value of AddInput is ignored, so INPUT_CHANGED is raised whether
                    // or not the input was added.
                    AddInput(Convert.ToString(pe.value));
                    tEvent = new ToolEventArgs((int)toolEvent.INPUT_CHANGED, null);
                    ActivateToolEvent(tEvent);
                    break;
                case (int)paramType.RemoveInputTool:
                    // As with adding, INPUT_CHANGED is raised whatever RemoveInput returns.
                    RemoveInput(Convert.ToString(pe.value));
                    tEvent = new ToolEventArgs((int)toolEvent.INPUT_CHANGED, null);
                    ActivateToolEvent(tEvent);
                    break;
            }

            return;
	    }

        public override string ToString()
        {
            // Returns an empty string instead of a description of the tool.
            return "";
        }
    }
}
