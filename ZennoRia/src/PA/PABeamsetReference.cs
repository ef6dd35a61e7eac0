/*
 * Models a reference beam that fires at one refracted angle from a single start element, and works
 * out its geometry from that angle. AlphaAngle, SurfaceDistance, VPathDistance and WeldRefAngle
 * each trace a fresh BeamTree through CalculateBeam, then read the compression or shear path
 * according to VelocityMode. RenderToLayer chooses the beam correction and passes it to
 * RenderToLayer2. That method traces the beam and adds it to the layer, then adds gate and focus
 * markers, crops the beam, and adds catch, dimension and element graphics in that order. The
 * dimension helpers all read the beam path's points 1 to 3. BuildXMLNode, ParseXMLNode and Clone
 * carry the fields declared here on top of the base beamset state.
 */
using ZennoRia.Controls;
using ZennoRia.UTObjects.PhasedArray;
using MiraRa;
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using SYTAREX.UI.Services;
using System.Drawing;
using ZennoRia.UTObjects;
using ZennoRia.Modules.FocalLaw;
using SYTAREX.Services;

namespace ZennoRia.PA
{
    public class PABeamsetReference : PABeamset
    {
        #region Variables

        /// <summary>
        /// Refracted angle in the test piece, in degrees, since AlphaAngle passes it through
        /// esgMath.Radians. It starts at 60 here, but ParseXMLNode falls back to 0 when the
        /// attribute is missing.
        /// </summary>
        public double RefractedAngle = 60;
        /// <summary>
        /// These flags choose which extra graphics RenderToLayer2 draws. BuildXMLNode saves them
        /// and Clone copies them.
        /// </summary>
        public bool ShowBeamExitWedgeDim;
        public bool ShowBeamExitWeldDim;
        public bool ShowSurfaceDistance;
        public bool ShowVPathDistance;
        public bool ShowSnells = false;
        public bool ShowTOF = false;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Leaves the probe, piece and base state unset, so RefractedAngle stays at 60 and the
        /// flags stay false until ParseXMLNode or a caller fills them.
        /// </summary>
        public PABeamsetReference() { }

        public PABeamsetReference(SubjectPiece theSubjectPiece, PAProbe theProbe)
            : base(theSubjectPiece, theProbe)
        {
            // A reference beamset has no aperture or beam count of its own. LastElementUsed is
            // just StartElement and TxElementUsage marks that one element.
            ApertureElements = 0;
            NumBeams = 0;
            BeamColorStart = Color.Purple;
        }

        #endregion Constructor

        #region Display Properties

        public override System.Drawing.Bitmap Glyph { get { return ZennoRia.Properties.Resources.beamReference; } }

        #endregion Display Properties

        #region Algorithm Data

        public override bool IsValid()
        {
            // Valid while the start element fits on the transducer, for example StartElement 64 on
            // a 64-element probe, but not 65.
            return (LastElementUsed <= Probe.Transducer.TotalElements);
        }

        /// <summary>
        /// Automatically position the beamset over
        /// the current transducer
        /// </summary>
        public override void FitToTransducer()
        {
            // Moves the start element down one step at a time until it fits. With StartElement 70
            // on 64 elements, it drops six times to 64. If it already fits, nothing changes.
            int NumElements = Probe.Transducer.TotalElements;
            if (LastElementUsed <= NumElements) return;
            while (StartElement > 1)
            {
                StartElement--;
                if (LastElementUsed <= NumElements) break;
            }
        }

        /// <summary>
        /// With RefractedAngle 60, the label reads "Reference 60° " followed by ModeLabel.
        /// </summary>
        public override string AutoLabel() { return $"Reference {RefractedAngle}° {ModeLabel}"; }
        /// <summary>
        /// Snell's law run backwards, sin(alpha) = ProbeVelocity · sin(refracted) / PieceVelocity.
        /// For example 2330·sin 60° / 3230 ≈ 0.625 gives about 38.7°. If the product exceeds
        /// PieceVelocity, the Asin argument passes 1 and Math.Asin returns NaN.
        /// </summary>
        public double AlphaAngle { get { return esgMath.Degrees(Math.Asin((Probe.Velocity * Math.Sin(esgMath.Radians(RefractedAngle))) / PieceVelocity)); } }

        public override int LastElementUsed { get { return (int)StartElement; } }
        /// <summary>
        /// Difference between the incident angle and the transducer angle. Taking the 38.7° above
        /// with a transducer at 36° gives a sweep of 2.7°.
        /// </summary>
        public double BeamSweep { get { return AlphaAngle - Probe.TransducerAngle; } }
        public double SurfaceDistance
        {
            get
            {
                // Traces a fixed 2 skips, whatever NumSkips is, so the path has enough points for
                // CalcSurfaceDistance, which returns 0 below four points.
                BeamTree beam = CalculateBeam(StartElement, 2, RefractedAngle, Probe.SidePosition);
                return CalcSurfaceDistance(beam);
            }
        }

        public double VPathDistance
        {
            get
            {
                // Traces NumSkips skips with no beam correction, then measures the first two legs
                // of the chosen path.
                BeamTree beam = CalculateBeam(StartElement, NumSkips, RefractedAngle, Probe.SidePosition);

                esgPolyline FirstBeam;
                if (VelocityMode == VelocityModes.Compression) FirstBeam = beam.GetCompressBeamPath();
                else FirstBeam = beam.GetShearBeamPath();

                return CalcVPathDistance(FirstBeam);
            }
        }
        public double WeldRefAngle
        {
            get
            {
                // Traces the beam, then finds the first of its lines that meets the weld geometry
                // in a private ray-trace scene. It returns that line's angle relative to the weld
                // face, minus 90. The result can be negative, for example 120 gives 30 and 60
                // gives -30. It returns 0 when the beam has no lines or nothing is hit.
                BeamTree beam = CalculateBeam(StartElement, NumSkips, RefractedAngle, Probe.SidePosition);

                esgRayTrace trace = new esgRayTrace();
                // The scene holds only the weld geometry, with every graphic in it marked
                // Reflective before it is handed to the tracer.
                esgLayer layer = new esgLayer("");
                layer.Add(Document.SubjectPiece.WeldGeometry, PolylineAddMode.Add);
                foreach (esgGraphic g in layer)
                {
                    g.Reflective = true;
                }
                trace._layerScene = layer;

                esgLine[] lines = beam.Lines();
                if (lines == null) return 0;

                // Lines are tested in beam order, and the first hit wins, so later legs are never
                // considered once an earlier one meets the weld.
                foreach (esgLine l in lines)
                {
                    esgGraphic closestGraphic; esgPoint closestPoint; esgLine closestLine;
                    bool ReflectedRay;
                    if (trace.LocateClosestIntersectGeometry(l, out closestGraphic, out closestPoint, out closestLine, out ReflectedRay))
                        return l.RelativeAngle(closestLine) - 90;
                }
                return 0;
            }
        }
        public string WeldRefPart
        {
            get
            {
                // An even NumSkips picks a Cap string and an odd one a Root string, while
                // WedgeMirrored picks Right over Left. For example, NumSkips 1 on an unmirrored
                // wedge gives the Left Root string.
                if (Probe.WedgeMirrored) return (NumSkips % 2 == 0) ? StaticLocalization.GetLocalizedString("$1131 Right Cap")
                                 : StaticLocalization.GetLocalizedString("$1132 Right Root");
                else return (NumSkips % 2 == 0) ? StaticLocalization.GetLocalizedString("$1129 Left Cap")
                                              : StaticLocalization.GetLocalizedString("$1130 Left Root");
            }
        }
        /// <summary>
        /// Dividing by 25.4 gives inches when the distance is in millimetres, so 50.8 becomes 2.0.
        /// </summary>
        public double SurfaceDistanceIN { get { return SurfaceDistance / 25.4f; } }
        public double VPathDistanceIN { get { return VPathDistance / 25.4f; } }

        #endregion Algorithm Data

        #region Forms

        /// <summary>
        /// Properties form
        /// </summary>
        /// <returns>A new instance of the dialog</returns>
        internal override IBeamForm NewBeamsetPropertiesForm() { return new frmBSReference(); }
        #endregion

        #region Rendering

        public override bool[] TxElementUsage
        {
            get
            {
                // The array is sized to the transducer. The first NumBeams entries are set, and
                // then the start element, which is 1-based, is marked at index StartElement - 1.
                // For example, StartElement 5 with NumBeams 0 marks only index 4.
                int TotalElements = Probe.Transducer.TotalElements;
                bool[] used = new bool[TotalElements];
                for (int i = 0; i < NumBeams; i++)
                {
                    used[i] = true;
                }
                int startIndex = (int)StartElement - 1;
                // The bounds check keeps a start element of 0 or one past the transducer from
                // indexing outside the array.
                if (startIndex >= 0 && startIndex < TotalElements) used[startIndex] = true;
                return used;
            }
        }
        public override Bitmap RenderElementUsage(int Width = 400, int Height = 60, int Scale = 1)
        {
            return ElementUsageRenderer.RenderUsage(Width, Height, Scale, Probe.Transducer.TotalElements, StartElement);
        }
        public override void RenderToLayer(esgLayer Layer)
        {
            #region Determine Beam Corrections

            // When the beamset is hidden, nothing is drawn and no correction is computed.
            if (!DisplayOnDrawing) return;

            FocalLawFinder flFinder;
            BeamCorrection correction;
            GetDefaultFinderAndBeamCorrection(Layer, out flFinder, out correction);
            // For a high-temperature wedge the beam is drawn twice: a faint pass (alpha 50) with
            // the correction toward the transducer, then a full-opacity pass with the correction
            // away from it.
            if (Controller.MODULE_HighTemp && Probe.RenderHighTemp && Probe.Wedge.HighTempWedgeObject != null)
            {
                RenderToLayer2(Layer, flFinder.ToTransducerBeamCorrection, 50);
                RenderToLayer2(Layer, flFinder.FromTransducerBeamCorrection);
            }
            else RenderToLayer2(Layer, correction);
            #endregion
        }

        public void RenderToLayer2(esgLayer Layer, BeamCorrection correction, int Alpha = 255)
        {
            // This repeats the visibility test for direct callers, but lets
            // Controller.IgnoreRenderVisibility force drawing of a hidden beamset.
            if ((!DisplayOnDrawing) && !Controller.IgnoreRenderVisibility) return;

            #region Determine Focus

            // The focus reference line is built first and kept in _lineFocusReference, because the
            // focus marker added later is positioned against it.
            _lineFocusReference = Probe.ConstructFocusReferenceLine(FocusType, FocusLength);

            #endregion

            #region Calculate Beam

            // This sets shared state on the controller's ray-trace service before CalculateBeam
            // runs, and it stays set after this method returns. With IgnoreWeld on, geometry
            // tagged "WeldBevel" is excluded; otherwise nothing is.
            Controller.srvRayTrace.ExcludeGeometryTag = (IgnoreWeld) ? "WeldBevel" : "";

            // Area cropping traces a fixed 8 skips and leaves CropBeam to cut the beam back. Every
            // other crop type traces only NumSkips skips.
            int LastSkip = (BeamCropType == CroppingTypeEnum.Area) ? 8 : NumSkips;

            BeamTree beam = CalculateBeam(StartElement, LastSkip, RefractedAngle, Probe.SidePosition, correction);
            beam.ShowTOFLabel = ShowTOF;
            // BeamColorStart is given the requested alpha, so the faint high-temperature pass and
            // the normal pass share one colour.
            beam.Color = Color.FromArgb(Alpha, BeamColorStart); ;

            bool ProbeHasWedge = Probe.HasWedge;

            #endregion

            #region BeamTree
            // The beam goes on the layer before its markers, crop and catch are applied.
            Layer.Add(beam);
            #endregion

            #region Gate / Focus Markers

            //Add Gate Marker
            if (GateShow)
                beam.EnableGateMarker(GateStart, GateLength, ProbeHasWedge, Controller.Options.GateColor);

            //Add Focus Marker
            if (this.FocusType != FocusTypes.None)
                beam.EnableFocusMarker((FocusMarker)this.FocusType, FocusLength, _lineFocusReference, ProbeHasWedge, Controller.Options.FocalPointColor);

            #endregion

            #region Crop Beam

            // IgnoreFirstBeam is set just before CropBeam, so the crop is done with it on.
            beam.IgnoreFirstBeam = true;
            CropBeam(beam);

            #endregion

            #region Catch Beam

            if (ShowCatch)
            {
                ProbeBase catchProbe;
                double catchAngle;
                esgPoint catchIntersect, catchEdge;
                // The catch results returned through the out parameters are not used here;
                // CatchBeam receives the layer.
                Controller.srvBeam.CatchBeam(Probe, beam, false, Layer, out catchProbe, out catchAngle, out catchIntersect, out catchEdge);
            }

            #endregion

            #region Dimension

            esgPolyline FirstBeam;
            // The dimensions use the mode's path from the cropped beam, which may differ from the
            // uncropped trace that SurfaceDistance and VPathDistance measure.
            if (VelocityMode == VelocityModes.Compression) FirstBeam = beam.GetCompressBeamPath();
            else FirstBeam = beam.GetShearBeamPath();


            // Surface Distance
            if (ShowSurfaceDistance) AddDimSurfaceDistance(Layer, FirstBeam);
            // The V-path dimension returns early unless the path has at least four points, and the
            // surface dimension needs three.
            if (ShowVPathDistance) AddDimVPathDistance(Layer, FirstBeam);
            if (ShowWeldRefAngle) RenderWeldRefAngle(Layer, FirstBeam);
            if (ShowBeamExitWedgeDim) AddDimBeamExitWedge(Layer, FirstBeam);
            if (ShowBeamExitWeldDim) AddDimBeamExitWeld(Layer, FirstBeam);
            // The Snell chart is drawn for the current VelocityMode only.
            if (ShowSnells) beam.AddSnellsChartToLayer(Layer, VelocityMode);

            #endregion

            #region Display Elements

            if (ShowElements)
            {
                // Elements are numbered from 1 to TotalElements inclusive, the same numbering
                // StartElement uses.
                for (int e = 1; e < Probe.Transducer.TotalElements + 1; e++)
                {
                    esgPoint p1 = BeamOrigin(e);
                    esgLine l = new esgLine(p1, p1);
                    // The marker direction flips once for a mirrored probe and once for a reversed
                    // transducer. When both are set, the flips cancel and the offset stays at
                    // +0.5.
                    double offset = .5;
                    if (Probe.Mirrored) offset *= -1;
                    if (Probe.Transducer.TransducerReversed) offset *= -1;
                    l.Extend(offset);

                    // Turning the short line by 90 minus the baseline angle about its start sets
                    // the rectangle's length along the element. The rectangle is ElementWidth wide
                    // and ElementPassiveWidth deep.
                    l.Rotate(l.Start, 90 - Probe.Transducer.TransducerBaseline().Angle, ArcDirections.CCW);
                    esgRectangle2 rectMarker = new esgRectangle2(Color.Transparent, 1, l.Start, l.End, Probe.Transducer.ElementWidth);

                    rectMarker.ExtrudeDepth = Probe.Transducer.ElementPassiveWidth;
                    rectMarker.ExtrudeZ = Probe.SidePosition;
                    rectMarker.ExtrudeFrom = ExtrudeFromModes.Wedge;
                    rectMarker.ExtrudeTransformMode = ExtrudeTransformMode.AffectContour;
                    // The element that fires the reference beam is filled blue, and every other
                    // element silver.
                    if (StartElement == e) rectMarker.FillStyle = new System.Drawing.SolidBrush(Color.Blue);
                    else rectMarker.FillStyle = new System.Drawing.SolidBrush(Color.Silver);

                    Layer.Add(rectMarker);

                }
            }
            #endregion
        }

        private void RenderWeldRefAngle(esgLayer Layer, esgPolyline FirstBeam)
        {
            esgText dim;
            // RayPosition is not used later in this method.
            esgPoint RayPosition = FirstBeam.LastSegment().PercentAlongLine(.70f);
            esgPolyline RefLine = FirstBeam;

            esgRayTrace trace = new esgRayTrace();
            esgLayer layer = new esgLayer("");
            // This builds the same weld-only reflective scene as WeldRefAngle; a change to one
            // should be mirrored in the other.
            layer.Add(Document.SubjectPiece.WeldGeometry, PolylineAddMode.Add);
            foreach (esgGraphic g in layer)
            {
                g.Reflective = true;
            }
            trace._layerScene = layer;

            // Walks the beam's lines and stops at the first one that meets the weld geometry. It
            // writes the angle at the hit point, as an absolute value, so 55 and 125 both show
            // 35.0°. It then adds a horizontal dimension from the beam exit (point 1) to the hit's
            // X, at the exit's Y.
            foreach (esgLine l in RefLine.Lines())
            {
                esgGraphic closestGraphic; esgPoint closestPoint; esgLine closestLine;
                bool ReflectedRay;
                if (trace.LocateClosestIntersectGeometry(l, out closestGraphic, out closestPoint, out closestLine, out ReflectedRay))
                {
                    dim = new esgText(Controller.Options.DimensionTextColor, closestPoint.X, closestPoint.Y, Math.Abs(l.RelativeAngle(closestLine) - 90).ToString("0.0°"), TextAlignmentEnum.MiddleRight);
                    dim.Scale = 0.8f;
                    Layer.Add(dim);

                    Common.AddStandardDimension(Layer, RefLine.Points[1].X, RefLine.Points[1].Y, closestPoint.X, RefLine.Points[1].Y, 5, "");
                    break;
                }
            }
        }

        protected void AddDimSurfaceDistance(esgLayer Layer, esgPolyline FirstBeam)
        {
            // With exactly three points the dimension ends at point 2; with four or more it ends
            // at point 3.
            if (FirstBeam.Points.Count < 3) return;

            int index = 3;
            if (FirstBeam.Points.Count < 4) index = 2;

            // For axial pieces, PinOD and PinID draw an arc around IDODCenter from the beam exit
            // to the end point. They differ only in handle side (-6 or +6) and text alignment, and
            // Mirrored switches the arc direction to Right.
            if (SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode == ProbePinModes.PinOD)
            {
                esgArcDimension dim = new esgArcDimension(new System.Drawing.Pen(Controller.Options.DimensionLineColor), SubjectPiece.IDODCenter, FirstBeam.Points[1], FirstBeam.Points[index]) { TextColor = Controller.Options.DimensionTextColor };
                if (Probe.Mirrored) dim.Direction = ArcDirections.Right;
                dim.HandleHeight = -6;
                dim.Alignment = TextAlignmentEnum.MiddleCenter;
                Layer.Add(dim);
            }
            else if (SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode == ProbePinModes.PinID)
            {
                esgArcDimension dim = new esgArcDimension(new System.Drawing.Pen(Controller.Options.DimensionLineColor), SubjectPiece.IDODCenter, FirstBeam.Points[1], FirstBeam.Points[index]) { TextColor = Controller.Options.DimensionTextColor };
                ;
                if (Probe.Mirrored) dim.Direction = ArcDirections.Right;
                dim.HandleHeight = 6;
                dim.Alignment = TextAlignmentEnum.BottomRight;
                Layer.Add(dim);
            }
            else
            {
                // On other pieces, a straight dimension runs from the exit point to the end
                // point's X at Y 0. It is turned 180° unless the probe is mirrored, which flips it
                // to the other side.
                esgDimension dim = new esgDimension(FirstBeam.Points[1], new esgPoint(FirstBeam.Points[index].X, 0), 0, 0.8f, "") { LineStyle = new System.Drawing.Pen(Controller.Options.DimensionLineColor), TextColor = Controller.Options.DimensionTextColor };
                dim.TextScale = 0.8f;
                dim.BarHeight = 3;
                if (!Probe.Mirrored)
                    dim.Rotate(dim.Center, 180, ArcDirections.CCW);
                Layer.Add(dim);
            }
        }

        protected void AddDimVPathDistance(esgLayer Layer, esgPolyline FirstBeam)
        {
            // Points 1, 2 and 3 form the V: front OD, back OD and front ID, as the local names
            // call them.
            if (FirstBeam.Points.Count < 4) return;

            esgPoint triangleFrontOD = FirstBeam.Points[1];
            esgPoint triangleBackOD = FirstBeam.Points[2];
            esgPoint triangleFrontID = FirstBeam.Points[3];
            int offset = 7;
            int vpathOffset = 5;
            int textoffset = vpathOffset;

            // The offsets start at 7 for the ticks, 5 for the dimension line and 5 for the text.
            // PinOD negates all three, giving -7, -5 and -5. PinID keeps 7 and 5 but moves the
            // text out to 9.
            if (SubjectPiece.PieceMode == PieceTypeEnum.Axial && ((Probe.PinMode == ProbePinModes.PinOD) || (Probe.PinMode == ProbePinModes.PinID)))
            {
                if (Probe.PinMode == ProbePinModes.PinOD)
                {
                    offset = -offset;
                    vpathOffset = -vpathOffset;
                    textoffset = -textoffset;
                }
                else if (Probe.PinMode == ProbePinModes.PinID)
                    textoffset = vpathOffset + 4;
                esgPoint pCenter = Document.SubjectPiece.IDODCenter;
                double centerToTriangleFrontOD = pCenter.Distance(triangleFrontOD);

                // The ticks are projected radially from IDODCenter. Both use the radius of point 1
                // plus the offset, so the two tick ends lie on one arc even though point 3 sits at
                // a different radius.
                esgLine lineFrontT1 = new esgLine(Controller.Options.DimensionLineColor, 1, triangleFrontOD, pCenter.Project(centerToTriangleFrontOD + offset, pCenter.Angle(triangleFrontOD)));
                esgLine lineFrontT2 = new esgLine(Controller.Options.DimensionLineColor, 1, triangleFrontID, pCenter.Project(centerToTriangleFrontOD + offset, pCenter.Angle(triangleFrontID)));
                Layer.Add(lineFrontT1);
                Layer.Add(lineFrontT2);

                // p1 and p3 use point 1's radius, while p2 uses point 2's own radius, each pushed
                // out by vpathOffset.
                esgPoint p1 = pCenter.Project(centerToTriangleFrontOD + vpathOffset, pCenter.Angle(triangleFrontOD));
                esgPoint p2 = pCenter.Project(pCenter.Distance(triangleBackOD) + vpathOffset, pCenter.Angle(triangleBackOD));
                esgPoint p3 = pCenter.Project(centerToTriangleFrontOD + vpathOffset, pCenter.Angle(triangleFrontID));
                esgPolyDimension dim = new esgPolyDimension(Controller.Options.DimensionLineColor, 1, new esgPoint[] { p1, p2, p3 });
                // A text scale of 0 hides the poly-dimension's own text; the single label added
                // below carries the value.
                dim.TextScale = 0f;
                Layer.Add(dim);
            }
            else
            {
                // Flat pieces always use the negated offsets (-7, -5, -5), so the ticks and the V
                // are drawn shifted by those amounts in Y.
                offset = -offset;
                vpathOffset = -vpathOffset;
                textoffset = -textoffset;

                esgLine lineFrontT1 = new esgLine(Controller.Options.DimensionLineColor, 1, triangleFrontOD, new esgPoint(triangleFrontOD.X, triangleFrontOD.Y + offset));
                esgLine lineFrontT2 = new esgLine(Controller.Options.DimensionLineColor, 1, triangleFrontID, new esgPoint(triangleFrontID.X, triangleFrontID.Y + offset));
                Layer.Add(lineFrontT1);
                Layer.Add(lineFrontT2);

                esgPoint p1 = new esgPoint(triangleFrontOD.X, triangleFrontOD.Y + vpathOffset);
                esgPoint p2 = new esgPoint(triangleBackOD.X, triangleBackOD.Y + vpathOffset);
                esgPoint p3 = new esgPoint(triangleFrontID.X, triangleFrontID.Y + vpathOffset);
                esgPolyDimension dim = new esgPolyDimension(Controller.Options.DimensionLineColor, 1, new esgPoint[] { p1, p2, p3 });
                dim.TextScale = 0f;
                Layer.Add(dim);
            }

            // The label repeats CalcVPathDistance on the same path and is centred on point 2,
            // shifted by textoffset.
            string text = "Vpath Distance = " + Common.FormatMeasurement(CalcVPathDistance(FirstBeam));
            double centerX = FirstBeam.Points[2].X;
            double centerY = FirstBeam.Points[2].Y + textoffset;
            Layer.Add(new esgText(Controller.Options.DimensionTextColor, centerX, centerY, text, TextAlignmentEnum.MiddleCenter, 0d, 0.8f));
        }

        protected void AddDimBeamExitWedge(esgLayer Layer, esgPolyline FirstBeam)
        {
            // Probes without a wedge get no beam-exit-to-wedge dimension.
            if (!Probe.HasWedge) return;

            //Dimension arc (probe center)
            esgPoint pCenter = SubjectPiece.IDODCenter;
            esgPoint point1 = FirstBeam.Points[1];
            esgPoint point2 = new esgPoint(Probe.FrontPositionWithOffset, point1.Y);

            if (SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode == ProbePinModes.PinOD)
            {
                // Here PinOD uses handle +6 with BottomRight alignment and PinID uses -6 with
                // MiddleCenter, the reverse of AddDimSurfaceDistance.
                esgArcDimension dim = new esgArcDimension(new System.Drawing.Pen(Controller.Options.DimensionLineColor), pCenter, point1, Probe.Wedge.PointFrontBottom) { TextColor = Controller.Options.DimensionTextColor };
                if (Probe.Mirrored) dim.Direction = ArcDirections.Right;
                dim.HandleHeight = 6;
                dim.Alignment = TextAlignmentEnum.BottomRight;
                Layer.Add(dim);
            }
            else if (SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode == ProbePinModes.PinID)
            {
                esgArcDimension dim = new esgArcDimension(new System.Drawing.Pen(Controller.Options.DimensionLineColor), SubjectPiece.IDODCenter, FirstBeam.Points[1], Probe.Wedge.PointFrontBottom) { TextColor = Controller.Options.DimensionTextColor };
                if (Probe.Mirrored) dim.Direction = ArcDirections.Right;
                dim.HandleHeight = -6;
                dim.Alignment = TextAlignmentEnum.MiddleCenter;
                Layer.Add(dim);
            }
            else
            {
                //Dimension arc (linear offset as beam exits front of wedge)
                double Distance = -Math.Abs(point1.X - point2.X);

                // A vertical witness line runs from the beam exit to Y 9, then both ends are
                // raised by 6 before the arrowed line is built between them.
                Layer.Add(new esgLine(Controller.Options.DimensionLineColor, 1, point1, new esgPoint(point1.X, 9)));

                point1.Y += 6;
                point2.Y += 6;

                esgLine dimension = new esgLine(point1, point2);
                dimension.LineStyle = new Pen(Controller.Options.DimensionLineColor, 1);
                dimension.LineStyle.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                dimension.LineStyle.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                Layer.Add(dimension);

                point1 = dimension.Center;
                esgText dimText = new esgText(Controller.Options.DimensionTextColor, point1.X, point1.Y, Common.FormatMeasurement(Distance), TextAlignmentEnum.MiddleCenter);
                dimText.Scale = 0.8f;
                Layer.Add(dimText);
            }
        }

        protected void AddDimBeamExitWeld(esgLayer Layer, esgPolyline FirstBeam)
        {
            esgPoint a = FirstBeam.Points[1];
            esgPoint a2 = new esgPoint();
            esgPoint pCenter = SubjectPiece.IDODCenter;

            if (SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode == ProbePinModes.PinOD)
            {
                double r = Document.SubjectPiece.OD / 2;
                // For axial pieces, the arc ends at the point at radius OD/2 (PinOD) or ID/2
                // (PinID), at 90° from IDODCenter.
                esgArcDimension dim = new esgArcDimension(new System.Drawing.Pen(Controller.Options.DimensionLineColor), pCenter, FirstBeam.Points[1], pCenter.Project(r, 90)) { TextColor = Controller.Options.DimensionTextColor };
                if (Probe.Mirrored) dim.Direction = ArcDirections.Right;
                dim.HandleHeight = -6;
                dim.Alignment = TextAlignmentEnum.MiddleCenter;
                Layer.Add(dim);
            }
            else if (SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode == ProbePinModes.PinID)
            {
                double r = Document.SubjectPiece.ID / 2;
                esgArcDimension dim = new esgArcDimension(new System.Drawing.Pen(Controller.Options.DimensionLineColor), SubjectPiece.IDODCenter, FirstBeam.Points[1], pCenter.Project(r, 90)) { TextColor = Controller.Options.DimensionTextColor };
                if (Probe.Mirrored) dim.Direction = ArcDirections.Right;
                dim.HandleHeight = 6;
                dim.Alignment = TextAlignmentEnum.BottomRight;
                Layer.Add(dim);
            }
            else
            {
                double Distance = Math.Abs(a.X - a2.X);
                // On other pieces, a standard dimension runs from the beam exit to a
                // default-constructed esgPoint, with offset 10 and text scale 0.8. The Distance
                // value above is not passed to it.
                Common.AddStandardDimension(Layer, a, a2, 10, 0.8f, "");
            }
        }
        #endregion
        #region Support Methods
        protected double CalcSurfaceDistance(BeamTree beamTree)
        {
            esgPolyline FirstBeam;
            // This picks the compression or shear path in the same way as VPathDistance and
            // RenderToLayer2.
            if (VelocityMode == VelocityModes.Compression) FirstBeam = beamTree.GetCompressBeamPath();
            else FirstBeam = beamTree.GetShearBeamPath();

            return CalcSurfaceDistance(FirstBeam);
        }

        protected double CalcSurfaceDistance(esgPolyline FirstBeam)
        {
            // This is the straight-line distance from point 1 to point 3, so points (10,0) and
            // (40,0) give 30. Paths with fewer than four points give 0.
            if (FirstBeam.Points.Count < 4) return 0;
            esgPoint Focus = FirstBeam.Points[1];
            esgPoint ReflectPoint = FirstBeam.Points[3];
            return Focus.Distance(ReflectPoint);
        }
        protected double CalcVPathDistance(esgPolyline FirstBeam)
        {
            try
            {
                // Adds segments 1 and 2, the down leg and the return leg, so lengths 25 and 25
                // give 50. It returns 0 for fewer than two segments, and any exception thrown
                // while reading the segments also returns 0.
                int i = 1;
                if (FirstBeam.NumSegments < 2) return 0;
                return FirstBeam.Segment(i).Length + FirstBeam.Segment(i + 1).Length;
            }
            catch { return 0; }
        }
        #endregion Support Methods

        #region XML

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = BuildXMLBaseNode(doc);
            // The type marker goes in as the first attribute, and ParseXMLNode checks it before
            // reading anything else.
            node.AddFirstAttribute("BeamsetType", "utBeamsetReference");
            node.AddAttribute("RefractedAngle", RefractedAngle);
            node.AddAttribute("ShowSurfaceDistance", ShowSurfaceDistance);
            node.AddAttribute("ShowVPathDistance", ShowVPathDistance);
            node.AddAttribute("ShowBeamExitWedgeDim", ShowBeamExitWedgeDim);
            node.AddAttribute("ShowBeamExitWeldDim", ShowBeamExitWeldDim);
            node.AddAttribute("ShowSnells", ShowSnells);
            node.AddAttribute("ShowTOF", ShowTOF);
            return node;
        }

        public override void ParseXMLNode(XmlElement node)
        {
            // A node with any other BeamsetType is ignored and the object is left unchanged.
            // Missing attributes set RefractedAngle to 0 and each flag to false.
            if (string.Compare(node.GetAttribute("BeamsetType"), "utBeamsetReference") != 0) return;
            ParseXMLBaseNode(node);
            RefractedAngle = node.GetAttributeDouble("RefractedAngle", 0);
            ShowSurfaceDistance = node.GetAttributeBool("ShowSurfaceDistance", false);
            ShowVPathDistance = node.GetAttributeBool("ShowVPathDistance", false);
            ShowBeamExitWedgeDim = node.GetAttributeBool("ShowBeamExitWedgeDim", false);
            ShowBeamExitWeldDim = node.GetAttributeBool("ShowBeamExitWeldDim", false);
            ShowSnells = node.GetAttributeBool("ShowSnells", false);
            ShowTOF = node.GetAttributeBool("ShowTOF", false);
        }

        #endregion

        #region ICloneable

        public override PABeamset Clone()
        {
            // The constructor's defaults are applied first, then Copy brings over the base state
            // from the source, and finally the fields declared here are set one by one. A new
            // field needs adding here as well as to the XML methods.
            PABeamsetReference clone = new PABeamsetReference(SubjectPiece, Probe);
            clone.Copy(this);
            clone.RefractedAngle = RefractedAngle;
            clone.ShowBeamExitWedgeDim = ShowBeamExitWedgeDim;
            clone.ShowBeamExitWeldDim = ShowBeamExitWeldDim;
            clone.ShowSurfaceDistance = ShowSurfaceDistance;
            clone.ShowVPathDistance = ShowVPathDistance;
            clone.ShowSnells = ShowSnells;
            clone.ShowTOF = ShowTOF;
            return clone;
        }
        #endregion ICloneable
    }
}
