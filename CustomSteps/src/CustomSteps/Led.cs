/*
 * Owner-drawn round lamp. setColor stores one of three states and invalidates the control, and
 * OnPaint fills a circle in the matching colour with a grey outline.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CustomSteps
{
    /// <summary>
    /// A result lamp: a round light in red, green or off (grey) drawn over its background image.
    /// </summary>
    public class Led : Control
    {
        /// <summary>
        /// This nested Color hides System.Drawing.Color inside the class, which is why OnPaint
        /// writes the drawing colour with its full name.
        /// </summary>
        public enum Color { Red, Green, Off }

        private Color _color = Color.Off;

        public Led()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public void setColor(Color c)
        {
            _color = c;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Drawing.Color fill = _color == Color.Red ? System.Drawing.Color.Red
                : _color == Color.Green ? System.Drawing.Color.LimeGreen : System.Drawing.Color.Gray;
            // Inset so the one-pixel outline stays inside the control; a 20 x 20 control gets an
            // ellipse at (2, 2) sized 15 x 15.
            Rectangle r = new Rectangle(2, 2, Width - 5, Height - 5);
            using (Brush b = new SolidBrush(fill))
                e.Graphics.FillEllipse(b, r);
            e.Graphics.DrawEllipse(Pens.DimGray, r);
        }
    }
}
