// Stand-in for the Adobe Acrobat PDF viewer ActiveX control (AxAcroPDFLib.AxAcroPDF), a renderer
// this machine lacks. It renders no PDF: it shows the name of the loaded file and the page asked
// for. Only the members the callers use.
using System.IO;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Control
    {
        private string file = "";
        private int page = 1;

        /// <summary>
        /// Shows the file from its first page; false when the file does not exist.
        /// </summary>
        public bool LoadFile(string fileName)
        {
            file = fileName ?? "";
            page = 1;
            UpdateText();
            return File.Exists(file);
        }

        public void setCurrentPage(int n)
        {
            page = n;
            UpdateText();
        }

        private void UpdateText()
        {
            Text = Path.GetFileName(file) + " - page " + page;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
