/*
 * Shows and edits the timing of the inspection model's four logical outputs, and shows the last
 * result strings sent on Ethernet and on the serial line. The constructor builds a grid with one
 * row per output (name, delay, duration, level) and stacks two group boxes in a column. It then
 * applies the culture and shows the model. Every user edit goes through Edit, which writes into
 * the output that OutputsPane.OutputOf returns and then raises UserEvent. ShowModel and
 * UpdateCulture set _updating while they fill controls, so their own changes are not sent back.
 * UpdateRichTextBox may be called from any thread and passes itself to the UI thread.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using InspManagerDLL;
using PelraLor.Labels;
using VisionToolLibrary5;

namespace PelraLor
{
    /// <summary>
    /// Expert view of the outputs: delay, duration and active level of each output, and the last
    /// result strings sent on Ethernet and on the serial line. An edit goes to the model, then
    /// UserEvent is raised (action: the output's index, value: the new value).
    /// </summary>
    public class OutputsPanelAdv : ControlPanel
    {
        /// <summary>
        /// Signature used to call UpdateRichTextBox again on the UI thread.
        /// </summary>
        private delegate void UpdateRichTextBoxCallBack(string ethernet, string serial);
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private SVSInspection model;
        /// <summary>
        /// True while controls are filled from code; Edit ignores change events while it is set.
        /// </summary>
        private bool _updating;
        private readonly GroupBox timingGroup = new GroupBox { Width = 290, Height = 150 }, resultGroup = new GroupBox { Width = 290, Height = 170 };
        private readonly Label delayLabel = new Label(), durationLabel = new Label(), levelLabel = new Label(), ethernetLabel = new Label(), serialLabel = new Label();
        /// <summary>
        /// Row i of each array (i = 0 to 3) belongs to the output that OutputOf returns for index
        /// i.
        /// </summary>
        private readonly Label[] outputLabels = new Label[4];
        private readonly NumericUpDown[] delays = new NumericUpDown[4], durations = new NumericUpDown[4];
        private readonly ComboBox[] levels = new ComboBox[4];
        private readonly RichTextBox ethernetBox = new RichTextBox { ReadOnly = true, Height = 50, Width = 270 }, serialBox = new RichTextBox { ReadOnly = true, Height = 50, Width = 270 };

        public OutputsPanelAdv()
        {
            this._viewType = ToolControlPanelType.EXPERT_MODE_TYPE;
            this.BackColor = Color.White;
            this.Font = new Font("Verdana", 7F);
            this.ForeColor = Color.DarkBlue;
            this.Size = new Size(302, 340);
            TableLayoutPanel grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 5 };
            grid.Controls.Add(delayLabel, 1, 0);
            grid.Controls.Add(durationLabel, 2, 0);
            grid.Controls.Add(levelLabel, 3, 0);
            for (int i = 0; i < 4; i++)
            {
                // Copy of the loop variable, so each handler keeps its own row; without it every
                // lambda would see the final value 4.
                int index = i;
                outputLabels[i] = new Label { AutoSize = true };
                // Delay and duration run from 0 to 10000, and ShowModel clamps model values into
                // this range.
                delays[i] = new NumericUpDown { Maximum = 10000, Width = 60 };
                durations[i] = new NumericUpDown { Maximum = 10000, Width = 60 };
                levels[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
                // Two items whose texts UpdateCulture sets; the selected index is written as
                // ActivationLogic, so items 0 and 1 are the two levels.
                levels[i].Items.AddRange(new object[] { "", "" });
                // The lambda changes the model, and the int is the value reported in UserEvent.
                delays[i].ValueChanged += delegate { Edit(index, o => o.Delay = (int)delays[index].Value, (int)delays[index].Value); };
                durations[i].ValueChanged += delegate { Edit(index, o => o.Duration = (int)durations[index].Value, (int)durations[index].Value); };
                levels[i].SelectedIndexChanged += delegate { Edit(index, o => o.ActivationLogic = levels[index].SelectedIndex, levels[index].SelectedIndex); };
                grid.Controls.Add(outputLabels[i], 0, i + 1);
                grid.Controls.Add(delays[i], 1, i + 1);
                grid.Controls.Add(durations[i], 2, i + 1);
                grid.Controls.Add(levels[i], 3, i + 1);
            }
            timingGroup.Controls.Add(grid);
            LivePane.Fill(resultGroup, ethernetLabel, ethernetBox, serialLabel, serialBox);
            FlowLayoutPanel column = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            column.Controls.Add(timingGroup);
            column.Controls.Add(resultGroup);
            this.Controls.Add(column);
            // UpdateCulture runs first so the level boxes have texts before ShowModel selects in
            // them; with no model yet, ShowModel only disables the rows.
            UpdateCulture();
            ShowModel();
        }

        /// <summary>
        /// Applies one user edit: change writes the new value into the output of row index, then
        /// UserEvent carries the row as action and the value. Example: typing 250 in the second
        /// delay box sets Delay on output 1 and raises action 1, value 250.
        /// </summary>
        private void Edit(int index, Action<LogicalOutput> change, int value)
        {
            LogicalOutput output = OutputsPane.OutputOf(model, index);
            // Skips edits raised while the panel fills itself, and rows that have no output in the
            // model.
            if (_updating || output == null)
                return;
            change(output);
            ActivateUserEvent(new UserEventArgs(0, index, value));
        }

        private void ShowModel()
        {
            _updating = true;
            for (int i = 0; i < 4; i++)
            {
                LogicalOutput output = OutputsPane.OutputOf(model, i);
                // Rows with no output are disabled and keep whatever they showed before.
                delays[i].Enabled = durations[i].Enabled = levels[i].Enabled = output != null;
                if (output == null)
                    continue;
                // Clamped to the box's range, because setting Value outside Minimum..Maximum
                // throws. A Delay of 12000 shows as 10000 and -5 as 0, and nothing is written
                // back, since _updating is set.
                delays[i].Value = Math.Max(0, Math.Min(delays[i].Maximum, output.Delay));
                durations[i].Value = Math.Max(0, Math.Min(durations[i].Maximum, output.Duration));
                // Only 0 and 1 can be shown; any other ActivationLogic clears the selection.
                levels[i].SelectedIndex = output.ActivationLogic >= 0 && output.ActivationLogic < 2 ? output.ActivationLogic : -1;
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
            OutputsPane2_culture.Culture = culture;
            timingGroup.Text = OutputsPane2_culture.groupBox2;
            resultGroup.Text = OutputsPane2_culture.groupBox3;
            delayLabel.Text = OutputsPane2_culture.label5;
            durationLabel.Text = OutputsPane2_culture.label6;
            levelLabel.Text = OutputsPane2_culture.label7;
            ethernetLabel.Text = OutputsPane2_culture.label8;
            serialLabel.Text = OutputsPane2_culture.label9;
            string[] outputNames = { OutputsPane2_culture.label13, OutputsPane2_culture.label14, OutputsPane2_culture.label15, OutputsPane2_culture.label16 };
            // Guards Edit while the level items are renamed, so any index change this causes is
            // not sent as an edit.
            _updating = true;
            for (int i = 0; i < 4; i++)
            {
                outputLabels[i].Text = outputNames[i];
                levels[i].Items[0] = OutputsPane2_culture.skinRadioButton1;
                levels[i].Items[1] = OutputsPane2_culture.skinRadioButton2;
            }
            _updating = false;
        }

        public SVSInspection Model
        {
            get { return model; }
            // Every new model refreshes the rows, including null, which disables them all.
            set { model = value; ShowModel(); }
        }

        /// <summary>Shows the result strings of the last run; callable from a worker thread.</summary>
        public void UpdateRichTextBox(string ethernet, string serial)
        {
            // Called off the UI thread, the call is made again on it through a synchronous Invoke,
            // and this call returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateRichTextBoxCallBack(UpdateRichTextBox), new object[] { ethernet, serial });
                return;
            }
            ethernetBox.Text = ethernet;
            serialBox.Text = serial;
        }
    }
}
