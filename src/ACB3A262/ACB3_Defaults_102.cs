/*
 * Sets a literal starting value, with its unit, for every field of an ACB3_Defaults object when
 * the object is constructed. ACB3_Parameters_102 creates this object next to an ACB3_Limits_102.
 * Each default here whose field name also appears in that class lies inside or on the bound pair
 * set there. For example, _CommsTimeOut starts at 20 s against its 1 s to 255 s range.
 */
namespace Torvomex.ACB3A262
{
	///<summary>
	///<para>
	///ACB3 Factory settings.
	///</para>
	///</summary>
	public class ACB3_Defaults_102 : ACB3_Defaults
	{
		/// <summary>Initializes a new instance of the ACB3_Defaults_102 class.</summary>
		public ACB3_Defaults_102()
		{
_FirmwareRef = "?ACB3";
_FirmwareVersion = "?.??";
_PCBAssemblyRef = "????";
_PCBIssueModRef = "???";
_PCBSerialRef = "???";
_CommsTimeOut = new Torvomex.Library.Time (20,Torvomex.Library.Time.Units.s);
_PumpCableID = 0;
_InjCableID = 0;
_PumpCableVolts = new Torvomex.Library.Voltage (0.0,Torvomex.Library.Voltage.Units.V);
_InjCableVolts = new Torvomex.Library.Voltage (0.0,Torvomex.Library.Voltage.Units.V);
_Dig2_PWM = 0.0;
_VCVPressLockedTo = 0;
_PCVPressLockedTo = 0;
_VCVMinCurrent = new Torvomex.Library.Current (0.0,Torvomex.Library.Current.Units.A);
// The 1.5 A ceiling is half of the 3 A upper bound that ACB3_Limits_102 allows, and the 0 A
// minimum sits on the lower bound.
_VCVMaxCurrent = new Torvomex.Library.Current (1.5,Torvomex.Library.Current.Units.A);
_VCVFrequency = new Torvomex.Library.Frequency (1000.0,Torvomex.Library.Frequency.Units.Hz);
_PCVFrequency = new Torvomex.Library.Frequency (1000.0,Torvomex.Library.Frequency.Units.Hz);
_VCVCurrentDemand = new Torvomex.Library.Current (0.0,Torvomex.Library.Current.Units.A);
_PCVCurrentDemand = new Torvomex.Library.Current (0.0,Torvomex.Library.Current.Units.A);
_VCVCurrent = new Torvomex.Library.Current (0.0,Torvomex.Library.Current.Units.A);
_PCVCurrent = new Torvomex.Library.Current (0.0,Torvomex.Library.Current.Units.A);
// All three on-percent fields start at 95.0, which is the top of their 0.0 to 95.0 bound in
// ACB3_Limits_102.
_PCVOnPercent = 95.0;
_PCVOnPercentPreload = 95.0;
_VCVOnPercent = 95.0;
_VCVPTerm = 0.1;
_VCVITerm = 0.4;
_VCVDTerm = 0.0;
_VCVMotorMax = new Torvomex.Library.Fraction (100.0,Torvomex.Library.Fraction.Units.Percent);
_VCVMotorMin = new Torvomex.Library.Fraction (90.0,Torvomex.Library.Fraction.Units.Percent);
// The 0.55 A to 0.8 A window spans 0.25 A. That equals 125 of the 0.002 A upper steps, or about 83
// of the 0.003 A lower steps.
_VCVCurrentMax = new Torvomex.Library.Current (0.8,Torvomex.Library.Current.Units.A);
_VCVCurrentMin = new Torvomex.Library.Current (0.55,Torvomex.Library.Current.Units.A);
_VCVCUpperStep = new Torvomex.Library.Current (0.002,Torvomex.Library.Current.Units.A);
_VCVCLowerStep = new Torvomex.Library.Current (0.003,Torvomex.Library.Current.Units.A);
_VCVInverseCurrentToFlow = true;
_PCVPTerm = 0.2;
_PCVITerm = 0.15;
_PCVDTerm = 0.0;
_VCVResistance = new Torvomex.Library.Resistance (0.0,Torvomex.Library.Resistance.Units.Ohm);
_PCVResistance = new Torvomex.Library.Resistance (0.0,Torvomex.Library.Resistance.Units.Ohm);
_InjPowerSupply = new Torvomex.Library.Voltage (0.0,Torvomex.Library.Voltage.Units.V);
_CycleCount = 0;
_InjSelect = 0;
_InjEnable = false;
_TriggerSource = 1;
					// A new uint array starts with all ten slots at zero. The writes that follow
					// give each slot an explicit value: slots 0, 2, 3 and 4 hold 2, and the other
					// six hold 0.
					_DigitalOut = new uint[10];
					_DigitalOut[0] = 2;
					_DigitalOut[1] = 0;
					_DigitalOut[2] = 2;
					_DigitalOut[3] = 2;
					_DigitalOut[4] = 2;
					_DigitalOut[5] = 0;
					_DigitalOut[6] = 0;
					_DigitalOut[7] = 0;
					_DigitalOut[8] = 0;
					_DigitalOut[9] = 0;
_Load = 0.0;
_SpeedFeedBack = new Torvomex.Library.Speed (0.0,Torvomex.Library.Speed.Units.RPM);
_MaxMotorCurrent = new Torvomex.Library.Current (5.8,Torvomex.Library.Current.Units.A);
// 140 V is below the 185 V ceiling. Both charge timeouts start at 500 us, which is the upper bound
// of the 40 us to 500 us range given for _MaxPiezoChargeTout.
_PiezoMaxChargeVolts = new Torvomex.Library.Voltage (140.0,Torvomex.Library.Voltage.Units.V);
_PiezoChargeTout = new Torvomex.Library.Time (500,Torvomex.Library.Time.Units.us);
_MaxPiezoChargeTout = new Torvomex.Library.Time (500,Torvomex.Library.Time.Units.us);
_MaxPiezoChargeToutLimits = new Torvomex.Library.Time (100,Torvomex.Library.Time.Units.us);
_InjTriggerDelay = new Torvomex.Library.Time (0,Torvomex.Library.Time.Units.us);
// The 400 ms period and the 2 Hz frequency each sit exactly on the lower bound of their ranges
// (400 ms to 50000 ms, and 2 Hz to 50 Hz).
_InjCyclePeriod = new Torvomex.Library.Time (400.0,Torvomex.Library.Time.Units.ms);
_InjCycleFreq = new Torvomex.Library.Frequency (2.0,Torvomex.Library.Frequency.Units.Hz);
// 180 rpm is three events per second, inside the 120 rpm to 3000 rpm range. The 1500 rpm synch
// speed equals its upper bound.
_InjSpeed = new Torvomex.Library.EventRate (180.0,Torvomex.Library.EventRate.Units.Rpm);
_InjSynchSpeed = new Torvomex.Library.EventRate (1500.0,Torvomex.Library.EventRate.Units.Rpm);
_ResponseThreshold = new Torvomex.Library.Voltage (6.0,Torvomex.Library.Voltage.Units.V);
_SPMMinDrainTime = new Torvomex.Library.Time (3.0,Torvomex.Library.Time.Units.s);
_InjWidth = new Torvomex.Library.Time (1000,Torvomex.Library.Time.Units.us);
// A gain of 1.0 lies midway in the 0.8 to 1.2 band.
_InjCurrentGainDemand = 1.0;
_Dig2_PWMFreq = new Torvomex.Library.Frequency (1000.0,Torvomex.Library.Frequency.Units.Hz);
_CommsWatchDogTmOut = new Torvomex.Library.Time (0.0,Torvomex.Library.Time.Units.s);
_Pressure = new Torvomex.Library.Pressure (0.0,Torvomex.Library.Pressure.Units.bar);
_Mode = 0;
_Demand = new Torvomex.Library.Pressure (0,Torvomex.Library.Pressure.Units.bar);
// 12 V is the lower edge of the 12 V to 24 V range that ACB3_Limits_102 gives _PumpSupplyVoltage.
// The 2825 bar _TripThreshold is 175 bar under the 3000 bar ceiling set for _RailPressDemand.
_PumpSupply = new Torvomex.Library.Voltage (12.0,Torvomex.Library.Voltage.Units.V);
_TripThreshold = new Torvomex.Library.Pressure (2825.0,Torvomex.Library.Pressure.Units.bar);
_SPMMinDrainTime = new Torvomex.Library.Time (3.0,Torvomex.Library.Time.Units.s);
_MinimumNOP = new Torvomex.Library.Pressure (100.0,Torvomex.Library.Pressure.Units.bar);
_PistonPreTravel = new Torvomex.Library.Distance (0.45,Torvomex.Library.Distance.Units.mm);
_MinFlyingStarts = new Torvomex.Library.Natural (3,Torvomex.Library.Natural.Units.Number);
_MaxFlyingStarts = new Torvomex.Library.Natural (38,Torvomex.Library.Natural.Units.Number);
_PistonDrainPoint = new Torvomex.Library.Distance (60.0,Torvomex.Library.Distance.Units.mm);
_PistonReturnPoint = new Torvomex.Library.Distance (5.0,Torvomex.Library.Distance.Units.mm);
_PistonArea = 200.0;
// 50 shots is the middle of the 1 to 100 range. The Delivery threshold of (1.0, 0.0) equals the
// lower bound of its pair.
_ShotCount = new Torvomex.Library.Natural (50.0,Torvomex.Library.Natural.Units.Number);
_ReponseTimeEnabled = 0;
_ReponseTimeThreshold = new Torvomex.Library.Delivery (1.0,0.0,Torvomex.Library.Delivery.Units.us);
_AirCoolingUpperThreshold = new Torvomex.Library.Temperature (40.0,Torvomex.Library.Temperature.Units.DegC);
		}
	} // ACB3_Defaults_102
} // Torvomex.ACB3A262
