/*
 * Opens BelbeNo's tool windows directly on a Gen5bLaser, and feeds replies straight into a
 * Gen5bLaser subclass so that reply parsing can be tested without a link. For the window tests,
 * the constructor connects at 115200 baud, switches to constant-current mode and sets 2 A; Dispose
 * turns the laser off, waits for that, and disconnects. The Gen5bLaserTests class builds
 * CommandResponse objects and passes them to ProcessResponse, then checks where each field ends
 * up. It also calls MainForm's private LED parser through reflection.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelbeNo;
using SelraTo.Gui;
using SelraTo.Laser;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The windows BelbeNo opens, on a Gen5b laser connected to the stand-in.
    /// </summary>
    public class BelbeNoWindowTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own connection, opened in the constructor and closed in Dispose.
        /// </summary>
        private Gen5bLaser laser = new Gen5bLaser();

        public BelbeNoWindowTests()
        {
            Assert.True(laser.Connect(StandIn.Gen5b, 115200));
            laser.EnterCcMode();
            laser.SetCurrent(2f);
        }

        public void Dispose()
        {
            laser.SetLaserOff();
            StandIn.WaitFor(() => !laser.LaserEnabled);
            laser.Disconnect();
        }

        [Fact]
        public void IpSweepLogsItsPointsRestoresTheCurrentAndSavesThem()
        {
            laser.SetLaserOn();
            // The sweep test waits for the laser to report 2 A first, so that it can later check
            // that the sweep puts this current back.
            StandIn.WaitFor(() => laser.LaserCurrent == 2f);
            IPLog2 ipLog = new IPLog2(laser, false);
            ipLog.Show();
            // With every field empty, Start refuses the first value it parses, and the message
            // shows the empty text in quotes.
            Ui.Modal(() => Ui.Click(Ui.Get<Button>(ipLog, "buttonStart")), Ui.Expect("'' is not a valid floating point number."));
            Ui.Get<TextBox>(ipLog, "textBoxStart").Text = "1";
            Ui.Get<TextBox>(ipLog, "textBoxEnd").Text = "3";
            Ui.Get<TextBox>(ipLog, "textBoxPoints").Text = "3";
            Ui.Get<TextBox>(ipLog, "textBoxInterval").Text = "1";
            // Three points from 1 to 3 step through 1, 2 and 3 A, one point per interval.
            Ui.Click(Ui.Get<Button>(ipLog, "buttonStart"));
            StandIn.WaitFor(() => laser.LaserCurrent == 1f);
            // The whole sweep takes longer than a single reply, so 30 is passed as the wait limit.
            StandIn.WaitFor(() => Ui.Get<Label>(ipLog, "labelStatus").Text == "Points: 3", 30);
            // When the sweep ends, the current goes back to the 2 A it had before.
            StandIn.WaitFor(() => laser.LaserCurrent == 2f);
            string csv = Path.GetTempFileName();
            File.Delete(csv);
            Ui.Modal(() => Ui.Click(Ui.Get<Button>(ipLog, "buttonSave")), Ui.File(csv));
            // Each line holds current and power separated by ';', and is parsed with the current
            // culture.
            float[][] points = File.ReadAllLines(csv).Select(l => l.Split(';').Select(float.Parse).ToArray()).ToArray();
            Assert.Equal(new[] { 1f, 2f, 3f }, points.Select(p => p[0]));
            // The expected powers go with the currents 1, 2 and 3 A; both columns must come back
            // in sweep order.
            Assert.Equal(new[] { 300f, 900f, 1500f }, points.Select(p => p[1]));
            ipLog.Close();
            Assert.True(ipLog.IsDisposed);
        }

        [Fact]
        public void NeMonitorShowsEachNewReading()
        {
            NEMon neMon = new NEMon(laser);
            neMon.Show();
            Label volt = Ui.Get<Label>(neMon, "labelNeVolt");
            // The voltage label follows each new reading, formatted with three decimals and " V".
            // It starts at zero and changes once the laser is on.
            StandIn.WaitFor(() => volt.Text == "0.000 V");
            laser.SetLaserOn();
            StandIn.WaitFor(() => volt.Text == "0.190 V");
            neMon.Close();
        }

        [Fact]
        public void WavelengthIsSetAndReadBack()
        {
            SetWavelength window = new SetWavelength(laser);
            window.Show();
            Ui.Enter(Ui.Get<TextBox>(window, "textBoxWavelength"), "1030.5");
            // The label shows the wavelength the laser reports back, not the text that was typed
            // in.
            StandIn.WaitFor(() => Ui.Get<Label>(window, "labelLaser").Text == "Laser: 1030.5 nm");
            Ui.Modal(() => Ui.Enter(Ui.Get<TextBox>(window, "textBoxWavelength"), "red"), Ui.Expect("'red' is not a valid floating point number."));
            window.Close();
        }

        [Fact]
        public void PidMonitorSetsThePidOfTheChosenTec()
        {
            PIDMonitor monitor = new PIDMonitor(laser);
            monitor.Show();
            // Picking the TEC 3 radio button makes the monitor show and log TEC3 (index 2). The
            // wait also needs at least one temperature collected in _temps[2].
            Ui.Get<GroupBox>(monitor, "groupBox2").Controls.OfType<RadioButton>().Single(r => r.Text == "TEC 3").Checked = true;
            TextBox ki = Ui.Get<TextBox>(monitor, "textBoxKi");
            StandIn.WaitFor(() => ki.Text == "0.1" && Ui.Get<System.Collections.Generic.List<float>[]>(monitor, "_temps")[2].Count > 0);
            Ui.Enter(ki, "0.25");
            // The box is emptied so that only the Get button can fill it again with the value read
            // from the laser.
            ki.Text = "";
            Ui.Click(Ui.Get<Button>(monitor, "buttonGet"));
            // TEC2 keeps Ki 0.1, which shows that the new Ki went only to the chosen TEC.
            StandIn.WaitFor(() => ki.Text == "0.25" && laser.GetTecs()[2].Ki == 0.25f && laser.GetTecs()[1].Ki == 0.1f);
            // Ki is set back to 0.1 so that later tests see the same PID.
            Ui.Enter(ki, "0.1");
            Ui.Click(Ui.Get<Button>(monitor, "buttonGet"));
            StandIn.WaitFor(() => laser.GetTecs()[2].Ki == 0.1f);
        }
    }

    public class Gen5bLaserTests
    {
        /// <summary>
        /// The subclass exists to call ProcessResponse, so a reply string can be parsed with no
        /// serial link.
        /// </summary>
        private class Gen5bReplies : Gen5bLaser
        {
            public void Reply(CommandId id, string text)
            {
                // Only the reply text matters to the parser here, so the other fields of the
                // response are left empty.
                CommandResponse r = new CommandResponse(id, "", "");
                r.Resp = text;
                ProcessResponse(r);
            }
        }

        [Fact]
        public void ReadAllRepliesOfTheRightFieldCountAreParsedWithTheirFaultWordAndFlags()
        {
            Gen5bReplies laser = new Gen5bReplies();
            // TEC1 fault 3, TEC5 fault 1, laser fault 2, TEC2 and TEC4 running.
            int word = 3 | 1 << 16 | 2 << 20 | 1 << 25 | 1 << 27;
            // This reply has 21 fields: five TEC temperatures, five drives, the laser readings,
            // the LED bits, the mode, one field the test leaves unchecked, the fault word and the
            // repetition rate.
            laser.Reply(CommandId.ReadAll, "20 21 22 23 24 -5 6 7 8 9 2.5 900 2 0.09 0.5 0.9 145 4 2 " + word + " 1000");
            // This reply has 20 fields. Every check below still sees the values from the first
            // reply, so a reply with the wrong field count changes nothing.
            laser.Reply(CommandId.ReadAll, "9 9 9 9 9 9 9 9 9 9 9 9 9 9 9 9 9 1 0 9");
            Tec[] tecs = laser.GetTecs();
            Assert.Equal(new float[] { 20, 21, 22, 23, 24, -5, 6, 7, 8, 9 }, tecs.Select(t => t.Temp).Concat(tecs.Select(t => t.Drive)));
            Assert.Equal(new object[] { 2.5f, 900f, 2f, 0.09f, 0.5f, 0.9f, 145, 4, true, false, 1000f },
                new object[] { laser.LaserCurrent, laser.LaserPower, laser.LaserDiodeVoltage, laser.RmsVoltage, laser.RmsPercent,
                    laser.PhotoDiodeVoltage, laser.LedBits, laser.OperatingMode, laser.ConstantRepetitionRate, laser.ConstantPower,
                    laser.LaserRepetitionRate });
            Assert.Equal(new[] { 3, 0, 0, 0, 1 }, tecs.Select(t => t.Fault));
            Assert.Equal(2, laser.LaserFault);
            Assert.Equal(new[] { false, true, false, true, false }, tecs.Select(t => t.Running));
        }

        [Fact]
        public void ReadAllSetPointsSplitsFlagsPidAndLaserSetPoints()
        {
            Gen5bReplies laser = new Gen5bReplies();
            // 0x63 has bits 0, 1, 5 and 6 set, and the checks expect TEC1 and TEC2 enabled,
            // AutoStart and Cdrh on, DirectInput off. The 15 numbers that follow are the Kp, Ki
            // and Kd of each TEC in order, so TEC2 gets 4, 5 and 6.
            laser.Reply(CommandId.ReadAllSetPoints, "25 26 27 28 29 " + 0x63 + " 1 2 3 4 5 6 7 8 9 10 11 12 13 14 15 2.5 900 1.5 4 0.3 1200 3.5 1.25 20 30 0.5 0.6");
            // One field short of the first reply, so it is ignored; otherwise the 255 would enable
            // every TEC.
            laser.Reply(CommandId.ReadAllSetPoints, "9 9 9 9 9 255 1 2 3 4 5 6 7 8 9 10 11 12 13 14 15 9 9 9 9 9 9 9 9 9 9 9");
            Tec[] tecs = laser.GetTecs();
            Assert.Equal(new float[] { 25, 26, 27, 28, 29 }, tecs.Select(t => t.SetPoint));
            Assert.Equal(new[] { true, true, false, false, false }, tecs.Select(t => t.Enabled));
            Assert.Equal(new[] { true, true, false }, new[] { laser.AutoStart, laser.Cdrh, laser.DirectInput });
            Assert.Equal(new float[] { 4, 5, 6 }, new[] { tecs[1].Kp, tecs[1].Ki, tecs[1].Kd });
            // The fifth laser value, 0.3, is checked as TEC5's Delta and not as a laser field.
            Assert.Equal(new float[] { 2.5f, 900, 1.5f, 4, 0.3f, 1200, 3.5f, 1.25f, 20, 30, 0.5f, 0.6f },
                new float[] { laser.LaserCurrentSetPoint, laser.LaserPowerSetPoint, laser.WarmUpCurrent, laser.WarmUpTime,
                    tecs[4].Delta, laser.LaserRepetitionRateSetPoint, laser.HighLaserCurrent, laser.LowLaserCurrent,
                    laser.NumberOfTicksLaserOn, laser.NumberOfTicksLaserOff, laser.CurrentBaseLevel, laser.CurrentPulse });
        }

        [Fact]
        public void PerTecRepliesGoToTheirTecAndPerTecRequestsStopAtTheFifth()
        {
            Gen5bReplies laser = new Gen5bReplies();
            laser.Reply(CommandId.GetTec3Temperature, "27.5");
            laser.Reply(CommandId.GetPidForTec4, "1 2 3");
            laser.Reply(CommandId.GetTec5MaxDrive, "80");
            // The enabled-state reply turns on only TEC2, and the other four stay at their default
            // of off.
            laser.Reply(CommandId.GetTec2EnabledState, "1");
            Tec[] tecs = laser.GetTecs();
            Assert.Equal(27.5f, tecs[2].SetPoint);
            Assert.Equal(new float[] { 1, 2, 3 }, new[] { tecs[3].Kp, tecs[3].Ki, tecs[3].Kd });
            Assert.Equal(80f, tecs[4].MaxDrive);
            Assert.Equal(new[] { false, true, false, false, false }, tecs.Select(t => t.Enabled));
            // Index 4 is accepted and 5 is refused, and a get with -1 is refused too.
            Assert.True(laser.SetPidForTec(4, "1 2 3"));
            Assert.False(laser.SetPidForTec(5, "1 2 3"));
            Assert.False(laser.GetPidForTec(-1));
        }

        [Fact]
        public void LedBitsSetEachLedOffOnOrBlinking()
        {
            BelbeNo.Gui.MainForm form = new BelbeNo.Gui.MainForm();
            Action<int> parse = bits => form.GetType().GetMethod("ParseLedBits", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { bits });
            // 145 is 10 01 00 01 in pairs from bit 7 down: LED1 bits 0 and 1 are 01, so on; LED2
            // is 00, so off; LED3 is 01, so on; LED4 is 10, so blinking.
            parse(145);
            Assert.Same(Ui.Get<System.Drawing.Image>(form, "_led1"), Ui.Get<PictureBox>(form, "pbLed1").Image);
            Assert.Same(Ui.Get<System.Drawing.Image>(form, "_led2Off"), Ui.Get<PictureBox>(form, "pbLed2").Image);
            Assert.Same(Ui.Get<System.Drawing.Image>(form, "_led3"), Ui.Get<PictureBox>(form, "pbLed3").Image);
            Assert.True(Ui.Get<bool>(form, "_led4Blinks"));
            // 3 << 6 is 192: the pair 11 for LED4 still counts as blinking, and LED1's pair 00 now
            // shows the off image.
            parse(3 << 6);
            Assert.True(Ui.Get<bool>(form, "_led4Blinks"));
            Assert.Same(Ui.Get<System.Drawing.Image>(form, "_led1Off"), Ui.Get<PictureBox>(form, "pbLed1").Image);
            form.Dispose();
        }
    }
}
