using System;
using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class InjectorTests
        {
        [Fact]
        public void ReadsFillTheFourInjectorsFromOneReply()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[32] = "1.1,1.2,1.3,1.4";
                rig.Board.Replies[33] = "0.5,0.6,0.7,0.8";
                rig.Board.Replies[34] = " 101, 102 ,103,104";

                Assert.True(rig.Acb3.Injector.RdResistance);
                Assert.True(rig.Acb3.Injector.RdInductance);
                Assert.True(rig.Acb3.Injector.RdCapacitance);
                Assert.True(rig.Acb3.Injector.RdResponse);

                Assert.Equal(new[] { new Resistance(1.1), new Resistance(1.2), new Resistance(1.3), new Resistance(1.4) }, rig.Acb3.Injector.resistance);
                Inductance l = new Inductance();
                l.SetValueTo(0.8, Inductance.Units.milliHenry);
                Assert.Equal(l, rig.Acb3.Injector.inductance[3]);
                Capacitance c = new Capacitance();
                c.SetValueTo(0.6, Capacitance.Units.nanoFarad);
                Assert.Equal(c, rig.Acb3.Injector.capacitance[1]);
                Assert.Equal(new[] { 101.0, 102, 103, 104 }, Array.ConvertAll(rig.Acb3.Injector.Response, t => t.GetValueAs(Time.Units.microSecond)));
                }
            }

        [Fact]
        public void OneNumberReadsTakeTheBoardsUnits()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[8] = "250";    // SPM in mbar
                rig.Board.Replies[23] = "900";   // rise time timeout in us
                rig.Board.Replies[35] = "1234";
                rig.Board.Replies[11] = "3.5";

                Assert.True(rig.Acb3.Injector.RdSPMPressure);
                Assert.True(rig.Acb3.Injector.RdTimeOut);
                Assert.True(rig.Acb3.Injector.RdCycle);
                Assert.True(rig.Acb3.Injector.RdRamPos);

                Assert.Equal(0.25, rig.Acb3.Injector.SPM.GetValueAs(Pressure.Units.Bar), 9);
                Assert.Equal(0.9, rig.Acb3.Injector.RiseTimeTout.GetValueAs(Time.Units.mSecond), 9);
                Assert.Equal(1234, rig.Acb3.Injector.CycleCount);
                Assert.Equal(3.5, rig.Acb3.Injector.RamPos.GetValueAs(Distance.Units.mm));
                }
            }

        [Fact]
        public void NOPInfoParsesSixFieldsAndFailsOnFive()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[38] = "2.5, 350, 0.12, 40, 1.5, 8.25";
                Assert.True(rig.Acb3.Injector.NOPInfo);
                Assert.Equal(2.5, rig.Acb3.Injector.SpringRate);
                Assert.Equal(350, rig.Acb3.Injector.NOP.GetValueAs(Pressure.Units.Bar));
                Assert.Equal(0.12, rig.Acb3.Injector.RamDisp.GetValueAs(Distance.Units.mm));
                Assert.Equal(40, rig.Acb3.Injector.RamPreload.GetValueAs(Pressure.Units.Bar));
                Assert.Equal(1.5, rig.Acb3.Injector.NozzleRespTime.GetValueAs(Time.Units.mSecond), 9);
                Assert.Equal(8.25, rig.Acb3.Injector.InjQuantity.GetValueAs(Delivery.Units.mm3, 3));

                rig.Board.Replies[38] = "3.5, 360, 0.13, 41, 1.6";
                Assert.False(rig.Acb3.Injector.NOPInfo);
                Assert.Equal(2.5, rig.Acb3.Injector.SpringRate);
                }
            }

        [Fact]
        public void InjQuantityUnderATenthReadsAsZero()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[29] = "0.1";
                Assert.True(rig.Acb3.Injector.RdInjQuantity);
                Assert.Equal(0.1, rig.Acb3.Injector.InjQuantity.GetValueAs(Delivery.Units.mm3, 3));

                rig.Board.Replies[29] = "0.09";
                Assert.True(rig.Acb3.Injector.RdInjQuantity);
                Assert.Equal(0, rig.Acb3.Injector.InjQuantity.GetValueAs(Delivery.Units.mm3, 3));
                }
            }

        [Fact]
        public void PSExpectedRailVoltageStepsToTheSupplysLevels()
            {
            using (TestRig rig = new TestRig())
                {
                Func<double, double> expected = v => rig.Acb3.Injector.PSExpectedRailVoltage(new Voltage(v)).GetValueAs(Voltage.Units.Volt);
                Assert.Equal(185, expected(185));
                Assert.Equal(85, expected(100));
                Assert.Equal(50, expected(84));
                Assert.Equal(24, expected(30));
                Assert.Equal(16, expected(16));
                Assert.Equal(12, expected(12));
                Assert.Equal(0, expected(10));
                }
            }

        [Fact]
        public void SettingsAreSentInsideTheirLimitsAndKeptOutPastThem()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Injector.Select = new uint[] { 1, 3 };
                rig.Acb3.Injector.Enable = true;
                rig.Acb3.Injector.PowerSupplyDmnd = new Voltage(85.4);
                rig.Acb3.Injector.ResponseThreshold = new Voltage(6.5);
                rig.Acb3.Injector.MinimumNOP = new Pressure(150);
                rig.Acb3.Injector.AirCoolingUpperThreshold = new Temperature(45);
                Assert.True(rig.Acb3.Injector.DefaultSettings(5));
                Assert.Equal("1,3", rig.Board.Received[146]);
                Assert.Equal("1", rig.Board.Received[147]);
                Assert.Equal("85", rig.Board.Received[150]);
                Assert.Equal("6.5", rig.Board.Received[115]);
                Assert.Equal("150", rig.Board.Received[148]);
                Assert.Equal("45.0", rig.Board.Received[172]);
                Assert.Equal("5", rig.Board.Received[145]);

                rig.Acb3.Injector.Select = new uint[] { 5, 0 };
                rig.Acb3.Injector.PowerSupplyDmnd = new Voltage(186);
                rig.Acb3.Injector.RamControlMode = 3;
                Assert.False(rig.Acb3.Injector.DefaultSettings(17));
                Assert.Equal("1,3", rig.Board.Received[146]);
                Assert.Equal("85", rig.Board.Received[150]);
                Assert.False(rig.Board.Received.ContainsKey(131));
                Assert.Equal("5", rig.Board.Received[145]);
                Assert.Equal(new uint[] { 1, 3 }, rig.Acb3.Injector.Select);
                Assert.Equal(85.4, rig.Acb3.Injector.PowerSupplyDmnd.GetValueAs(Voltage.Units.Volt));
                }
            }
        }
    }
