/*
 * Holds the settings for one kind of automatically built target: an on/off flag, three sizes and
 * three angles. XMLNodeLoad and BuildXMLNode round-trip these settings through element attributes.
 * The static type tests sort CalBlockTargetTypes into groups that nest and overlap, and SimpleType
 * reduces a type to the kind used by the spacing table. The factory methods fill a ZoneTarget and
 * call BuildGeometry on it. The block-aware factories go through the private Build, which sets
 * Section equal to Stream. For TOFD and transverse targets, depth is derived from the tip's Y and
 * the block thickness.
 */
using System;
using System.Xml;
using MiraRa;
using SYTAREX.Services;

namespace ZennoRia.CalBlock
{
	/// <summary>
	/// Settings for one kind of automatically built target (sizes and angles, on or off), and the
	/// static factory and type tests shared by the designer, the import and the report.
	/// </summary>
	public class ZoneTargetBuilder
	{
		/// <summary>
		/// Mirrors the Enable check box through ZoneTargetParams.CopyObjectToControls and
		/// CopyControlsToObject.
		/// </summary>
		public bool Enabled { get; set; }
		public double Width { get; set; }
		public double Length { get; set; }
		public double Depth { get; set; }
		public double Angle { get; set; }
		public double Angle2 { get; set; }
		public double Angle3 { get; set; }

		/// <summary>
		/// The three angles default to 0, so a builder made with only sizes has all of its angles
		/// at zero.
		/// </summary>
		public ZoneTargetBuilder(bool enabled, double width, double length, double depth, double angle = 0, double angle2 = 0, double angle3 = 0)
		{
			Enabled = enabled;
			Width = width;
			Length = length;
			Depth = depth;
			Angle = angle;
			Angle2 = angle2;
			Angle3 = angle3;
		}

		/// <summary>
		/// Each property's current value is passed as the read's default, so an attribute missing
		/// from the node keeps the value from the constructor or an earlier load.
		/// </summary>
		public void XMLNodeLoad(XmlElement node)
		{
			Enabled = node.GetAttributeBool("Enabled", Enabled);
			Width = node.GetAttributeDouble("Width", Width);
			Length = node.GetAttributeDouble("Length", Length);
			Depth = node.GetAttributeDouble("Depth", Depth);
			Angle = node.GetAttributeDouble("Angle", Angle);
			Angle2 = node.GetAttributeDouble("Angle2", Angle2);
			Angle3 = node.GetAttributeDouble("Angle3", Angle3);
		}

		/// <summary>
		/// Writes the same attribute names XMLNodeLoad reads, so a node built here loads back to
		/// the same values; the caller picks the element name.
		/// </summary>
		public XmlElement BuildXMLNode(XmlDocument doc, string name)
		{
			XmlElement node = doc.CreateElement(name);
			node.AddAttribute("Enabled", Enabled);
			node.AddAttribute("Width", Width);
			node.AddAttribute("Length", Length);
			node.AddAttribute("Depth", Depth);
			node.AddAttribute("Angle", Angle);
			node.AddAttribute("Angle2", Angle2);
			node.AddAttribute("Angle3", Angle3);
			return node;
		}

		#region type tests

		public static bool IsTargetNotch(CalBlockTargetTypes type)
		{
			return type == CalBlockTargetTypes.Center || type == CalBlockTargetTypes.CapNotch || type == CalBlockTargetTypes.RootNotch
				|| type == CalBlockTargetTypes.CapHAZ || type == CalBlockTargetTypes.RootHAZ;
		}

		/// <summary>
		/// HotPass, CenterLine and CrossPenetration also count in IsTargetFBH, so those three types
		/// fall in both groups.
		/// </summary>
		public static bool IsTargetNotchHPCLCP(CalBlockTargetTypes type)
		{
			return IsTargetNotch(type) || type == CalBlockTargetTypes.HotPass || type == CalBlockTargetTypes.CenterLine || type == CalBlockTargetTypes.CrossPenetration;
		}

		public static bool IsTargetStrictlyFill(CalBlockTargetTypes type)
		{
			return type == CalBlockTargetTypes.Fill || type == CalBlockTargetTypes.RootFill;
		}

		public static bool IsTargetVolumetric(CalBlockTargetTypes type)
		{
			return type == CalBlockTargetTypes.Volumetric || type == CalBlockTargetTypes.VolumetricRoot;
		}

		/// <summary>
		/// For example, RootFill and VolumetricRoot are both in this group, while CapNotch is not.
		/// </summary>
		public static bool IsTargetFBH(CalBlockTargetTypes type)
		{
			return IsTargetStrictlyFill(type) || IsTargetVolumetric(type) || type == CalBlockTargetTypes.HotPass
				|| type == CalBlockTargetTypes.CenterLine || type == CalBlockTargetTypes.CrossPenetration;
		}

		public static bool IsTargetSDH(CalBlockTargetTypes type) { return type == CalBlockTargetTypes.SideDrilledHole; }
		public static bool IsTargetHole(CalBlockTargetTypes type) { return IsTargetFBH(type) || IsTargetSDH(type); }
		public static bool IsTargetTOFD(CalBlockTargetTypes type) { return type == CalBlockTargetTypes.TOFD; }
		public static bool IsTargetTransverse(CalBlockTargetTypes type) { return type == CalBlockTargetTypes.Transverse; }
		public static bool IsTargetSlot(CalBlockTargetTypes type) { return type == CalBlockTargetTypes.Slot; }
		/// <summary>
		/// SideDrilledHole is also a hole through IsTargetHole, so it tests true here and there.
		/// </summary>
		public static bool IsTargetMisc(CalBlockTargetTypes type) { return type == CalBlockTargetTypes.WTStrip || IsTargetSDH(type); }

		/// <summary>True for targets reached from the inside surface: root types, and TOFD or transverse notches turned past 90 degrees.</summary>
		public static bool IsTargetID(CalBlockTargetTypes type, double angle)
		{
			// Root types count as inside-surface targets whatever the angle.
			if (type == CalBlockTargetTypes.RootNotch || type == CalBlockTargetTypes.RootHAZ || type == CalBlockTargetTypes.RootFill || type == CalBlockTargetTypes.VolumetricRoot)
				return true;
			// Slot uses the same angle test; for example, -120 gives true, while exactly 90 or -90
			// gives false.
			if (IsTargetTOFD(type) || IsTargetTransverse(type) || IsTargetSlot(type))
				return Math.Abs(angle) > 90;
			return false;
		}

		/// <summary>The simple kind used by the spacing table.</summary>
		public static CalBlockSimpleTargetTypes SimpleType(CalBlockTargetTypes type)
		{
			// The order matters: Center also passes IsTargetNotch but is caught here first,
			// SideDrilledHole maps to FlatBottomHole through IsTargetHole, and TOFD, Slot and
			// CapNotch all fall through to Notch.
			if (type == CalBlockTargetTypes.Center) return CalBlockSimpleTargetTypes.Center;
			if (type == CalBlockTargetTypes.WTStrip) return CalBlockSimpleTargetTypes.WTStrip;
			if (IsTargetTransverse(type)) return CalBlockSimpleTargetTypes.Transverse;
			if (IsTargetHole(type)) return CalBlockSimpleTargetTypes.FlatBottomHole;
			return CalBlockSimpleTargetTypes.Notch;
		}

		#endregion

		#region factory

		/// <summary>
		/// Unlike the block-aware factories, this one sets no calibration block and takes
		/// notchAngle for any type; Section and ZoneName copy stream and name.
		/// </summary>
		public static ZoneTarget BuildTarget(CalBlockTargetTypes type, CalBlockSides stream, string name, double x, double y, double width, double length, double depth, double angle, double notchAngle, bool radiused)
		{
			ZoneTarget t = new ZoneTarget();
			t.Type = type;
			t.Stream = stream;
			t.Section = stream;
			t.Name = name;
			t.ZoneName = name;
			t.X = x;
			t.Y = y;
			t.Width = width;
			t.Length = length;
			t.Depth = depth;
			t.Angle = angle;
			t.NotchAngle = notchAngle;
			t.Radiused = radiused;
			// TOFD and transverse notches are anchored at their tip, so their depth follows from it.
			if (IsTargetTOFD(type) || IsTargetTransverse(type))
				t.Depth = IsTargetID(type, angle) && Document.ZonalCalBlock != null ? Document.ZonalCalBlock.Thickness + y : -y;
			// Geometry is built after the depth override, so it uses the derived depth. For
			// example, with Thickness 20 and y -15, an ID target gets depth 5. With no current
			// block, the depth is -y even for an ID angle.
			t.BuildGeometry();
			return t;
		}

		/// <summary>
		/// Stores the block on the target before BuildGeometry runs; depth and notchAngle are used
		/// exactly as given, with no derivation here.
		/// </summary>
		private static ZoneTarget Build(ZonalCalBlock block, CalBlockTargetTypes type, CalBlockSides stream, string zone, esgPoint point, double width, double length, double depth, double angle, double notchAngle, bool radiused)
		{
			ZoneTarget t = new ZoneTarget();
			t._calBlock = block;
			t.Type = type;
			t.Stream = stream;
			t.Section = stream;
			t.Name = zone;
			t.ZoneName = zone;
			t.X = point.X;
			t.Y = point.Y;
			t.Width = width;
			t.Length = length;
			t.Depth = depth;
			t.Angle = angle;
			t.NotchAngle = notchAngle;
			t.Radiused = radiused;
			t.BuildGeometry();
			return t;
		}

		/// <summary>
		/// Cap and root notches are built identically apart from the type passed in; the mouth
		/// point becomes X and Y, and the notch angle is 0.
		/// </summary>
		public static ZoneTarget BuildCapNotch(ZonalCalBlock block, CalBlockSides stream, CalBlockTargetTypes type, string zone, esgPoint mouth, double angle, double width, double length, double depth, bool radiused)
		{
			return Build(block, type, stream, zone, mouth, width, length, depth, angle, 0, radiused);
		}

		public static ZoneTarget BuildRootNotch(ZonalCalBlock block, CalBlockSides stream, CalBlockTargetTypes type, string zone, esgPoint mouth, double angle, double width, double length, double depth, bool radiused)
		{
			return Build(block, type, stream, zone, mouth, width, length, depth, angle, 0, radiused);
		}

		public static ZoneTarget BuildTOFD(ZonalCalBlock block, CalBlockSides stream, string zone, esgPoint tip, double angle, double width, double length, double notchAngle)
		{
			// For example, with Thickness 25 and tip.Y -20, angle 135 gives depth 5, while angle
			// 45 gives depth 20.
			double depth = IsTargetID(CalBlockTargetTypes.TOFD, angle) ? block.Thickness + tip.Y : -tip.Y;
			// TOFD targets are never radiused.
			return Build(block, CalBlockTargetTypes.TOFD, stream, zone, tip, width, length, depth, angle, notchAngle, false);
		}

		public static ZoneTarget BuildTransverse(ZonalCalBlock block, CalBlockSides stream, string zone, esgPoint tip, double angle, double width, double length, bool radiused)
		{
			double depth = IsTargetID(CalBlockTargetTypes.Transverse, angle) ? block.Thickness + tip.Y : -tip.Y;
			return Build(block, CalBlockTargetTypes.Transverse, stream, zone, tip, width, length, depth, angle, 0, radiused);
		}

		/// <summary>A flat-bottom hole whose bottom is at the point and whose axis runs along angle.</summary>
		public static ZoneTarget BuildFBH(ZonalCalBlock block, CalBlockSides stream, CalBlockSides section, CalBlockTargetTypes type, string zone, esgPoint bottom, double angle, double diameter)
		{
			// The diameter goes into Width, with length and depth both 0; Section is overwritten
			// after Build had set it to stream.
			ZoneTarget t = Build(block, type, stream, zone, bottom, diameter, 0, 0, angle, 0, false);
			t.Section = section;
			return t;
		}

		public static ZoneTarget BuildSDH(ZonalCalBlock block, CalBlockSides stream, string zone, esgPoint center, double diameter, double length, double depth)
		{
			// The diameter goes into Width, and the angle is fixed at 0.
			return Build(block, CalBlockTargetTypes.SideDrilledHole, stream, zone, center, diameter, length, depth, 0, 0, false);
		}

		/// <summary>A new target with the same values, its geometry rebuilt from them.</summary>
		public static ZoneTarget CloneTarget(ZoneTarget source, ZonalCalBlock block)
		{
			// The name is passed as the zone, so ZoneName first equals Name until the next line
			// restores the source's own ZoneName.
			ZoneTarget t = Build(block, source.Type, source.Stream, source.Name, new esgPoint(source.X, source.Y, PointTypes.Normal),
				source.Width, source.Length, source.Depth, source.Angle, source.NotchAngle, source.Radiused);
			t.ZoneName = source.ZoneName;
			t.Section = source.Section;
			// Manual, SymmetricCopy and Position are not among Build's arguments, so they are
			// copied over afterwards.
			t.Manual = source.Manual;
			t.SymmetricCopy = source.SymmetricCopy;
			t.Position = source.Position;
			// A TOFD or transverse notch is anchored at its tip, so its depth follows from it, as
			// in BuildTarget.
			if (IsTargetTOFD(t.Type) || IsTargetTransverse(t.Type))
				t.Depth = IsTargetID(t.Type, t.Angle) ? block.Thickness + t.Y : -t.Y;
			return t;
		}

		#endregion
	}
}
