/*
 * Drives the GUI windows through the Ui reflection helpers, on a Gen6Laser connected in the
 * constructor and disconnected in Dispose. xUnit builds a new instance for each test, so every
 * test gets its own connection. The tests type commands into LogTerm, record and save rows in
 * ParLog and ParLogMLD, and set and read the PID in PIDMonitor1Tec. Replies arrive asynchronously,
 * so checks wait with StandIn.WaitFor. Gen6LaserTests needs no port: it feeds reply texts straight
 * to ProcessResponse.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RenriRex.Gui;
using SelraTo.Gui;
using SelraTo.Laser;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The windows both programs share, on a Gen6 laser connected to the stand-in.
    /// </summary>
    public class WindowTests : IDisposable
    {
        private Gen6Laser laser = new Gen6Laser();

        public WindowTests()
        {
            // If Connect fails, every test in the class fails at construction.
            Assert.True(laser.Connect(StandIn.Gen6, 115200));
        }

        public void Dispose()
        {
            // Runs after each test, freeing the port for the next test's constructor.
            laser.Disconnect();
        }

        [Fact]
        public void LogTermSendsTypedCommandsAndRefusesRestrictedOnesWhileLoggedOut()
        {
            SelraTo.Laser.SelraTo selraTo = new SelraTo.Laser.SelraTo();
            LogTerm log = new LogTerm(laser);
            // LogTerm learns the login state only through this event, which setting LoggedIn at
            // 328 is expected to raise.
            selraTo.LoggedInEvent += log.LoggedIn_Received;
            log.Connected = true;
            log.Show();
            TextBox text = Ui.Get<TextBox>(log, "textBoxLog"), command = Ui.Get<TextBox>(log, "textBoxCommand");
            Ui.Enter(command, "?");
            Ui.Enter(command, "bogus 1");
            StandIn.WaitFor(() => text.Text.Contains("< OK") && text.Text.Contains("< Syntax error: bogus 1"));
            // The refusal is asserted without waiting, so LogTerm must write it at once, before
            // anything is sent.
            Ui.Enter(command, "gsn?");
            Assert.Contains("Not allowed while logged out: gsn?", text.Text);
            selraTo.LoggedIn = true;
            Ui.Enter(command, "gsn?");
            // A raw typed slp 77 must still update LaserPowerSetPoint, so replies to typed
            // commands go through the laser's own parsing.
            Ui.Enter(command, "slp 77");
            StandIn.WaitFor(() => text.Text.Contains("< 61234"));
            StandIn.WaitFor(() => laser.LaserPowerSetPoint == 77);
            log.Close();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ParLogKeepsRowsBetweenStartAndStopAndSavesThemAsCsv(bool mld)
        {
            ParLog parLog = mld ? new ParLogMLD(laser) : new ParLog(laser);
            parLog.Show();
            // Waits for the 25° baseline so that the later rise to 35° shows up in the logged
            // rows.
            StandIn.WaitFor(() => laser.GetTecs()[0].Temp == 25f);
            Ui.Click(Ui.Get<Button>(parLog, "buttonStart"));
            laser.SetTecTemp("35");
            laser.EnableTec();
            laser.RunTec();
            StandIn.WaitFor(() => Ui.Get<Label>(parLog, "labelRows").Text == "Rows logged: 4");
            // After Stop, the row count must stay frozen even while the temperature keeps moving
            // towards 35.
            Ui.Click(Ui.Get<Button>(parLog, "buttonStop"));
            string rows = Ui.Get<Label>(parLog, "labelRows").Text;
            StandIn.WaitFor(() => laser.GetTecs()[0].Temp == 35f);
            Assert.Equal(rows, Ui.Get<Label>(parLog, "labelRows").Text);
            // GetTempFileName creates the file; deleting it keeps the save dialog from opening an
            // overwrite prompt, which Modal would fail as an unexpected window.
            string csv = Path.GetTempFileName();
            File.Delete(csv);
            Ui.Modal(() => Ui.Click(Ui.Get<Button>(parLog, "buttonSave")), Ui.File(csv));
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(4, lines.Length);
            Assert.All(lines, l => Assert.Equal(4, l.Split(';').Length));
            // The third field differs between the first and last rows, showing values changed
            // while logging.
            Assert.NotEqual(lines[0].Split(';')[2], lines[3].Split(';')[2]);
            // Restores the TEC to its idle 25° so the next test's baseline wait at 343 succeeds.
            laser.StopTec();
            laser.DisableTec();
            laser.SetTecTemp("25");
            laser.GetTecTemp();
            StandIn.WaitFor(() => laser.GetTecs()[0].SetPoint == 25f);
        }

        [Fact]
        public void PidMonitorSetsThePidOfTheTecAndSavesWhatItDrew()
        {
            PIDMonitor1Tec monitor = new PIDMonitor1Tec(laser);
            monitor.Show();
            TextBox kp = Ui.Get<TextBox>(monitor, "textBoxKp"), kd = Ui.Get<TextBox>(monitor, "textBoxKd");
            // Waits until the Kp box is filled from the laser and more than two samples are drawn.
            StandIn.WaitFor(() => kp.Text != "" && Ui.Get<System.Collections.Generic.List<float>[]>(monitor, "_temps")[0].Count > 2);
            Ui.Enter(kp, "0.75");
            int polled = Ui.Get<System.Collections.Generic.List<float>[]>(monitor, "_temps")[0].Count;
            StandIn.WaitFor(() => Ui.Get<System.Collections.Generic.List<float>[]>(monitor, "_temps")[0].Count > polled);
            Ui.Enter(kd, "0.07");
            // Clearing Kp and pressing Get re-reads both values from the laser, proving that 0.75
            // and 0.07 were written.
            kp.Text = "";
            Ui.Click(Ui.Get<Button>(monitor, "buttonGet"));
            StandIn.WaitFor(() => kp.Text == "0.75" && kd.Text == "0.07" && laser.GetTecs()[0].Kp == 0.75f);
            // An invalid entry opens a message box, which Expect closes; the box then returns to
            // the last value, 0.75.
            Ui.Modal(() => Ui.Enter(kp, "x"), Ui.Expect("'x' is not a valid floating point number."));
            StandIn.WaitFor(() => kp.Text == "0.75");
            Ui.Enter(kp, "0.5");
            Ui.Enter(kd, "0.05");
            VScrollBar scroll = Ui.Get<VScrollBar>(monitor, "vScrollBar1");
            // Scrolling to 16 must set the plot's top label to 32°.
            scroll.Value = 16;
            Ui.Raise(scroll, "OnScroll", new ScrollEventArgs(ScrollEventType.EndScroll, 16));
            Assert.Equal("32°", Ui.Get<Label>(monitor, "labelMaxTemp").Text);
            int plotted = Ui.Get<System.Collections.Generic.List<float>[]>(monitor, "_temps")[0].Count;
            StandIn.WaitFor(() => Ui.Get<System.Collections.Generic.List<float>[]>(monitor, "_temps")[0].Count > plotted);
            string png = Path.GetTempFileName() + ".png";
            Ui.Modal(() => Ui.Click(Ui.Get<Button>(monitor, "buttonSaveImage")), Ui.File(png));
            using (Bitmap image = new Bitmap(png))
            {
                // Passes when at least one column holds an orange pixel.
                Assert.Contains(Enumerable.Range(0, image.Width), x => Enumerable.Range(0, image.Height).Any(y => image.GetPixel(x, y).ToArgb() == Color.Orange.ToArgb()));
            }
            File.Delete(png);
            // Closing the dialog without a name cancels, so no file is written.
            Ui.Modal(() => Ui.Click(Ui.Get<Button>(monitor, "buttonSaveImage")), f => f.Close());
            Assert.False(File.Exists(png));
        }
    }

    public class Gen6LaserTests
    {
        /// <summary>
        /// Subclassing exposes ProcessResponse, so reply texts can be parsed without a serial port.
        /// </summary>
        private class Gen6Replies : Gen6Laser
        {
            public void Reply(CommandId id, string text)
            {
                CommandResponse r = new CommandResponse(id, "", "");
                r.Resp = text;
                ProcessResponse(r);
            }
        }

        [Fact]
        public void ReadAllRepliesOfTheRightFieldCountAreParsedAndOthersIgnored()
        {
            Gen6Replies laser = new Gen6Replies();
            // Twelve fields map in order to the values asserted below.
            laser.Reply(CommandId.ReadAll, "21.5 30.2 25.1 -12.5 150 120.5 2 0 3 1 1 6");
            // Eleven fields, and a syntax error text, are both ignored, leaving the values from
            // 419.
            laser.Reply(CommandId.ReadAll, "9 9 9 9 9 9 9 9 9 9 9");
            laser.Reply(CommandId.ReadAll, "Syntax error: 9 9 9 9 9 9 9 9 9 9 9 9");
            Tec tec = laser.GetTecs()[0];
            Assert.Equal(new object[] { 21.5f, 30.2f, 25.1f, -12.5f, 150f, 120.5f, 2, true, 3, 1, true, 6 },
                new object[] { laser.BasePlateTemp, laser.BoardTemp, tec.Temp, tec.Drive, laser.LaserCurrent, laser.LaserPower,
                    laser.OperatingMode, laser.ConstantCurrent, tec.Fault, laser.LaserFault, tec.Running, laser.ModulationSettings });
            // Eight fields; the flag 5 (binary 101) gives Enabled true, AutoStart false and Cdrh
            // true. The seven-field reply at 427 is ignored, so SetPoint stays 30.
            laser.Reply(CommandId.ReadAllSetPoints, "30 5 0.7 0.2 0.1 160 140 0.3");
            laser.Reply(CommandId.ReadAllSetPoints, "31 0 0.7 0.2 0.1 160 140");
            tec = laser.GetTecs()[0];
            Assert.Equal(new object[] { 30f, true, false, true, 0.7f, 0.1f, 160f, 140f, 0.3f },
                new object[] { tec.SetPoint, tec.Enabled, laser.AutoStart, laser.Cdrh, tec.Kp, tec.Kd,
                    laser.LaserCurrentSetPoint, laser.LaserPowerSetPoint, tec.Delta });
        }
    }
}
