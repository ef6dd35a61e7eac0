/*
 * Draws a full-matrix-capture beamset for a phased-array probe onto a drawing layer, with one
 * traced beam per firing element position and a filled fan between the outermost beams.
 * RenderToLayer picks one or two passes of RenderToLayer2. Each pass traces the beams concurrently
 * through GenerateBeam, builds two boundary beams with BuildBeam and BoundaryAngle, and fills the
 * region between them with evenly spaced rays through FillBoundary and GenerateBeamParallel. The
 * parallel workers read per-render state from fields that are set just before each Parallel.For
 * and overwritten by the next render. Element positions, the Tx/Rx usage masks and validity all
 * derive from StartElement, NumBeams and ElementStep, and XML saving and loading round-trips the
 * step values and spread factor.
 */
using System;
using System.Collections.Generic;
using SYTAREX.UI;
using SYTAREX.Services;
using MiraRa;
using static ZennoRia.PA.PABeamset;
using ZennoRia.UTObjects.Base;
using System.Linq;
using System.Xml;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace ZennoRia.PA
{
    public class PABeamsetFMC : PABeamset
    {
        /// <summary>
        /// Sets how many fill rays are drawn per element of span between the first and last beam
        /// centers, with a lower bound. For example, centers 1 and 32 give (32 - 1) * 8 + 1 = 249
        /// segments, while centers 1 and 6 give 41, which is raised to 100.
        /// </summary>
        private const int FILL_DENSITY_FACTOR = 8;
        private const int FILL_MINIMUM_DENSITY = 100;

        private double _parallelSpreadWidth = 1.0;
        private bool _ghosted = false;
        /// <summary>
        /// Gap in elements between consecutive firing positions. With StartElement 1 and step 2,
        /// the beams start at elements 1, 3, 5 and so on; LastElementUsed, LastBeamCenter,
        /// TxElementUsage and GenerateBeam all scale by it.
        /// </summary>
        public int ElementStep = 1;
        /// <summary>
        /// CatchElementStep is saved to and read from XML, while CatchNumBeams is carried over only
        /// by Clone.
        /// </summary>
        public int CatchElementStep = 1;
        public int CatchNumBeams = 1;
        protected esgPolyline _beamPath = null;
        private bool _showParallelBeams = false;
        private float _spreadFactor = 0.1f;

        /// <summary>
        /// Fill rays from the latest FillBoundary call, one per segment, each written by index from
        /// a parallel worker.
        /// </summary>
        private BeamTree[] _beamsFMC;
        private Pen _beamPen;
        /// <summary>
        /// One slot per beam, filled by GenerateBeam; a slot stays null when the projection angle
        /// is NaN and is skipped when the beams are listed.
        /// </summary>
        private BeamTree[] _beamTrees;
        private Color[] _beamColors;
        private Color[] _colorArray;
        private esgLayer _tempLayer;
        /// <summary>
        /// Smallest and largest corrected near field of the current render, reset in RenderToLayer2
        /// and updated by concurrent GenerateBeam calls under _nearFieldLock.
        /// </summary>
        private double _nearFieldMin;
        private double _nearFieldMax;
        private readonly object _nearFieldLock = new object();
        /// <summary>
        /// Start angle and per-segment increment for the fill rays. FillBoundary resets all four to
        /// zero and sets only the compress pair, and only when the probe has a wedge.
        /// </summary>
        private double _refractionAngleShear;
        private double _incrementRefractionShear;
        private double _refractionAngleCompress;
        private double _incrementRefractionCompress;
        /// <summary>
        /// Line through the two boundary start points and line through their refraction points,
        /// with the step length along each; GenerateBeamParallel reads these to place ray number
        /// index.
        /// </summary>
        private esgLine _lnTrans;
        private esgLine _lnRefract;
        private double _transDistance;
        private double _refractDistance;

        #region " Constructors "

        public PABeamsetFMC() : base()
        {
            NumBeams = 1;
        }

        /// <summary>
        /// One firing position per transducer element with a single-element aperture, so a
        /// 32-element transducer starts with 32 beams.
        /// </summary>
        public PABeamsetFMC(SubjectPiece theSubjectPiece, PAProbe theProbe) : base(theSubjectPiece, theProbe)
        {
            NumBeams = Probe.Transducer.TotalElements;
            ApertureElements = 1;
        }
        #endregion

        #region " Properties "

        /// <summary>
        /// This is the glyph of the selected BeamSet
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Bitmap Glyph
        {
            get
            {
                return ZennoRia.Properties.Resources.beamFMC;
            }
        }
        public override string AutoLabel()
        {
            return "FMC";
        }

        public override PABeamset Clone()
        {
            PABeamsetFMC theClone = new PABeamsetFMC(SubjectPiece, Probe);
            // Copy does not carry the step values, the catch beam count or the spread factor, so
            // Clone sets them here.
            theClone.Copy(this);
            theClone.ElementStep = ElementStep;
            theClone.CatchElementStep = CatchElementStep;
            theClone.CatchNumBeams = CatchNumBeams;
            theClone.SpreadFactor = SpreadFactor;
            return theClone;
        }
        /// <summary>
        /// Copies the base state and then the ghosted flag, the parallel spread width and the
        /// parallel beam flag; Clone adds the step values, catch count and spread factor
        /// afterwards.
        /// </summary>
        public void Copy(PABeamsetFMC source)
        {
            base.Copy(source);
            this._ghosted = source._ghosted;
            this._parallelSpreadWidth = source._parallelSpreadWidth;
            this._showParallelBeams = source._showParallelBeams;
        }
        /// <summary>
        /// Valid while the last element reached by the stepped firing positions fits the
        /// transducer. For example, StartElement 3 with 16 beams at step 2 reaches 3 + 32 - 1 = 34,
        /// which is invalid on 32 elements.
        /// </summary>
        public override bool IsValid()
        {
            return LastElementUsed <= Probe.Transducer.TotalElements;
        }

        /// <summary>
        /// Slides StartElement down one element at a time until the beamset fits or StartElement
        /// reaches 1. NumBeams and ElementStep are left as they are. With 32 elements, start 5 and
        /// 30 beams at step 1, it stops at start 3 (last element 32); if start 1 still overflows,
        /// IsValid stays false.
        /// </summary>
        public override void FitToTransducer()
        {
            int TotalElements = Probe.Transducer.TotalElements;
            if (LastElementUsed > TotalElements)
            {
                while (StartElement > 1.0f)
                {
                    StartElement--;
                    if (LastElementUsed <= TotalElements) { break; }
                }
            }
        }

        /// <summary>
        /// Setting a different value requests a re-render; setting the same value does nothing.
        /// </summary>
        public double ParallelSpreadWidth
        {
            get
            {
                return _parallelSpreadWidth;
            }
            set
            {
                if (value == _parallelSpreadWidth) return;
                _parallelSpreadWidth = value;
                Controller.RequestRender();
            }
        }

        public bool ShowParallelBeams
        {
            get
            {
                return _showParallelBeams;
            }
            set
            {
                if (value == _showParallelBeams) return;
                _showParallelBeams = value;
                Controller.RequestRender();
            }
        }
        /// <summary>
        /// Returns the transducer angle itself, so BeamSweep below evaluates to zero for any finite
        /// angle.
        /// </summary>
        public double AlphaAngle
        {
            get
            {
                return Probe.TransducerAngle;
            }
        }
        public double BeamSweep
        {
            get
            {
                return AlphaAngle - Probe.TransducerAngle;
            }
        }
        /// <summary>
        /// Truncated to int after the float sum; 1 + 32 * 1 - 1 = 32 for 32 beams at step 1 from
        /// element 1.
        /// </summary>
        public override int LastElementUsed
        {
            get
            {
                return (int)(StartElement + (NumBeams * ElementStep) - 1);
            }
        }
        /// <summary>
        /// Centers of the first and last firing positions, without the half-aperture offset that
        /// BeamCenter and GenerateBeam add. For example, start 1 with 8 beams at step 4 gives a
        /// last center of 1 + 7 * 4 = 29.
        /// </summary>
        public double FirstBeamCenter
        {
            get { return StartElement; }
        }
        public double LastBeamCenter
        {
            get { return StartElement + ((NumBeams - 1) * ElementStep); }
        }
        /// <summary>
        /// Adds half of the extra aperture elements: aperture 1 leaves StartElement unchanged, and
        /// aperture 4 adds 1.5.
        /// </summary>
        public float BeamCenter
        {
            get
            {
                return StartElement + ((ApertureElements - 1) / 2.0f);
            }
        }

        /// <summary>
        /// Uses the shear spread only in Shear mode; Compress and All both use the compression
        /// spread.
        /// </summary>
        public override double BeamSpreadPiece
        {
            get
            {
                if (VelocityMode == VelocityModes.Shear)
                    return BeamSpreadPieceShear(Probe.TransducerAngle);
                else
                    return BeamSpreadPieceCompress(Probe.TransducerAngle);
            }
        }

        /// <summary>
        /// Scales the probe spread used for the boundary angles in RenderToLayer2. Unlike
        /// ParallelSpreadWidth, setting it does not request a re-render.
        /// </summary>
        public float SpreadFactor
        {
            get
            {
                return _spreadFactor;
            }
            set
            {
                _spreadFactor = value;
            }
        }
        /// <summary>
        /// Suppresses element drawing in RenderElements only; RenderToLayer2 draws elements
        /// regardless.
        /// </summary>
        public bool Ghosted
        {
            get { return _ghosted; }
            set { _ghosted = value; }
        }

        public esgPolyline BeamPath
        {
            get { return _beamPath; }
        }
        #endregion
        /// <summary>
        /// Marks one zero-based slot per firing position at StartElement - 1 + j * ElementStep, and
        /// skips positions past the end. For example, start 1, step 2 and 4 beams mark indices 0,
        /// 2, 4 and 6.
        /// </summary>
        public override bool[] TxElementUsage { get
            {
                int TotalElements = Probe.Transducer.TotalElements;
                // This returns the elements being used on the current transducer configuration
                bool[] arr = new bool[TotalElements];

                for (int j = 0; j < NumBeams; j++)
                {
                    int element = (int)(StartElement - 1 + (j * ElementStep));
                    if (element < arr.Length)
                        arr[element] = true;
                }
                return arr;
            }
        }
        /// <summary>
        /// Returns an empty mask when catch display is off or both catch limits are 0. Otherwise it
        /// marks the inclusive one-based catch range, so start 5 and end 8 set indices 4 through 7.
        /// </summary>
        public override bool[] RxElementUsage
        {
            get {
                if (!ShowCatch)
                    return new bool[0];
                if (CatchElementStart == 0 && CatchElementEnd == 0)
                    return new bool[0];

                int TotalElements = Probe.Transducer.TotalElements;
                bool[] arr = new bool[TotalElements];
                for (int i = 1; i <= TotalElements; i++)
                {
                    arr[i - 1] = i >= CatchElementStart && i <= CatchElementEnd;
                }
                return arr;
            } 
        }

        internal override UTObjects.PhasedArray.IBeamForm NewBeamsetPropertiesForm()
        {
            return new frmBSFMC();
        }
        /// <summary>
        /// With the high-temperature module and the probe flag both on, it draws an uncorrected
        /// pass at alpha 50 and then a corrected pass at full alpha, so both appear on the layer.
        /// </summary>
        public override void RenderToLayer(esgLayer Layer)
        {
            if (!DisplayOnDrawing) return;
            if ((!DisplayOnDrawing) && (!Controller.IgnoreRenderVisibility)) return;

            if (Controller.MODULE_HighTemp && Probe.RenderHighTemp)
            {
                RenderToLayer2(Layer, false, 50);
                RenderToLayer2(Layer, true, 255);
            }
            else
                RenderToLayer2(Layer, false, 255);
        }

        public void RenderToLayer2(esgLayer Layer, bool ApplyCorrection, int Alpha = 255)
        {
            // Sets the wedge flip correction before any beam origin or projection is computed in
            // this pass.
            SetWedgeFlipCorrection(Probe.Flip);

            if ((!DisplayOnDrawing) && (!Controller.IgnoreRenderVisibility)) return;
            // The exclusion tag is set on the shared ray-trace service and stays in effect after
            // this render. GenerateBeamParallel's ProjectRay calls therefore skip geometry tagged
            // WeldBevel when IgnoreWeld is set.
            Controller.srvRayTrace.ExcludeGeometryTag = (IgnoreWeld) ? "WeldBevel" : "";
            // Collects the center beams so that they are copied to Layer in one step after the
            // fill rays, which FillBoundary adds to Layer directly.
            esgLayer TempLayer = new esgLayer("");
            try
            {
                // GenerateBeam reads all of these fields, so they must be assigned before
                // Parallel.For starts. The near field limits start at opposite extremes so that
                // the first beam replaces both.
                _beamTrees = new BeamTree[NumBeams];
                _beamColors = ColorSpectrum.BlendColors(BeamColorStart, BeamColorEnd, NumBeams);
                _colorArray = Controller.Options.GetColorArray();
                _tempLayer = TempLayer;
                _nearFieldMax = double.MinValue;
                _nearFieldMin = double.MaxValue;
                // Parallel.For returns only when every beam is done, so OnCalculatedValuesChanged
                // sees the final near field limits and all beam slots.
                System.Threading.Tasks.Parallel.For(0, NumBeams, i => GenerateBeam(i, ApplyCorrection));
                OnCalculatedValuesChanged();

                BeamTree FirstBeam = null;
                BeamTree LastBeam = null;
                esgPoint StartPoint;

                // The boundary beams are traced one at a time after the parallel loop, because
                // BuildBeam sets and uses properties of the shared Controller.srvBeam. They use
                // one skip and no correction.
                StartPoint = BeamOrigin(FirstBeamCenter);
                FirstBeam = BuildBeam(StartPoint, 1, Probe.SidePosition);
                StartPoint = BeamOrigin(LastBeamCenter);
                LastBeam = BuildBeam(StartPoint, 1, Probe.SidePosition);
                if (FirstBeam != null && LastBeam != null)
                {
                    double Angle1;
                    double Angle2;
                    // BoundaryAngle halves this sweep. A probe spread of 20 with flip 1 and factor
                    // 0.1 gives a sweep of 2, so the boundaries are offset by -1 and +1 degree.
                    double sweep = BeamSpreadProbe * Probe.Flip * SpreadFactor;
                    // With a reversed transducer, the last beam takes the negative offset and
                    // becomes Angle1, so Angle1 always gets -sweep and Angle2 gets +sweep.
                    if (Probe.Transducer.TransducerReversed)
                    {
                        Angle1 = BoundaryAngle(ref LastBeam, -sweep);
                        Angle2 = BoundaryAngle(ref FirstBeam, sweep);
                    }
                    else
                    {
                        Angle1 = BoundaryAngle(ref FirstBeam, -sweep);
                        Angle2 = BoundaryAngle(ref LastBeam, sweep);
                    }

                    int fillAlpha = 75;
                    Color fillColor = Color.FromArgb(fillAlpha, Color.Yellow);
                    // Beam centers are truncated before subtraction, so a fractional StartElement
                    // does not change the segment count.
                    int nSegments = ((int)LastBeamCenter - (int)FirstBeamCenter) * FILL_DENSITY_FACTOR + 1;
                    if (nSegments < FILL_MINIMUM_DENSITY) nSegments = FILL_MINIMUM_DENSITY;

                    FillBoundary(Layer, FirstBeam, LastBeam, Angle1, Angle2, fillColor, Probe.SidePosition, nSegments, 1, true);
                }
                if (ShowCenterBeams) // Show Beams data for beamset
                {
                    // Catch settings are cleared on every render with ShowCenterBeams. Beams
                    // holds only beams whose trace succeeded, so its positions can differ from
                    // beam indices.
                    CatchProbeID = null;
                    CatchElementStart = 0;
                    CatchElementEnd = 0;
                    Beams = new List<PABeam>();
                    for (int i = 0; i < NumBeams; i++)
                        if (!(_beamTrees[i] == null))
                        {
                            // Keeps the beam's color and replaces only its alpha, so the faint
                            // high-temperature pass draws dimmer center beams.
                            _beamTrees[i].LineStyle.Color = Color.FromArgb(Alpha, _beamTrees[i].LineStyle.Color);
                            TempLayer.Add(_beamTrees[i]);
                            PABeam b = new PABeam();
                            // Stored as a truncated element number without the half-aperture
                            // offset that GenerateBeam adds to the origin.
                            b.StartElement = (int)(StartElement + (i * ElementStep));
                            b.ApertureElements = ApertureElements;
                            b.LastRenderedBeamTree = _beamTrees[i];
                            Beams.Add(b);
                        }
                }
                TempLayer.CopyGraphicsToLayer(Layer);
                // Same element drawing as RenderElements, except that the Ghosted flag is not
                // checked here.
                if (ShowElements)
                {
                    for (int i = 1; i <= Probe.Transducer.TotalElements; i++)
                    {
                        esgPoint elementPoint = BeamOrigin(i);
                        esgLine elementLine = new esgLine(elementPoint, elementPoint, GeometryCategories.ForegroundGeometry);
                        // Half-unit extension whose direction flips once for a mirrored probe and
                        // once for a reversed transducer, so both together cancel out.
                        double Direction = 0.5;
                        if (Probe.Mirrored) Direction *= -1.0;
                        if (Probe.Transducer.TransducerReversed) Direction *= -1.0;
                        elementLine.Extend(Direction);
                        // Turns the element stub perpendicular to the transducer baseline before
                        // it is widened into a rectangle.
                        elementLine.Rotate(elementLine.Start, 90.0 - Probe.Transducer.TransducerBaseline().Angle, ArcDirections.CounterClockwise);
                        esgRectangle2 elementRectangle = new esgRectangle2(Color.Transparent, 1.0f, elementLine.Start, elementLine.End, Probe.Transducer.ElementWidth);
                        elementRectangle.ExtrudeDepth = Probe.Transducer.ElementPassiveWidth;
                        elementRectangle.ExtrudeZ = Probe.SidePosition;
                        elementRectangle.ExtrudeFrom = ExtrudeFromModes.Current;
                        elementRectangle.ExtrudeTransformMode = ExtrudeTransformMode.Translate2D;
                        // Elements that fire are filled blue, and all other elements are filled
                        // silver.
                        if (TxElementUsage[i - 1])
                            elementRectangle.FillStyle = new System.Drawing.SolidBrush(Color.Blue);
                        else
                            elementRectangle.FillStyle = new System.Drawing.SolidBrush(Color.Silver);

                        Layer.Add(elementRectangle);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the pass with only a debug message, and whatever was already
                // added to Layer, such as the fill rays, stays there.
                Debug.Print(ex.Message);
            }
        }

        #region FMC Boundaries

        /// <summary>
        /// Projects one beam through the shared Controller.srvBeam, so calls must not overlap with
        /// each other. The angle is 270 plus the transducer angle times the flip, so 45 degrees
        /// with flip -1 gives 225. A NaN angle returns null. Shear is traced in Shear or All mode
        /// and compression in Compress or All mode.
        /// </summary>
        private BeamTree BuildBeam(esgPoint origin, int Skips, double Z, BeamCorrection Correction = null)
        {
            double alphaAngle = 270.0 + (Probe.TransducerAngle * Probe.Flip);

            if (double.IsNaN(alphaAngle))
                return null;

            Controller.srvBeam.Origin = origin;
            Controller.srvBeam.ProjectionAngle = (float)alphaAngle;
            Controller.srvBeam.VelocityProbe = Probe.Velocity;
            Controller.srvBeam.VelocityPiece = PieceVelocity;
            Controller.srvBeam.CurrentWedge = Probe.Wedge;
            Controller.srvBeam.Skips = Skips;
            Controller.srvBeam.Correction = Correction;
            Controller.srvBeam.Z = Z;

            BeamTree MyBeam = 
                Controller.srvBeam.ProjectBeam((VelocityMode == VelocityModes.Shear) || (VelocityMode == VelocityModes.All), (VelocityMode == VelocityModes.Compress) || (VelocityMode == VelocityModes.All), null);

            MyBeam.ExtrudeZ = Probe.SidePosition;
            return MyBeam;
        }

        /// <summary>
        /// Takes the direction from the beam's root point to its compression refraction node and
        /// adds half the given spread. It requires that node to exist; the ref parameter is only
        /// read.
        /// </summary>
        private double BoundaryAngle(ref BeamTree beamTree, double ProbeSpread)
        {
            ProbeSpread /= 2;

            esgPoint StartPoint = beamTree.RootNode.Point;
            esgPoint RefractPoint = beamTree.RootNode.RefractCompressNode.Point;
            double Angle = StartPoint.Angle(RefractPoint);

            Angle += ProbeSpread;
            return Angle;
        }

        /// <summary>
        /// Spaces rays evenly along the line joining the boundary start points and the line joining
        /// their refraction points, and returns them. Without a wedge, each ray points from its
        /// start point toward its refraction point. With a wedge, the angle instead steps from
        /// Angle1 by (Angle2 - Angle1) / Segments, wrapped into plus or minus 180: Angle1 350 and
        /// Angle2 10 give a difference of -340, corrected to +20. RenderToLayer2 passes at least
        /// FILL_MINIMUM_DENSITY segments, so the Segments - 1 divisor is positive there.
        /// </summary>
        private BeamTree[] FillBoundary(esgLayer Layer, BeamTree Boundary1, BeamTree Boundary2, double Angle1, double Angle2, Color Fill, double ExtrudeZ, int Segments = 0, int LineThickness = 5, bool AddToLayer = true)
        {
            if (Boundary1 == null || Boundary2 == null) return null;

            Pen pen = new Pen(Fill, LineThickness);
            pen.MiterLimit = 0;
            pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            esgPoint StartPoint1 = Boundary1.RootNode.Point;
            esgPoint StartPoint2 = Boundary2.RootNode.Point;
            esgPoint RefractPoint1 = Boundary1.RootNode.RefractCompressNode.Point;
            esgPoint RefractPoint2 = Boundary2.RootNode.RefractCompressNode.Point;
            esgLine lnTrans = new esgLine(StartPoint1, StartPoint2, GeometryCategories.ForegroundGeometry);
            esgLine lnRefract = new esgLine(RefractPoint1, RefractPoint2, GeometryCategories.ForegroundGeometry);


            float transDistance = (float)lnTrans.Length;
            float refractDistance = (float)lnRefract.Length;
            // Clears the angles of the previous call, so without a wedge every increment stays
            // zero and GenerateBeamParallel falls back to the geometric direction.
            _refractionAngleShear = _incrementRefractionShear = _refractionAngleCompress = _incrementRefractionCompress = 0;


            if (Probe.Wedge != null)
            {
                var refractionAngle1 = Angle1;
                var refractionAngle2 = Angle2;
                var refractionAngle3 = refractionAngle2 - refractionAngle1;// Angle between FirstBeam and last Beam
                if (Math.Abs(refractionAngle3) > 180.0) refractionAngle3 -= 360.0 * Math.Sign(refractionAngle3);
                // Find the correct increment
                _refractionAngleCompress = refractionAngle1; //start angle
                _incrementRefractionCompress = refractionAngle3 / Segments;
            }

            // All shared fields are assigned before Parallel.For, because GenerateBeamParallel
            // reads them and writes only its own slot.
            _beamsFMC = new BeamTree[Segments];
            _lnTrans = lnTrans;
            _lnRefract = lnRefract;

            _transDistance = transDistance / (Segments - 1);
            _refractDistance = refractDistance / (Segments - 1);
            _beamPen = pen;
            Parallel.For(0, Segments, GenerateBeamParallel);
            // Amplitude rises from 0.2 toward the middle ray and falls back after it. With 100
            // segments the step is 0.016, so ray 50 gets 1.0 and ray 99 gets about 0.216.
            var MaxAmp = 0.2f;
            var incrAmp = 0.8f / (Segments / 2.0f);
            for (int i = 0; i < Segments; i++)
            {
                CropBeam(_beamsFMC[i]);
                _beamsFMC[i].ExtrudeZ = ExtrudeZ;
                _beamsFMC[i].MaxAmplitude = MaxAmp;
                if (i < (Segments / 2))
                    MaxAmp += incrAmp;
                else
                    MaxAmp -= incrAmp;

                if (AddToLayer) Layer.Add(_beamsFMC[i]);
            }
            return _beamsFMC;
        }
        /// <summary>
        /// Places ray number index at index step lengths along both boundary lines. A nonzero
        /// interpolated angle replaces the geometric direction, with compress checked last so that
        /// it wins. An interpolated angle of exactly 0 falls back to the geometric direction.
        /// </summary>
        private void GenerateBeamParallel(int index)
        {
            esgPoint point1 = _lnTrans.Start.Project(_transDistance * index, _lnTrans.Angle);
            esgPoint point2 = _lnRefract.Start.Project(_refractDistance * index, _lnRefract.Angle);
            var Angle = point1.Angle(point2);
            var Angle1 = _refractionAngleShear + _incrementRefractionShear * index;
            var Angle2 = _refractionAngleCompress + _incrementRefractionCompress * index;

            if (Angle1 != 0.0)
                Angle = Angle1;
            if (Angle2 != 0.0)
                Angle = Angle2;

            // Fill rays are traced one skip further than the beams, which trace 8 skips with
            // any crop type.
            var localSkips = ((int)this.BeamCropType != 0 ? 8 : NumSkips) + 1;
            // Each ray shares the single pen built in FillBoundary for both of its line styles.
            BeamTree B = Controller.srvRayTrace.ProjectRay(point1, Angle, localSkips, Controller.ReflectiveGeometries);
            B.LineStyle = _beamPen;
            B.LineStyle2 = _beamPen;
            _beamsFMC[index] = B;
        }
        /// <summary>
        /// Builds a fresh UTBeam on each call instead of using Controller.srvBeam, so concurrent
        /// GenerateBeam calls do not share projection state. A fractional BeamNum places the origin
        /// between elements through BeamOrigin.
        /// </summary>
        private BeamTree CalculateFMCBeamParallel(float BeamNum, int Skips, double Angle, double Z, BeamCorrection Correction = null)
        {
            double alphaAngle = 270.0 + (Angle * Probe.Flip);

            if (double.IsNaN(alphaAngle))
                return null;

            UTBeam localBeam = new UTBeam();
            localBeam.Z = Z;
            localBeam.Origin = BeamOrigin(BeamNum);
            localBeam.ProjectionAngle = (float)alphaAngle;
            localBeam.VelocityProbe = Probe.Velocity;
            localBeam.VelocityPiece = PieceVelocity;
            localBeam.CurrentWedge = Probe.Wedge;
            localBeam.Skips = Skips;
            localBeam.Correction = Correction;


            return localBeam.ProjectBeam(VelocityMode);
        }

        #endregion

        /// <summary>
        /// Computes beam index at StartElement + index * ElementStep plus half the extra aperture
        /// elements. For example, start 1, index 3 and step 2 with aperture 1 give 7. The
        /// correction is looked up by one-based beam number, or is all zero when no correction is
        /// applied.
        /// </summary>
        private void GenerateBeam(int index, bool ApplyCorrection)
        {
            float beam = StartElement + (index * ElementStep) + ((ApertureElements - 1) / 2.0f);
            BeamCorrection Correction;
            if (ApplyCorrection)
                Correction = GetBeamCorrection(index + 1);
            else
                Correction = new BeamCorrection(0, 0, 0, 0);
            

            var localSkips = NumSkips;
            // Traces 8 skips whenever any crop type is set, and NumSkips otherwise.
            if ((int)this.BeamCropType != 0) localSkips = 8; else localSkips = NumSkips;
            var MyAngle = Probe.TransducerAngle;

            _beamTrees[index] = CalculateFMCBeamParallel(beam, localSkips, MyAngle, Probe.SidePosition, Correction);

            // A null trace comes from a NaN angle; the slot stays null and RenderToLayer2 skips
            // it.
            if (_beamTrees[index] == null) return;
            _beamTrees[index].Color = _beamColors[index];
            bool HasWedge = Probe.HasWedge;
            if (RenderStyle == BeamRenderStyle.ColorList) _beamTrees[index].EnableColorList(_colorArray);


            // The near field is corrected from the length of the beam's first leg.
            double thisNearField = NearFieldCorrected(_beamTrees[index].FirstBeam().Length, MyAngle, AlphaAngle);
            // GenerateBeam runs for every beam at once, so the limits are updated under a lock.
            lock (_nearFieldLock)
            {
                if (thisNearField > _nearFieldMax)
                    _nearFieldMax = thisNearField;
                if (thisNearField < _nearFieldMin)
                    _nearFieldMin = thisNearField;
            }

            if (ShowNearField) _beamTrees[index].EnableNearField(thisNearField, Controller.Options.NearFieldColor);
            if (GateShow) _beamTrees[index].EnableGateMarker(GateStart, GateLength, HasWedge, Controller.Options.GateColor);
            if (FocusType != FocusTypes.None)
            {
                // The focus type is converted to a marker by its numeric value.
                FocusMarker localFC = (FocusMarker)FocusType;
                _beamTrees[index].EnableFocusMarker(localFC, FocusLength, _lineFocusReference, HasWedge, Controller.Options.FocalPointColor);
            }
            _beamTrees[index].IgnoreFirstBeam = true;

            // Root crops measure from the tree's root, and the probe variants measure from its
            // first node; any other crop type leaves the beam uncropped.
            switch (BeamCropType)
            {
                case CroppingTypeEnum.Distance:
                    _beamTrees[index].CropAtDistance(BeamCropDistance, CropStartPoints.Root);
                    break;
                case CroppingTypeEnum.Signal:
                    _beamTrees[index].CropAtSignal(BeamCropSignal);
                    break;
                case CroppingTypeEnum.Time:
                    _beamTrees[index].CropAtTime(BeamCropTime, CropStartPoints.Root);
                    break;
                case CroppingTypeEnum.DistanceProbe:
                    _beamTrees[index].CropAtDistance(BeamCropDistance, CropStartPoints.FirstNode);
                    break;
                case CroppingTypeEnum.TimeProbe:
                    _beamTrees[index].CropAtTime(BeamCropTime, CropStartPoints.FirstNode);
                    break;
            }
            _beamTrees[index].ExtrudeZ = Probe.SidePosition;
        }
        /// <summary>
        /// Draws each transducer element as an extruded rectangle, blue when it fires and silver
        /// otherwise. It does nothing when elements are hidden or the beamset is ghosted.
        /// </summary>
        internal void RenderElements(esgLayer Layer)
        {
            if (ShowElements && !Ghosted)
            {
                for (int i = 1; i <= Probe.Transducer.TotalElements; i++)
                {
                    esgPoint elementPoint = BeamOrigin(i);
                    esgLine elementLine = new esgLine(elementPoint, elementPoint, GeometryCategories.ForegroundGeometry);
                    double Direction = 0.5;
                    if (Probe.Mirrored) Direction *= -1.0;
                    if (Probe.Transducer.TransducerReversed) Direction *= -1.0;
                    elementLine.Extend(Direction);
                    elementLine.Rotate(elementLine.Start, 90.0 - Probe.Transducer.TransducerBaseline().Angle, ArcDirections.CounterClockwise);
                    esgRectangle2 elementRectangle = new esgRectangle2(Color.Transparent, 1.0f, elementLine.Start, elementLine.End, Probe.Transducer.ElementWidth);
                    elementRectangle.ExtrudeDepth = Probe.Transducer.ElementPassiveWidth;
                    elementRectangle.ExtrudeZ = Probe.SidePosition;
                    elementRectangle.ExtrudeFrom = ExtrudeFromModes.Current;
                    elementRectangle.ExtrudeTransformMode = ExtrudeTransformMode.Translate2D;
                    if (TxElementUsage[i - 1])
                        elementRectangle.FillStyle = new System.Drawing.SolidBrush(Color.Blue);
                    else
                        elementRectangle.FillStyle = new System.Drawing.SolidBrush(Color.Silver);

                    Layer.Add(elementRectangle);
                }
            }
        }
        /// <summary>
        /// Writes the type tag as the first attribute and always saves ApertureElements as 1.
        /// CatchNumBeams and the display flags are not written.
        /// </summary>
        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement beamSetNode = BuildXMLBaseNode(doc);
            beamSetNode.AddFirstAttribute("BeamsetType", "utBeamsetFMC");
            beamSetNode.AddAttribute("ElementStep", ElementStep);
            beamSetNode.AddAttribute("CatchElementStep", CatchElementStep);
            beamSetNode.AddAttribute("ApertureElements", 1);
            beamSetNode.AddAttribute("SpreadFactor", SpreadFactor);
            return beamSetNode;
        }
        /// <summary>
        /// NumBeams is reset to 1 before the type check, so a node of another type leaves only that
        /// change. Missing attributes default to VelocityMode 1, step values of 0 and SpreadFactor
        /// 1.0. VelocityMode is read after ParseXMLBaseNode, so this value is the one kept.
        /// </summary>
        public override void ParseXMLNode(XmlElement node)
        {
            NumBeams = 1;
            if (string.Compare(node.GetAttribute("BeamsetType"), "utBeamsetFMC") != 0) return;

            ParseXMLBaseNode(node);
            VelocityMode = (VelocityModes)node.GetAttributeInt("VelocityMode",1);
            ElementStep = node.GetAttributeInt("ElementStep", 0);
            CatchElementStep = node.GetAttributeInt("CatchElementStep", 0);
            SpreadFactor = node.GetAttributeFloat("SpreadFactor", 1.0f);
        }
    }
}
