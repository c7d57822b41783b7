// Stand-in for the laser's serial port, not part of the programs: a pseudo-terminal whose other
// end the laser stand-in reads and writes.
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace LaserStandIn
{
    /// <summary>
    /// A pseudo-terminal with a link at a given path, which the programs open as a serial port.
    /// </summary>
    public class Pty : IDisposable
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string path);
        [DllImport("libc", SetLastError = true)] static extern int unlink(string path);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);

        const int O_RDWR = 2, O_NOCTTY = 0x100;
        private int master, slave;
        private string path;

        /// <summary>
        /// Creates the pseudo-terminal and links path to it. The stand-in keeps its own end of
        /// the port open, so that a program closing the port does not end the session.
        /// </summary>
        public Pty(string path)
        {
            this.path = path;
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new InvalidOperationException("No pseudo-terminal: error " + Marshal.GetLastWin32Error());
            string device = Marshal.PtrToStringAnsi(ptsname(master));
            slave = open(device, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            unlink(path);
            if (symlink(device, path) != 0)
                throw new InvalidOperationException("Cannot link " + path + ": error " + Marshal.GetLastWin32Error());
        }

        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// Answers each line ended by "\r" with the line that answer gives, ended by "\r\n",
        /// on a background thread, until disposed.
        /// </summary>
        public void Serve(Func<string, string> answer)
        {
            Thread t = new Thread(() =>
            {
                byte[] buf = new byte[1024];
                StringBuilder line = new StringBuilder();
                while (master >= 0)
                {
                    int n = (int)read(master, buf, (IntPtr)buf.Length);
                    if (n <= 0)
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    foreach (char c in Encoding.ASCII.GetString(buf, 0, n))
                    {
                        if (c == '\r')
                        {
                            byte[] reply = Encoding.ASCII.GetBytes(answer(line.ToString().Trim()) + "\r\n");
                            write(master, reply, (IntPtr)reply.Length);
                            line.Length = 0;
                        }
                        else if (c != '\n')
                        {
                            line.Append(c);
                        }
                    }
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        public void Dispose()
        {
            unlink(path);
            close(slave);
            int m = master;
            master = -1;
            close(m);
        }
    }
}
