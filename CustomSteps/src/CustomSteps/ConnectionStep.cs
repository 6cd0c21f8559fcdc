/*
 * Turns the user's actions on the step-1 controls into StepEvents for the host and lets the host
 * drive those controls through write-only properties. The _updating flag is raised only around
 * TaskBoxIndex's assignment, so the SelectedIndexChanged handler drops selections the host makes.
 * The two radio buttons share one parent panel, so checking either unchecks the other. Each radio
 * handler reports only the button that turns on.
 */
using System;
using System.Windows.Forms;

namespace CustomSteps
{
    /// <summary>
    /// Step 1: the task box (new, open from PC, open from sensor), the Online / Offline choice and
    /// the reference image setup button. User changes raise StepEvent(1, ...) with the task index,
    /// or true for the mode chosen. Setting a mode through its property raises the same event when
    /// it turns that mode on, as a click does; changing the task box through TaskBoxIndex raises nothing.
    /// </summary>
    public class ConnectionStep : StepBase
    {
        private ComboBox taskBox = new ComboBox();
        private RadioButton onLineRadioButton = new RadioButton();
        private RadioButton offLineRadioButton = new RadioButton();
        private Button refImageSetupButton = new Button();
        /// <summary>
        /// True only while TaskBoxIndex assigns the selection.
        /// </summary>
        private bool _updating = false;

        public ConnectionStep() : base(1, "Connection")
        {
            taskBox.DropDownStyle = ComboBoxStyle.DropDownList;
            taskBox.Items.AddRange(new object[] { "New", "Open from PC", "Open from Sensor" });
            taskBox.SelectedIndexChanged += new EventHandler(taskBox_SelectedIndexChanged);
            onLineRadioButton.Text = "Online";
            onLineRadioButton.CheckedChanged += new EventHandler(onLineRadioButton_CheckedChanged);
            offLineRadioButton.Text = "Offline (setup)";
            offLineRadioButton.CheckedChanged += new EventHandler(offLineRadioButton_CheckedChanged);
            refImageSetupButton.Text = "Ref. image setup";
            refImageSetupButton.Click += new EventHandler(refImageSetupButton_Click);
            // Added in row order: the task box in row 0, then Online, Offline and the setup button
            // below it.
            AddControl(taskBox);
            AddControl(onLineRadioButton);
            AddControl(offLineRadioButton);
            AddControl(refImageSetupButton);
        }

        private void taskBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value sent is the item index: 0 New, 1 Open from PC, 2 Open from Sensor. An
            // index of -1 (no selection, as after ResetTaskBox) raises nothing.
            if (!_updating && taskBox.SelectedIndex != -1)
                RaiseStepEvent(CustomSteps.StepEvent.e_TaskBoxChanged, taskBox.SelectedIndex);
        }

        private void onLineRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when the button loses its check. Testing Checked makes a
            // switch from Offline to Online raise e_OnLineChanged once and nothing for Offline.
            if (onLineRadioButton.Checked)
                RaiseStepEvent(CustomSteps.StepEvent.e_OnLineChanged, true);
        }

        private void offLineRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (offLineRadioButton.Checked)
                RaiseStepEvent(CustomSteps.StepEvent.e_OffLineChanged, true);
        }

        private void refImageSetupButton_Click(object sender, EventArgs e)
        {
            RaiseStepEvent(CustomSteps.StepEvent.e_RefImageSetupClick, null);
        }

        public bool TaskBoxEnabled
        {
            set { taskBox.Enabled = value; }
        }

        public int TaskBoxIndex
        {
            get { return taskBox.SelectedIndex; }
            // A value of -1 clears the selection, and the flag keeps this change from reaching the
            // handler.
            set { _updating = true; taskBox.SelectedIndex = value; _updating = false; }
        }

        public void ResetTaskBox()
        {
            TaskBoxIndex = -1;
        }

        public bool OnLineEnabled
        {
            set { onLineRadioButton.Enabled = value; }
        }

        public bool OnLineChecked
        {
            // Setting true raises e_OnLineChanged through the handler and unchecks Offline.
            // Setting false raises nothing and leaves Offline as it was.
            set { onLineRadioButton.Checked = value; }
        }

        public bool OffLineEnabled
        {
            set { offLineRadioButton.Enabled = value; }
        }

        public bool OffLineChecked
        {
            set { offLineRadioButton.Checked = value; }
        }

        public bool RefImageSetupButtonEnabled
        {
            set { refImageSetupButton.Enabled = value; }
        }
    }
}
