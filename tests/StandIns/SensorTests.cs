using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using BLayout;
using ICSharpCode.SharpZipLib.Checksum;
using InspManagerDLL;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;
using Xunit;

namespace Tests.StandIns
{
    /// <summary>
    /// The sensor jobs through SVSConnectionHandler and SVSDiscoveryManager, called as Form1 calls
    /// them, against the sensor stand-in started on 127.0.0.1 with one BMP frame.
    /// </summary>
    [Collection("SensorStandIn")]
    public class SensorTests : IDisposable
    {
        /// <summary>
        /// Fixed port, so tests using it must not overlap; the collection attribute makes xUnit run
        /// them one at a time, and StandInProcess throws if its own process exits instead of
        /// serving.
        /// </summary>
        private const int Port = 5423;
        /// <summary>
        /// A fresh GUID name per test instance keeps runs from sharing files; Dispose deletes it
        /// recursively.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sensor-" + Guid.NewGuid().ToString("N"));
        private readonly BitmapUtilities.SVSFrame _frame;
        private readonly StandInProcess _sensor;
        private readonly SVSConnectionHandler _handler = new SVSConnectionHandler();

        public SensorTests()
        {
            Directory.CreateDirectory(_dir);
            // 307200 = 640 x 480 at one byte per pixel, so SizeImg matches the pixel array.
            _frame = new BitmapUtilities.SVSFrame { FrameWidth = 640, FrameHeight = 480, FrameBPP = 1, SizeImg = 307200 };
            // A gradient that changes along both axes, so a wrong offset or stride shows up: pixel
            // i lies at row i / 640, column i % 640 and gets column / 3 + row / 4; for row 2,
            // column 4 (i = 1284) that is 4 / 3 + 2 / 4 = 1.
            _frame.FramePixel = Enumerable.Range(0, 307200).Select(i => (byte)(i % 640 / 3 + i / 640 / 4)).ToArray();
            BitmapUtilities.FrameToBmpFile(_frame, Path.Combine(_dir, "frame.bmp"));
            _sensor = new StandInProcess("SensorStandIn", Port, Path.Combine(_dir, "frame.bmp"));
        }

        public void Dispose()
        {
            if (_handler.IsConnected)
                _handler.DisconnectFromSVS();
            _sensor.Dispose();
            Directory.Delete(_dir, true);
        }

        private void Connect()
        {
            // Every connecting test goes through here, so a failed handshake stops the test at
            // once instead of failing later calls.
            Assert.True(_handler.ConnectToSVS("127.0.0.1", Port, StandInProcess.Worker()));
        }

        /// <summary>An inspection of two gates, OR feeding AND, and output 1 on a failed part.</summary>
        private static SVSInspection Inspection()
        {
            SVSInspection insp = new SVSInspection("5.0");
            insp.InspectionName = "Caps";
            // Tools are added in this order, so the OR is tool 0 and the AND tool 1, which is what
            // GetToolAt(1) in the result test refers to.
            SVSInspectionElement or = SVSToolFactory.CreateSVSTool(ToolType.OR);
            insp.AddTool(or);
            SVSInspectionElement and = SVSToolFactory.CreateSVSTool(ToolType.AND);
            insp.AddTool(and);
            ((LogicalTool)and).AllowedInputs = insp.InspectionToolsPool;
            ((LogicalTool)and).AddInput((LogicalTool)or);
            // Output 1 fires on a failed part, so a failing AND gives that output an IntResult of
            // 1 in RunResultsArriveAndInspManagerReadsThem.
            insp.InspectionOutputParams[1].Mode = OUTPUT_MODES.PART_FAIL;
            return insp;
        }

        [Fact]
        public void ConnectReadsTheHandshakeValues()
        {
            Connect();

            Assert.Equal("1.5.0.0", _handler.GetFwVersion());
            Assert.Equal(3, _handler.GetHardwareRevision());
            Assert.Equal(0, _handler.GetModelType());
            string name, mask, start, stop;
            Assert.True(_handler.GetSensorName(out name));
            Assert.Equal("SENSOR", name);
            Assert.True(_handler.SetLiveStatus());
            Assert.True(_handler.GetNETMASK(out mask));
            Assert.Equal("255.255.0.0", mask);
            bool ok, length;
            // The out value is checked only after the call succeeded, through &&.
            Assert.True(_handler.GetOkResString(out ok) && ok);
            Assert.True(_handler.GetLenghtResString(out length) && length);
            Assert.True(_handler.GetStartStop(out start, out stop));
            // Start and stop strings come back as the raw characters, STX and CR LF.
            Assert.Equal("\x02", start);
            Assert.Equal("\r\n", stop);
            Assert.True(_handler.IsConnected);
        }

        [Fact]
        public void ConnectToAnAddressThatIsNotAnIpFails()
        {
            // A host name is refused rather than resolved, and the handler stays disconnected.
            Assert.False(_handler.ConnectToSVS("sensor-on-the-bench", Port, StandInProcess.Worker()));
            Assert.False(_handler.IsConnected);
        }

        [Fact]
        public void LiveFrameArrivesWithThePixelsOfTheBmp()
        {
            Connect();
            // Live images are saved under the test directory, so they are removed with it in
            // Dispose.
            _handler.ImagesDir = _dir;
            _handler.SetFrame(0);
            string path = null;
            ManualResetEvent image = new ManualResetEvent(false);
            // Only the first IMAGE event is kept; other event types and later frames before
            // StopLive leave path unchanged.
            _handler.SVSEvent += (s, e) =>
            {
                if (e.type == (int)SVSEvents.IMAGE && path == null)
                {
                    path = (string)e.value;
                    image.Set();
                }
            };

            _handler.StartLive();
            // Waits at most 20 s for the event handler to set the signal, instead of polling path.
            Assert.True(image.WaitOne(20000));
            _handler.StopLive();

            // The saved image must hold exactly the source pixels, so any row order or stride
            // error fails the comparison.
            Assert.Equal(_frame.FramePixel, BitmapUtilities.FileBmpToFrame(path).FramePixel);
        }

        [Fact]
        public void SlotGivesBackTheInspectionAndReferenceImageSaved()
        {
            Connect();
            byte[] stream = Inspection().GetSVSInspectionAsStream("5.0");
            // The reference image is the first 76800 bytes of the frame, the size of the 320 x 240
            // frame used in the run test.
            byte[] reference = _frame.FramePixel.Take(76800).ToArray();

            Assert.True(_handler.SaveInspection(2, stream, StandInProcess.Worker(), reference));

            // After saving, slot 2 reads 49, where slots without an inspection read 48 (see
            // FactoryResetSequenceLeavesTheDefaults).
            Assert.Equal(49, _handler.GetInspStatus()[2]);
            Assert.Equal("Caps", _handler.GetInspName(2));
            byte[] blob;
            Assert.True(_handler.LoadInspection(out blob, 2));
            // LoadInspection returns the inspection stream and the reference image as one blob, in
            // that order.
            Assert.Equal(stream.Concat(reference).ToArray(), blob);
            // Slot 3 was never saved, so loading it fails; the connection survives the failed
            // request.
            Assert.False(_handler.LoadInspection(out blob, 3));
            Assert.True(_handler.IsConnected);
        }

        [Fact]
        public void SettingsSetAreReadBack()
        {
            Connect();

            // Each setter is read back through its own getter below; the mode given to
            // SetTriggerMode is not one the handler accepts, so it returns false.
            Assert.True(_handler.SetDigitalIOPulses(25, StandInProcess.Worker()));
            // The & inside the trigger string must survive the round trip.
            Assert.True(_handler.SetTriggerString("GO&NOW"));
            Assert.True(_handler.SetIPAddress("10.1.2.3", "255.255.255.0", StandInProcess.Worker()));

            string trigger;
            Assert.Equal(25, _handler.GetDigitalIOPulses());
            Assert.True(_handler.GetTriggerString(out trigger));
            Assert.Equal("GO&NOW", trigger);
            Assert.Equal("10.1.2.3", _handler.GetStaticIP());
            Assert.False(_handler.SetTriggerMode("NOT_A_MODE", "RISING"));
        }

        [Fact]
        public void FirmwareImageIsAcceptedOnlyWithItsCrc()
        {
            Connect();
            // Byte i is i * 7 truncated to a byte, a repeating pattern that is not constant.
            byte[] image = Enumerable.Range(0, 70000).Select(i => (byte)(i * 7)).ToArray();
            Crc32 crc32 = new Crc32();
            // SharpZipLib's CRC-32 over the whole image, the value UpdateFirmware2 is checked
            // against.
            crc32.Update(image);

            // With the matching CRC the update returns 0.
            Assert.Equal(0, _handler.UpdateFirmware2(image.Length, Convert.ToInt64(crc32.Value), image, StandInProcess.Worker()));
            // Flipping the lowest bit makes the CRC wrong by one bit, and the update returns 3
            // instead.
            Assert.Equal(3, _handler.UpdateFirmware2(image.Length, Convert.ToInt64(crc32.Value) ^ 1, image, StandInProcess.Worker()));
        }

        /// <summary>The factory-reset worker's sequence (Form1.ResetAndUpload.cs) after other values were set.</summary>
        [Fact]
        public void FactoryResetSequenceLeavesTheDefaults()
        {
            // Non-default values are set first, return values ignored, so the reset steps have
            // something to undo; slot 0 gets an inspection so the final slot check proves it was
            // cleared.
            Connect();
            _handler.SetSensorName("Line 4");
            _handler.SetDHCPStatus("ON", StandInProcess.Worker());
            _handler.SetTeachButton(1);
            _handler.SaveInspection(0, Inspection().GetSVSInspectionAsStream("5.0"), StandInProcess.Worker(), new byte[19200]);

            // From here the calls follow the reset worker's order, each asserted.
            Assert.True(_handler.SetDHCPStatus("OFF", StandInProcess.Worker()));
            Assert.True(_handler.SetIPAddress("172.27.101.208", "255.255.0.0", StandInProcess.Worker()));
            Assert.True(_handler.SetSensorName("SENSOR"));
            Assert.True(_handler.SetDigitalIOPulses(10, StandInProcess.Worker()));
            Assert.True(_handler.SetInspSelMode("BASIC", StandInProcess.Worker()));
            Assert.True(_handler.SetClockMode("NORMAL"));
            Assert.True(_handler.SetSerialCommunication(0));
            Assert.True(_handler.SetTeachButton(0));
            Assert.True(_handler.SetOkResString(1));
            Assert.True(_handler.SetLenghtResString(1));
            Assert.True(_handler.SetTriggerString("TRIGGER"));
            Assert.True(_handler.SetStartString("\x02"));
            Assert.True(_handler.SetStopString("\r\n"));
            // Afterwards every slot, slot 0 included, is expected to read 48, the value for a slot
            // without an inspection.
            Assert.True(_handler.DeleteSlot(1, 0, StandInProcess.Worker()));

            string dhcp, name;
            int teach;
            Assert.True(_handler.GetDHCPStatus(out dhcp));
            Assert.Equal("OFF", dhcp);
            Assert.Equal("172.27.101.208", _handler.GetStaticIP());
            Assert.True(_handler.GetSensorName(out name));
            Assert.Equal("SENSOR", name);
            Assert.Equal(10, _handler.GetDigitalIOPulses());
            Assert.Equal("BASIC", _handler.GetInspSelMode());
            Assert.True(_handler.GetTeachButton(out teach));
            Assert.Equal(0, teach);
            // Assert.All checks every entry of the status array, not only slot 0.
            Assert.All(_handler.GetInspStatus(), s => Assert.Equal(48, s));
        }

        /// <summary>Run start as Form1.DiagnosticRun.cs does it, then results until one arrives.</summary>
        [Fact]
        public void RunResultsArriveAndInspManagerReadsThem()
        {
            Connect();
            SVSInspection insp = Inspection();
            // Slot 4 is saved and made the current script before run mode starts, so results come
            // from this inspection.
            Assert.True(_handler.SaveInspection(4, insp.GetSVSInspectionAsStream("5.0"), StandInProcess.Worker(), new byte[76800]));
            Assert.True(_handler.SetCurrentScriptID(4));
            Assert.True(_handler.SetRunStatus());
            // The result frame is 320 x 240 at one byte per pixel, a quarter of the source;
            // GetGraphicResult fills it through ref.
            BitmapUtilities.SVSFrame frame = new BitmapUtilities.SVSFrame { FrameWidth = 320, FrameHeight = 240, FrameBPP = 1, SizeImg = 76800, FramePixel = new byte[76800] };
            byte[] results;
            string answer;
            int outcome;
            // Outcome 1 means no result yet, so the call repeats until it returns anything else; 0
            // is success.
            do
                outcome = _handler.GetGraphicResult(ref frame, out results, out answer);
            while (outcome == 1);

            Assert.Equal(0, outcome);
            // Results load into the same inspection that was saved, so tool and output indices
            // line up.
            insp.LoadInspectionResultFromStream(results);
            // One part counted and failed: the AND (tool 1) failed, and output 1, set to
            // PART_FAIL, went to 1.
            Assert.Equal(1, insp.CurPartCounter);
            Assert.Equal(1, insp.CurPartFailCounter);
            Assert.False(insp.GetToolAt(1).Result);
            Assert.Equal(1, insp.InspectionOutputParams[1].IntResult);
            // The assertion expects the 320 x 240 frame to take every second row and column of the
            // source: result row 1, column 2 (index 322) equals source row 2, column 4 (index
            // 1284).
            Assert.Equal(_frame.FramePixel[640 * 2 + 4], frame.FramePixel[320 + 2]);

            // Statistics mode (Form1.CultureAndFastDiagnostic.cs): the fast block of the next part.
            do
                outcome = _handler.GetFastDiagnosticResult(out results, out answer);
            while (outcome == 1);
            Assert.Equal(0, outcome);
            insp.LoadFastInspectionResultFromStream(results);
            // The fast block covers a second part that also fails, so the fail counter reaches 2.
            Assert.Equal(2, insp.CurPartFailCounter);
            // Live mode must be settable again after the run.
            Assert.True(_handler.SetLiveStatus());
        }

        /// <summary>
        /// Discovery broadcasts, so it runs only inside a network namespace holding nothing but
        /// loopback, as .ci/run sets it up (unshare -n; ip link set lo up; ip route add
        /// 255.255.255.255/32 dev lo src 127.0.0.1), never on the machine's own network.
        /// </summary>
        [Fact]
        [Trait("Category", "LoopbackNamespace")]
        public void DiscoveryFindsTheStandInAndChangesItsIp()
        {
            // Refuses to run unless every interface is loopback, so the broadcasts cannot leave
            // the namespace.
            Assert.True(NetworkInterface.GetAllNetworkInterfaces().All(i => i.NetworkInterfaceType == NetworkInterfaceType.Loopback),
                "run inside a network namespace that holds only loopback");
            SVSDiscoveryManager discovery = new SVSDiscoveryManager();

            // FINDSVS takes no data; Results then holds the replies as strings.
            Assert.True(discovery.SendSyncBroadcastRequest(SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS, "", StandInProcess.Worker()));
            string[] found = ((string)discovery.Results[0]).Split('&');
            Assert.Equal("127.0.0.1", found[2]);
            Assert.Equal("SENSOR", found[3]);

            // Field 0 of the reply, then the new IP, netmask, and a named setting with its value.
            string data = found[0] + "&10.4.4.4&255.0.0.0&SENSORNAME&Cell 2";
            Assert.True(discovery.SendSyncBroadcastRequest(SVSDiscoveryManager.DISCOVERY_COMMANDS.CHANGEIPCONFIG, data, StandInProcess.Worker()));
            // Field 4 of the reply reports the sensor as rebooting.
            Assert.Equal("REBOOTING", ((string)discovery.Results[0]).Split('&')[4]);
            Connect();
            Assert.Equal("10.4.4.4", _handler.GetStaticIP());
        }
    }
}
