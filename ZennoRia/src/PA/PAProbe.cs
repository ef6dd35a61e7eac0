/*
 * Models a phased-array probe as a wedge plus a transducer on the shared ProbeBase, and owns the
 * list of beamsets fired from it. Lifecycle, bounds, calculation and readout-unit calls go first
 * to the base and then to each beamset in list order. XML round-trips as a "Probe" element with a
 * Wedge child, a Transducer child and one child per beamset. Geometry such as BaseAngle and
 * FirstElementPoint is derived from Document.SubjectPiece: on an axial piece pinned to the OD or
 * ID, front position is treated as arc length around that circle. Several drawing methods
 * temporarily zero the probe's pose and restore it, and beamset rendering installs the wedge
 * damper as the ray tracer's only blocker for the duration of the render.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml;
using ZennoRia.UTObjects;
using MiraRa;
using SYTAREX;
using SYTAREX.Services;
using SYTAREX.UI;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;

namespace ZennoRia.PA
{
    /// <summary>
    /// Stores its wedge and transducer in the ProbeBase fields, and exposes them through the typed
    /// Wedge and Transducer properties.
    /// </summary>
    public class PAProbe : ProbeBase
    {
        /// <summary>
        /// Owned by the probe. Clone and parse set each beamset's Probe to this instance, and
        /// Delete and Dispose delete every entry before clearing the list.
        /// </summary>
        public List<PABeamset> Beamsets = new List<PABeamset>();

        /// <summary>
        /// Builds a wedge and a transducer bound to this probe, so the typed casts in Wedge and
        /// Transducer hold. Document.SubjectPiece is read here, so a subject piece must be
        /// reachable whenever a probe is constructed, including inside ClonePAProbe.
        /// </summary>
        public PAProbe()
        {
            Wedge = new PAWedge(this);
            Transducer = new PATransducer(this);
            Name = StaticLocalization.GetLocalizedString("$1708 PA Probe");
            // Alpha 20 of 255 gives a mostly transparent blue fill.
            Wedge.FillColor = Color.FromArgb(20, Color.Blue);
            Transducer.FillColor = Color.FromArgb(20, Color.Blue);
            // On an axial piece a new probe starts pinned to the outer surface. Otherwise it keeps
            // whatever pin mode ProbeBase sets.
            if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial)
                PinMode = ProbePinModes.PinOD;
        }

        /// <summary>
        /// Fits every beamset to the current transducer. Bounds are refreshed after each fit, so
        /// they are computed from the fitted parameters.
        /// </summary>
        public void MakeBeamsetsFitTransducer()
        {
            foreach (var b in Beamsets)
            {
                b.FitToTransducer();
                b.UpdateParameterBounds();
            }
        }

        /// <summary>
        /// Runs base disposal first and then deletes the beamsets; Delete uses the opposite order.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            foreach (var b in Beamsets)
                b.Delete();
            Beamsets.Clear();
        }

        /// <summary>
        /// Beamsets are deleted and the list emptied before the base probe is deleted.
        /// </summary>
        public override void Delete()
        {
            foreach (var b in Beamsets)
                b.Delete();
            Beamsets.Clear();
            base.Delete();
        }

        /// <summary>
        /// Full copy, including deep-cloned beamsets.
        /// </summary>
        public override ProbeBase Clone()
        {
            return ClonePAProbe();
        }
        /// <summary>
        /// The constructor's fresh wedge and transducer are replaced by clones of this probe's
        /// parts. Their back-references are then pointed at the new probe, so edits to the copy do
        /// not reach this one. Passing copyBeamsets false gives a geometry-only copy, which
        /// GetBackBottomTransformMatrix uses.
        /// </summary>
        public PAProbe ClonePAProbe(bool copyBeamsets = true)
        {
            var retVal = new PAProbe();
            retVal.Wedge = Wedge.Clone();
            retVal.Wedge.Probe = retVal;
            retVal.Transducer = Transducer.Clone();
            retVal.Transducer._Probe = retVal;
            retVal.Copy(this, copyBeamsets);
            return retVal;
        }
        /// <summary>
        /// Beamsets are appended to whatever the target already holds; existing entries are not
        /// cleared.
        /// </summary>
        public virtual void Copy(PAProbe Source, bool copyBeamsets = true)
        {
            base.Copy(Source);
            if (copyBeamsets) CloneBeamsets(Source);
        }
        /// <summary>
        /// Each clone is re-parented to this probe before it is added, keeping Probe consistent
        /// with list ownership.
        /// </summary>
        private void CloneBeamsets(PAProbe Source)
        {
            foreach (var b in Source.Beamsets)
            {
                var newBeam = b.Clone();
                newBeam.Probe = this;
                Beamsets.Add(newBeam);
            }
        }

        /// <summary>
        /// Serialises to an element named "Probe"; ParseXMLNode reads the same layout back.
        /// </summary>
        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            var node = doc.CreateElement("Probe");
            PopulateXMLNode(node);
            return node;
        }
        /// <summary>
        /// Order of output: the Type="PA" attribute, then the base attributes, then Wedge, then
        /// Transducer, then one element per beamset in list order.
        /// </summary>
        protected override void PopulateXMLNode(XmlElement node)
        {
            node.AddAttribute("Type", "PA");
            base.PopulateXMLNode(node);
            node.AppendChild(Wedge.BuildXMLNode(node.OwnerDocument));
            node.AppendChild(Transducer.BuildXMLNode(node.OwnerDocument));
            XmlElement beamsetNode;
            foreach (PABeamset b in Beamsets)
            {
                beamsetNode = b.BuildXMLNode(node.OwnerDocument);
                node.AppendChild(beamsetNode);
            }
        }
        /// <summary>
        /// Any exception from the base parse is swallowed, so the wedge, transducer and beamsets
        /// still load. A Type attribute other than "PA" stops parsing after the base fields, while
        /// a missing Type is treated as PA. Child element names match "Beamset" case-insensitively,
        /// but the BeamsetType values are compared case-sensitively. Unknown types are skipped
        /// without error, and parsed beamsets are appended to the existing list.
        /// </summary>
        public override void ParseXMLNode(XmlElement node)
        {
            try { base.ParseXMLNode(node); }
            catch { }
            if (node.AttributeExists("Type"))
                if (node.Attributes["Type"].Value != "PA") return;
            Wedge.ParseXMLNode(node.FindNode("Wedge"));
            Transducer.ParseXMLNode(node.FindNode("Transducer"));
            foreach (XmlElement item in node.ChildNodes)
                if (string.Compare(item.Name, "Beamset", true) == 0)
                {
                    // Debug.Print is conditional on DEBUG, so release builds emit nothing here.
                    System.Diagnostics.Debug.Print(item.GetAttribute("BeamsetType"));
                    if (string.Compare(item.GetAttribute("BeamsetType"), "utBeamsetLinear") == 0)
                    {
                        // Each beamset is constructed against the current subject piece and this
                        // probe before it parses its own element.
                        var bLinear = new PABeamsetLinear(Document.SubjectPiece, this);
                        bLinear.ParseXMLNode(item);
                        Beamsets.Add(bLinear);
                    }
                    else if (string.Compare(item.GetAttribute("BeamsetType"), "utBeamsetSpread") == 0)
                    {
                        var bSpread = new PABeamsetSpread(Document.SubjectPiece, this);
                        bSpread.ParseXMLNode(item);
                        Beamsets.Add(bSpread);
                    }
                    else if (string.Compare(item.GetAttribute("BeamsetType"), "utBeamsetSectorial") == 0)
                    {
                        var bSectorial = new PABeamsetSectorial(Document.SubjectPiece, this);
                        bSectorial.ParseXMLNode(item);
                        Beamsets.Add(bSectorial);
                    }
                    else if (string.Compare(item.GetAttribute("BeamsetType"), "utBeamsetReference") == 0)
                    {
                        var bReference = new PABeamsetReference(Document.SubjectPiece, this);
                        bReference.ParseXMLNode(item);
                        Beamsets.Add(bReference);
                    }
                    else if (string.Compare(item.GetAttribute("BeamsetType"), "utBeamsetSingle") == 0)
                    {
                        var bSingle = new PABeamsetSingle(Document.SubjectPiece, this);
                        bSingle.ParseXMLNode(item);
                        Beamsets.Add(bSingle);
                    }
                    else if (string.Compare(item.GetAttribute("BeamsetType"), "utBeamsetFMC") == 0)
                    {
                        var bFMC = new PABeamsetFMC(Document.SubjectPiece, this);
                        bFMC.ParseXMLNode(item);
                        Beamsets.Add(bFMC);
                    }
                    else if (string.Compare(item.GetAttribute("BeamsetType"), "utBeamsetZonal") == 0 && Controller.MODULE_Zonal)
                    {
                        var bZonal = new PABeamsetZonal(Document.SubjectPiece, this);
                        bZonal.ParseXMLNode(item);
                        Beamsets.Add(bZonal);
                    }
                }
        }

        /// <summary>
        /// Draws the wedge in side and front view, the transducer baseline and the wedge
        /// measurements at a neutral pose: zero offset angle, zero front Y and front position,
        /// unpinned and not mirrored. DisableUpdates is raised while the pose is changed and
        /// lowered only after the saved values are written back. Nothing is drawn without a wedge.
        /// </summary>
        public override void RenderPreview(esgLayer Layer)
        {
            if (HasWedge)
            {
                DisableUpdates = true;
                var BaseAngle = OffsetAngle;
                var BaseY = FrontY;
                var BaseX = FrontPosition;
                var BasePin = PinMode;
                var BaseMirror = Mirrored;
                OffsetAngle = 0;
                FrontY = 0;
                FrontPosition = 0;
                PinMode = ProbePinModes.PinNone;
                Mirrored = false;
                Wedge.RenderSideView(Layer);
                Wedge.RenderFrontView(Layer);
                Transducer.AddTransducerBaseLineToLayer(Layer);
                Wedge.AddWedgeDimensionsToLayer(Layer, PAWedge.WedgeLabelEnum.Measurents);
                OffsetAngle = BaseAngle;
                FrontY = BaseY;
                FrontPosition = BaseX;
                PinMode = BasePin;
                Mirrored = BaseMirror;
                DisableUpdates = false;
            }
        }
        /// <summary>
        /// Returns early when the probe is hidden, unless the controller ignores render visibility.
        /// Simple draws only the wedge outline and transducer baseline, with no labels, part
        /// numbers or dimensions.
        /// </summary>
        public override void RenderSideView(esgLayer Layer, bool Simple = false)
        {
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            if (HasWedge)
            {
                Wedge.RenderSideView(Layer);
                if (!Simple)
                {
                    if (ShowDimsWedge)
                        Wedge.AddWedgeDimensionsToLayer(Layer, PAWedge.WedgeLabelEnum.Measurents);
                    if (ShowWedgePartNumber)
                        Wedge.AddPartNumberToLayer(Layer);
                }
            }
            Transducer.AddTransducerBaseLineToLayer(Layer);
            if (!Simple)
            {
                if (ShowProbeLabel)
                    AddProbeLabelToLayer(Layer);
                if (ShowTransducerPartNumber)
                    Transducer.AddPartNumberToLayer(Layer);
                if (ShowDimPosition)
                    AddFrontPositionDimensionsToLayer(Layer);
            }
        }
        /// <summary>
        /// Follows the same visibility rule as the side view, but has no simple mode.
        /// </summary>
        public override void RenderTopView(esgLayer Layer)
        {
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            if (HasWedge)
            {
                Wedge.RenderTopView(Layer);
                if (ShowDimsWedge)
                    Wedge.AddWedgeDimensionsTopView(Layer, PAWedge.WedgeLabelEnum.Measurents);
            }
            Transducer.RenderTopView(Layer);
            if (ShowProbeLabel)
                AddProbeLabelTopView(Layer);
            if (ShowDimPosition)
                AddFrontPositionDimensionsTopView(Layer);
        }
        /// <summary>
        /// Flip sets the side of the front the wedge lies on, and ID pinning reverses it. Example:
        /// front at 10, wedge length 4, Flip 1 gives X = 8; ID pinned gives X = 12.
        /// </summary>
        public void AddProbeLabelTopView(esgLayer Layer)
        {
            if (HasWedge)
            {
                int Factor = Flip;
                if (IsIDPinned) Factor = -Factor;
                var X = FrontPositionWithOffset - Wedge.Length / 2f * Factor;
                Layer.Add(new esgText(Controller.Options.LabelTextColor, X, SidePosition, Name, TextAlignmentEnum.MiddleCenter));
            }
            else
            {
                // With no wedge, the label is centred on the transducer's top-view outline.
                var line = Transducer.TopViewOutline();
                var pnt = line.Center;
                Layer.Add(new esgText(Controller.Options.LabelTextColor, pnt.X, pnt.Y, Name, TextAlignmentEnum.MiddleCenter));
            }
        }
        /// <summary>
        /// Draws a horizontal dimension from the piece index to the probe front at the probe's side
        /// position. Its sign is shown negative unless the probe is mirrored.
        /// </summary>
        public void AddFrontPositionDimensionsTopView(esgLayer Layer)
        {
            var dim = Common.AddStandardDimension(Layer, new esgPoint(Document.SubjectPiece.Index, SidePosition), new esgPoint(FrontPositionWithOffset, SidePosition), 0, 0.5f, "");
            dim.NegativeValue = !Mirrored;
        }
        /// <summary>
        /// The text is rotated with the probe by BaseAngle times Flip. With a wedge it sits at the
        /// wedge's front-top point; otherwise it sits 15 units out along the perpendicular from the
        /// baseline centre.
        /// </summary>
        public void AddProbeLabelToLayer(esgLayer Layer)
        {
            string label = Name;
            esgPoint pnt = new esgPoint();
            var aln = TextAlignmentEnum.BottomRight;
            var ang = BaseAngle * Flip;
            if (HasWedge)
            {
                pnt = Wedge.PointFrontTop;
                if (WedgeMirrored) aln = TextAlignmentEnum.BottomLeft;
                // The temperature suffix appears only when a high-temperature wedge is used for
                // back-tracing and RenderHighTemp is on.
                if (Wedge.HighTempWedgeObject != null && Wedge.HighTempWedgeObject.useForBackTrace && RenderHighTemp)
                    label += string.Format("(Air: {0}C, Piece: {1}C)",
                        Wedge.HighTempWedgeObject.HighTempProperties.AirTemperature,
                        Wedge.HighTempWedgeObject.HighTempProperties.PieceTemperature);
            }
            else
            {
                pnt = Transducer.TransducerBaseline().Center.Project(15, ang + 90);
                aln = TextAlignmentEnum.BottomCenter;
            }
            // On the inner surface the text turns half a turn and anchors by its top edge, so it
            // sits on the opposite side of its anchor point.
            if (IsIDPinned)
            {
                ang -= 180;
                aln = TextAlignmentEnum.TopLeft;
                if (HasWedge && WedgeMirrored)
                    aln = TextAlignmentEnum.TopRight;
                else if (!HasWedge)
                    aln = TextAlignmentEnum.TopCenter;
            }
            var txt = new esgText(Controller.Options.LabelTextColor, pnt.X, pnt.Y, label, aln, ang);
            Layer.Add(txt);
        }
        /// <summary>
        /// For an axial piece pinned to the OD or ID, the distance is an arc dimension about the
        /// piece centre, from the index point on that surface to the wedge front-bottom point. The
        /// offset is 7 outward for the OD and -7 for the ID. Other cases use a straight dimension
        /// along Y = 0. When the front lies at or before the index, the endpoints are swapped and
        /// the value is flagged negative.
        /// </summary>
        public void AddFrontPositionDimensionsToLayer(esgLayer Layer)
        {
            var pnt1 = Document.SubjectPiece.IDODCenter;
            var Pnt2 = Document.SubjectPiece.PointODIndex;
            var Pnt21 = Document.SubjectPiece.PointIDIndex;
            var Pnt3 = Wedge.PointFrontBottom;
            var Index = Document.SubjectPiece.Index;
            if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && PinMode == ProbePinModes.PinOD)
            {
                if (FrontPositionWithOffset > Index)
                {
                    var dim = Common.AddArcDimension(Layer, pnt1, Pnt2, Pnt3, 7f);
                    dim.Alignment = TextAlignmentEnum.BottomCenter;
                    dim.FillStyle = null;
                }
                else
                {
                    var dim = Common.AddArcDimension(Layer, pnt1, Pnt3, Pnt2, 7f);
                    dim.NegativeValue = true;
                    dim.Alignment = TextAlignmentEnum.BottomCenter;
                    dim.FillStyle = null;
                }
            }
            else if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && PinMode == ProbePinModes.PinID)
            {
                if (FrontPositionWithOffset > Index)
                {
                    var dim = Common.AddArcDimension(Layer, pnt1, Pnt21, Pnt3, -7f);
                    dim.Alignment = TextAlignmentEnum.TopCenter;
                    dim.FillStyle = null;
                }
                else
                {
                    var dim = Common.AddArcDimension(Layer, pnt1, Pnt3, Pnt21, -7f);
                    dim.NegativeValue = true;
                    dim.Alignment = TextAlignmentEnum.TopCenter;
                    dim.FillStyle = null;
                }
            }
            else
            {
                if (FrontPositionWithOffset > Index)
                    Common.AddStandardDimension(Layer, Index, 0, FrontPositionWithOffset, 0, 7, "");
                else
                {
                    var dim = Common.AddStandardDimension(Layer, FrontPositionWithOffset, 0, Index, 0, 7, "");
                    dim.NegativeValue = true;
                }
            }
        }

        /// <summary>
        /// The casts rely on the ProbeBase fields holding PA types, which the constructor and
        /// ClonePAProbe ensure.
        /// </summary>
        public PATransducer Transducer { get { return (PATransducer)_Transducer; } set { _Transducer = value; } }
        public PAWedge Wedge { get { return (PAWedge)_Wedge; } set { _Wedge = value; } }
        /// <summary>
        /// An unpinned probe subtracts its offset angle; a pinned one ignores it. Example:
        /// unpinned, offset 5, wedge angle 30 gives 25; pinned gives 30.
        /// </summary>
        public float TransducerAngle
        {
            get
            {
                float retVal = 0;
                if (PinMode == ProbePinModes.PinNone)
                    retVal -= OffsetAngle;
                if (HasWedge)
                    retVal += Wedge.Angle;
                return retVal;
            }
        }
        /// <summary>
        /// The transducer's height above the surface is FrontY plus the wedge's Z when a wedge is
        /// present.
        /// </summary>
        public float TransducerHeight
        {
            get
            {
                float retVal = FrontY;
                if (HasWedge)
                    retVal += Wedge.Z;
                return retVal;
            }
        }
        /// <summary>
        /// Surface-following base angle plus the wedge angle.
        /// </summary>
        public float TotalTransducerAngle
        {
            get
            {
                float retVal = BaseAngle;
                if (HasWedge)
                    retVal += Wedge.Angle;
                return retVal;
            }
        }
        /// <summary>
        /// On an axial piece, the chord of length L (wedge or transducer length) resting on radius
        /// r tilts by 90 - acos(L/2r), which equals asin(L/2r). The front position is converted to
        /// degrees of arc, 360*s/(2*pi*r), and subtracted times Flip. Example: OD 20, L 4, s 5
        /// gives 11.54 - 28.65*Flip for the OD case. With a wedge that value is returned directly;
        /// otherwise OffsetAngle is also subtracted. If L exceeds the diameter, Acos returns NaN,
        /// and that propagates.
        /// </summary>
        public float BaseAngle
        {
            get
            {
                float retVal = 0;
                float length = 0;
                if (HasWedge)
                    length = Wedge.Length;
                else
                    length = Transducer.Length;
                if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && PinMode == ProbePinModes.PinOD)
                {
                    float rad = Document.SubjectPiece.OD / 2;
                    float ang = (float)(90 - esgMath.Degrees(System.Math.Acos(length / 2 / rad)));
                    // A bare, unreversed transducer tilts the other way, so the chord angle
                    // changes sign.
                    if (!HasWedge && !Transducer.TransducerReversed) ang = -ang;
                    var arcAngle = (float)(360 * FrontPositionWithOffset / (System.Math.PI * 2 * rad));
                        retVal = ang - (arcAngle) * Flip;
                    if (HasWedge) return retVal;
                }
                // On the inner surface the chord angle is 90 + acos(L/2r). Example: ID 10, L 4
                // gives 156.42 degrees.
                if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && PinMode == ProbePinModes.PinID)
                {
                    float rad = Document.SubjectPiece.ID / 2;
                    float ang = (float)(90 + esgMath.Degrees(System.Math.Acos(length / 2 / rad)));
                    if (!HasWedge && !Transducer.TransducerReversed) ang = -ang;
                    var arcAngle = (float)(360 * FrontPositionWithOffset / (System.Math.PI * 2 * rad));
                    retVal = ang - arcAngle * Flip;
                    if (HasWedge) return retVal;
                }

                return retVal - OffsetAngle;
            }
        }
        /// <summary>
        /// With a wedge, the first element sits at the wedge's Z-top point. A bare transducer
        /// pinned on an axial piece sits on a circle about the piece centre of radius OD/2 +
        /// FrontY, or ID/2 - FrontY when pinned to the ID. Its angle is 90 minus the arc angle of
        /// the front position, so a front position of 0 lies at angle 90. Otherwise the point is
        /// simply (front position, FrontY).
        /// </summary>
        public esgPoint FirstElementPoint
        {
            get
            {
                if (HasWedge)
                    return Wedge.PointZTop;
                else if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && (PinMode == ProbePinModes.PinOD || PinMode == ProbePinModes.PinID))
                {
                    var ORCenter = Document.SubjectPiece.IDODCenter;
                    float radius = Document.SubjectPiece.OD / 2;
                    float transRadius = radius + FrontY;
                    if (PinMode != ProbePinModes.PinOD)
                    {
                        radius = Document.SubjectPiece.ID / 2;
                        transRadius = radius - FrontY;
                    }
                    return ORCenter.Project(transRadius, (float)(90 - 360 * FrontPositionWithOffset / (System.Math.PI * 2 * radius)));
                }
                else
                    return new esgPoint(FrontPositionWithOffset, FrontY);
            }
        }
        /// <summary>
        /// Zero without a wedge, because the transducer then sits directly on the surface.
        /// </summary>
        public float TransducerInset
        {
            get
            {
                if (HasWedge)
                    return Wedge.TransducerInset;
                else
                    return 0;
            }
        }
        public float Velocity
        {
            get { return Wedge.Velocity; }
        }
        // The wedge carries one velocity for both wave modes.
        public float VelocityShear { get { return Wedge.Velocity; } }
        public float VelocityLong { get { return Wedge.Velocity; } }
        /// <summary>
        /// Builds a new damper polygon from the wedge on each call, or null when there is no wedge.
        /// </summary>
        public esgPolygon Damper
        {
            get
            {
                if (HasWedge)
                    return Wedge.ConstructDamper();
                else
                    return null;
            }
        }

        // forms and displays

        protected override void LoadProbePropertiesForm()
        {
            // The form is created once and reused on later calls. Its change event is wired only
            // at creation, so the handler is never attached twice.
            if (_propertiesForm == null)
            {
                _propertiesForm = new PAProbePropertiesForm();
                _propertiesForm.Probe = this;
                _propertiesForm.ProbeValueChanged += _propertiesForm_ProbeValueChanged;
                _propertiesForm.CopyModelToUI();
            }
        }

        /// <summary>
        /// Runs the base first, then each beamset.
        /// </summary>
        public override void UpdatePropertyBounds()
        {
            base.UpdatePropertyBounds();
            foreach (var b in Beamsets)
                b.UpdateParameterBounds();
        }
        /// <summary>
        /// Runs the base beams first, then each beamset's beams.
        /// </summary>
        public override void UpdateCalculatedBeams()
        {
            base.UpdateCalculatedBeams();
            foreach (var b in Beamsets)
                b.UpdateCalculatedBeams();
        }
        /// <summary>
        /// Runs the base properties first, then each beamset's properties.
        /// </summary>
        public override void UpdateCalculatedProperties()
        {
            base.UpdateCalculatedProperties();
            foreach (var b in Beamsets)
                b.UpdateCalculatedProperties();
        }

        /// <summary>
        /// With apply true, a wedge and a damper, the ray tracer's blocker list becomes just that
        /// damper, set to absorb and reflect. With apply true and no wedge, the list is left as it
        /// was. With apply false, the list is set to null, which removes any blockers, not only the
        /// damper.
        /// </summary>
        public void ApplyDamper(bool apply)
        {
            if (apply)
            {
                if (HasWedge)
                {
                    var damper = Wedge.ConstructDamper();
                    if (damper != null)
                    {
                        damper.AbsorbRay = true;
                        damper.Reflective = true;
                        var blockers = new List<esgGraphic>();
                        blockers.Add(damper);
                        Controller.srvRayTrace.RayBlockers = blockers;
                    }
                }
            }
            else Controller.srvRayTrace.RayBlockers = null;
        }
        /// <summary>
        /// Depth and Projection both resolve to the wedge front-bottom point, or to the end of the
        /// bare transducer's baseline. Any other focus type gives a default point.
        /// </summary>
        public esgPoint ConstructFocusReferencePoint(FocusTypes FocusType)
        {
            if (FocusType == FocusTypes.Depth)
            {
                if (HasWedge)
                    return Wedge.PointFrontBottom;
                else
                    return Transducer.TransducerBaseline().EndPoint;
            }
            else if (FocusType == FocusTypes.Projection)
            {
                if (HasWedge)
                    return Wedge.PointFrontBottom;
                else
                    return Transducer.TransducerBaseline().EndPoint;
            }
            return new esgPoint();
        }
        /// <summary>
        /// Depth focus takes the contact face (wedge bottom, or the inverted baseline) and offsets
        /// it by -FocusLength*Flip. Projection focus takes the wedge front edge, or a 10-unit
        /// perpendicular at the baseline start, and offsets it by +FocusLength*Flip. Both lines are
        /// extended by 100 at each end. Other focus types return null.
        /// </summary>
        public esgLine ConstructFocusReferenceLine(FocusTypes FocusType, float FocusLength)
        {
            esgLine line = null;
            if (FocusType == FocusTypes.Depth)
            {
                if (HasWedge)
                    line = new esgLine(Wedge.PointFrontBottom, Wedge.PointBackBottom);
                else
                    line = Transducer.TransducerBaseline().Invert();
                line = line.ParallelLine(-FocusLength * Flip);
                line.Extend(100, LineExtensions.Both);
            }
            else if (FocusType == FocusTypes.Projection)
            {
                if (HasWedge)
                    line = new esgLine(Wedge.PointFrontBottom, Wedge.PointFrontTop);
                else
                {
                    var temp = Transducer.TransducerBaseline();
                    line = new esgLine(temp.Start, temp.Start.Project(10, temp.Angle * Flip + 90));
                }
                line = line.ParallelLine(FocusLength * Flip);
                line.Extend(100, LineExtensions.Both);
            }
            return line;
        }
        public override esgLine TransducerBaseLine()
        {
            var retVal = Transducer.TransducerBaseline();
            // The returned line carries the wedge's sound velocity.
            retVal.Velocity = Wedge.Velocity;
            return retVal;
        }
        public override esgPoint TransducerBaseNormalVector()
        {
            return Transducer.TransducerBaseLineNormalVector();
        }
        /// <summary>
        /// The damper acts as a ray blocker only while the beamsets render, and is cleared straight
        /// after.
        /// </summary>
        public override void AddBeamsetsToDrawing(esgLayer layerBeams)
        {
            ApplyDamper(true);
            foreach (var b in Beamsets)
                b.RenderToLayer(layerBeams);
            ApplyDamper(false);
        }

        /// <summary>
        /// Beam numbers start at 1: beam 1 starts at the baseline start, and beam n starts (n-1)
        /// pitches along it. Example: pitch 0.6 and beam 3 start 1.2 along. The ray points at 270
        /// plus (Angle + TransducerAngle) times Flip, so angle 0 on an untilted transducer points
        /// at 270.
        /// </summary>
        public esgLine BeamOrigin(double BeamNum, float Angle, double Length = 1000)
        {
            var line = Transducer.TransducerBaseline();
            var pnt = line.PointAlongLine((BeamNum - 1) * Transducer.ElementPitch);
            var PivotAngle = 270f + (Angle + TransducerAngle) * Flip;
            return new esgLine(pnt, pnt.Project(Length, PivotAngle));
        }
        /// <summary>
        /// Runs the base units first, then each beamset's units.
        /// </summary>
        public override void UpdateReadoutUnits()
        {
            base.UpdateReadoutUnits();
            foreach (var b in Beamsets)
                b.UpdateReadoutUnits();
        }

        /// <summary>
        /// Forwarded to each beamset.
        /// </summary>
        public void ResetShowElementsSelection()
        {
            foreach (var b in Beamsets)
                b.ResetShowElementsSelection();
        }

        /// <summary>
        /// Forwarded to each beamset.
        /// </summary>
        public void ResetCropSelection()
        {
            foreach (var b in Beamsets)
                b.ResetCropSelection();
        }

        /// <summary>
        /// After a form edit the probe raises its change first, then refreshes bounds, then
        /// recomputes derived properties.
        /// </summary>
        private void _propertiesForm_ProbeValueChanged()
        {
            OnValueChanged();
            UpdatePropertyBounds();
            UpdateCalculatedProperties();
        }
        /// <summary>
        /// Builds a dimensioned sheet of the wedge with offset angle and mirroring cleared,
        /// restoring both at the end. The local BaseAngle holds the saved OffsetAngle, not the
        /// BaseAngle property. The whole layer is shifted so wedge polygon point 1 becomes the
        /// origin.
        /// </summary>
        public void ConstructProbeDrawing(esgLayer Layer)
        {
            var BaseAngle = OffsetAngle;
            OffsetAngle = 0;
            var BaseMirror = Mirrored;
            Mirrored = false;
            var poly = Wedge.ConstructWedgeDrawing(Layer);
            Transducer.ConstructTransducerDrawing(Layer);
            Transducer.AddPartNumberToLayer(Layer);
            var pnt1 = poly.Points[1];
            Layer.Move(-pnt1.X, -pnt1.Y);
            var transLine = Transducer.TransducerBaseline();
            // The baseline is rebuilt from the transducer rather than taken from the layer, so it
            // needs the same shift as the layer.
            transLine.Move(-pnt1.X, -pnt1.Y);
            var pnt2 = transLine.Center;
            Common.AddStandardDimension(Layer, poly.Points[1], poly.Points[2], 3);
            // Drops a line from the baseline centre perpendicular to the baseline. Its length
            // comes from esgTrig.Length_a_Bc_deg with the baseline angle and the centre's Y.
            var line = new esgLine(pnt2, transLine.Center.Project(esgTrig.Length_a_Bc_deg(transLine.Angle, pnt2.Y), transLine.Angle - 90));
            Layer.Add(line);
            Common.AddStandardDimension(Layer, line.End, poly.FirstPoint, 3);
            Common.AddStandardDimension(Layer, poly.Points[1], line.End, 3);
            var txt = new esgText(poly.FirstPoint.Project(Wedge.Height / 2, 90), "side", Color.Green, TextAlignmentEnum.MiddleRight, 0);
            Layer.Add(txt);
            var angDim = Common.AddStandleAngleDimenstion(line.End, line.Start, new esgPoint(line.End.X, line.Start.Y), 0.8f, Layer);
            angDim.FillStyle = null;
            Common.AddStandardDimension(Layer, line.Start, line.End, angDim.End.Distance(angDim.Start));
            // The front-slope angle dimension is added only when FrontSlope is positive.
            if (Wedge.FrontSlope > 0)
                angDim = Common.AddStandleAngleDimenstion(poly.FirstPoint, poly.FirstPoint.Project(poly.LastSegment().Length + 5, 90 - Wedge.FrontSlope), poly.FirstPoint.Project(Wedge.Height, 90), 0.8f, Layer);
            // Extra segment dimensions apply only to polygons with more than six points.
            if (poly.Points.Count > 6)
            {
                Common.AddStandardDimension(Layer, poly.Points[6], poly.Points[7]);
                Common.AddStandardDimension(Layer, poly.Points[6], poly.Points[5]);
            }
            // Extents are taken once, so the bottom, front, top and back views are placed around
            // the side view alone: 10 below, 5 right, 10 above and 10 left.
            var extents = Layer.RefreshExtents();
            var dimgrp = new esgGroup("Bottom");
            var originPoint = new esgPoint(poly.Points[1].X, extents.Bottom - 10);
            var rect = new esgRectangle(originPoint, originPoint.Offset(Wedge.Length, -Wedge.Width));
            rect.LineStyle = poly.LineStyle;
            rect.FillStyle = poly.FillStyle;
            dimgrp.Add(rect);
            txt = new esgText(rect.Center, "bottom", Color.Green);
            dimgrp.Add(txt);
            dimgrp.Add(new esgDimension(rect.TopRight, rect.BottomRight, 3, 0.8f, "W="));
            dimgrp.Add(new esgDimension(rect.BottomLeft, rect.BottomRight, -3, 0.8f, "L="));
            Layer.Add(dimgrp);
            dimgrp = new esgGroup("Front");
            originPoint = new esgPoint(extents.Right + 5, poly.FirstPoint.Y);
            rect = new esgRectangle(originPoint, originPoint.Offset(Wedge.Width, Wedge.Height));
            rect.LineStyle = poly.LineStyle;
            rect.FillStyle = poly.FillStyle;
            dimgrp.Add(rect);
            txt = new esgText(rect.Center, "front", Color.Green);
            dimgrp.Add(txt);
            dimgrp.Add(new esgDimension(rect.TopRight, rect.BottomRight, 3, 0.8f, "H="));
            dimgrp.Add(new esgDimension(rect.BottomLeft, rect.BottomRight, -3, 0.8f, "W="));
            Layer.Add(dimgrp);
            dimgrp = new esgGroup("Top");
            // The top view spans the polygon's distinct X values. Inner values are drawn as grey
            // lines marking where the wedge profile changes.
            var lst = poly.Points.UniqueXList();
            var min = lst.Min();
            var max = lst.Max();
            rect = new esgRectangle(new esgPoint(min, extents.Top + 10), new esgPoint(max, extents.Top + Wedge.Width + 10));
            rect.LineStyle = poly.LineStyle;
            rect.FillStyle = poly.FillStyle;
            dimgrp.Add(rect);
            dimgrp.Add(new esgDimension(rect.TopRight, rect.BottomRight, 3, 0.8f, "W="));
            dimgrp.Add(new esgDimension(rect.TopLeft, rect.TopRight, 3, 0.8f, ""));
            foreach (var l in lst)
                if (l != min && l != max)
                    dimgrp.Add(new esgLine(Color.DarkGray, 1, l, extents.Top + 10, l, extents.Top + Wedge.Width + 10));
            txt = new esgText(rect.Center, "top", Color.Green);
            dimgrp.Add(txt);
            Layer.Add(dimgrp);
            // Labelled "back", this view spans the distinct Y values, with inner values drawn as
            // grey lines.
            dimgrp = new esgGroup("Top");
            lst = poly.Points.UniqueYList();
            min = lst.Min();
            max = lst.Max();
            rect = new esgRectangle(new esgPoint(extents.Left - 10, min), new esgPoint(extents.Left - 10 - Wedge.Width, max));
            rect.LineStyle = poly.LineStyle;
            rect.FillStyle = poly.FillStyle;
            dimgrp.Add(rect);
            dimgrp.Add(new esgDimension(rect.TopLeft, rect.BottomLeft, -3, 0.8f, ""));
            dimgrp.Add(new esgDimension(rect.BottomLeft, rect.BottomRight, -3, 0.8f, "W="));
            foreach (var l in lst)
                if (l != min && l != max)
                    dimgrp.Add(new esgLine(Color.DarkGray, 1, extents.Left - 10, l, extents.Left - 10 - Wedge.Width, l));
            txt = new esgText(rect.Center, "back", Color.Green);
            dimgrp.Add(txt);
            Layer.Add(dimgrp);
            // Extents are refreshed so the part number clears all four added views.
            txt = new esgText(Layer.RefreshExtents().TopCenter.Project(10, 90), Wedge.PartNumber, TextAlignmentEnum.MiddleCenter);
            Layer.Add(txt);
            OffsetAngle = BaseAngle;
            Mirrored = BaseMirror;
        }

    
        /// <summary>
        /// Adds frequency, element count, element pitch and the two part numbers to the info tip.
        /// </summary>
        public override void BuildInfoTip(InfoTip sender)
        {
            sender.AddItem(StaticLocalization.GetLocalizedString("$1186 Frequency"), Transducer.Frequency, UnitModes.MHz, StaticLocalization.UnitSystem);
            sender.AddItem(StaticLocalization.GetLocalizedString("$1070 Total Elements"), (float)Transducer.TotalElements, UnitModes.None, StaticLocalization.UnitSystem);
            sender.AddItem(StaticLocalization.GetLocalizedString("Element Pitch"), Transducer.ElementPitch, UnitModes.IN, StaticLocalization.UnitSystem);
            sender.AddItem(StaticLocalization.GetLocalizedString("$2041 Transducer Part #"), Transducer.PartNumber);
            sender.AddItem(StaticLocalization.GetLocalizedString("$2040 Wedge Part #"), Wedge.PartNumber);
        }

        // Transform Matricies
        public Matrix2 GetBackBottomTransformMatrixOld()
        {
            // The steps apply in order because each uses Append: shift the back-bottom corner to
            // the origin, rotate by BaseAngle, mirror X by Flip, then move to the front position
            // and FrontY.
            var retVal = new Matrix2();
            retVal.Translate(-Wedge.Length, 0, System.Drawing.Drawing2D.MatrixOrder.Append);
            retVal.Rotate(BaseAngle, System.Drawing.Drawing2D.MatrixOrder.Append);
            retVal.Scale(Flip, 1, System.Drawing.Drawing2D.MatrixOrder.Append);
            retVal.Translate(FrontPositionWithOffset, FrontY, System.Drawing.Drawing2D.MatrixOrder.Append);
            return retVal;
        }
        /// <summary>
        /// Inverts the clone-based back-bottom matrix, not the hand-built one above.
        /// </summary>
        public Matrix2 GetBackBottomTransformMatrixInverse()
        {
            var retVal = GetBackBottomTransformMatrix();
            retVal.Invert();
            return retVal;
        }

        /// <summary>
        /// Maps wedge-local coordinates, with the front-bottom corner at the origin, to the
        /// drawing. Flip -1 mirrors X before the final translation.
        /// </summary>
        public Matrix2 GetFrontBottomTransformMatrix()
        {
            var retVal = new Matrix2();
            retVal.Rotate(BaseAngle, System.Drawing.Drawing2D.MatrixOrder.Append);
            retVal.Scale(Flip, 1, System.Drawing.Drawing2D.MatrixOrder.Append);
            retVal.Translate(FrontPositionWithOffset, FrontY, System.Drawing.Drawing2D.MatrixOrder.Append);
            return retVal;
        }
        public Matrix2 GetFrontBottomTransformMatrixInverse()
        {
            var retVal = GetFrontBottomTransformMatrix();
            retVal.Invert();
            return retVal;
        }

        /// <summary>
        /// Writes the properties and then the backing fields, leaving a fixed pose: front position
        /// -20, unpinned, not mirrored, wedge mode. Only the throwaway clone in
        /// GetBackBottomTransformMatrix is reset.
        /// </summary>
        private void ResetPosition()
        {
            OffsetAngle = 0;
            PinMode = ProbePinModes.PinNone;
            _offsetAngle = 0f;
            _frontPosition = -20f;
            _frontY = 0f;
            _sidePosition = 0f;
            _mirrored = false;
            _pinMode = ProbePinModes.PinNone;
            _wedgeMode = ProbeWedgeModes.Wedge;
        }
        public Matrix2 GetBackBottomTransformMatrix()
        {
            // The clone copies no beamsets; it only supplies the wedge outline at the reset pose.
            var objClone = ClonePAProbe(false);
            objClone.ResetPosition();
            esgPolygon backBottomLine = objClone.Wedge.SideViewOutline();
            esgPolygon frontBottomLine = Wedge.SideViewOutline();

            // Three outline corners at the reset pose are paired with the same corners at the
            // current pose to define the mapping.
            esgPoint pntUR = backBottomLine.Points[1];
            esgPoint pntUL = backBottomLine.Points[0];
            esgPoint pntLL = backBottomLine.Points[2];
            esgPoint pntURx = frontBottomLine.Points[1];
            esgPoint pntULx = frontBottomLine.Points[0];
            esgPoint pntLLx = frontBottomLine.Points[2];


            MiraRa.Matrix2 retVal = MiraRa.Matrix2.BuildMatrixFromTransformActions(pntUR, pntUL, pntLL, pntURx, pntULx, pntLLx);
            // Both translations use Prepend, so they act on points before the corner mapping. The
            // net shift is the clone's FrontPositionWithOffset minus Wedge.Length.
            retVal.Translate(-Wedge.Length, 0, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            retVal.Translate(objClone.FrontPositionWithOffset, 0, System.Drawing.Drawing2D.MatrixOrder.Prepend);

            return retVal;
        }
    }
}
