/*
 * Logs laser readings as semicolon-separated rows. NewLogData receives laser update events and,
 * for ReadAll responses, builds a snapshot of laser current, laser power and each TEC's state,
 * then hands it to CollectData. WriteCSV later writes the stored _data entries out in order.
 */
using System;
using System.Windows.Forms;
using SelraTo.Gui;
using SelraTo.Laser;
using System.ComponentModel;
using System.Drawing;
using System.IO;


namespace RenriRex.Gui
{
    public class ParLogMLD : SelraTo.Gui.ParLog
    {
        private System.ComponentModel.IContainer components = null;
        public ParLogMLD(LaserCommon laser)
            : base(laser)
        {
        }

        /// <summary>
        /// Each row is current;power followed by a temp;drive pair per TEC, so two TECs give six
        /// fields; no header line is written.
        /// </summary>
        override protected void WriteCSV(StreamWriter str)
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

        override protected void NewLogData(Object sender, LaserUpdatedEvent e)
        {
            Tec[] tecs = laser.GetTecs();
            // Only ReadAll responses add a row; every other command response is ignored, although
            // the TEC list is still fetched for each update.
            switch (e.CommandResponse.CommandId)
            {
                case CommandId.ReadAll:
                    ParLogData d = new ParLogData(tecs.Length);
                    // The row holds the result of each TEC's Copy() rather than the live objects
                    // from GetTecs.
                    for (int i = 0; i < d.Tecs.Length; i++) d.Tecs[i] = tecs[i].Copy();
                    d.LdCurr = laser.LaserCurrent;
                    d.LdPow = laser.LaserPower;
                    CollectData(d);
                    break;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// The null check covers the case where the designer container was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ParLogMLD";
        }
        #endregion
    }
}
