using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Where the laser stand-ins that the README starts listen, and a wait for what a test expects.
    /// </summary>
    static class StandIn
    {
        public static string Gen5b
        {
            get { return Environment.GetEnvironmentVariable("LASER_GEN5B") ?? "/tmp/laser-gen5b"; }
        }

        public static string Gen6
        {
            get { return Environment.GetEnvironmentVariable("LASER_GEN6") ?? "/tmp/laser-gen6"; }
        }

        /// <summary>
        /// Waits for a condition, 10 s unless told otherwise, pumping the window messages meanwhile;
        /// a window that opens meanwhile, such as a message box, fails the test.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 10, [CallerLineNumber] int line = 0)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            Ui.Modal(() =>
            {
                while (!condition())
                {
                    Assert.True(DateTime.Now < end, "timed out waiting at line " + line);
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(20);
                }
            });
        }
    }
}
