/*
 * Builds the allowed range of each adjustable setting as an SIBounds object, typed either by a
 * Torvomex.Library unit type or by a plain double or uint. ACB3_Parameters_101 creates one of
 * these alongside ACB3_Defaults_101, and the starting values there mostly fall inside these
 * ranges, some exactly on an edge. Every pair passes the larger value first and the smaller
 * second, so an added entry should keep that order. All bounds are set once in the constructor,
 * and nothing in this class checks a value against them.
 */
using Torvomex.Library;

namespace Torvomex.ACB3A262
{
    public class ACB3_Limits_101 : ACB3_Limits
    {

        public ACB3_Limits_101()
        {
            // Time(255) and Time(1) pass no unit argument, so they take whatever unit the Time
            // constructor uses by default. The defaults class, by contrast, gives its 20
            // explicitly in seconds.
            _CommsTimeOut             = new SIBounds<Library.Time>(new Library.Time(255), new Library.Time(1));
            _Dig2_PWM                 = new SIBounds<double>(1, 0);
            // Selector-style settings like these use SIBounds<uint>, so the range holds whole
            // numbers only, here from 0 up to 14.
            _VCVPressLockedTo         = new SIBounds<uint>(14, 0);
            _PCVPressLockedTo         = new SIBounds<uint>(14, 0);
            _VCVMinCurrent            = new SIBounds<Library.Current>(new Library.Current(3), new Library.Current(0));
            _VCVMaxCurrent            = new SIBounds<Library.Current>(new Library.Current(3), new Library.Current(0));
            _DigitalInLatchMode       = new SIBounds<uint>(3, 0);
            _CRPumpControlMode        = new SIBounds<uint>(7, 0);
            // Both valve frequencies share the 50 to 2000 range, and their defaults of 1000 sit
            // near its middle.
            _VCVFrequency             = new SIBounds<Library.Frequency>(new Library.Frequency(2000), new Library.Frequency(50));
            _PCVFrequency             = new SIBounds<Library.Frequency>(new Library.Frequency(2000), new Library.Frequency(50));
            _VCVOnPercent             = new SIBounds<double>(95, 0);
            _PCVOnPercent             = new SIBounds<double>(95, 0);
            _PCVOnPercentPreload      = new SIBounds<double>(95, 0);
            _VCVCurrentDemand         = new SIBounds<Library.Current>(new Library.Current(3), new Library.Current(0));
            _PCVCurrentDemand         = new SIBounds<Library.Current>(new Library.Current(3), new Library.Current(0));
            _RailPressDemand          = new SIBounds<Library.Pressure>(new Library.Pressure(2200), new Library.Pressure(0));
            _VCVPTerm                 = new SIBounds<double>(100, 0);
            _VCVITerm                 = new SIBounds<double>(100, 0);
            _VCVDTerm                 = new SIBounds<double>(100, 0);
            // Motor fractions allow up to 150 percent, so values above 100 percent are accepted.
            // The defaults are 100 and 90 percent.
            _VCVMotorMax              = new SIBounds<Library.Fraction>(new Library.Fraction(150, Library.Fraction.Units.Percentage), new Library.Fraction(0, Library.Fraction.Units.Percentage));
            _VCVMotorMin              = new SIBounds<Library.Fraction>(new Library.Fraction(150, Library.Fraction.Units.Percentage), new Library.Fraction(0, Library.Fraction.Units.Percentage));
            _VCVCurrentMax            = new SIBounds<Library.Current>(new Library.Current(3), new Library.Current(0));
            _VCVCurrentMin            = new SIBounds<Library.Current>(new Library.Current(3), new Library.Current(0));
            _VCVCUpperStep            = new SIBounds<Library.Current>(new Library.Current(0.25), new Library.Current(0));
            _VCVCLowerStep            = new SIBounds<Library.Current>(new Library.Current(0.25), new Library.Current(0));
            _PCVPTerm                 = new SIBounds<double>(100, 0);
            _PCVITerm                 = new SIBounds<double>(100, 0);
            _PCVDTerm                 = new SIBounds<double>(100, 0);
            _Load                     = new SIBounds<double>(40, 0);
            _SpeedFeedBack            = new SIBounds<Library.Speed>(new Library.Speed(4000), new Library.Speed(0));
            _MaxMotorCurrent          = new SIBounds<Library.Current>(new Library.Current(15), new Library.Current(0));
            _InjCycles                = new SIBounds<uint>(65535, 0);
            _TriggerSource            = new SIBounds<uint>(1, 0);
            _PiezoMaxChargeVolts      = new SIBounds<Library.Voltage>(new Library.Voltage(185), new Library.Voltage(0));
            _PiezoChargeCurrent       = new SIBounds<Library.Current>(new Library.Current(25), new Library.Current(0));
            _PiezoChargeTout          = new SIBounds<Library.Time>(new Library.Time(1500, Library.Time.Units.Microseconds), new Library.Time(0, Library.Time.Units.Microseconds));
            // This time-out has a floor of 40 µs and a ceiling of 500 µs, equal to its default.
            // _PiezoChargeTout above allows 0 to 1500 µs instead.
            _MaxPiezoChargeTout       = new SIBounds<Library.Time>(new Library.Time(500, Library.Time.Units.Microseconds), new Library.Time(40, Library.Time.Units.Microseconds));
            _MaxPiezoChargeToutLimits = new SIBounds<Library.Time>(new Library.Time(200, Library.Time.Units.Microseconds), new Library.Time(1, Library.Time.Units.Microseconds));
            _CoilPeakCurrent          = new SIBounds<Library.Current>(new Library.Current(23), new Library.Current(0));
            _CoilHoldCurrent          = new SIBounds<Library.Current>(new Library.Current(12), new Library.Current(0));
            _CoilPeakDuration         = new SIBounds<Library.Time>(new Library.Time(1000, Library.Time.Units.Microseconds), new Library.Time(100, Library.Time.Units.Microseconds));
            // The event count has a lower bound of 1 rather than 0, which gives a range of one to
            // five events.
            _InjNumEvents             = new SIBounds<uint>(5, 1);
            _InjDelay                 = new SIBounds<Library.Time>(new Library.Time(2500, Library.Time.Units.Milliseconds), new Library.Time(0, Library.Time.Units.Milliseconds));
            _InjWidth                 = new SIBounds<Library.Time>(new Library.Time(8000, Library.Time.Units.Microseconds), new Library.Time(100, Library.Time.Units.Microseconds));
            // The default period of 400 ms sits on this floor, and the default frequency of 2 sits
            // on the floor of the next line.
            _InjCyclePeriod           = new SIBounds<Library.Time>(new Library.Time(50000, Library.Time.Units.Milliseconds), new Library.Time(400, Library.Time.Units.Milliseconds));
            _InjCycleFreq             = new SIBounds<Library.Frequency>(new Library.Frequency(50), new Library.Frequency(2));
            _InjSpeed                 = new SIBounds<Library.EventRate>(new Library.EventRate(3000), new Library.EventRate(120));
            _InjSynchSpeed            = new SIBounds<Library.EventRate>(new Library.EventRate(1500), new Library.EventRate(0));
            _SelectLimits             = new SIBounds<uint>(4, 0);
            _InjEnableEvents          = new SIBounds<uint>(1, 0);
            _DefaultCharecteristics   = new SIBounds<uint>(16, 0);
            _ResponseStartLimits      = new SIBounds<uint>(4, 0);
            // A gain range of 0.8 to 1.2 brackets the default of 1.0 by 0.2 either way.
            _InjCurrentGainDemand     = new SIBounds<double>(1.2, 0.8);
            _AnalogueInFeedback       = new SIBounds<uint> (1,0);
            // The response threshold floor is 4.8 rather than 0, and the default of 6 lies just
            // above it.
            _ResponseThreshold        = new SIBounds<Voltage>(new Voltage(12), new Voltage(4.8));
            _InjPSUVoltage            = new SIBounds<Voltage>(new Voltage(185), new Voltage(0));
            // These are the only Voltage bounds here built with an explicit unit argument. A value
            // of 12, which _PumpSupply starts with in the defaults class, would sit on the floor.
            _PumpSupplyVoltage        = new SIBounds<Voltage>(new Library.Voltage(24, Library.Voltage.Units.Volts), new Library.Voltage(12, Library.Voltage.Units.Volts));
            // Slope and offset are the only ranges that reach below zero, spanning -1000 to 1000
            // and -10000 to 10000 symmetrically.
            _Slope                    = new SIBounds<double>(1000, -1000);
            _Offset                   = new SIBounds<Pressure>(new Pressure(10000), new Pressure(-10000));
            _Dig2_PWMFreq             = new SIBounds<Library.Frequency>(new Library.Frequency(20000), new Library.Frequency(1));
            _CommsWatchDogTmOut       = new SIBounds<Library.Time>(new Library.Time(3600), new Library.Time(0));
			_RamCtrlMode			  = new SIBounds<uint>(2,0);
            _InjDefaultSettings       = new SIBounds<uint>(16, 0);
            // Drain time runs from 2 to 60 seconds, with units given explicitly.
            _SPMMinDrainTime          = new SIBounds<Library.Time>(new Library.Time(60, Library.Time.Units.Seconds), new Library.Time(2, Library.Time.Units.Seconds));
            _MinimumNOP               = new SIBounds<Library.Pressure>(new Library.Pressure(300), new Library.Pressure(0));
			_ProcessorBootMode	      = new SIBounds<uint>(1,0);
            _PistonPreTravel          = new SIBounds<Library.Distance>(new Library.Distance(60), new Library.Distance(0));
            // Both flying-start counts share one 0 to 7000 range, so these bounds alone do not
            // keep the minimum below the maximum.
            _MinFlyingStarts          = new SIBounds<Library.Natural>(new Library.Natural(7000), new Library.Natural(0));
            _MaxFlyingStarts          = new SIBounds<Library.Natural>(new Library.Natural(7000), new Library.Natural(0));
            _PistonDrainPoint         = new SIBounds<Library.Distance>(new Library.Distance(65), new Library.Distance(0));
            _PistonReturnPoint        = new SIBounds<Library.Distance>(new Library.Distance(65), new Library.Distance(0));
            // Piston area must be at least 1, unlike most bounds here, which start at 0. Its
            // default is 200.
            _PistonArea               = new SIBounds<double>(1000, 1);
            // Shot count allows 1 to 100, and its default of 50 sits in the middle.
            _ShotCount                = new SIBounds<Library.Natural>(new Library.Natural(100), new Library.Natural(1));
            _ReponseTimeEnabled       = new SIBounds<uint>(1,0);
            // Each Delivery bound takes two arguments, and only the first differs (200 against 1).
            // The default Delivery(1, 0) equals the lower bound.
            _ReponseTimeThreshold     = new SIBounds<Library.Delivery>(new Library.Delivery(200, 0), new Library.Delivery(1, 0));
            _PressSynchAngle          = new SIBounds<Library.Angle>(new Library.Angle(360), new Library.Angle(0));
            // Temperature(200) and Temperature(0) pass no unit, while the defaults class states
            // its 40 in Celcius explicitly.
            _AirCoolingUpperThreshold = new SIBounds<Temperature>(new Temperature(200), new Temperature(0));
        }
    }




}
