using System;

namespace SelraTo.Laser
{
    /// <summary>
    /// Carries a reply from the laser to LaserCommon.LaserUpdatedEvent handlers.
    /// </summary>
    public class LaserUpdatedEvent : EventArgs
    {
        private CommandResponse commandResponse;

        public LaserUpdatedEvent(CommandResponse commandResponse)
        {
            this.commandResponse = commandResponse;
        }

        public CommandResponse CommandResponse
        {
            get { return commandResponse; }
        }
    }

    /// <summary>
    /// Tells LaserCommon.SerialPortClosedEvent handlers that the link to the laser was lost.
    /// </summary>
    public class SerialPortClosedEvent : EventArgs
    {
    }
}
