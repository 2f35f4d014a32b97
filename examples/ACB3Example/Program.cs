// The library's example: a test-rig program that starts the board stand-in, opens the link to it,
// drives the board through ACB3_A262 and prints what the driver made of the board's replies.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ACB3Board;
using HDevIoLib;
using Torvomex.ACB3A262;
using Torvomex.Library;

using (BoardStandIn board = new BoardStandIn())
using (TcpClient client = new TcpClient())
    {
    // what the board will answer: its rail pressure in bar, and a feedback image of 68 fields
    board.Replies[9] = "1234.5";
    string[] image = new[] { "ACB3", "V2.15", "A262", "B", "0042", "8400", "Ready" }
        .Concat(Enumerable.Repeat("0", 13)).Concat(new[] { "1" })     // digital inputs, highest channel first
        .Concat(new[] { "0.75", "1.2", "3", "1480", "38.5", "4.2" })  // PCV and VCV current, injector cable, rail, tank temperature, motor current
        .Concat(Enumerable.Repeat("0", 40)).Concat(new[] { "1490" })  // 40 more fields, then the rail pressure once more
        .ToArray();
    board.Replies[1] = string.Join(",", image);

    client.Connect(IPAddress.Loopback, board.Port);
    ACB3_A262 acb3 = new ACB3_A262(new DevAPI(client.GetStream()));
    acb3.Parameters = new ACB3_Parameters_103();

    acb3.Rail.Demand = new Pressure(1500, Pressure.Units.Bar);
    Console.WriteLine("Rail demand sent: " + board.Received[124] + " bar, kept: " + acb3.Rail.Demand.GetValueAs(Pressure.Units.Bar) + " bar");

    if (acb3.Rail.RdRailPressure)
        Console.WriteLine("Rail pressure read: " + acb3.Rail.RailPress.GetValueAs(Pressure.Units.mBar) + " mbar");

    if (acb3.ReadFeedbackImage())
        {
        Console.WriteLine("Firmware: " + acb3.Board.FirmwareRef + " " + acb3.Board.FirmwareVersion + " (version " + acb3.Board.FirmwareVersionNumber + ")");
        Console.WriteLine("Status word: 0x" + acb3.Status.StatusWord.ToString("X") + ", reset complete: " + acb3.Status.ResetComplete + ", message: " + acb3.Status.Message);
        Console.WriteLine("Tank level OK (channel 1): " + acb3.IO.TankLevelOK);
        Console.WriteLine("Tank temperature: " + acb3.Tank.FuelTemp.GetValueAs(Temperature.Units.Celsius) + " degC, motor current: " + acb3.Motor.Current.GetValueAs(Current.Units.Amp) + " A");
        Console.WriteLine("Rail pressure in the image: " + acb3.Rail.RailPress.GetValueAs(Pressure.Units.Bar) + " bar");
        }
    }
