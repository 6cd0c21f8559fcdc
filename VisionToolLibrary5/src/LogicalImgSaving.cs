/*
 * Implements an image-saving logical tool that takes at most one input and carries an image-saving
 * Mode plus a list of allowed modes. AddInput asks the base class first; when the base refuses,
 * the name is still accepted if it is not already an input and matches the ToolName of an entry in
 * allowedModes, and ModeChanged subscribers then receive that entry. ParamChanged turns panel
 * codes into AddInput or RemoveInput calls and, after an add, raises an image-saving-mode tool
 * event.
 */
using System;
using System.Collections;
using System.Windows;
using VisionToolLibrary5.LogicalTools;
using WPFResourceLibrary.Shared;
using WPFResourceLibrary;

namespace VisionToolLibrary5
{
    public class LogicalImgSaving:LogicalTool
    {
        public LogicalImgSaving()
            : base()
        {
            this.toolType = ToolType.IMAGE_SAVING;
            this.multipleViewFlag = false;
            _toolName = "IMAGE_SAVING";
            maxNumberOfInputs = 1;
        }
        
        /// <summary>
        /// Only 1 sets Result to true; 0, 2, -1 and every other value set it to false, while
        /// intResult keeps the raw number.
        /// </summary>
        public override int IntResult
        {
            get { return intResult; }
            set
            {
                intResult = value;
                if (intResult == 1)
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
            }


        }


        protected IMG_SAVING_MODES ImgSavingMode;
        public delegate void ModeChangeHandler(LogicalTool tool,LogicalTool changedInputTool ,LogicalToolAction action);
        public event ModeChangeHandler ModeChanged;
        protected bool Img_Saving_Adjustable;

        /// <summary>
        /// Untyped list: AddInput casts each element to LogicalTool, so an element of any other
        /// type throws InvalidCastException there.
        /// </summary>
        protected  System.Collections.ArrayList allowedModes = new ArrayList();


        public System.Collections.ArrayList AllowedModes
        {
            get { return allowedModes; }
            set { allowedModes = value; }
        }
        
        public IMG_SAVING_MODES Mode
        {
            get { return ImgSavingMode; }
            set { ImgSavingMode = value; }
        }


        public override bool AddInput(string inputName)
        {
            bool accepted = base.AddInput(inputName);

            if (!accepted)
            {
                //Verifico la modalita del tool in entrata;
                //Controllo dei duplicati

                bool duplicateFlag = false;

                // Names are compared with case-sensitive string.Equals; a null inputName throws
                // NullReferenceException as soon as there is one input to compare against.
                foreach (LogicalTool logTool in this.inputs)
                    if (inputName.Equals(logTool.ToolName))
                    {
                        //duplicato trovato
                        duplicateFlag = true;
                        break;
                    }

                if (!duplicateFlag)
                {
                    //cerco se c'e un elemento uguale dentro la allowed modes
                    LogicalTool matchedMode = null;

                    foreach (LogicalTool logTool1 in this.allowedModes)
                    {
                        if (inputName.Equals(logTool1.ToolName))
                        {
                            matchedMode = logTool1;
                            accepted = true;
                            break;
                        }
                    }

                    // matchedMode is non-null whenever accepted is true on this path, because the
                    // loop sets both together.
                    if (accepted && ModeChanged != null)
                    {
                        ModeChanged(this,matchedMode, LogicalToolAction.InputAdded);
                    }

                }

            }


            return accepted;
        }

        public override bool RemoveInput(string inputName)
        {
            // Removal goes straight to the base and raises no ModeChanged.
            return base.RemoveInput(inputName);
       }

        public override string[] AdjustableFlags
        {
            get
            {
                return new string[]
				{
						"Input_Adjustable", 
						"GetResult_Adjustable",
                        "Name_Adjustable",
                        "IncludedParams_Adjustable", 
                        "Img_Saving_Adjustable"
                     
				};
            }
        }

        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {

            switch (pe.type)
            {
                case (int)LogicalToolAction.InputAdded:
                    //Aggiungo un nuovo input
                    //lancio un evento personalizzato di aggiunta
                    this.AddInput(Convert.ToString(pe.value));
                    // Raised after every InputAdded code, whether or not AddInput accepted the
                    // name.
                    ActivateToolEvent(new ToolEventArgs(VTLTypedefLibrary.LogicalToolValue.LOGICALTOOLVALUE_IMAGESAVINGMODE, null));
                    break;

                case (int)LogicalToolAction.InputRemoved:
                    //Tolgo un input
                    this.RemoveInput(Convert.ToString(pe.value));
                    // Removal raises no tool event here.
                    break;

                default:
                    break;

            }
        }
    
    }//Fine logical and
}
