/*
 * Describes a linear phased-array scan in which each beam's aperture moves ElementStep elements
 * along the probe and its refracted angle changes linearly from AngleStart to AngleEnd.
 * LastElementUsed, TxElementUsage, IsValid and FitToTransducer all work from the same 1-based
 * StartElement, NumBeams, ElementStep and ApertureElements. BeamCenter and BeamAngle give each
 * beam's position and angle, and RenderToLayer hands these to the base fan renderer. Clone,
 * BuildXMLNode and ParseXMLNode carry the three spread fields on top of the base settings.
 */
using System.Drawing;
using System.Linq;
using System.Xml;
using MiraRa;
using SYTAREX.Services;
using ZennoRia.Modules.FocalLaw;
using ZennoRia.UTObjects.PhasedArray;

namespace ZennoRia.PA
{
    /// <summary>
    /// A linear scan whose refracted angle spreads from AngleStart on the first aperture to
    /// AngleEnd on the last (equal angles give a uniform linear scan).
    /// </summary>
    public class PABeamsetSpread : PABeamset
    {
        public int ElementStep = 1;
        public double AngleStart = 45;
        public double AngleEnd = 70;

        public PABeamsetSpread() { }

        public PABeamsetSpread(SubjectPiece theSubjectPiece, PAProbe theProbe) : base(theSubjectPiece, theProbe)
        {
            ApertureElements = 16;
            NumBeams = 8;
            BeamColorStart = Color.Orange;
        }

        public override Bitmap Glyph
        {
            get { return Properties.Resources.beamLinearSpread; }
        }

        public override int LastElementUsed
        {
            // Highest 1-based element touched: the last beam starts (NumBeams-1)*ElementStep after
            // StartElement and spans ApertureElements. For example, start 1, 8 beams, step 1 and
            // aperture 16 give 1+7+15 = 23.
            get { return (int)(StartElement + (NumBeams - 1) * ElementStep + ApertureElements - 1); }
        }

        public double BeamAngle(int i)
        {
            // Linear interpolation by beam index. With one beam the division by NumBeams-1 is
            // avoided and AngleStart is used. For example, 45 to 70 over 8 beams steps by 25/7,
            // about 3.57 degrees.
            return NumBeams < 2 ? AngleStart : AngleStart + i * (AngleEnd - AngleStart) / (NumBeams - 1);
        }

        public float BeamCenter(int i)
        {
            // Centre of beam i's aperture in element units, fractional for even apertures: start
            // 1, step 1 and aperture 16 give 8.5 for beam 0.
            return StartElement + i * ElementStep + (ApertureElements - 1) / 2F;
        }

        public override bool[] TxElementUsage
        {
            get
            {
                bool[] used = new bool[Probe.Transducer.TotalElements];
                for (int i = 0; i < NumBeams; i++)
                    for (int j = 0; j < ApertureElements; j++)
                    {
                        // StartElement is 1-based, so subtracting 1 turns it into the array index.
                        // Indices past the last element are skipped rather than written.
                        int e = (int)(StartElement - 1 + i * ElementStep + j);
                        if (e < used.Length) used[e] = true;
                    }
                return used;
            }
        }

        public override double BeamSpreadPiece
        {
            // Only AngleEnd feeds the spread calculation, which is chosen by shear or compression
            // velocity mode.
            get { return VelocityMode == VelocityModes.Shear ? BeamSpreadPieceShear(AngleEnd) : BeamSpreadPieceCompress(AngleEnd); }
        }

        public override string AutoLabel()
        {
            return $"Spread {AngleStart}°-{AngleEnd}° {ModeLabel}";
        }

        public override bool IsValid()
        {
            return StartElement >= 1 && LastElementUsed <= Probe.Transducer.TotalElements;
        }

        /// <summary>
        /// Fewer beams first, then a smaller aperture, then an earlier start.
        /// </summary>
        public override void FitToTransducer()
        {
            // Each loop stops as soon as the beamset fits or its quantity reaches 1. A later loop
            // only does work if the earlier shrink was not enough.
            int total = Probe.Transducer.TotalElements;
            while (LastElementUsed > total && NumBeams > 1) NumBeams--;
            while (LastElementUsed > total && ApertureElements > 1) ApertureElements--;
            while (LastElementUsed > total && StartElement > 1) StartElement--;
        }

        public override PABeamset Clone()
        {
            PABeamsetSpread result = new PABeamsetSpread(SubjectPiece, Probe);
            // Copy brings over the base settings; the spread-specific fields are then set one by
            // one.
            result.Copy(this);
            result.ElementStep = ElementStep;
            result.AngleStart = AngleStart;
            result.AngleEnd = AngleEnd;
            return result;
        }

        internal override IBeamForm NewBeamsetPropertiesForm()
        {
            return new frmBSLinear();
        }

        public override void RenderToLayer(esgLayer Layer)
        {
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            RenderBeamFan(Layer, Enumerable.Range(0, NumBeams).Select(BeamCenter).ToArray(), Enumerable.Range(0, NumBeams).Select(BeamAngle).ToArray());
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = BuildXMLBaseNode(doc);
            node.AddFirstAttribute("BeamsetType", "utBeamsetSpread");
            node.AddAttribute("ElementStep", ElementStep);
            node.AddAttribute("AngleStart", AngleStart);
            node.AddAttribute("AngleEnd", AngleEnd);
            return node;
        }

        public override void ParseXMLNode(XmlElement node)
        {
            // A node of another beamset type is ignored entirely, leaving this object unchanged.
            if (string.Compare(node.GetAttribute("BeamsetType"), "utBeamsetSpread") != 0) return;
            ParseXMLBaseNode(node);
            // Missing attributes fall back to the present values, so absent fields keep what the
            // object already holds.
            ElementStep = node.GetAttributeInt("ElementStep", ElementStep);
            AngleStart = node.GetAttributeDouble("AngleStart", AngleStart);
            AngleEnd = node.GetAttributeDouble("AngleEnd", AngleEnd);
        }
    }
}
