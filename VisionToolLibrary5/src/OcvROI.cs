/*
 * Draws the result of an OCV tool on the canvas as an indexed bitmap placed at the ROI's rotated
 * top-left corner. UpdateValue is the entry point: on RESULTS it copies the model's result frame
 * and calls UpdateToolResults. That method sets visibility, positions and rotates the result
 * element, then builds the image from the frame's bytes through a five-color palette.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using VisionToolLibrary5.Adorners;

namespace VisionToolLibrary5
{
    public class OcvROI : ROI
    {
        
        private ToolFrame resultFrame;

        private Image resultImage;
        private BitmapPalette customPallete;

        public OcvROI()
            : base()
        {
            // The ROI background is turned off here.
            _drawBackground = false;
            InitializeCustomPallete();
        }

        #region private functions
        private void InitializeCustomPallete()
        {
            // The list position is the pixel byte value: a byte of 2 in the frame draws red. Bytes
            // 0 and 3 draw nothing.
            List<System.Windows.Media.Color> colorsTable = new List<System.Windows.Media.Color>();
            //index 0
            colorsTable.Add(Colors.Transparent);
            //index 1
            colorsTable.Add(Colors.Green);
            //index 2
            colorsTable.Add(Colors.Red);
            //index 3
            colorsTable.Add(Colors.Transparent);
            //index 4
            colorsTable.Add(Colors.Cyan);

            customPallete = new BitmapPalette(colorsTable);
        }
        #endregion

        protected override string GetResultTemplateName()
        {
            return "OCVToolResultTemplate";
        }

        protected override void UpdateToolResults()
        {
            // Reads the frame straight from the model, so the result drawn is the model's current
            // one.
            ResultFrame = ((Ocv)Model).ResultFrame;


            if (resultImage == null)
            {
                // Looked up once in the result template; if the name is not found, a new Image is
                // used that is not attached to anything shown here.
                if ((resultImage = result.Template.FindName("resultImage", result) as Image) == null)
                    resultImage = new Image();
            }

            // The result shows only if the ROI is visible and either debug view is on or the model
            // has focus.
            if (Visible == true)
            {
                if (model.DebugView == false)
                {
                    if (model.HasFocus)
                    {
                        result.Visibility = Visibility.Visible;
                        resultImage.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        result.Visibility = Visibility.Hidden;
                        resultImage.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    result.Visibility = Visibility.Visible;
                    resultImage.Visibility = Visibility.Visible;
                }
            }
            else
            {
                result.Visibility = Visibility.Hidden;
                resultImage.Visibility = Visibility.Hidden;
            }

            Point rotatedPoint;
            try
            {
                // Any exception in positioning or image building is written to the console, and
                // base.UpdateToolResults is then skipped.
                rotatedPoint = Shared.GetRotatedPoint(ResizeIndeces.TopLeft, ROIShape);


                Canvas.SetTop(result, rotatedPoint.Y);
                Canvas.SetLeft(result, rotatedPoint.X);

                // Rotated by the ROI angle so the result lines up with a tilted region.
                Shared.SetAngle(result, Alpha);
                GenerateImage();

                base.UpdateToolResults();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message + ex.StackTrace);
            }
        }

        private void GenerateImage()
        {
            // Stride = (Width·8+7)/8 bytes: a width of 200 gives 1607/8 = 200, so rows have no
            // padding. pixels must hold at least Width×Height bytes, or BitmapSource.Create
            // throws.
            resultImage.Source = BitmapSource.Create(
                    ResultFrame.Width,
                    ResultFrame.Height,
                    dpiX,
                    dpiY,
                    PixelFormats.Indexed8,
                    customPallete,
                    ResultFrame.pixels,
                    (ResultFrame.Width * PixelFormats.Indexed8.BitsPerPixel + 7) / 8);
        }

        public ToolFrame ResultFrame
        {
            get { return this.resultFrame; }
            set { this.resultFrame = value; }
        }

        /// <summary>
        /// Both are fixed at 96, so one frame pixel maps to one device-independent unit.
        /// </summary>
        private static double dpiX = 96;
        private static double dpiY = 96;

        public override void UpdateValue(int valueType)
        {
            Console.WriteLine("update value"+valueType);
            
            // Nothing is updated before a model is attached.
            if (model == null)
                return;

            // This clears the view's own copy of the frame before any case runs. ToolFrame is a
            // struct, so the model's frame is untouched, and the RESULTS case reads it back.
            resultFrame.pixels = null;
            resultFrame.X = 0;
            resultFrame.Y = 0;
            resultFrame.Width = 0;
            resultFrame.Height = 0;

            // Codes other than ROI and RESULTS only clear the local frame.
            switch (valueType)
            {
                case (int)UpdateValues.ROI:
                    // Copies the model's ROI position and angle into this view.
                    RifLocation = new System.Drawing.Point(model.XRoi, model.YRoi);
                    Alpha = model.Angle;
                    break;
                case (int)UpdateValues.RESULTS:
                    ResultFrame = ((Ocv)(this.model)).ResultFrame;
                    UpdateToolResults();
                    // Style is applied after the image has been rebuilt.
                    ApplyStyle();
                    break;
            }
        }
				                 
    }
}
