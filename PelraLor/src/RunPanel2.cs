/*
 * Panel of the test step: a run button that starts or stops, a software trigger button, an image
 * load button, a reference picture and three combo boxes for the modes of outputs 1-3. Clicks only
 * raise UserEvent, but a mode change is first written into the model's LogicalOutput, with
 * ParamChanged notices for the old and the new mode. The owner must set ItemCollection before the
 * combos have any items, and uses Model, State and the other setters to drive what is shown.
 * ShowModel sets _updating so that its own selections are not taken as user changes. The meaning
 * of the run button is read from its text, which UpdateCulture and State keep consistent.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DotNetSkin.SkinControls;
using InspManagerDLL;
using PelraLor.Labels;
using VisionToolLibrary5;

namespace PelraLor
{
    /// <summary>
    /// The test step: start and stop the test, software trigger, load images, the reference image
    /// and the modes of outputs 1-3. UserEvent actions: 0 start, 1 stop, 2 software trigger, 3/4/5
    /// mode of output 1/2/3 changed (written into the model first), 6 load images.
    /// </summary>
    public class RunPanel2 : ControlPanel
    {
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private SVSInspection model;
        /// <summary>
        /// Last value given to State; it chooses between the execute text and the start text.
        /// </summary>
        private int state;
        private bool _updating;
        /// <summary>
        /// English defaults until UpdateCulture replaces them; stopText is also what the run
        /// button's text is compared with to tell that a test is running.
        /// </summary>
        private string startText = "Start", stopText = "Stop", executeText = "Execute";
        private readonly GroupBox groupBox1 = new GroupBox { Width = 290, Height = 200 }, groupBox2 = new GroupBox { Width = 290, Height = 110 };
        private readonly SkinButton runButton = new SkinButton(), triggerButton = new SkinButton(), loadButton = new SkinButton();
        private readonly Label referenceLabel = new Label();
        private readonly PictureBox reference = new PictureBox { Size = new Size(160, 120), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
        private readonly Label[] outputLabels = { new Label(), new Label(), new Label() };
        private readonly ComboBox[] outputBoxes = { new ComboBox(), new ComboBox(), new ComboBox() };

        public RunPanel2()
        {
            this._viewType = ViewType.PlainControlView;
            this.BackColor = Color.White;
            this.Font = new Font("Verdana", 7F);
            this.ForeColor = Color.DarkBlue;
            this.Size = new Size(302, 330);
            LivePane.Fill(groupBox1, runButton, triggerButton, loadButton, referenceLabel, reference);
            TableLayoutPanel outputs = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            for (int i = 0; i < outputBoxes.Length; i++)
            {
                // Copy of the loop counter for each row, so each handler reports its own row.
                int index = i;
                outputLabels[i].AutoSize = true;
                outputBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                outputBoxes[i].Dock = DockStyle.Fill;
                outputBoxes[i].SelectedIndexChanged += delegate { OutputChanged(index); };
                outputs.Controls.Add(outputLabels[i], 0, i);
                outputs.Controls.Add(outputBoxes[i], 1, i);
            }
            groupBox2.Controls.Add(outputs);
            FlowLayoutPanel column = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            column.Controls.Add(groupBox1);
            column.Controls.Add(groupBox2);
            this.Controls.Add(column);
            // Stays off until the owner turns it on through TriggerSoftware.
            triggerButton.Enabled = false;
            // The button reads its own text: while it shows the stop text a click asks to stop
            // (action 1), otherwise to start (action 0).
            runButton.Click += delegate { Raise(LivePane.IsStopText(runButton.Text, stopText) ? 1 : 0); };
            triggerButton.Click += delegate { Raise(2); };
            loadButton.Click += delegate { Raise(6); };
            UpdateCulture();
        }

        private void Raise(int action)
        {
            ActivateUserEvent(new UserEventArgs(0, action, null));
        }

        /// <summary>
        /// The items are the output modes in OUTPUT_MODES order (Disabled, Toggle, Part Detect,
        /// Part Pass, Part Fail, Busy-Ready, Error), so an item's index is its mode.
        /// </summary>
        private void OutputChanged(int index)
        {
            // Ignored while the panel fills itself, when there is no model, or when the selection
            // was cleared.
            if (_updating || model == null || outputBoxes[index].SelectedIndex < 0)
                return;
            LogicalOutput output = model.InspectionOutputParams[index];
            OUTPUT_MODES mode = (OUTPUT_MODES)outputBoxes[index].SelectedIndex;
            // Selecting the current mode again sends nothing.
            if (output.Mode == mode)
                return;
            // The old mode is announced as removed before Mode changes and the new mode after it,
            // so listeners see the two notices in that order; only then does the owner get action
            // 3, 4 or 5.
            output.ParamChanged(this, new ParamEventArgs(PARAM_EVENT_TYPE.INPUT_REMOVED, ModeName(output.Mode, null)));
            output.Mode = mode;
            output.ParamChanged(this, new ParamEventArgs(PARAM_EVENT_TYPE.INPUT_MODE, ModeName(mode, (string)outputBoxes[index].SelectedItem)));
            Raise(3 + index);
        }

        /// <summary>
        /// Prefers the library's name for the mode; when that name is empty it falls back to the
        /// shown item text, then to the enum name. The removed mode passes no shown text, so it
        /// gets the enum name.
        /// </summary>
        private static string ModeName(OUTPUT_MODES mode, string shown)
        {
            string name = LogicalOutputMode.GetModeName(mode);
            return name.Length > 0 ? name : (shown ?? mode.ToString());
        }

        private void ShowModel()
        {
            _updating = true;
            for (int i = 0; i < outputBoxes.Length; i++)
            {
                LogicalOutput output = OutputsPane.OutputOf(model, i);
                int mode = output == null ? -1 : (int)output.Mode;
                // No output, or a mode with no matching item, leaves the box unselected (-1).
                outputBoxes[i].SelectedIndex = mode < outputBoxes[i].Items.Count ? mode : -1;
            }
            _updating = false;
        }

        public CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; UpdateCulture(); }
        }

        private void UpdateCulture()
        {
            RunPanel2_culture.Culture = culture;
            groupBox1.Text = RunPanel2_culture.groupBox1;
            groupBox2.Text = RunPanel2_culture.groupBox2;
            outputLabels[0].Text = RunPanel2_culture.label1;
            outputLabels[1].Text = RunPanel2_culture.label2;
            outputLabels[2].Text = RunPanel2_culture.label3;
            referenceLabel.Text = RunPanel2_culture.label5;
            loadButton.Text = RunPanel2_culture.skinButton1;
            triggerButton.Text = RunPanel2_culture.triggerButton;
            // Read before stopText changes, because afterwards the text in the old language would
            // no longer match and a running test would show Start.
            bool stopping = LivePane.IsStopText(runButton.Text, stopText);
            startText = RunPanel2_culture.skinButton2_start;
            stopText = RunPanel2_culture.skinButton2_stop;
            executeText = RunPanel2_culture.skinButton2_execute;
            // Example: while running the button shows the new stop text; otherwise state 0 shows
            // the execute text and 1 or 2 show the start text.
            runButton.Text = stopping ? stopText : (state == 0 ? executeText : startText);
        }

        /// <summary>The output mode names offered for outputs 1-3.</summary>
        public ArrayList ItemCollection
        {
            set
            {
                foreach (ComboBox box in outputBoxes)
                {
                    // Clearing drops the selection, so ShowModel below selects each output's mode
                    // again.
                    box.Items.Clear();
                    box.Items.AddRange(value.ToArray());
                }
                ShowModel();
            }
        }

        public SVSInspection Model
        {
            get { return model; }
            set { model = value; ShowModel(); }
        }

        public bool OutputsEnabled { set { groupBox2.Enabled = value; } }

        public Image ReferenceImage { set { reference.Image = value; } }

        public string RunButtonText { set { runButton.Text = value; } }

        /// <summary>0 offline (the button executes on stored images), 1 online, 2 running.</summary>
        public int State
        {
            set
            {
                // A button that shows the stop text keeps it; only RunButtonText replaces it.
                state = value;
                if (!LivePane.IsStopText(runButton.Text, stopText))
                    runButton.Text = state == 0 ? executeText : startText;
            }
        }

        public bool TriggerSoftware { set { triggerButton.Enabled = value; } }
    }
}
