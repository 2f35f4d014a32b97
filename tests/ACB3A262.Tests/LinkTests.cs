using System.Collections.Generic;
using System.Text;
using HDevIoLib;
using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class LinkTests
        {
        /// <summary>
        /// A reply other than OK still puts the figure on the wire, but Demand keeps the last value
        /// the board accepted.
        /// </summary>
        [Fact]
        public void WriteIsKeptOnlyWhenTheBoardAnswersOK()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Rail.Demand = new Pressure(1500, Pressure.Units.Bar);
                Assert.Equal("1500", rig.Board.Received[124]);
                Assert.Equal(1500, rig.Acb3.Rail.Demand.GetValueAs(Pressure.Units.Bar));

                rig.Board.Replies[124] = "E1";
                rig.Acb3.Rail.Demand = new Pressure(1600, Pressure.Units.Bar);
                Assert.Equal("1600", rig.Board.Received[124]);
                Assert.Equal(1500, rig.Acb3.Rail.Demand.GetValueAs(Pressure.Units.Bar));
                }
            }

        [Fact]
        public void ReadParsesTheReplyAndFailsOnOneThatIsNoNumber()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[9] = "1234.5";
                Assert.True(rig.Acb3.Rail.RdRailPressure);
                // A read sends its command with an empty argument.
                Assert.Equal("", rig.Board.Received[9]);
                Assert.Equal(1234.5, rig.Acb3.Rail.RailPress.GetValueAs(Pressure.Units.Bar));

                // A reply that is not a number fails the read, and RailPress keeps the last parsed
                // value.
                rig.Board.Replies[9] = "high";
                Assert.False(rig.Acb3.Rail.RdRailPressure);
                Assert.Equal(1234.5, rig.Acb3.Rail.RailPress.GetValueAs(Pressure.Units.Bar));
                }
            }

        [Fact]
        public void MissingReplyIsTriedLinkTriesTimesThenFailsWithTimeouts()
            {
            using (TestRig rig = new TestRig())
                {
                int sent = 0, timeouts = 0;
                rig.Acb3.OnFrameSend += (sender, frame) => sent++;
                rig.Acb3.OnComTimeout += sender => timeouts++;
                // Each try raises one OnFrameSend and one OnComTimeout, so two tries give exactly
                // two of each.
                rig.Acb3.LinkTries = 2;
                rig.Link.RxTimeout = 200; // the driver waits 2 s; a reply that never comes need not take that long here
                // A null entry makes the board send no reply at all.
                rig.Board.Replies[9] = null;

                Assert.False(rig.Acb3.Rail.RdRailPressure);
                Assert.Equal(2, sent);
                Assert.Equal(2, timeouts);
                }
            }

        [Fact]
        public void DamagedReplyIsTriedAgainThenFailsWithComErrors()
            {
            using (TestRig rig = new TestRig())
                {
                List<DevAPI.CommError> errors = new List<DevAPI.CommError>();
                rig.Acb3.OnComError += (sender, err) => errors.Add(err);
                rig.Board.Replies[9] = "12\r"; // the end byte inside the reply cuts its frame short of ';' and the checksum

                Assert.False(rig.Acb3.Rail.RdRailPressure);
                // LinkTries is left as the rig sets it, so the damaged reply is sent three times
                // and each try raises one Checksum error.
                Assert.Equal(new[] { DevAPI.CommError.Checksum, DevAPI.CommError.Checksum, DevAPI.CommError.Checksum }, errors);
                }
            }

        [Fact]
        public void FrameEventsShowTheRequestWithItsDescriptionAndTheReply()
            {
            using (TestRig rig = new TestRig())
                {
                string sent = null, sentRaw = null, received = null, receivedRaw = null;
                rig.Acb3.OnFrameSend += (sender, frame) => sent = frame;
                rig.Acb3.OnFrameSendRaw += (sender, frame) => sentRaw = Encoding.ASCII.GetString(frame);
                rig.Acb3.OnFrameReceive += (sender, frame) => received = frame;
                rig.Acb3.OnFrameReceiveRaw += (sender, frame) => receivedRaw = Encoding.ASCII.GetString(frame);

                // A request frame is '\\', the command and argument, the description, ';' and then
                // the low byte of the sum of the command and argument only. For example, 0x189
                // becomes "89". Only the reply ends in '\r'.
                rig.Acb3.Rail.Demand = new Pressure(1500, Pressure.Units.Bar);

                // "124,1500" sums to 0x189, "OK" to 0x9A
                Assert.Equal("\\124,1500Rail pressure demand;89", sent);
                // The raw events carry the same bytes, so decoding them as ASCII must give the
                // text frames back.
                Assert.Equal(sent, sentRaw);
                Assert.Equal("\\OK;9A\r", received);
                Assert.Equal(received, receivedRaw);
                }
            }
        }
    }
