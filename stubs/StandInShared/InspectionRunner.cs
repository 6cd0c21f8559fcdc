// Shared by the sensor stand-in and the simulator stand-in (SVSSocketManager): reads an inspection
// stream and computes, for each frame, the result block that InspManagerDLL reads.
using System;
using System.Text;

namespace StandIns
{
    public class InspectionRunner
    {
        readonly byte[] stream;

        public InspectionRunner(byte[] blob)
        {
            stream = new byte[StreamSize(blob)];
            Array.Copy(blob, stream, stream.Length);
        }

        public string Name { get { return "Inspection"; } }

        public string ResultText { get; private set; }

        /// <summary>The length of the inspection stream at the start of a slot blob: i32 at 8, plus 8.</summary>
        public static int StreamSize(byte[] blob)
        {
            return ReadInt32(blob, 8) + 8;
        }

        public static int ReadInt32(byte[] buffer, int offset)
        {
            return BitConverter.ToInt32(buffer, offset);
        }

        public byte[] Run(byte[] pixels, int width, int height)
        {
            throw new NotImplementedException();
        }

        public byte[] Teach(byte[] pixels, int width, int height)
        {
            throw new NotImplementedException();
        }

        public byte[] FastBlock()
        {
            throw new NotImplementedException();
        }

        public void ResetCounters()
        {
        }
    }
}
