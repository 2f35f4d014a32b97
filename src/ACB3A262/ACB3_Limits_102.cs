/*
 * Builds the allowed range for each ACB3 setting when the object is constructed. Each range is
 * stored in an SIBounds whose first argument is the upper bound and whose second is the lower
 * bound, as the pairs 255 s / 1 s and 5 / 1 show. Most ranges use the same unit type as the value
 * they bound, while mode and selector fields use bare uint or double pairs. ACB3_Parameters_102
 * creates this object alongside ACB3_Defaults_102. Several of those defaults sit exactly on an
 * edge here, such as _PCVOnPercent at 95.0 and _InjCyclePeriod at 400 ms.
 */
namespace Torvomex.ACB3A262
{
	///<summary>
	///ACB3 specifications.
	///Set frequency 50 ~ 2000Hz.
	///</summary>
	public class ACB3_Limits_102 : ACB3_Limits
	{
		/// <summary>
		///	Initializes a new instance of the ACB3_Limits_102 class.
		///</summary>
		public ACB3_Limits_102()
		{
// The comms timeout may run from 1 s to 255 s, and ACB3_Defaults_102 starts it at 20 s.
_CommsTimeOut = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(255,Torvomex.Library.Time.Units.s), new Torvomex.Library.Time(1,Torvomex.Library.Time.Units.s));
// _Dig2_PWM is a bare fraction from 0.0 to 1.0. Its frequency, set further down, may run from 1 Hz
// to 20 kHz.
_Dig2_PWM = new Torvomex.Library.SIBounds<double>(1.0,0.0);
// Both pressure-lock selectors share the uint range 0 to 14.
_VCVPressLockedTo = new Torvomex.Library.SIBounds<uint>(14,0);
_PCVPressLockedTo = new Torvomex.Library.SIBounds<uint>(14,0);
// Every VCV and PCV current range in this class tops out at 3 A, except the two step sizes, which
// are capped at 0.25 A.
_VCVMinCurrent = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(3,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
_VCVMaxCurrent = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(3,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
// The latch mode runs from 0 to 3, and the pump control mode from 0 to 7, both as bare uint
// values.
_DigitalInLatchMode = new Torvomex.Library.SIBounds<uint>(3,0);
_CRPumpControlMode = new Torvomex.Library.SIBounds<uint>(7,0);
// Both valve frequencies share the 50 Hz to 2000 Hz range, which corresponds to periods from 20 ms
// down to 0.5 ms.
_VCVFrequency = new Torvomex.Library.SIBounds<Torvomex.Library.Frequency>(new Torvomex.Library.Frequency(2000.0,Torvomex.Library.Frequency.Units.Hz), new Torvomex.Library.Frequency(50.0,Torvomex.Library.Frequency.Units.Hz));
_PCVFrequency = new Torvomex.Library.SIBounds<Torvomex.Library.Frequency>(new Torvomex.Library.Frequency(2000.0,Torvomex.Library.Frequency.Units.Hz), new Torvomex.Library.Frequency(50.0,Torvomex.Library.Frequency.Units.Hz));
// All three on-percent ranges stop at 95.0, not 100.0.
_VCVOnPercent = new Torvomex.Library.SIBounds<double>(95.0,0.0);
_PCVOnPercent = new Torvomex.Library.SIBounds<double>(95.0,0.0);
_PCVOnPercentPreload = new Torvomex.Library.SIBounds<double>(95.0,0.0);
_VCVCurrentDemand = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(3,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
_PCVCurrentDemand = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(3,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
// Rail pressure demand runs from 0 to 3000 bar. _MinimumNOP further down is capped at 300 bar, one
// tenth of this.
_RailPressDemand = new Torvomex.Library.SIBounds<Torvomex.Library.Pressure>(new Torvomex.Library.Pressure(3000,Torvomex.Library.Pressure.Units.bar), new Torvomex.Library.Pressure(0,Torvomex.Library.Pressure.Units.bar));
_VCVPTerm = new Torvomex.Library.SIBounds<double>(100.0,0.0);
_VCVITerm = new Torvomex.Library.SIBounds<double>(100.0,0.0);
_VCVDTerm = new Torvomex.Library.SIBounds<double>(100.0,0.0);
// Both motor percentages may reach 150 %, so either one can be set above 100 %.
_VCVMotorMax = new Torvomex.Library.SIBounds<Torvomex.Library.Fraction>(new Torvomex.Library.Fraction(150.0,Torvomex.Library.Fraction.Units.Percent), new Torvomex.Library.Fraction(0.0,Torvomex.Library.Fraction.Units.Percent));
_VCVMotorMin = new Torvomex.Library.SIBounds<Torvomex.Library.Fraction>(new Torvomex.Library.Fraction(150.0,Torvomex.Library.Fraction.Units.Percent), new Torvomex.Library.Fraction(0.0,Torvomex.Library.Fraction.Units.Percent));
_VCVCurrentMax = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(3,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
_VCVCurrentMin = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(3,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
// The 0.25 A step cap equals the span between the 0.55 A and 0.8 A defaults for _VCVCurrentMin and
// _VCVCurrentMax.
_VCVCUpperStep = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(0.25,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
_VCVCLowerStep = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(0.25,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
_PCVPTerm = new Torvomex.Library.SIBounds<double>(100.0,0.0);
_PCVITerm = new Torvomex.Library.SIBounds<double>(100.0,0.0);
_PCVDTerm = new Torvomex.Library.SIBounds<double>(100.0,0.0);
_Load = new Torvomex.Library.SIBounds<double>(40.0,0.0);
_SpeedFeedBack = new Torvomex.Library.SIBounds<Torvomex.Library.Speed>(new Torvomex.Library.Speed(4000.0,Torvomex.Library.Speed.Units.RPM), new Torvomex.Library.Speed(0.0,Torvomex.Library.Speed.Units.RPM));
// The 5.8 A default motor current is under two fifths of this 15 A ceiling.
_MaxMotorCurrent = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(15.0,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
// 65535 equals 2^16 − 1.
_InjCycles = new Torvomex.Library.SIBounds<uint>(65535,0);
_TriggerSource = new Torvomex.Library.SIBounds<uint>(1,0);
// The piezo charge voltage and _InjPSUVoltage, further down, both top out at 185 V.
_PiezoMaxChargeVolts = new Torvomex.Library.SIBounds<Torvomex.Library.Voltage>(new Torvomex.Library.Voltage(185,Torvomex.Library.Voltage.Units.V), new Torvomex.Library.Voltage(0,Torvomex.Library.Voltage.Units.V));
_PiezoChargeCurrent = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(25.0,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
// _PiezoChargeTout may reach 1500 us, three times the 500 us ceiling of _MaxPiezoChargeTout.
_PiezoChargeTout = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(1500,Torvomex.Library.Time.Units.us), new Torvomex.Library.Time(0,Torvomex.Library.Time.Units.us));
_MaxPiezoChargeTout = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(500,Torvomex.Library.Time.Units.us), new Torvomex.Library.Time(40,Torvomex.Library.Time.Units.us));
// This range runs from 1 us to 200 us.
_MaxPiezoChargeToutLimits = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(200,Torvomex.Library.Time.Units.us), new Torvomex.Library.Time(1,Torvomex.Library.Time.Units.us));
// The 23 A peak ceiling is nearly twice the 12 A hold ceiling. The peak duration bound runs from
// 100 us to 1000 us.
_CoilPeakCurrent = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(23.0,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
_CoilHoldCurrent = new Torvomex.Library.SIBounds<Torvomex.Library.Current>(new Torvomex.Library.Current(12.0,Torvomex.Library.Current.Units.A), new Torvomex.Library.Current(0,Torvomex.Library.Current.Units.A));
_CoilPeakDuration = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(1000,Torvomex.Library.Time.Units.us), new Torvomex.Library.Time(100,Torvomex.Library.Time.Units.us));
// With a lower bound of 1, zero events lies outside this range.
_InjNumEvents = new Torvomex.Library.SIBounds<uint>(5,1);
// The delay is given in ms and runs from 0 to 2.5 s. The width, on the next line, runs from 100 us
// to 8 ms.
_InjDelay = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(2500.0,Torvomex.Library.Time.Units.ms), new Torvomex.Library.Time(0,Torvomex.Library.Time.Units.ms));
_InjWidth = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(8000,Torvomex.Library.Time.Units.us), new Torvomex.Library.Time(100,Torvomex.Library.Time.Units.us));
// The cycle period runs from 0.4 s to 50 s.
_InjCyclePeriod = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(50000.0,Torvomex.Library.Time.Units.ms), new Torvomex.Library.Time(400.0,Torvomex.Library.Time.Units.ms));
_InjCycleFreq = new Torvomex.Library.SIBounds<Torvomex.Library.Frequency>(new Torvomex.Library.Frequency(50.0,Torvomex.Library.Frequency.Units.Hz), new Torvomex.Library.Frequency(2.0,Torvomex.Library.Frequency.Units.Hz));
// 120 rpm to 3000 rpm equals 2 to 50 events per second, the same numbers as the _InjCycleFreq
// bounds above.
_InjSpeed = new Torvomex.Library.SIBounds<Torvomex.Library.EventRate>(new Torvomex.Library.EventRate(3000.0,Torvomex.Library.EventRate.Units.Rpm), new Torvomex.Library.EventRate(120.0,Torvomex.Library.EventRate.Units.Rpm));
_InjSynchSpeed = new Torvomex.Library.SIBounds<Torvomex.Library.EventRate>(new Torvomex.Library.EventRate(1500.0,Torvomex.Library.EventRate.Units.Rpm), new Torvomex.Library.EventRate(0.0,Torvomex.Library.EventRate.Units.Rpm));
// _SelectLimits and _ResponseStartLimits run from 0 to 4. _InjEnableEvents and _AnalogueInFeedback
// run from 0 to 1. _DefaultCharecteristics and _InjDefaultSettings run from 0 to 16.
_SelectLimits = new Torvomex.Library.SIBounds<uint>(4,0);
_InjEnableEvents = new Torvomex.Library.SIBounds<uint>(1,0);
_DefaultCharecteristics = new Torvomex.Library.SIBounds<uint>(16,0);
_ResponseStartLimits = new Torvomex.Library.SIBounds<uint>(4,0);
// The current gain demand is bounded at 1.0 plus or minus 0.2.
_InjCurrentGainDemand = new Torvomex.Library.SIBounds<double>(1.2,0.8);
_AnalogueInFeedback = new Torvomex.Library.SIBounds<uint>(1,0);
// The response threshold runs from 4.8 V to 12 V, and ACB3_Defaults_102 starts it at 6 V.
_ResponseThreshold = new Torvomex.Library.SIBounds<Torvomex.Library.Voltage>(new Torvomex.Library.Voltage(12.0,Torvomex.Library.Voltage.Units.V), new Torvomex.Library.Voltage(4.8,Torvomex.Library.Voltage.Units.V));
_InjPSUVoltage = new Torvomex.Library.SIBounds<Torvomex.Library.Voltage>(new Torvomex.Library.Voltage(185,Torvomex.Library.Voltage.Units.V), new Torvomex.Library.Voltage(0,Torvomex.Library.Voltage.Units.V));
// The pump supply runs from 12 V to 24 V.
_PumpSupplyVoltage = new Torvomex.Library.SIBounds<Torvomex.Library.Voltage>(new Torvomex.Library.Voltage(24.0,Torvomex.Library.Voltage.Units.V), new Torvomex.Library.Voltage(12.0,Torvomex.Library.Voltage.Units.V));
// _Slope and _Offset are the only ranges in this class that go below zero, each symmetric at 10000
// either side, with _Offset measured in bar.
_Slope = new Torvomex.Library.SIBounds<double>(10000.0,-10000.0);
_Offset = new Torvomex.Library.SIBounds<Torvomex.Library.Pressure>(new Torvomex.Library.Pressure(10000.0,Torvomex.Library.Pressure.Units.bar), new Torvomex.Library.Pressure(-10000.0,Torvomex.Library.Pressure.Units.bar));
_Dig2_PWMFreq = new Torvomex.Library.SIBounds<Torvomex.Library.Frequency>(new Torvomex.Library.Frequency(20000.0,Torvomex.Library.Frequency.Units.Hz), new Torvomex.Library.Frequency(1.0,Torvomex.Library.Frequency.Units.Hz));
// 3600 s is one hour.
_CommsWatchDogTmOut = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(3600.0,Torvomex.Library.Time.Units.s), new Torvomex.Library.Time(0.0,Torvomex.Library.Time.Units.s));
// _RamCtrlMode runs from 0 to 2, and _ProcessorBootMode, two lines down, from 0 to 1.
_RamCtrlMode = new Torvomex.Library.SIBounds<uint>(2,0);
_InjDefaultSettings = new Torvomex.Library.SIBounds<uint>(16,0);
// The drain time runs from 2 s to 60 s.
_SPMMinDrainTime = new Torvomex.Library.SIBounds<Torvomex.Library.Time>(new Torvomex.Library.Time(60.0,Torvomex.Library.Time.Units.s), new Torvomex.Library.Time(2.0,Torvomex.Library.Time.Units.s));
_MinimumNOP = new Torvomex.Library.SIBounds<Torvomex.Library.Pressure>(new Torvomex.Library.Pressure(300,Torvomex.Library.Pressure.Units.bar), new Torvomex.Library.Pressure(0,Torvomex.Library.Pressure.Units.bar));
_ProcessorBootMode = new Torvomex.Library.SIBounds<uint>(1,0);
// Pre-travel may reach 60 mm. The drain and return points below may reach 65 mm, which is 5 mm
// further.
_PistonPreTravel = new Torvomex.Library.SIBounds<Torvomex.Library.Distance>(new Torvomex.Library.Distance(60.0,Torvomex.Library.Distance.Units.mm), new Torvomex.Library.Distance(0.0,Torvomex.Library.Distance.Units.mm));
// Both flying-start counts share the range 0 to 7000 as Natural values.
_MinFlyingStarts = new Torvomex.Library.SIBounds<Torvomex.Library.Natural>(new Torvomex.Library.Natural(7000,Torvomex.Library.Natural.Units.Number), new Torvomex.Library.Natural(0,Torvomex.Library.Natural.Units.Number));
_MaxFlyingStarts = new Torvomex.Library.SIBounds<Torvomex.Library.Natural>(new Torvomex.Library.Natural(7000,Torvomex.Library.Natural.Units.Number), new Torvomex.Library.Natural(0,Torvomex.Library.Natural.Units.Number));
_PistonDrainPoint = new Torvomex.Library.SIBounds<Torvomex.Library.Distance>(new Torvomex.Library.Distance(65.0,Torvomex.Library.Distance.Units.mm), new Torvomex.Library.Distance(0.0,Torvomex.Library.Distance.Units.mm));
_PistonReturnPoint = new Torvomex.Library.SIBounds<Torvomex.Library.Distance>(new Torvomex.Library.Distance(65.0,Torvomex.Library.Distance.Units.mm), new Torvomex.Library.Distance(0.0,Torvomex.Library.Distance.Units.mm));
// _PistonArea is a plain double from 1.0 to 1000.0, with no unit type.
_PistonArea = new Torvomex.Library.SIBounds<double>(1000.0,1.0);
_ShotCount = new Torvomex.Library.SIBounds<Torvomex.Library.Natural>(new Torvomex.Library.Natural(100.0,Torvomex.Library.Natural.Units.Number), new Torvomex.Library.Natural(1.0,Torvomex.Library.Natural.Units.Number));
_ReponseTimeEnabled = new Torvomex.Library.SIBounds<uint>(1,0);
_ReponseTimeThreshold = new Torvomex.Library.SIBounds<Torvomex.Library.Delivery>(new Torvomex.Library.Delivery(200.0,0.0,Torvomex.Library.Delivery.Units.us), new Torvomex.Library.Delivery(1.0,0.0,Torvomex.Library.Delivery.Units.us));
// The angle runs from 0° to 360°, one full turn.
_PressSynchAngle = new Torvomex.Library.SIBounds<Torvomex.Library.Angle>(new Torvomex.Library.Angle(360.0,Torvomex.Library.Angle.Units.deg), new Torvomex.Library.Angle(0.0,Torvomex.Library.Angle.Units.deg));
// The cooling threshold runs from 0 °C to 200 °C, and ACB3_Defaults_102 starts it at 40 °C.
_AirCoolingUpperThreshold = new Torvomex.Library.SIBounds<Torvomex.Library.Temperature>(new Torvomex.Library.Temperature(200.0,Torvomex.Library.Temperature.Units.DegC), new Torvomex.Library.Temperature(0.0,Torvomex.Library.Temperature.Units.DegC));
		}
	} // ACB3_Limits_102
} // Torvomex.ACB3A262
