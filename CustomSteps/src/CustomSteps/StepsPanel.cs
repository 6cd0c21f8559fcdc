/*
 * Hosts a three-step setup strip (connection, configuration, execution) and turns what happens
 * inside each step control into one UserEvent for the host. Every step control reports through
 * StepChanged. A click moves the highlighted step; any other action goes to a per-step handler,
 * which maps the step's event code to a UserStep code and raises it through ActivateUserEvent. The
 * configuration step is two ConfigurationStep2 instances stacked in panel1, and AdvancedMode picks
 * which one is in front. Cached enable flags let SetEnabled(false) grey everything out and
 * SetEnabled(true) later restore each step to its last set state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Globalization;
using VisionToolLibrary5;
using CustomDSControls;

using WPFResourceLibrary;
using WPFResourceLibrary.Shared;


namespace CustomSteps
{
	/// <summary>
	/// Descrizione di riepilogo per StepsPanel.
	/// </summary>
	public partial class StepsPanel : System.Windows.Forms.UserControl,IStepEventHandler
	{
        /// <summary>
        /// Signature of UserEvent; handlers receive this panel as sender, not the step control that
        /// started the action.
        /// </summary>
        public delegate void UserEventHandler(object sender, UserEventArgs se);
        /// <summary>
        /// Raised only through ActivateUserEvent; every step action forwarded from this class
        /// carries source es_StepUsed.
        /// </summary>
        public event UserEventHandler UserEvent;

       
        /// <summary>
        /// Current step as a StepSelect value. The constructor sets it to e_Step1. StepChanged
        /// compares it to ignore repeat clicks, and SetEnabled(true) uses it to restore the
        /// highlight.
        /// </summary>
        private int _stepSelected = 0;
        /// <summary>
        /// Tells which configuration control is in front; StepEnabled(e_Step2) reads
        /// configurationStep2 when true and configurationStep1 otherwise.
        /// </summary>
        private bool _advancedMode = false;
        /// <summary>
        /// Cached step flags, written by SetStepEnabled and read by SetEnabled(true), so a
        /// disable/enable cycle restores each step's own state instead of enabling all three.
        /// </summary>
        private bool _step1Enabled = false;
        private bool _step2Enabled = false;
        private bool _step3Enabled = false;
        /// <summary>
        /// Remembered state of the reference image button. RefImageButtonEnabled and ResetTaskBox
        /// write it; SetEnabled(true) combines it with _step1Enabled.
        /// </summary>
        private bool _refImgEnabled = false;
        /// <summary>
        /// Remembered locator box state, written by LocatorBoxEnabled and combined with
        /// _step2Enabled in SetEnabled(true).
        /// </summary>
        private bool _locatorEnabled = true;
        /// <summary>
        /// Last arguments of SetModelType; within this class they are only written there and
        /// compared against configurationStep2.
        /// </summary>
        private int _modelType = 0;
        private int _menuType = 1;


        /// <summary>
        /// Pushed to all four step controls only by the Culture setter; InitializeComponent gives
        /// each step it-IT, so until the setter runs the children can differ from this field.
        /// </summary>
        private CultureInfo culture = CultureInfo.CurrentCulture;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ConnectionStep connectionStep1;
        private ExecutionStep executionStep1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Both configuration controls are ConfigurationStep2, docked Fill at the same spot in
        /// panel1; only the one in front is visible, so both are kept in the same selected/enabled
        /// state.
        /// </summary>
        private ConfigurationStep2 configurationStep1;
        private ConfigurationStep2 configurationStep2;
	

		public StepsPanel()
		{
			//
			// Necessario per supportare Progettazione finestre
			//
			
			InitializeComponent();

            // Putting configurationStep1 in front matches _advancedMode starting as false.
            configurationStep1.BringToFront(); //ConfigurationStep1 & ConfigurationStep2 are superimposed,the same step can be in two different panels
 
            
            // All four controls share one handler, and StepChanged tells them apart only by the
            // step number in the args, never by sender.
            connectionStep1.StepEvent +=new ConnectionStep.StepEventHandler(StepChanged);
            configurationStep1.StepEvent +=new ConfigurationStep2.StepEventHandler(StepChanged);
            configurationStep2.StepEvent +=new ConfigurationStep2.StepEventHandler(StepChanged);
            executionStep1.StepEvent +=new ExecutionStep.StepEventHandler(StepChanged);
            
            // Start state: step 1 selected and enabled, the rest disabled. _step2Enabled and
            // _step3Enabled stay false, so SetEnabled(true) keeps steps 2 and 3 off until
            // SetStepEnabled turns them on. _refImgEnabled is true here, but the button itself is
            // off from InitializeComponent until SetEnabled(true) applies the flag.
            connectionStep1.StepSelected = true;
            _step1Enabled = true;
            _refImgEnabled = true;
            _stepSelected = (int)StepSelect.e_Step1;
            configurationStep1.StepEnabled = false;
            configurationStep2.StepEnabled = false;
            executionStep1.StepEnabled = false;

       
		}
       
        /// <summary>
        /// Sets the focus on the given step.
        /// </summary>
        /// <param name="step">step to focus.</param>
        public bool FocusOnStep(int step)
        {
            // Returns the result of Control.Focus on the chosen step; step 2 always targets
            // configurationStep2, whichever control is in front, and an unknown step gives false.
            switch (step)
            {
                case (int)StepSelect.e_Step1: return connectionStep1.Focus();
                case (int)StepSelect.e_Step2: return configurationStep2.Focus();
                case (int)StepSelect.e_Step3: return executionStep1.Focus();
                default: return false;

            }

        }

        //step management
        /// <summary>
        ///  manages step event to activate a user event
        /// </summary>
        /// <param name="step">event.</param>
        public void StepChanged(object sender, StepEventArgs step)
        {

            // _step names the step that raised the event and _evtType tells a plain step click
            // from a button or box action.
            int stepNumber = step._step;

            //StepClick event 
            if (step._evtType == (int)StepEvent.e_StepClick)
            {
                // A click on the step already selected changes nothing and raises no UserEvent.
                if (stepNumber == _stepSelected) return;

                // Unlike SelectStep, a click is not checked against the controls' Enabled state.
                // Both configuration controls are selected together so the highlight shows
                // whichever is in front. An unknown step number changes nothing and raises
                // nothing.
                switch (stepNumber)
                {

                    case (int)StepSelect.e_Step1:

                        connectionStep1.StepSelected = true;
                        configurationStep1.StepSelected = false;
                        configurationStep2.StepSelected = false;
                        _stepSelected = (int)StepSelect.e_Step1;
                        executionStep1.StepSelected = false;

                        //senso sull'azione utente
                        this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_StepClick, stepNumber));

                        break;
                    case (int)StepSelect.e_Step2:
                        connectionStep1.StepSelected = false;
                        configurationStep1.StepSelected = true;
                        configurationStep2.StepSelected = true;
                        _stepSelected = (int)StepSelect.e_Step2;
                        executionStep1.StepSelected = false;
                        //senso sull'azione utente
                        this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_StepClick, stepNumber));
                        break;

                    case (int)StepSelect.e_Step3:
                        connectionStep1.StepSelected = false;
                        configurationStep1.StepSelected = false;
                        configurationStep2.StepSelected = false;
                        _stepSelected = (int)StepSelect.e_Step3;
                        executionStep1.StepSelected = true;
                        //senso sull'azione utente
                        this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_StepClick, stepNumber));
                        break;

                }
                // Click events end here and never reach the per-step handlers below.
                return;

            }//end StepClick event 


            //Button Event Management
            switch (stepNumber)
            {

                // Dispatch is by the step number, so an event type that the step's handler does
                // not list is dropped; for example e_TestClick arriving with e_Step1 raises no
                // UserEvent.
                case (int)StepSelect.e_Step1:
                    ManageConnectionStepEvent(step);
                    break;

                case (int)StepSelect.e_Step2:
                    ManageConfigurationStepEvent(step);
                    break;

                case (int)StepSelect.e_Step3:
                    ManageExecutionStepEvent(step);
                    break;

                default:
                    break;
            }
        }//end StepChanged method




        //Button event management


        private void ManageConnectionStepEvent(StepEventArgs args)
        {
            // Each case passes _evtValue through unchanged and only renames the event code;
            // unlisted event types are ignored.
            switch (args._evtType)
            {
               
                case (int)StepEvent.e_TaskBoxChanged:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_TaskBoxChanged, args._evtValue));
                    break;

                case (int)StepEvent.e_OnLineChanged:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_OnLineChanged, args._evtValue));
                    break;

                case (int)StepEvent.e_OffLineChanged:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_OffLineChanged, args._evtValue));
                    break;

                // The reference image setup click is reported under the code eu_ImgSetupClick.
                case (int)StepEvent.e_RefImageSetupClick:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_ImgSetupClick, args._evtValue));
                    break;
            }
        }//end ManageConnectionStepEvent

        private void ManageConfigurationStepEvent(StepEventArgs args)
        {
            // Both configuration controls report as step 2, so tool events from either one reach
            // the host the same way.
            switch (args._evtType)
            {

                case (int)StepEvent.e_ToolChanged:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_ToolChanged, args._evtValue));
                    break;

                case (int)StepEvent.e_ToolComboBoxChanged:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_ToolComboBoxChanged, args._evtValue));
                    break;

                case (int)StepEvent.e_ToolEditClick:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_ToolEditClick, args._evtValue));
                    break;

            }
        }//end ManageConfigurationStepEvent

        private void ManageExecutionStepEvent(StepEventArgs args)
        {
            switch (args._evtType)
            {
               

                // The handler raises a UserEvent only for the five codes listed here; any other
                // type arriving as step 3 is ignored.
                case (int)StepEvent.e_OutputsClick:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_OutputClick, args._evtValue));
                    break;

                case (int)StepEvent.e_TestClick:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_TestClick, args._evtValue));
                    break;

                case (int)StepEvent.e_SettingsClick:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_SettingsClick, args._evtValue));
                    break;

                case (int)StepEvent.e_StartClick:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_StartClick, args._evtValue));
                    break;
                // e_RefLocatorChanged becomes a UserEvent only when the args carry step number
                // e_Step3, since dispatch goes by step number alone.
                case (int)StepEvent.e_RefLocatorChanged:
                    this.ActivateUserEvent(new UserEventArgs((int)UserEventSource.es_StepUsed, (int)UserStep.eu_RefLocatorChanged, args._evtValue));
                    break;
            }
        }//end ManageExecutionStepEvent


        /// <summary>
        /// manages the step selection 
        /// <param name="step">value of step to select .</param>
        /// </summary>
        private void SelectStep(int step)
        {
            // Programmatic selection, used by the StepSelected setter. It checks the control's
            // Enabled property, not StepEnabled, silently ignores disabled or unknown steps and
            // raises no UserEvent. For step 2 only configurationStep1.Enabled is checked.
            switch (step)
            {
                case (int)StepSelect.e_Step1:
                    if (!connectionStep1.Enabled) return;

                    connectionStep1.StepSelected = true;
                    configurationStep1.StepSelected = false;
                    configurationStep2.StepSelected = false;
                    _stepSelected = (int)StepSelect.e_Step1;
                    executionStep1.StepSelected = false;
                    break;

                case (int)StepSelect.e_Step2:
                    if (!configurationStep1.Enabled) return;

                    connectionStep1.StepSelected = false;
                    configurationStep1.StepSelected = true;
                    configurationStep2.StepSelected = true;
                    _stepSelected = (int)StepSelect.e_Step2;
                    executionStep1.StepSelected = false;
                    break;

                case (int)StepSelect.e_Step3:
                    if (!executionStep1.Enabled) return;

                    connectionStep1.StepSelected = false;
                    configurationStep1.StepSelected = false;
                    configurationStep2.StepSelected = false;
                    _stepSelected = (int)StepSelect.e_Step3;
                    executionStep1.StepSelected = true;
                    break;
            }
        }//end SelectStep

        //public methods
        /// <summary>
        /// Enables or disables the step panels.
        /// </summary>        
        public void SetEnabled(bool enabled)
        {

            // The true branch reapplies the cached flags; the false branch clears selection and
            // enabling on every control but leaves _stepSelected and the step flags alone, so the
            // next call with true restores them.
            if (enabled)
            {
                //panel on editable state
                connectionStep1.StepEnabled = _step1Enabled;
                configurationStep1.StepEnabled = _step2Enabled;
                configurationStep2.StepEnabled = _step2Enabled;
                executionStep1.StepEnabled = _step3Enabled;

                // The button shows only when both flags are true. RefImageButtonEnabled also
                // stores its value in _refImgEnabled, so with _step1Enabled false this line leaves
                // _refImgEnabled false afterwards.
                this.RefImageButtonEnabled = _refImgEnabled && _step1Enabled;
                // Sets the control directly, so unlike the LocatorBoxEnabled property this does
                // not change _locatorEnabled.
                this.configurationStep2.LocatorBoxEnabled = _locatorEnabled && _step2Enabled;

                // Only sets the current step's highlight; it does not clear the others.
                switch (_stepSelected)
                {

                    case (int)StepSelect.e_Step1:
                        connectionStep1.StepSelected = true;
                        break;

                    case (int)StepSelect.e_Step2:
                        configurationStep1.StepSelected = true;
                        configurationStep2.StepSelected = true;
                        break;

                    case (int)StepSelect.e_Step3:
                        executionStep1.StepSelected = true;
                        break;
                }

            }
            else
            {
                //panel on not editable state
                connectionStep1.StepSelected = false;
                configurationStep1.StepSelected = false;
                configurationStep2.StepSelected = false;
                executionStep1.StepSelected = false;

                connectionStep1.StepEnabled = false;
                configurationStep1.StepEnabled = false;
                configurationStep2.StepEnabled = false;
                executionStep1.StepEnabled = false;

                configurationStep2.LocatorBoxEnabled = false;

                // Going through the property also sets _refImgEnabled to false, so a later
                // SetEnabled(true) leaves the reference image button off until
                // RefImageButtonEnabled is set true again.
                this.RefImageButtonEnabled = false;

            }

        }//end Set Enabled

        /// <summary>
        /// Updates both the control and the cached flag, with step 2 applied to both configuration
        /// controls. Selection is untouched and unknown steps are ignored. Calling it with true
        /// while the panel is disabled turns that step on at once.
        /// </summary>
        public void SetStepEnabled(int step, bool enabled)
        {
            switch (step)
            {
                case (int)StepSelect.e_Step1:
                    connectionStep1.StepEnabled = enabled;
                    _step1Enabled = enabled;
                    break;
                case (int)StepSelect.e_Step2:
                    configurationStep1.StepEnabled = enabled;
                    _step2Enabled = enabled;
                    //qui è come se stessimo simulando lo step2 perchè
                    //in base a come è impostato il flow utente uno degli due configurationStep
                    //è tenuto fuori dalla gestione
                    configurationStep2.StepEnabled = enabled;
                    _step2Enabled = enabled;
                    break;
                case (int)StepSelect.e_Step3:
                    executionStep1.StepEnabled = enabled;
                    _step3Enabled = enabled;
                    break;
            }

        }//end Set Step Enabled

        #region public properties

        /// <summary>
        /// Setting it forwards the same culture object to all four step controls.
        /// </summary>
        public CultureInfo Culture
        {
            get { return culture; }

            set
            {
                culture = value;
                connectionStep1.Culture = culture;
                configurationStep1.Culture = culture;
                configurationStep2.Culture = culture;
                executionStep1.Culture = culture;
            }


        }

        //Metodi Public per esportare il passo selezionato.
        /// <summary>
        /// Restituisce Step selezionato.
        /// </summary>
        public int StepSelected
        {
            // Reading back after a set shows whether it took effect, because SelectStep may ignore
            // the value.
            get { return _stepSelected; }
            set { SelectStep(value); }

        }

        ///<summary>
        ///Gets witch step is enabled.
        ///</summary>
        ///<param name="step"> step to get enabled state</param>
        public bool StepEnabled(int step)
        {
            // Step 2 is reported from the configuration control that AdvancedMode puts in front.
            switch (step)
            {
                case (int)StepSelect.e_Step1: return connectionStep1.StepEnabled;
                case (int)StepSelect.e_Step2:
                    if (_advancedMode)
                        return configurationStep2.StepEnabled;
                    else
                        return configurationStep1.StepEnabled;
                case (int)StepSelect.e_Step3: return executionStep1.StepEnabled;
                default: return false;
            }

        }


        /// <summary>
        /// Only the z-order changes; selection and enable states need no update because both
        /// configuration controls are always set together. Assigning the current value does
        /// nothing.
        /// </summary>
        public bool AdvancedMode
        {
            get { return _advancedMode; }

            set
            {
                if (value != _advancedMode)
                {
                    if (value)
                    {
                        configurationStep2.BringToFront();
                        _advancedMode = true;
                    }
                    else
                    {
                        configurationStep1.BringToFront();
                        _advancedMode = false;
                    }
                }
            }

        }

        /// <summary>
        /// Abilita_Disabilita  TaskBox.
        /// </summary>
        public bool TaskBoxEnabled
        {
            // Write-only pass-through; not remembered, so SetEnabled does not restore it.
            set { connectionStep1.TaskBoxEnabled = value; }
        }

        /// <summary>
        /// Setta     Etichetta.
        /// </summary>
        public string Etichetta
        {
            set { label1.Text = value; }
        }

        /// <summary>
        /// Get/Set Index Task box
        /// </summary>
        public int TaskBoxIndex 
        {
            // Reads and writes the connection step's own index; InitializeComponent starts it at
            // -1.
            get { return connectionStep1.TaskBoxIndex; }
            set { connectionStep1.TaskBoxIndex = value; }
        }

        public bool LocatorBoxEnabled
        {
            // Also stores the value so SetEnabled(true) can restore it, combined with the step 2
            // flag.
            set { configurationStep2.LocatorBoxEnabled = value; _locatorEnabled = value; }
        }
        //public methods

        /// <summary>
        /// Abilita_Disabilita  On Line.
        /// </summary>
        public bool OnLineEnabled
        {
            // The on-line and off-line setters below are write-only pass-throughs to the
            // connection step, with no cached copy.
            set { connectionStep1.OnLineEnabled = value; }
        }

        /// <summary>
        /// Check_UnCheck    On Line.
        /// </summary>
        public bool OnLineChecked
        {
            set { connectionStep1.OnLineChecked = value; }
        }

        /// <summary>
        /// Abilita_Disabilita   Off Line.
        /// </summary>
        public bool OffLineEnabled
        {
            set { connectionStep1.OffLineEnabled = value; }
        }

        /// <summary>
        /// Check_UnCheck   Off Line.
        /// </summary>
        public bool OffLineChecked
        {
            set { connectionStep1.OffLineChecked = value; }
        }
        //////////////////////// Referred To Step2

        /// <summary>
        /// Abilita_Disabilita    Configurazione Output.
        /// </summary>
        public bool OutputButtonEnabled
        {
            // Reads and writes only configurationStep2; configurationStep1 is not touched.
            get { return configurationStep2.OutputsButtonEnabled; }
            set {  configurationStep2.OutputsButtonEnabled = value; }
        }

        //////////////////////// Referred To Step3

        /// <summary>
        /// Abilita_Disabilita   Test.
        /// </summary>
        public bool TestButtonEnabled
        {
            // The three button setters below pass straight to the execution step and are not
            // touched by SetEnabled.
            set { executionStep1.TestButtonEnabled = value; }
        }

        /// <summary>
        /// Abilita_Disabilita   Settings.
        /// </summary>
        public bool SettingsButtonEnabled
        {
            set { executionStep1.SettingsButtonEnabled = value; }
        }

        /// <summary>
        /// Abilita_Disabilita   Avvio.
        /// </summary>
        public bool StartButtonEnabled
        {
            set { executionStep1.StartButtonEnabled = value; }
        }

        /// <summary>
        /// Abilita_Disabilita   Ref. image setup.
        /// </summary>
        public bool RefImageButtonEnabled
        {
            // Also stores the value, which SetEnabled(true) combines with the step 1 flag.
            set { connectionStep1.RefImageSetupButtonEnabled = value; _refImgEnabled = value; }
        }

        //metodi svolgono attività differenti
        /// <summary>
        /// Manages model type and opens appropriate tabpage for tab box Step2 .
        ///<param name="modelType">ModelType value .</param>
        /// </summary>
        public void SetModelType(int modelType, int menuType)
        {

            // Only configurationStep2 receives menu and model type, and only when one of them
            // differs from what it already holds; configurationStep1 is never updated here.
            _modelType = modelType;
            _menuType = menuType;

            if (configurationStep2.MenuType != _menuType || configurationStep2.ModelType != modelType)
            {
                configurationStep2.MenuType = _menuType;
                configurationStep2.ModelType = modelType;

            }
            
            // Restores the z-order that matches _advancedMode after the model update.
            if (_advancedMode)
                configurationStep2.BringToFront();
            else
                configurationStep1.BringToFront();



        }//end SetModelType

        /// <summary>
        /// Clear the Task Box.
        /// </summary>
        public void ResetTaskBox()
        {
            // Clearing the task box also turns off the reference image button and its cached flag,
            // so SetEnabled(true) will not turn it back on.
            connectionStep1.ResetTaskBox();
            connectionStep1.RefImageSetupButtonEnabled = false;
            _refImgEnabled = false;
        }

        /// <summary>
        /// Clear the tool box .
        /// </summary>
        public void ResetToolComboBox()
        {
            // Both configuration controls are cleared so they stay in step whichever one is in
            // front.
            configurationStep1.ResetToolComboBox();
            configurationStep2.ResetToolComboBox();
        }

        /// <summary>
        /// Clear the locatore box.
        /// </summary>
        public void ResetLocatorComboBox()
        {
            // The locator box exists only on configurationStep2, so only that control is cleared.
            configurationStep2.ResetLocatorComboBox();
        }

        public void SetToolComboBoxIndex(ToolType type)
        {
            // Both configuration controls get the same tool index so switching AdvancedMode shows
            // a consistent choice.
            configurationStep1.SetToolComboBoxIndex(type);
            configurationStep2.SetToolComboBoxIndex(type);

        }

        public void SetLocatorComboBoxIndex(ToolType type)
        {
            configurationStep2.SetLocatorComboBoxIndex(type);

        }

        /// <summary>
        /// Virtual so a subclass can intercept events; with no subscribers the null check skips
        /// raising, and handlers run synchronously on the calling thread.
        /// </summary>
        public virtual void ActivateUserEvent(UserEventArgs eventArgs)
        {
            if (UserEvent != null) UserEvent(this, eventArgs);

        }

        #endregion


		/// <summary> 
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases designer-created components only on explicit disposal; the base call
			// disposes the child controls.
			if(disposing){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione componenti
		/// <summary> 
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepsPanel));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.executionStep1 = new CustomSteps.ExecutionStep();
            this.connectionStep1 = new CustomSteps.ConnectionStep();
            this.configurationStep1 = new CustomSteps.ConfigurationStep2();
            this.configurationStep2 = new CustomSteps.ConfigurationStep2();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.executionStep1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.connectionStep1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(696, 123);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.configurationStep1);
            this.panel1.Controls.Add(this.configurationStep2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(232, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(232, 123);
            this.panel1.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(696, 141);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(690, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Setup Steps";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // executionStep1
            // 
            this.executionStep1.BackColor = System.Drawing.Color.Transparent;
            this.executionStep1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.executionStep1.Culture = new System.Globalization.CultureInfo("it-IT");
            this.executionStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.executionStep1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.executionStep1.Location = new System.Drawing.Point(466, 2);
            this.executionStep1.Margin = new System.Windows.Forms.Padding(2);
            this.executionStep1.Name = "executionStep1";
            this.executionStep1.Size = new System.Drawing.Size(228, 119);
            this.executionStep1.StepEnabled = true;
            this.executionStep1.StepSelected = false;
            this.executionStep1.TabIndex = 2;
            // 
            // connectionStep1
            // 
            this.connectionStep1.BackColor = System.Drawing.Color.Transparent;
            this.connectionStep1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.connectionStep1.Culture = new System.Globalization.CultureInfo("it-IT");
            this.connectionStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectionStep1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectionStep1.Location = new System.Drawing.Point(2, 2);
            this.connectionStep1.Margin = new System.Windows.Forms.Padding(2);
            this.connectionStep1.Name = "connectionStep1";
            this.connectionStep1.RefImageSetupButtonEnabled = false;
            this.connectionStep1.Size = new System.Drawing.Size(228, 119);
            this.connectionStep1.StepEnabled = true;
            this.connectionStep1.StepSelected = false;
            this.connectionStep1.TabIndex = 0;
            this.connectionStep1.TaskBoxIndex = -1;
            // 
            // configurationStep1
            // 
            this.configurationStep1.BackColor = System.Drawing.Color.Transparent;
            this.configurationStep1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.configurationStep1.Culture = new System.Globalization.CultureInfo("it-IT");
            this.configurationStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configurationStep1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configurationStep1.Location = new System.Drawing.Point(0, 0);
            this.configurationStep1.Margin = new System.Windows.Forms.Padding(2);
            this.configurationStep1.Name = "configurationStep1";
            this.configurationStep1.Size = new System.Drawing.Size(232, 123);
            this.configurationStep1.StepEnabled = true;
            this.configurationStep1.StepSelected = false;
            this.configurationStep1.TabIndex = 1;
            // 
            // configurationStep2
            // 
            this.configurationStep2.BackColor = System.Drawing.Color.Transparent;
            this.configurationStep2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.configurationStep2.Culture = new System.Globalization.CultureInfo("it-IT");
            this.configurationStep2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configurationStep2.Etichetta = "2";
            this.configurationStep2.Location = new System.Drawing.Point(0, 0);
            this.configurationStep2.LocatorBoxEnabled = true;
            this.configurationStep2.Margin = new System.Windows.Forms.Padding(0);
            this.configurationStep2.Name = "configurationStep2";
            this.configurationStep2.Size = new System.Drawing.Size(232, 123);
            this.configurationStep2.StepEnabled = true;
            this.configurationStep2.StepSelected = false;
            this.configurationStep2.TabIndex = 0;
            // 
            // StepsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "StepsPanel";
            this.Size = new System.Drawing.Size(696, 141);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

     

   }//close class StepsPanel
}//end namespace CustomSteps
