/*
 * Assigns a fixed starting value to each settings field this class inherits from ACB3_Defaults,
 * all inside its constructor. Quantities use the Torvomex.Library unit types (Time, Current,
 * Voltage, Pressure and others), so each number carries its unit; counts, switches and gains stay
 * plain numbers. ACB3_Parameters_101 creates one of these and stores it in _Defaults, next to an
 * ACB3_Limits_101 whose bounds reuse many of the same field names. Most values here fall inside
 * those bounds, and several sit exactly on an edge.
 */
using Torvomex.Library;

namespace Torvomex.ACB3A262
{
    public class ACB3_Defaults_101 : ACB3_Defaults
    {    
        public ACB3_Defaults_101()
        {
            _FirmwareRef             = "?ACB3";
            _FirmwareVersion         = "?.??";
            _PCBAssemblyRef          = "????";
            _PCBIssueModRef          = "???";
            _PCBSerialRef            = "???";
            _CommsTimeOut            = new Library.Time(20, Library.Time.Units.Seconds);
            _PumpCableID             = 0;
            _InjCableID              = 0;
            _PumpCableVolts          = new Library.Voltage(0);
            _InjCableVolts           = new Library.Voltage(0);
            _Dig2_PWM                = 0.0;
            _VCVPressLockedTo        = 0;
            _PCVPressLockedTo        = 0;
            _VCVMinCurrent           = new Library.Current(0);
            // The valve current settings come in two pairs: _VCVMinCurrent and _VCVMaxCurrent at 0
            // and 1.5, and _VCVCurrentMin and _VCVCurrentMax further down at 0.55 and 0.8. All
            // four lie within the 0 to 3 bounds the limits class gives them.
            _VCVMaxCurrent           = new Library.Current(1.5);
            _VCVFrequency            = new Library.Frequency(1000);
            _PCVFrequency            = new Library.Frequency(1000);
            _VCVCurrentDemand        = new Library.Current(0);
            _PCVCurrentDemand        = new Library.Current(0);
            _VCVCurrent              = new Library.Current(0);
            _PCVCurrent              = new Library.Current(0);
            // 95 is the top of the 0 to 95 bound that the limits class gives each of the three
            // on-percent settings, so these start at their maximum and can only be lowered.
            _PCVOnPercent            = 95.0;
            _PCVOnPercentPreload     = 95.0;
            _VCVOnPercent            = 95.0;
            _VCVPTerm                = 0.1;
            _VCVITerm                = 0.4;
            _VCVDTerm                = 0.0;
            _VCVMotorMax             = new Library.Fraction(100, Library.Fraction.Units.Percentage);
            _VCVMotorMin             = new Library.Fraction(90, Library.Fraction.Units.Percentage);
            _VCVCurrentMax           = new Library.Current(0.8);
            _VCVCurrentMin           = new Library.Current(0.55);
            // The upper and lower step sizes differ (0.002 against 0.003), and both are far below
            // the 0.25 cap in the limits class.
            _VCVCUpperStep           = new Library.Current(0.002);
            _VCVCLowerStep           = new Library.Current(0.003);
            _VCVInverseCurrentToFlow = true;
            _PCVPTerm                = 0.2;
            _PCVITerm                = 0.15;
            _PCVDTerm                = 0.0;
            _VCVResistance           = new Library.Resistance(0);
            _PCVResistance           = new Library.Resistance(0);
            _InjPowerSupply          = new Library.Voltage(0);
            _CycleCount              = 0;
            _InjSelect               = 0;
            _InjEnable               = false;
            _TriggerSource           = 1;
            // A new uint array is already filled with zeros, so only the writes of 2 to indexes 0,
            // 2, 3 and 4 change a value. The length of 10 fixes how many digital output entries
            // the defaults hold.
            _DigitalOut              = new uint [10];
            _DigitalOut[0]           = 2;
            _DigitalOut[1]           = 0;
            _DigitalOut[2]           = 2;
            _DigitalOut[3]           = 2;
            _DigitalOut[4]           = 2;
            _DigitalOut[5]           = 0;
            _DigitalOut[6]           = 0;
            _DigitalOut[7]           = 0;
            _DigitalOut[8]           = 0;
            _DigitalOut[9]           = 0;
            _Load                    = 0.0;
            _SpeedFeedBack           = new Library.Speed(0);
            _MaxMotorCurrent         = new Library.Current(5.8);

            _PiezoMaxChargeVolts     = new Library.Voltage(140);
            // Both charge time-outs start at 500 µs. That is the upper bound of
            // _MaxPiezoChargeTout in the limits class and a third of the 1500 µs cap on
            // _PiezoChargeTout.
            _PiezoChargeTout         = new Library.Time(500, Library.Time.Units.Microseconds);
            _MaxPiezoChargeTout      = new Library.Time(500, Library.Time.Units.Microseconds);
            _MaxPiezoChargeToutLimits= new Library.Time(100, Library.Time.Units.Microseconds);

             _InjTriggerDelay = new Time(0, Time.Units.Microseconds); 

            // A period of 400 ms is the lowest the limits allow, and a frequency of 2 is likewise
            // the lowest frequency bound, so both start on their floor.
            _InjCyclePeriod = new Time(400, Time.Units.Milliseconds);
            _InjCycleFreq = new Library.Frequency(2);
            _InjSpeed = new EventRate(180);
            _InjSynchSpeed = new EventRate(1500);
            _ResponseThreshold = new Voltage(6);
            _SPMMinDrainTime = new Library.Time(3, Library.Time.Units.Seconds);

            _InjWidth = new Time(1000, Time.Units.Microseconds);
            _InjCurrentGainDemand = 1.0;
            _Dig2_PWMFreq           = new Library.Frequency(1000);
            _CommsWatchDogTmOut = new Library.Time(0);
            _Pressure = new Library.Pressure (0);
            _Mode = 0;
            _Demand = new Pressure(0);
            _PumpSupply = new Library.Voltage(12);
            _TripThreshold = new Library.Pressure(2200);
            _SPMMinDrainTime = new Library.Time(3);
            _MinimumNOP = new Pressure(100);
            _PistonPreTravel = new Distance(0.45);
            // The flying-start counts keep the minimum below the maximum (3 against 38). The
            // limits class bounds each one separately, to 0 to 7000.
            _MinFlyingStarts = new Natural(3);
            _MaxFlyingStarts = new Natural(38);
            // The drain point of 60 and return point of 5 both lie in the 0 to 65 range the limits
            // class gives these distances.
            _PistonDrainPoint = new Distance(60);
            _PistonReturnPoint = new Distance(5);
            _PistonArea = 200.0;
            _ShotCount = new Natural(50);
            _ReponseTimeEnabled = 0;
            _ReponseTimeThreshold = new Delivery(1, 0);
            _AirCoolingUpperThreshold  = new Temperature(40, Library.Temperature.Units.Celcius);
        }
    }
}
