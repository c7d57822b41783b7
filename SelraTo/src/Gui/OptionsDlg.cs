/*
 * Holds a serial port name, typed freely with the system's port names offered as choices, and a
 * baud rate picked from a list.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace SelraTo.Gui
{
	/// <summary>
	/// Serial port settings. The port list holds the ports the system names, and any other path
	/// can be typed in.
	/// </summary>
	public class OptionsDlg : Form
	{
		private Label labelPort;
		private Label labelBaudRate;
		private ComboBox comboBoxPort;
		private ComboBox comboBoxBaudRate;
		private Button buttonOK;
		private Button buttonCancel;

		public OptionsDlg()
		{
			InitializeComponent();
			comboBoxPort.Items.AddRange(SerialPort.GetPortNames());
		}

		private void InitializeComponent()
		{
			this.labelPort = new System.Windows.Forms.Label();
			this.labelBaudRate = new System.Windows.Forms.Label();
			this.comboBoxPort = new System.Windows.Forms.ComboBox();
			this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPort
			// 
			this.labelPort.AutoSize = true;
			this.labelPort.Location = new System.Drawing.Point(12, 15);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(70, 13);
			this.labelPort.Text = "Serial port:";
			// 
			// comboBoxPort
			// 
			this.comboBoxPort.Location = new System.Drawing.Point(88, 12);
			this.comboBoxPort.Name = "comboBoxPort";
			this.comboBoxPort.Size = new System.Drawing.Size(160, 21);
			this.comboBoxPort.TabIndex = 0;
			// 
			// labelBaudRate
			// 
			this.labelBaudRate.AutoSize = true;
			this.labelBaudRate.Location = new System.Drawing.Point(12, 42);
			this.labelBaudRate.Name = "labelBaudRate";
			this.labelBaudRate.Size = new System.Drawing.Size(70, 13);
			this.labelBaudRate.Text = "Baud rate:";
			// 
			// comboBoxBaudRate
			// 
			this.comboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBaudRate.Items.AddRange(new object[] { 9600, 19200, 38400, 57600, 115200 });
			this.comboBoxBaudRate.Location = new System.Drawing.Point(88, 39);
			this.comboBoxBaudRate.Name = "comboBoxBaudRate";
			this.comboBoxBaudRate.Size = new System.Drawing.Size(160, 21);
			this.comboBoxBaudRate.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(92, 74);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(173, 74);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// OptionsDlg
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(260, 109);
			this.Controls.Add(this.labelPort);
			this.Controls.Add(this.comboBoxPort);
			this.Controls.Add(this.labelBaudRate);
			this.Controls.Add(this.comboBoxBaudRate);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.ResumeLayout(false);
		}

		public string SerialPortName
		{
			// Whatever text is in the box is returned, including a name that is not in the list,
			// or an empty one.
			get { return comboBoxPort.Text; }
			set { comboBoxPort.Text = value; }
		}

		/// <summary>
		/// A rate that is not in the list is added to it.
		/// </summary>
		public int SerialBaudRate
		{
			// This needs a selected rate: with none, SelectedItem is null and the cast throws, so
			// set the property before reading it.
			get { return (int)comboBoxBaudRate.SelectedItem; }
			set
			{
				// For example, 4800 is appended so that it can be selected, and a rate already in
				// the list is not added twice.
				if (!comboBoxBaudRate.Items.Contains(value))
				{
					comboBoxBaudRate.Items.Add(value);
				}
				comboBoxBaudRate.SelectedItem = value;
			}
		}
	}
}
