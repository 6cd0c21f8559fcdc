using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BLayout;
using InspManagerDLL;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;
using Xunit;

namespace Tests.StandIns
{
    /// <summary>
    /// The simulator jobs through SVSSimConnectionHandler2, called as Form1 calls it, against the
    /// SVSSocketManager stand-in started on 127.0.0.1:2045.
    /// </summary>
    [Collection("SimulatorStandIn")]
    public class SimulatorTests
    {
        private const int Port = 2045;

        [Fact]
        public void ConnectAndVersion()
        {
            using (new StandInProcess("SVSSocketManager", Port))
            {
                SVSSimConnectionHandler2 simulator = new SVSSimConnectionHandler2();
                Assert.True(simulator.Connect());
                string version;
                Assert.True(simulator.GetSimulatorVersion(out version));
                // The reply may carry NUL padding, so only the text before the first NUL is
                // compared. The same cut gives the bytestream version below.
                Assert.Equal("1.5.0.0", version.Split('\0')[0]);
                Assert.True(simulator.Disconnect());
            }
        }

        /// <summary>Teach on the reference frame, then execute on another, as Form1.ResultsAndSavePrompts.cs does.</summary>
        [Fact]
        public void ExecutedFrameGivesAResultBlockInspManagerReads()
        {
            // OR is tool 0 and NOT is tool 1, with OR as NOT's input; output 0 counts passing
            // parts. The asserts expect OR false, NOT true, one part, and IntResult 1 on output 0.
            SVSInspection insp = new SVSInspection("5.0");
            SVSInspectionElement not = SVSToolFactory.CreateSVSTool(ToolType.NOT);
            SVSInspectionElement or = SVSToolFactory.CreateSVSTool(ToolType.OR);
            insp.AddTool(or);
            insp.AddTool(not);
            ((LogicalTool)not).AllowedInputs = insp.InspectionToolsPool;
            ((LogicalTool)not).AddInput((LogicalTool)or);
            insp.InspectionOutputParams[0].Mode = OUTPUT_MODES.PART_PASS;
            byte[] frame = Enumerable.Repeat((byte)90, 19200).ToArray();
            using (new StandInProcess("SVSSocketManager", Port))
            {
                SVSSimConnectionHandler2 simulator = new SVSSimConnectionHandler2();
                Assert.True(simulator.Connect());
                string version;
                simulator.GetSimulatorVersion(out version);
                string bytestream = Versions.GetBytestreamVersion(version.Split('\0')[0]);

                // Teach runs on the inspection sent with PRERUN. The inspection is then sent again
                // with NOPRERUN before Execute.
                insp.PreRunMode = (int)Inspection.PRERUN_MODE.PRERUN;
                Assert.True(simulator.SetInspection(insp.GetSVSInspectionAsStream(bytestream)));
                Assert.True(simulator.Teach(frame));
                insp.PreRunMode = (int)Inspection.PRERUN_MODE.NOPRERUN;
                Assert.True(simulator.SetInspection(insp.GetSVSInspectionAsStream(bytestream)));
                Assert.True(simulator.Execute(frame));
                byte[] results;
                string text;
                Assert.True(simulator.GetResult(out results));
                Assert.True(simulator.GetResultString(out text));

                insp.UpdateOutputs = true;
                // The results are parsed with the same bytestream version used to send the
                // inspection.
                insp.LoadInspectionResultFromStream(results, bytestream);
                Assert.True(insp.GetToolAt(1).Result);
                Assert.False(insp.GetToolAt(0).Result);
                Assert.Equal(1, insp.CurPartCounter);
                Assert.Equal(1, insp.InspectionOutputParams[0].IntResult);
                // The result string begins with tool 0's name followed by ";0;", matching OR's
                // false result.
                Assert.StartsWith(insp.GetToolAt(0).ToolName + ";0;", text);
                // A 1000-byte frame is refused.
                Assert.False(simulator.Execute(new byte[1000]));
                Assert.True(simulator.Disconnect());
            }
        }

        /// <summary>A result reply that reaches the PC in two pieces is read whole.</summary>
        [Fact]
        public void ResultInTwoPiecesIsReadWhole()
        {
            // A 112-byte block whose first four bytes are overwritten with its length, 112.
            // Prefixed with "ACK&", the reply is 116 bytes, sent as 54 and then 62 bytes 200 ms
            // apart, so the handler must join the two reads.
            byte[] block = Enumerable.Range(0, 112).Select(i => (byte)i).ToArray();
            int index = 0;
            ByteStreamUtilities.WriteInt32LI(block.Length, ref block, ref index);
            byte[] reply = Encoding.ASCII.GetBytes("ACK&").Concat(block).ToArray();
            TcpListener listener = new TcpListener(IPAddress.Loopback, Port);
            // ReuseAddress lets the listener bind the port again right after earlier tests used
            // it.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Thread simulatorHost = new Thread(() =>
            {
                // One connection: the first request is answered with a bare "ACK&" for Connect,
                // the second with the split result. Each receive reads up to 64 bytes.
                using (Socket client = listener.AcceptSocket())
                {
                    byte[] request = new byte[64];
                    client.Receive(request);
                    client.Send(Encoding.ASCII.GetBytes("ACK&"));
                    client.Receive(request);
                    client.Send(reply, 54, SocketFlags.None);
                    Thread.Sleep(200);
                    client.Send(reply, 54, reply.Length - 54, SocketFlags.None);
                }
            });
            simulatorHost.Start();
            SVSSimConnectionHandler2 simulator = new SVSSimConnectionHandler2();
            Assert.True(simulator.Connect());
            byte[] results;
            Assert.True(simulator.GetResult(out results));
            Assert.Equal(block, results.Take(block.Length));
            // Join waits for both sends to finish before the listener stops.
            simulatorHost.Join();
            listener.Stop();
        }

        [Fact]
        public void CloseEventWhenTheSimulatorStops()
        {
            SVSSimConnectionHandler2 simulator = new SVSSimConnectionHandler2();
            ManualResetEvent closed = new ManualResetEvent(false);
            // Only SIMERROR sets the event; the test waits up to 15 s for it.
            simulator.SVSEvent += (s, e) =>
            {
                if (e.type == (int)SVSSimEvents.SIMERROR)
                    closed.Set();
            };
            using (new StandInProcess("SVSSocketManager", Port))
                Assert.True(simulator.Connect());

            Assert.True(closed.WaitOne(15000));
            Assert.False(simulator.IsConnected);
        }
    }
}
