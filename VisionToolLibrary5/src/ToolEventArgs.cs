using System;
using System.Windows.Forms;
using System.Resources;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Carries an untyped value with an integer tag. The receiver casts value according to
    /// valueType.
    /// </summary>
    public class ToolEventArgs : EventArgs
    {
         public int valueType;

         public object value;

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolEventArgs"/> class.
		/// </summary>
		/// <param name="valueType">Type of the value.</param>
		/// <param name="value">The value.</param>
		public ToolEventArgs(int valueType, object value)
        {
            this.valueType = valueType;
            this.value = value;
        }

        public ToolEventArgs(int valueType) : this(valueType, null)
        {
        }
    }
}
