/*
 ACB3A262_OEM_Parameters.cs:  
 Set of ACB default parameters and limits
 */
using Torvomex.Library;

namespace Torvomex.ACB3A262
{
    /// <summary>
    /// Gathers the default settings and permitted limits for a device's parameters behind read-only
    /// accessors, with every value supplied by a derived class. ACB3_Parameters pairs one
    /// ACB3_Defaults object with one ACB3_Limits object. ACB3_Limits holds one SIBounds value per
    /// parameter, typed by the parameter's unit (Time, Current, Pressure and so on) or by a plain
    /// uint, int, double or bool. Neither class has a constructor or a setter, so a concrete
    /// subclass must assign the protected fields before callers read DefaultSet, LimitsSet or any
    /// limit property. Until then, the getters return the fields' default values.
    /// </summary>
    public abstract class ACB3_Parameters
    {
        /// <summary>
        /// Only derived classes can assign this, because nothing in this class offers another way
        /// to set it. DefaultSet reads it on every call, so a later reassignment by the subclass
        /// shows up on the next read.
        /// </summary>
        protected ACB3_Defaults _Defaults;
        /// <summary>
        /// Same rule as _Defaults: a subclass assigns it, and LimitsSet exposes whatever it holds
        /// at the time of each read.
        /// </summary>
        protected ACB3_Limits _Limits;

        /// <summary>
        /// There is no initialization check here. Reading before a subclass assigns _Defaults
        /// returns the field's default value rather than raising an error.
        /// </summary>
        public ACB3_Defaults DefaultSet { get { return _Defaults; } }
        public ACB3_Limits LimitsSet { get { return _Limits; } }
    }

    /// <summary>
    /// Declared abstract even though it has no abstract members, so it cannot be created directly.
    /// This keeps a limits object with every field left at its default from being constructed.
    /// </summary>
    public abstract class ACB3_Limits
    {
        /// <summary>
        /// Every property in this block only returns the protected field of the same name with an
        /// underscore prefix. Adding a new limit therefore needs both a field below and a getter
        /// here, and the getter performs no validation or conversion.
        /// </summary>
        public SIBounds<Time> CommsTimeOut { get { return _CommsTimeOut; } }
        public SIBounds<double> Dig2_PWM { get { return _Dig2_PWM; } }
        /// <summary>
        /// The uint, int, double and bool bounds carry no unit type. Values for them are compared
        /// as raw numbers, unlike the Time, Current or Pressure bounds, whose type argument fixes
        /// the unit.
        /// </summary>
        public SIBounds<uint> VCVPressLockedTo { get { return _VCVPressLockedTo; } }
        public SIBounds<uint> PCVPressLockedTo { get { return _PCVPressLockedTo; } }
        public SIBounds<Current> VCVMinCurrent { get { return _VCVMinCurrent; } }
        public SIBounds<Current> VCVMaxCurrent { get { return _VCVMaxCurrent; } }        
        public SIBounds<uint> DigitalInLatchMode { get { return _DigitalInLatchMode; } }
        public SIBounds<uint> CRPumpControlMode { get { return _CRPumpControlMode; } }
        public SIBounds<Frequency> VCVFrequency { get { return _VCVFrequency; } }
        public SIBounds<Frequency> PCVFrequency { get { return _PCVFrequency; } }
        public SIBounds<double> VCVOnPercent { get { return _VCVOnPercent; } }
        public SIBounds<double> PCVOnPercent { get { return _PCVOnPercent; } }
        public SIBounds<double> PCVOnPercentPreload { get { return _PCVOnPercentPreload; } }
        public SIBounds<Current> VCVCurrentDemand { get { return _VCVCurrentDemand; } }
        public SIBounds<Current> PCVCurrentDemand { get { return _PCVCurrentDemand; } }
        public SIBounds<Pressure> RailPressDemand { get { return _RailPressDemand; } }
        /// <summary>
        /// The property order does not follow the field order. _MinimumNOP is declared among the
        /// injector fields further down, so look up backing fields by name rather than by position.
        /// </summary>
        public SIBounds<Pressure> MinimumNOP { get { return _MinimumNOP; } }
        public SIBounds<double> VCVPTerm { get { return _VCVPTerm; } }
        public SIBounds<double> VCVITerm { get { return _VCVITerm; } }
        public SIBounds<double> VCVDTerm { get { return _VCVDTerm; } }
        public SIBounds<Fraction> VCVMotorMax { get { return _VCVMotorMax; } }
        public SIBounds<Fraction> VCVMotorMin { get { return _VCVMotorMin; } }
        public SIBounds<Current> VCVCurrentMax { get { return _VCVCurrentMax; } }
        public SIBounds<Current> VCVCurrentMin { get { return _VCVCurrentMin; } }
        public SIBounds<Current> VCVCUpperStep { get { return _VCVCUpperStep; } }
        public SIBounds<Current> VCVCLowerStep { get { return _VCVCLowerStep; } }
        /// <summary>
        /// This is the only bound with a bool type argument, so its two ends can only be true or
        /// false.
        /// </summary>
        public SIBounds<bool> VCVInverseCurrentToFlow { get { return _VCVInverseCurrentToFlow; } }
        public SIBounds<double> PCVPTerm { get { return _PCVPTerm; } }
        public SIBounds<double> PCVITerm { get { return _PCVITerm; } }
        public SIBounds<double> PCVDTerm { get { return _PCVDTerm; } }
        public SIBounds<double> Load { get { return _Load; } }
        public SIBounds<Speed> SpeedFeedBack { get { return _SpeedFeedBack; } }
        public SIBounds<Current> MaxMotorCurrent { get { return _MaxMotorCurrent; } }
        public SIBounds<uint> InjCycles { get { return _InjCycles; } }
        public SIBounds<Voltage> PiezoMaxChargeVolts { get { return _PiezoMaxChargeVolts; } }
        public SIBounds<Current> PiezoChargeCurrent { get { return _PiezoChargeCurrent; } }
        public SIBounds<Time> PiezoChargeTout { get { return _PiezoChargeTout; } }
        public SIBounds<Time> MaxPiezoChargeTout { get { return _MaxPiezoChargeTout; } }
        /// <summary>
        /// MaxPiezoChargeToutLimits has its own backing field, separate from MaxPiezoChargeTout. A
        /// subclass must assign both, because neither is derived from the other here.
        /// </summary>
        public SIBounds<Time> MaxPiezoChargeToutLimits { get { return _MaxPiezoChargeToutLimits; } }
        public SIBounds<Current> CoilPeakCurrent { get { return _CoilPeakCurrent; } }
        public SIBounds<Current> CoilHoldCurrent { get { return _CoilHoldCurrent; } }
        public SIBounds<Time> CoilPeakDuration { get { return _CoilPeakDuration; } }
        public SIBounds<uint> InjNumEvents { get { return _InjNumEvents; } }
        public SIBounds<Time> InjDelay { get { return _InjDelay; } }
        public SIBounds<Time> InjWidth { get { return _InjWidth; } }
        public SIBounds<Time> InjCyclePeriod { get { return _InjCyclePeriod; } }
        public SIBounds<Frequency> InjCycleFreq { get { return _InjCycleFreq; } }
        public SIBounds<EventRate> InjSpeed { get { return _InjSpeed; } }
        public SIBounds<EventRate> InjSynchSpeed { get { return _InjSynchSpeed; } }
        /// <summary>
        /// FlowMeterStabCount, MinFlyingStarts, MaxFlyingStarts and ShotCount use the library's
        /// Natural type, while counts such as InjCycles and CycleCount use uint.
        /// SIBounds&lt;Natural&gt; and SIBounds&lt;uint&gt; are distinct types, so code reading
        /// these limits must match the type argument of each one.
        /// </summary>
        public SIBounds<Natural> FlowMeterStabCount { get { return _FlowMeterStabCount; } }
        public SIBounds<double> FlowMeterCalFactor { get { return _FlowMeterCalFactor; } }
        /// <summary>
        /// This is the only bound typed as int, which sets it apart from the uint-typed bounds.
        /// </summary>
        public SIBounds<int> FlowMeterCalPoints { get { return _FlowMeterCalPoints; } }
        public SIBounds<Frequency> FlowMeterCalFreq { get { return _FlowMeterCalFreq; } }
        public SIBounds<double> FlowMeterCalScale { get { return _FlowMeterCalScale; } }
        public SIBounds<uint> SelectLimits { get { return _SelectLimits; } }
        public SIBounds<uint> InjEnableEvents { get { return _InjEnableEvents; } }
        public SIBounds<uint> DefaultCharecteristics { get { return _DefaultCharecteristics; } }
        public SIBounds<Voltage> ResponseThreshold { get { return _ResponseThreshold; } }
        public SIBounds<uint> ResponseStartLimits { get { return _ResponseStartLimits; } }
        public SIBounds<double> InjCurrentGainDemand { get { return _InjCurrentGainDemand; } }
        public SIBounds<Time> InjTriggerDelay { get { return _InjTriggerDelay; } }
        public SIBounds<Time> InjPulseWidth { get { return _InjPulseWidth; } }
        public SIBounds<uint> AnalogueInFeedback { get { return _AnalogueInFeedback; } }
        public SIBounds<Voltage> InjPSUVoltage { get { return _InjPSUVoltage; } }
        public SIBounds<Voltage> PumpSupplyVoltage { get { return _PumpSupplyVoltage; } }
        public SIBounds<double> Slope { get { return _Slope; } }
        public SIBounds<Pressure> Offset { get { return _Offset; } }
        /// <summary>
        /// Its backing field, _Dig2_PWMFreq, is declared near the top next to _Dig2_PWM rather than
        /// in this position.
        /// </summary>
        public SIBounds<Frequency> Dig2_PWMFreq { get { return _Dig2_PWMFreq; } }
        public SIBounds<uint> CycleCount { get { return _CycleCount; } }
        public SIBounds<uint> InjSelect { get { return _InjSelect; } }
        public SIBounds<uint> TriggerSource { get { return _TriggerSource; } }
        /// <summary>
        /// The public name is spelled ComsWatchDogTmOut, but the field is _CommsWatchDogTmOut. A
        /// text search for either spelling misses the other, and renaming the property changes the
        /// public surface that callers compile against.
        /// </summary>
        public SIBounds<Time> ComsWatchDogTmOut { get { return _CommsWatchDogTmOut; } }
        public SIBounds<uint> RamCtrlMode { get { return _RamCtrlMode; } }
        public SIBounds<uint> InjDefaultSettings { get { return _InjDefaultSettings; } }
        public SIBounds<Time> SPMMinDrainTime { get { return _SPMMinDrainTime; } }
        public SIBounds<uint> ProcessorBootMode { get { return _ProcessorBootMode; } }
        public SIBounds<Distance> PistonPreTravel { get { return _PistonPreTravel; } }
        /// <summary>
        /// The minimum and maximum flying-start limits are two independent fields. Nothing here
        /// relates one to the other, so any ordering between them depends on what the subclass
        /// assigns.
        /// </summary>
        public SIBounds<Natural> MinFlyingStarts { get { return _MinFlyingStarts; } }
        public SIBounds<Natural> MaxFlyingStarts { get { return _MaxFlyingStarts; } }
        public SIBounds<Distance> PistonDrainPoint { get { return _PistonDrainPoint; } }
        public SIBounds<Distance> PistonReturnPoint { get { return _PistonReturnPoint; } }
        public SIBounds<double> PistonArea { get { return _PistonArea; } }
        public SIBounds<Natural> ShotCount { get { return _ShotCount; } }
        /// <summary>
        /// The spelling "Reponse" appears in both this property and its field. Correcting it here
        /// alone would break the match with _ReponseTimeEnabled and with every caller using the
        /// current name.
        /// </summary>
        public SIBounds<uint> ReponseTimeEnabled { get { return _ReponseTimeEnabled; } }
        /// <summary>
        /// This is the only bound using the Delivery type.
        /// </summary>
        public SIBounds<Delivery> ReponseTimeThreshold { get { return _ReponseTimeThreshold; } }
        public SIBounds<Angle> PressSynchAngle { get { return _PressSynchAngle; } }
        public SIBounds<Temperature> AirCoolingUpperThreshold { get { return _AirCoolingUpperThreshold; } }

        /// <summary>
        /// The fields are protected and not readonly, so a subclass may assign them in its
        /// constructor or at any later point. Because each getter reads the field on every call, a
        /// reassignment is seen by the next read, while values callers stored earlier are not
        /// updated through this class.
        /// </summary>
        protected SIBounds<Time> _CommsTimeOut;
        protected SIBounds<double> _Dig2_PWM;
        protected SIBounds<Frequency> _Dig2_PWMFreq;
        protected SIBounds<uint> _VCVPressLockedTo;
        protected SIBounds<uint> _PCVPressLockedTo;
        protected SIBounds<Current> _VCVMinCurrent;
        protected SIBounds<Current> _VCVMaxCurrent;       
        protected SIBounds<uint> _DigitalInLatchMode;
        protected SIBounds<uint> _CRPumpControlMode;
        protected SIBounds<Frequency> _VCVFrequency;
        protected SIBounds<Frequency> _PCVFrequency;
        protected SIBounds<double> _VCVOnPercent;
        protected SIBounds<double> _PCVOnPercent;
        protected SIBounds<double> _PCVOnPercentPreload;
        protected SIBounds<Current> _VCVCurrentDemand;
        protected SIBounds<Current> _PCVCurrentDemand;
        protected SIBounds<Pressure> _RailPressDemand;

        protected SIBounds<double> _VCVPTerm;
        protected SIBounds<double> _VCVITerm;
        protected SIBounds<double> _VCVDTerm;
        protected SIBounds<Fraction> _VCVMotorMax;
        protected SIBounds<Fraction> _VCVMotorMin;
        protected SIBounds<Current> _VCVCurrentMax;
        protected SIBounds<Current> _VCVCurrentMin;
        protected SIBounds<Current> _VCVCUpperStep;
        protected SIBounds<Current> _VCVCLowerStep;
        protected SIBounds<bool> _VCVInverseCurrentToFlow;

        protected SIBounds<double> _PCVPTerm;
        protected SIBounds<double> _PCVITerm;
        protected SIBounds<double> _PCVDTerm;
        protected SIBounds<double> _Load;
        protected SIBounds<Speed> _SpeedFeedBack;
        protected SIBounds<Current> _MaxMotorCurrent;

        /// <summary>
        /// The injector-related fields follow. The declaration groups here are blank-line separated
        /// and do not match the property order above.
        /// </summary>
        protected SIBounds<uint> _InjCycles;           
        protected SIBounds<Voltage> _PiezoMaxChargeVolts;
        protected SIBounds<Current> _PiezoChargeCurrent;
        protected SIBounds<Time> _PiezoChargeTout;
        protected SIBounds<Time> _MaxPiezoChargeTout;
        protected SIBounds<Time> _MaxPiezoChargeToutLimits;
        protected SIBounds<Current> _CoilPeakCurrent;
        protected SIBounds<Current> _CoilHoldCurrent;
        protected SIBounds<Time> _CoilPeakDuration;
        protected SIBounds<uint> _InjNumEvents;
        protected SIBounds<Time> _InjDelay;
        protected SIBounds<Time> _InjWidth;
        protected SIBounds<Time> _InjCyclePeriod;
        protected SIBounds<Frequency> _InjCycleFreq;
        protected SIBounds<EventRate> _InjSpeed;
        protected SIBounds<EventRate> _InjSynchSpeed;
        protected SIBounds<Natural> _FlowMeterStabCount;
        protected SIBounds<double> _FlowMeterCalFactor;
        protected SIBounds<int> _FlowMeterCalPoints;
        protected SIBounds<Frequency> _FlowMeterCalFreq;
        protected SIBounds<double> _FlowMeterCalScale;
        protected SIBounds<uint> _SelectLimits;
        protected SIBounds<uint> _InjEnableEvents;
        protected SIBounds<Voltage> _ResponseThreshold;
        protected SIBounds<Pressure> _MinimumNOP;
        protected SIBounds<uint> _ResponseStartLimits;
        protected SIBounds<double> _InjCurrentGainDemand;
        protected SIBounds<Time> _InjTriggerDelay;
        protected SIBounds<Time> _InjPulseWidth;
        protected SIBounds<uint> _CycleCount;
        protected SIBounds<uint> _InjSelect;
        protected SIBounds<uint> _TriggerSource;
        protected SIBounds<uint> _DefaultCharecteristics;

        protected SIBounds<uint> _AnalogueInFeedback;
        protected SIBounds<Voltage> _InjPSUVoltage;           
        protected SIBounds<Voltage> _PumpSupplyVoltage;
        protected SIBounds<double> _Slope;
        protected SIBounds<Pressure> _Offset;
        protected SIBounds<uint> _RamCtrlMode;
        protected SIBounds<uint> _InjDefaultSettings;
        protected SIBounds<uint> _ProcessorBootMode;

        /// <summary>
        /// This field is named _CommsWatchDogTmOut with a double m. The property exposing it is
        /// ComsWatchDogTmOut.
        /// </summary>
        protected SIBounds<Time> _CommsWatchDogTmOut;
        protected SIBounds<Time> _SPMMinDrainTime;
        protected SIBounds<Distance> _PistonPreTravel;
        protected SIBounds<Natural> _MinFlyingStarts;
        protected SIBounds<Natural> _MaxFlyingStarts;
        protected SIBounds<Distance> _PistonDrainPoint;
        protected SIBounds<Distance> _PistonReturnPoint;
        protected SIBounds<double> _PistonArea;
        protected SIBounds<Natural> _ShotCount;
        protected SIBounds<uint> _ReponseTimeEnabled;
        protected SIBounds<Delivery> _ReponseTimeThreshold;
        protected SIBounds<Angle> _PressSynchAngle;
        /// <summary>
        /// This is the last field and the only bound typed as Temperature. Like all the others, it
        /// stays at its default value unless a subclass assigns it.
        /// </summary>
        protected SIBounds<Temperature> _AirCoolingUpperThreshold;
    }
}
