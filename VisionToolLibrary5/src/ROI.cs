using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using VisionToolLibrary5.Adorners;
using VisionToolLibrary5.ROIShapeChange;

namespace VisionToolLibrary5
{
    /// <summary>
    /// A tool's region of interest on the image canvas. The element itself is the shape the user
    /// moves, resizes and turns through its adorners; result holds the tool's result drawing,
    /// built from the template GetResultTemplateName names. Positions and sizes are canvas pixels.
    /// </summary>
    public abstract class ROI : Control, IRoi, IToolObserver
    {
        public delegate void ROIEventHandler(object sender, ROIEventArgs re);
        public delegate void ROIShapeChangedDelegate(ROI roi);
        public delegate void ROIChangedDelegate(ROI roi);
        public delegate void ToolCopyEventHandler(Tool tool);

        /// <summary>
        /// ROIEventArgs codes; see ROIEvents.
        /// </summary>
        public enum EventEnum { GEOMETRY = 0, FOCUS = 1, DELETE = 2, FOCUS_LOST = 3, PARAMETER_CHANGED = 4, ONLYRESIZE = 5, ROTATION = ROIEventArgs.ROTATION }

        public enum ROI_PRERUN_MODE { ROI_MODE_RUN = 0, ROI_MODE_PRERUN = 1 }

        public event ROIEventHandler ROIEvent;
        public event ROIShapeChangedDelegate ROIShapeChanged;
        public event ROIChangedDelegate ROIChanged;
        public event ToolCopyEventHandler CopyEvent;

        protected Tool model;
        protected Control result;
        protected Control roiShape;
        protected bool _drawBackground = true;
        protected bool _allowRotation = true;
        protected bool _allowShapeChange = true;
        protected int _adornerType;

        private int type;
        private bool visible = true;
        private ROI internalROI;
        private ROI externalROI;
        private System.Drawing.Point scrollValue;
        private readonly ElementBounds bounds = new ElementBounds();
        private readonly List<AdornerBase> adorners = new List<AdornerBase>();
        private ControlTemplate rectTemplate, ellipseTemplate;

        protected ROI()
        {
            if (Application.Current == null) new Application();
            result = new Control();
            result.Focusable = false;
            result.IsHitTestVisible = false;
            result.Template = Application.Current.Resources[GetResultTemplateName() ?? ""] as ControlTemplate;
            result.ApplyTemplate();
            Canvas.SetLeft(result, 0);
            Canvas.SetTop(result, 0);

            roiShape = this;
            Focusable = true;
            RenderTransformOrigin = new Point(0.5, 0.5);
            Width = 100;
            Height = 100;
            Canvas.SetLeft(this, (Constants.CanvasWidth - Width) / 2);
            Canvas.SetTop(this, (Constants.CanvasHeight - Height) / 2);
            Type = 0;
            ApplyStyle();

            MouseLeftButtonDown += (s, e) => { Focus(); e.Handled = true; };
            GotFocus += (s, e) => { if (model == null || model.PreRunMode == (int)ROI_PRERUN_MODE.ROI_MODE_PRERUN) ShowAdorners(); RaiseROIEvent((int)EventEnum.FOCUS); ApplyStyle(); };
            LostFocus += (s, e) => { RaiseROIEvent((int)EventEnum.FOCUS_LOST); ApplyStyle(); };
            KeyDown += ROI_KeyDown;
        }

        #region Properties

        public virtual Tool Model
        {
            get { return model; }
            set
            {
                if (value != null && !IsValidModel(value))
                    throw new ArgumentException(value.GetType().Name + " cannot use a " + GetType().Name);
                model = value;
            }
        }

        /// <summary>
        /// Shape code as in ParamsTable: 0 rectangular, 1 circular, 2 elliptical (drawn as an
        /// ellipse), 3 parallelogram (drawn as a rectangle). A template set by a subclass stays.
        /// </summary>
        public int Type
        {
            get { return type; }
            set
            {
                type = value;
                if (Template == null || Template == rectTemplate || Template == ellipseTemplate)
                    Template = (type == 1 || type == 2) ? (ellipseTemplate = ellipseTemplate ?? BuildShapeTemplate(typeof(Ellipse)))
                                                        : (rectTemplate = rectTemplate ?? BuildShapeTemplate(typeof(Rectangle)));
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Visibility = value ? Visibility.Visible : Visibility.Hidden;
                if (!value)
                    HideAdorners();
            }
        }

        /// <summary>
        /// Rotation in degrees about the shape's centre.
        /// </summary>
        public double Alpha
        {
            get { return Adorners.Shared.GetAngle(this); }
            set { Adorners.Shared.SetAngle(this, value); }
        }

        public System.Drawing.Point RifLocation
        {
            get { return new System.Drawing.Point((int)Canvas.GetLeft(this), (int)Canvas.GetTop(this)); }
            set
            {
                Canvas.SetLeft(this, value.X);
                Canvas.SetTop(this, value.Y);
            }
        }

        public System.Drawing.Point CurrentLocation
        {
            get { return RifLocation; }
            set { RifLocation = value; }
        }

        public System.Drawing.Size RifSize
        {
            get { return new System.Drawing.Size((int)Width, (int)Height); }
        }

        public System.Drawing.Size CurrentSize
        {
            get { return RifSize; }
            set
            {
                Width = value.Width;
                Height = value.Height;
            }
        }

        public System.Drawing.Point RifCenterLocation
        {
            get { return new System.Drawing.Point((int)(Canvas.GetLeft(this) + Width / 2), (int)(Canvas.GetTop(this) + Height / 2)); }
        }

        public System.Drawing.Point ScrollValue
        {
            get { return scrollValue; }
            set { scrollValue = value; }
        }

        public bool AllowRotation
        {
            get { return _allowRotation; }
        }

        public FrameworkElement ROIShape
        {
            get { return roiShape; }
        }

        /// <summary>
        /// A ROI kept inside this one (the model area of a pattern tool). It turns with this ROI,
        /// is drawn with it, and its geometry changes are reported as changes of this ROI.
        /// </summary>
        public virtual ROI InternalROI
        {
            get { return internalROI; }
            set
            {
                if (internalROI != null)
                    internalROI.ROIEvent -= InternalROI_ROIEvent;
                internalROI = value;
                bounds.InnerElement = value;
                Resources.Remove("internal");
                if (value != null)
                {
                    Resources["internal"] = value;
                    value.bounds.OuterElement = this;
                    value.ROIEvent += InternalROI_ROIEvent;
                }
            }
        }

        /// <summary>
        /// A ROI that encloses this one; this ROI cannot be moved out of it.
        /// </summary>
        public ROI ExternalROI
        {
            get { return externalROI; }
            set
            {
                externalROI = value;
                bounds.OuterElement = value;
                if (value != null)
                    value.bounds.InnerElement = this;
            }
        }

        /// <summary>
        /// The area the ROI must stay in (the canvas less its margin).
        /// </summary>
        public Rect BoundingRect
        {
            get { return bounds.BoundingRect; }
            set
            {
                bounds.BoundingRect = value;
                bounds.RespectBoundingRect = true;
            }
        }

        #endregion

        #region Tool observer

        /// <summary>
        /// 1 takes the tool's pose (XRoi, YRoi, WRoi, HRoi), 2 redraws shape and results, 3 takes
        /// the tool's external ROI pose (EXRoi ... EHRoi).
        /// </summary>
        public virtual void UpdateValue(int valueType)
        {
            if (model == null)
                return;
            switch (valueType)
            {
                case (int)UpdateValues.ROI:
                    SetPose(model.XRoi, model.YRoi, model.WRoi, model.HRoi);
                    break;
                case (int)UpdateValues.RESULTS:
                    Visibility = visible ? Visibility.Visible : Visibility.Hidden;
                    UpdateToolResults();
                    ApplyStyle();
                    break;
                case 3:
                    SetPose(model.EXRoi, model.EYRoi, model.EWRoi, model.EHRoi);
                    break;
            }
        }

        private void SetPose(int x, int y, int w, int h)
        {
            RifLocation = new System.Drawing.Point(x, y);
            if (w > 0 && h > 0)
                CurrentSize = new System.Drawing.Size(w, h);
            if (ROIChanged != null)
                ROIChanged(this);
        }

        #endregion

        #region Subclass hooks

        protected virtual string GetResultTemplateName()
        {
            return null;
        }

        protected virtual void UpdateToolResults()
        {
        }

        protected virtual bool IsValidModel(Tool model)
        {
            return true;
        }

        /// <summary>
        /// Colours the shape from the tool's last result (green pass, red fail, blue none yet)
        /// and draws it thicker while the tool has the focus.
        /// </summary>
        protected void ApplyStyle()
        {
            Color color = (model == null || model.IntResult == -1) ? Colors.DodgerBlue : (model.Result ? Colors.LimeGreen : Colors.Red);
            BorderBrush = new SolidColorBrush(color);
            Background = _drawBackground ? new SolidColorBrush(Color.FromArgb(48, color.R, color.G, color.B)) : Brushes.Transparent;
            BorderThickness = new Thickness((IsFocused || (model != null && model.HasFocus)) ? 2 : 1);
        }

        /// <summary>
        /// Tells the tool that the ROI's geometry or content was changed by the user.
        /// </summary>
        protected void ActivateROIEvent()
        {
            RaiseROIEvent((int)EventEnum.GEOMETRY);
        }

        #endregion

        #region Public methods

        public List<FrameworkElement> GetVisuals()
        {
            List<FrameworkElement> visuals = new List<FrameworkElement>();
            visuals.Add(result);
            visuals.Add(this);
            if (internalROI != null)
                visuals.AddRange(internalROI.GetVisuals());
            return visuals;
        }

        public string GetROIInfo()
        {
            return String.Format("X: {0}  Y: {1}\nW: {2}  H: {3}\nAngle: {4:0.0}", RifLocation.X, RifLocation.Y, RifSize.Width, RifSize.Height, Alpha);
        }

        /// <summary>
        /// Moves the ROI's top-left corner to the point (a pasted tool) and tells the tool.
        /// </summary>
        public void UpdateRoiPosition(Point position)
        {
            RifLocation = new System.Drawing.Point((int)position.X, (int)position.Y);
            GeometryChanged((int)EventEnum.PARAMETER_CHANGED);
        }

        /// <summary>
        /// Chooses the adorner set for the image resolution: 0 full, 1 half, 2 quarter size.
        /// </summary>
        public void changeAdorner(int flagAttachedToImage)
        {
            _adornerType = flagAttachedToImage;
            bool shown = adorners.Count > 0 && adorners[0].Visibility == Visibility.Visible;
            RemoveAdorners();
            if (shown)
                ShowAdorners();
        }

        public void ShowAdorners()
        {
            if (adorners.Count == 0)
                CreateAdorners();
            foreach (AdornerBase adorner in adorners)
                adorner.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        public void HideAdorners()
        {
            foreach (AdornerBase adorner in adorners)
                adorner.Visibility = Visibility.Hidden;
        }

        #endregion

        #region Adorners and events

        private void CreateAdorners()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            // There is no layer until the ROI is on a shown canvas; the next focus tries again.
            if (layer == null)
                return;
            AdornerBase move = new MoveAdorner(this);
            move.AdornerElementPropertyChangeDragCompleted += () => GeometryChanged((int)EventEnum.PARAMETER_CHANGED);
            adorners.Add(move);
            if (_allowShapeChange)
            {
                AdornerBase resize = new ResizingAdorner(this, _adornerType);
                resize.AdornerElementPropertyChangeDragCompleted += () => GeometryChanged((int)EventEnum.ONLYRESIZE);
                adorners.Add(resize);
            }
            if (_allowRotation)
            {
                AdornerBase rotate = new RotationAdorner(this, _adornerType);
                rotate.AdornerElementPropertyChangeDragCompleted += () => GeometryChanged((int)EventEnum.ROTATION);
                adorners.Add(rotate);
            }
            foreach (AdornerBase adorner in adorners)
            {
                adorner.Bounds = bounds;
                adorner.AdornerElementProperyChangeDragDelta += () => { if (ROIShapeChanged != null) ROIShapeChanged(this); };
                layer.Add(adorner);
            }
        }

        private void RemoveAdorners()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            foreach (AdornerBase adorner in adorners)
                if (layer != null)
                    layer.Remove(adorner);
            adorners.Clear();
        }

        /// <summary>
        /// A finished move, resize or rotation: first the kind of change, then the geometry event
        /// the tool copies the new pose on.
        /// </summary>
        private void GeometryChanged(int kind)
        {
            RaiseROIEvent((int)EventEnum.PARAMETER_CHANGED);
            if (kind != (int)EventEnum.PARAMETER_CHANGED)
                RaiseROIEvent(kind);
            RaiseROIEvent((int)EventEnum.GEOMETRY);
            if (ROIChanged != null)
                ROIChanged(this);
        }

        private void RaiseROIEvent(int eventType)
        {
            if (ROIEvent != null)
                ROIEvent(this, new ROIEventArgs(eventType));
        }

        private void InternalROI_ROIEvent(object sender, ROIEventArgs re)
        {
            if (re._eventType == (int)EventEnum.GEOMETRY)
                GeometryChanged((int)EventEnum.PARAMETER_CHANGED);
        }

        private void ROI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                RaiseROIEvent((int)EventEnum.DELETE);
                e.Handled = true;
            }
            else if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control && CopyEvent != null && model != null)
            {
                CopyEvent(model);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The shape's look: its outline and fill come from BorderBrush, Background and
        /// BorderThickness (set by ApplyStyle).
        /// </summary>
        private static ControlTemplate BuildShapeTemplate(System.Type shapeType)
        {
            FrameworkElementFactory shape = new FrameworkElementFactory(shapeType);
            shape.SetValue(Shape.StretchProperty, Stretch.Fill);
            shape.SetBinding(Shape.StrokeProperty, new Binding("BorderBrush") { RelativeSource = RelativeSource.TemplatedParent });
            shape.SetBinding(Shape.FillProperty, new Binding("Background") { RelativeSource = RelativeSource.TemplatedParent });
            shape.SetBinding(Shape.StrokeThicknessProperty, new Binding("BorderThickness.Left") { RelativeSource = RelativeSource.TemplatedParent });
            ControlTemplate template = new ControlTemplate(typeof(Control));
            template.VisualTree = shape;
            return template;
        }

        #endregion
    }
}
