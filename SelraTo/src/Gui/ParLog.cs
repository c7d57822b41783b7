using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SelraTo.Laser;

namespace SelraTo.Gui
{
	/// <summary>
	/// One logged row: laser current, laser power and the state of every TEC.
	/// </summary>
	public class ParLogData
	{
		public Tec[] Tecs;
		public float LdCurr;
		public float LdPow;

		public ParLogData(int nTecs)
		{
			Tecs = new Tec[nTecs];
		}
	}

	/// <summary>
	/// Parameter logging: between Start and Stop a row is kept for each polled reading, and Save
	/// writes the rows to a CSV file.
	/// </summary>
	public class ParLog : Form
	{
		public delegate void UpdateRowCount();

		protected LaserCommon laser;
		protected List<ParLogData> _data = new List<ParLogData>();
		private bool logging;
		private Button buttonStart;
		private Button buttonStop;
		private Button buttonSave;
		private Label labelRows;
		private SaveFileDialog saveFileDialog1;

		public ParLog(LaserCommon laser)
		{
			InitializeComponent();
			this.laser = laser;
			laser.LaserUpdatedEvent += NewLogData;
		}

		private void InitializeComponent()
		{
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonStop = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.labelRows = new System.Windows.Forms.Label();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// buttonStart
			// 
			this.buttonStart.Location = new System.Drawing.Point(12, 12);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 23);
			this.buttonStart.TabIndex = 0;
			this.buttonStart.Text = "Start";
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// buttonStop
			// 
			this.buttonStop.Enabled = false;
			this.buttonStop.Location = new System.Drawing.Point(93, 12);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Size = new System.Drawing.Size(75, 23);
			this.buttonStop.TabIndex = 1;
			this.buttonStop.Text = "Stop";
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(174, 12);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 2;
			this.buttonSave.Text = "Save...";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// labelRows
			// 
			this.labelRows.AutoSize = true;
			this.labelRows.Location = new System.Drawing.Point(12, 45);
			this.labelRows.Name = "labelRows";
			this.labelRows.Size = new System.Drawing.Size(237, 13);
			this.labelRows.Text = "Rows logged: 0";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "csv";
			this.saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
			// 
			// ParLog
			// 
			this.ClientSize = new System.Drawing.Size(261, 70);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.buttonStop);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.labelRows);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ParLog";
			this.Text = "Parameter Logging";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParLog_FormClosing);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Keeps a row while logging; called off the UI thread.
		/// </summary>
		protected void CollectData(ParLogData d)
		{
			lock (_data)
			{
				if (!logging)
				{
					return;
				}
				_data.Add(d);
			}
			if (IsHandleCreated)
			{
				BeginInvoke(new UpdateRowCount(ShowRowCount));
			}
		}

		private void ShowRowCount()
		{
			lock (_data)
			{
				labelRows.Text = "Rows logged: " + _data.Count;
			}
		}

		/// <summary>
		/// Adds a row for each polled "ra?" reply.
		/// </summary>
		protected virtual void NewLogData(Object sender, LaserUpdatedEvent e)
		{
			if (e.CommandResponse.CommandId == CommandId.ReadAll)
			{
				Tec[] tecs = laser.GetTecs();
				ParLogData d = new ParLogData(tecs.Length);
				for (int i = 0; i < d.Tecs.Length; i++) d.Tecs[i] = tecs[i].Copy();
				d.LdCurr = laser.LaserCurrent;
				d.LdPow = laser.LaserPower;
				CollectData(d);
			}
		}

		/// <summary>
		/// One line a row: current and power, then temperature and drive of each TEC, ";" between.
		/// </summary>
		protected virtual void WriteCSV(StreamWriter str)
		{
			foreach (ParLogData l in _data)
			{
				str.Write(l.LdCurr + ";" + l.LdPow);
				foreach (Tec t in l.Tecs)
				{
					str.Write(";" + t.Temp + ";" + t.Drive);
				}
				str.Write(Environment.NewLine);
			}
		}

		/// <summary>
		/// Start begins a new log.
		/// </summary>
		private void buttonStart_Click(object sender, EventArgs e)
		{
			lock (_data)
			{
				_data.Clear();
				logging = true;
			}
			ShowRowCount();
			buttonStart.Enabled = false;
			buttonStop.Enabled = true;
		}

		private void buttonStop_Click(object sender, EventArgs e)
		{
			lock (_data)
			{
				logging = false;
			}
			buttonStart.Enabled = true;
			buttonStop.Enabled = false;
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			try
			{
				using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
				{
					lock (_data)
					{
						WriteCSV(sw);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error saving log to file.");
			}
		}

		/// <summary>
		/// A user close only hides the window; logging goes on until Stop.
		/// </summary>
		private void ParLog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
			}
			this.Hide();
		}
	}
}
