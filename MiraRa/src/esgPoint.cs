/*
 * Represents a 2D drawing coordinate with an optional depth and a point type, and provides the
 * arithmetic, projection, angle and parsing helpers that geometry code builds on. Missing
 * coordinates are held as NaN: EmptyPoint and Invalidate produce them, while every constructor
 * except the bool one runs Validate, which turns a NaN X or Y into 0. Equality and hashing look
 * only at X and Y. Points round-trip as text through XMLString in the form "x,y!type", and
 * TryParse wraps that setter and swallows its exceptions.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Globalization;
using MiraRa.ExpressionEvaluator;

namespace MiraRa
{
    [DebuggerDisplay("{X},{Y}")]
    public struct esgPoint : IEquatable<esgPoint>
    {
        #region Variables
        private double _X;
        private double _Y;
        /// <summary>
        /// Z stays NaN unless a caller supplies it; the 2D and bool constructors leave it NaN, and
        /// Validate does not touch it.
        /// </summary>
        private double _Z;
        public PointTypes PointType;
        #endregion

        public esgPoint(double X, double Y, PointTypes PointType = PointTypes.Vertex)
        {
            this._X = X;
            this._Y = Y;
            this._Z = double.NaN;
            this.PointType = PointType;
            this.Validate();
        }

        public esgPoint(double X, double Y, double Z, PointTypes PointType = PointTypes.Vertex)
        {
            this._X = X;
            this._Y = Y;
            this._Z = Z;
            this.PointType = PointType;
            this.Validate();
        }

        public esgPoint(esgPoint copy)
        {
            this._X = copy.X;
            this._Y = copy.Y;
            this._Z = copy.Z;
            this.PointType = copy.PointType;
            this.Validate();
        }

        /// <summary>
        /// With Empty true this gives NaN X and Y, the only constructor path that yields an empty
        /// point; false gives the origin. Validate is not called, so the NaNs survive.
        /// </summary>
        public esgPoint(bool Empty)
        {
            PointType = PointTypes.Vertex;
            if (Empty)
            {
                _X = double.NaN;
                _Y = double.NaN;
                _Z = double.NaN;
            }
            else
            {
                _X = 0;
                _Y = 0;
                _Z = double.NaN;
            }
        }

        public static esgPoint EmptyPoint
        {
            get { return new esgPoint(true); }
        }

        /// <summary>
        /// IsEmpty needs both X and Y to be NaN and IsValid needs neither to be, so a point with
        /// just one NaN coordinate is neither empty nor valid.
        /// </summary>
        public bool IsEmpty
        {
            get { return double.IsNaN(_X) && double.IsNaN(_Y); }
        }

        [System.ComponentModel.Description("The horizontal location of the point.")]
        public double X
        {
            get { return _X; }
            set { _X = value; }
        }

        [System.ComponentModel.Description("The depth location of the point.")]
        public double Z
        {
            get { return _Z; }
            set { _Z = value; }
        }

        [System.ComponentModel.Description("The vertical location of the point.")]
        public double Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        [Browsable(false)]
        public bool IsValid
        {
            get { return (!double.IsNaN(_X) && !double.IsNaN(_Y)); }
        }

        /// <summary>
        /// Z and PointType are ignored. Because NaN never equals NaN, two empty points are unequal
        /// under this method and under ==.
        /// </summary>
        public bool Equals(esgPoint esgPoint)
        {
            return _X == esgPoint._X && _Y == esgPoint._Y;
        }

        public static implicit operator esgPoint(PointF Value)
        {
            return new esgPoint(Value.X, Value.Y, PointTypes.Vertex);
        }

        public static implicit operator PointF(esgPoint Value)
        {
            return new PointF((float)Value.X, (float)Value.Y);
        }

        public static implicit operator esgPoint(Point Value)
        {
            return new esgPoint(Value.X, Value.Y, PointTypes.Vertex);
        }

        /// <summary>
        /// The int casts truncate toward zero, so (2.7,-2.7) becomes (2,-2).
        /// </summary>
        public static implicit operator Point(esgPoint Value)
        {
            return new Point((int)Value.X, (int)Value.Y);
        }

        public static bool operator ==(esgPoint left, esgPoint right)
        {
            return left.X == right.X && left.Y == right.Y;
        }

        public static bool operator !=(esgPoint left, esgPoint right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Results of + and - are new Vertex points with NaN Z; the operands' Z and PointType are
        /// dropped.
        /// </summary>
        public static esgPoint operator -(esgPoint left, esgPoint right)
        {
            return new esgPoint(left.X - right.X, left.Y - right.Y, PointTypes.Vertex);
        }

        public static esgPoint operator +(esgPoint left, esgPoint right)
        {
            return new esgPoint(left.X + right.X, left.Y + right.Y, PointTypes.Vertex);
        }

        public override bool Equals(object obj)
        {
            if (obj is esgPoint)
            {
                return Equals((esgPoint)obj);
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, since both use only X and Y.
            return this._X.GetHashCode() + 29 * this._Y.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0},{1})", _X.ToString("0.00"), _Y.ToString("0.00"));
        }

        /// <summary>
        /// Offset returns a new point built through the constructor's Validate; Move below changes
        /// this point in place without it.
        /// </summary>
        public esgPoint Offset(esgPoint Point)
        {
            return new esgPoint(this.X + Point.X, this.Y + Point.Y, this.PointType);
        }

        public esgPoint Offset(double X, double Y)
        {
            return new esgPoint(_X + X, _Y + Y, PointType);
        }

        public void Move(esgPoint Point)
        {
            _X = _X + Point.X;
            _Y = _Y + Point.Y;
        }

        public void Move(double DeltaX, double DeltaY)
        {
            _X = _X + DeltaX;
            _Y = _Y + DeltaY;
        }

        /// <summary>
        /// Used for snapping: call it once per candidate with the same ref variables. A candidate
        /// whose X (or Y) lies closer to PointRef than the current tolerance is stored in XAlign
        /// (or YAlign), and the tolerance shrinks to that distance. After all calls, each align
        /// value holds the nearest candidate within the starting tolerance, or is unchanged if none
        /// came close enough.
        /// </summary>
        public void AlignHelper(esgPoint PointRef, ref double XTollerance, ref double YTollerance, ref double XAlign, ref double YAlign)
        {
            double dif = Math.Abs(PointRef.X - this.X);
            if (dif < XTollerance)
            {
                XAlign = this.X;
                XTollerance = dif;
            }

            dif = Math.Abs(PointRef.Y - this.Y);
            if (dif < YTollerance)
            {
                YAlign = this.Y;
                YTollerance = dif;
            }

        }

        /// <summary>
        /// Expects "xexpr,yexpr" with an optional "!type" suffix, and each coordinate is evaluated
        /// by CalculatorService. Text with no comma throws, because parts[1] is missing.
        /// </summary>
        public static esgPoint Evaluate(string value)
        {
            esgPoint esgP = esgPoint.EmptyPoint;
            string[] parts;
            if (value.Contains("!"))
            {
                parts = value.Split('!');
                esgP.PointType = (PointTypes)int.Parse(parts[1]);
                value = parts[0];
            }
            parts = value.Split(',');
            esgP.X = ExpressionEvaluator.CalculatorService.Evaluate(parts[0]);
            esgP.Y = CalculatorService.Evaluate(parts[1]);
            return esgP;
        }

        /// <summary>
        /// Returns the point Distance away in direction Angle, in degrees counterclockwise from +X
        /// with Y increasing upward. The angle is first reduced into [0,360), so 450 acts as 90 and
        /// -90 as 270. The four right angles use plain addition, so they carry no cosine or sine
        /// rounding: Project(5,90) from (1,1) gives exactly (1,6).
        /// </summary>
        public esgPoint Project(double Distance, double Angle, PointTypes PointType = PointTypes.Vertex)
        {
            while (Angle >= 360)
            {
                Angle -= 360;
            }
            while (Angle < 0)
            {
                Angle += 360;
            }
            if (Angle == 0)
            {
                return new esgPoint(this._X + Distance, this._Y, PointTypes.Vertex);
            }
            else if (Angle == 270)
            {
                return new esgPoint(this._X, this._Y - Distance, PointTypes.Vertex);
            }
            else if (Angle == 180)
            {
                return new esgPoint(this._X - Distance, this._Y, PointTypes.Vertex);
            }
            else if (Angle == 90)
            {
                return new esgPoint(this._X, this._Y + Distance, PointTypes.Vertex);
            }
            else
            {
                return new esgPoint(this._X + Distance * Math.Cos(Angle * Math.PI / 180), this._Y + Distance * Math.Sin(Angle * Math.PI / 180), PointType);
            }
        }
        /// <summary>
        /// Same stepping as Project, but moves this point in place and keeps its PointType.
        /// </summary>
        public void ProjectThis(double Distance, double Angle)
        {
            while (Angle >= 360)
            {
                Angle -= 360;
            }
            while (Angle < 0)
            {
                Angle += 360;
            }
            if (Angle == 0)
            {
                this._X += Distance;
            }
            else if (Angle == 270)
            {
                this._Y -= Distance;
            }
            else if (Angle == 180)
            {
                this._X -= Distance;
            }
            else if (Angle == 90)
            {
                this._Y += Distance;
            }
            else
            {
                this._X += Distance * Math.Cos(Angle * Math.PI / 180);
                this._Y += Distance * Math.Sin(Angle * Math.PI / 180);
            }
        }
        /// <summary>
        /// Unlike the instance Project, these static overloads do not reduce the angle, so values
        /// such as -90 or 450 take the trigonometric branch.
        /// </summary>
        public static esgPoint Project(double X, double Y, double Distance, double Angle, PointTypes PointType = PointTypes.Vertex)
        {
            if (Angle == 0)
            {
                return new esgPoint(X + Distance, Y, PointTypes.Vertex);
            }
            else if (Angle == 180)
            {
                return new esgPoint(X - Distance, Y, PointTypes.Vertex);
            }
            else if (Angle == 90)
            {
                return new esgPoint(X, Y + Distance, PointTypes.Vertex);
            }
            else if (Angle == 270)
            {
                return new esgPoint(X, Y - Distance, PointTypes.Vertex);
            }
            else
            {
                return new esgPoint(X + Distance * Math.Cos(Angle * Math.PI / 180), Y + Distance * Math.Sin(Angle * Math.PI / 180), PointType);
            }
        }
        public static esgPoint Project(esgPoint Point, double Distance, double Angle, PointTypes PointType = PointTypes.Vertex)
        {

            if (Angle == 0)
            {
                return new esgPoint(Point.X + Distance, Point.Y, PointTypes.Vertex);
            }
            else if (Angle == 180)
            {
                return new esgPoint(Point.X - Distance, Point.Y, PointTypes.Vertex);
            }
            else if (Angle == 90)
            {
                return new esgPoint(Point.X, Point.Y + Distance, PointTypes.Vertex);
            }
            else if (Angle == 270)
            {
                return new esgPoint(Point.X, Point.Y - Distance, PointTypes.Vertex);
            }
            else
            {
                return new esgPoint(Point.X + Distance * Math.Cos(Angle * Math.PI / 180), Point.Y + Distance * Math.Sin(Angle * Math.PI / 180), PointType);
            }
        }
        /// <summary>
        /// The ref overload avoids copying the argument struct; both give the same result.
        /// </summary>
        public double Distance(esgPoint RefPoint)
        {
            return esgMath.Distance(this, RefPoint);
        }
        public double Distance(ref esgPoint RefPoint)
        {
            return esgMath.Distance(this, RefPoint);
        }
        public double Distance3D(esgPoint RefPoint)
        {
            return esgMath.Distance3D(this, RefPoint);
        }

        /// <summary>
        /// Returns the direction from this point toward RefPoint in degrees, counterclockwise with
        /// Y up, in the range (0,360]. Atan2 of the absolute deltas gives a first-quadrant angle,
        /// which the branches map into the correct quadrant. For this point at (0,0), RefPoint
        /// (-1,1) gives 135, (0,-1) gives 270, and (1,0) gives 360 rather than 0. A RefPoint equal
        /// to this point gives 180.
        /// </summary>
        public double Angle(ref esgPoint RefPoint)
        {
            double dX = Math.Abs(_X - RefPoint.X);
            double dY = Math.Abs(_Y - RefPoint.Y);
            double Angle = 180 / Math.PI * Math.Atan2(dY, dX);
            if (RefPoint.X <= _X && RefPoint.Y >= _Y)
            {
                Angle = 180 - Angle;
            }
            else if (RefPoint.X <= _X && RefPoint.Y <= _Y)
            {
                Angle = 180 + Angle;
            }
            else if (RefPoint.X >= _X && RefPoint.Y <= _Y)
            {
                Angle = 360 - Angle;
            }
            return Angle;
        }
        /// <summary>
        /// Same computation as the ref overload, taking RefPoint by value.
        /// </summary>
        public double Angle(esgPoint RefPoint)
        {
            double dX = Math.Abs(_X - RefPoint.X);
            double dY = Math.Abs(_Y - RefPoint.Y);
            double Angle = 180 / Math.PI * Math.Atan2(dY, dX);
            if (RefPoint.X <= _X && RefPoint.Y >= _Y)
            {
                Angle = 180 - Angle;
            }
            else if (RefPoint.X <= _X && RefPoint.Y <= _Y)
            {
                Angle = 180 + Angle;
            }
            else if (RefPoint.X >= _X && RefPoint.Y <= _Y)
            {
                Angle = 360 - Angle;
            }
            return Angle;
        }

        /// <summary>
        /// This is the direction from this point toward the origin, not the point's polar angle:
        /// (1,0) gives 180.
        /// </summary>
        public double Angle()
        {
            return Angle(new esgPoint(0, 0));
        }
        /// <summary>
        /// Only X and Y are reset; a NaN Z is left as it is.
        /// </summary>
        public void Validate()
        {
            if (double.IsNaN(_X))
            {
                _X = 0;
            }
            if (double.IsNaN(_Y))
            {
                _Y = 0;
            }
        }
        public void Invalidate()
        {
            _X = double.NaN;
            _Y = double.NaN;
        }
        /// <summary>
        /// Edges are inclusive, and rect.Top must be the smaller Y, as RectangleF defines it.
        /// </summary>
        public bool InRectangle(RectangleF rect)
        {
            return (_X >= rect.Left && _X <= rect.Right && _Y >= rect.Top && _Y <= rect.Bottom);
        }
        /// <summary>
        /// Scales about RefPoint separately on each axis: ref (1,1), point (3,5), ScaleX 2 and
        /// ScaleY 0.5 give (5,3). A coordinate equal to the reference's is skipped, which leaves
        /// the same value the formula would give.
        /// </summary>
        public void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
            if (_X != RefPoint.X)
            {
                _X = RefPoint.X + ((this.X - RefPoint.X) * ScaleX);
            }
            if (_Y != RefPoint.Y)
            {
                _Y = RefPoint.Y + ((this.Y - RefPoint.Y) * ScaleY);
            }
        }
        /// <summary>
        /// Passes this point by reference so the matrix can change it in place.
        /// </summary>
        public void Transform(Matrix2 m)
        {
            m.Transform(ref this);
        }
        /// <summary>
        /// The copy constructor validates, so an empty point becomes the origin before it is
        /// transformed.
        /// </summary>
        public esgPoint CloneAndTransform(Matrix2 m)
        {
            esgPoint esgP = new esgPoint(this);
            esgP.Transform(m);
            return esgP;
        }

        public string XMLString
        {
            get
            {
                return string.Format("{0},{1}!{2}", _X.ToString(esgMath.NeutralNumberFormat), _Y.ToString(esgMath.NeutralNumberFormat), (int)PointType);
            }
            // A PointType code above 1 is replaced by Vertex. X and Y are assigned only when
            // exactly two comma-separated parts remain. A part that fails to parse sets its
            // coordinate to 0, as double.TryParse does, while a non-numeric type code throws from
            // int.Parse.
            set
            {
                string[] parts;
                if (value.Contains("!"))
                {
                    parts = value.Split('!');
                    PointType = (PointTypes)int.Parse(parts[1]);
                    if ((int)PointType > 1)
                    {
                        PointType = PointTypes.Vertex;
                    }
                    value = parts[0];
                }
                parts = value.Split(',');
                if (parts.Length == 2)
                {
                    double.TryParse(parts[0], NumberStyles.Any, esgMath.NeutralNumberFormat, out _X);
                    double.TryParse(parts[1], NumberStyles.Any, esgMath.NeutralNumberFormat, out _Y);
                }
            }
        }

        internal string SVGString
        {
            get
            {
                return string.Format("{0},{1}", _X.ToString(esgMath.NeutralNumberFormat), _Y.ToString(esgMath.NeutralNumberFormat));
            }
            // Unlike XMLString, this setter throws on bad numbers or a missing comma, and it keeps
            // the type code as parsed.
            set
            {
                string[] parts;
                if (value.Contains("!"))
                {
                    parts = value.Split('!');
                    PointType = (PointTypes)int.Parse(parts[1]);
                    value = parts[0];
                }
                parts = value.Split(',');
                _X = double.Parse(parts[0], esgMath.NeutralNumberFormat);
                _Y = double.Parse(parts[1], esgMath.NeutralNumberFormat);
            }
        }

        /// <summary>
        /// Starts from EmptyPoint, so text that does not split into two parts returns an empty
        /// point. When the type code fails to parse, the exception is swallowed and X and Y stay
        /// NaN. "abc,2" gives (0,2), because the failed part parses to 0.
        /// </summary>
        public static esgPoint TryParse(string str)
        {
            esgPoint esgP = EmptyPoint;
            {
                try
                {
                    esgP.XMLString = str;
                }
                catch { }
                return esgP;
            }
        }
    }
}
