using System;
using System.Windows.Forms;
using SelraTo.Laser;

namespace SelraTo.Gui
{
	/// <summary>
	/// The communications log: a command line that sends to the laser, and a log of each command
	/// sent from here with the reply that came back for it.
	/// </summary>
	public class LogTerm : Form
	{
		public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

		private TextBox textBoxLog;
		private TextBox textBoxCommand;
		private Button buttonHelp;
		private LaserCommon laser;
		private LogCliHelp help;
		private bool loggedIn;

		public LogTerm(LaserCommon laser)
		{
			InitializeComponent();
			this.laser = laser;
			laser.LaserUpdatedEvent += UpdateGui;
		}

		private void InitializeComponent()
		{
			this.textBoxLog = new System.Windows.Forms.TextBox();
			this.textBoxCommand = new System.Windows.Forms.TextBox();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxLog
			// 
			this.textBoxLog.Font = new System.Drawing.Font("Courier New", 9F);
			this.textBoxLog.Location = new System.Drawing.Point(12, 12);
			this.textBoxLog.Multiline = true;
			this.textBoxLog.Name = "textBoxLog";
			this.textBoxLog.ReadOnly = true;
			this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxLog.Size = new System.Drawing.Size(460, 300);
			this.textBoxLog.TabIndex = 3;
			// 
			// textBoxCommand
			// 
			this.textBoxCommand.Enabled = false;
			this.textBoxCommand.Font = new System.Drawing.Font("Courier New", 9F);
			this.textBoxCommand.Location = new System.Drawing.Point(12, 320);
			this.textBoxCommand.Name = "textBoxCommand";
			this.textBoxCommand.Size = new System.Drawing.Size(379, 21);
			this.textBoxCommand.TabIndex = 0;
			this.textBoxCommand.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCommand_KeyPress);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(397, 319);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 1;
			this.buttonHelp.Text = "Help";
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// LogTerm
			// 
			this.ClientSize = new System.Drawing.Size(484, 353);
			this.Controls.Add(this.textBoxLog);
			this.Controls.Add(this.textBoxCommand);
			this.Controls.Add(this.buttonHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "LogTerm";
			this.Text = "Communications Log";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogTerm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The command line is enabled only while the laser is connected.
		/// </summary>
		public bool Connected
		{
			set { textBoxCommand.Enabled = value; }
		}

		/// <summary>
		/// Keeps the login state, which decides whether restricted commands may be sent.
		/// </summary>
		public void LoggedIn_Received(object sender, LoggedIn e)
		{
			loggedIn = e.Logged;
			if (help != null)
			{
				help.LoggedIn = loggedIn;
			}
		}

		public void AuthChg()
		{
			if (help != null)
			{
				help.AuthChg();
			}
		}

		private void Log(string line)
		{
			textBoxLog.AppendText(line + "\r\n");
		}

		/// <summary>
		/// Enter sends the command line as typed. A command that needs a login is refused while
		/// logged out, and one that changes settings makes the set points be read again.
		/// </summary>
		private void textBoxCommand_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != '\r')
			{
				return;
			}
			e.Handled = true;
			string cmd = textBoxCommand.Text.Trim();
			if (cmd.Length == 0)
			{
				return;
			}
			if (laser.NeedsAuth(cmd) && !loggedIn)
			{
				Log("Not allowed while logged out: " + cmd);
				return;
			}
			if (laser.SendRawCommand(this, cmd))
			{
				Log("> " + cmd);
				textBoxCommand.Clear();
				if (laser.NeedsUpdateSetPoints(cmd))
				{
					laser.GetSetPoints();
				}
			}
			else
			{
				Log("Not sent: " + cmd);
			}
		}

		private void UpdateGui(object sender, LaserUpdatedEvent e)
		{
			if (e.CommandResponse.Sender != this)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new UpdateSerialData(UpdateGui), new object[] { sender, e });
				return;
			}
			Log("< " + e.CommandResponse.Resp);
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			if (help == null)
			{
				help = new LogCliHelp(loggedIn, laser.GetCommandList());
			}
			help.Show();
			help.BringToFront();
		}

		/// <summary>
		/// A user close only hides the window, so it keeps its log for the next time it is shown.
		/// </summary>
		private void LogTerm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
			}
			this.Hide();
		}
	}
}
