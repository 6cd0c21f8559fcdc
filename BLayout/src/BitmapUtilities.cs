/*
 * Converts between in-memory frame buffers and uncompressed Windows BMP files. FrameToBmpFile
 * builds the 14-byte file header and the 40-byte info header from the frame size, adds the shared
 * 256-entry gray palette for 1-byte pixels, then writes the rows bottom-up with each row padded to
 * a multiple of 4 bytes. FileBmpToFrame reads the same two headers, seeks to the pixel offset and
 * unpacks the padded bottom-up rows into a packed top-down buffer. Both methods catch any
 * exception, log it and report failure through their return value instead of throwing.
 */
using System;
using System.IO;
using VisionToolLibrary5.Utils;

namespace BLayout
{
    public static class BitmapUtilities
    {
        /// <summary>
        /// Frame buffer as used here. FramePixel is row-major with the top row first, FrameWidth
        /// pixels per row. FrameBPP counts bytes per pixel, not bits.
        /// </summary>
        public struct SVSFrame
        {
            public int TipoFrame;
            public uint FrameWidth;
            public uint FrameHeight;
            public uint FrameBPP;
            /// <summary>
            /// FileBmpToFrame sets this to the packed size FrameWidth*FrameHeight*FrameBPP;
            /// FrameToBmpFile does not read it, and neither method sets TipoFrame, SizeBuffer or
            /// ratioXY.
            /// </summary>
            public long SizeImg;
            public long SizeBuffer;
            public double ratioXY;
            public byte[] FramePixel;
        };

        /// <summary>
        /// Built once by the static constructor and reused by every 8-bit write; 256 entries of 4
        /// bytes, 1024 bytes in all.
        /// </summary>
        private static byte[] palette;
        static BitmapUtilities()
        {
            palette = new byte[1024];
            // The 1024-byte array allocated just above is replaced here by the generated one.
            palette = Generate256GrayPalette();
        }
        private static byte[] Generate256GrayPalette()
        {
            int i = 0;
            byte[] palette = new byte[256 * 4];

            for (i = 0; i <= 0xFF; i++)
            {
                // Entry i holds the value i in all four of its bytes, giving a gray ramp from
                // black at 0 to white at 255.
                palette[i * 4] = (byte)i;
                palette[i * 4 + 1] = (byte)i;
                palette[i * 4 + 2] = (byte)i;
                palette[i * 4 + 3] = (byte)i;
            }
            return palette;
        }
		
        /*****************************************************************************************/
        #region "Metodi di lettura/scrittura bitmap File"
        private struct WINBITMAPFILEHEADER
        {//14 byte totali
            /// <summary>
            /// The fields are read and written one at a time in declaration order, so this order
            /// has to match the BMP layout; the struct's in-memory size plays no part.
            /// </summary>
            public UInt16 FileType;
            public UInt32 FileSize;
            public UInt32 Reserverd;
            public UInt32 BitmapOffset;
        }
        /*****************************************************************************************/
        private struct WINBITMAPINFOHEADER
        { //40 byte totali
            /// <summary>
            /// FileBmpToFrame uses only the width, height and BitPerPixel from this header;
            /// Compression, the resolution fields and the color counts are read but not acted on.
            /// </summary>
            public UInt32 BitmapInfoHeaderSize;
            public UInt32 BitmapWidth;
            public UInt32 BitmapHeight;
            public UInt16 Planes;
            public UInt16 BitPerPixel;
            public UInt32 Compression;
            public UInt32 ImageSize;
            public UInt32 XPixelPerMeter;
            public UInt32 YPixelPerMeter;
            public UInt32 ColorUsed;
            public UInt32 ColorImportant;
        }

        /*****************************************************************************************/
        private static int WriteWinBitmapFileHeader(ref BinaryWriter fd, ref WINBITMAPFILEHEADER fileHeader)
        {
            // BinaryWriter writes little-endian, as BMP requires: 2+4+4+4 gives the 14 bytes of
            // the file header.
            fd.Write(fileHeader.FileType);
            fd.Write(fileHeader.FileSize);
            fd.Write(fileHeader.Reserverd);
            fd.Write(fileHeader.BitmapOffset);
            return 0;
        }

        /*****************************************************************************************/
        private static int ReadWinBitmapFileHeader(ref BinaryReader fd, ref WINBITMAPFILEHEADER fileHeader)
        {
            // Must consume exactly the 14 bytes that WriteWinBitmapFileHeader produces, in the
            // same order; the return value is always 0.
            fileHeader.FileType = fd.ReadUInt16();
            fileHeader.FileSize = fd.ReadUInt32();
            fileHeader.Reserverd = fd.ReadUInt32();
            fileHeader.BitmapOffset = fd.ReadUInt32();
            return 0;
        }

        /*****************************************************************************************/
        private static int WriteWinBitmapInfoHeader(ref BinaryWriter fd, ref WINBITMAPINFOHEADER infoHeader)
        {
            // 4+4+4+2+2 plus six 4-byte fields gives the 40 bytes stored in BitmapInfoHeaderSize.
            fd.Write(infoHeader.BitmapInfoHeaderSize);
            fd.Write(infoHeader.BitmapWidth);
            fd.Write(infoHeader.BitmapHeight);
            fd.Write(infoHeader.Planes);
            fd.Write(infoHeader.BitPerPixel);
            fd.Write(infoHeader.Compression);
            fd.Write(infoHeader.ImageSize);
            fd.Write(infoHeader.XPixelPerMeter);
            fd.Write(infoHeader.YPixelPerMeter);
            fd.Write(infoHeader.ColorUsed);
            fd.Write(infoHeader.ColorImportant);

            return 0;
        }

        /*****************************************************************************************/
        private static int ReadWinBitmapInfoHeader(ref BinaryReader fd, ref WINBITMAPINFOHEADER infoHeader)
        {
            infoHeader.BitmapInfoHeaderSize = fd.ReadUInt32();
            infoHeader.BitmapWidth = fd.ReadUInt32();
            infoHeader.BitmapHeight = fd.ReadUInt32();
            infoHeader.Planes = fd.ReadUInt16();
            infoHeader.BitPerPixel = fd.ReadUInt16();
            infoHeader.Compression = fd.ReadUInt32();
            infoHeader.ImageSize = fd.ReadUInt32();
            infoHeader.XPixelPerMeter = fd.ReadUInt32();
            infoHeader.YPixelPerMeter = fd.ReadUInt32();
            infoHeader.ColorUsed = fd.ReadUInt32();
            infoHeader.ColorImportant = fd.ReadUInt32();
            return 0;
        }

        /*****************************************************************************************/
        private static int WritePalette(BinaryWriter fd, byte[] palette)
        {
            // Writes the whole array, so the gray palette adds 1024 bytes right after the info
            // header.
            fd.Write(palette);
            return 0;
        }


        /*****************************************************************************************/
        public static int FrameToBmpFile(SVSFrame frame, string fileName)
        {
            WINBITMAPFILEHEADER fileHeader;
            WINBITMAPINFOHEADER infoHeader;

            infoHeader.BitmapInfoHeaderSize = 40;
            infoHeader.BitmapWidth = frame.FrameWidth;
            infoHeader.BitmapHeight = frame.FrameHeight;
            infoHeader.Planes = 1;
            // FrameBPP counts bytes, so 1 gives an 8-bit palettized bitmap and 3 gives 24-bit.
            infoHeader.BitPerPixel = (UInt16)(8 * frame.FrameBPP);
            infoHeader.Compression = 0; //non compresso
            // Each row holds FrameWidth pixels of FrameBPP bytes, padded to a multiple of 4 bytes.
            // Example: 640 x 480 x 1 = 307200 bytes of pixel data.
            uint rowSize = frame.FrameWidth * frame.FrameBPP;
            uint stride = (rowSize + 3) / 4 * 4;
            // ImageSize counts the padded rows: 641 x 480 x 1 gives a row size of 641, a stride of
            // 644 and 309120 bytes.
            infoHeader.ImageSize = stride * frame.FrameHeight;
            infoHeader.XPixelPerMeter = 0;
            infoHeader.YPixelPerMeter = 0;
            infoHeader.ColorUsed = 0;
            infoHeader.ColorImportant = 0;

            fileHeader.FileType = 0x4D42; //"BM"
            if (infoHeader.BitPerPixel == 8)
            {//l'offset dipende dalla tavolozza
                // 1078 is 14 + 40 header bytes plus the 1024-byte palette.
                fileHeader.FileSize = 1078 + infoHeader.ImageSize;
                fileHeader.BitmapOffset = 1078;
            }
            else
            {
                // Formats other than 8 bits carry no palette here, so the pixels start right after
                // the 54 header bytes.
                fileHeader.FileSize = 54 + infoHeader.ImageSize;
                fileHeader.BitmapOffset = 54;
            }
            fileHeader.Reserverd = 0;

            try
            {
                using (Stream fs = File.Open(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    // Same field order as WriteWinBitmapFileHeader and WriteWinBitmapInfoHeader,
                    // written inline.
                    bw.Write(fileHeader.FileType);
                    bw.Write(fileHeader.FileSize);
                    bw.Write(fileHeader.Reserverd);
                    bw.Write(fileHeader.BitmapOffset);

                    bw.Write(infoHeader.BitmapInfoHeaderSize);
                    bw.Write(infoHeader.BitmapWidth);
                    bw.Write(infoHeader.BitmapHeight);
                    bw.Write(infoHeader.Planes);
                    bw.Write(infoHeader.BitPerPixel);
                    bw.Write(infoHeader.Compression);
                    bw.Write(infoHeader.ImageSize);
                    bw.Write(infoHeader.XPixelPerMeter);
                    bw.Write(infoHeader.YPixelPerMeter);
                    bw.Write(infoHeader.ColorUsed);
                    bw.Write(infoHeader.ColorImportant);

                    if (infoHeader.BitPerPixel == 8)
                    {
                        WritePalette(bw, palette);
                    }
                    // After the headers and any palette the stream already sits at BitmapOffset
                    // (1078 or 54), so this seek leaves the pixels where the header says they are.
                    bw.Seek((int)(fileHeader.BitmapOffset), SeekOrigin.Begin);
                    //rovescio l'immagine
                    byte[] ImgRev = new byte[infoHeader.ImageSize];
                    // Output offset into ImgRev, advanced by the padded stride; the new array is
                    // zero-filled, so padding bytes after each rowSize stay 0.
                    int indGiu = 0;

                    // A bitmap with a positive height stores its bottom row first, so frame row
                    // H-1 is written first. FramePixel must cover at least W*H*BPP bytes.
                    // Otherwise the index error ends up in the catch and -1 is returned.
                    for (int i = (int)infoHeader.BitmapHeight - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < rowSize; j++)
                        {
                            // With a height of 2, i is 1 first, so frame bytes
                            // rowSize..2*rowSize-1 (the lower row) land at ImgRev offset 0.
                            ImgRev[j + indGiu] = frame.FramePixel[i * rowSize + j];
                        }
                        indGiu += (int)stride;
                    }
                    // The whole pixel block goes out in a single write after the loop.
                    bw.Write(ImgRev);
                }
                // Reached after the using blocks have flushed and closed the writer and stream; 0
                // means success.
                return 0;
            }
            catch (Exception ex)
            {
                //inibisco, così non si blocca la scrittura...
                LogUtilities.PrintLogMessage(ex);
                Console.WriteLine("Errore in scrittura: " + ex);
                // -1 signals any failure, including an IO error or a FramePixel shorter than the
                // header sizes imply.
                return -1;
            }
        }


        /*****************************************************************************************/
        public static SVSFrame FileBmpToFrame(string fileName)
        {
            // On failure the frame is returned as far as it was filled: if the open fails, its
            // sizes are 0 and FramePixel is null.
            WINBITMAPFILEHEADER fileHeader = new WINBITMAPFILEHEADER();
            WINBITMAPINFOHEADER infoHeader = new WINBITMAPINFOHEADER();
            SVSFrame frame = new SVSFrame();
            try
            {
                FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                BinaryReader br = new BinaryReader(fs);

                ReadWinBitmapFileHeader(ref br, ref fileHeader);
                ReadWinBitmapInfoHeader(ref br, ref infoHeader);

                frame.FrameWidth = infoHeader.BitmapWidth;
                frame.FrameHeight = infoHeader.BitmapHeight;
                // A 24-bit file gives 3 bytes per pixel and an 8-bit file gives 1; an 8-bit file's
                // palette is not read.
                frame.FrameBPP = (UInt16)(infoHeader.BitPerPixel / 8);
                // The packed size, without the row padding the file uses.
                frame.SizeImg = frame.FrameWidth * frame.FrameHeight * frame.FrameBPP;
                frame.FramePixel = new byte[frame.SizeImg];
                // The file's rows are padded to a multiple of 4 bytes.
                uint rowSize = frame.FrameWidth * frame.FrameBPP;
                uint stride = (rowSize + 3) / 4 * 4;
                // Jumps past the headers and any palette straight to the pixel data.
                fs.Seek(fileHeader.BitmapOffset, SeekOrigin.Begin);
                byte[] ImgRev = new byte[stride * frame.FrameHeight];
                // Reads every padded row at once; the padding is dropped in the loop below.
                br.Read(ImgRev, 0, ImgRev.Length);

                //devo rovesciare l'immagine dal basso verso l'alto
                int indGiu = 0;
                for (int i = (int)infoHeader.BitmapHeight - 1; i >= 0; i--)
                {
                    for (int j = 0; j < rowSize; j++)
                    {
                        // The source steps by the padded stride and the destination by the packed
                        // rowSize: at width 641 and 1 byte per pixel, file row i starts at 644*i,
                        // while output rows start at multiples of 641.
                        frame.FramePixel[j + indGiu] = ImgRev[i * stride + j];
                    }
                    indGiu += (int)rowSize;
                }
                // Only closed on this path; the reader is not closed separately.
                fs.Close();
                return frame;
            }
            catch (Exception ex)
            {
                //inibisco, così non si blocca la scrittura...
                LogUtilities.PrintLogMessage(ex);
                Console.WriteLine("Errore in apertura file: " + ex);
                return frame;
            }
        }
        
        #endregion

    }
}
