/*
 * Builds the run-step panel: a start/stop button, a software-trigger button, an images/statistics
 * radio pair, the inspection name and a reference thumbnail, all laid out by LivePane.Fill. Clicks
 * and radio choices become integer actions sent through ActivateUserEvent, while the owner drives
 * the panel back through its setters. The run button's text alone decides whether a click means
 * start or stop, so the owner must keep RunButtonText in step with the real run state.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DotNetSkin.SkinControls;
using InspManagerDLL;
using VisionToolLibrary5;

namespace PelraLor
{
    /// <summary>
    /// The run step on the sensor. UserEvent actions: 0/1 start/stop the run without images, 2/3
    /// start/stop it showing images, 4 show the statistics view, 5 back to the image panel, 6
    /// software trigger.
    /// </summary>
    public class DiagnosticPanel : ControlPanel
    {
        /// <summary>
        /// Labels are looked up under this resource base name with the culture field; a key the
        /// resources lack gives null text.
        /// </summary>
        private readonly ResourceManager rm = new ResourceManager("PelraLor.Labels.DiagnosticPanel.culture", typeof(DiagnosticPanel).Assembly);
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private SVSInspection model;
        private bool graphicEnabled = true;
        /// <summary>
        /// Set only while SetGraphicEnabled moves the radios, so their CheckedChanged handlers
        /// raise nothing for a change the program made.
        /// </summary>
        private bool _updating;
        private readonly GroupBox groupBox1 = new GroupBox { Width = 290, Height = 230 };
        private readonly SkinButton runButton = new SkinButton { Text = "Start" }, triggerButton = new SkinButton();
        private readonly SkinRadioButton imagesRadio = new SkinRadioButton(), statisticsRadio = new SkinRadioButton();
        private readonly Label inspectionLabel = new Label();
        private readonly PictureBox reference = new PictureBox { Size = new Size(160, 120), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };

        public DiagnosticPanel()
        {
            this._viewType = ViewType.PlainControlView;
            this.BackColor = Color.White;
            this.Font = new Font("Verdana", 7F);
            this.ForeColor = Color.DarkBlue;
            this.Size = new Size(302, 250);
            LivePane.Fill(groupBox1, runButton, triggerButton, imagesRadio, statisticsRadio, inspectionLabel, reference);
            this.Controls.Add(groupBox1);
            triggerButton.Enabled = false;
            imagesRadio.Checked = true;
            runButton.Click += delegate
            {
                // The label, not a flag, tells start from stop: it counts as stop when it equals
                // the localized stop text ignoring case, or starts with STOP. For example, text
                // "Stop" with images shown raises 3, and "Start" with statistics only raises 0.
                bool stop = LivePane.IsStopText(runButton.Text, rm.GetString("runButton_stop", culture));
                Raise(graphicEnabled ? (stop ? 3 : 2) : (stop ? 1 : 0));
            };
            triggerButton.Click += delegate { Raise(6); };
            // CheckedChanged also fires on the radio being unchecked; testing Checked means only
            // the newly chosen one raises its action.
            imagesRadio.CheckedChanged += delegate { if (imagesRadio.Checked && !_updating) Raise(5); };
            statisticsRadio.CheckedChanged += delegate { if (statisticsRadio.Checked && !_updating) Raise(4); };
            UpdateCulture();
        }

        private void Raise(int action)
        {
            // Every action goes out with source 0 and no value.
            ActivateUserEvent(new UserEventArgs(0, action, null));
        }

        public CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; UpdateCulture(); }
        }

        private void UpdateCulture()
        {
            groupBox1.Text = rm.GetString("groupBox1", culture);
            triggerButton.Text = rm.GetString("triggerButton", culture);
            imagesRadio.Text = rm.GetString("imagesRadioButton", culture);
            statisticsRadio.Text = rm.GetString("statisticsRadioButton", culture);
        }

        /// <summary>Whether the run shows images (the image panel) or only statistics.</summary>
        public bool IsGraphicEnabled() { return graphicEnabled; }

        public void SetGraphicEnabled(bool enabled)
        {
            graphicEnabled = enabled;
            // Checking one radio unchecks its partner in the same container, so checking just the
            // new mode's radio is enough.
            _updating = true;
            (enabled ? imagesRadio : statisticsRadio).Checked = true;
            _updating = false;
        }

        public SVSInspection Model
        {
            get { return model; }
            // A null model clears the label instead of leaving the previous inspection's name.
            set { model = value; inspectionLabel.Text = model == null ? "" : model.InspectionName; }
        }

        public Image ReferenceImage { set { reference.Image = value; } }

        public bool RunButtonEnabled { set { runButton.Enabled = value; } }

        public string RunButtonText { get { return runButton.Text; } set { runButton.Text = value; } }

        public bool TriggerSoftware { set { triggerButton.Enabled = value; } }
    }
}
