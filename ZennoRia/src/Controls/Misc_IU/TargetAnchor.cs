/*
 * A square picker control lets the user choose one of four corners. Moving the mouse stores its
 * position in _ptMouse and repaints, so the triangle in the quadrant under the pointer is filled
 * orange. A click in a quadrant makes that corner the AnchorCorner and raises Changed. Painting
 * then draws spring and SDH or notch bitmaps at the chosen corner, depending on AnchorTypes. The
 * triangle paths hold absolute coordinates, so they are built in the constructor and rebuilt on
 * every resize.
 */
using ZennoRia;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SYTAREX.UI;
using ZennoRia.Properties;
namespace ZennoRia.Controls.Misc_IU
{
	public class TargetAnchor : Control
	{
		/// <summary>
		/// Last mouse position in client coordinates. Point.Empty means the pointer has left, so
		/// LocationCorner returns None and no triangle is highlighted.
		/// </summary>
		private Point _ptMouse = Point.Empty;
		/// <summary>
		/// The selected corner, which sets where the bitmaps are drawn; the hover highlight does
		/// not use it.
		/// </summary>
		private TargetAnchorCorners _AnchorCorner = TargetAnchorCorners.BL;
		/// <summary>
		/// SDH draws two springs plus the SDH bitmap; any other value draws one spring plus a notch
		/// bitmap.
		/// </summary>
		private TargetAnchorTypes _AnchorTypes = TargetAnchorTypes.SDH;

		/// <summary>
		/// Length in pixels of the two short legs of each corner triangle.
		/// </summary>
		private const int ARROW_SIZE = 30;

		private GraphicsPath _arrowBL;

		private GraphicsPath _arrowTL;

		private GraphicsPath _arrowTR;

		private GraphicsPath _arrowBR;

		private Bitmap _bmpSpringH = Resources.SpringSmall;

		private Bitmap _bmpSpringV = Resources.SpringSmallV;

		private Bitmap _bmpSDH = Resources.SDH;

		private Bitmap _bmpNotchTop = Resources.NotchTop;

		private Bitmap _bmpNotchBottom = Resources.NotchBottom;

		/// <summary>
		/// Raised only by a click inside a quadrant, after AnchorCorner is updated; setting
		/// AnchorCorner in code does not raise it.
		/// </summary>
		public event SimpleEventHandler Changed;

		public TargetAnchor()
		{
			// Double buffering keeps the Invalidate on every mouse move from flickering, and
			// ResizeRedraw repaints the whole control after a size change.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// The paths must exist before the first paint, because FillPath throws on a null path.
			InitArrowPaths();
		}

		private void InitArrowPaths()
		{
			Rectangle drawRectangle = DrawRectangle;
			this._arrowTL = new GraphicsPath();
			this._arrowTL.AddPolygon(new Point[]
			{
				drawRectangle.TL(0, 0),
				drawRectangle.TL(ARROW_SIZE, 0),
				drawRectangle.TL(0, ARROW_SIZE)
			});
			this._arrowTL.CloseFigure();
			this._arrowTR = new GraphicsPath();
			this._arrowTR.AddPolygon(new Point[]
			{
				drawRectangle.TR(0, 0),
				drawRectangle.TR(-ARROW_SIZE, 0),
				drawRectangle.TR(0, ARROW_SIZE)
			});
			this._arrowTR.CloseFigure();
			this._arrowBL = new GraphicsPath();
			this._arrowBL.AddPolygon(new Point[]
			{
				drawRectangle.BL(0, 0),
				drawRectangle.BL(ARROW_SIZE, 0),
				drawRectangle.BL(0, -ARROW_SIZE)
			});
			this._arrowBL.CloseFigure();
			this._arrowBR = new GraphicsPath();
			this._arrowBR.AddPolygon(new Point[]
			{
				drawRectangle.BR(0, 0),
				drawRectangle.BR(-ARROW_SIZE, 0),
				drawRectangle.BR(0, -ARROW_SIZE)
			});
			this._arrowBR.CloseFigure();
		}

		private Rectangle DrawRectangle
		{
			get
			{
				Rectangle result = this.ClientRectangle;
				// GDI+ DrawRectangle covers width + 1 pixels, so a 100x100 client gives a 99x99
				// rectangle whose border stays inside the control.
				result.Width--;
				result.Height--;
				return result;
			}
		}

		public TargetAnchorCorners AnchorCorner
		{
			get
			{
				return this._AnchorCorner;
			}
			set
			{
				this._AnchorCorner = value;
				// Only repaints; Changed is not raised from here.
				this.Invalidate();
			}
		}

		public TargetAnchorTypes AnchorTypes
		{
			get
			{
				return this._AnchorTypes;
			}
			set
			{
				this._AnchorTypes = value;
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle drawRectangle = this.DrawRectangle;
			Graphics g = e.Graphics;
			g.FillRectangle(Brushes.White, drawRectangle);
			// The highlight follows the hovered quadrant, not the selected corner.
			TargetAnchorCorners targetAnchorCorners = this.LocationCorner(this._ptMouse);
			if (targetAnchorCorners == TargetAnchorCorners.BL)
			{
				g.FillPath(Brushes.Orange, this._arrowBL);
			}
			else
			{
				if (targetAnchorCorners == TargetAnchorCorners.TL)
				{
					g.FillPath(Brushes.Orange, this._arrowTL);
				}
				else
				{
					if (targetAnchorCorners == TargetAnchorCorners.TR)
					{
						g.FillPath(Brushes.Orange, this._arrowTR);
					}
					else
					{
						if (targetAnchorCorners == TargetAnchorCorners.BR)
						{
							g.FillPath(Brushes.Orange, this._arrowBR);
						}
					}
				}
			}
			// In the SDH layout the SDH bitmap sits one cell in from the corner. The horizontal
			// spring lies between it and the side edge, and the vertical spring between it and the
			// top or bottom edge. Right-hand corners use Right-16/-32 and top corners use
			// Top+1/+17 in place of the left and bottom offsets.
			if (this._AnchorTypes == TargetAnchorTypes.SDH)
			{
				if (this._AnchorCorner == TargetAnchorCorners.BL)
				{
					g.DrawImage(this._bmpSpringH, drawRectangle.Left + 1, drawRectangle.Bottom - 32);
					g.DrawImage(this._bmpSpringV, drawRectangle.Left + 17, drawRectangle.Bottom - 16);
					g.DrawImage(this._bmpSDH, drawRectangle.Left + 17, drawRectangle.Bottom - 32);
				}
				else
				{
					if (this._AnchorCorner == TargetAnchorCorners.TL)
					{
						g.DrawImage(this._bmpSpringH, drawRectangle.Left + 1, drawRectangle.Top + 17);
						g.DrawImage(this._bmpSpringV, drawRectangle.Left + 17, drawRectangle.Top + 1);
						g.DrawImage(this._bmpSDH, drawRectangle.Left + 17, drawRectangle.Top + 17);
					}
					else
					{
						if (this._AnchorCorner == TargetAnchorCorners.TR)
						{
							g.DrawImage(this._bmpSpringH, drawRectangle.Right - 16, drawRectangle.Top + 17);
							g.DrawImage(this._bmpSpringV, drawRectangle.Right - 32, drawRectangle.Top + 1);
							g.DrawImage(this._bmpSDH, drawRectangle.Right - 32, drawRectangle.Top + 17);
						}
						else
						{
							if (this._AnchorCorner == TargetAnchorCorners.BR)
							{
								g.DrawImage(this._bmpSpringH, drawRectangle.Right - 16, drawRectangle.Bottom - 32);
								g.DrawImage(this._bmpSpringV, drawRectangle.Right - 32, drawRectangle.Bottom - 16);
								g.DrawImage(this._bmpSDH, drawRectangle.Right - 32, drawRectangle.Bottom - 32);
							}
						}
					}
				}
			}
			else
			{
				// In the other layout both bitmaps lie along the outer top or bottom edge. Bottom
				// corners use NotchTop and top corners use NotchBottom, and on right corners the
				// notch starts 24 pixels in.
				if (this._AnchorCorner == TargetAnchorCorners.BL)
				{
					g.DrawImage(this._bmpSpringH, drawRectangle.Left + 1, drawRectangle.Bottom - 16);
					g.DrawImage(this._bmpNotchTop, drawRectangle.Left + 17, drawRectangle.Bottom - 16);
				}
				else
				{
					if (this._AnchorCorner == TargetAnchorCorners.TL)
					{
						g.DrawImage(this._bmpSpringH, drawRectangle.Left + 1, drawRectangle.Top + 1);
						g.DrawImage(this._bmpNotchBottom, drawRectangle.Left + 17, drawRectangle.Top + 1);
					}
					else
					{
						if (this._AnchorCorner == TargetAnchorCorners.TR)
						{
							g.DrawImage(this._bmpSpringH, drawRectangle.Right - 16, drawRectangle.Top + 1);
							g.DrawImage(this._bmpNotchBottom, drawRectangle.Right - 24, drawRectangle.Top + 1);
						}
						else
						{
							if (this._AnchorCorner == TargetAnchorCorners.BR)
							{
								g.DrawImage(this._bmpSpringH, drawRectangle.Right - 16, drawRectangle.Bottom - 16);
								g.DrawImage(this._bmpNotchTop, drawRectangle.Right - 24, drawRectangle.Bottom - 16);
							}
						}
					}
				}
			}
			// Drawn last so the border stays on top of the highlight and the bitmaps.
			g.DrawRectangle(Pens.Black, drawRectangle);
		}

		/// <summary>
		/// Maps a point to a quadrant by comparing it with the rectangle's centre. The comparisons
		/// are strict, so a point exactly on the centre line counts as right or bottom.
		/// </summary>
		private TargetAnchorCorners LocationCorner(Point Location)
		{
			TargetAnchorCorners result;
			if (Location.IsEmpty)
			{
				result = TargetAnchorCorners.None;
			}
			else
			{
				Rectangle drawRectangle = this.DrawRectangle;
				// Rectangle.Contains excludes the Right and Bottom lines, so points there, and
				// anything outside, give None.
				if (drawRectangle.Contains(Location))
				{
					Point point = drawRectangle.Center();
					if (Location.Y < point.Y)
					{
						if (Location.X < point.X)
						{
							result = TargetAnchorCorners.TL;
						}
						else
						{
							result = TargetAnchorCorners.TR;
						}
					}
					else
					{
						if (Location.X < point.X)
						{
							result = TargetAnchorCorners.BL;
						}
						else
						{
							result = TargetAnchorCorners.BR;
						}
					}
				}
				else
				{
					result = TargetAnchorCorners.None;
				}
			}
			return result;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Rebuilt because the triangle coordinates depend on the client size.
			this.InitArrowPaths();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Clearing the position removes the hover highlight on the next paint.
			this._ptMouse = Point.Empty;
			this.Invalidate();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// Uses the position stored by the last mouse move, since click event args carry no
			// location.
			TargetAnchorCorners targetAnchorCorners = this.LocationCorner(this._ptMouse);
			if (targetAnchorCorners != TargetAnchorCorners.None)
			{
				this.AnchorCorner = targetAnchorCorners;
				if (this.Changed != null)
				{
					this.Changed(this);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			this._ptMouse = e.Location;
			this.Invalidate();
		}
	}
}
