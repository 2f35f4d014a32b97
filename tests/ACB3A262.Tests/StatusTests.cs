/*
 * Checks that the status part of ACB3_A262 parses the board's hex status word into flags, clears
 * bits by a hex mask, and reads the board's text message.
 */
using Xunit;

namespace ACB3A262.Tests
    {
    public class StatusTests
        {
        [Fact]
        public void ReadStatusSetsTheBitsOfTheHexWord()
            {
            using (TestRig rig = new TestRig())
                {
                // The reply is padded with spaces, which the parse trims. 0x08000024 has bits 2, 5
                // and 27 set, so the three faults checked read true and the other two flags read
                // false.
                rig.Board.Replies[3] = " 08000024 ";
                Assert.True(rig.Acb3.Status.ReadStatus());

                Assert.Equal(0x08000024, rig.Acb3.Status.StatusWord);
                Assert.True(rig.Acb3.Status.AirCoolingFault);
                Assert.True(rig.Acb3.Status.MotorOverCurrent);
                Assert.True(rig.Acb3.Status.RailPressFBError);
                Assert.False(rig.Acb3.Status.ResetComplete);
                Assert.False(rig.Acb3.Status.InjTypeChanged);
                }
            }

        [Fact]
        public void ClearAllZeroesTheWordAndClearSendsTheMaskInHex()
            {
            using (TestRig rig = new TestRig())
                {
                // ClearAll sends an empty argument on command 103 and also zeroes the local word.
                Assert.True(rig.Acb3.Status.ClearAll());
                Assert.Equal("", rig.Board.Received[103]);
                Assert.Equal(0, rig.Acb3.Status.StatusWord);

                Assert.True(rig.Acb3.Status.Clear(0x20u));
                // The mask goes out as hex right-aligned in four places, so 0x20 is padded with
                // two spaces while 0x8020 fills all four; both uint and long masks are accepted.
                Assert.Equal("  20", rig.Board.Received[103]);
                Assert.True(rig.Acb3.Status.Clear(0x8020L));
                Assert.Equal("8020", rig.Board.Received[103]);
                }
            }

        [Fact]
        public void RdMessageKeepsTheMessageOrNone()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[4] = "Motor stalled";
                Assert.True(rig.Acb3.Status.RdMessage());
                Assert.Equal("Motor stalled", rig.Acb3.Status.Message);

                // A reply of only a space leaves an empty message.
                rig.Board.Replies[4] = " ";
                Assert.True(rig.Acb3.Status.RdMessage());
                Assert.Equal("", rig.Acb3.Status.Message);
                }
            }
        }
    }
