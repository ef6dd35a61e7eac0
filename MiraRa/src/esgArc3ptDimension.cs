/*
 * Draws, hit-tests, edits and saves an arc dimension defined by a start point, an end point and a
 * height, with extension lines and a length label. Drawing is delegated to a temporary
 * esgArcDimension built from CenterCircle, Start and End, so both classes must agree on where
 * lines and text go. The four edit handles, the hit-test region and the bounding points all use
 * the same offsets: the dimension arc sits at Radius + HandleHeight/2 from CenterCircle, and the
 * height handle sits at Height along Angle + 90·ArcDirection from Center. XML save and load keep
 * HandleHeight, text scale, text colour and legend id alongside the base arc data.
 */
using System;
using System.Xml;

using SYTAREX;
using SYTAREX.Services;
using SYTAREX.UI.Dialogs;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using MiraRa.Properties;
using Color = System.Drawing.Color;
using Bitmap = System.Drawing.Bitmap;
using Pen = System.Drawing.Pen;
namespace MiraRa
{
	public class esgArc3ptDimension : esgArc3pt, IGeometryText, IDimensionCaption
	{
		/// <summary>
		/// Hides the inherited HandleHeight, so code that reaches this object through a base type
		/// reads the base member, not this one; the default of 10 matches the XML load fallback.
		/// </summary>
		new public double HandleHeight = 10;
		protected Color _TextColor = Color.Green;
		protected float _TextScale = 0.75f;
		private string _strLegendId = "";
		
		// draw object within the region needed
		public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
		{
			// The temporary dimension gets every display setting copied onto it before Draw, so
			// any new property added here must also be passed along or it will not show.
			esgArcDimension g = new esgArcDimension(this.CenterCircle, this.Start, this.End);
			
			g.HandleHeight = this.HandleHeight;
			g.Direction = this.ArcDirection;
			g.FillStyle = Brushes.White;
			g.LineStyle = new Pen(Color.Green);
			g.TextScale = _TextScale;
			g.TextColor = _TextColor;
			g.FillStyle = new SolidBrush(Color.White);
			
			g.LineStyle = this.LineStyle;
			g.LegendID = this.LegendID;
			
			
			g._Hilighted = _Hilighted;
			g.Draw(Surface, dc);
			
			if (Selected)
			{
				// LineStyle is swapped for a clone before the dash style and colour are changed,
				// and the saved pen is put back after the base draw, so the selection look stays
				// on the clone.
				Pen lsave = this.LineStyle;

				
				LineStyle = (Pen)lsave.Clone();
				this.LineDashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
				LineColor = Color.LightGray;
				base.Draw(Surface, dc);
				
				LineStyle = lsave;
			}
			
		}
		public override string GeometryTypeName
		{
			get { return "ArcDimension"; }
		}
        public override Bitmap GeometryGlyph
		{
            get { return Resources.GeometriesDrawArcDim; }
		}
		
		//preferred arc dimension 
		public esgArc3ptDimension CloneGeometry()
		{
			return new esgArc3ptDimension();
		}
		
		public override esgGraphic Clone()
		{
			esgArc3ptDimension g = new esgArc3ptDimension();
			g.Copy(this);
			return g;
		}
		
		public void Copy(esgArc3ptDimension Source)
		{
			this.HandleHeight = Source.HandleHeight;
			_TextColor = Source._TextColor;
			_TextScale = Source._TextScale;
			this.LegendID = Source.LegendID;
			base.Copy(Source);
		}
		
		/// <summary>
		/// Besides Start and End, this adds the outer height-handle point and the two points
		/// reached at Radius + HandleHeight along the start and end angles, so the bounds cover the
		/// extension lines. For example, with radius 50 and HandleHeight 10 those points lie 60
		/// from CenterCircle.
		/// </summary>
		public override esgPoint[] BoundingPoints()
		{
			esgPoint c = CenterCircle;
			double r = (this.Radius + this.HandleHeight);
			esgPoint[] p = {this.Start, this.End, this.Center.Project(this.Height + (this.HandleHeight / 2), this.Angle + (90 * ((int)this.ArcDirection)), PointTypes.Vertex), c.Project(r, this.StartAngle, PointTypes.Vertex), c.Project(r, this.EndAngle, PointTypes.Vertex)};
			return p;
		}
		#region " Properties "
		public Color TextColor
		{
			get { return _TextColor; }
			set { _TextColor = value; }
		}
		public float TextScale
		{
			get { return _TextScale; }
			set { _TextScale = value; }
		}
		public override int HandleCount
		{
			get
			{
				return 4;
			}
		}
		
		/// <summary>
		/// Handles are numbered 1 to 4: start, height, end, and the outer handle that sets
		/// HandleHeight. Any other number falls through and returns a new vertex at Start's
		/// coordinates.
		/// </summary>
		public override esgPoint GetHandle(int handleNumber, double Scale)
		{
			double x = Start.X;
			double y = Start.Y;
			switch (handleNumber)
			{
				case 1:
					return Start;
				case 2:
					return esgMath.OffsetDistanceDegrees(this.Center, this.Height, this.Angle + (90 * ((int)this.ArcDirection)));
				case 3:
					return End;
				case 4:
					// Half of HandleHeight past Height keeps this handle on the dimension arc;
					// MoveHandleTo case 4 reverses the halving.
					return esgMath.OffsetDistanceDegrees(this.Center, this.Height + (this.HandleHeight / 2), this.Angle + (90 * ((int)this.ArcDirection)));
			}
			//If we got this far, something went wrong.
			return new esgPoint(x, y, PointTypes.Vertex);
		}
		
		public override System.Windows.Forms.Cursor GetHandleCursor(int handleNumber)
		{
			if (handleNumber == 4)
				return Cursors.UpArrow;
			else
				return Cursors.SizeAll;
		}
		
		public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
		{
			switch(handleNumber)
			{
				case 1:
					Start = point;
					break;
				case 2:
					// Height is the distance from Center to the point, and the side of the chord
					// the point lies on picks the arc direction, so dragging across the chord
					// flips the arc.
					Height = esgMath.Distance(Center, point);
					if (PointOnSide(point) == LineSides.Left)
						ArcDirection = ArcDirections.CounterClockwise;
					else
						ArcDirection = ArcDirections.Clockwise;
					break;
				case 3:
					End = point;
					break;
				case 4:
					// Doubles the radial overshoot to undo the halving used when placing the
					// handle: radius 50 and a point 60 from the centre give HandleHeight 20.
					HandleHeight = (CenterCircle.Distance(point) - Radius) * 2;
					break;
			}
			this.Invalidate();
		}
		/// <summary>
		/// Builds the hit-test path in view coordinates: the start extension line, the dimension
		/// arc at Radius + HandleHeight/2, then the end extension line, so clicks near any of the
		/// three select the dimension.
		/// </summary>
		protected internal override void CreateInteractiveRegion(RenderSurface Surface)
		{
			AreaPath = new System.Drawing.Drawing2D.GraphicsPath();
			esgPoint c = CenterCircle;
			double sw = Sweep;
			esgLine l1, l2;
			double angle;
			l1 = Surface.TransWorldToView(new esgLine(c.Project(this.Radius, this.StartAngle, PointTypes.Vertex), c.Project(this.Radius + this.HandleHeight / 2 + 2, this.StartAngle, PointTypes.Vertex), GeometryCategories.None));
			l2 = Surface.TransWorldToView(new esgLine(c.Project(this.Radius, this.EndAngle, PointTypes.Vertex), c.Project(this.Radius + this.HandleHeight / 2 + 2, this.EndAngle, PointTypes.Vertex), GeometryCategories.None));
			AreaPath.AddLine((System.Drawing.Point)l1.Start, (System.Drawing.Point)l1.End);
			// The arc is added from the angle of Start when clockwise, otherwise from End, then
			// turned to the view's angle with 360 − angle (30 becomes 330).
			if (this.ArcDirection == ArcDirections.Clockwise)
				angle = c.Angle(this.Start);
			else
				angle = c.Angle(this.End);
			c = (esgPoint)Surface.TransWorldToView(c);
			double r = Surface.TransWorldToView(this.Radius + this.HandleHeight / 2);
			RectangleF rec = new RectangleF((float)(c.X - r), (float)(c.Y - r), (float)(r * 2), (float)(r * 2));
			// A full sweep or an empty rectangle skips the arc and leaves only the two extension
			// lines in the path.
			if (sw < 360 && rec.Width > 0 & rec.Height > 0)
			{
				angle = (float)esgMath.FixAngle(360 - angle);
				AreaPath.AddArc(rec, (float)angle, (float)sw);
			}
			AreaPath.AddLine((System.Drawing.Point)l2.Start, (System.Drawing.Point)l2.End);
			// With no fill, the path is widened by the shared area pen so thin lines are easier to
			// hit; a failure there is ignored and the unwidened path is used.
			if (FillStyle == null)
				try{ AreaPath.Widen(esgGraphic.AreaPen); }catch{}
			AreaRegion = new Region(AreaPath);
		}
		#endregion
		
		#region " Save and Load "
		public override void XMLNodeSave(XmlElement Node)
		{
			base.XMLNodeSave(Node);
			Node.AddAttribute("HandleHeight", this.HandleHeight);
			Node.AddAttribute("Scale", _TextScale);
			Node.AddAttribute("TextColor", _TextColor);
			Node.AddAttribute("LegendID", this.LegendID);
		}
		public override void XMLNodeLoad(XmlElement Node)
		{
			base.XMLNodeLoad(Node);
			this.HandleHeight = Node.GetAttributeDouble("HandleHeight", 10);
			_TextScale = Node.GetAttributeFloat("Scale", 0.75f);
			// No default is passed for the colour, so a missing TextColor attribute yields
			// whatever GetAttributeColor returns.
			_TextColor = Node.GetAttributeColor("TextColor");
			this.LegendID = Node.GetAttribute("LegendID");
		}
		#endregion
		
		public override bool IsGeometryDuplicate(esgGraphic Compare)
		{
			//first test it's the right kind of geometry
			if (!(Compare is esgArc3ptDimension))
				return false;
			
			//next cast it and test the other properties
			esgArc3ptDimension a = (esgArc3ptDimension)Compare;
			// Text colour, text scale and legend id are not compared, so two dimensions differing
			// only in label styling count as duplicates.
			return ((this.Start == a.Start) && (this.End == a.End) && (this.Height == a.Height) && (this.ArcDirection == a.ArcDirection) && (this.HandleHeight == a.HandleHeight));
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
			// Format argument 0 is the arc length and argument 1 is that length times
			// 0.0393700787.
			return string.Format(RenderPreferences.DimensionFormat, l, l * 0.0393700787);
		}

		#endregion
		public float Length
		{
			get
			{
				// Arc length is the sweep's share of the circumference: radius 10 and sweep 90
				// give 2π·10·0.25 ≈ 15.71.
				return (float)(2 * Math.PI * this.Radius * (this.Sweep / 360));
			}
		}

	}
}
