/*
 * Hosts two ZedGraph charts stacked in one table, a time chart above and a statistics chart below,
 * and lets a caller plot up to five named series on both at once. Each series slot N owns one
 * point list and one curve per chart: AddItemN creates curves that draw those lists,
 * UpdateTimeListN and UpdateStatListN append a point and rescale, and RemoveItemN detaches the
 * slot's curves. A slot must be added before it is updated, because the update methods use the
 * list without a null check. ResetTimeGraph and ResetStatGraph drop every curve from one chart,
 * while ResetPoints keeps the curves, empties their lists and restores the 0 to 200 X window. The
 * title and axis-label properties write straight into each pane and repaint.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;

namespace PelraLor
{
    public partial class GraphsPanel : UserControl
    {
        /// <summary>
        /// Points plotted on the time chart, one list per slot. A list stays null until AddItemN
        /// for its slot runs, and it goes back to null on a remove or reset, so appending to it in
        /// that state throws a NullReferenceException.
        /// </summary>
        private PointPairList timeList1 = null;
        private PointPairList timeList2 = null;
        private PointPairList timeList3 = null;
        private PointPairList timeList4 = null;
        private PointPairList timeList5 = null;

        /// <summary>
        /// Stat chart counterparts of the time lists, created and nulled by the same calls; slot N
        /// has the same name and color in both charts.
        /// </summary>
        private PointPairList statList1 = null;
        private PointPairList statList2 = null;
        private PointPairList statList3 = null;
        private PointPairList statList4 = null;
        private PointPairList statList5 = null;

        /// <summary>
        /// Curves returned by AddCurve for the time chart. Each one refers to its matching time
        /// list, so points appended to the list appear after the next AxisChange and Refresh
        /// without touching the curve.
        /// </summary>
        private LineItem timeCurve1 = null;
        private LineItem timeCurve2 = null;
        private LineItem timeCurve3 = null;
        private LineItem timeCurve4 = null;
        private LineItem timeCurve5 = null;

        /// <summary>
        /// Stat chart curves. RemoveItemN and ResetStatGraph use these references to find the curve
        /// in the pane's CurveList and remove it.
        /// </summary>
        private LineItem statCurve1 = null;
        private LineItem statCurve2 = null;
        private LineItem statCurve3 = null;
        private LineItem statCurve4 = null;
        private LineItem statCurve5 = null;

        /// <summary>
        /// Backing values for the six title and axis-label properties, kept so the getters return
        /// the last value assigned through the property.
        /// </summary>
        private String _timeGraphName = "";
        private String _statGraphName = "";
        private String _timeGraphXName = "";
        private String _statGraphXName = "";
        private String _timeGraphYName = "";
        private String _statGraphYName = "";

        /// <summary>
        /// One fixed color per slot, used for both the time curve and the stat curve of that slot
        /// so a series looks the same in both charts.
        /// </summary>
        private Color color1 = Color.DarkViolet;
        private Color color2 = Color.Lime;
        private Color color3 = Color.HotPink;
        private Color color4 = Color.Cyan;
        private Color color5 = Color.Gold;

        /// <summary>
        /// InitializeComponent must run first, because CreateGraphs styles the panes of statGraph
        /// and timeGraph, which exist only after the designer code has created them.
        /// </summary>
        public GraphsPanel()
        {
            this.InitializeComponent();

            this.CreateGraphs();
        }

        /// <summary>
        /// Setting the name stores it, writes it into the time pane title and repaints at once; the
        /// getter returns the stored field, not the pane text.
        /// </summary>
        public String TimeGraphName
        {
            set
            {
                this._timeGraphName = value;
                this.timeGraph.GraphPane.Title.Text = this._timeGraphName;
                this.timeGraph.Refresh();
            }
            get
            {
                return this._timeGraphName;
            }
        }

        /// <summary>
        /// Same store, write and repaint sequence as TimeGraphName, applied to the lower stat
        /// chart.
        /// </summary>
        public String StatGraphName
        {
            set
            {
                this._statGraphName = value;
                this.statGraph.GraphPane.Title.Text = this._statGraphName;
                this.statGraph.Refresh();
            }
            get
            {
                return this._statGraphName;
            }
        }

        /// <summary>
        /// Caption under the time chart's X axis; each assignment triggers a repaint of that chart
        /// only.
        /// </summary>
        public String TimeGraphXName
        {
            set
            {
                this._timeGraphXName = value;
                this.timeGraph.GraphPane.XAxis.Title.Text = this._timeGraphXName;
                this.timeGraph.Refresh();
            }
            get
            {
                return this._timeGraphXName;
            }
        }

        /// <summary>
        /// Caption under the stat chart's X axis, stored and then repainted the same way.
        /// </summary>
        public String StatGraphXName
        {
            set
            {
                this._statGraphXName = value;
                this.statGraph.GraphPane.XAxis.Title.Text = this._statGraphXName;
                this.statGraph.Refresh();
            }
            get
            {
                return this._statGraphXName;
            }
        }

        /// <summary>
        /// Y-axis caption of the time chart; CreateGraphs rotates this caption by 90 degrees.
        /// </summary>
        public String TimeGraphYName
        {
            set
            {
                this._timeGraphYName = value;
                this.timeGraph.GraphPane.YAxis.Title.Text = this._timeGraphYName;
                this.timeGraph.Refresh();
            }
            get
            {
                return this._timeGraphYName;
            }
        }

        /// <summary>
        /// Y-axis caption of the stat chart, also drawn rotated by 90 degrees.
        /// </summary>
        public String StatGraphYName
        {
            set
            {
                this._statGraphYName = value;
                this.statGraph.GraphPane.YAxis.Title.Text = this._statGraphYName;
                this.statGraph.Refresh();
            }
            get
            {
                return this._statGraphYName;
            }
        }

        /// <summary>
        /// Slot 1 reuses its lists when they are non-null, so points left over from an earlier
        /// AddItem1 that was not followed by a remove or reset stay visible on the new curves. A
        /// second call still adds another curve to each pane, and the fields then keep only the
        /// newest curves.
        /// </summary>
        public void AddItem1(String name)
        {
            if (this.timeList1 == null)
                this.timeList1 = new PointPairList();
            if (this.statList1 == null)
                this.statList1 = new PointPairList();

            // Both curves get the same name, color and diamond markers, so the legend entries of
            // the two charts match; the returned LineItem is stored so its width can be set and it
            // can be found again for removal.
            this.statCurve1 = this.statGraph.GraphPane.AddCurve(name, this.statList1, this.color1, SymbolType.Diamond);
            this.timeCurve1 = this.timeGraph.GraphPane.AddCurve(name, this.timeList1, this.color1, SymbolType.Diamond);
            // Width is set after AddCurve because the curve is created with the library's default
            // line width.
            this.statCurve1.Line.Width = 3.0f;
            this.timeCurve1.Line.Width = 3.0f;
            // Re-enables the automatic top of the time chart's Y scale, so AxisChange can lift it
            // above the 100 set in CreateGraphs when the data goes higher; the stat chart's Y
            // range is not touched here.
            this.timeGraph.GraphPane.YAxis.Scale.MaxAuto = true;
            // AxisChange recomputes both charts' scales from their current curves, and Refresh
            // then repaints them with the new curve against the updated axes.
            statGraph.AxisChange();
            timeGraph.AxisChange();

            statGraph.Refresh();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Appends one point to slot 1 on the time chart. If x is greater than 200 it lies past the
        /// initial 0 to 200 window, so the horizontal scrollbar is shown: x = 201 shows it, x = 200
        /// does not. Once shown, it stays visible until a reset method hides it again.
        /// </summary>
        public void UpdateTimeList1(Double x, Double y)
        {
            if (x > 200)
            {
                this.timeGraph.IsShowHScrollBar = true;
            }

            // Appending to the list is enough for the curve to draw the point, because timeCurve1
            // refers to this same list object.
            this.timeList1.Add(x, y);

            // Each call rescales and repaints the time chart once, so feeding many points means
            // one redraw per point.
            timeGraph.AxisChange();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Stat chart version of UpdateTimeList1. It has its own scrollbar flag, so crossing x =
        /// 200 here does not affect the time chart.
        /// </summary>
        public void UpdateStatList1(Double x, Double y)
        {
            if (x > 200)
            {
                this.statGraph.IsShowHScrollBar = true;
            }

            this.statList1.Add(x, y);

            statGraph.AxisChange();
            statGraph.Refresh();
        }

        /// <summary>
        /// Each chart is handled on its own: a curve is removed only if it is still in that pane's
        /// CurveList, and the list and curve fields are cleared and the chart redrawn only inside
        /// that branch. When a reset has already dropped the curve, nothing changes for that chart.
        /// </summary>
        public void RemoveItem1()
        {
            if (this.statCurve1 != null)
            {
                if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve1))
                {
                    this.statGraph.GraphPane.CurveList.Remove(this.statCurve1);

                    // With the list null, UpdateStatList1 throws until AddItem1 runs again, and
                    // AddItem1 then creates a fresh empty list.
                    this.statList1 = null;
                    this.statCurve1 = null;

                    this.statGraph.AxisChange();
                    this.statGraph.Refresh();
                }
            }
            // Runs regardless of the stat branch, so a missing stat curve does not stop removal
            // from the time chart.
            if (this.timeCurve1 != null)
            {
                if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve1))
                {
                    this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve1);

                    this.timeList1 = null;
                    this.timeCurve1 = null;

                    this.timeGraph.AxisChange();
                    this.timeGraph.Refresh();
                }
            }
        }

        /// <summary>
        /// Unlike slot 1, slots 2 to 5 always start from new empty lists. If AddItem2 is called
        /// twice without a remove, the first curves stay in their panes with their old lists, while
        /// the fields point only to the new ones.
        /// </summary>
        public void AddItem2(String name)
        {
            this.timeList2 = new PointPairList();
            this.statList2 = new PointPairList();

            this.statCurve2 = this.statGraph.GraphPane.AddCurve(name, this.statList2, this.color2, SymbolType.Diamond);
            this.timeCurve2 = this.timeGraph.GraphPane.AddCurve(name, this.timeList2, this.color2, SymbolType.Diamond);
            this.statCurve2.Line.Width = 3.0f;
            this.timeCurve2.Line.Width = 3.0f;
            this.timeGraph.GraphPane.YAxis.Scale.MaxAuto = true;
            statGraph.AxisChange();
            timeGraph.AxisChange();

            statGraph.Refresh();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Requires AddItem2 first. The same 200 threshold applies, because every slot shares the
        /// one horizontal scrollbar of the time chart.
        /// </summary>
        public void UpdateTimeList2(Double x, Double y)
        {
            if (x > 200)
            {
                this.timeGraph.IsShowHScrollBar = true;
            }

            this.timeList2.Add(x, y);

            timeGraph.AxisChange();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Stat chart append for slot 2; it rescales and repaints only the stat chart.
        /// </summary>
        public void UpdateStatList2(Double x, Double y)
        {
            if (x > 200)
            {
                this.statGraph.IsShowHScrollBar = true;
            }

            this.statList2.Add(x, y);

            statGraph.AxisChange();
            statGraph.Refresh();
        }

        /// <summary>
        /// Same guarded two-chart removal as RemoveItem1; the other slots' curves and the scrollbar
        /// state stay unchanged.
        /// </summary>
        public void RemoveItem2()
        {
            if (this.statCurve2 != null)
            {
                if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve2))
                {
                    this.statGraph.GraphPane.CurveList.Remove(this.statCurve2);

                    this.statList2 = null;
                    this.statCurve2 = null;

                    this.statGraph.AxisChange();
                    this.statGraph.Refresh();
                }
            }
            if (this.timeCurve2 != null)
            {
                if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve2))
                {
                    this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve2);

                    this.timeList2 = null;
                    this.timeCurve2 = null;

                    this.timeGraph.AxisChange();
                    this.timeGraph.Refresh();
                }
            }
        }

        /// <summary>
        /// Creates slot 3 with fresh lists, HotPink curves and a line width of 3, then re-enables
        /// the automatic Y maximum on the time chart.
        /// </summary>
        public void AddItem3(String name)
        {
            this.timeList3 = new PointPairList();
            this.statList3 = new PointPairList();

            this.statCurve3 = this.statGraph.GraphPane.AddCurve(name, this.statList3, this.color3, SymbolType.Diamond);
            this.timeCurve3 = this.timeGraph.GraphPane.AddCurve(name, this.timeList3, this.color3, SymbolType.Diamond);
            this.statCurve3.Line.Width = 3.0f;
            this.timeCurve3.Line.Width = 3.0f;
            this.timeGraph.GraphPane.YAxis.Scale.MaxAuto = true;
            statGraph.AxisChange();
            timeGraph.AxisChange();

            statGraph.Refresh();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Appends to slot 3 on the time chart; throws if the slot has not been added since its
        /// last remove or reset.
        /// </summary>
        public void UpdateTimeList3(Double x, Double y)
        {
            if (x > 200)
            {
                this.timeGraph.IsShowHScrollBar = true;
            }

            this.timeList3.Add(x, y);

            timeGraph.AxisChange();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Stat chart append for slot 3; x above 200 shows the stat chart's own scrollbar.
        /// </summary>
        public void UpdateStatList3(Double x, Double y)
        {
            if (x > 200)
            {
                this.statGraph.IsShowHScrollBar = true;
            }

            this.statList3.Add(x, y);

            statGraph.AxisChange();
            statGraph.Refresh();
        }

        /// <summary>
        /// Drops slot 3 from whichever charts still contain its curves and redraws only the charts
        /// that changed.
        /// </summary>
        public void RemoveItem3()
        {
            if (this.statCurve3 != null)
            {
                if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve3))
                {
                    this.statGraph.GraphPane.CurveList.Remove(this.statCurve3);

                    this.statList3 = null;
                    this.statCurve3 = null;

                    this.statGraph.AxisChange();
                    this.statGraph.Refresh();
                }
            }
            if (this.timeCurve3 != null)
            {
                if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve3))
                {
                    this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve3);

                    this.timeList3 = null;
                    this.timeCurve3 = null;

                    this.timeGraph.AxisChange();
                    this.timeGraph.Refresh();
                }
            }
        }

        /// <summary>
        /// Creates slot 4 in Cyan, with the same steps and the same duplicate-call behavior as
        /// AddItem2.
        /// </summary>
        public void AddItem4(String name)
        {
            this.timeList4 = new PointPairList();
            this.statList4 = new PointPairList();

            this.statCurve4 = this.statGraph.GraphPane.AddCurve(name, this.statList4, this.color4, SymbolType.Diamond);
            this.timeCurve4 = this.timeGraph.GraphPane.AddCurve(name, this.timeList4, this.color4, SymbolType.Diamond);
            this.statCurve4.Line.Width = 3.0f;
            this.timeCurve4.Line.Width = 3.0f;
            this.timeGraph.GraphPane.YAxis.Scale.MaxAuto = true;
            statGraph.AxisChange();
            timeGraph.AxisChange();

            statGraph.Refresh();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Time chart append for slot 4; it requires AddItem4 since the last remove or reset.
        /// </summary>
        public void UpdateTimeList4(Double x, Double y)
        {
            if (x > 200)
            {
                this.timeGraph.IsShowHScrollBar = true;
            }

            this.timeList4.Add(x, y);

            timeGraph.AxisChange();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Stat chart append for slot 4, with the same 200 scrollbar threshold.
        /// </summary>
        public void UpdateStatList4(Double x, Double y)
        {
            if (x > 200)
            {
                this.statGraph.IsShowHScrollBar = true;
            }

            this.statList4.Add(x, y);

            statGraph.AxisChange();
            statGraph.Refresh();
        }

        /// <summary>
        /// Slot 4 removal; the fields are nulled only for a chart whose pane still held the curve.
        /// </summary>
        public void RemoveItem4()
        {
            if (this.statCurve4 != null)
            {
                if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve4))
                {
                    this.statGraph.GraphPane.CurveList.Remove(this.statCurve4);

                    this.statList4 = null;
                    this.statCurve4 = null;

                    this.statGraph.AxisChange();
                    this.statGraph.Refresh();
                }
            }
            if (this.timeCurve4 != null)
            {
                if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve4))
                {
                    this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve4);

                    this.timeList4 = null;
                    this.timeCurve4 = null;

                    this.timeGraph.AxisChange();
                    this.timeGraph.Refresh();
                }
            }
        }

        /// <summary>
        /// Creates slot 5 in Gold; this is the last slot, and no further series can be added.
        /// </summary>
        public void AddItem5(String name)
        {
            this.timeList5 = new PointPairList();
            this.statList5 = new PointPairList();

            this.statCurve5 = this.statGraph.GraphPane.AddCurve(name, this.statList5, this.color5, SymbolType.Diamond);
            this.timeCurve5 = this.timeGraph.GraphPane.AddCurve(name, this.timeList5, this.color5, SymbolType.Diamond);
            this.statCurve5.Line.Width = 3.0f;
            this.timeCurve5.Line.Width = 3.0f;
            this.timeGraph.GraphPane.YAxis.Scale.MaxAuto = true;
            statGraph.AxisChange();
            timeGraph.AxisChange();

            statGraph.Refresh();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Time chart append for slot 5; x above 200 shows the time chart's scrollbar.
        /// </summary>
        public void UpdateTimeList5(Double x, Double y)
        {
            if (x > 200)
            {
                this.timeGraph.IsShowHScrollBar = true;
            }

            this.timeList5.Add(x, y);

            timeGraph.AxisChange();
            timeGraph.Refresh();
        }

        /// <summary>
        /// Stat chart append for slot 5; it requires AddItem5 since the last remove or reset.
        /// </summary>
        public void UpdateStatList5(Double x, Double y)
        {
            if (x > 200)
            {
                this.statGraph.IsShowHScrollBar = true;
            }

            this.statList5.Add(x, y);

            statGraph.AxisChange();
            statGraph.Refresh();
        }

        /// <summary>
        /// Slot 5 removal, using the same guarded per-chart steps as the other slots.
        /// </summary>
        public void RemoveItem5()
        {
            if (this.statCurve5 != null)
            {
                if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve5))
                {
                    this.statGraph.GraphPane.CurveList.Remove(this.statCurve5);

                    this.statList5 = null;
                    this.statCurve5 = null;

                    this.statGraph.AxisChange();
                    this.statGraph.Refresh();
                }
            }
            if (this.timeCurve5 != null)
            {
                if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve5))
                {
                    this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve5);

                    this.timeList5 = null;
                    this.timeCurve5 = null;

                    this.timeGraph.AxisChange();
                    this.timeGraph.Refresh();
                }
            }
        }

        /// <summary>
        /// Removes every slot's time curve that is still in the pane and nulls all five time lists.
        /// The Contains checks make slots that were never added a no-op, since their curve field is
        /// null. The curve fields themselves are kept, and the next AddItemN replaces them.
        /// </summary>
        public void ResetTimeGraph()
        {
            if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve1))
                this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve1);
            this.timeList1 = null;

            if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve2))
                this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve2);
            this.timeList2 = null;

            if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve3))
                this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve3);
            this.timeList3 = null;

            if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve4))
                this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve4);
            this.timeList4 = null;

            if (this.timeGraph.GraphPane.CurveList.Contains(this.timeCurve5))
                this.timeGraph.GraphPane.CurveList.Remove(this.timeCurve5);
            this.timeList5 = null;

            this.timeGraph.AxisChange();
            this.timeGraph.Refresh();
            // The scrollbar is hidden after the repaint; the next time update with x above 200
            // shows it again.
            this.timeGraph.IsShowHScrollBar = false;
        }

        /// <summary>
        /// Stat chart counterpart of ResetTimeGraph; the time chart and its curves are left as they
        /// are.
        /// </summary>
        public void ResetStatGraph()
        {
            if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve1))
                this.statGraph.GraphPane.CurveList.Remove(this.statCurve1);
            this.statList1 = null;

            if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve2))
                this.statGraph.GraphPane.CurveList.Remove(this.statCurve2);
            this.statList2 = null;

            if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve3))
                this.statGraph.GraphPane.CurveList.Remove(this.statCurve3);
            this.statList3 = null;

            if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve4))
                this.statGraph.GraphPane.CurveList.Remove(this.statCurve4);
            this.statList4 = null;

            if (this.statGraph.GraphPane.CurveList.Contains(this.statCurve5))
                this.statGraph.GraphPane.CurveList.Remove(this.statCurve5);
            this.statList5 = null;

            this.statGraph.AxisChange();
            this.statGraph.Refresh();
            this.statGraph.IsShowHScrollBar = false;
        }

        /// <summary>
        /// Keeps every curve in its pane and empties its list, so series can receive new points
        /// without calling AddItemN again. The X window goes back to 0 to 200 with a major step of
        /// 25, giving labelled ticks at 0, 25, 50 and so on up to 200 (nine in all); the Y scales
        /// are not reset.
        /// </summary>
        public void ResetPoints()
        {
            this.timeGraph.GraphPane.XAxis.Scale.Min = 0;
            this.timeGraph.GraphPane.XAxis.Scale.Max = 200;
            this.timeGraph.GraphPane.XAxis.Scale.MajorStep = 25;
            // The null checks skip slots that were never added or were removed, whose fields are
            // null.
            if (this.timeList1 != null)
                this.timeList1.Clear();
            // Rebinds the curve to the slot's list field, so the curve and the field refer to the
            // same list object afterwards.
            if (this.timeCurve1 != null)
                this.timeCurve1.Points = this.timeList1;

            if (this.timeList2 != null)
                this.timeList2.Clear();
            if (this.timeCurve2 != null)
                this.timeCurve2.Points = this.timeList2;

            if (this.timeList3 != null)
                this.timeList3.Clear();
            if (this.timeCurve3 != null)
                this.timeCurve3.Points = this.timeList3;

            if (this.timeList4 != null)
                this.timeList4.Clear();
            if (this.timeCurve4 != null)
                this.timeCurve4.Points = this.timeList4;

            if (this.timeList5 != null)
                this.timeList5.Clear();
            if (this.timeCurve5 != null)
                this.timeCurve5.Points = this.timeList5;

            // Rescales to the restored window and hides the scrollbar, the same as the time reset
            // does.
            this.timeGraph.AxisChange();
            this.timeGraph.Refresh();
            this.timeGraph.IsShowHScrollBar = false;

            // Repeats the same window restore, clear and rebind sequence for the stat chart.
            this.statGraph.GraphPane.XAxis.Scale.Min = 0;
            this.statGraph.GraphPane.XAxis.Scale.Max = 200;
            this.statGraph.GraphPane.XAxis.Scale.MajorStep = 25;
            if (this.statList1 != null)
                this.statList1.Clear();
            if (this.statCurve1 != null)
                this.statCurve1.Points = this.statList1;

            if (this.statList2 != null)
                this.statList2.Clear();
            if (this.statCurve2 != null)
                this.statCurve2.Points = this.statList2;

            if (this.statList3 != null)
                this.statList3.Clear();
            if (this.statCurve3 != null)
                this.statCurve3.Points = this.statList3;

            if (this.statList4 != null)
                this.statList4.Clear();
            if (this.statCurve4 != null)
                this.statCurve4.Points = this.statList4;

            if (this.statList5 != null)
                this.statList5.Clear();
            if (this.statCurve5 != null)
                this.statCurve5.Points = this.statList5;

            this.statGraph.AxisChange();
            this.statGraph.Refresh();
            this.statGraph.IsShowHScrollBar = false;
        }

        /// <summary>
        /// Styles both panes the same way except for the Y tick step: 20 on the stat chart (0, 20,
        /// and so on to 100, six labels) and 10 on the time chart (eleven labels). Both X axes
        /// start at 0 to 200 with a step of 25, matching ResetPoints and the 200 threshold in the
        /// update methods. Font sizes are 22 bold for titles, 20 for the legend and X titles, and
        /// 16 for Y titles and scale labels.
        /// </summary>
        private void CreateGraphs()
        {
            // Construct the statistic graph
            this.statGraph.GraphPane.Title.FontSpec = new FontSpec("Verdana", 22.0f, Color.DarkBlue, true, false, false);
            // Each FontSpec gets a transparent border and fill, so the text is drawn with no box
            // behind it.
            this.statGraph.GraphPane.Title.FontSpec.Border.Color = Color.Transparent;
            this.statGraph.GraphPane.Title.FontSpec.Fill.Color = Color.Transparent;
            this.statGraph.GraphPane.Legend.FontSpec = new FontSpec("Verdana", 20.0f, Color.DarkBlue, false, false, false);
            this.statGraph.GraphPane.Legend.FontSpec.Border.Color = Color.Transparent;
            this.statGraph.GraphPane.Legend.FontSpec.Fill.Color = Color.Transparent;
            this.statGraph.GraphPane.Legend.Border.Color = Color.Transparent;
            this.statGraph.GraphPane.Legend.Fill.Color = Color.Transparent;
            // FillType.None leaves the legend without a background, on top of its transparent
            // border.
            this.statGraph.GraphPane.Legend.Fill.Type = FillType.None;
            this.statGraph.GraphPane.XAxis.Title.FontSpec = new FontSpec("Verdana", 20.0f, Color.DarkBlue, false, false, false);
            this.statGraph.GraphPane.XAxis.Title.FontSpec.Border.Color = Color.Transparent;
            this.statGraph.GraphPane.XAxis.Title.FontSpec.Fill.Color = Color.Transparent;
            // These X limits are the window that the update methods compare x against before
            // showing the scrollbar.
            this.statGraph.GraphPane.XAxis.Scale.Min = 0;
            this.statGraph.GraphPane.XAxis.Scale.Max = 200;
            this.statGraph.GraphPane.XAxis.Scale.MajorStep = 25;
            this.statGraph.GraphPane.XAxis.Scale.FontSpec = new FontSpec("Verdana", 16.0f, Color.DarkBlue, false, false, false);
            this.statGraph.GraphPane.XAxis.Scale.FontSpec.Border.Color = Color.Transparent;
            this.statGraph.GraphPane.XAxis.Scale.FontSpec.Fill.Color = Color.Transparent;
            // Only the stat chart sets its X axis line color; the time chart keeps the pane
            // default for that line.
            this.statGraph.GraphPane.XAxis.Color = Color.DarkBlue;
            this.statGraph.GraphPane.XAxis.MinorGrid.Color = Color.DarkBlue;
            this.statGraph.GraphPane.XAxis.MinorTic.Color = Color.DarkBlue;
            this.statGraph.GraphPane.XAxis.MajorGrid.Color = Color.DarkBlue;
            this.statGraph.GraphPane.XAxis.MajorTic.Color = Color.DarkBlue;
            this.statGraph.GraphPane.YAxis.Title.FontSpec = new FontSpec("Verdana", 16.0f, Color.DarkBlue, false, false, false);
            this.statGraph.GraphPane.YAxis.Title.FontSpec.Border.Color = Color.Transparent;
            this.statGraph.GraphPane.YAxis.Title.FontSpec.Fill.Color = Color.Transparent;
            // Rotates the Y-axis caption by 90 degrees; the scale labels below get the same
            // rotation.
            this.statGraph.GraphPane.YAxis.Title.FontSpec.Angle = 90.0f;
            // Fixed Y range of 0 to 100; AddItemN later re-enables the automatic maximum on the
            // time chart only.
            this.statGraph.GraphPane.YAxis.Scale.Min = 0;
            this.statGraph.GraphPane.YAxis.Scale.Max = 100;
            this.statGraph.GraphPane.YAxis.Scale.MajorStep = 20;
            this.statGraph.GraphPane.YAxis.Scale.FontSpec = new FontSpec("Verdana", 16.0f, Color.DarkBlue, false, false, false);
            this.statGraph.GraphPane.YAxis.Scale.FontSpec.Border.Color = Color.Transparent;
            this.statGraph.GraphPane.YAxis.Scale.FontSpec.Fill.Color = Color.Transparent;
            this.statGraph.GraphPane.YAxis.Scale.FontSpec.Angle = 90.0f;
            this.statGraph.GraphPane.YAxis.Color = Color.DarkBlue;
            this.statGraph.GraphPane.YAxis.MinorGrid.Color = Color.DarkBlue;
            this.statGraph.GraphPane.YAxis.MinorTic.Color = Color.DarkBlue;
            this.statGraph.GraphPane.YAxis.MajorGrid.Color = Color.DarkBlue;
            this.statGraph.GraphPane.YAxis.MajorTic.Color = Color.DarkBlue;
            // White plot background and an invisible outer border, with a dark blue frame around
            // the chart area only.
            this.statGraph.GraphPane.Fill.Color = Color.White;
            this.statGraph.GraphPane.Border.Color = Color.Transparent;
            this.statGraph.GraphPane.Chart.Border.Color = Color.DarkBlue;

            // Construct the time graph
            this.timeGraph.GraphPane.Title.FontSpec = new FontSpec("Verdana", 22.0f, Color.DarkBlue, true, false, false);
            this.timeGraph.GraphPane.Title.FontSpec.Border.Color = Color.Transparent;
            this.timeGraph.GraphPane.Title.FontSpec.Fill.Color = Color.Transparent;
            this.timeGraph.GraphPane.Legend.FontSpec = new FontSpec("Verdana", 20.0f, Color.DarkBlue, false, false, false);
            this.timeGraph.GraphPane.Legend.FontSpec.Border.Color = Color.Transparent;
            this.timeGraph.GraphPane.Legend.FontSpec.Fill.Color = Color.Transparent;
            this.timeGraph.GraphPane.Legend.Border.Color = Color.Transparent;
            this.timeGraph.GraphPane.Legend.Fill.Color = Color.Transparent;
            this.timeGraph.GraphPane.Legend.Fill.Type = FillType.None;
            this.timeGraph.GraphPane.XAxis.Title.FontSpec = new FontSpec("Verdana", 20.0f, Color.DarkBlue, false, false, false);
            this.timeGraph.GraphPane.XAxis.Title.FontSpec.Border.Color = Color.Transparent;
            this.timeGraph.GraphPane.XAxis.Title.FontSpec.Fill.Color = Color.Transparent;
            this.timeGraph.GraphPane.XAxis.Scale.Min = 0;
            this.timeGraph.GraphPane.XAxis.Scale.Max = 200;
            this.timeGraph.GraphPane.XAxis.Scale.MajorStep = 25;
            this.timeGraph.GraphPane.XAxis.Scale.FontSpec = new FontSpec("Verdana", 16.0f, Color.DarkBlue, false, false, false);
            this.timeGraph.GraphPane.XAxis.Scale.FontSpec.Border.Color = Color.Transparent;
            this.timeGraph.GraphPane.XAxis.Scale.FontSpec.Fill.Color = Color.Transparent;
            // Grid lines and tick marks are dark blue, the same as on the stat chart.
            this.timeGraph.GraphPane.XAxis.MinorGrid.Color = Color.DarkBlue;
            this.timeGraph.GraphPane.XAxis.MinorTic.Color = Color.DarkBlue;
            this.timeGraph.GraphPane.XAxis.MajorGrid.Color = Color.DarkBlue;
            this.timeGraph.GraphPane.XAxis.MajorTic.Color = Color.DarkBlue;
            this.timeGraph.GraphPane.YAxis.Title.FontSpec = new FontSpec("Verdana", 16.0f, Color.DarkBlue, false, false, false);
            this.timeGraph.GraphPane.YAxis.Title.FontSpec.Border.Color = Color.Transparent;
            this.timeGraph.GraphPane.YAxis.Title.FontSpec.Fill.Color = Color.Transparent;
            this.timeGraph.GraphPane.YAxis.Title.FontSpec.Angle = 90.0f;
            this.timeGraph.GraphPane.YAxis.Scale.Min = 0;
            this.timeGraph.GraphPane.YAxis.Scale.Max = 100;
            // A finer step than the stat chart: 10, giving ticks every 10 from 0 to 100.
            this.timeGraph.GraphPane.YAxis.Scale.MajorStep = 10;
            this.timeGraph.GraphPane.YAxis.Scale.FontSpec = new FontSpec("Verdana", 16.0f, Color.DarkBlue, false, false, false);
            this.timeGraph.GraphPane.YAxis.Scale.FontSpec.Border.Color = Color.Transparent;
            this.timeGraph.GraphPane.YAxis.Scale.FontSpec.Fill.Color = Color.Transparent;
            this.timeGraph.GraphPane.YAxis.Scale.FontSpec.Angle = 90.0f;
            this.timeGraph.GraphPane.YAxis.Color = Color.DarkBlue;
            this.timeGraph.GraphPane.YAxis.MinorGrid.Color = Color.DarkBlue;
            this.timeGraph.GraphPane.YAxis.MinorTic.Color = Color.DarkBlue;
            this.timeGraph.GraphPane.YAxis.MajorGrid.Color = Color.DarkBlue;
            this.timeGraph.GraphPane.YAxis.MajorTic.Color = Color.DarkBlue;
            this.timeGraph.GraphPane.Fill.Color = Color.White;
            this.timeGraph.GraphPane.Border.Color = Color.Transparent;
            this.timeGraph.GraphPane.Chart.Border.Color = Color.DarkBlue;

            // Refresh the graphs
            this.statGraph.AxisChange();
            // Computes the scales once so both empty charts are laid out with these settings
            // before any curve is added.
            this.timeGraph.AxisChange();

            // Set the scroll bars to hidden
            this.statGraph.IsShowHScrollBar = false;
            // Both scrollbars start hidden; an update with x above 200 reveals them.
            this.timeGraph.IsShowHScrollBar = false;
        }

        /// <summary>
        /// Both charts use this handler, so it runs whenever either chart builds its right-click
        /// menu. Items 7, 6 and 5 are removed from the highest index down, so each removal leaves
        /// the lower indices in place; removing 5 first would shift the item at 6 into position 5.
        /// The menu must hold at least eight items, or RemoveAt throws ArgumentOutOfRangeException.
        /// </summary>
        private void graph_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            menuStrip.Items.RemoveAt(7);
            menuStrip.Items.RemoveAt(6);
            menuStrip.Items.RemoveAt(5);

            // Change the font and color for all remaining menu items
            menuStrip.BackColor = Color.White;
            // Matches the menu colors to the white background and dark blue text of the charts.
            menuStrip.ForeColor = Color.DarkBlue;
            // A new Verdana 7 font is created each time a menu is built, matching the font the
            // designer sets on both chart controls.
            menuStrip.Font = new Font("Verdana", 7.0f);
        }        
    }
}
