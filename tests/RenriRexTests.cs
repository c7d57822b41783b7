/*
 * Drives RenriRex's main window against the Gen6 laser on StandIn.Gen6, covering options, polling,
 * login, mode and TEC controls, set-point entry and command files. Each test gets a new MainForm,
 * which the constructor shows and Dispose closes and disposes. Here Dispose does not check
 * IsDisposed, since no test here exits through the menu. The helpers F, Text and Laser reach
 * private members by name through Ui.Get. Connect waits only for the serial number, so tests that
 * need readings wait for them on their own.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RenriRex.Gui;
using SelraTo.Gui;
using SelraTo.Laser;
using Xunit;

namespace Tests
{
    /// <summary>
    /// RenriRex's main window against the Gen6 stand-in.
    /// </summary>
    public class RenriRexTests : IDisposable
    {
        /// <summary>
        /// A new window per test, because xUnit builds a new instance of the class for each test
        /// method.
        /// </summary>
        private MainForm form = new MainForm();

        public RenriRexTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        private T F<T>(string name)
        {
            return Ui.Get<T>(form, name);
        }

        private string Text(string name)
        {
            return F<Control>(name).Text;
        }

        private Gen6Laser Laser
        {
            get { return F<Gen6Laser>("laser"); }
        }

        private void Connect()
        {
            form.SerialPortName = StandIn.Gen6;
            Ui.Click(F<ToolStripMenuItem>("connectToolStripMenuItem"));
            // Waiting for the serial number means the identification reply has arrived before a
            // test goes on.
            StandIn.WaitFor(() => F<ToolStripStatusLabel>("tsSerNo").Text == "61234");
        }

        private void Login(string password, params Action<Form>[] then)
        {
            Ui.LogIn(F<ToolStripMenuItem>("loginToolStripMenuItem"), password, then);
        }

        [Fact]
        public void StartsWithLedsLogoAndPortAndSavesOptions()
        {
            Assert.NotNull(F<PictureBox>("pbLed1").Image);
            Assert.NotNull(F<PictureBox>("pictureBox1").Image);
            // At startup the port label matches the port the form reads from its settings.
            Assert.Equal(form.SerialPortName, F<ToolStripStatusLabel>("tsPort").Text);
            Ui.Modal(() => Ui.Click(F<ToolStripMenuItem>("optionsToolStripMenuItem")),
                Ui.Dialog(f => { ((OptionsDlg)f).SerialPortName = "/dev/ttyUSB3"; ((OptionsDlg)f).SerialBaudRate = 57600; }));
            Assert.Equal("/dev/ttyUSB3", F<ToolStripStatusLabel>("tsPort").Text);
            Assert.Equal("57600", F<ToolStripStatusLabel>("tsBaudRate").Text);
            // A second form reads the new port back, so the options are stored and not only shown.
            Assert.Equal("/dev/ttyUSB3", new MainForm().SerialPortName);
        }

        [Fact]
        public void ConnectFindsTheLaserAndPollsIt()
        {
            Connect();
            StandIn.WaitFor(() => F<ToolStripStatusLabel>("tsFwVer").Text == "6.03");
            // The base plate label starts with its initial text and changes once the first poll is
            // processed; the other boxes fill at the same point.
            StandIn.WaitFor(() => Text("lbBasePlateTemp") != "-60.00 °C" && Text("tbTecTemp") != "" && Text("tbCurrent") != "");
            // The board temperature label is the laser's reading with two decimals and " °C".
            Assert.Equal(Laser.BoardTemp.ToString("0.00") + " °C", Text("lbBoardTemp"));
            Ui.Click(F<ToolStripMenuItem>("disconnectToolStripMenuItem"));
            Assert.False(Laser.IsConnected());
            Assert.True(F<ToolStripMenuItem>("connectToolStripMenuItem").Enabled);
        }

        [Fact]
        public void LoginEnablesTheServiceControlsAndLogoutDisablesThem()
        {
            Connect();
            Login("wrong", Ui.Expect("Incorrect password"));
            // Before login only one temperature tab is present, and login adds two more.
            Assert.Equal(1, F<TabControl>("tcTemps").TabPages.Count);
            Login("<SERVICE_PASSWORD>");
            Assert.Equal(3, F<TabControl>("tcTemps").TabPages.Count);
            Assert.True(F<ToolStripMenuItem>("pIDMonitorToolStripMenuItem").Enabled);
            Assert.True(F<CheckBox>("cbTecEna").Enabled);
            StandIn.WaitFor(() => F<ToolStripStatusLabel>("toolStripStatusLabelHours").Text.StartsWith("1000"));
            Ui.Click(F<ToolStripMenuItem>("logoutToolStripMenuItem"));
            // Logout takes the extra tabs away again and disables the service menus.
            Assert.Equal(1, F<TabControl>("tcTemps").TabPages.Count);
            Assert.False(F<ToolStripMenuItem>("parameterLoggingToolStripMenuItem").Enabled);
        }

        [Fact]
        public void LaserOnOffAbortRestartAndClearFault()
        {
            Connect();
            Login("<SERVICE_PASSWORD>");
            // A reading with an interlock fault and no TEC fault, as the laser would send it.
            CommandResponse interlock = new CommandResponse(CommandId.ReadAll, "", "ra?");
            interlock.Resp = "25 30 25 0 0 0 0 1 0 2 0 1";
            // ProcessResponse is not public, so it is called through reflection with a ReadAll
            // reply built by hand. The window then shows the interlock fault and enables Clear
            // Fault without touching the port.
            typeof(Gen6Laser).GetMethod("ProcessResponse", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Laser, new object[] { interlock });
            Assert.Equal("Interlock open", Text("lbLaserFault"));
            Assert.True(F<Button>("buttonClearFault").Enabled);
            Ui.Click(F<Button>("buttonLaserOn"));
            StandIn.WaitFor(() => Laser.LaserEnabled && F<Button>("buttonLaserOff").Enabled && Laser.LaserPower > 0);
            Ui.Click(F<Button>("buttonLaserOff"));
            StandIn.WaitFor(() => F<Button>("buttonLaserOn").Enabled && Laser.LaserPower == 0);
            Ui.Click(F<CheckBox>("cbAutostartEnable"));
            StandIn.WaitFor(() => F<Button>("buttonRestart").Enabled);
            Ui.Click(F<Button>("buttonRestart"));
            // On this laser a restart ends in mode_completed.
            StandIn.WaitFor(() => F<ListBox>("lbAutostartState").SelectedIndex == (int)MainForm.OperatingMode.mode_completed);
            Ui.Click(F<Button>("buttonAbort"));
            StandIn.WaitFor(() => F<ListBox>("lbAutostartState").SelectedIndex == (int)MainForm.OperatingMode.mode_aborted);
            Ui.Click(F<Button>("buttonClearFault"));
            // Clear Fault takes the aborted laser back to mode_off.
            StandIn.WaitFor(() => F<ListBox>("lbAutostartState").SelectedIndex == (int)MainForm.OperatingMode.mode_off);
            Ui.Click(F<CheckBox>("cbAutostartEnable"));
            StandIn.WaitFor(() => !Laser.AutoStart);
        }

        [Fact]
        public void SetPointsGoToTheLaserWithEnterAndBadValuesAreRefused()
        {
            Connect();
            // No login is needed for the power and current set-points. Each read-back is shown
            // with one decimal.
            Ui.Enter(F<TextBox>("tbSetPower"), "200");
            StandIn.WaitFor(() => Laser.LaserPowerSetPoint == 200 && Text("tbSetPower") == "200.0");
            Ui.Modal(() => Ui.Enter(F<TextBox>("tbSetPower"), "9999"), Ui.Expect("Laser power should be between 0 and 500 mW"));
            Ui.Modal(() => Ui.Enter(F<TextBox>("tbSetCurrent"), "abc"), Ui.Expect("'abc' is not a valid floating point number."));
            Ui.Enter(F<TextBox>("tbSetCurrent"), "150");
            StandIn.WaitFor(() => Laser.LaserCurrentSetPoint == 150 && Text("tbSetCurrent") == "150.0");
            // 0.1 parses as a number but is still refused, with a message ending in the text
            // checked here.
            Ui.Modal(() => Ui.Enter(F<TextBox>("tbSetCurrent"), "0.1"), Ui.Expect("is not a valid set-point value."));
            Ui.Enter(F<TextBox>("tbModPower"), "60");
            StandIn.WaitFor(() => Text("tbModPower") == "60.0");
            // Modulated power has the same 500 mW upper limit as the power set-point.
            Ui.Modal(() => Ui.Enter(F<TextBox>("tbModPower"), "600"), Ui.Expect("Laser modulated power should be between 0 and 500 mW"));
        }

        [Fact]
        public void ModeModulationAndTecControlsReachTheLaser()
        {
            Connect();
            Login("<SERVICE_PASSWORD>");
            Ui.Click(F<RadioButton>("rbSetCurrent"));
            StandIn.WaitFor(() => Laser.ConstantCurrent && F<RadioButton>("rbSetCurrent").Checked);
            Ui.Click(F<RadioButton>("rbModulation"));
            StandIn.WaitFor(() => Laser.Modulation && F<RadioButton>("rbModulation").Checked);
            Ui.Click(F<RadioButton>("rbAnalog"));
            // The analog and impedance buttons are only checked as checked on the window; the test
            // reads no laser flag for them.
            StandIn.WaitFor(() => F<RadioButton>("rbAnalog").Checked);
            Ui.Click(F<RadioButton>("rbDigitalAndAnalog"));
            StandIn.WaitFor(() => F<RadioButton>("rbDigitalAndAnalog").Checked);
            Ui.Click(F<RadioButton>("rb50ohm"));
            StandIn.WaitFor(() => F<RadioButton>("rb50ohm").Checked);
            Ui.Click(F<RadioButton>("rb1kOhm"));
            StandIn.WaitFor(() => F<RadioButton>("rb1kOhm").Checked);
            Ui.Click(F<RadioButton>("rbSetPower"));
            // Modulation is switched on before the laser goes on, and the wait confirms both the
            // checkbox and constant-power mode.
            Ui.Click(F<CheckBox>("cbOnOffMod"));
            Ui.Click(F<Button>("buttonLaserOn"));
            StandIn.WaitFor(() => F<CheckBox>("cbOnOffMod").Checked && Laser.ConstantPower);
            Ui.Click(F<CheckBox>("cbOnOffMod"));
            Ui.Click(F<Button>("buttonLaserOff"));
            StandIn.WaitFor(() => !F<CheckBox>("cbOnOffMod").Checked && !Laser.LaserEnabled);
            Ui.Click(F<CheckBox>("cbCdrh"));
            StandIn.WaitFor(() => Laser.Cdrh);
            Ui.Click(F<CheckBox>("cbCdrh"));
            StandIn.WaitFor(() => !Laser.Cdrh);
            Ui.Click(F<CheckBox>("cbTecEna"));
            StandIn.WaitFor(() => Laser.GetTecs()[0].Enabled && F<CheckBox>("cbTecEna").Checked);
            Ui.Click(F<CheckBox>("cbTecRunning"));
            // A set-point reading already on its way puts its value back in the box (and so to the
            // laser), as it would for a user, who then sets it again.
            NumericUpDown nud = F<NumericUpDown>("nudTecSetTemp");
            // The assignment inside the lambda puts 31.5 back in the box on each try, so the
            // condition keeps being retried until the laser reports that set-point, reaches that
            // temperature and shows the TEC running.
            StandIn.WaitFor(() => (nud.Value = 31.5m) == 31.5m && Laser.GetTecs()[0].SetPoint == 31.5f && Laser.GetTecs()[0].Temp == 31.5f && F<CheckBox>("cbTecRunning").Checked);
            Ui.Click(F<CheckBox>("cbTecRunning"));
            Ui.Click(F<CheckBox>("cbTecEna"));
            StandIn.WaitFor(() => !Laser.GetTecs()[0].Enabled && !Laser.GetTecs()[0].Running);
            Ui.Enter(F<TextBox>("tbCalibratePower"), "100");
            // The calibration box is cleared once its value is sent.
            Assert.Equal("", Text("tbCalibratePower"));
        }

        [Fact]
        public void CommandFilesLoadOnlyWhenEveryCommandIsKnownAndSaveLoadsBack()
        {
            Connect();
            Login("<SERVICE_PASSWORD>");
            // The good file gets a fixed name so that tbLastCmdFile shows a known name, and the
            // save target is deleted so that the save dialog creates it.
            string bad = Path.GetTempFileName(), good = Path.Combine(Path.GetTempPath(), "renrirex-good.txt");
            string saved = Path.GetTempFileName();
            File.Delete(saved);
            File.WriteAllText(bad, "slp 123\nbogus 1\n");
            File.WriteAllText(good, "% power\nslp 123\n");
            Ui.Modal(() => Ui.Click(F<Button>("buttonCmdFile")), Ui.File(bad), Ui.Expect("At line 2"));
            Ui.Modal(() => Ui.Click(F<Button>("buttonCmdFile")), Ui.File(good));
            // The '% power' line is skipped as a comment, and only the slp command sets the power
            // set-point.
            StandIn.WaitFor(() => Laser.LaserPowerSetPoint == 123 && Text("tbLastCmdFile") == "renrirex-good");
            // The save runs under a culture that uses a comma for decimals; the culture is set
            // back to en-US right after.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Ui.Modal(() => Ui.Click(F<Button>("buttonSaveCmd")), Ui.File(saved));
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Assert.Contains("slp 123", File.ReadAllText(saved));
            // The saved file has lines that the loaded file did not contain, so the save writes
            // the laser's settings.
            Assert.Contains("slpid 1 0.1", File.ReadAllText(saved));
            string message;
            Assert.True(Laser.LoadCommand(saved, out message), message);
        }

        [Fact]
        public void ToolWindowsOpenFromTheMenus()
        {
            Connect();
            Login("<SERVICE_PASSWORD>");
            Ui.Click(F<ToolStripMenuItem>("communicationsLogToolStripMenuItem"));
            Ui.Click(F<ToolStripMenuItem>("pIDMonitorToolStripMenuItem"));
            Ui.Click(F<ToolStripMenuItem>("parameterLoggingToolStripMenuItem"));
            // This window uses the one-TEC PID monitor and the ParLogMLD logger.
            Assert.True(F<LogTerm>("_log").Visible && F<PIDMonitor1Tec>("_PidMon").Visible && F<ParLogMLD>("_parLog").Visible);
            // The about box is modal, so its accept button is pressed from inside the handler to
            // let the call return.
            Ui.Modal(() => Ui.Click(F<ToolStripMenuItem>("aboutSelraToToolStripMenuItem")), f => f.AcceptButton.PerformClick());
        }
    }
}
