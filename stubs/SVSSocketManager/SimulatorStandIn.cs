// Stand-in for the simulator host program SVSSocketManager.exe, which the main window starts from
// <program folder>/simulatorRelease/ and this machine lacks. It answers the messages of
// BLayout/src/SVSSimConnectionHandler2.cs on 127.0.0.1:2045 and never on another interface:
// it stores the inspection it is set, and teaches or executes it on the frames it is sent, computing
// the result block as the sensor stand-in does (StandInShared).
// Start: mono SVSSocketManager.exe
using System;
using System.IO;
using System.Text;
using static StandIns.LoopbackServer;

namespace StandIns
{
    public class SimulatorStandIn
    {
        public const int Port = 2045;
        public const string Version = "1.5.0.0";

        readonly object state = new object();
        InspectionRunner runner;
        byte[] result;

        public static void Main(string[] args)
        {
            LoopbackServer.Listen(Port, "Simulator stand-in on 127.0.0.1:" + Port, new SimulatorStandIn().Serve);
        }

        void Serve(Stream stream)
        {
            // After EXIT the client closes; the stand-in waits for that, so the port is free again as
            // soon as it stops.
            string token;
            while ((token = ReadToken(stream)) != null)
            {
                byte[] reply = Answer(token, stream);
                stream.Write(reply, 0, reply.Length);
            }
        }

        /// <summary>The text up to '&amp;', after skipping the zero padding the client may send before it.</summary>
        static string ReadToken(Stream stream)
        {
            StringBuilder token = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '&') return token.ToString();
                if (b != 0) token.Append((char)b);
            }
            return null;
        }

        /// <summary>A payload sent as a little-endian i32 length followed by that many bytes.</summary>
        static byte[] ReadPayload(Stream stream)
        {
            byte[] length = ReadExactly(stream, 4);
            return ReadExactly(stream, InspectionRunner.ReadInt32(length, 0));
        }

        /// <summary>Each reply is one write, "ACK&amp;" first; NACK&amp; where the request cannot be served.</summary>
        byte[] Answer(string token, Stream stream)
        {
            byte[] payload = token == "SETINSP" || token == "TEACHINSP" || token == "EXEINSP" ? ReadPayload(stream) : null;
            lock (state)
            {
                try
                {
                    return Answer(token, payload);
                }
                catch (Exception e) when (!(e is IOException))
                {
                    Console.WriteLine(token + ": " + e.Message);
                    return Reply("NACK&");
                }
            }
        }

        byte[] Answer(string token, byte[] payload)
        {
            switch (token)
            {
                case "CONNECT":
                case "ALIVE":
                case "EXIT":
                    return Reply("ACK&");
                case "VERSION":
                    return Reply("ACK&" + Version);
                case "SETINSP":
                    runner = new InspectionRunner(payload);
                    result = null;
                    return Reply("ACK&");
                case "TEACHINSP":
                case "EXEINSP":
                    {
                        int[] size = InspectionRunner.FrameSize(payload.Length);
                        if (runner == null || size == null) return Reply("NACK&");
                        result = token == "TEACHINSP" ? runner.Teach(payload, size[0], size[1]) : runner.Run(payload, size[0], size[1]);
                        return Reply("ACK&");
                    }
                case "RESINSP":
                    return result == null ? Reply("NACK&") : Reply("ACK&", result);
                case "GETSTRINGRESULTS":
                    {
                        if (result == null) return Reply("NACK&");
                        byte[] text = Encoding.UTF8.GetBytes(runner.ResultText);
                        return Reply("ACK&" + text.Length + "&", text);
                    }
            }
            return Reply("NACK&");
        }
    }
}
