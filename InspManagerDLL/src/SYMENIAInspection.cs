using System;
using System.Collections;

namespace InspManagerDLL
{
    /// <summary>
    /// The part of the inspection model that the run settings view edits: the tool pool, the
    /// parameter blocks, the adjustable flags, and the change event.
    /// </summary>
    public class SYMENIAInspection
    {
        public delegate void InspectionEventHandler(object sender, InspectionEventArgs se);

        public event InspectionEventHandler InspectionEvent;

        protected ArrayList _toolsPool = new ArrayList();
        protected InspCmosParams _cmosParams = new InspCmosParams();
        protected InspTriggerParams _triggerParams = new InspTriggerParams();
        protected InspIllParams _illParams = new InspIllParams();

        protected bool Name_Adjustable, Outputs_Adjustable;

        /// <summary>The tools in inspection order; a locator is kept at index 0.</summary>
        public ArrayList InspectionToolsPool
        {
            get { return _toolsPool; }
        }

        public InspCmosParams InspectionCmosParams
        {
            get { return _cmosParams; }
            set { _cmosParams = value; }
        }

        public InspTriggerParams InspectionTriggerParams
        {
            get { return _triggerParams; }
            set { _triggerParams = value; }
        }

        public InspIllParams InspectionIlluminatorParams
        {
            get { return _illParams; }
            set { _illParams = value; }
        }

        public string[] AdjustableFlags
        {
            get { return new string[] { "Name_Adjustable", "Outputs_Adjustable" }; }
        }

        public bool GetAdjustableFlag(string flagName) { return FlagAccess.Get(this, flagName); }

        public void SetAdjustableFlag(string flagName, bool value) { FlagAccess.Set(this, flagName, value); }

        protected void ActivateInspectionEvent(int eventType)
        {
            if (InspectionEvent != null)
                InspectionEvent(this, new InspectionEventArgs(eventType));
        }
    }

    /// <summary>
    /// _eventType: 5 loaded or tools changed (full rebuild), 13 converted to another version,
    /// 21 results loaded, 22 fast (statistics) results loaded.
    /// </summary>
    public class InspectionEventArgs : EventArgs
    {
        public int _eventType;

        public InspectionEventArgs(int eventType)
        {
            _eventType = eventType;
        }
    }
}
