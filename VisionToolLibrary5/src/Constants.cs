using System.Windows;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Shared sizes in pixels for drawing ROIs on a 640x480 canvas.
    /// </summary>
    public class Constants
    {
        public static readonly Size DefaultThumbSize = new Size(10, 10);

        public static readonly double RoiMinWidth = 20;
        public static readonly double RoiMinHeight = 20;

        public static readonly double RotateThumbDistanceFromTop0 = 30; // Thumb position when ROI height is equal to RoiMinHeight 
        /// <summary>
        /// Thumb positions to use for taller ROIs, nearer to the top than Top0.
        /// </summary>
        public static readonly double RotateThumbDistanceFromTop1 = 15;
        public static readonly double RotateThumbDistanceFromTop2 = 7;

        public static readonly double CanvasWidth = 640;
        public static readonly double CanvasHeight = 480;

        public static readonly double CanvasMinimumMargin = 1;

        /// <summary>
        /// Image resolution codes, as ParamsTable gives them: VGA, QVGA, QQVGA.
        /// </summary>
        public const int HIGH_RES = 0;
        public const int MED_RES = 1;
        public const int LOW_RES = 2;


        /// <summary>
        /// Sizes for ROI thumbnails in the output panel, which is shorter than the main canvas.
        /// </summary>
        public class OutputPanel
        {
            public OutputPanel()
            {
            }

            public static readonly double CanvasHeight = 409;
            public static readonly double CanvasWidth = 640;

            public static readonly double RoiMinWidth = 20;         // Minimum width of the ROI.
            public static readonly double RoiMinHeight = 20;        // Minimum height of the ROI.

            public static readonly double RoiMaxWidth = 40;         // Maximum width of the ROI in the output panel.
            public static readonly double RoiMaxHeight = 40;        // Maximum height of the ROI in the output panel.

            public static readonly double RoiMarginTop = 5;
        }
    }
}
