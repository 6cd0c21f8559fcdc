/*
 * Puts eight resize thumbs on the corners and edge midpoints of the adorned element and resizes it
 * along the element's own rotated axes. Each edge handler converts the drag into a size change
 * plus a shift of the element's center, and rejects any step below MinWidth or MinHeight.
 * ResizeElement.RepositionElementAfterResize applies each step within Bounds, and only an applied
 * step raises the shape-changed event. Corner thumbs run two edge handlers in turn. Thumb cursors
 * are recomputed on every arrange so they follow the element's rotation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using VisionToolLibrary5.ROIShapeChange;

namespace VisionToolLibrary5.Adorners
{
	public class ResizingAdorner : AdornerBase
	{
		#region Constructors

		/// <summary>
		/// The 10 by 10 minimum replaces the values set by the base constructor, and it is the
		/// limit every edge handler checks. visualChildren must be created before
		/// BuildAdornerCorners adds the thumbs to it.
		/// </summary>
		public ResizingAdorner(UIElement adornedElement, int type)
			: base(adornedElement)
		{
			visualChildren = new VisualCollection(this);
			// The array holds one slot per ResizeIndeces value below Last. Every loop and cast in
			// this class relies on that numbering.
			resizeThumbs = new Thumb[(int)ResizeIndeces.Last];

			MinWidth = 10;
			MinHeight = 10;

			BuildAdornerCorners(type);

			resizeThumbs[(int)ResizeIndeces.TopLeft].DragDelta += HandleTopLeft;
			resizeThumbs[(int)ResizeIndeces.Top].DragDelta += HandleTop;
			resizeThumbs[(int)ResizeIndeces.TopRight].DragDelta += HandleTopRight;
			resizeThumbs[(int)ResizeIndeces.Right].DragDelta += HandleRight;
			resizeThumbs[(int)ResizeIndeces.BottomRight].DragDelta += HandleBottomRight;
			resizeThumbs[(int)ResizeIndeces.Bottom].DragDelta += HandleBottom;
			resizeThumbs[(int)ResizeIndeces.BottomLeft].DragDelta += HandleBottomLeft;
			resizeThumbs[(int)ResizeIndeces.Left].DragDelta += HandleLeft;

			resizeThumbs[(int)ResizeIndeces.TopLeft].DragStarted += TopLeftDragStarted;
			resizeThumbs[(int)ResizeIndeces.Top].DragStarted += TopDragStarted;
			resizeThumbs[(int)ResizeIndeces.TopRight].DragStarted += TopRightDragStarted;
			resizeThumbs[(int)ResizeIndeces.Right].DragStarted += RightDragStarted;
			resizeThumbs[(int)ResizeIndeces.BottomRight].DragStarted += BottomRightDragStarted;
			resizeThumbs[(int)ResizeIndeces.Bottom].DragStarted += BottomDragStarted;
			resizeThumbs[(int)ResizeIndeces.BottomLeft].DragStarted += BottomLeftDragStarted;
			resizeThumbs[(int)ResizeIndeces.Left].DragStarted += LeftDragStarted;

			// All eight thumbs share the base DragCompleted, so the completed event fires the same
			// way whichever thumb was dragged.
			resizeThumbs[(int)ResizeIndeces.TopLeft].DragCompleted += DragCompleted;
			resizeThumbs[(int)ResizeIndeces.Top].DragCompleted += DragCompleted;
			resizeThumbs[(int)ResizeIndeces.TopRight].DragCompleted += DragCompleted;
			resizeThumbs[(int)ResizeIndeces.Right].DragCompleted += DragCompleted;
			resizeThumbs[(int)ResizeIndeces.BottomRight].DragCompleted += DragCompleted;
			resizeThumbs[(int)ResizeIndeces.Bottom].DragCompleted += DragCompleted;
			resizeThumbs[(int)ResizeIndeces.BottomLeft].DragCompleted += DragCompleted;
			resizeThumbs[(int)ResizeIndeces.Left].DragCompleted += DragCompleted;

		}

        #endregion

        #region Handlers

        /// <summary>
        /// Trigger these overriden methods on the base class when the adorner thumbs start dragging
        /// </summary>
        void TopLeftDragStarted(object sender, DragStartedEventArgs args)
        {
            // Each of these raises the base started event with this adorner as the source,
            // whichever thumb moved.
            base.DragStarted(sender, args);
        }

        void TopDragStarted(object sender, DragStartedEventArgs args)
        {
            base.DragStarted(sender, args);
        }

        void TopRightDragStarted(object sender, DragStartedEventArgs args)
        {
            base.DragStarted(sender, args);
        }

        void RightDragStarted(object sender, DragStartedEventArgs args)
        {
            base.DragStarted(sender, args);
        }

        void BottomRightDragStarted(object sender, DragStartedEventArgs args)
        {
            base.DragStarted(sender, args);
        }

        void BottomDragStarted(object sender, DragStartedEventArgs args)
        {
            base.DragStarted(sender, args);
        }

        void BottomLeftDragStarted(object sender, DragStartedEventArgs args)
        {
            base.DragStarted(sender, args);
        }

        void LeftDragStarted(object sender, DragStartedEventArgs args)
        {
            base.DragStarted(sender, args);
        }

        #endregion

        #region Properties

        private VisualCollection visualChildren;
		private Thumb[] resizeThumbs;

		#endregion

		#region Cursor Helpers

		/// <summary>
		/// Thumb i gets the cursor for (ResizeIndeces)i, which relies on the array order matching
		/// the enum.
		/// </summary>
		private void SetCursorsForThumbs()
		{
			if (resizeThumbs != null)
			{
				for (var i = 0; i < resizeThumbs.Length; i++)
				{
					resizeThumbs[i].Cursor = GetCursorForThumb((ResizeIndeces)i);
				}
			}
		}

		private Cursor GetCursorForThumb(ResizeIndeces thumbPosition)
		{
			return GetCursorForIndex(thumbPosition);
		}

		/// <summary>
		/// Last is left unrotated, so it always maps to the arrow cursor.
		/// </summary>
		private Cursor GetCursorForIndex(ResizeIndeces rectIndex)
		{
			var cursorType = GetDefaultCursorType(rectIndex);

			if (cursorType != CursorType.Last)
				cursorType = GetCursorTypeWithRotationTwist(cursorType);

			return Convert(cursorType);
		}

		/// <summary>
		/// Opposite directions share one two-headed cursor: N and S give SizeNS, and E and W give
		/// SizeWE. NE and SW give SizeNESW, and NW and SE give SizeNWSE.
		/// </summary>
		private Cursor Convert(CursorType cursorType)
		{
			switch (cursorType)
			{
				case CursorType.E:
					return Cursors.SizeWE;
				case CursorType.Last:
					return Cursors.Arrow;
				case CursorType.N:
					return Cursors.SizeNS;
				case CursorType.NE:
					return Cursors.SizeNESW;
				case CursorType.NW:
					return Cursors.SizeNWSE;
				case CursorType.S:
					return Cursors.SizeNS;
				case CursorType.SE:
					return Cursors.SizeNWSE;
				case CursorType.SW:
					return Cursors.SizeNESW;
				case CursorType.W:
					return Cursors.SizeWE;
				default:
					return Cursors.Arrow;
			}
		}

		/// <summary>
		/// The normalized angle is split into 45-degree sectors starting at 22.5. Each sector
		/// advances the cursor value by one more step: for example, 100 degrees falls in [67.5,
		/// 112.5) and adds 2. Angles below 22.5 or at or above 292.5 add nothing.
		/// </summary>
		private CursorType GetCursorTypeWithRotationTwist(CursorType cursorType)
		{
			var fe = AdornedFrameworkElement;
			var theta = Shared.GetNormalizedAngle(fe);
			var cursorInt = (int)cursorType;
			if (theta >= 22.5 && theta < 67.5)
				cursorInt += 1;
			if (theta >= 67.5 && theta < 112.5)
				cursorInt += 2;
			if (theta >= 112.5 && theta < 157.5)
				cursorInt += 3;
			if (theta >= 157.5 && theta < 202.5)
				cursorInt += 4;
			if (theta >= 202.5 && theta < 247.5)
				cursorInt += 5;
			if (theta >= 247.5 && theta < 292.5)
				cursorInt += 6;
			// CustomCursor.GetNormalizedCursorType maps the shifted integer back to a CursorType.
			cursorType = CustomCursor.GetNormalizedCursorType(cursorInt);
			return cursorType;
		}

		/// <summary>
		/// This is the cursor for an unrotated element. Each thumb points in the compass direction
		/// of its position.
		/// </summary>
		private CursorType GetDefaultCursorType(ResizeIndeces rectIndex)
		{
			var cursorType = CursorType.Last;
			switch (rectIndex)
			{
				case ResizeIndeces.Bottom:
					cursorType = CursorType.S;
					break;
				case ResizeIndeces.BottomLeft:
					cursorType = CursorType.SW;
					break;
				case ResizeIndeces.BottomRight:
					cursorType = CursorType.SE;
					break;
				case ResizeIndeces.Left:
					cursorType = CursorType.W;
					break;
				case ResizeIndeces.Right:
					cursorType = CursorType.E;
					break;
				case ResizeIndeces.Top:
					cursorType = CursorType.N;
					break;
				case ResizeIndeces.TopLeft:
					cursorType = CursorType.NW;
					break;
				case ResizeIndeces.TopRight:
					cursorType = CursorType.NE;
					break;
				case ResizeIndeces.Last:
				default:
					cursorType = CursorType.Last;
					break;
			}
			return cursorType;
		}

		#endregion

		#region Initialization

		/// <summary>
		/// This is the work of the resizingAdorner. We were able to reset our visual children
		/// because of the changes made in this class and the addAdorner class. We can now directly
		/// instantiate visual elements
		/// </summary>
		private void BuildAdornerCorners(int type)
		{
			// Creating an Application makes Application.Current non-null, so the resource lookups
			// below can run even where no WPF application exists yet.
			if (Application.Current == null) new Application();

			Style resizeThumbStyle = null;
			Style originThumbStyle = null;
			Style midThumbStyle = null;

			// The type value selects one of three numbered style sets. Any other value leaves all
			// three styles null, so the thumbs get no style.
			switch (type)
			{
				case (int)VaoConfig.VaoRoiInnerAdorners.Normal:
					resizeThumbStyle = Application.Current.Resources["CornerResizeThumbStyle0"] as Style;
					originThumbStyle = Application.Current.Resources["OriginCornerResizeThumbStyle0"] as Style;
					midThumbStyle = Application.Current.Resources["MidResizeThumbStyle0"] as Style;
					break;
				case (int)VaoConfig.VaoRoiInnerAdorners.Mid:
					resizeThumbStyle = Application.Current.Resources["CornerResizeThumbStyle1"] as Style;
					originThumbStyle = Application.Current.Resources["OriginCornerResizeThumbStyle1"] as Style;
					midThumbStyle = Application.Current.Resources["MidResizeThumbStyle1"] as Style;
					break;
				case (int)VaoConfig.VaoRoiInnerAdorners.Small:
					resizeThumbStyle = Application.Current.Resources["CornerResizeThumbStyle2"] as Style;
					originThumbStyle = Application.Current.Resources["OriginCornerResizeThumbStyle2"] as Style;
					midThumbStyle = Application.Current.Resources["MidResizeThumbStyle2"] as Style;
					break;
			}

			// Index 0 gets the origin style. Every other even index gets the corner style and
			// every odd index gets the mid style, so which thumb looks like a corner depends on
			// the enum's numeric order.
			for (var i = 0; i < (int)ResizeIndeces.Last; i++)
			{
				resizeThumbs[i] = new Thumb();
				visualChildren.Add(resizeThumbs[i]);

				if (i == 0)
					resizeThumbs[i].Style = originThumbStyle;
				else
					resizeThumbs[i].Style = (i & 1) == 0 ? resizeThumbStyle : midThumbStyle;
			}
		}

		#endregion
        
        #region Helper Methods

        /// <summary>
        /// Corner handlers run two edge handlers one after the other. Each has its own minimum
        /// check and its own event, so one axis can apply while the other is rejected, and a single
        /// drag step can raise the shape-changed event twice.
        /// </summary>
        private void HandleBottomRight(object sender, DragDeltaEventArgs args)
        {
            HandleRight(sender, args);
            HandleBottom(sender, args);
        }

        private void HandleBottomLeft(object sender, DragDeltaEventArgs args)
        {
            HandleLeft(sender, args);
            HandleBottom(sender, args);
        }

        private void HandleTopRight(object sender, DragDeltaEventArgs args)
        {
            HandleTop(sender, args);
            HandleRight(sender, args);
        }

        private void HandleTopLeft(object sender, DragDeltaEventArgs args)
        {
            HandleLeft(sender, args);
            HandleTop(sender, args);
        }

        private void HandleBottom(object sender, DragDeltaEventArgs args)
        {
			var adornedFrameworkElement = AdornedElement as FrameworkElement;
			var dragThumb = sender as Thumb;
			if (adornedFrameworkElement == null || dragThumb == null)
				return;
			// GetAngle's value is converted from degrees to radians by multiplying by 2π/360.
			var theta = Shared.GetAngle(adornedFrameworkElement) * ((2 * Math.PI) / (360));
			var verticalChange = args.VerticalChange;
			// The element grows by the vertical change, and its center moves half that along the
			// rotated downward axis (-sin θ, cos θ). Example: θ = 0 and a change of 10 give a
			// height of +10 and a center shift of (0, 5). At θ = 90° the same drag shifts the
			// center by (-5, 0).
			var deltaCenterX = -(verticalChange / 2) * Math.Sin(theta);
			var deltaCenterY = (verticalChange / 2) * Math.Cos(theta);

			// The step is rejected when the new height would fall below MinHeight. An Auto (NaN)
			// height also fails the comparison, so it is rejected too.
			if (!(adornedFrameworkElement.Height + verticalChange >= MinHeight)) return;

			// The height change goes in the third argument and the width change in the fourth,
			// matching the calls in the other edge handlers.
			if (ResizeElement.RepositionElementAfterResize(deltaCenterX, deltaCenterY, verticalChange, 0, adornedFrameworkElement, Bounds))
			{
				ElementShapeChanged();
			}
        }

        private void HandleLeft(object sender, DragDeltaEventArgs args)
        {
            var adornedFrameworkElement = AdornedElement as FrameworkElement;
            var dragThumb = sender as Thumb;
            if ((adornedFrameworkElement == null) || (dragThumb == null)) return;
			var theta = Shared.GetAngle(adornedFrameworkElement) * ((2 * Math.PI) / (360));
			// Dragging left gives a negative HorizontalChange, so the sign is flipped to make a
			// leftward drag grow the width.
			var horizontalChange = -args.HorizontalChange; //Equivalent to -(-dragdelta)
			// The center moves half the growth toward the left edge along the rotated x axis.
			// Example: θ = 0 and a drag of -8 give a width of +8 and a center shift of (-4, 0).
			var deltaCenterX = -(horizontalChange / 2) * Math.Cos(theta);
			var deltaCenterY = -(horizontalChange / 2) * Math.Sin(theta);
			if (!(adornedFrameworkElement.Width + horizontalChange >= MinWidth)) return;
			if (ResizeElement.RepositionElementAfterResize(deltaCenterX, deltaCenterY, 0, horizontalChange, adornedFrameworkElement, Bounds)) ElementShapeChanged();
        }

        private void HandleTop(object sender, DragDeltaEventArgs args)
        {
			var adornedFrameworkElement = AdornedElement as FrameworkElement;
			var dragThumb = sender as Thumb;
			if (adornedFrameworkElement == null || dragThumb == null)
				return;
			var theta = Shared.GetAngle(adornedFrameworkElement) * ((2 * Math.PI) / (360));
			// Dragging up gives a negative VerticalChange, so the sign is flipped to make an
			// upward drag grow the height.
			var verticalChange = -args.VerticalChange; //Equivalent to -(-dragdelta)
			// Example: θ = 0 and a drag of -6 give a height of +6 and a center shift of (0, -3),
			// toward the top edge.
			var deltaCenterX = (verticalChange / 2) * Math.Sin(theta);
			var deltaCenterY = -(verticalChange / 2) * Math.Cos(theta);

			if (!(adornedFrameworkElement.Height + verticalChange >= MinHeight)) return;
			if (ResizeElement.RepositionElementAfterResize(deltaCenterX, deltaCenterY, verticalChange, 0, adornedFrameworkElement, Bounds))
			{
				ElementShapeChanged();
			}
		}

        private void HandleRight(object sender, DragDeltaEventArgs args)
        {
			var adornedFrameworkElement = AdornedElement as FrameworkElement;
			var dragThumb = sender as Thumb;
			if (adornedFrameworkElement == null || dragThumb == null)
				return;
			var theta = Shared.GetAngle(adornedFrameworkElement) * ((2 * Math.PI) / (360));
			var horizontalChange = args.HorizontalChange;
			// The center moves half the growth along the rotated x axis (cos θ, sin θ). Example: θ
			// = 0 and a drag of 12 give a width of +12 and a center shift of (6, 0).
			var deltaCenterX = (horizontalChange / 2) * Math.Cos(theta);
			var deltaCenterY = (horizontalChange / 2) * Math.Sin(theta);
			if (!(adornedFrameworkElement.Width + horizontalChange >= MinWidth)) return;
			if (ResizeElement.RepositionElementAfterResize(deltaCenterX, deltaCenterY, 0, horizontalChange, adornedFrameworkElement, Bounds)) ElementShapeChanged();

        }

        /// <summary>
        /// On resize end
        /// </summary>
        private void HandleDragCompleted(object sender, DragCompletedEventArgs args)
        {
            Console.WriteLine(sender + " has thrown a DragCompletedEvent");
        }

        #endregion

        #region AdornerBase overrides

        protected override Size ArrangeOverride(Size finalSize)
		{
			// All eight thumbs are placed using the TopLeft thumb's desired size, so all thumbs
			// are assumed to share that size.
			var cornerThumbDesiredSize = resizeThumbs[(int)ResizeIndeces.TopLeft].DesiredSize;

			var desiredRect = new Rect(AdornedElement.DesiredSize);
			// Moving the rectangle back by half a thumb centers each thumb on its point. Example:
			// a 100×50 element with 10×10 thumbs gives the rectangle (-5, -5, 100, 50). TopLeft
			// then spans -5..5, centered on (0, 0), and Right starts at (95, 20), centered on
			// (100, 25).
			desiredRect.Y -= cornerThumbDesiredSize.Height / 2;
			desiredRect.X -= cornerThumbDesiredSize.Width / 2;
			resizeThumbs[(int)ResizeIndeces.TopLeft].Arrange(new Rect(desiredRect.TopLeft, cornerThumbDesiredSize));
			resizeThumbs[(int)ResizeIndeces.TopRight].Arrange(new Rect(desiredRect.TopRight, cornerThumbDesiredSize));
			resizeThumbs[(int)ResizeIndeces.BottomRight].Arrange(new Rect(desiredRect.BottomRight, cornerThumbDesiredSize));
			resizeThumbs[(int)ResizeIndeces.BottomLeft].Arrange(new Rect(desiredRect.BottomLeft, cornerThumbDesiredSize));

			// Edge thumbs start at the midpoints of the shifted rectangle's edges, which puts them
			// centered on the element's edge midpoints.
			var topThumb = new Point(desiredRect.Left + (desiredRect.Width / 2), desiredRect.Top);
			var rightThumb = new Point(desiredRect.Right, desiredRect.Top + (desiredRect.Height / 2));
			var bottomThumb = new Point(desiredRect.Left + (desiredRect.Width / 2), desiredRect.Bottom);
			var leftThumb = new Point(desiredRect.Left, desiredRect.Top + (desiredRect.Height / 2));

			resizeThumbs[(int)ResizeIndeces.Top].Arrange(new Rect(topThumb, cornerThumbDesiredSize));
			resizeThumbs[(int)ResizeIndeces.Right].Arrange(new Rect(rightThumb, cornerThumbDesiredSize));
			resizeThumbs[(int)ResizeIndeces.Bottom].Arrange(new Rect(bottomThumb, cornerThumbDesiredSize));
			resizeThumbs[(int)ResizeIndeces.Left].Arrange(new Rect(leftThumb, cornerThumbDesiredSize));
			// Cursors are refreshed on each arrange so they follow any rotation applied since the
			// last layout.
			SetCursorsForThumbs();

			return finalSize;
		}

		/// <summary>
		/// WPF renders and hit-tests the thumbs only through this count and GetVisualChild.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get { return visualChildren.Count; }
		}

		protected override Visual GetVisualChild(int index)
		{
			return visualChildren[index];
		}

		#endregion
	}
}
