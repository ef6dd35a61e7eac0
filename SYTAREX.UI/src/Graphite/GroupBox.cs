/*
 * A WinForms container control that paints a captioned frame or toolbar band in one of several
 * looks chosen by Style, and can shrink to its bar height to collapse. Each property setter stores
 * its value and calls Invalidate, so OnPaint redraws entirely from the fields: caption, client
 * color, glyph, BarHeight and the DrawOptions flags. Collapsed, Collapse, Expand and SetHeight
 * share the stored full height, which has to be captured before the control shrinks so that
 * expanding can restore it. The ParentControlDesigner attribute lets child controls be dropped
 * into it at design time.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using SYTAREX.UI;

namespace SYTAREX.UI.Graphite
{
	[ToolboxBitmap(@"P:\SYTAREX\Library\UI\Graphite\GroupBox\GroupBox.toolbox.png")]
	[Designer(typeof(System.Windows.Forms.Design.ParentControlDesigner), typeof(System.ComponentModel.Design.IDesigner))]
	public class GroupBox : UserControl 
	{
		#region FIELDS AND CONSTATNS
		/// <summary>
		/// Font name and size used only by the FormPageGroup caption, drawn bold regardless of the
		/// control's Font.
		/// </summary>
		internal const string FIELD_FONT_NAME = "Tahoma";
		internal const float FIELD_FONT_SIZE = 9F;

		#region DrawFlags

		/// <summary>
		/// Bit flags that combine with |; OnPaint tests DrawTopBorder, DrawBottomBorder,
		/// DrawToolbarBottom and TopStyleLinked. All is 1|2|4 = 7 and leaves TopStyleLinked off, so
		/// with the default value the Linked style draws a flat top line. Border and Frame both
		/// equal 3.
		/// </summary>
		[Flags] public enum DrawFlags
		{
			DrawTopBorder = 1,
			DrawBottomBorder = 2,
			DrawToolbarBottom = 4,
			TopStyleLinked = 8,
			Caption = 16,
			NormalText = 32,
			Transparent = 64,
			Fill = 128,
			Background = 256,
			paintBackground = 512,
			paintForeground = 1024,
			Border = DrawTopBorder | DrawBottomBorder,
			Frame = Border,
			All = DrawTopBorder | DrawBottomBorder | DrawToolbarBottom 
		}

		#endregion

		/// <summary>
		/// drawing flags for the linked top border effect
		/// </summary>
		private DrawFlags _flagsDraw = DrawFlags.All;

		/// <summary>
		/// groupbox paint style
		/// </summary>
		private GroupBoxStyles _Style = GroupBoxStyles.GradientCaption;

		/// <summary>
		/// control client background color
		/// </summary>
		private Color mclrBackground = SystemColors.Control;

		/// <summary>
		/// caption text
		/// </summary>
		private string mstrCaption = "Caption";

		/// <summary>
		/// groupbox icon (used in styles Plastic and Toolbar
		/// </summary>
		private Bitmap _bmpGlyph = null;

		/// <summary>
		/// gets or sets the height of the toolbar band
		/// </summary>
		private int _intBarHeight = 29;

		/// <summary>
		/// holds full height so height can be set for collapsed control
		/// </summary>
		private int _intFullHeight = 0;

		/// <summary>
		/// is the control collapsed
		/// </summary>
		private bool _blnCollapsed = false;

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region CTOR

		public GroupBox()
		{
			InitializeComponent();

			// ResizeRedraw matters because every style computes its geometry from Width and
			// Height, so a resize must repaint everything. AllPaintingInWmPaint with
			// OptimizedDoubleBuffer keeps the layered drawing in OnPaint from flickering.
			this.SetStyle(ControlStyles.ContainerControl | 
				ControlStyles.ResizeRedraw | 
				ControlStyles.SupportsTransparentBackColor | 
				ControlStyles.AllPaintingInWmPaint | 				
				ControlStyles.OptimizedDoubleBuffer,
				true);
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// caption text
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Always)] 
		public string Caption
		{
			get
			{
				return mstrCaption;
			}
			set
			{
				mstrCaption = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Fills the body below the caption in GradientCaption and the rounded background in
		/// Plastic and Toolbar; other styles ignore it.
		/// </summary>
		public Color ClientColor
		{
			get
			{
				return this.mclrBackground;
			}
			set
			{
				this.mclrBackground = value;
				Invalidate();
			}
		}

		/// <summary>
		/// displayed style of the groupbox.. not, all of the styles actually display groupbox like.
		/// instead, they're used for toolbars etc.
		/// </summary>
		public GroupBoxStyles Style
		{
			get { return this._Style; }
			set
			{
				this._Style = value;
				Invalidate();
			}

		}
		/// <summary>
		/// icon used by styles Plastic and Toolbar
		/// </summary>
		public Bitmap Glyph
		{
			get { return this._bmpGlyph; }
			set
			{
				this._bmpGlyph = value;
				Invalidate();
			}

		}

		/// <summary>
		/// Used as the collapsed height and as the band height of ToolbarNoBorder and
		/// FormPageGroup. Changing it only repaints; a control that is already collapsed keeps its
		/// current height.
		/// </summary>
		public int BarHeight
		{
			get { return this._intBarHeight; }
			set
			{
				this._intBarHeight = value;
				Invalidate();
			}
		}

		/// <summary>
		/// DrawTransparent linked - if top border will be drawn with an indention
		/// </summary>
		[Editor(typeof(FlagEnumUIEditor), typeof(UITypeEditor))]
		public DrawFlags DrawOptions
		{
			get { return this._flagsDraw; }
			set
			{
				this._flagsDraw = value;
				Invalidate();
			}
		}

		public bool Collapsed
		{
			get { return this._blnCollapsed; }
			// The current height is recorded only while expanded, so collapsing twice does not
			// overwrite the full height with the bar height. Example: Height 200 and Collapsed =
			// true store 200 and set Height 29; a second true skips the capture; false restores
			// 200.
			set
			{
				if (!this._blnCollapsed)
				{
					this._intFullHeight = this.Height;
				}

				this._blnCollapsed = value;

				if (this._blnCollapsed)
				{
					this.Height = this._intBarHeight;
				}
				else
				{
					this.Height = this._intFullHeight;
				}
			}
		}

		#endregion

		#region VIRTUAL METHODS

		/// <summary>
		/// Unlike the Collapsed setter, this records the current height on every call and leaves
		/// the Collapsed flag unchanged.
		/// </summary>
		public void Collapse()
		{
			_intFullHeight = Height;
			Height = _intBarHeight;
		}

		public void Expand()
		{
			// Restores whatever Collapse, Collapsed or SetHeight stored; the stored height starts
			// at 0 until one of them runs.
			Height = _intFullHeight;
		}

		/// <summary>
		/// Empty hook for subclasses.
		/// </summary>
		public virtual void UpdateReadouts() { }

		#endregion

		#region OnPaint

		/// <summary>
		/// One branch per style, and a style with no branch paints nothing. Any exception during
		/// drawing is caught and discarded, so a failed paint leaves whatever was already drawn.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			try
			{
				if (_Style == GroupBoxStyles.GradientCaption)
				{
					Bitmap _bmpToolbarBG = Properties.Resources.MetalGroupBoxBG;

					// Three-slice stretch of the 20 px background: the 6 px left cap is copied,
					// the single source column at x=6 is stretched to Width-12, and the source
					// columns 7 to 12 form the right cap. With Width 100, the slices cover 0-5,
					// 6-93 and 94-99.
					g.DrawImage(_bmpToolbarBG, new Rectangle(0, 0, 6, 20),new Rectangle(0, 0, 6, 20), GraphicsUnit.Pixel);
					g.DrawImage(_bmpToolbarBG, new Rectangle(6, 0,  this.Width - 12, 20), new Rectangle(6, 0, 1, 20), GraphicsUnit.Pixel);	
					g.DrawImage(_bmpToolbarBG, new Rectangle(this.Width - 6, 0,6, 20), new Rectangle(7, 0, 6, 20), GraphicsUnit.Pixel);

					Brush tsb = new SolidBrush(mclrBackground);
					g.FillRectangle(tsb, 0, 20, Width, Height);

					// The frame starts at y=20 with height Height-21, so its bottom edge lands on
					// the last visible row, Height-1.
					g.DrawRectangle(new Pen(Color.FromArgb(148, 148, 148)), 0, 20, Width - 1, Height - 21);

					g.DrawString(mstrCaption, Font, new SolidBrush(ForeColor), 5, 4, StringFormat.GenericTypographic);
				} 
				else if (_Style == GroupBoxStyles.UnderlineCaption)
				{
					g.DrawString(mstrCaption, Font, new SolidBrush(ForeColor), 0, 0, StringFormat.GenericTypographic);
					SizeF textSize = g.MeasureString(mstrCaption, Font);
					// Underline: a 1 px line starting 4 px left of the measured caption's right
					// end and 4 px above its bottom, running to the right edge.
					g.FillRectangle(Brushes.SlateGray, textSize.Width - 4, textSize.Height - 4, Width, 1f);
				} 
				else if (_Style == GroupBoxStyles.Office2007)
				{
					Brush tsb = new SolidBrush(Color.FromArgb(235, 235, 235));
					// Office2007: an 18 px light band with a gray line at y=18 below it.
					g.FillRectangle(tsb, 0, 0, Width, 18);
				
					g.DrawLine(Pens.DarkGray, 0, 18, Width, 18);

					g.DrawString(mstrCaption, Font, new SolidBrush(Color.FromArgb(76, 83, 92)), 5, 2, StringFormat.GenericTypographic);
					SizeF tSize = g.MeasureString(mstrCaption, Font);
				} 
				else if (_Style == GroupBoxStyles.Linked)
				{
					// rectangle for top header
					Rectangle rectTop = new Rectangle(0, 0, Width - 1, 15);

					// do it smooth
					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

					// draw top border?
					if ((_flagsDraw & DrawFlags.DrawTopBorder) == DrawFlags.DrawTopBorder)
					{

						// linked top border?
						if ((_flagsDraw & DrawFlags.TopStyleLinked) == DrawFlags.TopStyleLinked)
						{
							// The integer division happens before the float conversion. With Width
							// 101, rectTop.Width is 100 and the centre is 50, so the notch dips 5
							// px between x 45 and 55.
							float fltWidthOver2 = rectTop.Width / 2;

							PointF[] points = {
												  new PointF(rectTop.Left, rectTop.Top),
												  new PointF(fltWidthOver2 - 5, rectTop.Top),
												  new PointF(fltWidthOver2, rectTop.Top + 5),
												  new PointF(fltWidthOver2 + 5, rectTop.Top),
												  new PointF(rectTop.Right, rectTop.Top)
											  };

							e.Graphics.DrawLines(Pens.DimGray, points);

							// The same polyline repeated one pixel lower in white, which gives the
							// top line an etched look.
							PointF[] points2 = {
													new PointF(rectTop.Left, rectTop.Top + 1),
													new PointF(fltWidthOver2 - 5, rectTop.Top + 1),
													new PointF(fltWidthOver2, rectTop.Top + 5 + 1),
													new PointF(fltWidthOver2 + 5, rectTop.Top + 1),
													new PointF(rectTop.Right, rectTop.Top + 1),
												};

							e.Graphics.DrawLines(Pens.White, points2);
									
						}
						else
						{
							// Without TopStyleLinked, the same dark-and-white pair is drawn as
							// straight lines.
							e.Graphics.DrawLine(Pens.DimGray, rectTop.Left, rectTop.Top, rectTop.Right, rectTop.Top);
							e.Graphics.DrawLine(Pens.White, rectTop.Left, rectTop.Top + 1, rectTop.Right, rectTop.Top + 1); 
						}
					}
						
	
					// left border
					e.Graphics.DrawLine(Pens.DimGray, 0, 0, 0, this.Height);
						
					// right border
					e.Graphics.DrawLine(Pens.DimGray, rectTop.Right, 0, rectTop.Right, this.Height);

					// draw bottom border?
					if ((_flagsDraw & DrawFlags.DrawBottomBorder) == DrawFlags.DrawBottomBorder)
						// draw bottom border
						e.Graphics.DrawLine(Pens.DimGray, 0, this.Height - 1, this.Width, this.Height - 1);
		    	
					using (StringFormat format = new StringFormat())
					{
						format.LineAlignment = StringAlignment.Center;
						// The caption is drawn bold, vertically centred in the 15 px header over
						// the top line, starting at x=0.
						e.Graphics.DrawString(mstrCaption, new Font(Font, FontStyle.Bold), new SolidBrush(ForeColor),(RectangleF) rectTop, format);
					}
				}
				else if (_Style == GroupBoxStyles.ToolbarNoBorder)
				{
					// ToolbarNoBorder: a vertical gradient band BarHeight tall across the full
					// width.
					Rectangle rectTop = new Rectangle(0, 0, Width, BarHeight);

					Brush tsbtn = new System.Drawing.Drawing2D.LinearGradientBrush(rectTop, Color.FromArgb(239, 239, 239), Color.Gainsboro, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
					
					e.Graphics.FillRectangle(tsbtn, rectTop);
					
					// bottom line thats only for Toolbar toggle!!
					if ((_flagsDraw & DrawFlags.DrawToolbarBottom) == DrawFlags.DrawToolbarBottom)
							e.Graphics.DrawLine(Pens.DimGray, rectTop.Left, rectTop.Bottom, rectTop.Right, rectTop.Bottom);

					// draw top border?
					if ((_flagsDraw & DrawFlags.DrawTopBorder) == DrawFlags.DrawTopBorder)
							e.Graphics.DrawLine(Pens.DimGray, rectTop.Left, rectTop.Top, rectTop.Right, rectTop.Top);


					// draw bottom border?
					if ((_flagsDraw & DrawFlags.DrawBottomBorder) == DrawFlags.DrawBottomBorder)
						// draw bottom border
						e.Graphics.DrawLine(Pens.DimGray, 0, this.Height - 1, this.Width, this.Height - 1);
		    	
		
						// icon
					if (_bmpGlyph != null)
					{
						// Centres the glyph in the band, e.g. BarHeight 29 and a 16 px glyph give
						// y = 14 - 8 = 6. Shifting only X moves the caption past the icon plus a 6
						// px gap.
						e.Graphics.DrawImage(_bmpGlyph, 4, rectTop.Height / 2 - (_bmpGlyph.Height / 2));
						rectTop.X += _bmpGlyph.Width + 6;
					}

					using (StringFormat format = new StringFormat())
					{
						format.LineAlignment = StringAlignment.Center;
						e.Graphics.DrawString(mstrCaption, Font, new SolidBrush(ForeColor),(RectangleF) rectTop, format);
					}
				}
				else if (_Style == GroupBoxStyles.FormPageGroup)
				{
					// The band starts at y=3 and is BarHeight-10 tall, so the default 29 gives 19
					// px ending at y=22. It is filled with a solid light gray.
					Rectangle rectTop = new Rectangle(0, 3, Width, BarHeight - 10);

					Brush tsbtn = new System.Drawing.Drawing2D.LinearGradientBrush(rectTop, Color.FromArgb(239, 239, 239), Color.Gainsboro, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
					
					e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(245, 245, 245)), rectTop);
					
					// bottom line thats only for Toolbar toggle!!
					if ((_flagsDraw & DrawFlags.DrawToolbarBottom) == DrawFlags.DrawToolbarBottom)
						e.Graphics.DrawLine(new Pen(Color.FromArgb(193, 199, 222)), rectTop.Left, rectTop.Bottom, rectTop.Right, rectTop.Bottom);

					// draw top border?
					if ((_flagsDraw & DrawFlags.DrawTopBorder) == DrawFlags.DrawTopBorder)
						e.Graphics.DrawLine(new Pen(Color.FromArgb(193, 199, 222)), rectTop.Left, rectTop.Top, rectTop.Right, rectTop.Top);


					// draw bottom border?
					if ((_flagsDraw & DrawFlags.DrawBottomBorder) == DrawFlags.DrawBottomBorder)
						// draw bottom border
						e.Graphics.DrawLine(new Pen(Color.FromArgb(193, 199, 222)), 0, this.Height - 1, this.Width, this.Height - 1);
		    	
		
					// icon
					if (_bmpGlyph != null)
					{
						// The vertical position uses only the band height, not its y=3 offset; a
						// 19 px band and a 16 px glyph put the icon at y=1.
						e.Graphics.DrawImage(_bmpGlyph, 4, rectTop.Height / 2 - (_bmpGlyph.Height / 2));
						rectTop.X += _bmpGlyph.Width + 6;
					}

					using (StringFormat format = new StringFormat())
					{
						format.LineAlignment = StringAlignment.Center;
						using(Font fnt = new Font(FIELD_FONT_NAME, FIELD_FONT_SIZE, FontStyle.Bold))
						{
							// The leading space pads the caption away from the left edge or the
							// glyph.
							e.Graphics.DrawString(" " + mstrCaption, fnt, new SolidBrush(ForeColor),(RectangleF) rectTop, format);
						}					
					}
				}
				else if ((_Style == GroupBoxStyles.Plastic) || (_Style == GroupBoxStyles.Toolbar))
				{
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

					// Shrinking by one pixel keeps the right and bottom edges of the rounded path
					// (radius 3) inside the drawable area.
					Rectangle rectClient = this.ClientRectangle;
					rectClient.Width--;
					rectClient.Height--;

					System.Drawing.Drawing2D.GraphicsPath pathRoundRect = GraphicsExtenders.GetRoundedRect(rectClient, 3);

					g.FillPath(new SolidBrush(mclrBackground), pathRoundRect);

					// With an empty caption, only the rounded background is painted: no caption
					// bar and no border.
					if (mstrCaption.Length > 0)
					{
						if (_Style == GroupBoxStyles.Plastic)
						{
							// icon
							int intDrawX = 5;

							// draw caption label
							Bitmap _bmpCaptionBar = Properties.Resources.GroupCaptionBar;

							// Plastic caption bar: source column 0 forms the left edge, column 1
							// is stretched across Width-3, and column 3 forms the right edge, all
							// 20 px tall at y=1.
							g.DrawImage(_bmpCaptionBar, new Rectangle(1, 1, 1, 20),
								new Rectangle(0, 0, 1, 20), GraphicsUnit.Pixel);

							g.DrawImage(_bmpCaptionBar, new Rectangle(2, 1, Width - 3, 20),
								new Rectangle(1, 0, 1, 20), GraphicsUnit.Pixel);

							g.DrawImage(_bmpCaptionBar, new Rectangle(Width - 2, 1, 1, 20),
								new Rectangle(3, 0, 1, 20), GraphicsUnit.Pixel);

							if (_bmpGlyph != null)
							{
								// y = 10 - half the glyph height centres the icon on the 20 px
								// bar, and the caption then starts 4 px after it.
								e.Graphics.DrawImage(_bmpGlyph, 4, 10 - (_bmpGlyph.Height / 2));
								intDrawX += _bmpGlyph.Width + 4;
							}
							g.DrawString(mstrCaption, Font, new SolidBrush(ForeColor), intDrawX, 3, StringFormat.GenericTypographic);
						}
						else
						{
							// Toolbar: a 26 px gradient band inset by 2 px, with the glyph centred
							// around y=14.
							Rectangle rectTop = new Rectangle(2, 2, Width - 4, 26);

							Brush brBack = new System.Drawing.Drawing2D.LinearGradientBrush(rectTop, Color.FromArgb(239, 239, 239), Color.Gainsboro, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

							e.Graphics.FillRectangle(brBack, rectTop);

							if (_bmpGlyph != null)
							{
								e.Graphics.DrawImage(_bmpGlyph, 4, 14 - (_bmpGlyph.Height / 2));
								rectTop.X += _bmpGlyph.Width + 6;
							}

							using (StringFormat format = new StringFormat())
							{
								format.LineAlignment = StringAlignment.Center;
								e.Graphics.DrawString(mstrCaption, Font, new SolidBrush(ForeColor),(RectangleF) rectTop, format);
							}
						}

						// The inner ring is a 3 px light gray pen on a path inset by one pixel.
						// The 1 px gray outline is drawn afterwards on the original rectangle so
						// the wide pen does not cover it.
						rectClient.Inflate(-1, -1);

						pathRoundRect = GraphicsExtenders.GetRoundedRect(rectClient, 3);

						g.DrawPath(new Pen(System.Drawing.Color.LightGray, 3), pathRoundRect);

						rectClient = this.ClientRectangle;
						rectClient.Width--;
						rectClient.Height--;

						pathRoundRect = GraphicsExtenders.GetRoundedRect(rectClient, 3);


						g.DrawPath(Pens.Gray, pathRoundRect);
					}

				}
				else if (_Style == GroupBoxStyles.Aperature)
				{
					// Starting at x=-1 pushes the rectangle's left outline just off the control;
					// the gradient runs at 90 degrees, top to bottom.
					Rectangle r = new Rectangle(-1,0,Width+1,18);
					using (System.Drawing.Drawing2D.LinearGradientBrush lgAperature = new System.Drawing.Drawing2D.LinearGradientBrush(r,Color.FromArgb(240,240,240),Color.FromArgb(193,193,193),90))
					{
						g.FillRectangle(lgAperature,r);
					}
				
					g.DrawRectangle(Pens.DimGray, r);

					g.DrawString(mstrCaption, Font, new SolidBrush(Color.FromArgb( 76, 83, 92)), 5, 3, StringFormat.GenericTypographic);
					SizeF tSize = g.MeasureString(mstrCaption, Font);
				}
			}
			catch{}
		}

		#endregion

		/// <summary>
		/// While collapsed, only the stored full height changes, so the control stays at bar height
		/// and opens to the new height later. The parameter hides the property, so this.Height is
		/// needed to resize.
		/// </summary>
		public void SetHeight(int Height)
		{
			if (this._blnCollapsed)
				this._intFullHeight = Height;
			else
				this.Height = Height;
		}

		protected override void Dispose(bool disposing)
		{
			// Only a disposing call releases the designer container; finalizer calls go straight
			// to the base.
			if (disposing)
			{
				if(components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region control initialization

		/// <summary>
		/// Sets DoubleBuffered and the control name between SuspendLayout and ResumeLayout(false),
		/// so no layout pass runs here.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DoubleBuffered = true;
			this.Name = "GroupBox";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
