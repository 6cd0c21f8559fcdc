/*
 * Represents an output-mode logical tool that takes no inputs, whose display name comes from its
 * mode and whose boolean Result follows its integer result.
 */
namespace VisionToolLibrary5
{
    using System;
    using WPFResourceLibrary.Shared;

    public class LogicalOutputMode : LogicalTool
    {
        protected OUTPUT_MODES _mode;

        public LogicalOutputMode(OUTPUT_MODES mode)
        {
            toolType = ToolType.OUTPUTMODE;
            multipleViewFlag = false;
            _mode = mode;
            // A mode outside the three handled cases gives an empty tool name.
            _toolName = GetModeName(mode);
            maxNumberOfInputs = 0;
            minNumberOfInputs = 0;          
        }

        public OUTPUT_MODES MODE
        {
            get
            {
                return _mode;
            }
        }

		public override int IntResult
		{
			get
			{
				return intResult;
			}
			set
			{
				intResult = value;
				// Only exactly 1 makes Result true; any other value, such as 0, 2 or -1, makes it
				// false.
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

        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            int tpe = pe.type;
        }

        public static string GetModeName(OUTPUT_MODES mode)
        {
            switch (mode)
            {
                case OUTPUT_MODES.BUSY_READY:
                    return "BUSYREADY";

                case OUTPUT_MODES.ERROR:
                    return "ERROR";

                case OUTPUT_MODES.TOGGLE:
                    return "TOGGLE";
            }

            // Reached for any mode without a case above.
            return String.Empty;
        }
    }
}
