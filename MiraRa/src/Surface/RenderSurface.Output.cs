/*
 * Paints the control and renders the same drawing into bitmaps, metafiles, the clipboard, SVG, DXF
 * and HTML. OnPaint calls Render with the screen aids and background on, then paints the rulers
 * over the top and left edges. Off-screen output goes through RenderSized. It sets _RenderSize so
 * that ViewSize and TransformScale follow the target size, refits or reshapes Extents, renders
 * without the aids, and then restores both. Layers are stacked in drawing order: visible user
 * layers, then the system layer, the overlay layer and the viewport layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace MiraRa
{
	public partial class RenderSurface
	{
		#region Painting
		/// <summary>
		/// Rulers are painted after Render, so they cover the grid and graphics in an 18-pixel
		/// band. Their marker follows the last unsnapped world mouse point.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Render(e.Graphics, true, true);
			if (_blnShowRulers) PaintRulers(e.Graphics, _ptMouseWorld);
		}

		/// <summary>
		/// Draws the layers. Interactive adds the screen aids (grid, crosshair, markers, selection
		/// window); DrawBackground fills the background first.
		/// </summary>
		public void Render(Graphics dc, bool Interactive, bool DrawBackground)
		{
			// With DrawBackground false, as in metafile export, nothing is cleared and the target
			// keeps whatever it already holds.
			if (DrawBackground) dc.Clear(BackColor);
			dc.SmoothingMode = SmoothingMode.AntiAlias;
			dc.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			// The grid appears only on screen, but the axis is also drawn in exports.
			if (Interactive && ShowGrid) PaintGrid(dc);
			if (ShowGridAxis) PaintAxis(dc);

			// Only user layers honour Visible. The system and overlay layers are always drawn, and
			// the viewport layer only with ShowViewports.
			foreach (esgLayer layer in _Layers)
			{
				if (layer.Visible) DrawLayer(dc, layer);
			}
			DrawLayer(dc, _Layers.SystemLayer);
			DrawLayer(dc, _Layers.OverlayLayer);
			if (ShowViewports) DrawLayer(dc, _Layers.ViewportLayer);

			// The selection window sits outside the Interactive block, so it also appears in
			// exported images. It is filled only when it has a FillStyle.
			if (rectSelection != null)
			{
				RectangleF r = TransWorldToView((RectangleF)rectSelection.MBR());
				if (rectSelection.FillStyle != null) dc.FillRectangle(rectSelection.FillStyle, r);
				using (Pen p = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
					dc.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
			}

			if (Interactive)
			{
				if (ShowAlignmentMarker && ptMarkerAlignment.IsValid) PaintCross(dc, Pens.Blue, TransWorldToView(ptMarkerAlignment), 6);
				// A magenta 8-pixel square marks the snapped point only when snapping moved it
				// away from the raw mouse point and the tool wants construction markers.
				if (_ActiveTool != null && _ActiveTool.ShowConstructionMarkers() && !_ptSnap.IsEmpty && _ptSnap != _ptMouseWorld)
				{
					PointF p = TransWorldToView(_ptSnap);
					dc.DrawRectangle(Pens.Magenta, p.X - 4, p.Y - 4, 8, 8);
				}
				// The crosshair shows only while the mouse is inside the client area. Small draws
				// a 12-pixel cross; any other style draws full-width and full-height lines.
				if (ShowCrossHair && ClientRectangle.Contains(_ptMouseView))
				{
					if (CrosshairStyle == CrosshairStyles.Small)
						PaintCross(dc, Pens.DarkGray, new esgPoint(_ptMouseView.X, _ptMouseView.Y), 12);
					else
					{
						dc.DrawLine(Pens.DarkGray, 0, _ptMouseView.Y, Width, _ptMouseView.Y);
						dc.DrawLine(Pens.DarkGray, _ptMouseView.X, 0, _ptMouseView.X, Height);
					}
				}
			}
			// The border stops one pixel short because DrawRectangle covers Width+1 pixels.
			if (DrawBorder) dc.DrawRectangle(Pens.Gray, 0, 0, ViewSize.Width - 1, ViewSize.Height - 1);
		}

		private void DrawLayer(Graphics dc, esgLayer Layer)
		{
			foreach (esgGraphic g in Layer.ToArray())
			{
				// Images depend only on ShowImages. Other graphics are hidden when ShowAnnotations
				// is off, unless they are reflective.
				if (g is esgImage || g is esgImage2)
				{
					if (!ShowImages) continue;
				}
				else if (!g.Reflective && !ShowAnnotations) continue;
				g.Draw(this, dc);
			}
		}

		/// <summary>
		/// Size is the length of each arm from the centre, so a Size of 6 gives a 12-pixel cross.
		/// </summary>
		private static void PaintCross(Graphics dc, Pen Pen, PointF p, float Size)
		{
			dc.DrawLine(Pen, p.X - Size, p.Y, p.X + Size, p.Y);
			dc.DrawLine(Pen, p.X, p.Y - Size, p.X, p.Y + Size);
		}

		private void PaintGrid(Graphics dc)
		{
			double s = TransformScale;
			// Example: a GridX of 10 at 0.3 pixels per unit gives 3-pixel spacing, so no grid is
			// drawn.
			if (GridX * s < 4 || GridY * s < 4) return;   // too dense to show
			using (Brush b = new SolidBrush(GridColor))
			{
				// Each axis starts at the first grid multiple inside the extents. Y runs from
				// Bottom up to Top because world Y grows upward, and each node is a 1-pixel dot.
				for (double x = Math.Ceiling(Extents.Left / GridX) * GridX; x <= Extents.Right; x += GridX)
					for (double y = Math.Ceiling(Extents.Bottom / GridY) * GridY; y <= Extents.Top; y += GridY)
					{
						PointF p = TransWorldToView(new esgPoint(x, y));
						dc.FillRectangle(b, p.X, p.Y, 1, 1);
					}
			}
		}

		private void PaintAxis(Graphics dc)
		{
			// The axes pass through the view position of the world origin; when the origin is
			// off-screen, the lines are clipped away.
			PointF o = TransWorldToView(new esgPoint(0, 0));
			dc.DrawLine(Pens.DarkGray, 0, o.Y, ViewSize.Width, o.Y);
			dc.DrawLine(Pens.DarkGray, o.X, 0, o.X, ViewSize.Height);
			if (!ShowAxisLabels) return;
			dc.DrawString(_Layers.AxisXLabel, Font, Brushes.DimGray, ViewSize.Width - 20, o.Y + 2);
			// The Y label is pushed below the ruler band when rulers are shown.
			dc.DrawString(_Layers.AxisYLabel, Font, Brushes.DimGray, o.X + 2, (_blnShowRulers ? RULER_SIZE : 0) + 2);
		}

		/// <summary>
		/// Draws rulers along the top and left edges in user units, with a marker at Mouse.
		/// </summary>
		public void PaintRulers(Graphics dc, esgPoint Mouse)
		{
			double s = TransformScale;
			double user = ScaleDistanceValue(1);
			// tick step: 1, 2 or 5 times a power of ten user units, at least 50 pixels apart
			double raw = 50 / (s * user);
			double step = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			if (step * 2 >= raw) step *= 2; else if (step * 5 >= raw) step *= 5; else step *= 10;
			step *= user;

			int w = ViewSize.Width, h = ViewSize.Height;
			using (Font f = new Font("Tahoma", 7))
			{
				dc.FillRectangle(Brushes.WhiteSmoke, 0, 0, w, RULER_SIZE);
				dc.FillRectangle(Brushes.WhiteSmoke, 0, 0, RULER_SIZE, h);
				for (double x = Math.Ceiling(Extents.Left / step) * step; x <= Extents.Right; x += step)
				{
					// The view position is computed from Extents directly, the same mapping as
					// TransWorldToView. The label is the world value in user units with at most
					// two decimals.
					float vx = (float)((x - Extents.Left) * s);
					dc.DrawLine(Pens.Gray, vx, RULER_SIZE - 6, vx, RULER_SIZE);
					dc.DrawString(ScaleDistanceWorldToUser(x).ToString("0.##"), f, Brushes.Black, vx + 1, 1);
				}
				for (double y = Math.Ceiling(Extents.Bottom / step) * step; y <= Extents.Top; y += step)
				{
					// Y is flipped, measured downward from Extents.Top.
					float vy = (float)((Extents.Top - y) * s);
					dc.DrawLine(Pens.Gray, RULER_SIZE - 6, vy, RULER_SIZE, vy);
					dc.DrawString(ScaleDistanceWorldToUser(y).ToString("0.##"), f, Brushes.Black, 1, vy + 1);
				}
				dc.DrawLine(Pens.Gray, 0, RULER_SIZE, w, RULER_SIZE);
				dc.DrawLine(Pens.Gray, RULER_SIZE, 0, RULER_SIZE, h);
			}
			if (ShowRulerMarkers && !Mouse.IsEmpty)
			{
				PointF m = TransWorldToView(Mouse);
				dc.DrawLine(Pens.Red, m.X, 0, m.X, RULER_SIZE);
				dc.DrawLine(Pens.Red, 0, m.Y, RULER_SIZE, m.Y);
			}
		}
		#endregion

		#region Output
		/// <summary>
		/// Renders the layers into a bitmap of the given size, fitted to the drawing when Fit is
		/// set, else showing the current view.
		/// </summary>
		public Bitmap CopyBitmap(int Width, int Height, bool Fit = false)
		{
			// Sizes are clamped to 1, since Bitmap rejects zero or negative dimensions. The caller
			// owns and disposes the returned bitmap.
			Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
			using (Graphics g = Graphics.FromImage(bmp))
				RenderSized(g, bmp.Size, Fit, true);
			return bmp;
		}

		private void RenderSized(Graphics g, Size Size, bool Fit, bool Background)
		{
			// ZoomFit and FixAspectRatio replace Extents, so the old region is restored in
			// finally, even when drawing throws. Clearing _RenderSize sends ViewSize back to the
			// client size.
			esgRegion old = Extents;
			_RenderSize = Size;
			try
			{
				// Fit frames all layer extents for the target; otherwise the current centre is
				// kept and the view is widened to the target's shape.
				if (Fit) ZoomFit(); else FixAspectRatio();
				Render(g, false, Background);
			}
			finally
			{
				_RenderSize = null;
				Extents = old;
			}
		}

		public esgImage CopyImage(int Width, int Height, bool Fit = false)
		{
			return new esgImage(0, Height, Width, 0, CopyBitmap(Width, Height, Fit));
		}

		public void CopyBitmapToClipboard()
		{
			Clipboard.SetImage(CopyBitmap(ClientSize.Width, ClientSize.Height));
		}

		public void CopySVGToClipboard()
		{
			Clipboard.SetText(_Layers.SVG(this));
		}

		/// <summary>
		/// Writes the drawing to a file whose type follows the extension: emf/wmf metafile, svg,
		/// dxf or a bitmap format. A height of 0 follows the view's aspect ratio.
		/// </summary>
		public void ExportToFile(string FileName, int Width, int Height = 0, bool ZoomToFit = false)
		{
			// Example: Width 800 with extents of 200×100 gives Height 400.
			if (Height <= 0) Height = (int)Math.Round(Width * (Extents.Height / Extents.Width));
			string ext = Path.GetExtension(FileName).ToLowerInvariant();
			if (ext == ".svg")
			{
				// The SVG and DXF branches ignore Width, Height and ZoomToFit.
				File.WriteAllText(FileName, _Layers.SVG(this));
			}
			else if (ext == ".dxf")
			{
				ExportDXF(FileName);
			}
			else if (ext == ".emf" || ext == ".wmf")
			{
				// A metafile needs a reference device context, so a 1×1 bitmap's Graphics lends
				// one. It is released as soon as the Metafile exists, before drawing into it. No
				// background is drawn.
				using (Bitmap refBmp = new Bitmap(1, 1))
				using (Graphics refG = Graphics.FromImage(refBmp))
				{
					IntPtr hdc = refG.GetHdc();
					using (Metafile mf = new Metafile(FileName, hdc, new Rectangle(0, 0, Width, Height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual))
					{
						refG.ReleaseHdc(hdc);
						using (Graphics g = Graphics.FromImage(mf))
							RenderSized(g, new Size(Width, Height), ZoomToFit, false);
					}
				}
			}
			else
			{
				using (Bitmap bmp = CopyBitmap(Width, Height, ZoomToFit))
					bmp.Save(FileName, GetImageFormat(FileName));
			}
		}

		public void ExportDXF(string FileName)
		{
			// This overload uses whatever SwapXY and SimpleExport the other overload last assigned
			// on DXF.
			List<esgLayer> layers = new List<esgLayer>();
			foreach (esgLayer l in _Layers)
			{
				if (l.Visible) layers.Add(l);
			}
			DXF.ExportDXF(FileName, layers);
		}

		public void ExportDXF(string FileName, List<esgLayer> Layers, bool SwapXY, bool SimpleGeometry)
		{
			DXF.SwapXY = SwapXY;
			DXF.SimpleExport = SimpleGeometry;
			DXF.ExportDXF(FileName, Layers);
		}

		/// <summary>
		/// An img tag holding the drawing, fitted to the size, as an embedded PNG.
		/// </summary>
		public string GenerateImageHTML(int Width, int Height)
		{
			// The bitmap is always fitted. Its PNG bytes are base64-encoded into a data URI, with
			// width and height attributes matching the bitmap.
			using (Bitmap bmp = CopyBitmap(Width, Height, true))
			using (MemoryStream ms = new MemoryStream())
			{
				bmp.Save(ms, ImageFormat.Png);
				return string.Format("<img src=\"data:image/png;base64,{0}\" width=\"{1}\" height=\"{2}\" />", Convert.ToBase64String(ms.ToArray()), Width, Height);
			}
		}

		public static ImageFormat GetImageFormat(string FileName)
		{
			switch (Path.GetExtension(FileName).ToLowerInvariant())
			{
				case ".jpg":
				case ".jpeg": return ImageFormat.Jpeg;
				case ".gif": return ImageFormat.Gif;
				case ".bmp": return ImageFormat.Bmp;
				case ".tif":
				case ".tiff": return ImageFormat.Tiff;
				case ".emf": return ImageFormat.Emf;
				case ".wmf": return ImageFormat.Wmf;
				// Unknown extensions fall back to PNG.
				default: return ImageFormat.Png;
			}
		}
		#endregion
	}
}
