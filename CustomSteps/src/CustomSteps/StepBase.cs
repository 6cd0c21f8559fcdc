using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CustomSteps
{
    /// <summary>
    /// Common part of the connection and execution steps: the big step number on the left, which
    /// selects the step when clicked, a title and a column of controls. A click raises
    /// StepEvent(step, e_StepClick) once, until the host deselects the step. A disabled step
    /// ignores clicks and greys its number.
    /// </summary>
    public class StepBase : UserControl
    {
        public delegate void StepEventHandler(object sender, StepEventArgs se);
        public event StepEventHandler StepEvent;

        private readonly int _step;
        private bool _selected = false;
        private bool _enabled = true;
        protected CultureInfo culture = CultureInfo.CurrentCulture;
        protected Label numberLabel = new Label();
        protected Label titleLabel = new Label();
        protected TableLayoutPanel controlsPanel = new TableLayoutPanel();

        protected StepBase(int step, string title)
        {
            _step = step;
            numberLabel.Text = step.ToString();
            numberLabel.Dock = DockStyle.Left;
            numberLabel.Width = 45;
            numberLabel.Font = new Font("Tahoma", 18F, FontStyle.Bold);
            numberLabel.TextAlign = ContentAlignment.MiddleCenter;
            numberLabel.Cursor = Cursors.Hand;
            numberLabel.Click += new EventHandler(numberLabel_Click);
            titleLabel.Text = title;
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Height = 18;
            titleLabel.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
            titleLabel.ForeColor = Color.DarkBlue;
            controlsPanel.Dock = DockStyle.Fill;
            controlsPanel.ColumnCount = 1;
            Controls.Add(controlsPanel);
            Controls.Add(titleLabel);
            Controls.Add(numberLabel);
            UpdateLook();
        }

        private void numberLabel_Click(object sender, EventArgs e)
        {
            if (!_enabled || _selected) return;
            StepSelected = true;
            RaiseStepEvent(CustomSteps.StepEvent.e_StepClick, null);
        }

        /// <summary>Raises StepEvent from this step with the event type and value.</summary>
        protected void RaiseStepEvent(CustomSteps.StepEvent type, object value)
        {
            ActivateStepEvent(new StepEventArgs(_step, (int)type, value));
        }

        protected void AddControl(Control c)
        {
            c.Dock = DockStyle.Fill;
            controlsPanel.RowCount = controlsPanel.Controls.Count + 1;
            controlsPanel.Controls.Add(c, 0, controlsPanel.Controls.Count);
        }

        private void UpdateLook()
        {
            numberLabel.BackColor = !_enabled ? Color.Silver : (_selected ? Color.DarkBlue : Color.SteelBlue);
            numberLabel.ForeColor = !_enabled ? Color.Gainsboro : Color.White;
        }

        /// <summary>Raises StepEvent only when a handler is attached.</summary>
        public virtual void ActivateStepEvent(StepEventArgs stepArgs)
        {
            if (StepEvent != null) StepEvent(this, stepArgs);
        }

        /// <summary>Setting it changes only the look; it raises no StepEvent.</summary>
        public bool StepSelected
        {
            get { return _selected; }
            set { _selected = value; UpdateLook(); }
        }

        /// <summary>A disabled step keeps its state but its controls do not react.</summary>
        public bool StepEnabled
        {
            get { return _enabled; }
            set { _enabled = value; controlsPanel.Enabled = value; UpdateLook(); }
        }

        public CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; }
        }
    }
}
