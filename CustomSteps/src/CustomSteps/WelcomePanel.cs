/*
 * A ControlPanel that only shows a fixed welcome text docked to fill it, with the standard-mode
 * view type.
 */
using System.Drawing;
using System.Windows.Forms;
using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// The control panel shown before any inspection is open: how to start.
    /// </summary>
    public class WelcomePanel : ControlPanel
    {
        private Label label1 = new Label();

        public WelcomePanel()
        {
            // _viewType is inherited from ControlPanel; this panel sets it to the standard-mode
            // type.
            _viewType = ToolControlPanelType.STANDARD_MODE_TYPE;
            label1.Dock = DockStyle.Fill;
            label1.Font = new Font("Verdana", 8.25F);
            label1.ForeColor = Color.DarkBlue;
            label1.Text = "Welcome.\n\nChoose Online to work with a sensor, or Offline to set up an inspection on the PC, then pick a task in step 1: a new inspection, or one opened from the PC or the sensor.";
            Controls.Add(label1);
        }
    }
}
