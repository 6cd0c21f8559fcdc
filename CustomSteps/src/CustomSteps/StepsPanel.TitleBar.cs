using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CustomSteps
{
    public partial class StepsPanel
    {
        /// <summary>Which step-3 button led into step 3.</summary>
        public enum Step3ButtonClicked { NS, RUN, DIG }

        /// <summary>The task box entries, in their order.</summary>
        public enum OpenType { NewTask = 0, PC = 1, Sensor = 2 }

        /// <summary>Menu types for SetModelType, by firmware family.</summary>
        public static class FWSteps
        {
            public const int PROS = (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400;
            public const int PROS_V502 = (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4;
            public const int SMVS = (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX;
        }

        private static Color _cloudBoxGradColor2 = Color.SteelBlue;

        /// <summary>End colour of the gradient bar under the "Setup Steps" title of every StepsPanel.</summary>
        public static Color CloudBoxGradColor2
        {
            get { return _cloudBoxGradColor2; }
            set { _cloudBoxGradColor2 = value; }
        }

        /// <summary>The panel that holds the title and the three steps.</summary>
        public Control Panel
        {
            get { return tableLayoutPanel2; }
        }

        protected override void OnLoad(EventArgs e)
        {
            label1.Paint += new PaintEventHandler(label1_Paint);
            base.OnLoad(e);
        }

        private void label1_Paint(object sender, PaintEventArgs e)
        {
            Rectangle bar = new Rectangle(0, label1.Height - 3, label1.Width, 3);
            if (bar.Width <= 0) return;
            using (Brush b = new LinearGradientBrush(bar, tableLayoutPanel2.BackColor, _cloudBoxGradColor2, LinearGradientMode.Horizontal))
                e.Graphics.FillRectangle(b, bar);
        }
    }
}
