using System;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Event payload carrying a source code, an action code and an optional value; the meaning of
    /// each code is set by whoever raises the event.
    /// </summary>
    public class UserEventArgs : EventArgs
    {
        #region Variables

        public int _source;
        public int _action;
        public object _value;
                
        #endregion

        #region Constructor

        public UserEventArgs(int source, int action, object value)
        {
            _source = source;
            _action = action;
            _value = value;
        }

        #endregion
    }
}
