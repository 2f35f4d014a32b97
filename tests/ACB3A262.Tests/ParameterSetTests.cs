using Torvomex.ACB3A262;
using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class ParameterSetTests
        {
        /// <summary>
        /// The three sets share every default checked here except the trip threshold: 2200 bar for
        /// set 101 and 2825 bar for sets 102 and 103.
        /// </summary>
        [Theory]
        [InlineData(101, 2200)]
        [InlineData(102, 2825)]
        [InlineData(103, 2825)]
        public void EachSetPutsItsDefaultsIntoTheSubSystems(int set, double tripThresholdBar)
            {
            using (TestRig rig = new TestRig())
                {
                ACB3_Parameters parameters = set == 101 ? new ACB3_Parameters_101() : set == 102 ? (ACB3_Parameters)new ACB3_Parameters_102() : new ACB3_Parameters_103();
                // Assigning Parameters pushes the set's defaults into every subsystem and leaves
                // ResetComplete true.
                rig.Acb3.Parameters = parameters;

                Assert.Equal(1000, rig.Acb3.VCV.frequency.GetValueAs(Frequency.Units.Hertz));
                Assert.Equal(5.8, rig.Acb3.Motor.MaxCurrent.GetValueAs(Current.Units.Amp));
                Assert.Equal(6, rig.Acb3.Injector.ResponseThreshold.GetValueAs(Voltage.Units.Volt));
                // The period is compared to 9 decimals because the unit conversion can leave a
                // rounding remainder.
                Assert.Equal(400, rig.Acb3.Actuator[1].Period.GetValueAs(Time.Units.mSecond), 9);
                Assert.Equal(tripThresholdBar, rig.Acb3.Rail.TripThreshold.GetValueAs(Pressure.Units.Bar));
                Assert.Equal("?ACB3", rig.Acb3.Board.FirmwareRef);
                Assert.True(rig.Acb3.Status.ResetComplete);
                Assert.Equal(3, rig.Acb3.Metering.SPMMinDrainTime.GetValueAs(Time.Units.Second));
                Assert.True(parameters.LimitsSet.SPMMinDrainTime.InRange(rig.Acb3.Metering.SPMMinDrainTime));
                }
            }

        [Fact]
        public void TheSetsLimitsDecideWhatIsSent()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Parameters = new ACB3_Parameters_101(); // rail demand up to 2200 bar
                rig.Acb3.Rail.Demand = new Pressure(2500, Pressure.Units.Bar);
                // A refused demand sends nothing, so Demand stays at 0 because no demand has been
                // accepted yet.
                Assert.False(rig.Board.Received.ContainsKey(124));
                Assert.Equal(0, rig.Acb3.Rail.Demand.GetValueAs(Pressure.Units.Bar));

                rig.Acb3.Parameters = new ACB3_Parameters_103(); // up to 3000 bar
                rig.Acb3.Rail.Demand = new Pressure(2500, Pressure.Units.Bar);
                Assert.Equal("2500", rig.Board.Received[124]);
                Assert.Equal(2500, rig.Acb3.Rail.Demand.GetValueAs(Pressure.Units.Bar));
                }
            }

        /// <summary>
        /// PowerReset puts back the defaults of the current set over values that were written
        /// since.
        /// </summary>
        [Fact]
        public void PowerResetBringsBackTheDefaultsAfterWrites()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.VCV.frequency = new Frequency(500);
                rig.Acb3.Motor.MaxCurrent = new Current(10);
                Assert.Equal(500, rig.Acb3.VCV.frequency.GetValueAs(Frequency.Units.Hertz));
                Assert.Equal(10, rig.Acb3.Motor.MaxCurrent.GetValueAs(Current.Units.Amp));

                rig.Acb3.PowerReset();

                Assert.Equal(1000, rig.Acb3.VCV.frequency.GetValueAs(Frequency.Units.Hertz));
                Assert.Equal(5.8, rig.Acb3.Motor.MaxCurrent.GetValueAs(Current.Units.Amp));
                }
            }
        }
    }
