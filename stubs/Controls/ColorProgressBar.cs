// Stand-in for the ColorProgressBar control (a freely copied WinForms progress bar with no served
// package). Only the members the callers use: a bar from Minimum to Maximum filled up to Value in
// BarColor, solid or dashed, inside a BorderColor frame.
using System.Drawing;
using System.Windows.Forms;

namespace ColorProgressBar
{
    public class ColorProgressBar : Control
    {
        public enum FillStyles
        {
            Solid,
            Dashed
        }

        private Color _barColor = Color.Lime;
        private Color _borderColor = Color.Black;
        private FillStyles _fillStyle = FillStyles.Solid;
        private int _minimum = 0;
        private int _maximum = 100;
        private int _step = 10;
        private int _value = 0;

        public ColorProgressBar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Color BarColor { get { return _barColor; } set { _barColor = value; Invalidate(); } }

        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }

        public FillStyles FillStyle { get { return _fillStyle; } set { _fillStyle = value; Invalidate(); } }

        public int Step { get { return _step; } set { _step = value; } }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; if (_maximum < value) _maximum = value; Value = _value; }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; if (_minimum > value) _minimum = value; Value = _value; }
        }

        /// <summary>Clamped to Minimum..Maximum.</summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value < _minimum ? _minimum : (value > _maximum ? _maximum : value);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle inner = new Rectangle(1, 1, Width - 2, Height - 2);
            int range = _maximum - _minimum;
            int filled = range <= 0 ? 0 : (int)((long)inner.Width * (_value - _minimum) / range);
            using (Brush bar = new SolidBrush(_barColor))
            {
                if (_fillStyle == FillStyles.Solid)
                {
                    e.Graphics.FillRectangle(bar, inner.X, inner.Y, filled, inner.Height);
                }
                else
                {
                    int dash = System.Math.Max(2, inner.Height / 2);
                    for (int x = 0; x < filled; x += dash + 2)
                        e.Graphics.FillRectangle(bar, inner.X + x, inner.Y, System.Math.Min(dash, filled - x), inner.Height);
                }
            }
            using (Pen border = new Pen(_borderColor))
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
        }
    }
}
