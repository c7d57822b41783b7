/*
 * Drives BelbeNo's main window through its menus, buttons and text boxes, and checks that each
 * action reaches the Gen5b laser on StandIn.Gen5b and that polled readings come back into the
 * window. Each test gets a new MainForm, which the constructor shows and Dispose closes. The
 * helpers F, Text and Laser reach private members by name through Ui.Get, and Menu clicks a menu
 * item the same way. Most tests call Connect and then Login first, because the service controls
 * stay disabled until the password is accepted. StandIn.WaitFor retries a condition, which absorbs
 * the delay between sending a command and the next poll that shows its effect.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelbeNo.Gui;
using SelraTo.Gui;
using SelraTo.Laser;
using Xunit;

namespace Tests
{
    /// <summary>
    /// BelbeNo's main window against the Gen5b stand-in.
    /// </summary>
    public class BelbeNoTests : IDisposable
    {
        /// <summary>
        /// A new window per test, because xUnit builds a new instance of the class for each test
        /// method.
        /// </summary>
        private MainForm form = new MainForm();

        public BelbeNoTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            // The exit test already closes and disposes the form through its menu, so Dispose
            // skips it in that case.
            if (!form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
        }

        /// <summary>
        /// Looks up a member of the form by its name and type, for controls, images, flags and the
        /// laser object alike.
        /// </summary>
        private T F<T>(string name)
        {
            return Ui.Get<T>(form, name);
        }

        private string Text(string name)
        {
            return F<Control>(name).Text;
        }

        /// <summary>
        /// Read on every call, so after a reconnect it returns whatever laser object the form holds
        /// at that moment.
        /// </summary>
        private LaserCommon Laser
        {
            get { return F<LaserCommon>("laser"); }
        }

        private void Menu(string name)
        {
            Ui.Click(F<ToolStripMenuItem>(name));
        }

        private void Connect()
        {
            // The port is set before the connect click so that the connection opens on the Gen5b
            // port.
            form.SerialPortName = StandIn.Gen5b;
            Menu("connectToolStripMenuItem");
            // Waits for the serial number and a non-empty power set-point, so tests that follow
            // start with the first replies already shown.
            StandIn.WaitFor(() => F<ToolStripStatusLabel>("tsSerNo").Text == "51234" && Text("tbSetPower") != "");
        }

        /// <summary>
        /// The optional handlers after the password handle whatever the login raises, such as the
        /// expected message box for a refused password.
        /// </summary>
        private void Login(string password = "1960", params Action<Form>[] then)
        {
            Ui.LogIn(F<ToolStripMenuItem>("loginToolStripMenuItem"), password, then);
        }

        [Fact]
        public void StartsWithLedsLogoAndPortSavesOptionsShowsAboutAndExits()
        {
            Assert.NotNull(F<PictureBox>("pbLed4").Image);
            Assert.NotNull(F<PictureBox>("pictureBox1").Image);
            // The dialog handler sets the port and baud rate in the options dialog; the status bar
            // labels then show the new values.
            Ui.Modal(() => Menu("optionsToolStripMenuItem"),
                Ui.Dialog(f => { ((OptionsDlg)f).SerialPortName = "/dev/ttyUSB7"; ((OptionsDlg)f).SerialBaudRate = 9600; }));
            Assert.Equal("/dev/ttyUSB7", F<ToolStripStatusLabel>("tsPort").Text);
            Assert.Equal("9600", F<ToolStripStatusLabel>("tsBaudRate").Text);
            // A second MainForm reads 9600 back, which shows that the baud rate is stored in
            // settings and not only on this form.
            Assert.Equal(9600, new MainForm().SerialBaudRate);
            // The about box is modal, so its accept button is pressed from inside the handler to
            // let the call return.
            Ui.Modal(() => Menu("aboutSelraToToolStripMenuItem"), f => f.AcceptButton.PerformClick());
            Menu("exitToolStripMenuItem");
            // Exit closes and disposes the form, which is why Dispose checks IsDisposed first.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ConnectShowsTheLaserInTheStatusBarAndDisconnects()
        {
            Connect();
            // The firmware version appears in the status bar, and the build date appears in the
            // tooltip on the whole status strip.
            StandIn.WaitFor(() => F<ToolStripStatusLabel>("tsFwVer").Text == "5.12"
                && F<ToolTip>("toolTip1").GetToolTip(F<StatusStrip>("statusStrip1")).Contains("Firmware Build Date: Nov 20 2023"));
            Login();
            // The hour counter label is filled only after login, so this wait comes after Login.
            StandIn.WaitFor(() => F<ToolStripStatusLabel>("toolStripStatusLabelHours").Text.StartsWith("1000"));
            Menu("communicationsLogToolStripMenuItem");
            // The command is typed into the log window's own command box, so its reply takes the
            // same path as a polled reply and updates the calibration label.
            Ui.Enter(Ui.Get<TextBox>(F<LogTerm>("_log"), "textBoxCommand"), "gcldct?");
            StandIn.WaitFor(() => F<ToolStripStatusLabel>("toolStripStatusLabelCalibrated").Text == "Calibrate Laser Driver"
                && F<ToolStripStatusLabel>("toolStripStatusLabelCalibrated").Visible);
            Menu("disconnectToolStripMenuItem");
            // Disconnect takes effect at once, so no wait is needed before checking the link and
            // the enabled connect item.
            Assert.False(Laser.IsConnected());
            Assert.True(F<ToolStripMenuItem>("connectToolStripMenuItem").Enabled);
        }

        [Fact]
        public void ModeListClickedBeforeConnectIsIgnoredAndAfterItSnapsBackToTheLaserMode()
        {
            ListBox modes = F<ListBox>("lbAutostartState");
            // With no laser connected, choosing an item must neither throw nor close the form.
            modes.SelectedIndex = 2;
            Assert.False(form.IsDisposed);
            Connect();
            // Once connected, the list shows the laser's mode; the next poll overrides a user
            // selection and puts the laser's mode back.
            modes.SelectedIndex = 2;
            StandIn.WaitFor(() => modes.SelectedIndex == Laser.OperatingMode);
        }

        [Fact]
        public void EachPollUpdatesReadingsLedsAndMode()
        {
            Connect();
            Login();
            // A two-unit warm-up and a TEC2 start give the poll something to show before the laser
            // goes on.
            Ui.Enter(F<TextBox>("tbSetWarmUpTime"), "2");
            Ui.Click(F<RadioButton>("rbSetCurrent"));
            Ui.Enter(F<TextBox>("tbSetCurrent"), "2.5");
            Ui.Click(F<CheckBox>("cbTec2Running"));
            StandIn.WaitFor(() => Laser.WarmUpTime == 2 && Laser.LaserCurrentSetPoint == 2.5f);
            Ui.Click(F<Button>("buttonLaserOn"));
            // During warm-up, LED2 blinks and the list shows mode_warm_up; once warm-up ends, the
            // LED stays lit and the list moves to mode_final.
            StandIn.WaitFor(() => F<bool>("_led2Blinks") && F<ListBox>("lbAutostartState").SelectedIndex == (int)MainForm.OperatingMode.mode_warm_up);
            StandIn.WaitFor(() => !F<bool>("_led2Blinks") && F<PictureBox>("pbLed2").Image == F<System.Drawing.Image>("_led2")
                && F<ListBox>("lbAutostartState").SelectedIndex == (int)MainForm.OperatingMode.mode_final);
            // The readings are compared as formatted text: current and voltages with three
            // decimals, power with one.
            StandIn.WaitFor(() => Text("tbCurrent") == "2.500" && Text("tbPower") == "1200.0" && Text("tbLaserDiodeVoltage") == "2.000"
                && Text("tbPhotoDiodeVoltage") == "1.200" && Text("tbRmsPercent") == "0.500" && F<CheckBox>("cbTec2Running").Checked
                && F<PictureBox>("pbLed3").Image == F<System.Drawing.Image>("_led3") && Text("lbTec2Fault") == "None");
            // The RMS voltage box is visible only while logged in.
            Assert.True(F<TextBox>("tbRmsVoltage").Visible);
            Ui.Click(F<Button>("buttonLaserOff"));
            Ui.Click(F<CheckBox>("cbTec2Running"));
            // The warm-up time is put back to 0 on the same port that the other tests connect to.
            Ui.Enter(F<TextBox>("tbSetWarmUpTime"), "0");
            StandIn.WaitFor(() => Text("tbPower") == "0.0" && F<PictureBox>("pbLed2").Image == F<System.Drawing.Image>("_led2Off") && !F<CheckBox>("cbTec2Running").Checked);
        }

        [Fact]
        public void LoginEnablesTheServiceControlsAndLogoutDisablesThem()
        {
            Connect();
            // The wrong password brings up the expected message box, and the service menus stay
            // disabled.
            Login("wrong", Ui.Expect("Incorrect password"));
            Assert.False(F<ToolStripMenuItem>("pIDMonitorToolStripMenuItem").Enabled);
            Login();
            Assert.True(F<ToolStripMenuItem>("iPLoggingCurveToolStripMenuItem").Enabled && F<CheckBox>("cbTec5Ena").Enabled && F<TextBox>("tbCalibratePower100").Visible);
            Menu("logoutToolStripMenuItem");
            // After logout every listed control is disabled or hidden, so the combined expression
            // must be false.
            Assert.False(F<ToolStripMenuItem>("nEMonitorToolStripMenuItem").Enabled || F<NumericUpDown>("nudTec1SetTemp").Enabled || F<TextBox>("tbRmsPercent").Visible);
            // The service password is the installation's setting, so a site that sets its own
            // refuses the default.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("BelbeNo.Properties.Settings").GetProperty("Default").GetValue(null);
            // The value is changed in memory only; the finally block reloads the stored settings
            // so later tests see the old password again.
            settings["ServicePassword"] = "2468";
            try
            {
                // Once the setting changes, the password accepted above is refused.
                Login("1960", Ui.Expect("Incorrect password"));
                Login("2468");
                Assert.True(F<ToolStripMenuItem>("pIDMonitorToolStripMenuItem").Enabled);
            }
            finally
            {
                settings.Reload();
            }
        }

        [Fact]
        public void LaserOnOffAbortRestartClearFaultAndSetPoints()
        {
            Connect();
            Login();
            Ui.Click(F<Button>("buttonLaserOn"));
            StandIn.WaitFor(() => Laser.LaserEnabled && Laser.LaserPower > 0 && F<Button>("buttonLaserOff").Enabled);
            Ui.Click(F<Button>("buttonLaserOff"));
            StandIn.WaitFor(() => Laser.LaserPower == 0 && F<Button>("buttonLaserOn").Enabled);
            // Turning on autostart enables Restart and shows OEM Mode in the mode label.
            Ui.Click(F<CheckBox>("cbAutostartEnable"));
            StandIn.WaitFor(() => F<Button>("buttonRestart").Enabled && Text("lblMode") == "OEM Mode");
            Ui.Click(F<Button>("buttonRestart"));
            StandIn.WaitFor(() => F<ListBox>("lbAutostartState").SelectedIndex == (int)MainForm.OperatingMode.mode_final);
            Ui.Click(F<Button>("buttonAbort"));
            // Abort leaves the laser in mode_aborted, and Clear Fault then takes it to mode_off.
            StandIn.WaitFor(() => F<ListBox>("lbAutostartState").SelectedIndex == (int)MainForm.OperatingMode.mode_aborted);
            Ui.Click(F<Button>("buttonClearFault"));
            StandIn.WaitFor(() => F<ListBox>("lbAutostartState").SelectedIndex == (int)MainForm.OperatingMode.mode_off);
            Ui.Click(F<CheckBox>("cbAutostartEnable"));
            StandIn.WaitFor(() => !Laser.AutoStart);
            // The box is emptied by hand so that only the set-point read triggered by btnSetpoints
            // can fill it again.
            F<TextBox>("tbSetCurrent").Text = "";
            Ui.Click(F<Button>("btnSetpoints"));
            StandIn.WaitFor(() => Text("tbSetCurrent") != "");
        }

        [Fact]
        public void SetPointsGoToTheLaserWithEnterAndBadValuesAreRefused()
        {
            Connect();
            Login();
            // Ui.Enter types the text and presses Enter, and each box sends its value to the laser
            // when Enter is pressed.
            Ui.Enter(F<TextBox>("tbSetPower"), "1500");
            Ui.Enter(F<TextBox>("tbSetCurrent"), "3");
            Ui.Enter(F<TextBox>("tbSetWarmUpCurrent"), "1.5");
            Ui.Enter(F<TextBox>("tbSetWarmUpTime"), "4");
            Ui.Enter(F<TextBox>("tbSetRepRate"), "1200");
            Ui.Enter(F<TextBox>("tbBurstModeOnTime"), "20");
            Ui.Enter(F<TextBox>("tbBurstModeOffTime"), "30");
            Ui.Enter(F<TextBox>("tbBurstModeILow"), "1.25");
            Ui.Enter(F<TextBox>("tbBurstModeIHigh"), "3.5");
            Ui.Enter(F<TextBox>("tbCalibratePower100"), "2000");
            Ui.Enter(F<TextBox>("tbCalibratePower10"), "200");
            Ui.Enter(F<TextBox>("tbRepRateCal100"), "1000");
            Ui.Enter(F<TextBox>("tbRepRateCal10"), "100");
            // The rep rate box is shown with two decimals and the burst currents with three, as
            // read back from the laser.
            StandIn.WaitFor(() => Laser.LaserPowerSetPoint == 1500 && Laser.LaserCurrentSetPoint == 3 && Laser.WarmUpCurrent == 1.5f
                && Laser.WarmUpTime == 4 && Laser.LaserRepetitionRateSetPoint == 1200 && Laser.NumberOfTicksLaserOn == 20
                && Laser.NumberOfTicksLaserOff == 30 && Laser.LowLaserCurrent == 1.25f && Laser.HighLaserCurrent == 3.5f
                && Text("tbSetRepRate") == "1200.00" && Text("tbBurstModeIHigh") == "3.500");
            // The four calibration boxes are cleared once sent instead of echoing a value, so both
            // examples here read as empty.
            Assert.Equal("", Text("tbCalibratePower100") + Text("tbRepRateCal10"));
            // Each out-of-range or unparsable entry raises a message box, and the text of each
            // refusal is checked.
            Ui.Modal(() => Ui.Enter(F<TextBox>("tbSetPower"), "9999"), Ui.Expect("Laser power should be between 0 and 3000 mW"));
            Ui.Modal(() => Ui.Enter(F<TextBox>("tbSetWarmUpTime"), "1.5"), Ui.Expect("'1.5' is not a valid integer number."));
            Ui.Modal(() => Ui.Enter(F<TextBox>("tbSetRepRate"), "fast"), Ui.Expect("'fast' is not a valid repetition rate."));
            Ui.Modal(() => Ui.Enter(F<TextBox>("tbCalibratePower10"), "5000"), Ui.Expect("Laser power calibration should be between 0 and 3000 mW"));
            Ui.Modal(() => Ui.Enter(F<TextBox>("tbBurstModeOnTime"), "2000"), Ui.Expect("Burst mode on time should be between 0 and 1000 ms"));
            // The warm-up time goes back to 0 for the tests that follow.
            Ui.Enter(F<TextBox>("tbSetWarmUpTime"), "0");
        }

        [Fact]
        public void ModesAutostartAndTecControlsReachTheLaser()
        {
            Connect();
            Login();
            Ui.Click(F<RadioButton>("rbSetRepRate"));
            // Each radio button is checked only once the laser reports its mode flag, so the wait
            // covers both the laser and the button.
            StandIn.WaitFor(() => Laser.ConstantRepetitionRate && F<RadioButton>("rbSetRepRate").Checked);
            Ui.Click(F<RadioButton>("rbSetBurstMode"));
            StandIn.WaitFor(() => Laser.BurstMode && F<RadioButton>("rbSetBurstMode").Checked);
            Ui.Click(F<RadioButton>("rbSetCurrent"));
            StandIn.WaitFor(() => Laser.ConstantCurrent && F<RadioButton>("rbSetCurrent").Checked);
            Ui.Click(F<RadioButton>("rbSetPower"));
            StandIn.WaitFor(() => Laser.ConstantPower && F<RadioButton>("rbSetPower").Checked);
            Ui.Click(F<CheckBox>("cbAutostartEnable"));
            // The CDRH checkbox is enabled only while autostart is on.
            StandIn.WaitFor(() => Laser.AutoStart && F<CheckBox>("cbCdrh").Enabled);
            Ui.Click(F<CheckBox>("cbDirectInput"));
            StandIn.WaitFor(() => Laser.DirectInput);
            // Direct input is switched off before CDRH is switched on, and the wait confirms both
            // flags together with the CDRH Mode label.
            Ui.Click(F<CheckBox>("cbDirectInput"));
            Ui.Click(F<CheckBox>("cbCdrh"));
            StandIn.WaitFor(() => Laser.Cdrh && !Laser.DirectInput && Text("lblMode") == "CDRH Mode");
            Ui.Click(F<CheckBox>("cbCdrh"));
            Ui.Click(F<CheckBox>("cbAutostartEnable"));
            StandIn.WaitFor(() => !Laser.AutoStart && !Laser.Cdrh);
            // For each of the five TECs the test ticks the enable box and then the running box, in
            // that order.
            for (int i = 1; i <= 5; i++)
            {
                Ui.Click(F<CheckBox>("cbTec" + i + "Ena"));
                Ui.Click(F<CheckBox>("cbTec" + i + "Running"));
            }
            StandIn.WaitFor(() => Laser.GetTecs().All(t => t.Enabled && t.Running));
            NumericUpDown nud = F<NumericUpDown>("nudTec3SetTemp");
            // Mono's NumericUpDown steps on a wheel without raising MouseWheel, so the handler that
            // the form hooks to it is called as the event would call it.
            Action<int> wheel = delta => form.GetType().GetMethod("nudTecSetTemp_MouseWheel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(form, new object[] { nud, new HandledMouseEventArgs(MouseButtons.None, 0, 0, 0, delta) });
            // 120 is one wheel notch up. The handler starts setTecTempTimer, and the new value
            // reaches TEC3 (index 2) after a delay, not on each notch.
            wheel(120);
            Assert.True(F<Timer>("setTecTempTimer").Enabled);
            // The extra check against 25 makes sure the wheel really moved the value away from its
            // starting point.
            StandIn.WaitFor(() => (decimal)Laser.GetTecs()[2].SetPoint == nud.Value && nud.Value != 25);
            nud.Value = nud.Minimum;
            // Going down a notch from the minimum leaves the value at the minimum; the set-point
            // is still sent, and the timer then stops.
            wheel(-120);
            StandIn.WaitFor(() => (decimal)Laser.GetTecs()[2].SetPoint == nud.Minimum && !F<Timer>("setTecTempTimer").Enabled);
            // For shutdown the order is reversed: running off first, then enable off.
            for (int i = 1; i <= 5; i++)
            {
                Ui.Click(F<CheckBox>("cbTec" + i + "Running"));
                Ui.Click(F<CheckBox>("cbTec" + i + "Ena"));
            }
            StandIn.WaitFor(() => Laser.GetTecs().All(t => !t.Enabled && !t.Running));
            // Puts TEC3 back to 25 for later tests, which start from that value.
            Laser.SetTec3Temp("25");
        }

        [Fact]
        public void CommandFilesLoadOnlyWhenEveryCommandIsKnownAndSaveLoadsBack()
        {
            Connect();
            Login();
            // The good file gets a fixed name so that tbLastCmdFile shows a known name. The save
            // target is deleted so that the save dialog creates it fresh.
            string bad = Path.GetTempFileName(), good = Path.Combine(Path.GetTempPath(), "belbeno-good.txt"), saved = Path.GetTempFileName();
            File.Delete(saved);
            File.WriteAllText(bad, "% setup\nslp 1234\n\nstec9t 20\n");
            File.WriteAllText(good, "slp 1234\nstec4t 26.5\n");
            Ui.Modal(() => Ui.Click(F<Button>("buttonCmdFile")), Ui.File(bad), Ui.Expect("At line 4"));
            Ui.Modal(() => Ui.Click(F<Button>("buttonCmdFile")), Ui.File(good));
            // GetTecs()[3] is TEC4. The last file box shows the file name without its folder or
            // extension.
            StandIn.WaitFor(() => Laser.LaserPowerSetPoint == 1234 && Laser.GetTecs()[3].SetPoint == 26.5f && Text("tbLastCmdFile") == "belbeno-good");
            // Saved where the decimal separator is a comma, the numbers keep their point.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Ui.Modal(() => Ui.Click(F<Button>("buttonSaveCmd")), Ui.File(saved));
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Assert.Contains("stec4t 26.5", File.ReadAllText(saved));
            // The saved file has lines that the loaded file did not contain, so the save writes
            // the laser's settings and not a copy of the loaded file.
            Assert.Contains("slpid 1 0.1", File.ReadAllText(saved));
            string message;
            // Loading the saved file must succeed; the message from LoadCommand is shown when it
            // fails.
            Assert.True(Laser.LoadCommand(saved, out message), message);
            Laser.SetTec4Temp("25");
        }

        [Fact]
        public void ToolWindowsOpenFromTheMenus()
        {
            Connect();
            Login();
            Menu("communicationsLogToolStripMenuItem");
            Menu("pIDMonitorToolStripMenuItem");
            Menu("parameterLoggingToolStripMenuItem");
            Menu("nEMonitorToolStripMenuItem");
            Menu("setWavelengthToolStripMenuItem");
            // The IP log window opens even though the laser is off, and its message box has to be
            // answered for the menu call to return.
            Ui.Modal(() => Menu("iPLoggingCurveToolStripMenuItem"), Ui.Expect("Laser needs to be on to get a ip log"));
            Assert.True(F<LogTerm>("_log").Visible && F<PIDMonitor>("_PidMon").Visible && F<ParLog>("_parLog").Visible
                && F<NEMon>("_neMon").Visible && F<SetWavelength>("_SetWavelength").Visible && F<IPLog2>("_ipLog").Visible);
            // Closing the window and choosing the menu again must bring up a new visible window
            // with the same message.
            F<IPLog2>("_ipLog").Close();
            Ui.Modal(() => Menu("iPLoggingCurveToolStripMenuItem"), Ui.Expect("Laser needs to be on"));
            Assert.True(F<IPLog2>("_ipLog").Visible);
        }
    }
}
