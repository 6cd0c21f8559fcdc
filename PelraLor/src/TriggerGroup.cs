/*
 * A two-column table pairs a label with each trigger control: the mode drop-down and the delay and
 * duration spinners, both capped at 10000. Every control's change handler calls Raise, which
 * forwards to Changed only while _updating is false. The Index, Delay and Duration setters and
 * SetTexts set that flag around their writes. SetTexts also relabels the group and can swap in new
 * mode names while keeping the selection.
 */
using System;
using System.Windows.Forms;

namespace PelraLor
{
    /// <summary>
    /// The trigger settings shared by the live pane and the reference image setup: mode (0
    /// continuous, 1 hardware rising edge, 2 hardware falling edge, 3 and 4 software), delay and
    /// duration. Values set by the program raise nothing; the user's changes raise Changed.
    /// </summary>
    internal class TriggerGroup : TableLayoutPanel
    {
        public enum Part { Mode, Delay, Duration }

        public readonly Label ModeLabel = new Label();
        public readonly Label DelayLabel = new Label();
        public readonly Label DurationLabel = new Label();
        public readonly ComboBox ModeBox = new ComboBox();
        public readonly NumericUpDown DelayBox = new NumericUpDown();
        public readonly NumericUpDown DurationBox = new NumericUpDown();
        private bool _updating;

        public event Action<Part, int> Changed;

        public TriggerGroup()
        {
            ColumnCount = 2;
            RowCount = 3;
            Dock = DockStyle.Fill;
            ModeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ModeBox.Items.AddRange(new object[] { "Continuous", "Hardware (rising edge)", "Hardware (falling edge)", "Software", "Software (single)" });
            DelayBox.Maximum = 10000;
            DurationBox.Maximum = 10000;
            Label[] labels = { ModeLabel, DelayLabel, DurationLabel };
            Control[] boxes = { ModeBox, DelayBox, DurationBox };
            // Row i holds labels[i] in column 0 and boxes[i] in column 1, so mode, delay and
            // duration fill rows 0, 1 and 2.
            for (int i = 0; i < 3; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Anchor = AnchorStyles.Left;
                boxes[i].Dock = DockStyle.Fill;
                Controls.Add(labels[i], 0, i);
                Controls.Add(boxes[i], 1, i);
            }
            ModeBox.SelectedIndexChanged += delegate { Raise(Part.Mode, ModeBox.SelectedIndex); };
            DelayBox.ValueChanged += delegate { Raise(Part.Delay, (int)DelayBox.Value); };
            DurationBox.ValueChanged += delegate { Raise(Part.Duration, (int)DurationBox.Value); };
        }

        private void Raise(Part part, int value)
        {
            if (!_updating && Changed != null)
                Changed(part, value);
        }

        public void SetTexts(string mode, string delay, string duration, params string[] modes)
        {
            ModeLabel.Text = mode;
            DelayLabel.Text = delay;
            DurationLabel.Text = duration;
            // New mode names are used only if none is null and there are exactly as many as the
            // current items (five); passing four names changes just the labels.
            if (Array.IndexOf(modes, null) >= 0 || modes.Length != ModeBox.Items.Count)
                return;
            _updating = true;
            // Clearing the items drops the selection, so the old index is saved and put back, and
            // it stays valid because the count is unchanged.
            int selected = ModeBox.SelectedIndex;
            ModeBox.Items.Clear();
            ModeBox.Items.AddRange(modes);
            ModeBox.SelectedIndex = selected;
            _updating = false;
        }

        public int Index
        {
            get { return ModeBox.SelectedIndex; }
            // An out-of-range index becomes -1, which clears the selection instead of throwing.
            set { _updating = true; ModeBox.SelectedIndex = (value >= 0 && value < ModeBox.Items.Count) ? value : -1; _updating = false; }
        }

        public int Delay
        {
            get { return (int)DelayBox.Value; }
            // NumericUpDown throws on values outside Minimum..Maximum, so the value is clamped
            // first; 12000 becomes 10000.
            set { _updating = true; DelayBox.Value = Math.Max(DelayBox.Minimum, Math.Min(DelayBox.Maximum, value)); _updating = false; }
        }

        public int Duration
        {
            get { return (int)DurationBox.Value; }
            set { _updating = true; DurationBox.Value = Math.Max(DurationBox.Minimum, Math.Min(DurationBox.Maximum, value)); _updating = false; }
        }
    }
}
