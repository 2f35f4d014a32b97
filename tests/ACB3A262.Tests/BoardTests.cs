using System;
using Torvomex.Library;
using Xunit;

namespace ACB3A262.Tests
    {
    public class BoardTests
        {
        [Fact]
        public void RdFirmwareAndRdIssueReadTheBoardsReferences()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[2] = "ACB3A262,V2.15,A262,C,S1234";
                rig.Board.Replies[20] = "4";

                Assert.True(rig.Acb3.Board.RdFirmware());
                Assert.True(rig.Acb3.Board.RdIssue);

                Assert.Equal("ACB3A262", rig.Acb3.Board.FirmwareRef);
                Assert.Equal("V2.15", rig.Acb3.Board.FirmwareVersion);
                Assert.Equal(2.15, rig.Acb3.Board.FirmwareVersionNumber);
                Assert.Equal("A262", rig.Acb3.Board.PCBAssemblyRef);
                Assert.Equal("C", rig.Acb3.Board.PCBIssueModRef);
                Assert.Equal("S1234", rig.Acb3.Board.PCBSerialRef);
                Assert.Equal(4u, rig.Acb3.Board.IssueNumber);
                }
            }

        [Fact]
        public void FirmwareOnTooFewFieldsGivesQuestionMarksAndNoReplyThrows()
            {
            using (TestRig rig = new TestRig())
                {
                Assert.False(rig.Acb3.Board.ParseFirmware("ACB3A262"));
                Assert.Equal("ACB3A262", rig.Acb3.Board.FirmwareRef);
                Assert.Equal("???", rig.Acb3.Board.FirmwareVersion);
                Assert.Equal("???", rig.Acb3.Board.PCBSerialRef);
                Assert.Equal(-1, rig.Acb3.Board.FirmwareVersionNumber);

                rig.Acb3.LinkTries = 1;
                rig.Link.RxTimeout = 200;
                rig.Board.Replies[2] = null;
                Assert.Throws<ArgumentOutOfRangeException>(() => rig.Acb3.Board.RdFirmware());
                }
            }

        [Fact]
        public void WritesSendTheirValueInTheBoardsForm()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Board.CommsTimeOut = new Time(30000, Time.Units.mSecond);
                Assert.Equal("30", rig.Board.Received[102]);

                rig.Acb3.Board.wrtPCBAssemblyRef = "A263";
                Assert.Equal("1A263", rig.Board.Received[198]);
                rig.Acb3.Board.wrtPCBIssueModRef = "D";
                Assert.Equal("2D", rig.Board.Received[198]);
                rig.Acb3.Board.wrtPCBSerialRef = "S99";
                Assert.Equal("3S99", rig.Board.Received[198]);
                Assert.Equal("A263", rig.Acb3.Board.PCBAssemblyRef);
                Assert.Equal("S99", rig.Acb3.Board.PCBSerialRef);

                Assert.True(rig.Acb3.Board.ResetProcessor());
                Assert.Equal("", rig.Board.Received[0]);
                rig.Acb3.Board.StartAutoPCBtest = true;
                Assert.Equal("1", rig.Board.Received[999]);
                Assert.True(rig.Acb3.Board.StartAutoPCBtest);
                }
            }

        [Fact]
        public void WatchdogAndBootModeAreSentOnlyInsideTheirLimits()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Acb3.Board.CommsWatchDogTimeOut = new Time(120);
                rig.Acb3.Board.ProcessorBootMode = 1;
                Assert.Equal("120", rig.Board.Received[113]);
                Assert.Equal("1", rig.Board.Received[199]);

                rig.Acb3.Board.CommsWatchDogTimeOut = new Time(3601);
                rig.Acb3.Board.ProcessorBootMode = 2;
                Assert.Equal("120", rig.Board.Received[113]);
                Assert.Equal("1", rig.Board.Received[199]);
                Assert.Equal(120, rig.Acb3.Board.CommsWatchDogTimeOut.GetValueAs(Time.Units.Second));
                Assert.Equal(1u, rig.Acb3.Board.ProcessorBootMode);
                }
            }

        [Fact]
        public void GenerateErrorForTestGivesOKOrTheComment()
            {
            using (TestRig rig = new TestRig())
                {
                Assert.Equal("OK", rig.Acb3.Board.GenerateErrorForTest("no error"));
                rig.Board.Replies[146] = "E7";
                Assert.Equal("no error", rig.Acb3.Board.GenerateErrorForTest("no error"));
                }
            }

        [Fact]
        public void CableReadsThePumpAndInjectorCableIDs()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[14] = "3";
                rig.Board.Replies[8] = "12";
                Assert.True(rig.Acb3.Cable.RdPumpID);
                Assert.True(rig.Acb3.Cable.RdInjID);
                Assert.Equal(3u, rig.Acb3.Cable.PumpID);
                Assert.Equal(12u, rig.Acb3.Cable.InjID);
                }
            }

        [Fact]
        public void DriveReadsTheSpeedInRpm()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[36] = "1450";
                Assert.True(rig.Acb3.Drive.RdSpeedFeedBack);
                Assert.Equal(new Speed(1450, Speed.Units.RPM), rig.Acb3.Drive.SpeedFeedBack);
                }
            }

        [Fact]
        public void LoadCellReadsTheLoad()
            {
            using (TestRig rig = new TestRig())
                {
                rig.Board.Replies[21] = "17.5";
                Assert.True(rig.Acb3.LoadCell.Rdload);
                Assert.Equal(17.5, rig.Acb3.LoadCell.Load);
                }
            }
        }
    }
