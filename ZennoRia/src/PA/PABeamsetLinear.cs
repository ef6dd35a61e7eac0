/*
 * Models a linear phased-array beamset, in which every beam uses the same refracted angle and
 * fires from an aperture of ApertureElements elements. Each beam's aperture is shifted ElementStep
 * elements further along the transducer, starting at StartElement, with element numbers counting
 * from 1. The geometry properties derive the element ranges from these values, and FitToTransducer
 * shrinks the values until the last element used fits on the transducer. RenderToLayer chooses the
 * beam corrections and calls RenderToLayer2, which generates all beams in parallel into the shared
 * cp array. RenderToLayer2 then builds the PABeam list, the catch-probe element ranges and the
 * element glyphs, in that order.
 */
using MiraRa;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml;
using SYTAREX.Services;

namespace ZennoRia.PA
{
    public class PABeamsetLinear : PABeamset
    {
        /// <summary>
        /// Both are set by RenderToLayer2 before beams are processed; the temp layer collects
        /// center beams and spread, and is copied to the main layer afterwards.
        /// </summary>
        private esgLayer _tempLayer;
        private esgLayer _mainLayer;

        public PABeamsetLinear() { }

        public PABeamsetLinear(SubjectPiece theSubjectPiece, PAProbe theProbe) : base(theSubjectPiece, theProbe) 
        {
            // These defaults are applied only by this constructor; the parameterless one keeps
            // whatever the base class sets.
            ApertureElements = 16;
            NumBeams = 4;
        }

        public override PABeamset Clone()
        {
            PABeamsetLinear result = new PABeamsetLinear(SubjectPiece, Probe);
            // RefractedAngle and ElementStep belong to this class, so they are copied separately
            // after the base settings.
            result.Copy(this);
            result.RefractedAngle = RefractedAngle;
            result.ElementStep = ElementStep;
            return result;
        }

        public override string AutoLabel()
        {
            return $"Linear {RefractedAngle}° {ModeLabel}";
        }

        public override System.Drawing.Bitmap Glyph
        {
            get { return Properties.Resources.beamLinear; }
        }

        public override bool IsValid()
        {
            // A beamset is valid only when its highest used element exists on the transducer.
            return LastElementUsed <= Probe.Transducer.TotalElements;
        }

        public override void FitToTransducer()
        {
            int total = Probe.Transducer.TotalElements;
            // The beam count is reduced first, then the aperture, then the start element, and each
            // loop stops as soon as everything fits. Example with 20 elements, start 1, step 4,
            // aperture 16 and 4 beams: LastElementUsed is 28, then 24 with 3 beams, then 20 with 2
            // beams, so the method returns there.
            if (LastElementUsed <= total)
                return;
            while (NumBeams > 1)
            {
                NumBeams--;
                if (LastElementUsed <= total)
                    return;
            }
            while (ApertureElements > 1)
            {
                ApertureElements--;
                if (LastElementUsed <= total)
                    return;
            }
            while ((StartElement > 1))
            {
                StartElement--;
                if (LastElementUsed <= total)
                    return;
            }
        }

        public double AlphaAngle
        {
            get
            {
                return base.AlphaAngle(RefractedAngle);
            }
        }

        public double BeamSweep
        {
            get
            {
                return AlphaAngle - Probe.TransducerAngle;
            }
        }

        public override int LastElementUsed
        {
            get
            {
                // Example: start 1, step 1, 4 beams and aperture 16 give 1 + 3 + 15 = 19.
                return (int)(StartElement + ((NumBeams - 1) * ElementStep) + ApertureElements - 1);
            }
        }

        public double FirstBeamCenter
        {
            get
            {
                // The 2F divisor keeps the half element, so an aperture of 16 starting at element
                // 1 centers on 8.5.
                return StartElement + (ApertureElements - 1) / 2F;
            }
        }

        public double LasttBeamCenter
        {
            get
            {
                // With start 1, step 1, 4 beams and aperture 16, this gives 1 + 3 + 7.5 = 11.5.
                return StartElement + ((NumBeams - 1) * ElementStep) + (ApertureElements - 1) / 2F;
            }
        }

        public override double BeamSpreadPiece => (VelocityMode == VelocityModes.Shear)
                    ? BeamSpreadPieceShear(RefractedAngle)
                    : BeamSpreadPieceCompress(RefractedAngle);

        public override bool[] TxElementUsage
        {
            get
            {
                int total = Probe.Transducer.TotalElements;
                bool[] result = new bool[total];
                for (int i = 0; i < NumBeams; i++)
                    for (int j = 0; j < ApertureElements; j++)
                    {
                        // Converts the 1-based element number to a 0-based index; indices past the
                        // transducer end are skipped, and overlapping apertures set the same
                        // flags.
                        int e = (int)(StartElement - 1 + (i * ElementStep) + j);
                        if (e < result.Length)
                            result[e] = true;
                    }
                return result;
            }
        }

        public override bool[] RxElementUsage
        {
            get
            {
                if (!ShowCatch) return new bool[0];
                // Both bounds are 0 after RenderToLayer2 resets them and no catch range has been
                // found.
                if ((CatchElementStart == 0) && (CatchElementEnd == 0)) return new bool[0];
                int total = Probe.Transducer.TotalElements;
                bool[] result = new bool[total];
                for (int i = 1; i <= total; i++)
                {
                    // The catch range is inclusive at both ends.
                    result[i - 1] = (i >= CatchElementStart) && (i <= CatchElementEnd);
                }
                return result;
            }
        }

        internal override UTObjects.PhasedArray.IBeamForm NewBeamsetPropertiesForm()
        {
            return new frmBSLinear();
        }

        public override esgLayer RenderWedgeBeams(bool RenderBounds = false)
        {
            esgLayer result = new esgLayer("");

            for (int i = 0; i < NumBeams; i++)
            {
                // In bounds mode only the first and last beams are drawn; a single beam is drawn
                // because it is index 0.
                if (RenderBounds && (i != 0))
                    if (i != (NumBeams - 1))
                        continue;
                float elm = StartElement + i * ElementStep + (ApertureElements - 1) / 2F;
                // The base angle plus the alpha angle is mirrored by Flip and measured from 270
                // degrees; TagObject stores the 1-based beam number.
                double lineAngle = 270 + (Probe.BaseAngle + base.AlphaAngle(RefractedAngle)) * Probe.Flip;
                esgPoint p0 = BeamOrigin(elm);
                esgLine l0 = new esgLine(p0, p0.Project(1000, lineAngle));
                l0.TagObject = i + 1;
                result.Add(l0);
            }
            return result;
        }

        public override void RenderToLayer(esgLayer Layer)
        {
            if (!DisplayOnDrawing) return;

            Modules.FocalLaw.FocalLawFinder module;
            BeamCorrection beamCorrection;
            GetDefaultFinderAndBeamCorrection(Layer, out module, out beamCorrection);

            // The high-temperature case draws two passes: a faint pass (alpha 50) using the
            // to-transducer correction and an opaque pass using the from-transducer correction.
            if (Controller.MODULE_HighTemp && Probe.RenderHighTemp && Probe.Wedge.HighTempWedgeObject != null)
            {
                RenderToLayer2(Layer, module.ToTransducerBeamCorrection, 50);
                RenderToLayer2(Layer, module.FromTransducerBeamCorrection);
            }
            else
            {
                RenderToLayer2(Layer, beamCorrection);
            }
        }

        public void RenderToLayer2(esgLayer Layer, BeamCorrection correction, int Alpha = 255)
        {
            cp = null;

            SetWedgeFlipCorrection(Probe.Flip);

            // RenderToLayer already checks DisplayOnDrawing, so this check matters only for direct
            // callers; IgnoreRenderVisibility overrides it.
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            esgLayer result = new esgLayer("");

            _lineFocusReference = Probe.ConstructFocusReferenceLine(FocusType, FocusLength);

            // This sets state on the shared ray-trace service, which later clones inherit.
            Controller.srvRayTrace.ExcludeGeometryTag = IgnoreWeld ? "WeldBevel" : "";

            try
            {
                // cp, beamClrs and colorData must exist before Parallel.For, because each
                // GenerateBeam writes cp[index] and reads beamClrs[index]. Each iteration writes
                // only its own slot and uses its own ray-trace clone.
                cp = new BeamTree[NumBeams];
                beamClrs = ColorSpectrum.BlendColors(BeamColorStart, BeamColorEnd, NumBeams);
                colorData = Controller.Options.GetColorArray();

                _tempLayer = result;
                _mainLayer = Layer;

                // The alarm bounds are reset to the opposite extremes, so the first value compared
                // against each one replaces it.
                _maxAlarmValue = double.MinValue;
                _minAlarmValue = double.MaxValue;

                Parallel.For(0, NumBeams, i => GenerateBeam(Controller.srvRayTrace.CloneForParallelRayTrace(), i, correction));

                // Parallel.For returns only after every beam has finished, so all of cp is
                // populated or null at this point.
                OnCalculatedValuesChanged();

                Beams = new List<PABeam>();
                // The catch range is cleared here, and CalculateCatchElements widens it again from
                // 0 for each caught beam.
                CatchProbeID = null;
                CatchElementStart = 0;
                CatchElementEnd = 0;

                for (int i = 0; i < NumBeams; i++)
                {
                    // Beams that failed to generate are skipped, so Beams can hold fewer
                    // entries than NumBeams and its indices then no longer match beam numbers.
                    if (cp[i] != null)
                    {
                        // Applies the requested alpha while keeping the beam's RGB color.
                        cp[i].LineStyle.Color = System.Drawing.Color.FromArgb(Alpha, cp[i].LineStyle.Color);
                        if (ShowCenterBeams) _tempLayer.Add(cp[i]);

                        PABeam teraBeam = new PABeam();
                        teraBeam.StartElement = (int)(StartElement + i * ElementStep);
                        teraBeam.ApertureElements = ApertureElements;
                        teraBeam.RefractedAngle = RefractedAngle;
                        teraBeam.LastRenderedBeamTree = cp[i];
                        Beams.Add(teraBeam);

                        if (ShowCatch)
                        {
                            double catchAngle;
                            esgPoint catchFace;
                            esgPoint arcPoint;
                            // The piece velocity is set on the shared beam service before each
                            // catch search.
                            Controller.srvBeam.VelocityPiece = PieceVelocity;
                            UTObjects.ProbeBase fnd;
                            Controller.srvBeam.CatchBeam(Probe, cp[i], false, _mainLayer, out fnd, out catchAngle, out catchFace, out arcPoint);

                            teraBeam.CatchAngle = catchAngle;
                            // Only phased-array catch probes get catch element ranges and catch
                            // delays.
                            if (fnd is PAProbe)
                            {
                                CalculateCatchElements(teraBeam, (PAProbe)fnd, catchFace);
                                CalculateBeamCatchDelays(teraBeam, Layer, (PAProbe)fnd, this, teraBeam.LastRenderedBeamTree.GetBeamNodePathFromBeamset(VelocityMode), catchFace, arcPoint);

                            }
                        }
                    }
                }

                // A linear beamset has a single angle, so the spread uses it as both the lower and
                // upper bound.
                RenderBeamSpread(_tempLayer, RefractedAngle, RefractedAngle);

                // Element rectangles are added after this copy, directly to Layer.
                result.CopyGraphicsToLayer(Layer);

                if (ShowElements)
                {
                    for (int i = 1; i < (Probe.Transducer.TotalElements + 1); i++)
                    {
                        esgPoint p0 = BeamOrigin(i);
                        // create perpendicular line segment to indicate element(s)
                        esgLine linx = new esgLine(p0, p0);   // vertical line segment
                        // extend length of the line to the probe element size
                        double ext = 0.5;
                        // Mirroring and transducer reversal each flip the tick direction, so when
                        // both apply they cancel out.
                        if (Probe.Mirrored) ext *= -1;
                        if (Probe.Transducer.TransducerReversed) ext *= -1;
                        linx.Extend(ext);
                        // rotate to be 90 degrees from the probe axis
                        linx.Rotate(linx.Start, 90 - (Probe.Transducer.TransducerBaseline().Angle), ArcDirections.CCW);
                        esgRectangle2 rect = new esgRectangle2(System.Drawing.Color.Transparent, 1f, linx.Start, linx.End, Probe.Transducer.ElementWidth);
                        rect.ExtrudeDepth = Probe.Transducer.ElementPassiveWidth;
                        rect.ExtrudeZ = Probe.SidePosition;
                        rect.ExtrudeFrom = ExtrudeFromModes.Vertical;
                        rect.ExtrudeTransformMode = ExtrudeTransformMode.ExtrudeAroundLine;
                        // Transmitting elements are filled blue and unused elements silver.
                        rect.FillStyle = TxElementUsage[i - 1] ? new System.Drawing.SolidBrush(System.Drawing.Color.Blue) : new System.Drawing.SolidBrush(System.Drawing.Color.Silver);
                        Layer.Add(rect);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is only printed to debug output, so Layer may keep graphics that
                // were added before the failure.
                System.Diagnostics.Debug.Print(ex.Message);
            }
        }

        internal void CalculateCatchElements(PABeam beam, PAProbe catchProbe, esgPoint catchIntersectPoint)
        {
            int catchStart = 0;
            int catchEnd = 0;
            if (!ShowCatch)
                return;
            if (catchProbe == null)
                return;
            if (catchIntersectPoint.IsValid)
            {
                PATransducer catchTx = catchProbe.Transducer;
                esgLine xdLine = catchTx.TransducerBaseline();
                // The intersection must lie on the transducer baseline within a tolerance of 0.1;
                // otherwise nothing is updated.
                if (!xdLine.OnLine(ref catchIntersectPoint, 0.1f))
                {
                    return;
                }
                // Inverting the line makes the distance count from element 1 when the transducer
                // is reversed.
                if (catchTx.TransducerReversed)
                    xdLine.Invert();
                double catchDist = catchIntersectPoint.Distance(xdLine.Start) + catchTx.ElementWidth;
                catchDist -= (UsedAperture / 2);
                // Example: distance 12, element width 0.5, UsedAperture 9.6 and pitch 0.6 give
                // catchDist 7.7, and round(7.45 / 0.6 + 1) = 13; with an aperture of 16, catchEnd
                // is 28.
                catchStart = (int)Math.Round(((catchDist - (catchTx.ElementWidth / 2)) / catchTx.ElementPitch) + 1);
                catchEnd = catchStart + ApertureElements - 1;
            }
            // When the intersection point is invalid, both values are 0 beforehand, so the result
            // is start 1 and end 0.
            catchStart = Math.Max(1, catchStart);
            catchEnd = Math.Min(catchProbe.Transducer.TotalElements, catchEnd);

            beam.CatchProbeID = catchProbe.ID;
            beam.CatchElementStart = catchStart;
            beam.CatchElementEnd = catchEnd;

            CatchProbeID = catchProbe.ID;
            // A beamset bound of 0 means it is unset; otherwise the bounds grow to the union of
            // all beams' ranges.
            if (CatchElementStart == 0)
                CatchElementStart = catchStart;
            else
                CatchElementStart = Math.Min(CatchElementStart, catchStart);

            if (CatchElementEnd == 0)
                CatchElementEnd = catchEnd;
            else
                CatchElementEnd = Math.Max(CatchElementEnd, catchEnd);

        }

        private void GenerateBeam(esgRayTrace rayTrace, int index, BeamCorrection correction)
        {
            // Same fractional aperture center as in RenderWedgeBeams, evaluated for this beam
            // index.
            float elm = StartElement + index * ElementStep + (ApertureElements - 1) / 2F;
            cp[index] = GenerateBeam(rayTrace, elm, RefractedAngle, beamClrs[index], correction);
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement result = BuildXMLBaseNode(doc);
            // The type attribute goes first, and ParseXMLNode checks it to ignore nodes of any
            // other beamset type.
            result.AddFirstAttribute("BeamsetType", "utBeamsetLinear");
            result.AddAttribute("RefractedAngle", RefractedAngle);
            result.AddAttribute("ElementStep", ElementStep);
            result.AddAttribute("ZoneName", ZoneName);

            return result;
        }

        public override void ParseXMLNode(XmlElement node)
        {
            if (string.Compare(node.GetAttribute("BeamsetType"), "utBeamsetLinear") != 0)
                return;

            ParseXMLBaseNode(node);
            // Missing attributes read as 0 (or an empty zone name), not the field initializers of
            // 60 and 1.
            RefractedAngle = node.GetAttributeFloat("RefractedAngle", 0);
            ElementStep = node.GetAttributeInt("ElementStep", 0);
            ZoneName = node.GetAttributeString("ZoneName", "");
        }

        public string ZoneName = "";
        public int ElementStep = 1;
        public double RefractedAngle = 60;
    }
}
