using System;
using System.Collections.Generic;
using System.Linq;
using SYTAREX;
using SYTAREX.Services;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MiraRa
{
    /// <summary>
    /// Arc of the ellipse inscribed in Rectangle. The ellipse is rotated by Angle degrees about
    /// Center, and StartAngle and SweepAngle use the GDI+ DrawArc convention.
    /// </summary>
    public class esgRectangleArc : esgGraphic,IIsPolyline
    {
        public esgPoint Center;
        public esgRectangle Rectangle;
        public esgEllipse Ellipse;
        public float StartAngle, SweepAngle, Angle;

        #region Constructors

        public esgRectangleArc(Color Color, float Weight, esgRectangle rectangle, double startAngle, double sweepAngle, double rectangleAngle)
        {
            this.LineStyle = new Pen(Color);
            this.LineStyle.Width = Weight;
            this.Rectangle = rectangle;
            // Ellipse is built once here from the rectangle's corners. Later moves or flips of
            // Rectangle do not rebuild it.
            this.Ellipse = new esgEllipse(rectangle.Start.X, rectangle.Start.Y, rectangle.End.X, rectangle.End.Y);
            this.Center = this.Rectangle.Center;
            this.StartAngle = startAngle.ToFloat();
            this.SweepAngle = sweepAngle.ToFloat();
            this.Angle = rectangleAngle.ToFloat();
            this.Reflective = true;
        }

        #endregion

        #region Draw

        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            // The current transform is saved so it can be restored after the rotated drawing.
            System.Drawing.Drawing2D.Matrix OldTM = dc.Transform;                         //This will save the old Transformation Matrix for us 

            PointF ptDrawing = Surface.TransWorldToView(Center);                  //This will retrieve the view coordinates

            dc.TranslateTransform(ptDrawing.X, ptDrawing.Y);                              //Translate all graphical elements to the new location before drawing 
            // The angle is negated because view Y points down, so a positive world rotation has to
            // turn the other way on screen.
            dc.RotateTransform(-Angle);                                                //Rotate all points by the rectangle angle around the center.

            RectangleF r = Surface.TransWorldToView((RectangleF)(esgLine)(this.Rectangle));         //Find the location and size of the rectangle
            // The rectangle is shifted to be relative to the translated origin, so the rotation
            // turns it about its own centre.
            r.X -= ptDrawing.X;
            r.Y -= ptDrawing.Y;
            dc.DrawArc(LineStyle, r, StartAngle, (float)SweepAngle);                                      //We can then draw the rotated rectangle eith its corresponding X and Y offsets assuming the center is 0,0
            dc.ResetTransform();                                                          //Reset the Transformation Matrix to the original state before we started messing around with it
            dc.Transform = OldTM;                                                         //Finally lets go get and reset the Transformation Matrix to the old settings.
        }
            
        #endregion

        #region Geometry

        public override String GeometryTypeName
        {
            get
            {
                return "ArcRectangle";
            }
        }
        /// <summary>
        /// Aligns the geometry given a reference point and alignment mode
        /// </summary>
        public override void Align(esgPoint ReferencePoint, AlignmentModes Mode)
        {

            double deltax = 0;
            double deltay = 0;
            // get the reference bounding points
            esgRegion reg = new esgRegion(BoundingPoints());
            if (Mode == AlignmentModes.Top)
                deltay = ReferencePoint.Y - reg.Top;
            else if (Mode == AlignmentModes.Middle)
                deltay = ReferencePoint.Y - reg.Center.Y;
            else if (Mode == AlignmentModes.Bottom)
                deltay = ReferencePoint.Y - reg.Bottom;
            else if (Mode == AlignmentModes.Left)
                deltax = ReferencePoint.X - reg.Left;
            else if (Mode == AlignmentModes.Center)
                deltax = ReferencePoint.X - reg.Center.X;
            else if (Mode == AlignmentModes.Right)
                deltax = ReferencePoint.X - reg.Right;
            Move(deltax, deltay, null);
        }
        public override esgPoint[] BoundingPoints()
        {
            double Width = this.Rectangle.Width / 2d, Height = this.Rectangle.Height / 2d;
            // Converts a parametric ellipse angle into the angle of the point on the ellipse. Each
            // sine and cosine is divided by its semi-axis, and Atan2 keeps the quadrant.
            double ArcStartAngle = esgMath.Degrees(Math.Atan2(Math.Sin(esgMath.Radians(StartAngle)) / Height, Math.Cos(esgMath.Radians(StartAngle)) / Width));    //Arc Start Angle
            double ArcEndAngle = esgMath.Degrees(Math.Atan2(Math.Sin(esgMath.Radians(StartAngle + SweepAngle)) / Height, Math.Cos(esgMath.Radians(StartAngle + SweepAngle)) / Width));
            double ArcStartHeight1;
            double ArcStartWidth1;
            double ArcEndHeight1;
            double ArcEndWidth1;
            if (Width > Height)
            {
                ArcStartWidth1 = (Math.Cos(esgMath.Radians(ArcStartAngle)) * Width);
                ArcStartHeight1 = (Math.Sin(esgMath.Radians(ArcStartAngle)) * Height);
                ArcEndWidth1 = (Math.Cos(esgMath.Radians(ArcEndAngle)) * Width);
                ArcEndHeight1 = (Math.Sin(esgMath.Radians(ArcEndAngle)) * Height);

            }
            else
            {
                ArcStartWidth1 = (Math.Cos(esgMath.Radians(ArcStartAngle)) * Width);
                ArcStartHeight1 = (Math.Sin(esgMath.Radians(ArcStartAngle)) * Height);
                ArcEndWidth1 = (Math.Cos(esgMath.Radians(ArcEndAngle)) * Width);
                ArcEndHeight1 = (Math.Sin(esgMath.Radians(ArcEndAngle)) * Height);
            }
            
            // The corner offsets place each end point relative to the rectangle's centre. These
            // points ignore the rotation Angle.
            esgPoint BoundingPoint1 = new esgPoint(Rectangle.TopLeft.X + Width + ArcStartWidth1 , Rectangle.TopLeft.Y - Height - ArcStartHeight1);
            esgPoint BoundingPoint2 = new esgPoint(Rectangle.BottomRight.X - Width + ArcEndWidth1, Rectangle.BottomRight.Y + Height - ArcEndHeight1);
            List<esgPoint> BoundingPoints = new List<esgPoint>();
            BoundingPoints.Add(BoundingPoint1);
            BoundingPoints.Add(BoundingPoint2);
            // Every axis crossing the arc sweeps through adds the extreme point on that axis, so
            // the region covers the bulge of the arc. 0 and 360 give the same point.
            if (StartAngle < 0 && StartAngle + SweepAngle > 0)
                BoundingPoints.Add(new esgPoint(Rectangle.Right, Rectangle.Top - Height));
            if (StartAngle < 90 && StartAngle + SweepAngle > 90)
                BoundingPoints.Add(new esgPoint(Rectangle.Left + Width, Rectangle.Bottom));
            if (StartAngle < 180 && StartAngle + SweepAngle > 180)
                BoundingPoints.Add(new esgPoint(Rectangle.Left, Rectangle.Top - Height));
            if (StartAngle < 270 && StartAngle + SweepAngle > 270)
                BoundingPoints.Add(new esgPoint(Rectangle.Left + Width, Rectangle.Top));
            if (StartAngle < 360 && StartAngle + SweepAngle > 360)
                BoundingPoints.Add(new esgPoint(Rectangle.Right, Rectangle.Top - Height));

            return BoundingPoints.ToArray();
        }
        #endregion

        #region Manipulation

        public override void Move(double deltaX, double deltaY, RenderSurface surface)
        {
            Center.X += deltaX;
            Center.Y += deltaY;
            Rectangle.Move(deltaX, deltaY, surface);
            Invalidate();
        }
        public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
        {
            // The rectangle and Center are rotated together, and StartAngle is shifted in the
            // opposite sense to the center's angular change to match the screen convention.
            Rectangle.Rotate(RefPoint, Degrees, Direction);

            if (Direction == ArcDirections.Clockwise)
            {
                Center = RefPoint.Project(RefPoint.Distance(Center), esgMath.FixAngle(RefPoint.Angle(Center) - Degrees),
                            PointTypes.Vertex);
                StartAngle += (float)Degrees;
            }
            else
            {
                //CounterClockwise
                Center = RefPoint.Project(RefPoint.Distance(Center), esgMath.FixAngle(RefPoint.Angle(Center) + Degrees),
                            PointTypes.Vertex);
                StartAngle -= (float)Degrees;
            }
        }

        public override void FlipH(esgPoint FlipCenter)
        {
            // A horizontal mirror maps angle a to 180 - a and reverses the sweep. For example,
            // start 30 with sweep 60 becomes start 150 with sweep -60.
            Rectangle.FlipH(FlipCenter);
            //start by flipping the circle FlipCenter
            this.Center.X = FlipCenter.X + (FlipCenter.X - this.Center.X);

            //we need to flip the start and end angles
            this.StartAngle = 180 - StartAngle;
            this.SweepAngle = -SweepAngle;

            Invalidate();
        }
        public override void FlipV(esgPoint FlipCenter)
        {
            Rectangle.FlipV(FlipCenter);
            //start by flipping the circle FlipCenter
            this.Center.Y = FlipCenter.Y + (FlipCenter.Y - this.Center.Y);

            //we need to flip the start and end angles
            this.StartAngle = -StartAngle;
            this.SweepAngle = -SweepAngle;

            Invalidate();
        }
        #endregion

        #region Extensions
        public esgPolyline GetPolyline(float StrokeStep = 1.0f)
        {
            esgPoint[] StrokePoints = GetStrokePoints(StrokeStep);
            esgPolyline Polyline = new esgPolyline(StrokePoints);
            Polyline.Rotate(Center, Angle);
            Polyline.ExtrudeDepth = ExtrudeDepth;
            Polyline.ExtrudeZ = ExtrudeZ;
            Polyline.LineStyle = LineStyle;
            return Polyline;
        }
        public esgPolygon GetPolygon(float StrokeStep = 1.0f)
        {
            esgPoint[] StrokePoints = GetStrokePoints(StrokeStep);
            for (int i = 0; i < StrokePoints.Length; i++)
                StrokePoints[i] = Center.Project(Center.Distance(StrokePoints[i]), esgMath.FixAngle(Center.Angle(StrokePoints[i]) + Angle),
                            PointTypes.Vertex);
            return new esgPolygon(StrokePoints);
        }
        private esgPoint[] GetStrokePoints(float StrokeStep)
        {
            System.Drawing.PointF Location;
            // StrokeStep is converted to an int, so a value below 1 rounds to 0 and the division
            // throws. The array holds at most 180 / step points.
            int Iterations = 180 / StrokeStep.ToInt();
            esgPoint[] points = new esgPoint[Iterations];
            // x=hcos(t) and y=ksin(t), 0<=t<=2 pi.
            double a = Rectangle.Width / 2;
            double b = Rectangle.Height / 2;
            double CenterX = Rectangle.Center.X;
            double CenterY = Rectangle.Center.Y;
            // This is the half width, the furthest any point's X lies from the center. The bounds
            // are rounded as the points are, so no point on the ellipse falls outside them.
            double c = Math.Abs(a);                  //distance from center to the side
            double alternaterect_lowerbound = (CenterX - c).ToFloat();
            double alternaterect_upperbound = (CenterX + c).ToFloat();
            // A negative sweep (as after a flip) covers the same points from its far end.
            double StartAngleRadians = (Math.PI / 180) * Math.Min(StartAngle, StartAngle + SweepAngle);
            double EndAngleRadians = (Math.PI / 180) * Math.Max(StartAngle, StartAngle + SweepAngle);
            // The step is the sweep divided by the iteration count. For a zero sweep it is zero,
            // and the loop ends when the array is full.
            double angleStep = (EndAngleRadians - StartAngleRadians) / Iterations;
            int PointCounter = 0;
            // The parameter runs from minus the end angle to minus the start angle, because the Y
            // axis is flipped relative to the GDI+ angles.
            for (double t = -EndAngleRadians; t <= -StartAngleRadians; t += angleStep)
            {
                Location = new System.Drawing.PointF(((CenterX + (a * Math.Cos(t)))).ToFloat(),
                                                    ((CenterY + (b * (Math.Sin(t)).ToFloat())).ToFloat()));
                // Only points whose X lies within the bounds are kept. The rest are dropped,
                // and the result is trimmed to the points kept.
                if (!(Location.X > alternaterect_upperbound || Location.X < alternaterect_lowerbound))
                {
                    points[PointCounter].X = Location.X;
                    points[PointCounter].Y = Location.Y;
                    PointCounter++;
                    if (PointCounter == Iterations)
                        break;
                }
            }
            esgPoint[] Locations = new esgPoint[PointCounter];
            Array.Copy(points, Locations, PointCounter);
            return Locations;
        }
        #endregion

    }
}
