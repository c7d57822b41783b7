/*
 * Checks that SelraTo's two probes each recognise only their own laser model at the serial paths
 * StandIn gives, and that a silent device is reported as NotSupported. It also checks that
 * SerialHandler pairs each reply with the command queued at the same position, and how Tec derives
 * its lock state and text from SetPoint, Delta and Temp.
 */
using System.Collections.Generic;
using System.Threading;
using LaserStandIn;
using SelraTo.Laser;
using Xunit;

namespace Tests
{
    public class SelraToTests
    {
        [Fact]
        public void ProbeFindsEachModelAndNoOther()
        {
            SelraTo.Laser.SelraTo selraTo = new SelraTo.Laser.SelraTo();
            // A probe returns the model only when its own protocol gets an answer, so the crossed
            // probes at 18 and 19 must both yield NotSupported.
            Assert.Equal(LaserType.Gen5b, selraTo.ConnectLaser5b(StandIn.Gen5b, 115200));
            Assert.Equal(LaserType.Gen6, selraTo.ConnectLaserMLD(StandIn.Gen6, 115200));
            Assert.Equal(LaserType.NotSupported, selraTo.ConnectLaser5b(StandIn.Gen6, 115200));
            Assert.Equal(LaserType.NotSupported, selraTo.ConnectLaserMLD(StandIn.Gen5b, 115200));
        }

        [Fact]
        public void ProbeWithoutReplyIsNotSupported()
        {
            // Nothing answers on this Pty, so the probe must return NotSupported; disposing the
            // Pty removes the device.
            using (Pty silent = new Pty("/tmp/laser-silent"))
            {
                Assert.Equal(LaserType.NotSupported, new SelraTo.Laser.SelraTo().ConnectLaserMLD(silent.Path, 115200));
            }
        }

        [Fact]
        public void QueuedRepliesPairWithTheirCommandsInOrder()
        {
            SerialHandler sh = new SerialHandler();
            List<CommandResponse> replies = new List<CommandResponse>();
            // The list is locked here and in the wait condition so that the handler and the
            // polling loop never touch it at once.
            sh.ResponseReceived += (s, e) => { lock (replies) replies.Add(e.Response); };
            Assert.True(sh.OpenSerialPort(StandIn.Gen5b, 115200));
            try
            {
                // Four commands go out back to back without waiting, including an unknown one
                // whose reply is an error text.
                sh.SendCommand(new CommandResponse(CommandId.SetTec3Temperature, "31.5", "stec3t 31.5"));
                sh.SendCommand(new CommandResponse(CommandId.GetFirmwareVersion, "", "gfv?"));
                sh.SendCommand(new CommandResponse(CommandId.GetTec3Temperature, "", "gtec3t?"));
                sh.SendCommand(new CommandResponse(CommandId.UnknownCommand, "", "nonsense"));
                // Fails after 10 s if fewer than four replies arrive; the finally block still
                // closes the port.
                StandIn.WaitFor(() => { lock (replies) return replies.Count == 4; });
            }
            finally
            {
                sh.CloseSerialPort();
            }
            Assert.Equal(new[] { "stec3t 31.5", "gfv?", "gtec3t?", "nonsense" }, replies.ConvertAll(r => r.Sendstring));
            Assert.Equal(new[] { "OK", "5.12", "31.5", "Syntax error: nonsense" }, replies.ConvertAll(r => r.Resp));
        }
    }
}

namespace Tests
{
    public class TecTests
    {
        [Fact]
        public void LockedWithinDeltaOfTheSetPoint()
        {
            // Diff is 25.15 - 25 = 0.15, within the 0.2 Delta, so Locked is true; at 24.7 the diff
            // is -0.30, and its size 0.30 exceeds Delta.
            Tec tec = new Tec { SetPoint = 25f, Delta = 0.2f, Temp = 25.15f };
            Assert.True(tec.Locked);
            Assert.Equal("0.15", tec.StrDiff);
            Assert.Equal("0.20", tec.StrDelta);
            tec.Temp = 24.7f;
            Assert.False(tec.Locked);
            Assert.Equal("-0.30", tec.StrDiff);
        }
    }
}
