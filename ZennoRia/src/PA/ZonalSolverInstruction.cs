/*
 * Holds one rule of the zonal solver: which weld zones it applies to (a zone type plus a folded
 * face-angle range) and the beam settings to use on them. HandlesZone is the matching test.
 * BeamPerpendicular switches between a fixed optimal angle and none. The string properties let the
 * enum fields be set by name. XmlSave and XMLLoad write and read the same attribute names, with an
 * absent BeamAngleOptimal standing for the perpendicular case.
 */
using System;
using System.Linq;
using System.Xml;
using SYTAREX.Services;
using ZennoRia.UTObjects.Weld;

namespace ZennoRia.PA
{
    /// <summary>
    /// One rule of the zonal solver: for zones of a type whose face angle lies in a range, place a
    /// beam with these settings. Without an optimal angle the beam is aimed square to the face.
    /// </summary>
    public class ZonalSolverInstruction
    {
        public ZoneTypes ZoneType { get; set; } = ZoneTypes.Fills;
        public double ZoneAngleRangeStart { get; set; }
        public double ZoneAngleRangeEnd { get; set; } = 90;
        /// <summary>
        /// Null means the beam is aimed square to the zone face; a value fixes the preferred
        /// inspection angle.
        /// </summary>
        public double? BeamAngleOptimal { get; set; }
        public double BeamAngleMin { get; set; } = 45;
        /// <summary>
        /// The defaults of 45 and 135 also give BeamPerpendicular a midpoint of 90 when it is
        /// switched off.
        /// </summary>
        public double BeamAngleMax { get; set; } = 135;
        public int BeamAperture { get; set; } = 12;
        public PathTypes PathType { get; set; } = PathTypes.Direct;
        public PAReceiveModes ReceiveMode { get; set; } = PAReceiveModes.PulseEcho;
        public double Gain { get; set; }
        public double GlobalGain { get; set; }
        public double GateThreshold { get; set; }
        public double ReflectorSize { get; set; }
        public double SizingCorrectionFactor { get; set; } = 1;

        public ZonalSolverInstruction() { }

        /// <summary>
        /// Chains to the overload without angles and then sets all three, so rules built this way
        /// are never perpendicular.
        /// </summary>
        public ZonalSolverInstruction(ZoneTypes zoneType, double zoneAngleStart, double zoneAngleEnd, double angleOptimal, double angleMin, double angleMax, int aperture, PathTypes pathType, PAReceiveModes receiveMode, double gain, double globalGain, double gateThreshold, double reflectorSize, double sizingCorrectionFactor)
            : this(zoneType, zoneAngleStart, zoneAngleEnd, aperture, pathType, receiveMode, gain, globalGain, gateThreshold, reflectorSize, sizingCorrectionFactor)
        {
            BeamAngleOptimal = angleOptimal;
            BeamAngleMin = angleMin;
            BeamAngleMax = angleMax;
        }

        /// <summary>
        /// Leaves BeamAngleOptimal null, so rules built this way are perpendicular with the default
        /// 45..135 limits.
        /// </summary>
        public ZonalSolverInstruction(ZoneTypes zoneType, double zoneAngleStart, double zoneAngleEnd, int aperture, PathTypes pathType, PAReceiveModes receiveMode, double gain, double globalGain, double gateThreshold, double reflectorSize, double sizingCorrectionFactor)
        {
            ZoneType = zoneType;
            ZoneAngleRangeStart = zoneAngleStart;
            ZoneAngleRangeEnd = zoneAngleEnd;
            BeamAperture = aperture;
            PathType = pathType;
            ReceiveMode = receiveMode;
            Gain = gain;
            GlobalGain = globalGain;
            GateThreshold = gateThreshold;
            ReflectorSize = reflectorSize;
            SizingCorrectionFactor = sizingCorrectionFactor;
        }

        public bool BeamPerpendicular
        {
            get { return !BeamAngleOptimal.HasValue; }
            set
            {
                // Switching off keeps an existing optimum; with none, it takes the midpoint of the
                // limits, so 45 and 135 give 90.
                if (value) BeamAngleOptimal = null;
                else if (!BeamAngleOptimal.HasValue) BeamAngleOptimal = (BeamAngleMin + BeamAngleMax) / 2;
            }
        }

        public string ZoneTypeString
        {
            get { return ZoneType.ToString(); }
            // Enum.Parse here is case-sensitive and throws on a name that is not a member of the
            // enum.
            set { ZoneType = (ZoneTypes)Enum.Parse(typeof(ZoneTypes), value); }
        }

        public string PathTypeString
        {
            get { return PathType.ToString(); }
            set { PathType = (PathTypes)Enum.Parse(typeof(PathTypes), value); }
        }

        public string ReceiveModeString
        {
            get { return ReceiveMode.ToString(); }
            set { ReceiveMode = (PAReceiveModes)Enum.Parse(typeof(PAReceiveModes), value); }
        }

        /// <summary>
        /// True when the zone is of this rule's type (the First types only for the first zone of
        /// that kind in the weld) and its face angle, folded to 0..90, lies in the rule's range.
        /// </summary>
        public bool HandlesZone(WeldZone zone)
        {
            WeldZone.ZoneTypes[] types;
            bool? first = null;
            // Maps the rule's type to the weld zone types it covers. The value of first records
            // whether the zone must, or must not, be the first of its type.
            switch (ZoneType)
            {
                case ZoneTypes.Root: types = new[] { WeldZone.ZoneTypes.Root }; break;
                case ZoneTypes.HotPass: types = new[] { WeldZone.ZoneTypes.HotPass }; break;
                // Fills covers both fill and root-fill zones.
                case ZoneTypes.Fills: types = new[] { WeldZone.ZoneTypes.Fill, WeldZone.ZoneTypes.RootFill }; break;
                case ZoneTypes.UpperFill: types = new[] { WeldZone.ZoneTypes.UpperFill }; break;
                case ZoneTypes.FirstVolumetricRoot: types = new[] { WeldZone.ZoneTypes.VolumetricRoot }; first = true; break;
                case ZoneTypes.VolumetricRoots: types = new[] { WeldZone.ZoneTypes.VolumetricRoot }; first = false; break;
                case ZoneTypes.FirstVolumetric: types = new[] { WeldZone.ZoneTypes.Volumetric }; first = true; break;
                // Any other rule type matches volumetric zones that are not the first volumetric
                // zone.
                default: types = new[] { WeldZone.ZoneTypes.Volumetric }; first = false; break;
            }
            if (!types.Contains(zone.Type)) return false;
            if (first.HasValue)
            {
                // Being first is judged by name across every zone of the bevel, not only the zones
                // on this side.
                WeldZone firstZone = Document.SubjectPiece.AdvancedWeldBevel.Zones.FirstOrDefault(z => z.Type == zone.Type);
                // Passes only when being first matches the requirement. If no zone of that type is
                // found, the zone counts as not first.
                if ((firstZone != null && firstZone.Name == zone.Name) != first.Value) return false;
            }
            // Folds the face angle into 0..90 whatever its sign or direction: -120 gives 120 and
            // then 180-120 = 60, while 200 gives 20.
            double angle = Math.Abs(zone.Angle) % 180;
            if (angle > 90) angle = 180 - angle;
            // Both ends of the range are inclusive.
            return angle >= ZoneAngleRangeStart && angle <= ZoneAngleRangeEnd;
        }

        public ZonalSolverInstruction Clone()
        {
            // Every member is a value type or a nullable value, so the shallow copy shares nothing
            // with the source.
            return (ZonalSolverInstruction)MemberwiseClone();
        }

        public void XmlSave(XmlElement parent)
        {
            XmlElement node = parent.OwnerDocument.CreateElement("Instruction");
            node.AddAttribute("ZoneType", ZoneType);
            node.AddAttribute("ZoneAngleRangeStart", ZoneAngleRangeStart);
            node.AddAttribute("ZoneAngleRangeEnd", ZoneAngleRangeEnd);
            // Written only when set, so a perpendicular rule is loaded back as perpendicular.
            if (BeamAngleOptimal.HasValue) node.AddAttribute("BeamAngleOptimal", BeamAngleOptimal.Value);
            node.AddAttribute("BeamAngleMin", BeamAngleMin);
            node.AddAttribute("BeamAngleMax", BeamAngleMax);
            node.AddAttribute("BeamAperture", BeamAperture);
            node.AddAttribute("PathType", PathType);
            node.AddAttribute("ReceiveMode", ReceiveMode);
            node.AddAttribute("Gain", Gain);
            node.AddAttribute("GlobalGain", GlobalGain);
            node.AddAttribute("GateThreshold", GateThreshold);
            node.AddAttribute("ReflectorSize", ReflectorSize);
            node.AddAttribute("SizingCorrectionFactor", SizingCorrectionFactor);
            parent.AppendChild(node);
        }

        public static ZonalSolverInstruction XMLLoad(XmlElement node)
        {
            ZonalSolverInstruction i = new ZonalSolverInstruction();
            // Enum fields go through the string setters, with the fresh instance's values as
            // defaults.
            i.ZoneTypeString = node.GetAttributeString("ZoneType", i.ZoneType.ToString());
            i.ZoneAngleRangeStart = node.GetAttributeDouble("ZoneAngleRangeStart", i.ZoneAngleRangeStart);
            i.ZoneAngleRangeEnd = node.GetAttributeDouble("ZoneAngleRangeEnd", i.ZoneAngleRangeEnd);
            // Read only when the attribute exists; otherwise the optimum stays null and the rule
            // loads as perpendicular.
            if (node.AttributeExists("BeamAngleOptimal")) i.BeamAngleOptimal = node.GetAttributeDouble("BeamAngleOptimal");
            i.BeamAngleMin = node.GetAttributeDouble("BeamAngleMin", i.BeamAngleMin);
            i.BeamAngleMax = node.GetAttributeDouble("BeamAngleMax", i.BeamAngleMax);
            i.BeamAperture = node.GetAttributeInt("BeamAperture", i.BeamAperture);
            i.PathTypeString = node.GetAttributeString("PathType", i.PathType.ToString());
            i.ReceiveModeString = node.GetAttributeString("ReceiveMode", i.ReceiveMode.ToString());
            // The explicit fallbacks of 0, and 1 for the sizing factor, match the property
            // defaults.
            i.Gain = node.GetAttributeDouble("Gain", 0);
            i.GlobalGain = node.GetAttributeDouble("GlobalGain", 0);
            i.GateThreshold = node.GetAttributeDouble("GateThreshold", 0);
            i.ReflectorSize = node.GetAttributeDouble("ReflectorSize", 0);
            i.SizingCorrectionFactor = node.GetAttributeDouble("SizingCorrectionFactor", 1);
            return i;
        }
    }
}
