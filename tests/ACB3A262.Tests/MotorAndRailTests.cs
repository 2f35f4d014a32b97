using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class MotorAndRailTests
        {
        [Fact]
        public void MotorMaxCurrentInsideItsLimitCurrentAndLiftPumpOnly()
            {
            using (TestRig rig = new TestRig())
                {
                // 12.5 A is within the limit and goes out on command 133. 15.5 A is outside it, so
                // nothing is sent and the stored value stays 12.5 A, as the next two asserts show.
                rig.Acb3.Motor.MaxCurrent = new Current(12.5);
                Assert.Equal("12.5", rig.Board.Received[133]);
                rig.Acb3.Motor.MaxCurrent = new Current(15.5);
                Assert.Equal("12.5", rig.Board.Received[133]);
                Assert.Equal(12.5, rig.Acb3.Motor.MaxCurrent.GetValueAs(Current.Units.Amp));

                rig.Board.Replies[11] = "4.2";
                // RdCurrent is a property whose getter reads command 11 and returns whether the
                // read succeeded; the reply text 4.2 becomes 4.2 A.
                Assert.True(rig.Acb3.Motor.RdCurrent);
                Assert.Equal(4.2, rig.Acb3.Motor.Current.GetValueAs(Current.Units.Amp));

                rig.Acb3.Motor.LiftPumpOnly = true;
                Assert.Equal("1", rig.Board.Received[160]);
                }
            }

        [Fact]
        public void RailSettingsAreSentOnlyInsideTheirLimits()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Rail.PumpSupply = new Voltage(24);
                rig.Acb3.Rail.PumpControlMode = 7;
                rig.Acb3.Rail.TripThreshold = new Pressure(2500);
                Assert.Equal("24", rig.Board.Received[109]);
                Assert.Equal("7", rig.Board.Received[117]);
                Assert.Equal("2500", rig.Board.Received[132]);

                // Each of these three values lies outside its limit, so the board keeps the
                // earlier arguments and TripThreshold stays at 2500 bar.
                rig.Acb3.Rail.PumpSupply = new Voltage(11);
                rig.Acb3.Rail.PumpControlMode = 8;
                rig.Acb3.Rail.TripThreshold = new Pressure(3001);
                Assert.Equal("24", rig.Board.Received[109]);
                Assert.Equal("7", rig.Board.Received[117]);
                Assert.Equal("2500", rig.Board.Received[132]);
                Assert.Equal(2500, rig.Acb3.Rail.TripThreshold.GetValueAs(Pressure.Units.Bar));
                }
            }

        [Fact]
        public void SlopeAndOffsetAreKeptOnlyInsideTheirLimitsThenWrittenOnChannel4()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Rail.Slope = 2.5;
                rig.Acb3.Rail.Offset = new Pressure(-50);
                // The out-of-range slope and offset are dropped, so the written line carries 2.5
                // and -50; the offset goes out with one decimal and the slope does not.
                rig.Acb3.Rail.Slope = 10001;
                rig.Acb3.Rail.Offset = new Pressure(10001);

                Assert.True(rig.Acb3.Rail.wrtOffsetAndSlope());
                Assert.Equal("4,2.5,-50.0", rig.Board.Received[197]);
                }
            }

        [Fact]
        public void RdOffsetAndSlopeTakesOnlyTheRailChannel()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[97] = "4,1.75,12";
                Assert.True(rig.Acb3.Rail.rdOffsetAndSlope());
                Assert.Equal("4", rig.Board.Received[97]);
                Assert.Equal(1.75, rig.Acb3.Rail.Slope);
                Assert.Equal(12, rig.Acb3.Rail.Offset.GetValueAs(Pressure.Units.Bar));

                // A reply naming channel 22 is refused, so the call returns false and the slope
                // keeps 1.75.
                rig.Board.Replies[97] = "22,1,1";
                Assert.False(rig.Acb3.Rail.rdOffsetAndSlope());
                Assert.Equal(1.75, rig.Acb3.Rail.Slope);
                }
            }

        [Fact]
        public void PressSynchModeBothWaysAndItsMaximumPressurePoint()
            {
            using (TestRig rig = new TestRig())
                {
                // The flag goes out on command 169 as 1 for true and 0 for false.
                Assert.True(rig.Acb3.Rail.PressSynchMode(true));
                Assert.Equal("1", rig.Board.Received[169]);
                Assert.True(rig.Acb3.Rail.PressSynchMode(false));
                Assert.Equal("0", rig.Board.Received[169]);

                rig.Board.Replies[69] = "12.5";
                Assert.True(rig.Acb3.Rail.RdPressSynchMaximumPressurePoint());
                Assert.Equal(12.5, rig.Acb3.Rail.PressSynchMaximumPressurePoint.GetValueAs(Angle.Units.Degree));
                }
            }
        }
    }
