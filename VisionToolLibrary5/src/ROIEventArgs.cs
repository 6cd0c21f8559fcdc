using System;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Each constructor fills only its own fields. The rest keep their zero defaults.
    /// </summary>
    public class ROIEventArgs : EventArgs
    {
        public int _eventType;
        public int x, y, width, height;

        /// <summary>
        /// The code a ROI raises for a rotation (see ROIEvents), before the geometry event 0.
        /// </summary>
        public const int ROTATION = 6;

        public enum EVENT_TYPE { TERMINATION_EVENT = 0, UPDATE_EVENT = 1 }

        public ROIEventArgs(int eventType)
        {
            _eventType = eventType;
        }

        public ROIEventArgs(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
