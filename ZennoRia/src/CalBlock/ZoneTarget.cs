/*
 * Holds one calibration-block reflector's values and builds its side-view graphic on demand,
 * choosing the shape by target type: side-drilled hole, flat-bottom hole, wall-thickness strip
 * line or notch. Reading SideTarget builds the graphic once and caches it. Setting Position moves
 * a graphic that is already built, but other property changes show only after BuildGeometry runs
 * again. UpdateDynamics fits the built graphic to the block edges, and GetSideTargetGeo and
 * RenderSideDims read its axis for report values and dimensions. BuildXMLNode and XMLLoad use the
 * same attribute names, so a saved target reloads with the same values.
 */
using System;
using System.Xml;
using MiraRa;
using SYTAREX.Services;

namespace ZennoRia.CalBlock
{
	/// <summary>
	/// One reflector of the zonal calibration block. X and Y anchor it in the weld cross-section:
	/// the mouth on the surface for cap and root notches, slots and the centre notch, the tip for
	/// TOFD and transverse notches, the hole bottom for flat-bottom holes and the centre for side
	/// drilled holes. Position places it along the block length.
	/// </summary>
	public class ZoneTarget
	{
		/// <summary>
		/// Cached side graphic. It is null until the first build and is not refreshed when X, Y,
		/// Type or the sizes change.
		/// </summary>
		private esgGraphic _sideTarget;
		/// <summary>
		/// Owning block. When it is null, relative and absolute positions are equal and the overlap
		/// width reads as 0.
		/// </summary>
		internal ZonalCalBlock _calBlock;

		public string Name { get; set; }
		public string ZoneName { get; set; }
		public CalBlockTargetTypes Type { get; set; }
		public CalBlockSides Stream { get; set; }
		public CalBlockSides Section { get; set; }
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Length { get; set; }
		public double Depth { get; set; }
		public double Angle { get; set; }
		public double NotchAngle { get; set; }
		public bool Radiused { get; set; }
		public bool Manual { get; set; }
		public bool SymmetricCopy { get; set; }

		private double _position;
		public double Position
		{
			get { return _position; }
			set
			{
				_position = value;
				// Only a graphic that already exists is re-placed. One that is not built yet takes
				// the current position when BuildGeometry runs.
				if (_sideTarget != null) PlaceAlongLength(_sideTarget);
			}
		}

		/// <summary>The position measured from the edge of the target's own stream.</summary>
		public double PositionRelative
		{
			get { return _calBlock == null ? _position : _calBlock.RelativePosition(this); }
			set { Position = _calBlock == null ? value : _calBlock.AbsolutePosition(this, value); }
		}

		public esgGraphic SideTarget
		{
			get
			{
				if (_sideTarget == null) BuildGeometry();
				return _sideTarget;
			}
		}

		/// <summary>A top-view copy of the side target, built on every read.</summary>
		public esgGraphic TopTarget
		{
			get
			{
				// Each read returns a new top-view object copied from the cached side graphic, so
				// edits to it are not kept.
				esgGraphic side = SideTarget;
				if (side is esgTargetNotch)
				{
					esgTargetNotchTop top = new esgTargetNotchTop();
					top.Copy((esgTargetNotch)side);
					return top;
				}
				if (side is esgTargetFlatHole)
				{
					esgTargetFlatHoleTop top = new esgTargetFlatHoleTop();
					top.Copy((esgTargetFlatHole)side);
					return top;
				}
				if (side is esgTargetSideHole)
				{
					esgTargetSideHole hole = (esgTargetSideHole)side;
					esgTargetSideHoleTop top = new esgTargetSideHoleTop();
					top.Copy(hole);
					return top;
				}
				// Types with no top-view class, such as the strip line, are returned as plain
				// clones.
				return side.Clone();
			}
		}

		/// <summary>Direction from the tip (or hole bottom) towards the surface it opens to.</summary>
		internal double LineAngle
		{
			get
			{
				bool id = ZoneTargetBuilder.IsTargetID(Type, Angle);
				// Folds obtuse angles back into the range −90 to 90. For example, 120 gives −60
				// and −150 gives 30.
				double tilt = Math.Abs(Angle) > 90 ? Angle - 180 * Math.Sign(Angle) : Angle;
				// Flat-bottom holes use Angle as given, so the fold and stream sign have no effect
				// on them.
				if (ZoneTargetBuilder.IsTargetFBH(Type)) return Angle;
				double sign = (Stream == CalBlockSides.Downstream ? -1 : 1) * (id ? -1 : 1);
				// Worked values for Angle 30: upstream 90+30=120, downstream 90−30=60, ID upstream
				// 270−30=240.
				return (id ? 270 : 90) + sign * tilt;
			}
		}

		/// <summary>(Re)creates the side graphic from the target's values.</summary>
		public void BuildGeometry()
		{
			esgPoint anchor = new esgPoint(X, Y, PointTypes.Normal);
			if (ZoneTargetBuilder.IsTargetSDH(Type))
			{
				// Width is treated as a diameter, so the radius is Width/2.
				esgTargetSideHole hole = new esgTargetSideHole(anchor, Width / 2);
				hole.Reflective = true;
				hole.ZLength = Length;
				_sideTarget = hole;
			}
			else if (ZoneTargetBuilder.IsTargetFBH(Type))
			{
				esgTargetFlatHole hole = new esgTargetFlatHole();
				hole.Start = anchor;
				// End sits one unit from the hole bottom along LineAngle, so here the axis only
				// sets the hole's direction.
				hole.End = anchor.Project(1, LineAngle);
				hole.BoreSize = Width;
				hole.Reflective = true;
				_sideTarget = hole;
			}
			else if (Type == CalBlockTargetTypes.WTStrip)
			{
				esgTargetLine strip = new esgTargetLine();
				// The strip runs vertically at X, from −Depth up to 0.
				strip.Start = new esgPoint(X, -Depth, PointTypes.Normal);
				strip.End = new esgPoint(X, 0, PointTypes.Normal);
				strip.BoreSize = Width;
				_sideTarget = strip;
			}
			else
			{
				double angle = LineAngle;
				esgPoint tip = anchor;
				// Notches anchored at their mouth reach Depth into the wall along the tilted axis.
				if (Type != CalBlockTargetTypes.TOFD && Type != CalBlockTargetTypes.Transverse)
					tip = anchor.Project(Depth / Math.Max(Math.Abs(Math.Sin(esgMath.Radians(angle))), 1e-6), angle + 180);
				esgTargetNotch notch = new esgTargetNotch();
				notch.OrientationLock = OrientationLockModes.None;
				// A positive NotchAngle gives a V notch; zero or a negative value gives a straight
				// notch.
				notch.NotchType = NotchAngle > 0 ? NotchTypes.V : NotchTypes.Straight;
				notch.NotchAngle = NotchAngle;
				notch.Start = tip;
				// A Depth of 0 or less still gives a one-unit axis.
				notch.End = tip.Project(Depth > 0 ? Depth : 1, angle);
				notch.BoreSize = Width;
				notch.ZLength = Length;
				notch.Radiused = Radiused;
				notch.Reflective = true;
				_sideTarget = notch;
			}
			// Name and length placement are applied for every type, after whichever branch built
			// the graphic.
			_sideTarget.Name = Name;
			PlaceAlongLength(_sideTarget);
		}

		private void PlaceAlongLength(esgGraphic g)
		{
			// Only strip lines and side holes carry their own Position value. All types get the
			// extrusion values below.
			if (g is esgTargetLine) ((esgTargetLine)g).Position = _position;
			else if (g is esgTargetSideHole) ((esgTargetSideHole)g).Position = _position;
			// A notch is centred on the position. For example, position 50 and Length 10 extrude
			// from 45 to 55. Other types start at the position.
			g.ExtrudeZ = g is esgTargetNotch ? _position - Length / 2 : _position;
			// When Length is 0 or less, Width sets the extrusion depth instead.
			g.ExtrudeDepth = Length > 0 ? Length : Width;
		}

		/// <summary>Traces the target against the block edges so its outline meets the surfaces.</summary>
		internal void UpdateDynamics(esgLayer edges)
		{
			esgGraphic g = SideTarget;
			// Only notches and flat-bottom holes are traced against the edges. The extrusion
			// values are applied again afterwards for every type.
			if (g is esgTargetNotch) ((esgTargetNotch)g).UpdateDynamics(edges);
			else if (g is esgTargetFlatHole) ((esgTargetFlatHole)g).UpdateDynamics(edges);
			PlaceAlongLength(g);
		}

		/// <summary>
		/// Measures of the side outline for the report card. Location is the mouth's distance from
		/// the centreline, overlapLocation its distance from the overlap edge, and corDistance the
		/// length of the axis from tip to mouth.
		/// </summary>
		public void GetSideTargetGeo(out double startPointX, out double endPointX, out double topLineLength, out double extrudeDepth, out double extrudeZ,
			out double topRightLineAngle, out double topLeftLineAngle, out double corLength, out double topLeftCorLength, out double topLeftCorToRightLength,
			out double topLeftCorToRightTargetLength, out double overlapWidth, out double targetLength, out double locationLength, out double overlapLocationLength, out double corDistance)
		{
			esgGraphic g = SideTarget;
			esgLine axis = g as esgLine;
			// Top and side lines exist only for notches and flat-bottom holes. For other types the
			// outputs below fall back to X, Width, LineAngle or 0.
			esgLine top = g is esgTargetNotch ? ((esgTargetNotch)g).TopLine : g is esgTargetFlatHole ? ((esgTargetFlatHole)g).TopLine : null;
			esgLine side1 = g is esgTargetNotch ? ((esgTargetNotch)g).Side1Line : g is esgTargetFlatHole ? ((esgTargetFlatHole)g).Side1Line : null;
			esgLine side2 = g is esgTargetNotch ? ((esgTargetNotch)g).Side2Line : g is esgTargetFlatHole ? ((esgTargetFlatHole)g).Side2Line : null;

			startPointX = axis != null ? axis.Start.X : X;
			endPointX = axis != null ? axis.End.X : X;
			topLineLength = top != null ? top.Length : Width;
			extrudeDepth = g.ExtrudeDepth;
			extrudeZ = g.ExtrudeZ;
			topRightLineAngle = side2 != null ? side2.Angle : LineAngle;
			topLeftLineAngle = side1 != null ? side1.Angle : LineAngle;
			corLength = axis != null ? axis.Length : 0;
			topLeftCorLength = top != null && axis != null ? top.Start.Distance(axis.End) : 0;
			topLeftCorToRightLength = topLineLength;
			topLeftCorToRightTargetLength = top != null && axis != null ? top.Start.Distance(axis.Start) : 0;
			overlapWidth = _calBlock != null ? _calBlock.OverlapWidth : 0;
			targetLength = Length;
			locationLength = endPointX;
			// This is the mouth's distance past the overlap edge. For example, an end X of −12
			// with overlap 4 gives 8.
			overlapLocationLength = Math.Abs(endPointX) - overlapWidth;
			corDistance = corLength;
		}

		/// <summary>Dimensions of this target alone: location from the centreline and depth from its surface.</summary>
		public void RenderSideDims(esgLayer layer)
		{
			esgLine axis = SideTarget as esgLine;
			// A side-drilled hole is not a line, so no dimensions are drawn for it.
			if (axis == null) return;
			esgPoint mouth = axis.End;

			// The location runs from the centreline (x = 0) at mouth height to the mouth. The
			// depth runs vertically from the axis start up or down to mouth height.
			esgDimension location = new esgDimension(new esgPoint(0, mouth.Y), mouth, 3, 0.8F, "");
			esgDimension depth = new esgDimension(axis.Start, new esgPoint(axis.Start.X, mouth.Y), 3, 0.8F, "");
			foreach (esgDimension d in new[] { location, depth })
			{
				d.TextScale = 0.25F;
				d.LineScale = 0.25F;
				layer.Add(d);
			}
			// The angle arc is drawn only for tilted targets. Its reference ray points straight
			// towards the mouth's side, and its second ray follows the axis, both 2 units long.
			if (Angle % 90 != 0)
			{
				esgAngle angle = new esgAngle();
				angle.Center = axis.Start;
				angle.Start = angle.Center.Project(2, mouth.Y > axis.Start.Y ? 90 : 270);
				angle.End = angle.Center.Project(2, axis.Angle);
				angle.TextScale = 0.25F;
				angle.LineScale = 0.25F;
				layer.Add(angle);
			}
		}

		public XmlElement BuildXMLNode(XmlDocument doc)
		{
			XmlElement node = doc.CreateElement("ZoneTarget");
			// These attribute names must match the ones XMLLoad reads.
			node.AddAttribute("Name", Name);
			node.AddAttribute("ZoneName", ZoneName);
			node.AddAttribute("Type", Type.ToString());
			node.AddAttribute("Stream", Stream.ToString());
			node.AddAttribute("Section", Section.ToString());
			node.AddAttribute("X", X);
			node.AddAttribute("Y", Y);
			node.AddAttribute("Width", Width);
			node.AddAttribute("Length", Length);
			node.AddAttribute("Depth", Depth);
			node.AddAttribute("Angle", Angle);
			node.AddAttribute("NotchAngle", NotchAngle);
			node.AddAttribute("Radiused", Radiused);
			node.AddAttribute("Position", _position);
			node.AddAttribute("Manual", Manual);
			node.AddAttribute("SymmetricCopy", SymmetricCopy);
			return node;
		}

		public static ZoneTarget XMLLoad(XmlElement node)
		{
			ZoneTarget t = new ZoneTarget();
			t.Name = node.GetAttributeString("Name", "");
			t.ZoneName = node.GetAttributeString("ZoneName", "");
			CalBlockTargetTypes type;
			CalBlockSides side;
			// An enum value that is missing or unparseable leaves the type's default in place.
			if (Enum.TryParse(node.GetAttributeString("Type", ""), out type)) t.Type = type;
			if (Enum.TryParse(node.GetAttributeString("Stream", ""), out side)) t.Stream = side;
			if (Enum.TryParse(node.GetAttributeString("Section", ""), out side)) t.Section = side;
			t.X = node.GetAttributeDouble("X", 0);
			t.Y = node.GetAttributeDouble("Y", 0);
			t.Width = node.GetAttributeDouble("Width", 0);
			t.Length = node.GetAttributeDouble("Length", 0);
			t.Depth = node.GetAttributeDouble("Depth", 0);
			t.Angle = node.GetAttributeDouble("Angle", 0);
			t.NotchAngle = node.GetAttributeDouble("NotchAngle", 0);
			t.Radiused = node.GetAttributeBool("Radiused", false);
			// The field is set directly, so no graphic is built while loading.
			t._position = node.GetAttributeDouble("Position", 0);
			// Manual defaults to true when the attribute is absent, unlike the other flags.
			t.Manual = node.GetAttributeBool("Manual", true);
			t.SymmetricCopy = node.GetAttributeBool("SymmetricCopy", false);
			return t;
		}
	}
}
