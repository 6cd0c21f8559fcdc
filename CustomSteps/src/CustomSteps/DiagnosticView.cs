/*
 * Shows the statistics of an SVSInspection in a WinForms panel with two modes: a data panel with
 * counter labels and two grids, and a graphics panel with two ZedGraph charts. Setting Model
 * subscribes to the inspection's InspectionEvent, and every event goes through
 * model_InspectionEvent to UpdateView, on the UI thread. UpdateView rebuilds the counters, the
 * tool rows and the bars on each call, but only adds to the time curve on result events, so that
 * curve keeps growing until the host calls ResetGraphPoints. The Culture setter reloads every text
 * from the resource manager and then refreshes the view.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using InspManagerDLL;
using VisionToolLibrary5;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace CustomSteps
{
    /// <summary>
    /// Statistics of a run on the sensor. "Data" shows the part counters, the times and each tool's
    /// pass and fail counts; "Graphic" shows the execution time of every part and a bar chart of
    /// the tools' pass and fail counts. Both refresh when the model loads results. Reset raises
    /// UserEvent action 0; the host clears the counters and calls ResetGraphPoints.
    /// </summary>
    public class DiagnosticView : UserControl
    {
        public delegate void UserEventHandler(object sender, UserEventArgs se);
        /// <summary>
        /// Raised only by the reset button, with UserEventArgs(0, 0, null); the view never clears
        /// any counter itself.
        /// </summary>
        public event UserEventHandler UserEvent;

        /// <summary>The model's event codes for loaded results and fast (statistics) results.</summary>
        private const int RESULTS_EVENT = 21, FAST_RESULTS_EVENT = 22;

        /// <summary>
        /// Kept so the Model setter can unsubscribe from the old inspection before subscribing to
        /// the new one.
        /// </summary>
        private SVSInspection _model;
        private CultureInfo culture;
        private ResourceManager rm = new ResourceManager("CustomSteps.Labels.DiagnosticView.culture", typeof(DiagnosticView).Assembly);
        /// <summary>
        /// These three list objects are handed to AddCurve and AddBar in the constructor, and the
        /// curves read them from then on. They must be changed in place with Add or Clear;
        /// assigning new lists would leave the charts drawing the old ones.
        /// </summary>
        private PointPairList _timePoints = new PointPairList();
        private PointPairList _passPoints = new PointPairList();
        private PointPairList _failPoints = new PointPairList();

        private Label label1 = new Label(), label2 = new Label();
        private Label nbrExecuted = new Label(), nbrSuccess = new Label(), nbrFailure = new Label();
        private RadioButton dataRadioButton = new RadioButton(), graphicsRadioButton = new RadioButton();
        private Button resetButton = new Button();
        private DataGridView dataGridView1 = new DataGridView(), dataGridView2 = new DataGridView();
        private ZedGraphControl timeGraph = new ZedGraphControl(), statGraph = new ZedGraphControl();
        private TableLayoutPanel dataPanel = new TableLayoutPanel(), graphicsPanel = new TableLayoutPanel();

        public DiagnosticView(CultureInfo culture)
        {
            // A 28 px strip docked at the top holds the caption, the two mode buttons and Reset.
            FlowLayoutPanel top = new FlowLayoutPanel();
            top.Dock = DockStyle.Top;
            top.Height = 28;
            foreach (Control c in new Control[] { label1, dataRadioButton, graphicsRadioButton, resetButton })
            {
                c.AutoSize = true;
                top.Controls.Add(c);
            }
            dataRadioButton.Checked = true;
            dataRadioButton.CheckedChanged += new EventHandler(dataRadioButton_CheckedChanged);
            resetButton.Click += new EventHandler(resetButton_Click);

            foreach (DataGridView grid in new DataGridView[] { dataGridView1, dataGridView2 })
            {
                grid.ColumnCount = 3;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.RowHeadersVisible = false;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grid.Dock = DockStyle.Fill;
            }
            // UpdateView writes Rows[0], Rows[1] and Rows[2] by index, so this grid must keep
            // exactly three rows. dataGridView2 has no fixed rows because it is rebuilt on every
            // update.
            dataGridView1.Rows.Add(3);
            dataPanel.Dock = DockStyle.Fill;
            dataPanel.ColumnCount = 1;
            foreach (Control c in new Control[] { nbrExecuted, nbrSuccess, nbrFailure, label2 })
            {
                c.AutoSize = true;
                dataPanel.Controls.Add(c);
            }
            dataPanel.Controls.Add(dataGridView1);
            dataPanel.Controls.Add(dataGridView2);

            graphicsPanel.Dock = DockStyle.Fill;
            graphicsPanel.ColumnCount = 1;
            graphicsPanel.RowCount = 2;
            graphicsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            graphicsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            foreach (ZedGraphControl g in new ZedGraphControl[] { timeGraph, statGraph })
            {
                g.Dock = DockStyle.Fill;
                g.IsShowPointValues = true;
                g.IsEnableHZoom = g.IsEnableVZoom = false;
                graphicsPanel.Controls.Add(g);
            }
            // Pass bars are added before fail bars, so CurveList[0] is pass and CurveList[1] is
            // fail; the Culture setter relies on that order.
            timeGraph.GraphPane.AddCurve("", _timePoints, Color.Blue, SymbolType.Diamond);
            statGraph.GraphPane.AddBar("", _passPoints, Color.Chartreuse);
            statGraph.GraphPane.AddBar("", _failPoints, Color.Red);
            // On a text axis, bars at x = 1..n take the TextLabels that UpdateView sets from the
            // tool names.
            statGraph.GraphPane.XAxis.Type = AxisType.Text;
            graphicsPanel.Visible = false;

            // The top strip is added last, so it docks first; the Fill panels then share the area
            // below it.
            Controls.Add(graphicsPanel);
            Controls.Add(dataPanel);
            Controls.Add(top);
            // Runs last because it writes column headers and curve labels, which need the grids
            // and curves created above. It also calls UpdateView with no model.
            Culture = culture;
        }

        /// <summary>
        /// Both radio buttons sit in the same container, so checking either one also raises this
        /// event on dataRadioButton.
        /// </summary>
        private void dataRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            dataPanel.Visible = dataRadioButton.Checked;
            graphicsPanel.Visible = !dataRadioButton.Checked;
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            // The null check avoids calling a handler that nobody has attached.
            if (UserEvent != null) UserEvent(this, new UserEventArgs(0, 0, null));
        }

        /// <summary>The inspection whose results are shown; null shows nothing.</summary>
        public SVSInspection Model
        {
            get { return _model; }
            set
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the earlier subscription. Without it, the old inspection would keep refreshing
                // this view.
                if (_model != null) _model.InspectionEvent -= new SYMENIAInspection.InspectionEventHandler(model_InspectionEvent);
                _model = value;
                if (_model != null) _model.InspectionEvent += new SYMENIAInspection.InspectionEventHandler(model_InspectionEvent);
                // false: a model change refreshes the view without adding a time point.
                UpdateView(false);
            }
        }

        private void model_InspectionEvent(object sender, InspectionEventArgs se)
        {
            // Only the two result codes add a time point; every other inspection event just
            // refreshes the view.
            bool newPart = se._eventType == RESULTS_EVENT || se._eventType == FAST_RESULTS_EVENT;
            // Events can arrive off the UI thread; BeginInvoke queues the update without blocking
            // the sender.
            if (InvokeRequired)
                BeginInvoke(new Action<bool>(UpdateView), newPart);
            else
                UpdateView(newPart);
        }

        /// <summary>
        /// Refreshes the counters, the grids and the tool bars; with newPart the part's execution
        /// time is also added to the time graph.
        /// </summary>
        private void UpdateView(bool newPart)
        {
            // The part count is both the label value and the x of the time point. For example,
            // part 17 taking 12 adds the point (17, 12).
            int executed = _model != null ? _model.CurPartCounter : 0;
            // If a resource is missing, the format falls back to "{0}" so that Format still shows
            // the number.
            nbrExecuted.Text = string.Format(rm.GetString("nbrExecuted", culture) ?? "{0}", executed);
            nbrSuccess.Text = string.Format(rm.GetString("nbrSuccess", culture) ?? "{0}", _model != null ? _model.CurPartPassCounter : 0);
            nbrFailure.Text = string.Format(rm.GetString("nbrFailure", culture) ?? "{0}", _model != null ? _model.CurPartFailCounter : 0);
            // These are cleared before the null check, so with no model the tool grid and bars are
            // empty. dataGridView1 keeps its last values.
            dataGridView2.Rows.Clear();
            _passPoints.Clear();
            _failPoints.Clear();
            if (_model == null) return;

            dataGridView1.Rows[0].SetValues("Execution", _model.CurExecutionTime, _model.CurWorstExecutionTime);
            dataGridView1.Rows[1].SetValues("Grab", _model.CurGrabTime, "");
            dataGridView1.Rows[2].SetValues("Output", _model.CurOutputTime, "");
            // Tool i becomes the bar at x = i + 1 labelled names[i]; with three tools, the bars
            // sit at 1, 2 and 3.
            string[] names = new string[_model.InspectionToolsPool.Count];
            for (int i = 0; i < names.Length; i++)
            {
                // Every InspectionToolsPool entry must be a LogicalTool; otherwise the cast throws
                // InvalidCastException.
                LogicalTool lt = (LogicalTool)_model.InspectionToolsPool[i];
                names[i] = lt.ToolName;
                dataGridView2.Rows.Add(lt.ToolName, lt.CurPartPassCounter, lt.CurPartFailCounter);
                _passPoints.Add(i + 1, lt.CurPartPassCounter);
                _failPoints.Add(i + 1, lt.CurPartFailCounter);
            }
            statGraph.GraphPane.XAxis.Scale.TextLabels = names;
            // One point is added per result event and nothing here trims the list, so it grows
            // until ResetGraphPoints.
            if (newPart)
                _timePoints.Add(executed, _model.CurExecutionTime);
            Redraw();
        }

        /// <summary>Empties both graphs; the curves stay.</summary>
        public void ResetGraphPoints()
        {
            // The curves keep these same lists, so clearing them empties the charts without
            // rebuilding the panes. The next UpdateView refills the bars from the model.
            _timePoints.Clear();
            _passPoints.Clear();
            _failPoints.Clear();
            Redraw();
        }

        /// <summary>Rescales both graphs to their points and repaints them.</summary>
        private void Redraw()
        {
            // AxisChange recomputes the scales from the current points before Invalidate schedules
            // the repaint.
            timeGraph.AxisChange();
            statGraph.AxisChange();
            timeGraph.Invalidate();
            statGraph.Invalidate();
        }

        /// <summary>Whether the user may switch between the data and the graphic display.</summary>
        public bool EnableInputSelection
        {
            // Reads only the data button; the setter always changes both buttons together.
            get { return dataRadioButton.Enabled; }
            set { dataRadioButton.Enabled = graphicsRadioButton.Enabled = value; }
        }

        public CultureInfo Culture
        {
            get { return culture; }
            set
            {
                culture = value;
                label1.Text = rm.GetString("label1", culture);
                label2.Text = rm.GetString("label2", culture);
                dataRadioButton.Text = rm.GetString("dataRadioButton", culture);
                graphicsRadioButton.Text = rm.GetString("graphicsRadioButton", culture);
                resetButton.Text = rm.GetString("resetButton", culture);
                for (int i = 0; i < 3; i++)
                {
                    dataGridView1.Columns[i].HeaderText = rm.GetString("dataGridView1_column" + (i + 1), culture);
                    dataGridView2.Columns[i].HeaderText = rm.GetString("dataGridView2_column" + (i + 1), culture);
                }
                GraphPane time = timeGraph.GraphPane, stat = statGraph.GraphPane;
                time.Title.Text = rm.GetString("TimeGraphName", culture);
                time.XAxis.Title.Text = rm.GetString("TimeGraphXName", culture);
                time.YAxis.Title.Text = rm.GetString("TimeGraphYName", culture);
                stat.Title.Text = rm.GetString("StatGraphName", culture);
                stat.XAxis.Title.Text = rm.GetString("StatGraphXName", culture);
                stat.YAxis.Title.Text = rm.GetString("StatGraphYName", culture);
                // The legend takes the text before the first colon, so "Passed: {0}" becomes
                // "Passed". Unlike UpdateView there is no fallback here, so both keys must exist
                // for the culture.
                stat.CurveList[0].Label.Text = rm.GetString("nbrSuccess", culture).Split(':')[0].Trim();
                stat.CurveList[1].Label.Text = rm.GetString("nbrFailure", culture).Split(':')[0].Trim();
                // Re-formats the counter labels with the newly loaded format strings.
                UpdateView(false);
                // UpdateView returns before Redraw when there is no model, so these calls still
                // repaint the new titles.
                timeGraph.Invalidate();
                statGraph.Invalidate();
            }
        }
    }
}
