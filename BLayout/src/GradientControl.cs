using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BLayout
{
    /// <summary>
    /// A format bar of the main window: a vertical gradient with the bar image stretched over it.
    /// The image is BackgroundImage, or the one named by BackgroundImagePath, a WPF pack URI such as
    /// "/BLayout;component/Resources/barFormat_Live.png", which replaces it when set.
    /// </summary>
    public class GradientControl : Control
    {
        private string _backgroundImagePath;

        public GradientControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public string BackgroundImagePath
        {
            get { return _backgroundImagePath; }
            set
            {
                _backgroundImagePath = value;
                if (string.IsNullOrEmpty(value))
                    return;
                // The stream stays open: GDI+ reads the image from it while the image lives.
                System.Windows.Resources.StreamResourceInfo info = System.Windows.Application.GetResourceStream(new Uri(value, UriKind.Relative));
                if (info != null)
                    BackgroundImage = Image.FromStream(info.Stream);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color.FromArgb(70, 90, 86), Color.FromArgb(30, 50, 48), LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            if (BackgroundImage != null)
                e.Graphics.DrawImage(BackgroundImage, ClientRectangle);
        }
    }
}
