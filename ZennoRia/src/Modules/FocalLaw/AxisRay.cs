/*
 * Models a ray that starts at an origin point and runs along a direction taken from a line, and
 * measures where other lines or points fall along it as signed distances. The constructor fixes
 * the origin, the direction vector, its perpendicular and an extended axis line. The intersection
 * methods test against that extended line and give each result a sign from the direction vector.
 * The perpendicular helpers and the polygon transform reuse the same origin.
 */
using System.Drawing.Drawing2D;
using MiraRa;
namespace ZennoRia.Modules.FocalLaw
{
    /// <summary>
    /// ray going to the right as defined by an incoming line 
    /// axis is defined by a point
    /// </summary>
    public class AxisRay
    {        
        esgPoint _originPoint;
        esgLine _longAxisLine;
        esgPoint _pointLineVector;
        esgPoint _pointLinePerpVector;
        esgPoint norm_myPointLinePerpVector, norm_myPointLineVector;

        /// <summary>
        /// angle between me and the x axis, 0 up
        /// </summary>
        double _angle;

        const double LONG_LINE_LENGTH = 1000d;

        /// <summary>
        /// Scales the vector to unit length by dividing by its Euclidean length, so a zero vector
        /// gives NaN components.
        /// </summary>
        esgPoint NormalizeVector(esgPoint point)
        {
            double mag = System.Math.Sqrt(point.X * point.X + point.Y * point.Y);
            return new esgPoint(point.X / mag, point.Y / mag);
        }

        esgPoint OriginPoint
        {
            get
            {
                return _originPoint;
            }
        }

        public esgPoint Vector { get { return _pointLineVector; } }

        esgPoint getVector(esgPoint point)
        {
            return new esgPoint(point.X - OriginPoint.X, point.Y - OriginPoint.Y);
        }

        public esgLine shortLine { get { return new esgLine(_originPoint, xdest); } }

        esgPoint _point00 = new esgPoint(0, 0);
        esgPoint xdest;

        public AxisRay(esgPoint point, esgLine line)
        {
            _originPoint = new esgPoint(point);
            // When the point is off the line, or equals its end point so the direction would
            // vanish, a shifted copy of the line is used instead.
            if (!line.ContainsPoint(point) || _originPoint == line.EndPoint)
            {
                line = new esgLine(line); // copy
                var myVectorX = line.End.X - line.Start.X;
                var myVectorY = line.End.Y - line.Start.Y;

                line.StartPoint = point;
                // End is rebuilt as start plus the saved offset, so the copy keeps the incoming
                // direction but now begins at the point.
                line.End.X = line.Start.X + myVectorX;
                line.End.Y = line.Start.Y + myVectorY;
            }

            var dest = new esgPoint(line.EndPoint);
            xdest = dest;
            _longAxisLine = new esgLine(_originPoint, dest);
            // Intersections are tested against this extended copy, not against the short
            // origin-to-end line that shortLine returns.
            _longAxisLine.Extend(LONG_LINE_LENGTH);

            // Direction runs from the origin to the line's end: origin (0,0) and end (10,0) give
            // (10,0), and the next line turns that into a perpendicular of (0,10).
            _pointLineVector = getVector(dest);
            _pointLinePerpVector = new esgPoint(-_pointLineVector.Y, _pointLineVector.X);
            _angle = _point00.Angle(_pointLineVector);
        }

        public esgLine GetLongPerpLine()
        {
            // The line runs from origin plus perpendicular to origin minus perpendicular, so the
            // origin is its midpoint before both ends are extended.
            var end = new esgPoint(_originPoint.X + _pointLinePerpVector.X, _originPoint.Y + _pointLinePerpVector.Y);
            var start = new esgPoint(_originPoint.X - _pointLinePerpVector.X, _originPoint.Y - _pointLinePerpVector.Y);
            var myLine = new esgLine(end, start);
            myLine.Extend(LONG_LINE_LENGTH, LineExtensions.StartAndEnd);
            return myLine;
        }

        public AxisRay GetPerpAxisRay()
        {
            // The origin lies on the perpendicular line, so the constructor takes the new
            // direction toward that line's end point.
            var myAxis = new AxisRay(_originPoint, GetLongPerpLine());
            return myAxis;
        }


        /// <summary>
        /// The sign shows whether two vectors point the same way: (3,4)·(2,-1) = 2.
        /// </summary>
        public static double Dot(esgPoint a, esgPoint b)
        {
            return a.X * b.X + a.Y * b.Y;
        }
        public esgLine VectorToLine(esgPoint vector)
        {
            return new esgLine(_originPoint, new esgPoint(_originPoint.X + vector.X, _originPoint.Y + vector.Y));
        }

        public bool GetIntersectionScalar(esgLine otherLine, out double scalar)
        {
            esgPoint unused;
            return GetIntersection(otherLine, out unused, out scalar);
        }

        public bool GetIntersectionScalar(esgPoint otherPoint, out double scalar)
        {
            esgPoint unused;
            return GetIntersection(otherPoint, out unused, out scalar);
        }

        public bool GetIntersection(esgLine otherLine, out esgPoint vector, out double scalar)
        {
            // The scalar is the distance from the origin to the hit, made negative when the hit
            // lies behind the direction. For example, direction (10,0) and hit (-4,0) give a dot
            // product of -40 and a scalar of -4. A hit exactly at the origin gives a dot product
            // of 0 and takes the negative branch.
            if (GetIntersectionVector(otherLine, out vector))
            {
                var unscaledLength = vector.Distance(new esgPoint(0.0, 0.0));
                if (Dot(vector, _pointLineVector) > 0)
                {
                    scalar = unscaledLength;
                }
                else
                {
                    scalar = -unscaledLength;
                }
                return true;
            }
            scalar = 0;
            return false;
        }

        public bool GetIntersectionVector(esgLine otherLine, out esgPoint vector)
        {
            esgPoint c;

            if (_longAxisLine.Intersect(otherLine, out c))
            {
                vector = getVector(c);
                return true;
            }
            // On a miss the vector is only a default point, so callers must check the return
            // value.
            vector = new esgPoint();
            return false;
        }

        public bool GetIntersection(esgPoint otherPoint, out esgPoint vector, out double scalar)
        {
            // A line through the point along the perpendicular meets the axis at the point's
            // projection. With origin (0,0), direction (10,0) and point (3,5), it meets the axis
            // at (3,0) and the scalar is 3.
            var end = new esgPoint(otherPoint.X + _pointLinePerpVector.X, otherPoint.Y + _pointLinePerpVector.Y);
            var myLine = new esgLine(otherPoint, end);
            myLine.Extend(LONG_LINE_LENGTH, LineExtensions.StartAndEnd);
            return GetIntersection(myLine, out vector, out scalar);
        }
        /// <summary>
        /// The centre is first moved to the coordinate origin so the polygon turns about its centre,
        /// then moves so its centre lands on the ray origin.
        /// </summary>
        public void TransformFromMyCoordinates(esgPolygon poly, esgPoint polyCenter)
        {
            var transform = new Matrix2();
            transform.Translate(-polyCenter.X, -polyCenter.Y, MatrixOrder.Append);
            // The rotation uses the direction angle computed in the constructor, so the polygon is
            // turned to match the ray.
            transform.Rotate(_angle, MatrixOrder.Append);
            transform.Translate(_originPoint.X, _originPoint.Y, MatrixOrder.Append);
            poly.Transform(transform);
        }
    }
}
