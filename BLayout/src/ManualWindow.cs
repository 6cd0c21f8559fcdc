using System;
using System.Drawing;
using System.Windows.Forms;
using AxAcroPDFLib;

namespace BLayout
{
    /// <summary>
    /// Shows a PDF document (a manual or the licence agreement) in the PDF viewer control.
    /// </summary>
    public class ManualWindow : Form
    {
        private AxAcroPDF pdfViewer;
        private String pdfFile;

        public ManualWindow()
        {
            pdfViewer = new AxAcroPDF();
            pdfViewer.Dock = DockStyle.Fill;
            this.Controls.Add(pdfViewer);
            this.ClientSize = new Size(800, 600);
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// The document shown; null until one is set.
        /// </summary>
        public String PDFFile
        {
            get { return pdfFile; }
            set { pdfFile = value; pdfViewer.LoadFile(value); }
        }

        public String WindowTitle
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public void SetNumPage(int page)
        {
            pdfViewer.setCurrentPage(page);
        }
    }
}
