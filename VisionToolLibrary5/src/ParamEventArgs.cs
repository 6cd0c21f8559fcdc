/*
 * Carries a change coming from a parameter view: an integer code for what changed, the new value,
 * and optional text.
 */
using System.Windows;
using System.Windows.Controls;

namespace VisionToolLibrary5
{
    // eventargs per i cambiamenti sui parametri

   
    public class ParamEventArgs
    {
        public int type;
        public object value;
        public string text;
        /// <summary>
        /// Leaves text as null.
        /// </summary>
        public ParamEventArgs(int type, object value)
        {
            this.type = type;
            this.value = value;
        }
        public ParamEventArgs(int type, object value, string text)
        {
            this.type = type;
            this.value = value;
            this.text = text;
        }
    }
}
