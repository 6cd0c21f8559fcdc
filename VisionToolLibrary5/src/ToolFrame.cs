using System.Runtime.InteropServices;
using System.Windows;


namespace VisionToolLibrary5
{
   /// <summary>
   /// Frame of pixel data to send to the Sapera Display Control
   /// </summary>
   [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
   public struct ToolFrame
   {
      /// <summary>
      /// The X Coordinate of the Top Left corner of the frame
      /// </summary>
      public int X;
      /// <summary>
      /// The Y Coordinate of the Top Left corner of the frame
      /// </summary>
      public int Y;
      /// <summary>
      /// The width of the frame in pixels
      /// </summary>
      public int Width;
      /// <summary>
      /// The height of the frame in pixels
      /// </summary>
      public int Height;
      /// <summary>
      /// The pixels of the frame
      /// </summary>
      public byte[] pixels;
   }
}
