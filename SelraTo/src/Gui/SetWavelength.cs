/*
 * A small dialog that takes a wavelength typed by the user, sends it to the laser when Enter is
 * pressed and then asks the laser for it again. The reply comes back through the laser's
 * LaserUpdatedEvent, and UpdateGui shows the reply text in the label.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using SelraTo.Laser;

namespace SelraTo.Gui
{
	/// <summary>
	/// Sets the laser's wavelength and shows what the laser reads back.
	/// </summary>
	public class SetWavelength : Form
	{
		public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

		private LaserCommon laser;
		private Label labelWavelength;
		private TextBox textBoxWavelength;
		private Label labelLaser;

		public SetWavelength(LaserCommon laser)
		{
			InitializeComponent();
			this.laser = laser;
			// Every reply the laser raises reaches UpdateGui, so the handler has to filter by
			// command id.
			laser.LaserUpdatedEvent += UpdateGui;
		}

		private void InitializeComponent()
		{
			this.labelWavelength = new System.Windows.Forms.Label();
			this.textBoxWavelength = new System.Windows.Forms.TextBox();
			this.labelLaser = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelWavelength
			// 
			this.labelWavelength.AutoSize = true;
			this.labelWavelength.Location = new System.Drawing.Point(12, 15);
			this.labelWavelength.Name = "labelWavelength";
			this.labelWavelength.Size = new System.Drawing.Size(100, 13);
			this.labelWavelength.Text = "Wavelength (nm):";
			// 
			// textBoxWavelength
			// 
			this.textBoxWavelength.Location = new System.Drawing.Point(118, 12);
			this.textBoxWavelength.Name = "textBoxWavelength";
			this.textBoxWavelength.Size = new System.Drawing.Size(90, 20);
			this.textBoxWavelength.TabIndex = 0;
			this.textBoxWavelength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxWavelength_KeyPress);
			// 
			// labelLaser
			// 
			this.labelLaser.AutoSize = true;
			this.labelLaser.Location = new System.Drawing.Point(12, 42);
			this.labelLaser.Name = "labelLaser";
			this.labelLaser.Size = new System.Drawing.Size(196, 13);
			this.labelLaser.Text = "Laser: ";
			// 
			// SetWavelength
			// 
			this.ClientSize = new System.Drawing.Size(220, 67);
			this.Controls.Add(this.labelWavelength);
			this.Controls.Add(this.textBoxWavelength);
			this.Controls.Add(this.labelLaser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SetWavelength";
			this.Text = "Set wavelength";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetWavelength_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Enter sends the wavelength, then asks the laser for it.
		/// </summary>
		private void textBoxWavelength_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != '\r')
			{
				return;
			}
			float wave;
			// The en-US culture makes a dot the decimal separator whatever the system locale, so
			// "1064.5" parses.
			if (float.TryParse(textBoxWavelength.Text, NumberStyles.Float, new CultureInfo("en-US"), out wave))
			{
				laser.SetWavelength(wave);
				// Asking again right after setting produces a GetWavelength reply, which shows the
				// value the laser took.
				laser.GetWavelength();
			}
			else
			{
				MessageBox.Show("'" + textBoxWavelength.Text + "' is not a valid floating point number.", "Bad number format");
			}
			// Only Enter reaches this line. Other keys return earlier and are typed into the box
			// as usual.
			e.Handled = true;
		}

		/// <summary>
		/// The laser object keeps no wavelength, so the reply itself is shown.
		/// </summary>
		private void UpdateGui(object sender, LaserUpdatedEvent e)
		{
			if (e.CommandResponse.CommandId != CommandId.GetWavelength)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				// Runs this method again on the UI thread with the same arguments. There
				// InvokeRequired is false, so the label is set.
				this.BeginInvoke(new UpdateSerialData(UpdateGui), new object[] { sender, e });
				return;
			}
			labelLaser.Text = "Laser: " + e.CommandResponse.Resp + " nm";
		}

		/// <summary>
		/// A user close only hides the window, so the same one is shown again.
		/// </summary>
		private void SetWavelength_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
			}
			// The window is hidden on every close. Only a close by the user is also cancelled.
			this.Hide();
		}
	}
}
