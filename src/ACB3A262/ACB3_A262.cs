/*
 * Wraps one serial-linked ACB3 control board. ACB3_A262 sets up the inherited DevAPI link, relays
 * its transmit, receive, timeout and error events, and owns fifteen nested objects: board, cable,
 * two actuators, injector, I/O, PCV, rail, status, VCV, motor, tank, load cell, metering and
 * drive. Each nested object keeps the parent reference and sends numbered commands through the
 * parent's TalkToDevice, caching a value only after the device accepts it; many setters first test
 * the value against bounds from the limit set. Parameters must be assigned first: it hands the
 * limits to every nested object and then calls PowerReset, which loads cached values from the
 * default set. ReadFeedbackImage then refreshes most cached readings from one comma-separated
 * reply, while the Rd properties each refresh one value with their own command.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HDevIoLib;
using Torvomex.Library;

namespace Torvomex.ACB3A262
    {
    /// <summary>
    /// This ACB3_A262 class contains all the functionality of all the various 'classes' within the ACB3
    /// The reason for the grouping is for ease of use and documentation 
    /// as all the command definitions are in one document.
    /// </summary>
    public class ACB3_A262 : ACB3
        {
        #region variables

        /// <summary>
        /// The constructor creates each nested object once, with this instance as parent. They are
        /// never replaced afterwards, apart from the Actuator array, whose public setter can swap
        /// the whole array.
        /// </summary>
        private ACB3_Board m_Board;
        private ACB3_Cable m_Cable;
        /// <summary>
        /// Two entries, built by the constructor as channels 1 and 2, so index 0 is channel 1 and
        /// index 1 is channel 2.
        /// </summary>
        private ACB3_Actuator [] m_Actuator = new ACB3_Actuator[2];
        private ACB3_Injector m_Injector;
        private ACB3_IO m_IO;
        private ACB3_PCV m_PCV;
        private ACB3_Rail m_Rail;
        private ACB3_Status m_Status;
        private ACB3_VCV m_VCV;
        private ACB3_Motor m_Motor;
        private ACB3_Tank m_Tank;
        private ACB3_LoadCell m_LoadCell;
        private ACB3_Metering m_Metering;
        private ACB3_Drive m_Drive;


        /// <summary>
        /// Stored by the Parameters setter and applied again on every PowerReset call, so a later
        /// PowerReset restores the same values.
        /// </summary>
        private ACB3_Defaults m_Defaults; //< Default values settings
        /// <summary>
        /// The nested objects each receive the bounds they need from this set when Parameters is
        /// assigned, and keep them in their own LimitsSet.
        /// </summary>
        private ACB3_Limits m_Limits; //< 'Hard' limits on variables

        #endregion

        #region events

        /// <summary>
        /// Raised only by the private handlers further down, which forward the DevAPI events with
        /// this instance as sender. Each is raised only when it has at least one subscriber.
        /// </summary>
        public override event ComErrorFn OnComError;
        public override event ComTimeoutFn OnComTimeout;
        public override event ComReceiveFn OnFrameReceive;
        public override event ComReceiveFnRaw OnFrameReceiveRaw;
        public override event ComSendFn OnFrameSend;
        public override event ComSendFnRaw OnFrameSendRaw;

        #endregion

        #region Property routines


        #region Board Properties

        /// <summary>
        /// The same object for the life of this instance; ReadFeedbackImage fills its identity
        /// strings and issue number.
        /// </summary>
        public ACB3_Board Board { get { return m_Board; } }

        #endregion
        #region Cable Properties

        public ACB3_Cable Cable { get { return this.m_Cable; } }

        #endregion

        #region Actuator

        /// <summary>
        /// The setter replaces the whole array. Parameters, PowerReset and ReadFeedbackImage index
        /// entries 0 and 1 directly, so any replacement array needs at least two entries.
        /// </summary>
        public ACB3_Actuator[] Actuator
            {
            get { return m_Actuator; }
            set { m_Actuator = value; }
            }

        #endregion
        #region Injector Properties

        /// <summary>
        /// Holds the four-injector arrays that ReadFeedbackImage fills from fields 47 to 58.
        /// </summary>
        public ACB3_Injector Injector { get { return this.m_Injector; } }

        #endregion

        #region Property Routines - IO
        /// <summary>
        /// Also receives the digital inputs and the iArt voltage from ReadFeedbackImage.
        /// </summary>
        public ACB3_IO IO
            {
            get { return this.m_IO; }
            }

        #endregion
        #region Property Routines - PCV
        public ACB3_PCV PCV
            {
            get { return m_PCV; }
            }
        #endregion
        #region Property Routines - Rail
        public ACB3_Rail Rail { get { return this.m_Rail; } }

        #endregion
        #region Property Routines - Status
        /// <summary>
        /// Its status word and message come from fields 5 and 6 of the feedback image, or from
        /// ReadStatus and RdMessage.
        /// </summary>
        public ACB3_Status Status
            {
            get { return this.m_Status; }
            }
        #endregion
        #region Property Routines - VCV
        public ACB3_VCV VCV
            {
            get { return m_VCV; }
            }
        #endregion
        #region Property Routines - Motor
        public ACB3_Motor Motor
            {
            get { return this.m_Motor; }
            }
        #endregion
        #region Property Routines - Tank
        public ACB3_Tank Tank
            {
            get { return this.m_Tank; }
            }
        #endregion
        #region Property Routines - Load Cell
        public ACB3_LoadCell LoadCell
            {
            get { return this.m_LoadCell; }
            }
        #endregion
        #region Property Routines - Metering
        public ACB3_Metering Metering
            {
            get { return this.m_Metering; }
            }
        #endregion
        #region Property Routines - Drive
        public ACB3_Drive Drive
            {
            get { return this.m_Drive; }
            }
        #endregion



        #endregion

        /// <summary>
        /// Wires the link events first, then sets the timeouts and framing, then builds the nested
        /// objects. Until Parameters is assigned, the nested objects hold no limits or defaults, so
        /// their range checks have no bounds loaded yet.
        /// </summary>
        public ACB3_A262(DevAPI device)
            {
            m_IOport = device; // store reference to the device

            // connect up the lower layer events to our own
            m_IOport.OnTimeout += new DevAPI.RxTimeoutFn(LinkTimeout);
            // Errors and timeouts from the link reach subscribers through DeviceError and
            // LinkTimeout, which replace the sender with this instance.
            m_IOport.OnDeviceError += new DevAPI.DeviceErrFn(DeviceError);
            // The two transmit handlers splice m_CommentBlock into the outgoing frame before
            // raising OnFrameSend or OnFrameSendRaw, so subscribers see the frame with the comment
            // text included.
            m_IOport.OnFrameTransmit += new DevAPI.FrameTxFn(m_IOport_OnFrameTransmit);
            m_IOport.OnFrameTransmitRaw += new DevAPI.FrameTxRawFn(m_IOport_OnFrameTransmitRaw);
            // Received frames, text and raw, are passed on unchanged by their handlers.
            m_IOport.OnFrameArrival += new DevAPI.FrameRxFn(m_IOport_OnFrameArrival);
            m_IOport.OnFrameArrivalRaw += new DevAPI.FrameRxRawFn(m_IOport_OnFrameArrivalRaw);
        
            // configure the lower layer to use - 2000mS timeouts and an RS232 serial packer/unpacker
            m_IOport.RxTimeout = 2000;
            m_IOport.TxTimeout = 2000;
            // Frames in both directions start with a backslash byte. Received frames end at byte
            // 13, the ASCII carriage return, while the transmit end byte is set to 0.
            m_IOport.RxFrameStart = (byte)'\\';
            m_IOport.TxFrameStart = (byte)'\\';
            m_IOport.RxFrameEnd = 13;
            m_IOport.TxFrameEnd = 0;
            // PostAmbleSize of 2 is handed to the framing layer as it stands; nothing in this
            // class reads it back.
            m_IOport.PostAmbleSize = 2;

        
            // create the 'sub classes' and pass 'this' so they can interact via talktoDev
            m_Board  = new ACB3_Board (this);
            // Every nested object gets the same parent, so they share one link, one culture for
            // number formatting and one comment block.
            m_Cable = new ACB3_Cable(this);
            m_Injector  = new ACB3_Injector (this);
            m_IO = new ACB3_IO(this);
            m_PCV = new ACB3_PCV(this);
            // Channel numbers 1 and 2 choose the actuator read commands and are sent as the first
            // payload field of most actuator write commands.
            m_Actuator[0] = new ACB3_Actuator (this, 1);
            m_Actuator[1] = new ACB3_Actuator (this, 2);
            m_Rail = new ACB3_Rail (this);
            m_Status = new ACB3_Status (this);
            m_VCV = new ACB3_VCV(this);
            m_Motor = new ACB3_Motor(this);
            m_Tank = new ACB3_Tank(this);
            m_LoadCell = new ACB3_LoadCell(this);
            m_Metering = new ACB3_Metering(this);
            m_Drive = new ACB3_Drive(this);
            }
        /// <summary>
        /// Stores the default and limit sets, passes the limits to all the sub classes and applies the defaults.
        /// </summary>
        public ACB3_Parameters Parameters
            {
            // Limits go to all fifteen nested objects before PowerReset applies the defaults, so
            // both sets come from the same ACB3_Parameters value. Each assignment replaces the
            // earlier limits and also resets the cached values to the defaults.
            set
                {
                m_Defaults = value.DefaultSet;
                m_Limits = value.LimitsSet;

                // Each nested Limits setter builds a fresh LimitsSet, so no bound from an earlier
                // limit set survives this assignment.
                m_Board.Limits = m_Limits;
                m_Cable.Limits = m_Limits;
                m_Actuator[0].Limits = m_Limits;
                m_Actuator[1].Limits = m_Limits;
                m_Injector.Limits = m_Limits;
                m_IO.Limits = m_Limits;
                m_Motor.Limits = m_Limits;
                m_PCV.Limits = m_Limits;
                m_Rail.Limits = m_Limits;
                m_Status.Limits = m_Limits;
                m_Tank.Limits = m_Limits;
                m_VCV.Limits = m_Limits;
                m_LoadCell.Limits = m_Limits;
                m_Drive.Limits = m_Limits;
                m_Metering.Limits = m_Limits;

                // Calling PowerReset here means assigning Parameters also replaces cached readings
                // and setpoints with the default values.
                PowerReset();
                }
            }
        /// <summary>
        /// Restores the default values in the sub classes.
        /// </summary>
        public void PowerReset()
            {
            // Only the cached values in the nested objects change; none of their Defaults setters
            // sends a command, so the device keeps its own settings. The default set used is the
            // one Parameters last stored.
            m_Board.Defaults = m_Defaults;
            m_Cable.Defaults = m_Defaults;
            m_Injector.Defaults = m_Defaults;
            m_IO.Defaults = m_Defaults;
            m_PCV.Defaults = m_Defaults;
            m_Actuator[0].Defaults = m_Defaults;
            m_Actuator[1].Defaults = m_Defaults;
            m_Rail.Defaults = m_Defaults;
            m_Tank.Defaults = m_Defaults;
            m_LoadCell.Defaults = m_Defaults;
            m_Drive.Defaults = m_Defaults;
            m_VCV.Defaults = m_Defaults;
            m_Motor.Defaults = m_Defaults;
            m_Metering.Defaults = m_Defaults;
            m_Status.Defaults = m_Defaults;
            }
        /// <summary>
        /// This command returns a snapshot of the major I/Os, and is transmitted at the rate of the feedback sampling, 100mS.
        /// In addition to returning a vast amount of data, it also issues a common functionality read to both Actuators,
        /// RailPressure,VCV, Tank and Metering data, all of which are stored in this.
        /// </summary>
        public bool ReadFeedbackImage()
            {
            // Returns false when the command fails or the reply has fewer than 68 comma-separated
            // fields. Otherwise the running index c consumes fields strictly in order, so a
            // field's position alone decides which property it lands in; inserting or removing a
            // read shifts every later field.
            bool Succeeded = false;
            double d= 0;
            // c counts fields consumed; i is the loop counter and j receives parsed unsigned
            // values.
            uint i, j, c = 0;

            string str;
            string[] strs;
            // NumberStyles.Float accepts surrounding white space, a leading sign, a decimal point
            // and an exponent, but no thousands separator. m_Culture decides which character is
            // the decimal point.
            System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.Float;

            // send command for a read feedback image element 1
            if (TalkToDevice(1, "Read Feedback Image", "", out str))
                {
                char[] spliton = { ',' };
                strs = str.Split(spliton);

                c = 0;

                // 68 is exactly the number of fields the unconditional reads below consume,
                // positions 0 to 67: five identity strings, status word, message, fourteen inputs,
                // then measurements. A 69th field is read only if present.
                if (strs.Length >= 68 && strs[0] != null && strs[1] != null)
                    {
                    // parse the reply into data locations
                    m_Board.FirmwareRef = strs[c++];
                    m_Board.FirmwareVersion = strs[c++];
                    m_Board.PCBAssemblyRef = strs[c++];
                    m_Board.PCBIssueModRef = strs[c++];
                    m_Board.PCBSerialRef = strs[c++];
                    // Field 5 is the status word in hexadecimal. Convert.ToInt64 with base 16
                    // throws FormatException for non-hex text, and that exception propagates out
                    // of this method. Fields 0 to 4 above are the firmware and PCB identity
                    // strings, stored as received.
                    Status.StatusWord = Convert.ToInt64(strs[c++], 16);
                    // Field 6 is the status message text, stored as received.
                    Status.Message = strs[c++];
                
                    // now ready for IO - digital inputs, highest channel first
                    for (i = IO.NumDigIn; i > 0; i--)
                        {
                        // With 14 inputs, fields 7 to 20 map to channels 13 down to 0: field 7
                        // sets channel 13 and field 20 sets channel 0. Only the exact text "1"
                        // counts as on; anything else, including " 1", reads as off.
                        IO.SetDigitalIn(i-1, strs[c++] == "1");
                        }

                    // pcv ACB3 current
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 21, PCV current in amps. From here on, each value is applied only
                        // if it parses; an unparsable field is skipped but still consumed, so
                        // later fields keep their positions and the old cached value stays.
                        Current cre = new Current();
                        cre.SetValueTo(d, Current.Units.Amp);
                        PCV.current = cre;
                        }

                    // vcv ACB3 current
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 22 is the VCV current in amps. Field 23 after it is the injector
                        // cable ID read as uint: with the Float style "3.0" parses as 3, while a
                        // non-zero fraction fails and leaves InjID unchanged.
                        Current cre = new Current();
                        cre.SetValueTo(d, Current.Units.Amp);
                        VCV.current = cre;
                        }
                
                    // Cable InjID
                    if (uint.TryParse(strs[c++], styles, m_Culture, out j))
                        Cable.InjID = j;

                    // Rail pressure
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 24, rail pressure in bar. Field 67 later writes Rail.RailPress
                        // again, so when both parse the later value is the one kept.
                        Pressure p = new Pressure();
                        p.SetValueTo(d, Pressure.Units.Bar);
                        Rail.RailPress = p;
                        }

                    // Tank Temperature
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 25, tank fuel temperature in Celsius.
                        Temperature p = new Temperature();
                        p.SetValueTo(d, Temperature.Units.Celsius);
                        Tank.FuelTemp = p;
                        }

                    // Motor current
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 26, motor current in amps.
                        Current cre = new Current();
                        cre.SetValueTo(d, Current.Units.Amp);
                        Motor.Current = cre;
                        }

                    // Actuator 1 voltage
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 27, actuator channel 1 voltage; index 0 of the Actuator array is
                        // channel 1.
                        Voltage p = new Voltage();
                        p.SetValueTo(d, Voltage.Units.Volt);
                        Actuator[0].voltage = p;
                        }

                    // Actuator 1 current
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 28, actuator channel 1 current in amps.
                        Current cre = new Current();
                        cre.SetValueTo(d, Current.Units.Amp);
                        Actuator[0].current = cre;
                        }

                    // Cable PumpID
                    if (uint.TryParse(strs[c++], styles, m_Culture, out j))
                        Cable.PumpID = j;

                    // Injector Supply Feedback
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 30, injector supply feedback in volts. Field 29 before it is the
                        // pump cable ID, parsed the same way as the injector cable ID.
                        Voltage p = new Voltage();
                        p.SetValueTo(d, Voltage.Units.Volt);
                        Injector.SupplyFeedBack = p;
                        }

                    // Actuator 2 voltage
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 31, actuator channel 2 voltage.
                        Voltage p = new Voltage();
                        p.SetValueTo(d, Voltage.Units.Volt);
                        Actuator[1].voltage = p;
                        }

                    // Actuator 2 current
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 32, actuator channel 2 current in amps.
                        Current cre = new Current();
                        cre.SetValueTo(d, Current.Units.Amp);
                        Actuator[1].current = cre;
                        }

                    // PCV feedback Voltage
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 33, PCV feedback voltage.
                        Voltage p = new Voltage();
                        p.SetValueTo(d, Voltage.Units.Volt);
                        PCV.voltage = p;
                        }

                    // VCV feedback Voltage
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 34, VCV feedback voltage. Fields 35 and 36 after it set the board
                        // issue number (unsigned) and the load cell value, the load kept as a
                        // plain double.
                        Voltage p = new Voltage();
                        p.SetValueTo(d, Voltage.Units.Volt);
                        VCV.voltage = p;
                        }

                    // Board issue
                    if (uint.TryParse(strs[c++], styles, m_Culture, out j))
                        Board.IssueNumber = j;

                    // Load cell
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        LoadCell.Load = d;

                    // ACB3 main supply
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                    {
                        Voltage p = new Voltage();
                        p.SetValueTo(d, Voltage.Units.Volt);
                    }
                    // rail spill
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 38, rail spill temperature in Celsius.
                        Temperature p = new Temperature();
                        p.SetValueTo(d, Temperature.Units.Celsius);
                        Rail.Spill = p;
                        }

                    // Metering temp
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 39, metering temperature. Field 66 later writes the same property,
                        // so the later value wins when both parse.
                        Temperature p = new Temperature();
                        p.SetValueTo(d, Temperature.Units.Celsius);
                        Metering.Temperature = p;
                        }

                    // Back leak temp
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 40, back leak temperature; field 63 writes the same property again
                        // later.
                        Temperature p = new Temperature();
                        p.SetValueTo(d, Temperature.Units.Celsius);
                        Injector.BackLeakTemperature = p;
                        }

                    // iArt sensor
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                    {
                        // Field 41, iArt voltage. IO.iArtSensor stores into the same field as
                        // IO.AnIn4Spare, so this also changes what AnIn4Spare returns.
                        Voltage p = new Voltage();
                        p.SetValueTo(d, Voltage.Units.Volt);
                        IO.iArtSensor = p;
                    }

                    // Tank level
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        Volume p = new Volume();
                        p.SetValueTo(d, Volume.Units.Millilitre); // must ALWAYS have default argument for calculations
                        Tank.FuelLevel = p;
                        }

                    // fuel temp
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 43, fuel temperature, stored as the metering SPM fuel temperature.
                        Temperature p = new Temperature();
                        p.SetValueTo(d, Temperature.Units.Celsius);
                        Metering.SPMFuelTemperature = p;
                        }

                    // injector SPM
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 44, SPM value stored in bar.
                        Pressure p = new Pressure();
                        p.SetValueTo(d, Pressure.Units.Bar);
                        Injector.SPM = p;
                        }

                    // VCV Resistance
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 45, VCV coil resistance in ohms.
                        Resistance p = new Resistance();
                        p.SetValueTo(d, Resistance.Units.Ohm);
                        VCV.Resistance = p;
                        }

                    // PCV Resistance
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 46, PCV coil resistance in ohms.
                        Resistance p = new Resistance();
                        p.SetValueTo(d, Resistance.Units.Ohm);
                        PCV.Resistance = p;
                        }

                    //Injector Resistances
                    Resistance r = new Resistance();
                    // Fields 47 to 50 are the injector resistances in ohms, injector 0 first. The
                    // loop runs NumInjectors times and consumes one field per injector whether or
                    // not it parses.
                    for (i = 0; i < Injector.NumInjectors; i++)
                        {
                        if (double.TryParse(strs[c++], styles, m_Culture, out d))
                            {
                            r.SetValueTo(d, Resistance.Units.Ohm);
                            Injector.SetResistance(i, r);
                            }
                        }

                    // Injector Inductances and capacitances
                    for (i = 0; i < Injector.NumInjectors; i++)
                        {
                        // Fields 51 to 54, one per injector: each parsed number is stored both as
                        // that injector's inductance in millihenry and as its capacitance in
                        // nanofarad.
                        Inductance l = new Inductance();
                        Capacitance cpc = new Capacitance();
                        if (double.TryParse(strs[c++], styles, m_Culture, out d))
                            {
                            l.SetValueTo(d, Inductance.Units.milliHenry);
                            Injector.SetInductance(i, l);	
                            cpc.SetValueTo(d, Capacitance.Units.nanoFarad);
                            Injector.SetCapacitance(i, cpc);
                            }
                        }
                
                    // Injector rise times
                    for (i = 0; i < Injector.NumInjectors; i++)
                        {
                        // Fields 55 to 58 are rise times in microseconds for injectors 0 to 3,
                        // stored through SetResponse.
                        Time t = new Time();
                        if (double.TryParse(strs[c++], styles, m_Culture, out d))
                            {
                            t.SetValueTo(d, Time.Units.microSecond);
                            Injector.SetResponse(i, t);
                            }
                        }

                    // cycle count
                    if (uint.TryParse(strs[c++], styles, m_Culture, out j))
                        Injector.CycleCount = j;

                    // Flowmeter frequencecy
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 60, flowmeter frequency in hertz. Field 59 before it is the cycle
                        // count, accepted only as an unsigned whole number and then stored as a
                        // double.
                        Frequency fre = new Frequency();
                        fre.SetValueTo(d, Frequency.Units.Hertz);
                        Metering.FlowMeter = fre;
                        }

                    // Shot count
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 61, shot count, parsed as a double and wrapped as a Natural count.
                        Natural nat = new Natural();
                        nat.SetValueTo(d, Natural.Units.Counts);
                        Metering.ShotCount = nat;
                        }

                    // rise time INJ-1
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {Time t = new Time();
                        // Field 62 writes straight into element 0 of the Response array, replacing
                        // what field 55 stored there when both parse.
                        t.SetValueTo(d, Time.Units.microSecond);
                        Injector.Response[0] = t;		
                    }

                    // back leak -temp 1
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 63, another back leak temperature, replacing the value from field
                        // 40.
                        Temperature p = new Temperature();
                        p.SetValueTo(d, Temperature.Units.Celsius);
                        Injector.BackLeakTemperature = p;
                        }

                    // injected quantity
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 64, injected quantity in mm3. The InjQuantity getter later reports
                        // values below 0.1 mm3 as zero.
                        Delivery f = new Delivery();
                        f.SetValueTo(d, 0, Delivery.Units.mm3);
                        Injector.InjQuantity = f;
                        }

                    // back leak flow
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        Metering.BackLeakFlow = new Flow(d, 0, Flow.Units.mm3);

                    // metering temperature
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                        // Field 66 replaces the metering temperature from field 39. Field 65
                        // before it is the back leak flow, built directly as a Flow in mm3.
                        Temperature p = new Temperature();
                        p.SetValueTo(d, Temperature.Units.Celsius);
                        Metering.Temperature = p;
                        }

                    // CR Pressure
                    if (double.TryParse(strs[c++], styles, m_Culture, out d))
                        {
                            // Field 67 is the last required field and replaces the rail pressure
                            // taken from field 24.
                            Pressure p = new Pressure();
                            p.SetValueTo(d, Pressure.Units.Bar);
                            Rail.RailPress = p;
                        }
                    // injector 2 rise time
                    if (strs.Length > c)
                        {
                        // Field 68 is optional: it is read only when the reply has at least 69
                        // fields, so a reply of exactly 68 fields still succeeds.
                        if (double.TryParse(strs[c++], styles, m_Culture, out d))
                            {
                            // Stored as Injector.RiseTimeTout in microseconds.
                            Time t = new Time();
                            t.SetValueTo(d, Time.Units.microSecond);
                            Injector.RiseTimeTout = t;
                            }		
                        }

                  
                    // if sufficient parameters are returned, decide message has been parsed OK
                    if (c >= 68)
                        Succeeded = true;
                    }
                }
            // Within the length-checked branch c ends at 68 or 69, so the c >= 68 test passes
            // whenever parsing reaches the end. Values already applied are not rolled back on a
            // later exception.
            return (Succeeded);
            }

        /// <summary>
        /// Gets the number of attempts the hardware will make to robustly pass a protocol correct message to the PC.
        /// </summary>
        public int LinkTries
            {
            // Reads and writes the inherited m_RetryLimit directly, with no range check.
            get { return this.m_RetryLimit; }
            set { this.m_RetryLimit = value; }
            }

        /// <summary>
        /// Event the occurs when a send takes place.
        /// </summary>
        void m_IOport_OnFrameTransmit(object sender, string StrData)
            {
            // Does the splicing work only when someone subscribes. The outgoing text must contain
            // a ';': the comment block, as ASCII, is inserted just before the first one, so
            // "AB;CD" with comment "xy" is reported as "ABxy;CD". Without a ';', IndexOf returns
            // -1 and Insert throws ArgumentOutOfRangeException.
            if (OnFrameSend != null)
                {
                int pos = StrData.IndexOf(';');
                // A null comment block contributes an empty string, leaving the text unchanged
                // apart from the Insert call.
                string str = m_CommentBlock != null ? Encoding.ASCII.GetString(m_CommentBlock) : "";
                string ns = StrData.Insert(pos, str);

                OnFrameSend(this, ns);
                }
            }
        /// <summary>
        /// Event the occurs when a send takes place with the raw data provided instead of textual.
        /// </summary>
        void m_IOport_OnFrameTransmitRaw(object sender, byte[] RawData) 
            {
            // raw byte application has been requested, so provide raw data in event
            if (OnFrameSendRaw != null)
                {
                // Builds a new array rather than editing RawData, sized as the raw frame plus the
                // comment block. For a 10-byte frame with ';' at index 4 and a 3-byte comment,
                // bytes 0-3 are copied, the comment fills 4-6, and the original bytes 4-9, from
                // the ';' on, fill 7-12.
                int byteLen = RawData.Length;
                if (m_CommentBlock != null) byteLen += m_CommentBlock.Length;

                Byte[] ba = new Byte[byteLen];
                int bi = 0;

                // find our data attached in the packetizing stage
                int pos = Array.IndexOf(RawData, (Byte)';');

                // copy the first part, up to the semi colon
                Buffer.BlockCopy(RawData, 0, ba, 0, pos);
                // bi tracks the next write position in ba; it moves past the copied prefix and
                // then past the comment block.
                bi += pos;

                // insert our user definable fields as a prefix, if any.
                if (m_CommentBlock != null)
                    {
                    Buffer.BlockCopy(m_CommentBlock, 0, ba, bi, m_CommentBlock.Length);
                    bi += m_CommentBlock.Length;
                    }
                // copy the *REST* of the data intended to be sent (including checksums)
                Buffer.BlockCopy(RawData, pos, ba, bi, RawData.Length - pos);

                // Subscribers receive the spliced copy; RawData itself is not modified.
                OnFrameSendRaw(this, ba);
                }
            }
        void m_IOport_OnFrameArrival(object sender, string StrData)
            {
            // textual application has been requested, so provide textual data in event
            if (OnFrameReceive != null)
                {
                // Received text is forwarded as it arrived, without the comment-block splicing
                // applied to transmissions.
                OnFrameReceive(this, StrData);
                }
            }
        void m_IOport_OnFrameArrivalRaw(object sender, byte[] RawData)
            {
            // raw byte application has been requested, so provide raw data in event
            if (OnFrameReceiveRaw != null)
                {
                // Raw received bytes are forwarded as the same array DevAPI supplied.
                OnFrameReceiveRaw(this, RawData);
                }
            }
        /// <summary>
        /// Implement a protective send/Timeout method
        /// </summary>
        void LinkTimeout(object sender)
            {
            // Forwards a DevAPI receive timeout as OnComTimeout with this instance as sender;
            // nothing is retried here.
            if (OnComTimeout != null)
                {
                OnComTimeout(this);
                }
            }
        void DeviceError(object sender, DevAPI.CommError err)
            {
            // Passes the DevAPI error code through unchanged, with this instance as sender.
            if (OnComError != null)
                {
                OnComError(this, err);
                }
            }

        /// <summary>
        /// Cached state and commands for one of the two actuator outputs. m_Chan picks the read
        /// command numbers and is the first payload field of most write commands. Setters cache a
        /// value only after TalkToDevice succeeds, and a value outside its bounds is dropped
        /// silently, with no exception and no command sent.
        /// </summary>
        public class ACB3_Actuator
            {

            #region member variables

            /// <summary>
            /// Parent used for TalkToDevice and for its m_Culture when formatting numbers.
            /// </summary>
            ACB3_A262 m_acb3;
            /// <summary>
            /// 1 or 2, as passed by the parent's constructor.
            /// </summary>
            private uint m_Chan;

            private Time m_Delay;
            private Time m_Width;
            private Time m_Period;
            /// <summary>
            /// Period, frequency and speed describe the same cycle; each setter recomputes the
            /// other two so they stay consistent.
            /// </summary>
            private Frequency m_Frequency;
            private EventRate m_Speed;
            private Current m_Current;
            private Voltage m_Voltage;
            /// <summary>
            /// Last response-start value the device accepted.
            /// </summary>
            private uint m_ResponseStart;
            private bool m_PiezoVoltageClosedLoopControl;
            private Voltage m_MaxChargeVolts;
            private Current m_ChargeCurrent;
            private Time m_ChargeTout;
            private Time m_MaxChargePhaseTout;
            private Time m_MaxChargePhaseToutLimits;
            private Current m_PeakCurrent;
            private Current m_HoldCurrent;
            private Time m_PeakDuration;
            private uint m_DefaultCharecteristics;

            #endregion

            #region Limits member variables

            /// <summary>
            /// Replaced as a whole by the Limits setter; until then its fields hold their default
            /// values.
            /// </summary>
            private LimitsSet m_Limits;

            /// <summary>
            /// Per-actuator bounds that the setters test with InRange before sending anything.
            /// </summary>
            private struct LimitsSet
                {
                public SIBounds<Time> Period;
                public SIBounds<Time> Delay;
                public SIBounds<Time> Width;
                public SIBounds<Frequency> InjFrequency;
                public SIBounds<EventRate> InjSpeed;
                public SIBounds<double> CurrentGain;
                public SIBounds<uint> ResponseStart;
                public SIBounds<uint> DefaultCharecteristics;
                public SIBounds<Voltage> MaxChargeVolts;
                public SIBounds<Current> ChargeCurrent;
                public SIBounds<Time> ChargeTout;
                public SIBounds<Time> MaxChargeTout;
                public SIBounds<Time> MaxChargeToutLimits;
                public SIBounds<Current> PeakCurrent;
                public SIBounds<Current> HoldCurrent;
                public SIBounds<Time> PeakDuration;
                }

            #endregion

            #region Limits routines

            /// <summary>
            /// Read-only views so callers can check input against the same bounds the setters use.
            /// </summary>
            public SIBounds<Time> PeriodLimit { get { return m_Limits.Period; } }
            public SIBounds<Frequency> FrequencyLimit { get { return m_Limits.InjFrequency; } }
            public SIBounds<EventRate> SpeedLimit { get { return m_Limits.InjSpeed; } }
            public SIBounds<double> CurrentGainLimit { get { return m_Limits.CurrentGain; } }
            public SIBounds<Time> DelayLimit { get { return m_Limits.Delay; } }
            public SIBounds<Time> WidthLimit { get { return m_Limits.Width; } }
            public SIBounds<uint> ResponseTimeStartLimits { get { return m_Limits.ResponseStart; } }
            public SIBounds<Current> ChargeCurrentLimit { get { return m_Limits.ChargeCurrent; } }
            public SIBounds<Voltage> MaxChargeVoltsLimit { get { return m_Limits.MaxChargeVolts; } }
            public SIBounds<Time> ChargeToutLimit { get { return m_Limits.ChargeTout; } }
            /// <summary>
            /// MaxChargeTout returns bounds, not a time; the MaxChargePhaseTout setter checks
            /// against it.
            /// </summary>
            public SIBounds<Time> MaxChargeTout { get { return m_Limits.MaxChargeTout; } }
            public SIBounds<Time> MaxChargeToutLimits { get { return m_Limits.MaxChargeToutLimits; } }
            public SIBounds<Current> PeakCurrentLimit { get { return m_Limits.PeakCurrent; } }
            public SIBounds<Current> HoldCurrentLimit { get { return m_Limits.HoldCurrent; } }
            public SIBounds<Time> PeakDurationLimit { get { return m_Limits.PeakDuration; } }
            public SIBounds<uint> DefaultCharecteristicsLimit { get { return m_Limits.DefaultCharecteristics; } }

            #endregion

            #region constructor
            /// <summary>
            /// Chan is stored as given and later decides the command numbers and payload channel
            /// field.
            /// </summary>
            public ACB3_Actuator(ACB3_A262 parent,uint Chan)
                {
                m_acb3 = parent;
                this.m_Chan = Chan;
                }
            /// <summary>
            /// The private parameterless constructor throws, so an actuator can be built only with
            /// a parent and a channel.
            /// </summary>
            private ACB3_Actuator()
                {
                throw new NotSupportedException("Do not use ACB3_Actuator directly");
                }

            #endregion

            /// <summary>
            /// Sets defaults
            /// </summary>
            internal ACB3_Defaults Defaults
                {
                // Loads cycle period, frequency, speed and piezo timing from the default set, and
                // zeroes the measured current and voltage along with several setpoints. Nothing is
                // sent to the device.
                set
                    {
                    this.m_Period = value.InjCyclePeriod;
                    this.m_Frequency = value.InjCycleFreq;
                    this.m_Speed = value.InjSpeed;

                    this.m_Width = value.InjWidth;

                    this.m_Current.SetValueTo(0, Current.Units.Amp);
                    this.m_Voltage.SetValueTo(0, Voltage.Units.Volt);
                    this.m_Delay.SetValueTo(0, Time.Units.microSecond);
                    this.m_Width.SetValueTo(0, Time.Units.microSecond);

                    
                    this.m_MaxChargeVolts = value.PiezoMaxChargeVolts;
                    this.m_ChargeCurrent.SetValueTo(0,Current.Units.Amp);
                    this.m_ChargeTout = value.PiezoChargeTout;
                    this.m_MaxChargePhaseTout = value.MaxPiezoChargeTout;
                    this.m_MaxChargePhaseToutLimits = value.MaxPiezoChargeToutLimits;
                    this.m_PeakCurrent.SetValueTo(0, Current.Units.Amp);
                    this.m_HoldCurrent.SetValueTo(0, Current.Units.Amp);
                    this.m_PeakDuration.SetValueTo(0, Time.Units.mSecond);
                    }
                }
            internal ACB3_Limits Limits
                {
                set
                    {
                    // A fresh LimitsSet is built each time, so every bound comes from the latest
                    // limit set.
                    this.m_Limits = new LimitsSet();

                    // retrieve a copy of the values
                    this.m_Limits.Period = value.InjCyclePeriod;
                    this.m_Limits.InjFrequency = value.InjCycleFreq;
                    this.m_Limits.InjSpeed = value.InjSpeed;
                    this.m_Limits.CurrentGain = value.InjCurrentGainDemand;
                    this.m_Limits.Delay = value.InjDelay;
                    this.m_Limits.Width = value.InjWidth;
                    this.m_Limits.ResponseStart = value.ResponseStartLimits;
                    this.m_Limits.ChargeCurrent=value.PiezoChargeCurrent;
                    this.m_Limits.MaxChargeVolts=value.PiezoMaxChargeVolts;
                    this.m_Limits.ChargeTout=value.PiezoChargeTout;
                    this.m_Limits.MaxChargeTout=value.MaxPiezoChargeTout;
                    this.m_Limits.MaxChargeToutLimits=value.MaxPiezoChargeToutLimits;
                    this.m_Limits.PeakCurrent=value.CoilPeakCurrent;
                    this.m_Limits.HoldCurrent=value.CoilHoldCurrent;
                    this.m_Limits.PeakDuration=value.CoilPeakDuration;
                    this.m_Limits.DefaultCharecteristics=value.DefaultCharecteristics;
                    }
                }
            #region Properties

            /// <summary>
            /// Written by ReadFeedbackImage (field 28 for channel 1, 32 for channel 2) and by
            /// Rdcurrent.
            /// </summary>
            public Current current
                {
                get { return m_Current; }
                set { m_Current = value; }
                }

            /// <summary>
            /// Written by ReadFeedbackImage (field 27 or 31) and by Rdvoltage.
            /// </summary>
            public Voltage voltage
                {
                get { return m_Voltage; }
                set { m_Voltage = value; }
                }

            /// <summary>
            /// Reading this property talks to the device: it sends command 12 for channel 1 or 15
            /// for channel 2 (any other channel also uses 12) and, on success, stores the reply in
            /// volts. On failure it returns false and keeps the old voltage.
            /// </summary>
            public bool Rdvoltage
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    byte cmd = 12;
                    if (m_Chan == 2)
                        cmd = 15;

                    if (m_acb3.TalkToDevice(cmd, "Actuator " + m_Chan.ToString() + " Voltage", out d))
                        {
                        m_Voltage.SetValueTo(d, Voltage.Units.Volt);
                        return true;
                        }
                    
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Command 13 for channel 1 or 16 for channel 2; the reply is stored in amps on
            /// success.
            /// </summary>
            public bool Rdcurrent
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    byte cmd = 13;
                    if (m_Chan == 2)
                        cmd = 16;

                    if (m_acb3.TalkToDevice(cmd, "Actuator " + m_Chan.ToString() + " current", out d))
                        {
                        m_Current.SetValueTo(d, Current.Units.Amp);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// The value must lie within ResponseTimeStartLimits. The payload puts the value first
            /// and the channel second, so value 5 on channel 2 sends "5,2", the reverse of the
            /// other actuator commands.
            /// </summary>
            public uint ResponseTimeStart
                {
                get { return m_ResponseStart; }

                set
                    {
                    if (ResponseTimeStartLimits.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(112, "Actuator Response Start", value.ToString("0") + "," + m_Chan.ToString("0")))
                            m_ResponseStart = value;
                        }
                    }
                }
            /// <summary>
            /// Converted to microseconds and rounded to a whole number by the "###0" format, so
            /// 250.4 µs goes out as "1,250" for channel 1. The cached Time keeps the unrounded
            /// value.
            /// </summary>
            public Time Delay
                {
                get
                    { return m_Delay; }
                set
                    {
                    if (DelayLimit.InRange(value))
                        {
                        // doc uses microseconds, so convert
                        double d = value.GetValueAs(Time.Units.microSecond);

                        if (m_acb3.TalkToDevice(111, "Actuator pulse delay", m_Chan.ToString("0") + "," + d.ToString("###0", m_acb3.m_Culture)))
                            m_Delay = value;
                        }

                    }
                }
            /// <summary>
            /// A zero width is sent as "channel,0" without a limit check; any other width must pass
            /// the Width bounds first. Both cases use command 141 with whole microseconds.
            /// </summary>
            public Time Width
                {
                get
                    { return m_Width; }
                set
                    {
                    // doc uses microseconds, so convert
                    double d = value.GetValueAs(Time.Units.microSecond);
                    if (d == 0)// zero time means disable : any command other than zero will be rejected
                        {
                        if (m_acb3.TalkToDevice(141, "Actuator pulse width", m_Chan.ToString("0") + ",0"))
                            m_Width = value;
                        }
                        
                    else if (m_Limits.Width.InRange(value))
                        {
                        

                        if (m_acb3.TalkToDevice(141, "Actuator pulse width", m_Chan.ToString("0") + "," + d.ToString("###0", m_acb3.m_Culture)))
                            m_Width = value;
                        }

                    }
                }
            /// <summary>
            /// Frequency and speed are recomputed before the device replies, so they change even if
            /// the send fails, while m_Period changes only on success. 0.05 s gives 20 Hz and 20
            /// per second, and goes out as "1,50000" for channel 1.
            /// </summary>
            public Time Period
                {
                get
                    { return m_Period; }
                set
                    {
                    if (PeriodLimit.InRange(value))
                        {
                        double d = value.GetValueAs(Time.Units.Second);

                        // update frequency and speed as well
                        m_Frequency.SetValueTo(1.0 / d, Frequency.Units.Hertz);
                        m_Speed.SetValueTo(1.0 / d, EventRate.Units.PerSecond);

                        // doc uses microseconds, so convert
                        d = value.GetValueAs(Time.Units.microSecond);

                        if (m_acb3.TalkToDevice(142, "Actuator period", m_Chan.ToString("0") + "," + d.ToString("###0", m_acb3.m_Culture)))
                            m_Period = value;
                        }
                    }
                }
            /// <summary>
            /// Period becomes 1/f seconds and speed f per second, again before the send. The
            /// "#0.##" format keeps at most two decimals, so 12.5 Hz on channel 2 goes out as
            /// "2,12.5".
            /// </summary>
            public Frequency CycleFrequency
                {
                get { return m_Frequency; }
                set
                    {
                    if (FrequencyLimit.InRange(value))
                        {
                        double d = value.GetValueAs(Frequency.Units.Hertz);

                        // update speed and period to keep all in sync
                        m_Period.SetValueTo(1.0 / d, Time.Units.Second);

                        
                        m_Speed.SetValueTo(d, EventRate.Units.PerSecond);

                        // now send the frequency down to the slave device
                        if (m_acb3.TalkToDevice(143, "Actuator frequency", m_Chan.ToString("0") + "," + d.ToString("#0.##", m_acb3.m_Culture)))
                            m_Frequency = value;
                        }
                    }
                }

            /// <summary>
            /// Worked in events per minute: 1200 per minute gives a 0.05 s period and 20 Hz, and
            /// sends "channel,1200" with command 144.
            /// </summary>
            public EventRate Speed
                {
                get
                    { return m_Speed; }
                set
                    {
                    if (SpeedLimit.InRange(value))
                        {

                        double d = value.GetValueAs(EventRate.Units.PerMinute);

                        // update period and frequency as well
                        m_Period.SetValueTo(60.0 / d, Time.Units.Second);
                        m_Frequency.SetValueTo(d / 60.0, Frequency.Units.Hertz);


                        if (m_acb3.TalkToDevice(144, "Actuator speed", m_Chan.ToString("0") + "," + d.ToString("###0", m_acb3.m_Culture)))
                            m_Speed = value;
                        }

                    }
                }

            /// <summary>
            /// Sent as whole volts with command 135 after the MaxChargeVolts bounds check.
            /// </summary>
            public Voltage MaxChargeVolts
                {
                get
                    { return m_MaxChargeVolts; }
                set
                    {
                    if (MaxChargeVoltsLimit.InRange(value))
                        {
                        double d = value.GetValueAs(Voltage.Units.Volt);

                        if (m_acb3.TalkToDevice(135, "Piezo max charge voltage", m_Chan.ToString("0") + "," + d.ToString("##0", m_acb3.m_Culture)))
                            m_MaxChargeVolts = value;
                        }

                    }
                }

            /// <summary>
            /// Sent in amps with at most one decimal by "#0.#", so 2.5 A goes out as "2.5" and 3 A
            /// as "3".
            /// </summary>
            public Current ChargeCurrent
                {
                get
                    { return m_ChargeCurrent; }
                set
                    {
                    if (ChargeCurrentLimit.InRange(value))
                        {
                        double d = value.GetValueAs(Current.Units.Amp, 1);

                        if (m_acb3.TalkToDevice(136, "Piezo charge current", m_Chan.ToString("0") + "," + d.ToString("#0.#", m_acb3.m_Culture)))
                            m_ChargeCurrent = value;
                        }

                    }
                }

            /// <summary>
            /// Sent as whole microseconds with command 137 after the ChargeTout bounds check.
            /// </summary>
            public Time ChargeTout
                {
                get
                    { return m_ChargeTout; }
                set
                    {
                    if (ChargeToutLimit.InRange(value))
                        {
                        double d = value.GetValueAs(Time.Units.microSecond);

                        if (m_acb3.TalkToDevice(137, "Piezo charge timeout", m_Chan.ToString("0") + "," + d.ToString("##0", m_acb3.m_Culture)))
                            m_ChargeTout = value;
                        }
                    }
                }

            /// <summary>
            /// Command 138 in amps with at most one decimal, sent only when the value is inside
            /// PeakCurrentLimit.
            /// </summary>
            public Current PeakCurrent
                {
                get
                    { return m_PeakCurrent; }
                set
                    {
                    if (PeakCurrentLimit.InRange(value))
                        if (m_acb3.TalkToDevice(138, "coil Peak current", m_Chan.ToString("0") + "," + value.GetValueAs(Current.Units.Amp).ToString("#0.#", m_acb3.m_Culture)))
                            m_PeakCurrent = value;
                    }
                }

            /// <summary>
            /// Command 139 in amps with at most one decimal, sent only when the value is inside
            /// HoldCurrentLimit.
            /// </summary>
            public Current HoldCurrent
                {
                get
                    { return m_HoldCurrent; }
                set
                    {
                    if (HoldCurrentLimit.InRange(value))
                        if (m_acb3.TalkToDevice(139, "coil Hold current", m_Chan.ToString("0") + "," + value.GetValueAs(Current.Units.Amp).ToString("#0.#", m_acb3.m_Culture)))
                            m_HoldCurrent = value;
                    }
                }

            /// <summary>
            /// Command 140 in whole microseconds, sent only when the value is inside
            /// PeakDurationLimit.
            /// </summary>
            public Time PeakDuration
                {
                get
                    { return m_PeakDuration; }
                set
                    {
                    if (PeakDurationLimit.InRange(value))
                        if (m_acb3.TalkToDevice(140, "coil peak duration", m_Chan.ToString("0") + "," + value.GetValueAs(Time.Units.microSecond).ToString("###0", m_acb3.m_Culture)))
                            m_PeakDuration = value;
                    }
                }

            /// <summary>
            /// Command 145 carrying only the value, with no channel field; Injector.DefaultSettings
            /// sends the same command number.
            /// </summary>
            public uint DefaultCharecteristics
                {
                get
                    { return m_DefaultCharecteristics; }
                set
                    {
                    if (DefaultCharecteristicsLimit.InRange(value))
                        if (m_acb3.TalkToDevice(145, "setting to default injector chareteristics ", value.ToString()))
                            m_DefaultCharecteristics = value;
                    }
                }



            /// <summary>
            /// Sends 1 or 0 with command 163; the payload has no channel field, so both actuator
            /// objects send the same text for the same value.
            /// </summary>
            public bool PiezoVoltageClosedLoopControl
                {
                get
                    { return m_PiezoVoltageClosedLoopControl; }
                set
                    {
                    int HoldValue = value ? 1 : 0;
                    if (m_acb3.TalkToDevice(163, "Piezo closed loop voltage control", HoldValue.ToString("0", m_acb3.m_Culture)))
                        m_PiezoVoltageClosedLoopControl = value;

                    }
                }

            /// <summary>
            /// Checked against the MaxChargeTout bounds and sent as whole microseconds with command
            /// 164, without a channel field.
            /// </summary>
            public Time MaxChargePhaseTout
                {
                get
                    { return m_MaxChargePhaseTout; }
                set
                    {
                    // doc uses microseconds, so convert
                    if (MaxChargeTout.InRange(value))
                        {
                        double d = value.GetValueAs(Time.Units.microSecond);

                        if (m_acb3.TalkToDevice(164, "Piezo Max charge phase timeout", d.ToString("##0", m_acb3.m_Culture)))
                            m_MaxChargePhaseTout = value;
                        }
                    }
                }

            /// <summary>
            /// Checked against the MaxChargeToutLimits bounds and sent as whole microseconds with
            /// command 165, without a channel field.
            /// </summary>
            public Time MaxChargePhaseToutLimits
                {
                get
                    { return m_MaxChargePhaseToutLimits; }
                set
                    {
                    // doc uses microseconds, so convert
                    if (MaxChargeToutLimits.InRange(value))
                        {
                        double d = value.GetValueAs(Time.Units.microSecond);

                        if (m_acb3.TalkToDevice(165, "Piezo Max charge phase timeout limits", d.ToString("##0", m_acb3.m_Culture)))
                            m_MaxChargePhaseToutLimits = value;
                        }
                    }
                }

            #endregion
            }
        /// <summary>
        /// Board identity strings, firmware version, communication timeouts and a few board-level
        /// commands. Identity fields are filled by ParseFirmware, by feedback fields 0 to 4, or by
        /// the write properties once the device accepts them.
        /// </summary>
        public class ACB3_Board
            {
            #region member variables

            ACB3_A262 m_acb3;
            private string m_FirmwareRef;
            private string m_FirmwareVersion;
            private string m_PCBAssemblyRef;
            private string m_PCBIssueModRef;
            private string m_PCBSerialRef;
            /// <summary>
            /// Cleared to 0 by Defaults and filled by RdIssue or feedback field 35.
            /// </summary>
            private uint m_IssueNumber;
            private Time m_CommsTimeOut;
            private bool m_StartAutoPCBtest;
            private Time m_CommswatchDogTmOut;
            private uint m_ProcessorBootMode;
            
	        #endregion
            #region Limits member variables

            private LimitsSet m_Limits;

            /// <summary>
            /// Bounds for the two timeouts and the processor boot mode.
            /// </summary>
            private struct LimitsSet
                {
                public SIBounds<Time> CommsTimeout;
                public SIBounds<Time> CommsWatchDogTmOut;
                public SIBounds<uint> ProcessorBootMode;
                }

	        #endregion
            #region Limits routines

            public SIBounds<Time> CommsTimeoutLimit { get { return m_Limits.CommsTimeout; } }
            /// <summary>
            /// No public getter is provided for the ProcessorBootMode bound; its setter reads
            /// m_Limits directly.
            /// </summary>
            public SIBounds<Time> CommswatchDogLimit { get { return m_Limits.CommsWatchDogTmOut; } }

	        #endregion
            #region constructor
            public ACB3_Board(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }
            /// <summary>
            /// The private parameterless constructor throws, so a board object always has a parent.
            /// </summary>
            private ACB3_Board()
                {
                throw new NotSupportedException("Do not use ACB3_Board directly");
                }

            #endregion
	        /// <summary>
	        /// Sets defaults
	        /// </summary>
	        internal ACB3_Defaults Defaults
	            {
	            // Copies identity strings and both timeouts from the default set, and clears the
	            // issue number and the auto-test flag. The boot mode keeps its current value.
	            set { this.m_FirmwareRef = value.FirmwareRef;
	                  this.m_FirmwareVersion = value.FirmwareVersion;
	                  this.m_PCBAssemblyRef = value.PCBAssemblyRef;
	                  this.m_PCBIssueModRef=value.PCBIssueModRef;
	                  this.m_PCBSerialRef=value.PCBSerialRef;
	                  this.m_CommsTimeOut= value.CommsTimeOut;
	                  this.m_IssueNumber=0;
	                  this.m_CommswatchDogTmOut=value.CommswatchDogTmout;
	                  this.m_StartAutoPCBtest=false;

	                }
	            }
	        internal ACB3_Limits Limits
	            {
	            set
	                {
	                // Builds a fresh LimitsSet, so bounds from an earlier limit set are dropped.
	                this.m_Limits = new LimitsSet();
	                this.m_Limits.CommsTimeout = value.CommsTimeOut;
	                this.m_Limits.CommsWatchDogTmOut = value.ComsWatchDogTmOut;
	                this.m_Limits.ProcessorBootMode = value.ProcessorBootMode;
	                 }
	            }
	        #region Properties
	        /// <summary>
	        /// These setters change only the cached string; the wrt properties further down are the
	        /// ones that send to the device.
	        /// </summary>
	        public string FirmwareRef { get { return m_FirmwareRef; } set { m_FirmwareRef = value; } }
	        public uint IssueNumber { get { return m_IssueNumber; } set { m_IssueNumber = value; } }
	        public string PCBAssemblyRef { get { return m_PCBAssemblyRef; } set { m_PCBAssemblyRef = value; } }
	        public string PCBIssueModRef { get { return m_PCBIssueModRef; } set { m_PCBIssueModRef = value; } }
	        public string PCBSerialRef { get { return m_PCBSerialRef; } set { m_PCBSerialRef = value; } }
	        public string FirmwareVersion
	            {
	            get { return m_FirmwareVersion; }
	            // Only code in this assembly, such as ReadFeedbackImage, can replace the version
	            // text.
	            internal set { m_FirmwareVersion = value; }
	            }
	        /// <summary>
	        /// Takes the first number in the version text (optional minus, digits, optional one
	        /// fractional part) and parses it: "V2.13b" gives 2.13 and "1.2.3" gives 1.2. With no
	        /// digits the match value is empty, the parse fails and -1 is returned.
	        /// </summary>
	        public double FirmwareVersionNumber
	            {
	            get
	                {
	                double ver;
	                string versionString = m_FirmwareVersion;

                    //get rid of non-numeric characters;
                    versionString = Regex.Match(versionString, @"-?\d+(?:\.\d+)?").Value; 

	                if (Double.TryParse(versionString, System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out ver))
	                    return ver;
	                else
	                    return -1;
	                }
	            }
	        /// <summary>
	        /// Write-only. Command 198's payload is a selector digit followed directly by the text,
	        /// so "ABC" goes out as "1ABC"; the next two properties use selectors 2 and 3. The
	        /// cache changes only after the device accepts.
	        /// </summary>
	        public string wrtPCBAssemblyRef
	            {
	            set
	            {
	                if (m_acb3.TalkToDevice(198, "PCB Assembly reference out", "1" + value))
	                    m_PCBAssemblyRef = value;
	                }
	            }
	        public string wrtPCBIssueModRef
	            {
	            set
	                {
	                if (m_acb3.TalkToDevice(198, "PCB issue modification reference out", "2" + value))
	                    m_PCBIssueModRef = value;
	                }
	            }
	        public string wrtPCBSerialRef
	            {
	            set
	                {
	                if (m_acb3.TalkToDevice(198, "PCB serial reference out", "3" + value))
	                    m_PCBSerialRef = value;
	                }
	            }
	        /// <summary>
	        /// Command 0 with an empty payload. No cached state is cleared here; PowerReset is the
	        /// method that restores cached defaults.
	        /// </summary>
	        public bool ResetProcessor()
	            {
	            return m_acb3.TalkToDevice(0, "Reset Processor", "");
	            }
	        /// <summary>
	        /// Splits on commas and takes the first five fields as firmware ref, version, assembly,
	        /// issue/mod and serial. A missing field becomes "???" and makes the result false, so
	        /// "A,B,C" gives "???" for issue/mod and serial; extra fields are ignored. All five
	        /// cached strings are overwritten even when the result is false.
	        /// </summary>
	        public bool ParseFirmware(string Data)
	            {
	            bool Succeeded = true;
	            char[] spliton = {','};
	            string [] strs = Data.Split(spliton);
	            string [] ss = new string[5];
                for (int i = 0; i < 5; i++)
                    {
                    if (i >= strs.Length)
                        {
                        ss[i] = "???";
                        Succeeded = false;
                        }
                    else
                        ss[i] = strs[i];
                    }
                
                m_FirmwareRef = ss[0];
                m_FirmwareVersion = ss[1];
                m_PCBAssemblyRef = ss[2];
                m_PCBIssueModRef = ss[3];
                m_PCBSerialRef = ss[4];
            
	            return Succeeded;
	            }

	        /// <summary>
	        /// A failed command throws ArgumentOutOfRangeException, with Data in the message,
	        /// instead of returning false. A successful command still returns false when fewer than
	        /// five fields arrive.
	        /// </summary>
	        public bool RdFirmware()
	            {
	            string Data ="";
	            if (m_acb3.TalkToDevice(2, "Read FirmwareID", "", out Data))
	                return ParseFirmware(Data);
	            else
	                throw new ArgumentOutOfRangeException("value", "Command [2] read hardware/firmware Refs =  " + Data + "  Error reading hardware/firmware Refs string");
	            }

	        /// <summary>
	        /// Sent as whole seconds by "##0" with command 102; this setter makes no InRange check.
	        /// </summary>
	        public Time CommsTimeOut
	            {
	            get { return m_CommsTimeOut; }
	            set
	                {
	                // doc uses seconds, so convert
	                double d = value.GetValueAs(Time.Units.Second);

	                if (m_acb3.TalkToDevice(102, "Communications Time out", d.ToString("##0", m_acb3.m_Culture)))
	                    m_CommsTimeOut = value;
	                    
	                }
	            }
	        /// <summary>
	        /// Command 999 with "1" or "0"; the flag is cached only on success.
	        /// </summary>
	        public bool StartAutoPCBtest
	            {
	            get { return m_StartAutoPCBtest; }
	            set
	            {
	                if (m_acb3.TalkToDevice(999, "Auto test", value ? "1" : "0"))
	                    m_StartAutoPCBtest=value;

	                }
	            }
	        /// <summary>
	        /// Command 20. Convert.ToUInt32 rounds the double to the nearest integer with halves
	        /// going to even (2.5 becomes 2) and throws OverflowException for negative values.
	        /// </summary>
	        public bool RdIssue
	            {
	            get
	                {
	                // this command MUST respond with 'OK, so return a boolean
	                // indicating success or failure
	                double d;
	                if (m_acb3.TalkToDevice(20, "Read board Issue", out d))
	                    {
	                    m_IssueNumber = Convert.ToUInt32(d);
	                    return true;
	                    }
	                else
	                    return false;
	                }
	            }
	        /// <summary>
	        /// Checked against the watchdog bounds, then sent as whole seconds with command 113.
	        /// </summary>
	        public Time CommsWatchDogTimeOut
	            {
	            get { return m_CommswatchDogTmOut; }
	            set
	            {
	                // doc uses seconds, so convert
	                if (m_Limits.CommsWatchDogTmOut.InRange(value))
	                    {
	                    double d = value.GetValueAs(Time.Units.Second, 0);
	                    if (m_acb3.TalkToDevice(113, "Comms Watchdog Timeout", d.ToString("###0", m_acb3.m_Culture)))
	                        m_CommswatchDogTmOut = value;
	                    }
	                }
	            }
	        /// <summary>
	        /// Checked against the boot-mode bounds and sent as a plain number with command 199.
	        /// </summary>
	        public uint ProcessorBootMode
	            {
	            get { return m_ProcessorBootMode; }
	            set
	                {
	                if (m_Limits.ProcessorBootMode.InRange(value))
	                    {
	                    
	                    if (m_acb3.TalkToDevice(199, "Processor boot mode", value.ToString()))
	                        m_ProcessorBootMode=value;
	                    }
	                }
	            }

	        /// <summary>
	        /// Command 146 with an empty payload. Returns "OK" on success and otherwise hands back
	        /// the caller's Comment, so the caller chooses the failure text.
	        /// </summary>
	        public string GenerateErrorForTest(string Comment)
	            {
	            if (m_acb3.TalkToDevice(146, "Processor boot mode",""))
	                return "OK";
	            else
	                return Comment;
	            }

	        #endregion
	        }


        /// <summary>
        /// Cable identity numbers and cable voltages. The IDs come from RdPumpID and RdInjID or
        /// from feedback fields 29 and 23; there are no bounds to store, so Limits does nothing.
        /// </summary>
        public class ACB3_Cable
            {
            #region member variables

            ACB3_A262 m_acb3;

            Voltage m_PumpVolts;
            uint m_PumpID;

            Voltage m_InjVolts;
            uint m_InjID;
            #endregion


            #region constructor
            public ACB3_Cable(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }

            private ACB3_Cable()
                {
                throw new NotSupportedException("Do not use ACB3_Cable directly");
                }

            #endregion

            internal ACB3_Defaults Defaults
                {
                set
                    {
                    // Loads both IDs and both cable voltages from the default set; no command is
                    // sent.
                    this.m_PumpID = value.PumpCableID;
                    this.m_InjID = value.InjCableID;
                    this.m_PumpVolts = value.PumpCableVolts;
                    this.m_InjVolts = value.InjCableVolts;
                    }
                }

            internal ACB3_Limits Limits
                {
                set
                    {
                    }
                }


            #region properties

            public uint PumpID
                {
                get { return m_PumpID; }
                // Only code in this assembly, such as ReadFeedbackImage, can set the ID directly.
                internal set { m_PumpID = value; }
                }

            /// <summary>
            /// Command 14 through the TalkToDevice overload that returns a uint; the ID changes
            /// only on success.
            /// </summary>
            public bool RdPumpID
                {
                get
                    {
                    uint d;
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(14, "PumpCable ID", out d))
                        {
                        m_PumpID = d;
                        return true;
                        }
                    else
                        return false;

                    }
                }

            public uint InjID
                {
                get { return m_InjID; }
                internal set { m_InjID = value; }
                }

            /// <summary>
            /// Command 8 through the uint overload; the ID changes only on success.
            /// </summary>
            public bool RdInjID
                {
                get
                    {
                    uint d;
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(8, "InjCable ID", out d))
                        {
                        m_InjID = d;
                        return true;
                        }
                    else
                        return false;

                    }
                }



            #endregion
            }

        /// <summary>
        /// Drive speed feedback in RPM, read with command 36; its one bound is stored but no setter
        /// here sends a speed.
        /// </summary>
        public class ACB3_Drive
            {
            #region variables

            ACB3_A262 m_acb3;

            Speed m_SpeedFB;
            #endregion
            #region Limits member variables

            private LimitsSet m_Limits;

            private struct LimitsSet
                {
                public SIBounds<Speed> SpeedFeedBack;
                }

            #endregion

            #region constructor
            public ACB3_Drive(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }

            private ACB3_Drive()
                {
                throw new NotSupportedException("Do not use ACB3_LoadCell directly");
                }

            #endregion

            internal ACB3_Defaults Defaults
                {
                set
                    {
                    // Loads the starting speed feedback from the default set.
                    this.m_SpeedFB = value.SpeedFeedBack;
                    }
                }

            internal ACB3_Limits Limits
                {
                set
                    {
                    this.m_Limits = new LimitsSet();
                    this.m_Limits.SpeedFeedBack = value.SpeedFeedBack;
                   
                    }
                }

            /// <summary>
            /// The setter changes only the cached value; RdSpeedFeedBack is the read from the
            /// device.
            /// </summary>
            public Speed SpeedFeedBack 
                {
                get { return m_SpeedFB; }
                set { m_SpeedFB = value; }
                }

            /// <summary>
            /// Command 36; the reply is taken as RPM and stored only on success.
            /// </summary>
            public bool RdSpeedFeedBack
                {
                get
                    {
                    double d = 0;
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(36, "Speed feedback", out d))
                        {
                        m_SpeedFB.SetValueTo(d, Speed.Units.RPM);
                        return true;
                        }
                    else
                        return false;

                    }
                }
            }

        /// <summary>
        /// Per-injector measurements for four injectors held in fixed-size arrays, plus injection
        /// control settings sent as numbered commands. Array values come from feedback fields 47 to
        /// 58 or from the Rd properties, indexed 0 to 3.
        /// </summary>
        public class ACB3_Injector
            {
            #region variables

            private ACB3_A262 m_acb3;
            /// <summary>
            /// Size of each per-injector array and the number of values each array read parses.
            /// </summary>
            private const int NUM_INJ = 4;
            private const int NUM_EVENT = 5;
            private Voltage m_SupplyFeedBack;
            private Resistance[] m_Resistance;
            private Inductance[] m_Inductance;
            private Capacitance[] m_Capacitance;
            private Pressure m_SPM;
            private Distance m_RamPos;
            private double m_RamRate;
            private Pressure m_NOP;
            private Pressure m_MinimumNOP;
            private Delivery m_InjQuantity;
            /// <summary>
            /// Deliveries below this 0.1 mm3 are reported as zero by the InjQuantity getter.
            /// </summary>
            private Delivery m_MinDelivery = new Delivery(0.1, 0, Delivery.Units.mm3);
            private Delivery m_ZeroDelivery = new Delivery(0, 0, Delivery.Units.mm3);
            private Time m_NozzleRespTime;
            private Voltage m_ResponseThreshold;
            private double m_SpringRate;
            private Distance m_RamDisp;
            private Pressure m_RamPreload;
            private Time[] m_Response;
            private double m_CycleCount;
            private uint m_InjCycles;
            /// <summary>
            /// Stays null until the Select setter succeeds.
            /// </summary>
            private uint[] m_Select;
            private bool m_Enable;
            private Voltage m_SupplyDmnd;
            private uint m_TriggerSource;
            private Temperature m_BackLeakTemperature;
            private uint m_RamMode;
            private Time m_RiseTimeTout;
            private Angle m_SynchToPumpFiringAngle;
            private bool m_AirCoolingOn;
            private Temperature m_AirCoolingUpperThreshold;

            #endregion

            #region Limits variables

            private LimitsSet m_Limits;

            private struct LimitsSet
                {

                public SIBounds<uint> InjCycles;
                public SIBounds<uint> Events;
                public SIBounds<Time> Period;
                public SIBounds<Frequency> InjFrequency;
                public SIBounds<EventRate> InjSpeed;
                public SIBounds<EventRate> InjSynchSpeed;
                public SIBounds<uint> Select;
                public SIBounds<double> CurrentGain;
                public SIBounds<Voltage> InjSupply;
                public SIBounds<Voltage> ResponseThreshold;
                public SIBounds<uint> TriggerSource;
                public SIBounds<uint> RamMode;
                public SIBounds<uint> InjDefaultSettings;
                public SIBounds<Pressure> MinimumNOP;
                public SIBounds<Angle> PressSynchAngle;
                public SIBounds<Temperature> AirCoolingUpperThreshold;
                }
            #endregion

            #region Limit routines

            public SIBounds<uint> InjCyclesLimit { get { return m_Limits.InjCycles; } }
            public SIBounds<uint> InjEventsLimit { get { return m_Limits.Events; } }
            public SIBounds<Time> PeriodLimit { get { return m_Limits.Period; } }
            public SIBounds<Frequency> FrequencyLimit { get { return m_Limits.InjFrequency; } }
            public SIBounds<EventRate> SpeedLimit { get { return m_Limits.InjSpeed; } }
            public SIBounds<EventRate> InjSynchSpeedLimit { get { return m_Limits.InjSynchSpeed; } }
            public SIBounds<uint> SelectLimit { get { return m_Limits.Select; } }
            public SIBounds<double> CurrentGainLimit { get { return m_Limits.CurrentGain; } }
            public SIBounds<Voltage> InjSupplyLimit { get { return m_Limits.InjSupply; } }
            public SIBounds<uint> TriggerSourceLimit { get { return m_Limits.TriggerSource; } }
            public SIBounds<Pressure> MinimumNOPLimit { get { return m_Limits.MinimumNOP; } }

            #endregion
            #region constructor

            /// <summary>
            /// Allocates the four-element arrays and gives the scalar quantities explicit zero
            /// values; array elements are set later by Defaults and the reads.
            /// </summary>
            public ACB3_Injector(ACB3_A262 parent)
                {
                m_acb3 = parent;
                m_Resistance = new Resistance[NUM_INJ];
                m_Response = new Time[NUM_INJ];
                m_Inductance = new Inductance[NUM_INJ];
                m_Capacitance = new Capacitance[NUM_INJ];
                m_SPM = new Pressure(0, Pressure.Units.mBar);
                m_RamPos = new Distance(0, Distance.Units.mm);
                m_RamDisp = new Distance(0, Distance.Units.mm);
                m_RamPreload = new Pressure(0, Pressure.Units.Bar);
                m_RiseTimeTout = new Time(0, Time.Units.microSecond);
                m_NOP = new Pressure(0, Pressure.Units.Bar);
                m_InjQuantity = new Delivery(0, 0, Delivery.Units.mm3);
                m_NozzleRespTime = new Time(0, Time.Units.microSecond);
                m_RamRate = 0;
                m_SpringRate = 0;
                m_SynchToPumpFiringAngle = new Angle(0, Angle.Units.Degree);
                m_AirCoolingOn = false;
                m_AirCoolingUpperThreshold = new Temperature(0, Temperature.Units.Celsius);
                }
            private ACB3_Injector()
                {
                throw new NotSupportedException("Do not use ACB3_Injector directly");
                }

            #endregion
            /// <summary>
            /// Zeroes the stored responses, resistances and inductances (capacitances keep their
            /// values) and loads enable, response threshold and minimum NOP from the default set.
            /// </summary>
            internal ACB3_Defaults Defaults
                {
                set
                    {
                    //Inj Response times
                    for (int i=0;i<m_Response.Length;i++)
                        m_Response[i].SetValueTo(0,Time.Units.microSecond);
                    //Inj Resistances
                    for (int i=0;i<m_Resistance.Length;i++)
                        m_Resistance[i].SetValueTo(0,Resistance.Units.Ohm);
                    //Inj Inductances
                    for (int i=0;i<m_Inductance.Length;i++)
                        m_Inductance[i].SetValueTo(0,Inductance.Units.milliHenry);

                    this.m_Enable = value.InjEnable;
                    this.m_ResponseThreshold = value.ResponseThreshold;
                    this.m_MinimumNOP = value.MinimumNOP;


                    }
                }
            internal ACB3_Limits Limits
                {
                set
                    {
                    // Builds a fresh LimitsSet, so every bound comes from the latest limit set.
                    this.m_Limits = new LimitsSet();

                    // retrieve a copy of the values
                    this.m_Limits.InjCycles = value.InjCycles;
                    this.m_Limits.Events = value.InjNumEvents;
                    this.m_Limits.Period = value.InjCyclePeriod;
                    this.m_Limits.InjFrequency = value.InjCycleFreq;
                    this.m_Limits.InjSpeed = value.InjSpeed;
                    this.m_Limits.InjSynchSpeed = value.InjSynchSpeed;
                    this.m_Limits.Select = value.SelectLimits;
                    this.m_Limits.CurrentGain = value.InjCurrentGainDemand;
                    this.m_Limits.InjSupply = value.InjPSUVoltage;
                    this.m_Limits.TriggerSource = value.TriggerSource;
                    this.m_Limits.RamMode = value.RamCtrlMode;
                    this.m_Limits.InjDefaultSettings = value.InjDefaultSettings;
                    this.m_Limits.ResponseThreshold = value.ResponseThreshold;
                    this.m_Limits.MinimumNOP = value.MinimumNOP;
                    this.m_Limits.PressSynchAngle = value.PressSynchAngle;
                    this.m_Limits.AirCoolingUpperThreshold = value.AirCoolingUpperThreshold;
                    }
                }
            /// <summary>
            /// ReadFeedbackImage sizes its per-injector loops with this, so changing NUM_INJ also
            /// changes how many reply fields those loops consume.
            /// </summary>
            public int NumInjectors { get { return NUM_INJ; } }

            public Voltage SupplyFeedBack
                {
                get { return m_SupplyFeedBack; }
                set { m_SupplyFeedBack = value; }
                }
            /// <summary>
            /// Returns the stored array itself, so writes through it, as ReadFeedbackImage makes
            /// for element 0, change the cached values.
            /// </summary>
            public Time [] Response
                {
                get { return m_Response; }
                }
            public double CycleCount
                {
                get { return m_CycleCount; }
                set { m_CycleCount = value; }
                }
            public Pressure SPM
                {
                get { return m_SPM; }
                set { m_SPM = value; }
                }
            public Distance RamPos
                {
                get { return m_RamPos; }
                set { m_RamPos = value; }
                }
            public Distance RamDisp
                {
                get { return m_RamDisp; }
                set { m_RamDisp = value; }
                }
            public Pressure RamPreload
                {
                get { return m_RamPreload; }
                set { m_RamPreload = value; }
                }
            public double RamRate
                {
                get { return m_RamRate; }

                set { m_RamRate = value; }

                }
            public double SpringRate
                {
                get { return m_SpringRate; }
                set { m_SpringRate = value; }
                }
            public Time RiseTimeTout
                {
                get { return m_RiseTimeTout; }
                set { m_RiseTimeTout = value; }
                }
            public Pressure NOP
                {
                get { return m_NOP; }
                set { m_NOP = value; }
                }
            /// <summary>
            /// The getter clamps: anything below m_MinDelivery is replaced by zero and that
            /// replacement is stored, so 0.05 mm3 reads as 0 now and on later reads until a new
            /// value is set.
            /// </summary>
            public Delivery InjQuantity
                {
                get
                    {
                    if (m_InjQuantity < m_MinDelivery)
                        m_InjQuantity = m_ZeroDelivery;

                    return m_InjQuantity;
                    }
                set { m_InjQuantity = value; }
                }
            public Time NozzleRespTime
                {
                get { return m_NozzleRespTime; }
                set { m_NozzleRespTime = value; }
                }
            public Temperature BackLeakTemperature
                {
                get { return m_BackLeakTemperature; }
                set { m_BackLeakTemperature = value; }
                }

            #region ARRAY handling accessors
            /// <summary>
            /// Index must be 0 to 3; a larger index throws IndexOutOfRangeException from the array.
            /// </summary>
            public void SetResponse(uint Index, Time Response)
                {
                m_Response[Index] = Response;
                }
            /// <summary>
            /// The stored array itself; feedback fields 47 to 50 and RdResistance fill it.
            /// </summary>
            public Resistance [] resistance
                {
                get { return m_Resistance; }
                }
            public void SetResistance(uint Index, Resistance Resistance)
                {
                m_Resistance[Index] = Resistance;
                }
            public Inductance [] inductance
                {
                get { return m_Inductance; }
                }
            public Capacitance [] capacitance
                {
                get { return m_Capacitance; }
                }
            public void SetInductance(uint Index, Inductance Inductance)
                {
                m_Inductance[Index] = Inductance;
                }
            public void SetCapacitance(uint Index, Capacitance Capacitance)
                {
                m_Capacitance[Index] = Capacitance;
                }
            #endregion

            #region sending and retrieving VALUES from hardware
            /// <summary>
            /// Command 32; expects at least four comma-separated values, one per injector in order.
            /// A value that fails to parse keeps that injector's old resistance and the result is
            /// still true; a reply with fewer than four fields throws IndexOutOfRangeException at
            /// tok[t].
            /// </summary>
            public bool RdResistance
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    string str;
                    
                    if (m_acb3.TalkToDevice(32, "Read resistances", "",out str))
                        {
                        string []tok;
                        // split into individual number
                        tok = str.Split(',');
                    
                        //extract resistances with mappings
                        for (int t = 0; t < NUM_INJ; t++)
                            {
                            if (tok[t] != null)
                                {
                                double d = 0;

                                if (Double.TryParse(tok[t], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                    m_Resistance[t].SetValueTo(d, Resistance.Units.Ohm);
                                }
                            else
                                return false;
                            }
                        return true;
                        }
                    else
                        return false;

                    }
                }
            /// <summary>
            /// Command 33; the first four values are stored as inductances in millihenry, with the
            /// same parsing rules as RdResistance.
            /// </summary>
            public bool RdInductance
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    string str;

                    if (m_acb3.TalkToDevice(33, "Read inductances", "", out str))
                        {
                        string[] tok;

                        // split into individual number
                        tok = str.Split(',');

                        //extract inductances with mappings
                        for (int t = 0; t < NUM_INJ; t++)
                            {
                            if (tok[t] != null)
                                {
                                double d = 0;

                                if (Double.TryParse(tok[t], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                    m_Inductance[t].SetValueTo(d, Inductance.Units.milliHenry);
                                }
                            else
                                return false;
                            }
                        return true;
                        }
                    else
                        return false;

                    }
                }
            /// <summary>
            /// Command 33; the first four values are stored as capacitances in nanofarad, with the
            /// same parsing rules as RdResistance.
            /// </summary>
            public bool RdCapacitance
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    string str;

                    if (m_acb3.TalkToDevice(33, "Read capacitance", "", out str))
                        {
                        string[] tok;

                        // split into individual number
                        tok = str.Split(',');

                        //extract capacitances with mappings
                        for (int t = 0; t < NUM_INJ; t++)
                            {
                            if (tok[t] != null)
                                {
                                double d = 0;

                                if (Double.TryParse(tok[t], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                    m_Capacitance[t].SetValueTo(d, Capacitance.Units.nanoFarad);
                                }
                            else
                                return false;
                            }
                        return true;
                        }
                    else
                        return false;

                    }
                }


            /// <summary>
            /// Command 34; each field is trimmed of spaces before parsing and stored in
            /// microseconds.
            /// </summary>
            public bool RdResponse
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    string str;

                    if (m_acb3.TalkToDevice(34, "Read responses", "", out str))
                        {
                        string [] tok;

                        // split into individual number
                        tok=str.Split(',');

                        //extract responses with mappings
                        for (int t=0; t<NUM_INJ;t++)
                            {
                            if (tok[t] != null)
                                {
                                double d = 0;

                                // remove all leading and trailing spaces
                                tok[t] = tok[t].Trim();
                                if (Double.TryParse(tok[t], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                    m_Response[t].SetValueTo(d, Time.Units.microSecond);
                                }
                            else
                                return false;
                            }
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Command 35; the reply is stored as a plain double.
            /// </summary>
            public bool RdCycle
                {
                get
                    {
                    double d;
                    if (m_acb3.TalkToDevice(35, "cycle count", out d))
                        {
                        m_CycleCount = d;
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Command 15; the reply is stored as SupplyFeedBack in volts.
            /// </summary>
            public bool RdPSVoltage
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(15, "Power supply Voltage", out d))
                        {
                        m_SupplyFeedBack.SetValueTo(d, Voltage.Units.Volt);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Maps a demand to a supply step by testing thresholds from the highest down: above
            /// 184 V gives 185 V, above 84 gives 85, above 49 gives 50, above 23 gives 24, above 15
            /// gives 16, above 11 gives 12, otherwise 0. So 60 V maps to 50 V and exactly 184 V
            /// maps to 85 V. No command is sent.
            /// </summary>
            public Voltage PSExpectedRailVoltage(Voltage DemandVoltage)
                {
                if (DemandVoltage > new Voltage(184, Voltage.Units.Volt))
                    return new Voltage(185, Voltage.Units.Volt);

                else if (DemandVoltage > new Voltage(84, Voltage.Units.Volt))
                    return new Voltage(85, Voltage.Units.Volt);

                else if (DemandVoltage > new Voltage(49, Voltage.Units.Volt))
                    return new Voltage(50, Voltage.Units.Volt);

                else if (DemandVoltage > new Voltage(23, Voltage.Units.Volt))
                    return new Voltage(24, Voltage.Units.Volt);

                else if (DemandVoltage > new Voltage(15, Voltage.Units.Volt))
                    return new Voltage(16, Voltage.Units.Volt);

                else if (DemandVoltage > new Voltage(11, Voltage.Units.Volt))
                    return new Voltage(12, Voltage.Units.Volt);

                else
                    return new Voltage(0, Voltage.Units.Volt);

                }
            /// <summary>
            /// Checked against the trigger-source bounds and sent as a plain number with command
            /// 110.
            /// </summary>
            public uint TriggerSource
                {
                get { return m_TriggerSource; }

                set
                    {
                    if (m_Limits.TriggerSource.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(110, "Set injector trigger source", value.ToString()))
                            m_TriggerSource = value;
                        }
                    }
                }

            /// <summary>
            /// The setter reads value[0] and value[1], so the array needs at least two entries, and
            /// both must be inside SelectLimit. It sends "first,second" with command 146 and on
            /// success keeps the caller's array itself, so later changes to that array show through
            /// the getter.
            /// </summary>
            public uint[] Select
                {
                get { return m_Select; }
                set
                    {
                    if (m_Limits.Select.InRange(value[0]) && m_Limits.Select.InRange(value[1]))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(146, "Select injector number", value[0].ToString("0") + "," + value[1].ToString("0")))
                            m_Select = value;
                        }
                    }
                }
            /// <summary>
            /// Sends "1" or "0" with command 147; the flag changes only on success.
            /// </summary>
            public bool Enable
                {
                get { return m_Enable; }
                set
                    {
                    string s = value ? "1" : "0";
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(147, "Enable Injection Events",s))
                        m_Enable = value;
                    }
                }
            /// <summary>
            /// Checked against the supply bounds and sent as whole volts with command 150.
            /// </summary>
            public Voltage PowerSupplyDmnd
                {
                get { return m_SupplyDmnd; }
                set
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_Limits.InjSupply.InRange(value))
                        {
                        double d = value.GetValueAs(Voltage.Units.Volt, 0);
                        if (m_acb3.TalkToDevice(150, "write Injector power supply ", d.ToString("##0", m_acb3.m_Culture)))
                            m_SupplyDmnd = value;
                        }
                    }
                }
            /// <summary>
            /// Sent in volts with exactly one decimal by "#0.0", so 2 V goes out as "2.0".
            /// </summary>
            public Voltage ResponseThreshold
                {
                get { return m_ResponseThreshold; }
                set
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_Limits.ResponseThreshold.InRange(value))
                        {
                        double d = value.GetValueAs(Voltage.Units.Volt, 1);

                        if (m_acb3.TalkToDevice(115, "write Response time threshold", d.ToString("#0.0", m_acb3.m_Culture)))

                            m_ResponseThreshold = value;
                        }
                    }
                }

            /// <summary>
            /// Command 25; the reply is stored in Celsius.
            /// </summary>
            public bool RdBackLeakTemperature
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(25, "Rd back leak temperature", out d))
                        {
                        m_BackLeakTemperature.SetValueTo(d, Temperature.Units.Celsius);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Checked against the cycle-count bounds; a uint formatted with "####0" is sent as a
            /// plain whole number with command 134.
            /// </summary>
            public uint InjCycles
                {
                get { return m_InjCycles; }
                set
                    {
                    if (m_Limits.InjCycles.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(134, "Number of cycles ", value.ToString("####0", m_acb3.m_Culture)))
                            m_InjCycles = value;

                        }
                    }
                }
            /// <summary>
            /// Command 8; the reply is stored in millibar.
            /// </summary>
            public bool RdSPMPressure
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d = 0;
                    if (m_acb3.TalkToDevice(8, "SPM Pressure", out d))
                        {
                        m_SPM.SetValueTo(d, Pressure.Units.mBar);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Command 11; the reply is stored in millimetres.
            /// </summary>
            public bool RdRamPos
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d = 0;
                    if (m_acb3.TalkToDevice(11, "RAM Position", out d))
                        {
                        m_RamPos.SetValueTo(d, Distance.Units.mm);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Command 23; the reply is stored in microseconds as RiseTimeTout.
            /// </summary>
            public bool RdTimeOut
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d = 0;
                    if (m_acb3.TalkToDevice(23, "Injector rise time Timeout", out d))
                        {
                        m_RiseTimeTout.SetValueTo(d, Time.Units.microSecond);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Command 27; the reply is stored as a plain double.
            /// </summary>
            public bool RdRamRate
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d = 0;
                    if (m_acb3.TalkToDevice(27, "Ram Rate", out d))
                        {
                        m_RamRate = d;
                        return true;
                        }
                    else
                        return false;
                    }
                }

            /// <summary>
            /// Command 38. Parsing happens only when the reply splits into exactly six fields, and
            /// the result is true only when all six parse. Fields that do parse are stored even if
            /// another fails, so a false result can leave some values updated.
            /// </summary>
            public bool NOPInfo
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    string str;
                    double d=0;
                    int NumPars = 0;

                    if (m_acb3.TalkToDevice(38, "NOP Related Values", "",out str))
                        {
                        string [] tok = str.Split(',');

                        // response fields are not necessarily all presented, so these ordinal numbers cannot be relied upon
                        if (tok.Length == 6) // the test works, block is complete, parse the lot in one go
                        {
                            for (int i = 0; i < 6; i++)
                            {
                                d = 0;
                                if (tok[i] != null)
                                {
                                    tok[i] = tok[i].Trim(); // remove any remaining spaces
                                    // Field order: 0 spring rate as a plain double, 1 NOP in bar,
                                    // 2 ram displacement in mm, 3 ram preload in bar, 4 nozzle
                                    // response time in milliseconds, 5 injected quantity in mm3.
                                    switch (i)
                                    {
                                            // load into the objects, noting the order
                                            // of loading and the units expected by the hardware for it's return values
                                        case 0:
                                            if (Double.TryParse(tok[i], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                            {
                                                SpringRate = d;
                                                NumPars++;
                                            }
                                            break;
                                        case 1:
                                            if (Double.TryParse(tok[i], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                            {
                                                m_NOP.SetValueTo(d, Pressure.Units.Bar);
                                                NumPars++;
                                            }
                                            break;
                                        case 2:
                                            if (Double.TryParse(tok[i], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                            {
                                                m_RamDisp.SetValueTo(d, Distance.Units.mm);
                                                NumPars++;
                                            }
                                            break;
                                        case 3:
                                            if (Double.TryParse(tok[i], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                            {
                                                m_RamPreload.SetValueTo(d, Pressure.Units.Bar);
                                                NumPars++;
                                            }
                                            break;
                                        case 4:
                                            if (Double.TryParse(tok[i], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                            {
                                                m_NozzleRespTime.SetValueTo(d, Time.Units.mSecond);
                                                NumPars++;
                                            }
                                            break;
                                        case 5:
                                            if (Double.TryParse(tok[i], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out d))
                                            {
                                                m_InjQuantity.SetValueTo(d, 0, Delivery.Units.mm3);
                                                NumPars++;
                                            }
                                            break;
                                    }

                                }
                            } // for

                        }// if
                       
                            
                        } // TalkToDevice

                    // if all 6 fields are correctly decoded, decide command has succeeded.
                    if (NumPars == 6) 
                        return true;
                    else
                        return false;
                    }
                }

            /// <summary>
            /// Command 28; the reply is stored in bar.
            /// </summary>
            public bool RdNOP
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(28, "NOP", out d))
                        {
                        m_NOP.SetValueTo(d, Pressure.Units.Bar);
                        return true;
                        }
                    else
                        return false;
                    }
                }

            /// <summary>
            /// Checked against MinimumNOPLimit and sent as whole bar with command 148.
            /// </summary>
            public Pressure MinimumNOP
                {
                get
                    { return m_MinimumNOP; }
                set
                    {
                    if (MinimumNOPLimit.InRange(value))
                        {
                        double d = value.GetValueAs(Pressure.Units.Bar, 0);

                        if (m_acb3.TalkToDevice(148, "PCV PID D Term", d.ToString("###0", m_acb3.m_Culture)))
                            m_MinimumNOP = value;
                        }
                    }
                }

            /// <summary>
            /// Command 29; the stored quantity is still subject to the getter's clamp below 0.1
            /// mm3.
            /// </summary>
            public bool RdInjQuantity
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(29, "Injected Quantity", out d))
                        {
                        m_InjQuantity.SetValueTo(d, 0, Delivery.Units.mm3);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Command 30; the reply is stored in microseconds.
            /// </summary>
            public bool RdNozzleRespTime
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(30, "Nozzle Response Time", out d))
                        {
                        m_NozzleRespTime.SetValueTo(d, Time.Units.microSecond);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Checked against the ram-mode bounds and sent as a plain number with command 131.
            /// </summary>
            public uint RamControlMode
                {
                get { return m_RamMode; }

                set
                    {
                    if (m_Limits.RamMode.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        string s = string.Format("{0}", value);
                        if (m_acb3.TalkToDevice(131, "Ram Control Mode", s))
                            m_RamMode = value;
                        }
                    }
                }

            /// <summary>
            /// Sends injID with command 145 and returns false without sending when injID is outside
            /// the InjDefaultSettings bounds. Nothing is cached either way.
            /// </summary>
            public bool DefaultSettings(uint injID)
                {
                if (m_Limits.InjDefaultSettings.InRange(injID))
                    {
                    string str = string.Format("{0}", injID);
                    if (m_acb3.TalkToDevice(145, "Default Settings", str))
                        return true;
                    }
                return false;
                }

            /// <summary>
            /// Checked against the synch-angle bounds and sent as whole degrees with command 170.
            /// </summary>
            public Angle SynchToPumpFiringAngle
                {
                get { return m_SynchToPumpFiringAngle; }
                set
                    {
                    if (m_Limits.PressSynchAngle.InRange(value))
                        if (m_acb3.TalkToDevice(170, "Pressure synch delay angle", value.GetValueAs(Angle.Units.Degree).ToString("##0", m_acb3.m_Culture)))
                            m_SynchToPumpFiringAngle = value;
                    }
                }
            /// <summary>
            /// Sends "1" or "0" with command 171; the flag changes only on success.
            /// </summary>
            public bool AirCoolingOn
                {
                get { return m_AirCoolingOn; }
                set
                    {
                    string str = value ? "1" : "0";
                    if (m_acb3.TalkToDevice(171, "Air cooling state 0 = OFF, 1 = ON", str))
                        m_AirCoolingOn = value;

                    }
                }
            /// <summary>
            /// Checked against its bounds and sent in Celsius with one decimal by "##0.0", so 45 °C
            /// goes out as "45.0" with command 172.
            /// </summary>
            public Temperature AirCoolingUpperThreshold
                {
                get { return m_AirCoolingUpperThreshold; }
                set
                    {
                    if (m_Limits.AirCoolingUpperThreshold.InRange(value))
                        if (m_acb3.TalkToDevice(172, "Air cooling threshold", value.GetValueAs(Temperature.Units.Celsius).ToString("##0.0", m_acb3.m_Culture)))
                            m_AirCoolingUpperThreshold = value;
                    }
                }
            #endregion
            }

        /// <summary>
        /// Digital inputs and outputs, analogue calibration and related commands. Channel numbers
        /// in output and latch commands are 1-based with 0 meaning every channel, while the cached
        /// arrays are 0-based, so channel n lives at index n-1.
        /// </summary>
        public class ACB3_IO
            {
            #region Constant variables

            private ACB3_A262 m_acb3;
            /// <summary>
            /// Sizes the input and latch-mode arrays and the input loop in ReadFeedbackImage.
            /// </summary>
            private const uint NUM_DIG_IN = 14;
            /// <summary>
            /// Sizes the output and sync-pulse arrays and bounds the channel numbers accepted by
            /// the output methods.
            /// </summary>
            private const uint NUM_DIG_OUT = 10;
            /// <summary>
            /// Analogue calibration channels, numbered 0 to 24 in the calibration commands.
            /// </summary>
            private const uint NUM_ANALOG_CAL = 25;

            #endregion
            #region variables

            private bool[] m_DigitalIn;
            private uint[] m_DigitalInLatchMode;
            /// <summary>
            /// Cached output states. The code uses 0, 1 and 2, where the drive, SPM drain and meter
            /// delivery properties treat 2 as automatic or firmware control.
            /// </summary>
            private uint[] m_DigitalOut;
            private uint[] m_ExternalSyncPulse;
            private double[] m_Slope;
            private double[] m_Offset;
            private uint m_AnalogChan;

            private Voltage m_AnIn8Spare;
            private Voltage m_AnIn4Spare;
            private uint[] m_AnalogueInFeedback;

            private double m_Dig2_Ratio;

            #endregion
            #region Limits member variables

            private LimitsSet m_Limits;

            private struct LimitsSet
                {
                public SIBounds<Frequency> Dig2_PWMFreq;
                public SIBounds<double> Dig2_PWMRatio;
                public SIBounds<uint> AnalogueInFeedback;
                public SIBounds<uint> DigitalInLatchMode;
                }

            #endregion
            #region Limits routines

            public SIBounds<Frequency> Dig2_PWMFreqLimit { get { return m_Limits.Dig2_PWMFreq; } }
            public SIBounds<double> Dig2_PWMRatio { get { return m_Limits.Dig2_PWMRatio; } }
            public SIBounds<uint> AnalogueInFeedbackLimit { get { return m_Limits.AnalogueInFeedback; } }
            public SIBounds<uint> DigitalInLatchModeLimit { get { return m_Limits.DigitalInLatchMode; } }

	        #endregion

	        #region constructor
	        /// <summary>
	        /// Sizes the input, latch-mode, output, sync-pulse and feedback arrays; the slope and
	        /// offset arrays are created only by Defaults.
	        /// </summary>
	        public ACB3_IO(ACB3_A262 parent)
	            {
	            m_acb3 = parent;
	            m_DigitalIn = new bool[NUM_DIG_IN];
	            m_DigitalInLatchMode = new uint [NUM_DIG_IN];
	            m_DigitalOut = new uint[NUM_DIG_OUT];
	            m_ExternalSyncPulse = new uint[NUM_DIG_OUT];
	            m_AnalogueInFeedback = new uint[NUM_ANALOG_CAL];

	            }
	        private ACB3_IO()
	            {
	            throw new NotSupportedException("Do not use ACB3_VCV directly");
	            }

	        #endregion
	        /// <summary>
	        /// Takes its own clone of the default output states, so later writes here do not change
	        /// the default set, and recreates the input, latch-mode, slope and offset arrays,
	        /// clearing them. Slope, Offset and rdOffsetAndSlope index those last two arrays, so
	        /// they need defaults applied first. Sync-pulse and feedback arrays keep their values.
	        /// </summary>
	        internal ACB3_Defaults Defaults
	            {
	            set {
	                this.m_DigitalOut = (uint[])value.DigitalOut.Clone();
	                this.m_Dig2_Ratio = 0;
	                this.m_DigitalIn=new bool[NUM_DIG_IN];
	                this.m_DigitalInLatchMode = new uint [NUM_DIG_IN];
	                this.m_Slope = new double[NUM_ANALOG_CAL];
	                this.m_Offset = new double[NUM_ANALOG_CAL];

	                }
	            }
	        internal ACB3_Limits Limits
	            {
	            set
	                {
	                // Builds a fresh LimitsSet with the PWM, feedback-format and latch-mode
	                // bounds.
	                this.m_Limits = new LimitsSet();
	                  
	                // retrieve a copy of the values
	                this.m_Limits.Dig2_PWMFreq = value.Dig2_PWMFreq;
	                this.m_Limits.Dig2_PWMRatio = value.Dig2_PWM;
	                this.m_Limits.AnalogueInFeedback = value.AnalogueInFeedback;
	                this.m_Limits.DigitalInLatchMode = value.DigitalInLatchMode;
	                }
	            }

	        #region Properties
	        /// <summary>
	        /// These counts are the constants, not the current array lengths.
	        /// </summary>
	        public uint NumDigIn { get { return NUM_DIG_IN; } }
	        public uint NumDigOut { get { return NUM_DIG_OUT; } }
	        public uint NumAnalogChan { get { return NUM_ANALOG_CAL; } }
	        public Voltage AnIn8Spare
	            {
	            get { return this.m_AnIn8Spare; }
	            set { this.m_AnIn8Spare = value; }
	            }
	        public Voltage AnIn4Spare
	            {
	            get { return m_AnIn4Spare;}
	            }

	        /// <summary>
	        /// Reads and writes the same field as AnIn4Spare, so RdAnIn4Spare and feedback field 41
	        /// update both views.
	        /// </summary>
	        public Voltage iArtSensor
	            {
	            get { return m_AnIn4Spare; }
	            set { m_AnIn4Spare = value; }
	            }
	        /// <summary>
	        /// Returns 0 for channel 25 and above rather than throwing; the slope comes from the
	        /// last successful rdOffsetAndSlope for that channel.
	        /// </summary>
	        public double Slope (uint Chan)
	            {
	         
	            if (Chan < NUM_ANALOG_CAL)
	                return this.m_Slope[Chan];
	            else
	                return 0;

	            }
	        /// <summary>
	        /// Returns 0 for channel 25 and above; otherwise the offset from the last successful
	        /// rdOffsetAndSlope.
	        /// </summary>
	        public double Offset(uint Chan)
	            {
	          
	            if (Chan < NUM_ANALOG_CAL)
	                return this.m_Offset[Chan];
	            else
	                return 0;
	            }


	        /// <summary>
	        /// The stored array itself; ReadDigitalIn and ReadFeedbackImage refresh it.
	        /// </summary>
	        public bool [] DigitalIn
	            {
	            get { return this.m_DigitalIn; }
	            }

	        /// <summary>
	        /// Named views of cached inputs by 0-based index; indexes 11 and 13 have no name here.
	        /// Values are only as fresh as the last ReadDigitalIn or ReadFeedbackImage.
	        /// </summary>
	        public bool TankLevelOK { get { return m_DigitalIn[0]; }}
            public bool TankTempOK { get { return  m_DigitalIn[1];}}
            public bool GuardOpen { get { return  m_DigitalIn[2];}}
            public bool MotorStartPB { get { return  m_DigitalIn[3];}}
            public bool MotorSTopPB { get { return  m_DigitalIn[4];}}
            public bool MotorRunning { get { return  m_DigitalIn[5];}}
            public bool LiftPumpPSUOK { get { return  m_DigitalIn[6];}}
            public bool CoolingRadOK { get { return  m_DigitalIn[7];}}
            public bool CRLiftPumpOK { get { return  m_DigitalIn[8];}}
            public bool FlushingOK { get { return  m_DigitalIn[9];}}
            public bool LiftPumpPressureOK { get { return  m_DigitalIn[10];}}
            public bool DeliveryChamberPresent { get { return  m_DigitalIn[12];}}

	        /// <summary>
	        /// True only when outputs 1 and 2 (indexes 0 and 1) both hold state 2. Assigning any
	        /// value writes state 2 to output 1 and then output 2, each as its own command.
	        /// </summary>
	        public bool DriveUnderFirmwareControl
	            {
	            get
	                {
	                bool under = false;
	                if (m_DigitalOut[0] == 2 && m_DigitalOut[1] == 2)
	                    under = true;
	                return under;
                    }
	            set
	                {
	                WrtDigitalOut(1,2);
	                WrtDigitalOut(2,2);
                    }
	            }
	        /// <summary>
	        /// True when outputs 1 and 2 both hold 0; assigning any value writes 0 to output 1 and
	        /// then output 2.
	        /// </summary>
	        public bool DriveDisabled
	            {
	            get
	                {
	                bool En=false;
	                if ( m_DigitalOut[0]==0 && m_DigitalOut[1] == 0)
	                    En = true;
	                return En;
	                }
	                set
	                {
	               
	                WrtDigitalOut(1,0);
	                WrtDigitalOut(2,0);
	                }
	            }
	        /// <summary>
	        /// True when output 1 holds exactly 1; assigning any value writes 1 to output 1 only,
	        /// leaving output 2 as it was.
	        /// </summary>
	        public bool DriveEnabled
	            {
	            get
	                {
	                bool En=false;
	                if ( m_DigitalOut[0]==1)
	                    En = true;
	                return En;
	                }
	            set
	                {
	                WrtDigitalOut(1,1);
	                }
	            }
	        /// <summary>
	        /// Output 3, index 2. Convert.ToBoolean treats any non-zero state, including 2, as
	        /// true.
	        /// </summary>
	        public bool CoolingRadEnable
	            {
	            get { return  Convert.ToBoolean(m_DigitalOut[2]); }
	            set { WrtDigitalOut(3,(uint)(value?1:0)); }
	            }
	        public bool CRLiftPumpEnable
	            {
	            get { return  Convert.ToBoolean(m_DigitalOut[3]); }
	            set { WrtDigitalOut(4, (uint)(value ? 1 : 0)); }
	            }
	        /// <summary>
	        /// Output 5, index 4; a cached 2 also reads as true here.
	        /// </summary>
	        public bool SPMDrain
	            {
	            get { return  Convert.ToBoolean(m_DigitalOut[4]); }
	            set { WrtDigitalOut(5, (uint)(value ? 1 : 0)); }
	            }
	        /// <summary>
	        /// True only when output 5 holds 2; assigning any value writes 2.
	        /// </summary>
	        public bool SPMDrainAutoControl
	            {
	            get
	                {
	                if (m_DigitalOut[4] != 2)
	                    return false;
	                return true;
	                }
	            set { WrtDigitalOut(5, 2); }
	            }
	        /// <summary>
	        /// Output 6, index 5, read and written like SPMDrain.
	        /// </summary>
	        public bool MeterDelivery
	            {
	            get { return  Convert.ToBoolean(m_DigitalOut[5]); }
	            set { WrtDigitalOut(6, (uint)(value ? 1 : 0)); }
	            }
	        /// <summary>
	        /// True only when output 6 holds 2; assigning any value writes 2.
	        /// </summary>
	        public bool MeterDeliveryAutoControl
	            {
	            get
	                {
	                if (m_DigitalOut[5] != 2)
	                    return false;
	                return true;
	                }
	            set { WrtDigitalOut(6, 2); }
	            }
	        /// <summary>
	        /// Token i sets channel i, lowest channel first, the opposite order to
	        /// ReadFeedbackImage. Only "1" and "0" are accepted: at the first other token it
	        /// returns false with earlier channels already updated. Extra tokens are ignored and
	        /// missing ones leave later channels unchanged, so "1,0" returns true and sets only
	        /// channels 0 and 1.
	        /// </summary>
	        internal bool SetDigitalIn(string str)
	            {
	            string [] token;
	            token = str.Split(',');
	        
	            for (int i = 0; i<m_DigitalIn.GetLength(0) && i < token.Count(); i++)
	                {
	                if (token[i] == "1")
	                    m_DigitalIn[i] = true;
	                else if (token[i] == "0")
	                    m_DigitalIn[i] = false;
	                else
	                    return false;
	                }
	            return true;
	            }

	        /// <summary>
	        /// Changes only the cache; returns false for channel 14 and above.
	        /// </summary>
	        public bool SetDigitalIn(uint Chan,bool value)
	            {
	            if (Chan < m_DigitalIn.Length)
	                m_DigitalIn[Chan] = value;
	            else
	                return false;

	            return true;
	            }
	        public int DigInLength
	            {
	            get { return m_DigitalIn.Length; }
	            }
	        

	        /// <summary>
	        /// Command 5; false when the command fails or a token among the first fourteen is not
	        /// exactly "1" or "0".
	        /// </summary>
	        public bool ReadDigitalIn()
	            {
	            string str;
	            if (m_acb3.TalkToDevice(5, "Read digital inputs","",out str))
	                if (SetDigitalIn(str))
	                    return true;


	            return false;
	            }
	        /// <summary>
	        /// The stored array itself, indexed by output channel minus one.
	        /// </summary>
	        public uint [] DigitalOut
	            {
	            get { return this.m_DigitalOut; }
	            }
	        public double Dig2_Ratio
	            {
	            get { return m_Dig2_Ratio; }
	            set { m_Dig2_Ratio = value; }
	            }
	        /// <summary>
	        /// Changes only the cache and sends nothing. State must be 0 to 2 and Chan 0 to 10;
	        /// Chan 0 sets all ten entries, otherwise Chan n sets index n-1, so (4, 1) sets index
	        /// 3.
	        /// </summary>
	        public bool SetDigitalOut(int Chan, uint State)
	            {
	            bool success = false;
	            // Channel zero is a special case, sets all to same field
	            if (State <= 2 && Chan >= 0  && Chan <= this.m_DigitalOut.Length)
	                {
	                if (Chan == 0)
	                    {
	                    for (int i=0; i<m_DigitalOut.Length; i++)
	                        {
	                        m_DigitalOut[i] = State;
	                        success = true;
	                        }
	                    }
	                else
	                    {
	                    m_DigitalOut[Chan-1] = State;
	                    success = true;
	                    }
	                }
	            return success;
	            }

	        /// <summary>
	        /// Cache-only counterpart of the byte overload further down: Chan 0 sets all fourteen
	        /// modes, 1 to 14 sets index Chan-1, and any Mode is accepted. A uint Mode argument
	        /// selects this overload, a byte argument the one that talks to the device.
	        /// </summary>
	        public bool SetDigitalInLatchMode(uint Chan, uint Mode)
	            {
	            bool success = false;
	            // Channel zero is a special case, sets all to same field
	            if (Chan <= this.m_DigitalInLatchMode.Length)
	                {
	                if (Chan == 0)
	                    {
	                    for (int i=0; i<m_DigitalInLatchMode.Length; i++)
	                        {
	                        m_DigitalInLatchMode[i] = Mode;
	                        }
	                    }
	                else
	                    {
	                    m_DigitalInLatchMode[Chan - 1] = Mode;
	                    }
	                success=true;
	                }
	            return success;
	            }

	        /// <summary>
	        /// Sends command 104 with "channel,state," including the trailing comma, so (3, 1)
	        /// sends "3,1,". The cache changes only on success: channel 0 sets all ten entries,
	        /// channel n sets index n-1. State is not range-checked here, unlike SetDigitalOut.
	        /// </summary>
	        public bool WrtDigitalOut(uint Chan, uint State)
	            {
	            if (Chan <= NUM_DIG_OUT)
	                {
	                string str = string.Format("{0},{1},", Chan, State);
	                if (m_acb3.TalkToDevice(104, "Digital outputs ", str))
	                    {
	                    if (Chan == 0) // special case
	                        {
	                        for (uint i = 0; i < NUM_DIG_OUT; i++)
	                            m_DigitalOut[i] = State;
	                        }
	                    else
	                        {
	                        m_DigitalOut[Chan - 1] = State;
	                        }
	                    return true;
	                    }
	                }
	            return false;
	            }

	        /// <summary>
	        /// Sends the channel number with command 105 and caches nothing; only the upper bound
	        /// of 10 can reject a channel.
	        /// </summary>
	        public bool VCVClosedloopPressInterlock(uint Chan)
	            {
	            if (Chan >= 0 && Chan <= NUM_DIG_OUT)
	                {
	                string str = string.Format("{0}", Chan);
	                if (m_acb3.TalkToDevice(105, "VCV CL Pressure Interlock DI", str))
	                    return true;
	                }
	            return false;
	            }

	        /// <summary>
	        /// Same as the VCV version but with command 46.
	        /// </summary>
	        public bool PCVClosedloopPressInterlock(uint Chan)
	            {
	            if (Chan >= 0 && Chan <= NUM_DIG_OUT)
	                {
	                string str = string.Format("{0}", Chan);
	                if (m_acb3.TalkToDevice(46, "PCV CL Pressure Interlock DI", str))
	                    return true;
	                }
	            return false;
	            }
	        public uint [] DigitalInLatchMode
	            {
	            get { return this.m_DigitalInLatchMode; }
	            }

	        /// <summary>
	        /// Sends "channel,mode" with command 108 when Chan is 0 to 14. On success channel 0
	        /// sets all fourteen modes and channel n sets index n-1; the loop reuses Chan as its
	        /// counter after the payload is already built.
	        /// </summary>
	        public bool SetDigitalInLatchMode(uint Chan, byte Mode)
	            {
	            string str = string.Format("{0},{1}", Chan, Mode);
	            if (Chan<= m_DigitalInLatchMode.Length)
	                if (m_acb3.TalkToDevice(108, "Digital outputs ", str))
	                    {
	                    if (Chan == 0) // special case
	                        {
	                        for (Chan = 0; Chan < m_DigitalInLatchMode.Length; Chan++)
	                            m_DigitalInLatchMode[Chan] = Mode;
	                        }
	                    else
	                        {
	                        m_DigitalInLatchMode[Chan-1] = Mode;
	                        }
	                    return true;
	                    }
	            return false;
	            }

	        /// <summary>
	        /// The stored array itself, indexed by channel minus one.
	        /// </summary>
	        public uint [] ExternalSyncPulse
	            {
	            get { return this.m_ExternalSyncPulse; }
	            }


            /// <summary>
            /// Command 22; the reply is stored in volts.
            /// </summary>
            public bool RdAnIn8Spare
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(22, "Spare analogue input channel 8 ", out d))
                        {
                        m_AnIn8Spare.SetValueTo(d, Voltage.Units.Volt);
                        return true;
                        }
                    else
                        return false;
                    }
                }

	        /// <summary>
	        /// Command 26; the reply is stored in volts and is also what iArtSensor returns.
	        /// </summary>
	        public bool RdAnIn4Spare
	            {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(26, "Spare analogue input channel 4 ", out d))
                        {
                        m_AnIn4Spare.SetValueTo(d, Voltage.Units.Volt);
                        return true;
                        }
                    else
                        return false;
                    }
	            }
	        /// <summary>
	        /// Only channels 3 to 10 and modes 0 to 4 are sent, with command 153 as "channel,mode".
	        /// On success index Chan-1 is updated, so channel 3 lands at index 2 and indexes 0 and
	        /// 1 are not written by this method.
	        /// </summary>
	        public bool SetExternalSyncPulse (uint Chan, uint Mode)
	            {
	            string str = "0,0";
	            if (Chan >= 3 && Chan <= m_ExternalSyncPulse.Length && Mode >= 0 && Mode < 5)
	                {
	                str = String.Format("{0},{1}", Chan, Mode);
	                if (m_acb3.TalkToDevice(153, "Digital outputs ", str))
	                    {
	                    m_ExternalSyncPulse[Chan - 1] = Mode;
	                    return true;
	                    }
	                }
	            return false;
	            }


	        /// <summary>
	        /// Mode is checked against AnalogueInFeedbackLimit; Chan is sent as given and then
	        /// indexes the 25-entry array, so the cache update needs Chan 0 to 24.
	        /// </summary>
	        public bool SetAnalogueInFeedback(uint Chan, uint Mode)
	            {
	            if (m_Limits.AnalogueInFeedback.InRange(Mode))
	                if (m_acb3.TalkToDevice(149, "Analogue In Feedback format", Chan.ToString("0") + "," + Mode.ToString("0")))
	                    {
	                    m_AnalogueInFeedback[Chan] = Mode;
	                    return true;
	                    }
	            return false;
	            }

	        /// <summary>
	        /// The stored array itself, indexed by analogue channel.
	        /// </summary>
	        public uint [] AnalogueInFeedback
	            {
	            get { return this.m_AnalogueInFeedback; }
	            }

	        /// <summary>
	        /// Selects channel 0 to 24 for calibration with command 194 and caches it on success.
	        /// </summary>
	        public uint AnalogueChannel
	            {
	            get { return m_AnalogChan; }
	            set
	                {
	                // analogue channel reqested zero to 24
	                if (value >= 0 && value < NUM_ANALOG_CAL)
	                    if (m_acb3.TalkToDevice(194, "Analogue Calibration Channel", value.ToString("0")))
	                        m_AnalogChan = value;
	                }
	            }
	        /// <summary>
	        /// Point must be 1 or 2. The engineering value is formatted with m_Culture in the
	        /// default double format, so (2, 12.5) sends "2,12.5" when the culture's decimal
	        /// separator is a dot.
	        /// </summary>
	        public bool AnalogueSetCalPoint(uint point, double engValue)
	            {
	            if (point >= 1 && point <= 2)
	                {
	                string str = string.Format(m_acb3.m_Culture, "{0},{1}", point, engValue);
	                if (m_acb3.TalkToDevice(195, "Analogue Calibrate Point", str))
	                    return true;
	                }
	            return false;
	            }
	        /// <summary>
	        /// Command 196 with an empty payload; nothing is cached.
	        /// </summary>
	        public bool AnalogueCalSave()
	            {
	            if (m_acb3.TalkToDevice(196, "Analogue Calibarion and Save",""))
	                return true;
	            return false;
	            }
	        /// <summary>
	        /// Same command 194 as AnalogueChannel, but without the range check or the cache
	        /// update.
	        /// </summary>
	        public bool AnalogueCalibation(uint Chan)
	            {
	            string str = string.Format("{0}", Chan.ToString("0"));
	            if (m_acb3.TalkToDevice(194, "wt Analogue channel for calibration", str))
	                return true;
	            return false;
	            }
	        /// <summary>
	        /// Command 195, like AnalogueSetCalPoint, but PointNum is not checked and the payload
	        /// has a space after the comma. The value keeps up to three decimals, so (1, 1.23456)
	        /// sends "1, 1.235".
	        /// </summary>
	        public bool AnalogueCalibation(uint PointNum, double EngValue)
	            {
	            string str = string.Format("{0}, {1}", PointNum.ToString("0"), EngValue.ToString("#####0.###", m_acb3.m_Culture));
	            if (m_acb3.TalkToDevice(195, "Analogue Point and Engineering value", str))
	                return true;
	            return false;
	            }
	        /// <summary>
	        /// Writes slope and offset for channel 0 to 24 with command 197, culture-formatted at
	        /// default precision, so (5, 1.5, 0.2) sends "5,1.5, 0.2". The cached slope and offset
	        /// arrays are not changed.
	        /// </summary>
	        public bool AnalogueCalibation (uint chan, double slope, double offset)
	            {

	            if (chan < NUM_ANALOG_CAL)
	                {
	                string str = string.Format(m_acb3.m_Culture, "{0},{1}, {2}", chan, slope, offset);
	                if (m_acb3.TalkToDevice(197, "Analogue slope and offset", str))
	                    return true;
	                }
	            return false;
	            }

	        /// <summary>
	        /// Command 97 with the channel; the reply must start with that same channel number,
	        /// followed by slope and offset. Both must parse before either is stored, so a bad
	        /// offset leaves the old slope in place too.
	        /// </summary>
	        public bool rdOffsetAndSlope(uint Chan)
	            {
	            string str;
	            if (Chan < NUM_ANALOG_CAL)
	            if (m_acb3.TalkToDevice(97, "Read channel slope and offset", Chan.ToString(),out str))
	                {
	                char[] spliton = { ',' };
	                string[] strs = str.Split(spliton);

	                if (Convert.ToUInt32(strs[0]) == Chan)
	                    {
	                    double slo = 1;
	                    if (Double.TryParse(strs[1], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out slo))
	                        {
	                        double off = 1;
	                        if (Double.TryParse(strs[2], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out off))
	                            {
	                            m_Slope[Chan] = slo;
	                            m_Offset[Chan] = off;
	                            return  true;
	                            }
	                        }
	                    }
	                }
	            return false;
	            }

	        /// <summary>
	        /// Command 198 with an empty payload; nothing is cached.
	        /// </summary>
	        public bool AnalogueCalibation()
	            {
	            string str = "";
	            if (m_acb3.TalkToDevice(198, "Store the analogue calibration",str))
	                return true;
	            return false;
	            }
	        #endregion
            }

        /// <summary>
        /// Load value as a plain double, read with command 21 or taken from feedback field 36.
        /// </summary>
        public class ACB3_LoadCell
            {
            #region variables

            ACB3_A262 m_acb3;
            private double m_Load;
            #endregion

            #region Limits variables

            private LimitsSet m_Limits;

            private struct LimitsSet
                {
                public SIBounds<double> Load;
                }

            #endregion
            #region constructor
            public ACB3_LoadCell(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }

            private ACB3_LoadCell()
                {
                throw new NotSupportedException("Do not use ACB3_LoadCell directly");
                }

            #endregion

            internal ACB3_Defaults Defaults
                {
                set
                    {
                    // Loads the starting load from the default set.
                    this.m_Load = value.Load;
                    }
                }

            internal ACB3_Limits Limits
                {
                set
                    {
                    this.m_Limits = new LimitsSet();
                    this.m_Limits.Load = value.Load;
                   
                    }
                }

            public double Load
                {
                get { return m_Load; }
                set { m_Load = value; }
                }

            /// <summary>
            /// Command 21; the reply is stored as the load on success.
            /// </summary>
            public bool Rdload
                {
                get
                    {
                    double d;
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(21, "Analogue In Feedback format", out d))
                        {
                        m_Load = d;
                        return true;
                        }
                    else
                        return false;

                    }
                }
            }

        /// <summary>
        /// Metering settings (command 114 for SPM settings and 152 for piston settings, each
        /// starting with a selector number), back leak and flowmeter calibration, and cached
        /// measurements. FlowMeterCalFactor and wrtFlowMeterCal are the setters here that test
        /// bounds; the others send whatever they are given.
        /// </summary>
        public class ACB3_Metering
            {
            #region variables

            private ACB3_A262 m_acb3;
            private Pressure m_SPMFuelPressure;
            private Time m_SPMMaxDrainTime;
            private Time m_SPMAveragePeriod;
            private Time m_SPMMinDrainTime;
            private Fraction m_SPMDrainThreshold;
            private Fraction m_SPMRefillThreshold;
            private Distance m_EncoderPosition;
            private Temperature m_SPMFuelTemperature;
            private Temperature m_Temperature;
            private Distance m_SPMTubeDiameter;
            private Flow m_BackLeakFlow;

            
            private Pressure m_SPMOffset;
            private double m_SPMSlope;
            /// <summary>
            /// Analogue channel used in the SPM slope and offset commands 97 and 197.
            /// </summary>
            private const uint m_SPMChan = 24;

            // back leak meter constants - there is no 'Get slope and offset' command, so must store them by wrtHighFlowBKLeakoffsetAndSlope()  
            private const uint m_BKLeakChan = 17;
            /// <summary>
            /// Changed only by wrtHighFlowBKLeakoffsetAndSlope; the offset starts at zero.
            /// </summary>
            private double m_BKLeakSlope=557.418; // start values of hydraulic low capacity low flow meter
            private double m_BKLeakOffset;

            private Distance m_PistonPreTravel;
            private Natural m_MinFlyingStart;
            private Natural m_MaxFlyingStart;
            private Distance m_PistonDrainPoint;
            private Distance m_PistonReturnPoint;
            private Area m_PistonArea;
            private Natural m_NumOfShots;
            private bool m_ResponseTimeEnable;
            private Delivery m_ResponseTimeThreshold;
            private BackleakMeterType m_BackleakOption;

            private Frequency m_FlowMeter;
            private Natural m_ShotCount;

            private double m_FlowMeterCalFactor;

            #endregion

            #region Limits variables

            private LimitsSet m_Limits;

            private struct LimitsSet
                {
                public SIBounds<Time> SPMDrain;
                public SIBounds<Natural> FlowMeterStabCount;
                public SIBounds<double> FlowMeterCalFactor;
                public SIBounds<int> FlowMeterCalPoints;
                public SIBounds<Frequency> FlowMeterCalFreq;
                public SIBounds<double> FlowMeterCalScale;
                }

            #endregion
            #region back leak meter type
            /// <summary>
            /// Command 161 sends the integer value of the option: SPM is 0 and Flowmeter is 1.
            /// </summary>
            public enum BackleakMeterType
                {
                SPM = 0,
                Flowmeter =1,
                }
            #endregion

            #region constructor

            public ACB3_Metering(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }
            private ACB3_Metering()
                {
                throw new NotSupportedException("Do not use ACB3_Metering directly");
                }

            #endregion

            /// <summary>
            /// Loads the minimum drain time and flowmeter calibration factor; the shot count starts
            /// from the flowmeter stabilisation count in the default set.
            /// </summary>
            internal ACB3_Defaults Defaults
                {
                set
                    {
                    this.m_SPMMinDrainTime=value.SPMMinDrainTime;
                    this.m_FlowMeterCalFactor = value.FlowMeterCalFactor;
                    this.m_ShotCount=value.FlowMeterStabCount;
                    }
                }

            internal ACB3_Limits Limits
                {
                set
                    {
                    // Builds a fresh LimitsSet; the flowmeter bounds are the ones the setters
                    // below test.
                    this.m_Limits = new LimitsSet();
                    this.m_Limits.SPMDrain = value.SPMMinDrainTime;
                    this.m_Limits.FlowMeterStabCount = value.FlowMeterStabCount;
                    this.m_Limits.FlowMeterCalFactor = value.FlowMeterCalFactor;
                    this.m_Limits.FlowMeterCalPoints = value.FlowMeterCalPoints;
                    this.m_Limits.FlowMeterCalFreq = value.FlowMeterCalFreq;
                    this.m_Limits.FlowMeterCalScale = value.FlowMeterCalScale;
                    }
                }

            #region Properties (PROCESSED variables)

            /// <summary>
            /// Read-only; RdSPMFuelPressure is the only writer.
            /// </summary>
            public Pressure SPMFuelPressure
                {
                get { return m_SPMFuelPressure; }
                }

            public Temperature SPMFuelTemperature
                {
                get { return m_SPMFuelTemperature; }
                set { m_SPMFuelTemperature = value; }
                }

            /// <summary>
            /// Replaced by a new Distance on each successful RdEncoderPosition.
            /// </summary>
            public Distance EncoderPosition
                {
                get { return m_EncoderPosition; }
                set { m_EncoderPosition = value; }
                }

            /// <summary>
            /// Written by RdTemperature and by feedback fields 39 and 66.
            /// </summary>
            public Temperature Temperature
                {
                get { return m_Temperature; }
                set { m_Temperature = value; }
                }

            public Flow BackLeakFlow
                {
                get { return m_BackLeakFlow; }
                set { m_BackLeakFlow = value; }
                }

            /// <summary>
            /// Written by RdFlowMeter and feedback field 60.
            /// </summary>
            public Frequency FlowMeter
                {
                get { return m_FlowMeter; }
                set { m_FlowMeter = value; }
                }

            /// <summary>
            /// Written by RdShotCount and feedback field 61; Defaults starts it at the
            /// stabilisation count.
            /// </summary>
            public Natural ShotCount
                {
                get { return m_ShotCount; }
                set { m_ShotCount = value; }
                }

            #endregion

            #region upload values from hardware properties (parse STRINGs)

            /// <summary>
            /// Command 29; the reply is stored in bar.
            /// </summary>
            public bool RdSPMFuelPressure
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(29, "SPM fuel pressure", out d))
                        {
                        m_SPMFuelPressure.SetValueTo(d, Pressure.Units.Bar);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Command 28; the reply is stored in Celsius.
            /// </summary>
            public bool RdSPMFuelTemperature
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(28, "SPM fuel temperature", out d))
                        {
                        m_SPMFuelTemperature.SetValueTo(d, Temperature.Units.Celsius);
                        return true;
                        }
                    else
                        return false;
                    }
                }
            /// <summary>
            /// Command 24; the reply is stored in Celsius.
            /// </summary>
            public bool RdTemperature
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(24, "Rd Metering unit temperature", out d))
                        {
                        m_Temperature.SetValueTo(d, Temperature.Units.Celsius);
                        return true;
                        }
                    else
                        return false;

                    }
                }

            /// <summary>
            /// Command 37; the reply is stored as a new Distance in millimetres.
            /// </summary>
            public bool RdEncoderPosition
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(37, "Rd Quadrature count", out d))
                        {
                        m_EncoderPosition = new Distance(d, Distance.Units.mm);
                        return true;
                        }
                    else
                        return false;
                    }
                }

            /// <summary>
            /// Command 114 selector 0 in seconds with one decimal, so 12 s goes out as "0,12.0". No
            /// limit check; cached only on success.
            /// </summary>
            public Time SPMMaxDrainTime
                {
                get { return m_SPMMaxDrainTime; }
                set
                    {
                    string s = "0," + value.GetValueAs(Time.Units.Second).ToString("##0.0",m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(114, "SPM Max drain time", s))
                        m_SPMMaxDrainTime = value;
                    }
                }
            /// <summary>
            /// Selector 1 in seconds with two decimals, so 0.5 s goes out as "1,0.50".
            /// </summary>
            public Time SPMAveragePeriod
                {
                get { return m_SPMAveragePeriod; }
                set
                    {
                    string s = "1," + value.GetValueAs(Time.Units.Second).ToString("##0.00", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(114, "SPM Averaging period", s))
                        m_SPMAveragePeriod = value;
                    }
                }
            /// <summary>
            /// Selector 2 in seconds with one decimal.
            /// </summary>
            public Time SPMMinDrainTime
                {
                get { return m_SPMMinDrainTime; }
                set
                    {
                    string s = "2," + value.GetValueAs(Time.Units.Second).ToString("##0.0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(114, "SPM Min drain time", s))
                        m_SPMMinDrainTime = value;
                    }
                }
            /// <summary>
            /// SPM drain threshold
            /// </summary>
            public Fraction SPMDrainThreshold
                {
                get { return m_SPMDrainThreshold; }
                // Selector 3; the fraction is sent as a percent with one decimal, so one half goes
                // out as "3,50.0".
                set
                    {
                    string s = "3," + value.GetValueAs(Fraction.Units.Percent).ToString("##0.0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(114, "SPM Drain threshold % ", s))
                        m_SPMDrainThreshold = value;
                    }
                }
            /// <summary>
            /// Selector 4, sent as a percent with one decimal like the drain threshold.
            /// </summary>
            public Fraction SPMRefillThreshold
                {
                get { return m_SPMRefillThreshold; }
                set
                    {
                    string s = "4," + value.GetValueAs(Fraction.Units.Percent).ToString("##0.0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(114, "SPM Refill threshold % ", s))
                        m_SPMRefillThreshold = value;
                    }
                }
            /// <summary>
            /// Selector 5 in millimetres with one to three decimals, so 4.5 mm goes out as "5,4.5".
            /// </summary>
            public Distance SPMTubeDiameter
                {
                get { return m_SPMTubeDiameter; }
                set
                    {
                    string s = "5," + value.GetValueAs(Distance.Units.mm).ToString("##0.0##", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(114, "SPM tube diameter", s))
                        m_SPMTubeDiameter = value;
                    }
                }
            /// <summary>
            /// Command 52. Needs at least nine fields and parses the first nine in order:
            /// pre-travel mm, min and max flying start counts, drain point mm, return point mm,
            /// piston area mm2, shot count, response-time enable, response-time threshold mm3. A
            /// short reply leaves i at 0 and returns false; a partial parse keeps the values that
            /// did parse.
            /// </summary>
            public bool RdAllMeteringData
                {
                get
                    {
                    string str;
                    int NumPars = 0;
                    int i = 0;
                    double d = 0;
                    System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.Float;

                    if (m_acb3.TalkToDevice(52, "Read all Meterng Data","",out str))
                        {
                        char[] spliton = {','};
                        string[] strs = str.Split(spliton);

                        if (strs.Length >= 9 && strs[0] != null && strs[1] != null)
                            {
                            // parse the reply into data locations

                            // piston pre-travel
                            if (Double.TryParse(strs[i++], styles, m_acb3.m_Culture, out d))
                                {
                                Distance p = new Distance();
                                p.SetValueTo(d, Distance.Units.mm);
                                m_PistonPreTravel=p;
                                NumPars++;
                                }

                            // minimum flying start
                            if (Double.TryParse(strs[i++], styles, m_acb3.m_Culture, out d))
                                {
                                Natural nat = new Natural();
                                nat.SetValueTo(d, Natural.Units.Counts);
                                m_MinFlyingStart=nat;
                                NumPars++;
                                }

                            // maximum flying start
                            if (Double.TryParse(strs[i++], styles, m_acb3.m_Culture, out d))
                                {
                                Natural nat = new Natural();
                                nat.SetValueTo(d, Natural.Units.Counts);
                                m_MaxFlyingStart=nat;
                                NumPars++;
                                }

                            // piston drain point
                            if (Double.TryParse(strs[i++], styles, m_acb3.m_Culture, out d))
                                {
                                Distance p = new Distance();
                                p.SetValueTo(d, Distance.Units.mm);
                                m_PistonDrainPoint=p;
                                NumPars++;
                                }

                            // piston return point
                            if (Double.TryParse(strs[i++], styles, m_acb3.m_Culture, out d))
                                {
                                Distance p = new Distance();
                                p.SetValueTo(d, Distance.Units.mm);
                                m_PistonReturnPoint=p;
                                NumPars++;
                                }

                            // Piston area
                            if (Double.TryParse(strs[i++], styles, m_acb3.m_Culture, out d))
                                {
                                Area p = new Area();
                                p.SetValueTo(d, Area.Units.mm2);
                                m_PistonArea=p;
                                NumPars++;
                                }

                            // num shots
                            if (Double.TryParse(strs[i++], styles, m_acb3.m_Culture, out d))
                                {
                                Natural nat = new Natural();
                                nat.SetValueTo(d, Natural.Units.Counts);
                                m_NumOfShots=nat;
                                NumPars++;
                                }
                            // response time measurement enable
                            if (Double.TryParse(strs[i++], styles, m_acb3.m_Culture, out d))
                                {
                                // Enable is true only when the field equals 1, so "1.0" is true
                                // and "2" is false.
                                m_ResponseTimeEnable=d == 1;
                                NumPars++;
                                }

                            // response time measurement threshold
                            if (Double.TryParse(strs[i++], styles, m_acb3.m_Culture, out d))
                                {
                                Delivery p = new Delivery();
                                p.SetValueTo(d, 0, Delivery.Units.mm3);
                                m_ResponseTimeThreshold=p;
                                NumPars++;
                                }



                            }

                        }
                    // i counts fields consumed and NumPars fields parsed, so the two match only
                    // when all nine parsed.
                    return i > 0 && NumPars == i;
                    }
                }


            /// <summary>
            /// Command 152 selector 0 in millimetres with one or two decimals, so 1.5 mm goes out
            /// as "0,1.5".
            /// </summary>
            public Distance PistonPreTravel
                {
                get { return m_PistonPreTravel; }
                set
                    {
                    string s = "0," + value.GetValueAs(Distance.Units.mm).ToString("##0.0#", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(152, "Metering Piston Pre-Travel", s))
                        m_PistonPreTravel = value;
                    }
                }
            /// <summary>
            /// Selector 1, sent as a whole count.
            /// </summary>
            public Natural MinFlyingStarts
                {
                get { return m_MinFlyingStart; }
                set
                    {
                    string s = "1," + value.GetValueAs(Natural.Units.Counts).ToString("##0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(152, "Metering min. flying start", s))
                        m_MinFlyingStart = value;
                    }
                }
            /// <summary>
            /// Selector 2, sent as a whole count.
            /// </summary>
            public Natural MaxFlyingStarts
                {
                get { return m_MaxFlyingStart; }
                set
                    {
                    string s = "2," + value.GetValueAs(Natural.Units.Counts).ToString("##0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(152, "Metering max. flying start", s))
                        m_MaxFlyingStart = value;
                    }
                }
            /// <summary>
            /// Selector 3 in millimetres with one decimal.
            /// </summary>
            public Distance PistonDrainPoint
                {
                get { return m_PistonDrainPoint; }
                set
                    {
                    string s = "3," + value.GetValueAs(Distance.Units.mm).ToString("##0.0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(152, "Metering Piston drain point", s))
                        m_PistonDrainPoint = value;
                    }
                }
            /// <summary>
            /// Selector 4 in millimetres with one decimal.
            /// </summary>
            public Distance PistonReturnPoint
                {
                get { return m_PistonReturnPoint; }
                set
                    {
                    string s = "4," + value.GetValueAs(Distance.Units.mm).ToString("##0.0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(152, "Metering Piston return point", s))
                        m_PistonReturnPoint = value;
                    }
                }
            /// <summary>
            /// Selector 5 in mm2 with one to three decimals.
            /// </summary>
            public Area PistonArea
                {
                get { return m_PistonArea; }
                set
                    {
                    string s = "5," + value.GetValueAs(Area.Units.mm2).ToString("###0.0##", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(152, "Metering Piston area", s))
                        m_PistonArea = value;
                    }
                }
            /// <summary>
            /// Selector 6, sent as a whole count.
            /// </summary>
            public Natural NumOfShots
                {
                get { return m_NumOfShots; }
                set
                    {
                    string s = "6," + value.GetValueAs(Natural.Units.Counts).ToString("##0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(152, "Metering shot count", s))
                        m_NumOfShots = value;
                    }
                }
            /// <summary>
            /// Selector 7 with 1 for true and 0 for false.
            /// </summary>
            public bool ResponseTimeEnable
                {
                get { return m_ResponseTimeEnable; }
                set
                    {
                    int hold=value ? 1 : 0;
                    string s = "7," + hold.ToString("0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(152, "Metering Piston movement response time measurement", s))
                        m_ResponseTimeEnable = value;
                    }
                }
            /// <summary>
            /// Selector 8 in whole mm3.
            /// </summary>
            public Delivery ResponseTimeThreshold
                {
                get { return m_ResponseTimeThreshold; }
                set
                    {
                    string s = "8," + value.GetValueAs(Delivery.Units.mm3, 0).ToString("##0", m_acb3.m_Culture);
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(152, "Metering Piston response time threshold", s))
                        m_ResponseTimeThreshold = value;
                    }
                }
            /// <summary>
            /// Command 167 with "1"; nothing is cached.
            /// </summary>
            public bool ForceCushionDrain()
                {
                string s = "1";
                // this command MUST respond with 'OK, so return a boolean
                // indicating success or failure
                return m_acb3.TalkToDevice(167, "Force drain", s);
                }
            /// <summary>
            /// Command 167 with "2"; nothing is cached.
            /// </summary>
            public bool ForceDatumDrain()
                {
                string s = "2";
                // this command MUST respond with 'OK, so return a boolean
                // indicating success or failure
                return m_acb3.TalkToDevice(167, "Force drain", s);
                }
            /// <summary>
            /// Local only; wrtSPMOffsetAndSlope sends it, and rdSPMOffsetAndSlope overwrites it.
            /// </summary>
            public double SPMSlope
                {
                get { return m_SPMSlope; }
                set { m_SPMSlope = value; }
                }
            public Pressure SPMOffset
                {
                get { return m_SPMOffset; }
                set { m_SPMOffset = value; }
                }
            /// <summary>
            /// Sends the cached SPM slope and offset, the offset in millibar, for channel 24 with
            /// command 197: slope 1.5 and 20 mBar give "24,1.5,20.0". It takes no arguments, so set
            /// SPMSlope and SPMOffset first.
            /// </summary>
            public bool wrtSPMOffsetAndSlope()
                {
                string str = m_SPMChan.ToString("##0") + "," + m_SPMSlope.ToString("##0.0##", m_acb3.m_Culture) + "," + m_SPMOffset.GetValueAs(Pressure.Units.mBar).ToString("##0.0##", m_acb3.m_Culture);
                if (m_acb3.TalkToDevice(197, "Write SPM level offset and slope", str))
                    return true;
                return false;
                }

            /// <summary>
            /// Command 97 for channel 24; the reply must have exactly three fields with 24 first.
            /// The slope is stored as soon as it parses, so a bad offset returns false with the new
            /// slope already kept.
            /// </summary>
            public bool rdSPMOffsetAndSlope()
                {
                string str;
                if (m_acb3.TalkToDevice(97, "Read SPM slope and offset", m_SPMChan.ToString("##0"), out str))
                    {
                    char[] spliton = { ',' };
                    string[] strs = str.Split(spliton);

                    if (strs.Length == 3 && Convert.ToUInt32(strs[0]) == m_SPMChan)
                        {
                        double slo = 1;
                        if (Double.TryParse(strs[1], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out slo))
                            {
                            this.m_SPMSlope = slo;
                            double off = 0;
                            if (Double.TryParse(strs[2], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out off))
                                {
                                m_SPMOffset.SetValueTo(off, Pressure.Units.mBar);
                                return true;
                                }
                            }

                        }
                    }
                return false;
                }
            /// <summary>
            /// Sends the option's integer value with command 161 and caches it on success.
            /// </summary>
            public BackleakMeterType BackleakOption
                {
                get{return m_BackleakOption;}
                set
                    {
                    string str = ((int)value).ToString();
                    if (m_acb3.TalkToDevice(161, "Metering Backleak Option", str))
                        m_BackleakOption = value;
                    }
                }
            /// <summary>
            /// Stores slope and offset before sending, so they change even if command 197 fails.
            /// Channel 17 leads the payload: offset 0 and slope 557.418 give "17,557.418,0.0".
            /// </summary>
            public bool wrtHighFlowBKLeakoffsetAndSlope(double Offset, double Slope)
                {
                m_BKLeakSlope = Slope;
                m_BKLeakOffset = Offset;
                string str = m_BKLeakChan.ToString("##0") + "," + m_BKLeakSlope.ToString("##0.0##", m_acb3.m_Culture) + "," + m_BKLeakOffset.ToString("##0.0##", m_acb3.m_Culture);
                if (m_acb3.TalkToDevice(197, "Write High capacity Flow meter offset and slope", str))
                    return true;
                return false;
                }
            /// <summary>
            /// Checked against its bounds, then sent with command 159 with one to four decimals, so
            /// 1.25 goes out as "1.25" and 2 as "2.0".
            /// </summary>
            public double FlowMeterCalFactor
                {
                get { return m_FlowMeterCalFactor; }
                set
                    {
                    if (m_Limits.FlowMeterCalFactor.InRange(value))
                        {
                        string str = value.ToString("0.0###", m_acb3.m_Culture);
                        if (m_acb3.TalkToDevice(159, "Flow Meter Calibration factor", str))
                            m_FlowMeterCalFactor = value;
                        }
                    }
                }

            /// <summary>
            /// Same command 159 with three fields: point, frequency in Hz and scale, each inside
            /// its bounds. Point 2, 100 Hz and scale 0.98 send "2,100.0,0.98"; nothing is cached.
            /// </summary>
            public bool wrtFlowMeterCal(int Point, Frequency Freq, double Scale)
                {
                if (m_Limits.FlowMeterCalPoints.InRange(Point) && m_Limits.FlowMeterCalFreq.InRange(Freq) && m_Limits.FlowMeterCalScale.InRange(Scale))
                    {
                    string str = Point.ToString() + "," + Freq.GetValueAs(Frequency.Units.Hertz).ToString("0.0###", m_acb3.m_Culture) + "," + Scale.ToString("0.0#####",m_acb3.m_Culture);
                    if (m_acb3.TalkToDevice(159, "Flow Meter Calibration factor", str))
                        return true;
                    }
                return false;
                }
            /// <summary>
            /// Command 36; the reply is stored in hertz.
            /// </summary>
            public bool RdFlowMeter
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(36, "Flow Meter (injected) Freq", out d))
                        {
                        m_FlowMeter.SetValueTo(d, Frequency.Units.Hertz);
                        return true;
                        }
                    else
                        return false;

                    }
                }
            /// <summary>
            /// Command 37; the reply is stored as a Natural count.
            /// </summary>
            public bool RdShotCount
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(37, "Flow Meter (injected) shot count", out d))
                        {
                        m_ShotCount.SetValueTo(d, Natural.Units.Counts);
                        return true;
                        }
                    else
                        return false;

                    }
                }
            #endregion
            }

        /// <summary>
        /// Motor current feedback, the maximum-current setting and the lift-pump-only switch.
        /// </summary>
        public class ACB3_Motor
            {
            #region member variables

            ACB3_A262 m_acb3;

            Current m_Current;
            Current m_MaxCurrent;
            bool m_LiftPumpOnly;

            #endregion
            #region Limits member variables

            private LimitsSet m_Limits;

            private struct LimitsSet
                {
                public SIBounds<Current> MaxCurrent;
                }

            #endregion

            #region Limit routines

            public SIBounds<Current> MaxCurrentLimit { get { return m_Limits.MaxCurrent; } }

            #endregion

            #region constructor
            public ACB3_Motor(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }

            private ACB3_Motor()
                {
                throw new NotSupportedException("Do not use ACB3_Board directly");
                }

            #endregion

            #region defaults and limits

            internal ACB3_Defaults Defaults
                {
                set
                    {
                        // Loads the maximum current from defaults and zeroes the measured current.
                        this.m_MaxCurrent = value.MaxMotorCurrent;
                        this.m_Current.SetValueTo(0,Current.Units.Amp);
                    }
                }
            internal ACB3_Limits Limits
                {
                set
                    {
                    this.m_Limits = new LimitsSet();

                    // retrieve a copy of the values
                    this.m_Limits.MaxCurrent = value.MaxMotorCurrent;
                    }
                }

            #endregion
            #region Properties

            /// <summary>
            /// Checked against MaxCurrentLimit and sent with command 133. The "0#.#" format pads to
            /// two integer digits, so 7.5 A goes out as "07.5".
            /// </summary>
            public Current MaxCurrent
                {
                get { return m_MaxCurrent; }
                set
                    {
                    if (m_Limits.MaxCurrent.InRange(value))
                        {
                        if (m_acb3.TalkToDevice(133, "Max. motor current", value.GetValueAs(Current.Units.Amp).ToString("0#.#", m_acb3.m_Culture)))
                            m_MaxCurrent = value;
                        }

                    }
                }

            /// <summary>
            /// Written by RdCurrent and feedback field 26.
            /// </summary>
            public Current Current
                {
                get { return m_Current; }
                set { m_Current = value; }
                }


            /// <summary>
            /// Command 11; the reply is stored in amps.
            /// </summary>
            public bool RdCurrent
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(11, "Motor current", out d))
                        {
                        m_Current.SetValueTo(d, Current.Units.Amp);
                        return true;
                        }
                    else
                        return false;

                    }
                }
            /// <summary>
            /// Write-only; sends "1" or "0" with command 160 and caches the flag on success.
            /// </summary>
            public bool LiftPumpOnly
                {
                set { if (m_acb3.TalkToDevice(160, "Lift pump only", value ? "1" : "0")) m_LiftPumpOnly = value; }
                }

            #endregion
            }

        /// <summary>
        /// Feedback for the PCV output (current, voltage, resistance) and its control settings:
        /// frequency, on percentages, current demand, input lock and PID terms, each limit-checked
        /// and then sent as its own numbered command.
        /// </summary>
        public class ACB3_PCV
            {
            #region variables

            private ACB3_A262 m_acb3;
            private Current m_Current;
            private Voltage m_Voltage;
            private double m_OnPercent;
            private double m_OnPercentPreload;
            private Current m_Demand;
            private Frequency m_Frequency;
            private uint m_PressLockedTo;
            private double m_PTerm;
            private double m_ITerm;
            private double m_DTerm;
            private Resistance m_Resistance;

            #endregion
            #region Limits variables

            private LimitsSet m_Limits;
            private struct LimitsSet
                {
                public SIBounds<double> OnPercent;
                public SIBounds<double> OnPercentPreload;
                public SIBounds<Current> Demand;
                public SIBounds<Frequency> Freq;
                public SIBounds<uint> PressLockedTo;
                public SIBounds<double> PTerm;
                public SIBounds<double> ITerm;
                public SIBounds<double> DTerm;
                }

            #endregion
            #region Limits routines

            public SIBounds<double> OnPercentLimit { get { return m_Limits.OnPercent; } }
            public SIBounds<double> OnPercentPreloadLimit { get { return m_Limits.OnPercentPreload; } }
            public SIBounds<Current> CurrentDemandLimit { get { return m_Limits.Demand; } }
            public SIBounds<Frequency> FrequencyLimit { get { return m_Limits.Freq; } }
            public SIBounds<uint> PressLockToLimit { get { return m_Limits.PressLockedTo; } }
            public SIBounds<double> PTermLimit { get { return m_Limits.PTerm; } }
            public SIBounds<double> ITermLimit { get { return m_Limits.ITerm; } }
            public SIBounds<double> DTermLimit { get { return m_Limits.DTerm; } }

            #endregion
            #region constructor
            /// <summary>
            /// Here is the constructor 
            /// </summary>
            public ACB3_PCV(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }
            private ACB3_PCV()
                {
                throw new NotSupportedException("Do not use ACB3_PCV directly");
                }

            #endregion

            internal ACB3_Defaults Defaults
                {
                set
                    {
                    // Loads every setting and the starting current and resistance from the default
                    // set; no command is sent.
                    this.m_Frequency = value.PCVFrequency;
                    this.m_PressLockedTo = value.PCVPressLockedTo;
                    this.m_PTerm = value.PCVPTerm;
                    this.m_ITerm = value.PCVITerm;
                    this.m_DTerm = value.PCVDTerm;
                    this.m_Resistance = value.PCVResistance;
                    this.m_OnPercent = value.PCVOnPercent;
                    this.m_OnPercentPreload = value.PCVOnPercentPreload;
                    this.m_Demand = value.PCVCurrentDemand;
                    this.m_Current = value.PCVCurrent;
                    }
                }

            internal ACB3_Limits Limits
                {
                set
                    {
                    // Builds a fresh LimitsSet holding the bounds the setters below test.
                    this.m_Limits = new LimitsSet();

                    // retrieve a copy of the values
                    this.m_Limits.OnPercent = value.PCVOnPercent;
                    this.m_Limits.OnPercentPreload = value.PCVOnPercentPreload;
                    this.m_Limits.Demand = value.PCVCurrentDemand;
                    this.m_Limits.Freq = value.PCVFrequency;
                    this.m_Limits.PressLockedTo = value.PCVPressLockedTo;
                    this.m_Limits.PTerm = value.PCVPTerm;
                    this.m_Limits.ITerm = value.PCVITerm;
                    this.m_Limits.DTerm = value.PCVDTerm;
                    }
                }
            #region Properties

            /// <summary>
            /// Written by RdCurrent and feedback field 21.
            /// </summary>
            public Current current
                {
                get { return m_Current; }

                set { m_Current = value; }
                }

            public Voltage voltage
                {
                get { return m_Voltage; }
                set { m_Voltage = value; }
                }

            public Resistance Resistance
                {
                get { return m_Resistance; }
                set { m_Resistance = value; }
                }

            /// <summary>
            /// Command 6; the reply is stored in amps.
            /// </summary>
            public bool RdCurrent
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(6, "PCV feedback current", out d))
                        {
                        m_Current.SetValueTo(d, Current.Units.Amp);
                        return true;
                        }
                    else
                        return false;

                    }
                }

            /// <summary>
            /// Command 18; the reply is stored in volts.
            /// </summary>
            public bool RdVoltage
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(18, "PCV feedback voltage", out d))
                        {
                        m_Voltage.SetValueTo(d, Voltage.Units.Volt);
                        return true;
                        }
                    else
                        return false;

                    }
                }

            /// <summary>
            /// Command 31; the reply is stored in ohms.
            /// </summary>
            public bool RdResistance
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(31, "PCV feedback resistance", out d))
                        {
                        m_Resistance.SetValueTo(d, Resistance.Units.Ohm);
                        return true;
                        }
                    else
                        return false;

                    }
                }

            /// <summary>
            /// Checked against its bounds and sent as a plain number with command 106.
            /// </summary>
            public uint PressLockedTo
                {
                get { return m_PressLockedTo; }
                set
                    {
                    if (m_Limits.PressLockedTo.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(106, "Lock PCV to input", value.ToString("#0")))
                            m_PressLockedTo = value;
                        }
                    }
                }

            /// <summary>
            /// Checked against its bounds and sent as whole hertz with command 119.
            /// </summary>
            public Frequency frequency
                {
                get { return m_Frequency; }
                set
                    {
                    if (m_Limits.Freq.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(119, "PCV frequency", value.GetValueAs(Frequency.Units.Hertz).ToString("###0", m_acb3.m_Culture)))
                            m_Frequency = value;
                        }

                    }
                }

            /// <summary>
            /// Command 121 with at most one decimal, so 12.5 goes out as "12.5" and 40 as "40".
            /// </summary>
            public double OnPercent
                {
                get { return m_OnPercent; }
                set
                    {
                    if (m_Limits.OnPercent.InRange(value))
                        if (m_acb3.TalkToDevice(121, "PCV on percent", value.ToString("#0.#", m_acb3.m_Culture)))
                            m_OnPercent = value;
                    }
                }
            /// <summary>
            /// Command 116 with at most one decimal, checked against the preload bounds.
            /// </summary>
            public double OnPercentPreload
                {
                get { return m_OnPercentPreload; }
                set
                    {
                    if (m_Limits.OnPercentPreload.InRange(value))
                        if (m_acb3.TalkToDevice(116, "PCV on percent", value.ToString("#0.#", m_acb3.m_Culture)))
                            m_OnPercentPreload = value;
                    }
                }
            /// <summary>
            /// Command 123 in amps with up to three decimals, so 0.5 A goes out as "0.5".
            /// </summary>
            public Current Demand
                {
                get { return m_Demand; }
                set
                    {
                    if (m_Limits.Demand.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(123, "PCV current demand", value.GetValueAs(Current.Units.Amp).ToString("0.###", m_acb3.m_Culture)))
                            m_Demand = value;
                        }

                    }
                }


            /// <summary>
            /// Command 128 with up to two decimals.
            /// </summary>
            public double PTerm
                {
                get { return m_PTerm; }
                set
                    {
                    if (m_Limits.PTerm.InRange(value))
                        if (m_acb3.TalkToDevice(128, "PCV PID P Term", value.ToString("##0.##", m_acb3.m_Culture)))
                            m_PTerm = value;
                    }
                }

            /// <summary>
            /// Command 129 with up to two decimals.
            /// </summary>
            public double ITerm
                {
                get { return m_ITerm; }
                set
                    {
                    if (m_Limits.ITerm.InRange(value))
                        if (m_acb3.TalkToDevice(129, "PCV PID I Term", value.ToString("##0.##", m_acb3.m_Culture)))
                            m_ITerm = value;
                    }
                }

            /// <summary>
            /// Command 130 with up to two decimals.
            /// </summary>
            public double DTerm
                {
                get { return m_DTerm; }
                set
                    {
                    if (m_Limits.DTerm.InRange(value))
                        if (m_acb3.TalkToDevice(130, "PCV PID D Term", value.ToString("##0.##", m_acb3.m_Culture)))
                            m_DTerm = value;
                    }
                }
            #endregion
            }

        /// <summary>
        /// Rail pressure and spill feedback, pump control settings, and slope and offset
        /// calibration for analogue channel 4.
        /// </summary>
        public class ACB3_Rail
            {
            #region Rail variables

            Pressure m_Pressure;
            private ACB3_A262 m_acb3;
            private uint m_Mode;
            private Pressure m_Demand;
            private double m_Slope;
            private Pressure m_Offset;
            private Voltage m_PumpSupply;
            private Pressure m_TripThreshold;
            /// <summary>
            /// Channel number sent in the slope and offset commands 97 and 197.
            /// </summary>
            private const uint m_RailPressureChan = 4;
            private Temperature m_Spill;
            private Angle m_PressSynchMaximumPressurePoint;
            #endregion

            #region Limits variables

            private LimitsSet m_Limits;

            private struct LimitsSet
                {
                public SIBounds<uint> Mode;
                public SIBounds<Pressure> Demand;
                public SIBounds<double> Slope;
                public SIBounds<Pressure> Offset;
                public SIBounds<Voltage> PumpSupply;
                }

            #endregion

            #region Limits routines

            public SIBounds<Pressure> DemandLimit { get { return m_Limits.Demand; } }
            public SIBounds<uint> PumpControlModeLimit { get { return m_Limits.Mode; } }
            public SIBounds<double> SlopeLimit { get { return m_Limits.Slope; } }
            public SIBounds<Pressure> OffsetLimit { get { return m_Limits.Offset; } }
            public SIBounds<Voltage> PumpSupplyLimit { get { return m_Limits.PumpSupply; } }

            #endregion

            #region constructor
            public ACB3_Rail(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }
            private ACB3_Rail()
                {
                throw new NotSupportedException("Do not use ACB3_VCV directly");
                }

            #endregion

            internal ACB3_Defaults Defaults
                {
                set
                    {
                    // Loads mode, pressure, demand, pump supply and trip threshold from the
                    // default set.
                    this.m_Mode = value.Mode;
                    this.m_Pressure = value.Pressure;
                    this.m_Demand = value.Demand;
                    this.m_PumpSupply=value.PumpSupply;
                    this.m_TripThreshold=value.TripThreshold;
                    }
                }

            internal ACB3_Limits Limits
                {
                set
                    {
                    // Builds a fresh LimitsSet; TripThreshold also checks against the Demand
                    // bounds stored here.
                    this.m_Limits = new LimitsSet();

                    // retrieve a copy of the values
                    this.m_Limits.Demand = value.RailPressDemand;
                    this.m_Limits.Offset = value.Offset;
                    this.m_Limits.Slope = value.Slope;
                    this.m_Limits.Mode = value.CRPumpControlMode;
                    this.m_Limits.PumpSupply=value.PumpSupplyVoltage;
                    }
                }

            #region Properties

            /// <summary>
            /// Written by RdRailPressure and by feedback fields 24 and 67.
            /// </summary>
            public Pressure RailPress
                {
                get { return m_Pressure; }
                set { m_Pressure = value; }
                }

            /// <summary>
            /// Command 9; the reply is stored in bar.
            /// </summary>
            public bool RdRailPressure
                {
                get
                    {
                    double d;
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(9, "Rail Pressure", out d))
                        {
                        m_Pressure.SetValueTo(d, Pressure.Units.Bar);
                        return true;
                        }
                    else
                        return false;

                    }
                }

            /// <summary>
            /// Written by RdSpill and feedback field 38.
            /// </summary>
            public Temperature Spill
                {
                get { return m_Spill; }
                set { m_Spill = value; }
                }

            /// <summary>
            /// Command 23; the reply is stored in Celsius.
            /// </summary>
            public bool RdSpill
                {
                get
                    {
                    double d;
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(23, "Spill Temperature", out d))
                        {
                        m_Spill.SetValueTo(d, Temperature.Units.Celsius);
                        return true;
                        }
                    else
                        return false;

                    }
                }

            /// <summary>
            /// Checked against the pump supply bounds and sent as whole volts with command 109.
            /// </summary>
            public Voltage PumpSupply
                {
                get { return m_PumpSupply; }
                set
                    {
                    if (m_Limits.PumpSupply.InRange(value))
                        {
                        double d = value.GetValueAs(Voltage.Units.Volt);
                        if (m_acb3.TalkToDevice(109, "Pump supply voltage", d.ToString("###0", m_acb3.m_Culture)))
                            m_PumpSupply = value;
                        }
                    }
                }

            /// <summary>
            /// Checked against the mode bounds and sent as a plain number with command 117.
            /// </summary>
            public uint PumpControlMode
                {
                get { return m_Mode; }
                set
                    {
                    if (m_Limits.Mode.InRange(value))
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(117, "Pump control mode", value.ToString("0", m_acb3.m_Culture)))
                            m_Mode = value;

                    }
                }
                   
            /// <summary>
            /// Checked against the demand bounds and sent as whole bar with command 124.
            /// </summary>
            public Pressure Demand
                {
                get { return m_Demand; }
                set
                    {
                    if (m_Limits.Demand.InRange(value))
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(124, "Rail pressure demand", value.GetValueAs(Pressure.Units.Bar).ToString("###0", m_acb3.m_Culture)))
                            m_Demand = value;
                    }
                }
            /// <summary>
            /// Local only: an in-range slope is cached for wrtOffsetAndSlope, and an out-of-range
            /// one is dropped silently.
            /// </summary>
            public double Slope
                {
                get { return this.m_Slope; }
                set
                    { 
                    if (m_Limits.Slope.InRange(value))
                        m_Slope = value; 
                    }
                }
            /// <summary>
            /// Local only, with the same silent drop for out-of-range offsets.
            /// </summary>
            public Pressure Offset
                {
                get { return m_Offset; }
                set
                    {
                    if (m_Limits.Offset.InRange(value))
                        m_Offset = value;
                    }
                }
            /// <summary>
            /// Command 197 with "4,slope,offset-in-bar", each with one to three decimals: slope 2
            /// and 0.5 bar give "4,2.0,0.5".
            /// </summary>
            public bool wrtOffsetAndSlope()
                {
                string str = m_RailPressureChan.ToString("#0") + "," + m_Slope.ToString("#0.0##", m_acb3.m_Culture) + "," + m_Offset.GetValueAs(Pressure.Units.Bar).ToString("#0.0##", m_acb3.m_Culture);
                if (m_acb3.TalkToDevice(197, "Rail pressure demand", str))
                    return true;
                return false;
                }
            /// <summary>
            /// Command 97 for channel 4; the first field must be 4. Success depends on the slope
            /// parsing: an unparsable offset keeps the old offset and the method still returns
            /// true.
            /// </summary>
            public bool rdOffsetAndSlope()
                {
                string str;
                if (m_acb3.TalkToDevice(97, "Read rail pressure slope and offset", m_RailPressureChan.ToString(),out str))
                    {
                    char[] spliton = { ',' };
                    string[] strs = str.Split(spliton);

                    if (Convert.ToUInt32(strs[0]) == m_RailPressureChan) // hardware returned the correct channel
                        {
                        double slo = 1;
                        if (Double.TryParse(strs[1], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out slo))
                            {
                            this.m_Slope = slo;
                            double off = 0;
                            if (Double.TryParse(strs[2], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out off))
                                m_Offset.SetValueTo(off, Pressure.Units.Bar);
                            return true;
                            }

                        }
                    }
                return false;
                }

            /// <summary>
            /// Tested against the rail demand bounds and sent as whole bar with command 132.
            /// </summary>
            public Pressure TripThreshold
                {
                get { return m_TripThreshold; }
                set
                    {
                    if (m_Limits.Demand.InRange(value))
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(132, "Rail pressure Trip Threshold", value.GetValueAs(Pressure.Units.Bar).ToString("###0", m_acb3.m_Culture)))
                            m_TripThreshold = value;
                    }
                }
            /// <summary>
            /// Command 169 with "1" to enter calibration mode and "0" to leave it.
            /// </summary>
            public bool PressSynchMode(bool Cal)
                {
                if (Cal)
                    return m_acb3.TalkToDevice(169, "Set ACB3 to pressure synch cal mode (1=true, 0 = false) ", "1");
                else
                    return m_acb3.TalkToDevice(169, "Set ACB3 to pressure synch cal mode (1=true, 0 = false) ", "0");
                }
            /// <summary>
            /// Command 69; the reply is stored in degrees and read back through
            /// PressSynchMaximumPressurePoint.
            /// </summary>
            public bool RdPressSynchMaximumPressurePoint()
                {
                double d;
                if (m_acb3.TalkToDevice(69, "Maximum pressure point", out d))
                    {
                    m_PressSynchMaximumPressurePoint.SetValueTo(d, Angle.Units.Degree);
                    return true;
                    }
                return false;
                }
            public Angle PressSynchMaximumPressurePoint { get { return m_PressSynchMaximumPressurePoint; } }

            #endregion
            }

        /// <summary>
        /// Fuel temperature and level readings plus slope and offset for the level input on
        /// analogue channel 22. There are no bounds to store, so Limits does nothing.
        /// </summary>
        public class ACB3_Tank
            {
            #region variables

            private ACB3_A262 m_acb3;
	        /// <summary>
	        /// Temperature, level and offset start at zero before any read.
	        /// </summary>
	        private Temperature m_FuelTemp = new Temperature (0, Temperature.Units.Celsius);
            private Volume m_FuelLevel = new Volume (0, Volume.Units.Millilitre);
	        private double m_Slope;
	        private Volume m_Offset = new Volume(0, Volume.Units.Millilitre);
	        private const uint m_TankLevelChan = 22;
            #endregion
            public ACB3_Tank(ACB3_A262 parent)
	            {
	            m_acb3 = parent;
	            }
	        private ACB3_Tank()
	            {
	            throw new NotSupportedException("Do not use ACB3_Board directly");
	            }
	        internal ACB3_Defaults Defaults
	            {
	            set
	                {
                    // Only the fuel temperature is reset; level, slope and offset keep their
                    // values.
                    this.m_FuelTemp.SetValueTo(0, Temperature.Units.Celsius);
	                }
	            }
	        internal ACB3_Limits Limits
	            {
	            set
	                {
	           
                    }
	            }
	        #region Properties
	        /// <summary>
	        /// Written by RdFuelTemp and feedback field 25.
	        /// </summary>
	        public Temperature FuelTemp
	            {
	            get { return this.m_FuelTemp; }
	            set { m_FuelTemp = value; }
	            }
	        /// <summary>
	        /// Written by RdFuelLevel and feedback field 42.
	        /// </summary>
	        public Volume FuelLevel
	            {
	            get { return this.m_FuelLevel; }
	            set { m_FuelLevel = value; }
	            }
	        public bool RdFuelTemp
	            {
	            get
	                {
	                // this command MUST respond with 'OK, so return a boolean
	                // indicating success or failure
	                double d;
	                // Command 10; the reply is stored in Celsius on success.
	                if (m_acb3.TalkToDevice(10, "Fuel Temperature", out d))
	                    {
	                    m_FuelTemp.SetValueTo(d, Temperature.Units.Celsius);
	                    return true;
	                    }
	                else
	                    return false;
	                }
	            }
	        public bool RdFuelLevel
	            {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    // Command 27; the reply is stored in millilitres on success.
                    if (m_acb3.TalkToDevice(27, "Rd Fuel tank level", out d))
                        {
                        m_FuelLevel.SetValueTo(d, Volume.Units.Millilitre);
                        return true;
                        }
                    else
                        return false;

                    }
	            }
	        /// <summary>
	        /// Local only; sent by wrtOffsetAndSlope and overwritten by rdOffsetAndSlope.
	        /// </summary>
	        public double Slope
	            {
	            get { return m_Slope; }
	            set { m_Slope = value; }
	            }
	        public Volume Offset
	            {
	            get { return m_Offset; }
	            set { m_Offset = value; }
	            }
            /// <summary>
            /// Command 197 with "22,slope,offset-in-ml", one decimal each: slope 2 and 10 ml give
            /// "22,2.0,10.0", while a slope of 1.234 goes out as 1.2.
            /// </summary>
            public bool wrtOffsetAndSlope()
                {
                string str = m_TankLevelChan.ToString("##0") + "," + m_Slope.ToString("###0.0", m_acb3.m_Culture) + "," + m_Offset.GetValueAs(Volume.Units.Millilitre).ToString("###0.0", m_acb3.m_Culture);
                if (m_acb3.TalkToDevice(197, "Write tank level offset and slope", str))
                    return true;
                return false;
                }
	        /// <summary>
	        /// Command 97 for channel 22; needs exactly three fields with 22 first. An unparsable
	        /// offset still returns true, with the slope already updated.
	        /// </summary>
	        public bool rdOffsetAndSlope()
	            {
	            string str;
	            if (m_acb3.TalkToDevice(97, "Read tank level slope and offset", m_TankLevelChan.ToString("##0"),out str))
	                {
	                char[] spliton = { ',' };
	                string[] strs = str.Split(spliton);

	                if (strs.Length == 3 && Convert.ToUInt32(strs[0]) == m_TankLevelChan)
	                    {
	                    double slo = 1;
	                    if (Double.TryParse(strs[1], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out slo))
	                        {
	                        this.m_Slope=slo;
	                        double off = 0;
	                        if (Double.TryParse(strs[2], System.Globalization.NumberStyles.Float, m_acb3.m_Culture, out off))
	                            m_Offset.SetValueTo(off, Volume.Units.Millilitre);
	                        return true;
	                        }

	                    }
	                }
	                return false;
	          
	            }
	        #endregion
	        }

        /// <summary>
        /// Feedback for the VCV output (current, voltage, resistance) and its control settings.
        /// Command 151 carries several settings selected by its first field, 0 to 6; most setters
        /// check bounds before sending and cache a value only on success.
        /// </summary>
        public class ACB3_VCV
            {
            #region variables

            private ACB3_A262 m_acb3;
            private Current m_Current;
            private Voltage m_Voltage;
            private double m_OnPercent;
            private Current m_Demand;
            private Frequency m_Frequency;
            private uint m_PressLockedTo;
            private double m_PTerm;
            private double m_ITerm;
            private double m_DTerm;
            private Current m_MinCurrent;
            private Current m_MaxCurrent;
            private Current m_MinControlCurrent;
            private Current m_MaxControlCurrent;
            private Current m_UpperPressureStep;
            private Current m_LowerPressureStep;
            private bool m_InverseCurrentToFlow;
            private bool m_CalibrationMode;
            private Fraction m_MotorMax;
            private Fraction m_MotorMin;
            private Resistance m_Resistance;

            #endregion
            #region Limits variables

            private LimitsSet m_Limits;
            private struct LimitsSet
                {
                public SIBounds<double> OnPercent;
                public SIBounds<Current> Demand;
                public SIBounds<Frequency> Freq;
                public SIBounds<uint> PressLockedTo;
                public SIBounds<double> PTerm;
                public SIBounds<double> ITerm;
                public SIBounds<double> DTerm;
                public SIBounds<Current> MinCurrent;
                public SIBounds<Current> MaxCurrent;
                public SIBounds<Fraction> MotorMax;
                public SIBounds<Fraction> MotorMin;
                public SIBounds<Current> CurrentMax;
                public SIBounds<Current> CurrentMin;
                public SIBounds<Current> UpperStep;
                public SIBounds<Current> LowerStep;
                }

            #endregion
            #region Limits routines
            public SIBounds<double> OnPercentLimit { get { return m_Limits.OnPercent; } }
            public SIBounds<Current> CurrentDemandLimit { get { return m_Limits.Demand; } }
            public SIBounds<Frequency> FrequencyLimit { get { return m_Limits.Freq; } }
            public SIBounds<uint> PressLockToLimit { get { return m_Limits.PressLockedTo; } }
            public SIBounds<double> PTermLimit { get { return m_Limits.PTerm; } }
            public SIBounds<double> ITermLimit { get { return m_Limits.ITerm; } }
            public SIBounds<double> DTermLimit { get { return m_Limits.DTerm; } }
            public SIBounds<Current> MinCurrentLimit { get { return m_Limits.MinCurrent; } }
            public SIBounds<Current> MaxCurrentLimit { get { return m_Limits.MaxCurrent; } }

            #endregion
            #region constructor
            /// <summary>
            /// Here is the constructor 
            /// </summary>
            public ACB3_VCV(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }
            private ACB3_VCV()
                {
                throw new NotSupportedException("Do not use ACB3_VCV directly");
                }

            #endregion

            internal ACB3_Defaults Defaults
                {
                set
                    {
                    // Loads every setting and the starting current and resistance from the default
                    // set; no command is sent.
                    this.m_Frequency = value.VCVFrequency;
                    this.m_PressLockedTo = value.VCVPressLockedTo;
                    this.m_PTerm = value.VCVPTerm;
                    this.m_ITerm = value.VCVITerm;
                    this.m_DTerm = value.VCVDTerm;
                    this.m_MinCurrent = value.VCVMinCurrent;
                    this.m_MaxCurrent = value.VCVMaxCurrent;
                    this.m_Resistance = value.VCVResistance;
                    this.m_OnPercent = value.VCVOnPercent;
                    this.m_Demand = value.VCVCurrentDemand;
                    this.m_Current = value.VCVCurrent;
                    this.m_MaxControlCurrent=value.VCVCurrentMax;
                    this.m_MinControlCurrent=value.VCVCurrentMin;
                    this.m_MotorMax=value.VCVMotorMax;
                    this.m_MotorMin=value.VCVMotorMin;
                    this.m_UpperPressureStep=value.VCVCUpperStep;
                    this.m_LowerPressureStep=value.VCVCLowerStep;
                    this.m_InverseCurrentToFlow=value.VCVInverseCurrentToFlow;
                    }
                }

            internal ACB3_Limits Limits
                {
                set
                    {
                    // Builds a fresh LimitsSet; CurrentMax and CurrentMin bound the control
                    // currents, while MaxCurrent and MinCurrent bound WrtCurrentBounds.
                    this.m_Limits = new LimitsSet();

                    // retrieve a copy of the values
                    this.m_Limits.OnPercent = value.VCVOnPercent;
                    this.m_Limits.Demand = value.VCVCurrentDemand;
                    this.m_Limits.Freq = value.VCVFrequency;
                    this.m_Limits.PressLockedTo = value.VCVPressLockedTo;
                    this.m_Limits.PTerm = value.VCVPTerm;
                    this.m_Limits.ITerm = value.VCVITerm;
                    this.m_Limits.DTerm = value.VCVDTerm;
                    this.m_Limits.MinCurrent = value.VCVMinCurrent;
                    this.m_Limits.MaxCurrent = value.VCVMaxCurrent;
                    this.m_Limits.MotorMax=value.VCVMotorMax;
                    this.m_Limits.MotorMin=value.VCVMotorMin;
                    this.m_Limits.CurrentMax=value.VCVCurrentMax;
                    this.m_Limits.CurrentMin=value.VCVCurrentMin;
                    this.m_Limits.UpperStep=value.VCVCUpperStep;
                    this.m_Limits.LowerStep=value.VCVCLowerStep;

                    }
                }
            #region Properties

            /// <summary>
            /// Written by RdCurrent and feedback field 22.
            /// </summary>
            public Current current
                {
                get { return m_Current; }

                set { m_Current = value;}
                }

            public Voltage voltage
                {
                get { return m_Voltage; }
                set { m_Voltage = value; }
                }

            public Resistance Resistance
                {
                get { return m_Resistance; }
                set { m_Resistance = value; }
                }

            /// <summary>
            /// Command 7; the reply is stored in amps.
            /// </summary>
            public bool RdCurrent
                {
                get
                    {
                    double d;
                    if (m_acb3.TalkToDevice(7, "VCV feedback current", out d))
                        {
                        m_Current.SetValueTo(d, Current.Units.Amp);
                        return true;
                        }
                    else
                        return false;

                    }
                }

            /// <summary>
            /// Command 19; the reply is stored in volts.
            /// </summary>
            public bool RdVoltage
                {
                get
                    {
                    double d;
                    if (m_acb3.TalkToDevice(19, "VCV feedback voltage", out d))
                        {
                        m_Voltage.SetValueTo(d, Voltage.Units.Volt);
                        return true;
                        }
                    else
                        return false;

                    }
                }
            /// <summary>
            /// Command 30; the reply is stored in ohms.
            /// </summary>
            public bool RdResistance
                {
                get
                    {
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    double d;
                    if (m_acb3.TalkToDevice(30, "VCV feedback resistance", out d))
                        {
                        m_Resistance.SetValueTo(d, Resistance.Units.Ohm);
                        return true;
                        }
                    else
                        return false;

                    }
                }
            /// <summary>
            /// Setting this changes only the cache, with no bounds check or command;
            /// WrtCurrentBounds is the path that sends both bounds.
            /// </summary>
            public Current MinCurrent
                {
                get { return m_MinCurrent; }
                set { m_MinCurrent = value; }
                }

            public Current MaxCurrent
                {
                get { return m_MaxCurrent; }
                set { m_MaxCurrent = value; }
                }

            /// <summary>
            /// Arguments are Max then Min, but the payload sends Min first: Max 2 A and Min 0.5 A
            /// go out as "0.5,2" with command 107. Both are cached only after the device accepts.
            /// </summary>
            public bool WrtCurrentBounds (Current Max, Current Min)
                {
                if (m_Limits.MaxCurrent.InRange(Max) && m_Limits.MinCurrent.InRange(Min))
                    {
                    string str = Min.GetValueAs(Current.Units.Amp).ToString("#0.#", m_acb3.m_Culture) +
                            "," + 
                            Max.GetValueAs(Current.Units.Amp).ToString("#0.#", m_acb3.m_Culture);

                    if (m_acb3.TalkToDevice(107, "Set min/max VCV bounds current", str))
                        {
                        m_MaxCurrent = Max;
                        m_MinCurrent = Min;
                        return true;
                        }
                    }
                return false;
                }

            /// <summary>
            /// Checked against its bounds and sent as a plain number with command 105.
            /// </summary>
            public uint PressLockedTo
                {
                get { return m_PressLockedTo; }
                set
                    {
                    if (m_Limits.PressLockedTo.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(105, "Lock VCV to input", value.ToString("#0")))
                            m_PressLockedTo = value;
                        }
                    }
                }

            /// <summary>
            /// Sends "1" or "0" with command 162; the flag changes only on success.
            /// </summary>
            public bool CalibrationMode
                {
                get { return m_CalibrationMode; } 
                set 
                    {
                    string s = value ? "1" : "0";
                    // this command MUST respond with 'OK, so return a boolean
                    // indicating success or failure
                    if (m_acb3.TalkToDevice(162, "VCV control mode 0 = normal , 1 = calibration ", s))
                        m_CalibrationMode = value; 
                    }
                }

            /// <summary>
            /// Checked against its bounds and sent as whole hertz with command 118.
            /// </summary>
            public Frequency frequency
                {
                get { return m_Frequency; }
                set
                    {
                    if (m_Limits.Freq.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(118, "VCV frequency", value.GetValueAs(Frequency.Units.Hertz).ToString("###0", m_acb3.m_Culture)))
                            m_Frequency = value;
                        }

                    }
                }

            /// <summary>
            /// Command 120 with at most one decimal.
            /// </summary>
            public double OnPercent
                {
                get { return m_OnPercent; }
                set
                    {
                    if (m_Limits.OnPercent.InRange(value))
                        if (m_acb3.TalkToDevice(120, "VCV on percent", value.ToString("#0.#", m_acb3.m_Culture)))
                            m_OnPercent = value;
                    }
                }

            /// <summary>
            /// Command 122 in amps with up to three decimals.
            /// </summary>
            public Current Demand
                {
                get { return m_Demand; }
                set
                    {
                    if (m_Limits.Demand.InRange(value))
                        {
                        // this command MUST respond with 'OK, so return a boolean
                        // indicating success or failure
                        if (m_acb3.TalkToDevice(122, "VCV current demand", value.GetValueAs(Current.Units.Amp).ToString("0.###", m_acb3.m_Culture)))
                            m_Demand = value;
                        }

                    }
                }

            
            /// <summary>
            /// Command 125 with up to two decimals.
            /// </summary>
            public double PTerm
                {
                get { return m_PTerm; }
                set
                    {
                    if (m_Limits.PTerm.InRange(value))
                        if (m_acb3.TalkToDevice(125, "VCV PID P Term", value.ToString("##0.##", m_acb3.m_Culture)))
                            m_PTerm = value;
                    }
                }

            /// <summary>
            /// Command 126 with up to two decimals.
            /// </summary>
            public double ITerm
                {
                get { return m_ITerm; }
                set
                    {
                    if (m_Limits.ITerm.InRange(value))
                        if (m_acb3.TalkToDevice(126, "VCV PID I Term", value.ToString("##0.##", m_acb3.m_Culture)))
                            m_ITerm = value;
                    }
                }

            /// <summary>
            /// Command 127 with up to two decimals.
            /// </summary>
            public double DTerm
                {
                get { return m_DTerm; }
                set
                    {
                    if (m_Limits.DTerm.InRange(value))
                        if (m_acb3.TalkToDevice(127, "VCV PID D Term", value.ToString("##0.##", m_acb3.m_Culture)))
                            m_DTerm = value;
                    }
                }
            /// <summary>
            /// Command 151 selector 0; the fraction is sent as a whole percent, so 0.8 goes out as
            /// "0,80".
            /// </summary>
            public Fraction MotorMax
                {
                get { return m_MotorMax; }
                set 
                    {
                    if (m_Limits.MotorMax.InRange(value))
                        {
                        if ( m_acb3.TalkToDevice(151, "VCV % Motor current Max", "0," + value.GetValueAs(Fraction.Units.Percent).ToString("##0",m_acb3.m_Culture)))
                            m_MotorMax = value; 
                        }
                    }
                }  
            /// <summary>
            /// Selector 1, also a whole percent.
            /// </summary>
            public Fraction MotorMin
                {
                get { return m_MotorMin; }
                set 
                    {
                    if (m_Limits.MotorMin.InRange(value))
                        {
                        if (m_acb3.TalkToDevice(151, "VCV % Motor current Min", "1," + value.GetValueAs(Fraction.Units.Percent).ToString("##0", m_acb3.m_Culture)))
                            m_MotorMin = value; 
                        }
                    }
                }   

          
            /// <summary>
            /// Setting true sends selector 2 with 0 and false sends selector 2 with 1; the flag is
            /// cached only on success.
            /// </summary>
            public bool InverseCurrentToFlow
                {
                get { return m_InverseCurrentToFlow; }
                set
                    {
                    if (value) // flow rate proportional
                        {
                        if (m_acb3.TalkToDevice(151, "VCV Cuurent and pressure proportional", "2,0"))
                            m_InverseCurrentToFlow = value;

                        }
                    else // flow rate inversely proportional
                        {
                        if (m_acb3.TalkToDevice(151, "VCV Cuurent and pressure inverse", "2,1"))
                            m_InverseCurrentToFlow = value; 
                        }
                    
                    }
            
                }

            /// <summary>
            /// Selector 3 in amps with one to three decimals, so 1.5 A goes out as "3,1.5".
            /// </summary>
            public Current MaxControlCurrent
                {
                get { return m_MaxControlCurrent; }
                set
                    {
                    if (m_Limits.CurrentMax.InRange(value))
                        {
                        if (m_acb3.TalkToDevice(151, "VCV Current Max", "3," + value.GetValueAs(Current.Units.Amp).ToString("0.0##", m_acb3.m_Culture)))
                            m_MaxControlCurrent = value;
                        }
                    }
                }

            /// <summary>
            /// Selector 4 in amps with one to three decimals.
            /// </summary>
            public Current MinControlCurrent
                {
                get { return m_MinControlCurrent; }
                set
                    {
                    if (m_Limits.CurrentMin.InRange(value))
                        {
                        if (m_acb3.TalkToDevice(151, "VCV Current Min", "4," + value.GetValueAs(Current.Units.Amp).ToString("0.0##", m_acb3.m_Culture)))
                            m_MinControlCurrent = value;
                        }
                    }
                }

            /// <summary>
            /// Selector 5 in amps with one to four decimals.
            /// </summary>
            public Current UpperPressureStep
                {
                get { return m_UpperPressureStep; }
                set
                    {
                    if (m_Limits.UpperStep.InRange(value))
                        {
                        if (m_acb3.TalkToDevice(151, "VCV upper pressure current step ", "5," + value.GetValueAs(Current.Units.Amp).ToString("0.0###", m_acb3.m_Culture)))
                            m_UpperPressureStep = value;

                        }
                    }
                }

            /// <summary>
            /// Selector 6 in amps with one to four decimals.
            /// </summary>
            public Current LowerPressureStep
                {
                get { return m_LowerPressureStep; }
                set
                    {

                    if (m_Limits.LowerStep.InRange(value))
                        {
                        if (m_acb3.TalkToDevice(151, "VCV lower pressure current step", "6," + value.GetValueAs(Current.Units.Amp).ToString("0.0###", m_acb3.m_Culture)))
                            m_LowerPressureStep = value;
                        }
                    }
                }
           

            #endregion
            }

        /// <summary>
        /// Caches the device status word and message. Each boolean property tests or changes one
        /// bit of the cached word without talking to the device; ClearAll, Clear, ReadStatus and
        /// RdMessage use commands 103, 3 and 4.
        /// </summary>
        public class ACB3_Status
            {
            #region variables

            private ACB3_A262 m_acb3;
            private string m_StatusMessage;
            /// <summary>
            /// Held as a long; ReadStatus and feedback field 5 parse it from hexadecimal.
            /// </summary>
            private long m_status;

            #endregion
            public ACB3_Status(ACB3_A262 parent)
                {
                m_acb3 = parent;
                }
            private ACB3_Status()
                {
                throw new NotSupportedException("Do not use ACB3_Status directly");
                }

            internal ACB3_Defaults Defaults
                {
                // Starts the cached word at 0x8000, the bit ResetComplete tests, so ResetComplete
                // is the only flag that reads true after PowerReset.
                set { m_status = 0x8000; }
                }

            internal ACB3_Limits Limits
                {
                set{}
                }

            #region Properties



            /// <summary>
            /// Getters return true when the mask bit is set. Setters set or clear that bit and
            /// store the result through a uint cast, so any bits above bit 31 of the cached word
            /// are dropped.
            /// </summary>
            public bool AirCoolingFault
                {
                get { return Convert.ToBoolean(m_status & 0x08000000); }
                set { m_status = (uint)(value ? (m_status | 0x08000000) : (m_status & (~0x08000000))); }
                }
            public bool MotorStartDelayComplete
                {
                get { return Convert.ToBoolean(m_status & 0x04000000); }
                set { m_status = (uint)(value ? (m_status | 0x04000000) : (m_status & (~0x04000000))); }
                }
            public bool PressSynchCalComplete
                {
                get { return Convert.ToBoolean(m_status & 0x04000000); }
                set { m_status = (uint)(value ? (m_status | 0x04000000) : (m_status & (~0x04000000))); }
                }
            public bool LiftPumpOnlyMode
                {
                get { return Convert.ToBoolean(m_status & 0x02000000); }
                set { m_status = (uint)(value ? (m_status | 0x02000000) : (m_status & (~0x02000000))); }
                }
            public bool PiezoChargeTimeOut
                {
                get { return Convert.ToBoolean(m_status & 0x02000000); }
                set { m_status = (uint)(value ? (m_status | 0x02000000) : (m_status & (~0x02000000))); }
                }
            public bool VCVCalTimeOut
                {
                get { return Convert.ToBoolean(m_status & 0x01000000); }
                set { m_status = (uint)(value ? (m_status | 0x01000000) : (m_status & (~0x01000000))); }
                }
            public bool BkLeak1
                {
                get { return Convert.ToBoolean(m_status & 0x00800000); }
                set { m_status = (uint)(value ? (m_status | 0x00800000) : (m_status & (~0x00800000))); }
                }
            public bool BkLeak2
                {
                get { return Convert.ToBoolean(m_status & 0x00400000); }
                set { m_status = (uint)(value ? (m_status | 0x00400000) : (m_status & (~0x00400000))); }
                }
            public bool MUTemp
                {
                get { return Convert.ToBoolean(m_status & 0x00200000); }
                set { m_status = (uint)(value ? (m_status | 0x00200000) : (m_status & (~0x00200000))); }
                }
            public bool TankTemp
                {
                get { return Convert.ToBoolean(m_status & 0x00100000); }
                set { m_status = (uint)(value ? (m_status | 0x00100000) : (m_status & (~0x00100000))); }
                }
            public bool IPM_PulseFault
                {
                get { return Convert.ToBoolean(m_status & 0x00080000); }
                set { m_status = (uint)(value ? (m_status | 0x00080000) : (m_status & (~0x00080000))); }
                }
            public bool LiftPumpLowPressureFault
                {
                get { return Convert.ToBoolean(m_status & 0x00020000); }
                set { m_status = (uint)(value ? (m_status | 0x00020000) : (m_status & (~0x00020000))); }
                }
            public bool SPMFilling
                {
                get { return Convert.ToBoolean(m_status & 0x00010000); }
                set { m_status = (uint)(value ? (m_status | 0x00010000) : (m_status & (~0x00010000))); }
                }
            /// <summary>
            /// Bit 0x8000, the one Defaults sets.
            /// </summary>
            public bool ResetComplete
                {
                get { return Convert.ToBoolean(m_status & 0x00008000); }
                set { m_status = (uint)(value ? (m_status | 0x00008000) : (m_status & (~0x00008000))); }
                }
            public bool DigitalOutFault
                {
                get { return Convert.ToBoolean(m_status & 0x00004000); }
                set { m_status = (uint)(value ? (m_status | 0x00004000) : (m_status & (~0x00004000))); }
                }
            public bool MeteringUnitFault
                {
                get { return Convert.ToBoolean(m_status & 0x00002000); }
                set { m_status = (uint)(value ? (m_status | 0x00002000) : (m_status & (~0x00002000))); }
                }
            public bool SPIFlashMemoryFault
                {
                get { return Convert.ToBoolean(m_status & 0x00001000); }
                set { m_status = (uint)(value ? (m_status | 0x00001000) : (m_status & (~0x00001000))); }
                }
            public bool SPMDrainFault
                {
                get { return Convert.ToBoolean(m_status & 0x00000800); }
                set { m_status = (uint)(value ? (m_status | 0x00000800) : (m_status & (~0x00000800))); }
                }
            public bool HydraulicSysReady
                {
                get { return Convert.ToBoolean(m_status & 0x00000400); }
                set { m_status = (uint)(value ? (m_status | 0x00000400) : (m_status & (~0x00000400))); }
                }
            public bool InjectorResultValid
                {
                get { return Convert.ToBoolean(m_status & 0x00000200); }
                set { m_status = (uint)(value ? (m_status | 0x00000200) : (m_status & (~0x00000200))); }
                }
            public bool InjResistanceError
                {
                get { return Convert.ToBoolean(m_status & 0x00000100); }
                set { m_status = (uint)(value ? (m_status | 0x00000100) : (m_status & (~0x00000100))); }
                }
            public bool CommsWatchdogTimeout
                {
                get { return Convert.ToBoolean(m_status & 0x00000080); }
                set { m_status = (uint)(value ? (m_status | 0x00000080) : (m_status & (~0x00000080))); }
                }
            public bool BackLeakValid
                {
                get { return Convert.ToBoolean(m_status & 0x00000040); }
                set { m_status = (uint)(value ? (m_status | 0x00000040) : (m_status & (~0x00000040))); }
                }
            public bool MotorOverCurrent
                {
                get { return Convert.ToBoolean(m_status & 0x00000020); }
                set { m_status = (uint)(value ? (m_status | 0x00000020) : (m_status & (~0x00000020))); }
                }
            public bool PCVOverCurrent
                {
                get { return Convert.ToBoolean(m_status & 0x00000010); }
                set { m_status = (uint)(value ? (m_status | 0x00000010) : (m_status & (~0x00000010))); }
                }
            public bool VCVOverCurrent
                {
                get { return Convert.ToBoolean(m_status & 0x00000008); }
                set { m_status = (uint)(value ? (m_status | 0x00000008) : (m_status & (~0x00000008))); }
                }
            public bool RailPressFBError
                {
                get { return Convert.ToBoolean(m_status & 0x00000004); }
                set { m_status = (uint)(value ? (m_status | 0x00000004) : (m_status & (~0x00000004))); }
                }
            public bool InjVoltError
                {
                get { return Convert.ToBoolean(m_status & 0x00000002); }
                set { m_status = (uint)(value ? (m_status | 0x00000002) : (m_status & (~0x00000002))); }
                }
            public bool InjTypeChanged
                {
                get { return Convert.ToBoolean(m_status & 0x00000001); }
                set { m_status = (uint)(value ? (m_status | 0x00000001) : (m_status & (~0x00000001))); }
                }

            /// <summary>
            /// Raw word as a long; assigning it replaces every bit at once and sends nothing.
            /// </summary>
            public long StatusWord
                {
                get { return m_status; } 
                set { m_status = value; }
                }
            /// <summary>
            /// Message and message share m_StatusMessage; only the lower-case one limits its setter
            /// to this assembly.
            /// </summary>
            public string Message
                {
                get { return m_StatusMessage;}
                set { m_StatusMessage=value; }
                }

            public string message
                {
                get { return m_StatusMessage; }
                internal set { m_StatusMessage = value; }
                }

            #endregion
            #region methods

            /// <summary>
            /// Command 103 with an empty payload; the cached word is zeroed only on success.
            /// </summary>
            public bool ClearAll()
                {
                // this command MUST respond with 'OK, so return a boolean
                // indicating success or failure
                if (m_acb3.TalkToDevice(103, "Clear all bits of the status", ""))
                    {
                    m_status = 0;
                    return true;
                    }
                return false;
                }
            /// <summary>
            /// Sends the mask as upper-case hex right-aligned to four characters, so 0x20 goes out
            /// as "  20" and 0x8000 as "8000". The cached word is not changed; ReadStatus shows the
            /// result.
            /// </summary>
            public bool Clear(uint StatusLatch)
                {
                string s = string.Format("{0,4:X}", StatusLatch);
                return m_acb3.TalkToDevice(103, "Clear the status using this mask", s);
                }
            /// <summary>
            /// Same formatting for a long mask; values wider than four hex digits print in full.
            /// </summary>
            public bool Clear(long StatusLatch)
                {
                string s = string.Format("{0,4:X}", StatusLatch);
                return m_acb3.TalkToDevice(103, "Clear the status using this mask", s);
                }

            /// <summary>
            /// Command 3; the trimmed reply is parsed as hexadecimal, so "8004" sets the
            /// ResetComplete and RailPressFBError bits. Non-hex text throws FormatException from
            /// Convert.ToInt64.
            /// </summary>
            public bool ReadStatus()
                {
                string str;
                if (m_acb3.TalkToDevice(3, "Read status", "",out str))
                    {
                    str = str.Trim();
                    m_status = Convert.ToInt64(str, 16);
                    return true;
                    }
                return false;
                }
            /// <summary>
            /// Command 4; a reply of zero or one character counts as no message and is stored as an
            /// empty string.
            /// </summary>
            public bool RdMessage()
            {
            string str;
                if (m_acb3.TalkToDevice(4, "Read status","",out str))
                    {
                    if (str.Length <= 1) // no message returned
                        m_StatusMessage = "";
                    else
                        m_StatusMessage = str;

                    return true;
                    }
                return false;
            }

            #endregion
            }
        }

    }
