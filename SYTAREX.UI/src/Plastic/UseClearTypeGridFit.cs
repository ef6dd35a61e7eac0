/*
 * Sets ClearTypeGridFit text rendering on a Graphics for a using block; Dispose puts back the hint
 * that was active at construction.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace SYTAREX.UI.Plastic
{
	internal class UseClearTypeGridFit : IDisposable
	{
		protected Graphics _g;
		protected TextRenderingHint _old;

		public UseClearTypeGridFit(Graphics g)
		{
			_g = g;
			_old = _g.TextRenderingHint;
			_g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
		}
		public void Dispose()
		{
			_g.TextRenderingHint = _old;
		}
	}
}
