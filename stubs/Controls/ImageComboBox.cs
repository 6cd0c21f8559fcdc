// Stand-in for the third-party ImageComboBox control (namespace ImageComboBox), which no served
// package has: an owner-drawn ComboBox that draws each item's image from an ImageList, indented
// by IndentLevel. Only the members its callers use.
using System.Drawing;
using System.Windows.Forms;

namespace ImageComboBox
{
    public class ImageComboBoxItem
    {
        public Font Font { get; set; }
        public string Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int IndentLevel { get; set; }
        public object Item { get; set; }
        public string Text { get; set; } = "";

        /// <summary>The combo box shows, and callers build resource keys from, the item text.</summary>
        public override string ToString()
        {
            return Text;
        }
    }

    public class ImageComboBox : ComboBox
    {
        public ImageComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageList ImageList { get; set; }

        /// <summary>Pixels added per IndentLevel of an item.</summary>
        public int Indent { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object o = Items[e.Index];
                ImageComboBoxItem item = o as ImageComboBoxItem;
                int x = e.Bounds.Left;
                if (item != null)
                {
                    x += item.IndentLevel * Indent;
                    if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
                    {
                        ImageList.Draw(e.Graphics, x, e.Bounds.Top, item.ImageIndex);
                        x += ImageList.ImageSize.Width + 2;
                    }
                }
                Font font = (item != null && item.Font != null) ? item.Font : e.Font;
                using (Brush brush = new SolidBrush((e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor))
                {
                    e.Graphics.DrawString(o.ToString(), font, brush, x, e.Bounds.Top);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
