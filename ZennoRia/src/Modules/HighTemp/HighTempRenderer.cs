/*
 * Traces one phased-array beam through a wedge divided into temperature cells and measures how far
 * the cells bend it. Init must run first. It caches the probe and moves the wedge outline and the
 * transducer base line into wedge coordinates using the inverse back-bottom matrix. Render builds
 * the straight beam for an element and angle, clips it at the wedge outline, traces a refracted
 * ray through the cell layer and adds both lines to the output layer. It also stores the angles
 * and exit offset that the read-only properties return.
 */
using ZennoRia.PA;
using MiraRa;

namespace ZennoRia.Modules.HighTemp
{
    internal class HighTempRenderer
    {
        private const string TAG_NORMAL_BEAM = "NORMAL_BEAM";
        private const string TAG_CORRECTED_BEAM = "CORRECTED_BEAM";

        public double IncidentAngle { get { return _AngleIncident; } }
        public double DeflectedAngle { get { return _AngleDeflected; } }
        public double Deflection { get { return _Deflection; } }
        public double ExitDelta { get { return _Delta; } }
        public esgLine BeamNormal { get { return _beamNormal; } }
        /// <summary>
        /// Null until a Render call finds a cell; each read asks the stored tree for its shear path
        /// again.
        /// </summary>
        public esgPolyline BeamDeflected
        {
            get
            {
                if (_beamDeflected == null) return null;
                return _beamDeflected.GetShearBeamPath();
            }
        }

        private PAProbe _probe;
        private esgPolygon pgWedgeOutline;
        private esgLine lnTransducerBase;

        private double _AngleIncident;
        private double _AngleDeflected;
        private double _Deflection;
        private double _Delta;
        private esgLine _beamNormal;
        private BeamTree _beamDeflected;


        public void Init(PAProbe Probe)
        {
            _probe = Probe;

            Matrix2 matrixWorldToWedge = _probe.GetBackBottomTransformMatrixInverse();

            pgWedgeOutline = _probe.Wedge.SideViewOutline();
            pgWedgeOutline.Transform(matrixWorldToWedge);

            lnTransducerBase = _probe.TransducerBaseLine();
            lnTransducerBase.Transform(matrixWorldToWedge);
        }

        public void Render(double Element, float Angle, esgLayer CellLayer, esgLayer OutputLayer)
        {
            // Only deflection and delta are reset. When no cell is found, the angles and the
            // traced tree keep their values from the previous call.
            _Deflection = 0;
            _Delta = 0;
            esgPoint ptWedgeExit = default(esgPoint);
            esgLine lnHit = default(esgLine);

            Matrix2 matrixWorldToWedge = _probe.GetBackBottomTransformMatrixInverse();

            // The beam is built 1000 long in world space and moved into the wedge frame, so it
            // matches the outline that Init cached.
            _beamNormal = _probe.BeamOrigin(Element, Angle, 1000);
            _beamNormal.Transform(matrixWorldToWedge);

            BeamNormal.FindIntersection(pgWedgeOutline, out ptWedgeExit, out lnHit);
            // The normal beam is cut where it meets the wedge outline.
            BeamNormal.End = ptWedgeExit;
            BeamNormal.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Red, 1);
            BeamNormal.Tag = TAG_NORMAL_BEAM;
            OutputLayer.Add(BeamNormal);

            // The refraction cell is looked up at PointAlongLine(0.25) on the clipped beam, and
            // the ray is traced from that point, not from the element.
            esgPoint ptCentroid = BeamNormal.PointAlongLine(0.25);

            TemperatureCell cRefraction = FindCell(ptCentroid, CellLayer);

            if (cRefraction != null)
            {
                lnTransducerBase.VelocityLong = lnTransducerBase.VelocityShear = cRefraction.Velocity;
                _beamDeflected = ray.ProjectRay(ptCentroid, BeamNormal.Angle, 1000, CellLayer, 0, 0, 9999, 9999);
                esgPolyline poly = _beamDeflected.GetShearBeamPath();
                // Only a path whose last point has a Y below the outline's bounding-box Bottom
                // gets its final segment clipped back to the outline.
                if (poly.LastPoint.Y < pgWedgeOutline.MBR().Bottom)
                {
                    if (poly.LastSegment().FindIntersection(pgWedgeOutline, out ptWedgeExit, out lnHit))
                        poly.LastPoint = ptWedgeExit;
                }
                poly.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Green, 2);
                poly.Tag = TAG_CORRECTED_BEAM;
                OutputLayer.Add(poly);

                esgLine lnDeflected = poly.LastSegment();

                // Each angle is taken from end to start and shifted by 90. Deflection is incident
                // minus deflected, and delta is the X distance between the two end points.
                _AngleIncident = BeamNormal.End.Angle(BeamNormal.Start) - 90.0;
                _AngleDeflected = lnDeflected.End.Angle(lnDeflected.Start) - 90.0;
                _Deflection = _AngleIncident - _AngleDeflected;
                _Delta = lnDeflected.End.X - BeamNormal.End.X;
            }
        }

        private TemperatureCell FindCell(esgPoint center, esgLayer CellLayer)
        {
            // Scans in layer order, skips anything that is not a TemperatureCell and returns the
            // first cell containing the point, or null if none does.
            for (int i = 0; i < CellLayer.Count; i++)
            {
                if (CellLayer[i] is TemperatureCell)
                {
                    TemperatureCell pg = (TemperatureCell)CellLayer[i];
                    if (pg.ContainsPoint(center)) return pg;
                }
            }
            return null;
        }

        /// <summary>
        /// One tracer instance is shared by every Render call.
        /// </summary>
        private esgRayTrace ray = new esgRayTrace();
    }
}
