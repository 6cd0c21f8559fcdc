/*
 * Owner-drawn horizontal slider over three fields: minimum, maximum and value. The Minimum and
 * Maximum setters keep minimum ≤ value ≤ maximum by moving the other fields. All mouse input goes
 * through MoveTo, which clamps the value and always raises Scroll. The Value setter throws instead
 * of clamping and raises no Scroll. ValueAt turns a pixel into a value, and OnPaint turns the
 * value back into a thumb position using the same track width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CustomSteps
{
    /// <summary>
    /// A horizontal slider drawn as a rounded bar: the part left of the thumb in the Elapsed
    /// colours, the rest in the Bar colours. Dragging or the mouse wheel moves the value and raises
    /// Scroll; a value set outside Minimum..Maximum throws ArgumentOutOfRangeException.
    /// </summary>
    public class MyColorSlider : Control
    {
        private int _minimum = 0, _maximum = 100, _value = 50;
        private bool _dragging = false;

        public event ScrollEventHandler Scroll;

        public MyColorSlider()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        public Color BarInnerColor { get; set; } = Color.DarkSlateBlue;
        public Color BarOuterColor { get; set; } = Color.SkyBlue;
        public Color BarPenColor { get; set; } = Color.Gainsboro;
        public Color ElapsedInnerColor { get; set; } = Color.Chartreuse;
        public Color ElapsedOuterColor { get; set; } = Color.DarkGreen;
        public Size BorderRoundRectSize { get; set; } = new Size(8, 8);
        public Size ThumbRoundRectSize { get; set; } = new Size(8, 8);
        public int ThumbSize { get; set; } = 15;
        public uint LargeChange { get; set; } = 5;
        public uint SmallChange { get; set; } = 1;
        public int MouseWheelBarPartitions { get; set; } = 10;

        public int Minimum
        {
            get { return _minimum; }
            // With 0, 100 and value 50, setting Minimum = 70 raises the value to 70 and leaves the
            // maximum at 100.
            set { _minimum = value; if (_maximum < value) _maximum = value; if (_value < value) _value = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; if (_minimum > value) _minimum = value; if (_value > value) _value = value; Invalidate(); }
        }

        public int Value
        {
            get { return _value; }
            set
            {
                if (value < _minimum || value > _maximum)
                    throw new ArgumentOutOfRangeException("Value", value, "Value is outside Minimum..Maximum");
                _value = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The clamp lets dragging past either end stop at the bound. Scroll is raised even when
        /// the value does not change.
        /// </summary>
        private void MoveTo(int newValue, ScrollEventType type)
        {
            newValue = Math.Max(_minimum, Math.Min(_maximum, newValue));
            int old = _value;
            _value = newValue;
            Invalidate();
            if (Scroll != null) Scroll(this, new ScrollEventArgs(type, old, newValue, ScrollOrientation.HorizontalScroll));
        }

        /// <summary>
        /// The track is the width minus the thumb, measured from the thumb's centre. For width 115,
        /// thumb 15 and range 0..100, x = 57 gives (57 - 7) * 100 / 100 = 50. Max(1, ...) avoids
        /// division by zero on very narrow controls.
        /// </summary>
        private int ValueAt(int x)
        {
            int track = Math.Max(1, Width - ThumbSize);
            return _minimum + (int)Math.Round((double)(x - ThumbSize / 2) * (_maximum - _minimum) / track);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _dragging = true;
                // Mouse capture keeps move events coming while the pointer is dragged outside the
                // control.
                Capture = true;
                MoveTo(ValueAt(e.X), ScrollEventType.ThumbTrack);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging)
                MoveTo(ValueAt(e.X), ScrollEventType.ThumbTrack);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_dragging)
            {
                _dragging = false;
                Capture = false;
                // Sends the unchanged value once more so that listeners receive an EndScroll.
                MoveTo(_value, ScrollEventType.EndScroll);
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One notch moves range / partitions, at least 1: 0..100 with 10 partitions moves 10,
            // and 0..5 moves 1. Only the sign of Delta is used.
            int step = Math.Max(1, (_maximum - _minimum) / Math.Max(1, MouseWheelBarPartitions));
            MoveTo(_value + Math.Sign(e.Delta) * step, e.Delta > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Nothing is drawn when the control is narrower than the thumb or too short for the
            // bar.
            if (Width <= ThumbSize || Height <= 2) return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int range = Math.Max(1, _maximum - _minimum);
            // The long cast keeps large ranges from overflowing. Value 50 on range 100 with a 100
            // px track puts the thumb at x = 50, where the elapsed part ends.
            int thumbX = (int)((long)(_value - _minimum) * (Width - ThumbSize) / range);
            Rectangle bar = new Rectangle(ThumbSize / 2, Height / 2 - 3, Width - ThumbSize, 6);
            Rectangle elapsed = new Rectangle(bar.X, bar.Y, thumbX, bar.Height);
            using (Brush b = new LinearGradientBrush(bar, BarOuterColor, BarInnerColor, LinearGradientMode.Vertical))
                g.FillRectangle(b, bar);
            // Skipped at zero width because LinearGradientBrush rejects an empty rectangle.
            if (elapsed.Width > 0)
                using (Brush b = new LinearGradientBrush(elapsed, ElapsedOuterColor, ElapsedInnerColor, LinearGradientMode.Vertical))
                    g.FillRectangle(b, elapsed);
            using (Pen p = new Pen(Enabled ? BarPenColor : Color.Gray))
                g.DrawRectangle(p, bar);
            Rectangle thumb = new Rectangle(thumbX, 1, ThumbSize, Height - 3);
            g.FillRectangle(Enabled ? Brushes.WhiteSmoke : Brushes.LightGray, thumb);
            g.DrawRectangle(Pens.DimGray, thumb);
        }
    }
}
