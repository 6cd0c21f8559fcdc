/*
 * Draws a pattern-match tool's found matches as overlays on a canvas inside the ROI's result
 * control. Each update reads the match arrays from the SVEPatternMatch model and clears the
 * canvas. It then adds one outlined rectangle per match, sized like the ROI and placed and rotated
 * by the match, and gives good matches a percentage score label. When TEMPLATE_QUALITY is not 1,
 * rejected matches are drawn first in their own style and the good ones are layered over them. The
 * overlay's visibility follows the model's focus and debug-view flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    public class SVEPMRoi : ROI
    {
        #region TYPE DEFINITIONS

        /// <summary>
        /// Snapshots of the model's good and rejected matches, refreshed on each UpdateToolResults
        /// call.
        /// </summary>
        private SVEPatternMatch.MatchResult[] matchResults;
        private SVEPatternMatch.MatchResult[] badResults;
        #endregion

        /// <summary>
        /// Sizes the result control to the ToolContainer canvas constants.
        /// </summary>
        public SVEPMRoi()
        {
            result.Height = ToolContainer.CANVAS_HEIGHT;
            result.Width = ToolContainer.CANVAS_WIDTH;
        }
        /// <summary>
        /// Chains to the parameterless constructor, sets the same size again and stores whether
        /// rotation is allowed in the inherited _allowRotation field.
        /// </summary>
        public SVEPMRoi(bool allowRotation)
            : this()
        {
            result.Height = ToolContainer.CANVAS_HEIGHT;
            result.Width = ToolContainer.CANVAS_WIDTH;
            _allowRotation = allowRotation;
        }

        /// <summary>
        /// Key of the result template; UpdateToolResults expects the result control's template to
        /// hold a Canvas named "canvas".
        /// </summary>
        protected override String GetResultTemplateName()
        {
            return "PatternMatchResultTemplate";
        }

        protected override void UpdateToolResults()
        {
            // The inner ROI is shown only while this ROI is visible and the model is in pre-run
            // mode.
            InternalROI.Visible = Visible && model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN;
            Canvas canvas = result.Template.FindName("canvas", result) as Canvas;
            // Every run adds new shapes, so clearing first keeps overlays from earlier runs from
            // piling up.
            canvas.Children.Clear();
            // While this ROI is visible, debug view always shows the overlay; otherwise it shows
            // only while the model has focus. When the ROI is hidden, only the result control is
            // collapsed and the canvas keeps its last visibility.
            if (Visible)
            {
                if (!model.DebugView)
                {
                    if (model.HasFocus)
                    {
                        canvas.Visibility = Visibility.Visible;
                        result.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        canvas.Visibility = Visibility.Collapsed;
                        result.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    canvas.Visibility = Visibility.Visible;
                    result.Visibility = Visibility.Visible;
                }
            }
            else
                result.Visibility = Visibility.Collapsed;

            // Read on every update, so a null array from the model draws no good matches below.
            matchResults = (model as SVEPatternMatch).Results;

            //se la qualità non è massima è lo strumento vecchio e non ha bisogno di questi risultati
            if ((model as SVEPatternMatch).TEMPLATE_QUALITY == 1)
            {
                //Voglio i risultati e ne ho almeno uno
                if ((model as SVEPatternMatch).Result && matchResults != null)
                {
                    foreach (SVEPatternMatch.MatchResult match in matchResults)
                    {
                        Rectangle multipleMatch = new Rectangle();
                        // Each match box takes the ROI's current size and puts its top-left corner
                        // at the match's x, y. The rotation turns it about that corner by alpha
                        // degrees and is skipped when alpha is zero.
                        multipleMatch.Width = InternalROI.CurrentSize.Width;
                        multipleMatch.Height = InternalROI.CurrentSize.Height;
                        Canvas.SetLeft(multipleMatch, match.x);
                        Canvas.SetTop(multipleMatch, match.y);
                        if (match.alpha != 0)
                        {
                            multipleMatch.RenderTransform = new RotateTransform(match.alpha);
                        }
                        multipleMatch.Style = Application.Current.Resources["SVEPatternMatchResultStyle"] as Style;
                        canvas.Children.Add(multipleMatch);

                        TextBlock scoreBlock = new TextBlock();
                        // Convert.ToInt32 rounds to the nearest integer, with halves going to
                        // even, so a score of 87.6 shows as "88%".
                        scoreBlock.Text = Convert.ToInt32(match.score).ToString() + "%";
                        scoreBlock.Height = multipleMatch.Height;
                        scoreBlock.Width = multipleMatch.Width;
                        // The label spans the match box, and its top padding puts the text 5 units
                        // above the box's middle: a box 40 high gets 15 of top padding.
                        scoreBlock.Padding = new Thickness(0, multipleMatch.Height / 2 - 5, 0, 0);
                        Canvas.SetLeft(scoreBlock, match.x);
                        Canvas.SetTop(scoreBlock, match.y);
                        if (match.alpha != 0)
                        {
                            scoreBlock.RenderTransform = new RotateTransform(match.alpha);
                        }
                        scoreBlock.Style = Application.Current.Resources["SVEPatternMatchResultValueStyle"] as Style;
                        canvas.Children.Add(scoreBlock);
                    }
                }
            }
            else
            {
                // Rejected matches are added before the good ones. At equal z-index WPF draws
                // later children on top, so good boxes and labels cover any rejected boxes they
                // overlap.
                badResults = (model as SVEPatternMatch).BadResults;
                if (badResults != null)
                {
                    foreach (SVEPatternMatch.MatchResult match in badResults)
                    {
                        Rectangle multipleMatch = new Rectangle();
                        multipleMatch.Width = InternalROI.CurrentSize.Width;
                        multipleMatch.Height = InternalROI.CurrentSize.Height;
                        Canvas.SetLeft(multipleMatch, match.x);
                        Canvas.SetTop(multipleMatch, match.y);
                        if (match.alpha != 0)
                        {
                            multipleMatch.RenderTransform = new RotateTransform(match.alpha);
                        }
                        // Rejected boxes get their own style and no score label.
                        multipleMatch.Style = Application.Current.Resources["SVEPatternMatchBadResultStyle"] as Style;
                        canvas.Children.Add(multipleMatch);
                    }
                }
                if ((model as SVEPatternMatch).Result && matchResults != null)
                {
                    foreach (SVEPatternMatch.MatchResult match in matchResults)
                    {
                        Rectangle multipleMatch = new Rectangle();
                        multipleMatch.Width = InternalROI.CurrentSize.Width;
                        multipleMatch.Height = InternalROI.CurrentSize.Height;
                        Canvas.SetLeft(multipleMatch, match.x);
                        Canvas.SetTop(multipleMatch, match.y);
                        if (match.alpha != 0)
                        {
                            multipleMatch.RenderTransform = new RotateTransform(match.alpha);
                        }
                        multipleMatch.Style = Application.Current.Resources["SVEPatternMatchResultStyle"] as Style;
                        canvas.Children.Add(multipleMatch);

                        TextBlock scoreBlock = new TextBlock();
                        scoreBlock.Text = Convert.ToInt32(match.score).ToString() + "%";
                        scoreBlock.Height = multipleMatch.Height;
                        scoreBlock.Width = multipleMatch.Width;
                        scoreBlock.Padding = new Thickness(0, multipleMatch.Height / 2 - 5, 0, 0);
                        Canvas.SetLeft(scoreBlock, match.x);
                        Canvas.SetTop(scoreBlock, match.y);
                        if (match.alpha != 0)
                        {
                            scoreBlock.RenderTransform = new RotateTransform(match.alpha);
                        }
                        scoreBlock.Style = Application.Current.Resources["SVEPatternMatchResultValueStyle"] as Style;
                        canvas.Children.Add(scoreBlock);
                    }
                }
            }
        }
    }
}
