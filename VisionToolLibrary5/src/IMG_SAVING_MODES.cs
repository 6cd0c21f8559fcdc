/*
 * Six image saving modes numbered 0 to 5; the second row gives each one an alias with the same
 * value.
 */
using System.Resources;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
   public enum IMG_SAVING_MODES { DISABLED = 0, ALL = 1, PART_DETECT = 2, PART_PASS = 3, PART_FAIL = 4, SINGLE_TOOL =5,
      NO_SAVING = DISABLED, SAVING_ALWAYS_ON = ALL, SAVING_LOC_OK = PART_DETECT, SAVING_ALL_TOOL_OK = PART_PASS, SAVING_ANY_TOOL_KO = PART_FAIL, SAVING_TOOL_POSITION = SINGLE_TOOL };
}
