/*
 * Runs a current sweep through IPLog2Logic and plots it on a UsGraph. Start parses the four boxes,
 * passes the values to the logic, sizes the graph to the current range and to the laser's
 * MaxLaserPower, and sets the running flag. From then on, each LaserUpdatedEvent that carries a
 * ReadAll reply is moved to the UI thread. When the logic accepts a point, a segment from the
 * previous point is drawn, and then either the next current is set or the sweep stops. Abort,
 * closing the form and the final point each call Stop, and Save writes the logic's data as CSV.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SelraTo.Gui.Logic;
using SelraTo.Laser;

namespace SelraTo.Gui
{
	/// <summary>
	/// The I-P logging curve: steps the laser current from the start to the end current over the
	/// number of points, and plots the laser power against the current at each point.
	/// </summary>
	public class IPLog2 : Form
	{
		/// <summary>
		/// Matches the handler signature, so UpdateGui can queue itself on the UI thread through
		/// BeginInvoke.
		/// </summary>
		public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

		private LaserCommon laser;
		private IPLog2Logic logic;
		/// <summary>
		/// True from a successful Start until the last point, an Abort or a close; UpdateGui
		/// ignores readings while it is false.
		/// </summary>
		private bool running;
		private Label labelStart;
		private Label labelEnd;
		private Label labelPoints;
		private Label labelInterval;
		private Label labelStatus;
		private TextBox textBoxStart;
		private TextBox textBoxEnd;
		private TextBox textBoxPoints;
		private TextBox textBoxInterval;
		private Button buttonStart;
		private Button buttonAbort;
		private Button buttonSave;
		private Graph.UsGraph usGraph1;
		private SaveFileDialog saveFileDialog1;

		/// <summary>
		/// The flag is accepted as the callers give it; it selects nothing here.
		/// </summary>
		public IPLog2(LaserCommon laser, bool flag)
		{
			InitializeComponent();
			this.laser = laser;
			logic = new IPLog2Logic(laser);
			// This handler is removed in IPLog2_FormClosed, and the event may be raised off the UI
			// thread, which UpdateGui deals with.
			laser.LaserUpdatedEvent += UpdateGui;
		}

		private void InitializeComponent()
		{
			this.labelStart = new System.Windows.Forms.Label();
			this.labelEnd = new System.Windows.Forms.Label();
			this.labelPoints = new System.Windows.Forms.Label();
			this.labelInterval = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.textBoxStart = new System.Windows.Forms.TextBox();
			this.textBoxEnd = new System.Windows.Forms.TextBox();
			this.textBoxPoints = new System.Windows.Forms.TextBox();
			this.textBoxInterval = new System.Windows.Forms.TextBox();
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonAbort = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.usGraph1 = new Graph.UsGraph();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.usGraph1)).BeginInit();
			this.SuspendLayout();
			// 
			// labels and boxes of the sweep
			// 
			this.labelStart.AutoSize = true;
			this.labelStart.Location = new System.Drawing.Point(12, 15);
			this.labelStart.Size = new System.Drawing.Size(110, 13);
			this.labelStart.Text = "Start current (A):";
			this.textBoxStart.Location = new System.Drawing.Point(128, 12);
			this.textBoxStart.Size = new System.Drawing.Size(60, 20);
			this.textBoxStart.Name = "textBoxStart";
			this.textBoxStart.TabIndex = 0;
			this.labelEnd.AutoSize = true;
			this.labelEnd.Location = new System.Drawing.Point(12, 41);
			this.labelEnd.Size = new System.Drawing.Size(110, 13);
			this.labelEnd.Text = "End current (A):";
			this.textBoxEnd.Location = new System.Drawing.Point(128, 38);
			this.textBoxEnd.Size = new System.Drawing.Size(60, 20);
			this.textBoxEnd.Name = "textBoxEnd";
			this.textBoxEnd.TabIndex = 1;
			this.labelPoints.AutoSize = true;
			this.labelPoints.Location = new System.Drawing.Point(210, 15);
			this.labelPoints.Size = new System.Drawing.Size(110, 13);
			this.labelPoints.Text = "Number of points:";
			this.textBoxPoints.Location = new System.Drawing.Point(326, 12);
			this.textBoxPoints.Size = new System.Drawing.Size(60, 20);
			this.textBoxPoints.Name = "textBoxPoints";
			this.textBoxPoints.TabIndex = 2;
			this.labelInterval.AutoSize = true;
			this.labelInterval.Location = new System.Drawing.Point(210, 41);
			this.labelInterval.Size = new System.Drawing.Size(110, 13);
			this.labelInterval.Text = "Log interval (s):";
			this.textBoxInterval.Location = new System.Drawing.Point(326, 38);
			this.textBoxInterval.Size = new System.Drawing.Size(60, 20);
			this.textBoxInterval.Name = "textBoxInterval";
			this.textBoxInterval.TabIndex = 3;
			// 
			// usGraph1
			// 
			this.usGraph1.BackColor = System.Drawing.Color.Black;
			this.usGraph1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.usGraph1.GridColor = System.Drawing.Color.Gray;
			this.usGraph1.Location = new System.Drawing.Point(12, 70);
			this.usGraph1.Name = "usGraph1";
			this.usGraph1.Size = new System.Drawing.Size(374, 240);
			this.usGraph1.Style = Graph.UsGraph.GridStyle.Dotted;
			this.usGraph1.TabStop = false;
			// 
			// buttons
			// 
			this.buttonStart.Location = new System.Drawing.Point(12, 320);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 23);
			this.buttonStart.TabIndex = 4;
			this.buttonStart.Text = "Start";
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			this.buttonAbort.Location = new System.Drawing.Point(93, 320);
			this.buttonAbort.Name = "buttonAbort";
			this.buttonAbort.Size = new System.Drawing.Size(75, 23);
			this.buttonAbort.TabIndex = 5;
			this.buttonAbort.Text = "Abort";
			this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
			this.buttonSave.Location = new System.Drawing.Point(174, 320);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 6;
			this.buttonSave.Text = "Save...";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			this.labelStatus.AutoSize = true;
			this.labelStatus.Location = new System.Drawing.Point(260, 325);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(126, 13);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "csv";
			this.saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
			// 
			// IPLog2
			// 
			this.ClientSize = new System.Drawing.Size(398, 355);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelStart, this.textBoxStart, this.labelEnd, this.textBoxEnd, this.labelPoints, this.textBoxPoints,
				this.labelInterval, this.textBoxInterval, this.usGraph1, this.buttonStart, this.buttonAbort, this.buttonSave,
				this.labelStatus });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "IPLog2";
			this.Text = "I-P Logging Curve";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IPLog2_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.usGraph1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private bool ParseBox(TextBox box, out float value)
		{
			// The text is parsed with en-US rules, so the decimal separator is a dot whatever the
			// system culture, and a comma is rejected.
			if (float.TryParse(box.Text, NumberStyles.Float, new CultureInfo("en-US"), out value))
			{
				return true;
			}
			MessageBox.Show("'" + box.Text + "' is not a valid floating point number.", "Bad number format");
			return false;
		}

		/// <summary>
		/// Sets up the sweep and the graph, power (mW) up to the laser's maximum against current.
		/// </summary>
		private void buttonStart_Click(object sender, EventArgs e)
		{
			float start, end, points, interval;
			// The checks stop at the first bad box, so at most one message box appears and neither
			// the logic nor the graph changes.
			if (!ParseBox(textBoxStart, out start) || !ParseBox(textBoxEnd, out end)
				|| !ParseBox(textBoxPoints, out points) || !ParseBox(textBoxInterval, out interval))
			{
				return;
			}
			logic.StartCurrent = start;
			logic.EndCurrent = end;
			// The point count goes into SamplesInterval, and UpdateGui compares Samples with it to
			// end the sweep.
			logic.SamplesInterval = points;
			logic.LogInterval = interval;
			// Min and Max allow the end current to be below the start current; for example, start
			// 2 and end 0.5 give an axis from 0.5 to 2 with a tick every 0.15.
			usGraph1.XMin = Math.Min(start, end);
			usGraph1.XMax = Math.Max(start, end);
			usGraph1.XTick = (usGraph1.XMax - usGraph1.XMin) / 10;
			usGraph1.YMin = 0;
			usGraph1.YMax = laser.MaxLaserPower;
			usGraph1.YTick = laser.MaxLaserPower / 10;
			// Clear redraws the grid for the new bounds, which wipes any earlier curve, and
			// Invalidate makes the control show the result.
			usGraph1.Clear();
			usGraph1.Invalidate();
			logic.Start();
			running = true;
			labelStatus.Text = "Points: 0";
		}

		private void buttonAbort_Click(object sender, EventArgs e)
		{
			logic.Abort();
			logic.Stop();
			running = false;
			labelStatus.Text = "Aborted";
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// Nothing happens when the logic holds no data or when the dialog is cancelled.
			if (!logic.HasData() || saveFileDialog1.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			try
			{
				// The using block closes the file even if WriteCSV throws, and any error,
				// including a failure to open the file, is shown instead of propagated.
				using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
				{
					logic.WriteCSV(sw);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error saving curve to file.");
			}
		}

		/// <summary>
		/// Each polled reading may give a new point: it is plotted, and the next current is set
		/// until the sweep has all its points, when the laser gets its current back.
		/// </summary>
		private void UpdateGui(object sender, LaserUpdatedEvent e)
		{
			if (this.InvokeRequired)
			{
				// Runs again on the UI thread with the same arguments, because the controls may
				// only be touched there.
				this.BeginInvoke(new UpdateSerialData(UpdateGui), new object[] { sender, e });
				return;
			}
			// A reading counts only during a run, only if it is a ReadAll reply, and only when
			// CollectData reports a new point.
			if (!running || e.CommandResponse.CommandId != CommandId.ReadAll || !logic.CollectData())
			{
				return;
			}
			int n = logic.Samples;
			// A segment needs two points, so the first point only updates the count; for example,
			// n = 3 draws from sample 1 to sample 2.
			if (n > 1)
			{
				usGraph1.Line(new PointF(logic.GetCurrent(n - 2), logic.GetPower(n - 2)),
				              new PointF(logic.GetCurrent(n - 1), logic.GetPower(n - 1)), Color.Orange);
				usGraph1.Invalidate();
			}
			labelStatus.Text = "Points: " + n;
			// For example, with 11 points the eleventh reading stops the sweep instead of setting
			// a twelfth current.
			if (n >= logic.SamplesInterval)
			{
				logic.Stop();
				running = false;
			}
			else
			{
				logic.SetNextCurrent();
			}
		}

		/// <summary>
		/// Closing ends the window for good; a sweep still running gives the laser its current back.
		/// </summary>
		private void IPLog2_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Unsubscribing stops the laser's event from calling into the closed form.
			laser.LaserUpdatedEvent -= UpdateGui;
			if (running)
			{
				logic.Stop();
			}
		}
	}
}
