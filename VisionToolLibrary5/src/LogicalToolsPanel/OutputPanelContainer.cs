/*
 * Hosts a WPF canvas inside a vertically scrolling viewer in a WinForms control, and keeps one
 * visual element per logical tool in toolList, keyed by LogicalToolGraphicID. Tools arrive through
 * AddTool, which dispatches on tool category, or through the mediator's image-panel events, and
 * are placed from two cursors: a left column starting at (5, 5) that moves down by tool position,
 * and a right column for outputs that steps 70 pixels per element. Connection lines are all drawn
 * together on the first Activated call. After that, each tool's InputChanged event adds or removes
 * single lines. Reset empties the canvas and maps and re-arms that first full drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using VisionToolLibrary5.LogicalTools;

using WPFResourceLibrary.Shared;
using VisionToolLibrary5.Adorners;
namespace VisionToolLibrary5.LogicalToolsPanel
{
    public class OutputPanelContainer : System.Windows.Forms.UserControl
    {
        protected ElementHost _canvasHost;
        private static readonly double CANVAS_WIDTH = global::VisionToolLibrary5.Constants.OutputPanel.CanvasWidth;
        private static readonly double CANVAS_HEIGHT = global::VisionToolLibrary5.Constants.OutputPanel.CanvasHeight;
        /// <summary>
        /// The 50-pixel gap is used both as the vertical step between left-column tools and as the
        /// padding added below the lowest one.
        /// </summary>
        private static readonly double CanvasHeightChangeOnROIUpdates = 50;
        private static double CANVAS_MINIMUM_MARGIN = global::VisionToolLibrary5.Constants.CanvasMinimumMargin;

        /// <summary>
        /// AddToToolList maps each key to itself. GetUIElementFromToolList and
        /// UIElementExistInToolList need an entry here as well as in toolList.
        /// </summary>
        private Dictionary<string, string> toolNameMapping = new Dictionary<string, string>(255);
        private Connectors connectors = new Connectors();
        protected Dictionary<string, OutputPanelUIElementBase> toolList;
        protected ScrollingCanvas canvas;
        private ScrollViewer scrollViewer;
        /// <summary>
        /// The left-column placement cursor. Its Y can only grow through IncrementNextROIPosition,
        /// while SetNextPositions and Reset can set it lower.
        /// </summary>
        private Point nextROIUIElementPosition;
        private Point nextOutputElementPosition;
        
        /// <summary>
        /// Stays false until the first Activated call. Until then, tool_InputChanged draws nothing,
        /// so lines are not duplicated by the full pass.
        /// </summary>
        private bool connectionRearranged = false;

        public OutputPanelContainer()
        {
            InitializeCanvas();
            InitializeCanvasHost();
            InitializeScrollViewer();

            // The canvas and viewer have to exist before they are nested here, which fixes the
            // order of the three Initialize calls above.
            scrollViewer.Content = canvas;
            _canvasHost.Child = scrollViewer;

            toolList = new Dictionary<string, OutputPanelUIElementBase>(255);
            ResetNextROIUIElementPosition();
            ResetNextOutputUIElementPosition();

            ToolContainerAndLogicalToolContainerMediator.Instance.ToolAddedOnImagePanel += new ToolContainerAndLogicalToolContainerMediator.OnToolAddedOnImagePanel(Instance_ToolAddedOnImagePanel);
            ToolContainerAndLogicalToolContainerMediator.Instance.ToolRemovedOnImagePanel += new ToolContainerAndLogicalToolContainerMediator.OnToolRemovedOnImagePanel(Instance_ToolRemovedOnImagePanel);
        }

        private void ResetNextOutputUIElementPosition()
        {
            // The right column starts 100 pixels in from the canvas's right edge, 20 pixels from
            // the top.
            this.nextOutputElementPosition.X = CANVAS_WIDTH - 100;
            this.nextOutputElementPosition.Y = 20;
        }

        private void ResetNextROIUIElementPosition()
        {
            this.nextROIUIElementPosition.X = 5;
            this.nextROIUIElementPosition.Y = 5;
        }

        /// <summary>
        /// A coordinate of 0 or less counts as unset here. Example: a tool at (0, 150) takes its X
        /// from the cursor and keeps Y 150. The cursor still advances by 70 even when the tool
        /// brings its own position.
        /// </summary>
        private void AddOutputElement(LogicalTool tool)
        {
            if (tool.TopLeftX <= 0)
            {
                tool.TopLeftX = this.nextOutputElementPosition.X;
            }

            if (tool.TopLeftY <= 0)
            {
                tool.TopLeftY = this.nextOutputElementPosition.Y;
            }

            OutputPanelOutputElement outputElement = new OutputPanelOutputElement(tool);
            AddToToolList(tool.LogicalToolGraphicID, outputElement);
            this.canvas.Children.Add(outputElement);

            this.nextOutputElementPosition.Y += 70;

            // The cast expects a LogicalOutput; for any other type, as gives null and the
            // subscription throws.
            tool.InputChanged += new LogicalTool.InputChangeHandler(tool_InputChanged);
            (tool as LogicalOutput).ModeChanged += new LogicalOutput.ModeChangeHandler(tool_InputChanged);
        }

        /// <summary>
        /// tool is the sink and changedInputTool the source. Nothing happens if either has no
        /// element on the panel or if the action is neither an add nor a removal.
        /// </summary>
        void tool_InputChanged(LogicalTool tool, LogicalTool changedInputTool, VisionToolLibrary5.LogicalTools.LogicalToolAction action)
        {
            if (connectionRearranged)
            {
                OutputPanelUIElementBase source = GetUIElementFromToolList(changedInputTool.LogicalToolGraphicID);
                OutputPanelUIElementBase sink = GetUIElementFromToolList(tool.LogicalToolGraphicID);

                if (source != null && sink != null)
                {
                    if (action == LogicalToolAction.InputAdded)
                    {
                        AddConnection(source, sink);
                    }
                    else if (action == LogicalToolAction.InputRemoved)
                    {
                        RemoveConnection(source, sink);
                    }
                }
            }
        }

        /// <summary>
        /// Places an image-saving element the same way as AddOutputElement, sharing the
        /// right-column cursor, and expects a LogicalImgSaving for its mode subscription.
        /// </summary>
        private void AddImgSavingElement(LogicalTool tool)
        {
            if (tool.TopLeftX <= 0)
            {
                tool.TopLeftX = this.nextOutputElementPosition.X;
            }

            if (tool.TopLeftY <= 0)
            {
                tool.TopLeftY = this.nextOutputElementPosition.Y;
            }

            OutputPanelOutputElement outputElement = new OutputPanelOutputElement(tool);
            AddToToolList(tool.LogicalToolGraphicID, outputElement);
            this.canvas.Children.Add(outputElement);

            this.nextOutputElementPosition.Y += 70;

            tool.InputChanged += new LogicalTool.InputChangeHandler(tool_InputChanged);
            (tool as LogicalImgSaving).ModeChanged += new LogicalImgSaving.ModeChangeHandler(tool_InputChanged);
        }

        /// <summary>
        /// Output-mode elements go into the left column. The cursor then moves to at least 50
        /// pixels below this tool, and the canvas grows to match.
        /// </summary>
        private void AddOutputModeElement(LogicalTool tool)
        {
            if (tool.TopLeftX <= 0)
            {
                tool.TopLeftX = this.nextROIUIElementPosition.X;
            }

            if (tool.TopLeftY <= 0)
            {
                tool.TopLeftY = this.nextROIUIElementPosition.Y;
            }

            OutputPanelOutputModeElement outputElement = new OutputPanelOutputModeElement(tool);
            IncrementNextROIPosition(tool); IncrementHostingElements(tool);

            AddToToolList(tool.LogicalToolGraphicID, outputElement);
            this.canvas.Children.Add(outputElement);

            tool.InputChanged += new LogicalTool.InputChangeHandler(tool_InputChanged);

            outputElement.Focus();
        }

        void AddToToolList(string key, OutputPanelUIElementBase uiElement)
        {
            // The indexer overwrites any element already stored under the same key rather than
            // throwing.
            this.toolList[key] = uiElement;
            this.toolNameMapping[key] = key;
        }

        private void InitializeCanvas()
        {
            canvas = new ScrollingCanvas();

            // Any mouse capture on the canvas puts the cursor back to the arrow.
            canvas.GotMouseCapture += new System.Windows.Input.MouseEventHandler(canvas_GotMouseCapture);

            this.canvas.Height = CANVAS_HEIGHT;
            this.canvas.Width = CANVAS_WIDTH;
            this.canvas.Background = Brushes.White;
            this.canvas.Margin = new Thickness(0);
        }

        private void InitializeScrollViewer()
        {
            scrollViewer = new ScrollViewer();
            scrollViewer.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Disabled;
            scrollViewer.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;

            scrollViewer.KeyDown += new System.Windows.Input.KeyEventHandler(scrollViewer_KeyDown);

            // With CanContentScroll false, the viewer scrolls in pixels rather than by child item.
            scrollViewer.CanContentScroll = false;
        }
        private void InitializeCanvasHost()
        {
            _canvasHost = new ElementHost();
            _canvasHost.Dock = DockStyle.Fill;
            _canvasHost.BackColorTransparent = true;
            _canvasHost.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            _canvasHost.Location = new System.Drawing.Point(0, 0);
        }

        void scrollViewer_KeyDown(object sender, System.Windows.Input.KeyEventArgs args)
        {
            // Only Ctrl alone with V is caught. Marking it handled stops it from bubbling further,
            // while Ctrl+Shift+V passes through.
            if (Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Control && args.Key == Key.V)
            {
                args.Handled = true;
            }
        }

        private void canvas_GotMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
        {
            SetCursorTypeOnCanvas(null);
        }

        /// <summary>
        /// The constructor already sets _canvasHost, so the lazy creation matters only if that
        /// field is cleared later.
        /// </summary>
        protected ElementHost CanvasHost
        {
            get
            {
                if (_canvasHost == null)
                {
                    _canvasHost = new ElementHost();
                }
                return _canvasHost;
            }
        }

        /// <summary>
        /// This applies only to elements present at the time of setting. Elements added later keep
        /// their own default.
        /// </summary>
        public bool MoveEnabled
        {
            set
            {
                foreach (OutputPanelUIElementBase uiElement in this.toolList.Values)
                {
                    uiElement.MoveEnabled = value;
                }
            }
        }

        void Instance_ToolAddedOnImagePanel(LogicalTool tool)
        {
            if (tool != null)
            {
                // A tool whose ID is already on the panel is ignored. Here only negative
                // coordinates count as unset, so 0 is kept as a real position.
                if (!this.toolList.ContainsKey(tool.LogicalToolGraphicID))
                {
                    if (tool.TopLeftX < 0)
                    {
                        tool.TopLeftX = this.nextROIUIElementPosition.X;
                    }

                    if (tool.TopLeftY < 0)
                    {
                        tool.TopLeftY = this.nextROIUIElementPosition.Y;
                    }

                    AddROITool(tool);
                }
            }
        }

        void Instance_ToolRemovedOnImagePanel(LogicalTool tool)
        {
            RemoveROITool(tool.LogicalToolGraphicID);
        }

        /// <summary>
        /// Passing null restores the default arrow cursor.
        /// </summary>
        protected void SetCursorTypeOnCanvas(ToolType? toolType)
        {
            if (toolType != null)
            {
                canvas.Cursor = CursorFactory.GetCursor((ToolType)toolType);
            }
            else
            {
                canvas.Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        public void AddTool(LogicalTool tool)
        {
            if (tool != null)
            {
                // The first matching category wins, and a tool that matches none of them is not
                // added.
                if (tool.ToolType.IsControl())
                {
                    this.AddROITool(tool as Tool);
                }
                else if (tool.ToolType.IsLogicalTool())
                {
                    this.AddLogicalTool(tool);
                }
                else if (tool.ToolType.IsOutput())
                {
                    this.AddOutputElement(tool);
                }
                else if (tool.ToolType.IsOutputMode())
                {
                    this.AddOutputModeElement(tool);
                }
                else if (tool.ToolType.IsImageSaving())
                {
                    this.AddImgSavingElement(tool);
                }
            }
        }

        public void RemoveTool(LogicalTool tool)
        {
            OutputPanelUIElementBase element;
            if (tool != null && this.toolList.TryGetValue(tool.LogicalToolGraphicID, out element))
            {
                // The element is taken off the canvas and out of toolList and then disposed, and
                // its connection lines are removed by Name afterwards.
                this.canvas.Children.Remove(element);
                this.toolList.Remove(tool.LogicalToolGraphicID);
                element.Dispose();
                IList<System.Windows.UIElement> visuals = connectors.RemoveConnection(element);
                if (visuals != null)
                {
                    foreach (UIElement visual in visuals)
                    {
                        this.canvas.Children.Remove(visual);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first call after construction or Reset draws any lines.
        /// </summary>
        public void Activated()
        {
            ReArrangeConnectionEndPoints();
        }

        public void Reset()
        {
            if (this.canvas != null)
            {
                // Children.Clear also removes every connection visual, and the new Connectors
                // below drops all tracking of them.
                this.canvas.Children.Clear();
                this.canvas.Height = CANVAS_HEIGHT;
            }

            ResetNextROIUIElementPosition();
            ResetNextOutputUIElementPosition();
            ResetCanvasSize();

            if (this.toolList != null)
            {
                this.toolList.Clear();
            }

            if (this.toolNameMapping != null)
            {
                this.toolNameMapping.Clear();
            }

            // Cleared so that the next Activated call redraws every line for the tools added after
            // this reset.
            connectionRearranged = false;

            this.connectors = new Connectors();
        }

        private void ReArrangeConnectionEndPoints()
        {
            if (!connectionRearranged)
            {
                // For every element, each of its tool's inputs that has its own element gets a
                // line from that input to this element. Inputs without one are skipped.
                foreach (OutputPanelUIElementBase sink in this.toolList.Values)
                {
                    if (sink.Tool != null && sink.Tool.Inputs != null)
                    {
                        foreach (LogicalTool input in sink.Tool.Inputs)
                        {
                            OutputPanelUIElementBase source = GetUIElementFromToolList(input.LogicalToolGraphicID);
                            if (source != null)
                            {
                                AddConnection(source, sink);
                            }
                        }
                    }
                }
                // Set even when no line was drawn, so later edits are handled one at a time by
                // tool_InputChanged.
                connectionRearranged = true;
            }
        }

        private void ResetCanvasSize()
        {
            canvas.Height = CANVAS_HEIGHT;
            // The bounding height is static on OutputPanelUIElementBase, so this resets it for all
            // panels that share the type.
            OutputPanelUIElementBase.LogicalUIElementsBoundingRectHeight = CANVAS_HEIGHT;
        }

        private void AddConnection(string sourceName, OutputPanelUIElementBase sink)
        {
            OutputPanelUIElementBase source;
            if (TryGetOutPanelElement(sourceName, out source))
            {
                AddConnection(source, sink);
            }
        }

        private bool TryGetOutPanelElement(string toolName, out OutputPanelUIElementBase uiElement)
        {
            // Looks the name up in toolList directly, without going through toolNameMapping.
            return toolList.TryGetValue(toolName, out uiElement) || toolList.TryGetValue(toolName, out uiElement);
        }

        private void AddROITool(LogicalTool tool)
        {
            // Does nothing for a tool already on the panel, including its InputChanged
            // subscription. The element is placed at the tool's own TopLeftX and TopLeftY.
            if (!UIElementExistInToolList(tool.LogicalToolGraphicID))
            {
                OutputPanelLogicalElement element = GetLogicalVisualElement(tool);

                IncrementNextROIPosition(tool); IncrementHostingElements(tool);

                AddToToolList(tool.LogicalToolGraphicID, element);
                this.canvas.Children.Add(element);

                tool.InputChanged += new LogicalTool.InputChangeHandler(tool_InputChanged);
            }
        }

        private void AddLogicalTool(LogicalTool tool)
        {
            // Unlike AddROITool, the left-column cursor does not move, and InputChanged is
            // subscribed even when the element already exists.
            OutputPanelLogicalElement element = GetLogicalVisualElement(tool);
            if (element != null && !this.toolList.ContainsKey(tool.LogicalToolGraphicID))
            {
                AddToToolList(tool.LogicalToolGraphicID, element);
                this.canvas.Children.Add(element);

                IncrementHostingElements(tool);
            }
            tool.InputChanged += new LogicalTool.InputChangeHandler(tool_InputChanged);
        }

        private void RemoveROITool(string toolName)
        {
            OutputPanelUIElementBase element = GetUIElementFromToolList(toolName);
            if (element != null)
            {
                this.canvas.Children.Remove(element);
                this.toolList.Remove(toolName);
                this.toolNameMapping.Remove(toolName);
                IList<System.Windows.UIElement> visuals = connectors.RemoveConnection(element);
                if (visuals != null)
                {
                    foreach (UIElement visual in visuals)
                    {
                        this.canvas.Children.Remove(visual);
                    }
                }
            }
            // Setting Height to NaN lets the WPF canvas size itself automatically. This runs even
            // when no element was found.
            this.canvas.Height = double.NaN;
        }

        private bool UIElementExistInToolList(string toolName)
        {
            string toolListKey;
            return !string.IsNullOrEmpty(toolName) && this.toolNameMapping.TryGetValue(toolName, out toolListKey) && toolList.ContainsKey(toolListKey);
        }

        private OutputPanelUIElementBase GetUIElementFromToolList(string toolName)
        {
            OutputPanelUIElementBase element;
            string toolListKey;
            if (!string.IsNullOrEmpty(toolName) && this.toolNameMapping.TryGetValue(toolName, out toolListKey))
            {
                if (toolList.TryGetValue(toolListKey, out element))
                {
                    return element;
                }
            }
            return null;
        }

        private OutputPanelLogicalElement GetLogicalVisualElement(LogicalTool tool)
        {
            return new OutputPanelLogicalElement(tool);
        }

        /// <summary>
        /// Example: with the cursor at Y 600, the canvas height becomes the larger of 650 and
        /// CANVAS_HEIGHT. The shared bounding height only ever grows, to at least 50 below the last
        /// tool.
        /// </summary>
        private void IncrementHostingElements(LogicalTool lastTool)
        {
            canvas.Height = Math.Max(this.nextROIUIElementPosition.Y + CanvasHeightChangeOnROIUpdates, CANVAS_HEIGHT);
            OutputPanelUIElementBase.LogicalUIElementsBoundingRectHeight = Math.Max(lastTool.TopLeftY + CanvasHeightChangeOnROIUpdates, OutputPanelUIElementBase.LogicalUIElementsBoundingRectHeight);
        }

        /// <summary>
        /// Example: with the cursor at 200, a tool at Y 400 moves it to 450, while a tool at Y 100
        /// leaves it at 200.
        /// </summary>
        private void IncrementNextROIPosition(LogicalTool lastTool)
        {
            this.nextROIUIElementPosition.Y = Math.Max(lastTool.TopLeftY + CanvasHeightChangeOnROIUpdates, this.nextROIUIElementPosition.Y);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "OutputPanelContainer";

            this.ResumeLayout(false);

        }

        /// <summary>
        /// Each removed visual is logged to the console and followed by a Refresh of this control.
        /// </summary>
        private void RemoveConnection(OutputPanelUIElementBase source, OutputPanelUIElementBase sink)
        {
            IList<UIElement> visuals = connectors.RemoveConnection(source, sink);
            if (visuals != null)
            {
                foreach (UIElement visual in visuals)
                {
                    this.canvas.Children.Remove(visual);
                    Console.WriteLine(string.Format("Connection line removed. source: {0}, sink: {1}", source.ToolName, sink.ToolName));
                    this.Refresh();
                }
            }
        }

        private void AddConnection(OutputPanelUIElementBase source, OutputPanelUIElementBase sink)
        {
            IList<UIElement> visuals = connectors.AddConnection(source, sink);
            if (visuals != null)
            {
                foreach (UIElement visual in visuals)
                {
                    this.canvas.Children.Add(visual);

                    // A ZIndex of -1 puts the lines behind the elements, whose default ZIndex is
                    // 0.
                    Canvas.SetZIndex(visual, -1);
                    Console.WriteLine(string.Format("Connection added. source:{0}, sink{1}", source.ToolName, sink.ToolName));
                }
                
            }
        }

        public void SetNextPositions(double x, double y)
        {
            // Writing the cursor directly is how it can move upward. The next placement then
            // starts from this Y.
            this.nextROIUIElementPosition.Y = y;
        }

        /// <summary>
        /// Snaps a tool already on the panel to the left-column cursor's Y, changing X only if it
        /// is negative, then advances the cursor and moves the element. Example: cursor at 250 puts
        /// the tool at Y 250 and the cursor at 300.
        /// </summary>
        public void RilocateToolAfterRemove(LogicalTool tool)
        {
            if (tool != null)
            {
                if (this.toolList.ContainsKey(tool.LogicalToolGraphicID))
                {
                    if (tool.TopLeftX < 0)
                    {
                        tool.TopLeftX = this.nextROIUIElementPosition.X;
                    }
                    tool.TopLeftY = this.nextROIUIElementPosition.Y;
                    IncrementNextROIPosition(tool); IncrementHostingElements(tool);
                    OutputPanelUIElementBase element;
                    if (this.toolList.TryGetValue(tool.LogicalToolGraphicID, out element))
                    {
                        element.Move(tool.TopLeftX, tool.TopLeftY);
                    }
                }
            }
        }

        public void SetXPos(LogicalTool tool)
        {
            if (tool != null)
            {
                if (this.toolList.ContainsKey(tool.LogicalToolGraphicID))
                {
                    // Runs only for an unset X or one still at the default column X. Example:
                    // Level 2 gives X = 5 + 80 × 2 = 165.
                    if (tool.TopLeftX < 0 || tool.TopLeftX == this.nextROIUIElementPosition.X)
                    {
                        tool.TopLeftX = 5 + (80 * tool.Level);
                        OutputPanelUIElementBase element;
                        if (this.toolList.TryGetValue(tool.LogicalToolGraphicID, out element))
                        {
                            element.Move(tool.TopLeftX, tool.TopLeftY);
                        }
                    }
                }
            }
        }
    }
}
