// Stand-in for the laser, not part of the programs: it holds a laser's state and computes each
// reply from it, as a Gen5b (five TECs) or a Gen6 (one TEC) laser driver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LaserStandIn
{
    public class StandInLaser
    {
        const float Ambient = 25f;
        static readonly CultureInfo En = new CultureInfo("en-US");

        private bool gen6;
        private int nTecs;
        // Stored by the set commands "s<key> args" and read back by "g<key>?".
        private Dictionary<string, string> settings = new Dictionary<string, string>();
        // Switched by the enable commands "e<key>" and "d<key>": TECs, autostart, key switch, DI.
        private HashSet<string> enabled = new HashSet<string>();
        private bool[] running;
        private float[] temps, drives;
        private bool on, aborted, onOff, ldCalibrated;
        private string mode = "cp";
        private float? ipCurrent;
        private DateTime onSince, started = DateTime.Now;
        // The laser curve: no power below the threshold current, then slope mW for each unit.
        private float threshold, slope;

        public StandInLaser(bool gen6)
        {
            this.gen6 = gen6;
            nTecs = gen6 ? 1 : 5;
            running = new bool[nTecs];
            temps = new float[nTecs];
            drives = new float[nTecs];
            for (int i = 0; i < nTecs; i++)
            {
                temps[i] = Ambient;
                settings[Tec(i) + "t"] = "25";
                settings["pid" + Tec(i)] = "0.5 0.1 0.05";
                settings[gen6 ? "tmd" : "t" + (i + 1) + "md"] = "100";
            }
            if (gen6)
            {
                threshold = 50f;
                slope = 1.2f;
                Set("lc 100", "lp 100", "mlc 500", "mlp 500", "lmp 50", "dmes 1", "ames 0", "alis 0",
                    "mes 1", "cn default");
            }
            else
            {
                threshold = 0.5f;
                slope = 600f;
                Set("lc 2", "lp 1000", "mlc 6.5", "mlp 3000", "lf 1000", "mlf 5000", "tlon 10", "tloff 10",
                    "ilow 1", "ihigh 3", "wl 1064", "awuc 1", "wud 0", "afc 2", "lrpid 1 0.1", "t4th 1000",
                    "adch 0 1 2 3 4 5 6 7", "cphv 1000", "cn default");
            }
            Set("tdt 0.2", "lpid 1 0.1");
        }

        private void Set(params string[] lines)
        {
            foreach (string l in lines)
            {
                int i = l.IndexOf(' ');
                settings[l.Substring(0, i)] = l.Substring(i + 1);
            }
        }

        private string Tec(int i)
        {
            return gen6 ? "tec" : "tec" + (i + 1);
        }

        private float Float(string key)
        {
            float f;
            return float.TryParse(settings[key], NumberStyles.Float, En, out f) ? f : 0f;
        }

        private static string F(float f)
        {
            return f.ToString("0.###", En);
        }

        private static string B(bool b)
        {
            return b ? "1" : "0";
        }

        private bool Warming
        {
            get { return on && !gen6 && (DateTime.Now - onSince).TotalSeconds < Float("wud"); }
        }

        private float Current
        {
            get
            {
                if (!on) return 0f;
                if (ipCurrent.HasValue) return ipCurrent.Value;
                if (Warming) return Float("awuc");
                if (mode == "cp") return Math.Min(threshold + Float("lp") / slope, Float("mlc"));
                return Float("lc");
            }
        }

        private float Power
        {
            get { return Current > threshold ? slope * (Current - threshold) : 0f; }
        }

        private bool TecOn(int i)
        {
            return enabled.Contains(Tec(i)) && (running[i] || on);
        }

        /// <summary>
        /// Moves each TEC three quarters of the way to where it is heading; called once a poll.
        /// </summary>
        private void Regulate()
        {
            for (int i = 0; i < nTecs; i++)
            {
                float target = TecOn(i) ? Float(Tec(i) + "t") : Ambient;
                float diff = target - temps[i];
                temps[i] = Math.Abs(diff) < 0.01f ? target : temps[i] + diff * 3 / 4;
                float maxDrive = Float(gen6 ? "tmd" : "t" + (i + 1) + "md");
                drives[i] = TecOn(i) ? Math.Max(-maxDrive, Math.Min(maxDrive, 4f * (Ambient - target) + 20f * diff)) : 0f;
            }
        }

        private int OperatingMode
        {
            get
            {
                if (aborted) return 6;
                if (!on) return 0;
                if (gen6) return mode == "mod" ? 4 : onOff ? 3 : 2;
                return Warming ? 3 : 4;
            }
        }

        private string ReadAll()
        {
            Regulate();
            List<string> f = new List<string>();
            if (gen6)
            {
                f.Add(F(Ambient + Power * 0.002f));
                f.Add(F(30f + Current * 0.01f));
                f.Add(F(temps[0]));
                f.Add(F(drives[0]));
                f.Add(F(Current));
                f.Add(F(Power));
                f.Add(OperatingMode.ToString());
                f.Add(mode == "cc" ? "0" : mode == "cp" ? "1" : "2");
                f.Add("0");
                f.Add("0");
                f.Add(B(running[0]));
                f.Add(((settings["dmes"] == "1" ? 1 : 0) | (settings["ames"] == "1" ? 2 : 0) | (settings["alis"] == "1" ? 4 : 0)).ToString());
                return string.Join(" ", f);
            }
            f.AddRange(temps.Select(F));
            f.AddRange(drives.Select(F));
            f.Add(F(Current));
            f.Add(F(Power));
            f.Add(F(on ? 1.5f + 0.2f * Current : 0f));
            f.Add(F(Power * 0.0001f));
            f.Add(F(on ? 0.5f : 0f));
            f.Add(F(Power / 1000f));
            // LED1 power, LED2 emission (blinking while warming up), LED3 TECs running, LED4 fault.
            int leds = 1 | (on ? (Warming ? 2 : 1) : 0) << 2 | (running.Any(r => r) ? 1 : 0) << 4;
            f.Add(leds.ToString());
            f.Add(OperatingMode.ToString());
            f.Add(new[] { "cc", "cp", "crr", "burst" }.ToList().IndexOf(mode).ToString());
            int word = 0;
            for (int i = 0; i < nTecs; i++) if (running[i]) word |= 1 << (24 + i);
            f.Add(word.ToString());
            f.Add(F(on ? Float("lf") : 0f));
            return string.Join(" ", f);
        }

        private string ReadAllSetPoints()
        {
            List<string> f = new List<string>();
            int flags = 0;
            for (int i = 0; i < nTecs; i++)
            {
                f.Add(settings[Tec(i) + "t"]);
                if (enabled.Contains(Tec(i))) flags |= 1 << i;
            }
            if (gen6)
            {
                flags |= (enabled.Contains("a") ? 2 : 0) | (enabled.Contains("ks") ? 4 : 0);
                f.Add(flags.ToString());
                f.Add(settings["pidtec"]);
                f.AddRange(new[] { settings["lc"], settings["lp"], settings["tdt"] });
                return string.Join(" ", f);
            }
            flags |= (enabled.Contains("a") ? 0x20 : 0) | (enabled.Contains("ks") ? 0x40 : 0) | (enabled.Contains("5vdis") ? 0x80 : 0);
            f.Add(flags.ToString());
            for (int i = 0; i < nTecs; i++) f.Add(settings["pid" + Tec(i)]);
            f.AddRange(new[] { "lc", "lp", "awuc", "wud", "tdt", "lf", "ihigh", "ilow", "tlon", "tloff", "ilow", "ihigh" }.Select(k => settings[k]));
            return string.Join(" ", f);
        }

        private void SwitchOn()
        {
            on = true;
            aborted = false;
            onSince = DateTime.Now;
        }

        /// <summary>
        /// The reply to one command line.
        /// </summary>
        public string Reply(string line)
        {
            lock (this)
            {
                int sp = line.IndexOf(' ');
                string cmd = sp < 0 ? line : line.Substring(0, sp);
                string args = sp < 0 ? "" : line.Substring(sp + 1).Trim();
                switch (cmd)
                {
                    case "?": return "OK";
                    case "gfv?": return gen6 ? "6.03" : "5.12";
                    case "gfd?": return gen6 ? "2024-03-01" : "2023-11-20";
                    case "gfbd?": return gen6 ? "Mar  1 2024 10:00:00" : "Nov 20 2023 09:30:00";
                    case "gsn?": return gen6 ? "61234" : "51234";
                    case "goh?": return F(1000f + (float)(DateTime.Now - started).TotalHours);
                    case "gcldct?": return B(ldCalibrated);
                    case "cldct": ldCalibrated = true; return "OK";
                    case "ra?": return ReadAll();
                    case "rasp?": return ReadAllSetPoints();
                    case "gles?": return B(on);
                    case "rlc?": return F(Current);
                    case "rlp?": return F(Power);
                    case "rlf?": return F(on ? Float("lf") : 0f);
                    case "rnev?": return F(on ? 0.1f + Power / 10000f : 0f);
                    case "gas?": return B(enabled.Contains("a"));
                    case "gkses?": return B(enabled.Contains("ks"));
                    case "gdies?": return B(enabled.Contains("5vdis"));
                    case "lde": SwitchOn(); return "OK";
                    case "restart":
                        if (enabled.Contains("a")) SwitchOn();
                        return "OK";
                    case "ld": on = false; ipCurrent = null; return "OK";
                    case "abort": on = false; aborted = true; return "OK";
                    case "cf": aborted = false; return "OK";
                    case "ecc": mode = "cc"; return "OK";
                    case "ecp": mode = "cp"; return "OK";
                    case "em": mode = "mod"; return "OK";
                    case "ecr": mode = "crr"; return "OK";
                    case "ebm": mode = "burst"; return "OK";
                    case "eoom": onOff = true; return "OK";
                    case "xoom": onOff = false; return "OK";
                    case "xten": case "t2en": case "lten":
                        int t = cmd == "xten" ? 1 : cmd == "t2en" ? 2 : 3;
                        running[t] = !running[t];
                        return "OK";
                    case "siplc":
                        float ip;
                        if (!float.TryParse(args, NumberStyles.Float, En, out ip)) break;
                        ipCurrent = ip >= 0 ? ip : (float?)null;
                        return "OK";
                    case "cwpv": case "chp": case "clp": case "chf": case "clf": case "et4thc": case "coh":
                        return "OK";
                }
                for (int tec = 0; tec < nTecs; tec++)
                {
                    if (cmd == "r" + Tec(tec) + "t?") return F(temps[tec]);
                    if (cmd == "r" + Tec(tec) + "drv?") return F(drives[tec]);
                    if (cmd == "g" + Tec(tec) + "es?") return B(enabled.Contains(Tec(tec)));
                    if (cmd == "g" + Tec(tec) + "rs?") return B(running[tec]);
                    if (cmd == "r" + Tec(tec) || cmd == "s" + Tec(tec))
                    {
                        running[tec] = cmd[0] == 'r';
                        return "OK";
                    }
                }
                if (new[] { "a", "ks", "5vdis" }.Concat(Enumerable.Range(0, nTecs).Select(Tec)).Contains(cmd.Substring(1)) && args == "")
                {
                    if (cmd[0] == 'e') { enabled.Add(cmd.Substring(1)); return "OK"; }
                    if (cmd[0] == 'd') { enabled.Remove(cmd.Substring(1)); return "OK"; }
                }
                if (cmd.Length > 1 && cmd[0] == 's' && args != "")
                {
                    settings[cmd.Substring(1)] = args;
                    return "OK";
                }
                string value;
                if (cmd.Length > 2 && cmd[0] == 'g' && cmd.EndsWith("?") && args == ""
                    && settings.TryGetValue(cmd.Substring(1, cmd.Length - 2), out value))
                {
                    return value;
                }
                return "Syntax error: " + line;
            }
        }
    }
}
