/*
 * Models a sectorial phased-array beamset, where one aperture centred at BeamCenter fires NumBeams
 * beams with refracted angles spread evenly from AngleMin to AngleMax. BeamAngle supplies each
 * beam's angle, and both RenderWedgeBeams and RenderToLayer draw every beam from that one shared
 * centre. Beam spread is judged at AngleMax. The XML methods add the angle range to the base
 * attributes, and parsing only acts on nodes tagged utBeamsetSectorial.
 */
using System.Linq;
using System.Xml;
using MiraRa;
using SYTAREX.Services;
using ZennoRia.Modules.FocalLaw;
using ZennoRia.UTObjects.PhasedArray;

namespace ZennoRia.PA
{
    /// <summary>
    /// One aperture swept through NumBeams refracted angles from AngleMin to AngleMax.
    /// </summary>
    public class PABeamsetSectorial : PABeamset
    {
        public double AngleMin = 40;
        public double AngleMax = 70;

        public PABeamsetSectorial() { }

        public PABeamsetSectorial(SubjectPiece theSubjectPiece, PAProbe theProbe) : base(theSubjectPiece, theProbe)
        {
            ApertureElements = 16;
            NumBeams = 31;
        }

        public override System.Drawing.Bitmap Glyph
        {
            get { return Properties.Resources.beamSectorial; }
        }

        public float BeamCenter
        {
            // The centre is fractional when the element count is even: StartElement 1 with 16
            // elements gives 1 + 15/2 = 8.5.
            get { return StartElement + (ApertureElements - 1) / 2F; }
        }

        /// <summary>
        /// Angle of beam i (0-based); evenly spaced, a single beam sits at AngleMin.
        /// </summary>
        public double BeamAngle(int i)
        {
            // The NumBeams < 2 guard avoids dividing by zero. With the defaults of 40° to 70° over
            // 31 beams the step is 30/30 = 1°, so beam 5 is at 45°.
            return NumBeams < 2 ? AngleMin : AngleMin + i * (AngleMax - AngleMin) / (NumBeams - 1);
        }

        public override double BeamSpreadPiece
        {
            // Spread is evaluated at the widest angle of the sector.
            get { return VelocityMode == VelocityModes.Shear ? BeamSpreadPieceShear(AngleMax) : BeamSpreadPieceCompress(AngleMax); }
        }

        public override string AutoLabel()
        {
            return $"Sectorial {AngleMin}°-{AngleMax}° {ModeLabel}";
        }

        public override bool IsValid()
        {
            // Besides the element range, a reversed angle range (AngleMin above AngleMax) also
            // makes the set invalid.
            return StartElement >= 1 && LastElementUsed <= Probe.Transducer.TotalElements && AngleMin <= AngleMax;
        }

        public override void FitToTransducer()
        {
            // LastElementUsed is re-read after each step, so each loop stops as soon as the
            // aperture fits. The aperture shrinks first, down to one element, and only then does
            // the start slide back towards element 1.
            int total = Probe.Transducer.TotalElements;
            while (LastElementUsed > total && ApertureElements > 1) ApertureElements--;
            while (LastElementUsed > total && StartElement > 1) StartElement--;
        }

        public override PABeamset Clone()
        {
            PABeamsetSectorial result = new PABeamsetSectorial(SubjectPiece, Probe);
            result.Copy(this);
            result.AngleMin = AngleMin;
            result.AngleMax = AngleMax;
            return result;
        }

        internal override IBeamForm NewBeamsetPropertiesForm()
        {
            return new frmBSLinear();
        }

        public override esgLayer RenderWedgeBeams(bool RenderBounds = false)
        {
            esgLayer result = new esgLayer("");
            esgPoint p0 = BeamOrigin(BeamCenter);
            for (int i = 0; i < NumBeams; i++)
            {
                // With RenderBounds set, only the first and last beams are drawn, which outlines
                // the sector.
                if (RenderBounds && i != 0 && i != NumBeams - 1) continue;
                // Each line is 1000 long from the shared origin. Its direction adds the probe base
                // angle to the wedge incidence angle for this beam's refracted angle, scales the
                // sum by Probe.Flip and offsets it by 270.
                esgLine l = new esgLine(p0, p0.Project(1000, 270 + (Probe.BaseAngle + AlphaAngle(BeamAngle(i))) * Probe.Flip));
                // The tag holds the 1-based beam number.
                l.TagObject = i + 1;
                result.Add(l);
            }
            return result;
        }

        public override void RenderToLayer(esgLayer Layer)
        {
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            // Every beam gets the same centre element, so only the angle differs from beam to
            // beam.
            RenderBeamFan(Layer, Enumerable.Repeat(BeamCenter, NumBeams).ToArray(), Enumerable.Range(0, NumBeams).Select(BeamAngle).ToArray());
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = BuildXMLBaseNode(doc);
            node.AddFirstAttribute("BeamsetType", "utBeamsetSectorial");
            node.AddAttribute("AngleMin", AngleMin);
            node.AddAttribute("AngleMax", AngleMax);
            return node;
        }

        public override void ParseXMLNode(XmlElement node)
        {
            // Nodes of any other beamset type are ignored and leave this object unchanged.
            if (string.Compare(node.GetAttribute("BeamsetType"), "utBeamsetSectorial") != 0) return;
            ParseXMLBaseNode(node);
            // A missing attribute keeps the current value.
            AngleMin = node.GetAttributeDouble("AngleMin", AngleMin);
            AngleMax = node.GetAttributeDouble("AngleMax", AngleMax);
        }
    }
}
