/*
 * Checks the unit types from Torvomex.Library: conversions between units of time, event rate and
 * pressure, rounding in GetValueAs, and inclusive SIBounds checks.
 */
using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class UnitsTests
        {
        [Fact]
        public void TimeConvertsBetweenSecondsMillisecondsAndMicroseconds()
            {
            Time t = new Time(0.4, Time.Units.s);
            // The third argument of Assert.Equal is the number of decimal places compared. 0.4 s
            // is 400 ms and 400000 us, and short and long unit names such as us and MicroSeconds
            // both work.
            Assert.Equal(400, t.GetValueAs(Time.Units.ms), 9);
            Assert.Equal(400000, t.GetValueAs(Time.Units.us), 9);
            Assert.Equal(0.00025, new Time(250, Time.Units.MicroSeconds).GetValueAs(Time.Units.Second), 12);
            }

        [Fact]
        public void EventRateConvertsBetweenPerMinuteAndPerSecond()
            {
            Assert.Equal(180, new EventRate(3, EventRate.Units.PerSecond).GetValueAs(EventRate.Units.PerMinute), 9);
            // When built from a bare number, the rate is read as per minute, so 180 per minute is
            // 3 per second.
            Assert.Equal(3, new EventRate(180).GetValueAs(EventRate.Units.PerSecond), 9);
            }

        [Fact]
        public void PressureConvertsBetweenBarAndMilliBar()
            {
            Assert.Equal(1500, new Pressure(1.5, Pressure.Units.Bar).GetValueAs(Pressure.Units.mBar), 9);
            Assert.Equal(0.25, new Pressure(250, Pressure.Units.mBar).GetValueAs(Pressure.Units.bar), 12);
            }

        [Fact]
        public void GetValueAsRoundsToTheDecimalsAsked()
            {
            Current c = new Current(1.26);
            // 1.26 A rounds to 1.3 at one decimal and to 1.0 at none.
            Assert.Equal(1.3, c.GetValueAs(Current.Units.Amp, 1));
            Assert.Equal(1.0, c.GetValueAs(Current.Units.Amp, 0));
            }

        [Fact]
        public void BoundsHoldBothEndsAndNothingPast()
            {
            // SIBounds takes the upper bound first and the lower bound second. Both ends are
            // inside the range, and anything past them is not.
            SIBounds<double> percent = new SIBounds<double>(95, 0);
            Assert.True(percent.InRange(95));
            Assert.True(percent.InRange(0));
            Assert.False(percent.InRange(95.01));
            Assert.False(percent.InRange(-0.01));

            SIBounds<Time> tout = new SIBounds<Time>(new Time(500, Time.Units.us), new Time(40, Time.Units.us));
            // Bounds set in microseconds hold for values given in milliseconds: 0.5 ms equals the
            // 500 us upper bound.
            Assert.True(tout.InRange(new Time(0.5, Time.Units.ms)));
            Assert.True(tout.InRange(new Time(0.04, Time.Units.ms)));
            Assert.False(tout.InRange(new Time(501, Time.Units.us)));
            Assert.False(tout.InRange(new Time(39, Time.Units.us)));
            }
        }
    }
