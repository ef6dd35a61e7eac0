using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiraRa
{
	public enum AScanDisplayModes
	{
		Combined,
		CombinedSum,
		Long,
		Shear,
		PulseOnly,
		AttenuationCurve,
		// names the A-scan window uses for the same modes
		Sum = CombinedSum,
		Compression = Long,
		Pulse = PulseOnly,
		Attenuation = AttenuationCurve
	}

	public enum AScanTimeDistanceModes
	{
		Time,
		Distance
	}

	/// <summary>
	/// One A-scan trace: an amplitude per nanosecond of time.
	/// </summary>
	public class AScanData
	{
		public float[] Samples;

		public AScanData(float[] Samples)
		{
			this.Samples = Samples ?? new float[0];
		}

		public float MaxAmplitude
		{
			get
			{
				float max = 0;
				foreach (float s in Samples) max = Math.Max(max, Math.Abs(s));
				return max;
			}
		}
	}

	/// <summary>
	/// Draws an A-scan trace inside ChartMargin: time (or distance at Velocity mm/µs) across,
	/// amplitude with Gain dB up, plus Grass percent of noise.
	/// </summary>
	public class AScanVisualizer : UserControl
	{
		private AScanData _AScan;
		private readonly Timer _timer = new Timer();
		private readonly Random _noise = new Random(1);
		private float _Grass;
		private float _Gain = 20;

		public AScanVisualizer()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			_timer.Tick += delegate { Invalidate(); };
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AScanData AScan
		{
			get { return _AScan; }
			set { _AScan = value; Invalidate(); }
		}

		// While set, the chart repaints every AutoRefreshInterval milliseconds.
		public bool AutoRefresh
		{
			get { return _timer.Enabled; }
			set { _timer.Enabled = value; }
		}

		public int AutoRefreshInterval
		{
			get { return _timer.Interval; }
			set { _timer.Interval = Math.Max(1, value); }
		}

		public Padding ChartMargin { get; set; } = new Padding(40, 20, 15, 40);
		public float Gain { get { return _Gain; } set { _Gain = value; Invalidate(); } }
		public float Grass { get { return _Grass; } set { _Grass = value; Invalidate(); } }
		public bool Rectified { get; set; }
		public float ScaleX { get; set; } = 1;
		public float ScaleY { get; set; } = 1;
		public bool ShowGridX { get; set; } = true;
		public bool ShowGridY { get; set; } = true;
		public SmoothingMode SmoothingMode { get; set; } = SmoothingMode.AntiAlias;
		public AScanTimeDistanceModes TimeDistanceMode { get; set; }
		public double Velocity { get; set; }

		/// <summary>
		/// Sets ScaleY so that the largest amplitude after gain fills the chart height.
		/// </summary>
		public void FitSignal()
		{
			if (_AScan == null) return;
			float max = _AScan.MaxAmplitude * GainFactor;
			ScaleY = max > 0 ? 1 / max : 1;
			Invalidate();
		}

		private float GainFactor
		{
			get { return (float)Math.Pow(10, Gain / 20.0); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			g.SmoothingMode = SmoothingMode;
			Rectangle r = new Rectangle(ChartMargin.Left, ChartMargin.Top, Width - ChartMargin.Horizontal, Height - ChartMargin.Vertical);
			if (r.Width <= 0 || r.Height <= 0) return;

			const int DIVISIONS = 10;
			float[] s = _AScan == null ? new float[0] : _AScan.Samples;
			for (int i = 0; i <= DIVISIONS; i++)
			{
				float x = r.Left + r.Width * i / (float)DIVISIONS, y = r.Top + r.Height * i / (float)DIVISIONS;
				if (ShowGridX) g.DrawLine(Pens.Gainsboro, x, r.Top, x, r.Bottom);
				if (ShowGridY) g.DrawLine(Pens.Gainsboro, r.Left, y, r.Right, y);
				// axis values: µs of the trace, or mm at the velocity
				double us = s.Length / 1000.0 / ScaleX * i / DIVISIONS;
				double value = TimeDistanceMode == AScanTimeDistanceModes.Distance ? us * Velocity : us;
				g.DrawString(value.ToString("0.#"), Font, Brushes.Black, x - 8, r.Bottom + 4);
			}
			g.DrawRectangle(Pens.Gray, r);
			if (s.Length < 2) return;

			float gain = GainFactor * ScaleY;
			float baseY = Rectified ? r.Bottom : r.Top + r.Height / 2f;
			float height = Rectified ? r.Height : r.Height / 2f;
			int count = Math.Max(2, (int)(s.Length / ScaleX));
			PointF[] pts = new PointF[Math.Min(count, r.Width * 2)];
			for (int i = 0; i < pts.Length; i++)
			{
				// the sample of largest magnitude in the point's time span, with its sign
				int index = (int)((long)i * count / pts.Length), next = (int)((long)(i + 1) * count / pts.Length);
				float v = 0;
				for (int j = index; j < next && j < s.Length; j++) if (Math.Abs(s[j]) > Math.Abs(v)) v = s[j];
				v += (float)((_noise.NextDouble() * 2 - 1) * _Grass / 100);
				if (Rectified) v = Math.Abs(v);
				v = Math.Max(-1, Math.Min(1, v * gain));
				pts[i] = new PointF(r.Left + r.Width * i / (float)(pts.Length - 1), baseY - v * height);
			}
			g.DrawLines(Pens.Blue, pts);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
