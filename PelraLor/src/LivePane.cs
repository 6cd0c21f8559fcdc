/*
 * Builds the live acquisition panel as six stacked group boxes and maps every control the user
 * touches to a LIVE_USER_EVENT raised through ActivateUserEvent. Values the program pushes in go
 * through Quiet, which sets _updating so Raise drops the events those changes would otherwise
 * fire; setters also clamp their input to what the controls accept. The live and connect buttons
 * carry their state in their text, so UpdateCulture and the EnabledChanged handler rewrite those
 * texts while keeping the meaning they had. Fill and IsStopText are shared with DiagnosticPanel.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DotNetSkin.SkinControls;
using VisionToolLibrary5;

namespace PelraLor
{
    /// <summary>
    /// Live acquisition panel: start and stop live, connection, reference image, exposure, gain,
    /// resolution, illumination and trigger. Each user change raises UserEvent with a
    /// LIVE_USER_EVENT action; values set by the program raise nothing.
    /// </summary>
    public class LivePane : ControlPanel
    {
        /// <summary>
        /// Indexed by SetLedColor; entry 0 (grey) is also the fallback for any out-of-range code.
        /// </summary>
        private static readonly Color[] ledColors = { Color.Gray, Color.Red, Color.Orange, Color.Yellow, Color.Lime, Color.DarkGray };
        private CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// True only inside Quiet; while set, Raise sends nothing.
        /// </summary>
        private bool _updating;
        /// <summary>
        /// English defaults, replaced with localized text by UpdateCulture; the click handlers
        /// compare button labels against these.
        /// </summary>
        private string startText = "Start Live", stopText = "Stop Live", connectText = "Connect", disconnectText = "Disconnect";
        /// <summary>
        /// Six boxes: live and connection, exposure and gain, resolution, internal illumination,
        /// external illumination, trigger.
        /// </summary>
        private readonly GroupBox[] groups = new GroupBox[6];
        private readonly SkinButton liveButton = new SkinButton(), referenceButton = new SkinButton(), connectButton = new SkinButton(),
            applyButton = new SkinButton(), autoExposureButton = new SkinButton(), triggerButton = new SkinButton();
        private readonly Panel led = new Panel();
        private readonly Label statusLabel = new Label(), exposureLabel = new Label(), gainLabel = new Label(), resolutionLabel = new Label();
        /// <summary>
        /// Exposure is limited to 1..100000 and gain to at most 255 below; ExposureTime, Gain and
        /// MaximumExpTime keep their values inside these bounds.
        /// </summary>
        private readonly NumericUpDown exposure = new NumericUpDown(), gain = new NumericUpDown();
        private readonly ComboBox resolution = new ComboBox();
        private readonly SkinRadioButton intOff = new SkinRadioButton(), intNormal = new SkinRadioButton(), intPower = new SkinRadioButton(),
            extOff = new SkinRadioButton(), extOn = new SkinRadioButton();
        private readonly TriggerGroup trigger = new TriggerGroup();

        public LivePane()
        {
            this._viewType = ViewType.PlainControlView;
            this.BackColor = Color.White;
            this.Font = new Font("Verdana", 7F);
            this.ForeColor = Color.DarkBlue;
            this.Size = new Size(302, 560);
            FlowLayoutPanel column = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            for (int i = 0; i < groups.Length; i++)
            {
                groups[i] = new GroupBox { Width = 290, Height = 80 };
                column.Controls.Add(groups[i]);
            }
            led.Size = new Size(16, 16);
            exposure.Maximum = 100000;
            exposure.Minimum = 1;
            gain.Maximum = 255;
            resolution.DropDownStyle = ComboBoxStyle.DropDownList;
            // Placeholder items; UpdateCulture replaces them with localized names at the same
            // three indexes.
            resolution.Items.AddRange(new object[] { "640x480", "320x240", "160x120" });
            Fill(groups[0], liveButton, statusLabel, led, connectButton, referenceButton);
            Fill(groups[1], exposureLabel, exposure, gainLabel, gain, autoExposureButton, applyButton);
            Fill(groups[2], resolutionLabel, resolution);
            // Each group gets its own flow panel as parent, so the internal and external
            // illumination radios form two separate exclusive sets.
            Fill(groups[3], intOff, intNormal, intPower);
            Fill(groups[4], extOff, extOn);
            groups[5].Height = 130;
            trigger.Height = 80;
            trigger.Dock = DockStyle.Top;
            triggerButton.Dock = DockStyle.Bottom;
            triggerButton.Enabled = false;
            groups[5].Controls.Add(triggerButton);
            groups[5].Controls.Add(trigger);
            this.Controls.Add(column);

            // A label counting as stop text sends STOP, anything else RUN; the owner is expected
            // to update the text through SetLiveButtonText.
            liveButton.Click += delegate { Raise(IsStopText(liveButton.Text, stopText) ? LIVE_USER_EVENT.STOP : LIVE_USER_EVENT.RUN, null); };
            // The disconnect label is shown while the pane is enabled, so a click in that state
            // sends CONNECT_TO_DHCP_BY_IP and otherwise CONNECT.
            connectButton.Click += delegate { Raise(connectButton.Text == disconnectText ? LIVE_USER_EVENT.CONNECT_TO_DHCP_BY_IP : LIVE_USER_EVENT.CONNECT, null); };
            referenceButton.Click += delegate { Raise(LIVE_USER_EVENT.SET_REFERENCE, null); };
            applyButton.Click += delegate { Raise(LIVE_USER_EVENT.APPLY, null); };
            autoExposureButton.Click += delegate { Raise(LIVE_USER_EVENT.AUTOEXPOSURE, null); };
            triggerButton.Click += delegate { Raise(LIVE_USER_EVENT.SEND_TRIGGER, null); };
            // Each arrow click or typed value sends the new value at once; program changes are
            // silenced by Quiet.
            exposure.ValueChanged += delegate { Raise(LIVE_USER_EVENT.EXPTIM, (int)exposure.Value); };
            gain.ValueChanged += delegate { Raise(LIVE_USER_EVENT.GAIN, (int)gain.Value); };
            resolution.SelectedIndexChanged += delegate { Raise(LIVE_USER_EVENT.RESOLUTION_INDEX, resolution.SelectedIndex); };
            // Unchecking a radio also fires CheckedChanged, so only the radio that became checked
            // sends its action.
            intOff.CheckedChanged += delegate { if (intOff.Checked) Raise(LIVE_USER_EVENT.RESET_INT_DARK_ILLUMINATION, null); };
            intNormal.CheckedChanged += delegate { if (intNormal.Checked) Raise(LIVE_USER_EVENT.SET_INT_DARK_ILLUMINATION, null); };
            intPower.CheckedChanged += delegate { if (intPower.Checked) Raise(LIVE_USER_EVENT.SET_INT_PWR_ILLUMINATION, null); };
            extOff.CheckedChanged += delegate { if (extOff.Checked) Raise(LIVE_USER_EVENT.RESET_EXT_ILLUMINATION, null); };
            extOn.CheckedChanged += delegate { if (extOn.Checked) Raise(LIVE_USER_EVENT.SET_EXT_ILLUMINATION, null); };
            trigger.Changed += delegate (TriggerGroup.Part part, int value)
            {
                // The trigger part picks the action: Mode sends TRIGGER_INDEX, Delay sends
                // TRIGGER_DELAY_VALUE, and any other part sends TRIGGER_DURATION_VALUE, each
                // carrying the part's value.
                Raise(part == TriggerGroup.Part.Mode ? LIVE_USER_EVENT.TRIGGER_INDEX
                    : part == TriggerGroup.Part.Delay ? LIVE_USER_EVENT.TRIGGER_DELAY_VALUE : LIVE_USER_EVENT.TRIGGER_DURATION_VALUE, value);
            };
            // Ties the connect label to the pane's Enabled state: enabled shows the disconnect
            // text.
            this.EnabledChanged += delegate { connectButton.Text = Enabled ? disconnectText : connectText; };
            UpdateCulture();
            // Reset runs after UpdateCulture so the live button starts with the localized start
            // text.
            Reset();
        }

        internal static void Fill(GroupBox group, params Control[] controls)
        {
            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill };
            foreach (Control c in controls)
            {
                // Labels and radio buttons size themselves to their text so the flow layout places
                // them by actual width.
                if (c is Label) ((Label)c).AutoSize = true;
                if (c is RadioButton) ((RadioButton)c).AutoSize = true;
                flow.Controls.Add(c);
            }
            group.Controls.Add(flow);
        }

        internal static bool IsStopText(string text, string stopText)
        {
            // True when the text equals the given stop text ignoring case, or when its upper-case
            // form starts with STOP. For example, "Stop Live" and "STOP" both count as stop, while
            // "Start Live" does not.
            return text.Equals(stopText, StringComparison.OrdinalIgnoreCase) || text.ToUpper().StartsWith("STOP");
        }

        private void Raise(LIVE_USER_EVENT action, object value)
        {
            // Dropped while _updating, so a change made through Quiet never reaches listeners.
            if (!_updating)
                ActivateUserEvent(new UserEventArgs(0, (int)action, value));
        }

        /// <summary>Runs a change made by the program without raising events.</summary>
        private void Quiet(Action change)
        {
            // The finally clears the flag even if the change throws, so later user events are not
            // lost.
            _updating = true;
            try { change(); }
            finally { _updating = false; }
        }

        public CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; UpdateCulture(); }
        }

        private void UpdateCulture()
        {
            LivePane_culture.Culture = culture;
            string[] groupTexts = { LivePane_culture.groupBox1, LivePane_culture.groupBox2, LivePane_culture.groupBox3,
                LivePane_culture.groupBox4, LivePane_culture.groupBox5, LivePane_culture.groupBox6 };
            for (int i = 0; i < groups.Length; i++)
                groups[i].Text = groupTexts[i];
            // Worked out with the old stopText before it is replaced; comparing the current label
            // with the new localized text would miss a running state.
            bool stopping = IsStopText(liveButton.Text, stopText);
            startText = LivePane_culture.skinButton1_start;
            stopText = LivePane_culture.skinButton1_stop;
            liveButton.Text = stopping ? stopText : startText;
            connectText = LivePane_culture.skinButton5_connect;
            disconnectText = LivePane_culture.skinButton5_disconnect;
            // Same rule as the EnabledChanged handler, applied to the new texts.
            connectButton.Text = Enabled ? disconnectText : connectText;
            triggerButton.Text = LivePane_culture.skinButton3;
            referenceButton.Text = LivePane_culture.ResourceManager.GetString("skinButton2", culture);
            applyButton.Text = LivePane_culture.ResourceManager.GetString("skinButton4", culture);
            autoExposureButton.Text = LivePane_culture.ResourceManager.GetString("skinButton6", culture);
            exposureLabel.Text = LivePane_culture.label1;
            gainLabel.Text = LivePane_culture.label2;
            resolutionLabel.Text = LivePane_culture.label3;
            statusLabel.Text = LivePane_culture.label7;
            intOff.Text = LivePane_culture.skinRadioButton1;
            intNormal.Text = LivePane_culture.skinRadioButton2;
            intPower.Text = LivePane_culture.skinRadioButton3;
            extOff.Text = LivePane_culture.skinRadioButton4;
            extOn.Text = LivePane_culture.skinRadioButton5;
            // Clearing the items drops the selection, which would otherwise raise
            // RESOLUTION_INDEX; inside Quiet the old index is restored with nothing sent.
            Quiet(delegate
            {
                int selected = resolution.SelectedIndex;
                resolution.Items.Clear();
                resolution.Items.AddRange(new object[] { LivePane_culture.imageComboBox1_item0, LivePane_culture.imageComboBox1_item1, LivePane_culture.imageComboBox1_item2 });
                resolution.SelectedIndex = selected;
            });
            trigger.SetTexts(LivePane_culture.label4, LivePane_culture.label5, LivePane_culture.label6,
                LiveTriggerModes(LivePane_culture.ResourceManager, culture));
        }

        internal static string[] LiveTriggerModes(System.Resources.ResourceManager rm, CultureInfo culture)
        {
            // Always five entries, read from keys triggerMode_item0 to triggerMode_item4; a key
            // missing from the resources leaves null in its slot.
            string[] modes = new string[5];
            for (int i = 0; i < modes.Length; i++)
                modes[i] = rm.GetString("triggerMode_item" + i, culture);
            return modes;
        }

        /// <summary>Back to the state of a new connection: live stopped, LED off, nothing chosen.</summary>
        public void Reset()
        {
            // Checking the off radios here would send the reset-illumination actions without
            // Quiet.
            Quiet(delegate
            {
                liveButton.Text = startText;
                led.BackColor = ledColors[0];
                intOff.Checked = true;
                extOff.Checked = true;
                triggerButton.Enabled = false;
            });
        }

        /// <summary>
        /// Not silenced and not localized: the text given decides, through IsStopText, whether the
        /// next click sends STOP or RUN.
        /// </summary>
        public void SetLiveButtonText(string text) { liveButton.Text = text; }

        /// <summary>0 grey, 1 red, 2 orange, 3 yellow, 4 green (live), 5 dark grey (stopped).</summary>
        public void SetLedColor(int color)
        {
            // Any code outside 0..5 falls back to grey, e.g. 7 or -1 shows grey.
            led.BackColor = (color >= 0 && color < ledColors.Length) ? ledColors[color] : ledColors[0];
        }

        public void SetTriggerSoftwareEnabled(bool enabled) { triggerButton.Enabled = enabled; }

        public bool AutoExposureEnabled { set { autoExposureButton.Enabled = value; } }

        public bool PowerIllEnabled { set { intPower.Enabled = value; } }

        public int MaximumExpTime
        {
            set
            {
                Quiet(delegate
                {
                    // The maximum never goes below the minimum of 1, e.g. a value of 0 gives a
                    // maximum of 1; the current exposure is then pulled down to fit.
                    exposure.Maximum = Math.Max(exposure.Minimum, value);
                    if (exposure.Value > exposure.Maximum)
                        exposure.Value = exposure.Maximum;
                });
            }
        }

        public int ExposureTime
        {
            get { return (int)exposure.Value; }
            // NumericUpDown rejects a value outside its range, so the value is clamped first, e.g.
            // 200000 with a maximum of 100000 sets 100000.
            set { Quiet(delegate { exposure.Value = Math.Max(exposure.Minimum, Math.Min(exposure.Maximum, value)); }); }
        }

        public int Gain
        {
            get { return (int)gain.Value; }
            // Clamped to the control's range, e.g. -5 becomes the minimum and 300 becomes 255.
            set { Quiet(delegate { gain.Value = Math.Max(gain.Minimum, Math.Min(gain.Maximum, value)); }); }
        }

        public int ResolutionIndex
        {
            get { return resolution.SelectedIndex; }
            // Any index outside the current items clears the selection (-1) instead of throwing.
            set { Quiet(delegate { resolution.SelectedIndex = (value >= 0 && value < resolution.Items.Count) ? value : -1; }); }
        }

        public bool ResolutionIndexEnabled { set { resolution.Enabled = value; } }

        /// <summary>The sensor's internal illumination mode: OFF, NORMAL (or ON) or PWR.</summary>
        public string IntIll
        {
            set
            {
                // Case is ignored and null counts as empty; PWR picks power, NORMAL or ON picks
                // normal, and anything else, including null, picks off.
                string mode = (value ?? "").ToUpper();
                Quiet(delegate { (mode == "PWR" ? intPower : (mode == "NORMAL" || mode == "ON") ? intNormal : intOff).Checked = true; });
            }
        }

        /// <summary>The external illumination mode: OFF, or ON (NORMAL).</summary>
        public string ExtIll
        {
            set
            {
                // ON or NORMAL, in any case, picks on; any other value, including null, picks off.
                string mode = (value ?? "").ToUpper();
                Quiet(delegate { ((mode == "ON" || mode == "NORMAL") ? extOn : extOff).Checked = true; });
            }
        }

        /// <summary>
        /// Read and written straight through to the trigger group, without Quiet.
        /// </summary>
        public int TriggerIndex { get { return trigger.Index; } set { trigger.Index = value; } }

        public bool TriggerIndexEnabled { set { trigger.ModeBox.Enabled = value; } }

        public int TriggerDelay { get { return trigger.Delay; } set { trigger.Delay = value; } }

        public bool TriggerDelayEnabled { set { trigger.DelayBox.Enabled = value; } }

        public int TriggerDuration { get { return trigger.Duration; } set { trigger.Duration = value; } }

        public bool TriggerDurationEnabled { set { trigger.DurationBox.Enabled = value; } }
    }
}
