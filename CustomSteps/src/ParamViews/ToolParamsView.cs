using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// Base of the parameter views that ParamViewFactory gives the tools: a titled table with one
    /// row per parameter of the tool T. A row has a label from CustomSteps.Labels.ParamViews.culture
    /// (the row key; the title is the class name), a control, the ParamEventArgs code that the
    /// tool's ParamChanged reads and a getter that shows the tool's value. A user edit raises
    /// ParamEvent with that code and the value in the type the tool casts it to; a row with a
    /// setter writes the tool first, for the codes whose ParamChanged only announces the change.
    /// A subclass only lists its rows.
    /// </summary>
    public class ToolParamsView<T> : ParamView where T : LogicalTool
    {
        /// <summary>
        /// One parameter. Readouts have code -1 and are refreshed with the results too.
        /// </summary>
        protected class Row
        {
            public string Key;
            public int Code;
            public Label Label;
            public Control Box;
            public Func<T, object> Get;
            public Action<T, object> Set;
            /// <summary>Type of the event value; null sends what the control gives.</summary>
            public Type ValueType;
            /// <summary>The control shows the tool's value times Scale (100 shows 0..1 as %).</summary>
            public decimal Scale = 1;
            /// <summary>Event values of a choice, by index.</summary>
            public object[] Values;
        }

        private static readonly ResourceManager labels = new ResourceManager("CustomSteps.Labels.ParamViews.culture", typeof(ToolParamsView<T>).Assembly);

        private readonly List<Row> rows = new List<Row>();
        private readonly GroupBox group = new GroupBox();
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private bool _updatingParams;

        public ToolParamsView(bool expert)
        {
            _viewType = expert ? ToolControlPanelType.EXPERT_MODE_TYPE : ToolControlPanelType.STANDARD_MODE_TYPE;
            // The table grows with its rows inside a scrolling panel.
            table.Dock = DockStyle.Top;
            table.AutoSize = true;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            Panel scroll = new Panel();
            scroll.Dock = DockStyle.Fill;
            scroll.AutoScroll = true;
            scroll.Controls.Add(table);
            group.Dock = DockStyle.Fill;
            group.ForeColor = SystemColors.ActiveCaption;
            group.Controls.Add(scroll);
            Controls.Add(group);
            Font = new Font("Verdana", 7F);
            Size = new Size(302, 284);
            group.Text = Caption(GetType().Name);
        }

        private CultureInfo Culture
        {
            get { return _model != null ? _model.Culture : CultureInfo.CurrentUICulture; }
        }

        #region Rows

        /// <summary>A number box; its event value is converted to type, int when none is given.</summary>
        protected Row Number(string key, int code, Func<T, object> get, decimal min, decimal max, Type type = null, decimal scale = 1, int decimals = 0)
        {
            NumericUpDown box = new NumericUpDown();
            box.Minimum = min;
            box.Maximum = max;
            box.DecimalPlaces = decimals;
            Row row = AddRow(key, code, get, box);
            row.ValueType = type ?? typeof(int);
            row.Scale = scale;
            box.ValueChanged += (s, e) => Commit(row, box.Value / row.Scale);
            return row;
        }

        /// <summary>A drop-down list; choice i sends values[i], or i when no values are given.</summary>
        protected Row Choice(string key, int code, Func<T, object> get, string[] keys, object[] values = null)
        {
            ComboBox box = new ComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Tag = keys;
            Row row = AddRow(key, code, get, box);
            if (values == null)
            {
                values = new object[keys.Length];
                for (int i = 0; i < keys.Length; i++)
                    values[i] = i;
            }
            row.Values = values;
            box.SelectedIndexChanged += (s, e) =>
            {
                if (box.SelectedIndex >= 0)
                    Commit(row, row.Values[box.SelectedIndex]);
            };
            return row;
        }

        /// <summary>A check box; its event value is a bool, or 1/0 when type is int.</summary>
        protected Row Check(string key, int code, Func<T, object> get, Type type = null)
        {
            CheckBox box = new CheckBox();
            Row row = AddRow(key, code, get, box);
            row.ValueType = type ?? typeof(bool);
            box.CheckedChanged += (s, e) => Commit(row, box.Checked);
            return row;
        }

        /// <summary>
        /// A text box. The text is sent on Enter; leaving the box shows the tool's value again, so
        /// an edit not confirmed with Enter is dropped, as in SMCounterParams.
        /// </summary>
        protected Row Entry(string key, int code, Func<T, object> get)
        {
            TextBox box = new TextBox();
            Row row = AddRow(key, code, get, box);
            box.KeyPress += (s, e) =>
            {
                // One-byte characters only, when the tool asks for them.
                if (_model != null && _model.ASCIIOnly && e.KeyChar > 127)
                    e.Handled = true;
                else if (e.KeyChar == Convert.ToChar(Keys.Return))
                    Commit(row, box.Text);
            };
            box.LostFocus += (s, e) => Show(row);
            return row;
        }

        /// <summary>A button that sends value with code.</summary>
        protected Row Button(string key, int code, object value)
        {
            Button box = new Button();
            Row row = AddRow(key, code, null, box);
            box.Click += (s, e) => Commit(row, value);
            return row;
        }

        /// <summary>A value of the tool shown read-only; a bool shows as pass (true) or fail.</summary>
        protected Row Readout(string key, Func<T, object> get)
        {
            Label box = new Label();
            box.TextAlign = ContentAlignment.MiddleLeft;
            return AddRow(key, -1, get, box);
        }

        /// <summary>Adds a labelled control to the table; code -1 marks a readout.</summary>
        protected Row AddRow(string key, int code, Func<T, object> get, Control box)
        {
            Row row = new Row();
            row.Key = key;
            row.Code = code;
            row.Get = get;
            row.Box = box;
            row.Label = new Label();
            row.Label.ForeColor = Color.DarkBlue;
            row.Label.TextAlign = ContentAlignment.MiddleRight;
            row.Label.Dock = DockStyle.Fill;
            box.Dock = DockStyle.Top;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(row.Label, 0, rows.Count);
            table.Controls.Add(box, 1, rows.Count);
            table.RowCount = rows.Count + 1;
            rows.Add(row);
            Translate(row);
            return row;
        }

        #endregion

        #region ParamView Override Methods

        public override void UpdateParams()
        {
            foreach (Row row in rows)
                Show(row);
        }

        public override void UpdateResult()
        {
            foreach (Row row in rows)
            {
                if (row.Code == -1)
                    Show(row);
            }
        }

        public override void UpdateName()
        {
            UpdateParams();
        }

        public override void UpdateCulture()
        {
            CultureInfo culture = Culture;
            SuspendLayout();
            // Chinese and Japanese text gets 8 pt, every other language 7 pt, as in the other views.
            if (culture.TwoLetterISOLanguageName.Equals("zh") || culture.TwoLetterISOLanguageName.Equals("ja"))
                Font = new Font("Verdana", 8F);
            else
                Font = new Font("Verdana", 7F);
            group.Text = Caption(GetType().Name);
            foreach (Row row in rows)
                Translate(row);
            ResumeLayout();
        }

        /// <summary>
        /// Parameters can be changed in pre-run (teach) mode 1 only, as in SMCounterParams.
        /// </summary>
        public override void UpdatePreRunModeFlag()
        {
            if (_model == null)
                return;
            foreach (Row row in rows)
            {
                if (row.Code != -1)
                    row.Box.Enabled = _model.PreRunMode == (int)ToolRunMode.PreRun;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>Raises the row's event unless the controls are being filled from the tool.</summary>
        private void Commit(Row row, object shown)
        {
            if (_updatingParams)
                return;
            object value = row.ValueType == null ? shown : Convert.ChangeType(shown, row.ValueType, CultureInfo.InvariantCulture);
            T tool = _model as T;
            if (row.Set != null && tool != null)
                row.Set(tool, value);
            ActivateParamEvent(new ParamEventArgs(row.Code, value));
        }

        /// <summary>Fills the row's control from the attached tool; without one it is left as it is.</summary>
        private void Show(Row row)
        {
            T tool = _model as T;
            if (tool == null || row.Get == null)
                return;
            bool updating = _updatingParams;
            _updatingParams = true;
            object value = row.Get(tool);
            if (row.Box is NumericUpDown)
            {
                NumericUpDown box = (NumericUpDown)row.Box;
                box.Value = Math.Min(box.Maximum, Math.Max(box.Minimum, Convert.ToDecimal(value) * row.Scale));
            }
            else if (row.Box is ComboBox)
                ((ComboBox)row.Box).SelectedIndex = Array.IndexOf(row.Values, value);
            else if (row.Box is CheckBox)
                ((CheckBox)row.Box).Checked = Convert.ToBoolean(value);
            else if (value is bool)
            {
                row.Box.Text = Caption((bool)value ? "Pass" : "Fail");
                row.Box.ForeColor = (bool)value ? Color.Green : Color.Red;
            }
            else
                row.Box.Text = string.Format(CultureInfo.InvariantCulture, "{0:0.##}", value);
            _updatingParams = updating;
        }

        private void Translate(Row row)
        {
            if (row.Box is Button)
                row.Box.Text = Caption(row.Key);
            else
                row.Label.Text = Caption(row.Key);
            ComboBox box = row.Box as ComboBox;
            if (box != null)
            {
                bool updating = _updatingParams;
                _updatingParams = true;
                int index = box.SelectedIndex;
                box.Items.Clear();
                foreach (string key in (string[])box.Tag)
                    box.Items.Add(Caption(key));
                box.SelectedIndex = index;
                _updatingParams = updating;
            }
        }

        /// <summary>The label text of key; the key itself when the resources lack it.</summary>
        private string Caption(string key)
        {
            return labels.GetString(key, Culture) ?? key;
        }

        #endregion
    }
}
