/*
 * Main window that monitors and controls a laser over a serial port. The constructor loads the LED
 * bitmaps and fault-name tables, puts the controls into the disconnected state and shows the saved
 * port settings. Connect asks selraTo which laser is on the port, creates a Gen6Laser for a Gen6
 * answer, subscribes UpdateGui to its update event and builds the PID monitor, parameter log and
 * communications log windows around it. Control handlers send commands to the laser, and many then
 * request a value back. Each response reaches UpdateGui, which refreshes only the controls tied to
 * that command id. Login and logout call SetAuthorizedState, which enables the service controls
 * and extra temperature tabs only while a laser is connected.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using SelraTo.Gui;
using SelraTo.Laser;

namespace RenriRex.Gui
{    
    public partial class MainForm : Form
    {
        /// <summary>
        /// Created once in the constructor. Connect uses it to detect the laser type on the port,
        /// and it holds the login flag (LoggedIn) and raises LoggedInEvent to the current log
        /// window.
        /// </summary>
        private SelraTo.Laser.SelraTo selraTo;
        /// <summary>
        /// Null until a Connect detects a Gen6 laser, and kept after a disconnect. Most handlers
        /// therefore test only for null and not for an open connection.
        /// </summary>
        Gen6Laser laser;

        /// <summary>
        /// Recreated on every Connect that has a laser, and null before the first one. The menu
        /// items that show these windows are enabled only after a connection, which keeps the show
        /// handlers from reaching a null window.
        /// </summary>
        SelraTo.Gui.LogTerm _log;
        SelraTo.Gui.PIDMonitor1Tec _PidMon;
        ParLogMLD _parLog;

        /// <summary>
        /// Loaded once in the constructor. _ledGray is the off image for every LED.
        /// </summary>
        Image _ledGray, _ledGreen, _ledOrange, _ledRed;
        /// <summary>
        /// On and off images for each LED: _led1 is green (activity), _led2 orange (emission) and
        /// _led4 red (fault).
        /// </summary>
        Image _led1, _led1Off, _led2, _led2Off;
        Image _led3, _led4, _led4Off;
        /// <summary>
        /// When a flag is set, ReadAll responses switch that LED between its on and off images in
        /// step with _blinkTimer.
        /// </summary>
        bool _led1Blinks, _led2Blinks, _led4Blinks;
        /// <summary>
        /// Counts ReadAll responses. Bit 1 of the value before the increment picks the blink phase,
        /// so counts 0 and 1 show off, 2 and 3 show on, 4 and 5 off again.
        /// </summary>
        int _blinkTimer;

        /// <summary>
        /// Loaded from the saved settings in the constructor and changed through the options
        /// dialog. The new value is used only at the next Connect.
        /// </summary>
        private string serialPortName;
        public string SerialPortName
        {
            get { return serialPortName; }
            set { serialPortName = value; }
        }

        private int serialBaudRate;
        public int SerialBaudRate
        {
            get { return serialBaudRate; }
            set { serialBaudRate = value; }
        }

        /// <summary>
        /// The numeric values match the item order of lbAutostartState (Off, Wait for Key,
        /// Continuous, On/Off Modulation, Modulation, Fault, Aborted), so laser.OperatingMode is
        /// used directly as the list index. For example, 2 (mode_completed) selects "Continuous".
        /// mode_count is only an upper bound for range checks.
        /// </summary>
        public enum OperatingMode
        {
            mode_off, mode_wait_key, mode_completed, mode_onoff_mod, mode_modulation,
            mode_fault, mode_aborted,
            mode_count
        };

        /// <summary>
        /// Each value indexes _strTecFault. fault_count sizes that table and bounds the check in
        /// UpdateGui, so a new fault must go before fault_count and get a string in the
        /// constructor.
        /// </summary>
        public enum TecFaults
        {
            fault_none, fault_upper_rail, fault_lower_rail, fault_no_conv, 
            fault_NTC_bad_conn, fault_NTC_short, fault_driver_overcurr, 
            fault_driver_undervolt, fault_driver_overtemp,
            fault_count
        }

        /// <summary>
        /// Used the same way as TecFaults, for _strLaserFault. UpdateGui shows fault_current_clamp
        /// in green, like fault_none.
        /// </summary>
        public enum LaserFaults
        {
            fault_none, fault_no_completion, fault_interlock, 
            fault_current_clamp, 
            fault_count
        }

        /// <summary>
        /// Lookup tables filled in the constructor, indexed by the enum values above. The enum
        /// order and the strings must stay in step.
        /// </summary>
        string[] _strTecFault;
        string[] _strLaserFault;

        /// <summary>
        /// The order of steps matters. The culture is set first, InitializeComponent must run
        /// before any control is touched, and Disconnect only sets control states, because laser is
        /// still null at this point.
        /// </summary>
        public MainForm()
        {
            // Forces en-US on the UI thread, so default-culture formatting such as
            // SerialBaudRate.ToString, and resource lookup, do not depend on the machine's
            // regional settings.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

            InitializeComponent();

            selraTo = new SelraTo.Laser.SelraTo();

            // The names are manifest resource names in the executing assembly.
            // GetManifestResourceStream returns null when a name does not match.
            _ledGray = Image.FromStream(GetEmbeddedFile("RenriRex.Resources.LedGray.bmp"));
            // The chained assignment makes _led1 and _ledGreen the same Image instance. _led2,
            // _led3 and _ledOrange likewise share one instance.
            _led1 = _ledGreen = Image.FromStream(GetEmbeddedFile("RenriRex.Resources.LedGreen.bmp"));
            _led2 = _led3 = _ledOrange = Image.FromStream(GetEmbeddedFile("RenriRex.Resources.LedOrange.bmp"));
            _led4 = _ledRed = Image.FromStream(GetEmbeddedFile("RenriRex.Resources.LedRed.bmp"));

            _led1Off = _ledGray;
            _led2Off = _ledGray;
            _led4Off = _ledGray;

            // All three LEDs start gray until responses arrive.
            pbLed1.Image = _led1Off;
            pbLed2.Image = _led2Off;
            pbLed4.Image = _led4Off;

            // Puts the menus and controls into the disconnected state. The port settings are read
            // after this, and UpdateStatusBar then shows them.
            Disconnect();
            SerialBaudRate = Properties.Settings.Default.SerialBaudRate;
            SerialPortName = Properties.Settings.Default.SerialPortName;
            UpdateStatusBar();

            // Sized from fault_count, so every enum value below it has a slot.
            _strTecFault = new string[(int)TecFaults.fault_count];
            _strTecFault[(int)MainForm.TecFaults.fault_none] = "None";
            _strTecFault[(int)MainForm.TecFaults.fault_upper_rail] = "Upper rail";
            _strTecFault[(int)MainForm.TecFaults.fault_lower_rail] = "Lower rail";
            _strTecFault[(int)MainForm.TecFaults.fault_no_conv] = "No convergence";
            _strTecFault[(int)MainForm.TecFaults.fault_NTC_bad_conn] = "NTC bad conn";
            _strTecFault[(int)MainForm.TecFaults.fault_NTC_short] = "NTC shorted";
            _strTecFault[(int)MainForm.TecFaults.fault_driver_overcurr] = "Over-current";
            _strTecFault[(int)MainForm.TecFaults.fault_driver_undervolt] = "Under-voltage";
            _strTecFault[(int)MainForm.TecFaults.fault_driver_overtemp] = "Over-temp";

            _strLaserFault = new string[(int)LaserFaults.fault_count];
            _strLaserFault[(int)MainForm.LaserFaults.fault_none] = "None";
            _strLaserFault[(int)MainForm.LaserFaults.fault_no_completion] = "Unstable";
            _strLaserFault[(int)MainForm.LaserFaults.fault_interlock] = "Interlock open";
            _strLaserFault[(int)MainForm.LaserFaults.fault_current_clamp] = "Current Clamp";
        }

        /// <summary>
        /// Returns null rather than throwing when no resource has the given name.
        /// </summary>
        public Stream GetEmbeddedFile(string Name)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(Name);
        }

        /// <summary>
        /// Closes the link if a laser object was ever created.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (laser != null)
                laser.Disconnect();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Appends the product version to the designer title.
            this.Text += " - " + Application.ProductVersion;
        }

        /// <summary>
        /// Only an OK result is checked, so a cancelled dialog leaves the login state unchanged. A
        /// wrong entry shows a message and drops the authorized state.
        /// </summary>
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LogInDlg logInDlg = new LogInDlg();
            if (logInDlg.ShowDialog(this) == DialogResult.OK)
            {
                // string.Equals compares ordinally and is case-sensitive.
                if (logInDlg.InputString.Equals("<SERVICE_PASSWORD>"))
                    SetAuthorizedState(true);
                else
                {
                    MessageBox.Show("Incorrect password", "");
                    SetAuthorizedState(false);
                    selraTo.LoggedIn = false;
                }
            }
        }

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAuthorizedState(false);
        }

        /// <summary>
        /// The dialog is seeded with the current port and baud rate, and on OK the new values are
        /// copied back and shown in the status bar.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsDlg optionsDlg = new OptionsDlg();
            optionsDlg.SerialBaudRate = this.SerialBaudRate;
            optionsDlg.SerialPortName = this.SerialPortName;
            if (optionsDlg.ShowDialog(this) == DialogResult.OK)
            {
                this.SerialPortName = optionsDlg.SerialPortName;
                this.SerialBaudRate = optionsDlg.SerialBaudRate;
                this.UpdateStatusBar();
            }

            // Saved whatever the dialog result, so a cancel writes back the unchanged values.
            Properties.Settings.Default.SerialBaudRate = this.SerialBaudRate;
            Properties.Settings.Default.SerialPortName = this.SerialPortName;
            Properties.Settings.Default.Save();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Connect();
        }

        /// <summary>
        /// Disconnect only resets controls, so the serial link is closed here afterwards. LED1 goes
        /// back to gray, because every response in UpdateGui turns it on.
        /// </summary>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Disconnect();
            laser.Disconnect();
            pbLed1.Image = _led1Off;
            connectToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            // Tells the log window the actual link state after closing.
            _log.Connected = laser.IsConnected();
        }

        /// <summary>
        /// The monitor window created in Connect is reused: it is shown only if hidden, then raised
        /// in either case.
        /// </summary>
        private void pIDMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_PidMon.Visible)
                _PidMon.Show();

            _PidMon.BringToFront();
        }

        private void communicationsLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_log.Visible)
                _log.Show();

            _log.BringToFront();
        }

        private void parameterLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_parLog.Visible)
                _parLog.Show();

            _parLog.BringToFront();
        }

        private void aboutSelraToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutDlg aboutDlg = new AboutDlg();
            aboutDlg.ShowDialog(this);
        }

        /// <summary>
        /// Click fires after the checkbox has toggled, so Checked is the requested state. Asking
        /// for the enabled state afterwards lets the GetTecEnabledState response set the checkbox
        /// to what the laser reports.
        /// </summary>
        private void cbTecEna_Click(object sender, EventArgs e)
        {
            if (cbTecEna.Checked)
            {
                laser.EnableTec();
            }
            else
            {
                laser.DisableTec();
            }
            laser.GetTecEnabledState();
        }

        /// <summary>
        /// Sends no read-back here. The next ReadAll response sets cbTecRunning from
        /// tecs[0].Running.
        /// </summary>
        private void cbTecRunning_Click(object sender, EventArgs e)
        {
            if (cbTecRunning.Checked)
                laser.RunTec();
            else
                laser.StopTec();
        }
 
        /// <summary>
        /// The value is formatted with en-US, so 25.05 is sent as "25.05". ValueChanged also fires
        /// when UpdateGui assigns Value from a set-point response, which sends that value back to
        /// the laser.
        /// </summary>
        private void nudTecSetTemp_ValueChanged(object sender, EventArgs e)
        {
            laser.SetTecTemp((sender as NumericUpDown).Value.ToString(new CultureInfo("en-US")));
            laser.GetTecTemp();
        }


        /// <summary>
        /// Acts only on Enter ('\r'), and every other key types normally. The text is parsed with
        /// en-US, so "12.5" is accepted and "12,5" is rejected.
        /// </summary>
        private void tbModPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
                return;

            float temp;
            string t = tbModPower.Text;

            if (e.KeyChar == '\r')
            {
                if (float.TryParse(t, NumberStyles.Float, new CultureInfo("en-US"), out temp))
                {
                    // A false result means the laser object refused the value. The message quotes
                    // the allowed range from ModPowerRangeMin and ModPowerRangeMax.
                    if (!laser.SetLaserModPower(temp))
                    {
                        MessageBox.Show("Laser modulated power should be between " + laser.ModPowerRangeMin + " and " + laser.ModPowerRangeMax + " mW", "Bad Value");
                    }
                }
                else
                {
                    MessageBox.Show("'" + t + "' is not a valid floating point number.", "Bad number format");
                }
                // Runs after an accepted, refused or unparsable entry alike, so the box can be
                // refilled from the laser's GetLaserModPower response. Handled stops the Enter key
                // from reaching the text box.
                laser.GetLaserModPower();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same Enter-only flow as the modulation power box, using the SetPower range MinLaserPower
        /// to MaxLaserPower.
        /// </summary>
        private void tbSetPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
                return;

            float temp;
            string t = tbSetPower.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(t, NumberStyles.Float, new CultureInfo("en-US"), out temp))
                {
                    if (!laser.SetPower(temp))
                    {
                        MessageBox.Show("Laser power should be between " + laser.MinLaserPower + " and " + laser.MaxLaserPower + " mW", "Bad Value");
                    }
                }
                else
                {
                    MessageBox.Show("'" + t + "' is not a valid floating point number.", "Bad number format");
                }
                // Called after every Enter, whether the set succeeded or not.
                laser.GetPower();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same Enter-only flow. When the value is refused, the message body shows the rejected
        /// text and the caption carries the allowed current range in mA.
        /// </summary>
        private void tbSetCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
                return;

            float temp;
            string t = tbSetCurrent.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(t, NumberStyles.Float, new CultureInfo("en-US"), out temp))
                {
                    if (!laser.SetCurrent(temp))
                    {
                        string s = "'" + t + "' is not a valid set-point value.";
                        MessageBox.Show(s, "Laser current should be between " + laser.MinLaserCurrent + " and " + laser.MaxLaserCurrent + " mA");
                    }
                }
                else
                {
                    MessageBox.Show("'" + t + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetCurrent();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Accepts MinLaserPower up to MaxLaserCalibrationPower, a different upper bound from
        /// normal set power. Nothing is read back, and the box is cleared after every Enter.
        /// </summary>
        private void tbCalibratePower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
                return;

            float temp;
            string t = tbCalibratePower.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(t, NumberStyles.Float, new CultureInfo("en-US"), out temp))
                {
                    if (!laser.SetCalibratePower(temp))
                    {
                        MessageBox.Show("Laser power should be between " + laser.MinLaserPower + " and " + laser.MaxLaserCalibrationPower + " mW", "Bad Value");
                    }
                }
                else
                {
                    MessageBox.Show("'" + t + "' is not a valid floating point number.", "Bad number format");
                    tbCalibratePower.Text = "";
                }
                tbCalibratePower.Text = "";
                e.Handled = true;
            }
        }

        private void buttonClearFault_Click(object sender, EventArgs e)
        {
            if (laser != null)
                laser.ClearFault();
        }

        /// <summary>
        /// Requests all set points, answered through the ReadAllSetPoints case in UpdateGui.
        /// </summary>
        private void btnSetpoints_Click(object sender, EventArgs e)
        {
            if (laser != null)
                laser.GetSetPoints();
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            if (laser != null)
                laser.Abort();
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            if (laser != null)
                laser.Restart();
        }

        private void buttonLaserOn_Click(object sender, EventArgs e)
        {
            if (laser != null)
                laser.SetLaserOn();
        }

        private void buttonLaserOff_Click(object sender, EventArgs e)
        {
            laser.SetLaserOff();
        }

        /// <summary>
        /// LoadCommand reports failure through errMsg. Exceptions thrown while loading are caught
        /// and shown rather than ending the handler. A path that no longer exists is ignored
        /// without a message.
        /// </summary>
        private void buttonCmdFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 0;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string errMsg = String.Empty;

                    // check if file exists
                    if (File.Exists(dlg.FileName))
                        // load file
                        if (!laser.LoadCommand(dlg.FileName, out errMsg))
                            MessageBox.Show(errMsg, "Script File Error");
                }
                catch (Exception f)
                {
                    MessageBox.Show(f.Message, "Exception loading command file");
                }
            }
        }

        /// <summary>
        /// Unlike loading, no exception handler surrounds SaveCommand here. Only a false result
        /// with errMsg is reported.
        /// </summary>
        private void buttonSaveCmd_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 0;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string errMsg = string.Empty;
                if (!laser.SaveCommand(dlg.FileName, out errMsg))
                    MessageBox.Show(errMsg, "Error saving file");
            }
        }

        /// <summary>
        /// Bound to MouseClick rather than CheckedChanged, so only a user click sends a mode
        /// command. The Checked changes UpdateGui makes from ReadAll responses send nothing back.
        /// </summary>
        private void rbModulation_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
                laser.EnterModMode();
        }

        private void rbSetPower_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
                laser.EnterCpMode();
        }

        private void rbSetCurrent_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
                laser.EnterCcMode();
        }

        /// <summary>
        /// Sends two separate enable commands. The result matches the low two bits of
        /// ModulationSettings that ReadAll reads back: digital alone is 1, analog alone 2, both 3.
        /// </summary>
        private void rbDigital_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.SetDigitalModulationEnabledState("1");
                laser.SetAnalogModulationEnabledState("0");
            }
        }

        private void rbAnalog_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.SetDigitalModulationEnabledState("0");
                laser.SetAnalogModulationEnabledState("1");
            }
        }

        private void rbDigitalAndAnalog_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.SetDigitalModulationEnabledState("1");
                laser.SetAnalogModulationEnabledState("1");
            }
        }

        /// <summary>
        /// "1" selects the low-impedance input. ReadAll shows 50 Ohm when bit 2 (value 4) of
        /// ModulationSettings is set.
        /// </summary>
        private void rb50ohm_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
                laser.SetAnalogLowImpedanceState("1");
        }

        private void rb1kOhm_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
                laser.SetAnalogLowImpedanceState("0");
        }

        /// <summary>
        /// Assigns the laser's mode back to the selection, so a user click on the list is
        /// overwritten and the list acts as a display.
        /// </summary>
        private void lbAutostartState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (laser == null)
                return;

            lbAutostartState.SelectedIndex = laser.OperatingMode;
        }

        private void cbAutostartEnable_Click(object sender, EventArgs e)
        {
            if (laser == null)
                return;

            if (cbAutostartEnable.Checked)
            {
                laser.EnableAutoStart();
            }
            else
            {
                laser.DisableAutoStart();
            }
        }

        private void cbOnOffMod_Click(object sender, EventArgs e)
        {
            if (laser == null)
                return;

            if (cbOnOffMod.Checked)
            {
                laser.EnterOnOffMode();
            }
            else
            {
                laser.ExitOnOffMode();
            }
        }
        
        /// <summary>
        /// Sent whenever the checkbox is clicked. UpdateGui makes it editable only while autostart
        /// is on and the user is logged in.
        /// </summary>
        private void cbCdrh_Click(object sender, EventArgs e)
        {
            if (cbCdrh.Checked)
                laser.EnableKeySwitch();
            else
                laser.DisableKeySwitch();
        }

        /// <summary>
        /// A laser is created only when the detected type is Gen6. Any other answer reuses a laser
        /// object from an earlier connection if one exists, and shows the error message only when
        /// none does.
        /// </summary>
        private void Connect()
        {
            LaserType laserType = selraTo.ConnectLaserMLD(SerialPortName, SerialBaudRate);

            if (laserType == LaserType.Gen6)
            {
                laser = new Gen6Laser();
            }

            if (laser != null)
            {
                // A laser kept from an earlier connection drops the handlers that one added.
                laser.LaserUpdatedEvent -= new EventHandler<LaserUpdatedEvent>(UpdateGui);
                laser.LaserUpdatedEvent += new EventHandler<LaserUpdatedEvent>(UpdateGui);
                // Unhooks the previous log window before it is replaced, so only the new window
                // gets login notifications.
                if (_log != null)
                    selraTo.LoggedInEvent -= new EventHandler<LoggedIn>(_log.LoggedIn_Received);

                // New windows are built around the current laser on each connect.
                _PidMon = new PIDMonitor1Tec(laser);
                _parLog = new ParLogMLD(laser);
                _log = new LogTerm(laser);

                selraTo.LoggedInEvent += new EventHandler<LoggedIn>(_log.LoggedIn_Received);

                // On success, only the controls open to every user are enabled here. Service
                // controls follow from SetAuthorizedState.
                if (laser.Connect(SerialPortName, SerialBaudRate))
                {
                    rbSetPower.Enabled = true;
                    tbSetPower.Enabled = true;

                    buttonClearFault.Enabled = true;
                    btnSetpoints.Enabled = true;

                    communicationsLogToolStripMenuItem.Enabled = true;
                    connectToolStripMenuItem.Enabled = false;
                    disconnectToolStripMenuItem.Enabled = true;
                    _log.Connected = laser.IsConnected();
                }
                // Called whether or not the link opened. SetAuthorizedState always updates the
                // login menu items but returns before touching controls when the laser is not
                // connected.
                SetAuthorizedState(selraTo.LoggedIn);
            }
            else
            {
                MessageBox.Show("Could not connect with laser");
            }
        }

        /// <summary>
        /// Changes control state only and does not close the serial link. Callers close it
        /// separately.
        /// </summary>
        private void Disconnect()
        {
            // Disable all functions, either while disconnected or while not logged in
            communicationsLogToolStripMenuItem.Enabled = false;
            connectToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            pIDMonitorToolStripMenuItem.Enabled = false;
            parameterLoggingToolStripMenuItem.Enabled = false;
            buttonRestart.Enabled = false;
            buttonAbort.Enabled = false;
            buttonLaserOff.Enabled = false;
            cbTecEna.Enabled = false;
            cbTecRunning.Enabled = false;
            nudTecSetTemp.Enabled = false;
            buttonSaveCmd.Enabled = false;
            buttonCmdFile.Enabled = false;
            tbLastCmdFile.Enabled = false;
            tbCalibratePower.Enabled = false;
            cbAutostartEnable.Enabled = false;
            cbCdrh.Enabled = false;

            // Leaves only the base plate tab. The TEC and Board tab pages stay alive so
            // SetAuthorizedState can add them back.
            tcTemps.TabPages.Clear();
            tcTemps.TabPages.Add(tpBasePlate);

            toolStripStatusLabel3.Visible = false;
            toolStripStatusLabelHours.Visible = false;
        }

        /// <summary>
        /// Uses the mode number directly as the list index. UpdateGui range-checks it before
        /// calling.
        /// </summary>
        private void ShowOpMode()
        {
            lbAutostartState.SelectedIndex = laser.OperatingMode;
        }

        /// <summary>
        /// The tooltip numbers TECs from 1, so idx 0 shows "Actual TEC1 temperature", followed by
        /// the TEC's diff and delta strings. The text is light green while the TEC reports Locked
        /// and hot pink otherwise. idx must be a valid index into tecs.
        /// </summary>
        private void SetReadTempToolTip(TextBox tb, int idx, Tec[] tecs)
        {
            toolTip1.SetToolTip(tb, "Actual TEC" + (idx + 1) + " temperature\r" +
                                    "Diff: " + tecs[idx].StrDiff + "\r" +
                                    "Delta: " + tecs[idx].StrDelta);

            if (tecs[idx].Locked)
            {
                tb.ForeColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                tb.ForeColor = System.Drawing.Color.HotPink;
            }
        }

        /// <summary>
        /// The login flag and the login and logout menu items are always updated. The other
        /// controls change only while a laser is connected, and the operation group controls are
        /// enabled whatever the login state.
        /// </summary>
        private void SetAuthorizedState(bool enabled)
        {
            selraTo.LoggedIn = enabled;
            loginToolStripMenuItem.Enabled = !enabled;
            logoutToolStripMenuItem.Enabled = enabled;

            if (laser == null)
                return;

            if (!laser.IsConnected())
                return;

            // Enable/disable all functions that are password protected (Service Engineer Only)
            pIDMonitorToolStripMenuItem.Enabled = enabled;
            parameterLoggingToolStripMenuItem.Enabled = enabled;
            cbTecEna.Enabled = enabled;
            cbTecRunning.Enabled = enabled;
            nudTecSetTemp.Enabled = enabled;
            buttonSaveCmd.Enabled = enabled;
            buttonCmdFile.Enabled = enabled;
            tbLastCmdFile.Enabled = enabled;

            // Group Box With RbSetPower
            rbSetPower.Enabled = true;
            tbSetPower.Enabled = true;
            rbSetCurrent.Enabled = true;
            tbSetCurrent.Enabled = true;
            tbCalibratePower.Enabled = true;
            rbModulation.Enabled = true;

            cbAutostartEnable.Enabled = enabled;
            cbCdrh.Enabled = enabled;

            // Rebuilds the tabs in a fixed order. Base plate is always present, and TEC and Board
            // are added only when authorized, so logging out removes them.
            tcTemps.TabPages.Clear();
            tcTemps.TabPages.Add(tpBasePlate);
            if (enabled)
            {
                tcTemps.TabPages.Add(tpTec);
                tcTemps.TabPages.Add(tpBoard);
            }


            // Operating hours are shown only to an authorized user.
            toolStripStatusLabel3.Visible = enabled;
            toolStripStatusLabelHours.Visible = enabled;

            // Close the PID monitor if it is open and the user is closing out their session
            if (!enabled && (_PidMon != null) && (_PidMon.Visible))
                _PidMon.Close();

            // Update values that are now available
            if (laser != null)
                laser.GetSetPoints();
        }

        /// <summary>
        /// The baud rate text comes from the en-US culture set in the constructor.
        /// </summary>
        private void UpdateStatusBar()
        {
            tsPort.Text = SerialPortName;
            tsBaudRate.Text = SerialBaudRate.ToString();
        }

        /// <summary>
        /// Matches UpdateGui's signature so the call can be posted to the UI thread.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);
        /// <summary>
        /// The laser may raise its event off the UI thread. BeginInvoke re-posts the call without
        /// blocking the raising thread, and the second call runs the else branch.
        /// </summary>
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (this.InvokeRequired)
            {
                UpdateSerialData d = new UpdateSerialData(UpdateGui);
                this.BeginInvoke(d, sender, e);
            }
            else
            {
                // Read once per response. Only the first TEC is displayed, so the array must
                // contain at least one entry.
                SelraTo.Laser.Tec[] tecs = laser.GetTecs();
                // Every response turns LED1 on, marking that traffic is arriving.
                pbLed1.Image = _led1;
                // Each response updates only the controls that belong to that command. ReadAll is
                // the periodic status update and carries temperatures, faults, mode and modulation
                // settings.
                switch (e.CommandResponse.CommandId)
                {
                    // After a disable or abort, only the on button is offered.
                    case CommandId.LaserDisable:
                    case CommandId.Abort:
                        buttonLaserOn.Enabled = true;
                        buttonLaserOff.Enabled = false;
                        break;
                    case CommandId.LaserDiodeEnable:
                        buttonLaserOn.Enabled = false;
                        buttonLaserOff.Enabled = true;
                        break;
                    // With autostart on, the manual on and off buttons are disabled and abort and
                    // restart become available. The CDRH checkbox needs both autostart and a
                    // login.
                    case CommandId.GetAutostartState:
                        cbAutostartEnable.Checked = laser.AutoStart;
                        buttonLaserOn.Enabled = !laser.AutoStart;
                        buttonLaserOff.Enabled = !laser.AutoStart;
                        cbCdrh.Enabled = laser.AutoStart && selraTo.LoggedIn;
                        buttonAbort.Enabled = laser.AutoStart;
                        buttonRestart.Enabled = laser.AutoStart;
                        break;
                    case CommandId.GetLaserPower:
                        tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));
                        break;
                    case CommandId.GetLaserCurrent:
                        tbSetCurrent.Text = laser.LaserCurrentSetPoint.ToString("0.0", new CultureInfo("en-US"));
                        break;
                    case CommandId.ReadLaserCurrent:
                        tbCurrent.Text = laser.LaserCurrent.ToString("0.0", new CultureInfo("en-US"));
                        break;
                    case CommandId.GetSerialNumber:
                        tsSerNo.Text = laser.SerialNumber;
                        break;
                    case CommandId.GetOperatingHours:
                        toolStripStatusLabelHours.Text = laser.OperatingHours;
                        break;
                    // If neither flag is set, the current radio choice is kept.
                    case CommandId.GetAnalogLowImpedanceState:
                        if (laser.Analog50Ohm)
                            rb50ohm.Select();
                        else if (laser.Analog1kOhm)
                            rb1kOhm.Select();
                        break;
                    case CommandId.GetFirmwareVersion:
                        tsFwVer.Text = laser.FirmwareVersion;
                        break;
                    // Only the label text changes here, and its visibility is left as it is.
                    case CommandId.GetCalibrateLdCurr:
                        toolStripStatusLabelCalibrated.Text = "Calibrate Laser Driver";
                        break;
                    // The periodic status update. It refreshes temperatures, readings, mode,
                    // faults, modulation settings and LED blinking in one pass.
                    case CommandId.ReadAll:
                        lbBasePlateTemp.Text = laser.BasePlateTemp.ToString("0.00", new CultureInfo("en-US")) + " °C";
                        lbBoardTemp.Text = laser.BoardTemp.ToString("0.00", new CultureInfo("en-US")) + " °C";
                        tbTecTemp.Text = tecs[0].Temp.ToString("0.00", new CultureInfo("en-US"));
                        SetReadTempToolTip(tbTecTemp, 0, tecs);
                        tbTecDrive.Text = tecs[0].Drive.ToString("0.00", new CultureInfo("en-US"));
                        tbCurrent.Text = laser.LaserCurrent.ToString("0.0", new CultureInfo("en-US"));
                        tbPower.Text = laser.LaserPower.ToString("0.0", new CultureInfo("en-US"));
                        // Yellow means no tracking: the laser is not in constant-current mode, or
                        // is off, as seen from the on button being enabled. Otherwise the reading
                        // is green within 0.5 mA of the set point. For example, a set point of
                        // 100.0 with a reading of 99.6 (difference 0.4) is green, and 99.4 is
                        // pink.
                        if (!rbSetCurrent.Checked || buttonLaserOn.Enabled)
                            tbCurrent.ForeColor = System.Drawing.Color.Yellow;
                        else if (Math.Abs(laser.LaserCurrentSetPoint - laser.LaserCurrent) <= 0.5)
                            tbCurrent.ForeColor = System.Drawing.Color.LightGreen;
                        else
                            tbCurrent.ForeColor = System.Drawing.Color.HotPink;

                        // Power uses a relative tolerance of 3% of the set point. For example, a
                        // set point of 50 with a reading of 48.6 gives 1.4/50 = 0.028, which is
                        // green, while 48.4 gives 0.032, which is pink.
                        if (!rbSetPower.Checked || buttonLaserOn.Enabled)
                            tbPower.ForeColor = System.Drawing.Color.Yellow;
                        else if ((Math.Abs(laser.LaserPowerSetPoint - laser.LaserPower) / laser.LaserPowerSetPoint) <= 0.03)
                            tbPower.ForeColor = System.Drawing.Color.LightGreen;
                        else
                            tbPower.ForeColor = System.Drawing.Color.HotPink;

                        // Out-of-range mode numbers skip the whole block, leaving the list,
                        // buttons and LED2 unchanged.
                        OperatingMode mode = (OperatingMode)laser.OperatingMode;
                        if (mode >= OperatingMode.mode_off && mode < OperatingMode.mode_count)
                        {
                            ShowOpMode();
                            // Completed, on/off modulation and modulation count as emitting, so
                            // only Off is offered. In other modes On is offered only while
                            // autostart is off.
                            switch (mode)
                            {
                                case OperatingMode.mode_completed:
                                case OperatingMode.mode_onoff_mod:
                                case OperatingMode.mode_modulation:
                                    this.buttonLaserOff.Enabled = true;
                                    this.buttonLaserOn.Enabled = false;
                                    break;
                                default:
                                    this.buttonLaserOff.Enabled = false;
                                    this.buttonLaserOn.Enabled = !laser.AutoStart;
                                    break;
                            }
                            // LED2 is lit only in the three emitting modes. The default branch is
                            // reached only by mode_wait_key.
                            switch (mode)
                            {
                                case OperatingMode.mode_off:
                                case OperatingMode.mode_fault:
                                case OperatingMode.mode_aborted:
                                    pbLed2.Image = _led2Off;
                                    break;
                                case OperatingMode.mode_completed:
                                case OperatingMode.mode_onoff_mod:
                                case OperatingMode.mode_modulation:
                                    pbLed2.Image = _led2;
                                    break;
                                default:
                                    pbLed2.Image = _led2Off;
                                    break;
                            }

                            // While on/off modulation runs, the mode radio buttons and set-point
                            // boxes are locked. Any other mode unlocks them whatever the login
                            // state.
                            if (mode == OperatingMode.mode_onoff_mod)
                            {
                                cbOnOffMod.Checked = true;
                                rbModulation.Enabled = false;
                                rbSetPower.Enabled = false;
                                rbSetCurrent.Enabled = false;
                                tbSetPower.Enabled = false;
                                tbSetCurrent.Enabled = false;
                            }
                            else
                            {
                                cbOnOffMod.Checked = false;
                                rbModulation.Enabled = true;
                                rbSetPower.Enabled = true;
                                rbSetCurrent.Enabled = true;
                                tbSetPower.Enabled = true;
                                tbSetCurrent.Enabled = true;
                            }
                        }
                        // Checked in the order current, power, then modulation. If none of the
                        // flags is set, the radio buttons keep their state.
                        if (laser.ConstantCurrent)
                        {
                            rbSetCurrent.Checked = true;
                        }
                        else if (laser.ConstantPower)
                        {
                            rbSetPower.Checked = true;
                        }
                        else if (laser.Modulation)
                        {
                            rbModulation.Checked = true;
                        }

                        // Codes outside the table show "Unknown" in red, which also keeps
                        // GetTecFault from indexing past the array.
                        if (tecs[0].Fault >= 0 && tecs[0].Fault < (int)TecFaults.fault_count)
                        {
                            lbTecFault.Text = GetTecFault(tecs[0].Fault);
                            lbTecFault.ForeColor = (tecs[0].Fault == (int)TecFaults.fault_none ? System.Drawing.Color.Green : System.Drawing.Color.Red);
                        }
                        else
                        {
                            lbTecFault.Text = "Unknown";
                            lbTecFault.ForeColor = System.Drawing.Color.Red;
                        }

                        // Current clamp is listed as a fault but coloured green, the same as no
                        // fault.
                        if (laser.LaserFault >= 0 && laser.LaserFault < (int)LaserFaults.fault_count)
                        {
                            lbLaserFault.Text = GetLaserFault(laser.LaserFault);
                            lbLaserFault.ForeColor = (laser.LaserFault == (int)LaserFaults.fault_none || laser.LaserFault == (int)LaserFaults.fault_current_clamp) ? System.Drawing.Color.Green : System.Drawing.Color.Red;
                        }
                        else
                        {
                            lbLaserFault.Text = "Unknown";
                            lbLaserFault.ForeColor = System.Drawing.Color.Red;
                        }

                        // The Clear Fault button is enabled while a laser fault other than current
                        // clamp is active; in every other case it keeps its last state.
                        if (laser.LaserFault > (int)LaserFaults.fault_none && laser.LaserFault != (int)LaserFaults.fault_current_clamp)
                            buttonClearFault.Enabled = true;

                        // Lit when the TEC and laser fault codes add up to more than zero. For
                        // example, TEC 0 and laser 2 give 2, so LED4 is on.
                        if (tecs[0].Fault + laser.LaserFault > 0)
                        {
                            pbLed4.Image = _led4;
                        }
                        else
                        {
                            pbLed4.Image = _led4Off;
                        }
                        cbTecRunning.Checked = tecs[0].Running;

                        // The low two bits select the modulation type. For example, settings 6
                        // (binary 110) give type 2, Analog, and bit 2 also selects 50 Ohm below.
                        // Type 0 clears all three radio buttons, because setting Checked to true
                        // would not clear the others in that way.
                        int modulationMode = laser.ModulationSettings & 3;
                        switch (modulationMode)
                        {
                            case 0:
                                rbDigital.Checked = false;
                                rbAnalog.Checked = false;
                                rbDigitalAndAnalog.Checked = false;
                                break;
                            case 1:
                                rbDigital.Checked = true;
                                break;
                            case 2:
                                rbAnalog.Checked = true;
                                break;
                            case 3:
                                rbDigitalAndAnalog.Checked = true;
                                break;
                        }
                        if ((laser.ModulationSettings & 4) == 4)
                        {
                            this.rb50ohm.Checked = true;
                        }
                        else
                        {
                            this.rb1kOhm.Checked = true;
                        }

                        // Only LEDs with a blink flag are switched. The others keep the image set
                        // earlier in this pass.
                        if ((_blinkTimer++ & 2) == 2)
                        {
                            if (_led1Blinks) pbLed1.Image = _led1;
                            if (_led2Blinks) pbLed2.Image = _led2;
                            if (_led4Blinks) pbLed4.Image = _led4;
                        }
                        else
                        {
                            if (_led1Blinks) pbLed1.Image = _led1Off;
                            if (_led2Blinks) pbLed2.Image = _led2Off;
                            if (_led4Blinks) pbLed4.Image = _led4Off;
                        }
                        break;

                    // The answer to GetSetPoints, which Refresh and SetAuthorizedState request.
                    case CommandId.ReadAllSetPoints:
                        // Assigning Value raises nudTecSetTemp_ValueChanged when the value
                        // differs, which sends this set point back to the laser.
                        nudTecSetTemp.Value = (decimal)tecs[0].SetPoint;
                        cbTecEna.Checked = tecs[0].Enabled;
                        cbAutostartEnable.Checked = laser.AutoStart;
                        // With autostart off, the on and off buttons keep whatever state earlier
                        // responses gave them.
                        if (laser.AutoStart)
                        {
                            buttonLaserOn.Enabled = false;
                            buttonLaserOff.Enabled = false;
                        }

                        buttonAbort.Enabled = laser.AutoStart;
                        buttonRestart.Enabled = laser.AutoStart;
                        cbCdrh.Enabled = laser.AutoStart && selraTo.LoggedIn;
                        cbCdrh.Checked = laser.Cdrh;
                        // The "Wait for Key" list entry reads "Waiting for Key" only when
                        // autostart and CDRH are both on, and "---" otherwise.
                        if (laser.AutoStart)
                        {
                            if (cbCdrh.Checked)
                                this.lbAutostartState.Items[(int)OperatingMode.mode_wait_key] = "Waiting for Key";
                            else
                                this.lbAutostartState.Items[(int)OperatingMode.mode_wait_key] = "---";
                        }
                        else
                        {
                            this.lbAutostartState.Items[(int)OperatingMode.mode_wait_key] = "---";
                        }
                        // For example, autostart on with CDRH off shows "OEM Mode", and autostart
                        // off shows "Manual Mode" whatever CDRH says.
                        lblMode.Text = laser.AutoStart ? (cbCdrh.Checked ? "CDRH Mode" : "OEM Mode") : "Manual Mode";
                        // The TEC switches are editable only when logged in and under manual
                        // control.
                        cbTecEna.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTecRunning.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        tbSetCurrent.Text = laser.LaserCurrentSetPoint.ToString("0.0", new CultureInfo("en-US"));
                        tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new CultureInfo("en-US"));
                        break;
                    case CommandId.ReadTecTemperature:
                        tbTecTemp.Text = tecs[0].Temp.ToString("0.00", new CultureInfo("en-US"));
                        SetReadTempToolTip(tbTecTemp, 0, tecs);
                        break;
                    case CommandId.GetTecEnabledState:
                        cbTecEna.Checked = tecs[0].Enabled;
                        break;
                    case CommandId.ReadTecDrive:
                        tbTecDrive.Text = tecs[0].Drive.ToString("0.00", new CultureInfo("en-US"));
                        break;
                    case CommandId.GetLaserModPower:
                        tbModPower.Text = laser.LaserModPower.ToString("0.0", new CultureInfo("en-US"));
                        break;
                    case CommandId.GetFirmwareBuildDate:
                        toolTip1.SetToolTip(statusStrip1, "Firmware Date: " + laser.FirmwareDate + "\nFirmware Build Date: " + laser.FirmwareBuildDate);
                        break;
                    // Shows the command file name the laser reports.
                    case CommandId.GetCmdName:
                        tbLastCmdFile.Text = laser.CmdName;
                        break;
                }
            }
        }

        /// <summary>
        /// Paints each tab header with a light gray background and the page's own font and text
        /// colour. Both brushes are created and disposed on every call.
        /// </summary>
        private void tcTemps_DrawItem(object sender, DrawItemEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            System.Drawing.SolidBrush backBrush = new System.Drawing.SolidBrush(Color.LightGray);  // for backcolor of tabs
            System.Drawing.Font f = tcTemps.TabPages[e.Index].Font;  // for tab page fonts
            System.Drawing.Color c = tcTemps.TabPages[e.Index].ForeColor;  // for tab page text color
            string tabtext = tcTemps.TabPages[e.Index].Text;
            System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(c);
            g.FillRectangle(backBrush, tcTemps.GetTabRect(e.Index));    //Draws the tab background colour.
            g.DrawString(tabtext, f, textBrush, tcTemps.GetTabRect(e.Index));  //Draws the tab headers.
            backBrush.Dispose();
            textBrush.Dispose();

        }

        /// <summary>
        /// Indexes the table directly, so fault must lie between 0 and fault_count minus 1.
        /// UpdateGui checks that before calling, and any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string GetLaserFault(int fault)
        {
            return _strLaserFault[fault];
        }

        /// <summary>
        /// Same rule as GetLaserFault, using the TEC fault table.
        /// </summary>
        public string GetTecFault(int fault)
        {
            return _strTecFault[fault];
        }
    }
}
