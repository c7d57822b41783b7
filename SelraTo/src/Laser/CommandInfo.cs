namespace SelraTo.Laser
{
    /// <summary>
    /// One entry of the command table: the command word sent to the laser and its help text.
    /// </summary>
    public class CommandInfo
    {
        private string name;

        public CommandInfo(string name, string info, bool needsAuth, bool secretHelp)
            : this(name, info, needsAuth, secretHelp, false)
        {
        }

        /// <summary>
        /// readAllSetpoints marks a command that changes settings, so the set points are read
        /// again after it is sent.
        /// </summary>
        public CommandInfo(string name, string info, bool needsAuth, bool secretHelp, bool readAllSetpoints)
        {
            this.name = name;
            Info = info;
            NeedsAuth = needsAuth;
            SecretHelp = secretHelp;
            ReadAllSetpoints = readAllSetpoints;
        }

        public string Name
        {
            get { return name; }
        }

        public string Info { get; set; }

        /// <summary>
        /// True if the command may only be sent while logged in.
        /// </summary>
        public bool NeedsAuth { get; set; }

        /// <summary>
        /// True if the command is listed in the help only while logged in.
        /// </summary>
        public bool SecretHelp { get; set; }

        public bool ReadAllSetpoints { get; private set; }
    }
}
