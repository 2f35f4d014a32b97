/*
 * Defines the driver's quantity types, each a single double with an enum whose numbers are
 * conversion factors. Setting a value multiplies it by the unit's factor, and reading it back
 * divides by the factor, so converting between units costs one division. Names with the same
 * factor read the same. CompareTo and the declared operators compare the stored numbers, so two
 * values built in different units still order correctly. Delivery and Flow also hold a second
 * figure, which is stored unscaled and plays no part in comparison.
 */
using System;

namespace Torvomex.Library
    {
    // The quantity types of the driver. Each holds its value in the smallest unit of its Units;
    // the number of a unit is its size in that smallest unit, and names of one unit share a number.

    public struct Time : IComparable<Time>
        {
        /// <summary>
        /// Microseconds are the base, so a Time built from 2.5 mSecond holds 2500 and reads back
        /// 0.0025 in Second. The largest factor, 1000000, fits the int cast.
        /// </summary>
        public enum Units
            {
            microSecond = 1, us = 1, Microseconds = 1, MicroSeconds = 1,
            mSecond = 1000, ms = 1000, Milliseconds = 1000, MilliSeconds = 1000,
            Second = 1000000, Seconds = 1000000, s = 1000000,
            }

        /// <summary>
        /// A default-constructed Time holds zero, which reads as zero in every unit.
        /// </summary>
        private double m_Value;

        /// <summary>
        /// With no unit the value is taken as seconds, so new Time(2) stores 2000000.
        /// </summary>
        public Time(double value) : this(value, Units.Second) { }
        /// <summary>
        /// The int factor is widened to double before the multiply, so a fractional input keeps its
        /// fraction.
        /// </summary>
        public Time(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        /// <summary>
        /// The stored value is divided by the unit's factor; a stored 1500 reads 1.5 in mSecond and
        /// 0.0015 in Second.
        /// </summary>
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        /// <summary>
        /// Math.Round with no mode rounds halves to the even digit, so 2.5 ms read at 0 decimals
        /// gives 2, not 3.
        /// </summary>
        public double GetValueAs(Units unit, int decimals) { return Math.Round(GetValueAs(unit), decimals); }
        /// <summary>
        /// The stored microseconds are compared, so 1 Second sorts above 999 mSecond whatever unit
        /// each was built with.
        /// </summary>
        public int CompareTo(Time other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Voltage : IComparable<Voltage>
        {
        public enum Units { Volt = 1, V = 1, Volts = 1 }

        private double m_Value;

        public Voltage(double value) : this(value, Units.Volt) { }
        public Voltage(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        public double GetValueAs(Units unit, int decimals) { return Math.Round(GetValueAs(unit), decimals); }
        public int CompareTo(Voltage other) { return m_Value.CompareTo(other.m_Value); }

        /// <summary>
        /// Only strict greater and less are declared here; any other ordering goes through
        /// CompareTo, which uses double.CompareTo and so places NaN below every number.
        /// </summary>
        public static bool operator >(Voltage a, Voltage b) { return a.m_Value > b.m_Value; }
        public static bool operator <(Voltage a, Voltage b) { return a.m_Value < b.m_Value; }
        }

    public struct Current : IComparable<Current>
        {
        public enum Units { Amp = 1, A = 1, Amps = 1 }

        private double m_Value;

        public Current(double value) : this(value, Units.Amp) { }
        public Current(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        public double GetValueAs(Units unit, int decimals) { return Math.Round(GetValueAs(unit), decimals); }
        public int CompareTo(Current other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Frequency : IComparable<Frequency>
        {
        /// <summary>
        /// Both names have factor 1, so a Frequency of 4 stores and reads 4 Hz.
        /// </summary>
        public enum Units { Hertz = 1, Hz = 1 }

        private double m_Value;

        public Frequency(double value) : this(value, Units.Hertz) { }
        public Frequency(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        public int CompareTo(Frequency other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Fraction : IComparable<Fraction>
        {
        /// <summary>
        /// Percent is the base, so 75 percent is stored as 75, not as 0.75.
        /// </summary>
        public enum Units { Percent = 1, Percentage = 1 }

        private double m_Value;

        public Fraction(double value, Units unit) { m_Value = value * (int)unit; }

        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        public int CompareTo(Fraction other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Resistance
        {
        public enum Units { Ohm = 1 }

        private double m_Value;

        public Resistance(double value) : this(value, Units.Ohm) { }
        public Resistance(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        }

    public struct Pressure : IComparable<Pressure>
        {
        /// <summary>
        /// mBar is the base, so Pressure(1500, Bar) stores 1500000 and reads 1500000 in mBar or
        /// 1500 in Bar.
        /// </summary>
        public enum Units { mBar = 1, Bar = 1000, Bars = 1000, bar = 1000 }

        private double m_Value;

        /// <summary>
        /// With no unit the value is taken as bar, not as the base mBar, so new Pressure(2) stores
        /// 2000.
        /// </summary>
        public Pressure(double value) : this(value, Units.Bar) { }
        public Pressure(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        /// <summary>
        /// At 0 decimals a stored 1234500 mBar reads 1234 bar, because the midpoint 1234.5 goes to
        /// the even number.
        /// </summary>
        public double GetValueAs(Units unit, int decimals) { return Math.Round(GetValueAs(unit), decimals); }
        public int CompareTo(Pressure other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Speed : IComparable<Speed>
        {
        public enum Units { RPM = 1, RevPerMin = 1 }

        private double m_Value;

        public Speed(double value) : this(value, Units.RPM) { }
        public Speed(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public int CompareTo(Speed other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct EventRate : IComparable<EventRate>
        {
        /// <summary>
        /// PerMinute is the base and PerSecond is 60 of it. So 3 per second is stored as 180, and a
        /// stored 180 reads back 3 in PerSecond. RevPerMin and Rpm read the same as PerMinute.
        /// </summary>
        public enum Units { PerMinute = 1, RevPerMin = 1, Rpm = 1, PerSecond = 60 }

        private double m_Value;

        public EventRate(double value) : this(value, Units.PerMinute) { }
        public EventRate(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        public int CompareTo(EventRate other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Natural : IComparable<Natural>
        {
        public enum Units { Counts = 1, Number = 1, unit_1_n = 1 }

        private double m_Value;

        public Natural(double value) : this(value, Units.Counts) { }
        public Natural(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        public int CompareTo(Natural other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Distance : IComparable<Distance>
        {
        public enum Units { mm = 1 }

        private double m_Value;

        public Distance(double value) : this(value, Units.mm) { }
        public Distance(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        public int CompareTo(Distance other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Temperature : IComparable<Temperature>
        {
        /// <summary>
        /// All three names share factor 1, so the value is plain degrees Celsius, with no offset
        /// applied for any scale.
        /// </summary>
        public enum Units { Celsius = 1, DegC = 1, Celcius = 1 }

        private double m_Value;

        public Temperature(double value) : this(value, Units.Celsius) { }
        public Temperature(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        public int CompareTo(Temperature other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Angle : IComparable<Angle>
        {
        public enum Units { Degree = 1, deg = 1, atdc = 1 }

        private double m_Value;

        public Angle(double value) : this(value, Units.Degree) { }
        public Angle(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        public int CompareTo(Angle other) { return m_Value.CompareTo(other.m_Value); }
        }

    public struct Volume
        {
        public enum Units { Millilitre = 1 }

        private double m_Value;

        public Volume(double value, Units unit) { m_Value = value * (int)unit; }

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        }

    public struct Inductance
        {
        public enum Units { milliHenry = 1 }

        private double m_Value;

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        }

    public struct Capacitance
        {
        public enum Units { nanoFarad = 1 }

        private double m_Value;

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        }

    public struct Area
        {
        public enum Units { mm2 = 1 }

        private double m_Value;

        public void SetValueTo(double value, Units unit) { m_Value = value * (int)unit; }
        public double GetValueAs(Units unit) { return m_Value / (int)unit; }
        }

    /// <summary>
    /// A delivered quantity; the second figure is kept beside the value as it is given.
    /// </summary>
    public struct Delivery : IComparable<Delivery>
        {
        /// <summary>
        /// All three names, us included, have factor 1, so the chosen unit never rescales a
        /// Delivery.
        /// </summary>
        public enum Units { mm3 = 1, mm3_per_shot = 1, us = 1 }

        private double m_Value;
        /// <summary>
        /// Stored exactly as passed, never multiplied by the unit, and ignored by CompareTo and by
        /// both operators.
        /// </summary>
        private double m_Second;

        public Delivery(double value, double second) : this(value, second, Units.mm3) { }
        public Delivery(double value, double second, Units unit) { m_Value = value * (int)unit; m_Second = second; }

        public void SetValueTo(double value, double second, Units unit) { m_Value = value * (int)unit; m_Second = second; }
        /// <summary>
        /// Divides and rounds in one step; with 2 decimals a value of 12.125 gives 12.12, since
        /// halves go to the even digit.
        /// </summary>
        public double GetValueAs(Units unit, int decimals) { return Math.Round(m_Value / (int)unit, decimals); }
        /// <summary>
        /// Two Deliveries with equal values but different second figures compare as equal.
        /// </summary>
        public int CompareTo(Delivery other) { return m_Value.CompareTo(other.m_Value); }

        public static bool operator <(Delivery a, Delivery b) { return a.m_Value < b.m_Value; }
        public static bool operator >(Delivery a, Delivery b) { return a.m_Value > b.m_Value; }
        }

    public struct Flow
        {
        public enum Units { mm3 = 1 }

        private double m_Value;
        private double m_Second;

        /// <summary>
        /// As in Delivery, only the first figure is scaled by the unit; the second is kept as
        /// given.
        /// </summary>
        public Flow(double value, double second, Units unit) { m_Value = value * (int)unit; m_Second = second; }
        }
    }
