/*
 * Checks the PCV and VCV valve parts of ACB3_A262. Each setting must go out on its own command in
 * the board's text form, values outside a limit must be neither sent nor kept, and each feedback
 * read must use its own command. Narrowed limits in a subclass of the parameter set show that a
 * setting is judged by its own bound and not by a neighbouring one. The PCV and VCV commands sit
 * one apart in several pairs, such as 105 and 106 for the press lock.
 */
using Torvomex.ACB3A262;
using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class ValveTests
        {
        /// <summary>
        /// Narrows four bounds of limit set 103: the PCV press lock to 0 to 7, the PCV D term to 0
        /// to 10, and both VCV control-current bounds to 0 to 1 A.
        /// </summary>
        private class ValveLimits : ACB3_Limits_103
            {
            public ValveLimits()
                {
                _PCVPressLockedTo = new SIBounds<uint>(7, 0);
                _PCVDTerm = new SIBounds<double>(10, 0);
                _VCVCurrentMax = new SIBounds<Current>(new Current(1), new Current(0));
                _VCVCurrentMin = new SIBounds<Current>(new Current(1), new Current(0));
                }
            }

        private class ValveParameters : ACB3_Parameters_103
            {
            public ValveParameters()
                {
                // Swaps in the narrowed limits and keeps the rest of parameter set 103.
                _Limits = new ValveLimits();
                }
            }

        [Fact]
        public void SettingsKeepToTheirOwnLimitsNotToTheirNeighbours()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Parameters = new ValveParameters(); // the VCV lock goes up to 14, the PCV I term up to 100, the VCV current bounds up to 3 A
                // Each value here exceeds its narrowed bound, so none is sent and DTerm stays at
                // its starting 0.
                rig.Acb3.PCV.PressLockedTo = 10;
                rig.Acb3.PCV.DTerm = 50;
                rig.Acb3.VCV.MaxControlCurrent = new Current(2);
                rig.Acb3.VCV.MinControlCurrent = new Current(2);
                Assert.False(rig.Board.Received.ContainsKey(106));
                Assert.False(rig.Board.Received.ContainsKey(130));
                Assert.False(rig.Board.Received.ContainsKey(151));
                Assert.Equal(0.0, rig.Acb3.PCV.DTerm);
                }
            }

        [Fact]
        public void PCVAndVCVReadTheirFeedbackWithTheirOwnCommands()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[6] = "1.25";
                rig.Board.Replies[18] = "6.5";
                rig.Board.Replies[31] = "2.75";
                rig.Board.Replies[7] = "0.75";
                rig.Board.Replies[19] = "7.5";
                rig.Board.Replies[30] = "3.5";
                // The && chain stops at the first failed read, so each valve's line passes only if
                // all three reads succeed. The PCV reads on commands 6, 18 and 31, and the VCV
                // reads on 7, 19 and 30.
                Assert.True(rig.Acb3.PCV.RdCurrent && rig.Acb3.PCV.RdVoltage && rig.Acb3.PCV.RdResistance);
                Assert.True(rig.Acb3.VCV.RdCurrent && rig.Acb3.VCV.RdVoltage && rig.Acb3.VCV.RdResistance);

                Assert.Equal(1.25, rig.Acb3.PCV.current.GetValueAs(Current.Units.Amp));
                Assert.Equal(6.5, rig.Acb3.PCV.voltage.GetValueAs(Voltage.Units.Volt));
                Assert.Equal(new Resistance(2.75), rig.Acb3.PCV.Resistance);
                Assert.Equal(0.75, rig.Acb3.VCV.current.GetValueAs(Current.Units.Amp));
                Assert.Equal(7.5, rig.Acb3.VCV.voltage.GetValueAs(Voltage.Units.Volt));
                Assert.Equal(new Resistance(3.5), rig.Acb3.VCV.Resistance);
                }
            }

        [Fact]
        public void PCVControlSettingsAreSentInTheBoardsFormAndKeptOutPastTheirLimits()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.PCV.frequency = new Frequency(1500);
                rig.Acb3.PCV.Demand = new Current(1.25);
                rig.Acb3.PCV.OnPercent = 90.5;
                rig.Acb3.PCV.OnPercentPreload = 80;
                rig.Acb3.PCV.PressLockedTo = 3;
                rig.Acb3.PCV.DTerm = 0.5;
                Assert.Equal("1500", rig.Board.Received[119]);
                Assert.Equal("1.25", rig.Board.Received[123]);
                Assert.Equal("90.5", rig.Board.Received[121]);
                Assert.Equal("80", rig.Board.Received[116]);
                Assert.Equal("3", rig.Board.Received[106]);
                Assert.Equal("0.5", rig.Board.Received[130]);

                // Each of these values is past its limit, so none is sent and PTerm never reaches
                // command 128. The stored frequency and on-percent keep their earlier values.
                rig.Acb3.PCV.frequency = new Frequency(2001);
                rig.Acb3.PCV.Demand = new Current(3.5);
                rig.Acb3.PCV.OnPercent = 96;
                rig.Acb3.PCV.PTerm = 101;
                Assert.Equal("1500", rig.Board.Received[119]);
                Assert.Equal("1.25", rig.Board.Received[123]);
                Assert.Equal("90.5", rig.Board.Received[121]);
                Assert.False(rig.Board.Received.ContainsKey(128));
                Assert.Equal(1500, rig.Acb3.PCV.frequency.GetValueAs(Frequency.Units.Hertz));
                Assert.Equal(90.5, rig.Acb3.PCV.OnPercent);
                }
            }

        [Fact]
        public void VCVCurrentBoundsAreSentMinThenMaxOnlyInsideTheirLimits()
            {
            using (TestRig rig = new TestRig())
                {
                // The arguments are passed max then min, but the board receives min then max on
                // command 107.
                Assert.True(rig.Acb3.VCV.WrtCurrentBounds(new Current(1.5), new Current(0.2)));
                Assert.Equal("0.2,1.5", rig.Board.Received[107]);

                // A 3.5 A maximum is out of bounds, so the call returns false, sends nothing, and
                // leaves MaxCurrent at the 1.5 A from the earlier write.
                Assert.False(rig.Acb3.VCV.WrtCurrentBounds(new Current(3.5), new Current(0.2)));
                Assert.Equal("0.2,1.5", rig.Board.Received[107]);
                Assert.Equal(1.5, rig.Acb3.VCV.MaxCurrent.GetValueAs(Current.Units.Amp));
                }
            }

        [Fact]
        public void VCVControlSettingsAreSentInTheBoardsForm()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.VCV.PressLockedTo = 5;
                // True goes out as 1 on command 162.
                rig.Acb3.VCV.CalibrationMode = true;
                rig.Acb3.VCV.frequency = new Frequency(800);
                rig.Acb3.VCV.OnPercent = 85;
                rig.Acb3.VCV.Demand = new Current(0.6);
                rig.Acb3.VCV.ITerm = 0.45;
                Assert.Equal("5", rig.Board.Received[105]);
                Assert.Equal("1", rig.Board.Received[162]);
                Assert.Equal("800", rig.Board.Received[118]);
                Assert.Equal("85", rig.Board.Received[120]);
                Assert.Equal("0.6", rig.Board.Received[122]);
                Assert.Equal("0.45", rig.Board.Received[126]);
                Assert.True(rig.Acb3.VCV.CalibrationMode);

                rig.Acb3.VCV.ITerm = 101;
                Assert.Equal("0.45", rig.Board.Received[126]);
                }
            }

        [Fact]
        public void VCVCurrentControlSettingsGoOnCommand151WithTheirIndex()
            {
            using (TestRig rig = new TestRig())
                {
                // Command 151 carries an index and then a value. The indexes are 0 for the motor
                // maximum as a percentage, 2 for current-to-flow inversion, 3 for the maximum
                // control current and 6 for the lower pressure step.
                rig.Acb3.VCV.MotorMax = new Fraction(110, Fraction.Units.Percent);
                Assert.Equal("0,110", rig.Board.Received[151]);
                // The inversion flag is sent inverted, with false going out as 1 and true as 0,
                // while the property reads back what was set.
                rig.Acb3.VCV.InverseCurrentToFlow = false;
                Assert.Equal("2,1", rig.Board.Received[151]);
                Assert.False(rig.Acb3.VCV.InverseCurrentToFlow);
                rig.Acb3.VCV.InverseCurrentToFlow = true;
                Assert.Equal("2,0", rig.Board.Received[151]);
                rig.Acb3.VCV.MaxControlCurrent = new Current(0.85);
                Assert.Equal("3,0.85", rig.Board.Received[151]);
                rig.Acb3.VCV.LowerPressureStep = new Current(0.003);
                Assert.Equal("6,0.003", rig.Board.Received[151]);

                // 0.3 A is outside the upper step's limit, so command 151 still shows the last
                // write. The step keeps 0.002 A, a value this test never wrote.
                rig.Acb3.VCV.UpperPressureStep = new Current(0.3);
                Assert.Equal("6,0.003", rig.Board.Received[151]);
                Assert.Equal(0.002, rig.Acb3.VCV.UpperPressureStep.GetValueAs(Current.Units.Amp));
                }
            }
        }
    }
