/*
 * Simulates an ultrasonic A-scan trace in a WinForms control. Beam trees from an attached provider
 * are walked node by node, and each segment's travel time and path length are accumulated. A pulse
 * is laid into a float timeline at the arrival index of each segment whose end can be traced back
 * to a transducer face. Render is the entry point: SetAScanSource and most property setters call
 * it, and it chooses between a pulse-only trace, an attenuation curve and the full echo walk by
 * display mode. Within one render, Render sets _pulseArraySize and builds _pulse, then
 * BuildAScanTimeline advances _counterChildNodes and calls CopyPulseIntoTimeline, which rectifies
 * _pulse in place, and ApplyZeroOffset finally replaces the timeline.
 * CalculateReflectionCoefficient supplies per-interface factors, which BuildAScanTimeline
 * multiplies into each node's coefficient.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ZennoRia.UTObjects.Traditional;
using ZennoRia.PA;
using MiraRa;
using ZennoRia.Modules.AScan;
using MathNet.Numerics;

namespace ZennoRia.AScan
{
    /// <summary>
    /// The finished trace goes to the inherited AScan property as a new AScanData on each render.
    /// The inherited members Velocity, Grass, Rectified and AutoRefresh are only written here,
    /// never read.
    /// </summary>
    public class AScanChart : AScanVisualizer
    {
        /// <summary>
        /// The display mode and the source's VelocityMode mirror each other. Combined and
        /// CombinedSum both map to Combined. The attenuation curve and pulse-only modes leave the
        /// source unchanged.
        /// </summary>
        AScanDisplayModes _AScanDisplayMode = AScanDisplayModes.Combined;
        /// <summary>
        /// Assigning the same value again still re-renders. Without a source the mapping is
        /// skipped, and Render only resets Rectified before it returns.
        /// </summary>
        public AScanDisplayModes AScanDisplayMode
        {
            get { return _AScanDisplayMode; }
            set
            {
                // Stored before the switch, because the switch reads the getter, which returns
                // this field, so the mapping sees the new value.
                _AScanDisplayMode = value;
                if (_source != null)
                {
                    switch (AScanDisplayMode)
                    {
                        case AScanDisplayModes.Shear:
                            _source.VelocityMode = VelocityModes.Shear;
                            break;
                        case AScanDisplayModes.Long:
                            _source.VelocityMode = VelocityModes.Long;
                            break;
                        case AScanDisplayModes.Combined:
                        case AScanDisplayModes.CombinedSum:
                            _source.VelocityMode = VelocityModes.Combined;
                            break;
                        default:
                            break;
                    }
                }
                Render();
            }
        }

        AScanTimeDistanceModes _AScanTimeDistanceMode = AScanTimeDistanceModes.Time;

        /// <summary>
        /// The trace buffer, one float per element. Pulse-only and default rendering allocate a new
        /// array each time, and ApplyZeroOffset may swap it for another. The initial
        /// TIMELINEMAXINDEX array is only used until one of those replaces it.
        /// </summary>
        float[] _ascanTimeline = new float[TIMELINEMAXINDEX];

        bool _pulsePolarityPositive = true;
        /// <summary>
        /// When false, BuildPulse multiplies every sample by -1. Only the copy placed at index 0
        /// and the pulse-only trace keep that sign, because CopyPulseIntoTimeline takes the
        /// absolute value of the stored pulse.
        /// </summary>
        public bool PulsePolarityPositive
        {
            get { return _pulsePolarityPositive; }
            set
            {
                _pulsePolarityPositive = value;
                Render();
            }
        }

        int _pulseNumberOfRings = 3;
        /// <summary>
        /// Number of carrier cycles under the envelope. With three rings and a pulse of 100
        /// elements, the carrier argument grows by 10.8 per element, so one cycle spans about 33
        /// elements and the last element reaches 1080.
        /// </summary>
        public int PulseNumberOfRings
        {
            get { return _pulseNumberOfRings; }
            set
            {
                _pulseNumberOfRings = value;
                Render();
            }
        }

        /// <summary>
        /// Pulse length in elements. Render copies it into _pulseArraySize before BuildPulse reads
        /// that field.
        /// </summary>
        int _pulseWidth = 100;
        int _pulseChargePercent = 25;
        /// <summary>
        /// Set in SetAScanSource from the beamset aperture or the transducer diameter. Sources of
        /// any other type keep the previous value, which starts at 1.
        /// </summary>
        float _probeWidth = 1;
        /// <summary>
        /// Stored and returned only. Unlike the other setters, this one does not call Render.
        /// </summary>
        public int PulseChargePercent
        {
            get { return _pulseChargePercent; }
            set 
            {
                _pulseChargePercent = value;
            }
        }

        /// <summary>
        /// A new width takes effect on the next Render, which rebuilds the pulse at that length. In
        /// the default mode, a width longer than the timeline leaves time 0 without the transmitted
        /// pulse. A width of 0 gives an empty pulse and, in pulse-only mode, an empty trace. A
        /// negative width makes the array allocations in Render and BuildPulse throw.
        /// </summary>
        public int PulseWidth
        {
            get { return _pulseWidth; }
            set
            {
                _pulseWidth = value;
                Render();
            }
        }

        /// <summary>
        /// Default timeline length, and the size of the array allocated before
        /// BuildAttenuationCurve supplies its own.
        /// </summary>
        private const int TIMELINEMAXINDEX = 100000;
        private const float PULSERESOLUTION = 2.5f; // ns per array element
        /// <summary>
        /// The distance in mm at which Attenuate has damped an echo down to
        /// MaterialAttenuationPercent.
        /// </summary>
        private const int DISTANCEMAX = 400; // mm

        /// <summary>
        /// Null until SetAScanSource. Render returns at once while it is null, and the spread
        /// setters forward their values only when it is set.
        /// </summary>
        private IAScanDataProvider _source;
        /// <summary>
        /// Holds the pulse as BuildPulse returned it, until the first echo written in a render
        /// rectifies it in place.
        /// </summary>
        private float[] _pulse;
        private float[] _attenuationCurve;
        /// <summary>
        /// Length read by BuildPulse and by the loop in CopyPulseIntoTimeline. Render assigns it
        /// from PulseWidth before either of them runs.
        /// </summary>
        private int _pulseArraySize;
        /// <summary>
        /// Shared by the whole recursion over one beam tree. Render resets it to 1 per tree, and
        /// BuildAScanTimeline raises it once per child visited.
        /// </summary>
        private int _counterChildNodes;
        private double _parallelSpreadWidth;
        private bool _showParallelBeams;
        /// <summary>
        /// Read from Controller once, when the chart is constructed. A later reassignment of
        /// Controller.srvRayTrace is not seen by this instance. CatchBeamLine uses it for every ray
        /// query.
        /// </summary>
        protected esgRayTrace srvRayTrace = Controller.srvRayTrace;

        bool _useMaterialAttenuation = true;
        /// <summary>
        /// When false, CopyPulseIntoTimeline writes the summed samples undamped.
        /// MaterialAttenuationPercent then affects only the attenuation-curve mode.
        /// </summary>
        public bool UseMaterialAttenuation
        {
            get { return _useMaterialAttenuation; }
            set
            {
                _useMaterialAttenuation = value;
                Render();
            }
        }

        bool _shapeSpread = false;
        /// <summary>
        /// When true, Render computes a factor per beam tree from ShapeSpreadBeam and passes it to
        /// BuildAScanTimeline. When false, the factor passed is 1.
        /// </summary>
        public bool ShapeSpread
        {
            get { return _shapeSpread; }
            set 
            { 
                _shapeSpread = value;
                Render();
            }
        }


        int _MaterialAttenuationPercent = 5;
        /// <summary>
        /// Divided by 100.0 in Attenuate and BuildAttenuationCurve, so the integer 5 becomes 0.05
        /// and not 0.
        /// </summary>
        public int MaterialAttenuationPercent
        {
            get { return _MaterialAttenuationPercent; }
            set
            {
                _MaterialAttenuationPercent = value;
                Render();
            }
        }

        int _spreadDensity = 50;
        /// <summary>
        /// Also the divisor of the position step in Render. A density of 0 gives an infinite step,
        /// since double division does not throw. With ShapeSpread on, every tree then gets the
        /// factor exp(-infinity) = 0. Trees beyond the density keep stepping down, so with 50, tree
        /// 49 is back at 0, and tree 50 at -4 gets a factor below 0.01.
        /// </summary>
        public int SpreadDensity 
        {
            get { return _spreadDensity; }
            set
            {
                _spreadDensity = value;
                // Forwarded only while a source is attached.
                if (_source != null) _source.SpreadDensity = value;
                Render();
            }
        }

        int _timebaseMax = TIMELINEMAXINDEX;
        /// <summary>
        /// Sets the timeline length in elements. At one element per ns, the default 100000 equals
        /// TIMELINEMAXINDEX.
        /// </summary>
        public int TimebaseMax    // in ns
        { 
            get 
            { 
                return _timebaseMax; 
            } 
            set 
            { 
                _timebaseMax = value;
                Render();
            } 
        }

        double _zeroOffset = 0;
        /// <summary>
        /// In µs, while the timeline is in ns, hence the factor of 1000 in ApplyZeroOffset.
        /// </summary>
        public double ZeroOffset      // in microseconds
        {
            get { return _zeroOffset; }
            set { _zeroOffset = value; Render(); }
        }

        /// <summary>
        /// Render never reads this value. Apart from the getter, only the attached source receives
        /// it.
        /// </summary>
        public double ParallelSpreadWidth
        {
            get { return _parallelSpreadWidth; }
            set 
            {
                _parallelSpreadWidth = value;
                if (_source != null) _source.ParallelSpreadWidth = value;
                Render(); 
            }
        }

        /// <summary>
        /// Like ParallelSpreadWidth, it is stored for the getter and forwarded to the source.
        /// Render never reads it directly.
        /// </summary>
        public bool ShowParallelBeams
        {
            get { return _showParallelBeams; }
            set
            {
                _showParallelBeams = value;
                if (_source != null) _source.ShowParallelBeams = value;
                Render();
            }
        }


        #region "Methods"

        /// <summary>
        /// Double buffering and full painting in WM_PAINT stop flicker when the timer repaints
        /// often.
        /// </summary>
        public AScanChart()
        {
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);

            // Creates the refresh timer and attaches its tick handler. The timer is left at its
            // default disabled state, since nothing here sets Enabled.
            InitializeComponent();
        }

        /// <summary>
        /// Read-only. The attached source changes only through SetAScanSource. DisconnectSource
        /// leaves it set, so Render and the setters go on using it after a disconnect.
        /// </summary>
        public IAScanDataProvider Source 
        {
            get { return _source; }
        }

        /// <summary>
        /// Stops the refresh timer even when no source is attached. The field _source keeps its
        /// reference, so this detaches the connection but not the provider.
        /// </summary>
        public void DisconnectSource()
        {
            if (_source != null)
                _source.InitConnection(null);
            timerRefresh.Enabled = false;
        }

        /// <summary>
        /// The source must be non-null. Disconnecting first hands the old source a null connection
        /// and stops the refresh timer. Spread and parallel-beam values set while no source was
        /// attached are not forwarded here.
        /// </summary>
        public void SetAScanSource(IAScanDataProvider source)
        {
            DisconnectSource();
            _source = source;
            // Subscribing again with the same source adds a second handler. Both write the same
            // field, so the resulting display mode is the same.
            _source.VelocityModeChanged += new SimpleEventHandler(_source_VelocityModeChanged);

            // The type check compares the runtime class name with a string, so a renamed class
            // falls through and _probeWidth stays as it was.
            if (source.GetType().Name == "PABeamsetSingle")
                _probeWidth = ((PABeamset)source).UsedAperture;
            else if (source.GetType().Name == "UTProbe")
                _probeWidth = ((UTTransducer)source.GetTransducer()).Diameter;

            // The chart velocity follows the source's mode. Any mode other than shear uses the
            // longitudinal velocity.
            if (source.VelocityMode == VelocityModes.Shear)
                Velocity = Document.SubjectPiece.VelocityShear;
            else
                Velocity = Document.SubjectPiece.VelocityLong;

            // Connect only after velocity and probe width are set, then render with them.
            source.InitConnection(this);
            Render();
        }

        /// <summary>
        /// Writes the field and not the property, so a change from the source neither re-renders
        /// nor is pushed back to the source. A source change can never select CombinedSum.
        /// </summary>
        private void _source_VelocityModeChanged(object Sender)
        {
            // The handler reads the mode from the sender, not from _source, so an event raised by
            // any provider it is attached to updates the display mode.
            if (!(Sender is IAScanDataProvider))
                return;
            IAScanDataProvider ts = (IAScanDataProvider)Sender;
            // Velocity modes other than these three leave the display mode unchanged.
            switch (ts.VelocityMode)
            {
                case VelocityModes.Shear:
                    _AScanDisplayMode = AScanDisplayModes.Shear;
                    break;
                case VelocityModes.Long:
                    _AScanDisplayMode = AScanDisplayModes.Long;
                    break;
                case VelocityModes.Combined:
                    _AScanDisplayMode = AScanDisplayModes.Combined;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the whole trace from the source. Several setters call this, so a single
        /// property change recomputes every echo.
        /// </summary>
        public void Render()
        {
            // Reset before the null check, so the trace is marked as not rectified even when no
            // source is attached.
            Rectified = false;
            if (_source == null)
                return;
            // Must precede BuildPulse and the echo copies, since both read _pulseArraySize.
            _pulseArraySize = PulseWidth;

            switch (AScanDisplayMode)
            {
                // The only mode that sets Grass to 0. The curve depends only on TimebaseMax and
                // MaterialAttenuationPercent, yet a source must still be attached to get here.
                case AScanDisplayModes.AttenuationCurve:
                    Grass = 0;
                    _attenuationCurve = new float[TIMELINEMAXINDEX];
                    _attenuationCurve = BuildAttenuationCurve();
                    AScan = new AScanData(_attenuationCurve);
                    break;
                case AScanDisplayModes.PulseOnly:
                    // In pulse-only mode the timeline is exactly one pulse long and holds the
                    // signed pulse.
                    _ascanTimeline = new float[PulseWidth];
                    _pulseArraySize = PulseWidth;
                    _pulse = new float[_pulseArraySize];
                    _pulse = BuildPulse(PulseNumberOfRings, PulsePolarityPositive);
                    _pulse.CopyTo(_ascanTimeline, 0);
                    AScan = new AScanData(_ascanTimeline);
                    break;
                default:
                    // The timeline has one element per ns of TimebaseMax and is replaced on every
                    // render.
                    _ascanTimeline = new float[_timebaseMax];
                    // One BeamTree is expected per beam. An empty, non-null list still produces a
                    // trace, holding only the transmitted pulse, shifted by ZeroOffset.
                    List<BeamTree> btrees = _source.GetAScanData();
                    // With no data the previous AScan stays on display and AutoRefresh is not set.
                    if (btrees == null)
                        return;
                    _pulse = new float[_pulseArraySize];
                    // The pulse is rebuilt on each render because CopyPulseIntoTimeline rectifies
                    // it in place.
                    _pulse = BuildPulse(PulseNumberOfRings, PulsePolarityPositive);
                    // The transmitted pulse sits at time 0 only when it fits into the timeline.
                    if (_pulse.Length <= _ascanTimeline.Length) _pulse.CopyTo(_ascanTimeline, 0);
                    int counterBeamtree = 0;
                    // The position rises by 200 / SpreadDensity for each tree while the counter is
                    // below half the density, and falls after that. At exactly half it holds. With
                    // 50, the step is 4, the peak is 96 at tree 24, and the factor there is
                    // 0.01^0.04 ≈ 0.832. For any density the peak stays below 100.
                    double positionChange = 100.0 / SpreadDensity * 2;
                    double position = 0;
                    // Starts at 0.01, but each tree overwrites it before it is passed on, with
                    // either ShapeSpreadBeam's result or 1.
                    double SpreadAmplitudeFactor = 0.01;
                    foreach (BeamTree beamtree in btrees)
                    {
                        // Counted from 1, so the first tree already steps the position to 200 /
                        // SpreadDensity before its factor is taken. With 50 it starts at 4, which
                        // gives 0.01^0.96 ≈ 0.012.
                        counterBeamtree++;
                        // Trees without a mode are treated as wedge paths.
                        if (beamtree.WedgeMode == null)
                            beamtree.WedgeMode = "Wedge";
                        // Reset per tree so the first segment of each tree is recognised.
                        _counterChildNodes = 1;
                        if (ShapeSpread)
                        {
                            if (counterBeamtree > SpreadDensity / 2.0)
                                position = position - positionChange;
                            else if (counterBeamtree < SpreadDensity / 2.0)
                                position = position + positionChange;

                            SpreadAmplitudeFactor = ShapeSpreadBeam(position);
                        }
                        else
                            SpreadAmplitudeFactor = 1;

                        // The root node itself never produces an echo. Only its descendants are
                        // walked, and every echo of this tree uses the tree's own MaxAmplitude.
                        BuildAScanTimeline(beamtree.RootNode, beamtree.MaxAmplitude, beamtree.WedgeMode, SpreadAmplitudeFactor);
                    }
                    // The offset runs after all echoes, so the transmitted pulse shifts with them.
                    ApplyZeroOffset();
                    AScan = new AScanData(_ascanTimeline);
                    break;
            }
            // The early returns for no source and for a null tree list skip this assignment.
            AutoRefresh = true;
        }

        /// <summary>
        /// Depth-first walk over node.ChildNodes. For each child it fills in the travel time if
        /// unset, multiplies in an interface factor and seeds the four successor links. It then
        /// tries to catch the segment end on a transducer face, writes an echo at the arrival index
        /// when caught, and recurses into the child. Values seeded into a successor link are read
        /// when that node is later reached as a child. The recursion is as deep as the tree, with
        /// one stack frame per level.
        /// </summary>
        private void BuildAScanTimeline(BeamNode node, float maxAmplitude, string wedgeMode, double SpreadAmplitudeFactor = 1.0)
        {
            float initialReflectionCoefficient = 1;
            Reflection result = new Reflection();

            // By the time a node is expanded here, its coefficient has already been copied into
            // its successors, so resetting it to 1 does not change their values.
            node.ReflectionCoefficient = initialReflectionCoefficient;

            foreach (BeamNode childNode in node.ChildNodes)
            {
                // A TotalTime of 0 means it was not seeded by a parent. Length / Velocity * 1000
                // gives nanoseconds when length is in mm and velocity in mm/µs, for example 10 mm
                // at 5.9 comes to about 1695 ns. Velocity must be non-zero. Otherwise the time is
                // infinite or NaN, and Convert.ToInt32 throws on it further down.
                if (childNode.TotalTime == 0)
                    childNode.TotalTime = ((float)childNode.Length / childNode.Velocity) * 1000;
                // These stay 0 in contact mode and for wedge segments after the first. Types 1 and
                // 2 in CalculateReflectionCoefficient read only the incident velocities and the
                // angle, so the zeros there have no effect beyond choosing the type.
                float toVelocityLong = 0;
                float toVelocityShear = 0;
                float toDensity = 0;

                // _counterChildNodes counts children across the whole recursive walk of one beam
                // tree. It is reset in Render and raised before each recursion, so only the first
                // segment visited sees 1. In wedge mode every later segment keeps toDensity 0.
                // That choice steers CalculateReflectionCoefficient to type 1 or 2 instead of 7 or
                // 8.
                if (wedgeMode == "Wedge" && _counterChildNodes == 1)
                {
                    toVelocityShear = Document.SubjectPiece.VelocityShear;
                    toVelocityLong = Document.SubjectPiece.VelocityLong;
                    toDensity = Document.SubjectPiece.Density;
                }

                // The first immersion segment has its Geometry velocities and density overwritten
                // with the fixed water values, so the shared geometry object keeps them after this
                // call. Later segments reflect against a medium with long velocity 1.48, shear 0
                // and density 1.0.
                if (wedgeMode == "Immersion")
                {
                    if (_counterChildNodes == 1)
                    {
                        childNode.Geometry.VelocityShear = 1.47f;
                        childNode.Geometry.VelocityLong = 1.47f;
                        childNode.Geometry.Density = 1.0f;
                        toVelocityShear = Document.SubjectPiece.VelocityShear;
                        toVelocityLong = Document.SubjectPiece.VelocityLong;
                        toDensity = Document.SubjectPiece.Density;
                    }
                    else
                    {
                        toVelocityLong = 1.48f;
                        toDensity = 1.0f;
                    }
                }

                // The first segment always starts the chain at 1, whatever its parent assigned.
                if (_counterChildNodes == 1)
                    childNode.ReflectionCoefficient = 1;

                // Without Geometry the child keeps the coefficient its parent seeded, and none of
                // its successors are seeded. The echo lookup and the recursion below still run.
                if (childNode.Geometry != null)
                {
                    // The result is recomputed for each child. Only one of its two reflected
                    // factors is used here, and the transmitted factors are not read.
                    result = CalculateReflectionCoefficient(wedgeMode,
                                                        childNode.SoundMode,
                                                        childNode.AngleIntersect,
                                                        childNode.Geometry.VelocityShear,
                                                        childNode.Geometry.VelocityLong,
                                                        childNode.Geometry.Density,
                                                        toVelocityShear,
                                                        toVelocityLong,
                                                        toDensity);
                    // Shear segments take the transverse factor and all others the longitudinal
                    // one. Multiplying keeps ReflectionCoefficient as the product over every
                    // interface passed so far.
                    if (childNode.SoundMode == SoundModes.ReflectedShear || childNode.SoundMode == SoundModes.RefractedShear)
                        childNode.ReflectionCoefficient = childNode.ReflectionCoefficient * (float)result.ReflectedTransverseFactor;
                    else
                        childNode.ReflectionCoefficient = childNode.ReflectionCoefficient * (float)result.ReflectedLongitudinalFactor;

                    // The four successors are seeded with the running coefficient, time and length
                    // before recursion reaches them. Their non-zero TotalTime then stops the
                    // Length/Velocity fallback above from replacing the sum. When Geometry is
                    // null, none of them are seeded.
                    if (childNode.ReflectCompressNode != null)
                    {
                        childNode.ReflectCompressNode.ReflectionCoefficient = (float)childNode.ReflectionCoefficient;
                        // The successor's time is this node's total plus its own leg. With a
                        // parent at 1695 ns and a 5 mm leg at velocity 2.5, the successor gets
                        // 1695 + 2000 = 3695 ns.
                        childNode.ReflectCompressNode.TotalTime = childNode.TotalTime + ((float)childNode.ReflectCompressNode.Length / childNode.ReflectCompressNode.Velocity) * 1000;
                        // TotalLength accumulates the same way, and it is the distance
                        // CopyPulseIntoTimeline damps by. A child that was never seeded keeps the
                        // TotalLength it already had, since the fallback above fills in only the
                        // time.
                        childNode.ReflectCompressNode.TotalLength = childNode.TotalLength + (float)childNode.ReflectCompressNode.Length;
                    }

                    if (childNode.ReflectShearNode != null)
                    {
                        childNode.ReflectShearNode.ReflectionCoefficient = (float)childNode.ReflectionCoefficient;
                        childNode.ReflectShearNode.TotalTime = childNode.TotalTime + ((float)childNode.ReflectShearNode.Length / childNode.ReflectShearNode.Velocity) * 1000;
                        childNode.ReflectShearNode.TotalLength = childNode.TotalLength + (float)childNode.ReflectShearNode.Length;
                    }

                    if (childNode.RefractCompressNode != null)
                    {
                        childNode.RefractCompressNode.ReflectionCoefficient = (float)childNode.ReflectionCoefficient;
                        childNode.RefractCompressNode.TotalTime = childNode.TotalTime + ((float)childNode.RefractCompressNode.Length / childNode.RefractCompressNode.Velocity) * 1000;
                        childNode.RefractCompressNode.TotalLength = childNode.TotalLength + (float)childNode.RefractCompressNode.Length;
                    }

                    if (childNode.RefractShearNode != null)
                    {
                        childNode.RefractShearNode.ReflectionCoefficient = (float)childNode.ReflectionCoefficient;
                        childNode.RefractShearNode.TotalTime = childNode.TotalTime + ((float)childNode.RefractShearNode.Length / childNode.RefractShearNode.Velocity) * 1000;
                        childNode.RefractShearNode.TotalLength = childNode.TotalLength + (float)childNode.RefractShearNode.Length;
                    }

                }

                // Spans the segment from StartPoint to Point. CatchBeamLine traces from its start
                // along its angle, then from its end along the refracted angle.
                esgLine childLine = new esgLine(childNode.StartPoint, childNode.Point, GeometryCategories.AScanPath);

                double catchAngle;
                esgPoint catchIntersectPoint;
                // An echo is drawn only when a path from the end of this segment reaches a
                // transducer face. Its arrival time is the segment's accumulated time plus the
                // return leg through the medium chosen by wedgeMode.
                BeamNode catchNode = CatchBeam(childNode, childLine, out catchAngle, out catchIntersectPoint);
                if (catchNode != null)
                {
                    esgLine catchLine = new esgLine(childNode.Point, catchIntersectPoint, GeometryCategories.AScanPath);
                    // An unknown wedgeMode, or in wedge mode a source of another type, leaves
                    // catchLine's VelocityLong as the esgLine constructor set it.
                    switch (wedgeMode)
                    {
                        case ("Wedge"):
                            switch (_source.GetType().Name)
                            {
                                case ("PABeamsetSingle"):
                                    catchLine.VelocityLong = ((PABeamset)_source).Probe.Wedge.Velocity;
                                    break;
                                case ("UTProbe"):
                                    catchLine.VelocityLong = ((UTProbe)_source).Wedge.Velocity;
                                    break;
                            }
                            break;
                        case ("Immersion"):
                            catchLine.VelocityLong = 1.47f;
                            break;

                        case ("Contact"):
                            catchLine.VelocityLong = Document.SubjectPiece.VelocityLong;
                            break;
                    }
                    // Both times are rounded to whole elements separately with Convert.ToInt32,
                    // which rounds half to even. The sum can therefore differ by one element from
                    // rounding the total. Damping uses the segment's TotalLength and does not
                    // include the return leg.
                    float t2 = ((float)catchLine.Length / catchLine.VelocityLong) * 1000;
                    // Worked case of the separate rounding: TotalTime 1000.5 and t2 200.5 round to
                    // 1000 and 200, so the echo starts at 1200, while rounding the 1201.0 total
                    // would give 1201.
                    CopyPulseIntoTimeline(Convert.ToInt32(childNode.TotalTime) + Convert.ToInt32(t2), childNode.TotalLength, maxAmplitude);
                }
                // Raised before recursing, so no deeper segment is treated as the first one.
                _counterChildNodes++;

                // The recursion passes the same maxAmplitude and factor, so echo height does not
                // fall with depth except through attenuation over TotalLength.
                BuildAScanTimeline(childNode, maxAmplitude, wedgeMode, SpreadAmplitudeFactor);
            }
        }

        /// <summary>
        /// Lays one echo onto the timeline, one pulse sample per element, starting at index time. A
        /// negative start drops the whole echo, and samples past the end of the timeline are
        /// dropped one by one. _pulseArraySize must already match _pulse, because the loop reads
        /// that field and not _pulse.Length.
        /// </summary>
        private void CopyPulseIntoTimeline(int time, float distance, float maxAmplitude)
        {
            if (time < 0) return;
            // Holds the sample being written. Its initial value is never read, because each write
            // assigns it first.
            float temp = 1;
            for (int i = 0; i < _pulseArraySize; i++)
            {
                // This rectifies the stored pulse in place, so every later echo, and every later
                // call until Render rebuilds _pulse, uses the positive half only. The pulse copied
                // at index 0 in Render is taken before any echo, so it stays signed.
                _pulse[i] = Math.Abs(_pulse[i]);

                // Arrivals at or past the end write nothing, but the loop still runs to the end
                // and rectifies the rest of _pulse.
                if (_ascanTimeline.Length > (i + time))
                {
                    // A sample is written only where the new echo is higher than what is already
                    // there. It then becomes the sum of both, damped as a whole. With an existing
                    // 0.3 and a new 0.5, the result is 0.8 before damping. With an existing 0.6
                    // and a new 0.5, the 0.6 is left as it is.
                    if ((_pulse[i] * maxAmplitude) > _ascanTimeline[i + time])
                    {
                        temp = _ascanTimeline[i + time] + _pulse[i] * maxAmplitude;
                        if (UseMaterialAttenuation)
                            temp = Attenuate(temp, distance);
                        _ascanTimeline[i + time] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Shifts the trace earlier by ZeroOffset µs. Multiplying by 1000 turns that into elements,
        /// truncated, so 2.5 µs gives 2500. The result is always TimebaseMax long. With 2.5, t[0]
        /// takes timeline[2499]. Elements with no source sample stay 0.
        /// </summary>
        private void ApplyZeroOffset()
        {
            // With a zero offset the timeline keeps its length and contents. Otherwise the output
            // is a new array of TimebaseMax elements.
            if (ZeroOffset == 0)
                return;
            float[] t = new float[TimebaseMax];
            for (int i = 0; i < t.Length; i++)
            {
                int toIndex = i + (int)(ZeroOffset * 1000.0); // from us to ns (timeline!)
                // Positions whose source index would run past the end stay 0. With a timeline of
                // 100000 and an offset of 2.5 µs, every i above 97500 is skipped, and i = 97500
                // reads index 99999.
                if (i > (_ascanTimeline.Length - (int)(ZeroOffset * 1000.0)))
                    continue;
                if (i > t.Length)
                    continue;
                if ((toIndex - 1) > _ascanTimeline.Length)
                    continue;
                t[i] = _ascanTimeline[toIndex - 1];
            }
            // Replacing the field means Render builds AScan from the shifted copy.
            _ascanTimeline = t;
        }

        /// <summary>
        /// Returns reflection and transmission factors for one interface. The case is chosen by
        /// wedgeMode, by the wave mode, and in wedge mode by whether a target density was given. An
        /// unknown wedgeMode leaves interfaceType 0, and the Reflection is returned as constructed,
        /// apart from the clamp.
        /// </summary>
        private Reflection CalculateReflectionCoefficient(string wedgeMode, 
                                                          SoundModes waveMode,
                                                          double angleIntersect,
                                                          float velocityShear,
                                                          float velocityLong,
                                                          float fromDensity,
                                                          float toVelocityShear,
                                                          float toVelocityLong,
                                                          float toDensity)
        {
            // Starts at the constructor's values, and each case below overwrites only some of the
            // four factors.
            Reflection result = new Reflection();
            int interfaceType = 0;

            #region SwitchSituation

            // Wedge mode with toDensity > 0 gives type 7 for RefractedCompress and 8 otherwise.
            // Without a target density it gives 1 or 2. Immersion gives 4 or 5, and contact gives
            // 1 or 2.
            switch (wedgeMode)
            {
                case ("Wedge"):
                    if (toDensity > 0)
                    {
                        if (waveMode == SoundModes.RefractedCompress)
                            interfaceType = 7;
                        else
                            interfaceType = 8;
                    }
                    else if (waveMode == SoundModes.RefractedCompress)
                        interfaceType = 1;
                    else 
                        interfaceType = 2;                    
                    break;

                case ("Immersion"):
                    if (waveMode == SoundModes.RefractedCompress)
                        interfaceType = 4;
                    else
                        interfaceType = 5;
                    break;

                case ("Contact"):
                    if (waveMode == SoundModes.RefractedCompress)
                        interfaceType = 1;
                    else 
                        interfaceType = 2;
                    break;

                default:
                    break;
            }

            #endregion

            #region MaterialSolidLongitudinal

            if (interfaceType == 1)
            {
                double angle = angleIntersect / 180 * Math.PI;
                // Zero velocities and zero denominators throughout are replaced by -5 or -150, so
                // no division by zero can occur.
                if (velocityLong == 0)
                    velocityLong = -5;

                double angle2, numerator, denominator;
                // mu is the squared shear to long velocity ratio. For 3.24 and 5.92 it comes to
                // about 0.30. At normal incidence the sine terms vanish, so R_L = -1 and R_T = 0.
                double mu = (velocityShear * velocityShear) / (velocityLong * velocityLong);
                // jarg is the sine of the second angle, sin(a) * Vs / Vl. With 3.24 and 5.92 at
                // 45°, it is about 0.39, so the real branch runs. Since Vs < Vl there, jarg stays
                // below 1 at every angle for those velocities.
                double jarg = Math.Sin(angle) * (velocityShear / velocityLong);

                // Below the critical angle Asin is real and the factors keep their sign. Above it
                // the angle becomes the complex value pi/2 + i*acosh(jarg), and Log(x + sqrt(x² -
                // 1)) is acosh(x). Only the magnitude of the complex result is returned, so
                // factors from this branch are never negative.
                if (jarg <= 1)
                {
                    angle2 = Math.Asin(jarg);
                    denominator = mu * Math.Sin(2 * angle) * Math.Sin(2 * angle2) + 
                                             Math.Cos(2 * angle2) * Math.Cos(2 * angle2);
                    if (denominator == 0)
                        denominator = -5;
                    numerator = mu * Math.Sin(2 * angle) * Math.Sin(2 * angle2) - 
                                             Math.Cos(2 * angle2) * Math.Cos(2 * angle2);
                    double TLong = 2 * mu * Math.Sin(2 * angle) * Math.Cos(2 * angle2);
                    // R_L = (mu·sin2a·sin2b − cos²2b) / (mu·sin2a·sin2b + cos²2b). The transverse
                    // factor is 2·mu·sin2a·cos2b over the same denominator.
                    result.ReflectedLongitudinalFactor = numerator / denominator;
                    result.ReflectedTransverseFactor = TLong / denominator;
                }
                else
                {
                    double pio2 = Math.PI / 2;
                    double gbetab, cosonederbsa1, cosonederbsa2, twomutsin2alfasin2b1, twomusin2alfacos2b1;
                    double asinhargument = Math.Log(jarg + Math.Sqrt(jarg * jarg - 1));

                    double b2;
                    // b2 is pi, so Sin(b2) is close to 0 and Cos(b2) is -1. That makes cosb2 and
                    // sinb1 close to 0, sinb2 about −sinh(hs) and cosb1 about −cosh(hs).
                    b2 = 2 * pio2;

                    double hs = 2 * asinhargument;
                    double cosb2 = Math.Sin(b2) * Math.Cosh(hs);
                    double sinb2 = Math.Cos(b2) * Math.Sinh(hs);
                    double cosb1 = Math.Cos(b2) * Math.Cosh(hs);
                    double sinb1 = -1 * Math.Sin(b2) * Math.Sinh(hs);
                    twomutsin2alfasin2b1 = mu * Math.Sin(2 * angle) * cosb2;
                    twomusin2alfacos2b1 = mu * Math.Sin(2 * angle) * sinb2;
                    cosonederbsa1 = cosb1 * cosb1 - sinb1 * sinb1;
                    double imagonederbsa1 = 2 * cosb1 * sinb1;
                    denominator = cosonederbsa1 + twomutsin2alfasin2b1;
                    double imagdenominator = imagonederbsa1 + twomusin2alfacos2b1;
                    gbetab = twomutsin2alfasin2b1 - cosonederbsa1;
                    double imaggbetab = twomusin2alfacos2b1 - imagonederbsa1;
                    numerator = (gbetab * denominator + imaggbetab * imagdenominator) / (denominator * denominator + imagdenominator * imagdenominator);
                    double imagnumerator = (imaggbetab * denominator - gbetab * imagdenominator) / (denominator * denominator + imagdenominator * imagdenominator);
                    cosonederbsa2 = 2 * mu * Math.Sin(2 * angle) * cosb1;
                    double cosbetaeinb2 = 2 * mu * Math.Sin(2 * angle) * sinb1;
                    double TLong = (cosonederbsa2 * denominator + cosbetaeinb2 * imagdenominator) / (denominator * denominator + imagdenominator * imagdenominator);
                    double imagTLong = (cosbetaeinb2 * denominator - cosonederbsa2 * imagdenominator) / (denominator * denominator + imagdenominator * imagdenominator);
                    result.ReflectedLongitudinalFactor = Math.Sqrt(numerator * numerator + imagnumerator * imagnumerator);
                    result.ReflectedTransverseFactor = Math.Sqrt(TLong * TLong + imagTLong * imagTLong);
                }
            }

            #endregion

            #region MaterialSolidTransversal

            if (interfaceType == 2)
            {
                double angle = angleIntersect / 180 * Math.PI;
                if (velocityShear == 0)
                    velocityShear = -5;
                double angle2;
                // For shear incidence the ratio is Vl/Vs, so jarg passes 1 at a smaller angle.
                // With 5.92 and 3.24, sin a = 0.547 gives the limit at about 33.2°, and above it
                // the complex branch runs.
                double jarg = Math.Sin(angle) * (velocityLong / velocityShear);
                double numerator, denominator;
                if (velocityLong == 0)
                    velocityLong = -5;
                double mu = (velocityShear * velocityShear) / (velocityLong * velocityLong);
                // At normal incidence sin 4a is 0, so R_L = 0 and R_T = -1.
                if (jarg <= 1)
                {
                    angle2 = Math.Asin(jarg);
                    denominator = mu * Math.Sin(2 * angle2) * Math.Sin(2 * angle) + 
                                             Math.Cos(2 * angle) * Math.Cos(2 * angle);
                    if (denominator == 0)
                        denominator = -5;
                    numerator = -1 * Math.Sin(4 * angle);
                    double numerator2 = mu * Math.Sin(2 * angle2) * Math.Sin(2 * angle) - 
                                                       Math.Cos(2 * angle) * Math.Cos(2 * angle);
                    // The longitudinal factor is −sin4a over the shared denominator. The
                    // transverse factor is (mu·sin2b·sin2a − cos²2a) over the same denominator.
                    result.ReflectedLongitudinalFactor = numerator / denominator;
                    result.ReflectedTransverseFactor = numerator2 / denominator;

                }
                else
                {
                    double pio2 = Math.PI / 2;
                    double asinhargument = Math.Log(jarg + Math.Sqrt(jarg * jarg - 1));
                    double b2 = 2 * pio2;
                    double b1 = 2 * asinhargument;
                    double cosb2 = Math.Sin(b2) * Math.Cosh(b1);
                    double sinb2 = Math.Cos(b2) * Math.Sinh(b1);

                    // With b2 = pi, the real denominator reduces to about cos²2a, and the
                    // imaginary part carries the sinh term of the complex angle.
                    denominator = mu * Math.Sin(2 * angle) * cosb2 + Math.Cos(2 * angle) * Math.Cos(2 * angle);
                    double imagdenominator = mu * Math.Sin(2 * angle) * sinb2;

                    numerator = -1 * Math.Sin(4 * angle);
                    double imagnumerator = 0;

                    double realnum = (numerator * denominator + imagnumerator * imagdenominator) / (denominator * denominator + imagdenominator * imagdenominator);
                    double imagnum = (imagnumerator * denominator - numerator * imagdenominator) / (denominator * denominator + imagdenominator * imagdenominator);

                    double gbetab = mu * Math.Sin(2 * angle) * cosb2 - 
                                         Math.Cos(2 * angle) * Math.Cos(2 * angle);
                    double imaggbetab = mu * Math.Sin(2 * angle) * sinb2;

                    double realgbetab = (gbetab * denominator - imaggbetab * imagdenominator) / (denominator * denominator + imagdenominator * imagdenominator);
                    double imaggbdbetab = (imaggbetab * denominator - gbetab * imagdenominator) / (denominator * denominator + imagdenominator * imagdenominator);

                    result.ReflectedLongitudinalFactor = Math.Sqrt(realnum * realnum + imagnum * imagnum);
                    result.ReflectedTransverseFactor = Math.Sqrt(realgbetab * realgbetab + imaggbdbetab * imaggbdbetab);
                }

            }

            #endregion

            #region WedgeLongLongSolid

            // Works with impedances Z = velocity × density on each side. The two angles come from
            // the far side's long and shear velocities relative to the incident long velocity.
            // When either sine exceeds 1, that angle becomes pi/2 + i·acosh(x), and the factors
            // are returned as magnitudes.
            if (interfaceType == 3)
            {
                double angle = angleIntersect / 180 * Math.PI;
                if (velocityLong == 0)
                    velocityLong = -5;
                double angle2, angle3;
                double jarg = Math.Sin(angle) * toVelocityLong / velocityLong;
                double jarg2 = Math.Sin(angle) * toVelocityShear / velocityLong;
                if (toVelocityLong == 0)
                    toVelocityLong = -5;
                double mu = (toVelocityShear * toVelocityShear) / (toVelocityLong * toVelocityLong);
                double Z1 = velocityLong * fromDensity;
                double Z2 = toVelocityLong * toDensity;

                if (jarg <= 1 && jarg2 <= 1)
                {
                    angle2 = Math.Asin(jarg);
                    angle3 = Math.Asin(jarg2);
                    double denominator = mu * Math.Sin(2 * angle2) * Math.Sin(2 * angle3) + 
                                             Math.Cos(2 * angle3) * Math.Cos(2 * angle3) + 
                                             ((Z1 * Math.Cos(angle2)) / (Z2 * Math.Cos(angle)));
                    double numerator = mu * Math.Sin(2 * angle2) * Math.Sin(2 * angle3) + 
                                             Math.Cos(2 * angle3) * Math.Cos(2 * angle3) - 
                                             ((Z1 * Math.Cos(angle2)) / (Z2 * Math.Cos(angle)));
                    if (denominator == 0)
                        denominator = -5;
                    result.ReflectedLongitudinalFactor = numerator / denominator;
                    // The transmitted factors share the reflected factor's denominator: 2·cos2b3
                    // for the long wave and −2·mu·sin2b2 for the transverse one.
                    result.TransmittedLongitudinalFactor = (2 / denominator) * Math.Cos(2 * angle3);
                    result.TransmittedTransverseFactor = (-2 / denominator) * mu * Math.Sin(2 * angle2);

                }
                else
                {
                    double angle2sin, angle2imag, angle3sin, angle3imag;

                    if (jarg <= 1)
                    {
                        angle2 = Math.Asin(jarg);
                        angle2sin = angle2;
                        angle2imag = 0;
                    }
                    else
                    {
                        angle2sin = Math.PI / 2;
                        angle2imag = Math.Log(jarg + Math.Sqrt(jarg * jarg - 1));
                    }

                    if (jarg2 <= 1)
                    {
                        angle3 = Math.Asin(jarg2);
                        angle3sin = angle3;
                        angle3imag = 0;
                    }
                    else
                    {
                        angle3sin = Math.PI / 2;
                        angle3imag = Math.Log(jarg2 + Math.Sqrt(jarg2 * jarg2 - 1));
                    }

                    // Each complex angle x + iy is expanded as sin x·cosh y + i·cos x·sinh y, and
                    // cos x·cosh y − i·sin x·sinh y. With y = 0 these reduce to the real
                    // functions.
                    double sin2b2 = Math.Sin(2 * angle2sin) * Math.Cosh(2 * angle2imag);
                    double imagsin2b2 = Math.Cos(2 * angle2sin) * Math.Sinh(2 * angle2imag);
                    double sin2b3 = Math.Sin(2 * angle3sin) * Math.Cosh(2 * angle3imag);
                    double imagsin2b3 = Math.Cos(2 * angle3sin) * Math.Sinh(2 * angle3imag);
                    double realproduct = (sin2b2 * sin2b3 - imagsin2b2 * imagsin2b3) * mu;
                    double imagproduct = (sin2b2 * imagsin2b3 + imagsin2b2 * sin2b3) * mu;
                    double cos2b3 = Math.Cos(2 * angle3sin) * Math.Cosh(2 * angle3imag);
                    double imagcos2b3 = -1 * Math.Sin(2 * angle3sin) * Math.Sinh(2 * angle3imag);
                    double cos2b3sqr = cos2b3 * cos2b3 - imagcos2b3 * imagcos2b3;
                    double imagcos2b3sqr = 2 * cos2b3 * imagcos2b3;
                    double cosb2 = Math.Cos(angle2sin) * Math.Cosh(angle2imag);
                    double imagcosb2 = -1 * Math.Sin(angle2sin) * Math.Sinh(angle2imag);
                    double impedance = Z1 * cosb2 / (Z2 * Math.Cos(angle));
                    double imagimpedance = Z1 * imagcosb2 / (Z2 * Math.Cos(angle));

                    double denominator = realproduct + cos2b3sqr + impedance;
                    double imagdenominator = imagproduct + imagcos2b3sqr + imagimpedance;
                    double numerator = realproduct + cos2b3sqr - impedance;
                    double imagnumerator = imagproduct + imagcos2b3sqr - imagimpedance;
                    double squaredenominator = denominator * denominator + imagdenominator * imagdenominator;

                    double realreflected = (numerator * denominator + imagnumerator * imagdenominator) / squaredenominator;
                    double imagreflected = (imagnumerator * denominator - numerator * imagdenominator) / squaredenominator;

                    double realTLetter = 2 * cos2b3;
                    double imagTLetter = 2 * imagcos2b3;
                    double realTLong = (realTLetter * denominator + imagTLetter * imagdenominator) / squaredenominator;
                    double imagTLong = (imagTLetter * denominator - realTLetter * imagdenominator) / squaredenominator;

                    double realALetter = -2 * mu * sin2b3;
                    double imagALetter = -2 * mu * imagsin2b3;
                    double realA = (realALetter * denominator + imagALetter * imagdenominator) / squaredenominator;
                    double imagA = (imagALetter * denominator - realALetter * imagdenominator) / squaredenominator;

                    result.ReflectedLongitudinalFactor = Math.Sqrt(realreflected * realreflected + imagreflected * imagreflected);
                    result.TransmittedLongitudinalFactor = Math.Sqrt(realTLong * realTLong + imagTLong * imagTLong);
                    result.TransmittedTransverseFactor = Math.Sqrt(realA * realA + imagA * imagA);
                }
            }

            #endregion

            #region WedgeLongLongFluid

            // In BuildAScanTimeline this case is chosen for immersion segments in
            // RefractedCompress mode. jarg2 uses the far long velocity over the incident long
            // velocity, and jarg uses the incident shear over long velocity.
            if (interfaceType == 4)
            {
                if (velocityLong == 0)
                    velocityLong = -5;
                double angle = angleIntersect / 180 * Math.PI;
                double jarg2 = Math.Sin(angle) * toVelocityLong / velocityLong;
                double jarg = Math.Sin(angle) * velocityShear / velocityLong;
                double mu = (velocityShear * velocityShear) / (velocityLong * velocityLong);
                double Z1 = velocityLong * fromDensity;
                double Z2 = toVelocityLong * toDensity;
                double angle2, angle3;

                if (jarg2 <= 1 && jarg <= 1)
                {
                    angle2 = Math.Asin(jarg2);
                    angle3 = Math.Asin(jarg);
                    double denominator = mu * Math.Sin(2 * angle) * Math.Sin(2 * angle3) +
                                             Math.Cos(2 * angle3) * Math.Cos(2 * angle3) +
                                             ((Z1 * Math.Cos(angle)) / (Z2 * Math.Cos(angle2)));
                    if (denominator == 0)
                        denominator = -5;
                    double numerator = mu * Math.Sin(2 * angle) * Math.Sin(2 * angle3) -
                                             Math.Cos(2 * angle3) * Math.Cos(2 * angle3) +
                                             ((Z1 * Math.Cos(angle)) / (Z2 * Math.Cos(angle2)));

                    // With the impedance term written as Z1·cos a / (Z2·cos b2), the reflected
                    // factor is (mu·sin2a·sin2b3 − cos²2b3 + term) / (mu·sin2a·sin2b3 + cos²2b3 +
                    // term).
                    result.ReflectedLongitudinalFactor = numerator / denominator;
                    result.TransmittedLongitudinalFactor = (2 / denominator) * mu * Math.Sin(2 * angle) * Math.Cos(2 * angle3);
                    result.TransmittedTransverseFactor =
                          (2 * Z1) * Math.Cos(angle) * Math.Cos(2 * angle3) / (denominator * Z2 * Math.Cos(angle2));

                }
                else
                {
                    double angle2sin, angle2imag;
                    if (jarg2 <= 1)
                    {
                        angle2 = Math.Asin(jarg2);
                        angle2sin = angle2;
                        angle2imag = 0;
                    }
                    else
                    {
                        angle2sin = Math.PI / 2;
                        angle2imag = Math.Log(jarg2 + Math.Sqrt(jarg2 * jarg2 - 1));
                    }

                    double angle3sin, angle3imag;
                    if (jarg <= 1)
                    {
                        angle3 = Math.Asin(jarg);
                        angle3sin = angle3;
                        angle3imag = 0;
                    }
                    else
                    {
                        angle3sin = Math.PI / 2;
                        angle3imag = Math.Log(jarg + Math.Sqrt(jarg * jarg - 1));
                    }

                    double cos2b3 = Math.Cos(2 * angle3sin) * Math.Cosh(2 * angle3imag);
                    double imagcos2b3 = -1 * Math.Sin(2 * angle3sin) * Math.Sinh(2 * angle3imag);
                    double cos2b3sqr = cos2b3 * cos2b3 - imagcos2b3 * imagcos2b3;
                    double imagcos2b3sqr = 2 * cos2b3 * imagcos2b3;
                    double cosb2 = Math.Cos(angle2sin) * Math.Cosh(angle2imag);
                    double imagcosb2 = -1 * Math.Sin(angle2sin) * Math.Sinh(angle2imag);

                    // Negative real or imaginary parts are raised to 1e-16 before the divisions
                    // that follow. imagcosb2 is −sin·sinh, so it is negative whenever angle2 is
                    // complex, and imagterm then becomes 1e-16.
                    double realterm = Z2 * cosb2;
                    if (realterm < 0)
                        realterm = 1e-16;
                    double impedance = Z1 * Math.Cos(angle) / (Z2 * realterm);
                    double imagterm = Z2 * imagcosb2;
                    if (imagterm < 0)
                        imagterm = 1e-16;
                    double imagimpedance = Z1 * Math.Cos(angle) / (Z2 * imagterm);

                    double denominator = realterm + cos2b3sqr + impedance;
                    double imagdenominator = imagterm + imagcos2b3sqr + imagimpedance;
                    double numerator = realterm - cos2b3sqr + impedance;
                    double imagnumerator = imagterm - imagcos2b3sqr + imagimpedance;
                    double squaredenominator = denominator * denominator + imagdenominator * imagdenominator;

                    double realreflected = (numerator * denominator + imagnumerator * imagdenominator) / squaredenominator;
                    double imagreflected = (imagnumerator * denominator - numerator * imagdenominator) / squaredenominator;

                    double realTLetter = 2 * mu * Math.Sin(2 * angle) * cos2b3;
                    double imagTLetter = 2 * mu * Math.Sin(2 * angle) * imagcos2b3;
                    double realTLong = (realTLetter * denominator + imagTLetter * imagdenominator) / squaredenominator;
                    double imagTLong = (imagTLetter * denominator - realTLetter * imagdenominator) / squaredenominator;

                    double realTTLetter = 2 * Z1 * Math.Cos(angle) * cos2b3 / Z2;
                    double imagTTLetter = 2 * Z1 * Math.Cos(angle) * imagcos2b3 / Z2;
                    double realTTnenner = denominator * cosb2 - imagdenominator * imagcosb2;
                    double imagTTnenner = denominator * imagcosb2 + imagdenominator * cosb2;
                    double squareTTnenner = realTTnenner * realTTnenner + imagTTnenner * imagTTnenner;
                    double realTTrans = (realTTLetter * realTTnenner + imagTTLetter * imagTTnenner) / squareTTnenner;
                    double imagTTrans = (imagTTLetter * realTTnenner - realTTLetter * imagTTnenner) / squareTTnenner;

                    result.ReflectedLongitudinalFactor = Math.Sqrt(realreflected * realreflected + imagreflected * imagreflected);
                    result.TransmittedLongitudinalFactor = Math.Sqrt(realTLong * realTLong + imagTLong * imagTLong);
                    result.TransmittedTransverseFactor = Math.Sqrt(realTTrans * realTTrans + imagTTrans * imagTTrans);
                }
            }

            #endregion

            #region WedgeShearShearSolid

            // Chosen in BuildAScanTimeline for immersion segments in any mode other than
            // RefractedCompress. Both sine ratios divide by the incident shear velocity: jarg2 by
            // the far long velocity, jarg by the incident long velocity.
            if (interfaceType == 5)
            {
                double angle = angleIntersect / 180 * Math.PI;
                if (velocityShear == 0)
                    velocityShear = -5;
                double jarg2 = Math.Sin(angle) * toVelocityLong / velocityShear;
                double jarg = Math.Sin(angle) * velocityLong / velocityShear;
                if (velocityLong == 0)
                    velocityLong = -5;

                double mu = (velocityShear * velocityShear) / (velocityLong * velocityLong);
                double Z2 = toVelocityLong * toDensity;
                double Z1 = velocityLong * fromDensity;
                double angle2, angle3;

                if (jarg2 <= 1 && jarg <= 1)
                {
                    angle2 = Math.Asin(jarg2);
                    angle3 = Math.Asin(jarg);
                    double denominator = mu * Math.Sin(2 * angle3) * Math.Sin(2 * angle) +
                                                     Math.Cos(2 * angle) * Math.Cos(2 * angle) +
                                                     ((toVelocityLong * toDensity * Math.Cos(angle3)) / 
                                                     (velocityLong * fromDensity * Math.Cos(angle2)));
                    
                    if (denominator == 0)
                        denominator = -5;

                    double numerator = mu * Math.Sin(2 * angle3) * Math.Sin(2 * angle) -
                                       Math.Cos(2 * angle) * Math.Cos(2 * angle) -
                                       (toVelocityLong * toDensity) * Math.Cos(angle3) / 
                                       (velocityLong * fromDensity * Math.Cos(angle2));
                    result.ReflectedLongitudinalFactor = numerator / denominator;
                    // For shear incidence the transmitted long factor is −sin4a over the
                    // denominator, the same form as type 2's longitudinal factor.
                    result.TransmittedLongitudinalFactor = (-1 / denominator) * Math.Sin(4 * angle);
                    result.TransmittedTransverseFactor =
                        (2 * toVelocityLong * toDensity) * Math.Cos(angle3) * Math.Sin(2 * angle) /
                        (denominator * velocityLong * fromDensity * Math.Cos(angle2));
                }
                else
                {
                    double angle2sin, angle2imag, angle3sin, angle3imag;
                    if (jarg2 <= 1)
                    {
                        angle2 = Math.Asin(jarg2);
                        angle2sin = angle2;
                        angle2imag = 0;
                    }
                    else
                    {
                        angle2sin = Math.PI / 2;
                        angle2imag = Math.Log(jarg2 + Math.Sqrt(jarg2 * jarg2 - 1));
                    }

                    if (jarg <= 1)
                    {
                        angle3 = Math.Asin(jarg);
                        angle3sin = angle3;
                        angle3imag = 0;
                    }
                    else
                    {
                        angle3sin = Math.PI / 2;
                        angle3imag = Math.Log(jarg + Math.Sqrt(jarg * jarg - 1));
                    }

                    double b2 = 2 * angle3sin;
                    double b2imag = 2 * angle3imag;
                    double temp2 = Math.Cos(2 * angle) * Math.Cos(2 * angle);
                    double b3 = 0;
                    double cosbetaneins = Math.Cos(angle3sin) * Math.Cosh(angle3imag);
                    double sinbetaneins = -1 * Math.Sin(angle3sin) * Math.Sinh(angle3imag);
                    double cosbetaeinsD = Math.Cos(angle2sin) * Math.Cosh(angle2imag);
                    double sinbetaeinsD = -1 * Math.Sin(angle2sin) * Math.Sinh(angle2imag);
                    // The impedance ratio Z2·cos b3 / (Z1·cos b2) is formed as one complex
                    // quotient, and it enters the denominator with a plus sign and the numerator
                    // with a minus sign.
                    double realgbetae = Z2 * cosbetaneins;
                    double imaggbetae = Z2 * sinbetaneins;
                    double realnenner = Z1 * cosbetaeinsD;
                    double imagnenner = Z1 * sinbetaeinsD;
                    double realfactor = (realgbetae * realnenner + imaggbetae * imagnenner) / (realnenner * realnenner + imagnenner * imagnenner);
                    double imagfactor = (imaggbetae * realnenner - realgbetae * imagnenner) / (realnenner * realnenner + imagnenner * imagnenner);

                    double denominator = b2 + temp2 + realfactor;
                    double imagdenominator = b2imag + b3 + imagfactor;
                    double numerator = b2 - temp2 - realfactor;
                    double imagnumerator = b2imag - b3 - imagfactor;
                    double squaredenominator = denominator * denominator + imagdenominator * imagdenominator;

                    double realRLong = (numerator * denominator + imagnumerator * imagdenominator) / squaredenominator;
                    double imagRLong = (imagnumerator * denominator - numerator * imagdenominator) / squaredenominator;

                    double realzaehler = -1 * Math.Sin(4 * angle);
                    double imagzaehler = 0;
                    double realRTrans = (realzaehler * denominator + imagzaehler * imagdenominator) / squaredenominator;
                    double imagRTrans = (imagzaehler * denominator - realzaehler * imagdenominator) / squaredenominator;

                    double realTLetter = 2 * Z2 * cosbetaneins * Math.Cos(2 * angle);
                    double imagTLetter = 2 * Z2 * sinbetaneins * Math.Cos(2 * angle);
                    double realTnenner = denominator * realnenner - imagdenominator * imagnenner;
                    double imagTnenner = denominator * imagnenner + imagdenominator * realnenner;
                    double squareTnenner = realTnenner * realTnenner + imagTnenner * imagTnenner;
                    double realTLong = (realTLetter * realTnenner + imagTLetter * imagTnenner) / squareTnenner;
                    double imagTLong = (imagTLetter * realTnenner - realTLetter * imagTnenner) / squareTnenner;

                    result.ReflectedLongitudinalFactor = Math.Sqrt(realRLong * realRLong + imagRLong * imagRLong);
                    result.ReflectedTransverseFactor = Math.Sqrt(realRTrans * realRTrans + imagRTrans * imagRTrans);
                    result.TransmittedLongitudinalFactor = Math.Sqrt(realTLong * realTLong + imagTLong * imagTLong);
                }
            }

            #endregion

            #region FluidSolid

            // Plane-wave form for one interface, with root = sqrt(1 − (V2/V1)²·sin²a), held at 0
            // past the critical angle. Z2 = 0 divides Z1 by -5 instead.
            if (interfaceType == 6)
            {
                double Z1 = velocityLong * fromDensity;
                double Z2 = toVelocityLong * toDensity;
                double angle = angleIntersect / 180 * Math.PI;
                double impedanceRatio;
                if (Z2 == 0)
                    impedanceRatio = Z1 / -5.0;
                else
                    impedanceRatio = Z1 / Z2;
                double velocityRatio = (toVelocityLong * toVelocityLong) / (velocityLong * velocityLong);
                double root = Math.Sqrt(Math.Max(0, 1 - velocityRatio * (Math.Sin(angle) * Math.Sin(angle))));
                double denominator = Math.Cos(angle) + impedanceRatio * root;
                double numerator = Math.Cos(angle) - impedanceRatio * root;
                double transmitted = 2 * Math.Cos(angle);
                if (denominator == 0)
                    denominator = -150;
                // numerator/denominator goes into TransmittedLongitudinalFactor, and 2·cos a /
                // denominator goes into ReflectedLongitudinalFactor. At normal incidence with
                // Z1/Z2 = 0.5 and a real root of 1, these are 0.333 and 1.333.
                result.TransmittedLongitudinalFactor = (float)(numerator / denominator);
                result.ReflectedLongitudinalFactor = (float)(transmitted / denominator);
            }

            #endregion

            #region SolidShearSolidShear

            // Types 7 and 8 use the fixed constants below for the far side, not the toVelocity and
            // toDensity arguments. Only the incident velocities and the angle change their result.
            if (interfaceType == 7)
            {
                double angleAlpha = 0;
                double angleAlphaImag = 0;
                double angleDelta, angleDeltaImag, angleGamma, angleGammaImag;
                if (velocityLong == 0)
                    velocityLong = -5;
                // velocityshear1 takes the incident long velocity, and velocityshear2 the incident
                // shear velocity.
                double velocityshear1 = velocityLong;
                if (velocityshear1 == 0)
                    velocityshear1 = -5;
                double velocityshear2 = velocityShear;
                if (velocityshear2 == 0)
                    velocityshear2 = -5;
                double toDensity1 = 5.89;
                if (toDensity1 == 0)
                    toDensity1 = -5;
                double toDensity2 = 3.24;
                if (toDensity2 == 0)
                    toDensity2 = -5;
                double angle = angleIntersect / 180 * Math.PI;
                // Negative incidence angles are raised to 0 before any angle is derived.
                if (angle < 0)
                    angle = 0;
                double angleBeta = angle;
                double angleBetaImag = 0;

                // jarg = sin a · Vs/Vl. Above 1, alpha becomes pi/2 + i·ln(x + sqrt(x² − 1)), with
                // the logarithm written with an explicit base e.
                double jarg = Math.Sin(angle) * velocityshear2 / velocityshear1;
                if (jarg <= 1)
                    angleAlpha = Math.Asin(jarg);
                else
                {
                    angleAlpha = Math.PI / 2;
                    angleAlphaImag = Math.Log(jarg + Math.Sqrt(jarg * jarg - 1), Math.Exp(1));
                }

                double jargsinus = Math.Sin(angle) * (toDensity1 / velocityshear1);
                if (jargsinus <= 1)
                {
                    angleDelta = Math.Asin(jarg);
                    angleDeltaImag = 0;
                }
                else
                {
                    angleDelta = Math.PI / 2;
                    angleDeltaImag = Math.Log(jargsinus + Math.Sqrt(jargsinus * jargsinus - 1), Math.Exp(1));
                }

                double jarg2 = Math.Sin(angle) * toDensity2 / velocityshear1;
                if (jarg2 <= 1)
                {
                    angleGamma = Math.Asin(jarg2);
                    angleGammaImag = 0;
                }
                else
                {
                    angleGamma = Math.PI / 2;
                    angleGammaImag = Math.Log(jarg2 + Math.Sqrt(jarg2 * jarg2 - 1), Math.Exp(1));
                }

                double density1 = 7.85;
                double density2 = 7.85;
                if (density1 == 0)
                    density1 = -5;
                if (density2 == 0)
                    density2 = -5;

                // The same expansion of complex angles into sin/cos with cosh/sinh is used for
                // alpha, beta and gamma. Beta is the real incidence angle, so its imaginary parts
                // are 0.
                double sinalpha = Math.Sin(angleAlpha) * Math.Cosh(angleAlphaImag);
                double imagsinalpha = Math.Cos(angleAlpha) * Math.Sinh(angleAlphaImag);
                double cosalpha = Math.Cos(angleAlpha) * Math.Cosh(angleAlphaImag);
                double imagcosalpha = -Math.Sin(angleAlpha) * Math.Sinh(angleAlphaImag);
                double cotalpha = (cosalpha * sinalpha - imagcosalpha * imagsinalpha) / (sinalpha * sinalpha + imagsinalpha * imagsinalpha);
                double imagcotalpha = (imagcosalpha * sinalpha - cosalpha * imagsinalpha) / (sinalpha * sinalpha + imagsinalpha * imagsinalpha);

                double cos2alpha = Math.Cos(2 * angleAlpha) * Math.Cosh(2 * angleAlphaImag);
                double imagcos2alpha = -Math.Sin(2 * angleAlpha) * Math.Sinh(2 * angleAlphaImag);
                double cos2alphasqr = cos2alpha * cos2alpha - imagcos2alpha * imagcos2alpha;
                double imagcos2alphasqr = 2 * cos2alpha * imagcos2alpha;

                double cos2beta = Math.Cos(2 * angleBeta) * Math.Cosh(2 * angleBetaImag);
                double imagcos2beta = -Math.Sin(2 * angleBeta) * Math.Sinh(2 * angleBetaImag);
                double sinbeta = Math.Sin(angleBeta) * Math.Cosh(angleBetaImag);
                double imagsinbeta = Math.Cos(angleBeta) * Math.Sinh(angleBetaImag);
                double cosbeta = Math.Cos(angleBeta) * Math.Cosh(angleBetaImag);
                double imagcosbeta = -Math.Sin(angleBeta) * Math.Sinh(angleBetaImag);

                double singamma = Math.Sin(angleGamma) * Math.Cosh(angleGammaImag);
                double imagsingamma = Math.Cos(angleGamma) * Math.Sinh(angleGammaImag);
                double cosgamma = Math.Cos(angleGamma) * Math.Cosh(angleGammaImag);
                double imagcosgamma = -Math.Sin(angleGamma) * Math.Sinh(angleGammaImag);
                double cotgamma = (cosgamma * singamma - imagcosgamma * imagsingamma) / (singamma * singamma + imagsingamma * imagsingamma);
                double imagcotgamma = (imagcosgamma * singamma - cosgamma * imagsingamma) / (singamma * singamma + imagsingamma * imagsingamma);

                double factor = 2 * (density2 / density1) * Math.Pow(toDensity2 / velocityshear2, 4);
                double realTerm1 = factor * cotgamma;
                double imagTerm1 = factor * imagcotgamma;

                double cos2gamma = Math.Cos(2 * angleGamma) * Math.Cosh(2 * angleGammaImag);
                double imagcos2gamma = -Math.Sin(2 * angleGamma) * Math.Sinh(2 * angleGammaImag);
                double cos2gammasqr = cos2gamma * cos2gamma - imagcos2gamma * imagcos2gamma;
                double imagcos2gammasqr = 2 * cos2gamma * imagcos2gamma;

                double sindelta = Math.Sin(angleDelta) * Math.Cosh(angleDeltaImag);
                double imagsindelta = Math.Cos(angleDelta) * Math.Sinh(angleDeltaImag);

                double realTerm2 = (cos2gammasqr * cosbeta - imagcos2gammasqr * imagcosbeta) / (cosbeta * cosbeta + imagcosbeta * imagcosbeta);
                double imagTerm2 = (imagcos2gammasqr * cosbeta - cos2gammasqr * imagcosbeta) / (cosbeta * cosbeta + imagcosbeta * imagcosbeta);
                factor = density2 * velocityshear1 / (2 * density1 * velocityshear2) * Math.Pow(toDensity2 / velocityshear2, 3);
                double realTerm3 = factor * realTerm2;
                double imagTerm3 = factor * imagTerm2;

                double realTerm4 = 2 * cotalpha;
                double imagTerm4 = 2 * imagcotalpha;

                double realTerm5 = (cos2alphasqr * cosbeta - imagcos2alphasqr * imagcosbeta) / (cosbeta * cosbeta + imagcosbeta * imagcosbeta);
                double imagTerm5 = (imagcos2alphasqr * cosbeta - cos2alphasqr * imagcosbeta) / (cosbeta * cosbeta + imagcosbeta * imagcosbeta);
                factor = velocityshear1 / (2 * velocityshear2);
                double realTerm6 = factor * realTerm5;
                double imagTerm6 = factor * imagTerm5;

                // These four terms form one complex denominator D. All four factors below divide
                // by it.
                double realDenominator = realTerm4 + realTerm6 + realTerm1 + realTerm3;
                double imagDenominator = imagTerm4 + imagTerm6 + imagTerm1 + imagTerm3;

                double realTerm7 = cosbeta * realDenominator - imagcosbeta * imagDenominator;
                double imagTerm7 = cosbeta * imagDenominator + imagcosbeta * realDenominator;
                double realTerm8 = (cos2alphasqr * realTerm7 - imagcos2alphasqr * imagTerm7) / (realTerm7 * realTerm7 + imagTerm7 * imagTerm7);
                double imagTerm8 = (imagcos2alphasqr * realTerm7 - cos2alphasqr * imagTerm7) / (realTerm7 * realTerm7 + imagTerm7 * imagTerm7);
                double realTerm9 = 1 - realTerm8;
                double imagTerm9 = -imagTerm8;
                // The longitudinal reflected factor is the magnitude of 1 minus the complex
                // quotient of cos²2α by cos β·D.
                result.ReflectedLongitudinalFactor = Math.Sqrt(realTerm9 * realTerm9 + imagTerm9 * imagTerm9);

                double realTerm10 = sinbeta * sinbeta - imagsinbeta * imagsinbeta;
                double imagTerm10 = 2 * sinbeta * imagsinbeta;
                double realTerm11 = realTerm10 * realDenominator - imagTerm10 * imagDenominator;
                double imagTerm11 = realTerm10 * imagDenominator + imagTerm10 * realDenominator;
                double imagTerm14 = 0;
                double realTerm12 = (cos2alpha * realTerm11 - imagcos2alpha * imagTerm14) / (realTerm11 * realTerm11 + imagTerm11 * imagTerm11);
                double imagTerm12 = (imagcos2alpha * realTerm11 - cos2alpha * imagTerm14) / (realTerm11 * realTerm11 + imagTerm11 * imagTerm11);
                factor = -2 * Math.Pow(velocityshear1 / velocityshear2, 2);
                double realTerm13 = factor * realTerm12;
                double imagTerm13 = factor * imagTerm12;
                result.ReflectedTransverseFactor = Math.Sqrt(realTerm13 * realTerm13 + imagTerm13 * imagTerm13);

                double realTerm14 = cos2gammasqr * cos2alpha - imagcos2gammasqr * imagcos2alpha;
                imagTerm14 = cos2gammasqr * imagcos2alpha + imagcos2gammasqr * cos2alpha;
                double realTerm15 = cos2beta * sinbeta - imagcos2beta * imagsinbeta;
                double imagTerm15 = cos2beta * imagsinbeta + imagcos2beta * sinbeta;
                double realTerm16 = realTerm15 * realDenominator - imagTerm15 * imagDenominator;
                double imagTerm16 = realTerm15 * imagDenominator + imagTerm15 * realDenominator;
                double realTerm17 = (realTerm14 * realTerm16 - imagTerm14 * imagTerm16) / (realTerm16 * realTerm16 + imagTerm16 * imagTerm16);
                double imagTerm17 = (imagTerm14 * realTerm16 - realTerm14 * imagTerm16) / (realTerm16 * realTerm16 + imagTerm16 * imagTerm16);
                factor = 2 * (density2 * toDensity1 * velocityshear1 / (density1 * velocityshear2 * velocityshear2)) * Math.Pow(toDensity2 / velocityshear2, 2);
                double realTerm18 = factor * realTerm17;
                double imagTerm18 = factor * imagTerm17;
                // The transmitted long factor is a magnitude, so any sign in the power and density
                // factor above is lost.
                result.TransmittedLongitudinalFactor = Math.Sqrt(realTerm18 * realTerm18 + imagTerm18 * imagTerm18);

                double realTerm19 = sindelta * realDenominator - imagsindelta * imagDenominator;
                double imagTerm19 = sindelta * imagDenominator + imagsindelta * realDenominator;
                double realTerm20 = (cos2alpha * realTerm19 - imagcos2alpha * imagTerm19) / (realTerm19 * realTerm19 + imagTerm19 * imagTerm19);
                double imagTerm20 = (imagcos2alpha * realTerm19 - cos2alpha * imagTerm19) / (realTerm19 * realTerm19 + imagTerm19 * imagTerm19);
                factor = -2 * (velocityshear1 * density2 / (density1 * velocityshear2)) * Math.Pow(toDensity2 / velocityshear2, 3);
                double realTerm21 = factor * realTerm20;
                double imagTerm21 = factor * imagTerm20;
                result.TransmittedTransverseFactor = Math.Sqrt(realTerm21 * realTerm21 + imagTerm21 * imagTerm21);
            }

            #endregion

            #region SolidWeldShearSolid

            // Set up like type 7, with beta as the incidence angle. Here alpha comes from sin a ·
            // Vl/Vs, the inverse of type 7's ratio, so it turns complex once sin a exceeds Vs/Vl.
            if (interfaceType == 8)
            {
                if (velocityLong == 0)
                    velocityLong = -5;
                double velocityshear1 = velocityLong;

                if (velocityshear1 == 0)
                    velocityshear1 = -5;

                double velocityshear2 = velocityShear;
                if (velocityshear2 == 0)
                    velocityshear2 = -5;
                double toDensity1 = 5.89;
                if (toDensity1 == 0)
                    toDensity1 = -5;
                double toDensity2 = 3.24;
                if (toDensity2 == 0)
                    toDensity2 = -5;

                double angle = angleIntersect / 180 * Math.PI;
                // Angles below −5 rad are raised to −5. Unlike type 7, small negative angles pass
                // through unchanged.
                if (angle < -5)
                    angle = -5;
                double angleBeta = angle;
                double angleBetaImag = 0;

                double angleAlpha, angleAlphaImag;
                double jarg = Math.Sin(angle) * (velocityshear1 / velocityshear2);
                if (jarg <= 1)
                {
                    angleAlpha = Math.Asin(jarg);
                    angleAlphaImag = 0;
                }
                else
                {
                    angleAlpha = Math.PI / 2;
                    angleAlphaImag = Math.Log(jarg + Math.Sqrt(jarg * jarg - 1), Math.Exp(1));
                }

                double angleGamma, angleGammaImag;
                double jarg3 = Math.Sin(angle) * (toDensity2 / velocityshear2);
                if (jarg3 <= 1)
                {
                    angleGamma = Math.Asin(jarg3);
                    angleGammaImag = 0;
                }
                else
                {
                    angleGamma = Math.PI / 2;
                    angleGammaImag = Math.Log(jarg3 + Math.Sqrt(jarg3 * jarg3 - 1), Math.Exp(1));
                }

                double density1 = 7.85;
                double density2 = 7.85;
                if (density1 == 0)
                    density1 = -5;
                if (density2 == 0)
                    density2 = -5;

                double sinbeta = Math.Sin(angleBeta) * Math.Cosh(angleBetaImag);
                double imagsinbeta = Math.Cos(angleBeta) * Math.Sinh(angleBetaImag);
                double cosbeta = Math.Cos(angleBeta) * Math.Cosh(angleBetaImag);
                double imagcosbeta = -Math.Sin(angleBeta) * Math.Sinh(angleBetaImag);
                double cotbeta = (cosbeta * sinbeta - imagcosbeta * imagsinbeta) / (sinbeta * sinbeta + imagsinbeta * imagsinbeta);
                double imagcotbeta = (imagcosbeta * sinbeta - cosbeta * imagsinbeta) / (sinbeta * sinbeta + imagsinbeta * imagsinbeta);

                double cos2beta = Math.Cos(2 * angleBeta) * Math.Cosh(2 * angleBetaImag);
                double imagcos2beta = -Math.Sin(2 * angleBeta) * Math.Sinh(2 * angleBetaImag);
                double cos2betasqr = cos2beta * cos2beta - imagcos2beta * imagcos2beta;
                double imagcos2betasqr = 2 * cos2beta * imagcos2beta;

                double sinalpha = Math.Sin(angleAlpha) * Math.Cosh(angleAlphaImag);
                double imagsinalpha = Math.Cos(angleAlpha) * Math.Sinh(angleAlphaImag);
                double cosalpha = Math.Cos(angleAlpha) * Math.Cosh(angleAlphaImag);
                double imagcosalpha = -Math.Sin(angleAlpha) * Math.Sinh(angleAlphaImag);

                double singamma = Math.Sin(angleGamma) * Math.Cosh(angleGammaImag);
                double imagsingamma = Math.Cos(angleGamma) * Math.Sinh(angleGammaImag);
                double cosgamma = Math.Cos(angleGamma) * Math.Cosh(angleGammaImag);
                double imagcosgamma = -Math.Sin(angleGamma) * Math.Sinh(angleGammaImag);
                double cotgamma = (cosgamma * singamma - imagcosgamma * imagsingamma) / (singamma * singamma + imagsingamma * imagsingamma);
                double imagcotgamma = (imagcosgamma * singamma - cosgamma * imagsingamma) / (singamma * singamma + imagsingamma * imagsingamma);

                // As in type 7, the four terms below make up one complex denominator, which every
                // factor of this case divides by.
                double factor = 2 * (density2 / density1) * Math.Pow(toDensity2 / velocityshear2, 4);
                double realTerm1 = factor * cotgamma;
                double imagTerm1 = factor * imagcotgamma;

                double cos2gamma = Math.Cos(2 * angleGamma) * Math.Cosh(2 * angleGammaImag);
                double imagcos2gamma = -Math.Sin(2 * angleGamma) * Math.Sinh(2 * angleGammaImag);
                double cos2gammasqr = cos2gamma * cos2gamma - imagcos2gamma * imagcos2gamma;
                double imagcos2gammasqr = 2 * cos2gamma * imagcos2gamma;

                double realTerm2 = (cos2gammasqr * cosalpha - imagcos2gammasqr * imagcosalpha) / (cosalpha * cosalpha + imagcosalpha * imagcosalpha);
                double imagTerm2 = (imagcos2gammasqr * cosalpha - cos2gammasqr * imagcosalpha) / (cosalpha * cosalpha + imagcosalpha * imagcosalpha);
                factor = density2 * velocityshear1 / (2 * density1 * velocityshear2) * Math.Pow(toDensity2 / velocityshear2, 3);
                double realTerm3 = factor * realTerm2;
                double imagTerm3 = factor * imagTerm2;

                double realTerm4 = 2 * cotbeta;
                double imagTerm4 = 2 * imagcotbeta;

                double realTerm5 = (cos2betasqr * cosalpha - imagcos2betasqr * imagcosalpha) / (cosalpha * cosalpha + imagcosalpha * imagcosalpha);
                double imagTerm5 = (imagcos2betasqr * cosalpha - cos2betasqr * imagcosalpha) / (cosalpha * cosalpha + imagcosalpha * imagcosalpha);
                factor = velocityshear1 / (2 * velocityshear2);
                double realTerm6 = factor * realTerm5;
                double imagTerm6 = factor * imagTerm5;

                double realDenominator = realTerm4 + realTerm6 + realTerm1 + realTerm3;
                double imagDenominator = imagTerm4 + imagTerm6 + imagTerm1 + imagTerm3;

                double sin2alpha = Math.Sin(2 * angleAlpha) * Math.Cosh(2 * angleAlphaImag);
                double imagsin2alpha = Math.Cos(2 * angleAlpha) * Math.Sinh(2 * angleAlphaImag);
                double realTerm7 = sin2alpha * realDenominator - imagsin2alpha * imagDenominator;
                double imagTerm7 = sin2alpha * imagDenominator + imagsin2alpha * realDenominator;

                double realTerm8 = cos2betasqr * cosbeta - imagcos2betasqr * imagcosbeta;
                double imagTerm8 = cos2betasqr * imagcosbeta + imagcos2betasqr * cosbeta;
                double realTerm9 = (realTerm8 * realTerm7 - imagTerm8 * imagTerm7) / (realTerm7 * realTerm7 + imagTerm7 * imagTerm7);
                double imagTerm9 = (imagTerm8 * realTerm7 - realTerm8 * imagTerm7) / (realTerm7 * realTerm7 + imagTerm7 * imagTerm7);
                factor = 4 * (velocityshear1 / velocityshear2);
                double realTerm10 = factor * realTerm9;
                double imagTerm10 = factor * imagTerm9;
                result.ReflectedLongitudinalFactor = Math.Sqrt(realTerm10 * realTerm10 + imagTerm10 * imagTerm10);

                double realTerm11 = sinalpha * realDenominator - imagsinalpha * imagDenominator;
                double imagTerm11 = sinalpha * imagDenominator + imagsinalpha * realDenominator;
                double realTerm12 = (cosbeta * realTerm11 - imagcosbeta * imagTerm11) / (realTerm11 * realTerm11 + imagTerm11 * imagTerm11);
                double imagTerm12 = (imagcosbeta * realTerm11 - cosbeta * imagTerm11) / (realTerm11 * realTerm11 + imagTerm11 * imagTerm11);
                factor = -4 * (velocityshear1 / velocityshear2);
                // Subtracting 1 makes ReflectedTransverseFactor equal to |factor·quotient − 1|, so
                // a vanishing quotient gives 1.
                double realTerm13 = factor * realTerm12 - 1;
                double imagTerm13 = factor * imagTerm12;
                result.ReflectedTransverseFactor = Math.Sqrt(realTerm13 * realTerm13 + imagTerm13 * imagTerm13);

                double realTerm14 = realTerm3 * cos2beta - imagTerm3 * imagcos2beta;
                double imagTerm14 = realTerm3 * imagcos2beta + imagTerm3 * cos2beta;
                double realTerm15 = (realTerm14 * realTerm7 - imagTerm14 * imagTerm7) / (realTerm7 * realTerm7 + imagTerm7 * imagTerm7);
                double imagTerm15 = (imagTerm14 * realTerm7 - realTerm14 * imagTerm7) / (realTerm7 * realTerm7 + imagTerm7 * imagTerm7);
                factor = -4 * (density2 / (Math.Pow(velocityshear2, 2) * density1)) * (toDensity1 * velocityshear1) * Math.Pow(toDensity2 / velocityshear2, 2);
                double realTerm16 = factor * realTerm15;
                double imagTerm16 = factor * imagTerm15;
                result.TransmittedLongitudinalFactor = Math.Sqrt(realTerm16 * realTerm16 + imagTerm16 * imagTerm16);

                factor = -4 * (density2 / (velocityshear2 * density1)) * (toDensity1 * velocityshear1) * Math.Pow(toDensity2 / velocityshear2, 3);
                double realTerm17 = factor * realTerm12;
                double imagTerm17 = factor * imagTerm12;
                result.TransmittedTransverseFactor = Math.Sqrt(realTerm17 * realTerm17 + imagTerm17 * imagTerm17);
            }
            #endregion

            #region LimitTo2

            // Every factor is clamped to [-2, 2], so the running product in BuildAScanTimeline can
            // at most double per interface.
            if (result.ReflectedLongitudinalFactor > 2)
                    result.ReflectedLongitudinalFactor = 2;

            if (result.ReflectedLongitudinalFactor < -2)
                    result.ReflectedLongitudinalFactor = -2;
                
            if (result.ReflectedTransverseFactor > 2)
                    result.ReflectedTransverseFactor = 2;

            if (result.ReflectedTransverseFactor < -2)
                    result.ReflectedTransverseFactor = -2;

            if (result.TransmittedLongitudinalFactor > 2)
                    result.TransmittedLongitudinalFactor = 2;

            if (result.TransmittedLongitudinalFactor < -2)
                    result.TransmittedLongitudinalFactor = -2;

            if (result.TransmittedTransverseFactor > 2)
                    result.TransmittedTransverseFactor = 2;

            if (result.TransmittedTransverseFactor < -2)
                    result.TransmittedTransverseFactor = -2;

            #endregion

            // Factors the chosen case did not set keep the Reflection constructor's values. The
            // clamp changes them only if they lie outside [-2, 2].
            return result;
        }

        #region BuildPulse
        /// <summary>
        /// Builds a sine carrier under a sine envelope. The length comes from _pulseArraySize,
        /// which Render must set first. arrX = 180 / size, for example 1.8 for size 100. The
        /// envelope argument runs from 1 up to just under 181. At the last element the carrier
        /// argument is 360 * numberOfRings. A negative polarity flips every sample, and size 0
        /// returns an empty array.
        /// </summary>
        private float[] BuildPulse(int numberOfRings, bool polarityPositive)
        {
            float[] pulse = new float[_pulseArraySize];

            float arrX;
            int upDown = 1;
            // Float division, so 180 over 100 gives 1.8 and not 1. A size of 0 gives infinity
            // here, but the loop then never runs.
            arrX = 180 / (float)(_pulseArraySize);
            if (!polarityPositive)
                upDown = -1;
            for (int i = 0; i < _pulseArraySize; i++)
            {
                // The 1 is added to the envelope argument, not to i. At i = 0 with size 100 and
                // three rings, the arguments are 1 and 10.8, so the first sample is small but not
                // 0.
                pulse[i] = ((((float)(Math.Sin(esgMath.Radians((arrX * i) + 1))) 
                    * ((float)Math.Sin(esgMath.Radians(2 * (i + 1) * arrX * numberOfRings))))) * upDown);
            }
            return pulse;
        }
        #endregion
        #region Attenuate

        /// <summary>
        /// Exponential damping over path length, scaled so that an echo at DISTANCEMAX keeps
        /// exactly MaterialAttenuationPercent of its amplitude. With 5 %, factor = ln(0.05) / 400 ≈
        /// -0.00749 per mm. At 200 mm that gives exp(-1.498) ≈ 0.224, which is sqrt(0.05), and at
        /// 400 mm it gives 0.05. A percent of 100 gives ln 1 = 0, so nothing is damped. Above 100
        /// the amplitude grows with distance. A percent of 0 gives ln 0 = negative infinity, so any
        /// echo beyond 0 mm drops to 0.
        /// </summary>
        private float Attenuate(float amplitude, float distance)
        {
            double percent = _MaterialAttenuationPercent / 100.0;
            int timebase = DISTANCEMAX;
            double lnpercent = ln(percent);
            double factor = lnpercent / timebase;
            // The distance is in the same unit as DISTANCEMAX. CopyPulseIntoTimeline passes the
            // segment's TotalLength.
            double arg = distance * factor;
            double factorize = Math.Exp(arg);

            // Only the magnitude is scaled, so a negative amplitude stays negative.
            return amplitude * (float)factorize;
        }

        /// <summary>
        /// Math.Log with base e, which is the natural logarithm.
        /// </summary>
        private double ln(double input)
        {
            return Math.Log(input, Math.Exp(1));
        }
        #endregion
        #region BuildAttenuationCurve
        /// <summary>
        /// Same law as Attenuate, but over sample index with TimebaseMax as the span, so curve[0]
        /// is 1 and the last sample is just above the set percent. With 5 % and a span of 100000,
        /// curve[50000] ≈ 0.224. A TimebaseMax of 0 returns an empty array without evaluating the
        /// factor.
        /// </summary>
        private float[] BuildAttenuationCurve()
        {
            double percent = _MaterialAttenuationPercent / 100.0;
            int timebase = TimebaseMax;
            // A negative TimebaseMax makes this allocation throw.
            float[] curve = new float[timebase];
            for (int i = 0; i < curve.Length; i++)
            {
                double lnpercent = ln(percent);
                // lnpercent / timebase is a double divided by an int, so it stays fractional. At 5
                // % and 100000 elements it is about -3.0e-5 per sample.
                double factor = lnpercent / timebase;
                double arg = i * factor;
                double factorize = Math.Exp(arg);
                
                curve[i] = (float)factorize;
            }

            return curve;
        }
        #endregion
        /// <summary>
        /// Each tick repaints the chart from the last AScan.
        /// </summary>
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Wraps CatchBeamLine, returning a new node built at the End of the caught line, or null
        /// when no face catches the ray. The passed node contributes only its velocity, and the out
        /// values come straight from CatchBeamLine.
        /// </summary>
        public BeamNode CatchBeam(BeamNode BeamNode, esgLine childLine, out double catchAngle, out esgPoint catchIntersectPoint)
        {
            BeamNode catchNode = null;
            esgLine catchLine = CatchBeamLine(BeamNode, childLine, out catchAngle, out catchIntersectPoint);
            if (catchLine != null)
                catchNode = new BeamNode(catchLine.End);
            return catchNode;
        }
        //This function determines if there is some surface on the right of this node, or none. 
        private esgLine CatchBeamLine(BeamNode beamNode, esgLine childLine, out double catchAngle, out esgPoint catchIntersectPoint)
        {
            // Returned as they are when no face catches the ray: angle 0 and EmptyPoint.
            catchAngle = 0;
            catchIntersectPoint = esgPoint.EmptyPoint;
            //The objects we are trying to catch:
            foreach (esgLine catchSurface in Controller.TransducerFaces)
            {
                //Step1: find out the surface where childLine starts
                esgLine startSurface;
                esgGraphic tmpLayer;
                esgLine tmpDepth;
                esgPoint intersectPoint;
                bool pointLeftInside;
                // This search depends only on the segment start and angle, not on catchSurface, so
                // it gives the same result for each face in the loop.
                if (srvRayTrace.LocateClosestIntersectGeometry(childLine.Start, childLine.Angle,
                    out startSurface, out tmpLayer, out intersectPoint, out tmpDepth, out pointLeftInside))
                {
                    //Step2: find refracted beam in startSurface
                    esgLine startRefractLine = srvRayTrace.Beam(childLine.Start, childLine.Angle);

                    // The node's velocity is the incident side and the face's velocity the far
                    // side when the refraction angle is computed.
                    float startSurfaceVelocity = beamNode.Velocity;
                    double angl = (float)esgRayTrace.RefractionAngle(startRefractLine, intersectPoint,
                        tmpDepth, startSurfaceVelocity, catchSurface.Velocity);

                    // A NaN angle means there is no refracted ray, so this face is skipped.
                    if (!double.IsNaN(angl))
                    {
                        //Step3: find refracted beam into the next surface
                        esgLine catchRefractLine = srvRayTrace.Beam(childLine.End, angl
                            );
                        //Step4: find out where this refracted line hits, if nothing is caught in its way, and catchSurface
                        if (!srvRayTrace.LocateClosestIntersectGeometry(catchRefractLine.Start, catchRefractLine.Angle,
                            out catchRefractLine, out tmpLayer, out intersectPoint, out tmpDepth, out pointLeftInside))
                        {
                            // Reached only when the refracted ray from the segment end meets no
                            // other geometry first.
                            if (srvRayTrace.FindIntersection(catchRefractLine, catchSurface, out intersectPoint, out tmpDepth))
                            {
                                //Step5: Caught!
                                catchIntersectPoint = intersectPoint;
                                // Angles above 90 drop in steps of 90, so 135 becomes 45 and 200
                                // becomes 20. Angles up to 90 become 90 minus the angle, so 30
                                // becomes 60.
                                catchAngle = childLine.Angle ;
                                
                                //this keeps the arrival angle always positive
                                //if its on the right of the x-axis (angle > 90)
                                if (catchAngle > 90)
                                {
                                    while (catchAngle > 90)
                                        catchAngle = catchAngle - 90;
                                }
                                else
                                    catchAngle = 90 - catchAngle;

                                // Returns on the first face that catches the ray, so faces earlier
                                // in Controller.TransducerFaces take priority.
                                return new esgLine(
                                    Color.Red,
                                    3,
                                    childLine.End,
                                    intersectPoint);
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns 0.01 ^ ((100 - beamPosition) / 100). Position 100 gives 1, position 50 gives
        /// 0.1, position 0 gives 0.01, and positions above 100 give more than 1.
        /// </summary>
        private double ShapeSpreadBeam(double beamPosition)
        {
            double result;
            double percent = 0.01;
            // This is ln(100)/100 ≈ 0.0461, so the result is exp(−0.0461·(100 − position)).
            // Position 80 gives exp(−0.921) ≈ 0.398.
            double lnpercent = -Math.Log(percent, Math.Exp(1)) / 100;
            result = Math.Exp(-lnpercent * (100-beamPosition));
            return result;
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Created inside components by InitializeComponent. Only DisconnectSource sets its
        /// Enabled.
        /// </summary>
        private System.Windows.Forms.Timer timerRefresh;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the timer, since the timer was created with
            // this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the size and wires the tick handler. The timer keeps the WinForms defaults of a 100
        /// ms interval and disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerRefresh
            // 
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // AScanChart
            // 
            this.Size = new System.Drawing.Size(636, 324);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
