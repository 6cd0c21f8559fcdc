// Stand-in for the vision sensor, a device this machine lacks. It answers the text command protocol
// that BLayout/src/SVSConnectionHandler.cs speaks, on 127.0.0.1:5423 and never on another
// interface, and the discovery datagrams of SVSDiscoveryManager.cs on UDP 5091, but only inside a
// network namespace that holds nothing but loopback. It keeps every value it is set, 8 inspection
// slots and the firmware images it is sent; live frames come from the BMP files given on the command
// line, and run results are computed from the stored inspection on each frame (StandInShared).
// Start: mono SensorStandIn.exe [--model N] <bmp files>
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Checksum;

namespace StandIns
{
    /// <summary>
    /// Answers the sensor's command and discovery protocols from in-memory state, but does less
    /// than the device it imitates. Its frames are the given BMP files turned grey and scaled to
    /// the set resolution, not images taken by an imager, so the stored exposure and gain never
    /// change them; AUTOEXPOSURE only rescales the stored exposure number from the current frame's
    /// mean. Firmware images are only kept in memory and checksummed, never installed. REBOOT only
    /// marks the status REBOOTING and goes on serving the same connection, and the status returns
    /// to LIVE once that client closes.
    /// </summary>
    public class SensorStandIn
    {
        public const int Port = 5423;
        const int SlotCount = 8;
        const int DiscoveryPort = 5091;
        const int DiscoveryReplyPort = 5090;

        // What the sensor reports about itself; no command changes these.
        readonly Dictionary<string, string> identity = new Dictionary<string, string>
        {
            { "SVSFWVER", "1.5.0.0" }, { "HARDWAREREV", "3" }, { "MODELTYPE", "0" }, { "MAC", "02-00-00-00-00-01" },
            { "IMGPROCLIBVER", "1.0.0" }, { "SILICONVER", "1" }, { "IMAGERVER", "1" }, { "BOOTLOADERTYPE", "1.2DUALFREQ" },
            { "BSVERSION", "5.0" }, { "COREAFWVER", "1.5.0.0" }, { "COREBFWVER", "1.5.0.0" },
        };

        // The values that SET.../TURN... commands store and GET... commands return, at start. The
        // static IP is the one the stand-in serves on.
        readonly Dictionary<string, string> settings = new Dictionary<string, string>
        {
            { "SVSNAME", "SENSOR" }, { "VSMNAME", "SENSOR" }, { "IPADDR", "127.0.0.1" }, { "NETMASK", "255.255.0.0" },
            { "DHCPSTATUS", "OFF" }, { "CLOCKMODE", "NORMAL" }, { "EXPTIME", "5000" }, { "GAIN", "16" },
            { "RESOLUTION", "VGA" }, { "INTILL", "OFF" }, { "EXTILL", "OFF" }, { "POINTER", "OFF" },
            { "SNAPMODE", "CONT" }, { "TRIGGERDELAY", "0" }, { "TRIGGERDURATION", "0" }, { "PULSEDURATION", "10" },
            { "INSPSELMODE", "BASIC" }, { "TEACHBTN", "0" }, { "SERIALCOM", "0" }, { "UART_BAUDRATE", "9600" },
            { "UART_DATABITS", "8" }, { "UART_PARITY", "NONE" }, { "UART_STOPBITS", "1" },
            { "UART_STARTSTRING", "\x02" }, { "UART_STOPSTRING", "\r\n" }, { "TRIGGERSTRING", "TRIGGER" },
            { "OKRESSTRING", "1" }, { "LENGHTRESSTRING", "1" }, { "INSPDIA", "OFF" },
        };

        static readonly Dictionary<string, string[]> Choices = new Dictionary<string, string[]>
        {
            { "DHCPSTATUS", new[] { "ON", "OFF" } }, { "CLOCKMODE", new[] { "NORMAL", "TURBO" } },
            { "RESOLUTION", new[] { "VGA", "QVGA", "QQVGA" } }, { "SNAPMODE", new[] { "CONT", "H_RIS", "H_FAL", "SW_TRIG" } },
            { "INSPDIA", new[] { "ON", "OFF" } },
        };
        static readonly string[] Numbers = { "EXPTIME", "GAIN", "TRIGGERDELAY", "TRIGGERDURATION", "PULSEDURATION", "TEACHBTN",
            "SERIALCOM", "UART_BAUDRATE", "UART_DATABITS", "UART_STOPBITS", "OKRESSTRING", "LENGHTRESSTRING" };

        readonly object state = new object();
        readonly byte[][] slots = new byte[SlotCount][];
        readonly InspectionRunner[] runners = new InspectionRunner[SlotCount];
        readonly List<byte[,]> frames = new List<byte[,]>();
        int frameIndex;
        int currentSlot = -1;
        string status = "LIVE";
        long announcedSize = -1;
        int announcedSlot = -1;
        int triggers;
        int lastImageSize;
        DateTime lastResult = DateTime.MinValue;
        byte[] firmware, rescueFirmware, bootFirmware;

        public static void Main(string[] args)
        {
            SensorStandIn sensor = new SensorStandIn();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--model" && i + 1 < args.Length) sensor.identity["MODELTYPE"] = args[++i];
                else sensor.frames.Add(LoadGrey(args[i]));
            }
            new Thread(sensor.RunDiscovery) { IsBackground = true }.Start();
            LoopbackServer.Listen(Port, "Sensor stand-in on 127.0.0.1:" + Port + " with " + sensor.frames.Count + " frame(s)", sensor.Serve);
        }

        /// <summary>Reads a BMP of any depth as 8-bit grey, [row, column].</summary>
        static byte[,] LoadGrey(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("No such BMP file", path);
            using (Bitmap source = new Bitmap(path))
            using (Bitmap rgb = source.Clone(new Rectangle(0, 0, source.Width, source.Height), PixelFormat.Format24bppRgb))
            {
                BitmapData data = rgb.LockBits(new Rectangle(0, 0, rgb.Width, rgb.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] raw = new byte[data.Stride * rgb.Height];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, raw, 0, raw.Length);
                rgb.UnlockBits(data);
                byte[,] grey = new byte[rgb.Height, rgb.Width];
                for (int y = 0; y < rgb.Height; y++)
                    for (int x = 0; x < rgb.Width; x++)
                    {
                        int p = y * data.Stride + x * 3;
                        grey[y, x] = (byte)((raw[p] * 114 + raw[p + 1] * 587 + raw[p + 2] * 299 + 500) / 1000);
                    }
                return grey;
            }
        }

        /// <summary>A frame of width x height pixels, row-major, top row first, scaled from the BMP.</summary>
        static byte[] Scale(byte[,] grey, int width, int height)
        {
            byte[] pixels = new byte[width * height];
            int h = grey.GetLength(0), w = grey.GetLength(1);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    pixels[y * width + x] = grey[y * h / height, x * w / width];
            return pixels;
        }

        static int[] SizeOf(int pixelCount)
        {
            return InspectionRunner.FrameSize(pixelCount) ?? InspectionRunner.FrameSizes[0];
        }

        int[] CurrentSize()
        {
            return InspectionRunner.FrameSizes[Array.IndexOf(Choices["RESOLUTION"], settings["RESOLUTION"])];
        }

        void Serve(Stream stream)
        {
            try
            {
                string command;
                // After DISCONNECT the client closes; the stand-in waits for that, so the port is
                // free again as soon as it stops.
                while ((command = ReadCommand(stream)) != null)
                {
                    if (command.Length == 0 || command == "DISCONNECT") continue;
                    byte[] reply;
                    try
                    {
                        reply = Answer(command, stream);
                    }
                    catch (Exception e) when (!(e is IOException))
                    {
                        Console.WriteLine(command + ": " + e.Message);
                        reply = Err("FAILED");
                    }
                    stream.Write(reply, 0, reply.Length);
                }
            }
            finally
            {
                lock (state)
                {
                    if (status == "REBOOTING") status = "LIVE";
                }
            }
        }

        static string ReadCommand(Stream stream)
        {
            MemoryStream text = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) > 0) text.WriteByte((byte)b);
            return b < 0 ? null : Encoding.UTF8.GetString(text.ToArray());
        }

        /// <summary>The sensor's replies end their text with a zero byte.</summary>
        static byte[] Reply(string text, params byte[][] binary)
        {
            return LoopbackServer.Reply(text + "\0", binary);
        }

        static byte[] Ok(string value = null)
        {
            return Reply(value == null ? "OK" : "OK&" + value);
        }

        static byte[] Err(string reason)
        {
            return Reply("ERR&" + reason);
        }

        /// <summary>Answers one command. arg is the text after the first '&amp;', or null.</summary>
        byte[] Answer(string command, Stream stream)
        {
            int amp = command.IndexOf('&');
            string name = amp < 0 ? command : command.Substring(0, amp);
            string arg = amp < 0 ? null : command.Substring(amp + 1);
            lock (state)
            {
                int n;
                switch (name)
                {
                    case "RUALIVE": return Reply("IMALIVE");
                    case "SETSTATUS":
                        if (arg != "LIVE" && arg != "RUN") return Err("BADVALUE");
                        status = arg;
                        triggers = 0;
                        return Ok();
                    case "REBOOT":
                        status = "REBOOTING";
                        return Reply("REBOOTING");
                    case "FWUPDATE_REBOOT_ENABLED": return Ok("1");
                    case "GETRESOLUTION": return Ok(Array.IndexOf(Choices["RESOLUTION"], settings["RESOLUTION"]).ToString());
                    case "GETSTATICIPADDR": return Ok(settings["IPADDR"]);
                    case "GET_UART_CONFIG":
                        return Ok(settings["UART_BAUDRATE"] + "-" + settings["UART_DATABITS"] + "-" + settings["UART_PARITY"] + "-"
                            + settings["UART_STOPBITS"] + "-" + settings["SERIALCOM"]);
                    case "GET_UART_STARTSTOP": return Ok(settings["UART_STARTSTRING"] + "-" + settings["UART_STOPSTRING"]);
                    case "AUTOEXPOSURE":
                        if (frames.Count == 0) return Err("NOIMAGE");
                        double mean = frames[frameIndex % frames.Count].Cast<byte>().Average(p => (double)p);
                        int exposure = (int)(int.Parse(settings["EXPTIME"]) * 128 / Math.Max(mean, 1));
                        settings["EXPTIME"] = Math.Max(1, Math.Min(exposure, 100000)).ToString();
                        return Ok();
                    case "TRIGGER":
                        triggers++;
                        return Ok();
                    case "RESETSTATS":
                        foreach (InspectionRunner runner in runners) if (runner != null) runner.ResetCounters();
                        return Ok();
                    case "SNAP":
                        {
                            int[] size = CurrentSize();
                            byte[,] frame = status == "LIVE" ? NextFrame() : null;
                            return frame == null ? Reply("NODATA") : Reply("OK", Scale(frame, size[0], size[1]));
                        }
                    case "GETIMAGESNUM": return Ok(frames.Count.ToString());
                    case "GETIMAGE":
                        {
                            if (!int.TryParse(arg, out n) || n < 0 || n >= frames.Count) return Err("BADVALUE");
                            int[] size = lastImageSize > 0 ? SizeOf(lastImageSize) : CurrentSize();
                            return Scale(frames[n], size[0], size[1]);
                        }
                    case "GETINSPRESULT":
                    case "GETINSPDIA":
                    case "GETSTRINGRESULTS":
                        return RunResult(name);
                    case "GETINSPSTAT":
                        return Ok(new string(slots.Select(s => s == null ? '0' : '1').ToArray()));
                    case "GETINSPNAME":
                        if (!Slot(arg, out n)) return Err("BADVALUE");
                        return slots[n] == null ? Err("EMPTY") : Ok(n + "&" + Runner(n).Name);
                    case "GETINSP":
                        if (!Slot(arg, out n) || slots[n] == null) return Err("EMPTY");
                        lastImageSize = slots[n].Length - InspectionRunner.StreamSize(slots[n]);
                        return Reply("OK&" + slots[n].Length + "&", slots[n]);
                    case "GETCURRENTSCRIPTID": return Ok("P" + currentSlot);
                    case "SETCURRENTSCRIPTID_GUI":
                    case "SETCURRENTSCRIPTID":
                        if (arg == "-1") currentSlot = -1;
                        else if (Slot(arg, out n)) currentSlot = n;
                        else return Err("BADVALUE");
                        return Ok();
                    case "ERASEINSP":
                        if (arg == "ALL") n = -1;
                        else if (!Slot(arg, out n)) return Err("BADVALUE");
                        for (int i = 0; i < SlotCount; i++) if (n < 0 || i == n) EraseSlot(i);
                        return Ok();
                    case "ERASEFLASHBLOCK":
                        // Blocks 16..95 hold the slots, ten blocks each.
                        if (!int.TryParse(arg, out n) || n < 16 || n > 95) return Err("BADVALUE");
                        EraseSlot((n - 16) / 10);
                        return Ok();
                    case "BSSIZE":
                    case "FWSIZE":
                        if (!long.TryParse(arg, out announcedSize) || announcedSize <= 0) { announcedSize = -1; return Err("BADVALUE"); }
                        return Ok();
                    case "BSSLOT":
                        if (!Slot(arg, out announcedSlot)) { announcedSlot = -1; return Err("BADVALUE"); }
                        return Ok();
                    case "SAVEBS":
                        {
                            if (announcedSize < 0) return Err("NOSIZE");
                            byte[] blob = LoopbackServer.ReadExactly(stream, announcedSize);
                            if (announcedSlot < 0) return Err("NOSLOT");
                            EraseSlot(announcedSlot);
                            slots[announcedSlot] = blob;
                            return Ok();
                        }
                    case "ERASEFW":
                        firmware = null;
                        return Ok();
                    case "SAVENEWFW":
                    case "SAVERESCUEFW":
                    case "SAVEBOOTFW":
                        {
                            if (announcedSize < 0) return Err("NOSIZE");
                            byte[] image = LoopbackServer.ReadExactly(stream, announcedSize);
                            if (name == "SAVERESCUEFW") { rescueFirmware = image; return Ok(); }
                            if (name == "SAVEBOOTFW") { bootFirmware = image; return Ok(); }
                            firmware = image;
                            Crc32 crc = new Crc32();
                            crc.Update(image);
                            return Ok("SAVED&" + crc.Value.ToString("X8"));
                        }
                    case "CONFIRMFWCHECK":
                        return firmware == null ? Err("NOFW") : Ok("NEWFWSAVED&" + firmware.Length);
                }
                return Setting(name, arg);
            }
        }

        /// <summary>GET... returns a stored or identity value; SET... and TURN... store a checked one.</summary>
        byte[] Setting(string name, string arg)
        {
            string key;
            if (name.StartsWith("GET"))
            {
                key = name.Substring(name.StartsWith("GET_") ? 4 : 3);
                if (settings.ContainsKey(key)) return Ok(settings[key]);
                if (identity.ContainsKey(key)) return Ok(identity[key]);
                return Err("BADCOMMAND");
            }
            if (name.StartsWith("SET")) key = name.Substring(name.StartsWith("SET_") ? 4 : 3);
            else if (name.StartsWith("TURN")) key = name.Substring(4);
            else return Err("BADCOMMAND");
            if (!settings.ContainsKey(key) || arg == null) return Err("BADCOMMAND");
            int number;
            IPAddress address;
            if ((Choices.ContainsKey(key) && !Choices[key].Contains(arg))
                || (Numbers.Contains(key) && !int.TryParse(arg, out number))
                || ((key == "IPADDR" || key == "NETMASK") && !IPAddress.TryParse(arg, out address)))
                return Err("BADVALUE");
            settings[key] = arg;
            return Ok();
        }

        static bool Slot(string arg, out int slot)
        {
            return int.TryParse(arg, out slot) && slot >= 0 && slot < SlotCount;
        }

        void EraseSlot(int slot)
        {
            slots[slot] = null;
            runners[slot] = null;
            if (currentSlot == slot) currentSlot = -1;
        }

        InspectionRunner Runner(int slot)
        {
            if (runners[slot] == null) runners[slot] = new InspectionRunner(slots[slot]);
            return runners[slot];
        }

        /// <summary>
        /// The next frame of the ring, or null when none is due: outside continuous mode a frame
        /// waits for a TRIGGER (the stand-in's only trigger input).
        /// </summary>
        byte[,] NextFrame()
        {
            if (frames.Count == 0) return null;
            if (settings["SNAPMODE"] != "CONT")
            {
                if (triggers == 0) return null;
                triggers--;
            }
            byte[,] frame = frames[frameIndex % frames.Count];
            frameIndex++;
            return frame;
        }

        /// <summary>
        /// In RUN, at most one result each 100 ms, computed by the current slot's inspection on the
        /// next frame at the size of the slot's reference image.
        /// </summary>
        byte[] RunResult(string name)
        {
            if (status != "RUN") return Err("NOTRUNNING");
            if (currentSlot < 0 || slots[currentSlot] == null) return Err("NOINSPECTION");
            InspectionRunner runner = Runner(currentSlot);
            if (name == "GETSTRINGRESULTS") return runner.ResultText == null ? Reply("NODATA") : Ok(runner.ResultText);
            if (DateTime.Now - lastResult < TimeSpan.FromMilliseconds(100)) return Reply("NODATA");
            byte[,] frame = NextFrame();
            if (frame == null) return Reply("NODATA");
            lastResult = DateTime.Now;
            int[] size = SizeOf(slots[currentSlot].Length - InspectionRunner.StreamSize(slots[currentSlot]));
            byte[] pixels = Scale(frame, size[0], size[1]);
            byte[] block = runner.Run(pixels, size[0], size[1]);
            return name == "GETINSPDIA" ? Reply("OK", runner.FastBlock()) : Reply("OK", block, pixels);
        }

        /// <summary>
        /// Discovery answers only datagrams from loopback and replies to 127.0.0.1, and it starts
        /// only where every network interface is loopback (a namespace made with unshare -n), so it
        /// never answers or sends on the machine's own network.
        /// </summary>
        void RunDiscovery()
        {
            if (!NetworkInterface.GetAllNetworkInterfaces().All(i => i.NetworkInterfaceType == NetworkInterfaceType.Loopback))
            {
                Console.WriteLine("Discovery off: this network namespace has more than loopback");
                return;
            }
            using (UdpClient udp = new UdpClient())
            {
                udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                udp.EnableBroadcast = true;
                udp.Client.Bind(new IPEndPoint(IPAddress.Any, DiscoveryPort));
                Console.WriteLine("Discovery on UDP " + DiscoveryPort);
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] datagram = udp.Receive(ref from);
                    if (!IPAddress.IsLoopback(from.Address)) continue;
                    string reply = Discover(Encoding.ASCII.GetString(datagram).TrimEnd('\0'));
                    if (reply == null) continue;
                    byte[] bytes = Encoding.ASCII.GetBytes(reply);
                    udp.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, DiscoveryReplyPort));
                }
            }
        }

        /// <summary>
        /// SVSDISCOVER gives SVSDISCOVERREPLY&amp;MAC&amp;IP&amp;NAME&amp;MASK&amp;FW&amp;MODEL, where IP is the address the
        /// stand-in serves on. SETIPADDR&amp;id&amp;ip&amp;mask&amp;SENSORNAME&amp;name stores the new values.
        /// </summary>
        string Discover(string request)
        {
            string[] f = request.Split('&');
            lock (state)
            {
                if (f[0] == "SVSDISCOVER")
                    return "SVSDISCOVERREPLY&" + identity["MAC"] + "&127.0.0.1&" + settings["SVSNAME"] + "&" + settings["NETMASK"]
                        + "&" + identity["SVSFWVER"] + "&" + identity["MODELTYPE"];
                IPAddress address;
                if (f[0] != "SETIPADDR" || f.Length < 6 || f[4] != "SENSORNAME"
                    || !IPAddress.TryParse(f[2], out address) || !IPAddress.TryParse(f[3], out address))
                    return null;
                settings["IPADDR"] = f[2];
                settings["NETMASK"] = f[3];
                settings["SVSNAME"] = f[5];
                return "SETIPADDROK&" + identity["MAC"] + "&" + f[2] + "&" + f[3] + "&REBOOTING";
            }
        }
    }
}
