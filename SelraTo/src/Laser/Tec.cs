using System;
using System.Globalization;

namespace SelraTo.Laser
{
    /// <summary>
    /// The state of one TEC as the laser last reported it.
    /// </summary>
    public class Tec
    {
        public float Temp { get; set; }
        public float SetPoint { get; set; }
        public float Drive { get; set; }
        public float Delta { get; set; }
        public float Kp { get; set; }
        public float Ki { get; set; }
        public float Kd { get; set; }
        public float MaxDrive { get; set; }
        public bool Enabled { get; set; }
        public bool Running { get; set; }
        public int Fault { get; set; }

        /// <summary>
        /// Store the PID constants of this TEC.
        /// </summary>
        public void PidData(float kp, float ki, float kd)
        {
            Kp = kp;
            Ki = ki;
            Kd = kd;
        }

        /// <summary>
        /// A copy that later replies do not change.
        /// </summary>
        public Tec Copy()
        {
            return (Tec)MemberwiseClone();
        }

        /// <summary>
        /// True while the temperature lies within Delta of the set point.
        /// </summary>
        public bool Locked
        {
            get { return Math.Abs(Temp - SetPoint) <= Delta; }
        }

        /// <summary>
        /// The temperature less the set point, as shown in the tooltips.
        /// </summary>
        public string StrDiff
        {
            get { return (Temp - SetPoint).ToString("0.00", new CultureInfo("en-US")); }
        }

        public string StrDelta
        {
            get { return Delta.ToString("0.00", new CultureInfo("en-US")); }
        }
    }
}
