/*
 * A Windows Forms base panel that observes a LogicalTool and refreshes itself when notified, and
 * that sends user edits back as ParamEvent. UpdateValue receives notification codes and sends each
 * one to an overridable Update* method, moving the call onto the UI thread when needed. Subclasses
 * override the empty Update* methods to fill their controls. They call ActivateParamEvent to
 * report edits, which the tool handles in its ParamChanged.
 */
using System.Windows.Forms;

namespace VisionToolLibrary5
{
    public class ParamView : ControlPanel, IToolObserver
    {
        #region Subclasses

        /// <summary>
        /// One delegate type per refresh method, used to marshal that method through
        /// Control.Invoke.
        /// </summary>
        public delegate void UpdateCultureCallback();
        public delegate void UpdateInputsViewCallBack();
        public delegate void UpdateNameCallBack();
        public delegate void UpdateParamsCallBack();
        public delegate void UpdatePreRunModeFlagCallBack();
        public delegate void UpdateResultCallBack();
        public delegate void UpdateRoiCallBack();

        // delegato da implementare per la notifica degli eventi sui param view
        public delegate void ParamEventHandler(object sender, ParamEventArgs re);

        /// <summary>
        /// Parameter and event codes of the SVE pattern match view: 4 rename, 6 minimum quality,
        /// 8/9 minimum and maximum count, 50/51 add and remove an input. INT_SCORE is the refresh
        /// code PARAMS and the renamed event 3.
        /// </summary>
        public enum AVAILABLE_PARAM
        {
            /// <summary>
            /// Enum rules number the members after INT_EVENT_SHOW_RESULT in sequence: NCOUNTERMODE
            /// is 12, MIN_COUNT_2 13 and MAX_COUNT_2 14.
            /// </summary>
            INT_SCORE = 3, STRING_TOOL_NAME = 4, QUALMIN = 6, QUALSPEED = 7, MINCOUNT = 8, MAXCOUNT = 9,
            INT_EVENT_SHOW_RESULT = 11, NCOUNTERMODE, MIN_COUNT_2, MAX_COUNT_2, EXTERNAL_ROI_EVENT = 50, EXTERNAL_REMOVE_ROI_EVENT = 51
        }
        #endregion

        #region ParamView Protected Members
        protected int _layoutVersion;
        protected LogicalTool _model;

        #endregion

        private System.ComponentModel.IContainer components;

        #region ParamView Constructor
        public ParamView()
        {
            InitializeComponent();
            // Double buffering with all painting in WM_PAINT reduces flicker when the panel
            // redraws.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,true);
            this.UpdateStyles();
        }

        #endregion

        #region ParamView Properties

        public LogicalTool Model
        {
            get { return _model; }
            set
            {
                // Setting a non-null model refreshes the parameters and the ROI at once. This
                // happens even before the handle exists, and null skips both.
                _model = value;

                if (_model != null)
                {
                    UpdateParams();
                    UpdateRoi();
                }
            }
        }

        public int Layout
        {
            get { return _layoutVersion; }
            set
            {
                _layoutVersion = value;
                // Every set of Layout re-runs UpdateLayout, even when the value is the same.
                UpdateLayout();
            }
        }

        #endregion

        #region ParamView Override Methods

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            
            // UpdateValue ignores notifications until the handle exists, so every view section is
            // refreshed once here to catch up.
            UpdateCulture();
            UpdateResult();
            UpdateParams();
            UpdateName();
            UpdatePreRunModeFlag();
            UpdateInputsView();
        }

        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: designer components are released only on explicit
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        
        #region ParamView ToolObserver Methods

        //questo metodo. viene chiamato quando viene segnalato cambiamento su sottocontrolli tool, cambiamento nel roi
        public void UpdateValue(int valueType)
        {
            // aggiornamento interfaccia non gestito direttamente ma usando delegati
            if (this.IsHandleCreated)
            {
                // The LAYOUT case runs UpdateLayout on the calling thread. The other cases use
                // Invoke when called from another thread, which blocks until the UI thread has run
                // the method.
                switch (valueType)
                {
                    case (int)UpdateValues.LAYOUT:
                        UpdateLayout();
                        break;
                    case (int)UpdateValues.ROI:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new UpdateRoiCallBack(UpdateRoi));
                        }
                        else
                        {
                            UpdateRoi();
                        }
                        break;
                    case (int)UpdateValues.RESULTS:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new UpdateResultCallBack(UpdateResult));
                        }
                        else
                        {
                            UpdateResult();
                        }
                        break;

                    case (int)UpdateValues.PARAMS:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new UpdateParamsCallBack(UpdateParams));
                        }
                        else
                        {
                            UpdateParams();
                        }
                        break;

                    case (int)UpdateValues.NAME:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new UpdateNameCallBack(UpdateName));
                        }
                        else
                        {
                            UpdateName();
                        }
                        break;
                    case (int)UpdateValues.LANGUAGE:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new UpdateCultureCallback(UpdateCulture));
                        }
                        else
                        {
                            UpdateCulture();
                        }
                        break;

                    case (int)UpdateValues.PRE_RUN_MODE_FLAG:
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new UpdatePreRunModeFlagCallBack(UpdatePreRunModeFlag));
                        }
                        else
                        {
                            UpdatePreRunModeFlag();
                        }
                        break;
                    case (int)UpdateValues.INPUTS: // tipo che equivale ad aggiornare un input
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new UpdateInputsViewCallBack(UpdateInputsView));
                        }
                        else
                        {
                            UpdateInputsView();
                        }
                        break;
                }
            }
        }

        public override string GetHelpFile()
        {
            // Model must already be set, since its ToolType picks the help file together with the
            // view type.
            return ToolHelpFiles.GetToolHelpFile(Model.ToolType, this._viewType);
        } 

        #endregion

        #region ParamView Virtual Methods


        /// <summary>
        /// Empty by default; subclasses fill in only the sections they show.
        /// </summary>
        public virtual void UpdateLayout() { }
        public virtual void UpdateRoi() { }

        public virtual void UpdateResult() { }

        public virtual void UpdateParams() { }
        public virtual void UpdateName() { }
        public virtual void UpdateCulture() { }
        public virtual void UpdatePreRunModeFlag() { }
        protected virtual void UpdateInputsView() { }
        #endregion

        #region ParamView Event Methods

        /// <summary>
        /// Subscribers are called in order, on the thread that calls ActivateParamEvent.
        /// </summary>
        public event ParamEventHandler ParamEvent; // evento in uscita dalla paramview

        // metodo per la notifica dell'evento param event
        public virtual void ActivateParamEvent(ParamEventArgs paramArgs)
        {
            // With no subscriber the event is dropped.
            if (ParamEvent != null)
            {
                ParamEvent(this, paramArgs);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the container that Dispose releases, and turns off automatic scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        #endregion
    }
}
