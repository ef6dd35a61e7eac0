/*
 * Draws a dimension for an arc given by centre, radius and start and end angles: two radial
 * extension lines, an arc with arrow caps at Radius + HandleHeight/2, and a label set at the arc's
 * middle and rotated along it. The label text comes from LegendID, OverrideLabel or Text plus the
 * formatted length, in that order of precedence. Copy, Clone and the XML pair carry the text and
 * handle settings on top of the base arc data, and duplicate checks are left to the base class
 * once the type matches.
 */
using System.Xml;

using SYTAREX;
using SYTAREX.Services;
using SYTAREX.UI.Dialogs;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Color = System.Drawing.Color;

namespace MiraRa
{
	public class esgArcDimension : esgArcCenter, IDimensionCaption
	{
		public bool HideEndHandle;
		public bool HideStartHandle;
		public bool NegativeValue;
		public TextAlignmentEnum Alignment = TextAlignmentEnum.CC;
		/// <summary>
		/// Hides the inherited HandleHeight; its sign decides which side of the arc the dimension
		/// is drawn on.
		/// </summary>
		new public double HandleHeight = 10;
		public string OverrideLabel = "";
		public string Text = "";
		public Color TextColor = Color.Green;
		public float TextScale = 1;
		private string _strLegendId = "";

		#region " Constructors "

		public esgArcDimension(Pen Line, esgPoint Center, double Radius, double AngleStart, double AngleEnd, ArcDirections Direction): base(Line, Center, Radius, AngleStart, AngleEnd, Direction)
		{
		}
		
		public esgArcDimension(esgPoint Center, double Radius, double AngleStart, double AngleEnd, ArcDirections Direction): base(Center, Radius, AngleStart, AngleEnd, Direction)
		{
		}
		public esgArcDimension(esgPoint Center, esgPoint Start, esgPoint End): base(Center, Start, End)
		{
		}

		public esgArcDimension(Pen Line, esgPoint Center, esgPoint Start, esgPoint End): base(Line, Center, Start, End)
		{
		}
		#endregion
		// draw object within the region needed
		public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc) // overrides esgGraphic.Draw
		{
			// Extension lines overshoot the dimension arc by 2 world units on the HandleHeight
			// side: radius 50 and HandleHeight 10 give lines from 50 to 57, while HandleHeight −10
			// gives 50 to 43.
			int sgn = 2;
			if (this.HandleHeight < 0) sgn = -sgn;
			// first draw dimension lines
			if (this.Start == this.End) return;
			//creates the 2 boundary lines.
			esgLine l1 = new esgLine(this.Center.Project(this.Radius, this.AngleStart, PointTypes.Vertex), this.Center.Project(this.Radius + this.HandleHeight / 2 + sgn, this.AngleStart, PointTypes.Vertex), GeometryCategories.None);
			esgLine l2 = new esgLine(this.Center.Project(this.Radius, this.AngleEnd, PointTypes.Vertex), this.Center.Project(this.Radius + this.HandleHeight / 2 + sgn, this.AngleEnd, PointTypes.Vertex), GeometryCategories.None);
			//Draw boundary lines.
			if (!this.HideStartHandle)
			{
				if (this._Hilighted)
				{
					dc.DrawLine(HilightPen, Surface.TransWorldToView(l1.Start), Surface.TransWorldToView(l1.End));
				}
				dc.DrawLine(this.LineStyle, Surface.TransWorldToView(l1.Start), Surface.TransWorldToView(l1.End));
			}
			if (!this.HideEndHandle)
			{
				if (this._Hilighted)
				{
					dc.DrawLine(HilightPen, Surface.TransWorldToView(l2.Start), Surface.TransWorldToView(l2.End));
				}
				dc.DrawLine(this.LineStyle, Surface.TransWorldToView(l2.Start), Surface.TransWorldToView(l2.End));
			}
			esgPoint c = (esgPoint)Surface.TransWorldToView(this.Center);
			float r = (float)Surface.TransWorldToView(this.Radius + this.HandleHeight / 2);
			Rectangle rec = new Rectangle((int)(c.X - r), (int)(c.Y - r), (int)(r * 2), (int)(r * 2));
			double angle;
			// The arc starts from AngleStart when clockwise, otherwise from AngleEnd, and 360 −
			// angle turns it to the view's angle, so 30 becomes 330.
			if (this.Direction == ArcDirections.Clockwise)
				angle = this.AngleStart;
			else
				angle = this.AngleEnd;
			angle = (float)esgMath.FixAngle(360 - angle);
			// View pixels per world unit; the arrow caps and the font size both scale with it, so
			// they stay the same size in world units as the view zooms.
			float scale = (float)(Surface.Width / Surface.Extents.Width);
			float penscale = scale * 0.8f;
			// Arrow caps go on a clone of the line pen, and the using block disposes it, so
			// LineStyle itself keeps no caps.
			using (Pen l = (Pen)this.LineStyle.Clone())
			{
				l.CustomStartCap = new AdjustableArrowCap(penscale, penscale, false);
				l.CustomEndCap = new AdjustableArrowCap(penscale, penscale, false);
				if (this._Hilighted)
					dc.DrawArc(HilightPen, rec, (float)angle, (float)Sweep);
				dc.DrawArc(l, rec, (float)angle, (float)Sweep);
			}
			//Calculate drop distance.
			double l2d = Length;
			if (NegativeValue) l2d = -l2d;
			string l2t = Text + RenderSurface.FormatDimension(l2d);
			if (OverrideLabel.Length > 0) l2t = OverrideLabel;
			if (LegendID.Length > 0) l2t = LegendID;
			//Calculate text size.
			float sf = this.TextScale * 3;
			using (StringFormat format = new StringFormat())
			{
				esgMath.SetStringFormatAlignment(format, this.Alignment);
				// Font height in pixels is scale × TextScale × 3 × Surface.TextScale.
				Font font = new Font("Arial Unicode MS", scale * sf * Surface.TextScale, GraphicsUnit.Pixel);
				SizeF stringSize = dc.MeasureString(l2t, font);
				PointF p = Surface.TransWorldToView(this.Center.Project(this.Radius + this.HandleHeight / 2, this.ArcCenterAngle, PointTypes.Vertex));
				Matrix m = dc.Transform;
				dc.TranslateTransform((float)p.X, (float)p.Y);
				// ArcCenterAngle − 90 gives the text its rotation along the arc at its midpoint;
				// angles from 90 to 270 are turned a further 180 degrees, and exactly 270 is
				// mapped to a rotation of 90.
				double a = this.ArcCenterAngle - 90;
				if (a == 270)
					dc.RotateTransform(90);
				else if (a >= 90 & a <= 270)
					dc.RotateTransform((float)(-a - 180));
				else
					dc.RotateTransform((float)(-a));
				// The fill rectangle is centred on the translated origin and sized to the measured
				// text, so the label blanks out the arc behind it.
				if (this.FillStyle != null)
				{
					RectangleF rect = new RectangleF(-stringSize.Width / 2, -stringSize.Height / 2, stringSize.Width, stringSize.Height);
					dc.FillRectangle(this.FillStyle, rect);
				}
				dc.DrawString(l2t, font, new SolidBrush(this.TextColor), 0, 0, format);
				// The transform saved before translating is put back so later drawing on the same
				// Graphics is not shifted or rotated.
				dc.ResetTransform();
				dc.Transform = m;
			}
		}

		#region " New Geometry Data "

		public override string GeometryTypeName
		{
			get
			{
				return "Arc Dimension";
			}
		}

		//preferred arc dimension 
		public esgArcDimension CloneGeometry()
		{
			return new esgArcDimension(this.Center, this.Radius, this.AngleStart, this.AngleEnd, this.Direction);
		}


		#endregion

		public override esgGraphic Clone()
		{
			// The constructor sets the arc geometry and Copy then brings over the text and handle
			// settings and the base properties.
			esgArcDimension g = new esgArcDimension(this.Center, this.Radius, this.AngleStart, this.AngleEnd, this.Direction);
			g.Copy(this);
			return g;
		}

		#region " Copy and Equals "

		/// <summary>
		/// OverrideLabel and LegendID are not among the copied fields.
		/// </summary>
		public void Copy(esgArcDimension Source)
		{
			this.Text = Source.Text;
			this.TextScale = Source.TextScale;
			this.TextColor = Source.TextColor;
			this.Alignment = Source.Alignment;
			this.HideEndHandle = Source.HideEndHandle;
			this.HideStartHandle = Source.HideStartHandle;
			this.HandleHeight = Source.HandleHeight;
			this.NegativeValue = Source.NegativeValue;
			base.Copy(Source);
		}


		
		#endregion
		
		#region " Save and Load "
		public override void XMLNodeSave(XmlElement Node)
		{
			base.XMLNodeSave(Node);
			Node.AddAttribute("Scale", this.TextScale);
			Node.AddAttribute("TextColor", this.TextColor);
			Node.AddAttribute("Text", this.Text);
			Node.AddAttribute("HandleHeight", this.HandleHeight);
			Node.AddAttribute("NegativeValue", this.NegativeValue);
		}
		public override void XMLNodeLoad(XmlElement Node)
		{
			base.XMLNodeLoad(Node);
			// When the Scale attribute is missing it defaults to 1, matching the field default.
			this.TextScale = Node.GetAttributeFloat("Scale", 1);
			this.TextColor = Node.GetAttributeColor("TextColor");
			this.Text = Node.GetAttribute("Text");
			this.HandleHeight = Node.GetAttributeDouble("HandleHeight", 10);
			this.NegativeValue = Node.GetAttributeBool("NegativeValue");
		}
		#endregion
		
		/// <summary>
		/// The type test keeps a plain base arc from matching; the remaining comparison is the base
		/// class's.
		/// </summary>
		public override bool IsGeometryDuplicate(esgGraphic Compare)
		{
			//first test it's the right kind of geometry
			if (!(Compare is esgArcDimension))
				return false;
			return base.IsGeometryDuplicate(Compare);
		}

		#region " IGeometryText Members "

		public string LegendID
		{
			get
			{
				return _strLegendId;
			}
			set
			{
				_strLegendId = value;
			}
		}

		public string DimensionCaption(RenderSurface Surface)
		{
			float l = this.Length;
			return string.Format(RenderPreferences.DimensionFormat, l, l * 0.0393700787);
		}

		#endregion
	}
}
