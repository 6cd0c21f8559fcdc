/*
 * Abstract base for panel elements placed on a Canvas and bound to a LogicalTool. The constructor
 * names the element after the tool's graphic ID, places it at the tool's stored top-left, and
 * listens for the tool's result changes. When moving is supported, a move adorner lets the user
 * drag the element. Ctrl+arrow keys nudge it by one unit. Drags and nudges write the new position
 * back to the tool and raise GotMoved. All instances share one static bounds object, which the
 * move adorners also use.
 */
namespace VisionToolLibrary5.LogicalToolsPanel
{
    using Microsoft.Win32;
    using System;
    using System.Management;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using VisionToolLibrary5.Adorners;
    using VisionToolLibrary5.ROIShapeChange;
    using VisionToolLibrary5.Utils;

    public abstract class OutputPanelUIElementBase : ContentControl
    {
        public delegate void GotMovedDelegate(OutputPanelUIElementBase sender);

        /// <summary>
        /// Raised after a drag, a keyboard nudge, a Move call or a PretendMove call.
        /// </summary>
        public event GotMovedDelegate GotMoved;
        private readonly LogicalTool _tool;
        private bool moveSupported;
        private MoveAdorner moveAdorner;

        //static properties defining bounds of the elements
        private static ElementBounds bound;
        /// <summary>
        /// Only decides whether adorners are shown again on focus; the constructor shows them
        /// regardless of this flag.
        /// </summary>
        private bool moveEnabled = true;

        public LogicalTool Tool
        {
            get { return this._tool; }
        }

        /// <summary>
        /// Changes the height of the single bounds object shared by every element and every move
        /// adorner.
        /// </summary>
        public static double LogicalUIElementsBoundingRectHeight
        {
            get
            {
                return bound.BoundingRectHeight;
            }

            set
            {
                bound.BoundingRectHeight = value;
            }
        }

        public string ToolName
        {
            get
            {
                return this.Tool.ToolName;
            }
        }

        public bool MoveEnabled
        {
            get
            {
                return moveEnabled;
            }

            set
            {
                moveEnabled = value;
            }
        }

        static OutputPanelUIElementBase()
        {
            SetBounds();
        }

        /// <summary>
        /// A newly constructed element has no visual parent yet, so no adorner layer is found here
        /// and the move adorner is usually attached later, on first focus.
        /// </summary>
        public OutputPanelUIElementBase(LogicalTool tool, bool moveSupported)
        {
            _tool = tool;
            this.moveSupported = moveSupported;
            this.IsTabStop = false;
            if (_tool != null)
            {
                // WPF accepts only a valid identifier as Name, so the graphic ID must meet that
                // rule.
                this.Name = _tool.LogicalToolGraphicID;
                _tool.ResultChanged += new LogicalTool.ResultChangeHandler(_tool_ResultChanged);
            }

            if (moveSupported)
            {
                ApplyAdorner();
            }

            ElementActivated();

            SetAdornerVisibility(Visibility.Visible);

            // Reads the tool's coordinates, so this step needs a non-null tool.
            SetElementPosition();

            this.GotFocus += new RoutedEventHandler(Element_GotFocus);
            this.LostFocus += new RoutedEventHandler(Element_LostFocus);
            this.KeyDown += new KeyEventHandler(OutputPanelUIElementBase_KeyDown);
        }

        /// <summary>
        /// Runs for each drag step: the new canvas position is copied to the tool before listeners
        /// are told.
        /// </summary>
        private void moveAdorner_AdornerElementProperyChangeDragDelta()
        {
            this.BringIntoView();
            this.SetToolPosition();
            if (GotMoved != null)
            {
                GotMoved(this);
            }
        }

        private void OutputPanelUIElementBase_KeyDown(object sender, KeyEventArgs args)
        {
            if (!args.Handled)
            {
                // The check is for Control alone, so Ctrl+Shift+arrow does not move the element.
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    this.TryMoveElement(args);
                }
            }
        }

        /// <summary>
        /// Called through the tool's ResultChanged event; subclasses override it to refresh their
        /// look.
        /// </summary>
        protected virtual void _tool_ResultChanged()
        {
        }

        /// <summary>
        /// Hides every adorner; focus shows them again only while MoveEnabled is true.
        /// </summary>
        protected void Element_LostFocus(object sender, RoutedEventArgs e)
        {
            this.SetAdornerVisibility(Visibility.Hidden);
        }

        protected void Element_GotFocus(object sender, RoutedEventArgs e)
        {
            ApplyAdorner();
            this.ElementActivated();
            if (this.moveEnabled)
            {
                this.SetAdornerVisibility(Visibility.Visible);
            }
        }

        /// <summary>
        /// Raises GotMoved without changing the position, so listeners can refresh as if the
        /// element had moved.
        /// </summary>
        public void PretendMove()
        {
            if (this.GotMoved != null)
            {
                this.GotMoved(this);
            }
        }

        /// <summary>
        /// Removes every adorner from the layer, but the handlers are detached only when a move
        /// adorner was created.
        /// </summary>
        public void Dispose()
        {
            this.RemoveAdorners();
            if (moveAdorner != null)
            {
                moveAdorner.AdornerElementProperyChangeDragDelta -= new AdornerBase.AdornerElementPropertyChangeDragDeltaHandler(moveAdorner_AdornerElementProperyChangeDragDelta);
                this.GotFocus -= new RoutedEventHandler(Element_GotFocus);
                this.LostFocus -= new RoutedEventHandler(Element_LostFocus);
                this.KeyDown -= new KeyEventHandler(OutputPanelUIElementBase_KeyDown);
            }
        }

        /// <summary>
        /// Only the four arrow keys give a delta; other keys return false and stay unhandled. An
        /// arrow key is marked handled even when the move is refused.
        /// </summary>
        private bool TryMoveElement(KeyEventArgs args)
        {
            Key key = args.Key;
            double deltaX = 0.0;
            double deltaY = 0.0;

            switch (key)
            {
                case Key.Up:
                    deltaX = 0.0;
                    deltaY = -1.0;
                    break;

                case Key.Down:
                    deltaX = 0.0;
                    deltaY = 1.0;
                    break;

                case Key.Left:
                    deltaX = -1.0;
                    deltaY = 0.0;
                    break;

                case Key.Right:
                    deltaX = 1.0;
                    deltaY = 0.0;
                    break;
            }

            if (deltaX != 0.0 || deltaY != 0.0)
            {
                args.Handled = true;
                if (TryMoveElement(deltaX, deltaY))
                {
                    this.BringIntoView();
                    this.SetToolPosition();
                    if (GotMoved != null)
                    {
                        GotMoved(this);
                    }
                    return true;
                }
            }

            return false;
        }

        private bool TryMoveElement(double deltaX, double deltaY)
        {
            // The shared bounds go to MoveElement.UpdatePosition, and its boolean result decides
            // whether the tool and listeners are updated.
            return MoveElement.UpdatePosition(this, deltaX, deltaY, bound);
        }

        private void SetElementPosition()
        {
            Canvas.SetLeft(this, _tool.TopLeftX);
            Canvas.SetTop(this, _tool.TopLeftY);
        }

        private static void SetBounds()
        {
            bound = new ElementBounds();
            // Insets the allowed area by 5 on every side; for an 800 by 600 canvas this gives the
            // rectangle from (5,5) to (795,595).
            bound.BoundingRect = new Rect(new Point(5, 5), new Size(Constants.OutputPanel.CanvasWidth - 10, Constants.OutputPanel.CanvasHeight - 10));
        }

        /// <summary>
        /// An adorner is attached only when the element has none yet, so repeated focus does not
        /// stack move adorners.
        /// </summary>
        private void ApplyAdorner()
        {
            if (moveSupported)
            {
                Adorner[] adorners = GetAdorners();
                if (adorners == null)
                {
                    ApplyMoveAdorner();
                }
            }
        }

        private void ApplyMoveAdorner()
        {
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this);
            if (adornerLayer == null)
            {
                return;
            }
            if (moveAdorner == null)
            {
                moveAdorner = new MoveAdorner(this);
                moveAdorner.SetStyle("LogicalMoveThumbStyle");
                adornerLayer.Add(moveAdorner);
                // The bounds object is shared, so setting RespectBoundingRect here turns it on for
                // every element.
                moveAdorner.Bounds = bound;
                moveAdorner.Bounds.RespectBoundingRect = true;
                moveAdorner.AdornerElementProperyChangeDragDelta += new AdornerBase.AdornerElementPropertyChangeDragDeltaHandler(moveAdorner_AdornerElementProperyChangeDragDelta);
            }
        }

        /// <summary>
        /// Zero or NaN coordinates leave the tool's value unchanged, and negative ones are clamped;
        /// a left of -3 stores 0, while a left of 0 keeps the previous TopLeftX.
        /// </summary>
        private void SetToolPosition()
        {
            double left = Canvas.GetLeft(this);
            double top = Canvas.GetTop(this);

            if (left != 0 && double.IsNaN(left) != true)
            {
                Tool.TopLeftX = Math.Max(left, 0.0);
            }

            if (top != 0 && double.IsNaN(top) != true)
            {
                Tool.TopLeftY = Math.Max(top, 0.0);
            }
        }

        private void ElementActivated()
        {
            ActivateControlPanel();
        }

        private void ActivateControlPanel()
        {

            if(_tool!=null)
            {
                _tool.ActivateToolEvent(new ToolEventArgs(0, 1));
            }
           
        }

        /// <summary>
        /// Adorners equal to the optional exception keep their visibility, and a null exception
        /// changes all of them.
        /// </summary>
        private void SetAdornerVisibility(Visibility visibility, AdornerBase exception = null)
        {
            Adorner[] adorners = GetAdorners();
            if (adorners != null)
            {
                foreach (Adorner adorner in adorners)
                {
                    if (exception == null || !adorner.Equals(exception))
                    {
                        adorner.Visibility = visibility;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no adorner layer is found; AdornerLayer.GetAdorners also returns null
        /// when the element has no adorners.
        /// </summary>
        private Adorner[] GetAdorners()
        {
            AdornerLayer al = GetAdornerLayer();
            if (al != null)
            {
                return al.GetAdorners(this);
            }

            return null;
        }

        private AdornerLayer GetAdornerLayer()
        {
            return AdornerLayer.GetAdornerLayer(this);
        }

        private void RemoveAdorners()
        {
            AdornerLayer al = GetAdornerLayer();
            if (al != null)
            {
                Adorner[] adorners = GetAdorners();
                if (adorners != null)
                {
                    foreach (Adorner ador in adorners)
                    {
                        al.Remove(ador);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the canvas position directly, without the bounds check and without copying the
        /// position to the tool, yet still raises GotMoved.
        /// </summary>
        public void Move(double x, double y)
        {
            Canvas.SetLeft(this, x);
            Canvas.SetTop(this, y);
            if (this.GotMoved != null)
            {
                this.GotMoved(this);
            }
        }
    }
}
