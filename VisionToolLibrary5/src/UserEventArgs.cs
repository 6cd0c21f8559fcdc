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

        public enum EventSource { FILMSTRIP = 0 }

        /// <summary>
        /// Film strip actions as the main window reads them: 0 the buffer scrolled, 1 and 2 an
        /// image was selected (by the strip or by the user; the image is the value), 5 the strip is
        /// empty, 6 the buffer size changed (the strip was cleared).
        /// </summary>
        public enum Events { BUFFER_CHANGED = 0, SELECT = 1, USER_SELECT = 2, BUFFER_SIZE_CHANGED = 6, EMPTY = 5 }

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
