/*
 * Draws a clickable strip split into front and back halves, or into thirds with a middle part when
 * ShowMiddle is set, each part showing an icon, and keeps which part is selected. Resizing and
 * changing ShowMiddle rebuild the part rectangles. Mouse movement stores the cursor so painting
 * can show a hover highlight. A click picks the part under the last stored cursor, raises Changed
 * and repaints. Painting layers the white background, selection fill, hover fill, icons and
 * outlines in that order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using SYTAREX.UI;

namespace ZennoRia.UTObjects.CalBlock.UI
{
	public class TargetFacePicker : Control
	{
		// members
		private Rectangle _rectFront;
		private Rectangle _rectBack;
		private Rectangle _rectMiddle;

		/// <summary>
		/// Setting TargetFace directly only assigns this field; it neither repaints nor raises
		/// Changed.
		/// </summary>
		private CalTargetFaces _TargetFace = CalTargetFaces.Front; //current selection
		private Bitmap _bmpFaceFront = Properties.Resources.AlignFront;
		private Bitmap _bmpFaceBack = Properties.Resources.AlignBack;
		private Bitmap _bmpFaceMiddle = Properties.Resources.AlignMiddle;
		/// <summary>
		/// Point.Empty stands for no hover, and OnPaint checks for it before highlighting.
		/// </summary>
		private Point _ptMouse = Point.Empty;
		private bool _showMiddle = false;
		//event
		public event SimpleEventHandler Changed;

		public TargetFacePicker()
		{
			// Double buffering keeps the frequent repaints from mouse moves flicker-free, and
			// ResizeRedraw repaints the whole control on resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw
				| ControlStyles.Selectable, true);
		}
		public CalTargetFaces TargetFace
		{
			get { return _TargetFace; }
			set
			{
				_TargetFace = value;
			}
		}
		/// <summary>
		/// Shrunk by one pixel each way because DrawRectangle covers width + 1 pixels, so the right
		/// and bottom edges of the outline stay visible.
		/// </summary>
		private Rectangle DrawRectangle
		{
			get
			{
				Rectangle rect = ClientRectangle;
				rect.Width--;
				rect.Height--;
				return rect;
			}
		}
		public bool ShowMiddle
		{
			get { return _showMiddle; }
			set
			{
				_showMiddle = value;
				// The layout depends on the middle flag, so the regions are rebuilt before the
				// repaint.
				SetupRegions();
				Invalidate();
			}
		}
		#region events
		protected override void OnResize(EventArgs e)
		{
			//resize regions
			base.OnResize(e);
			SetupRegions();
		}
		private void SetupRegions()
		{
			//recreat regions
			Rectangle rect = DrawRectangle;
			if (_showMiddle)
			{
				_rectFront = new Rectangle(0, 0, rect.Width / 3, rect.Height);
				_rectBack = new Rectangle(rect.Right - rect.Width / 3, 0, rect.Width / 3, rect.Height);
				// Middle takes whatever lies between, so it gets the rounding remainder: a width
				// of 100 gives front 0–33, back 67–100 and middle 33–67, which is 34 wide.
				_rectMiddle = new Rectangle(_rectFront.Right, 0, _rectBack.Left - _rectFront.Right, _rectFront.Height);
			}
			else
			{
				_rectFront = new Rectangle(0, 0, rect.Width / 2, rect.Height);
				_rectBack = new Rectangle(rect.Right - rect.Width / 2, 0, rect.Width / 2, rect.Height);

			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			//define rectangle
			Rectangle rect = DrawRectangle;
			Graphics gx = e.Graphics;
			gx.FillRectangle(Brushes.White, rect);
			//focused
			if (_TargetFace == CalTargetFaces.Front)
			{
				// The selected part gets a light fill that the hover fill below can cover.
				gx.FillRectangle(new SolidBrush(Color.FromArgb(254, 217, 138)), _rectFront);
			}
			else if (_TargetFace == CalTargetFaces.Back)
			{
				gx.FillRectangle(new SolidBrush(Color.FromArgb(254, 217, 138)), _rectBack);
			}
			//middle
			else if (_TargetFace == CalTargetFaces.Middle)
			{
				gx.FillRectangle(new SolidBrush(Color.FromArgb(254, 217, 138)), _rectMiddle);
			}

			//hot
			if (!_ptMouse.IsEmpty && _rectFront.Contains(_ptMouse))
			{
				// Drawn after the selection so hovering over the selected part shows the hover
				// colour.
				gx.FillRectangle(Brushes.Orange, _rectFront);
			}
			else if (!_ptMouse.IsEmpty && _rectBack.Contains(_ptMouse))
			{
				gx.FillRectangle(Brushes.Orange, _rectBack);
			}
			else if (!_ptMouse.IsEmpty && _rectMiddle.Contains(_ptMouse))
			{
				gx.FillRectangle(Brushes.Orange, _rectMiddle);
			}
			//draw pictures
			gx.DrawImage(_bmpFaceFront, (_rectFront.X
				+ _rectFront.Width / 2)
				- (_bmpFaceFront.Width / 2), (_rectFront.Y
				+ _rectFront.Height / 2)
				- (_bmpFaceFront.Height / 2) + 1);
			// Each icon is centred by subtracting half its size from its part's centre, then moved
			// one pixel down.
			gx.DrawImage(_bmpFaceBack, (_rectBack.X
				+ _rectBack.Width / 2)
				- (_bmpFaceBack.Width / 2), (_rectBack.Y
				+ _rectBack.Height / 2)
				- (_bmpFaceBack.Height / 2) + 1);

			//draw outline
			gx.DrawRectangle(Pens.Red, rect);
			// Outlines come last so fills and icons never cover them.
			gx.DrawRectangle(Pens.Black, _rectFront);
			gx.DrawRectangle(Pens.Black, _rectBack);
			//middle
			if (_showMiddle)
			{
				gx.DrawImage(_bmpFaceMiddle, (_rectMiddle.X
					+ _rectMiddle.Width / 2)
					- (_bmpFaceMiddle.Width / 2), (_rectMiddle.Y
					+ _rectMiddle.Height / 2)
					- (_bmpFaceMiddle.Height / 2) + 1);
				gx.DrawRectangle(Pens.Black, _rectMiddle);
			}
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			//clear the mouse
			base.OnMouseLeave(e);
			// Clearing the point removes the hover highlight on the next paint.
			_ptMouse = Point.Empty;
			Invalidate();
		}
		protected override void OnClick(EventArgs e)
		{
			//focused
			base.OnClick(e);
			// Click events carry no position, so the point stored by the latest OnMouseMove
			// decides the part.
			if (_rectFront.Contains(_ptMouse))
			{
				_TargetFace = CalTargetFaces.Front;
			}
			else if (_rectBack.Contains(_ptMouse))
			{
				_TargetFace = CalTargetFaces.Back;
			}
			else if (_rectMiddle.Contains(_ptMouse))
			{
				_TargetFace = CalTargetFaces.Middle;
			}
			// Raised on every click, including one outside all parts where the face is left
			// unchanged.
			if (Changed != null) Changed(this);
			Invalidate();
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			//hot
			base.OnMouseMove(e);
			// Repainting on each move keeps the hover highlight following the cursor.
			_ptMouse = e.Location;
			Invalidate();
		}

		#endregion
	}
}
