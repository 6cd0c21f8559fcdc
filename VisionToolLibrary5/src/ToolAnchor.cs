/*
 * A Windows Forms control that paints a white area with a one-pixel black border through a cached
 * bitmap the size of its client area. The bitmap is made on the first paint, drawn into, then
 * copied to the screen. A size change disposes it, so the next paint builds one at the new size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VisionToolLibrary5
{
    public class ToolAnchor : System.Windows.Forms.UserControl
    {
        private Bitmap _backBuffer = null;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ToolAnchor()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if(_backBuffer == null)
                _backBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);

            Graphics g = Graphics.FromImage(_backBuffer);

            g.FillRectangle(Brushes.White,ClientRectangle);
            // Taking one off the width and height keeps the right and bottom edges inside the
            // bitmap: a 100 by 50 client gets a border from 0,0 to 99,49.
            g.DrawRectangle(new Pen(Color.Black, 1.0f),
                this.ClientRectangle.X,
                this.ClientRectangle.Y,
                this.ClientRectangle.Width - 1,
                this.ClientRectangle.Height - 1);
            g.Dispose();

            e.Graphics.DrawImageUnscaled(_backBuffer, 0, 0);
        }

        /// <summary>
        /// Left empty so no background is erased; OnPaint covers the whole client area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
           
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (_backBuffer != null)
            {
                _backBuffer.Dispose(); _backBuffer = null;
            }
            base.OnSizeChanged(e);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ToolAnchor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ToolAnchor";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
