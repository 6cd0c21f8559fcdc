using System;
using System.Text;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using VisionToolLibrary5.Utils;
using System.Drawing;

namespace VisionToolLibrary5
{
	/// <summary>
	/// This abstract class extends the logical tool
	/// </summary>
	public abstract class Tool : LogicalTool, IRoiEventHandler
	{
        #region attributes
		
        /// <summary>
		/// This is a pointer to the window in which the ROI is displayed
		/// </summary>
		protected ToolFrame _toolFrame;
        protected ROI _toolRoi;
        /// <summary>
        /// The shape of the roi: could be circular or rectangular
        /// </summary>
        protected int roiShape, xRoi, yRoi, wRoi, hRoi;
        /// <summary>
        /// This is to save any particular ROI type that may be generated
        /// </summary>
        protected ROI _externalROI;
        /// <summary>
        /// This is for the external roi parameters defining
        /// the size, shape, and coordinates of the ROI
        /// </summary>
        protected int _extRoiShape = 0, _extXRoi = 0, _extYRoi = 0;
        
		/// <summary>
		/// External ROI extents start at 640 by 480 from the origin, so they hold a full-frame box
		/// until an external ROI is assigned.
		/// </summary>
		protected int _extWRoi = 640, _extHRoi = 480;
        /// <summary>
        /// This flag is set to tell wehether we should use the ROI dome direction or not.
        /// </summary>
        protected bool UseDirection = false, Roi_Adjustable;
        protected bool External_Roi_Adjustable, NotGate, NotGate_Adjustable;
		protected double originalROIAlpha;
		/// <summary>
		/// (-1,-1) marks "no saved pose yet"; PreRunMode only restores the saved angle and location
		/// once both coordinates differ from -1.
		/// </summary>
		protected System.Drawing.Point originalLocation = new System.Drawing.Point(-1,-1);

         
        /// <summary>
        /// This flag becamnes true if one of the settings values changes
        /// </summary>
        protected bool _roiChanged = false, _externalROIChanged = false;
        protected bool _hasFocus = false;
        private bool _roiVisibleEnabled = true;
        private bool _debugView = true;
        protected bool enableROIAlerts = true;
        protected bool enableExtROIAlerts = true;
        protected string roiString = "ROI";
        protected string internalRoiString = "INTERNAL ROI";
        protected string externalRoiString = "EXTERNAL ROI";

        /// <summary>
        /// Parameter codes of the brightness and contour match views. ROI is the ROI refresh code
        /// (copy the tool's pose); BRIGHTNESS and CMATCH double as the view refresh code PARAMS and
        /// INFO as RESULTS (UpdateValues).
        /// </summary>
        public enum ParamViewType
        {
            ROI = 1, INFO = 2, BRIGHTNESS = 3, CMATCH = 3, TOOL_NAME = 4,
            XROI = 10, YROI, WROI, HROI, BRIGHTNESS_MIN, BRIGHTNESS_MAX, BRIGHTNESS_MAX_THRESHOLD, ROI_TYPE,
            NOTGATE, NOTGATEVIEW, TOOL_INPUT, TOOL_INPUT_REMOVE, THRESHOLD, TIPO_OGGETTO, MIN_QUALITY, MAX_QUALITY
        }

        /// <summary>
        /// Tool event codes, as in eventType.
        /// </summary>
        public enum ToolEventEnum { ROI_CHANGED = 0, TOOL_PARAM_CHANGED = 2, TOOL_NAME_CHANGED = 3, ROI_TYPE_CHANGED = 5, NOTGATE_CHANGED = 20, NOTGATE_VIEW_CHANGED = 21, TOOL_INPUT_CHANGED = 50 }
        

        #endregion

        #region constructor
        /// <summary>
        /// This is the tool class constructor.
        /// Sets the connectivity and input ports flags.
        /// </summary>
        public Tool()
        {
            // Every tool is created connected, with at most one input and no required input.
            connected = true;
            maxNumberOfInputs = 1;
            minNumberOfInputs = 0;
        }

		/// <summary>
		/// this constructor is here for test purposes
		/// </summary>
		/// <param name="roi"></param>
		public Tool(ROI roi, ParamView[] toolParams): this()
		{
            // The ROI is assigned before the views are installed, so the UpdateValue(1) loop in
            // the ToolRoi setter runs over views that are not yet set.
            ToolRoi = roi;

            //add the tool params components to the _toolFrame;
            for (int n = 0; n < numberOfViews; n++)
			{
                // Exactly three views are installed, so toolParams must hold at least three
                // entries or this throws IndexOutOfRangeException.
                SetView(toolParams[n], n);
			}
		}



        #endregion

        public abstract override string ToString();

        #region getters and setters
        /// <summary>
        /// Accessor for USE_DIRECTION
        /// </summary>
        public virtual bool USE_DIRECTION
        {
            get
            {
                return UseDirection;
            }
            set
            {
                UseDirection = value;
                // Every non-null parameter view is told to refresh with code 2 after the direction
                // flag changes.
                foreach (ParamView pw in _toolParams)
                {
                    if (pw != null)
                    {
                        pw.UpdateValue((int)UpdateValues.RESULTS);
                    }
                }
            }
        }

        /// <summary>
        /// Accessor for the frame
        /// </summary>
        public virtual ToolFrame Frame
        {
            get
            {
                return _toolFrame;
            }
            set
            {
                _toolFrame = value;
            }
        }
        /// <summary>
		/// Acessor for ROIVisibleEnabled
		/// </summary>
		public override bool ROIVisibleEnabled
		{
			get
            {
                return _roiVisibleEnabled;
            }
			set
			{
				// The ROIs are touched only when the flag really changes, so setting the same
				// value again does not redraw anything.
				if (_roiVisibleEnabled != value)
				{
					_roiVisibleEnabled = value;
					// ToolRoi must already be set, otherwise this throws NullReferenceException.
					ToolRoi.Visible = value;
					if (ExternalToolRoi!=null)
						ExternalToolRoi.Visible = value;
					_toolRoi.UpdateValue((int)UpdateValues.RESULTS);
					if (_externalROI != null)
						_externalROI.UpdateValue((int)UpdateValues.RESULTS);
				}
			}
		}
        /// <summary>
        /// Accessor for ANGLE property
        /// </summary>
        public double Angle
        {
            get
            {
                // With no ROI assigned the angle reads as 0.0 instead of throwing.
                return (_toolRoi != null) ? _toolRoi.Alpha : 0.0;
            }
        }
        /// <summary>
        /// PreRunMode accessor
        /// </summary>
        public override int PreRunMode
        {
            set
            {
                FlagPreRunMode = value;
                // Entering pre-run mode 1 puts the ROI back at the pose saved earlier. The
                // external ROI gets the pose when it exists, because the saved pose then belongs
                // to it.
                if(FlagPreRunMode == (int)ToolRunMode.PreRun && originalLocation.X != -1 && originalLocation.Y != -1)
                {
                    if (_externalROI != null)
                    {
                        _externalROI.Alpha = originalROIAlpha;
                        _externalROI.RifLocation = originalLocation;
                    }
                    else
                    {
                        _toolRoi.Alpha = originalROIAlpha;
                        _toolRoi.RifLocation = originalLocation;
                    }
                }
                // Views are refreshed with code 6 on every assignment, even when the mode value
                // did not change.
                foreach (ParamView pw in _toolParams)
                {
                    if (pw != null)
                    {
                        pw.UpdateValue((int)UpdateValues.PRE_RUN_MODE_FLAG);
                    }
                }
            }
            get
            {
                return FlagPreRunMode;
            }
        }
        #endregion
        /// <summary>
		/// the setter for the roi
		/// </summary>
		public virtual ROI ToolRoi
		{
			set
			{
				// The change handler is attached only when a different ROI is assigned, so
				// assigning the same ROI again does not subscribe twice. The previous ROI stays
				// subscribed.
				if (_toolRoi != value)
				{
					//If a new ROI is added
					_toolRoi = value;
					//Add eventhandlers for notification of changes:
					_toolRoi.ROIEvent +=new ROI.ROIEventHandler(this.RoiChanged);
				}
				// The cached shape, position and size are copied from the ROI on every assignment,
				// including a repeat of the same one.
				roiShape = _toolRoi.Type;
				xRoi = _toolRoi.RifLocation.X;
				yRoi = _toolRoi.RifLocation.Y;
				wRoi = _toolRoi.RifSize.Width;
				hRoi = _toolRoi.RifSize.Height;
				// The ROI keeps a back reference to this tool through Model.
				_toolRoi.Model = this;
                // The inner ROI's pose is saved for restoring only while no external ROI exists.
                // Once one exists, the saved pose belongs to the external ROI.
                if(_externalROI == null)
                {
                    originalROIAlpha = _toolRoi.Alpha;
                    originalLocation = _toolRoi.RifLocation;
                }


				foreach (ParamView pw in _toolParams)
				{
					if(pw!=null)
					{
						pw.UpdateValue((int)UpdateValues.ROI);
					}
				}

			}
			get
			{
				return _toolRoi;
			}
		}
        #region ROI params methods
        /// <summary>
		/// getter for the XCoord
		/// </summary>
		/// <returns>the xcoord</returns>
		public int XRoi
        {
            // Setting the cached X only raises _roiChanged; the ROI itself is pushed with
            // UpdateValue(1) the next time Result is set.
            set
            {
                xRoi = value;
                _roiChanged = true;
            }
            get
            {
                return xRoi;
            }
        }


        /// <summary>
        /// getter for the YCoord
        /// </summary>
        /// <returns>the xcoord</returns>
        public int YRoi
        {
            // Setting Y only raises _roiChanged; the ROI is updated the next time Result is set.
            set
            {
                yRoi = value;
                _roiChanged = true;
            }
            get
            {
                return yRoi;
            }
        }
        /// <summary>
        /// getter for the Width
        /// </summary>
        public int WRoi
        {
            // Read-only here; ParamChanged type 2 and RoiChanged write the underlying field.
            get
            {
                return wRoi;
            }
        }

        /// <summary>
        /// getter for height
        /// </summary>
        public int HRoi
        {
            get
            {
                return hRoi;
            }
        }
        #endregion
        /// <summary>
        /// This attribute holds the value of the external Roi.
        /// The external roi is used to clip input images to reduce the number of pixels
        /// that are processed when we're using complex objects like ellipses, or delimited
        /// ROIs like (half a plane for example).
        /// Please note that this attrtibute must be set AFTER the ROI is set.
        /// </summary>
        public ROI ExternalToolRoi
        {
            // The setter dereferences value straight away, so a null assignment throws
            // NullReferenceException. Each assignment adds another ExternalRoiChanged
            // subscription, even for the same ROI.
            set
            {
                _externalROI = value;
                _extRoiShape = _externalROI.Type;
                _externalROI.ROIEvent += new ROI.ROIEventHandler(this.ExternalRoiChanged);
                _extXRoi = _externalROI.RifLocation.X;
                _extYRoi = _externalROI.RifLocation.Y;
                _extWRoi = _externalROI.RifSize.Width;
                _extHRoi = _externalROI.RifSize.Height;
                _externalROI.Model = this;
                // The tool's ROI keeps to the clipping ROI, and the host removes it through there.
                if (_toolRoi != null)
                    _toolRoi.ExternalROI = value;
                // From now on the saved restore pose is the external ROI's, replacing any pose
                // saved from the inner ROI.
                originalLocation =_externalROI.RifLocation;
                originalROIAlpha=_externalROI.Alpha;

                foreach (ParamView pw in _toolParams)
				{
					if(pw!=null)
					{
						pw.UpdateValue((int)UpdateValues.ROI);
					}
				}
            }
            get
            {
                return _externalROI;
            }
        }
        /// <summary>
		/// getter for the XCoord
		/// </summary>
		/// <returns>the xcoord</returns>
		public int EXRoi
        {
            // Setting the cached external X only raises _externalROIChanged; the external ROI is
            // updated with UpdateValue(3) the next time Result is set.
            set
            {
                _extXRoi = value;
                _externalROIChanged = true;
            }
            get
            {
                return _extXRoi;
            }
        }


        /// <summary>
        /// getter for the YCoord
        /// </summary>
        /// <returns>the xcoord</returns>
        public int EYRoi
        {
            set
            {
                _extYRoi = value;
                _externalROIChanged = true;
            }
            get
            {
                return _extYRoi;
            }
        }
        /// <summary>
        /// getter for the Width
        /// </summary>
         public int EWRoi
        {
            // Unlike EXRoi and EYRoi, the width and height setters raise no change flag, so they
            // are not pushed to the ROI when Result is set.
            set
            {
                _extWRoi = value;
            }
            get
            {
                return _extWRoi;
            }
        }

        /// <summary>
        /// getter for height
        /// </summary>
        public int EHRoi
        {
            set
            {
                _extHRoi = value;
            }
            get
            {
                return _extHRoi;
            }
        }
        public bool Reversed
        {
            set
            {
                NotGate = value;
            }
            get
            {
                return NotGate;
            }
        }

        /// <summary>
        /// This returns the binary mask corresponding to the shape and size of the tool.
        /// For the moment we have only two types: RECT and CIRCL
        /// </summary>
        public virtual byte[,] ToolMask
        {
            get
            {
                // The mask is indexed [x, y], so it has width rows and height columns.
                int width,height;

                width = _toolRoi.RifSize.Width;
                height = _toolRoi.RifSize.Height;
                // Shape 0 gives a filled rectangle and shape 1 gives a circle. Any other shape
                // gives an all-zero mask of the same size.
                switch(roiShape)
                {
                    case (0):
                        return this.GetRectangleMask(width,height);
                    case(1):
                        return this.GetCircleMask(width,height);
                    default:
                        return new byte[width,height];

                }

            }
        }
        /// <summary>
        /// Accessor for debug view
        /// </summary>
        public bool DebugView 
        { 
            get
            {
                return _debugView;
            }
            set
            {
                _debugView = value;
                _toolRoi.UpdateValue((int)UpdateValues.RESULTS);
                if(_externalROI != null)
                    _externalROI.UpdateValue((int)UpdateValues.RESULTS);
            }
        }

        /// <summary>
        /// This returns the array of flags modifiable both by user and produc
        /// </summary>
        public override string[] AdjustableFlags
		{
			get
			{
				return new string[] {"Input_Adjustable","GetResult_Adjustable","Name_Adjustable","IncludedParams_Adjustable",
                                "Roi_Adjustable","External_Roi_Adjustable","NotGate_Adjustable"};
			}
		}
        /// <summary>
        /// This method returns an aray of booleans representing the filter mask
        /// to apply; basically this mask will turn to zero any element not belonging to
        /// the Ellipse-shaped ROI we want to process.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private byte[,] GetCircleMask(int width, int height)
        {
            byte[,] mask = new byte[width, height];
            // The circle is centred in the box and fits its shorter side: width 10 and height 6
            // give centre (5,3) and radius 3.
            System.Drawing.Point center = new System.Drawing.Point(width / 2, height / 2);
            int r = Math.Min(width, height) / 2;
            //for each element in the 2-dimensional array...
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    //the distance between the center of the circle and the current pixel
                    float dist = (float)Math.Sqrt(Math.Pow(i - center.X, 2) + Math.Pow(j - center.Y, 2));
                    //if the distance is lower than the generic radius
                    if (dist <= r)
                    {
                        //set the corresponding value in the aray to true
                        mask[i, j] = 1;
                    }
                    else
                    {
                        //set it to false otherwise
                        mask[i, j] = 0;
                    }
                }
            }
            return mask;
        }

        /// <summary>
        /// This method painst a square one-value array of boolean values
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private byte[,] GetRectangleMask(int width, int height)
        {
            byte[,] mask = new byte[width, height];
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    mask[i, j] = 1;
                }
            }
            return mask;
        }

        public virtual int State
        {
            get
            {
                // Maps the logical result to 1 for pass and 0 for fail.
                if (result)
                    return 1;
                return 0;
            }
        }
        /// <summary>
        /// Getter and setter for result
        /// </summary>
        public override bool Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
                //Refresh ROI
                _toolRoi.UpdateValue((int)UpdateValues.RESULTS);
                if (_externalROI != null)
                    _externalROI.UpdateValue((int)UpdateValues.RESULTS);
                if (_roiChanged)
                {
                    // Pending edits made through XRoi or YRoi are pushed here, and the flag is
                    // cleared so they are pushed once.
                    _toolRoi.UpdateValue((int)UpdateValues.ROI);
                    _roiChanged = false;
                }
                if (_externalROIChanged)
                {
                    // This path assumes an external ROI exists whenever _externalROIChanged is
                    // set; with no external ROI it throws NullReferenceException.
                    _externalROI.UpdateValue(3);
                    _externalROIChanged = false;
                }
                base.Result = value;
            }
        }
        /// <summary>
        /// Getter and setter for intResult
        /// </summary>
		public override int IntResult
        {
            get
            {
                return intResult;
            }
            set
            {
                intResult = value;
                // A zero integer result counts as pass and any other value as fail. For example, 0
                // gives true, while 3 or -1 give false.
                if (intResult == 0)
                    Result = true;
                else
                    Result = false;
                
            }
        }
        /// <summary>
		/// This method is a getter for usual tool informations needed during a running test
		/// </summary>
		/// <returns>an array of strings containing said informations</returns>
		public string[] ToFastStringArray()
        {
            string[] ret = new string[3];
            ret[0] = ToolName;
            if (Result)
                ret[1] = "Pass"; 
            else
                ret[1] = "Fail";
            // Execution time is written with two decimals in the current culture, for example
            // 12.345 becomes "12.35" (or "12,35" where a comma is the decimal separator).
            ret[2] = String.Format("{0:0.00}",ExecutionTime);
            
            return ret;
        }

		/// <summary>
		/// This is the event handler for the roi changed event.
		/// When we receive this event we need to set
		/// The changes get applicable to the tool when we DO_SEQUENCE
		/// </summary>
		public virtual void RoiChanged(object sender,ROIEventArgs re)
		{
            System.Console.WriteLine("roi changed");
			switch(re._eventType)
			{
				// Event 0 reports a geometry change. The cached values and views are synced, and
				// the tool event is raised only in pre-run mode 1, when the new pose is also saved
				// if there is no external ROI.
				case (int)ROI.EventEnum.GEOMETRY:
				{
					xRoi = _toolRoi.RifLocation.X;
					yRoi = _toolRoi.RifLocation.Y;
					wRoi = _toolRoi.RifSize.Width;
					hRoi = _toolRoi.RifSize.Height;

					foreach (ParamView pw in _toolParams)
					{
						if(pw!=null)
						{
							pw.UpdateValue((int)UpdateValues.ROI);
						}
					}

					ToolEventArgs tea = new ToolEventArgs((int)ToolEventEnum.ROI_CHANGED,0);
                    if (_externalROI == null && FlagPreRunMode == (int)ToolRunMode.PreRun)
					{
						originalLocation = _toolRoi.RifLocation;
						originalROIAlpha = _toolRoi.Alpha;

					}
					enableROIAlerts = true;
					if (FlagPreRunMode == (int)ToolRunMode.PreRun)
						ActivateToolEvent(tea);
					break;
                }
				case (int)ROI.EventEnum.FOCUS:
				{
					ToolEventArgs tea = new ToolEventArgs((int)ToolEventEnum.ROI_CHANGED,1);
					// The focus event is raised only on the first focus gain. Event 3 clears
					// _hasFocus so the next gain is reported again.
					if (!_hasFocus)
					{
						_hasFocus = true;
						ActivateToolEvent(tea);
				
						System.Console.WriteLine("Intercettato Focus Event: " + _toolRoi.IsFocused);
					}
					break;
				}
				case (int)ROI.EventEnum.DELETE:
				{
					ActivateToolEvent(new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED,null));
					System.Console.WriteLine("Intercettato Focus Event: " + _toolRoi.IsFocused);
					break;
				}
				case (int)ROI.EventEnum.FOCUS_LOST:
				{
					// This ToolEventArgs is never raised; event 3 only resets the focus flag.
					ToolEventArgs tea = new ToolEventArgs((int)ToolEventEnum.ROI_CHANGED,1);
					_hasFocus = false;
					break;
				}
			}
		}

		/// <summary>
		/// This is the event handler for the roi changed event.
		/// When we receive this event we need to set
		/// The changes get applicable to the tool when we DO_SEQUENCE
		/// </summary>
		public virtual void ExternalRoiChanged(object sender,ROIEventArgs re)
		{
			switch(re._eventType)
			{
				case (int)ROI.EventEnum.GEOMETRY:
				{
					_extXRoi = _externalROI.RifLocation.X;
					_extYRoi = _externalROI.RifLocation.Y;
					_extWRoi = _externalROI.RifSize.Width;
					_extHRoi = _externalROI.RifSize.Height;

					foreach (ParamView pw in _toolParams)
					{
						if(pw!=null)
						{
							pw.UpdateValue((int)UpdateValues.ROI);
						}
					}

					ToolEventArgs tea = new ToolEventArgs((int)ToolEventEnum.ROI_CHANGED,2);
					// The external pose is saved here without the check for an existing external
					// ROI that the inner handler uses, since this handler only runs for the
					// external ROI.
					if(FlagPreRunMode == (int)ToolRunMode.PreRun)
					{
						originalLocation = _externalROI.RifLocation;
						originalROIAlpha = _externalROI.Alpha;
					}
					enableExtROIAlerts= true;
					// This reads the PreRunMode property rather than the field, but the getter
					// returns FlagPreRunMode, so the check is the same.
					if (PreRunMode == (int)ToolRunMode.PreRun)
						ActivateToolEvent(tea);
					break;
                }
				case (int)ROI.EventEnum.FOCUS:
				{
					ToolEventArgs tea = new ToolEventArgs((int)ToolEventEnum.ROI_CHANGED,3);
					ActivateToolEvent(tea);
					break;
				}
			}
		}
        /// <summary>
        /// This method returns an info message to inform the user about the roi position
        /// </summary>
        /// <returns></returns>
        public string GetInfo()
		{
	        System.Globalization.CultureInfo currentCulture = VisionToolLibrary5.Utils.Culture.GetCulture();
			// Labels are loaded in the culture from Utils.Culture, and the loaded text replaces
			// the default ROI strings.
			System.Resources.ResourceManager labelResource = new System.Resources.ResourceManager("VisionToolLibrary5.Labels.OBRAVIK.ROI.culture",typeof(Tool).Assembly);
            roiString = labelResource.GetString("roiString", currentCulture);
            externalRoiString = labelResource.GetString("externalRoiString", currentCulture);
            internalRoiString = labelResource.GetString("internalRoiString", currentCulture);
            string roiInfo = ToolName;
            // With an external ROI the text lists both the inner and the outer ROI. Otherwise it
            // lists just the one ROI.
            if (ExternalToolRoi != null)
                roiInfo = roiInfo + "\n" + internalRoiString + ": \n" + ToolRoi.GetROIInfo() + "\n" + externalRoiString + ": \n" +
                    ExternalToolRoi.GetROIInfo();
            else
                roiInfo = roiInfo + "\n" + roiString + ": \n" + ToolRoi.GetROIInfo();
            return roiInfo;
        }


        /// <summary>
		/// This is  anaccessor for HasFocus.It sets this Tool1's focus
		/// </summary>
		public bool HasFocus
		{
            get
            {
                return _hasFocus;
            }
			set
			{
				//if the focus has changed
				if(_hasFocus != value)
				{
					_hasFocus = value;
					//If we gained focus: set the focus on the internal ROI and set maximized style
					if(_hasFocus == true)
						ToolRoi.Focus();
					//if we're in normal mode or we lost focus: set the minimized style
					if(_hasFocus == false || PreRunMode == (int)ToolRunMode.Reset)
						ToolRoi.HideAdorners();
				}
				//notify the roi of the changes
				_toolRoi.UpdateValue((int)UpdateValues.RESULTS);
				// Both ROIs are redrawn even when the focus value did not change.
				if (_externalROI != null)
					_externalROI.UpdateValue((int)UpdateValues.RESULTS);
			}
		}
		public virtual void resetRoi()
		{}
    }
}
