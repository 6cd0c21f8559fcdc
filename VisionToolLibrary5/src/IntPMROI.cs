/*
 * Defines a ROI whose shape uses the application resource named IntPMROI. It never draws a
 * background and keeps rotation off unless the bool constructor enables it.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Point = System.Drawing.PointF;
using System.Xml.Schema;
using VisionToolLibrary5;




namespace VisionToolLibrary5
{
    public class IntPMROI : ROI
    {
        #region Constructor
        /// <summary>
        /// Costruttore della ROI rettangolare
        /// </summary>
        public IntPMROI()
            : base()
        {
            this._allowRotation = false;
            this._drawBackground = false;
            // If that resource is not a ControlTemplate, the as-cast yields null and the template
            // is cleared.
            roiShape.Template = Application.Current.Resources["IntPMROI"] as System.Windows.Controls.ControlTemplate;
        }

        /// <summary>
        /// Same as the parameterless constructor except that the caller chooses whether rotation is
        /// allowed.
        /// </summary>
        public IntPMROI(bool _allowRotation)
            : base()
        {
            this._allowRotation = _allowRotation;
            this._drawBackground = false;
            roiShape.Template = Application.Current.Resources["IntPMROI"] as System.Windows.Controls.ControlTemplate;
        }


        #endregion
    }
}
