namespace VisionToolLibrary5
{
    /// <summary>
    /// A plain rectangular or elliptic ROI with no result drawing of its own, for the tools whose
    /// result is the ROI's colour (brightness, contrast).
    /// </summary>
    public class PlainROI : ROI
    {
        public PlainROI()
        {
        }

        /// <param name="type">Shape code: 0 rectangular, 1 circular, 2 elliptical.</param>
        public PlainROI(int type)
        {
            Type = type;
        }
    }
}
