/*
 * Puts a FilmStrip2 in a one-column table between a title row and two arrow buttons. Each click
 * shifts the strip by one image. Both buttons start disabled and nothing here enables them, so the
 * host must set ButtonBackEnabled and ButtonFwEnabled. FilmStrip and TableLayoutPanel expose the
 * inner controls for loading images and changing the layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomSteps
{
    /// <summary>
    /// Frames a FilmStrip2 with a title and two scroll buttons: up shows older images
    /// (ShiftBackward), down newer ones (ShiftForeward). The host enables the buttons from the
    /// strip's ShiftBEnabled / ShiftFEnabled.
    /// </summary>
    public class FilmStripContainer2 : UserControl
    {
        private TableLayoutPanel tableLayoutPanel1 = new TableLayoutPanel();
        private Label label1 = new Label();
        private Button buttonBack = new Button();
        private Button buttonFw = new Button();
        private FilmStrip2 filmStrip1 = new FilmStrip2();

        public FilmStripContainer2()
        {
            label1.Text = "Image Buffer";
            label1.Dock = DockStyle.Fill;
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Font = new Font("Verdana", 7F, FontStyle.Bold);
            label1.BackColor = Color.Transparent;
            // Up- and down-pointing triangle characters are used as arrow glyphs.
            buttonBack.Text = "\u25B2";
            buttonBack.Dock = DockStyle.Fill;
            buttonBack.Enabled = false;
            buttonBack.Click += new EventHandler(buttonBack_Click);
            buttonFw.Text = "\u25BC";
            buttonFw.Dock = DockStyle.Fill;
            buttonFw.Enabled = false;
            buttonFw.Click += new EventHandler(buttonFw_Click);
            filmStrip1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Rows from the top: an 18 px title, a 22 px button, the strip taking all remaining
            // height, and a 22 px button.
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(buttonBack, 0, 1);
            tableLayoutPanel1.Controls.Add(filmStrip1, 0, 2);
            tableLayoutPanel1.Controls.Add(buttonFw, 0, 3);
            Controls.Add(tableLayoutPanel1);
            // At the default 62 x 460 size, the strip gets 460 - 18 - 22 - 22 = 398 px of height.
            Size = new Size(62, 460);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Shifts one position per click; the button's enabled state is not updated here.
            filmStrip1.ShiftBackward(1);
        }

        private void buttonFw_Click(object sender, EventArgs e)
        {
            filmStrip1.ShiftForeward(1);
        }

        /// <summary>
        /// Gives the host the strip itself, to fill it and to read its shift availability.
        /// </summary>
        public FilmStrip2 FilmStrip
        {
            get { return filmStrip1; }
        }

        public bool ButtonBackEnabled
        {
            get { return buttonBack.Enabled; }
            set { buttonBack.Enabled = value; }
        }

        public bool ButtonFwEnabled
        {
            get { return buttonFw.Enabled; }
            set { buttonFw.Enabled = value; }
        }

        public string Label
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        /// <summary>
        /// Exposes the inner table so the host can change its rows or styles after construction.
        /// </summary>
        public TableLayoutPanel TableLayoutPanel
        {
            get { return tableLayoutPanel1; }
        }
    }
}
