/*
 * Holds the settings shared by every phased-array beamset type and the machinery subclasses use to
 * trace, dress and draw their beams. A subclass passes element centres and refracted angles to
 * RenderBeamFan, which traces each beam in parallel through GenerateBeam and CalculateBeam. It
 * then rebuilds Beams and the catch range and draws the spread and element markers.
 * RenderFocusCalculations, the catch code and the form readouts read these last-render results.
 * Snell's-law relations between the probe velocity and the piece velocity of the current wave mode
 * give the angle, spread and near-field figures. The rest syncs an optional properties form,
 * exports focal laws, copies and serialises settings, and paints the beamset's list row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using ZennoRia.Controls;
using ZennoRia.Modules.FocalLaw;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects.PhasedArray;

namespace ZennoRia.PA
{
    /// <summary>
    /// A set of phased-array beams fired from one probe's transducer, ray-traced into the piece.
    /// </summary>
    public abstract class PABeamset
    {
        /// <summary>
        /// These values are written to XML as numbers by BuildXMLBaseNode and read back by number,
        /// so renumbering a member changes how saved beamsets load.
        /// </summary>
        public enum CroppingTypeEnum
        {
            None = 0,
            Distance = 1,
            Signal = 2,
            Time = 3,
            DistanceProbe = 4,
            TimeProbe = 5,
            Area = 6,
        }

        private SubjectPiece _subjectPiece;
        private PAProbe _probe;
        private VelocityModes _velocityMode = VelocityModes.Shear;
        /// <summary>
        /// Created on first ShowProperties through NewBeamsetPropertiesForm, reused afterwards, and
        /// disposed and cleared by Delete.
        /// </summary>
        private IBeamForm _propertiesForm;
        /// <summary>
        /// Set by every PaintVertical call; the list-button rectangles are computed from the layout
        /// of the most recent paint.
        /// </summary>
        private bool _listItemVertical = true;
        /// <summary>
        /// Guards the read-modify-write of the near-field min and max in GenerateBeam, which runs
        /// on several threads during a render.
        /// </summary>
        private readonly object _alarmLock = new object();
        /// <summary>
        /// Copied into each BeamCorrection handed out; RenderBeamFan sets it from Probe.Flip.
        /// </summary>
        private int _wedgeFlip = 1;

        // Settings the zonal beam grid binds to are properties.
        public string Label { get; set; } = "";
        /// <summary>
        /// A 1-based element number held as a float; LastElementUsed and TxElementUsage truncate it
        /// to an integer.
        /// </summary>
        public float StartElement { get; set; } = 1;
        public int ApertureElements { get; set; } = 16;
        public int NumBeams = 1;
        public int NumSkips { get; set; } = 1;
        public FocusTypes FocusType = FocusTypes.None;
        public float FocusLength { get; set; } = 25;
        public bool FocusTypeUnfocused;
        public bool GateShow;
        public float GateStart { get; set; }
        public float GateLength { get; set; } = 10;
        public bool IgnoreWeld;
        public bool DisplayOnDrawing { get; set; } = true;
        public bool ShowElements;
        public bool ShowNearField;
        public bool ShowBeamSpread;
        public bool ShowWeldRefAngle;
        public bool ShowCenterBeams = true;
        public bool ShowFocusLines;
        public bool ShowWavelets;
        public bool ShowCatch;
        public string CatchProbeID;
        public int CatchElementStart;
        public int CatchElementEnd;
        public int CatchApertureElements;
        public double CatchAngle;
        public VelocityModes CatchVelocityMode = VelocityModes.Shear;
        public CroppingTypeEnum BeamCropType = CroppingTypeEnum.None;
        public double BeamCropDistance = 50;
        public double BeamCropSignal = 0.5;
        public double BeamCropTime = 20;
        /// <summary>
        /// Used as the key for the K-factor lookup in HalfSpread, so it drives every beam-spread
        /// figure.
        /// </summary>
        public float DBDrop = -6;
        public BeamRenderStyle RenderStyle = BeamRenderStyle.SolidBeam;
        public Color BeamColorStart { get; set; } = Color.Red;
        public Color BeamColorEnd = Color.Blue;
        /// <summary>
        /// A yellow with alpha 40 out of 255.
        /// </summary>
        public Color FillColor = Color.FromArgb(40, Color.Yellow);
        public int BufferLevel;
        public string FilterType = "";
        public double FilterLow;
        public double FilterHigh;

        // Results of the last render, read by the catch, readout and focal-law code
        public List<PABeam> Beams = new List<PABeam>();
        /// <summary>
        /// One traced tree per requested centre, in the same order; a slot is null where the angle
        /// could not be reached.
        /// </summary>
        protected BeamTree[] cp;
        /// <summary>
        /// Colours blended from BeamColorStart to BeamColorEnd, one per beam of the last render.
        /// </summary>
        protected Color[] beamClrs;
        /// <summary>
        /// The options' colour array, applied to beams only when RenderStyle is ColorList.
        /// </summary>
        protected Color[] colorData;
        /// <summary>
        /// Rebuilt by RenderBeamFan before tracing, because every GenerateBeam call reads it for
        /// the focus marker.
        /// </summary>
        protected esgLine _lineFocusReference;
        /// <summary>
        /// The largest and smallest near-field lengths of the last render. They start at
        /// double.MinValue and double.MaxValue so the first beam sets both, and they keep those
        /// values when no beam is traced.
        /// </summary>
        protected double _maxAlarmValue;
        protected double _minAlarmValue;

        /// <summary>
        /// Set by the list that shows this beamset; every list-button and label rectangle is
        /// derived from it.
        /// </summary>
        public Rectangle BeamsetListItemRegion;

        /// <summary>
        /// Leaves SubjectPiece and Probe unset until assigned.
        /// </summary>
        protected PABeamset() { }

        protected PABeamset(SubjectPiece theSubjectPiece, PAProbe theProbe)
        {
            _subjectPiece = theSubjectPiece;
            // Assigns through the virtual Probe property, so a subclass override of its setter
            // runs here, before the subclass constructor body.
            Probe = theProbe;
        }

        #region Abstract members

        /// <summary>
        /// Each concrete beamset type supplies its own copy, label, glyph, validity rule,
        /// transducer fit, rendering, XML form and properties form.
        /// </summary>
        public abstract PABeamset Clone();
        public abstract string AutoLabel();
        public abstract Bitmap Glyph { get; }
        public abstract bool IsValid();
        public abstract void FitToTransducer();
        public abstract void RenderToLayer(esgLayer Layer);
        public abstract XmlElement BuildXMLNode(XmlDocument doc);
        public abstract void ParseXMLNode(XmlElement node);
        /// <summary>
        /// Called by ShowProperties only while no form exists yet.
        /// </summary>
        internal abstract IBeamForm NewBeamsetPropertiesForm();

        #endregion

        #region Properties

        public virtual SubjectPiece SubjectPiece
        {
            get { return _subjectPiece; }
            set { _subjectPiece = value; }
        }

        public virtual PAProbe Probe
        {
            get { return _probe; }
            set { _probe = value; }
        }

        public virtual VelocityModes VelocityMode
        {
            get { return _velocityMode; }
            set
            {
                // Returns early on an unchanged value, so OnVelocityModeChanged fires only on a
                // real change; Copy and ParseXMLBaseNode also set the mode through here.
                if (_velocityMode == value) return;
                _velocityMode = value;
                OnVelocityModeChanged();
            }
        }

        /// <summary>
        /// Does nothing in the base class.
        /// </summary>
        protected virtual void OnVelocityModeChanged() { }

        /// <summary>
        /// Short name of the wave mode for labels: SW for shear, LW otherwise.
        /// </summary>
        public string ModeLabel
        {
            get { return VelocityMode == VelocityModes.Shear ? "SW" : "LW"; }
        }

        public float PieceVelocity
        {
            get { return PieceVelocityFor(VelocityMode); }
        }

        protected float PieceVelocityFor(VelocityModes mode)
        {
            // Shear uses the piece's shear velocity; every other mode uses its longitudinal
            // velocity.
            return mode == VelocityModes.Shear ? SubjectPiece.VelocityShear : SubjectPiece.VelocityLong;
        }

        public virtual int LastElementUsed
        {
            // StartElement 1 with 16 elements gives 16; a fractional start of 3.5 gives 18.5,
            // truncated to 18.
            get { return (int)(StartElement + ApertureElements - 1); }
        }

        /// <summary>
        /// Width of the active aperture: the pitches between the outer elements plus one element.
        /// </summary>
        public float UsedAperture
        {
            // 16 elements at pitch 0.6 and width 0.5 give 15 × 0.6 + 0.5 = 9.5.
            get { return (ApertureElements - 1) * Probe.Transducer.ElementPitch + Probe.Transducer.ElementWidth; }
        }

        /// <summary>
        /// Number of receive elements; 0 while no catch range is set.
        /// </summary>
        public int CatchElements
        {
            get
            {
                // A bound of 0 means the catch range is unset; 33..64 gives 32 elements.
                if (CatchElementStart == 0 || CatchElementEnd == 0) return 0;
                return CatchElementEnd - CatchElementStart + 1;
            }
        }

        public virtual bool[] TxElementUsage
        {
            get
            {
                // Indexed from 0 while element numbers start at 1, so element e sits at index e −
                // 1.
                bool[] used = new bool[Probe.Transducer.TotalElements];
                for (int i = 0; i < ApertureElements; i++)
                {
                    int e = (int)StartElement - 1 + i;
                    // Elements off the transducer are skipped rather than raising an error. Start
                    // 60 with 16 elements on a 64-element transducer marks 60 to 64 only.
                    if (e >= 0 && e < used.Length) used[e] = true;
                }
                return used;
            }
        }

        public virtual bool[] RxElementUsage
        {
            get
            {
                // An empty array when the catch is hidden or unset; RenderElementMarkers checks
                // bounds, so this just means no receive colour.
                if (!ShowCatch || CatchElements == 0) return new bool[0];
                bool[] used = new bool[Probe.Transducer.TotalElements];
                // Loops over 1-based element numbers and marks those inside the catch range.
                for (int i = 1; i <= used.Length; i++)
                    used[i - 1] = i >= CatchElementStart && i <= CatchElementEnd;
                return used;
            }
        }

        #endregion

        #region Acoustics

        /// <summary>
        /// Incident (wedge) angle that refracts into the piece at RefractedAngle, by Snell's law.
        /// </summary>
        public double AlphaAngle(double RefractedAngle)
        {
            // Math.Asin returns NaN when the ratio exceeds 1, which CalculateBeam treats as
            // unreachable. Probe velocity 2330, piece velocity 3240 and 45° give 2330 × 0.7071 /
            // 3240 ≈ 0.5085, about 30.6°.
            return esgMath.Degrees(Math.Asin(Probe.Velocity * Math.Sin(esgMath.Radians(RefractedAngle)) / PieceVelocity));
        }

        /// <summary>
        /// Full beam spread in the wedge, from the dB drop's K factor, the wavelength and the
        /// active aperture.
        /// </summary>
        public double BeamSpreadProbe
        {
            // HalfSpread gives one side of the beam axis, so doubling it gives the full angle.
            get { return 2 * HalfSpread(Probe.Velocity); }
        }

        public virtual double BeamSpreadPiece
        {
            // The base class reports 0.
            get { return 0; }
        }

        public double BeamSpreadPieceShear(double RefractedAngle)
        {
            // Always uses the shear velocity for the refracted edges, while the wedge angle inside
            // PieceSpread follows the current VelocityMode.
            return PieceSpread(RefractedAngle, SubjectPiece.VelocityShear);
        }

        public double BeamSpreadPieceCompress(double RefractedAngle)
        {
            // Same as the shear form but with the piece's longitudinal velocity.
            return PieceSpread(RefractedAngle, SubjectPiece.VelocityLong);
        }

        private double HalfSpread(double velocity)
        {
            double k = Controller.srvTableLookup.GetKFactor(DBDrop);
            // This is k × wavelength / aperture, with wavelength = velocity / frequency.
            double s = k * velocity / (Probe.Transducer.Frequency * UsedAperture);
            // Clamping at 1 caps the half spread at 90° instead of letting Asin return NaN; s =
            // 0.2 gives about 11.5°.
            return esgMath.Degrees(Math.Asin(Math.Min(1, s)));
        }

        // The wedge spread edges refracted into the piece; an edge past the critical angle counts as 90.
        private double PieceSpread(double RefractedAngle, double pieceVelocity)
        {
            // The wedge angle that aims the beam centre at the refracted angle, found from the
            // current mode's piece velocity.
            double alpha = AlphaAngle(RefractedAngle);
            double half = HalfSpread(Probe.Velocity);
            // Snell's law from the wedge into the piece, clamped to [-1, 1] so an edge past the
            // critical angle becomes ±90° instead of NaN.
            Func<double, double> refract = a => esgMath.Degrees(Math.Asin(Math.Min(1, Math.Max(-1, pieceVelocity * Math.Sin(esgMath.Radians(a)) / Probe.Velocity))));
            // Take alpha 30.6° and a half spread of 5°, with a velocity ratio of 3240/2330. The
            // edges 35.6° and 25.6° refract to about 54.1° and 36.9°, a spread of about 17.1°.
            return refract(alpha + half) - refract(alpha - half);
        }

        public double NearFieldCorrected(double FirstBeamLength, double RefractedAngle, double AlphaAngle)
        {
            // GenerateBeam passes the length of the traced tree's first segment as
            // FirstBeamLength.
            return UTBeam.NearFieldLength(Probe.Transducer.ElementWidth, UsedAperture, Probe.Transducer.Frequency, Probe.Velocity, PieceVelocity, (float)FirstBeamLength, RefractedAngle, AlphaAngle);
        }

        #endregion

        #region Beam tracing

        /// <summary>
        /// Point on the transducer baseline for a 1-based (possibly fractional) element number.
        /// </summary>
        public esgPoint BeamOrigin(double BeamNum)
        {
            // Takes the start point of the probe's beam line for that element position; the 0 is
            // passed through unchanged.
            return Probe.BeamOrigin(BeamNum, 0).Start;
        }

        public void SetWedgeFlipCorrection(int Flip)
        {
            _wedgeFlip = Flip;
        }

        public BeamCorrection GetBeamCorrection(int BeamNum)
        {
            // Without a from-transducer correction on the finder, a zero correction is used.
            FocalLawFinder finder = FocalLawHelper.GetFocalLawFinder(this);
            BeamCorrection result = finder.FromTransducerBeamCorrection ?? new BeamCorrection(0, 0, 0, 0);
            // When the finder has its own correction, this sets WedgeFlip on that same object, not
            // on a copy.
            result.WedgeFlip = _wedgeFlip;
            return result;
        }

        /// <summary>
        /// Gives the same default correction as GetBeamCorrection, and also stamps the flip on the
        /// to-transducer correction so both high-temperature passes carry it.
        /// </summary>
        internal void GetDefaultFinderAndBeamCorrection(esgLayer Layer, out FocalLawFinder finder, out BeamCorrection correction)
        {
            finder = FocalLawHelper.GetFocalLawFinder(this);
            correction = finder.FromTransducerBeamCorrection ?? new BeamCorrection(0, 0, 0, 0);
            correction.WedgeFlip = _wedgeFlip;
            if (finder.ToTransducerBeamCorrection != null) finder.ToTransducerBeamCorrection.WedgeFlip = _wedgeFlip;
        }

        /// <summary>
        /// Traces one beam from element BeamNum (1-based centre) at the refracted Angle; null when
        /// the angle cannot be reached from the wedge.
        /// </summary>
        public BeamTree CalculateBeam(double BeamNum, int Skips, double Angle, double Z, BeamCorrection Correction = null)
        {
            // Traces with the shared Controller.srvRayTrace; the parallel render uses the private
            // overload with a cloned ray trace instead.
            return CalculateBeam(Controller.srvRayTrace, BeamNum, Skips, Angle, Z, Correction);
        }

        /// <summary>
        /// A hook for the wedge angle used to aim a beam; by default it is the Snell's-law
        /// AlphaAngle.
        /// </summary>
        protected virtual double ProjectionAlpha(double RefractedAngle)
        {
            return AlphaAngle(RefractedAngle);
        }

        private BeamTree CalculateBeam(esgRayTrace rayTrace, double BeamNum, int Skips, double Angle, double Z, BeamCorrection Correction)
        {
            // NaN from an unreachable angle carries through this sum. With BaseAngle 0 and alpha
            // 30.6, Flip 1 gives 300.6 and Flip −1 gives 239.4.
            double alphaAngle = 270 + (Probe.BaseAngle + ProjectionAlpha(Angle)) * Probe.Flip;
            // Callers treat null as a beam that cannot be made and skip it.
            if (double.IsNaN(alphaAngle)) return null;

            UTBeam beam = new UTBeam();
            beam.srvRayTrace = rayTrace;
            beam.Z = Z;
            beam.Origin = BeamOrigin(BeamNum);
            beam.ProjectionAngle = alphaAngle;
            beam.VelocityProbe = Probe.Velocity;
            beam.VelocityPiece = PieceVelocity;
            beam.CurrentWedge = Probe.Wedge;
            beam.Skips = Skips;
            beam.Correction = Correction;
            BeamTree tree = beam.ProjectBeam(VelocityMode);
            // The tree takes the probe's side position as its extrusion Z.
            if (tree != null) tree.ExtrudeZ = Probe.SidePosition;
            return tree;
        }

        /// <summary>
        /// Traces and dresses one beam of a multi-beam set: colour, near field, gate, focus, crop.
        /// Safe to call from parallel loops with a cloned ray trace.
        /// </summary>
        protected BeamTree GenerateBeam(esgRayTrace rayTrace, float BeamNum, double RefractedAngle, Color color, BeamCorrection correction)
        {
            // With any crop type the trace runs to 8 skips regardless of NumSkips, leaving
            // CropBeam to set where the beam ends.
            int skips = BeamCropType == CroppingTypeEnum.None ? NumSkips : 8;
            BeamTree tree = CalculateBeam(rayTrace, BeamNum, skips, RefractedAngle, Probe.SidePosition, correction);
            if (tree == null) return null;
            tree.Color = color;
            // The colour list is applied only when the options supplied one.
            if (RenderStyle == BeamRenderStyle.ColorList && colorData != null) tree.EnableColorList(colorData);

            double nearField = NearFieldCorrected(tree.FirstBeam().Length, RefractedAngle, AlphaAngle(RefractedAngle));
            // Parallel.For runs several GenerateBeam calls at once, so the min/max update is done
            // under the lock.
            lock (_alarmLock)
            {
                _maxAlarmValue = Math.Max(_maxAlarmValue, nearField);
                _minAlarmValue = Math.Min(_minAlarmValue, nearField);
            }
            if (ShowNearField) tree.EnableNearField(nearField, Controller.Options.NearFieldColor);
            if (GateShow) tree.EnableGateMarker(GateStart, GateLength, Probe.HasWedge, Controller.Options.GateColor);
            // FocusTypes values are cast to FocusMarker one for one.
            if (FocusType != FocusTypes.None)
                tree.EnableFocusMarker((FocusMarker)FocusType, FocusLength, _lineFocusReference, Probe.HasWedge, Controller.Options.FocalPointColor);
            tree.IgnoreFirstBeam = true;
            // Cropping comes last, after every marker has been added to the tree.
            CropBeam(tree);
            return tree;
        }

        /// <summary>
        /// Trims the beam by the crop type. Distance and time count from the beam start, the Probe
        /// variants and Area from the beam's entry into the piece.
        /// </summary>
        public void CropBeam(BeamTree tree)
        {
            // A null tree is ignored, so callers may pass an untraced beam.
            if (tree == null) return;
            // None matches no case and leaves the tree untouched.
            switch (BeamCropType)
            {
                case CroppingTypeEnum.Distance:
                    tree.CropAtDistance(BeamCropDistance, CropStartPoints.Root);
                    break;
                case CroppingTypeEnum.Signal:
                    tree.CropAtSignal(BeamCropSignal);
                    break;
                case CroppingTypeEnum.Time:
                    tree.CropAtTime(BeamCropTime, CropStartPoints.Root);
                    break;
                case CroppingTypeEnum.DistanceProbe:
                // Area crops exactly as DistanceProbe does, by distance from the first node.
                case CroppingTypeEnum.Area:
                    tree.CropAtDistance(BeamCropDistance, CropStartPoints.FirstNode);
                    break;
                case CroppingTypeEnum.TimeProbe:
                    tree.CropAtTime(BeamCropTime, CropStartPoints.FirstNode);
                    break;
            }
        }

        /// <summary>
        /// Renders one beam per centre and angle; with the high-temperature wedge, the beams to and from the transducer.
        /// </summary>
        protected void RenderBeamFan(esgLayer Layer, float[] centres, double[] angles)
        {
            FocalLawFinder finder;
            BeamCorrection correction;
            GetDefaultFinderAndBeamCorrection(Layer, out finder, out correction);
            // The high-temperature view needs the module enabled, the probe's RenderHighTemp flag
            // and a high-temperature wedge object. Each of the two passes then rebuilds cp, Beams
            // and the catch range, so afterwards they hold the from-transducer pass.
            if (Controller.MODULE_HighTemp && Probe.RenderHighTemp && Probe.Wedge.HighTempWedgeObject != null)
            {
                // The to-transducer beams are drawn with alpha 50, fainter than the full-alpha
                // pass that follows.
                RenderBeamFan(Layer, finder.ToTransducerBeamCorrection, centres, angles, 50);
                RenderBeamFan(Layer, finder.FromTransducerBeamCorrection, centres, angles);
            }
            else RenderBeamFan(Layer, correction, centres, angles);
        }

        /// <summary>
        /// Traces the beams centred on the given elements at the given angles in parallel, keeps
        /// them in Beams and draws them with the catch, spread and elements.
        /// </summary>
        private void RenderBeamFan(esgLayer Layer, BeamCorrection correction, float[] centres, double[] angles, int Alpha = 255)
        {
            // Records the probe's current flip, which GetBeamCorrection and
            // GetDefaultFinderAndBeamCorrection copy into the corrections they hand out.
            SetWedgeFlipCorrection(Probe.Flip);
            // A hidden beamset returns here unless the controller ignores visibility, leaving cp,
            // Beams and the catch range from the previous render.
            if (!DisplayOnDrawing && !Controller.IgnoreRenderVisibility) return;
            _lineFocusReference = Probe.ConstructFocusReferenceLine(FocusType, FocusLength);
            // Set on the shared ray trace before any tracing; with IgnoreWeld, geometry tagged
            // "WeldBevel" is excluded, and the setting stays after the render.
            Controller.srvRayTrace.ExcludeGeometryTag = IgnoreWeld ? "WeldBevel" : "";

            // angles must have at least as many entries as centres, since both are indexed up to
            // centres.Length.
            int n = centres.Length;
            cp = new BeamTree[n];
            // Asks for at least one colour, even for an empty fan.
            beamClrs = ColorSpectrum.BlendColors(BeamColorStart, BeamColorEnd, Math.Max(1, n));
            colorData = Controller.Options.GetColorArray();
            // Sentinels so the first traced beam sets both limits.
            _maxAlarmValue = double.MinValue;
            _minAlarmValue = double.MaxValue;
            // Each iteration gets its own ray-trace clone and writes only its own slot of cp, so
            // the array needs no lock.
            Parallel.For(0, n, i => cp[i] = GenerateBeam(Controller.srvRayTrace.CloneForParallelRayTrace(), centres[i], angles[i], beamClrs[i], correction));
            // Runs once, after every beam has been traced and the near-field limits are final.
            OnCalculatedValuesChanged();

            Beams = new List<PABeam>();
            // The catch range is cleared so CatchBeam can widen it from scratch; without ShowCatch
            // it stays 0 and CatchElements reports 0.
            CatchProbeID = null;
            CatchElementStart = 0;
            CatchElementEnd = 0;
            for (int i = 0; i < n; i++)
            {
                // An unreachable beam adds no PABeam, so Beams can be shorter than centres and its
                // indexes can differ.
                if (cp[i] == null) continue;
                cp[i].LineStyle.Color = Color.FromArgb(Alpha, cp[i].LineStyle.Color);
                if (ShowCenterBeams) Layer.Add(cp[i]);
                PABeam beam = new PABeam();
                // With 16 elements, centre 8.5 gives 8.5 − 7.5 = 1. Centre 9 gives 1.5 and centre
                // 10 gives 2.5; Math.Round sends both to 2, the even neighbour.
                beam.StartElement = (int)Math.Round(centres[i] - (ApertureElements - 1) / 2F);
                beam.ApertureElements = ApertureElements;
                beam.RefractedAngle = angles[i];
                beam.LastRenderedBeamTree = cp[i];
                Beams.Add(beam);
                if (ShowCatch) CatchBeam(beam, Layer);
            }
            // The spread edges use the first and last requested angles.
            if (n > 0) RenderBeamSpread(Layer, angles[0], angles[n - 1]);
            RenderElementMarkers(Layer);
        }

        private void CatchBeam(PABeam beam, esgLayer Layer)
        {
            double catchAngle;
            esgPoint catchFace, exitPoint;
            UTObjects.ProbeBase found;
            // srvBeam is a shared service, so its piece velocity is set to this beamset's mode
            // before each catch.
            Controller.srvBeam.VelocityPiece = PieceVelocity;
            Controller.srvBeam.CatchBeam(Probe, beam.LastRenderedBeamTree, false, Layer, out found, out catchAngle, out catchFace, out exitPoint);
            beam.CatchAngle = catchAngle;
            // The beamset keeps the catch angle of the last beam caught.
            CatchAngle = catchAngle;
            PAProbe catchProbe = found as PAProbe;
            // Nothing more is recorded unless the receiver is a phased-array probe and the catch
            // face is valid; the catch angle above is still kept.
            if (catchProbe == null || !catchFace.IsValid) return;
            esgLine baseline = catchProbe.Transducer.TransducerBaseline();
            // OnLine takes the face by ref and, within 0.1, places it on the baseline; a face off
            // the baseline ends the catch.
            if (!baseline.OnLine(ref catchFace, 0.1f)) return;
            // For a reversed transducer the distance is measured from the other end of the
            // baseline.
            if (catchProbe.Transducer.TransducerReversed) baseline.Invert();
            double dist = catchFace.Distance(baseline.Start) + catchProbe.Transducer.ElementWidth / 2 - UsedAperture / 2;
            // Take a face 20 from the start, width 0.5, used aperture 9.5 and pitch 0.6. Then 20 +
            // 0.25 − 4.75 = 15.5, and 15.5 / 0.6 + 1 ≈ 26.8 rounds to start element 27.
            int start = Math.Max(1, (int)Math.Round(dist / catchProbe.Transducer.ElementPitch + 1));
            // The end is start plus the transmit aperture less one, capped at the catch
            // transducer's element count: 27 + 15 = 42.
            int end = Math.Min(catchProbe.Transducer.TotalElements, start + ApertureElements - 1);
            beam.CatchProbeID = CatchProbeID = catchProbe.ID;
            beam.CatchElementStart = start;
            beam.CatchElementEnd = end;
            // The beamset range spans all caught beams; 0 means unset, so the first beam's start
            // is taken as is.
            CatchElementStart = CatchElementStart == 0 ? start : Math.Min(CatchElementStart, start);
            CatchElementEnd = Math.Max(CatchElementEnd, end);
            CalculateBeamCatchDelays(beam, Layer, catchProbe, this, beam.LastRenderedBeamTree.GetBeamNodePathFromBeamset(VelocityMode), catchFace, exitPoint);
        }

        /// <summary>
        /// Receive delays of the catch aperture: the travel time from the piece exit point to each
        /// receiving element through the catch wedge.
        /// </summary>
        internal void CalculateBeamCatchDelays(PABeam beam, esgLayer Layer, PAProbe catchProbe, PABeamset beamset, BeamNodePath path, esgPoint catchFace, esgPoint exitPoint)
        {
            // Skips an empty or reversed range and an invalid exit point.
            if (beam.CatchElementEnd < beam.CatchElementStart || !exitPoint.IsValid) return;
            float velocity = catchProbe.HasWedge ? catchProbe.Wedge.Velocity : catchProbe.Velocity;
            // Lists CatchApetureElements element numbers, counting up from CatchElementStart.
            List<int> elements = Enumerable.Range(beam.CatchElementStart, beam.CatchApetureElements).ToList();
            // Each time is the straight-line distance from the element to the piece exit point
            // divided by the velocity; 46.6 at velocity 2.33 gives 20.
            List<double> times = elements.Select(e => catchProbe.BeamOrigin(e, 0).Start.Distance(exitPoint) / velocity).ToList();
            // The element times are combined with the transmit path into the catch focal law.
            beam.LastCatchCalculatedDelays = FocalLawDelays.BuildFocalLawDelays(elements, times, path, beamset);
            beam.LastRenderedCatchBeamTree = beam.LastRenderedBeamTree;
        }

        /// <summary>
        /// Draws the spread of the first and last beams and fills between their outer edges.
        /// </summary>
        public void RenderBeamSpread(esgLayer Layer, double AngleStart, double AngleEnd)
        {
            if (!ShowBeamSpread || Beams.Count == 0) return;
            // Uses the trees of the first and last beams actually traced.
            BeamTree first = Beams.First().LastRenderedBeamTree;
            BeamTree last = Beams.Last().LastRenderedBeamTree;
            if (first == null || last == null) return;
            BeamTree top, bottom, top2, bottom2;
            Controller.srvBeam.BeamSpreadBoundaries(ref first, (float)BeamSpreadProbe, (float)BeamSpreadPieceShear(AngleStart), (float)BeamSpreadPieceCompress(AngleStart), out top, out bottom);
            Controller.srvBeam.BeamSpreadBoundaries(ref last, (float)BeamSpreadProbe, (float)BeamSpreadPieceShear(AngleEnd), (float)BeamSpreadPieceCompress(AngleEnd), out top2, out bottom2);
            // The fill needs the top edge of the first beam and the bottom edge of the last.
            if (top == null || bottom2 == null) return;
            top.ExtrudeZ = bottom2.ExtrudeZ = Probe.SidePosition;
            Layer.Add(top);
            Layer.Add(bottom2);
            Controller.srvBeam.FillBeamBoundary(Layer, top, bottom2, 60, Probe.SidePosition);
        }

        /// <summary>
        /// Element rectangles along the transducer: transmitting blue, receiving green, others silver.
        /// </summary>
        protected void RenderElementMarkers(esgLayer Layer)
        {
            // Does nothing unless ShowElements is set.
            if (!ShowElements) return;
            bool[] tx = TxElementUsage;
            bool[] rx = RxElementUsage;
            // Loops over 1-based element numbers, matching the 0-based usage arrays at index i −
            // 1.
            for (int i = 1; i <= Probe.Transducer.TotalElements; i++)
            {
                esgPoint p = BeamOrigin(i);
                esgLine l = new esgLine(p, p);
                // A mirrored probe and a reversed transducer each flip the marker's side; when
                // both hold, the two flips cancel.
                double ext = 0.5;
                if (Probe.Mirrored) ext *= -1;
                if (Probe.Transducer.TransducerReversed) ext *= -1;
                l.Extend(ext);
                // The marker is turned about its start by an angle taken from the transducer
                // baseline.
                l.Rotate(l.Start, 90 - Probe.Transducer.TransducerBaseline().Angle, ArcDirections.CCW);
                esgRectangle2 rect = new esgRectangle2(Color.Transparent, 1f, l.Start, l.End, Probe.Transducer.ElementWidth);
                rect.ExtrudeDepth = Probe.Transducer.ElementPassiveWidth;
                rect.ExtrudeZ = Probe.SidePosition;
                rect.ExtrudeFrom = ExtrudeFromModes.Vertical;
                rect.ExtrudeTransformMode = ExtrudeTransformMode.ExtrudeAroundLine;
                // Transmit takes priority over receive when an element does both; the bounds
                // checks let an empty receive array pass.
                Color c = (i - 1 < tx.Length && tx[i - 1]) ? Color.Blue : (i - 1 < rx.Length && rx[i - 1]) ? Color.Green : Color.Silver;
                rect.FillStyle = new SolidBrush(c);
                Layer.Add(rect);
            }
        }

        public virtual esgLayer RenderWedgeBeams(bool RenderBounds = false)
        {
            // The base class gives an empty layer.
            return new esgLayer("");
        }

        /// <summary>
        /// Works out the focal-law delays of every rendered beam; draws the element paths to the
        /// focus when ShowFocusLines and drawLines are set, and the element wavefront circles when
        /// ShowWavelets and drawWavelets are set.
        /// </summary>
        public void RenderFocusCalculations(esgLayer Layer, BeamCorrection correction, FocalLawFinder finder, int iterations, bool drawLines, bool drawWavelets)
        {
            // Without a finder, the default one for this beamset is used.
            if (finder == null) finder = FocalLawHelper.GetFocalLawFinder(this);
            foreach (PABeam beam in Beams)
            {
                if (beam.LastRenderedBeamTree == null) continue;
                BeamNodePath path = beam.LastRenderedBeamTree.GetBeamNodePathFromBeamset(VelocityMode);
                // The candidates whose search found no path are dropped on the next line.
                List<BeamNodePathCandidate> cands = finder.FindPathsToProbe(path, this, FocusTypeUnfocused, iterations);
                List<BeamNodePath> found = cands.Where(c => c.foundPath != null).Select(c => c.foundPath).ToList();
                // Delays are built only from the paths that were found, so they can cover fewer
                // elements than the aperture.
                beam.LastCalculatedDelays = FocalLawDelays.BuildFocalLawDelays(found, path, this);
                // With a null Layer, only the delays are worked out and nothing is drawn.
                if (Layer == null) continue;
                if (drawLines && ShowFocusLines)
                    foreach (BeamNodePath p in found)
                    {
                        esgPolyline line = p.getPolyLine();
                        line.Color = Color.FromArgb(120, BeamColorStart);
                        Layer.Add(line);
                    }
                if (drawWavelets && ShowWavelets && beam.LastCalculatedDelays != null)
                {
                    // Asks for delays over the beam's own elements, from StartElement through
                    // ApertureElements of them.
                    Dictionary<int, double> delays = beam.LastCalculatedDelays.GetDelays(Probe.Transducer, Enumerable.Range(beam.StartElement, beam.ApertureElements));
                    if (delays.Count == 0) continue;
                    double latest = delays.Values.Max();
                    float velocity = Probe.HasWedge ? Probe.Wedge.Velocity : Probe.Velocity;
                    foreach (KeyValuePair<int, double> d in delays)
                    {
                        // The element fired last gets radius 0 and is skipped. Delays 0, 0.2 and
                        // 0.5 at velocity 2.33 give radii 1.165 and 0.699, and none for the last.
                        double r = (latest - d.Value) * velocity;
                        if (r <= 0) continue;
                        esgCircle c = new esgCircle(BeamOrigin(d.Key), r);
                        c.Color = Color.FromArgb(80, BeamColorStart);
                        Layer.Add(c);
                    }
                }
            }
        }

        public virtual Bitmap RenderElementUsage(int Width = 400, int Height = 60, int Scale = 1)
        {
            // The picture shows both the transmit and the receive usage.
            return ElementUsageRenderer.RenderUsage(Width, Height, Scale, TxElementUsage, RxElementUsage);
        }

        #endregion

        #region Checks and updates

        /// <summary>
        /// True when every used element lies on the transducer; otherwise optionally tells the user.
        /// </summary>
        public virtual bool ValidateElements(bool ShowMessage)
        {
            // The start is a float, so 0.5 fails; on 64 elements, start 50 with 16 elements ends
            // at 65 and fails.
            bool ok = StartElement >= 1 && ApertureElements >= 1 && LastElementUsed <= Probe.Transducer.TotalElements;
            if (!ok && ShowMessage)
                MessageBox.Show(StaticLocalization.GetLocalizedString("The beamset uses elements outside the transducer."), Label, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return ok;
        }

        public virtual void ResetShowElementsSelection()
        {
            // The base class clears only ShowElements.
            ShowElements = false;
        }

        public void ResetCropSelection()
        {
            BeamCropType = CroppingTypeEnum.None;
        }

        /// <summary>
        /// The base class does nothing.
        /// </summary>
        public virtual void UpdateCalculatedBeams() { }

        // A render has new beams: an open form refreshes its readouts.
        protected void OnCalculatedValuesChanged()
        {
            UpdateCalculatedProperties();
        }

        public void UpdateParameterBounds()
        {
            // Only a visible form is refreshed; ShowProperties reloads the form before it is shown
            // again.
            if (_propertiesForm != null && _propertiesForm.Visible) _propertiesForm.UpdateParameterBounds();
        }

        public void UpdateCalculatedProperties()
        {
            if (_propertiesForm != null && _propertiesForm.Visible) _propertiesForm.UpdateCalculatedProperties();
        }

        public void UpdateReadoutUnits()
        {
            // Unlike the other refreshes, this runs on a hidden form too.
            if (_propertiesForm != null) _propertiesForm.UpdateReadoutUnits();
        }

        /// <summary>
        /// Reloads an open properties form from this beamset.
        /// </summary>
        public void UpdateProperties()
        {
            if (_propertiesForm != null && _propertiesForm.Visible) _propertiesForm.LoadBeamsetProperties();
        }

        public void ShowProperties(Point Location)
        {
            // Made once and reused by later calls.
            if (_propertiesForm == null) _propertiesForm = NewBeamsetPropertiesForm();
            _propertiesForm.Beamset = this;
            _propertiesForm.LoadBeamsetProperties();
            _propertiesForm.Location = Location;
            // An already visible form is only reloaded and moved; otherwise it is shown with
            // Controller.View as its owner.
            if (!_propertiesForm.Visible) _propertiesForm.Show(Controller.View);
        }

        /// <summary>
        /// Called before the beamset leaves its probe: closes its form.
        /// </summary>
        public virtual void Delete()
        {
            if (_propertiesForm == null) return;
            ((Form)_propertiesForm).Dispose();
            // Cleared so the next ShowProperties makes a new form.
            _propertiesForm = null;
        }

        #endregion

        #region Focal laws

        /// <summary>
        /// Asks for the export options, then writes the beamset's focal laws to a .law file.
        /// </summary>
        public void SaveFocalLaw()
        {
            using (frmSaveFocalLaw options = new frmSaveFocalLaw())
            {
                options.LoadBeamset(this);
                // The options dialog appears only when there are options, and cancelling it stops
                // the export; with no options, the export goes straight to the file dialog.
                if (options.AnyOptions() && options.ShowDialog() != DialogResult.OK) return;
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = "Focal Law (*.law)|*.law";
                    // Suggests a file name made from the beamset's Label.
                    dlg.FileName = Label + ".law";
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    try
                    {
                        // The laws are built and saved for the same LX1000 law-file version.
                        LawFile file = FocalLawHelper.MakeFocalLaws(this, options.MyOptions, LawFileVersion.LX1000);
                        file.SaveLawFile(dlg.FileName, LawFileVersion.LX1000, true);
                    }
                    catch (FocalLawExportException ex)
                    {
                        FocalLawHelper.ShowMessage(ex.ErrorMessage);
                    }
                }
            }
        }

        #endregion

        #region Copy and XML

        /// <summary>
        /// Copies the settings shared by all beamset types.
        /// </summary>
        public void Copy(PABeamset source)
        {
            // Copies settings only. SubjectPiece, Probe, Beams, the render arrays and the
            // properties form stay with this instance, and setting VelocityMode here can fire
            // OnVelocityModeChanged.
            Label = source.Label;
            StartElement = source.StartElement;
            ApertureElements = source.ApertureElements;
            NumBeams = source.NumBeams;
            NumSkips = source.NumSkips;
            VelocityMode = source.VelocityMode;
            FocusType = source.FocusType;
            FocusLength = source.FocusLength;
            FocusTypeUnfocused = source.FocusTypeUnfocused;
            GateShow = source.GateShow;
            GateStart = source.GateStart;
            GateLength = source.GateLength;
            IgnoreWeld = source.IgnoreWeld;
            DisplayOnDrawing = source.DisplayOnDrawing;
            ShowElements = source.ShowElements;
            ShowNearField = source.ShowNearField;
            ShowBeamSpread = source.ShowBeamSpread;
            ShowWeldRefAngle = source.ShowWeldRefAngle;
            ShowCenterBeams = source.ShowCenterBeams;
            ShowFocusLines = source.ShowFocusLines;
            ShowWavelets = source.ShowWavelets;
            ShowCatch = source.ShowCatch;
            CatchProbeID = source.CatchProbeID;
            CatchElementStart = source.CatchElementStart;
            CatchElementEnd = source.CatchElementEnd;
            CatchApertureElements = source.CatchApertureElements;
            CatchAngle = source.CatchAngle;
            CatchVelocityMode = source.CatchVelocityMode;
            BeamCropType = source.BeamCropType;
            BeamCropDistance = source.BeamCropDistance;
            BeamCropSignal = source.BeamCropSignal;
            BeamCropTime = source.BeamCropTime;
            DBDrop = source.DBDrop;
            RenderStyle = source.RenderStyle;
            BeamColorStart = source.BeamColorStart;
            BeamColorEnd = source.BeamColorEnd;
            FillColor = source.FillColor;
            BufferLevel = source.BufferLevel;
            FilterType = source.FilterType;
            FilterLow = source.FilterLow;
            FilterHigh = source.FilterHigh;
        }

        /// <summary>
        /// The Beamset element with the shared settings; each type adds BeamsetType first.
        /// Enums are written as numbers (the import plug-in reads VelocityMode and FocusType so).
        /// </summary>
        protected XmlElement BuildXMLBaseNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Beamset");
            node.AddAttribute("Label", Label);
            node.AddAttribute("VelocityMode", (int)VelocityMode);
            node.AddAttribute("StartElement", StartElement);
            node.AddAttribute("ApertureElements", ApertureElements);
            node.AddAttribute("NumBeams", NumBeams);
            node.AddAttribute("NumSkips", NumSkips);
            node.AddAttribute("FocusType", (int)FocusType);
            node.AddAttribute("FocusLength", FocusLength);
            node.AddAttribute("GateShow", GateShow);
            node.AddAttribute("GateStart", GateStart);
            node.AddAttribute("GateLength", GateLength);
            node.AddAttribute("IgnoreWeld", IgnoreWeld);
            node.AddAttribute("DisplayOnDrawing", DisplayOnDrawing);
            node.AddAttribute("ShowElements", ShowElements);
            node.AddAttribute("ShowNearField", ShowNearField);
            node.AddAttribute("ShowBeamSpread", ShowBeamSpread);
            node.AddAttribute("ShowWeldRefAngle", ShowWeldRefAngle);
            node.AddAttribute("ShowCenterBeams", ShowCenterBeams);
            node.AddAttribute("ShowFocusLines", ShowFocusLines);
            node.AddAttribute("ShowWavelets", ShowWavelets);
            node.AddAttribute("ShowCatch", ShowCatch);
            // A null CatchProbeID is written as an empty string, which ParseXMLBaseNode reads back
            // as "".
            node.AddAttribute("CatchProbeID", CatchProbeID ?? "");
            node.AddAttribute("CatchElementStart", CatchElementStart);
            node.AddAttribute("CatchElementEnd", CatchElementEnd);
            node.AddAttribute("CatchApertureElements", CatchApertureElements);
            node.AddAttribute("CatchAngle", CatchAngle);
            node.AddAttribute("BeamCropType", (int)BeamCropType);
            node.AddAttribute("BeamCropDistance", BeamCropDistance);
            node.AddAttribute("BeamCropSignal", BeamCropSignal);
            node.AddAttribute("BeamCropTime", BeamCropTime);
            node.AddAttribute("DBDrop", DBDrop);
            node.AddAttribute("RenderStyle", (int)RenderStyle);
            // Colours go through the AddAttribute overload for Color, and ParseXMLBaseNode reads
            // them back with GetAttributeColor.
            node.AddAttribute("BeamColorStart", BeamColorStart);
            node.AddAttribute("BeamColorEnd", BeamColorEnd);
            node.AddAttribute("FillColor", FillColor);
            node.AddAttribute("BufferLevel", BufferLevel);
            node.AddAttribute("FilterType", FilterType);
            node.AddAttribute("FilterLow", FilterLow);
            node.AddAttribute("FilterHigh", FilterHigh);
            return node;
        }

        protected void ParseXMLBaseNode(XmlElement node)
        {
            // A missing attribute mostly keeps the current value; the catch settings, crop type
            // and filter settings reset to 0 or empty instead.
            Label = node.GetAttributeString("Label", Label);
            // The cast is unchecked, so any integer in the file becomes a VelocityModes value.
            VelocityMode = (VelocityModes)node.GetAttributeInt("VelocityMode", (int)VelocityMode);
            StartElement = node.GetAttributeFloat("StartElement", StartElement);
            ApertureElements = node.GetAttributeInt("ApertureElements", ApertureElements);
            NumBeams = node.GetAttributeInt("NumBeams", NumBeams);
            NumSkips = node.GetAttributeInt("NumSkips", NumSkips);
            FocusType = (FocusTypes)node.GetAttributeInt("FocusType", (int)FocusType);
            FocusLength = node.GetAttributeFloat("FocusLength", FocusLength);
            GateShow = node.GetAttributeBool("GateShow", GateShow);
            GateStart = node.GetAttributeFloat("GateStart", GateStart);
            GateLength = node.GetAttributeFloat("GateLength", GateLength);
            IgnoreWeld = node.GetAttributeBool("IgnoreWeld", IgnoreWeld);
            DisplayOnDrawing = node.GetAttributeBool("DisplayOnDrawing", DisplayOnDrawing);
            ShowElements = node.GetAttributeBool("ShowElements", ShowElements);
            ShowNearField = node.GetAttributeBool("ShowNearField", ShowNearField);
            ShowBeamSpread = node.GetAttributeBool("ShowBeamSpread", ShowBeamSpread);
            ShowWeldRefAngle = node.GetAttributeBool("ShowWeldRefAngle", ShowWeldRefAngle);
            ShowCenterBeams = node.GetAttributeBool("ShowCenterBeams", ShowCenterBeams);
            ShowFocusLines = node.GetAttributeBool("ShowFocusLines", ShowFocusLines);
            ShowWavelets = node.GetAttributeBool("ShowWavelets", ShowWavelets);
            ShowCatch = node.GetAttributeBool("ShowCatch", ShowCatch);
            CatchProbeID = node.GetAttributeString("CatchProbeID", "");
            CatchElementStart = node.GetAttributeInt("CatchElementStart", 0);
            CatchElementEnd = node.GetAttributeInt("CatchElementEnd", 0);
            CatchApertureElements = node.GetAttributeInt("CatchApertureElements", 0);
            CatchAngle = node.GetAttributeDouble("CatchAngle", 0);
            // A missing crop type resets cropping to None.
            BeamCropType = (CroppingTypeEnum)node.GetAttributeInt("BeamCropType", 0);
            BeamCropDistance = node.GetAttributeDouble("BeamCropDistance", BeamCropDistance);
            BeamCropSignal = node.GetAttributeDouble("BeamCropSignal", BeamCropSignal);
            BeamCropTime = node.GetAttributeDouble("BeamCropTime", BeamCropTime);
            DBDrop = node.GetAttributeFloat("DBDrop", DBDrop);
            RenderStyle = (BeamRenderStyle)node.GetAttributeInt("RenderStyle", (int)RenderStyle);
            // Colours change only when their attribute is present, since GetAttributeColor takes
            // no default.
            if (node.AttributeExists("BeamColorStart")) BeamColorStart = node.GetAttributeColor("BeamColorStart");
            if (node.AttributeExists("BeamColorEnd")) BeamColorEnd = node.GetAttributeColor("BeamColorEnd");
            if (node.AttributeExists("FillColor")) FillColor = node.GetAttributeColor("FillColor");
            BufferLevel = node.GetAttributeInt("BufferLevel", BufferLevel);
            FilterType = node.GetAttributeString("FilterType", "");
            FilterLow = node.GetAttributeDouble("FilterLow", 0);
            FilterHigh = node.GetAttributeDouble("FilterHigh", 0);
        }

        #endregion

        #region Beamset list item

        private Rectangle ListButton(int slot)
        {
            Rectangle r = BeamsetListItemRegion;
            // A 16 × 16 square, centred vertically, with slot 1 nearest the right edge and each
            // later slot 18 further left. With right edge 200, top 0 and height 20, slot 1 is at
            // (180, 2) and slot 2 at x 162.
            return new Rectangle(r.Right - 18 * slot - 2, r.Top + (r.Height - 16) / 2, 16, 16);
        }

        public Rectangle BeamsetListItemRemoveButtonRect
        {
            // The horizontal list has no remove, up or down buttons, so these give Rectangle.Empty
            // there.
            get { return _listItemVertical ? ListButton(1) : Rectangle.Empty; }
        }

        public Rectangle BeamsetListItemDownButtonRect
        {
            get { return _listItemVertical ? ListButton(2) : Rectangle.Empty; }
        }

        public Rectangle BeamsetListItemUpButtonRect
        {
            get { return _listItemVertical ? ListButton(3) : Rectangle.Empty; }
        }

        public Rectangle BeamsetListItemVisibleButtonRect
        {
            // The visibility button sits in slot 4 of the vertical layout and in slot 1 of the
            // horizontal one.
            get { return ListButton(_listItemVertical ? 4 : 1); }
        }

        public Rectangle BeamsetListItemLabelRect
        {
            get
            {
                Rectangle r = BeamsetListItemRegion;
                // Starts 22 in, after the glyph, and ends 2 before the visibility button; with
                // left 0 and the button at 126, the width is 102. The width never drops below 1.
                return new Rectangle(r.Left + 22, r.Top + 2, Math.Max(1, BeamsetListItemVisibleButtonRect.Left - r.Left - 24), r.Height - 4);
            }
        }

        /// <summary>
        /// Width of the item in the horizontal list: glyph, label and the visibility button.
        /// </summary>
        public int HorizontalWidth(Graphics g, Control owner)
        {
            // The 22 and 24 match the offsets around the label in BeamsetListItemLabelRect.
            return 22 + (int)g.MeasureString(Label, owner.Font).Width + 24;
        }

        /// <summary>
        /// Paints the item in its list region: glyph, label and buttons (all four in the vertical
        /// list, only the visibility button in the horizontal one).
        /// </summary>
        public void PaintVertical(Graphics g, Control owner, bool Hilight, bool Vertical, bool Enabled)
        {
            // Stored before any button rectangle is read, so the rectangles follow this layout.
            _listItemVertical = Vertical;
            Rectangle r = BeamsetListItemRegion;
            if (Hilight)
                using (SolidBrush b = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight))) g.FillRectangle(b, r);
            Bitmap glyph = Glyph;
            if (glyph != null)
            {
                if (Enabled) g.DrawImage(glyph, r.Left + 3, r.Top + (r.Height - glyph.Height) / 2);
                else ControlPaint.DrawImageDisabled(g, glyph, r.Left + 3, r.Top + (r.Height - glyph.Height) / 2, Color.Gray);
            }
            // Disabled wins and gives gray; otherwise an invalid beamset is red, a hidden one dim
            // gray and any other black.
            Color textColor = !Enabled ? Color.Gray : (IsValid() ? (DisplayOnDrawing ? Color.Black : Color.DimGray) : Color.Red);
            TextRenderer.DrawText(g, Label, owner.Font, BeamsetListItemLabelRect, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            Rectangle eye = BeamsetListItemVisibleButtonRect;
            // A hidden beamset draws the eye greyed out.
            if (DisplayOnDrawing) g.DrawImage(Properties.Resources.BeamsetVisible, eye);
            else ControlPaint.DrawImageDisabled(g, Properties.Resources.BeamsetVisible, eye.X, eye.Y, Color.Transparent);
            if (Vertical)
            {
                g.DrawImage(Properties.Resources.MoveUp, BeamsetListItemUpButtonRect);
                g.DrawImage(Properties.Resources.MoveDown, BeamsetListItemDownButtonRect);
                g.DrawImage(Properties.Resources.BeamsetRemove, BeamsetListItemRemoveButtonRect);
                // Only the vertical list gets a separator line under each item.
                g.DrawLine(Pens.Gainsboro, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
            }
        }

        #endregion
    }
}
