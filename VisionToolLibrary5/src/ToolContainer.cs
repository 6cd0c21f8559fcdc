/*
 * Hosts a WPF canvas in a Windows Forms user control. The canvas sits in a scroll viewer inside an
 * ElementHost, and it shows inspection tool ROIs, a background image, a pass/fail label and a
 * byte-value diagram. AddTool puts an ROI's visuals on the canvas, registers it with the mediator
 * singleton and relays its shape-change and copy events. AddToolToMenu adds a context-menu entry
 * keyed by the tool's graphic ID, which UpdateContextMenu and RemoveToolToMenu later look up. Zoom
 * is one ScaleTransform used as the canvas layout transform. Public drawing methods re-invoke
 * themselves on the UI thread before touching the canvas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VisionToolLibrary5.Utils;
using System.Globalization;
using System.Resources;
using System.Reflection;
using WPFResourceLibrary;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    public class ToolContainer : System.Windows.Forms.UserControl
    {
        #region Constants
        public static readonly double CANVAS_WIDTH = Constants.CanvasWidth;
        public static readonly double CANVAS_HEIGHT = Constants.CanvasHeight;
        /// <summary>
        /// Unlike the two sizes above, this margin is static but not readonly, so a change affects
        /// every container's later SetOuterBound calls.
        /// </summary>
        public static double CANVAS_MINIMUM_MARGIN = Constants.CanvasMinimumMargin;
        #endregion Constants

        #region Private Fields

        private System.Drawing.Image _backgroundImage;
        private int _backgroundImageLayout;
        /// <summary>
        /// Three corners of the background image as computed by BackgroundimageLayout, in the order
        /// upper-left, upper-right, lower-left.
        /// </summary>
        private System.Drawing.Point[] _imageBounds;
        /// <summary>
        /// Last value set through ZoomScale; the scale transform gets the same number on both axes.
        /// </summary>
        private float _zoomScalef = 1.0f;

        #endregion Private Fields

        #region Designer Attributes

        private System.Windows.Forms.Integration.ElementHost canvasHost;
        private ScrollingCanvas canvas;
        private VisionToolLibrary5.Utils.ExtendedScrollViewer scrollViewer;
        private System.Windows.Media.ScaleTransform scaleTransform;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip toolsMenuStrip;
        /// <summary>
        /// Pass/fail label, created on the first DrawResultsText call and reused afterwards;
        /// SetCanvasBackground and ClearCanvas take it off the canvas.
        /// </summary>
        private TextBlock resultText = null;

        #endregion Designer Attributes

        #region Event Handlers

        /// <summary>
        /// Private backing delegate so roi_ToolCopy can null-check and invoke it directly, while
        /// outside code can only add and remove handlers.
        /// </summary>
        private ToolCopyEventHandler _toolCopyFired;
        public event ToolCopyEventHandler ToolCopyFired
        {
            add
            {
                _toolCopyFired += value;
            }
            remove
            {
                _toolCopyFired -= value;
            }
        }
        /// <summary>
        /// Backing delegate raised by scrollViewer_KeyDown on Ctrl+V.
        /// </summary>
        private ToolPasteEventHandler _toolPasteFired;
        public event ToolPasteEventHandler ToolPasteFired
        {
            add
            {
                _toolPasteFired += value;
            }
            remove
            {
                _toolPasteFired -= value;
            }
        }
        #endregion Event Handlers

        #region Constructors and destructors

        private delegate void ClearCanvasCallBack();

        public ToolContainer()
        {
            // Must run first because it creates toolsMenuStrip, which the context-menu properties
            // and AddToolToMenu read.
            InitializeComponent();
            _backgroundImage = null;
            _backgroundImageLayout = (int)System.Windows.Forms.ImageLayout.None;
            _imageBounds = new System.Drawing.Point[3];
            _imageBounds[0] = new System.Drawing.Point(0, 0);
            _imageBounds[1] = new System.Drawing.Point(0, 0);
            _imageBounds[2] = new System.Drawing.Point(0, 0);

            canvas = new ScrollingCanvas();
            canvas.MouseDown += new System.Windows.Input.MouseButtonEventHandler(canvas_MouseDown);
            canvas.MouseLeave += new System.Windows.Input.MouseEventHandler(canvas_MouseLeave);
            canvas.GotMouseCapture += new System.Windows.Input.MouseEventHandler(canvas_GotMouseCapture);
            // The canvas starts at the fixed constant size; the scale transform, not this size,
            // changes with zoom.
            canvas.Height = CANVAS_HEIGHT;
            canvas.Width = CANVAS_WIDTH;

            scrollViewer = new VisionToolLibrary5.Utils.ExtendedScrollViewer();
            scrollViewer.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            scrollViewer.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            scrollViewer.KeyDown +=new System.Windows.Input.KeyEventHandler(scrollViewer_KeyDown);
            scrollViewer.Content = canvas;
            // Physical scrolling: the viewer moves the canvas by pixel offsets rather than by
            // child item, since the canvas is its single child.
            scrollViewer.CanContentScroll = false;
            
            
            // The ElementHost bridges the WPF scroll viewer into this Windows Forms control and
            // fills it.
            canvasHost = new System.Windows.Forms.Integration.ElementHost();
            canvasHost.Dock = DockStyle.Fill;
            canvasHost.BackColorTransparent = true;
            canvasHost.Child = scrollViewer;
            canvasHost.Margin = new System.Windows.Forms.Padding(0);
            scaleTransform = new ScaleTransform(1.0, 1.0);
            // A LayoutTransform, unlike a RenderTransform, changes the size the scroll viewer
            // measures, so zooming in enlarges the scrollable extent.
            canvas.LayoutTransform = scaleTransform;
                       
            this.Controls.Add(canvasHost);
        }

        #endregion

        #region Delegates
        public delegate void DrawResultsTextCallBack(bool success);
        private delegate void DrawDiagramCallBack(byte[] imageBuffer, int startCoordinate, int stopCoordinate, String text);
        private delegate void SetMaxDimCallBack(int width, int height);
        private delegate void zoomScaleWithDiffResolutionCallBack(float valueZoom, float scaleResolution);
        public delegate void ToolCopyEventHandler(Tool tool);
        public delegate void ToolPasteEventHandler();
        #endregion Delegates

        #region Private Methods

        /// <summary>
        /// Sets the transform to the product of both factors but picks scrollbar visibility from
        /// valueZoom alone, overriding what the ZoomScale setter chose; e.g. valueZoom 1 and
        /// scaleResolution 2 give a scale of 2 with hidden scrollbars.
        /// </summary>
        public void zoomScaleWithDiffResolution(float valueZoom, float scaleResolution)
        {
            if (this.InvokeRequired)
            {

                // Invoke blocks the calling thread until the UI thread has run the same method
                // with these arguments.
                this.Invoke(new zoomScaleWithDiffResolutionCallBack(zoomScaleWithDiffResolution), new object[] { valueZoom , scaleResolution});
            }
            else
            {
                ZoomScale= scaleResolution* valueZoom;
                SetScrollbarVisibility(valueZoom);
            }
        }

        /// <summary>
        /// DrawResultsText divides by canvas.MaxWidth, so this is expected to run before the first
        /// result label is drawn.
        /// </summary>
        public void SetMaxDim(int width, int height)
        {
            if (this.InvokeRequired)
            {

                this.Invoke(new SetMaxDimCallBack(SetMaxDim), new object[] { width, height });
            }
            else
            {
                canvas.MaxHeight = height;
                canvas.MaxWidth = width;
            }
        }

        private void scrollViewer_KeyDown(object sender, System.Windows.Input.KeyEventArgs args)
        {
            // Equality means Ctrl must be the only modifier; Ctrl+Shift+V does not paste.
            if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control)
            {
                if (args.Key == System.Windows.Input.Key.V)
                {
                    if ((_toolPasteFired != null))
                    {
                        _toolPasteFired();
                        // The key is marked handled only when a paste handler is subscribed;
                        // otherwise it keeps routing.
                        args.Handled = true;
                    }
                }
            }
        }

        public bool ScrollViewerVisible 
        { 
            get
            { 
                // IsVisible also turns false when an ancestor is hidden, so the getter can differ
                // from what the setter last stored.
                return scrollViewer.IsVisible; 
            } 
            set
            { 
                if (value == true) 
                    scrollViewer.Visibility = System.Windows.Visibility.Visible;
                else
                    scrollViewer.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// A null tool type restores the arrow cursor; a value gets the tool-specific cursor from
        /// CursorFactory.
        /// </summary>
        public void SetCursorTypeOnCanvas(ToolType? toolType)
        {
            if (!toolType.HasValue)
            {
                canvas.Cursor = System.Windows.Input.Cursors.Arrow;
            }
            else
            {
                canvas.Cursor = CursorFactory.GetCursor(toolType.Value);
            }

        }

        #region Mouse Events

        public delegate void ToolContainerMouseClickListener(object sender, System.Windows.Forms.MouseEventArgs e);

        private ToolContainerMouseClickListener _canvasClickListener = null;
        public ToolContainerMouseClickListener MouseClickListener
        {
            get
            {
                return _canvasClickListener;
            }
            set
            {
                _canvasClickListener = value;
            }
        }

        

        private void roi_ROIShapeChanged(ROI roi)
        {
            if (roi != null)
            {
                // Scrolls the viewer so the changed shape is in view, passing the current zoom so
                // scaled positions are used.
                scrollViewer.BringToView(roi.ROIShape, scaleTransform.ScaleX, scaleTransform.ScaleY);
            }
        }

        private void canvas_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Any click ends a pending tool-placement cursor by going back to the arrow.
            SetCursorTypeOnCanvas(null);
            if ((MouseClickListener != null))
            {
                // Converts the WPF event into a Windows Forms one that always reports the left
                // button, with the position taken relative to the canvas and truncated to whole
                // units.
                MouseClickListener(sender, new System.Windows.Forms.MouseEventArgs
                        (MouseButtons.Left, e.ClickCount, (int)e.GetPosition
                        (canvas).X, (int)e.GetPosition(canvas).Y, 0));
            }

            // Debug trace of the click position and current scale on standard output.
            Console.WriteLine(
                "mouse.x: " + e.GetPosition(canvas).X + " scaleX:" + scaleTransform.ScaleX +
                " mouse.y: " + e.GetPosition(canvas).Y + " scaleY:" + scaleTransform.ScaleY);
        }

        private void canvas_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
        {
            SetCursorTypeOnCanvas(null);
            if (MouseClickListener != null)
            {
                // Mouse capture is reported to the same listener as a single left click.
                MouseClickListener(sender, new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, (int)e.GetPosition(canvas).X, (int)e.GetPosition(canvas).Y, 0));
            }
        }
        public delegate void ToolContainerMouseLeaveListener();
        
        private ToolContainerMouseLeaveListener _canvasMouseLeaveListener = null;
        public ToolContainerMouseLeaveListener MouseLeaveListener
        {
            get
            {
                return _canvasMouseLeaveListener;
            }
            set
            {
                _canvasMouseLeaveListener = value;
            }
        }

        private void canvas_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Turns the screen cursor position into canvas-local coordinates and calls the
            // listener only when that point falls outside this control's client rectangle.
            System.Drawing.Point cursorAbsPoint = System.Windows.Forms.Cursor.Position;
            System.Windows.Point cursorLocalPoint =  canvas.PointFromScreen(new System.Windows.Point(cursorAbsPoint.X, cursorAbsPoint.Y)); 
            if ( (!this.ClientRectangle.Contains((int)(cursorLocalPoint.X), (int)(cursorLocalPoint.Y))) && (MouseLeaveListener != null) )
            {
                MouseLeaveListener();
            }
        }


        #endregion Mouse Events

        #region Background Image

        public override System.Drawing.Image BackgroundImage
        {
            get
            {
                return _backgroundImage;
            }
            set
            {
                // The container owns the image: a replaced image is disposed, unless the same
                // instance is assigned again.
                if ((_backgroundImage != null) && (_backgroundImage != value))
                {
                    _backgroundImage.Dispose();
                }

                _backgroundImage = value;

                // Assigning null disposes the old image but leaves the previous brush on the
                // canvas.
                if (_backgroundImage != null)
                    SetCanvasBackground(_backgroundImage);
            }
        }

        private void SetCanvasBackground(System.Drawing.Image background)
        {
            // A new background removes the pass/fail label; DrawResultsText adds it back.
            if (canvas.Children.Contains(resultText))
            {
                canvas.Children.Remove(resultText);
            }
            ImageBrush bg = new ImageBrush();
            bg.ImageSource = GDI2WPFLib.ConvertToWPFImage(background);
            // The image is drawn at its natural size from the top-left corner instead of being
            // stretched over the canvas.
            bg.Stretch = Stretch.None;
            bg.AlignmentX = System.Windows.Media.AlignmentX.Left;
            bg.AlignmentY = System.Windows.Media.AlignmentY.Top;
            canvas.Background = bg;

        }

        public int BackgroundimageLayout
        {

            get
            {
                return _backgroundImageLayout;
            }
            set
            {
                _backgroundImageLayout = value;
                // The value is stored even without an image, but the bounds are recomputed only
                // when an image is present.
                if ((_backgroundImage == null))
                {
                    return;
                }

                switch (_backgroundImageLayout)
                {
                    case VisualTool.VT.ImageLayout.None:
                        _imageBounds[0] = new System.Drawing.Point(0, 0);
                        _imageBounds[1] = new System.Drawing.Point(_backgroundImage.Width, 0);
                        _imageBounds[2] = new System.Drawing.Point(0, _backgroundImage.Height);

                        this.Invalidate();
                        break;

                    // Centers the image in the control with integer division; e.g. an 800x600
                    // control and a 640x480 image give left 80, top 60, right 720, bottom 540.
                    case 1:
                        int left = (this.Width / 2 - _backgroundImage.Width / 2);
                        int top = (this.Height / 2 - _backgroundImage.Height / 2);

                        int right = (this.Width / 2 + _backgroundImage.Width / 2);
                        int bottom = (this.Height / 2 + _backgroundImage.Height / 2);

                        _imageBounds[0] = new System.Drawing.Point(left, top);
                        _imageBounds[1] = new System.Drawing.Point(right, top);
                        _imageBounds[2] = new System.Drawing.Point(left, bottom);

                        this.Invalidate();
                        break;
                }
            }
        }

        #endregion Background Image
        
        #region ContextMenuStrip Attributes

        public System.Drawing.Color ContextMenuBackColor
        {
            get
            {
                return toolsMenuStrip.BackColor;
            }
            set
            {
                toolsMenuStrip.BackColor = value;

            }


        }

        public System.Drawing.Color ContextMenuForeColor
        {
            get
            {
                return toolsMenuStrip.ForeColor;
            }
            set
            {
                toolsMenuStrip.ForeColor = value;
            }
        }

        public Font ContextMenuFont
        {
            get
            {
                return toolsMenuStrip.Font;
            }
            set
            {
                toolsMenuStrip.Font = value;
            }

        }

        #endregion ContextMenuStrip Attributes
        public float ZoomScale
        {
            get
            {
                return this._zoomScalef;
            }
            set
            {
                // The field is updated first, and the transform is recreated and reattached if it
                // was ever null, so the scale always applies to the canvas.
                this._zoomScalef = value;

                if (scaleTransform == null)
                {
                    scaleTransform = new ScaleTransform();
                    if (canvas != null)
                        canvas.LayoutTransform = scaleTransform;
                }
                scaleTransform.ScaleX = value;
                scaleTransform.ScaleY = value;
                SetScrollbarVisibility(value);
            }
        }

        /// <summary>
        /// At zoom 1 or below the canvas fits in the view, so the scrollbars are hidden; above 1
        /// they appear when needed.
        /// </summary>
        private void SetScrollbarVisibility(double zoomScale)
        {
            if (zoomScale <= 1)
            {
                scrollViewer.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
                scrollViewer.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
            }
            else
            {
                scrollViewer.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
                scrollViewer.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            }
        }
         
        /// <summary>
        /// A null ROI is ignored. A non-null ROI is registered with the mediator and its events are
        /// subscribed on every call. Its visuals and bounding rectangle are added only when the ROI
        /// itself is not already a canvas child.
        /// </summary>
        public void AddTool(ROI roi)
        {
            if (roi != null)
            {
                ToolContainerAndLogicalToolContainerMediator.Instance.AddImagePanelROITool(roi.Model);
                roi.ROIShapeChanged += new ROI.ROIShapeChangedDelegate(roi_ROIShapeChanged);
                roi.CopyEvent+= new ROI.ToolCopyEventHandler(roi_ToolCopy);
                if (!canvas.Children.Contains(roi))
                {
                    foreach (var item in roi.GetVisuals())
                    {
                        canvas.Children.Add(item);
                    }
                    // The ROI is bounded to the canvas minus the margin on each side; e.g. a
                    // 640x480 canvas with a margin of 10 gives the rect (10, 10, 620, 460).
                    SetOuterBound(roi);
                }
            }
        }

        public void AddToolToMenu(Tool tool)
        {
            if (tool != null)
            {
                // Any change to the tool's ROI, or its external ROI if present, rewrites the info
                // line of this menu entry.
                tool.ToolRoi.ROIChanged += new ROI.ROIChangedDelegate(UpdateContextMenu);
                if (tool.ExternalToolRoi != null)
                {
                    tool.ExternalToolRoi.ROIChanged += new ROI.ROIChangedDelegate(UpdateContextMenu);
                }
                ToolStripMenuItem toolItem = new ToolStripMenuItem();
                toolItem.Text = tool.ToolName;
                // The graphic ID is the key that UpdateContextMenu and RemoveToolToMenu match on.
                toolItem.Name = tool.LogicalToolGraphicID;
                // Colors and font are copied once here, so later changes to the ContextMenu
                // properties do not restyle existing entries.
                toolItem.BackColor = toolsMenuStrip.BackColor;
                toolItem.ForeColor = toolsMenuStrip.ForeColor;
                toolItem.Font = toolsMenuStrip.Font;
                ToolStripDropDownMenu dropDownMenu = new ToolStripDropDownMenu();
                dropDownMenu.BackColor = toolsMenuStrip.BackColor;
                dropDownMenu.ForeColor = toolsMenuStrip.ForeColor;
                dropDownMenu.Font = toolsMenuStrip.Font;
                dropDownMenu.ShowImageMargin = false;

                ToolStripMenuItem info = new ToolStripMenuItem();
                info.Text = tool.GetInfo();
                info.BackColor = toolsMenuStrip.BackColor;
                info.ForeColor = toolsMenuStrip.ForeColor;
                info.Font = toolsMenuStrip.Font;
                // The info line must stay the first drop-down item, because UpdateContextMenu
                // rewrites DropDownItems[0].
                dropDownMenu.Items.Add(info);

                toolItem.DropDown = dropDownMenu;

                toolsMenuStrip.Items.Add(toolItem);

            }

        }

        public void UpdateContextMenu(ROI roi)
        {
            if (roi != null)
            {
                if (roi.Model!=null)
                {
                    // The cast in this loop relies on every menu item being a ToolStripMenuItem,
                    // as AddToolToMenu creates; every entry with a matching ID is updated.
                    foreach (ToolStripMenuItem toolItem in toolsMenuStrip.Items)
                    {
                        if (toolItem.Name.Equals(roi.Model.LogicalToolGraphicID))
                        {
                            toolItem.DropDownItems[0].Text = roi.Model.GetInfo();
                        }
                    }
                }
            }
        }

        public void RemoveToolToMenu(Tool tool)
        {
            if (tool != null)
            {
                // RemoveByKey removes the first entry whose Name equals the tool's graphic ID.
                toolsMenuStrip.Items.RemoveByKey(tool.LogicalToolGraphicID);
            }
        }

        /// <summary>
        /// Relays an ROI's copy request to the ToolCopyFired subscribers.
        /// </summary>
        void roi_ToolCopy(Tool tool)
        {
            if(_toolCopyFired!=null)
            {
                _toolCopyFired(tool);
            }
        }

        public void RemoveTool(ROI roi)
        {
            if (roi != null)
            {
                // Removing a newly created delegate works because delegates compare equal by
                // target and method; each call removes one subscription made by AddTool.
                roi.ROIShapeChanged -= new ROI.ROIShapeChangedDelegate(roi_ROIShapeChanged);
                roi.CopyEvent -= new ROI.ToolCopyEventHandler(roi_ToolCopy);
                foreach (var item in roi.GetVisuals())
                {
                    canvas.Children.Remove(item);
                }
                ToolContainerAndLogicalToolContainerMediator.Instance.RemoveImagePanelROITool(roi.Model);
            }
        }

        /// <summary>
        /// Returns true as soon as any single visual of the ROI is on the canvas.
        /// </summary>
        public bool ContainsTool(ROI roi)
        {
            foreach (var item in roi.GetVisuals())
            {
                if (canvas.Children.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }

        public void DrawResultsText(bool success)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DrawResultsTextCallBack(DrawResultsText), new object[] { success });
            }
            else
            {
                CultureInfo currentCulture = Culture.GetCulture();
                // Scales the label's fixed layout numbers to the canvas's maximum width; e.g. if
                // MaxWidth is half of CanvasWidth, the factor is 2 and width 200, left 430 and
                // font size 20 become 100, 215 and 10.
                double resolutionFactor = Constants.CanvasWidth / canvas.MaxWidth; 
                // Both strings are looked up in the culture from Culture.GetCulture at each call,
                // so a language change shows on the next result.
                ResourceManager rm = new ResourceManager("VisionToolLibrary5.Labels.OBRAVIK.ROI.culture", this.GetType().Assembly);
                string failureString = rm.GetString("failureString", currentCulture);
                string successString = rm.GetString("successString", currentCulture);

                if (resultText == null)
                {
                    resultText = new TextBlock();
                }

                resultText.Width = 200 / resolutionFactor;
                resultText.Height = 30 / resolutionFactor;
                if (success)
                {
                    resultText.Text = successString;
                }
                else
                {
                    resultText.Text = failureString;
                }
                Canvas.SetLeft(resultText, 430 / resolutionFactor);
                Canvas.SetTop(resultText, 5 / resolutionFactor);
                if (success)
                {
                    resultText.Style = System.Windows.Application.Current.Resources["InspectionSuccessResultValueStyleElnovex"] as System.Windows.Style;
                }
                else
                {
                    resultText.Style = System.Windows.Application.Current.Resources["InspectionFailResultValueStyleElnovex"] as Style;
                }
                resultText.FontSize = 20 / resolutionFactor;

                // The label is added only once, so repeated results update one TextBlock instead
                // of stacking new ones.
                if (!canvas.Children.Contains(resultText))
                {
                    canvas.Children.Add(resultText);
                }
            }
        }

        public void ClearCanvas()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearCanvasCallBack(ClearCanvas));
            }
            else
            {
                // Removes every child, including ROI visuals and the result label.
                canvas.Children.Clear();
            }
        }

        public void DrawDiagram(byte[] imageBuffer, int startCoordinate, int stopCoordinate, String text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DrawDiagramCallBack(DrawDiagram), new object[] { imageBuffer, startCoordinate, stopCoordinate, text });
            }
            else
            {
                // Already on the UI thread here, so ClearCanvas runs directly; the previous
                // diagram, ROIs and label are removed.
                ClearCanvas();
                int j = 0, i;

                //Draw vertical line
                for (i = startCoordinate; i < stopCoordinate; i++)
                {
                    // Draws one vertical line per buffer index from start up to, but not
                    // including, stop, at x positions starting at 0; e.g. start 100 and stop 103
                    // give lines at x 0, 1 and 2, rising from the bottom edge by buffer[100..102].
                    // If stop is not above start, no lines are drawn.
                    Line vertical = new Line();
                    vertical.X1 = j;
                    vertical.Y1 = CANVAS_HEIGHT;
                    vertical.X2 = j;
                    vertical.Y2 = CANVAS_HEIGHT - imageBuffer[i];
                    vertical.Style = System.Windows.Application.Current.Resources["DiagramLineStyle"] as System.Windows.Style;
                    canvas.Children.Add(vertical);
                    j = j + 1;
                }

                //Draw Horizontal Line
                Line horizontal = new Line();
                // The horizontal reference line and the text position below use unscaled canvas
                // coordinates, unlike DrawResultsText.
                horizontal.X1 = 0;
                horizontal.Y1 = 225;
                horizontal.X2 = CANVAS_WIDTH;
                horizontal.Y2 = 225;
                horizontal.Style = System.Windows.Application.Current.Resources["DiagramLineStyle"] as System.Windows.Style;
                canvas.Children.Add(horizontal);
                //Set Text
                TextBlock tbText = new TextBlock();
                tbText.Text = text;
                Canvas.SetLeft(tbText, 430);
                Canvas.SetTop(tbText, 5);
                tbText.Style = System.Windows.Application.Current.Resources["TextStyle"] as System.Windows.Style;
                tbText.FontSize = 20;
                canvas.Children.Add(tbText);
            }
        }

        #endregion

        /// <summary>
        /// Called by AddTool to keep the ROI inside the margin; uses the canvas's current rendered
        /// size.
        /// </summary>
        private void SetOuterBound(ROI roi)
        {
            roi.BoundingRect = new System.Windows.Rect(CANVAS_MINIMUM_MARGIN, CANVAS_MINIMUM_MARGIN, (canvas.ActualWidth - 2 * CANVAS_MINIMUM_MARGIN), (canvas.ActualHeight - 2 * CANVAS_MINIMUM_MARGIN));
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolsMenuStrip; canvasHost is a child control and is disposed by the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the tool menu owned by components and attaches it as this control's
        /// ContextMenuStrip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // contextMenuStrip1
            this.toolsMenuStrip.Name = "contextMenuStrip1";
            this.toolsMenuStrip.ShowImageMargin = false;
            this.toolsMenuStrip.Size = new System.Drawing.Size(128, 26);
            // ToolContainer
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ContextMenuStrip = this.toolsMenuStrip;
            this.Name = "ToolContainer";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
