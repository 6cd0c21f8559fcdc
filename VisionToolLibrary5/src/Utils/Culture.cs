/*
 * Holds one process-wide culture that starts as the current culture. SetCulture replaces it for
 * all later GetCulture calls.
 */
using System.Globalization;

namespace VisionToolLibrary5.Utils
{
    public static class Culture
    {
        private static CultureInfo _culture = CultureInfo.CurrentCulture;

        public static CultureInfo GetCulture()
        {
            return _culture;
        }

        public static void SetCulture(CultureInfo culture)
        {
            _culture = culture;
        }
    }
}
