/*
 * Builds the editor panels for a vision tool type, returning a three-slot array: slot 0 holds the
 * standard panel, slot 1 the advanced panel or null, and slot 2 is null in every shown case. After
 * the switch fills the slots, the standard panel's ExpertView is pointed at slot 1, and when slot
 * 1 exists its StandardView points back at slot 0, so each of the pair can reach the other.
 * Several tool types share the same panel classes, and every call creates new panel instances.
 * Types without a case get null instead of an array.
 */
using VisionToolLibrary5;
using CustomSteps;
using System.Windows;
using WPFResourceLibrary.Shared;

namespace BLayout
{
    /// <summary>
    /// Holds no state, so each call is independent and callers own the panels it returns.
    /// </summary>
    internal static class ParamViewFactory
    {
        /// <summary>
        /// type'a gore gerekli editor control panalleri create eder
        /// </summary>
        public static ParamView[] CreateParamView(ToolType toolType)
        {
            // The array length is fixed at three whatever the tool type, so callers can index
            // slots 0 to 2 without a length check once they know the result is not null.
            ParamView[] paramViews = new ParamView[3];

            switch (toolType)
            {
                case ToolType.Brightness:
                    {
                        // Brightness is one of the tools with both panels, so after the switch the
                        // two are cross-linked through ExpertView and StandardView.
                        paramViews[ 0 ] = new BrightnessParams2();
                        paramViews[ 1 ] = new BrightnessParamsAdv2();
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.Contrast:
                    {
                        // Contrast has only a standard panel, so its ExpertView ends up null and
                        // no StandardView link is made.
                        paramViews[ 0 ] = new ContrastParams2();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.PatternMatch:
                    {
                        paramViews[ 0 ] = new PMLParams();
                        paramViews[ 1 ] = new PMLParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.ContourMatch:
                    {
                        // ContourMatch puts its only panel, the advanced class, in slot 0, so it
                        // is treated as the standard view and its ExpertView is null.
                        paramViews[ 0 ] = new ContourMatchParamsAdv();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.EdgeCount:
                    {
                        paramViews[ 0 ] = new EdgeCountParams();
                        paramViews[ 1 ] = new EdgeCountParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.OCV:
                    {
                        paramViews[ 0 ] = new OCVParams2();
                        paramViews[ 1 ] = new OCVParams2Adv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                // The stacked case labels let the transparent DataMatrix variant fall into the
                // same block and get the same pair of panel classes.
                case ToolType.DataMatrix:
                case ToolType.DmTransparent:
                    {
                        paramViews[ 0 ] = new DMParams();
                        paramViews[ 1 ] = new DMParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                // QR codes and their transparent variant share one block in the same way.
                case ToolType.QRCode:
                case ToolType.QrTransparent:
                    {
                        paramViews[ 0 ] = new QRParams();
                        paramViews[ 1 ] = new QRParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                // Bar codes and their transparent variant also share one block.
                case ToolType.BarCode:
                case ToolType.BcTransparent:
                    {
                        paramViews[ 0 ] = new BCParams();
                        paramViews[ 1 ] = new BCParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.EdgeLocator:
                    {
                        paramViews[ 0 ] = new EdgeLocatorParams();
                        paramViews[ 1 ] = new EdgeLocatorParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.Calibre:
                    {
                        paramViews[ 0 ] = new CalibreParams();
                        paramViews[ 1 ] = new CalibreParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                // EdgeTool reuses the EdgeLocator panel classes, but gets fresh instances rather
                // than ones shared with an EdgeLocator call.
                case ToolType.EdgeTool:
                    {
                        paramViews[ 0 ] = new EdgeLocatorParams();
                        paramViews[ 1 ] = new EdgeLocatorParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                // ContourMatchMask is given the pattern match panels, not the contour match panel
                // used by ContourMatch.
                case ToolType.ContourMatchMask:
                    {
                        paramViews[ 0 ] = new PMLParams();
                        paramViews[ 1 ] = new PMLParamsAdv();                        
                        paramViews[ 2 ] = null;
                        break;
                    }
                // DetectFinder and PatterMatchCounter below both get the SVEPM panel pair.
                case ToolType.DetectFinder:
                    {
                        paramViews[ 0 ] = new SVEPMParams();
                        paramViews[ 1 ] = new SVEPMParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.PatterMatchCounter:
                    {
                        paramViews[ 0 ] = new SVEPMParams();
                        paramViews[ 1 ] = new SVEPMParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.SMCounter:
                    {
                        paramViews[ 0 ] = new SMCounterParams();
                        paramViews[ 1 ] = new SMCounterParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.SMQuality:
                    {
                        paramViews[ 0 ] = new SMQualityParams();
                        paramViews[ 1 ] = new SMQualityParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.SMLocator:
                    {
                        paramViews[ 0 ] = new SMLocatorParams();
                        paramViews[ 1 ] = new SMLocatorParamsAdv();
                        paramViews[ 2 ] = null;
                        break;
                    }
                // Each logic gate type from AND through MAJ gets a single standard panel and no
                // advanced panel, so its ExpertView is null.
                case ToolType.AND:
                    {
                        paramViews[ 0 ] = new ANDParams();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.OR:
                    {
                        paramViews[ 0 ] = new ORParams();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.XOR:
                    {
                        paramViews[ 0 ] = new XORParams();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.NAND:
                    {
                        paramViews[ 0 ] = new NANDParams();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.NOR:
                    {
                        paramViews[ 0 ] = new NORParams();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.XNOR:
                    {
                        paramViews[ 0 ] = new XNORParams();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.NOT:
                    {
                        paramViews[ 0 ] = new NOTParams();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                case ToolType.MAJ:
                    {
                        paramViews[ 0 ] = new MAJParams();
                        paramViews[ 1 ] = null;
                        paramViews[ 2 ] = null;
                        break;
                    }
                // Returning null here skips the linking step below, so callers must check for null
                // before indexing; for example, a type with no case gets null, not an array of
                // three nulls.
                default:
                    return null;
            }

            // Slot 0 is set in every case that reaches this point, so it needs no null check; for
            // single-panel tools this assigns null to ExpertView.
            paramViews[ 0 ].ExpertView = paramViews[ 1 ];
            // The back link is only made when an advanced panel exists, since slot 1 is null for
            // single-panel tools and dereferencing it would throw.
            if (paramViews[ 1 ] != null)
                paramViews[ 1 ].StandardView = paramViews[ 0 ];
            

            // For a two-panel tool such as Brightness the result is { standard, advanced, null },
            // with the first two linked to each other.
            return paramViews;
        }
    }
}
