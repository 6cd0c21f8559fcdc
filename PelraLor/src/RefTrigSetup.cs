/*
 * Panel with a button that loads images, a button that creates the reference image, and a
 * TriggerGroup for the trigger mode, delay and duration. It holds no model: each click or trigger
 * change is only reported as UserEvent. The owner pushes values back through the Trigger
 * properties and the Enabled setters. Texts come from a ResourceManager and are read again
 * whenever Culture is set.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DotNetSkin.SkinControls;
using VisionToolLibrary5;

namespace PelraLor
{
    /// <summary>
    /// Reference image setup: load images, create the reference image, and the trigger settings.
    /// UserEvent actions: 1 load images, 2 create the reference image, 3 trigger mode (value: index
    /// 0-4), 4 trigger delay, 5 trigger duration.
    /// </summary>
    public class RefTrigSetup : ControlPanel
    {
        /// <summary>
        /// The resources are read with the culture field each time UpdateCulture runs.
        /// </summary>
        private readonly ResourceManager rm = new ResourceManager("PelraLor.Labels.RefTrigSetup.culture", typeof(RefTrigSetup).Assembly);
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private readonly GroupBox imageGroup = new GroupBox { Width = 290, Height = 70 }, triggerGroup = new GroupBox { Width = 290, Height = 110 };
        private readonly SkinButton loadButton = new SkinButton(), referenceButton = new SkinButton();
        private readonly TriggerGroup trigger = new TriggerGroup();

        public RefTrigSetup()
        {
            this._viewType = ViewType.PlainControlView;
            this.BackColor = Color.White;
            this.Font = new Font("Verdana", 7F);
            this.ForeColor = Color.DarkBlue;
            this.Size = new Size(302, 200);
            LivePane.Fill(imageGroup, loadButton, referenceButton);
            triggerGroup.Controls.Add(trigger);
            FlowLayoutPanel column = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            column.Controls.Add(imageGroup);
            column.Controls.Add(triggerGroup);
            this.Controls.Add(column);
            loadButton.Click += delegate { ActivateUserEvent(new UserEventArgs(0, 1, null)); };
            referenceButton.Click += delegate { ActivateUserEvent(new UserEventArgs(0, 2, null)); };
            // The action is 3 plus the changed Part's value (a Part of 0 gives 3), so the action
            // numbers depend on the Part order; value is the new setting.
            trigger.Changed += delegate (TriggerGroup.Part part, int value) { ActivateUserEvent(new UserEventArgs(0, 3 + (int)part, value)); };
            UpdateCulture();
        }

        public CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; UpdateCulture(); }
        }

        private void UpdateCulture()
        {
            imageGroup.Text = rm.GetString("groupBox1", culture);
            triggerGroup.Text = rm.GetString("groupBox2", culture);
            loadButton.Text = rm.GetString("skinButton1", culture);
            referenceButton.Text = rm.GetString("skinButton2", culture);
            // The last argument is the list of trigger mode names, built from the same resources
            // and culture.
            trigger.SetTexts(rm.GetString("label1", culture), rm.GetString("label2", culture), rm.GetString("label3", culture),
                LivePane.LiveTriggerModes(rm, culture));
        }

        /// <summary>
        /// Pass-through to TriggerGroup; setting it from code is how the owner shows the sensor's
        /// values.
        /// </summary>
        public int TriggerIndex { get { return trigger.Index; } set { trigger.Index = value; } }

        /// <summary>
        /// Each of these setters locks or unlocks a single box of the group and has no getter.
        /// </summary>
        public bool TriggerIndexEnabled { set { trigger.ModeBox.Enabled = value; } }

        public int TriggerDelay { get { return trigger.Delay; } set { trigger.Delay = value; } }

        public bool TriggerDelayEnabled { set { trigger.DelayBox.Enabled = value; } }

        public int TriggerDuration { get { return trigger.Duration; } set { trigger.Duration = value; } }

        public bool TriggerDurationEnabled { set { trigger.DurationBox.Enabled = value; } }
    }
}
