/*
 * Draws an OCR tool's result as a palette image over its region of interest. UpdateValue is the
 * entry point: it returns when there is no model, empties the current result frame, then either
 * moves the region to the model's position and angle or, for results, takes OcrTool's ResultFrame
 * and redraws. The redraw looks up the result Image in the template once, shows or hides it by
 * pre-run mode and focus, places and rotates it at the region's rotated top-left corner, and
 * builds an Indexed8 bitmap from the frame's pixels with a five-colour palette. Exceptions during
 * placement and drawing go to the console instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Controls;
using WPFResourceLibrary.Shared;
using System.Windows.Media.Imaging;
using System.Drawing;
using Point = System.Drawing.Point;
using Image = System.Windows.Controls.Image;
using VisionToolLibrary5.Adorners;

namespace VisionToolLibrary5
{
    public class OcrROI:ROI
    {

        private ToolFrame resultFrame;
        private Image resultImage;
        private BitmapPalette customPallete;

        //Dpi
        private static double dpiX = 96;
        /// <summary>
        /// At 96 dpi one bitmap pixel spans one device-independent unit, so the image matches the
        /// frame's pixel size on screen.
        /// </summary>
        private static double dpiY = 96;

        public OcrROI()
            :base()
        {
            _drawBackground = false;
            InitializeCustomPallete();
        }

    

        private void InitializeCustomPallete()
        {
            // 0 ---->BACKGROUND
            // 1 ---->CHAR FONT COLOR

            
            List<System.Windows.Media.Color> colors = new List<System.Windows.Media.Color>();
            // Pixel values index this list: 0 transparent, 1 green, 2 red, 3 transparent, 4 cyan.
            colors.Add(Colors.Transparent);

            colors.Add(Colors.Green);
            colors.Add(Colors.Red);
            colors.Add(Colors.Transparent);
            colors.Add(Colors.Cyan);
        
            this.customPallete = new BitmapPalette(colors);
                    
        }


        protected override string GetResultTemplateName()
        {
            return "OCVToolResultTemplate";
        }

        protected override void UpdateToolResults()
        {
           this.ResultFrame = ( (OcrTool)Model).ResultFrame;

            if (resultImage == null)
            {
                // When the template has no element named resultImage, a detached Image is created
                // so later assignments have a target, though it is never shown.
                if( (resultImage = result.Template.FindName("resultImage", result) as Image) == null)
                {
                   resultImage = new Image();
                }
            }

            //Controllo la visibilità delle immagini (solo se il tool e' attivo e il prerun e' attivo)
            if (this.Model.PreRunMode == PreRunStatus.PreRunNotContinuous && !Model.HasFocus)
            {
                // Hidden only while pre-run is non-continuous and the tool lacks focus; visible in
                // every other case.
                result.Visibility = Visibility.Collapsed;
                resultImage.Visibility = Visibility.Collapsed;
    
            }else
            {
                result.Visibility = Visibility.Visible;
                resultImage.Visibility = Visibility.Visible;
            }

                
            try
            {
                System.Windows.Point relativePoint = Adorners.Shared.GetRotatedPoint(ResizeIndeces.TopLeft, this.ROIShape);
                Canvas.SetTop(result, relativePoint.Y);
                Canvas.SetLeft(result, relativePoint.X);

                //Update della rotazione
                Adorners.Shared.SetAngle(result, this.Alpha);

                GenerateImage();
                 base.UpdateToolResults();
            }catch(Exception ex)
            {
                Console.WriteLine(ex.Message + ex.StackTrace);
            }
           
        }

        private void GenerateImage()
        {
            // Indexed8 uses 8 bits per pixel, so the stride equals the width in bytes: width 13
            // gives (13*8+7)/8 = 13, and pixels must hold at least width*height bytes.
            this.resultImage.Source = BitmapSource.Create(this.ResultFrame.Width, this.ResultFrame.Height, dpiX, dpiY, System.Windows.Media.PixelFormats.Indexed8, customPallete, this.ResultFrame.pixels, (this.ResultFrame.Width * System.Windows.Media.PixelFormats.Indexed8.BitsPerPixel + 7) / 8);
        
        }

        
        



        public ToolFrame ResultFrame
        {
            get
            {
                return resultFrame;
            }

            set
            {
                resultFrame = value;
            }
        }


        public override void UpdateValue(int valueType)
        {
            Console.WriteLine("update value" + valueType);
            if (this.model == null)
                return;

            // The frame is emptied before the switch, so after a ROI update it stays empty until
            // the next RESULTS update replaces it.
            this.resultFrame.pixels = null;
            this.resultFrame.X = 0;
            this.resultFrame.Y = 0;
            this.resultFrame.Width = 0;
            this.resultFrame.Height = 0;

            switch (valueType)
            {
               
                case (int)UpdateValues.ROI:
                    //Nuove coordinate del tool
                    this.RifLocation = new Point(model.XRoi, model.YRoi);
                    this.Alpha = (float)model.Angle;
                    break;

                //Risultati
                case (int)UpdateValues.RESULTS:
                    this.ResultFrame = ((OcrTool)this.Model).ResultFrame;
                    UpdateToolResults();
                    ApplyStyle();
                    break;

                default:
                    break;
            }


        }
    }
}
