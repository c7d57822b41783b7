/*
 * Shows the laser's NeVolt value, refreshed each time a ReadNeVolt reply arrives, and hides
 * instead of closing when the user closes it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using SelraTo.Laser;

namespace SelraTo.Gui
{
	/// <summary>
	/// The NE monitor: the noise eater monitor voltage, shown each time the laser reports it.
	/// </summary>
	public class NEMon : Form
	{
		public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

		private LaserCommon laser;
		private Label labelNeVolt;

		public NEMon(LaserCommon laser)
		{
			InitializeComponent();
			this.laser = laser;
			laser.LaserUpdatedEvent += UpdateGui;
		}

		private void InitializeComponent()
		{
			this.labelNeVolt = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelNeVolt
			// 
			this.labelNeVolt.BackColor = System.Drawing.Color.Black;
			this.labelNeVolt.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
			this.labelNeVolt.ForeColor = System.Drawing.Color.Yellow;
			this.labelNeVolt.Location = new System.Drawing.Point(12, 12);
			this.labelNeVolt.Name = "labelNeVolt";
			this.labelNeVolt.Size = new System.Drawing.Size(200, 40);
			this.labelNeVolt.Text = "-.--- V";
			this.labelNeVolt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// NEMon
			// 
			this.ClientSize = new System.Drawing.Size(224, 64);
			this.Controls.Add(this.labelNeVolt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "NEMon";
			this.Text = "NE Monitor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NEMon_FormClosing);
			this.ResumeLayout(false);
		}

		private void UpdateGui(object sender, LaserUpdatedEvent e)
		{
			// Other replies are dropped before any marshalling, so only ReadNeVolt replies cost a
			// call to the UI thread.
			if (e.CommandResponse.CommandId != CommandId.ReadNeVolt)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new UpdateSerialData(UpdateGui), new object[] { sender, e });
				return;
			}
			// The value is formatted with three decimals and a dot; for example, 1.23456 shows as
			// "1.235 V".
			labelNeVolt.Text = laser.NeVolt.ToString("0.000", new CultureInfo("en-US")) + " V";
		}

		/// <summary>
		/// A user close only hides the window, so the same one is shown again.
		/// </summary>
		private void NEMon_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
			}
			// Hide runs for every close reason, but only a user close is cancelled.
			this.Hide();
		}
	}
}
