/*
 * Folds an arbitrary integer into the CursorType range by taking its remainder modulo
 * CursorType.Last, so non-negative inputs wrap around and Last itself maps to zero.
 */
using System;
using System.IO.Packaging;
using System.Windows.Markup;
using System.Windows.Input;

namespace VisionToolLibrary5
{
   public static class CustomCursor
    {
        public static CursorType GetNormalizedCursorType(int cursorValue)
        {
            CursorType cursorType = CursorType.Last;
            try
            {
                cursorType = (CursorType)(cursorValue % (int)CursorType.Last);
            }
            catch (Exception ex)
            {
                cursorType = CursorType.Last;
            }
            return cursorType;
        }
    }
}
