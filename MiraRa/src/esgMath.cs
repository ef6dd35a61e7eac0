namespace MiraRa
{
	using System;
	using System.Drawing;
    using System.Globalization;

	/// <summary>
	/// This class handles all basic Geometric/Trig functions for ZenroTix 4.0
	/// </summary>
	public static class esgMath
	{
		public static double Radians(double Degrees)
		{return ((Degrees*Math.PI) / 180.0);}

		/// <summary>
		/// 57.2957795130823 is 180/π.
		/// </summary>
		public static double Degrees(double Radians)
		{return (Radians*57.2957795130823);}

		public static esgPoint OffsetDistanceRadians(esgPoint Origin, double Distance, double Radians)
		{return new esgPoint(Origin.X+(Distance*Math.Cos(Radians)),Origin.Y+(Distance*Math.Sin(Radians)),PointTypes.Vertex);}

		public static esgPoint OffsetDistanceDegrees(esgPoint Origin, double Distance, double Degrees)
		{return OffsetDistanceRadians(Origin,Distance,Radians(Degrees));}

		private static double Magnitude( esgPoint Point1, esgPoint Point2)
		{
            esgPoint t = default(esgPoint);
            t.X = Point2.X - Point1.X;
			t.Y = Point2.Y - Point1.Y;
			return Math.Sqrt(t.X*t.X+t.Y*t.Y);
		}

		public static double DistancePointLine(esgPoint ThePoint,esgPoint LineStart,esgPoint LineEnd, ref double Distance, ref esgPoint Intersection)
		{
			double LineMag;
			double U;

			LineMag = Magnitude( LineEnd, LineStart );
			// U is the projection parameter along the segment: 0 at LineStart and 1 at LineEnd. A
			// zero-length segment divides by zero, giving NaN, so it returns 0.
			U = ( ( ThePoint.X - LineStart.X ) * ( LineEnd.X - LineStart.X ) + ( ThePoint.Y - LineStart.Y ) * ( LineEnd.Y - LineStart.Y ) ) / ( LineMag * LineMag ); 
			
			// Returns 0 and leaves Distance and Intersection untouched when the foot of the
			// perpendicular falls outside the segment.
			if( (U < 0.0) || ( U > 1.0 ) )
				return 0;   // closest point does not fall within the line segment 
			Intersection.X = LineStart.X + U * ( LineEnd.X - LineStart.X );
			Intersection.Y = LineStart.Y + U * ( LineEnd.Y - LineStart.Y );
			Distance = Magnitude(ThePoint,Intersection);
			return 1;
		}

		public static void ValidatePoint(ref esgPoint ThePoint)
		{
			if (Double.IsNaN(ThePoint.X))
				ThePoint.X =0;
			if (Double.IsNaN(ThePoint.Y))
				ThePoint.Y =0;
		}

		/// <summary>
		/// Returns the Distance between two points. NOTE: Distance is positive. Use ScreenAngle to get direction.
		/// </summary>
		/// <param name="Point1">Starting Point</param>
		/// <param name="Point2">Ending Point</param>
		/// <returns>Distance between Point1 and Point2</returns>
		public static double Distance(esgPoint Point1, esgPoint Point2)
		{
			double dblWidth=Point2.X - Point1.X;
			double dblHeight=Point2.Y - Point1.Y;
			return Math.Sqrt((dblWidth*dblWidth) + (dblHeight*dblHeight));
		}

		/// <summary>
		/// (NOT IMPLIMENTED) Always returns 0.
		/// </summary>
		/// <param name="Point1"></param>
		/// <param name="Point2"></param>
		/// <returns></returns>
		public static double Distance3D(esgPoint Point1, esgPoint Point2)
		{
			return 0;
		}

		/// <summary>
		/// Converts an Angle based on +x cw from East to +x ccw from East.
		/// Expects values from 0 to 360...may work with negative values.
		/// </summary>
		/// <param name="Angle"></param>
		/// <returns></returns>
		public static double ScreenAngle (double Angle)
		{return (360-Angle);}

		/// <summary>
		/// Same as above but uses a line
		/// </summary>
		/// <param name="Line"></param>
		/// <returns></returns>
		public static double ScreenAngle (esgLine Line)
		{return ScreenAngle(Line.Start,Line.End);}

		/// <summary>
		/// Same as above but uses two points instead of a line...same results.
		/// </summary>
		/// <param name="Start"></param>
		/// <param name="End"></param>
		/// <returns></returns>
		public static double ScreenAngle (esgPoint Start, esgPoint End)
		{
			double Theta;
			double Width;
			double Height;

			// The absolute differences give an angle of 0–90. The quadrant tests then map it to a
			// clockwise angle, where screen Y points down. For example, a point up and right at
			// 30° gives 330.
			Width=Math.Abs(Start.X - End.X);
			Height=Math.Abs(Start.Y - End.Y);
			Theta=(57.2957795130823 * (Math.Atan2(Height,Width)));  //return angle in degrees
            // On the boundaries, the first matching test wins. Equal points fall in the first
            // quadrant and give 360, not 0.
            if( End.X >= Start.X && End.Y >= Start.Y)   //First quadrant
                Theta=(360 - Theta);
            else if( End.X <= Start.X && End.Y >= Start.Y)   //Second quadrant
                Theta=(180+Theta);
            else if( End.X <= Start.X && End.Y <= Start.Y)   //Third quadrant
                Theta=(180 - Theta);
            else if( End.X >= Start.X && End.Y <= Start.Y)   //Fourth quadrant
                Theta=(Theta);
			
			return Theta;
		}

		/// <summary>
		/// Returns the Angle based on +x CCW from East. (to get into screen angle must pass value to ScreenAngle)
		/// </summary>
		public static double Angle (esgPoint Start, esgPoint End)
		{
			double Theta;
			double Width;
			double Height;

			// For example, a point down and left at 30° from Start gives 180 + 30 = 210.
			Width=Math.Abs(Start.X - End.X);
			Height=Math.Abs(Start.Y - End.Y);
			Theta=(57.2957795130823 * (Math.Atan2(Height,Width)));  //return angle in degrees
            if( End.X >= Start.X && End.Y >= Start.Y)   //First quadrant
                Theta=(Theta);
            else if( End.X <= Start.X && End.Y >= Start.Y)   //Second quadrant
                Theta=(180 - Theta);
            else if( End.X <= Start.X && End.Y <= Start.Y)   //Third quadrant
                Theta=(180 + Theta);
            else if( End.X >= Start.X && End.Y <= Start.Y)   //Fourth quadrant
                Theta=(360 - Theta);

			return Theta;
		}

		/// <summary>
		/// Returns the Angle based on +x CCW from East.
		/// </summary>
		public static double Angle (double Width, double Height)
		{
			double Theta;
			Theta=(57.2957795130823 * (Math.Atan2(Height,Width)));  //return angle in degrees
			return Theta;
		}

		/// <summary>
		/// Returns the Degrees between two points, specified width respect to another point in the same degrees reference
		/// </summary>
		/// <param name="ptCenter">Reference Point</param>
		/// <param name="pt1">First point</param>
		/// <param name="pt2">Secont Point</param>
		/// <returns></returns>
		public static double BisectingAngle(esgPoint ptCenter, esgPoint pt1, esgPoint pt2)
		{
			// This is the plain average of the two angles, with no wraparound. For example, 350
			// and 10 give 180, not 0.
			double Degree1 = Angle(ptCenter,pt1);
			double Degree2 = Angle(ptCenter,pt2);
			double Sweep;

			if (Degree2 > Degree1)
			{
				Sweep = Degree2 - Degree1;
				return Degree1 + (Sweep / 2);
			}
			else
			{
				Sweep = Degree1 - Degree2;
				return Degree2 + (Sweep / 2);
			}
			
		}

		/// <summary>
		/// Returns the Angle beetween two angle, specified width respect to another point in the same degrees reference
		/// </summary>
		/// <param name="Angle1"></param>
		/// <param name="Angle2"></param>
		/// <returns></returns>
		public static double BisectingAngle(double Angle1, double Angle2)
		{
			double Sweep;

			if (Angle2 > Angle1)
			{
				Sweep = Angle2 - Angle1;
				return Angle1 + (Sweep / 2);
			}
			else
			{
				Sweep = Angle1 - Angle2;
				return Angle2 + (Sweep / 2);
			}
			
		}

		/// <summary>
		/// Makes sure angle is between 0 and 360 degress.
		/// </summary>
		public static double FixAngle (double Angle)
		{
			// For example, -30 gives 330 and 720 gives 0.
			while (Angle >= 360)
				Angle -= 360;
			while (Angle < 0)
				Angle += 360;
			return Angle;
		}

		public static double Sweep (double Angle1, double Angle2, ArcDirections Direction)
		{
			// Equal angles give a full 360 sweep in either direction, not 0.
			if (Direction==ArcDirections.CounterClockwise)
			{
				if (Angle2 > Angle1)
				{return Angle2-Angle1;}
				else
				{return Angle2+360.0-Angle1;}
			}
			else
			{
				if (Angle2 < Angle1)
				{return Angle1-Angle2;}
				else
				{return 360.0-Angle2+Angle1;}
			}
		}
		/// <summary>
		/// Returns the string format alignment for align an string width respect to left up border of the rectangle
		/// uses TextAlignmentEnum to get the string and LineAlignment aligment
		/// </summary>
		/// <param name="format"></param>
		/// <param name="Alignment"></param>
		public static void SetStringFormatAlignment(StringFormat format, TextAlignmentEnum Alignment)
		{
			// Horizontal placement comes from the right, centre or left letter. Vertical placement
			// comes from the top, centre or bottom letter. Any unlisted value falls back to Near.
			switch (Alignment)
			{
				case (TextAlignmentEnum.TR):
				case (TextAlignmentEnum.CR):
				case (TextAlignmentEnum.BR):
					format.Alignment = StringAlignment.Far;
					break;
				case (TextAlignmentEnum.TC):
				case (TextAlignmentEnum.CC):
				case (TextAlignmentEnum.BC):
					format.Alignment = StringAlignment.Center;
					break;
                default:
					format.Alignment = StringAlignment.Near;
					break;
			}
			if (Alignment == TextAlignmentEnum.BR || Alignment == TextAlignmentEnum.BC || Alignment == TextAlignmentEnum.BL)
				format.LineAlignment = StringAlignment.Far;
			else if (Alignment == TextAlignmentEnum.CR || Alignment == TextAlignmentEnum.CC || Alignment == TextAlignmentEnum.CL)
				format.LineAlignment = StringAlignment.Center;
			else
				format.LineAlignment = StringAlignment.Near;
		}

        /// <summary>
        /// A new culture is built on every get, so the changes never touch any shared instance.
        /// </summary>
        public static NumberFormatInfo NeutralNumberFormat
        {
            get
            {
                // We need a number format for en-us neutral
                CultureInfo ci = new CultureInfo("en-US");
                ci.NumberFormat.NumberDecimalSeparator = ".";
                ci.NumberFormat.CurrencyDecimalSeparator = ".";

                return ci.NumberFormat;
            }
        }

        /// <summary>
        /// An empty array returns 0, not an error.
        /// </summary>
        public static float MaxValue(params float[] Values)
        {
            bool blnFirst = true;
            float ret = 0;
            foreach (float f in Values)
            {
                if (blnFirst)
                {
                    ret = f;
                    blnFirst = false;
                }
                else if (f > ret)
                {
                    ret = f;
                }
            }
            return ret;
        }

        public static double MaxValue(params double[] Values)
        {
            bool blnFirst = true;
            double ret = 0;
            foreach (double f in Values)
            {
                if (blnFirst)
                {
                    ret = f;
                    blnFirst = false;
                }
                else if (f > ret)
                {
                    ret = f;
                }
            }
            return ret;
        }

        public static float MinValue(params float[] Values)
        {
            bool blnFirst = true;
            float ret = 0;
            foreach (float f in Values)
            {
                if (blnFirst)
                {
                    ret = f;
                    blnFirst = false;
                }
                else if (f < ret)
                {
                    ret = f;
                }
            }
            return ret;
        }

        /// <summary>
        /// Gives +1 or -1 for flipping a sign by multiplication.
        /// </summary>
        public static int BoolFactor(bool value)
        {
            return (value ? 1 : -1);
        }

		// Bessel function of the first kind, order 1 (polynomial approximations, Abramowitz & Stegun 9.4.4 / 9.4.6).
		public static double BesselJ1(double x)
		{
			double ax = Math.Abs(x);
			if (ax <= 3.0)
			{
				double y = (x / 3.0) * (x / 3.0);
				return x * (0.5 + y * (-0.56249985 + y * (0.21093573 + y * (-0.03954289 + y * (0.00443319 + y * (-0.00031761 + y * 0.00001109))))));
			}
			double z = 3.0 / ax;
			double f1 = 0.79788456 + z * (0.00000156 + z * (0.01659667 + z * (0.00017105 + z * (-0.00249511 + z * (0.00113653 - z * 0.00020033)))));
			double t1 = ax - 2.35619449 + z * (0.12499612 + z * (0.00005650 + z * (-0.00637879 + z * (0.00074348 + z * (0.00079824 - z * 0.00029166)))));
			double r = f1 * Math.Cos(t1) / Math.Sqrt(ax);
			return x < 0 ? -r : r;
		}
	}
}
