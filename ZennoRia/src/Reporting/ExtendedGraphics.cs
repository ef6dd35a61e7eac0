using System.Drawing.Drawing2D;

namespace System.Drawing.Extended
{
	/// <summary>
	/// Drawing helpers over a Graphics that it lacks itself (rounded rectangles for the report's colour swatches).
	/// </summary>
	public class ExtendedGraphics
	{
		private readonly Graphics _graphics;

		public ExtendedGraphics(Graphics graphics)
		{
			_graphics = graphics;
		}

		public void FillRoundRectangle(Brush brush, float x, float y, float width, float height, float radius)
		{
			// The corner arcs are at most half the shorter side.
			float d = Math.Min(radius * 2, Math.Min(width, height));
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddArc(x, y, d, d, 180, 90);
				path.AddArc(x + width - d, y, d, d, 270, 90);
				path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
				path.AddArc(x, y + height - d, d, d, 90, 90);
				path.CloseFigure();
				_graphics.FillPath(brush, path);
			}
		}
	}
}
