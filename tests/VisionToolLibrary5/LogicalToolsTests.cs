/*
 * Checks the logical tools directly, without a sensor: inputs are offered through AllowedInputs
 * and added by name through ParamChanged or AddInput, Connected and Level follow from those
 * inputs, and IntResult maps to Result. Source plays an already placed inspection tool so gates
 * have something to connect to. Gates feeds the theory one case per gate with its type and its
 * minimum and maximum input counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VisionToolLibrary5;
using VisionToolLibrary5.LogicalTools;
using WPFResourceLibrary.Shared;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The logical tools as the host drives them: inputs by name, connection and level from the
    /// inputs, and the result the sensor's integer result maps to.
    /// </summary>
    public class LogicalToolsTests
    {
        /// <summary>An inspection tool already placed: connected, at level 0.</summary>
        private class Source : LogicalTool
        {
            public Source(string name)
            {
                // Setting the protected name and flag gives a connected tool at level 0 that gates
                // can find by name.
                _toolName = name;
                connected = true;
            }

            /// <summary>
            /// Does nothing, so a Source never changes after construction.
            /// </summary>
            public override void ParamChanged(object sender, ParamEventArgs pe)
            {
            }
        }

        /// <summary>
        /// Creates count sources named T0, T1, ... and makes exactly them the gate's allowed
        /// inputs, which name lookups search.
        /// </summary>
        private static List<Source> Offer(LogicalTool gate, int count)
        {
            List<Source> sources = new List<Source>();
            for (int i = 0; i < count; i++)
                sources.Add(new Source("T" + i));
            gate.AllowedInputs = new ArrayList(sources);
            return sources;
        }

        public static IEnumerable<object[]> Gates()
        {
            // Columns: gate, expected ToolType, input count at which it connects, and the most
            // inputs it accepts; XOR and XNOR take exactly 2, NOT exactly 1.
            yield return new object[] { new LogicalAND(), ToolType.AND, 2, 255 };
            yield return new object[] { new LogicalOR(), ToolType.OR, 2, 255 };
            yield return new object[] { new LogicalNAND(), ToolType.NAND, 2, 255 };
            yield return new object[] { new LogicalNOR(), ToolType.NOR, 2, 255 };
            yield return new object[] { new LogicalXOR(), ToolType.XOR, 2, 2 };
            yield return new object[] { new LogicalXNOR(), ToolType.XNOR, 2, 2 };
            yield return new object[] { new LogicalNOT(), ToolType.NOT, 1, 1 };
        }

        [Theory]
        [MemberData(nameof(Gates))]
        public void GateConnectsOnItsInputCountAndPassesOnResultZero(LogicalTool gate, ToolType type, int min, int max)
        {
            Assert.Equal(type, gate.ToolType);
            // One more source than the gate accepts, so the last can be offered and refused.
            List<Source> sources = Offer(gate, max + 1);
            int events = 0;
            gate.ToolEvent += (s, e) => { if (e.valueType == (int)toolEvent.INPUT_CHANGED) events++; };

            for (int i = 0; i < max; i++)
            {
                // Parameter 0 with a tool name adds that input; the gate connects once the count
                // reaches min, for AND after the second of 255.
                gate.ParamChanged(this, new ParamEventArgs(0, sources[i].ToolName));
                Assert.Equal(i + 1 >= min, gate.Connected);
            }
            Assert.False(gate.AddInput(sources[max]));
            Assert.Equal(max, gate.Inputs.Count);
            // All inputs are level 0, so the gate sits one level above them.
            Assert.Equal(1, gate.Level);
            // At least one INPUT_CHANGED event per added input.
            Assert.True(events >= max);

            // A tool found by name is removed, even when the caller holds another object.
            Assert.True(gate.RemoveInput(new Source(sources[0].ToolName)));
            Assert.DoesNotContain(sources[0], gate.Inputs.ToArray());
            // Removing one input drops below min only for XOR, XNOR and NOT, whose max equals min;
            // AND keeps 254 of 255.
            Assert.Equal(max - 1 >= min, gate.Connected);

            // For gates an IntResult of 0 means pass; outputs use the opposite mapping.
            gate.IntResult = 0;
            Assert.True(gate.Result);
            gate.IntResult = 1;
            Assert.False(gate.Result);
        }

        [Fact]
        public void GateLevelFollowsItsDeepestInput()
        {
            LogicalAND and = new LogicalAND();
            List<Source> sources = Offer(and, 2);
            // AND joins T0 and T1 at level 1.
            and.AddInput("T0");
            and.AddInput("T1");
            LogicalNOT not = new LogicalNOT();
            not.AllowedInputs = new ArrayList { and };
            // The AND is found under the name AND; the NOT over it is one level higher, at 2.
            Assert.True(not.AddInput("AND"));
            Assert.Equal(2, not.Level);
            Assert.True(not.Connected);
            // IsMyInput looks through the AND too: T1 feeds the NOT only indirectly.
            Assert.True(not.IsMyInput(sources[1]));
        }

        [Fact]
        public void MajorityNeedsAsManyConnectedInputsAsItsThreshold()
        {
            LogicalMAJORITY majority = new LogicalMAJORITY();
            Assert.Equal(ToolType.MAJORITY, majority.ToolType);
            Offer(majority, 3);
            // The threshold 3 exceeds the two inputs added next, so the tool stays unconnected.
            majority.SCALAR = 3;
            majority.AddInput("T0");
            majority.AddInput("T1");
            Assert.False(majority.Connected);

            // Parameter 2 is the threshold as text; 2 connects with the two inputs, 3 disconnects
            // again, and a third input through parameter 0 reconnects.
            majority.ParamChanged(this, new ParamEventArgs(2, "2"));
            Assert.True(majority.Connected);
            majority.ParamChanged(this, new ParamEventArgs(2, "3"));
            Assert.False(majority.Connected);
            majority.ParamChanged(this, new ParamEventArgs(0, "T2"));
            Assert.True(majority.Connected);
        }

        [Fact]
        public void OutputTakesItsModeAsInputAndPassesOnResultOne()
        {
            LogicalOutput output = new LogicalOutput();
            LogicalOutputMode toggle = new LogicalOutputMode(OUTPUT_MODES.TOGGLE);
            LogicalOutputMode busyReady = new LogicalOutputMode(OUTPUT_MODES.SYSTEM_STATUS_INFO);
            output.Mode = OUTPUT_MODES.SIGNAL_CHANGE_WITH_INSPECTION;
            output.AllowedModes = new ArrayList { toggle, busyReady };
            // Setting AllowedModes makes the first allowed mode the output's input, though Mode
            // was set to another value.
            Assert.Same(toggle, output.Inputs[0]);

            LogicalTool changed = null;
            LogicalToolAction action = LogicalToolAction.InputRemoved;
            output.ModeChanged += (tool, mode, a) => { changed = mode; action = a; };
            // Modes are chosen by name; choosing one fires ModeChanged with that mode and
            // InputAdded, and a name not in AllowedModes is refused.
            Assert.True(output.AddInput("BUSYREADY"));
            Assert.Same(busyReady, changed);
            Assert.Equal(LogicalToolAction.InputAdded, action);
            Assert.False(output.AddInput("ERROR"));

            // Unlike gates, an output passes on IntResult 1, and modes follow the same mapping.
            output.IntResult = 1;
            Assert.True(output.Result);
            output.IntResult = 0;
            Assert.False(output.Result);
            toggle.IntResult = 1;
            Assert.True(toggle.Result);
            Assert.Equal(ToolType.OUTPUTMODE, toggle.ToolType);
        }

        [Fact]
        public void ImageSavingReportsItsInputChangeAsImageSavingEvent()
        {
            LogicalImgSaving saving = new LogicalImgSaving();
            Source tool = Offer(saving, 1)[0];
            int valueType = -1;
            // Keeps the valueType of the last event raised.
            saving.ToolEvent += (s, e) => valueType = e.valueType;
            saving.ParamChanged(this, new ParamEventArgs(0, "T0"));
            Assert.Same(tool, saving.Inputs[0]);
            // The input change is reported with the image-saving value type, compared as a byte.
            Assert.Equal(VTLTypedefLibrary.LogicalToolValue.LOGICALTOOLVALUE_IMAGESAVINGMODE, (byte)valueType);

            saving.IntResult = 1;
            Assert.True(saving.Result);
            saving.IntResult = 0;
            Assert.False(saving.Result);
            // SINGLE_TOOL and SAVING_TOOL_POSITION must hold the same value.
            Assert.Equal(IMG_SAVING_MODES.SINGLE_TOOL, IMG_SAVING_MODES.SAVING_TOOL_POSITION);
        }
    }
}
