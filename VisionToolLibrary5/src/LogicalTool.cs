using System;
using System.Collections;

using WPFResourceLibrary;
using VisionToolLibrary5.LogicalTools;
using System.Collections.Generic;

namespace VisionToolLibrary5
{
/// <summary>
/// Abstract class for the Logical Tool (and also logical primitives tools)
/// 
/// LogicalTool objects are the basis of the vision tools.
/// </summary>
    public abstract class LogicalTool : IParamEventHadler
    {
        #region Attributes
        protected const int numberOfViews = 3;
        protected ParamView[] _toolParams;
        /// <summary>
        /// LogicalTool Name (also is the unique identifier)
        /// </summary>
        protected string _toolName;
        /// <summary>
        /// UID used to identify the tool's graphics in a unique way
        /// </summary>
        protected string _logicalToolGraphicID;
        /// <summary>
        /// This variable records the layout that each View will have assigned to itself
        /// </summary>
        protected int _toolViewLayout;

        /// <summary>
        /// The result of the tool
        /// </summary>
        protected bool result;

        /// <summary>
        /// To prevent checking of parameters etc while we update a resut from the xml.
        /// </summary>
        public bool _updatingResult = false;

        /// <summary>
        /// The tool type (logical primitive, MyTool..)
        /// </summary>
        protected WPFResourceLibrary.Shared.ToolType toolType;
        
        /// <summary>
        /// Execution time of the tool
        /// </summary>
        private double _executionTime = 0;

        /// <summary>
        /// tool parts counter
        /// </summary>
        protected int PartCounter;
        /// <summary>
        /// tool parts pass counter
        /// </summary>
        protected int PartPassCounter;
        /// <summary>
        /// tool parts fail counter
        /// </summary>
        protected int PartFailCounter;

        /// <summary>
        /// flag to check whether the user can select inputs for the current tool
        /// </summary>
        protected bool Input_Adjustable;

        protected bool GetResult_Adjustable;

        /// <summary>
        /// flag to check whether the user can modify the tool name
        /// </summary>
        protected bool Name_Adjustable;

        /// <summary>
        /// flag to check whether the user can select the included parameters of the tool
        /// </summary>
        protected bool IncludedParams_Adjustable;
        
        /// <summary>
        /// max and min number of inputs of the tool
        /// </summary>
        protected int minNumberOfInputs;
        protected int maxNumberOfInputs;     
       
        /// <summary>
        /// variable that holds the "depth" of the tool 
        /// ( longest path from a 
        /// a primitive to this). Primitives have level=0 and every tool level is equal 
        /// to 1+max(inputs.level) 
        /// </summary>
        protected int level;

        /// <summary>
        /// true if the number of connected inputs reaches the minimum
        /// </summary>
        protected bool connected;
        
        protected bool asciiOnly;

        private double topLeftX = -1;
        private double topLeftY = -1;

        protected Dictionary<string, bool> resultStringParameterList;
        protected bool multipleViewFlag = true;
        protected int intResult = -1;

        protected int FlagPreRunMode = (int)ToolRunMode.Reset;

        /// <summary>
        /// Creates the default culture for every tool with CreateSpecificCulture, which resolves a
        /// neutral name to a specific culture.
        /// </summary>
        protected System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("ES");

        protected bool getResults = true;

        #endregion
        #region Events

        public delegate void InputChangeHandler(LogicalTool tool, LogicalTool changedInputTool, LogicalToolAction action);

        public event InputChangeHandler InputChanged;

        public delegate void ResultChangeHandler();

        public event ResultChangeHandler ResultChanged;

        public abstract void ParamChanged(object sebder, ParamEventArgs pe);

        public delegate void ToolEventHandler(object sender, ToolEventArgs re);
        #endregion

        #region Constructor
        /// <summary>
        /// Starts as a level 0 tool with no inputs. It counts as not connected until
        /// UpdateLevelAndConnected runs.
        /// </summary>
        public LogicalTool()
        {
            _toolParams = new ParamView[numberOfViews];
            level = 0;
            minNumberOfInputs = maxNumberOfInputs = 0;
            inputs = new ArrayList();
            inputsPositions = new ArrayList();
            connected = false;
            asciiOnly = true;
            // The "N" format gives 32 hex digits with no dashes. The leading underscore keeps the
            // ID from starting with a digit.
            _logicalToolGraphicID = "_" + Guid.NewGuid().ToString("N");
            topLeftX = -1;
            topLeftY = -1;
            resultStringParameterList = new Dictionary<string, bool>();

        }
        #endregion

        #region Properties

   
        //Parameters that indicate the LogicalTool name and it's parameters modification features.
        public bool ASCIIOnly
        {
            get { return this.asciiOnly; }
            set { this.asciiOnly = value; }
        }

        public double TopLeftX
        {
            get { return topLeftX; }
            set { topLeftX = value; }
        }

        public double TopLeftY
        {
            get { return topLeftY; }
            set { topLeftY = value; }
        }

        public virtual int PreRunMode
        {
            get
            {
                return FlagPreRunMode;
            }
            set
            {
                FlagPreRunMode = value;
                // Reset clears the timing and all part counters before the views are told about
                // the new mode.
                if (FlagPreRunMode == (int)ToolRunMode.Reset)
                {
                    this.ExecutionTime = 0;
                    this.PartCounter = 0;
                    this.PartFailCounter = 0;
                    this.PartPassCounter = 0;
                }

                foreach (ParamView tmpView in _toolParams)
                {
                    if (tmpView != null)
                        tmpView.UpdateValue((int)ParamEventType.FlagPreRunMode);
                }
            }
        }
        public virtual string ToolName
        {
            get
            {
                return _toolName;
            }
            set
            {

                _toolName = value;
                foreach (ParamView tmpView in _toolParams)
                {

                    if (tmpView != null)
                        tmpView.UpdateValue((int)ParamEventType.Label);
                }
                if (ResultChanged != null)
                    ResultChanged();
            }

        }

        public string LogicalToolGraphicID
        {
            get { return _logicalToolGraphicID; }
        }

        /// <summary>
        /// Next 3 properties implementation:  IParamEvenHandler implementation, This is  used to fill the 
        /// Control Params from the VisionTool
        /// </summary>
        public virtual int ViewLayout
        {
            get { return _toolViewLayout; }
            set
            {
                _toolViewLayout = value;
                foreach (ParamView tmpView in _toolParams)
                {
                    if (tmpView != null)
                        tmpView.UpdateValue((int)ParamEventType.Layout);
                }
            }
        }

        public virtual System.Globalization.CultureInfo Culture
        {
            get { return culture; }
            set
            {
                culture = value;
                if (culture != null)
                {
                    foreach (ParamView tmpView in _toolParams)
                    {
                        if (tmpView != null)
                            tmpView.UpdateValue((int)ParamEventType.Culture);
                    }
                }
            }
        }

        /// <summary>
        /// A tool without a ROI has nothing to show; Tool shows or hides its ROIs.
        /// </summary>
        public virtual bool ROIVisibleEnabled
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// gets the type of the tool, i.e LogicalInputMode, MyTool etc
        /// </summary>
        public virtual WPFResourceLibrary.Shared.ToolType ToolType
        {
            get { return toolType; }
        }

        /// <summary>
        /// The result from the MyTool. 
        /// </summary>
        public virtual bool Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;

                foreach (ParamView ctView in _toolParams)
                {
                    if (ctView != null)
                        ctView.UpdateValue((int)ParamEventType.Results);
                }

                if (ResultChanged != null)
                    ResultChanged();
            }
        }

        public virtual int IntResult
        {
            get
            {
                return intResult;
            }
            set
            {
                intResult = value;
                // Zero means pass. Any other value, including the initial -1, sets Result to
                // false, which also notifies the views.
                if (intResult == 0)
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
            }
        }

  
        /// <summary>
        /// flag for the tool condition- has multiple viewes or not
        /// </summary>
        public bool HasMultipleViewes
        {
            get { return multipleViewFlag; }
        }

        /// <summary>
        /// gets/sets the execution time of the tool
        /// </summary>
        public double ExecutionTime
        {
            get { return this._executionTime; }
            set { this._executionTime = value; }
        }

        /// <summary>
        /// tool part counter
        /// </summary>
        public int CurPartCounter
        {
            get { return PartCounter; }
            set { PartCounter = value; }
        }
        /// <summary>
        /// tool part pass counter
        /// </summary>
        public int CurPartPassCounter
        {
            get { return PartPassCounter; }
            set { PartPassCounter = value; }
        }
        /// <summary>
        /// tool part fail counter
        /// </summary>
        public int CurPartFailCounter
        {
            get { return PartFailCounter; }
            set { PartFailCounter = value; }
        }
        /// <summary>
        /// get results flag
        /// </summary>
        public bool GetResults
        {
            get { return getResults; }
            set { getResults = value; }
        }


        #region Set Input Array
        protected ArrayList inputs;

        /// <summary>
        /// array that stores the inputs of the tool
        /// </summary>
        public ArrayList Inputs
        {
            get { return inputs; }
        }

        /// <summary>
        /// allowed inputs 
        /// </summary>
        protected ArrayList allowedInputs = new ArrayList();

        //input positions
        protected ArrayList inputsPositions;

        /// <summary>
        /// gets/sets the array of tools allowed to be inputs of this tool
        /// </summary>
        public virtual ArrayList AllowedInputs
        {
            get { return allowedInputs; }
            // Inputs whose index was stored in inputsPositions are re-added first. Inputs no
            // longer allowed are then dropped, except LogicalOutputMode inputs, which are always
            // kept.
            set
            {
                allowedInputs = value;

                
                //add inputs on the last used positions., again. 
                foreach (LogicalTool tool in allowedInputs)
                {
                    int index = allowedInputs.IndexOf(tool);
                    if (inputsPositions.Contains(index))
                    {
                        AddInput(tool);
                        inputsPositions.Remove(index);
                    }
                }

                //remove inputs that have been removed from allow inputs
                foreach (LogicalTool iNow in new ArrayList(inputs))
                {
                    if (!(iNow is LogicalOutputMode))
                        if (!allowedInputs.Contains(iNow))
                            inputs.Remove(iNow);
                    if (inputs.Count == 0)
                        break;
                }

                foreach (ParamView tmpView in _toolParams)
                {
                    if (tmpView != null)
                        tmpView.UpdateValue((int)ParamEventType.ReloadInputs);
                }
            }
        }
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// get flag- is it connected ?
        /// </summary>
        public bool Connected
        {
            get { return connected; }
        }


        #endregion
       
        
        public Dictionary<string, bool> ParamsList
        {
            get
            { return resultStringParameterList; }
           
        }
        /// <summary>
        /// flags for modification of parameters as of the tool
        /// </summary>
        public virtual string[] AdjustableFlags
        {
            get
            {
                return new string[4] { "Input_Adjustable", "GetResult_Adjustable", "Name_Adjustable", "IncludedParams_Adjustable" };
            }
           
        }
         

         
        #endregion


        #region Methods
        /// <summary>
        /// sets the value of an adjustable flag
        /// </summary>
        /// <param name="flagName">the flagname</param>
        /// <param name="value">the value to set</param>
        public void SetAdjustableFlag(string flagName, bool value)
        {
            // The flag name must match a field name exactly. An unknown name makes GetField return
            // null and throws NullReferenceException.
            GetType().GetField(flagName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).SetValue(this, value);
        }

        /// <summary>
        /// reads the value of an adjustable flag
        /// </summary>
        /// <param name="flagName">the flag name</param>
        /// <returns></returns>
        public bool GetAdjustableFlag(string flagName)
        {
           // Throws InvalidCastException if the named field is not a bool.
           return (bool)GetType().GetField(flagName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(this);
        }
 

        #region Get or Set Tool UI view
        /// <summary>
        /// gets the control that represents the tool's UI.The control is one
        /// in the array _toolParams. The control's index is viewType= {0,1,2}
        /// </summary>
        /// <param name="viewType">view index</param>
        /// <returns>specified ParamView</returns>
        public ParamView GetView(int viewType)
        {
            return _toolParams[viewType];
        }
        /// <summary>
        /// set the control that represents the tool's UI.
        /// The control is assigned to leave inside the array _toolParams[viewType]
        /// </summary>
        /// <param name="view">ParamView to add</param>
        /// <param name="viewType">params view index={0,1,2}</param>
        public void SetView(ParamView view, int viewType)
        {
           
            // Events are attached each time, so setting the same view twice subscribes
            // ParamChanged twice.
            _toolParams[viewType] = view;
            _toolParams[viewType].ParamEvent += new ParamView.ParamEventHandler(ParamChanged);
            _toolParams[viewType].Model = this;
            this._toolParams[viewType].UpdateValue((int)ParamEventType.Layout);
            _toolParams[viewType].UpdateValue((int)ParamEventType.AdjustableFlags);
            _toolParams[viewType].UpdateValue((int)ParamEventType.Label);
            _toolParams[viewType].UpdateValue((int)ParamEventType.Culture);
            _toolParams[viewType].UpdateValue((int)ParamEventType.Inputs);
            _toolParams[viewType].UpdateValue((int)ParamEventType.Results);
        }

        public void SetView(ParamView[] viewArray)
        { 
            _toolParams = viewArray;
            foreach(ParamView tmpView in _toolParams)
            {
                // Every entry must be non-null, unlike the other loops over _toolParams.
                tmpView.ParamEvent += new ParamView.ParamEventHandler(ParamChanged);
                tmpView.Model = this;
                tmpView.UpdateValue((int)ParamEventType.Layout);
                tmpView.UpdateValue((int)ParamEventType.AdjustableFlags);
                tmpView.UpdateValue((int)ParamEventType.Label);
                tmpView.UpdateValue((int)ParamEventType.Culture);
                tmpView.UpdateValue((int)ParamEventType.Inputs);
                tmpView.UpdateValue((int)ParamEventType.Results);
            }
            // This can only set the flag, never clear it. A single-view array keeps its previous
            // value.
            if(_toolParams.Length>1)
                multipleViewFlag = true;
        }
        #endregion

        #region Inputs
        /// <summary>
        /// Rejects an input when the maximum is reached or when an input with the same ToolName is
        /// already present. Names are compared with ordinal equality, so a null ToolName throws.
        /// </summary>
        public virtual bool AddInput(LogicalTool input)
        {
            bool ret = false;
            if (inputs.Count < maxNumberOfInputs)
            {
                bool  inputFound=false;
                foreach(LogicalTool t in inputs)
                    if(input.ToolName.Equals(t.ToolName))
                    {
                        inputFound=true;
                        break;
                    }
                if (!inputFound)
                {
                    inputs.Add(input);
                    UpdateLevelAndConnected();
                    if (InputChanged != null)
                    {
                        InputChanged(this, input, LogicalToolAction.InputAdded);
                    }
                    ret = true;
                }
            }

            return ret;
        }
        /// <summary>
        /// Only tools in allowedInputs can be added by name. An unknown name returns false without
        /// raising events.
        /// </summary>
        public virtual bool AddInput(string inputName)
        {
            bool ret = false;
            LogicalTool actualInput = null;
            if (inputs.Count < maxNumberOfInputs)
            {

                bool inputFound = false;
                foreach (LogicalTool t in inputs)
                    if (inputName.Equals(t.ToolName))
                    {
                        inputFound = true;
                        break;
                    }
                if (!inputFound)
                {
                    actualInput = null;
                    foreach(LogicalTool t in this.allowedInputs)
                    {
                        if(inputName.Equals(t.ToolName))
                        {
                            actualInput = t;
                            inputs.Add(actualInput);
                            UpdateLevelAndConnected();
                            ret = true;
                            break;
                        }
                    }
                    if (ret)
                    {
                        UpdateLevelAndConnected();
                        if (InputChanged != null)
                        {
                            InputChanged(this, actualInput, LogicalToolAction.InputAdded);
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// internal method to update the level and connected properties after 
        /// input changes OR results change
        /// </summary>
        protected void UpdateLevelAndConnected()
        {
            int numberOfConnectedInputs=0;
            if (this.inputs.Count == 0)
            {
                this.level = 0;
            }
            else
            {
                int maxLevel = 0;
                foreach (LogicalTool t in this.inputs)
                {
                    if (t.Level > maxLevel)
                        maxLevel = t.Level;
                    if (t.Connected)
                        numberOfConnectedInputs++;
                    
                }
                // Example: inputs at levels 0 and 2 give level 3.
                this.level = maxLevel = maxLevel+1;
            }

            // With a minimum of 0, a tool with no inputs is connected.
            if (numberOfConnectedInputs >= minNumberOfInputs)
            {
                connected = true;
            }
            else
            {
                connected = false;
            }


            //update level and connected property for the tools
            // of this.inputs
            //this also updates this.level and this.connected fields;
            foreach (LogicalTool tmpTool in allowedInputs)
            {
                 // A cycle where two tools are each other's allowed input and input would recurse
                 // without end.
                 if(tmpTool.Inputs.Contains(this))
                 {
                    tmpTool.UpdateLevelAndConnected();
                 }
            }
            // Always sets Result to true, which raises ResultChanged on every recalculation.
            this.Result = true;
        }

        public virtual bool RemoveInput(LogicalTool input)
        {
            bool ret = false;
            // The method returns right after removing, so changing the list during foreach does
            // not throw.
            foreach (LogicalTool t in this.inputs)
            {
                // Matches by name, so an input equal in name to the one passed is the one removed.
                if (t.ToolName.Equals(input.ToolName))
                {
                    inputs.Remove(t);
                    UpdateLevelAndConnected();
                    if (InputChanged != null)
                    {
                        InputChanged(this, t, LogicalToolAction.InputRemoved);
                    }
                    ret = true;
                    break;

                }
            }
            return ret;
        }

        public virtual bool RemoveInput(string inputName)
        {
            bool ret = false;
             foreach (LogicalTool t in this.inputs)
            {
                if (t.ToolName.Equals(inputName))
                {
                    inputs.Remove(t);
                    UpdateLevelAndConnected();
                    if (InputChanged != null)
                    {
                        InputChanged(this, t, LogicalToolAction.InputRemoved);
                    }
                    ret = true;
                    break;

                }
             }
            return ret;
        }


        /// <summary>
        /// finds out if tool "tool" is in the chain that tool relies on to get a result
        /// i.e. if tool is an input or input of an input and so on..
        /// </summary>
        /// <param name="tool">the tool to test</param>
        /// <returns>true if the condition is satisfied</returns>
        public virtual bool IsMyInput(LogicalTool tool)
        {
            bool ret = false;

            foreach (LogicalTool t in Inputs)
            {
                if (t.Equals(tool))
                { 
                    ret = true;
                    break;
                }
                else
                {
                    if (t.IsMyInput(tool))
                    {
                        ret = true;
                        break;
                    }

                }
            }
            return ret;
        }

        #endregion

        #endregion

        #region ToolEvent
        public event ToolEventHandler ToolEvent;
        public virtual void ActivateToolEvent(ToolEventArgs toolArgs)
        {
            if (ToolEvent != null)
                ToolEvent(this, toolArgs);
        }
        #endregion
    }
}
