/*
 * Sweeps the laser current from a start value to an end value in equal steps and records the
 * measured power at each step. Start saves the laser's current setpoint, resets the samples and
 * sets the first step. CollectData is then called once per poll and returns true each time it
 * records a pair; the caller moves to the next step with SetNextCurrent. Stop restores the saved
 * setpoint. WriteCSV outputs the pairs, and Abort discards them so HasData reports false.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SelraTo.Laser;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace SelraTo.Gui.Logic
{
	class IPLog2Logic
	{
		private class IPLogData
		{
			private float _setpoint;
			private float _current;
			private float _power;

			public float SetPoint
			{
				get { return _setpoint; }
				set { _setpoint = value; }
			}

			public float Current
			{
				get { return _current; }
				set { _current = value; }
			}

			public float Power
			{
				get { return _power; }
				set { _power = value; }
			}
		}


		private List<IPLogData> _data;
		private LaserCommon laser;

		private float _delay;
		private float _logInterval;
		/// <summary>
		/// This counts the recorded samples and is also the step index used by SetNextCurrent.
		/// </summary>
		private int _samples;
		/// <summary>
		/// This is the number of steps in the sweep and serves as the interpolation divisor.
		/// </summary>
		private float _samplesInterval;
		private float _startCurrent;
		private float _endCurrent;
		private int _startdelay;
		private bool _started;

		private float _curr;
		private float _maxp;
		private float _savedLaserCurrent;

		public IPLog2Logic(LaserCommon laser)
		{
			this.laser = laser;
			_data = null;
			_started = false;
		}

		public float LogInterval
		{
			set { _logInterval = value; }
		}

		public float SamplesInterval
		{
			get { return _samplesInterval; }
			set { _samplesInterval = value; }
		}


		public float StartCurrent
		{
			set { _startCurrent = value; }
		}

		public float EndCurrent
		{
			set { _endCurrent = value; }
		}

		public int Samples
		{
			get { return _samples; }
		}

		public float GetCurrent(int idx)
		{
			return _data[idx].Current;
		}

		public float GetPower(int idx)
		{
			return _data[idx].Power;
		}

		public void Start()
		{

			// The setpoint is saved here so Stop can put it back after the sweep.
			_savedLaserCurrent = laser.LaserCurrentSetPoint;

			_samples = 0;
			_delay = 0;
			_maxp = 0;
			_data = new List<IPLogData>();

			SetNextCurrent();
			// The first five CollectData calls are skipped so the current can settle.
			_startdelay = 5;
			_started = true;
		}

		// Called when done
		public void Stop()
		{
			if (_started)
			{
				laser.SetIPLogCurrent(_savedLaserCurrent);
				Thread.Sleep(20);
				laser.SetIPLogCurrent(_savedLaserCurrent);	// Need to be sent twice, due to a life state issue
				Thread.Sleep(20);
				laser.SetIPLogCurrent(-9.0f);	// This will disable the "a" command used for Direct modulation mode control
			}
			_started = false;
		}

		// Called if user presses Abort
		public void Abort()
		{
			_data = null;
		}

		public void WriteCSV(StreamWriter str)
		{
			// This needs _data from Start; after Abort, _data is null.
			foreach (IPLogData d in _data)
			{
				str.WriteLine(d.Current + ";" + d.Power);
			}
		}

		// Return true if data has been collected
		public bool HasData()
		{
			return _data != null && _data.Count > 0;
		}

		public void SetNextCurrent()
		{
			float i1 = _startCurrent;
			float i2 = _endCurrent;

			// The current is interpolated linearly. With start 0, end 100 and SamplesInterval 11,
			// sample 0 gives 0, sample 5 gives 50 and sample 10 gives 100.
			float i = i1 + (((i2 - i1) * _samples) / (_samplesInterval - 1.0f));
			_curr = i;
			laser.SetIPLogCurrent(i);
		}
		/// <returns>Return true if data available</returns>
		public bool CollectData()
		{
			// Power is read before the started check and parsed back with the same en-US culture.
			string p = laser.LaserPower.ToString(new CultureInfo("en-US"));
			if (!_started || _data == null)
			{
				return false;
			}

			if (_startdelay > 0)	// Wait for stable current
			{
				_startdelay--;
				return false;
			}

			// Poll periods accumulate until they reach LogInterval.
			_delay += laser.PollInterval / 1000.0f;
			if (_delay < _logInterval)
			{
				return false;
			}
			// The delay is reset so each sample waits a full interval.
			_delay = 0;

			IPLogData entry = new IPLogData();

			entry.Current = _curr;
			entry.Power = Convert.ToSingle(p, new CultureInfo("en-US"));

			if (entry.Power > _maxp)
			{
				_maxp = entry.Power;
			}

			_data.Add(entry);

			// The count advances after recording, so the next SetNextCurrent call targets the
			// following step.
			_samples++;
			return true;
		}
	}
}
