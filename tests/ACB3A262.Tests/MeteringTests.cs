using Torvomex.ACB3A262;
using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class MeteringTests
        {
        /// <summary>
        /// Each reply is taken in the unit the board uses (bar, mm, counts, hertz), with no
        /// conversion on the driver side.
        /// </summary>
        [Fact]
        public void ReadsTakeTheBoardsUnits()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[29] = "2.5";
                rig.Board.Replies[37] = "42";
                rig.Board.Replies[36] = "55.5";
                Assert.True(rig.Acb3.Metering.RdSPMFuelPressure);
                Assert.True(rig.Acb3.Metering.RdEncoderPosition);
                Assert.True(rig.Acb3.Metering.RdShotCount);
                Assert.True(rig.Acb3.Metering.RdFlowMeter);

                Assert.Equal(2.5, rig.Acb3.Metering.SPMFuelPressure.GetValueAs(Pressure.Units.Bar));
                Assert.Equal(42, rig.Acb3.Metering.EncoderPosition.GetValueAs(Distance.Units.mm));
                Assert.Equal(42, rig.Acb3.Metering.ShotCount.GetValueAs(Natural.Units.Counts));
                Assert.Equal(55.5, rig.Acb3.Metering.FlowMeter.GetValueAs(Frequency.Units.Hertz));
                }
            }

        /// <summary>
        /// Settings that share a command put their index first: 114 takes index 1 for the average
        /// period and 3 for the drain threshold, and 152 takes 0 and 7.
        /// </summary>
        [Fact]
        public void SettingsSendTheirIndexWithTheFigure()
            {
            using (TestRig rig = new TestRig())
                {
                // 500 ms goes out in seconds with two decimals: "0.50".
                rig.Acb3.Metering.SPMAveragePeriod = new Time(500, Time.Units.mSecond);
                Assert.Equal("1,0.50", rig.Board.Received[114]);
                // A percentage goes out with one decimal: "80.0".
                rig.Acb3.Metering.SPMDrainThreshold = new Fraction(80, Fraction.Units.Percent);
                Assert.Equal("3,80.0", rig.Board.Received[114]);

                rig.Acb3.Metering.PistonPreTravel = new Distance(0.45);
                Assert.Equal("0,0.45", rig.Board.Received[152]);
                // A flag goes out as 1 or 0.
                rig.Acb3.Metering.ResponseTimeEnable = true;
                Assert.Equal("7,1", rig.Board.Received[152]);
                Assert.True(rig.Acb3.Metering.ResponseTimeEnable);

                // Both forced drains use command 167 and differ only by their code, 1 or 2.
                Assert.True(rig.Acb3.Metering.ForceCushionDrain());
                Assert.Equal("1", rig.Board.Received[167]);
                Assert.True(rig.Acb3.Metering.ForceDatumDrain());
                Assert.Equal("2", rig.Board.Received[167]);
                }
            }

        [Fact]
        public void RdAllMeteringDataParsesNineFieldsAndFailsOnOneThatIsNoNumberOrOnTooFew()
            {
            using (TestRig rig = new TestRig())
                {
                // The nine fields come in this order, and the eighth, "1", sets
                // ResponseTimeEnable.
                rig.Board.Replies[52] = "0.45,3,38,60,5,200,50,1,20";
                Assert.True(rig.Acb3.Metering.RdAllMeteringData);
                Assert.Equal(0.45, rig.Acb3.Metering.PistonPreTravel.GetValueAs(Distance.Units.mm));
                Assert.Equal(3, rig.Acb3.Metering.MinFlyingStarts.GetValueAs(Natural.Units.Counts));
                Assert.Equal(38, rig.Acb3.Metering.MaxFlyingStarts.GetValueAs(Natural.Units.Counts));
                Assert.Equal(60, rig.Acb3.Metering.PistonDrainPoint.GetValueAs(Distance.Units.mm));
                Assert.Equal(5, rig.Acb3.Metering.PistonReturnPoint.GetValueAs(Distance.Units.mm));
                Assert.Equal(200, rig.Acb3.Metering.PistonArea.GetValueAs(Area.Units.mm2));
                Assert.Equal(50, rig.Acb3.Metering.NumOfShots.GetValueAs(Natural.Units.Counts));
                Assert.True(rig.Acb3.Metering.ResponseTimeEnable);
                Assert.Equal(20, rig.Acb3.Metering.ResponseTimeThreshold.GetValueAs(Delivery.Units.mm3, 0));

                // One field that is not a number fails the whole read, and MinFlyingStarts keeps
                // 3.
                rig.Board.Replies[52] = "0.5,many,38,60,5,200,50,1,20";
                Assert.False(rig.Acb3.Metering.RdAllMeteringData);
                Assert.Equal(3, rig.Acb3.Metering.MinFlyingStarts.GetValueAs(Natural.Units.Counts));

                // Eight fields are too few, so the read fails even though each field parses.
                rig.Board.Replies[52] = "0.5,4,38,60,5,200,50,1";
                Assert.False(rig.Acb3.Metering.RdAllMeteringData);
                rig.Board.Replies.TryRemove(52, out _); // the board answers OK, one field
                Assert.False(rig.Acb3.Metering.RdAllMeteringData);
                Assert.Equal(3, rig.Acb3.Metering.MinFlyingStarts.GetValueAs(Natural.Units.Counts));
                }
            }

        /// <summary>
        /// Command 197 writes "channel,slope,offset" with the offset in mbar to one decimal.
        /// Command 97 sends only the channel, and a reply for any other channel fails and leaves
        /// Slope as it was.
        /// </summary>
        [Fact]
        public void SPMSlopeAndOffsetGoOnChannel24()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Metering.SPMSlope = 1.5;
                rig.Acb3.Metering.SPMOffset = new Pressure(20, Pressure.Units.mBar);
                Assert.True(rig.Acb3.Metering.wrtSPMOffsetAndSlope());
                Assert.Equal("24,1.5,20.0", rig.Board.Received[197]);

                rig.Board.Replies[97] = "24,2.25,-15";
                Assert.True(rig.Acb3.Metering.rdSPMOffsetAndSlope());
                Assert.Equal("24", rig.Board.Received[97]);
                Assert.Equal(2.25, rig.Acb3.Metering.SPMSlope);
                Assert.Equal(-15, rig.Acb3.Metering.SPMOffset.GetValueAs(Pressure.Units.mBar));

                rig.Board.Replies[97] = "22,1,1";
                Assert.False(rig.Acb3.Metering.rdSPMOffsetAndSlope());
                Assert.Equal(2.25, rig.Acb3.Metering.SPMSlope);
                }
            }

        [Fact]
        public void BackLeakOptionAndHighFlowCalibrationGoOnChannel17()
            {
            using (TestRig rig = new TestRig())
                {
                // Flowmeter goes out as 1 on command 161 and is kept locally.
                rig.Acb3.Metering.BackleakOption = ACB3_A262.ACB3_Metering.BackleakMeterType.Flowmeter;
                Assert.Equal("1", rig.Board.Received[161]);
                Assert.Equal(ACB3_A262.ACB3_Metering.BackleakMeterType.Flowmeter, rig.Acb3.Metering.BackleakOption);

                // The second argument goes out first with one decimal, then the first as given:
                // (2.5, 600) becomes "17,600.0,2.5".
                Assert.True(rig.Acb3.Metering.wrtHighFlowBKLeakoffsetAndSlope(2.5, 600));
                Assert.Equal("17,600.0,2.5", rig.Board.Received[197]);
                }
            }

        [Fact]
        public void FlowMeterCalibrationIsSentOnlyInsideItsLimits()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Metering.FlowMeterCalFactor = 0.25;
                Assert.Equal("0.25", rig.Board.Received[159]);
                Assert.True(rig.Acb3.Metering.wrtFlowMeterCal(2, new Frequency(20), 0.1));
                Assert.Equal("2,20.0,0.1", rig.Board.Received[159]);

                // A factor of 1.5 is refused, so 0.25 stays.
                rig.Acb3.Metering.FlowMeterCalFactor = 1.5;
                // An index of 7 or a third value of 0.3 is refused before anything is sent, so 159
                // still holds the last good frame.
                Assert.False(rig.Acb3.Metering.wrtFlowMeterCal(7, new Frequency(20), 0.1));
                Assert.False(rig.Acb3.Metering.wrtFlowMeterCal(2, new Frequency(20), 0.3));
                Assert.Equal("2,20.0,0.1", rig.Board.Received[159]);
                Assert.Equal(0.25, rig.Acb3.Metering.FlowMeterCalFactor);
                }
            }
        }
    }
