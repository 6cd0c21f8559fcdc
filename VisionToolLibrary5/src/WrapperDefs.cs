using System.Drawing;
using System.Resources;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Interface for interacting with the OnParamChangeDelegate and the OnParamChange Method.
    /// </summary>
    internal interface IParamEventHadler
    {
        void ParamChanged(object sender, ParamEventArgs pe);
    }

    /// <summary>
    /// Interface for setting the ROI for the Imageprocessing
    /// </summary>
    public interface IRoi
    {
        System.Drawing.Point RifLocation { get; }

        /// <summary>
        /// Location and size use System.Drawing integer types. WPF values converted through
        /// ConvertUtil lose their fractions.
        /// </summary>
        System.Drawing.Point CurrentLocation { get; set; }

        System.Drawing.Size RifSize { get; }

        System.Drawing.Size CurrentSize { get; set; }

        System.Drawing.Point ScrollValue { get; set; }
    }

    /// <summary>
    /// Interface for interacting with the OnRoiChangeDelegate and the OnRoiChange Method.
    /// </summary>
    internal interface IRoiEventHandler
    {
        
        void RoiChanged(object sender, ROIEventArgs re);
    }
}
