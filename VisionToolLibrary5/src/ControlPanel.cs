using System.Windows.Forms;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Nuovo ControlPanel WindowsForm
    /// </summary>
    public class ControlPanel : UserControl
    {
        //Tipo di pannello
        protected int _viewType;
        /// <summary>
        /// Links to the counterpart panels. A panel of one mode returns itself from the matching
        /// Get*View method.
        /// </summary>
        protected ControlPanel standardView;
        protected ControlPanel expertView;

        private System.ComponentModel.IContainer components;

        /// <summary>Costruttore base</summary>
        public ControlPanel()
        {
            InitializeComponent();
        }

        public int PanelViewType
        {
            get { return this._viewType; }
        }

        /// <summary>
        /// View types of panels that have one view only; they show the standard help page.
        /// </summary>
        public class ViewType
        {
            public const int DEFAULT = ToolControlPanelType.STANDARD_MODE_TYPE;
            public const int model_based = ToolControlPanelType.STANDARD_MODE_TYPE;
            public const int PlainControlView = ToolControlPanelType.STANDARD_MODE_TYPE;
        }

        public ControlPanel StandardView
        {
            get { return standardView; }
            set { standardView = value; }
        }

        public ControlPanel ExpertView
        {
            get { return expertView; }
            set {expertView = value; }
        }

        /// <summary>
        /// Returns this for a standard panel, otherwise StandardView, which is null if it was never
        /// set.
        /// </summary>
        public ControlPanel GetStandardView()
        {
            //Se il mio viewType e' type steso ---> return this;
            if (this._viewType == ToolControlPanelType.STANDARD_MODE_TYPE)
                return this;

            return this.StandardView;
        }

        public ControlPanel GetExpertView()
        {
            //Se il mio viewType e' type steso ---> return this;
            if (this._viewType == ToolControlPanelType.EXPERT_MODE_TYPE)
                return this;

            return this.ExpertView;
        }

        //Il controlpanel non lo possiede singolarmente, va chiesto ai pannelli standard/expert
        public virtual bool HasMultipleView()
        {
            return this.StandardView != null || this.ExpertView != null;
        }

        public virtual string GetHelpFile()
        {
            return "";
        }

        #region Eventi

        public delegate void UserEventHandler(object sender, UserEventArgs se);
        private UserEventHandler userEventHandler;

        /// <summary>Evento utente del pannello</summary>
        public event UserEventHandler UserEvent
        {
            add { this.userEventHandler += value; }
            remove { this.userEventHandler -= value; }
        }

        /// <summary>
        /// Handlers run synchronously on the caller's thread. With no subscribers the event is
        /// dropped.
        /// </summary>
        public virtual void ActivateUserEvent(UserEventArgs eventArgs)
        {
            if (this.userEventHandler != null)
                this.userEventHandler(this, eventArgs);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not on the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
    
    }//fine controlPanel

}
