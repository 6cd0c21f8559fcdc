using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using CustomSteps;
using InspManagerDLL;
using VisionToolLibrary5;
using Xunit;
using PointPairList = ZedGraph.PointPairList;

namespace Tests
{
    /// <summary>
    /// The statistics view follows the fast results of a run on the sensor, and its Reset asks
    /// the main window to clear them (action 0).
    /// </summary>
    [Collection("WinForms")]
    public class DiagnosticViewTests
    {
        /// <summary>A fast result block: length, result, parts, pass, fail, worst, grab, execution and output times, no tools, no outputs.</summary>
        private static byte[] FastResult(int parts, int pass, int fail, int execution)
        {
            int[] values = { 48, 1, parts, pass, fail, execution, 3, execution, 1, 0, 0, 0 };
            byte[] bytes = new byte[values.Length * 4];
            for (int i = 0; i < values.Length; i++)
                BitConverter.GetBytes(values[i]).CopyTo(bytes, i * 4);
            return bytes;
        }

        [Fact]
        public void FollowsTheRunAndAsksForReset()
        {
            SVSInspection inspection = new SVSInspection();
            DiagnosticView view = new DiagnosticView(new CultureInfo("en"));
            List<UserEventArgs> events = new List<UserEventArgs>();
            view.UserEvent += (s, e) => events.Add(e);
            view.Model = inspection;
            using (Form form = WinFormsHelpers.Show(view))
            {
                inspection.LoadFastInspectionResultFromStream(FastResult(5, 4, 1, 12000));
                inspection.LoadFastInspectionResultFromStream(FastResult(6, 4, 2, 15000));
                PointPairList times = WinFormsHelpers.Field<PointPairList>(view, "_timePoints");
                Assert.Equal(2, times.Count);
                Assert.Equal(15, times[1].Y);
                Assert.NotNull(WinFormsHelpers.Find<Label>(view, l => l.Text == "Total Failure : 2"));

                view.ResetGraphPoints();
                Assert.Empty(times);
                WinFormsHelpers.Find<Button>(view, b => b.Text == "Reset").PerformClick();
            }
            Assert.Single(events);
            Assert.Equal(0, events[0]._action);
        }
    }
}
