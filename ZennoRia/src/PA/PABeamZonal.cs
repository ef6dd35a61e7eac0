/*
 * Adds zone-specific settings to a targetted beamset: zone name, rotary position, gate reflect
 * flag, usage, gains, gate threshold, reflector size, sizing correction factor and a list of
 * presentations. Clone, BuildXMLNode and ParseXMLNode each handle the inherited settings first,
 * through Copy or the base calls, and then these fields. A new field therefore has to be added to
 * all three. The presentations round-trip through a single attribute that holds their names joined
 * by a comma and a space.
 */
using System.Collections.Generic;
using System.Xml;
using SYTAREX.Services;

namespace ZennoRia.PA
{
    /// <summary>
    /// One beam of a zonal beamset, aimed at one weld zone; its gate, gain and presentation
    /// settings come from the solver's instruction.
    /// </summary>
    public class PABeamZonal : PABeamsetTargetted
    {
        /// <summary>
        /// Leaves SubjectPiece and Probe unassigned, so anything that reads Probe, such as
        /// ValidateElements, needs them set first.
        /// </summary>
        public PABeamZonal() { }

        public PABeamZonal(SubjectPiece theSubjectPiece, PAProbe theProbe) : base(theSubjectPiece, theProbe) { }

        public string ZoneName { get; set; } = "";
        public double RotaryPosition { get; set; }
        public bool GateReflect { get; set; }
        public string Usage { get; set; } = "";
        public double Gain { get; set; }
        public double GlobalGain { get; set; }
        public double GateThreshold { get; set; }
        public double ReflectorSize { get; set; }
        public double SizingCorrectionFactor { get; set; }
        /// <summary>
        /// Starts as an empty list, and ParseXMLNode replaces it with a new list, so it is not null
        /// after construction or parsing.
        /// </summary>
        public List<Presentations> BeamPresentations { get; set; } = new List<Presentations>();

        public override PABeamset Clone()
        {
            // The clone shares the same SubjectPiece and Probe objects as this beam.
            PABeamZonal result = new PABeamZonal(SubjectPiece, Probe);
            // Copy brings over the settings shared by every beamset type; the lines after it add
            // the zonal ones.
            result.Copy(this);
            result.ZoneName = ZoneName;
            result.RotaryPosition = RotaryPosition;
            result.GateReflect = GateReflect;
            result.Usage = Usage;
            result.Gain = Gain;
            result.GlobalGain = GlobalGain;
            result.GateThreshold = GateThreshold;
            result.ReflectorSize = ReflectorSize;
            result.SizingCorrectionFactor = SizingCorrectionFactor;
            // A new list, so adding to or removing from the clone's presentations leaves this
            // beam's list unchanged.
            result.BeamPresentations = new List<Presentations>(BeamPresentations);
            return result;
        }

        /// <summary>
        /// The transmit aperture, and outside pulse-echo the receive aperture, must lie on the
        /// transducer.
        /// </summary>
        public override bool ValidateElements(bool ShowMessage)
        {
            if (!base.ValidateElements(ShowMessage)) return false;
            // Pulse-echo has no separate receive aperture, and CatchElements is 0 while either
            // catch bound is 0, so neither case has a receive range to check.
            if (ReceiveMode == PAReceiveModes.PulseEcho || CatchElements == 0) return true;
            // With a 64-element transducer, a catch range of 33..64 passes and 33..65 fails.
            return CatchElementStart >= 1 && CatchElementEnd <= Probe.Transducer.TotalElements;
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = base.BuildXMLNode(doc);
            node.AddAttribute("ZoneName", ZoneName);
            node.AddAttribute("RotaryPosition", RotaryPosition);
            node.AddAttribute("GateReflect", GateReflect);
            node.AddAttribute("Usage", Usage);
            node.AddAttribute("Gain", Gain);
            node.AddAttribute("GlobalGain", GlobalGain);
            node.AddAttribute("GateThreshold", GateThreshold);
            node.AddAttribute("ReflectorSize", ReflectorSize);
            node.AddAttribute("SizingCorrectionFactor", SizingCorrectionFactor);
            // The enum names are joined with ", ", for example two presentations become "A, B"; an
            // empty list writes an empty string.
            node.AddAttribute("Presentations", string.Join(", ", BeamPresentations));
            return node;
        }

        public override void ParseXMLNode(XmlElement node)
        {
            base.ParseXMLNode(node);
            // A missing attribute sets the field to empty, 0 or false here, rather than keeping
            // the current value.
            ZoneName = node.GetAttributeString("ZoneName", "");
            RotaryPosition = node.GetAttributeDouble("RotaryPosition", 0);
            GateReflect = node.GetAttributeBool("GateReflect", false);
            Usage = node.GetAttributeString("Usage", "");
            Gain = node.GetAttributeDouble("Gain", 0);
            GlobalGain = node.GetAttributeDouble("GlobalGain", 0);
            GateThreshold = node.GetAttributeDouble("GateThreshold", 0);
            ReflectorSize = node.GetAttributeDouble("ReflectorSize", 0);
            SizingCorrectionFactor = node.GetAttributeDouble("SizingCorrectionFactor", 0);
            // A new list, so parsing replaces the presentations rather than appending to those
            // already held.
            BeamPresentations = new List<Presentations>();
            // The separator matches the one in BuildXMLNode; RemoveEmptyEntries makes an empty or
            // missing attribute yield no items.
            foreach (string item in node.GetAttributeString("Presentations", "").Split(new[] { ", " }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                Presentations p;
                // A name that is not a Presentations member is dropped silently; this TryParse
                // overload is case-sensitive and also accepts numeric strings.
                if (System.Enum.TryParse(item, out p)) BeamPresentations.Add(p);
            }
        }
    }
}
