/*
 * Maps a float onto a colour by placing it between a minimum and a maximum, clamping, and picking
 * the nearest entry of a precomputed colour table. ESPalette builds that table by blending
 * linearly between colour stops. TemperaturePaletteService holds one shared palette with its own
 * min and max. It raises changed when any of these is set, and also when the shared palette is
 * re-rendered in place.
 */
using System;
using System.Drawing;

namespace MiraRa
{
	public enum StandardPalettes
	{
		Rainbow,
		Linear
	}

	/// <summary>
	/// A colour table that maps values between MinValue and MaxValue onto its colours.
	/// </summary>
	public class ESPalette
	{
		public StandardPalettes CurrentPalette;
		public float MinValue = 0;
		public float MaxValue = 1;
		private Color[] _colors;

		public ESPalette(StandardPalettes Palette = StandardPalettes.Rainbow)
		{
			CurrentPalette = Palette;
			// Rainbow runs blue, cyan, green, yellow, red.
			_colors = Blend(new[] { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red }, 256);
		}

		public void RenderLinearPalette(Color Start, Color End, int Steps)
		{
			CurrentPalette = StandardPalettes.Linear;
			_colors = Blend(new[] { Start, End }, Steps);
			// Re-rendering the shared instance changes its colours without going through the
			// Palette setter, so the flag is raised here as well.
			if (this == TemperaturePaletteService._palette) TemperaturePaletteService.changed = true;
		}

		public Color ValueColor(float Value)
		{
			return ValueColor(Value, MinValue, MaxValue);
		}

		internal Color ValueColor(float Value, float Min, float Max)
		{
			// Fraction of the range. An empty or inverted range (Max <= Min) gives 0, which is the
			// first colour.
			double f = Max > Min ? (Value - Min) / (Max - Min) : 0;
			// Example: 256 colours, Min 0, Max 100, Value 50 gives f 0.5 and index round(127.5) =
			// 128. Values outside the range clamp to the end colours, and NaN maps to the first
			// colour.
			f = Math.Max(0, Math.Min(1, double.IsNaN(f) ? 0 : f));
			return _colors[(int)Math.Round(f * (_colors.Length - 1))];
		}

		private static Color[] Blend(Color[] Stops, int Steps)
		{
			// At least two colours, so Steps - 1 is never zero below.
			Steps = Math.Max(2, Steps);
			Color[] colors = new Color[Steps];
			for (int i = 0; i < Steps; i++)
			{
				// pos runs from 0 to the last stop index. a is capped at the second-last stop, so
				// the final entry blends with t = 1 instead of reading past the array. Example: 5
				// stops and 256 steps, i 255 gives pos 4, a 3, t 1, which is the last stop.
				double pos = (double)i / (Steps - 1) * (Stops.Length - 1);
				int a = Math.Min((int)pos, Stops.Length - 2);
				double t = pos - a;
				Color c1 = Stops[a], c2 = Stops[a + 1];
				// The three-channel FromArgb makes every blended colour opaque, so any alpha in
				// the stops is not used.
				colors[i] = Color.FromArgb((int)(c1.R + (c2.R - c1.R) * t), (int)(c1.G + (c2.G - c1.G) * t), (int)(c1.B + (c2.B - c1.B) * t));
			}
			return colors;
		}
	}

	/// <summary>
	/// The shared temperature colour scale; changed is set whenever the scale is altered.
	/// </summary>
	public class TemperaturePaletteService
	{
		internal static ESPalette _palette = new ESPalette(StandardPalettes.Rainbow);
		private static float _min = 0, _max = 100;
		public static bool changed;

		public static ESPalette Palette
		{
			get { return _palette; }
			set { _palette = value; changed = true; }
		}

		public static float MinValue
		{
			get { return _min; }
			set { _min = value; changed = true; }
		}

		public static float MaxValue
		{
			get { return _max; }
			set { _max = value; changed = true; }
		}

		public static Color ValueColor(float Value)
		{
			return _palette.ValueColor(Value, _min, _max);
		}

		public static Color ValueColorAlpha(int Alpha, float Value)
		{
			// Alpha must be 0 to 255; FromArgb throws for anything outside that range.
			return Color.FromArgb(Alpha, ValueColor(Value));
		}
	}
}
