using System;

namespace CustomSteps
{
    /// <summary>
    /// Sent by a step control to the StepsPanel: the number of the step that raised it (1
    /// connection, 2 configuration, 3 execution), the StepEvent type and an optional value.
    /// </summary>
    public class StepEventArgs : EventArgs
    {
        public int _step;
        public int _evtType;
        public object _evtValue;

        public StepEventArgs(int step, int evtType, object evtValue)
        {
            _step = step;
            _evtType = evtType;
            _evtValue = evtValue;
        }
    }

    /// <summary>
    /// Implemented by the host of the step controls.
    /// </summary>
    public interface IStepEventHandler
    {
        void StepChanged(object sender, StepEventArgs step);
    }

    /// <summary>
    /// Event types of the step controls.
    /// </summary>
    public enum StepEvent
    {
        e_StepClick = 0,
        e_TaskBoxChanged = 1,
        e_OnLineChanged = 2,
        e_ToolComboBoxChanged = 3,
        e_OffLineChanged = 4,
        e_RefImageSetupClick = 5,
        e_ToolChanged = 6,
        e_ToolEditClick = 7,
        e_OutputsClick = 8,
        e_TestClick = 9,
        e_SettingsClick = 10,
        e_StartClick = 11,
        e_RefLocatorChanged = 12
    }

    public enum StepSelect
    {
        e_Step1 = 1,
        e_Step2 = 2,
        e_Step3 = 3
    }

    public enum UserEventSource
    {
        es_StepUsed = 0
    }

    /// <summary>
    /// The user actions the StepsPanel raises. The main window's UserAction codes for the step
    /// events have the same values.
    /// </summary>
    public enum UserStep
    {
        eu_StepClick = 0,
        eu_TaskBoxChanged = 1,
        eu_OnLineChanged = 2,
        eu_OffLineChanged = 3,
        eu_ImgSetupClick = 4,
        eu_ToolChanged = 5,
        eu_ToolComboBoxChanged = 6,
        eu_ToolEditClick = 7,
        eu_OutputClick = 8,
        eu_TestClick = 9,
        eu_SettingsClick = 10,
        eu_StartClick = 11,
        eu_RefLocatorChanged = 12
    }

    /// <summary>
    /// Model, menu and step codes shared by the step controls. The model codes are the sensor's
    /// (0 standard, 1 advanced, 2 identification, 255 universal), which the main window passes to
    /// StepsPanel.SetModelType.
    /// </summary>
    public static class VisionProToolsMainForm
    {
        public enum ModelType { BASIC = 0, ADVANCED = 1, ID = 2, SVS1 = 3, DMX = 4, PROFESSIONAL = 255 }

        public enum menuSystemType { MENU_ALRILIX, MENU_CPU400, MENU_CPU400_4 }

        public enum STEPS { step1Id = 1, step2Id = 2, step3Id = 3 }

        public enum STEPS_EVENT
        {
            STEPSELECTION = StepEvent.e_StepClick,
            STEP2TOOL = StepEvent.e_ToolChanged,
            STEPOUTPUT = StepEvent.e_OutputsClick
        }
    }
}
