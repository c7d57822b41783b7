namespace SelraTo.Laser
{
    /// <summary>
    /// A command on its way to the laser, and the reply that came back for it.
    /// </summary>
    public class CommandResponse
    {
        private object sender;
        private CommandId commandId;
        private string sendstring;
        private string resp = string.Empty;

        public CommandResponse(CommandId commandId, string args, string sendstring)
            : this(null, commandId, args, sendstring)
        {
        }

        /// <summary>
        /// The sender is whoever sent the command, so that a window knows its own replies.
        /// </summary>
        public CommandResponse(object sender, CommandId commandId, string args, string sendstring)
        {
            this.sender = sender;
            this.commandId = commandId;
            this.sendstring = sendstring;
        }

        public object Sender
        {
            get { return sender; }
        }

        public CommandId CommandId
        {
            get { return commandId; }
        }

        /// <summary>
        /// The text written to the serial port.
        /// </summary>
        public string Sendstring
        {
            get { return sendstring; }
        }

        /// <summary>
        /// The reply line, without its terminator.
        /// </summary>
        public string Resp
        {
            get { return resp; }
            set { resp = value; }
        }
    }
}
