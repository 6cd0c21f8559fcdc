using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DotNetSkin.SkinControls;
using VisionToolLibrary5;

namespace BLayout
{
    /// <summary>
    /// The answers of the model window other than a model type.
    /// </summary>
    public static class ModelSelection
    {
        /// <summary>
        /// The cancel button's action value.
        /// </summary>
        public enum ModelAction { ABORT = -1 }
    }

    /// <summary>
    /// Asks the model of a new inspection: UserEvent carries the chosen ModelType as its action, or
    /// ModelSelection.ModelAction.ABORT for Cancel. The current model's button is the default one.
    /// </summary>
    public class ModelWindowPRO : CultureWindow
    {
        public ModelWindowPRO(int currentModelType, CultureInfo culture, Form owner)
        {
            InitializeComponent(currentModelType);
            this.Owner = owner;
            this.Culture = culture;
        }

        /// <summary>
        /// Each button holds its own model value in the click delegate. A click only raises the
        /// event, so closing the window is left to the listener.
        /// </summary>
        private void AddModel(string name, int x, Image picture, int model, int currentModelType)
        {
            SkinButton button = AddControl(this, new SkinButton(), name, x, 40, 100);
            button.Height = 90;
            button.Image = picture;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Click += delegate { ActivateUserEvent(new UserEventArgs(0, model, null)); };
            // When currentModelType matches none of the four models, no button is bold and Enter
            // has no default button.
            if (model == currentModelType)
            {
                button.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
                this.AcceptButton = button;
            }
        }

        private void InitializeComponent(int currentModelType)
        {
            this.SuspendLayout();
            AddControl(this, new Label(), "label1", 12, 14, 424);
            AddModel("standardButton", 12, Properties.Resources.EVRAFEN_STD_48px, (int)ModelType.LOCALIZE, currentModelType);
            AddModel("advancedButton", 120, Properties.Resources.EVRAFEN_ADV_48px, (int)ModelType.LOCALIZE_NO_ROTATION, currentModelType);
            AddModel("identificationButton", 228, Properties.Resources.EVRAFEN_ID_48px, (int)ModelType.CENTERING, currentModelType);
            AddModel("universalButton", 336, Properties.Resources.EVRAFEN_UNI_48px, (int)ModelType.PRO, currentModelType);
            SkinButton cancelButton = AddControl(this, new SkinButton(), "cancelButton", 336, 142, 100);
            cancelButton.Click += delegate { ActivateUserEvent(new UserEventArgs(0, (int)ModelSelection.ModelAction.ABORT, null)); };
            this.CancelButton = cancelButton;
            SetWindowStyle("ModelWindowPRO", 448, 174);
            this.ControlBox = false;
            this.ResumeLayout(false);
        }
    }
}
