// Shared by the sensor stand-in and the simulator stand-in (SVSSocketManager), both standing in for
// programs this machine lacks: reads an inspection stream and computes, for each frame, the result
// block that InspManagerDLL reads. Both layouts are in the comment at the top of
// InspManagerDLL/src/SVSInspection.Stream.cs. Brightness (mean grey level, 0..255) and contrast
// ((max - min) / (max + min), 0..1, the range of ContrastTool's thresholds) are measured in the tool's
// ROI; every other vision tool reports "not found" (fail); logical gates combine their inputs; the
// inspection passes when every tool that feeds no other tool passes; outputs and image saving
// follow their modes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace StandIns
{
    public class InspectionRunner
    {
        const int Pass = 0, Fail = 1;

        class Element
        {
            public int Code;
            public string Name;
            public int[] Roi;
            public int[] Inputs;
            public Dictionary<string, string> Params = new Dictionary<string, string>();
            public int Parts, Passes, Fails;
        }

        readonly List<Element> tools = new List<Element>();
        readonly int[][] outputs;
        readonly bool[] toggles;
        readonly int[] imageSaving;
        int parts, passes, fails, worst;
        byte[] fast;

        public string Name { get; private set; }

        /// <summary>The result string of the last execution: per tool name;result[;x;y;angle;value %].</summary>
        public string ResultText { get; private set; }

        /// <summary>Reads the inspection stream at the start of data (a slot blob or the stream alone).</summary>
        public InspectionRunner(byte[] data)
        {
            if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "SVSI" || StreamSize(data) > data.Length)
                throw new InvalidDataException("not an inspection stream");
            int at = 12;
            Name = ReadString(data, ref at);
            at += 10 * 4; // hardware revision, camera, trigger and illumination settings
            int count = ReadInt32(data, ref at);
            for (int i = 0; i < count; i++)
            {
                Element tool = new Element();
                ReadInt32(data, ref at);
                tool.Code = ReadInt32(data, ref at);
                tool.Name = ReadString(data, ref at);
                tool.Roi = Enumerable.Range(0, 6).Select(k => ReadInt32(data, ref at)).ToArray();
                tool.Inputs = Enumerable.Range(0, ReadInt32(data, ref at)).Select(k => ReadInt32(data, ref at)).ToArray();
                int parameters = ReadInt32(data, ref at);
                for (int k = 0; k < parameters; k++)
                    tool.Params[ReadString(data, ref at)] = ReadString(data, ref at);
                tools.Add(tool);
            }
            outputs = Enumerable.Range(0, ReadInt32(data, ref at)).Select(k => Enumerable.Range(0, 5).Select(j => ReadInt32(data, ref at)).ToArray()).ToArray();
            toggles = new bool[outputs.Length];
            if (data[4] >= 4)
                imageSaving = new[] { ReadInt32(data, ref at), ReadInt32(data, ref at) };
        }

        /// <summary>The length of the inspection stream at the start of data: the Int32 at 8, plus 8.</summary>
        public static int StreamSize(byte[] data)
        {
            int at = 8;
            return ReadInt32(data, ref at) + 8;
        }

        /// <summary>The frame sizes, width and height, of VGA, QVGA and QQVGA, in the order of the sensor's resolution index.</summary>
        public static readonly int[][] FrameSizes = { new[] { 640, 480 }, new[] { 320, 240 }, new[] { 160, 120 } };

        /// <summary>The size of a frame of this many 8-bit pixels, or null when it is none of FrameSizes.</summary>
        public static int[] FrameSize(int pixelCount)
        {
            return FrameSizes.FirstOrDefault(size => size[0] * size[1] == pixelCount);
        }

        public static int ReadInt32(byte[] buffer, int offset)
        {
            return ReadInt32(buffer, ref offset);
        }

        static int ReadInt32(byte[] buffer, ref int at)
        {
            if (at + 4 > buffer.Length) throw new InvalidDataException("inspection stream cut short");
            int value = buffer[at] | (buffer[at + 1] << 8) | (buffer[at + 2] << 16) | (buffer[at + 3] << 24);
            at += 4;
            return value;
        }

        static string ReadString(byte[] buffer, ref int at)
        {
            int length = ReadInt32(buffer, ref at);
            if (length < 0 || at + length > buffer.Length) throw new InvalidDataException("inspection stream cut short");
            at += length;
            return Encoding.UTF8.GetString(buffer, at - length, length);
        }

        /// <summary>Runs on the reference frame (teach / preview): results without counting the part.</summary>
        public byte[] Teach(byte[] pixels, int width, int height)
        {
            return Execute(pixels, width, height, false);
        }

        /// <summary>Runs on a frame and counts the part; returns the full result block.</summary>
        public byte[] Run(byte[] pixels, int width, int height)
        {
            return Execute(pixels, width, height, true);
        }

        /// <summary>The fast block (no result values) of the last execution.</summary>
        public byte[] FastBlock()
        {
            return fast;
        }

        public void ResetCounters()
        {
            parts = passes = fails = worst = 0;
            foreach (Element tool in tools) tool.Parts = tool.Passes = tool.Fails = 0;
        }

        byte[] Execute(byte[] pixels, int width, int height, bool count)
        {
            Stopwatch total = Stopwatch.StartNew();
            int[] results = new int[tools.Count];
            int[] times = new int[tools.Count];
            List<KeyValuePair<string, string>>[] values = new List<KeyValuePair<string, string>>[tools.Count];
            List<string> text = new List<string>();
            for (int i = 0; i < tools.Count; i++) results[i] = -1;
            for (int i = 0; i < tools.Count; i++)
                Evaluate(i, pixels, width, height, results, times, values, text);
            bool partPass = Enumerable.Range(0, tools.Count).Where(i => !tools.Any(t => t.Inputs.Contains(i))).All(i => results[i] == Pass);
            int elapsed = (int)(total.ElapsedTicks * 1000000 / Stopwatch.Frequency);
            if (count)
            {
                parts++;
                if (partPass) passes++; else fails++;
                worst = Math.Max(worst, elapsed);
                for (int i = 0; i < tools.Count; i++)
                {
                    tools[i].Parts++;
                    if (results[i] == Pass) tools[i].Passes++; else tools[i].Fails++;
                }
            }
            ResultText = string.Join(";", text);
            int[] states = new int[outputs.Length];
            for (int i = 0; i < outputs.Length; i++)
            {
                if (outputs[i][0] == 1 && count) toggles[i] = !toggles[i];
                states[i] = OutputState(outputs[i][0], outputs[i][4], partPass, results, toggles[i]);
            }
            int saving = imageSaving == null ? -1 : SavingState(imageSaving[0], imageSaving[1], partPass, results);
            fast = Block(partPass, elapsed, results, times, null, states, saving);
            return Block(partPass, elapsed, results, times, values, states, saving);
        }

        void Evaluate(int i, byte[] pixels, int width, int height, int[] results, int[] times,
            List<KeyValuePair<string, string>>[] values, List<string> text)
        {
            if (results[i] != -1) return;
            results[i] = Fail; // an input loop reads as a failing input
            Element tool = tools[i];
            Stopwatch watch = Stopwatch.StartNew();
            bool pass = false;
            values[i] = new List<KeyValuePair<string, string>>();
            string measured = null;
            if (tool.Code == 0 || tool.Code == 1)
            {
                double value;
                if (Measure(tool.Roi, pixels, width, height, tool.Code == 0, out value))
                {
                    string name = tool.Code == 0 ? "BrightnessValue" : "ContrastValue";
                    pass = value >= Number(tool, tool.Code == 0 ? "BrightnessThreshold" : "ContrastThreshold")
                        && value <= Number(tool, tool.Code == 0 ? "BrightnessMaxThreshold" : "MaxContrastThreshold");
                    values[i].Add(new KeyValuePair<string, string>(name, value.ToString("0.###", CultureInfo.InvariantCulture)));
                    measured = (value * (tool.Code == 0 ? 100.0 / 255 : 100)).ToString("0", CultureInfo.InvariantCulture);
                }
            }
            else if (tool.Code >= 100 && tool.Code <= 107)
            {
                foreach (int input in tool.Inputs.Where(k => k >= 0 && k < tools.Count))
                    Evaluate(input, pixels, width, height, results, times, values, text);
                int passing = tool.Inputs.Count(k => InputPass(k, results));
                int all = tool.Inputs.Length;
                switch (tool.Code)
                {
                    case 100: pass = all > 0 && passing == all; break;
                    case 101: pass = passing > 0; break;
                    case 102: pass = !(all > 0 && passing == all); break;
                    case 103: pass = passing == 0; break;
                    case 104: pass = all > 0 && results[tool.Inputs[0]] != Pass; break;
                    case 105: pass = passing % 2 == 1; break;
                    case 106: pass = passing % 2 == 0; break;
                    case 107: pass = passing >= Math.Max(1, Number(tool, "SCALAR")); break;
                }
            }
            string reversed;
            if (tool.Params.TryGetValue("Reversed", out reversed) && string.Equals(reversed, "True", StringComparison.OrdinalIgnoreCase))
                pass = !pass;
            results[i] = pass ? Pass : Fail;
            times[i] = (int)(watch.ElapsedTicks * 1000000 / Stopwatch.Frequency);
            text.Add(tool.Name + ";" + (pass ? 1 : 0) + (measured == null ? "" : ";" + tool.Roi[1] + ";" + tool.Roi[2] + ";" + tool.Roi[5] + ";" + measured));
        }

        static double Number(Element tool, string name)
        {
            string text;
            double value;
            return tool.Params.TryGetValue(name, out text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Mean grey level, or contrast, of the pixels inside the ROI: shape (0 rectangle, 1 circle,
        /// 2 ellipse, 3 parallelogram taken as its rectangle), top-left X, Y, width, height, and
        /// angle in 1/100 degree about the ROI centre. False when no pixel of the frame is inside.
        /// </summary>
        static bool Measure(int[] roi, byte[] pixels, int width, int height, bool brightness, out double value)
        {
            double cx = roi[1] + roi[3] / 2.0, cy = roi[2] + roi[4] / 2.0;
            double a = roi[5] / 100.0 * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            double radius = Math.Sqrt(roi[3] * (double)roi[3] + roi[4] * (double)roi[4]) / 2;
            long sum = 0, n = 0;
            int min = 255, max = 0;
            for (int y = Math.Max(0, (int)(cy - radius)); y < Math.Min(height, (int)(cy + radius) + 1); y++)
                for (int x = Math.Max(0, (int)(cx - radius)); x < Math.Min(width, (int)(cx + radius) + 1); x++)
                {
                    double dx = x + 0.5 - cx, dy = y + 0.5 - cy;
                    double u = (dx * cos + dy * sin) / (roi[3] / 2.0), v = (-dx * sin + dy * cos) / (roi[4] / 2.0);
                    bool inside = roi[0] == 1 || roi[0] == 2 ? u * u + v * v <= 1 : Math.Abs(u) <= 1 && Math.Abs(v) <= 1;
                    if (!inside) continue;
                    int p = pixels[y * width + x];
                    sum += p;
                    n++;
                    min = Math.Min(min, p);
                    max = Math.Max(max, p);
                }
            value = n == 0 ? 0 : brightness ? (double)sum / n : max + min == 0 ? 0 : (max - min) / (double)(max + min);
            return n > 0;
        }

        bool InputPass(int input, int[] results)
        {
            return input >= 0 && input < results.Length && results[input] == Pass;
        }

        /// <summary>1 when the output is active, by OUTPUT_MODES.</summary>
        int OutputState(int mode, int input, bool partPass, int[] results, bool toggle)
        {
            switch (mode)
            {
                case 1: return toggle ? 1 : 0;                                          // TOGGLE
                case 2: return input < 0 || InputPass(input, results) ? 1 : 0;         // PART_DETECT
                case 3: return partPass ? 1 : 0;                                        // PART_PASS
                case 4: return partPass ? 0 : 1;                                        // PART_FAIL
                case 5: case 8: case 10: return 1;                                      // READY, ALWAYS_ON, STROBE
                case 7: return InputPass(input, results) ? 1 : 0;                       // SINGLE_TOOL
            }
            return 0;                                                                   // DISABLED, ERROR, BUSY, BYPASS, overruns
        }

        /// <summary>1 when this frame is to be saved, by IMG_SAVING_MODES.</summary>
        int SavingState(int mode, int input, bool partPass, int[] results)
        {
            switch (mode)
            {
                case 1: return 1;
                case 2: return input < 0 || InputPass(input, results) ? 1 : 0;
                case 3: return partPass ? 1 : 0;
                case 4: return partPass ? 0 : 1;
                case 5: return InputPass(input, results) ? 1 : 0;
            }
            return 0;
        }

        byte[] Block(bool partPass, int elapsed, int[] results, int[] times, List<KeyValuePair<string, string>>[] values, int[] states, int saving)
        {
            MemoryStream block = new MemoryStream();
            BinaryWriter w = new BinaryWriter(block); // little-endian
            w.Write(0);
            foreach (int v in new[] { partPass ? Pass : Fail, parts, passes, fails, worst, 0, elapsed, 0, tools.Count })
                w.Write(v);
            for (int i = 0; i < tools.Count; i++)
            {
                foreach (int v in new[] { results[i], times[i], tools[i].Parts, tools[i].Passes, tools[i].Fails })
                    w.Write(v);
                if (values == null) continue;
                w.Write(values[i].Count);
                foreach (KeyValuePair<string, string> value in values[i])
                {
                    WriteString(w, value.Key);
                    WriteString(w, value.Value);
                }
            }
            w.Write(states.Length);
            foreach (int state in states) w.Write(state);
            if (saving >= 0) w.Write(saving);
            w.Flush();
            w.Seek(0, SeekOrigin.Begin);
            w.Write((int)block.Length);
            return block.ToArray();
        }

        static void WriteString(BinaryWriter w, string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            w.Write(bytes.Length);
            w.Write(bytes);
        }
    }
}
