/*
 * A tile control that shows a preview bitmap for one data row, with the row's part number and
 * manufacturer centred underneath. While the mouse is over the tile it draws an orange and gold
 * box around itself. The constructor reads both strings from the row and sizes the tile from the
 * bitmap, so a bitmap has to be passed in. Mouse enter and leave only set _mouseOver and
 * invalidate; OnPaint reads that flag to decide whether to draw the box.
 */
using ZennoRia;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYTAREX.UI;
using System.Text;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;
using SYTAREX.Services;
namespace ZennoRia.Misc_Forms
{
	public class WedgePickerPreview : Control
	{
		internal DataRowView _dr;
		const int PAD_IMAGE = 5;
		string _PartNo = "Part Number";
		string _Manufacturer = "Manufacturer";
		Bitmap _Preview = null;
		bool _mouseOver = false;

		public WedgePickerPreview(DataRowView dr, Bitmap Preview) : base()
		{
			// ResizeRedraw repaints the whole tile when its size changes; AllPaintingInWmPaint
			// with OptimizedDoubleBuffer draws the frame off-screen before showing it.
			SetStyle(
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this._dr = dr;
			this._Preview = Preview;
			// For example, a 100 by 80 preview gives a 110 by 126 tile: 5 pixels of padding on
			// each side, plus 36 pixels below for the two text lines.
			Height = _Preview.Height + (PAD_IMAGE * 2) + 36;
			Width = _Preview.Width + (PAD_IMAGE * 2);
			this._PartNo = dr.GetString("PartNo", "");
			this._Manufacturer = dr.GetString("Manufacturer", "");
		}

		public string PartNo
		{
			get { return _PartNo; }
			set { _PartNo = value; }
		}

		public string Manufacturer
		{
			get { return _Manufacturer; }
			set { _Manufacturer = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle t = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			if (_mouseOver)
				e.Graphics.DrawBox(t, Color.Orange, Color.Gold, Color.DarkOrange, 3f, 90f, 1f);

			if (_Preview != null) {
				e.Graphics.DrawImage(_Preview, PAD_IMAGE, PAD_IMAGE);
			}
			// The text area starts under the image and its bottom padding and spans the full tile
			// width, so the centre alignment is measured across the whole tile.
			Rectangle r = new Rectangle(0, _Preview.Height + PAD_IMAGE + PAD_IMAGE, t.Width, 200);
			using (StringFormat f = new StringFormat()) {
				f.Alignment = StringAlignment.Center;
				e.Graphics.DrawString($"{_PartNo}\n{_Manufacturer}", new Font("Tahoma", 9f, FontStyle.Bold), Brushes.DimGray, r, f);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			_mouseOver = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_mouseOver = false;
			Invalidate();
		}

	}
}
