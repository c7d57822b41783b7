using System;
using System.IO.Ports;
using System.Management;
using SelraTo.Gui;
namespace SelraTo.Laser
{
	using LoggedInEventType = EventHandler<LoggedIn>;

	/// <summary>
	/// Event data carrying the new login state to LoggedInEvent handlers.
	/// </summary>
	public class LoggedIn : EventArgs
	{
		protected bool loggedIn;

		public LoggedIn(bool loggedin)
		{
			loggedIn = loggedin;
		}

		public bool Logged
		{
			get
			{
				return loggedIn;
			}
			set
			{
				loggedIn = value;
			}
		}
	}

	/// <summary>
	/// Class Laser monitor.
	/// </summary>
	public class SelraTo
	{
		/// <summary>
		/// Holds the value of log in status
		/// </summary>
		protected bool _loggedIn;

		/// <summary>
		/// Occurres when log in status changed
		/// </summary>
		public event LoggedInEventType LoggedInEvent;

		/// <summary>
		/// Encode for laser query
		/// </summary>
		protected string getFirmwareVersion = "gfv?";

		/// <summary>
		/// Initializes a new instance of the <see cref="SelraTo"/> class.
		/// </summary>
		public SelraTo()
		{
		}

		/// <summary>
		/// Gets or sets a value indicating whether the user is logged in.
		/// </summary>
		/// <value><c>true</c> if logged in; otherwise, <c>false</c>.</value>
		public bool LoggedIn
		{
			get
			{
				return _loggedIn;
			}
			set
			{
				_loggedIn = value;
				// Handlers run synchronously on the thread that sets the property, and the sender
				// is always null.
				if (LoggedInEvent != null)
				{
					LoggedInEvent(null, new LoggedIn(_loggedIn));
				}
			}
		}

		/// <summary>
		/// Opens the port, asks for the firmware version, and closes it again, so the port is never
		/// left open on return. An empty reply means nothing arrived before the synchronous
		/// timeout.
		/// </summary>
		public LaserType ConnectLaser(string portName, int baudRate)
		{
			SerialHandler serHd = new SerialHandler();
			if (serHd.OpenSerialPort(portName, baudRate))
			{
				string response;
				try
				{
					// Try to get a response from laser
					response = serHd.SendCommandAndWaitForResponse(getFirmwareVersion);
				}
				finally
				{
					serHd.CloseSerialPort();
				}
				if (response == string.Empty)
				{
					return LaserType.NotSupported;
				}
				else
				{
					// Any reply other than one starting with "5." is taken as Gen4, including
					// unexpected text.
					if (response.StartsWith("5."))
					{
						return LaserType.Gen5;
					}
					return LaserType.Gen4;
				}
			}
			return LaserType.NotSupported;
		}

		/// <summary>
		/// Only a reply starting with "6." is accepted; anything else is NotSupported.
		/// </summary>
		public LaserType ConnectLaserMLD(string portName, int baudRate)
		{
			SerialHandler serHd = new SerialHandler();
			if (serHd.OpenSerialPort(portName, baudRate))
			{
				string response;
				try
				{
					// Try to get a response from laser
					response = serHd.SendCommandAndWaitForResponse(getFirmwareVersion);
				}
				finally
				{
					serHd.CloseSerialPort();
				}
				if (response == string.Empty)
				{
					return LaserType.NotSupported;
				}
				else
				{
					if (response.StartsWith("6."))
					{
						return LaserType.Gen6;
					}
				}
			}
			return LaserType.NotSupported;
		}

		/// <summary>
		/// Accepts the same "6." prefix as ConnectLaserMLD, so the caller's choice of method
		/// decides between Gen6 and Gen0681.
		/// </summary>
		public LaserType ConnectLaser0681(string portName, int baudRate)
		{
			SerialHandler serHd = new SerialHandler();
			if (serHd.OpenSerialPort(portName, baudRate))
			{
				string response;
				try
				{
					// Try to get a response from laser
					response = serHd.SendCommandAndWaitForResponse(getFirmwareVersion);
				}
				finally
				{
					serHd.CloseSerialPort();
				}
				if (response == string.Empty)
				{
					return LaserType.NotSupported;
				}
				else
				{
					if (response.StartsWith("6."))
					{
						return LaserType.Gen0681;
					}
				}
			}
			return LaserType.NotSupported;
		}


		/// <summary>
		/// Accepts the same "5." prefix as ConnectLaser but reports Gen5b; the caller picks the
		/// method.
		/// </summary>
		public LaserType ConnectLaser5b(string portName, int baudRate)
		{
			SerialHandler serHd = new SerialHandler();
			if (serHd.OpenSerialPort(portName, baudRate))
			{
				string response;
				try
				{
					// Try to get a response from laser
					response = serHd.SendCommandAndWaitForResponse(getFirmwareVersion);
				}
				finally
				{
					serHd.CloseSerialPort();
				}
				if (response == string.Empty)
				{
					return LaserType.NotSupported;
				}
				else
				{
					if (response.StartsWith("5."))
					{
						return LaserType.Gen5b;
					}
				}
			}
			return LaserType.NotSupported;
			
		}
	}
}
