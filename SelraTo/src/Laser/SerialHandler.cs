using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Timers;
namespace SelraTo.Laser
{
	using SerialEventType = EventHandler<SerialEvent>;
	using SerialPortClosedType = EventHandler<SerialPortClosed>;
	using System.Windows.Forms;

	/// <summary>
	/// Carries a completed command, with its response filled in, to ResponseReceived handlers.
	/// </summary>
	public class SerialEvent : EventArgs
	{
		private CommandResponse response;

		public SerialEvent(CommandResponse resp)
		{
			response = resp;
		}

		public CommandResponse Response
		{
			get
			{
				return response;
			}
		}
	}

	public class SerialPortClosed : EventArgs
	{
		public SerialPortClosed()
		{
		}
	}

	/// <summary>
	/// Sends queued commands over the serial port, one at a time, and pairs each reply with its
	/// command.
	/// </summary>
	public class SerialHandler
	{
		public event SerialEventType ResponseReceived;
		public event SerialPortClosedType SerialPortClosed;
		private SerialPort serialPort;
		private object _sendQLock;
		private object _serialLock;
		private Queue<CommandResponse> _sendQ;
		private string _response;
		private System.Timers.Timer timerComm;
		private string synchronousResponse = "";
		/// <summary>
		/// Response timeout in milliseconds for queued commands.
		/// </summary>
		private int timeoutInterval = 3000;
		private bool timeout;
		/// <summary>
		/// Mono's SerialPort never raises DataReceived, so there this timer looks for input while
		/// the port is open and hands it to the queue handler; it is null elsewhere.
		/// </summary>
		private System.Timers.Timer timerMono;

		/// <summary>
		/// Constructor of the SerialHandler class
		/// </summary>
		public SerialHandler()
		{
			_sendQ = new Queue<CommandResponse>();
			_sendQLock = new object();
			serialPort = new SerialPort();
			serialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
			_serialLock = new object();
			timerComm = new System.Timers.Timer();
			timerComm.Interval = timeoutInterval;
			timerComm.Elapsed += new ElapsedEventHandler(timerComm_Tick);
			timerComm.Stop();
			if (Type.GetType("Mono.Runtime") != null)
			{
				timerMono = new System.Timers.Timer(10);
				timerMono.AutoReset = false;
				timerMono.Elapsed += new ElapsedEventHandler(timerMono_Tick);
			}
		}

		/// <summary>
		/// Gets the size of the queue.
		/// </summary>
		/// <value>The size of the queue.</value>
		public int QueueSize
		{
			get
			{
				lock (_sendQLock)
				{
					return _sendQ.Count;
				}
			}
		}

		public bool IsSerialPortOpen
		{
			get
			{
				lock (_serialLock)
				{
					return serialPort.IsOpen;
				}
			}
		}

		/// <summary>
		/// Closes the serial port.
		/// </summary>
		/// <returns>flag true if no exception, otherwise false</returns>
		public bool CloseSerialPort()
		{
			try
			{
				timerComm.Stop();
				lock (_sendQLock)
				{
					_sendQ.Clear();
				}
				lock (_serialLock)
				{
					serialPort.Close();
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Clears the queue.
		/// </summary>
		public void ClearQueue()
		{
			try
			{
				lock (_sendQLock)
				{
					_sendQ.Clear();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens the serial port.
		/// </summary>
		/// <param name="serialPortName">Name of the serial port.</param>
		/// <param name="serialBaudRate">The serial baud rate.</param>
		/// <returns>flag true if no exception, otherwise false</returns>
		public bool OpenSerialPort(string serialPortName, int serialBaudRate)
		{
			try
			{
				if (serialPort.IsOpen)
				{
					return true;
				}
				_response = "";
				lock (_serialLock)
				{
					// Outgoing commands end in a carriage return, as WriteLine uses NewLine.
					serialPort.NewLine = "\r";
					serialPort.PortName = serialPortName;
					serialPort.BaudRate = serialBaudRate;
					serialPort.Open();
					serialPort.DiscardInBuffer();
				}
				if (timerMono != null)
				{
					timerMono.Start();
				}
			}
			catch (UnauthorizedAccessException)
			{
				MessageBox.Show("Not able to open selected port, maybe used by another program?");
				return false;
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sends the string.
		/// </summary>
		/// <param name="str">The STR.</param>
		/// <returns>flag true if no exception, otherwise false</returns>
		private bool SendString(string str)
		{
			try
			{
				lock (_serialLock)
				{
					// Drop stale input so the next reply belongs to this command.
					serialPort.DiscardInBuffer();
					serialPort.WriteLine(str);
					// The timer restarts on every send. If it elapses before a reply,
					// SerialPortClosed is raised, so a timeout counts as a lost link.
					timerComm.Start();
					timerComm.Interval = timeoutInterval;
				}
			}
			catch
			{
				// A failed write is reported the same way as a closed port.
				if (SerialPortClosed != null)
				{
					SerialPortClosed(null, new SerialPortClosed());
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sends the command.
		/// </summary>
		/// <param name="cmd">The CMD.</param>
		/// <returns>flag true if no exception, otherwise false</returns>
		public bool SendCommand(CommandResponse cmd)
		{
			int qCount;
			lock (_serialLock)
			{
				if (!serialPort.IsOpen)
				{
					return false;
				}
			}
			// The count is read under the same lock as the enqueue, so the reader, which sends the
			// next command after a reply, and this method never both send it.
			lock (_sendQLock)
			{
				_sendQ.Enqueue(cmd);
				qCount = _sendQ.Count;
			}
			// Only the command that made the queue non-empty is written here. Later ones wait and
			// are sent from DataReceived after the previous reply, keeping one command in flight.
			if (qCount == 1)
			{
				return SendString(cmd.Sendstring);
			}
			return true;
		}

		/// <summary>
		/// Handles the DataReceived event of the SerialPort control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.IO.Ports.SerialDataReceivedEventArgs"/> instance containing the event data.</param>
		private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			string str = string.Empty;
			int idx = 0;
			int count = 0;
			CommandResponse desc;

			lock (_serialLock)
			{
				if (serialPort.IsOpen)
				{
					try
					{
						str = serialPort.ReadExisting();
					}
					catch
					{
						return;
					}
				}
				else
				{
					return;
				}
			}

			// Input arrives in arbitrary chunks, so partial lines are kept across events until a
			// terminator arrives.
			_response += str;
			idx = _response.IndexOfAny(new char[2] { '\r', '\n' });

			while (idx >= 0)
			{
				string tmpResp;

				tmpResp = _response.Substring(0, idx);
				if (_response.Length > (tmpResp.Length + 2))
				{
					// Skipping idx + 2 assumes a two-character terminator. For example, "OK\r\nX"
					// leaves "X".
					_response = _response.Substring(idx + 2);
				}
				else
				{
					_response = "";
				}
				tmpResp = tmpResp.Trim();
				lock (_sendQLock)
				{
					count = _sendQ.Count;
				}
				// Lines arriving while the queue is empty are discarded.
				if ((str.Length > 0) && (count > 0))
				{
					string temp = string.Empty;
					lock (_sendQLock)
					{
						// Replies pair with commands strictly in FIFO order: the head command
						// takes this line. The next command is taken under the same lock, so one
						// that SendCommand queues after this and sends itself is not sent again.
						_sendQ.Peek().Resp = tmpResp;
						desc = _sendQ.Dequeue();
						count = _sendQ.Count;
						if (count > 0)
						{
							temp = _sendQ.Peek().Sendstring;
						}
					}
					timerComm.Stop();
					if (ResponseReceived != null)
					{
						ResponseReceived(null, new SerialEvent(desc));
					}
					if (count > 0)
					{
						// Sends the next queued command only after the previous one has been
						// answered.
						if (!SendString(temp))
						{
							break;
						}
					}
				}
				// After the first line, only "\r\n" ends further lines in this chunk.
				idx = _response.IndexOf("\r\n");
			}
		}

		/// <summary>
		/// Handles the DataReceived event of the SerialPort control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.IO.Ports.SerialDataReceivedEventArgs"/> instance containing the event data.</param>
		private void Synchronous_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			if (!(serialPort.IsOpen))
			{
				return;
			}

			synchronousResponse += serialPort.ReadExisting();
		}

		private void timerComm_Tick(object sender, EventArgs e)
		{
			timerComm.Stop();
			if (SerialPortClosed != null)
			{
				SerialPortClosed(null, new SerialPortClosed());
			}
		}

		/// <summary>
		/// Reads for the queue only while a command waits for its reply, so the blocking probe,
		/// whose queue is empty, reads its own reply.
		/// </summary>
		private void timerMono_Tick(object sender, EventArgs e)
		{
			try
			{
				if (QueueSize > 0 && serialPort.BytesToRead > 0)
				{
					SerialPort_DataReceived(serialPort, null);
				}
			}
			catch
			{
			}
			if (IsSerialPortOpen)
			{
				timerMono.Start();
			}
		}

		private void SynchronSendReceiveTimeout(Object sender, EventArgs e)
		{
			timeout = true;
		}

		/// <summary>
		/// Blocking request used for probing. It swaps out the queue handler so the reply is not
		/// consumed by queue processing. It returns the chunks received by the time the wait sees
		/// a reply, which may be a partial line, or empty after 5000 ms.
		/// </summary>
		public string SendCommandAndWaitForResponse(string cmd)
		{
			timeout = false;
			System.Timers.Timer timer = new System.Timers.Timer();
			timer.Interval = 5000;
			timer.Elapsed += SynchronSendReceiveTimeout;
			serialPort.DataReceived -= new SerialDataReceivedEventHandler(SerialPort_DataReceived);
			serialPort.DataReceived += new SerialDataReceivedEventHandler(Synchronous_DataReceived);
			synchronousResponse = string.Empty;
			try
			{
				lock (_serialLock)
				{
					serialPort.DiscardInBuffer();
					serialPort.WriteLine(cmd);
				}

				timer.Start();
				// Polls every 10 ms on the calling thread, so a UI caller freezes until a reply
				// arrives or the timeout fires.
				while ((synchronousResponse == string.Empty) && timeout != true)
				{
					Thread.Sleep(10);
					if (timerMono != null && serialPort.BytesToRead > 0)
					{
						Synchronous_DataReceived(serialPort, null);
					}
				}
			}
			finally
			{
				// Restored in finally so the queue handler is back even if the write throws.
				serialPort.DataReceived -= new SerialDataReceivedEventHandler(Synchronous_DataReceived);
				serialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);

				timer.Stop();
			}
			return synchronousResponse;
		}
	}
}
