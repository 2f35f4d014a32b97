/*
 * Checks that the tank part of ACB3_A262 reads fuel temperature and level, and writes and reads
 * its slope and offset on calibration channel 22.
 */
using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class TankTests
        {
        [Fact]
        public void ReadsTheFuelTemperatureAndLevel()
            {
            using (TestRig rig = new TestRig())
                {
                // Temperature comes from command 10 in Celsius, and level comes from command 27 in
                // millilitres.
                rig.Board.Replies[10] = "31.5";
                rig.Board.Replies[27] = "1500";
                Assert.True(rig.Acb3.Tank.RdFuelTemp);
                Assert.True(rig.Acb3.Tank.RdFuelLevel);
                Assert.Equal(31.5, rig.Acb3.Tank.FuelTemp.GetValueAs(Temperature.Units.Celsius));
                Assert.Equal(1500, rig.Acb3.Tank.FuelLevel.GetValueAs(Volume.Units.Millilitre));
                }
            }

        [Fact]
        public void SlopeAndOffsetGoOnChannel22()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Tank.Slope = 1.5;
                rig.Acb3.Tank.Offset = new Volume(20, Volume.Units.Millilitre);
                Assert.True(rig.Acb3.Tank.wrtOffsetAndSlope());
                // The line has the same form as the rail's: channel, then slope, then the offset
                // with one decimal.
                Assert.Equal("22,1.5,20.0", rig.Board.Received[197]);

                rig.Board.Replies[97] = "22,2,-5";
                Assert.True(rig.Acb3.Tank.rdOffsetAndSlope());
                Assert.Equal("22", rig.Board.Received[97]);
                Assert.Equal(2, rig.Acb3.Tank.Slope);
                Assert.Equal(-5, rig.Acb3.Tank.Offset.GetValueAs(Volume.Units.Millilitre));

                // A reply for channel 4 is refused, so the call returns false and the slope stays
                // at 2.
                rig.Board.Replies[97] = "4,1,1";
                Assert.False(rig.Acb3.Tank.rdOffsetAndSlope());
                Assert.Equal(2, rig.Acb3.Tank.Slope);
                }
            }
        }
    }
