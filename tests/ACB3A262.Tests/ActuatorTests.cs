using System;
using Torvomex.ACB3A262;
using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class ActuatorTests
        {
        [Fact]
        public void DelayAndWidthSendMicrosecondsWithTheChannel()
            {
            using (TestRig rig = new TestRig())
                {
                // Actuator index 1 is sent as channel 2, and 2.5 ms goes out as 2500 because the
                // figure is sent in microseconds.
                rig.Acb3.Actuator[1].Delay = new Time(2.5, Time.Units.mSecond);
                Assert.Equal("2,2500", rig.Board.Received[111]);
                rig.Acb3.Actuator[1].Width = new Time(1500, Time.Units.microSecond);
                Assert.Equal("2,1500", rig.Board.Received[141]);
                Assert.Equal(1500, rig.Acb3.Actuator[1].Width.GetValueAs(Time.Units.microSecond));
                }
            }

        [Fact]
        public void WidthZeroIsTheDisableAndAWidthPastItsLimitIsNotSent()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Actuator[0].Width = new Time(0, Time.Units.microSecond); // under the limit's 100 us, yet sent
                Assert.Equal("1,0", rig.Board.Received[141]);

                // 23000 us is past the width limit, so the earlier "1,0" stays recorded and the
                // property still reads 0.
                rig.Acb3.Actuator[0].Width = new Time(23000, Time.Units.microSecond);
                Assert.Equal("1,0", rig.Board.Received[141]);
                Assert.Equal(0, rig.Acb3.Actuator[0].Width.GetValueAs(Time.Units.microSecond));
                }
            }

        [Fact]
        public void PeriodFrequencyAndSpeedEachSendTheirFigureAndKeepTheOthersInStep()
            {
            using (TestRig rig = new TestRig())
                {
                // 500 ms is sent as 500000 us; the 2 Hz and 120 rpm follow as 1000/500 and 2 x 60.
                AssertWriteKeepsInStep(rig, a => a.Period = new Time(500, Time.Units.mSecond), 142, "1,500000", 500, 2, 120);
                AssertWriteKeepsInStep(rig, a => a.CycleFrequency = new Frequency(4), 143, "1,4", 250, 4, 240);
                // 180 rpm is 3 Hz, so the period is 1000/3 ms; comparing to 9 decimals absorbs the
                // repeating fraction.
                AssertWriteKeepsInStep(rig, a => a.Speed = new EventRate(180), 144, "1,180", 1000.0 / 3, 3, 180);

                // Refused, so the board still holds the 180 from the write before, and speed keeps
                // that value.
                rig.Acb3.Actuator[0].Speed = new EventRate(100); // under 120 rpm
                Assert.Equal("1,180", rig.Board.Received[144]);
                Assert.Equal(180, rig.Acb3.Actuator[0].Speed.GetValueAs(EventRate.Units.PerMinute), 9);
                }
            }

        /// <summary>
        /// Applies one write to channel index 0, then checks the arguments recorded for cmd and
        /// that period, frequency and speed all agree with the written figure.
        /// </summary>
        private static void AssertWriteKeepsInStep(TestRig rig, Action<ACB3_A262.ACB3_Actuator> write, int cmd, string sent, double periodMs, double hertz, double rpm)
            {
            write(rig.Acb3.Actuator[0]);
            Assert.Equal(sent, rig.Board.Received[cmd]);
            Assert.Equal(periodMs, rig.Acb3.Actuator[0].Period.GetValueAs(Time.Units.mSecond), 9);
            Assert.Equal(hertz, rig.Acb3.Actuator[0].CycleFrequency.GetValueAs(Frequency.Units.Hertz), 9);
            Assert.Equal(rpm, rig.Acb3.Actuator[0].Speed.GetValueAs(EventRate.Units.PerMinute), 9);
            }

        [Fact]
        public void DriveSettingsAreSentInsideTheirLimitsAndKeptOutPastThem()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Actuator[1].MaxChargeVolts = new Voltage(150);
                // 12.46 A is sent as 12.5, rounded to one decimal place.
                rig.Acb3.Actuator[1].ChargeCurrent = new Current(12.46);
                rig.Acb3.Actuator[1].PeakDuration = new Time(500, Time.Units.microSecond);
                // This timeout and the closed-loop flag (command 163) are sent without a channel
                // number, while ResponseTimeStart sends its value before the channel.
                rig.Acb3.Actuator[1].MaxChargePhaseTout = new Time(300, Time.Units.microSecond);
                rig.Acb3.Actuator[1].PiezoVoltageClosedLoopControl = true;
                rig.Acb3.Actuator[1].ResponseTimeStart = 3;
                rig.Acb3.Actuator[1].DefaultCharecteristics = 5;
                Assert.Equal("2,150", rig.Board.Received[135]);
                Assert.Equal("2,12.5", rig.Board.Received[136]);
                Assert.Equal("2,500", rig.Board.Received[140]);
                Assert.Equal("300", rig.Board.Received[164]);
                Assert.Equal("1", rig.Board.Received[163]);
                Assert.Equal("3,2", rig.Board.Received[112]);
                Assert.Equal("5", rig.Board.Received[145]);

                // Each of these is past its limit: 186 V leaves 150 recorded, the 1501 us charge
                // timeout is never sent at all, and response time 5 keeps 3.
                rig.Acb3.Actuator[1].MaxChargeVolts = new Voltage(186);
                rig.Acb3.Actuator[1].ChargeTout = new Time(1501, Time.Units.microSecond);
                rig.Acb3.Actuator[1].ResponseTimeStart = 5;
                Assert.Equal("2,150", rig.Board.Received[135]);
                Assert.False(rig.Board.Received.ContainsKey(137));
                Assert.Equal("3,2", rig.Board.Received[112]);
                Assert.Equal(150, rig.Acb3.Actuator[1].MaxChargeVolts.GetValueAs(Voltage.Units.Volt));
                Assert.Equal(3u, rig.Acb3.Actuator[1].ResponseTimeStart);
                }
            }

        [Fact]
        public void EachChannelReadsItsVoltageAndCurrentWithItsOwnCommands()
            {
            using (TestRig rig = new TestRig())
                {
                // Channel index 0 reads through commands 12 and 13 and index 1 through 15 and 16;
                // the replies are decimal text with '.' as the separator.
                rig.Board.Replies[12] = "140";
                rig.Board.Replies[13] = "12.5";
                rig.Board.Replies[15] = "130";
                rig.Board.Replies[16] = "11.5";

                // The Rd properties perform the reads and report success; the parsed values are
                // then checked through voltage and current.
                Assert.True(rig.Acb3.Actuator[0].Rdvoltage && rig.Acb3.Actuator[0].Rdcurrent);
                Assert.True(rig.Acb3.Actuator[1].Rdvoltage && rig.Acb3.Actuator[1].Rdcurrent);

                Assert.Equal(140, rig.Acb3.Actuator[0].voltage.GetValueAs(Voltage.Units.Volt));
                Assert.Equal(12.5, rig.Acb3.Actuator[0].current.GetValueAs(Current.Units.Amp));
                Assert.Equal(130, rig.Acb3.Actuator[1].voltage.GetValueAs(Voltage.Units.Volt));
                Assert.Equal(11.5, rig.Acb3.Actuator[1].current.GetValueAs(Current.Units.Amp));
                }
            }
        }
    }
