// Stand-in for the GradientTabControl library's GradientTab (a tab control with gradient pages and
// no served package). Only the members the callers use: a TabControl whose pages are painted with a
// vertical gradient from PageStartColor to PageEndColor under their background image.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GradientTabControl
{
    public class GradientTab : TabControl
    {
        private Color _pageStartColor = Color.White;
        private Color _pageEndColor = Color.White;

        public Color PageStartColor { get { return _pageStartColor; } set { _pageStartColor = value; InvalidatePages(); } }

        public Color PageEndColor { get { return _pageEndColor; } set { _pageEndColor = value; InvalidatePages(); } }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            TabPage page = e.Control as TabPage;
            if (page != null)
                page.Paint += PaintPage;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            TabPage page = e.Control as TabPage;
            if (page != null)
                page.Paint -= PaintPage;
            base.OnControlRemoved(e);
        }

        private void InvalidatePages()
        {
            foreach (TabPage page in TabPages)
                page.Invalidate();
        }

        private void PaintPage(object sender, PaintEventArgs e)
        {
            TabPage page = (TabPage)sender;
            if (page.BackgroundImage != null || page.Width <= 0 || page.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(page.ClientRectangle, _pageStartColor, _pageEndColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, page.ClientRectangle);
        }
    }
}
