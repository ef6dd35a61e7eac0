/*
 * Switches a Graphics to anti-aliased smoothing for a using block; Dispose restores the mode saved
 * at construction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYTAREX.UI.Plastic
{
	internal class UseAntiAlias : IDisposable
	{
		protected Graphics _g;
		protected SmoothingMode _old;

		public UseAntiAlias(Graphics g)
		{
			_g = g;
			_old = _g.SmoothingMode;
			_g.SmoothingMode = SmoothingMode.AntiAlias;
		}
		public void Dispose()
		{
			_g.SmoothingMode = _old;
		}
	}
}
