/*
 * Holds the stored parameter values and the permitted range for each parameter for the _103
 * variant of an ACB3 controller. ACB3_Defaults keeps each value in a protected field that only a
 * subclass can assign, and exposes it through a get-only property, so code outside the class can
 * read values but cannot write them. ACB3_Parameters_103 gives each of its instances a fresh
 * defaults object and a fresh ACB3_Limits_103 by assigning two inherited fields in its
 * constructor. ACB3_Limits_103 fills its inherited bound fields once, in its constructor. Each
 * bound is an SIBounds pair built from unit-tagged quantities such as Time, Current or Pressure,
 * or from plain numbers.
 */
using System ;
using Torvomex.Library ;

namespace Torvomex.ACB3A262
{
	/// <summary>
	/// Being abstract, this class cannot be created directly, and none of its fields is assigned
	/// here. Until a subclass sets them, string and array fields read as null, numeric fields read
	/// as zero and bool fields read as false.
	/// </summary>
	public abstract class ACB3_Defaults
	{
		protected string _FirmwareRef ;
		protected string _FirmwareVersion ;
		protected string _PCBAssemblyRef ;
		protected string _PCBIssueModRef ;
		protected string _PCBSerialRef ;

		protected Time _CommsTimeOut ;

		protected UInt32 _PumpCableID ;
		protected UInt32 _InjCableID ;

		protected Voltage _PumpCableVolts ;			
		protected Voltage _InjCableVolts ;

		/// <summary>
		/// Held as a plain double. ACB3_Limits_103 bounds it to the range 0.0 to 1.0, and its
		/// frequency is stored separately in _Dig2_PWMFreq.
		/// </summary>
		protected double _Dig2_PWM ;			

		/// <summary>
		/// Plain unsigned selectors. Each has a bound of 0 to 14 in ACB3_Limits_103.
		/// </summary>
		protected UInt32 _VCVPressLockedTo ;					
		protected UInt32 _PCVPressLockedTo ;			

		/// <summary>
		/// The minimum and maximum currents each get their own bound of 0 to 3 A in
		/// ACB3_Limits_103, so the bounds alone do not decide which of the two is larger.
		/// </summary>
		protected Current _VCVMinCurrent ;			
		protected Current _VCVMaxCurrent ;			

		protected Frequency _VCVFrequency ;			
		protected Frequency _PCVFrequency ;			

		/// <summary>
		/// These are percentages stored as raw doubles rather than as Fraction. Each is bounded to
		/// 0 to 95.
		/// </summary>
		protected double _VCVOnPercent ;			
		protected double _PCVOnPercent ;			
		protected double _PCVOnPercentPreload ;					

		protected Current _VCVCurrentDemand ;			
		protected Current _PCVCurrentDemand ;			
		
		protected Current _VCVCurrent ;			
		protected Current _PCVCurrent ;			

		/// <summary>
		/// Gains for the VCV loop. Each term is bounded to 0 to 100 on its own, and the three are
		/// not tied to each other.
		/// </summary>
		protected double _VCVPTerm ;
		protected double _VCVITerm ;
		protected double _VCVDTerm ;			

		/// <summary>
		/// Stored as a Fraction in percent units. The limit allows values up to 150 percent, not
		/// just up to 100.
		/// </summary>
		protected Fraction _VCVMotorMax ;			
		protected Fraction _VCVMotorMin ;			
			
		protected Current _VCVCurrentMax ;			
		protected Current _VCVCurrentMin ;			

		/// <summary>
		/// Step sizes for the VCV current. Each is bounded to 0 to 0.25 A, far below the 3 A
		/// ceiling on the currents themselves.
		/// </summary>
		protected Current _VCVCUpperStep ;			
		protected Current _VCVCLowerStep ;			

		/// <summary>
		/// A plain flag that has no bound entry in ACB3_Limits_103.
		/// </summary>
		protected bool	_VCVInverseCurrentToFlow ;

		protected double _PCVPTerm ;
		protected double _PCVITerm ;
		protected double _PCVDTerm ;			

		/// <summary>
		/// ACB3_Limits_103 sets no bound for either resistance.
		/// </summary>
		protected Resistance _VCVResistance ;
		protected Resistance _PCVResistance ;

		/// <summary>
		/// Load is a unitless double bounded to 0 to 40, while the speed feedback is bounded to 0
		/// to 4000 rev/min.
		/// </summary>
		protected double _Load ;			
		protected Speed _SpeedFeedBack ;			

		protected Current	_MaxMotorCurrent ;			
		protected Fraction _MotorCurrentControl ;			
		
		/// <summary>
		/// Piezo charge settings. The voltage is capped at 185 V, and the three charge timeouts
		/// have separate microsecond ranges in ACB3_Limits_103.
		/// </summary>
		protected Voltage	_PiezoMaxChargeVolts;			
		protected Time _PiezoChargeTout ;			
		protected Time _MaxPiezoChargeTout ;			
		protected Time _MaxPiezoChargeToutLimits ;			
		protected Voltage	_InjPowerSupply;			
		protected Time _InjDelay ;			
		protected Time _InjWidth ;

		/// <summary>
		/// An array of raw output words. No length is set here, and ACB3_Limits_103 holds no bound
		/// for it.
		/// </summary>
		protected UInt32[] _DigitalOut ;

		/// <summary>
		/// Period, frequency and speed are stored as independent fields, and nothing in this file
		/// derives any one of them from another.
		/// </summary>
		protected Time _InjCyclePeriod ;			
		protected Frequency _InjCycleFreq ;			
		protected EventRate _InjSpeed ;			
		protected EventRate _InjSynchSpeed ;			
		
		/// <summary>
		/// Flow meter calibration values. The stabilisation count is a Natural from 1 to 500, and
		/// the number of calibration points is an int from 1 to 6.
		/// </summary>
		protected Natural	_FlowMeterStabCount ;						
		protected double _FlowMeterCalFactor ;
		protected int	_FlowMeterCalPoints ;
		protected Frequency _FlowMeterCalFreq ;
		protected double _FlowMeterCalScale ;

		protected Time _InjTriggerDelay ;						

		protected UInt32 _CycleCount ;			
		protected UInt32 _InjSelect ;			
		protected bool _InjEnable ;			
		protected UInt32 _TriggerSource ;			

		protected double _InjCurrentGainDemand ;						

		/// <summary>
		/// In ACB3_Limits_103, the matching bounds for these two fields are named _Slope and
		/// _Offset, each with a range of plus or minus 10000.
		/// </summary>
		protected double	_RailPressSlope ;							
		protected Pressure	_RailPressOffset ;

		/// <summary>
		/// The bound for the demand pressure is the _RailPressDemand field in ACB3_Limits_103,
		/// which runs from 0 to 3000 bar.
		/// </summary>
		protected Pressure	_Pressure ;			
		protected UInt32	_Mode ;			
		protected Pressure	_Demand ;							

		protected Pressure	_MinimumNOP ;	

		/// <summary>
		/// Bounded through the _PumpSupplyVoltage field in ACB3_Limits_103, which runs from 12 to
		/// 24 V.
		/// </summary>
		protected Voltage	_PumpSupply ;			
		
		protected Pressure	_TripThreshold ;			
		protected Voltage	_ResponseThreshold ;			

		protected Time		_SPMMinDrainTime ;
		protected Frequency	_Dig2_PWMFreq ;

		protected Time		_CommsWatchDogTmOut ;

		protected Distance	_PistonPreTravel ;

		protected Natural	_MinFlyingStarts ;
		protected Natural	_MaxFlyingStarts ;

		protected Distance	_PistonDrainPoint ;
		protected Distance	_PistonReturnPoint ;

		protected double _PistonArea ;						
		protected Natural	_ShotCount ;

		/// <summary>
		/// A 0/1 flag held as a uint, paired with a threshold given as a Delivery in mm3 per shot.
		/// </summary>
		protected UInt32	_ReponseTimeEnabled ;
		protected Delivery	_ReponseTimeThreshold ;

		protected Temperature	_AirCoolingUpperThreshold ;

		/// <summary>
		/// Each property below returns its field unchanged and has no setter, so values can only
		/// change through a subclass writing the protected fields.
		/// </summary>
		public string FirmwareRef { get { return _FirmwareRef; } }
		public string FirmwareVersion { get { return _FirmwareVersion; } }
		public string PCBAssemblyRef { get { return _PCBAssemblyRef; } }
		public string PCBIssueModRef { get { return _PCBIssueModRef; } }
		public string PCBSerialRef { get { return _PCBSerialRef; } }

		public Time	CommsTimeOut { get { return _CommsTimeOut; } }

		public UInt32 PumpCableID { get { return _PumpCableID; } }
		public UInt32 InjCableID { get { return _InjCableID; } }

		public Voltage PumpCableVolts { get { return _PumpCableVolts; } }
		public Voltage InjCableVolts { get { return _InjCableVolts; } }
		public double Dig2_PWM { get { return _Dig2_PWM; } }

		public UInt32 VCVPressLockedTo { get { return _VCVPressLockedTo; } }
		public UInt32 PCVPressLockedTo { get { return _PCVPressLockedTo; } }

		public Current VCVMinCurrent { get { return _VCVMinCurrent; } }
		public Current VCVMaxCurrent { get { return _VCVMaxCurrent; } }

		public Frequency VCVFrequency { get { return _VCVFrequency; } }
		public Frequency PCVFrequency { get { return _PCVFrequency; } }

		public double VCVPTerm { get { return _VCVPTerm; } }
		public double VCVITerm { get { return _VCVITerm; } }
		public double VCVDTerm { get { return _VCVDTerm; } }

		public Fraction VCVMotorMax { get { return _VCVMotorMax; } }
		public Fraction VCVMotorMin { get { return _VCVMotorMin; } }

		public Current VCVCurrentMax { get { return _VCVCurrentMax; } }
		public Current VCVCurrentMin { get { return _VCVCurrentMin; } }

		public Current VCVCUpperStep { get { return _VCVCUpperStep; } }
		public Current VCVCLowerStep { get { return _VCVCLowerStep; } }

		public bool VCVInverseCurrentToFlow { get { return _VCVInverseCurrentToFlow; } }

		public double PCVPTerm { get { return _PCVPTerm; } }
		public double PCVITerm { get { return _PCVITerm; } }
		public double PCVDTerm { get { return _PCVDTerm; } }

		public double VCVOnPercent { get { return _VCVOnPercent; } }
		public double PCVOnPercent { get { return _PCVOnPercent; } }
		public double PCVOnPercentPreload { get { return _PCVOnPercentPreload; } }

		public Current VCVCurrentDemand { get { return _VCVCurrentDemand; } }
		public Current PCVCurrentDemand { get { return _PCVCurrentDemand; } }

		public Current VCVCurrent { get { return _VCVCurrent; } }
		public Current PCVCurrent { get { return _PCVCurrent; } }

		public Resistance VCVResistance { get { return _VCVResistance; } }
		public Resistance PCVResistance { get { return _PCVResistance; } }
		
		public double Load { get { return _Load; } }
		public Speed SpeedFeedBack { get { return _SpeedFeedBack; } }
		public Current MaxMotorCurrent { get { return _MaxMotorCurrent; } }
	
		public Voltage PiezoMaxChargeVolts { get { return _PiezoMaxChargeVolts; } }
		public Time PiezoChargeTout { get { return _PiezoChargeTout; } }
		public Time MaxPiezoChargeTout { get { return _MaxPiezoChargeTout; } }
		public Time MaxPiezoChargeToutLimits { get { return _MaxPiezoChargeToutLimits; } }
		public Voltage InjPowerSupply { get { return _InjPowerSupply; } }
		public Time InjDelay { get { return _InjDelay; } }
		public Time InjWidth { get { return _InjWidth; } }

		/// <summary>
		/// Returns the stored array reference, not a copy, so writing to elements through this
		/// property changes the array held in this object.
		/// </summary>
		public UInt32[] DigitalOut { get { return _DigitalOut; } }

		public Time InjCyclePeriod { get { return _InjCyclePeriod; } }
		public Frequency InjCycleFreq { get { return _InjCycleFreq; } }
		public EventRate InjSpeed { get { return _InjSpeed; } }
		public EventRate InjSynchSpeed { get { return _InjSynchSpeed; } }

		public Natural FlowMeterStabCount { get { return _FlowMeterStabCount; } }
		public double FlowMeterCalFactor { get { return _FlowMeterCalFactor; } }
		public int FlowMeterCalPoints { get { return _FlowMeterCalPoints; } }
		public Frequency FlowMeterCalFreq { get { return _FlowMeterCalFreq; } }
		public double FlowMeterCalScale { get { return _FlowMeterCalScale; } }

		public UInt32 CycleCount { get { return _CycleCount; } }
		public UInt32 InjSelect { get { return _InjSelect; } }
		public bool InjEnable { get { return _InjEnable; } }
		public UInt32 TriggerSource { get { return _TriggerSource; } }
		public double InjCurrentGainDemand { get { return _InjCurrentGainDemand; } }

		public Pressure	Pressure { get { return _Pressure; } }
		
		public UInt32  Mode { get { return _Mode; } }
		
		public Pressure Demand {get { return _Demand; } }
		
		public Voltage	PumpSupply { get { return _PumpSupply; } }	

		public Pressure	TripThreshold { get { return _TripThreshold; } }
		public Voltage	ResponseThreshold { get { return _ResponseThreshold; } }


		public Pressure	MinimumNOP { get { return _MinimumNOP; } }


		public Frequency Dig2_PWMFreq { get { return _Dig2_PWMFreq; } }
		/// <summary>
		/// Note that this property's name differs in spelling and case from its field,
		/// _CommsWatchDogTmOut.
		/// </summary>
		public Time CommswatchDogTmout { get { return _CommsWatchDogTmOut; } }

		public Time SPMMinDrainTime { get { return _SPMMinDrainTime; } }

		public Distance PistonPreTravel { get { return _PistonPreTravel; } }

		public Natural MinFlyingStarts { get { return _MinFlyingStarts; } }
		public Natural MaxFlyingStarts { get { return _MaxFlyingStarts; } }

		public Distance PistonDrainPoint { get { return _PistonDrainPoint; } }
		public Distance PistonReturnPoint { get { return _PistonReturnPoint; } }
		public double PistonArea { get { return _PistonArea; } }
		public Natural ShotCount { get { return _ShotCount; } }

		public UInt32	ReponseTimeEnabled { get { return _ReponseTimeEnabled; } }
		public Delivery	ReponseTimeThreshold { get { return _ReponseTimeThreshold; } }

		public Temperature	AirCoolingUpperThreshold { get { return _AirCoolingUpperThreshold; } }
	}
	/// <summary>
	/// Binds the _103 defaults and the _103 limits together inside the base ACB3_Parameters class.
	/// </summary>
	public class ACB3_Parameters_103 : ACB3_Parameters
	{
		public ACB3_Parameters_103()
		{
			// Both objects are created anew for each instance, so no two ACB3_Parameters_103
			// objects share a defaults object or a limits object.
			_Defaults = new ACB3_Defaults_103();			
			_Limits = new ACB3_Limits_103();
		}
	}
	/// <summary>
	/// Each bound is built as a new SIBounds from two values. In every call in this constructor,
	/// the larger value is passed first and the smaller second.
	/// </summary>
	public class ACB3_Limits_103 : ACB3_Limits
	{
	 	public ACB3_Limits_103()
		{
			// For example, the comms timeout may range from 1 s to 255 s, with 255 s given first.
			_CommsTimeOut = new SIBounds<Time>(new Time(255.0, Time.Units.Seconds), new Time(1.0, Time.Units.Seconds)) ;

			_Dig2_PWM = new SIBounds<double>( 1.0, 0.0 ) ;
	
			_VCVPressLockedTo = new SIBounds<uint>( 14, 0 ) ;
			_PCVPressLockedTo = new SIBounds<uint>( 14, 0 ) ;

			_VCVMinCurrent = new SIBounds<Current>( new Current(3.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps) ) ;									
			_VCVMaxCurrent = new SIBounds<Current>( new Current(3.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps) ) ;									

			// These are mode selectors bounded as small unsigned ranges, and none of them has a
			// same-named field in ACB3_Defaults.
			_DigitalInLatchMode	= new SIBounds<uint>( 3, 0 );
			_CRPumpControlMode =  new SIBounds<uint>( 7, 0 );			
	
			_VCVFrequency = new SIBounds<Frequency>( new Frequency(2000.0, Frequency.Units.Hertz), new Frequency(50.0, Frequency.Units.Hertz) ) ;
			_PCVFrequency = new SIBounds<Frequency>( new Frequency(2000.0, Frequency.Units.Hertz), new Frequency(50.0, Frequency.Units.Hertz) ) ;

			_VCVOnPercent = new SIBounds<double>( 95.0, 0.0 ) ;									
			_PCVOnPercent = new SIBounds<double>( 95.0, 0.0 ) ;	
			_PCVOnPercentPreload = new SIBounds<double>( 95.0, 0.0 ) ;															

			_VCVCurrentDemand = new SIBounds<Current>( new Current(3.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps) ) ;									
			_PCVCurrentDemand = new SIBounds<Current>( new Current(3.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps) ) ;									
	
			_RailPressDemand = new SIBounds<Pressure>(new Pressure(3000.0,Pressure.Units.Bars), new Pressure(0.0,Pressure.Units.Bars) ) ;

			_VCVPTerm = new SIBounds<double>( 100.0, 0.0) ;
			_VCVITerm = new SIBounds<double>( 100.0, 0.0 ) ;
			_VCVDTerm = new SIBounds<double>( 100.0, 0.0 ) ;

			// The value 1.5*100.0 gives 150, so both motor fractions may go from 0 to 150 percent.
			_VCVMotorMax = new SIBounds<Fraction>( new Fraction(1.5*100.0,Fraction.Units.Percent), new Fraction(0.0,Fraction.Units.Percent) ) ;									
			_VCVMotorMin = new SIBounds<Fraction>( new Fraction(1.5*100.0,Fraction.Units.Percent), new Fraction(0.0,Fraction.Units.Percent) ) ;									
				
			_VCVCurrentMax = new SIBounds<Current>( new Current(3.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps) ) ;									
			_VCVCurrentMin = new SIBounds<Current>( new Current(3.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps) ) ;									

			_VCVCUpperStep = new SIBounds<Current>( new Current(0.25, Current.Units.Amps), new Current(0.0, Current.Units.Amps) ) ;									
			_VCVCLowerStep = new SIBounds<Current>( new Current(0.25, Current.Units.Amps), new Current(0.0, Current.Units.Amps) ) ;									

			_PCVPTerm = new SIBounds<double>( 100.0, 0.0) ;
			_PCVITerm = new SIBounds<double>( 100.0, 0.0 ) ;
			_PCVDTerm = new SIBounds<double>( 100.0, 0.0 ) ;

			_Load = new SIBounds<double>( 40, 0 ) ;
			_SpeedFeedBack = new SIBounds<Speed>( new Speed(4000.0, Speed.Units.RevPerMin), new Speed(0.0, Speed.Units.RevPerMin) ) ;													
			_MaxMotorCurrent = new SIBounds<Current>(new Current(15.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps)) ;

			// The upper value 65535 is the largest number a 16-bit unsigned counter can hold.
			_InjCycles	= new SIBounds<uint>(	65535, 0 );		
			_TriggerSource = new SIBounds<uint>( 3, 0 );										
			
			_PiezoMaxChargeVolts = new SIBounds<Voltage>(new Voltage(185.0, Voltage.Units.Volts), new Voltage(0.0, Voltage.Units.Volts)) ;					
			_PiezoChargeCurrent = new SIBounds<Current>(new Current(25.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps)) ;										
			// These three timeouts are in microseconds: 0 to 1500, 40 to 500, and 1 to 200.
			_PiezoChargeTout = new SIBounds<Time>( new Time( 1500.0, Time.Units.MicroSeconds), new Time( 0.0, Time.Units.MicroSeconds ) );
			_MaxPiezoChargeTout = new SIBounds<Time>( new Time( 500.0, Time.Units.MicroSeconds), new Time( 40.0, Time.Units.MicroSeconds ) );
			_MaxPiezoChargeToutLimits = new SIBounds<Time>( new Time( 200.0, Time.Units.MicroSeconds), new Time( 1.0, Time.Units.MicroSeconds ) );
			
			_CoilPeakCurrent = new SIBounds<Current>( new Current(23.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps)) ; 
			_CoilHoldCurrent = new SIBounds<Current>( new Current(12.0, Current.Units.Amps), new Current(0.0, Current.Units.Amps)) ;
			_CoilPeakDuration = new SIBounds<Time>( new Time( 1000.0, Time.Units.MicroSeconds), new Time( 100.0, Time.Units.MicroSeconds ) );
 
			// The event count is the first bound here whose lower end is 1 rather than 0.
			_InjNumEvents	= new SIBounds<uint>(5, 1);
			// The delay is set in milliseconds, up to 2.5 s, while the width is set in
			// microseconds, from 0.1 ms to 22 ms.
			_InjDelay = new SIBounds<Time>(new Time(2500.0, Time.Units.MilliSeconds),new Time(0.0,Time.Units.MilliSeconds) ) ;																						
			_InjWidth = new SIBounds<Time>(new Time(22000.0, Time.Units.MicroSeconds),new Time(100.0,Time.Units.MicroSeconds) ) ;
			
			// The period runs from 0.4 s to 50 s, and the frequency, bounded on its own, runs from
			// 2 Hz to 167 Hz. The speed is given as an EventRate from 120 to 10000 rev/min.
			_InjCyclePeriod = new SIBounds<Time>(new Time(50000.0,Time.Units.MilliSeconds),new Time(400.0,Time.Units.MilliSeconds) ) ;									
			_InjCycleFreq = new SIBounds<Frequency>(new Frequency(167.0,Frequency.Units.Hertz),new Frequency(2.0,Frequency.Units.Hertz) ) ;									
			_InjSpeed = new SIBounds<EventRate>(new EventRate(10000.0,EventRate.Units.RevPerMin),new EventRate(120.0,EventRate.Units.RevPerMin) ) ;									
		
			_FlowMeterStabCount	= new SIBounds<Natural>(new Natural(500.0,Natural.Units.unit_1_n),new Natural(1.0,Natural.Units.unit_1_n)) ;																		
			_FlowMeterCalFactor	= new SIBounds<double>( 1.0, 0.0 );
			_FlowMeterCalPoints = new SIBounds<int>( 6, 1 );
			_FlowMeterCalFreq = new SIBounds<Frequency>( new Frequency(100.0,Frequency.Units.Hertz), new Frequency(0.0,Frequency.Units.Hertz) ) ;									
			// A scale factor bounded between 0.05 and 0.2.
			_FlowMeterCalScale	= new SIBounds<double>( 0.2, 0.05 );

			_SelectLimits = new SIBounds<uint>( 4, 0 );
			_InjEnableEvents = new SIBounds<uint>( 1, 0 );
			_DefaultCharecteristics = new SIBounds<uint>( 16, 0 );								
				
			_ResponseStartLimits = new SIBounds<uint>( 4, 0 );

			// A gain factor allowed to move 20 percent either side of 1.0, that is, from 0.8 to
			// 1.2.
			_InjCurrentGainDemand = new SIBounds<double>( 1.2, 0.8 ) ;

			_AnalogueInFeedback =  new SIBounds<uint>( 1, 0 );
			// This voltage has a non-zero floor of 4.8 V, unlike most of the voltage bounds in
			// this constructor.
			_ResponseThreshold = new SIBounds<Voltage>(new Voltage(12.0, Voltage.Units.Volts),new Voltage( 4.8, Voltage.Units.Volts)) ;
			_InjPSUVoltage = new SIBounds<Voltage>(new Voltage(185.0, Voltage.Units.Volts),new Voltage(0.0, Voltage.Units.Volts) ) ;					
			_PumpSupplyVoltage = new SIBounds<Voltage>(new Voltage(24.0, Voltage.Units.Volts), new Voltage(12.0,Voltage.Units.Volts) ) ;
			
			// Slope and offset are bounded symmetrically around zero, and they are the only bounds
			// here that allow negative values.
			_Slope = new SIBounds<double>(10000.0,-10000.0);
			_Offset	= new SIBounds<Pressure>(new Pressure(10000.0,Pressure.Units.Bars),new Pressure(-10000.0,Pressure.Units.Bars) );

			_Dig2_PWMFreq = new SIBounds<Frequency>(new Frequency(20000.0, Frequency.Units.Hertz), new Frequency(1.0, Frequency.Units.Hertz)) ;

			// The watchdog timeout runs from 0 s to 3600 s, which is one hour. The separate comms
			// timeout has its own range of 1 s to 255 s.
			_CommsWatchDogTmOut = new SIBounds<Time>(new Time(3600.0,Time.Units.Seconds),new Time(0.0,Time.Units.Seconds));
			_RamCtrlMode = new SIBounds<uint>( 2, 0 );
			_InjDefaultSettings = new SIBounds<uint>( 16, 0 );
			// The drain time must be at least 2 s and at most 60 s, while the minimum pressure
			// runs from 0 to 300 bar.
			_SPMMinDrainTime =	new SIBounds<Time>( new Time(60.0,Time.Units.Seconds), new Time( 2.0, Time.Units.Seconds ) );
			_MinimumNOP = new SIBounds<Pressure>(new Pressure(300.0,Pressure.Units.Bars),new Pressure(0.0,Pressure.Units.Bars)) ;			
			_ProcessorBootMode = new SIBounds<uint>(1, 0);

			_PistonPreTravel = new SIBounds<Distance>(new Distance(60.0,Distance.Units.mm), new Distance(0.0,Distance.Units.mm)) ;

			// Both flying-start counts share the same range of 0 to 7000.
			_MinFlyingStarts = new SIBounds<Natural>(new Natural(7000.0, Natural.Units.unit_1_n), new Natural(0.0, Natural.Units.unit_1_n)) ;
			_MaxFlyingStarts = new SIBounds<Natural>(new Natural(7000.0, Natural.Units.unit_1_n), new Natural(0.0, Natural.Units.unit_1_n)) ;

			// The drain and return points share a range of 0 to 65 mm, slightly wider than the 0
			// to 60 mm allowed for pre-travel.
			_PistonDrainPoint = new SIBounds<Distance>(new Distance(65.0,Distance.Units.mm), new Distance(0.0,Distance.Units.mm)) ;
			_PistonReturnPoint = new SIBounds<Distance>(new Distance(65.0,Distance.Units.mm), new Distance(0.0,Distance.Units.mm)) ;

			_PistonArea = new SIBounds<double>( 1000.0, 1.0 );
			_ShotCount = new SIBounds<Natural>( new Natural(100.0, Natural.Units.unit_1_n),new Natural(1.0, Natural.Units.unit_1_n));

			_ReponseTimeEnabled = new SIBounds<uint>( 1, 0 );
			// Delivery is built from two numbers and a unit. The second number is 0.0 at both
			// ends, so only the first number, 1 to 200 mm3 per shot, sets the range.
			_ReponseTimeThreshold = new SIBounds<Delivery>( new Delivery(200.0,0.0,Delivery.Units.mm3_per_shot),new Delivery(1.0,0.0,Delivery.Units.mm3_per_shot) );

			// The sync angle covers one full turn, from 0 to 360 in atdc units.
			_PressSynchAngle = new SIBounds<Angle>( new Angle(360.0,Angle.Units.atdc), new Angle(0.0,Angle.Units.atdc) );

			// The cooling threshold may range from 0 °C to 200 °C.
			_AirCoolingUpperThreshold = new SIBounds<Temperature>( new Temperature(200.0,Temperature.Units.Celsius), new Temperature(0.0,Temperature.Units.Celsius) );
		}
	}
}
