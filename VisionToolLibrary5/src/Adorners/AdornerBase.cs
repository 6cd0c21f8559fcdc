/*
 * Base class for adorners that move or resize an adorned element. It sets a minimum size, holds
 * the Bounds value that derived adorners pass to their move and resize helpers, and turns thumb
 * drag notifications into three events. Derived classes wire their thumbs' DragStarted and
 * DragCompleted to the virtual handlers here, and call ElementShapeChanged after a drag step has
 * been applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using VisionToolLibrary5.ROIShapeChange;

namespace VisionToolLibrary5.Adorners
{
    public abstract class AdornerBase : Adorner
    {
        #region Constructors

        /// <summary>
        /// The minimum size comes from Constants. A derived constructor can overwrite it
        /// afterwards, as ResizingAdorner does.
        /// </summary>
        protected AdornerBase(UIElement adornedElement)
            : base(adornedElement)
        {
            MinWidth = Constants.RoiMinWidth;
            MinHeight = Constants.RoiMinHeight;
        }

        #endregion

        #region Event Handlers

        public delegate void AdornerElementPropertyChangeDragDeltaHandler();

        public delegate void AdornerElementPropertyChangeDragCompletedHandler();

        /// <summary>
        /// Only the start event carries the adorner, so a listener can tell which adorner began a
        /// drag.
        /// </summary>
        public delegate void AdornerElementPropertyChangeDragStartedHandler(AdornerBase source);

        public event AdornerElementPropertyChangeDragCompletedHandler AdornerElementPropertyChangeDragCompleted;

        public event AdornerElementPropertyChangeDragStartedHandler AdornerElementPropertyChangeDragStarted;

        public event AdornerElementPropertyChangeDragDeltaHandler AdornerElementProperyChangeDragDelta;

        #endregion

        #region Properties

        /// <summary>
        /// Derived adorners pass this unchanged to MoveElement.UpdatePosition or
        /// ResizeElement.RepositionElementAfterResize on every drag step.
        /// </summary>
        public ElementBounds Bounds { get; set; }

        /// <summary>
        /// This is null when the adorned element is a UIElement but not a FrameworkElement.
        /// </summary>
        protected FrameworkElement AdornedFrameworkElement
        {
            get { return AdornedElement as FrameworkElement; }
        }

        #endregion

        #region Event Helpers

        protected void OnAdornerElementPropertyChangeDragCompletedHandler()
        {
            if (AdornerElementPropertyChangeDragCompleted != null)
                AdornerElementPropertyChangeDragCompleted();
        }

        protected void OnAdornerElementPropertyChangeDragStartedHandler()
        {
            if (AdornerElementPropertyChangeDragStarted != null)
                AdornerElementPropertyChangeDragStarted(this);
        }

        /// <summary>
        /// Derived handlers call this only when the move or resize helper reports that it changed
        /// the element. With no subscribers it does nothing.
        /// </summary>
        protected void ElementShapeChanged()
        {
            if (AdornerElementProperyChangeDragDelta != null)
                AdornerElementProperyChangeDragDelta();
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Thumbs subscribe to this directly, so an override must call the base to keep the
        /// completed event firing.
        /// </summary>
        protected virtual void DragCompleted(object sender, DragCompletedEventArgs args)
        {
            OnAdornerElementPropertyChangeDragCompletedHandler();
        }

        protected virtual void DragStarted(object sender, DragStartedEventArgs args)
        {
            OnAdornerElementPropertyChangeDragStartedHandler();
        }

        #endregion
    }
}
