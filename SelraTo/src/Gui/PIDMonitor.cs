using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SelraTo.Laser;
using System.Globalization;

namespace SelraTo.Gui
{
   /// <summary>
   /// Form to display live temperature and plot vs time of the all the TECs.
   /// </summary>
   public partial class PIDMonitor : Form
   {
      /// <summary>
      /// Event handler to process laser data received asynchronously 
      /// so that the UI thread can make the GUI changes.
      /// </summary>
      public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);

      private List<float>[] _temps;
      private List<float>[] _drives;
      private Tec[] _tecs;
      private float[] _time;
      private RadioButton[] _radioButtons;

      /// <summary>
      /// The TEC currently monitored in this form.
      /// </summary>
      protected int _tec;
      protected LaserCommon laser;

      /// <summary>
      /// Default constructor for the Visual Editor Designer
      /// </summary>
      public PIDMonitor()
      {
         InitializeComponent();
      }

      public PIDMonitor(LaserCommon laser)
      {
         InitializeComponent();
         this.laser = laser;
         laser.LaserUpdatedEvent += UpdateGui;

         // initialize data structures.
         _time = new float[laser.NumberOfTecs];
         // There is one history per TEC, indexed the same way as the radio buttons and _tec. The
         // capacity of 600 matches the cap in Plot, so the lists never grow.
         _temps = new List<float>[laser.NumberOfTecs];
         _drives = new List<float>[laser.NumberOfTecs];
         _tecs = new Tec[laser.NumberOfTecs];
         for (int t = 0; t < laser.NumberOfTecs; t++)
         {
            _temps[t] = new List<float>();
            _temps[t].Capacity = 600;
            _time[t] = 0;
            _drives[t] = new List<float>();
            _drives[t].Capacity = 600;
            _tecs[t] = new Tec();
         }

         // make radio buttons:
         _radioButtons = new RadioButton[laser.NumberOfTecs];
         for (int t = 0; t < laser.NumberOfTecs; t++)
         {
            // The buttons are stacked 20 pixels apart starting at 15, inside the TEC selection
            // group.
            _radioButtons[t] = CreateRadioButton("TEC " + (t + 1).ToString(),
                                                 5,
                                                 (t == 0) ? 15 : _radioButtons[t - 1].Top + 20);
         }
         // Checking the first button fires CheckedChanged, which selects TEC 0, asks for its PID
         // and pans to its set point.
         _radioButtons[0].Checked = true;

         // set up the nice tooltips:
         toolTip1.SetToolTip(usGraph1, "Orange curve is temperature.\rOlive curve is percent drive.");
         toolTip1.SetToolTip(textBoxKp, "Proportional constant");
         toolTip1.SetToolTip(textBoxKi, "Integral constant");
         toolTip1.SetToolTip(textBoxKd, "Differential constant");
         toolTip1.SetToolTip(vScrollBar1, "Use scrollbar to change\rdisplayed temperature range");
         toolTip1.SetToolTip(buttonSaveImage, "Click to save a snapshot of the image.\rYou might want to go to the main form first,\r to disconnect the serial comms.");
      }

      /// <summary>
      /// To get back the currently monitored TEC to MainForm.
      /// </summary>
      public int MonitoredTec
      {
         get
         {
            return _tec;
         }
      }

      /// <summary>
      /// Graphically displays real temperature and drive for the TEC
      /// passed in, by adding to the underlying List, and then 
      /// Invalidating (painting the graph) ONLY if the tec in question
      /// is the visible one.
      /// </summary>
      /// <param name="idx">TEC we are plotting</param>
      /// <param name="tec">Info for that TEC</param>
      public void Plot(int idx, Tec tec)
      {
         // This keeps the last record received for each TEC, which the PID editors and
         // PanToSetPoint read.
         _tecs[idx] = tec; // save a record of the last time we got from each tec.
         float temp = tec.Temp;
         float setPoint = tec.SetPoint;
         float drive = tec.Drive;

         // Each history is capped at 600 samples, which at 0.2 s per sample is the 120 s the X
         // axis shows. Removing the oldest first keeps the two lists the same length, so index t
         // refers to the same sample in both.
         if (_temps[idx].Count == 600)
         {
            _temps[idx].RemoveAt(0);
         }
         _temps[idx].Add(temp);

         // Time advances by a fixed step for each call, not from a clock. If samples arrive at any
         // rate other than 5 Hz, the time scale is off by that ratio.
         _time[idx] += 0.2F;  // assuming we are plotting every 200 ms.

         // record the drives too:
         if (_drives[idx].Count == 600)
         {
            _drives[idx].RemoveAt(0);
         }
         _drives[idx].Add(drive);

         // Paint the graph only if we have more than a couple of points
         // and it's the current TEC:
         if (_temps[idx].Count > 1 && idx == _tec)
         {
            // get arrays out so that we can draw quickly [not indexing into Lists each iteration]
            float[] arrTemps = _temps[idx].ToArray();
            float[] arrDrives = _drives[idx].ToArray();
            float t1;
            if (_time[idx] < 120F)
            {
               t1 = 0.0F;
            }
            else
            {
               // The newest sample stays at the right edge once more than 120 s have gone by. With
               // _time at 130, t1 is 10, but t1 is set back to 0 before drawing, so this value is
               // never read.
               t1 = _time[idx] - 120F; // X axis is time, in seconds, since we are plotting @ 5 Hz.
            }

            // This flag checks if the form is visible. This method always gets graph data,
            // even if the form is not visible. That accumulates the data during the time the form is not visible.
            // Once the for is visible, we have to paint the accumulated data as well.
            if (this.Visible == false)
            {
               return;
            }

            // Clear the graph 
            usGraph1.Clear();

            // at a minimum we need to draw regular y ticks on both sides (all the time),
            // and also the Set Point position on both sides.
            Font font = new Font("Arial", 8);
            Brush brush = new SolidBrush(Color.Gray);
            // The loop skips the bottom and top tick so no label is drawn on the graph border.
            // With 16..32 and a step of 2, labels go at 18 through 30.
            for (float t = usGraph1.YMin + usGraph1.YTick; t <= usGraph1.YMax - usGraph1.YTick; t += usGraph1.YTick)
            {
               usGraph1.Legend(t.ToString(), font, brush, new PointF(0, t + 0.4f));
            }
            font.Dispose();
            brush.Dispose();
            // draw the set point on both sides of the graph.
            PointF p1 = new PointF(0f, setPoint + (tec.Delta));
            PointF p2 = new PointF(120, setPoint + (tec.Delta));
            usGraph1.Axis(p1, p2, Color.White);
            p1 = new PointF(0f, setPoint - (tec.Delta));
            p2 = new PointF(120, setPoint - (tec.Delta));
            usGraph1.Axis(p1, p2, Color.White);

            // plot all of them.
            // t1 = time in seconds.
            t1 = 0.0F; // x axis is about 120 seconds wide.
            // Each segment joins sample t to sample t+1, so Count-1 segments are drawn. At 600
            // samples and 0.2 s per step the last point lands at 119.8 s, just inside XMax of 120.
            for (int t = 0; t < _temps[idx].Count - 1; t++)
            {
               p1 = new PointF(t1, arrTemps[t]);
               p2 = new PointF(t1 + 0.2F, arrTemps[t + 1]);
               usGraph1.Line(p1, p2, Color.Orange);

               // ditto for the drives, in Olive:
               float w = usGraph1.YMax - usGraph1.YMin;
               // Drive is a percent in -100..100, so drive * w * 0.005 spans half the visible
               // height each way, centred on the middle of the range. With YMin 16 and YMax 32, w
               // is 16: 0% plots at 24, 50% at 28 and -50% at 20, which is where the olive labels
               // sit.
               p1 = new PointF(t1, (arrDrives[t] * w * 0.005f) + usGraph1.YMin + w * 0.5f);
               p2 = new PointF(t1 + 0.2F, (arrDrives[t + 1] * w * 0.005f) + usGraph1.YMin + w * 0.5f);
               usGraph1.Line(p1, p2, Color.Olive);

               t1 += 0.2F;  // assuming we are plotting @ 5Hz, or every 200 ms.
            }

            // repaint the graph of the TEC on show.
            usGraph1.Invalidate();
         }
      }

      /// <summary>
      /// Reset all the variables and start over graphing.
      /// </summary>
      public void Reset()
      {
         // Only the samples are cleared; _time keeps counting.
         for (int t = 0; t < laser.NumberOfTecs; t++)
         {
            _temps[t].Clear();
            _drives[t].Clear();
         }
         usGraph1.Clear();
      }

      /// <summary>
      /// Display pid values for the current Tec in the form fields.
      /// </summary>
      /// <param name="idx">TEC to display</param>
      /// <param name="tec">Info for whole TEC </param>
      public void PidData(int idx, Tec tec)
      {
         // only update pid of current TEC, not all.
         if (idx == _tec)
         {
            // The en-US culture keeps a dot as the decimal separator, whatever the user's regional
            // settings, so these values round-trip through the en-US parsing in the key handlers.
            textBoxKp.Text = tec.Kp.ToString(new CultureInfo("en-US"));
            textBoxKi.Text = tec.Ki.ToString(new CultureInfo("en-US"));
            textBoxKd.Text = tec.Kd.ToString(new CultureInfo("en-US"));
         }
      }

      #region Dynamic Radio Buttons
      private RadioButton CreateRadioButton(string text, int xaxis, int yaxis)
      {
         RadioButton rb = new RadioButton();
         rb.Left = xaxis;
         rb.Top = yaxis;
         rb.Text = text;
         rb.Name = "DynamicRadioButton" + text;
         rb.CheckedChanged += new EventHandler(radioButtonTec_CheckedChanged);
         groupBox2.Controls.Add(rb);
         return rb;
      }

      protected virtual void GetPid()
      {
         // send off a getpid request for the current tec.
         laser.GetPidForTec(_tec);
      }

      protected virtual void SetPid(string pid)
      {
         laser.SetPidForTec(_tec, pid);
      }
      #endregion Dynamic Radio Buttons

      #region Form Events Handler
      private void PIDMonitor_Paint(object sender, PaintEventArgs e)
      {
         usGraph1.Invalidate();
      }

      private void buttonReset_Click(object sender, EventArgs e)
      {
         Reset();
      }

      private void buttonClose_Click(object sender, EventArgs e)
      {
         this.Hide();
      }

      private void textBoxKp_KeyPress(object sender, KeyPressEventArgs e)
      {
         // [ensure input is valid.]
         if (e.KeyChar == '\r')
         {
            float f;
            if (float.TryParse(textBoxKp.Text, NumberStyles.Float, new CultureInfo("en-US"), out f))
            {
               // Only the edited constant changes. The other two come from the last Tec record
               // received through Plot for this TEC, and all three are sent together as
               // space-separated en-US numbers.
               _tecs[_tec].Kp = f;
               string s = "";
               s += _tecs[_tec].Kp.ToString(new CultureInfo("en-US"));
               s += " ";
               s += _tecs[_tec].Ki.ToString(new CultureInfo("en-US"));
               s += " ";
               s += _tecs[_tec].Kd.ToString(new CultureInfo("en-US"));
               SetPid(s);
            }
            else
            {
               // When the text does not parse, the controller's values are requested again, so the
               // box is overwritten with what the device holds.
               MessageBox.Show("'" + textBoxKp.Text + "' is not a valid floating point number.", "Bad number format");
               GetPid();
            }
            // Marking Enter as handled stops the default key handling, such as the beep of a
            // single-line text box.
            e.Handled = true;
         }
      }

      private void textBoxKi_KeyPress(object sender, KeyPressEventArgs e)
      {
         // [ensure input is valid.]
         if (e.KeyChar == '\r')
         {
            float f;
            if (float.TryParse(textBoxKi.Text, NumberStyles.Float, new CultureInfo("en-US"), out f))
            {
               _tecs[_tec].Ki = f;
               string s = "";
               s += _tecs[_tec].Kp.ToString(new CultureInfo("en-US"));
               s += " ";
               s += _tecs[_tec].Ki.ToString(new CultureInfo("en-US"));
               s += " ";
               s += _tecs[_tec].Kd.ToString(new CultureInfo("en-US"));
               SetPid(s);
            }
            else
            {
               MessageBox.Show("'" + textBoxKi.Text + "' is not a valid floating point number.", "Bad number format");
               GetPid();
            }
            e.Handled = true;
         }
      }

      private void textBoxKd_KeyPress(object sender, KeyPressEventArgs e)
      {
         // [ensure input is valid.]
         if (e.KeyChar == '\r')
         {
            float f;
            if (float.TryParse(textBoxKd.Text, NumberStyles.Float, new CultureInfo("en-US"), out f))
            {
               _tecs[_tec].Kd = f;
               string s = "";
               s += _tecs[_tec].Kp.ToString(new CultureInfo("en-US"));
               s += " ";
               s += _tecs[_tec].Ki.ToString(new CultureInfo("en-US"));
               s += " ";
               s += _tecs[_tec].Kd.ToString(new CultureInfo("en-US"));
               SetPid(s);
            }
            else
            {
               MessageBox.Show("'" + textBoxKd.Text + "' is not a valid floating point number.", "Bad number format");
               GetPid();
            }
            e.Handled = true;
         }
      }

      private void buttonGet_Click(object sender, EventArgs e)
      {
         GetPid();
      }

      /// <summary>
      /// Sets both min and max labels to numbers passed in
      /// and sets the graph min and max temps to same.
      /// </summary>
      /// <param name="tmin">minimum temp to display on the graph</param>
      /// <param name="tmax">maximum temp to display on the graph</param>
      private void SetVertGraphRange(int tmin, int tmax)
      {
         usGraph1.SetVerticalBounds(tmin, tmax);
         labelMinTemp.Text = tmin.ToString() + "°";
         labelMaxTemp.Text = tmax.ToString() + "°";
      }

      private void PanToSetPoint()
      {
         // The view sits 10 degrees below and 6 above the set point. A set point of 25.7 floors to
         // 25, giving 15..31.
         int setp = (int)Math.Floor(_tecs[_tec].SetPoint);
         int tmin = setp - 10;
         int tmax = setp + 6;
         SetVertGraphRange(tmin, tmax);
      }

      private void radioButtonTec_CheckedChanged(object sender, EventArgs e)
      {
         // we know we can only have 1 checked since its a control group.
         for (int t = 0; t < _radioButtons.Length; t++)
         {
            if (_radioButtons[t].Checked)
            {
               _tec = t;
               // Selecting a TEC requests its PID from the controller; the text boxes fill in only
               // when the reply arrives through UpdateGui.
               GetPid();
               PanToSetPoint();
            }
         }
      }

      private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
      {
         // when the user scrolls the temperatures, 
         // set the graph bottom to scrollbar setting, 
         // and the top of the graph to bottom + 8 ticks worth in temperature.
         int tmin = vScrollBar1.Value;
         // With YTick 2 the range is 16 degrees tall, so a scroll value of 16 gives 16..32, which
         // matches the designer defaults.
         int tmax = tmin + (int)(usGraph1.YTick * 8F); // show 8 ticks on the Y axis
         SetVertGraphRange(tmin, tmax);
      }

      private void buttonSaveImage_Click(object sender, EventArgs e)
      {
         // ask for a file name:
         if (saveFileDialog1.ShowDialog() == DialogResult.OK && saveFileDialog1.FileName != "")
         {
            try
            {
               usGraph1.SaveImage(saveFileDialog1.FileName);
            }
            catch (Exception ex)
            {
               MessageBox.Show(ex.Message, "Error saving image to file.");
            }
         }
      }
      #endregion Form Events Handler

      /// <summary>
      /// This is an intelligent close_form event handler.
      /// If the user is closing the form then do Cancel=true,
      /// and Hide() it, saving the Gui.  THis is done so that
      /// you always have it to show() it, and again that it
      /// retains values from when you selected ShowPid.
      /// 
      /// But, in the case where this same exact process is
      /// closing the form, then allows it close.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void PIDMonitor_FormClosing(object sender, FormClosingEventArgs e)
      {
         if (e.CloseReason == CloseReason.UserClosing)
         {
            // Only a close by the user is cancelled, and the form is hidden in every case. The
            // form therefore stays alive with its histories and keeps receiving data until the
            // application shuts it down.
            e.Cancel = true;
         }
         this.Hide();
      }

      protected virtual void UpdateGui(object sender, LaserUpdatedEvent e)
      {
         // This is a delegate that is running in another thread.
         // To be safe, this means we have to do all our UI updates in 
         // the correct System Main UI thread.
         if (this.InvokeRequired)
         {
            // set up the delegate to use:
            UpdateSerialData dlgt = new UpdateSerialData(UpdateGui);
            // make the call:
            this.BeginInvoke(dlgt, new object[] { sender, e });
            // done!
            return;
         }

         // should rarely have to ask for temps, as they will have been
         // updated during the 10ms polling. So here, just go plot them.
         Tec[] tecs = laser.GetTecs();
         // Each per-TEC case checks the array length, so a reply for a TEC the laser does not have
         // is ignored instead of indexing past the end.
         switch (e.CommandResponse.CommandId)
         {
            case CommandId.GetPidForTec1:
               if (tecs.Length >= 1) PidData(0, tecs[0]);
               break;
            case CommandId.GetPidForTec2:
               if (tecs.Length >= 2) PidData(1, tecs[1]);
               break;
            case CommandId.GetPidForTec3:
               if (tecs.Length >= 3) PidData(2, tecs[2]);
               break;
            case CommandId.GetPidForTec4:
               if (tecs.Length >= 4) PidData(3, tecs[3]);
               break;
            case CommandId.GetPidForTec5:
               if (tecs.Length >= 5) PidData(4, tecs[4]);
               break;
            case CommandId.ReadTec1Temperature:
               if (tecs.Length >= 1) Plot(0, tecs[0]);
               break;
            case CommandId.ReadTec2Temperature:
               if (tecs.Length >= 2) Plot(1, tecs[1]);
               break;
            case CommandId.ReadTec3Temperature:
               if (tecs.Length >= 3) Plot(2, tecs[2]);
               break;
            case CommandId.ReadTec4Temperature:
               if (tecs.Length >= 4) Plot(3, tecs[3]);
               break;
            case CommandId.ReadTec5Temperature:
               if (tecs.Length >= 5) Plot(4, tecs[4]);
               break;
            case CommandId.ReadAll:
               // initial case, plot all the TECs from an onConnect read.
               for (int t = 0; t < laser.NumberOfTecs; t++)
               {
                  // This indexes by NumberOfTecs and assumes GetTecs returns at least that many
                  // entries.
                  Plot(t, tecs[t]);
               }
               break;
            case CommandId.ReadAllSetPoints:
               // get the PID for the current tec from an onDataReadback
               PidData(_tec, tecs[_tec]);
               break;
         }//end case

      } // end of UpdateGui() for serial data event.
   }
}
