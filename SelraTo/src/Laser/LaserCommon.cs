using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Threading;

namespace SelraTo.Laser
{
    /// <summary>
    /// A class to handle all communication to and from a Synotia diode laser
    /// </summary>
    public abstract class LaserCommon
    {
        #region Variables

        protected int opMode;
        protected System.Timers.Timer timerComm;
        protected static Dictionary<CommandId, CommandInfo> cmdDict;
        protected Tec[] tecs;
        protected bool getValues = true;
        protected float laserCurrentSetPoint;
        protected float laserPowerSetPoint;
        protected float laserCurrent;
        protected float laserPower;
        protected float warmUpCurrent;
        protected float warmUpTime;
        protected float photoDiodeVolt;
        protected string serialNumber = "";
        protected bool ldCalibrated;
        protected bool autoStart;
        protected bool laserEnabled;
        protected bool directInput;
        protected float basePlateTemp;
        protected float boardTemp;
        private string firmwareVersion = string.Empty;
        private string firmwareDate = string.Empty;
        private string firmwareBuildDate = string.Empty;
        /// <summary>
        /// This initial value equals the parse default in ParseGetDeltaTempResponse, so a failed
        /// reply does not visibly change the delta.
        /// </summary>
        protected float tecsDeltaTemperature = 0.2f;
        protected float rmsVolt;
        protected float rmsPercent;
        protected float maxLaserCurrent = 6.5f;
        protected float maxLaserPower = 3000f;
        protected float minLaserCurrent = 0.250f;
        /// <summary>
        /// This is in milliseconds; 600 gives about 1.7 polls per second.
        /// </summary>
        protected int pollInterval = 600;
        protected float laserDiodeVolt;
        protected float modPowerRangeMin;
        protected float modPowerRangeMax = 500f;
        protected float laserModPower;
        protected float ldKp;
        protected float ldKi;
        protected bool mod1kohm = true;
        protected float minLaserPower;
        protected float maxLaserCalibrationPower = 3000f;
        protected float laserRepetitionRate;
        protected float laserRepetitionRateSetPoint;
        protected float laserRepetitionRateMax;
        protected float laserRepetitionRateMin;
        protected int numberOfTicksLaserOn;
        protected int numberOfTicksLaserOnMax = 1000;
        protected int numberOfTicksLaserOnMin;
        protected int numberOfTicksLaserOff;
        protected int numberOfTicksLaserOffMax = 1000;
        protected int numberOfTicksLaserOffMin;
        protected float lowLaserCurrent;
        protected float highLaserCurrent;
        protected string cmdName = string.Empty;
        protected bool cdrh;
        protected int ledBits;
        protected bool constantCurrent;
        protected bool constantPower = true;
        protected bool constantRepetitionRate;
        protected bool burstMode;
        protected float currentBaseLevel;
        protected float currentPulse;
        protected float neVolt;
        protected int laserFault;
        protected string operatingHours = string.Empty;
        protected bool tecLdCalibrated = true;
        protected int modulationSettings;
        protected bool mod50ohm;
        protected bool modulation;

        protected SerialHandler serialHandler;
        private DateTime timeOfNextGoh;

        /// <summary>
        /// Data lock for the value above, it is locked at a connection basis
        /// </summary>
        protected object valueLock;

        public int PollInterval
        {
            get { return pollInterval; }
        }

        #endregion

        #region thread-safe properties accessors

        /// <summary>
        /// Is set to true to retrieve values from the laser
        /// </summary>
        protected bool GetValues
        {
            get { lock (valueLock)
                    return getValues; }
            set { lock (valueLock)
                    getValues = value; }
        }

        /// <summary>
        /// Get the current operating mode of the laser
        /// </summary>
        public int OperatingMode
        {
            get { lock (valueLock) return opMode; }
            protected set { lock (valueLock) opMode = value; }
        }

        public float MaxLaserPower
        {
            get { lock (valueLock)
                    return maxLaserPower; }
            protected set { lock (valueLock)
                    maxLaserPower = value; }
        }

        public float MinLaserPower
        {
            get { lock (valueLock)
                    return minLaserPower; }
            protected set { lock (valueLock)
                    minLaserPower = value; }
        }

        public float MinLaserCurrent
        {
            get { lock (valueLock)
                    return minLaserCurrent; }
            protected set { lock (valueLock)
                    minLaserCurrent = value; }
        }

        public float MaxLaserCurrent
        {
            get { lock (valueLock)
                    return maxLaserCurrent; }
            protected set { lock (valueLock)
                    maxLaserCurrent = value; }
        }

        public float MaxLaserCalibrationPower
        {
            get { lock (valueLock)
                    return maxLaserCalibrationPower; }
            protected set { lock (valueLock)
                    maxLaserCalibrationPower = value; }
        }

        /// <summary>
        /// Get a copy of the TEC data
        /// </summary>
        public Tec[] GetTecs()
        {
            // The array is copied under the TECs' own lock, so a caller can enumerate the copy
            // while replies keep updating the live array.
            lock (tecs.SyncRoot) return (Tec[])tecs.Clone();
        }

        /// <summary>
        /// Get or set the laser serial number
        /// </summary>
        public string SerialNumber
        {
            get { lock (valueLock)
                    return serialNumber; }
            protected set { lock (valueLock)
                    serialNumber = value; }
        }

        /// <summary>
        /// Get or set the firmware version of the laser
        /// </summary>
        public string FirmwareVersion
        {
            get { lock (valueLock)
                    return firmwareVersion; }
            protected set { lock (valueLock)
                    firmwareVersion = value; }
        }

        /// <summary>
        /// Get or set the firmware date of the laser
        /// </summary>
        public string FirmwareDate
        {
            get { lock (valueLock)
                    return firmwareDate; }
            protected set { lock (valueLock)
                    firmwareDate = value; }
        }

        /// <summary>
        /// Get or set the firmware build date of the laser
        /// </summary>
        public string FirmwareBuildDate
        {
            get { lock (valueLock)
                    return firmwareBuildDate; }
            protected set { lock (valueLock)
                    firmwareBuildDate = value; }
        }

        /// <summary>
        /// Get or set the command name of the laser
        /// </summary>
        public string CmdName
        {
            get { lock (valueLock)
                    return cmdName; }
            protected set { lock (valueLock)
                    cmdName = value; }
        }

        /// <summary>
        /// Get the laser operating hours
        /// </summary>
        public string OperatingHours
        {
            get { lock (valueLock)
                    return operatingHours; }
            protected set { lock (valueLock)
                    operatingHours = value; }
        }

        /// <summary>
        /// Get the number of TECs
        /// </summary>
        public int NumberOfTecs
        {
            get{lock (valueLock)
                    return tecs.Length;}
        }

        /// <summary>
        /// Get if the laser is ON/OFF
        /// </summary>
        public bool LaserEnabled
        {
            get { lock(valueLock) return laserEnabled; }
            protected set { lock(valueLock) laserEnabled = value; }
        }

        /// <summary>
        /// Get Ld calibrated flag
        /// </summary>
        public bool LdCalibrated
        {
            get { lock (valueLock) return ldCalibrated; }
            protected set { lock (valueLock) ldCalibrated = value; }
        }

        /// <summary>
        /// Get autostart flag
        /// </summary>
        public bool AutoStart
        {
            get { lock(valueLock) return autoStart; }
            protected set { lock(valueLock) autoStart = value; }
        }

        /// <summary>
        /// Get direct input flag
        /// </summary>
        public bool DirectInput
        {
            get { lock(valueLock) return directInput; }
            protected set { lock(valueLock) directInput = value; }
        }

        /// <summary>
        /// Get Cdrh flag, indicating that Cdrh is built in and enabled
        /// </summary>
        public bool Cdrh
        {
            get { lock (valueLock) return cdrh; }
            protected set { lock (valueLock) cdrh = value; }
        }

        /// <summary>
        /// Get the laser current set point
        /// </summary>
        public float LaserCurrentSetPoint
        {
            get { lock(valueLock) return laserCurrentSetPoint; }
            protected set { lock(valueLock) laserCurrentSetPoint = value; }
        }

        /// <summary>
        /// Get the laser power set point
        /// </summary>
        public float LaserPowerSetPoint
        {
            get { lock(valueLock) return laserPowerSetPoint; }
            protected set { lock(valueLock) laserPowerSetPoint = value; }
        }

        /// <summary>
        /// Get the laser current
        /// </summary>
        public float LaserCurrent
        {
            get { lock(valueLock) return laserCurrent; }
            protected set { lock(valueLock) laserCurrent = value; }
        }

        /// <summary>
        /// Get the laser power
        /// </summary>
        public float LaserPower
        {
            get { lock(valueLock) return laserPower; }
            protected set { lock(valueLock) laserPower = value; }
        }

        /// <summary>
        /// Get the warm up current
        /// </summary>
        public float WarmUpCurrent
        {
            get { lock(valueLock) return warmUpCurrent; }
            protected set { lock(valueLock) warmUpCurrent = value; }
        }

        /// <summary>
        /// Get the warm up time
        /// </summary>
        public float WarmUpTime
        {
            get { lock(valueLock) return warmUpTime; }
            protected set { lock(valueLock)  warmUpTime = value; }
        }

        /// <summary>
        /// Get the photo diode voltage
        /// </summary>
        public float PhotoDiodeVoltage
        {
            get { lock (valueLock) return photoDiodeVolt; }
            protected set { lock (valueLock) photoDiodeVolt = value; }
        }

        /// <summary>
        /// Get the LD voltage
        /// </summary>
        public float LaserDiodeVoltage
        {
            get { lock(valueLock) return laserDiodeVolt; }
            protected set { lock(valueLock) laserDiodeVolt = value; }
        }

        /// <summary>
        /// Get the RMS voltage
        /// </summary>
        public float RmsVoltage
        {
            get { lock (valueLock) return rmsVolt; }
            protected set { lock (valueLock) rmsVolt = value; }
        }

        /// <summary>
        /// Get the RMS ripple in percent
        /// </summary>
        public float RmsPercent
        {
            get { lock (valueLock) return rmsPercent; }
            protected set { lock (valueLock)  rmsPercent = value; }
        }

        /// <summary>
        /// Get the LED bits that indicate the laser state
        /// </summary>
        public int LedBits
        {
            get { lock(valueLock) return ledBits; }
            protected set { lock(valueLock)  ledBits = value; }
        }

        /// <summary>
        /// Get if the laser is in constant current mode
        /// </summary>
        public bool ConstantCurrent
        {
            get { lock(valueLock) return constantCurrent; }
            protected set { lock(valueLock)  constantCurrent = value; }
        }

        /// <summary>
        /// Get if the laser is in constant power mode
        /// </summary>
        public bool ConstantPower
        {
            get { lock(valueLock) return constantPower; }
            protected set { lock(valueLock) constantPower = value; }
        }

        /// <summary>
        /// Get if the laser is in constant repetition rate mode
        /// </summary>
        public bool ConstantRepetitionRate
        {
            get { lock(valueLock) return constantRepetitionRate; }
            protected set { lock(valueLock) constantRepetitionRate = value; }
        }

        /// <summary>
        /// Get if the laser is in burst mode
        /// </summary>
        public bool BurstMode
        {
            get { lock(valueLock) return burstMode; }
            protected set { lock(valueLock) burstMode = value; }
        }

        /// <summary>
        /// Get laser fault
        /// </summary>
        public int LaserFault
        {
            get { lock(valueLock) return laserFault; }
            protected set { lock(valueLock)  laserFault = value; }
        }

        /// <summary>
        /// Get Ne
        /// </summary>
        public float NeVolt
        {
            get { lock(valueLock) return neVolt; }
            protected set { lock(valueLock)  neVolt = value; }
        }

        /// <summary>
        /// Get Tec calibration flag
        /// </summary>
        public bool TecLdCalibrated
        {
            get { lock (valueLock) return tecLdCalibrated; }
            protected set { lock (valueLock) tecLdCalibrated = value; }
        }

        /// <summary>
        /// Tec/ld calibration settings bit0-1:Resistance, bit2:On/off tec control
        /// </summary>
        public int ModulationSettings
        {
            get { lock (valueLock) return modulationSettings; }
            protected set { lock (valueLock) modulationSettings = value; }
        }

        /// <summary>
        /// Get laser modualtion Power
        /// </summary>
        public float LaserModPower
        {
            get { lock (valueLock) return laserModPower; }
            protected set { lock (valueLock) laserModPower = value; }
        }

        /// <summary>
        /// Get baseplate temperature
        /// </summary>
        public float BasePlateTemp
        {
            get { lock (valueLock) return basePlateTemp; }
            protected set { lock (valueLock)  basePlateTemp = value; }
        }

        /// <summary>
        /// Get board temperature
        /// </summary>
        public float BoardTemp
        {
            get { lock (valueLock) return boardTemp; }
            protected set { lock (valueLock) boardTemp = value; }
        }

        /// <summary>
        /// True for 50 ohm, false for 1 kOhm
        /// </summary>
        public bool Analog50Ohm
        {
            get { lock (valueLock) return mod50ohm; }
            protected set { lock (valueLock) mod50ohm = value; }
        }

        /// <summary>
        /// True if 1 kOhm, false if 50 ohm
        /// </summary>
        public bool Analog1kOhm
        {
            get { lock (valueLock) return mod1kohm; }
            protected set { lock (valueLock) mod1kohm = value; }
        }

        /// <summary>
        /// Get if true, laser is modulated
        /// </summary>
        public bool Modulation
        {
            get { lock (valueLock) return modulation; }
            protected set { lock (valueLock) modulation = value; }
        }


        /// <summary>
        /// Get maximum modulation power range
        /// </summary>
        public float ModPowerRangeMax
        {
            get { lock (valueLock) return modPowerRangeMax; }
            protected set { lock (valueLock) modPowerRangeMax = value; }
        }

        /// <summary>
        /// Get minimum modulation power range
        /// </summary>
        public float ModPowerRangeMin
        {
            get { lock (valueLock) return modPowerRangeMin; }
            protected set { lock (valueLock) modPowerRangeMin = value; }
        }

        /// <summary>
        /// Get Ki
        /// </summary>
        public float LdKi
        {
            get { lock (valueLock) return ldKi; }
            protected set { lock (valueLock) ldKi = value; }
        }

        /// <summary>
        /// Get Kp
        /// </summary>
        public float LdKp
        {
            get { lock (valueLock) return ldKp; }
            protected set { lock (valueLock) ldKp = value; }
        }

        /// <summary>
        /// Get TEC delta temperature
        /// </summary>
        public float TecsDeltaTemperature
        {
            get
            {
                lock (valueLock) return tecsDeltaTemperature;
            }
            protected set { lock (valueLock) tecsDeltaTemperature = value; }
        }

        /// <summary>
        /// Get LD operating voltage
        /// </summary>
        public float LaserDiodeVolt
        {
            get { lock (valueLock) return laserDiodeVolt; }
            protected set { lock (valueLock) laserDiodeVolt = value; }
        }

        /// <summary>
        /// Get laser repetition rate
        /// </summary>
        public float LaserRepetitionRate
        {
            get { lock (valueLock) return laserRepetitionRate; }
            protected set { lock (valueLock) laserRepetitionRate = value; }
        }

        /// <summary>
        /// Get laser repetition rate set point
        /// </summary>
        public float LaserRepetitionRateSetPoint
        {
            get { lock (valueLock) return laserRepetitionRateSetPoint; }
            protected set { lock (valueLock) laserRepetitionRateSetPoint = value; }
        }

        /// <summary>
        /// Get max laser repetition rate
        /// </summary>
        public float LaserRepetitionRateMax
        {
            get { lock (valueLock) return laserRepetitionRateMax; }
            protected set { lock (valueLock) laserRepetitionRateMax = value; }
        }

        /// <summary>
        /// Get min laser repetition rate
        /// </summary>
        public float LaserRepetitionRateMin
        {
            get { lock (valueLock) return laserRepetitionRateMin; }
            protected set { lock (valueLock) laserRepetitionRateMin = value; }
        }

        /// <summary>
        /// Get number of ticks laser on
        /// </summary>
        public int NumberOfTicksLaserOn
        {
            get { lock (valueLock) return numberOfTicksLaserOn; }
            protected set { lock (valueLock) numberOfTicksLaserOn = value; }
        }

        /// <summary>
        /// Get number of ticks laser on max
        /// </summary>
        public int NumberOfTicksLaserOnMax
        {
            get { lock (valueLock) return numberOfTicksLaserOnMax; }
            protected set { lock (valueLock) numberOfTicksLaserOnMax = value; }
        }

        /// <summary>
        /// Get number of ticks laser on min
        /// </summary>
        public int NumberOfTicksLaserOnMin
        {
            get { lock (valueLock) return numberOfTicksLaserOnMin; }
            protected set { lock (valueLock) numberOfTicksLaserOnMin = value; }
        }

        /// <summary>
        /// Get number of ticks laser off
        /// </summary>
        public int NumberOfTicksLaserOff
        {
            get { lock (valueLock) return numberOfTicksLaserOff; }
            protected set { lock (valueLock) numberOfTicksLaserOff = value; }
        }

        /// <summary>
        /// Get number of ticks laser off max
        /// </summary>
        public int NumberOfTicksLaserOffMax
        {
            get { lock (valueLock) return numberOfTicksLaserOffMax; }
            protected set { lock (valueLock) numberOfTicksLaserOffMax = value; }
        }

        /// <summary>
        /// Get number of ticks laser off min
        /// </summary>
        public int NumberOfTicksLaserOffMin
        {
            get { lock (valueLock) return numberOfTicksLaserOffMin; }
            protected set { lock (valueLock) numberOfTicksLaserOffMin = value; }
        }

        /// <summary>
        /// Get low laser current
        /// </summary>
        public float LowLaserCurrent
        {
            get { lock (valueLock) return lowLaserCurrent; }
            protected set { lock (valueLock) lowLaserCurrent = value; }
        }

        /// <summary>
        /// Get high laser current
        /// </summary>
        public float HighLaserCurrent
        {
            get { lock (valueLock) return highLaserCurrent; }
            protected set { lock (valueLock) highLaserCurrent = value; }
        }

        /// <summary>
        /// Get current base level
        /// </summary>
        public float CurrentBaseLevel
        {
            get { lock (valueLock) return currentBaseLevel; }
            protected set { lock (valueLock) currentBaseLevel = value; }
        }

        /// <summary>
        /// Get current pulse
        /// </summary>
        public float CurrentPulse
        {
            get { lock (valueLock) return currentPulse; }
            protected set { lock (valueLock) currentPulse = value; }
        }
        #endregion // thread-safe properties accessors

        #region constructor

        /// <summary>
        /// nTecs fixes the TEC array size for the life of the object. Parsers index into this
        /// array, so replies for TECs beyond nTecs must not be routed to it.
        /// </summary>
        public LaserCommon(SerialHandler sh, int nTecs)
        {
            tecs = new Tec[nTecs];
            for (int i = 0; i < nTecs; ++i)
            {
                tecs[i] = new Tec();
            }

            this.serialHandler = sh;

            // Hook up to receive data from the serial handler
            this.serialHandler.ResponseReceived += new EventHandler<SerialEvent>(SerialPort_DataReceived);
            this.serialHandler.SerialPortClosed += new EventHandler<SerialPortClosed>(SerialPort_Closed);
            // The first standalone hours query falls due 20 s after construction. Connect raises
            // GetValues, so the first tick reads the hours anyway and then resets this deadline.
            this.timeOfNextGoh = DateTime.Now.AddSeconds(20);

            this.timerComm = new System.Timers.Timer();
            this.timerComm.Enabled = false;
            // The interval is taken from pollInterval when the timer is created. Changing the
            // field later has no effect on a timer that already exists.
            this.timerComm.Interval = pollInterval;
            // With no synchronizing object, a System.Timers.Timer raises Elapsed on a thread-pool
            // thread, so ticks can run alongside UI calls.
            this.timerComm.Elapsed += new System.Timers.ElapsedEventHandler(this.timerComm_Tick);
            this.firmwareVersion = "Unknown";
            this.firmwareDate = "Unknown";
            this.firmwareBuildDate = "Unknown";
            // The dictionary is static, yet it is replaced on every construction. All instances
            // share whichever table the most recently constructed instance built, and
            // BuildDictionary fills it through an overridable call before the derived constructor
            // body has run.
            LaserCommon.cmdDict = new Dictionary<CommandId, CommandInfo>();
            // Derived classes extend the table by overriding BuildDictionary. Because
            // Dictionary.Add throws on a duplicate key, an override must not add a CommandId the
            // base already added.
            this.BuildDictionary();
            // The lock object is created last, after the dictionary is built. Every locked
            // property dereferences it, so nothing earlier in this constructor may read or write a
            // locked property; the fields are assigned directly instead.
            this.valueLock = new object();
        }
        #endregion // constructor

        #region Abstract methods

        /// <summary>
        /// Parse the response to read all set points
        /// </summary>
        protected abstract void ParseReadAllSetPointsResponse(string resp);

        /// <summary>
        /// Parse the response to read all
        /// </summary>
        protected abstract void ParseReadAllResponse(string resp);

        /// <summary>
        /// Save the laser settings to a command file
        /// </summary>
        public abstract bool SaveCommand(string commandFilePath, out string message);

        #endregion // Abstract methods

        #region UI methods

        /// <summary>
        /// Determine if the serial port is connected
        /// </summary>
        public virtual bool IsConnected()
        {
            return serialHandler.IsSerialPortOpen;
        }

        /// <summary>
        /// Set the laser power;  The value must be within limit.
        /// </summary>
        /// <param name="power">The new requested laser power</param>
        /// <returns>True if the value is accepted</returns>
        public virtual bool SetPower(float power)
        {
            // Both limits are inclusive. With the defaults, 0 to 3000 is accepted, and
            // MaxLaserPower is later replaced by the laser's "gmlp?" reply. An out-of-range value
            // is not sent at all.
            if (power >= MinLaserPower && power <= MaxLaserPower)
            {
                // The value is formatted with en-US so the laser always receives a '.' decimal
                // point; for example, 1.5 is sent as "1.5" and never as "1,5". The same applies to
                // the other numeric setters.
                SendCommand(CommandId.SetLaserPower, power.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get the laser power
        /// </summary>
        public virtual void GetPower()
        {
            SendCommand(CommandId.GetLaserPower, "");
        }

        /// <summary>
        /// Set the laser current.  The current must be in range.
        /// </summary>
        /// <param name="current">The requested laser current</param>
        /// <returns>True if the setting was accepted.</returns>
        public virtual bool SetCurrent(float current)
        {
            // With the defaults, 0.25 A to 6.5 A is accepted, inclusive. The upper limit follows
            // the laser's "gmlc?" reply once it arrives.
            if (current >= MinLaserCurrent && current <= MaxLaserCurrent)
            {
                SendCommand(CommandId.SetLaserCurrent, current.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get the laser current
        /// </summary>
        public virtual void GetCurrent()
        {
            SendCommand(CommandId.GetLaserCurrent, "");
        }

        /// <summary>
        /// Set the laser repetition rate.  The repetition rate must be in range.
        /// </summary>
        /// <param name="rate">The new laser repetition rate</param>
        /// <returns>True if the setting was accepted.</returns>
        public virtual bool SetLaserRepetitionRate(float rate)
        {
            // Both limits start at 0, so until a max-rate reply has been parsed, only 0 passes
            // this check.
            if (rate >= LaserRepetitionRateMin && rate <= LaserRepetitionRateMax)
            {
                SendCommand(CommandId.SetLaserRepetitionRate, rate.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get the laser repetition rate
        /// </summary>
        public virtual void GetLaserRepetitionRate()
        {
            SendCommand(CommandId.GetLaserRepetitionRate, "");
        }

        /// <summary>
        /// Get max laser repetition rate
        /// </summary>
        public virtual void GetMaxLaserRepetitionRate()
        {
            SendCommand(CommandId.GetMaxLaserRepetitionRate, "");
        }

        /// <summary>
        /// Set the warm up current.  The current must be in range.
        /// </summary>
        /// <param name="current">The requested warm up current</param>
        /// <returns>True if the setting was accepted.</returns>
        public virtual bool SetWarmUpCurrent(float current)
        {
            if (current >= MinLaserCurrent && current <= MaxLaserCurrent)
            {
                SendCommand(CommandId.SetAutostartWarmUpCurrent, current.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get the warm up current
        /// </summary>
        public virtual void GetWarmUpCurrent()
        {
            SendCommand(CommandId.GetAutostartWarmUpCurrent, "");
        }

        /// <summary>
        /// Set the warm up delay, must be >= 0
        /// </summary>
        /// <param name="delay"></param>
        /// <returns></returns>
        public virtual bool SetWarmUpDelay(int delay)
        {
            // Zero is accepted; only negative delays are refused.
            if (delay >= 0)
            {
                SendCommand(CommandId.SetWarmUpDelay, delay.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set laser on
        /// </summary>
        public virtual void SetLaserOn()
        {
            this.SendCommand(CommandId.LaserDiodeEnable, "");
        }

        /// <summary>
        /// Set laser off
        /// </summary>
        public virtual void SetLaserOff()
        {
            this.SendCommand(CommandId.LaserDisable, "");
        }


        /// <summary>
        /// Get the warm up delay
        /// </summary>
        public virtual void GetWarmUpDelay()
        {
            SendCommand(CommandId.GetWarmUpDelay, "");
        }


        /// <summary>
        /// Enable the first TEC
        /// </summary>
        public virtual void EnableTec1()
        {
            this.SendCommand(CommandId.EnableTec1, "");
        }

        /// <summary>
        /// Disable the first TEC
        /// </summary>
        public virtual void DisableTec1()
        {
            this.SendCommand(CommandId.DisableTec1, "");
        }

        /// <summary>
        /// Enable the second TEC
        /// </summary>
        public virtual void EnableTec2()
        {
            this.SendCommand(CommandId.EnableTec2, "");
        }

        /// <summary>
        /// Disable the second TEC
        /// </summary>
        public virtual void DisableTec2()
        {
            this.SendCommand(CommandId.DisableTec2, "");
        }

        /// <summary>
        /// Enable the third TEC
        /// </summary>
        public virtual void EnableTec3()
        {
            this.SendCommand(CommandId.EnableTec3, "");
        }

        /// <summary>
        /// Disable the third TEC
        /// </summary>
        public virtual void DisableTec3()
        {
            this.SendCommand(CommandId.DisableTec3, "");
        }

        /// <summary>
        /// Enable the fourth TEC
        /// </summary>
        public virtual void EnableTec4()
        {
            this.SendCommand(CommandId.EnableTec4, "");
        }

        /// <summary>
        /// Disable the fourth TEC
        /// </summary>
        public virtual void DisableTec4()
        {
            this.SendCommand(CommandId.DisableTec4, "");
        }

        /// <summary>
        /// Enable the fifth TEC
        /// </summary>
        public virtual void EnableTec5()
        {
            this.SendCommand(CommandId.EnableTec5, "");
        }

        /// <summary>
        /// Disable the fifth TEC
        /// </summary>
        public virtual void DisableTec5()
        {
            this.SendCommand(CommandId.DisableTec5, "");
        }


        /// <summary>
        /// Get the enabled state of the first TEC
        /// </summary>
        public virtual void GetTec1EnabledState()
        {
            this.SendCommand(CommandId.GetTec1EnabledState, "");
        }

        /// <summary>
        /// Get the enabled state of the second TEC
        /// </summary>
        public virtual void GetTec2EnabledState()
        {
            this.SendCommand(CommandId.GetTec2EnabledState, "");
        }

        /// <summary>
        /// Get the enabled state of the third TEC
        /// </summary>
        public virtual void GetTec3EnabledState()
        {
            this.SendCommand(CommandId.GetTec3EnabledState, "");
        }

        /// <summary>
        /// Get the enabled state of the fourth TEC
        /// </summary>
        public virtual void GetTec4EnabledState()
        {
            this.SendCommand(CommandId.GetTec4EnabledState, "");
        }

        /// <summary>
        /// Get the enabled state of the fifth TEC
        /// </summary>
        public virtual void GetTec5EnabledState()
        {
            this.SendCommand(CommandId.GetTec5EnabledState, "");
        }


        /// <summary>
        /// Run the TECs
        /// </summary>
        public virtual void RunTec()
        {
            this.SendCommand(CommandId.RunTec, "");
        }

        /// <summary>
        /// Stop the TECs
        /// </summary>
        public virtual void StopTec()
        {
            this.SendCommand(CommandId.StopTec, "");
        }


        /// <summary>
        /// Run the first TEC
        /// </summary>
        public virtual void RunTec1()
        {
            this.SendCommand(CommandId.RunTec1, "");
        }

        /// <summary>
        /// Stop the first TEC
        /// </summary>
        public virtual void StopTec1()
        {
            this.SendCommand(CommandId.StopTec1, "");
        }

        /// <summary>
        /// Run the second TEC
        /// </summary>
        public virtual void RunTec2()
        {
            this.SendCommand(CommandId.RunTec2, "");
        }

        /// <summary>
        /// Stop the second TEC
        /// </summary>
        public virtual void StopTec2()
        {
            this.SendCommand(CommandId.StopTec2, "");
        }

        /// <summary>
        /// Run the third TEC
        /// </summary>
        public virtual void RunTec3()
        {
            this.SendCommand(CommandId.RunTec3, "");
        }

        /// <summary>
        /// Stop the third TEC
        /// </summary>
        public virtual void StopTec3()
        {
            this.SendCommand(CommandId.StopTec3, "");
        }

        /// <summary>
        /// Run the fourth TEC
        /// </summary>
        public virtual void RunTec4()
        {
            this.SendCommand(CommandId.RunTec4, "");
        }

        /// <summary>
        /// Stop the fourth TEC
        /// </summary>
        public virtual void StopTec4()
        {
            this.SendCommand(CommandId.StopTec4, "");
        }

        /// <summary>
        /// Run the fifth TEC
        /// </summary>
        public virtual void RunTec5()
        {
            this.SendCommand(CommandId.RunTec5, "");
        }

        /// <summary>
        /// Stop the fifth TEC
        /// </summary>
        public virtual void StopTec5()
        {
            this.SendCommand(CommandId.StopTec5, "");
        }


        /// <summary>
        /// Set the temperature of the TECs
        /// </summary>
        /// <param name="temp">The temperature to set in Celcius</param>
        public virtual void SetTecTemp(string temp)
        {
            // The text is sent unchanged, with no range or format check, so the caller must supply
            // an en-US formatted number.
            this.SendCommand(CommandId.SetTecTemperature, temp);
        }

        /// <summary>
        /// Get the TEC temperature
        /// </summary>
        public virtual void GetTecTemp()
        {
            this.SendCommand(CommandId.GetTecTemperature, "");
        }

        /// <summary>
        /// Set the temperature of TEC1
        /// </summary>
        /// <param name="temp">The temperature to set in Celcius</param>
        public virtual void SetTec1Temp(string temp)
        {
            this.SendCommand(CommandId.SetTec1Temperature, temp);
        }

        /// <summary>
        /// Get the temperature of TEC1
        /// </summary>
        public virtual void GetTec1Temp()
        {
            this.SendCommand(CommandId.GetTec1Temperature, "");
        }

        /// <summary>
        /// Set the temperature of TEC2
        /// </summary>
        /// <param name="temp">The temperature to set in Celcius</param>
        public virtual void SetTec2Temp(string temp)
        {
            this.SendCommand(CommandId.SetTec2Temperature, temp);
        }

        /// <summary>
        /// Get the temperature of TEC2
        /// </summary>
        public virtual void GetTec2Temp()
        {
            this.SendCommand(CommandId.GetTec2Temperature, "");
        }

        /// <summary>
        /// Set the temperature of TEC3
        /// </summary>
        /// <param name="temp">The temperature to set in Celcius</param>
        public virtual void SetTec3Temp(string temp)
        {
            this.SendCommand(CommandId.SetTec3Temperature, temp);
        }

        /// <summary>
        /// Get the temperature of TEC3
        /// </summary>
        public virtual void GetTec3Temp()
        {
            this.SendCommand(CommandId.GetTec3Temperature, "");
        }

        /// <summary>
        /// Set the temperature of TEC4
        /// </summary>
        /// <param name="temp">The temperature to set in Celcius</param>
        public virtual void SetTec4Temp(string temp)
        {
            this.SendCommand(CommandId.SetTec4Temperature, temp);
        }

        /// <summary>
        /// Get the temperature of TEC4
        /// </summary>
        public virtual void GetTec4Temp()
        {
            this.SendCommand(CommandId.GetTec4Temperature, "");
        }

        /// <summary>
        /// Set the temperature of TEC5
        /// </summary>
        /// <param name="temp">The temperature to set in Celcius</param>
        public virtual void SetTec5Temp(string temp)
        {
            this.SendCommand(CommandId.SetTec5Temperature, temp);
        }

        /// <summary>
        /// Get the temperature of TEC5
        /// </summary>
        public virtual void GetTec5Temp()
        {
            this.SendCommand(CommandId.GetTec5Temperature, "");
        }


        /// <summary>
        /// Set the calibration power for Watts per Volt method.
        /// </summary>
        /// <param name="power">Calibration power in Watts</param>
        public virtual bool SetCalibratePower(float power)
        {
            // The calibration power has its own upper limit, separate from MaxLaserPower, but
            // shares the same lower limit.
            if (power >= MinLaserPower && power <= MaxLaserCalibrationPower)
            {
                this.SendCommand(CommandId.CalibrateWattsPerVolt, power.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set the calibration power for low power return of Zero Start calibration
        /// </summary>
        /// <param name="power">Low power</param>
        /// <returns></returns>
        public virtual bool SetCalibrateLowPower(float power)
        {
            if (power >= MinLaserPower && power <= MaxLaserCalibrationPower)
            {
                this.SendCommand(CommandId.CalibrateLowPower, power.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set the calibration power for high power part of Zero Start calibration
        /// </summary>
        /// <param name="power">High power</param>
        /// <returns></returns>
        public virtual bool SetCalibrateHighPower(float power)
        {
            if (power >= MinLaserPower && power <= MaxLaserCalibrationPower)
            {
                this.SendCommand(CommandId.CalibrateHighPower, power.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calibrate high repetition rate
        /// </summary>
        /// <param name="hz"></param>
        /// <returns></returns>
        public virtual bool SetCalibrateHighRepetitionRate(float hz)
        {
            if (hz >= LaserRepetitionRateMin && hz <= LaserRepetitionRateMax)
            {
                this.SendCommand(CommandId.CalibrateHighRepetitionRate, hz.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calibrate low repetition rate
        /// </summary>
        /// <param name="hz"></param>
        /// <returns></returns>
        public virtual bool SetCalibrateLowRepetitionRate(float hz)
        {
            if (hz >= LaserRepetitionRateMin && hz <= LaserRepetitionRateMax)
            {
                this.SendCommand(CommandId.CalibrateLowRepetitionRate, hz.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get current hz/v calibration point for repetition rate
        /// </summary>
        public virtual void GetCalibrationPointHzPerVolt()
        {
            this.SendCommand(CommandId.GetCalibrationPointHzPerVolt, "");
        }

        /// <summary>
        /// Restart the laser
        /// </summary>
        public virtual void Restart()
        {
            this.SendCommand(CommandId.Restart, "");
        }

        /// <summary>
        /// Abort the running laser
        /// </summary>
        public virtual void Abort()
        {
            this.SendCommand(CommandId.Abort, "");
        }

        /// <summary>
        /// Send a command to associate a name of a cmd file to the laser
        /// </summary>
        public virtual void SetCmdName(string cmdName)
        {
            this.SendCommand(CommandId.SetCmdName, cmdName);
            // Raising GetValues makes the next tick send the full query batch, so the stored
            // values reflect the change. The other setters that do this follow the same rule.
            GetValues = true;
        }

        /// <summary>
        /// Switch laser to constant power mode
        /// </summary>
        public virtual void EnterCpMode()
        {
            // The handler's pending queue is cleared before the mode switch is sent. Raising
            // GetValues afterwards makes the next tick reread all set points under the new mode.
            this.serialHandler.ClearQueue();
            this.SendCommand(CommandId.EnterCpMode, "");
            GetValues = true;
        }

        /// <summary>
        /// Switch laser to constant current mode
        /// </summary>
        public virtual void EnterCcMode()
        {
            this.serialHandler.ClearQueue();
            this.SendCommand(CommandId.EnterCcMode, "");
            GetValues = true;
        }

        /// <summary>
        /// Switch laser to constant repetition rate
        /// </summary>
        public virtual void EnterConstantRepetitionRate()
        {
            this.serialHandler.ClearQueue();
            this.SendCommand(CommandId.EnterConstantRepetitionRate, "");
            GetValues = true;
        }

        /// <summary>
        /// Switch laser to burst mode
        /// </summary>
        public virtual void EnterBurstMode()
        {
            this.serialHandler.ClearQueue();
            this.SendCommand(CommandId.EnterBurstMode, "");
            GetValues = true;
        }

        /// <summary>
        /// Set the PID constants for the controller for all TECs automatically.
        /// The string must have three floats such as "0.5 0.5 0.4"
        /// </summary>
        public virtual void SetPidForTec(string pid)
        {
            this.SendCommand(CommandId.SetPidForTec, pid);
        }

        /// <summary>
        /// Get the PID constants for the controller for all TECs.
        /// </summary>
        public virtual void GetPidForTec()
        {
            this.SendCommand(CommandId.GetPidForTec, "");
        }

        /// <summary>
        /// Set PID for a particular TEC.
        /// Valid range tec = 0-4
        /// </summary>
        public virtual bool SetPidForTec(int tec, string pid)
        {
            // The index is zero-based: 0 maps to TEC1 and 4 to TEC5. Any other value sends nothing
            // and returns false.
            switch (tec)
            {
                case 0:
                    this.SendCommand(CommandId.SetPidForTec1, pid);
                    break;
                case 1:
                    this.SendCommand(CommandId.SetPidForTec2, pid);
                    break;
                case 2:
                    this.SendCommand(CommandId.SetPidForTec3, pid);
                    break;
                case 3:
                    this.SendCommand(CommandId.SetPidForTec4, pid);
                    break;
                case 4:
                    this.SendCommand(CommandId.SetPidForTec5, pid);
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Get PID constants for a particular TEC.
        /// Valid value of tec = 0-4
        /// </summary>
        public virtual bool GetPidForTec(int tec)
        {
            switch (tec)
            {
                case 0:
                    this.SendCommand(CommandId.GetPidForTec1, "");
                    break;
                case 1:
                    this.SendCommand(CommandId.GetPidForTec2, "");
                    break;
                case 2:
                    this.SendCommand(CommandId.GetPidForTec3, "");
                    break;
                case 3:
                    this.SendCommand(CommandId.GetPidForTec4, "");
                    break;
                case 4:
                    this.SendCommand(CommandId.GetPidForTec5, "");
                    break;
                default:
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Set the current when the off-state data is taken.
        /// </summary>
        /// <param name="inext">The current in Amp.</param>
        public virtual void SetIPLogCurrent(float inext)
        {
            this.SendCommand(CommandId.SetIpLogCurrent, inext.ToString(new CultureInfo("en-US")));
        }

        /// <summary>
        /// Enable autostart.
        /// </summary>
        public virtual void EnableAutoStart()
        {
            this.SendCommand(CommandId.EnableAutostart, "");
            GetValues = true;
        }

        /// <summary>
        /// Disable autostart.
        /// </summary>
        public virtual void DisableAutoStart()
        {
            this.SendCommand(CommandId.DisableAutostart, "");
            GetValues = true;
        }

        /// <summary>
        /// Enable key switch.
        /// </summary>
        public virtual void EnableKeySwitch()
        {
            this.SendCommand(CommandId.EnableKeySwitch, "");
            GetValues = true;
        }

        /// <summary>
        /// Disable key switch.
        /// </summary>
        public virtual void DisableKeySwitch()
        {
            this.SendCommand(CommandId.DisableKeySwitch, "");
            GetValues = true;
        }

        /// <summary>
        /// Enable 5V DIRECT INPUT start.
        /// </summary>
        public virtual void Enable5VDirectInputStart()
        {
            this.SendCommand(CommandId.Enable5VDirectInputStart, "");
            GetValues = true;
        }

        /// <summary>
        /// Disable 5V DIRECT INPUT start.
        /// </summary>
        public virtual void Disable5VDirectInputStart()
        {
            this.SendCommand(CommandId.Disable5VDirectInputStart, "");
            GetValues = true;
        }

        /// <summary>
        /// Clear fault.
        /// </summary>
        public virtual void ClearFault()
        {
            this.SendCommand(CommandId.ClearFault, "");
            GetValues = true;
        }
        #endregion // UI methods

        #region more methods

        /// <summary>
        /// Enable TEC.
        /// </summary>
        public virtual void EnableTec()
        {
            SendCommand(CommandId.EnableTec, "");
        }

        /// <summary>
        /// Disable TEC.
        /// </summary>
        public virtual void DisableTec()
        {
            SendCommand(CommandId.DisableTec, "");
        }

        /// <summary>
        /// Get the enabled state of the TEC
        /// </summary>
        virtual public void GetTecEnabledState()
        {
            this.SendCommand(CommandId.GetTecEnabledState, "");
        }

        /// <summary>
        /// Set laser modulation power
        /// </summary>
        public bool SetLaserModPower(float modPower)
        {
            // The default range is 0 to 500, inclusive.
            if (modPower >= ModPowerRangeMin && modPower <= ModPowerRangeMax)
            {
                SendCommand(CommandId.SetLaserModPower, modPower.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get laser modulation power
        /// </summary>
        public void GetLaserModPower()
        {
            SendCommand(CommandId.GetLaserModPower, "");
        }

        /// <summary>
        /// Enter modulation mode
        /// </summary>
        public void EnterModMode()
        {
            SendCommand(CommandId.EnterModMode, "");
        }


        /// <summary>
        /// Enable/disable digital modulation
        /// </summary>
        public void SetDigitalModulationEnabledState(string state)
        {
            SendCommand(CommandId.SetDigitalModulationEnabledState, state);
        }

        /// <summary>
        /// Enable/disable analog modulation
        /// </summary>
        public void SetAnalogModulationEnabledState(string state)
        {
            SendCommand(CommandId.SetAnalogModulationEnabledState, state);
        }

        /// <summary>
        /// Enable 50 ohm impedance for analog modulation input
        /// </summary>
        public void SetAnalogLowImpedanceState(string state)
        {
            this.SendCommand(CommandId.SetAnalogLowImpedanceState, state);
        }

        /// <summary>
        /// Enter on/off mode
        /// </summary>
        public void EnterOnOffMode()
        {
            SendCommand(CommandId.EnterOnOffMode, "");
            GetValues = true;
        }

        /// <summary>
        /// Exit on/off mode
        /// </summary>
        public void ExitOnOffMode()
        {
            SendCommand(CommandId.ExitOnOffMode, "");
            GetValues = true;
        }

        /// <summary>
        /// Set the number of ticks when the laser is on
        /// </summary>
        public virtual bool SetNumberOfTicksLaserOn(int ticks)
        {
            // The default range is 0 to 1000 ticks, inclusive. The off-tick setter uses its own
            // limits with the same defaults.
            if (ticks >= NumberOfTicksLaserOnMin && ticks <= NumberOfTicksLaserOnMax)
            {
                SendCommand(CommandId.SetNumberOfTicksLaserOn, ticks.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get the number of ticks when the laser is on
        /// </summary>
        public virtual void GetNumberOfTicksLaserOn()
        {
            SendCommand(CommandId.GetNumberOfTicksLaserOn, "");
        }

        /// <summary>
        /// Set the number of ticks when the laser is off
        /// </summary>
        public virtual bool SetNumberOfTicksLaserOff(int ticks)
        {
            if (ticks >= NumberOfTicksLaserOffMin && ticks <= NumberOfTicksLaserOffMax)
            {
                SendCommand(CommandId.SetNumberOfTicksLaserOff, ticks.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get the number of ticks laser off
        /// </summary>
        public virtual void GetNumberOfTicksLaserOff()
        {
            SendCommand(CommandId.GetNumberOfTicksLaserOff, "");
        }

        /// <summary>
        /// Set low laser current
        /// </summary>
        public virtual bool SetLowLaserCurrent(float current)
        {
            if (current >= MinLaserCurrent && current <= MaxLaserCurrent)
            {
                SendCommand(CommandId.SetLowLaserCurrent, current.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get the low laser current
        /// </summary>
        public virtual void GetLowLaserCurrent()
        {
            SendCommand(CommandId.GetLowLaserCurrent, "");
        }

        /// <summary>
        /// Set a high laser current
        /// </summary>
        public virtual bool SetHighLaserCurrent(float current)
        {
            if (current >= MinLaserCurrent && current <= MaxLaserCurrent)
            {
                SendCommand(CommandId.SetHighLaserCurrent, current.ToString(new CultureInfo("en-US")));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get the high laser current
        /// </summary>
        public virtual void GetHighLaserCurrent()
        {
            SendCommand(CommandId.GetHighLaserCurrent, "");
        }

        /// <summary>
        /// Set wavelength
        /// </summary>
        public virtual void SetWavelength(float wave)
        {
            SendCommand(CommandId.SetWavelength, wave.ToString(new CultureInfo("en-US")));
            GetValues = true;
        }

        /// <summary>
        /// Get wavelength
        /// </summary>
        public virtual void GetWavelength()
        {
            SendCommand(CommandId.GetWavelength, "");
        }
        #endregion // more methods

        #region Connecting Methods

        /// <summary>
        /// Open a serial port
        /// </summary>
        /// <returns>True if the serial port was opened</returns>
        public bool Connect(string serialPortName, int serialBaudRate)
        {
            // The timer is started only when the port actually opened. GetValues is raised so that
            // the first tick reads identity, limits and set points before regular polling begins.
            bool b = serialHandler.OpenSerialPort(serialPortName, serialBaudRate);
            if (b)
            {
                timerComm.Enabled = true;
                GetValues = true;
            }

            return b;
        }

        /// <summary>
        /// Close the serial port
        /// </summary>
        public void Disconnect()
        {
            // The port is closed before the timer is stopped. A tick that is already running finds
            // the port closed, its sends fail, and it returns early.
            serialHandler.CloseSerialPort();
            timerComm.Enabled = false;
        }
        #endregion // Connecting Methods

        #region Send Respond Methods

        protected virtual bool SendCommand(CommandId commandId, string arg = "")
        {
            if (!this.IsConnected())
            {
                return false;
            }

            // The CommandResponse carries the id so that ProcessResponse can later route the
            // reply. The text itself comes from AsString; for example, SetLaserPower with "1500"
            // becomes "slp 1500".
            if (!serialHandler.SendCommand(new CommandResponse(
                commandId, arg, AsString(commandId, arg))))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Send a command to the laser.  The cmd string must be complete with command words and parameters
        /// </summary>
        /// <param name="cmd">The complete command and parameters</param>
        /// <returns>True if the command was accepted by the laser</returns>
        public bool SendCommand(string cmd)
        {
            return SendCommand(null, cmd);
        }

        public virtual bool SendCommand(object sender, string cmd)
        {
            string s, rs;

            ParseToKeyAndArgs(cmd, out s, out rs);
            CommandId k = FindKey(s);

            // The outgoing text is rebuilt from the dictionary name plus the arguments, so what is
            // sent is the canonical spelling of the looked-up key. Unlike the protected overload,
            // there is no IsConnected check here; the serial handler's return value decides.
            if (!serialHandler.SendCommand(new CommandResponse(sender, k, rs, AsString(k, rs))))
            {
                return false;
            }

            return true;
        }

        public virtual bool SendRawCommand(object sender, string cmd)
        {
            string s, rs;

            ParseToKeyAndArgs(cmd, out s, out rs);
            CommandId k = FindKey(s);

            // The caller's text is sent byte for byte, including any '\r'. The parsed id and
            // arguments are attached only so the reply can be matched and processed.
            if (!serialHandler.SendCommand(new CommandResponse(sender, k, rs, cmd)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the first space separates key from arguments, and a trailing '\r' is removed first.
        /// For example, "slpid 1 2\r" gives key "slpid" and args "1 2", while "ra?" gives key "ra?"
        /// and args "".
        /// </summary>
        private void ParseToKeyAndArgs(string cmd, out string key, out string args)
        {
            // Strip off any termination character
            string s = cmd.TrimEnd('\r');

            // First separate command to command and arguments, issue #5
            int i = s.IndexOf(' ');
            if (i >= 0)
            {
                key = s.Substring(0, i);
                args = s.Substring(i + 1);
            }
            else
            {
                key = s;
                args = "";
            }
        }

        #endregion // Send Respond methods

        #region Parsing methods

        /// <summary>
        /// Parse the response to the get command name
        /// </summary>
        /// <param name="resp"></param>
        protected void ParseGetCommandNameResponse(string resp)
        {
            this.CmdName = resp;
        }

        /// <summary>
        /// Parse the response to the get operating hours
        /// </summary>
        /// <param name="resp"></param>
        protected void ParseGetOperatingHoursResponse(string resp)
        {
            this.OperatingHours = resp;
        }

        /// <summary>
        /// Store a float parameter
        /// </summary>
        /// <param name="resp">The respons string to parse</param>
        /// <param name="outVar">The output variable</param>
        /// <param name="defaultValue">The default value if the parse failed</param>
        protected void ParseFloatResponse(string resp, out float outVar, float defaultValue = 0.0f)
        {
            float c;

            // The en-US culture is used so that '.' is always the decimal separator, whatever the
            // PC's regional settings are. Parsing "1.5" on a comma locale would otherwise fail or
            // give a wrong value.
            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                outVar = c;
            }
            else
            {
                outVar = defaultValue;
            }
        }

        /// <summary>
        /// Parse the response to get laser current
        /// </summary>
        /// <param name="resp">The response</param>
        protected void ParseGetLaserCurrentResponse(string resp)
        {
            float c;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                this.LaserCurrentSetPoint = c;
            }
        }

        /// <summary>
        /// Parse the response to get the warm up current
        /// </summary>
        /// <param name="resp">The response</param>
        protected void ParseGetWarmUpCurrentResponse(string resp)
        {
            float c;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                this.WarmUpCurrent = c;
            }
        }

        /// <summary>
        /// Parse the get warm up time response
        /// </summary>
        /// <param name="resp"></param>
        protected void ParseGetWarmUpTimeResponse(string resp)
        {
            float seconds;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out seconds))
            {
                this.WarmUpTime = seconds;
            }
        }

        /// <summary>
        /// Parse the response to get TEC delta temperature
        /// </summary>
        /// <param name="resp">The response</param>
        protected void ParseGetDeltaTempResponse(string resp)
        {
            float temp;

            // A reply that does not parse falls back to 0.2, the same as the field's initial
            // value. The result is then copied onto every TEC so that all of them share one delta.
            ParseFloatResponse(resp, out temp, 0.2f);
            TecsDeltaTemperature = temp;
            // TEC data is guarded by the array's SyncRoot rather than valueLock, and the scalar
            // values use valueLock.
            lock (tecs.SyncRoot)
            {
                foreach (Tec tec in tecs)
                {
                    tec.Delta = TecsDeltaTemperature;
                }
            }
        }

        /// <summary>
        /// Parse the response of read the laser current
        /// </summary>
        /// <param name="resp">The response</param>
        protected void ParseReadLaserCurrentResponse(string resp)
        {
            float c;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                this.LaserCurrent = c;
            }
        }

        /// <summary>
        /// Parse the response of read the laser diode voltage
        /// </summary>
        /// <param name="resp">The response</param>
        protected void ParseReadLaserDiodeVoltageResponse(string resp)
        {
            float c;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                this.LaserDiodeVolt = c;
            }
        }

        protected void ParseReadRmsVoltageResponse(string resp)
        {
            float c;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                this.RmsVoltage = c;
            }
        }

        protected void ParseReadRmsPercentResponse(string resp)
        {
            float c;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                this.RmsPercent = c;
            }
        }

        /// <summary>
        /// Parse the response of read the photo diode voltage
        /// </summary>
        /// <param name="resp">The response</param>
        protected void ParseReadPhotoDiodeVoltageResponse( string resp )
        {
            float c;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                this.PhotoDiodeVoltage = c;
            }
        }

        /// <summary>
        /// Parse the response of read laser power
        /// </summary>
        /// <param name="resp">The response</param>
        protected void ParseReadLaserPowerResponse(string resp)
        {
            float c;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                this.LaserPower = c;
            }
        }

        /// <summary>
        /// Parse the response of get laser power
        /// </summary>
        /// <param name="resp">The response</param>
        protected void ParseGetLaserPowerResponse(string resp)
        {
            float c;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out c))
            {
                LaserPowerSetPoint = c;
            }
        }

        /// <summary>
        /// Parse PID data for a specified tec. Default startIdx = 0
        /// </summary>
        protected void ParseGetPidResponse(string[] args, int startIdx, int tecIdx)
        {
            // The caller must supply at least startIdx + 3 entries. The values are stored only
            // when kp, ki and kd all parse, so a partial reply never leaves a TEC with mixed old
            // and new constants.
            float kp;

            if (!float.TryParse(args[startIdx], NumberStyles.Float, new CultureInfo("en-US"), out kp))
                return;

            float ki;
            if (!float.TryParse(args[startIdx + 1], NumberStyles.Float, new CultureInfo("en-US"), out ki))
                return;

            float kd;
            if (!float.TryParse(args[startIdx + 2], NumberStyles.Float, new CultureInfo("en-US"), out kd))
                return;

            lock (tecs.SyncRoot)
            {
                tecs[tecIdx].PidData(kp, ki, kd);
            }
        }

        /// <summary>
        /// Parse the response of get PID constants for one TEC and store them on the associated TEC
        /// </summary>
        /// <param name="resp"></param>
        protected void ParseGetPidResponse(CommandResponse resp, int tecIdx)
        {
            // The reply is split into at most three parts, so extra text stays in the third token.
            // "0.5 0.5 0.4 x" leaves "0.4 x" as kd, which fails to parse and stores nothing. A
            // reply with fewer than three tokens throws.
            string[] args = resp.Resp.Split(new char[] { ' ' }, 3);
            ParseGetPidResponse(args, 0, tecIdx);
        }

        /// <summary>
        /// Parse TEC temperature set point read-out.
        /// </summary>
        protected void ParseGetTempResponse(string resp, int tecIdx)
        {
            float temp = 0.0f;
            
            lock (tecs.SyncRoot)
            {
                if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out temp))
                {
                    tecs[tecIdx].SetPoint = temp;
                }
            }
        }

        /// <summary>
        /// Parse TEC temperature read-out in Celcius.
        /// </summary>
        protected void ParseReadTempResponse(string resp, int tecIdx)
        {
            float temp;

            lock (tecs.SyncRoot)
            {
                if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out temp))
                {
                    tecs[tecIdx].Temp = temp;
                }
            }
        }

        /// <summary>
        /// Parse the response for if TEC is running
        /// </summary>
        /// <param name="resp">The response</param>
        protected void ParseReadTecRunningResponse(string resp, int tecIdx)
        {
            int status;

            lock (tecs.SyncRoot)
            {
                if (int.TryParse(resp, out status))
                {
                    tecs[tecIdx].Running = (status == 1);
                }
            }
        }

        private void ParseReadNeVoltResponse(string resp)
        {
            float volt;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out volt))
            {
                this.NeVolt = volt;
            }
        }

        /// <summary>
        /// Parse the drive reading
        /// </summary>
        /// <param name="resp"></param>
        protected void ParseReadDriveResponse(string resp, int tecIdx)
        {
            float drive;

            lock (tecs.SyncRoot)
            {
                if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out drive))
                {
                    tecs[tecIdx].Drive = drive;
                }
            }
        }

        /// <summary>
        /// Parse the response to the get max drive command
        /// </summary>
        /// <param name="resp"></param>
        private void ParseGetMaxDriveResponse(string resp, int tecIdx)
        {
            float maxDrive;

            lock (tecs.SyncRoot)
            {
                if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out maxDrive))
                {
                    tecs[tecIdx].MaxDrive = maxDrive;
                }
            }
        }

        /// <summary>
        /// Parse the response to the get max laser current query
        /// </summary>
        /// <param name="resp"></param>
        private void ParseGetMaxLaserCurrentResponse(string resp)
        {
            float maxLaserCurrent;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out maxLaserCurrent))
            {
                this.MaxLaserCurrent = maxLaserCurrent;
            }
        }

        /// <summary>
        /// Parse the response to the get max laser power query
        /// </summary>
        /// <param name="resp"></param>
        private void ParseGetMaxLaserPowerResponse(string resp)
        {
            float maxLaserPower;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out maxLaserPower))
            {
                this.MaxLaserPower = maxLaserPower;
            }
        }

        /// <summary>
        /// Parse the response to get laser PID
        /// </summary>
        /// <param name="resp"></param>
        private void ParseGetLaserPidResponse(string resp)
        {
            // Only a reply of exactly two space-separated tokens is used; any other shape keeps
            // the old values. A token that fails to parse is stored as 0, not kept.
            if (resp.Split(' ').Length == 2)
            {
                string[] pid = resp.Split(' ');
                
                float val;
                // Both constants are written under one lock, so a reader never sees a new Kp
                // paired with an old Ki.
                lock (valueLock)
                {
                    ParseFloatResponse(pid[0], out val, 0.0f);
                    ldKp = val;
                    ParseFloatResponse(pid[1], out val, 0.0f);
                    ldKi = val;
                }
            }
        }

        /// <summary>
        /// Parse response to get laser repetition rate from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseGetLaserRepetitionRateResponse(string resp)
        {
            float v;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out v))
            {
                LaserRepetitionRateSetPoint = v;
            }
        }

        /// <summary>
        /// Parse response to get real laser repetition rate from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseReadLaserRepetitionRateResponse(string resp)
        {
            float v;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out v))
            {
                LaserRepetitionRate = v;
            }
        }

        /// <summary>
        /// Parse response to get max laser repetition rate from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseGetMaxLaserRepetitionRateResponse(string resp)
        {
            float v;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out v))
            {
                LaserRepetitionRateMax = v;
            }
        }

        /// <summary>
        /// Parse response to get number of ticks laser on from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseGetNumberOfTicksLaserOnResponse(string resp)
        {
            int v;

            if (int.TryParse(resp, out v))
            {
                NumberOfTicksLaserOn = v;
            }
        }

        /// <summary>
        /// Parse response to get number of ticks laser off from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseGetNumberOfTicksLaserOffResponse(string resp)
        {
            int v;

            if (int.TryParse(resp, out v))
            {
                NumberOfTicksLaserOff = v;
            }
        }

        /// <summary>
        /// Parse response to get low laser current from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseGetLowLaserCurrentResponse(string resp)
        {
            float v;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out v))
            {
                LowLaserCurrent = v;
            }
        }

        /// <summary>
        /// Parse response to get high laser current from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseGetHighLaserCurrentResponse(string resp)
        {
            float v;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out v))
            {
                HighLaserCurrent = v;
            }
        }
        /// <summary>
        /// Parse response to get serial number from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseGetSerialNumberResponse(string resp)
        {
            int serialNumber;
            // The serial number is parsed as an integer and formatted again, so leading zeros are
            // lost: "00123" becomes "123". A non-numeric reply keeps the previous value.
            if (int.TryParse(resp, out serialNumber))
            {
                SerialNumber = serialNumber.ToString();
            }
        }

        /// <summary>
        /// Parse response to get current base level from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseGetCurrentBaseLevelResponse(string resp)
        {
            float v;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out v))
            {
                CurrentBaseLevel = v;
            }
        }

        /// <summary>
        /// Parse response to get current pulse from synotia
        /// </summary>
        /// <param name="resp">The response from the synotia to parse</param>
        protected virtual void ParseGetPulseCurrentResponse(string resp)
        {
            float v;

            if (float.TryParse(resp, NumberStyles.Float, new CultureInfo("en-US"), out v))
            {
                CurrentPulse = v;
            }
        }

        #endregion // Parsing methods

        #region Processing

        /// <summary>
        /// Store information from the laser
        /// </summary>
        /// <param name="resp">The response to process</param>
        protected virtual void ProcessResponse(CommandResponse resp)
        {
            // An error reply skips all parsing, so no stored value changes. It is still forwarded
            // to listeners so the user sees the laser's error text.
            if (resp.Resp.StartsWith("Syntax error:"))
            {
                if (LaserUpdatedEvent != null)
                {
                    LaserUpdatedEvent(null, new LaserUpdatedEvent(resp));
                }
                // This return exits before the event raise at the end of the method. Without it, a
                // syntax error would be reported to listeners twice.
                return;
            }
            else
            {
                switch (resp.CommandId)
                {
                    case CommandId.ReadAll:
                        ParseReadAllResponse(resp.Resp);
                        break;

                    case CommandId.ReadAllSetPoints:
                        ParseReadAllSetPointsResponse(resp.Resp);
                        break;

                    case CommandId.GetCmdName:
                        ParseGetCommandNameResponse(resp.Resp);
                        break;

                    case CommandId.GetOperatingHours:
                        ParseGetOperatingHoursResponse(resp.Resp);
                        break;

                    case CommandId.LaserDiodeEnable:
                        this.LaserEnabled = true;
                        break;

                    case CommandId.LaserDisable:
                        this.LaserEnabled = false;
                        break;

                    case CommandId.GetAutostartState:
                        // Contains("1") treats any reply holding the digit 1 anywhere as on. "1"
                        // and "10" both count as enabled, while "0" or an empty reply count as
                        // disabled. The TEC enabled-state cases below use the same test.
                        this.AutoStart = resp.Resp.Contains("1");
                        break;

                    case CommandId.GetAutostartWarmUpCurrent:
                        ParseGetWarmUpCurrentResponse(resp.Resp);
                        break;

                    case CommandId.GetWarmUpDelay:
                        ParseGetWarmUpTimeResponse(resp.Resp);
                        break;

                    case CommandId.GetLaserCurrent:
                        ParseGetLaserCurrentResponse(resp.Resp);
                        break;

                    case CommandId.ReadLaserCurrent:
                        ParseReadLaserCurrentResponse(resp.Resp);
                        break;

                    // The TEC index used in these cases must be below the nTecs passed to the
                    // constructor. A reply for a TEC that does not exist would index past the end
                    // of the tecs array.
                    case CommandId.GetPidForTec1:
                    // The all-TEC query and the TEC1 query both map to index 0. So do the plain
                    // temperature, drive, max-drive and enabled cases below, so a single-TEC laser
                    // reports in slot 0.
                    case CommandId.GetPidForTec:
                        ParseGetPidResponse(resp, 0);
                        break;

                    case CommandId.GetPidForTec2:
                        ParseGetPidResponse(resp, 1);
                        break;

                    case CommandId.GetPidForTec3:
                        ParseGetPidResponse(resp, 2);
                        break;

                    case CommandId.GetPidForTec4:
                        ParseGetPidResponse(resp, 3);
                        break;

                    case CommandId.GetPidForTec5:
                        ParseGetPidResponse(resp, 4);
                        break;

                    case CommandId.GetTec1Temperature:
                    case CommandId.GetTecTemperature:
                        ParseGetTempResponse(resp.Resp, 0);
                        break;

                    case CommandId.GetTec2Temperature:
                        ParseGetTempResponse(resp.Resp, 1);
                        break;

                    case CommandId.GetTec3Temperature:
                        ParseGetTempResponse(resp.Resp, 2);
                        break;

                    case CommandId.GetTec4Temperature:
                        ParseGetTempResponse(resp.Resp, 3);
                        break;

                    case CommandId.GetTec5Temperature:
                        ParseGetTempResponse(resp.Resp, 4);
                        break;

                    case CommandId.ReadTec1Temperature:
                    case CommandId.ReadTecTemperature:
                        ParseReadTempResponse(resp.Resp, 0);
                        break;

                    case CommandId.ReadTec2Temperature:
                        ParseReadTempResponse(resp.Resp, 1);
                        break;

                    case CommandId.ReadTec3Temperature:
                        ParseReadTempResponse(resp.Resp, 2);
                        break;

                    case CommandId.ReadTec4Temperature:
                        ParseReadTempResponse(resp.Resp, 3);
                        break;

                    case CommandId.ReadTec5Temperature:
                        ParseReadTempResponse(resp.Resp, 4);
                        break;

                    case CommandId.GetTec1EnabledState:
                    case CommandId.GetTecEnabledState:
                        lock (tecs.SyncRoot)
                        {
                            this.tecs[0].Enabled = resp.Resp.Contains("1");
                        }
                        break;

                    case CommandId.GetTec2EnabledState:
                        lock (tecs.SyncRoot)
                        {
                            this.tecs[1].Enabled = resp.Resp.Contains("1");
                        }
                        break;

                    case CommandId.GetTec3EnabledState:
                        lock (tecs.SyncRoot)
                        {
                            this.tecs[2].Enabled = resp.Resp.Contains("1");
                        }
                        break;

                    case CommandId.GetTec4EnabledState:
                        lock (tecs.SyncRoot)
                        {
                            this.tecs[3].Enabled = resp.Resp.Contains("1");
                        }
                        break;

                    case CommandId.GetTec5EnabledState:
                        lock (tecs.SyncRoot)
                        {
                            this.tecs[4].Enabled = resp.Resp.Contains("1");
                        }
                        break;

                    case CommandId.ReadTec1Drive:
                    case CommandId.ReadTecDrive:
                        ParseReadDriveResponse(resp.Resp, 0);
                        break;

                    case CommandId.ReadTec2Drive:
                        ParseReadDriveResponse(resp.Resp, 1);
                        break;

                    case CommandId.ReadTec3Drive:
                        ParseReadDriveResponse(resp.Resp, 2);
                        break;

                    case CommandId.ReadTec4Drive:
                        ParseReadDriveResponse(resp.Resp, 3);
                        break;

                    case CommandId.ReadTec5Drive:
                        ParseReadDriveResponse(resp.Resp, 4);
                        break;

                    case CommandId.GetTec1MaxDrive:
                    case CommandId.GetTecMaxDrive:
                        ParseGetMaxDriveResponse(resp.Resp, 0);
                        break;

                    case CommandId.GetTec2MaxDrive:
                        ParseGetMaxDriveResponse(resp.Resp, 1);
                        break;

                    case CommandId.GetTec3MaxDrive:
                        ParseGetMaxDriveResponse(resp.Resp, 2);
                        break;

                    case CommandId.GetTec4MaxDrive:
                        ParseGetMaxDriveResponse(resp.Resp, 3);
                        break;
                        
                    case CommandId.GetTec5MaxDrive:
                        ParseGetMaxDriveResponse(resp.Resp, 4);
                        break;

                    case CommandId.GetTecDeltaTemp:
                        ParseGetDeltaTempResponse(resp.Resp);
                        break;

                    case CommandId.GetLaserPower:
                        ParseGetLaserPowerResponse(resp.Resp);
                        break;

                    case CommandId.GetCalibrateLdCurr:
                        // This is an exact comparison, unlike the Contains tests elsewhere. "1"
                        // sets the flag, while "1 " or "01" clear it.
                        LdCalibrated = resp.Resp.Equals("1");
                        break;

                    case CommandId.GetLaserPid:
                        ParseGetLaserPidResponse(resp.Resp);
                        break;

                    case CommandId.GetMaxLaserCurrent:
                        ParseGetMaxLaserCurrentResponse(resp.Resp);
                        break;

                    case CommandId.GetMaxLaserPower:
                        ParseGetMaxLaserPowerResponse(resp.Resp);
                        break;

                    case CommandId.GetSerialNumber:
                        ParseGetSerialNumberResponse(resp.Resp);
                        break;
                    case CommandId.GetFirmwareVersion:
                        FirmwareVersion = resp.Resp;
                        break;
                    case CommandId.GetFirmwareDate:
                        FirmwareDate = resp.Resp;
                        break;
                    case CommandId.GetFirmwareBuildDate:
                        FirmwareBuildDate = resp.Resp;
                        break;
                    case CommandId.ReadNeVolt:
                        ParseReadNeVoltResponse(resp.Resp);
                        break;
                    case CommandId.GetAnalogLowImpedanceState:
                        // The two impedance flags are always written as a pair and kept opposite.
                        // The 1 kOhm default of true matches a reply without "1".
                        if (resp.Resp.Contains("1"))
                        {
                            Analog50Ohm = true;
                            Analog1kOhm = false;
                        }
                        else
                        {
                            Analog50Ohm = false;
                            Analog1kOhm = true;
                        }
                        break;
                    case CommandId.GetLaserModPower:
                        // This writes the field through out, without the property's lock. A reply
                        // that does not parse stores 0.2 rather than keeping the previous value.
                        ParseFloatResponse(resp.Resp, out laserModPower, 0.2f);
                        break;

                    case CommandId.GetMaxLaserRepetitionRate:
                        ParseGetMaxLaserRepetitionRateResponse(resp.Resp);
                        break;

                    case CommandId.GetLaserRepetitionRate:
                        ParseGetLaserRepetitionRateResponse(resp.Resp);
                        break;

                    case CommandId.GetNumberOfTicksLaserOn:
                        ParseGetNumberOfTicksLaserOnResponse(resp.Resp);
                        break;

                    case CommandId.GetNumberOfTicksLaserOff:
                        ParseGetNumberOfTicksLaserOffResponse(resp.Resp);
                        break;

                    case CommandId.GetLowLaserCurrent:
                        ParseGetLowLaserCurrentResponse(resp.Resp);
                        break;

                    case CommandId.GetHighLaserCurrent:
                        ParseGetHighLaserCurrentResponse(resp.Resp);
                        break;
                }
            }

            // Listeners are notified for every reply, including command ids with no case above,
            // such as set commands and "?". The event sender is always null; the reply itself
            // travels in the event args.
            if (LaserUpdatedEvent != null)
            {
                LaserUpdatedEvent(null, new LaserUpdatedEvent(resp));
            }
        }

        /// <summary>
        /// Cause the laser to give the set points in the next response
        /// </summary>
        public void GetSetPoints()
        {
            // The values are not fetched here. Only the flag is set, and the next timer tick does
            // the work.
            GetValues = true;
        }
        #endregion // Processing

        #region Load Commands

        /// <summary>
        /// Load a command file. Returns false if any parse errors.
        /// </summary>
        /// <param name="commandFile">The command file to load</param>
        /// <returns>True if fully accepted, otherwise error string indicates why</returns>
        public bool LoadCommand(string commandFilePath, out string message)
        {
            List<string> cmdList = new List<string>();

            // StreamReader throws if the file is missing or unreadable; this method does not catch
            // that. The using block still closes the file on every return path.
            using( StreamReader cmdFile = new StreamReader(commandFilePath))
            {
                int lineNum = 0;

                // We will load to temp command list first, to make sure there are no
                // syntax errors in the command file. If some command is rejected then abort
                // this rest of the commands.
                bool moreCommands = true;
                // The whole file is validated before anything is sent. A single unknown key
                // rejects the file with nothing transmitted to the laser.
                while (!cmdFile.EndOfStream)
                {
                    // The counter advances for blank and comment lines too, so the line number in
                    // the error message matches the line in the editor.
                    lineNum++;

                    // Remove leading and training whitespace on each command line
                    string orgLine = cmdFile.ReadLine();
                    // Leading and trailing whitespace is removed before the comment check, so "
                    // % note" is also skipped.
                    string s = orgLine.Trim();

                    // Discard empty lines and comments
                    if (s.Length == 0 || s[0] == '%')
                        continue;

                    // Find the start of command argument
                    int i = s.IndexOf(' ');
                    string key;

                    if (i >= 0)
                    {
                        key = s.Substring(0, i);
                    }
                    else
                    {
                        key = s;
                    }

                    // Validate command
                    if (FindKey(key) == CommandId.UnknownCommand)
                    {
                        message = string.Format(
                            "Unknown command.\n\nIn file: {0}\nAt line {1:D}\n\n{2}",
                            Path.GetFileName(commandFilePath), lineNum, orgLine);
                        return false;
                    }

                    // Potentially a command to send to the laser, keep for later
                    cmdList.Add(s);
                }

                if (moreCommands)
                {
                    // Send all the commands 
                    foreach (string cmd in cmdList)
                    {
                        // Sending stops at the first command the handler refuses, and the commands
                        // already sent stay applied. In that case message is empty, so an empty
                        // message alone does not mean success.
                        if (!SendCommand(cmd))
                        {
                            message = string.Empty;
                            return false;
                        }
                    }

                    // Associate the name of the file to the laser
                    this.cmdName = Path.GetFileNameWithoutExtension(commandFilePath);
                    // The file name without its extension is stored on the laser, so "setup.cmd"
                    // is stored as "setup". It is sent only after every command in the file was
                    // accepted.
                    this.SendCommand(CommandId.SetCmdName, this.cmdName);

                    // Indicate to fetch the settings next update
                    GetValues = true;
                }
            }

            message = string.Empty;
            return true;
        }
        #endregion // Load Commands

        #region Dictionary
        /// <summary>
        /// Given a command, look it up in the command dictionary
        /// </summary>
        /// <param name="str">The command to look up</param>
        /// <returns>The CommandId</returns>
        public CommandId FindKey(string str)
        {
            // This is a linear, case-sensitive scan that returns the first match. "SLP" is not
            // found, and any name missing from the table returns UnknownCommand.
            CommandId ret = CommandId.UnknownCommand;

            foreach (KeyValuePair<CommandId, CommandInfo> pair in cmdDict)
            {
                if (pair.Value.Name.Equals(str))
                {
                    ret = pair.Key;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Given a command as a CommandId and its arguments, return the correpsonding string
        /// </summary>
        /// <param name="k">The CommandId</param>
        /// <param name="s">The arguments</param>
        /// <returns>The combined command and string</returns>
        public string AsString(CommandId commandId, string args)
        {
            CommandInfo cmdInfo;
            string s;

            // An id that is not in the dictionary yields an empty string, and the arguments are
            // dropped with it. Empty arguments add no trailing space, so GetLaserPower becomes
            // "glp?", not "glp? ".
            if (cmdDict.TryGetValue(commandId, out cmdInfo))
            {
                s = cmdInfo.Name;
                if (args.Length > 0)
                {
                    s = s + " " + args;
                }
            }
            else
            {
                s = "";
            }
            return s;
        }

        /// <summary>
        /// Build a dictionary of the commands
        /// </summary>
        protected virtual void BuildDictionary()
        {
            cmdDict.Add(CommandId.AreYouThere, new CommandInfo("?", "Are you there. Returns OK", false, false));

            cmdDict.Add(CommandId.LaserDisable, new CommandInfo("ld", "Laser OFF.", true, true));
            cmdDict.Add(CommandId.LaserDisable2, new CommandInfo("l0", "Laser OFF.", false, false));
            cmdDict.Add(CommandId.LaserDisable3, new CommandInfo("@cob0", "Laser OFF.", false, false));

            cmdDict.Add(CommandId.LaserEnable, new CommandInfo("le", "Laser enable.", true, true));

            cmdDict.Add(CommandId.LaserDiodeEnable, new CommandInfo("lde", "Laser ON", true, true));
            cmdDict.Add(CommandId.LaserDiodeEnable2, new CommandInfo("l1", "Laser ON", false, false));

            cmdDict.Add(CommandId.DisableAutostart, new CommandInfo("da", "Disable autostart.", true, true, true));
            cmdDict.Add(CommandId.EnableAutostart, new CommandInfo("ea", "Enable autostart.", true, true, true));
            cmdDict.Add(CommandId.ForcedAutostart, new CommandInfo("@cob1", "Force laser into autostart mode.", false, false));

            cmdDict.Add(CommandId.SetAutostartState, new CommandInfo("@cobas", "Enable/disable autostart.", false, false));
            cmdDict.Add(CommandId.GetAutostartState2, new CommandInfo("@cobas?", "Get autostart enable state.", false, false));
            cmdDict.Add(CommandId.GetAutostartState, new CommandInfo("gas?", "Get autostart enable state.", true, true));

            cmdDict.Add(CommandId.GetKeySwitchState, new CommandInfo("gkss?", "Get key switch state.", true, true));
            cmdDict.Add(CommandId.GetKeySwitchState2, new CommandInfo("@cobasks?", "Get key switch state.", false, false));

            cmdDict.Add(CommandId.DisableKeySwitch, new CommandInfo("dks", "Disable key switch.", true, true, true));
            cmdDict.Add(CommandId.EnableKeySwitch, new CommandInfo("eks", "Enable key switch.", true, true, true));
            cmdDict.Add(CommandId.SetKeySwitchEnableState, new CommandInfo("@cobasky", "Enable/disable key switch.", false, false, true));

            cmdDict.Add(CommandId.GetKeySwitchEnableState, new CommandInfo("gkses?", "Get key switch enable state.", true, true));
            cmdDict.Add(CommandId.GetKeySwitchEnableState2, new CommandInfo("@cobasky?", "Get key switch enable state.", false, false));
           
            // Autostart modes

            cmdDict.Add(CommandId.SetAutostartMode, new CommandInfo("sam", "Set autostart mode.", true, true));
            cmdDict.Add(CommandId.GetAutostartMode, new CommandInfo("gam?", "Get autostart mode.", true, true));

            // Autostart power modes
            cmdDict.Add(CommandId.SetAutostartPower, new CommandInfo("sap", "Set autostart power.", true, true));
            cmdDict.Add(CommandId.GetAutostartPower, new CommandInfo("gap?", "Get autostart power.", true, true));

            cmdDict.Add(CommandId.GetOperatingMode, new CommandInfo("gom?", "Get operating mode.", true, true));
            cmdDict.Add(CommandId.GetAutostartProgramState, new CommandInfo("@cobast?", "Get autostart program state.", false, false));
            cmdDict.Add(CommandId.ClearFault, new CommandInfo("cf", "Clear fault.", false, false, true));

            cmdDict.Add(CommandId.EnterCcMode, new CommandInfo("ecc", "Enter constant current mode.", true, true, true));
            cmdDict.Add(CommandId.EnterCcMode2, new CommandInfo("ci", "Enter constant current mode.", false, false, true));

            cmdDict.Add(CommandId.EnterCpMode, new CommandInfo("ecp", "Enter constant power mode.", true, true, true));
            cmdDict.Add(CommandId.EnterCpMode2, new CommandInfo("cp", "Enter constant power mode.", false, false, true));

            cmdDict.Add(CommandId.GetOperatingFault, new CommandInfo("gof?", "Get operating fault.", true, true));
            cmdDict.Add(CommandId.GetErrorStatus, new CommandInfo("f?", "Get error status.", false, false));
            cmdDict.Add(CommandId.GetOperatingHours, new CommandInfo("goh?", "Get operating hours.", true, true));
            cmdDict.Add(CommandId.GetOperatingHours2, new CommandInfo("hrs?", "Get operating hours.", false, false));
            cmdDict.Add(CommandId.GetOperatingSeconds, new CommandInfo("gos?", "Get operating seconds.", true, true));
            cmdDict.Add(CommandId.ClearOperatingHours, new CommandInfo("coh", "Clear operating hours.", true, true));

            cmdDict.Add(CommandId.SetLaserCurrent, new CommandInfo("slc", "Set laser current (A).", false, false, true));
            cmdDict.Add(CommandId.GetLaserCurrent, new CommandInfo("glc?", "Get laser current.", true, true));
            cmdDict.Add(CommandId.ReadLaserCurrent, new CommandInfo("rlc?", "Read laser current.", true, true));
            cmdDict.Add(CommandId.ReadLaserCurrent2, new CommandInfo("i?", "Read laser current.", false, false));

            // Output Monitoring Commands
            cmdDict.Add(CommandId.ReadInterlockState, new CommandInfo("rils?", "Read interlock state.", true, true));
            cmdDict.Add(CommandId.ReadInterlockStateInv, new CommandInfo("ilk?", "Read interlock state (inverted).", false, false));
            cmdDict.Add(CommandId.GetLaserEnableState, new CommandInfo("gles?", "Get laser ON/OFF state.", true, true));
            cmdDict.Add(CommandId.GetLaserEnableState2, new CommandInfo("l?", "Get laser ON/OFF state.", false, false));
            cmdDict.Add(CommandId.GetLedStatus, new CommandInfo("gls?", "Get LED status as 4 integers.", true, true));
            cmdDict.Add(CommandId.GetLedStatus2, new CommandInfo("leds?", "Get LED status as integer.", false, false));
            cmdDict.Add(CommandId.SetMaxLaserCurrent, new CommandInfo("smlc", "Set max laser current.", true, true, true));
            cmdDict.Add(CommandId.GetMaxLaserCurrent, new CommandInfo("gmlc?", "Get max laser current.", true, true));
            cmdDict.Add(CommandId.SetMaxLaserPower, new CommandInfo("smlp", "Set max laser power.", true, true, true));
            cmdDict.Add(CommandId.GetMaxLaserPower, new CommandInfo("gmlp?", "Get max laser power.", true, true));
            cmdDict.Add(CommandId.SetLaserPower, new CommandInfo("slp", "Set laser power (mW).", true, true, true));
            cmdDict.Add(CommandId.GetLaserPower, new CommandInfo("glp?", "Get laser power (mW).", true, true));
            cmdDict.Add(CommandId.ReadLaserPower, new CommandInfo("rlp?", "Read laser power (mW).", true, true));

            // Power commands using W instead of mW
            cmdDict.Add(CommandId.SetLaserPowerW, new CommandInfo("p", "Set laser power (W).", false, false));
            cmdDict.Add(CommandId.GetLaserPowerW, new CommandInfo("p?", "Get laser power (W).", false, false));
            cmdDict.Add(CommandId.ReadLaserPowerW, new CommandInfo("pa?", "Read laser power (W).", false, false));
            cmdDict.Add(CommandId.SetLaserPowerW2, new CommandInfo("@cobasp", "Set laser power (W).", false, false));
            cmdDict.Add(CommandId.GetLaserPowerW2, new CommandInfo("ps?", "Get laser power (W).", false, false));

            cmdDict.Add(CommandId.GetSerialNumber, new CommandInfo("gsn?", "Get serial number", true, true));
            cmdDict.Add(CommandId.GetSerialNumber2, new CommandInfo("sn?", "Get serial number", false, false));
            cmdDict.Add(CommandId.ReadPhotoDiodeVoltage, new CommandInfo("rpdv?", "Read photo diode voltage.", true, true));

            cmdDict.Add(CommandId.GetFirmwareVersion, new CommandInfo("gfv?", "Get firmware version.", true, true));
            cmdDict.Add(CommandId.GetFirmwareDate, new CommandInfo("gfd?", "Get firmware date.", true, true));
            cmdDict.Add(CommandId.GetFirmwareBuildDate, new CommandInfo("gfbd?", "Get firmware build date.", true, true));
            cmdDict.Add(CommandId.GetFirmwareVersion2, new CommandInfo("ver?", "Get firmware version.", false, false));

            cmdDict.Add(CommandId.SetCalPointWattVolt, new CommandInfo("scpwv", "Set calibration point W/V for light loop.", true, true));
            cmdDict.Add(CommandId.GetCalPointWattVolt, new CommandInfo("gcpwv?", "Get calibration point W/V for light loop.", true, true));
            cmdDict.Add(CommandId.CalibrateWattsPerVolt, new CommandInfo("cwpv", "Calibrate Watts per Volt.", true, true));

            cmdDict.Add(CommandId.SetCalPointAmpsVolt, new CommandInfo("scpav", "Set calibration point A/V.", true, true));
            cmdDict.Add(CommandId.GetCalPointAmpsVolt, new CommandInfo("gcpav?", "Get calibration point A/V.", true, true));
            cmdDict.Add(CommandId.CalibrateAmpsPerVolt, new CommandInfo("capv", "Calibrate Amps per Volt.", true, true));

            cmdDict.Add(CommandId.SetTecTimeout, new CommandInfo("stto", "Set TEC regulation timeout.", true, true));
            cmdDict.Add(CommandId.GetTecTimeout, new CommandInfo("gtto?", "Get TEC regulation timeout.", true, true));
            cmdDict.Add(CommandId.GetTecDeltaTemp, new CommandInfo("gtdt?", "Get TEC delta temperature.", true, true));
            cmdDict.Add(CommandId.SetTecDeltaTemp, new CommandInfo("stdt", "Set TEC delta temperature.", true, true));
            cmdDict.Add(CommandId.ReadAll, new CommandInfo("ra?", "Read all.", true, true));
            cmdDict.Add(CommandId.ReadAllSetPoints, new CommandInfo("rasp?", "Read all set points.", true, true));

            cmdDict.Add(CommandId.SetIpLogCurrent, new CommandInfo("siplc", "Set I-P Logging Current.", true, true));

            cmdDict.Add(CommandId.Abort, new CommandInfo("abort", "Abort autostart sequence.", true, true));
            cmdDict.Add(CommandId.Restart, new CommandInfo("restart", "Restart autostart sequence.", true, true)); // "Start" in older version (0501, 0601A etc.)
            cmdDict.Add(CommandId.SetLaserPid, new CommandInfo("slpid", "Set Laser PID Constants", true, true));
            cmdDict.Add(CommandId.GetLaserPid, new CommandInfo("glpid?", "Get Laser PID Constants", true, true));

            cmdDict.Add(CommandId.SysRes, new CommandInfo("SysRes", "Reset Target", true, true));
            cmdDict.Add(CommandId.EnableDebugMessages, new CommandInfo("edm", "Enable/disable debug messages", true, true));
            cmdDict.Add(CommandId.CalibrateLdCurr, new CommandInfo("cldct", "Calibrate Laser Diode Current.", true, true));
            cmdDict.Add(CommandId.EnableCalibrateLdCurr, new CommandInfo("ecldct", "Enable Calibrate Laser Diode Current.", true, true));
            cmdDict.Add(CommandId.GetCalibrateLdCurr, new CommandInfo("gcldct?", "Get Calibrate Laser Diode Current State.", true, true));
            cmdDict.Add(CommandId.SetCmdName, new CommandInfo("scn", "Set Command Name.", true, true, true));
            cmdDict.Add(CommandId.GetCmdName, new CommandInfo("gcn?", "Get Command Name.", true, true));

            cmdDict.Add(CommandId.SpecialCommand, new CommandInfo(":", "Special Command.", true, true));
        }

        /// <summary>
        /// Determine if a given command requires an authentication key stroke
        /// </summary>
        /// <param name="commandId">The CommandId of the command to lookup</param>
        /// <returns>True if the command will require authentication.</returns>
        public bool NeedsAuth(CommandId commandId)
        {
            CommandInfo cmdInfo;

            // An unknown id, or one missing from the table, never requires authentication.
            return (cmdDict.TryGetValue(commandId, out cmdInfo) && cmdInfo.NeedsAuth);
        }

        /// <summary>
        /// Determine if a given string represents a command that requires
        /// authentication.
        /// </summary>
        /// <param name="cmd">The command string to lookup</param>
        /// <returns>True if the command will require authentication.</returns>
        public bool NeedsAuth(string cmd)
        {
            string s, rs;
            ParseToKeyAndArgs(cmd, out s, out rs);
            CommandId k = FindKey(s);

            return NeedsAuth(k);
        }

        /// <summary>
        /// Determine if the given command will alter the laser settings and require
        /// the program to read the setpoints after sending the command
        /// </summary>
        /// <param name="commandId">The CommandId of the command to lookup</param>
        /// <returns>True if the command alters the laser settings</returns>
        public bool NeedsUpdateSetPoints(CommandId commandId)
        {
            CommandInfo cmdInfo;

            // An id that is not in the table returns false, so no set-point refresh is triggered
            // for it.
            return (cmdDict.TryGetValue(commandId, out cmdInfo) && cmdInfo.ReadAllSetpoints);
        }

        /// <summary>
        /// Determine if a given string represents a command that requires
        /// reading all the set points after sending the command
        /// </summary>
        /// <param name="cmd">The command string to lookup</param>
        /// <returns>True if the command alters the laser settings</returns>
        public bool NeedsUpdateSetPoints(string cmd)
        {
            string s, rs;
            ParseToKeyAndArgs(cmd, out s, out rs);
            CommandId k = FindKey(s);

            return NeedsUpdateSetPoints(k);
        }

        /// <summary>
        /// Return a list of the commands supported by the laser
        /// </summary>
        /// <returns>List of commands supported by the laser</returns>
        public ICollection<CommandInfo> GetCommandList()
        {
            // This returns the live value collection of the shared static table, not a copy.
            return cmdDict.Values;
        }
        #endregion // Dictionary

        #region Events
        /// <summary>
        /// Hook the program up to this event to get called when the laser state changes
        /// passes down a LaserUpdatedEvent with the data received from the laser.
        /// </summary>
        public event EventHandler<LaserUpdatedEvent> LaserUpdatedEvent;

        /// <summary>
        /// Hook the program up to this event to get notified when the laser serial port
        /// is closed caused by an error.
        /// </summary>
        public event EventHandler<SerialPortClosedEvent> SerialPortClosedEvent;

        /// <summary>
        /// Data was received from the laser, handle it
        /// </summary>
        /// <param name="sender">Where the data came from, not used</param>
        /// <param name="e">The data from the laser</param>
        private void SerialPort_DataReceived(object sender, SerialEvent e)
        {
            // This runs on whatever thread the serial handler raises its event on, which is why
            // every stored value goes through a lock.
            this.ProcessResponse(e.Response);
        }

        /// <summary>
        /// Serial port was closed because of an error while communicating with the laser.
        /// </summary>
        /// <param name="sender">Where the event came from, not used</param>
        /// <param name="e">SerialPortClosed</param>
        private void SerialPort_Closed(object sender, SerialPortClosed e)
        {
            // The timer is stopped first, then listeners are told. The event sender is null.
            Disconnect();
            if (SerialPortClosedEvent != null)
            {
                SerialPortClosedEvent(null, new SerialPortClosedEvent());
            }
        }

        /// <summary>
        /// Time to make some new requests of the laser
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        protected virtual void timerComm_Tick(object sender, EventArgs e)
        {
            // System.Timers.Timer can still deliver an Elapsed call that was already queued when
            // Enabled was set to false. This check drops such a late tick so no commands go out
            // after Disconnect.
            if (!this.timerComm.Enabled)
            {
                return;
            }
            // A full refresh runs only when GetValues was raised by Connect, a setting change, or
            // GetSetPoints. Every other tick sends only "ra?" to keep polling traffic small.
            if (GetValues)
            {
                // The flag is cleared before sending, not after. A setter that raises it again
                // while this batch is going out therefore triggers a second full refresh on the
                // next tick instead of being lost.
                GetValues = false;

                // Each send aborts the rest of the batch on failure, for example when the port is
                // no longer open. The flag is already cleared by then, so the remaining queries
                // are only retried once something raises GetValues again.
                if (!this.SendCommand(CommandId.AreYouThere, "")) return;
                if (!this.SendCommand(CommandId.ReadAllSetPoints, "")) return;
                if (!this.SendCommand(CommandId.GetSerialNumber, "")) return;
                if (!this.SendCommand(CommandId.GetCmdName, "")) return;
                if (!this.SendCommand(CommandId.GetFirmwareVersion, "")) return;
                if (!this.SendCommand(CommandId.GetFirmwareDate, "")) return;
                if (!this.SendCommand(CommandId.GetFirmwareBuildDate, "")) return;
                if (!this.SendCommand(CommandId.GetOperatingHours, "")) return;
                if (!this.SendCommand(CommandId.GetMaxLaserCurrent, "")) return;
                if (!this.SendCommand(CommandId.GetLaserPid, "")) return;
                if (!this.SendCommand(CommandId.GetMaxLaserPower, "")) return;

                // The operating hours were just requested as part of the batch, so the separate 20
                // s hours query is pushed back. This avoids asking twice in a row.
                this.timeOfNextGoh = DateTime.Now.AddSeconds(20);
            }

            // "ra?" is sent on every tick, every pollInterval ms (600 by default). If it cannot be
            // sent, the hours check below is skipped for this tick as well.
            if (!this.SendCommand(CommandId.ReadAll, "")) return;

            // Operating hours change slowly, so they are read at most once every 20 s rather than
            // every tick. With a 600 ms interval that is roughly one tick in 34.
            if (DateTime.Now >= timeOfNextGoh)
            {
                this.timeOfNextGoh = DateTime.Now.AddSeconds(20);
                this.SendCommand(CommandId.GetOperatingHours, "");
            }
        }
        #endregion // Events
    } // class LaserCommon
} // namespace
