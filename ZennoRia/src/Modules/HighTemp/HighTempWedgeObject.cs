/*
 * Models a phased-array probe's wedge as a high-temperature medium whose temperature grid is
 * turned into heat images and whose geometry follows the probe. Its position comes from the
 * probe's back-bottom transform, so outlines and baselines are moved into the wedge's frame
 * through the inverse matrix. BeamSegmentFindsProbeHighTemp ray-traces a beam segment to the
 * nearest geometry. It then refracts the segment through the wedge's shear velocities and accepts
 * it only if the exit lands on the transducer. The result fills a BeamNode and the ref parameters.
 */
namespace ZennoRia.Modules.HighTemp
{
    using ZennoRia.PA;
    using ZennoRia.UTObjects;
    using MiraRa;
    using MiraRa.Utilities;
    using System.Collections.Generic;
    using System.Drawing;

    public class HighTempWedgeObject : HighTempObject
    {
        public class HighTempWedgeObjectProperties
        {
            public string WedgePartNo;
            public double AirTemperature;
            public double PieceTemperature;

            /// <summary>
            /// MemberwiseClone gives a shallow copy; every field here is a string or a double, so
            /// the copy can be changed without affecting the source.
            /// </summary>
            public HighTempWedgeObjectProperties Clone()
            {
                var result = MemberwiseClone();
                return (HighTempWedgeObjectProperties)result;
            }
        }

        private HighTempWedgeObjectProperties _highTempProperties;
        private Bitmap _heatImage;
        private InterpolationGrid _temperatures;
        private Matrix2 _heatImageTrans;
        private InterpolationGridGraphic _gridImg;
        private esgPoint _gridImgStartPoint;

        protected PAProbe _probe;

        public InterpolationGrid Temperatures => _temperatures;

        public HighTempWedgeObjectProperties HighTempProperties => _highTempProperties;

        public Bitmap HeatImage => _heatImage;

        /// <summary>
        /// Each read returns a new graphic built from the cached grid image, carrying the probe's
        /// current back-bottom transform.
        /// </summary>
        public esgGraphic HeatImageObj {
            get
            {
                // The palette flag is cleared just below, so a later read sees it false until the
                // palette sets it again.
                if (TemperaturePaletteService.changed)
                    _gridImg.ImageChanged();

                InterpolationGridGraphic newImage = new InterpolationGridGraphic(_gridImg);

                TemperaturePaletteService.changed = false;

                newImage.SetBackBottomTransform(_probe.GetBackBottomTransformMatrix());
                return newImage;
            }
        }

        public bool useForBackTrace = false;

        public HighTempWedgeObject(PAProbe probe, InterpolationGrid shearVelocities, InterpolationGrid compressVelocities, InterpolationGrid temperatures, HighTempWedgeObjectProperties highTempProperties)
            : base(shearVelocities, compressVelocities)
        {
            _probe = probe;
            _highTempProperties = highTempProperties;
            _temperatures = temperatures;
            // Builds a 300 by 300 opaque grayscale image where each channel is 255 times the
            // value, e.g. 0.5 gives 127 on red, green and blue.
            _heatImage = _temperatures.BuildImage0To1Range(300, 300, (x) => Color.FromArgb(255, (int)(255.0 * x), (int)(255.0 * x), (int)(255.0 * x)), out _heatImageTrans, true);
            var func = new System.Func<double, System.Drawing.Color>(x =>
            {
                // For x = 1, alpha is 255, giving a colour with alpha 127 and red, green and blue
                // of 85; lower values fade and darken together.
                int alpha = (int)(255.0 * x);
                return System.Drawing.Color.FromArgb(alpha / 2, alpha / 3, alpha / 3, alpha / 3);
            });
            _gridImg = new InterpolationGridGraphic(_temperatures, (x) => TemperaturePaletteService.ValueColorAlpha(30, (float)x), 300, 300, false, false);
            _gridImg = new InterpolationGridGraphic(_temperatures, func, 300, 300, true, false);
            _gridImgStartPoint = _gridImg.BottomLeft;
            // The graphic's height is set to match the temperature grid's bounds.
            _gridImg._Height = temperatures.Bounds.Height;
        }

        public override esgPolygon GetOutline() => GetOutline(null);

        /// <summary>
        /// Callers that already hold the inverse transform pass it in to avoid asking the probe for
        /// it again.
        /// </summary>
        public esgPolygon GetOutline(Matrix2 transInverseCache) 
        {
            transInverseCache = transInverseCache ?? TransMatrixInverse;
            var result = _probe.Wedge.SideViewOutline();
            result.Transform(transInverseCache);
            return result;
        }

        public override Matrix2 TransMatrix => _probe.GetBackBottomTransformMatrix();

        public override Matrix2 TransMatrixInverse => _probe.GetBackBottomTransformMatrixInverse();

        public bool BeamSegmentFindsProbeHighTemp(
            esgRayTrace rayTracer,
            double incomingVelocity,
            ProbeBase probe,
            esgLine segment,
            esgLine wedgeBottom,
            esgPolygon wedgeDamper,
            ref double catchAngle,
            ref esgPoint catchTransducerPoint,
            ref esgPoint pieceExitPoint,
            out esgPoint ptIntersect,
            out BeamNode node,
            esgLine overrideTransducerFace = null,
            IEnumerable<esgGraphic> graphicsToIgnore = null)
        {
            // Before the trace, node stays null so every false return leaves it unset.
            node = null;
            graphicsToIgnore = graphicsToIgnore ?? new List<esgGraphic>();

            // Acquire the equivalent projected transducer baseline:
            var transducerLine = probe.TransducerBaseLine();
            // The baseline is lengthened so the refracted exit line can meet it even beyond the
            // transducer's physical length.
            transducerLine.Extend(LONG_LINE_LENGTH);
            esgLine actualTransducerLine = overrideTransducerFace ?? transducerLine;

            // On success ptIntersect holds the nearest geometry hit; it is replaced below by the
            // transducer intersection.
            if (!rayTracer.LocateClosestIntersectGeometry(
                segment.Start,
                segment.Angle,
                out esgLine lineIntersect,
                out esgGraphic geoIntersect,
                out ptIntersect,
                out esgLine refLineIntersect,
                out bool insideGeo))
                return false;

            // Verify reflected from our specific wedge:
            if (probe != _probe) return false;

            // Refract to find where we hit the transducer baseline:
            var refractTraceResult = Refract(segment, incomingVelocity, SoundModes.Shear);
            if (!refractTraceResult.Success) return false;

            var wedgeExitLine = refractTraceResult.ExitLine;
            // The exit line is extended by 100 so the intersection test below, which passes false,
            // can reach the transducer line.
            wedgeExitLine.Extend(100.0);

            if (!wedgeExitLine.Intersect(actualTransducerLine, out ptIntersect, false))
                return false;

            // Verify exit point reaches the transducer:
            if (!IsOnTransducerWorldCoords(refractTraceResult.ExitPoint)) return false;

            node = new BeamNode(refractTraceResult.ExitPoint);
            node.Geometry = _probe.Wedge;
            node.Reflector = geoIntersect;
            node.IntersectRefLine = refLineIntersect;

            node.AngleIntersect = refLineIntersect.RelativeAngle(refractTraceResult.ExitLine);
            node.StartPoint = refractTraceResult.StartPoint;
            node.Length = refractTraceResult.PathLength;
            node.TotalTime2 = refractTraceResult.CalculatedTime;
            node.TotalTime = (float)refractTraceResult.TravelTime;
            // Velocity is derived from the refracted path, e.g. a length of 30 over a time of 10
            // gives 3.
            node.Velocity = (float)(node.Length / node.TotalTime);
            node.IncomingBeamEndAngle = refractTraceResult.ExitAngle;
            node.IncomingBeamEndVelocity = refractTraceResult.ExitVelocity;
            node.IncomingBeamStartAngle = refractTraceResult.StartAngle;
            node.IncomingBeamStartVelocity = refractTraceResult.StartVelocity;
            node.IncomingBeamIsStraightLine = false;

            catchTransducerPoint = ptIntersect;
            pieceExitPoint = lineIntersect.Start;
            catchAngle = segment.Angle;
            // Angles above 90 have 90 removed until they are at most 90, e.g. 200 becomes 110 then
            // 20. Angles of 90 or below are measured from the other axis, e.g. 30 becomes 60.
            if (catchAngle > 90.0)
            {
                while (catchAngle > 90.0)
                    catchAngle -= 90.0;
            }
            else
            {
                catchAngle = 90.0 - catchAngle;
            }
            return true;
        }

        /// <summary>
        /// Works like GetOutline, putting the transducer baseline into the wedge frame through the
        /// inverse transform.
        /// </summary>
        private esgLine TransducerBaseline(Matrix2 transInverseCache = null)
        {
            transInverseCache = transInverseCache ?? TransMatrixInverse;
            var result = _probe.Transducer.TransducerBaseline();
            result.Transform(transInverseCache);
            return result;
        }

        private esgLine WedgeBottom(Matrix2 transInverseCache = null)
        {
            transInverseCache = transInverseCache ?? TransMatrixInverse;

            // The bottom runs from the wedge's back-bottom point to its front-bottom point.
            var result = new esgLine(_probe.Wedge.PointBackBottom, _probe.Wedge.PointFrontBottom);
            result.Transform(transInverseCache);
            return result;
        }

        /// <summary>
        /// The baseline is used without a transform, so the point is expected in the probe's own
        /// coordinates, with a tolerance of 0.5.
        /// </summary>
        public bool IsOnTransducerWorldCoords(esgPoint point)
        {
            var transducerBaseline = _probe.Transducer.TransducerBaseline();
            return transducerBaseline.OnLine(ref point, 0.5);
        }

        /// <summary>
        /// The wedge bottom is tested as a segment with tolerance 0.1 and the transducer baseline
        /// as a line with tolerance 0.5; either match is enough.
        /// </summary>
        public bool IsOnTransducerOrBase(esgPoint point, Matrix2 transInverseCache = null)
        {
            transInverseCache = transInverseCache ?? TransMatrixInverse;
            var wedgeBottom = WedgeBottom(transInverseCache);
            if (wedgeBottom.OnSegment(ref point, 0.1f)) return true;

            var transducerBaseline = TransducerBaseline(transInverseCache);
            if (transducerBaseline.OnLine(ref point, 0.5)) return true;

            return false;
        }

        public override bool IsValidRefractPoint(esgLine incomingBeam, esgPoint point)
        {
            return IsOnTransducerOrBase(point);
        }

        /// <summary>
        /// The inverse transform is read once and shared by the outline and the baseline checks. A
        /// result passes only if its exit point lies on the outline and also on the bottom or
        /// transducer.
        /// </summary>
        public override bool IsValidResult(HighTempTraceResult result)
        {
            if (!result.Success) return false;

            var transInverse = TransMatrixInverse;
            var outline = GetOutline(transInverse);
            if (!outline.IsPointOnPolygonOutline(result.ExitPoint, 0.1)) return false;
            if (!IsOnTransducerOrBase(result.ExitPoint, transInverse)) return false;

            return true;
        }

        protected override esgGraphic myGraphic() => _probe.Wedge;

        /// <summary>
        /// The new wedge shares the velocity and temperature grids and takes a clone of the
        /// properties. Its constructor rebuilds the heat images, and the back-trace flag is copied
        /// across.
        /// </summary>
        public HighTempWedgeObject CloneForNewProbe(PAProbe probe)
        {
            var result = new HighTempWedgeObject(probe, VelocitiesShear, VelocitiesComp, Temperatures, HighTempProperties.Clone());
            result.useForBackTrace = this.useForBackTrace;
            return result;
        }
    }
}
