// The laser stand-in, not part of the programs: there is no laser here, so this program answers
// on a pseudo-terminal as a Gen5b or Gen6 laser would. Start it, then give the path it prints as
// the port name in a program's Options dialog.
using System;
using System.Threading;

namespace LaserStandIn
{
    static class Program
    {
        /// <summary>
        /// LaserStandIn.exe gen5b|gen6 [path]; the path defaults to /tmp/laser-gen5b or /tmp/laser-gen6.
        /// </summary>
        static int Main(string[] args)
        {
            string model = args.Length > 0 ? args[0].ToLowerInvariant() : "";
            if (model != "gen5b" && model != "gen6")
            {
                Console.Error.WriteLine("usage: LaserStandIn.exe gen5b|gen6 [path]");
                return 2;
            }
            StandInLaser laser = new StandInLaser(model == "gen6");
            using (Pty pty = new Pty(args.Length > 1 ? args[1] : "/tmp/laser-" + model))
            {
                pty.Serve(laser.Reply);
                Console.WriteLine("{0} laser stand-in on {1}", model == "gen6" ? "Gen6" : "Gen5b", pty.Path);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
