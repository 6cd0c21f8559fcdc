using System.Drawing;
using System.Windows.Forms;

namespace CustomSteps
{
    /// <summary>
    /// A film strip box: draws its slot number (TextToDraw) over the image and dims the image when
    /// Oscurated. Every box starts with the same shared empty-slot image, which FilmStrip2 uses to
    /// recognise empty slots.
    /// </summary>
    public class CustomPictureBox : PictureBox
    {
        private static Image _emptySlotImage;
        private bool _oscurated = false;
        private string _textToDraw = "";

        public CustomPictureBox()
        {
            if (_emptySlotImage == null)
            {
                Bitmap b = new Bitmap(50, 29);
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(Color.FromArgb(64, 64, 64));
                _emptySlotImage = b;
            }
            BackgroundImage = _emptySlotImage;
        }

        public bool Oscurated
        {
            get { return _oscurated; }
            set { _oscurated = value; Invalidate(); }
        }

        public string TextToDraw
        {
            get { return _textToDraw; }
            set { _textToDraw = value ?? ""; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (_oscurated)
                using (Brush dim = new SolidBrush(Color.FromArgb(140, Color.Black)))
                    pe.Graphics.FillRectangle(dim, ClientRectangle);
            if (_textToDraw.Length > 0)
            {
                pe.Graphics.FillRectangle(Brushes.Black, 1, 1, 6 + 7 * _textToDraw.Length, 14);
                pe.Graphics.DrawString(_textToDraw, Font, Brushes.White, 2, 1);
            }
        }
    }
}
