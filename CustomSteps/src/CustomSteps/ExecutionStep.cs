/*
 * Step 3 panel with three buttons. Each click only forwards its own StepEvent code with null data
 * through RaiseStepEvent, and the host turns each button on or off through a write-only property.
 */
using System;
using System.Windows.Forms;

namespace CustomSteps
{
    /// <summary>
    /// Step 3: Test (run on the PC), Settings (results selection) and Start (run on the sensor).
    /// Each button raises StepEvent(3, ...).
    /// </summary>
    public class ExecutionStep : StepBase
    {
        private Button testButton = new Button();
        private Button settingsButton = new Button();
        private Button startButton = new Button();

        /// <summary>
        /// Passes step number 3 and the title to StepBase, which also lays out the controls given
        /// to AddControl.
        /// </summary>
        public ExecutionStep() : base(3, "Execution")
        {
            testButton.Text = "Test";
            testButton.Click += delegate { RaiseStepEvent(CustomSteps.StepEvent.e_TestClick, null); };
            settingsButton.Text = "Settings";
            settingsButton.Click += delegate { RaiseStepEvent(CustomSteps.StepEvent.e_SettingsClick, null); };
            startButton.Text = "Start";
            startButton.Click += delegate { RaiseStepEvent(CustomSteps.StepEvent.e_StartClick, null); };
            AddControl(testButton);
            AddControl(settingsButton);
            AddControl(startButton);
        }

        /// <summary>
        /// Write-only: the host can't read the state back and must track it itself.
        /// </summary>
        public bool TestButtonEnabled
        {
            set { testButton.Enabled = value; }
        }

        public bool SettingsButtonEnabled
        {
            set { settingsButton.Enabled = value; }
        }

        public bool StartButtonEnabled
        {
            set { startButton.Enabled = value; }
        }
    }
}
