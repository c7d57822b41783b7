/*
 * Specializes the shared laser driver class for one board that talks over a serial link. It sets
 * the board's power and current limits, adds its own commands to the command table, and turns the
 * space-separated replies to the read-all and read-all-set-points queries into base-class
 * properties and entries of the shared tecs array. The first entry of tecs is only written while
 * its SyncRoot lock is held. On each poll timer tick it also queues three extra queries.
 * SaveCommand writes the current state to a text file of device commands, with lines starting with
 * % as comments.
 */
using System;
using System.IO;
using System.Globalization;

namespace SelraTo.Laser
{
    /// <summary>
    /// Class for a Synotia laser driver.
    /// </summary>
    public class Gen6Laser : LaserCommon
    {
        /// <summary>
        /// Create a new Synotia 06-01 Laser Driver object.
        /// </summary>
        /// <param name="sh">The SerialHandler for this object.</param>
        public Gen6Laser(SerialHandler sh)
            : base(sh, 1)
        {
            // These limits are set after the base constructor has run, so they replace any values
            // the base assigned.
            MaxLaserPower = 500;
            MaxLaserCalibrationPower = 500;
            MinLaserCurrent = 0.2F;
            MaxLaserCurrent = 500;
        }

        /// <summary>
        /// Chains to the other constructor with a new SerialHandler, so each driver made this way
        /// gets its own handler.
        /// </summary>
        public Gen6Laser() : this(new SerialHandler())
        {
        }

        #region Protected Members

        /// <summary>
        /// Indexes into response to "rall?" defines offset to item of interest.
        /// </summary>
        private enum ReadAllOffset
        {
            /// <summary>
            /// Members take the values 0 to 11 in declaration order, and each value is a field
            /// position in the reply. Reordering them changes which field each item is read from.
            /// The twelve members match the length check in ParseReadAllResponse.
            /// </summary>
            BASEPLATE_TEMP,
            BOARD_TEMP,
            TEC_TEMP,
            TEC_DRIVE,
            LASER_CURRENT,
            LASER_POWER,
            LASER_OP_MODE,
            AUTOSTART_MODE,
            TEC_FAULT,
            LASER_FAULT,
            TEC_RUNNING,
            MOD_SETTINGS
        };

        /// <summary>
        /// Indexes into response to "ralls?" defines offset to item of interest.
        /// </summary>
        private enum ReadAllSetPointsOffset
        {
            /// <summary>
            /// TEC_TEMP_SETPOINT is 0, FLAGS is 1 and TEC_PID is 2.
            /// </summary>
            TEC_TEMP_SETPOINT,
            FLAGS,
            TEC_PID,
            /// <summary>
            /// The explicit 5 leaves positions 3 and 4 unnamed. ParseGetPidResponse receives the
            /// whole array and the start index 2 rather than a single field. LASER_POWER_SETPOINT
            /// and TEC_DELTA follow as 6 and 7, so the reply has eight fields.
            /// </summary>
            LASER_CURRENT_SETPOINT = 5,
            LASER_POWER_SETPOINT,
            TEC_DELTA
        };

        /// <summary>
        /// Parse response from "rall?" command.
        /// </summary>
        /// <param name="resp">The response to the "rall?" command.</param>
        protected override void ParseReadAllResponse(string resp)
        {
            // Splits on single spaces only. A doubled space yields an empty field and raises the
            // count, so the check below then rejects the reply.
            string[] values = resp.Split(new char[] { ' ' });
            // A reply without exactly twelve fields is dropped and no state changes. The check
            // also keeps every fixed index below within range.
            if (values.Length != 12)
                return;

            // Fields are read by their enum positions. The helper methods live in the base class
            // and store what they parse in its state.
            ParseFloatResponse(values[(int)ReadAllOffset.BASEPLATE_TEMP], out basePlateTemp, 0);
            ParseFloatResponse(values[(int)ReadAllOffset.BOARD_TEMP], out boardTemp, 0);
            ParseReadTempResponse(values[(int)ReadAllOffset.TEC_TEMP], 0);
            ParseReadDriveResponse(values[(int)ReadAllOffset.TEC_DRIVE], 0);
            ParseReadLaserCurrentResponse(values[(int)ReadAllOffset.LASER_CURRENT]);
            ParseReadLaserPowerResponse(values[(int)ReadAllOffset.LASER_POWER]);

            // OperatingMode is updated only when the field parses, so a bad field keeps the
            // previous mode.
            int mode;
            if (int.TryParse(values[(int)ReadAllOffset.LASER_OP_MODE], out mode))
                OperatingMode = mode;

            int autoStart;
            // This TryParse result is ignored, and a failed parse leaves autoStart at 0. For
            // example, a field of "x" selects constant current.
            int.TryParse(values[(int)ReadAllOffset.AUTOSTART_MODE], out autoStart);
            // Values 0, 1 and 2 each select exactly one of the three modes. Any other number
            // leaves all three flags as they were.
            if (autoStart == 0)
            {
                ConstantCurrent = true;
                ConstantPower = false;
                Modulation = false;
            }
            else if (autoStart == 1)
            {
                ConstantCurrent = false;
                ConstantPower = true;
                Modulation = false;
            }
            else if (autoStart == 2)
            {
                ConstantCurrent = false;
                ConstantPower = false;
                Modulation = true;
            }

            // The variable is reused for the TEC fault and the laser fault. Each property is
            // assigned only when its own field parses.
            int fault = 0;
            // The TEC fault is written under the array's SyncRoot, which guards the shared tecs
            // array against concurrent readers.
            lock (tecs.SyncRoot)
            {
                if (int.TryParse(values[(int)ReadAllOffset.TEC_FAULT], out fault))
                    tecs[0].Fault = fault;
            }

            // LaserFault is a property of the driver, not an entry of tecs, so it is set outside
            // the lock.
            if (int.TryParse(values[(int)ReadAllOffset.LASER_FAULT], out fault))
                LaserFault = fault;

            // Index 0 is the same TEC entry whose fault was just written.
            ParseReadTecRunningResponse(values[(int)ReadAllOffset.TEC_RUNNING], 0);

            int modSettings = 0;
            // ModulationSettings keeps its old value if the field is not an integer.
            if (int.TryParse(values[(int)ReadAllOffset.MOD_SETTINGS], out modSettings))
                ModulationSettings = modSettings;
        }

        /// <summary>
        /// Parse response from "rall? set points" command.
        /// </summary>
        /// <param name="resp">The response to the "ralls?" command.</param>
        protected override void ParseReadAllSetPointsResponse(string resp)
        {
            // Uses the same single-space split as ParseReadAllResponse. Any count other than eight
            // discards the reply.
            string[] values = resp.Split(new char[] { ' ' });
            if (values.Length != 8)
                return;

            ParseGetTempResponse(values[(int)ReadAllSetPointsOffset.TEC_TEMP_SETPOINT], 0);

            // cdrh and autostart flags come from the same field.
            int flags;
            // The parse result is ignored, so an unreadable field gives flags 0: TEC disabled,
            // AutoStart false and Cdrh false. For example, "5" is binary 101, which gives TEC
            // enabled, AutoStart false and Cdrh true.
            int.TryParse(values[(int)ReadAllSetPointsOffset.FLAGS], out flags);

            // Bit 0 is the TEC enable. It is written under the same lock that ParseReadAllResponse
            // uses for the fault.
            lock(tecs.SyncRoot)
                 tecs[0].Enabled = ((flags & 0x1) != 0x0);

            // Bit 1 gives AutoStart and bit 2 gives Cdrh. Higher bits are ignored.
            AutoStart = ((flags & 0x2) != 0x0);

            Cdrh = ((flags & 0x4) != 0x0);

            // TEC PID - "Kp Ki Kd winup"
            ParseGetPidResponse(values, (int)ReadAllSetPointsOffset.TEC_PID, 0);
            // The current, power and delta set points come from positions 5, 6 and 7, after the
            // PID block.
            ParseGetLaserCurrentResponse(values[(int)ReadAllSetPointsOffset.LASER_CURRENT_SETPOINT]);
            ParseGetLaserPowerResponse(values[(int)ReadAllSetPointsOffset.LASER_POWER_SETPOINT]);
            ParseGetDeltaTempResponse(values[(int)ReadAllSetPointsOffset.TEC_DELTA]);
        }

        /// <summary>
        /// Called when the timerComm_Tick event is called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void timerComm_Tick(object sender, EventArgs e)
        {
            // When the timer is disabled the tick returns at once: nothing is queued and the base
            // tick is skipped too.
            if (!timerComm.Enabled)
                return;

            // The extra queries are queued only while GetValues is set and the serial queue is
            // empty, so repeated ticks cannot stack them up. The base tick runs either way.
            if (GetValues && (serialHandler.QueueSize == 0))
            {
                SendCommand(CommandId.GetTecMaxDrive, "");
                SendCommand(CommandId.GetAnalogLowImpedanceState, "");
                SendCommand(CommandId.GetLaserModPower, "");
            }

            base.timerComm_Tick(sender, e);
        }

        protected override void BuildDictionary()
        {
            // The base entries must exist before the assignments below change them, so the base
            // call comes first.
            base.BuildDictionary();

            // resets
            cmdDict[CommandId.SetLaserCurrent].Info = "Set laser current (mA).";
            // SetLaserCurrent, SetLaserPower and GetLaserPower also get new help text. The other
            // base entries below only have NeedsAuth and SecretHelp turned off.
            cmdDict[CommandId.SetLaserCurrent].NeedsAuth = false;
            cmdDict[CommandId.SetLaserCurrent].SecretHelp = false;

            cmdDict[CommandId.SetLaserPower].Info = "Set laser power (mW).";
            cmdDict[CommandId.SetLaserPower].NeedsAuth = false;
            cmdDict[CommandId.SetLaserPower].SecretHelp = false;

            cmdDict[CommandId.GetLaserPower].Info = "Get laser power (mW).";
            cmdDict[CommandId.GetLaserPower].NeedsAuth = false;
            cmdDict[CommandId.GetLaserPower].SecretHelp = false;

            cmdDict[CommandId.LaserDiodeEnable].NeedsAuth = false;
            cmdDict[CommandId.LaserDiodeEnable].SecretHelp = false;

            cmdDict[CommandId.GetLaserEnableState].NeedsAuth = false;
            cmdDict[CommandId.GetLaserEnableState].SecretHelp = false;

            cmdDict[CommandId.LaserDisable].NeedsAuth = false;
            cmdDict[CommandId.LaserDisable].SecretHelp = false;

            cmdDict[CommandId.ReadInterlockState].NeedsAuth = false;
            cmdDict[CommandId.ReadInterlockState].SecretHelp = false;

            cmdDict[CommandId.ReadAll].NeedsAuth = false;
            cmdDict[CommandId.ReadAll].SecretHelp = false;

            // These are commands registered only for this driver. Each takes the text sent to the
            // device and a help string. Most pass true for both booleans; some pass a third true.
            cmdDict.Add(CommandId.GetPidForTec, new CommandInfo("gpidtec?", "Get PID parameters for TEC.", true, true));
            cmdDict.Add(CommandId.SetPidForTec, new CommandInfo("spidtec", "Set PID parameters for TEC.", true, true));
            cmdDict.Add(CommandId.SetTecTemperature, new CommandInfo("stect", "Set TEC temperature.", true, true, true));
            cmdDict.Add(CommandId.GetTecTemperature, new CommandInfo("gtect?", "Get TEC temperature.", true, true));
            cmdDict.Add(CommandId.ReadTecTemperature, new CommandInfo("rtect?", "Read TEC temperature.", true, true));
            cmdDict.Add(CommandId.DisableTec, new CommandInfo("dtec", "Disable TEC.", true, true, true));
            cmdDict.Add(CommandId.EnableTec, new CommandInfo("etec", "Enable TEC.", true, true, true));
            cmdDict.Add(CommandId.GetTecEnabledState, new CommandInfo("gteces?", "Get TEC enable state.", true, true));
            cmdDict.Add(CommandId.RunTec, new CommandInfo("rtec", "Run TEC.", true, true, true));
            cmdDict.Add(CommandId.StopTec, new CommandInfo("stec", "Stop TEC.", true, true, true));
            cmdDict.Add(CommandId.GetTecRunState, new CommandInfo("gtecrs?", "Get TEC run state.", true, true));
            cmdDict.Add(CommandId.ReadTecDrive, new CommandInfo("rtecdrv?", "Read TEC drive %.", true, true));
            // GetTecMaxDrive, GetAnalogLowImpedanceState and GetLaserModPower are the three ids
            // that timerComm_Tick queues.
            cmdDict.Add(CommandId.GetTecMaxDrive, new CommandInfo("gtmd?", "Get TEC max drive.", true, true));
            cmdDict.Add(CommandId.SetTecMaxDrive, new CommandInfo("stmd", "Set TEC max drive.", true, true, true));

            cmdDict.Add(CommandId.ReadIpLogCurr1, new CommandInfo("ripl1?", "Read I/P Log current for channel 1.", true, true));
            cmdDict.Add(CommandId.ReadIpLogCurr2, new CommandInfo("ripl2?", "Read I/P Log current for channel 2.", true, true));
            cmdDict.Add(CommandId.TestCmd, new CommandInfo("test", "Test command.", true, true));
            cmdDict.Add(CommandId.GetIo, new CommandInfo("io?", "Get some info.", true, true));
            
            // These modulation entries, unlike most of the table, pass false for both booleans.
            cmdDict.Add(CommandId.EnterModMode, new CommandInfo("em", "Enter modulation mode.", false, false));
            cmdDict.Add(CommandId.EnterOnOffMode, new CommandInfo("eoom", "Enter on/off modulation mode.",false, false, true));
            cmdDict.Add(CommandId.ExitOnOffMode, new CommandInfo("xoom", "Exit on/off modulation mode.", false, false, true));
            cmdDict.Add(CommandId.SetLaserModPower, new CommandInfo("slmp", "Set laser modulated power (mW).", false, false, true));
            cmdDict.Add(CommandId.GetLaserModPower, new CommandInfo("glmp?", "Get laser modulated power (mW).", false, false));

            cmdDict.Add(CommandId.ReadBoardTemp, new CommandInfo("rbtmp?", "Read board temperature.", true, true));
            cmdDict.Add(CommandId.ReadBasePlateTemp, new CommandInfo("rbpt?", "Read baseplate temperature.", false, false));
            cmdDict.Add(CommandId.SetModulationEnabledState, new CommandInfo("smes", "Set modulation enabled state.", true, true));
            cmdDict.Add(CommandId.GetModulationEnabledState, new CommandInfo("gmes?", "Get modulation enabled state.", true, true));
            cmdDict.Add(CommandId.SetDigitalModulationEnabledState, new CommandInfo("sdmes", "Set digital modulation enabled state.",false, false));
            cmdDict.Add(CommandId.GetDigitalModulationEnabledState, new CommandInfo("gdmes?", "Get digital modulation enabled state.",false, false));
            cmdDict.Add(CommandId.SetAnalogModulationEnabledState, new CommandInfo("sames", "Set analog modulation enabled state.",false, false));
            cmdDict.Add(CommandId.GetAnalogModulationEnabledState, new CommandInfo("games?", "Get analog modulation enabled state.",false, false));
            cmdDict.Add(CommandId.SetAnalogLowImpedanceState, new CommandInfo("salis", "Set analog low imedance state.",false, false));
            cmdDict.Add(CommandId.GetAnalogLowImpedanceState, new CommandInfo("galis?", "Get analog low impedance state.",false, false));
            cmdDict.Add(CommandId.GetRemoteOnDetect, new CommandInfo("grod?", "Get remote on detect.", true, true));
            cmdDict.Add(CommandId.ReadSpare, new CommandInfo("@rsp?", "Read spare.", true, true));

            cmdDict.Add(CommandId.Set10VCtr, new CommandInfo("s10vctr", "Set 10V control value.", true, true));
            cmdDict.Add(CommandId.Get10VCtr, new CommandInfo("g10vctr?", "Get 10V control value.", true, true));
            cmdDict.Add(CommandId.Set10VEna, new CommandInfo("s10vena", "Set 10V enabled state.", true, true));
            cmdDict.Add(CommandId.Get10VEna, new CommandInfo("g10vena?", "Get 10V enabled state.", true, true));
            cmdDict.Add(CommandId.Set2ChDrv, new CommandInfo("s2chdrv", "Set two channel drive.", true, true));
            cmdDict.Add(CommandId.Get2ChDrv, new CommandInfo("g2chdrv?", "Get two channel drive setting.", true, true));
            cmdDict.Add(CommandId.GetCcLim1, new CommandInfo("gcclim1?", "Get CCLIM 1.", true, true));
            cmdDict.Add(CommandId.GetCcLim2, new CommandInfo("gcclim2?", "Get CCLIM 2.", true, true));
            cmdDict.Add(CommandId.SetAcLevAmod1, new CommandInfo("sala1", "Set ACLEV for analog modulation on channel (one channel drive).", true, true));
            cmdDict.Add(CommandId.GetAcLevAmod1, new CommandInfo("gala1?", "Get ACLEV for analog modulation on channel (one channel drive).", true, true));
            cmdDict.Add(CommandId.SetAcLevAmod2, new CommandInfo("sala2", "Set ACLEV for analog modulation on channel (two channel drive).", true, true));
            cmdDict.Add(CommandId.GetAcLevAmod2, new CommandInfo("gala2?", "Get ACLEV for analog modulation on channel (two channel drive).", true, true));
            cmdDict.Add(CommandId.GetAcLevDmod, new CommandInfo("gald?", "Get ACLEV for digital modulation.", true, true));
            cmdDict.Add(CommandId.GetDac, new CommandInfo("gdac?", "Get laser drive (DAC) value.", true, true));
            cmdDict.Add(CommandId.SetPhotoDiodeDarkVal, new CommandInfo("spddv", "Set photo diode dark value.", true, true));
            cmdDict.Add(CommandId.GetPhotoDiodeDarkVal, new CommandInfo("gpddv?", "Get photo diode dark value.", true, true));

            // Entries from here to the end all use command text that starts with a colon. They
            // enter or leave test mode, or read or write the named signals.
            cmdDict.Add(CommandId.EnterTestMode, new CommandInfo(":etm", "Enter test mode.", true, true));
            cmdDict.Add(CommandId.ExitTestMode, new CommandInfo(":xtm", "Exit test mode.", true, true));
            cmdDict.Add(CommandId.ReadDCSEN, new CommandInfo(":dcsen?", "Read DCSEN.", true, true));
            cmdDict.Add(CommandId.ReadPWRMON, new CommandInfo(":pwrmon?", "Read PWRMON.", true, true));
            cmdDict.Add(CommandId.ReadHFDET, new CommandInfo(":hfdet?", "Read HFDET.", true, true));
            cmdDict.Add(CommandId.ReadREMON, new CommandInfo(":remon?", "Read REMON.", true, true));
            cmdDict.Add(CommandId.ReadBTMP, new CommandInfo(":btmp?", "Read BTMP.", true, true));
            cmdDict.Add(CommandId.Read5VIN, new CommandInfo(":5vin?", "Read 5V input.", true, true));
            cmdDict.Add(CommandId.ReadKEYINT, new CommandInfo(":keyint?", "Read Key/Interlock input.", true, true));
            cmdDict.Add(CommandId.ReadNTCTE, new CommandInfo(":ntcte?", "Read NTCTE.", true, true));
            cmdDict.Add(CommandId.ReadNTCSP, new CommandInfo(":ntcsp?", "Read NTCSP.", true, true));
            cmdDict.Add(CommandId.ReadNTCBP, new CommandInfo(":ntcbp?", "Read NTCBP.", true, true));
            cmdDict.Add(CommandId.ReadLDREM, new CommandInfo(":ldrem?", "Read LDREM.", true, true));
            cmdDict.Add(CommandId.ReadTECFAULT, new CommandInfo(":tecfault?", "Read TECFAULT.", true, true));
            cmdDict.Add(CommandId.Write10VENA, new CommandInfo(":10vena", "Set 10VENA.", true, true));
            cmdDict.Add(CommandId.WriteTECENA, new CommandInfo(":tecena", "Set TECENA.", true, true));
            cmdDict.Add(CommandId.WriteAMODDIS, new CommandInfo(":amoddis", "Set AMODDIS.", true, true));
            cmdDict.Add(CommandId.WriteAMOD50R, new CommandInfo(":amod50r", "Set AMOD50R.", true, true));
            cmdDict.Add(CommandId.WriteACLEV, new CommandInfo(":aclev", "Set ACLEV.", true, true));
            cmdDict.Add(CommandId.WriteCCLIM, new CommandInfo(":cclim", "Set CCLIM.", true, true));
            cmdDict.Add(CommandId.WriteBIAS, new CommandInfo(":bias", "Set BIAS.", true, true));
            cmdDict.Add(CommandId.Write10VCTR, new CommandInfo(":10vctr", "Set 10VCTR.", true, true));
            cmdDict.Add(CommandId.WriteTECCTRL, new CommandInfo(":tecctrl", "Set TECCTRL.", true, true));
            cmdDict.Add(CommandId.WriteSPARE, new CommandInfo(":spare", "Set SPARE.", true, true));
        }

        /// <summary>
        /// Returns true with an empty message on success. On any exception it returns false with
        /// the exception's message. StreamWriter replaces an existing file at the path.
        /// </summary>
        public override bool SaveCommand(string commandFilePath, out string message)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(commandFilePath))
                {
                    // Only the first TEC is used. If the array were empty, the indexing would
                    // throw, and the catch below would report it.
                    Tec[] tecs = GetTecs();

                    sw.WriteLine("%----------------------------------------------------------------");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Laser Driver Settings");
                    sw.WriteLine("%");
                    sw.WriteLine("%  Device Serial Number: {0}", SerialNumber);
                    sw.WriteLine("%");
                    // The date uses the current culture's default format. Every number below is
                    // forced to en-US.
                    sw.WriteLine("%  Date: {0}", DateTime.Now);
                    sw.WriteLine("%");
                    sw.WriteLine("%----------------------------------------------------------------");

                    sw.WriteLine();
                    sw.WriteLine("% Set max laser diode current.");
                    // With en-US formatting the decimal separator is always a period, so 0.2 is
                    // written as "0.2" even when the system culture uses a comma.
                    sw.WriteLine("smlc {0}", MaxLaserCurrent.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% Laser PID settings.");
                    sw.WriteLine("slpid {0} {1}", LdKp.ToString(new CultureInfo("en-US")), LdKi.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% Maximum laser power (mW).");
                    sw.WriteLine("smlp {0}", MaxLaserPower.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Current Set Point (A).");
                    sw.WriteLine("slc {0}", LaserCurrentSetPoint.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% Laser Power Set Point (mW).");
                    sw.WriteLine("slp {0}", LaserPowerSetPoint.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% TEC delta setting (C).");
                    sw.WriteLine("stdt {0}", TecsDeltaTemperature.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% TEC PID Settings.");
                    // Writes the three TEC gains on one line, in the order Kp, Ki, Kd.
                    sw.WriteLine("spidtec {0} {1} {2}",
                        tecs[0].Kp.ToString(new CultureInfo("en-US")),
                        tecs[0].Ki.ToString(new CultureInfo("en-US")),
                        tecs[0].Kd.ToString(new CultureInfo("en-US")));


                    sw.WriteLine();
                    sw.WriteLine("% TEC Temperature Set Point (C).");
                    sw.WriteLine("stect {0}", tecs[0].SetPoint.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% TEC Max Drive (%).");
                    sw.WriteLine("stmd {0}", tecs[0].MaxDrive.ToString(new CultureInfo("en-US")));

                    sw.WriteLine();
                    sw.WriteLine("% TEC Enabled States.");
                    // Produces "etec" or "dtec", matching the EnableTec and DisableTec command
                    // text registered above.
                    sw.WriteLine("{0}tec", tecs[0].Enabled ? "e":"d");

                    sw.WriteLine();
                    sw.WriteLine("% CDRH (Key Switch) Enabled State (dks = disabled, eks = enabled).");
                    // The two-letter pairs eks/dks and ea/da are written as literal lines, not
                    // looked up in cmdDict.
                    sw.WriteLine(Cdrh ? "eks" : "dks");

                    sw.WriteLine();
                    sw.WriteLine("% Autostart Enabled State (da = disabled, ea = enabled).");
                    sw.WriteLine(AutoStart ? "ea" : "da");
                    sw.WriteLine();

                    sw.Close();
                }
            }
            catch (Exception e)
            {
                // Any failure, including an I/O error, an access error or an indexing error, ends
                // here. Lines already written may remain in the file.
                message = e.Message;
                return false;
            }

            // The out parameter must be assigned on every path, so success sets it to an empty
            // string.
            message = string.Empty;
            return true;
        }

        #endregion
    }
}
