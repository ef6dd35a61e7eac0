/*
 * Narrows a Graphics clip to its intersection with a path or region for a using block. The work is
 * done on a clone, so the saved clip stays unchanged until Dispose restores it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYTAREX.UI.Plastic
{
	internal class UseClipping : IDisposable
	{
		protected Graphics _g;
		protected Region _old;

		public UseClipping(Graphics g, GraphicsPath path)
		{
			_g = g;
			_old = g.Clip;
			Region clip = _old.Clone();
			clip.Intersect(path);
			_g.Clip = clip;
		}
		public UseClipping(Graphics g, Region region)
		{
			_g = g;
			_old = g.Clip;
			Region clip = _old.Clone();
			clip.Intersect(region);
			_g.Clip = clip;
		}
		public void Dispose()
		{
			_g.Clip = _old;
		}
	}
}
