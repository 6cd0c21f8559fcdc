/*
 * Lets the user drag the adorned element by covering it with a single Thumb. Each drag delta is
 * first adjusted for the element's angle by Shared.NormalizeDragDelta. MoveElement.UpdatePosition
 * then applies it within the inherited Bounds, and the shape-changed event is raised only for a
 * move that was reported. Drag start and completion are forwarded to the base class events, and
 * the thumb is the only visual child.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using VisionToolLibrary5.ROIShapeChange;

namespace VisionToolLibrary5.Adorners
{
	public class MoveAdorner : AdornerBase
	{
		#region Constructors

		public MoveAdorner(UIElement adornedElement) : base(adornedElement)
		{
			InitializeAdorner(adornedElement, "MoveThumbStyle");
		}

		public MoveAdorner(UIElement adornedElement, string styleName) : base(adornedElement)
		{
			InitializeAdorner(adornedElement, styleName);
		}

		#endregion

		#region Properties

		private Thumb visualElement;
		private VisualCollection visualChildren;

		#endregion

		#region Public Methods

		/// <summary>
		/// The style is looked up by key in the application resources. A missing key or a non-Style
		/// value leaves the thumb with a null Style.
		/// </summary>
		public void SetStyle(string styleName)
		{
			if (visualElement != null)
			{
				visualElement.Style =
					Application.Current.Resources[styleName.ToString()] as Style;
			}
		}

		#endregion

		#region Helper Methods

		private void InitializeAdorner(UIElement adornedElement, string styleName)
		{
			if (adornedElement == null)
			{
				throw new Exception("adornedElement cannot be null");
			}

			// The collection has to exist before the thumb is added, because VisualChildrenCount
			// and GetVisualChild read it during layout.
			visualChildren = new VisualCollection(this);
			visualElement = new Thumb();
			visualElement.Style = Application.Current.Resources[styleName] as Style;
			visualChildren.Add(visualElement);

			visualElement.DragDelta += VisualElement_DragDelta;
			visualElement.DragStarted += DragStarted;
			// DragStarted binds to the override in this class, while base.DragCompleted binds the
			// base implementation directly. Both end by raising the base class events.
			visualElement.DragCompleted += base.DragCompleted;
		}

		private void EnforceSize(FrameworkElement adornedElement)
		{
			// double.Equals treats NaN as equal to NaN, unlike ==, so this catches an Auto width
			// and replaces it with the measured DesiredSize.
			if (adornedElement.Width.Equals(double.NaN))
			{
				adornedElement.Width = adornedElement.DesiredSize.Width;
			}

			if (adornedElement.Height.Equals(double.NaN))
			{
				adornedElement.Height = adornedElement.DesiredSize.Height;
			}
		}

		#endregion

		#region AdornerBase overrides

		protected override void DragStarted(object sender, DragStartedEventArgs args)
		{
			base.DragStarted(sender, args);
		}

		#endregion

		#region Handlers

		void VisualElement_DragDelta(object sender, DragDeltaEventArgs args)
		{
			var adornedFrameworkElement = AdornedFrameworkElement;

			var dragLeft = args.HorizontalChange;
			var dragTop = args.VerticalChange;

			var theta = Shared.GetAngle(adornedFrameworkElement);
			Shared.NormalizeDragDelta(ref dragLeft, ref dragTop, theta);

			var move = MoveElement.UpdatePosition(adornedFrameworkElement,
				dragLeft, dragTop,
				Bounds);

			// A move rejected by UpdatePosition raises no event.
			if (move)
			{
				ElementShapeChanged();

				Console.WriteLine("Move triggered. dragLeft " + dragLeft + " dragTop " + dragTop);
			}
		}

		#endregion

		#region General Overrides

		protected override Size ArrangeOverride(Size finalSize)
		{
			// Sizing the thumb to finalSize lets it cover the whole adorned area, so a press
			// anywhere on the element starts a move.
			visualElement.Width = finalSize.Width;
			visualElement.Height = finalSize.Height;
			visualElement.Arrange(new Rect(new Point(0, 0), finalSize));

            return finalSize;
		}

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
