namespace PelraLor
{
    partial class GraphsPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.statGraph = new ZedGraph.ZedGraphControl();
            this.timeGraph = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.statGraph, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.timeGraph, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(640, 420);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // statGraph
            // 
            this.statGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statGraph.EditButtons = System.Windows.Forms.MouseButtons.None;
            this.statGraph.Font = new System.Drawing.Font("Verdana", 7F);
            this.statGraph.ForeColor = System.Drawing.Color.DarkBlue;
            this.statGraph.IsAutoScrollRange = true;
            this.statGraph.IsEnableHPan = false;
            this.statGraph.IsEnableHZoom = false;
            this.statGraph.IsEnableVPan = false;
            this.statGraph.IsEnableVZoom = false;
            this.statGraph.IsShowCopyMessage = false;
            this.statGraph.IsShowPointValues = true;
            this.statGraph.Location = new System.Drawing.Point(3, 213);
            this.statGraph.Name = "statGraph";
            this.statGraph.PanModifierKeys = System.Windows.Forms.Keys.Shift;
            this.statGraph.ScrollGrace = 0D;
            this.statGraph.ScrollMaxX = 0D;
            this.statGraph.ScrollMaxY = 0D;
            this.statGraph.ScrollMaxY2 = 0D;
            this.statGraph.ScrollMinX = 0D;
            this.statGraph.ScrollMinY = 0D;
            this.statGraph.ScrollMinY2 = 0D;
            this.statGraph.Size = new System.Drawing.Size(634, 204);
            this.statGraph.TabIndex = 2;
            this.statGraph.ZoomButtons = System.Windows.Forms.MouseButtons.None;
            this.statGraph.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.graph_ContextMenuBuilder);
            // 
            // timeGraph
            // 
            this.timeGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeGraph.EditButtons = System.Windows.Forms.MouseButtons.None;
            this.timeGraph.Font = new System.Drawing.Font("Verdana", 7F);
            this.timeGraph.ForeColor = System.Drawing.Color.DarkBlue;
            this.timeGraph.IsAutoScrollRange = true;
            this.timeGraph.IsEnableHZoom = false;
            this.timeGraph.IsEnableVZoom = false;
            this.timeGraph.IsShowCopyMessage = false;
            this.timeGraph.IsShowPointValues = true;
            this.timeGraph.Location = new System.Drawing.Point(3, 3);
            this.timeGraph.Name = "timeGraph";
            this.timeGraph.PanModifierKeys = System.Windows.Forms.Keys.Shift;
            this.timeGraph.ScrollGrace = 0D;
            this.timeGraph.ScrollMaxX = 0D;
            this.timeGraph.ScrollMaxY = 0D;
            this.timeGraph.ScrollMaxY2 = 0D;
            this.timeGraph.ScrollMinX = 0D;
            this.timeGraph.ScrollMinY = 0D;
            this.timeGraph.ScrollMinY2 = 0D;
            this.timeGraph.Size = new System.Drawing.Size(634, 204);
            this.timeGraph.TabIndex = 1;
            this.timeGraph.ZoomButtons = System.Windows.Forms.MouseButtons.None;
            this.timeGraph.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.graph_ContextMenuBuilder);
            // 
            // GraphsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "GraphsPanel";
            this.Size = new System.Drawing.Size(640, 420);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZedGraph.ZedGraphControl timeGraph;
        private ZedGraph.ZedGraphControl statGraph;
    }
}
