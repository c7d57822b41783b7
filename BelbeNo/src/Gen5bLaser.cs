/*
 * Drives one laser controller model over a serial link: it builds its command table, polls the
 * device on a timer, parses its space-separated replies into shared state, and saves that state as
 * a replayable command file. The base class LaserCommon is given the serial handler and the value
 * 5. Replies flow from ProcessResponse and the overridden read-all parsers into properties and the
 * tecs array, guarded by valueLock and tecs.SyncRoot. A SetAdChannels reply sets a flag. The next
 * idle timer tick then requests the channel map and threshold. A valid GetAdChannels reply
 * replaces the map, which SaveCommand writes back as an "sadch" line.
 */
using SelraTo.Laser;
using System;
using System.Globalization;
using System.IO;

namespace BelbeNo
{
    public class Gen5bLaser : LaserCommon
    {
        #region Enumerations
        /// <summary>
        /// Field indices into the space-split read-all reply. TEC_TEMP and TEC_DRIVE are bases: TEC
        /// i is read at base + i. The gap of five between them leaves room for five TECs before the
        /// drives. The highest index is 20, which is why ParseReadAllResponse requires exactly 21
        /// fields.
        /// </summary>
        private enum ReadAllOffset
        {
            TEC_TEMP = 0,
            TEC_DRIVE = 5,
            LASER_CURRENT = 10,
            LASER_POWER = 11,
            LASER_DIODE_V = 12,
            RMS_VOLTAGE = 13,
            RMS_PERCENTAGE = 14,
            LASER_PDIODE_V = 15,
            LED_BITS = 16,
            LASER_OP_MODE = 17,
            AUTOSTART_MODE = 18,
            /// <summary>
            /// A single integer packing per-TEC fault nibbles, a laser fault nibble and per-TEC
            /// running bits. It is unpacked at the end of ParseReadAllResponse.
            /// </summary>
            TEC_LASER_FAULT = 19,
            LASER_REPETITION_RATE = 20,
        }

        /// <summary>
        /// Field indices into the space-split read-all-setpoints reply. The PID block starts at 6
        /// and runs to 20, which is 15 fields, or three gains for each of five TECs. The highest
        /// index is 32, so a valid reply has exactly 33 fields.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            TEC_TEMP_SETPOINT = 0,
            FLAGS = 5,
            TEC_PID = 6,
            LASER_CURRENT_SETPOINT = 21,
            LASER_POWER_SETPOINT = 22,
            LASER_WARMUP_CURR = 23,
            LASER_WARMUP_DELAY = 24,
            TEC_DELTA = 25,
            LASER_REPETITION_RATE_SETPOINT = 26,
            LASER_HIGH_CURRENT = 27,
            LASER_LOW_CURRENT = 28,
            LASER_BURST_TIME_ON = 29,
            LASER_BURST_TIME_OFF = 30,
            LASER_SS_CURRENT_BASE = 31,
            LASER_SS_CURRENT_PULSE = 32,
        }
        #endregion

        //
        // Private Members
        //
        private string[] adChMap;
        /// <summary>
        /// Set by a SetAdChannels reply and cleared when the timer sends the follow-up requests.
        /// </summary>
        private bool getAdChMapEtc = false;
        /// <summary>
        /// Fixed channel count. A GetAdChannels reply must have exactly this many fields to be
        /// accepted.
        /// </summary>
        private readonly int numOfAdChannels = 8;
        /// <summary>
        /// Proportional gain of the repetition-rate PID. It is filled from a "glrpid?" reply by
        /// ParseGetLaserRepetitionRatePidResponse and written out by SaveCommand on the "slrpid"
        /// line.
        /// </summary>
        protected float ldRKp;
        /// <summary>
        /// Integral gain of the repetition-rate PID. It is set together with ldRKp from the same
        /// two-field reply.
        /// </summary>
        protected float ldRKi;
        //
        // Constructors
        //
        public Gen5bLaser()
            : this(new SerialHandler())
        { }

        /// <summary>
        /// Fills the channel map with empty strings, so the map is never null and always has
        /// NumOfAdChannels entries. Before any GetAdChannels reply arrives, SaveCommand writes
        /// "sadch" followed by eight spaces.
        /// </summary>
        public Gen5bLaser(SerialHandler sh)
            : base(sh, 5)
        {
            // The array is sized from NumOfAdChannels (8). The GetAdChannels parser only accepts
            // replies of that same length, so SaveCommand's indexed loop stays in range.
            AdChMap = new string[NumOfAdChannels];

            for (int i = 0; i < NumOfAdChannels; i++)
            {
                AdChMap[i] = "";
            }
        }

        //
        // Private properties
        //
        private string[] AdChMap
        {
            // Returns the array reference itself. The lock covers only reading or swapping the
            // reference, not later reads of its elements by the caller.
            get
            {
                lock (valueLock)
                {
                    return adChMap;
                }
            }
            // Replaces the whole array rather than copying into the existing one. A caller that
            // already fetched the old array keeps seeing the old contents.
            set
            {
                lock (valueLock)
                {
                    adChMap = value;
                }
            }
        }

        /// <summary>
        /// Read by timerComm_Tick and set by ProcessResponse. Both sides go through valueLock.
        /// </summary>
        private bool GetAdChMapEtc
        {
            get
            {
                lock (valueLock)
                {
                    return getAdChMapEtc;
                }
            }
            set
            {
                lock (valueLock)
                {
                    getAdChMapEtc = value;
                }
            }
        }
        /// <summary>
        /// The backing field is readonly and fixed at 8, so this always returns 8.
        /// </summary>
        private int NumOfAdChannels
        {
            get
            {
                lock (valueLock)
                {
                    return numOfAdChannels;
                }
            }
        }

        /// <summary>
        /// Public read of the repetition-rate integral gain. Only this class and subclasses can set
        /// it.
        /// </summary>
        public float LdRKi
        {
            get 
            {
                lock (valueLock)
                {
                    return ldRKi;
                }
            }
            protected set
            {
                lock (valueLock)
                {
                    ldRKi = value;
                }
            }
        }

        /// <summary>
        /// Public read of the repetition-rate proportional gain. Only this class and subclasses can
        /// set it.
        /// </summary>
        public float LdRKp
        {
            get
            {
                lock (valueLock)
                {
                    return ldRKp;
                }
            }
            protected set
            {
                lock (valueLock)
                {
                    ldRKp = value;
                }
            }
        }

        //
        // Protected methods
        //
        protected override void ParseGetSerialNumberResponse(string resp)
        {
            // Stores the reply text unchanged, with no splitting or trimming. SaveCommand copies
            // it into the file header.
            SerialNumber = resp;
        }

        /// <summary>
        /// Expects exactly two space-separated fields, "Kp Ki". For example, "0.5 0.02" gives ldRKp
        /// 0.5 and ldRKi 0.02. Any other field count, such as an extra trailing space, leaves both
        /// gains unchanged.
        /// </summary>
        protected void ParseGetLaserRepetitionRatePidResponse(string resp)
        {
            if (resp.Split(' ').Length == 2)
            {
                string[] parsedResp = resp.Split(' ');

                // Both gains are stored inside one valueLock block, so a reader using LdRKp and
                // LdRKi under the same lock never sees one new gain paired with one old gain.
                lock (valueLock)
                {
                    float val;

                    // The out variable is reassigned by each call before being stored, so the
                    // second field cannot inherit the first field's value.
                    base.ParseFloatResponse(parsedResp[0], out val);
                    ldRKp = val;
                    base.ParseFloatResponse(parsedResp[1], out val);
                    ldRKi = val;
                }
            }
        }

        /// <summary>
        /// Dispatches each field of a read-all reply to its single-value parser or decodes it in
        /// place. Fields are located only through ReadAllOffset.
        /// </summary>
        protected override void ParseReadAllResponse(string resp)
        {
            // Splitting on a single space keeps empty entries. A doubled space therefore adds a
            // field and makes the count check below fail.
            string[] respParsed = resp.Split(' ');
            int val;
            int flag;

            // Any reply without exactly 21 fields is ignored as a whole, and no state is changed.
            if (respParsed.Length == 21)
            {
                // TEC temperatures come from fields 0, 1, 2 and so on, one per element of tecs.
                for (int i = 0; i < tecs.Length; i++)
                {
                    ParseReadTempResponse(respParsed[(int)ReadAllOffset.TEC_TEMP + i], i);
                }

                // TEC drives start at field 5, so TEC1's drive is field 5 and TEC2's is field 6.
                for (int i = 0; i < tecs.Length; i++)
                {
                    ParseReadDriveResponse(respParsed[(int)ReadAllOffset.TEC_DRIVE + i], i);
                }

                ParseReadLaserCurrentResponse(respParsed[(int)ReadAllOffset.LASER_CURRENT]);
                ParseReadLaserPowerResponse(respParsed[(int)ReadAllOffset.LASER_POWER]);
                ParseReadLaserDiodeVoltageResponse(respParsed[(int)ReadAllOffset.LASER_DIODE_V]);
                ParseReadRmsVoltageResponse(respParsed[(int)ReadAllOffset.RMS_VOLTAGE]);
                ParseReadRmsPercentResponse(respParsed[(int)ReadAllOffset.RMS_PERCENTAGE]);
                ParseReadPhotoDiodeVoltageResponse(respParsed[(int)ReadAllOffset.LASER_PDIODE_V]);
                ParseReadLaserRepetitionRateResponse(respParsed[(int)ReadAllOffset.LASER_REPETITION_RATE]);

                // LedBits and OperatingMode change only when their field parses as an integer.
                // Otherwise the previous value stays.
                if (Int32.TryParse(respParsed[(int)ReadAllOffset.LED_BITS], out val))
                {
                    LedBits = val;
                }

                if (Int32.TryParse(respParsed[(int)ReadAllOffset.LASER_OP_MODE], out val))
                {
                    OperatingMode = val;
                }
                // The field is matched as exact text. "0" through "3" set exactly one of the four
                // mode flags. "4" clears all four. Any other text, including "00", leaves the
                // flags as they were.
                if (respParsed[(int)ReadAllOffset.AUTOSTART_MODE].Equals("0"))
                {
                    ConstantCurrent = true;
                    ConstantPower = false;
                    ConstantRepetitionRate = false;
                    BurstMode = false;
                }
                else if (respParsed[(int)ReadAllOffset.AUTOSTART_MODE].Equals("1"))
                {
                    ConstantCurrent = false;
                    ConstantPower = true;
                    ConstantRepetitionRate = false;
                    BurstMode = false;
                }
                else if (respParsed[(int)ReadAllOffset.AUTOSTART_MODE].Equals("2"))
                {
                    ConstantCurrent = false;
                    ConstantPower = false;
                    ConstantRepetitionRate = true;
                    BurstMode = false;
                } 
                else if (respParsed[(int)ReadAllOffset.AUTOSTART_MODE].Equals("3"))
                {
                    ConstantCurrent = false;
                    ConstantPower = false;
                    ConstantRepetitionRate = false;
                    BurstMode = true;
                } 
                else if (respParsed[(int)ReadAllOffset.AUTOSTART_MODE].Equals("4"))
                {
                    ConstantCurrent = false;
                    ConstantPower = false;
                    ConstantRepetitionRate = false;
                    BurstMode = false;
                }

                // Decodes the packed field from the low bits up: one 4-bit fault per TEC, then a
                // 4-bit laser fault, then one running bit per TEC. With five TECs, 0x1300002 gives
                // TEC1 fault 2 and TEC2-TEC5 fault 0. The next nibble, 3, becomes LaserFault. The
                // remaining 0x1 marks only TEC1 as running.
                if (Int32.TryParse(respParsed[(int)ReadAllOffset.TEC_LASER_FAULT], out val))
                {
                    // Faults, the laser fault and running states are all written under
                    // tecs.SyncRoot. Anything else locking that root sees them updated as one
                    // step.
                    lock (tecs.SyncRoot)
                    {
                        for (int i = 0; i < tecs.Length; i++)
                        {
                            int f = val & 0xf;
                            tecs[i].Fault = f;
                            // Shifting after each nibble brings the next TEC's fault into the low
                            // four bits, so the same 0xf mask works for every TEC.
                            val >>= 4;
                        }
                        flag = val & 0xf;
                        LaserFault = flag;
                        val >>= 4;

                        for (int i = 0; i < tecs.Length; i++)
                        {
                            tecs[i].Running = ((val & (1 << i)) != 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses a read-all-setpoints reply laid out by ReadAllSetPointsOffset. A reply without
        /// exactly 33 fields changes nothing.
        /// </summary>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            string[] respParsed = resp.Split(' ');
            int val;

            if (respParsed.Length == 33)
            {
                for (int i = 0; i < tecs.Length; i++)
                {
                    // TEC temperature setpoints occupy fields 0 through tecs.Length - 1.
                    ParseGetTempResponse(respParsed[i + (int)ReadAllSetPointsOffset.TEC_TEMP_SETPOINT], i);
                }

                // The TryParse result is not checked. On failure val is 0, so every enable flag,
                // AutoStart, Cdrh and DirectInput below become false.
                Int32.TryParse(respParsed[(int)ReadAllSetPointsOffset.FLAGS], out val);
                lock (tecs.SyncRoot)
                {
                    // Bits 0-4 map to TEC1-TEC5 by fixed index, so tecs must hold at least five
                    // elements. For example, 0x65 enables TEC1 and TEC3 and sets AutoStart and
                    // Cdrh, while DirectInput stays false.
                    tecs[0].Enabled = (val & 0x01) != 0x0;
                    tecs[1].Enabled = (val & 0x02) != 0x0;
                    tecs[2].Enabled = (val & 0x04) != 0x0;
                    tecs[3].Enabled = (val & 0x08) != 0x0;
                    tecs[4].Enabled = (val & 0x10) != 0x0;
                }
                AutoStart = (val & 0x20) != 0x0;
                Cdrh = (val & 0x40) != 0x0;
                DirectInput = (val & 0x80) != 0x0;

                for (int i = 0; i < tecs.Length; i++)
                {
                    // Each TEC's Kp, Ki and Kd are read from three consecutive fields starting at
                    // TEC_PID (6), so TEC2 reads fields 9-11.
                    ParseGetPidResponse(respParsed, (int)ReadAllSetPointsOffset.TEC_PID + 3 * i, i);
                }

                // The remaining setpoints are single fields at indices 21 to 32. Each is looked up
                // by its named offset, so the call order does not matter.
                ParseGetLaserCurrentResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);
                ParseGetLaserPowerResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);
                ParseGetWarmUpCurrentResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_WARMUP_CURR]);
                ParseGetWarmUpTimeResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_WARMUP_DELAY]);
                ParseGetDeltaTempResponse(respParsed[(int)ReadAllSetPointsOffset.TEC_DELTA]);
                ParseGetLaserRepetitionRateResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_REPETITION_RATE_SETPOINT]);
                ParseGetLowLaserCurrentResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_LOW_CURRENT]);
                ParseGetHighLaserCurrentResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_HIGH_CURRENT]);
                ParseGetNumberOfTicksLaserOnResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_BURST_TIME_ON]);
                ParseGetNumberOfTicksLaserOffResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_BURST_TIME_OFF]);
                ParseGetCurrentBaseLevelResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_SS_CURRENT_BASE]);
                ParseGetPulseCurrentResponse(respParsed[(int)ReadAllSetPointsOffset.LASER_SS_CURRENT_PULSE]);
            }
        }

        /// <summary>
        /// The base class handles its own command ids first. The switch then covers the replies
        /// specific to this class, and all other ids fall through to default.
        /// </summary>
        protected override void ProcessResponse(CommandResponse resp)
        {
            base.ProcessResponse(resp);

            switch(resp.CommandId)
            {
                case CommandId.GetLaserRepetitionRatePid:
                    ParseGetLaserRepetitionRatePidResponse(resp.Resp);
                    break;

                case CommandId.SetAdChannels:
                    // A SetAdChannels reply schedules a channel-map and threshold fetch on the next
                    // idle poll tick instead of sending it from the response path.
                    GetAdChMapEtc = true;
                    break;
                    
                // Checks for a substring, not equality. TecLdCalibrated is false whenever the text
                // 22620 appears anywhere in the reply, and true otherwise.
                case CommandId.GetTecLdThreshold:
                    TecLdCalibrated = !resp.Resp.Contains("22620");
                    break;

                case CommandId.GetAdChannels:
                    // The map is replaced only when the reply splits into exactly eight fields. A
                    // short, long or double-spaced reply keeps the previous map.
                    if (resp.Resp.Split(' ').Length == NumOfAdChannels)
                    {
                        AdChMap = resp.Resp.Split(' ');
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Queues the periodic status requests for this model, then lets the base tick add its own
        /// requests.
        /// </summary>
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            // Nothing is queued while the timer is disabled, even if a tick still arrives.
            if (!timerComm.Enabled)
            {
                return;
            }

            // Polling happens only when the serial queue is empty, so requests do not accumulate
            // when the device replies slowly. If the queue is non-empty, the whole tick is
            // skipped, including the base tick.
            if (serialHandler.QueueSize == 0)
            {
                // While GetValues is true, max-drive, repetition-rate and repetition-rate PID
                // requests are queued on every idle tick.
                if (GetValues)
                {
                    SendCommand(CommandId.GetTec1MaxDrive);
                    SendCommand(CommandId.GetTec2MaxDrive);
                    SendCommand(CommandId.GetTec3MaxDrive);
                    SendCommand(CommandId.GetTec4MaxDrive);
                    SendCommand(CommandId.GetTec5MaxDrive);
                    SendCommand(CommandId.GetLaserRepetitionRate);
                    SendCommand(CommandId.GetMaxLaserRepetitionRate);
                    SendCommand(CommandId.GetLaserRepetitionRatePid);
                }

                if (GetAdChMapEtc)
                {
                    // The flag is cleared before sending, so the map fetch happens once per
                    // SetAdChannels reply rather than on every tick.
                    GetAdChMapEtc = false;
                    // The GetAdChannels reply refreshes AdChMap. The GetTecLdThreshold reply
                    // updates TecLdCalibrated.
                    SendCommand(CommandId.GetAdChannels);
                    SendCommand(CommandId.GetTecLdThreshold);
                }

                // The enable states and the "rnev?" reading are requested on every idle tick.
                SendCommand(CommandId.GetTec1EnabledState);
                SendCommand(CommandId.GetTec2EnabledState);
                SendCommand(CommandId.GetTec3EnabledState);
                SendCommand(CommandId.GetTec4EnabledState);
                SendCommand(CommandId.GetTec5EnabledState);
                SendCommand(CommandId.ReadNeVolt);

                // Called last, so the base class's requests are queued after the ones above.
                base.timerComm_Tick(sender, e);
            }
        }

        /// <summary>
        /// Writes the current settings as a text file. Lines starting with % are comments, and
        /// every other line uses a command string registered in BuildDictionary, such as "slrpid",
        /// "sadch" or "stec1t". Returns true with an empty message on success. Any exception
        /// returns false with the exception's message, and the file may then hold only part of the
        /// content.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            // This local hides the tecs field, so the loops below read the array returned by
            // GetTecs.
            Tec[] tecs;

            try
            {
                using (StreamWriter sw = new StreamWriter(commandFilePath))
                {
                    tecs = GetTecs();

                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    sw.WriteLine("%");
                    // DateTime.Now is formatted with the current culture. It appears only in a %
                    // comment line.
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine();

                    sw.WriteLine("% Set max laser diode current.");
                    // Numbers are formatted with the en-US culture so the decimal separator is
                    // always a dot. For example, 1.5 is written as "1.5" even on a machine whose
                    // culture uses commas.
                    sw.WriteLine("smlc {0}", MaxLaserCurrent.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% Laser PID settings.");
                    sw.WriteLine("slpid {0} {1}", LdKp.ToString(new CultureInfo("en-US")), LdKi.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Repetition rate PID settings.");
                    sw.WriteLine("slrpid {0} {1}", LdRKp.ToString(new CultureInfo("en-US")), LdRKi.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% Maximum laser power (mW).");
                    sw.WriteLine("smlp {0}", MaxLaserPower.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% Maximum laser repetition rate.");
                    sw.WriteLine("smlf {0}", LaserRepetitionRateMax.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% ADC channel mapping.");
                    // Writes "sadch" and then each of the eight map entries after a space. Empty
                    // entries leave only the separating spaces.
                    sw.Write("sadch");
                    for (int i = 0; i < NumOfAdChannels; i++)
                    {
                        sw.Write(" {0}", AdChMap[i]);
                    }
                    sw.WriteLine();
                    sw.WriteLine();

                    sw.WriteLine("% Laser Current Set Point (A).");
                    sw.WriteLine("slc {0}", LaserCurrentSetPoint.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Power Set Point (mW).");
                    sw.WriteLine("slp {0}", LaserPowerSetPoint.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Autostart Warm Up Current Set Point (A).");
                    sw.WriteLine("sawuc {0}", WarmUpCurrent.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% Laser Warm Up Delay setting (s).");
                    sw.WriteLine("swud {0}", WarmUpTime.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% TEC delta setting (C).");
                    sw.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new CultureInfo("en-US")));
                    sw.WriteLine();

                    sw.WriteLine("% TEC PID Settings.");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // One "spidtecN Kp Ki Kd" line per TEC, with N counted from 1.
                        sw.WriteLine("spidtec{0} {1} {2} {3}",
                            i + 1,
                            (tecs[i].Kp).ToString(new CultureInfo("en-US")),
                            (tecs[i].Ki).ToString(new CultureInfo("en-US")),
                            (tecs[i].Kd).ToString(new CultureInfo("en-US"))
                            );
                    }
                    sw.WriteLine();

                    sw.WriteLine("% TEC Temperature Set Points (C).");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // Produces lines such as "stec1t 25", with the TEC number built into the
                        // command string.
                        sw.WriteLine("stec" + (i + 1) + "t {0}",
                            tecs[i].SetPoint.ToString(new CultureInfo("en-US")));
                    }
                    sw.WriteLine();

                    sw.WriteLine("% TEC Max Drive (%).");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // Produces lines such as "st1md 80", the per-TEC max drive command.
                        sw.WriteLine("st" + (i + 1) + "md {0}", tecs[i].MaxDrive.ToString(new CultureInfo("en-US")));
                    }
                    sw.WriteLine();

                    sw.WriteLine("% TEC Enabled States.");
                    for (int i = 0; i < tecs.Length; i++)
                    {
                        // Emits "etecN" or "dtecN", matching the EnableTecN and DisableTecN
                        // commands registered below.
                        sw.WriteLine("{0}tec" + (i + 1),
                            tecs[i].Enabled ? 'e' : 'd'
                        );
                    }
                    sw.WriteLine();

                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // Writes the bare enable or disable command. Both strings are registered
                    // commands, for example "e5vdis" and "d5vdis" in BuildDictionary.
                    sw.WriteLine(Cdrh ? "eks" : "dks");
                    sw.WriteLine();

                    sw.WriteLine("% Direct Input Enabled State (d5vdis = disabled, e5vdis = enabled).");
                    sw.WriteLine(DirectInput ? "e5vdis" : "d5vdis");
                    sw.WriteLine();

                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    sw.WriteLine(AutoStart ? "ea" : "da");
                    sw.WriteLine();
                    sw.WriteLine();

                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }

            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Adds this model's commands on top of the base table. Dictionary.Add throws on a
        /// duplicate key, so none of these ids may already be registered by base.BuildDictionary.
        /// </summary>
        protected override void BuildDictionary()
        {
            base.BuildDictionary();

            // Query commands end in "?". The matching set commands use the same stem without the
            // leading "g" and without "?".
            cmdDict.Add(CommandId.GetPidForTec1, new CommandInfo("gpidtec1?", "Get PID parameters for TEC1.", true, true));
            cmdDict.Add(CommandId.GetPidForTec2, new CommandInfo("gpidtec2?", "Get PID parameters for TEC2.", true, true));
            cmdDict.Add(CommandId.GetPidForTec3, new CommandInfo("gpidtec3?", "Get PID parameters for TEC3.", true, true));
            cmdDict.Add(CommandId.GetPidForTec4, new CommandInfo("gpidtec4?", "Get PID parameters for TEC4.", true, true));
            cmdDict.Add(CommandId.GetPidForTec5, new CommandInfo("gpidtec5?", "Get PID parameters for TEC5.", true, true));

            cmdDict.Add(CommandId.SetPidForTec1, new CommandInfo("spidtec1", "Set PID parameters for TEC1.", true, true));
            cmdDict.Add(CommandId.SetPidForTec2, new CommandInfo("spidtec2", "Set PID parameters for TEC2.", true, true));
            cmdDict.Add(CommandId.SetPidForTec3, new CommandInfo("spidtec3", "Set PID parameters for TEC3.", true, true));
            cmdDict.Add(CommandId.SetPidForTec4, new CommandInfo("spidtec4", "Set PID parameters for TEC4.", true, true));
            cmdDict.Add(CommandId.SetPidForTec5, new CommandInfo("spidtec5", "Set PID parameters for TEC5.", true, true));

            cmdDict.Add(CommandId.SetTec1Temperature, new CommandInfo("stec1t", "Set TEC1 temperature.", true, true, true));
            cmdDict.Add(CommandId.SetTec2Temperature, new CommandInfo("stec2t", "Set TEC2 temperature.", true, true, true));
            cmdDict.Add(CommandId.SetTec3Temperature, new CommandInfo("stec3t", "Set TEC3 temperature.", true, true, true));
            cmdDict.Add(CommandId.SetTec4Temperature, new CommandInfo("stec4t", "Set TEC4 temperature.", true, true, true));
            cmdDict.Add(CommandId.SetTec5Temperature, new CommandInfo("stec5t", "Set TEC5 temperature.", true, true, true));

            cmdDict.Add(CommandId.GetTec1Temperature, new CommandInfo("gtec1t?", "Get TEC1 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec2Temperature, new CommandInfo("gtec2t?", "Get TEC2 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec3Temperature, new CommandInfo("gtec3t?", "Get TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec4Temperature, new CommandInfo("gtec4t?", "Get TEC4 temperature.", true, true));
            cmdDict.Add(CommandId.GetTec5Temperature, new CommandInfo("gtec5t?", "Get TEC5 temperature.", true, true));

            cmdDict.Add(CommandId.ReadTec1Temperature, new CommandInfo("rtec1t?", "Read TEC1 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec2Temperature, new CommandInfo("rtec2t?", "Read TEC2 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec3Temperature, new CommandInfo("rtec3t?", "Read TEC3 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec4Temperature, new CommandInfo("rtec4t?", "Read TEC4 temperature.", true, true));
            cmdDict.Add(CommandId.ReadTec5Temperature, new CommandInfo("rtec5t?", "Read TEC5 temperature.", true, true));

            cmdDict.Add(CommandId.DisableTec1, new CommandInfo("dtec1", "Disable TEC1.", true, true, true));
            cmdDict.Add(CommandId.DisableTec2, new CommandInfo("dtec2", "Disable TEC2.", true, true, true));
            cmdDict.Add(CommandId.DisableTec3, new CommandInfo("dtec3", "Disable TEC3.", true, true, true));
            cmdDict.Add(CommandId.DisableTec4, new CommandInfo("dtec4", "Disable TEC4.", true, true, true));
            cmdDict.Add(CommandId.DisableTec5, new CommandInfo("dtec5", "Disable TEC5.", true, true, true));

            cmdDict.Add(CommandId.EnableTec1, new CommandInfo("etec1", "Enable TEC1.", true, true, true));
            cmdDict.Add(CommandId.EnableTec2, new CommandInfo("etec2", "Enable TEC2.", true, true, true));
            cmdDict.Add(CommandId.EnableTec3, new CommandInfo("etec3", "Enable TEC3.", true, true, true));
            cmdDict.Add(CommandId.EnableTec4, new CommandInfo("etec4", "Enable TEC4.", true, true, true));
            cmdDict.Add(CommandId.EnableTec5, new CommandInfo("etec5", "Enable TEC5.", true, true, true));

            cmdDict.Add(CommandId.GetTec1EnabledState, new CommandInfo("gtec1es?", "Get TEC1 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec2EnabledState, new CommandInfo("gtec2es?", "Get TEC2 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec3EnabledState, new CommandInfo("gtec3es?", "Get TEC3 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec4EnabledState, new CommandInfo("gtec4es?", "Get TEC4 enable state.", true, true));
            cmdDict.Add(CommandId.GetTec5EnabledState, new CommandInfo("gtec5es?", "Get TEC5 enable state.", true, true));

            cmdDict.Add(CommandId.RunTec1, new CommandInfo("rtec1", "Run TEC1.", true, true, true));
            cmdDict.Add(CommandId.RunTec2, new CommandInfo("rtec2", "Run TEC2.", true, true, true));
            cmdDict.Add(CommandId.RunTec3, new CommandInfo("rtec3", "Run TEC3.", true, true, true));
            cmdDict.Add(CommandId.RunTec4, new CommandInfo("rtec4", "Run TEC4.", true, true, true));
            cmdDict.Add(CommandId.RunTec5, new CommandInfo("rtec5", "Run TEC5.", true, true, true));

            cmdDict.Add(CommandId.StopTec1, new CommandInfo("stec1", "Stop TEC1.", true, true, true));
            cmdDict.Add(CommandId.StopTec2, new CommandInfo("stec2", "Stop TEC2.", true, true, true));
            cmdDict.Add(CommandId.StopTec3, new CommandInfo("stec3", "Stop TEC3.", true, true, true));
            cmdDict.Add(CommandId.StopTec4, new CommandInfo("stec4", "Stop TEC4.", true, true, true));
            cmdDict.Add(CommandId.StopTec5, new CommandInfo("stec5", "Stop TEC5.", true, true, true));

            // These three Run/Stop entries use command strings unlike the per-TEC "rtecN" and
            // "stecN" pairs, and their first flag is false.
            cmdDict.Add(CommandId.RunStopTec2, new CommandInfo("xten", "Run/Stop TEC2.", false, true));
            cmdDict.Add(CommandId.RunStopTec3, new CommandInfo("t2en", "Run/Stop TEC3.", false, true));
            cmdDict.Add(CommandId.RunStopTec4, new CommandInfo("lten", "Run/Stop TEC4.", false, true));

            cmdDict.Add(CommandId.GetTec1RunState, new CommandInfo("gtec1rs?", "Get TEC1 run state.", true, true));
            cmdDict.Add(CommandId.GetTec2RunState, new CommandInfo("gtec2rs?", "Get TEC2 run state.", true, true));
            cmdDict.Add(CommandId.GetTec3RunState, new CommandInfo("gtec3rs?", "Get TEC3 run state.", true, true));
            cmdDict.Add(CommandId.GetTec4RunState, new CommandInfo("gtec4rs?", "Get TEC4 run state.", true, true));
            cmdDict.Add(CommandId.GetTec5RunState, new CommandInfo("gtec5rs?", "Get TEC5 run state.", true, true));

            cmdDict.Add(CommandId.ReadTec1Drive, new CommandInfo("rtec1drv?", "Read TEC1 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec2Drive, new CommandInfo("rtec2drv?", "Read TEC2 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec3Drive, new CommandInfo("rtec3drv?", "Read TEC3 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec4Drive, new CommandInfo("rtec4drv?", "Read TEC4 drive %.", true, true));
            cmdDict.Add(CommandId.ReadTec5Drive, new CommandInfo("rtec5drv?", "Read TEC5 drive %.", true, true));

            cmdDict.Add(CommandId.SetTec1MaxDrive, new CommandInfo("st1md", "Set TEC1 max drive (0-100%).", true, true, true));
            cmdDict.Add(CommandId.SetTec2MaxDrive, new CommandInfo("st2md", "Set TEC2 max drive (0-100%).", true, true, true));
            cmdDict.Add(CommandId.SetTec3MaxDrive, new CommandInfo("st3md", "Set TEC3 max drive (0-100%).", true, true, true));
            cmdDict.Add(CommandId.SetTec4MaxDrive, new CommandInfo("st4md", "Set TEC4 max drive (0-100%).", true, true, true));
            cmdDict.Add(CommandId.SetTec5MaxDrive, new CommandInfo("st5md", "Set TEC5 max drive (0-100%).", true, true, true));

            cmdDict.Add(CommandId.GetTec1MaxDrive, new CommandInfo("gt1md?", "Get TEC1 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec2MaxDrive, new CommandInfo("gt2md?", "Get TEC2 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec3MaxDrive, new CommandInfo("gt3md?", "Get TEC3 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec4MaxDrive, new CommandInfo("gt4md?", "Get TEC4 max drive.", true, true));
            cmdDict.Add(CommandId.GetTec5MaxDrive, new CommandInfo("gt5md?", "Get TEC5 max drive.", true, true));

            // "sadch" is also the line SaveCommand writes. A reply to it makes the next idle tick
            // send "gadch?" and "gt4th?".
            cmdDict.Add(CommandId.SetAdChannels, new CommandInfo("sadch", "Set ADC Channel Mapping.", true, true));
            cmdDict.Add(CommandId.GetAdChannels, new CommandInfo("gadch?", "Get ADC Channel Mapping.", true, true));

            cmdDict.Add(CommandId.EnableTeclLdThresholdCalibration, new CommandInfo("et4thc", "Enable TEC 4 Threshold Calibration.", true, true));
            cmdDict.Add(CommandId.ReadTecLdThreshold, new CommandInfo("rt4th?", "Read (just calibrated) TEC 4 Threshold.", true, true));
            cmdDict.Add(CommandId.SetTecLdThreshold, new CommandInfo("st4th", "Set TEC 4 Threshold.", true, true));
            // Its reply is checked in ProcessResponse to set TecLdCalibrated.
            cmdDict.Add(CommandId.GetTecLdThreshold, new CommandInfo("gt4th?", "Get TEC 4 Threshold.", true, true));
            cmdDict.Add(CommandId.GetTecLdDefaultThreshold, new CommandInfo("gt4dth?", "Get TEC 4 Default Threshold.", true, true));
            cmdDict.Add(CommandId.WriteFactoryDefaultLaserInfo, new CommandInfo("@wfdli", "Write factory default laser info.", true, true));

            cmdDict.Add(CommandId.Disable5VDirectInputStart, new CommandInfo("d5vdis", "Disable 5V direct input start.", true, true, true));
            cmdDict.Add(CommandId.Enable5VDirectInputStart, new CommandInfo("e5vdis", "Enable 5V direct input start.", true, true, true));

            cmdDict.Add(CommandId.EnableDisableDirectInput, new CommandInfo("@cobasdr", "Enable/disable direct control.", false, false));
            cmdDict.Add(CommandId.GetDirectInputEnableState, new CommandInfo("gdies?", "Get direct input enable state.", true, true));
            cmdDict.Add(CommandId.GetDirectInputEnableState2, new CommandInfo("@cobasdr?", "Get direct input enable state.", false, false));

            cmdDict.Add(CommandId.SetWarmUpDelay, new CommandInfo("swud", "Set warm up delay.", true, true));
            cmdDict.Add(CommandId.GetWarmUpDelay, new CommandInfo("gwud?", "Get warm up delay.", true, true));

            cmdDict.Add(CommandId.SetAutostartWarmUpCurrent, new CommandInfo("sawuc", "Set autostart warm up current.", true, true));
            cmdDict.Add(CommandId.GetAutostartWarmUpCurrent, new CommandInfo("gawuc?", "Get autostart warm up current.", true, true));

            cmdDict.Add(CommandId.SetAutostartFinalCurrent, new CommandInfo("safc", "Set autostart final up current.", true, true));
            cmdDict.Add(CommandId.GetAutostartFinalCurrent, new CommandInfo("gafc?", "Get autostart final current.", true, true));

            cmdDict.Add(CommandId.ReadLaserDiodeVoltage, new CommandInfo("rldv?", "Read laser diode voltage.", true, true));
            cmdDict.Add(CommandId.ReadRmsVoltage, new CommandInfo("rrv?", "Read RMS voltage.", true, true));
            cmdDict.Add(CommandId.ReadRmsPercent, new CommandInfo("rrp?", "Read RMS percent.", true, true));
            // This read is queued on every idle timer tick.
            cmdDict.Add(CommandId.ReadNeVolt, new CommandInfo("rnev?", "Read noise eater monitor voltage.", true, true));

            cmdDict.Add(CommandId.EnableS3, new CommandInfo("es3", "Enable S3 algorithm.", true, true));
            cmdDict.Add(CommandId.DisableS3, new CommandInfo("ds3", "Disable S3 algorithm.", true, true));
            cmdDict.Add(CommandId.GetS3, new CommandInfo("gs3?", "Get S3 enabled status.", true, true));

            cmdDict.Add(CommandId.TestCmd, new CommandInfo("test", "Test command.", true, true));
            cmdDict.Add(CommandId.GetIo, new CommandInfo("io?", "Get some info.", true, true));

            cmdDict.Add(CommandId.EnterConstantRepetitionRate, new CommandInfo("ecr", "Enter constant repetition rate", true, true, true));
            // EnterConstantRepetitionRate2 and EnterBurstMode2 share descriptions with their "e"
            // counterparts but have both first flags set to false.
            cmdDict.Add(CommandId.EnterConstantRepetitionRate2, new CommandInfo("cr", "Enter constant repetition rate", false, false, true));

            cmdDict.Add(CommandId.SetMaxLaserRepetitionRate, new CommandInfo("smlf", "Set Max Laser Repetition Rate", true, true, true));
            cmdDict.Add(CommandId.GetMaxLaserRepetitionRate, new CommandInfo("gmlf?", "Get Max Laser Repetition Rate", true, true));

            // The repetition-rate set and query commands have both first flags false, unlike the
            // max-rate pair above them.
            cmdDict.Add(CommandId.SetLaserRepetitionRate, new CommandInfo("slf", "Set Laser Repetition Rate", false, false, true));
            cmdDict.Add(CommandId.GetLaserRepetitionRate, new CommandInfo("glf?", "Get Laser Repetition Rate", false, false));
            cmdDict.Add(CommandId.ReadLaserRepetitionRate, new CommandInfo("rlf?", "Read Laser Repetition Rate", false, false));

            cmdDict.Add(CommandId.SetCalibrationPointHzPerVolt, new CommandInfo("scphv", "Set Calibration Point Hz per Volt", true, true));
            cmdDict.Add(CommandId.GetCalibrationPointHzPerVolt, new CommandInfo("gcphv?", "Get Calibration Point Hz per Volt", true, true));

            cmdDict.Add(CommandId.CalibrateHighRepetitionRate, new CommandInfo("chf", "Calibrate high repetition rate", true, true));
            cmdDict.Add(CommandId.CalibrateLowRepetitionRate, new CommandInfo("clf", "Calibrate low  repetition rate", true, true));

            cmdDict.Add(CommandId.EnterBurstMode, new CommandInfo("ebm", "Enter burst mode", true, true, true));
            cmdDict.Add(CommandId.EnterBurstMode2, new CommandInfo("bm", "Enter burst mode", false, false, true));
            cmdDict.Add(CommandId.SetNumberOfTicksLaserOn, new CommandInfo("stlon", "Set number of ticks laser ON", false, false));
            cmdDict.Add(CommandId.GetNumberOfTicksLaserOn, new CommandInfo("gtlon?", "Get number of ticks laser ON", false, false));
            cmdDict.Add(CommandId.SetNumberOfTicksLaserOff, new CommandInfo("stloff", "Set number of ticks laser OFF", false, false));
            cmdDict.Add(CommandId.GetNumberOfTicksLaserOff, new CommandInfo("gtloff?", "Get number of ticks laser OFF", false, false));

            cmdDict.Add(CommandId.SetLowLaserCurrent, new CommandInfo("silow", "Set the low laser current", false, false));
            cmdDict.Add(CommandId.GetLowLaserCurrent, new CommandInfo("gilow?", "Get the low laser current", false, false));
            cmdDict.Add(CommandId.SetHighLaserCurrent, new CommandInfo("sihigh", "Set the high laser current", false, false));
            cmdDict.Add(CommandId.GetHighLaserCurrent, new CommandInfo("gihigh?", "Get the high laser current", false, false));

            cmdDict.Add(CommandId.SetWavelength, new CommandInfo("swl", "Set wave length", false, false, true));
            cmdDict.Add(CommandId.GetWavelength, new CommandInfo("gwl?", "Get wave length", false, false));

            cmdDict.Add(CommandId.CalibrateHighPower, new CommandInfo("chp", "Calibrate high power", true, true));
            cmdDict.Add(CommandId.CalibrateLowPower, new CommandInfo("clp", "Calibrate low power", true, true));

            cmdDict.Add(CommandId.SetLaserRepetitionRatePid, new CommandInfo("slrpid", "Set Laser Repetition rate PID Constants", true, true));
            // Its two-field reply is parsed into LdRKp and LdRKi, and "slrpid" writes them back in
            // SaveCommand.
            cmdDict.Add(CommandId.GetLaserRepetitionRatePid, new CommandInfo("glrpid?", "Get Laser Repetition rate PID Constants", true, true));
        }
    }
}
