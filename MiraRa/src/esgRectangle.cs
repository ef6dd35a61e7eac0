/*
 * Models an axis-aligned rectangle as a line whose Start and End are opposite corners, so the four
 * corners, nine handles, edges and view rectangle are all derived from those two points. Drawing,
 * hit testing and cursor choice convert the corners to view coordinates through the RenderSurface,
 * while snapping, DXF export and polyline conversion go through the four edge lines or corner
 * lists built here. Handle numbers 1 to 9 mean the same position in GetHandle, GetHandleCursor and
 * MoveHandleTo, so the three switches must be changed together. Corner edits made through
 * MoveHandleTo or the FillStyle setter end with Invalidate.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MiraRa.Properties;

namespace MiraRa
{
    public class esgRectangle : esgLine, IDXF, IGeometryFill, IIsPolyline, IIsPolygon
    {     

        #region constructors 

        public esgRectangle() : base()
        {
        }

        public esgRectangle(Color Color, float Weight, double StartX, double StartY, double EndX, double EndY) :
            base(Color, Weight, StartX, StartY, EndX, EndY)
        {
        }

        public esgRectangle(double StartX, double StartY, double EndX, double EndY) :
            base(StartX, StartY, EndX, EndY)
        {
        }

        public esgRectangle(esgPoint Start, esgPoint End) :
           base(Start, End, GeometryCategories.None)
        {
        }

        public esgRectangle(Color Color, float Weight, esgPoint Start, esgPoint End) :
                base(Color, Weight, Start, End)
        {
        }

        /// <summary>
        /// Overloaded constructor 
        /// </summary>
        /// <param name="Center"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        public esgRectangle(esgPoint Center, double Width, double Height)
        {
            // With the Y axis pointing up, Start becomes the upper-left corner and End the
            // lower-right one; Center (10,10), Width 4, Height 2 gives Start (8,11) and End
            // (12,9).
            Start =  new esgPoint(Center.X - Width / 2, Center.Y + Height / 2, PointTypes.Vertex);
            End =    new esgPoint(Center.X + Width / 2, Center.Y - Height / 2, PointTypes.Vertex);
        }

        public esgRectangle(esgRegion Region, Color Color = new Color()) : base()
        {
            // The region's top-left and bottom-right corners become Start and End; the default
            // Color argument is the empty Color value.
            this.Start = Region.TopLeft;
            this.End = Region.BottomRight;
            this.Color = Color;
        }

        // The rectangle spanning both; one with no size (a new, empty rectangle) adds nothing.
        public static esgRectangle MergeBoundingRectangles(esgRectangle A, esgRectangle B)
        {
            // A rectangle whose Start and End compare equal has no size and is skipped, so merging
            // a fresh empty rectangle with B yields a copy of B's corners.
            if (A.Start == A.End) return new esgRectangle(B.Start, B.End);
            if (B.Start == B.End) return new esgRectangle(A.Start, A.End);
            // Top takes the larger Y and Bottom the smaller, matching the Y-up layout; A (Left 0,
            // Top 5, Right 3, Bottom 1) and B (2, 8, 6, 4) merge to (0, 8, 6, 1).
            return new esgRectangle(Math.Min(A.Left, B.Left), Math.Max(A.Top, B.Top), Math.Max(A.Right, B.Right), Math.Min(A.Bottom, B.Bottom));
        }

        public esgRectangle(RectangleF rect) : base()
        {
            this.CanRayTrace = true;
            // Start takes the RectangleF origin and End the origin plus size, so rect (2,3,10,5)
            // gives Start (2,3) and End (12,8); the base constructor's points are edited in place.
            this.Start.X = rect.X;
            this.Start.Y = rect.Y;
            this.End.X = rect.X + rect.Width;
            this.End.Y = rect.Y + rect.Height;
        }

        #endregion

        public override esgGraphic Clone()
        {
            // Cloning starts from an empty rectangle and lets Copy bring over the corners and
            // styles, which adds nothing beyond the base copy.
            esgRectangle Item = new esgRectangle();
            Item.Copy(this);

            return Item;
        }

        public void Copy(esgRectangle Source)
        {
            base.Copy(Source);
        }

        #region properties 

        public override System.Drawing.Brush FillStyle
        {
            get
            {
                return _fillStyle;
            }
            set
            {
                // The brush is stored before Invalidate runs, and a null brush means Draw skips
                // the fill and CreateInteractiveRegion keeps only the widened outline.
                _fillStyle = value;
                this.Invalidate();
            }
        }
     
        public override string GeometryTypeName
        {
            get
            {
                return "Rectangle"; 
            }
        }

        public override Bitmap GeometryGlyph
        {
            get
            {
                return Resources.GeometryRectangle;
            }
        }
        #endregion 

        #region methods 

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            // The same view rectangle is used for the highlight and the fill so both cover exactly
            // the screen area of the outline.
            RectangleF rect = this.ViewRectangle(Surface);

            if (this._Hilighted == true)
            {
                // The highlight is drawn first, so the fill and outline that follow paint over its
                // inner part.
                dc.DrawRectangle(HilightPen, rect.X, rect.Y, rect.Width, rect.Height);
            }

            if (this.FillStyle != null)
            {
                dc.FillRectangle(this.FillStyle, rect);
            }

            System.Drawing.PointF[] Pts = this.DrawPath(Surface);

            // The outline goes last so it stays visible on top of any fill.
            dc.DrawPolygon(GetDrawLineStyle(Surface), Pts);
        }

        public override PointF[] DrawPath(RenderSurface Surface)
        {
            // Corners are listed clockwise on screen so DrawPolygon closes the loop from
            // BottomLeft back to TopLeft.
            PointF[] Pts =
           {
              Surface.TransWorldToView(this.TopLeft),
             Surface.TransWorldToView(this.TopRight),
              Surface.TransWorldToView(this.BottomRight),
             Surface.TransWorldToView(this.BottomLeft)
            };

            return Pts;
        }

        /// <summary>
        /// Swaps the coordinates of Start and End such that Start holds the larger X and the larger Y
        /// </summary>
        public override void Normalize()
        {
            double Temp;

            // Each axis is swapped on its own; Start (5,1), End (2,4) becomes Start (5,4), End
            // (2,1).
            if (this.Start.X < this.End.X)
            {
                Temp = this.Start.X;
                this.Start.X = this.End.X;
                this.End.X = Temp;
            }

            if (this.Start.Y < this.End.Y)
            {
                Temp = this.Start.Y;
                this.Start.Y = this.End.Y;
                this.End.Y = Temp;
            }
        }

        public override esgPolyline Polyline()
        {
            // The polygon walks Start, (End.X, Start.Y), End, (Start.X, End.Y) and then closes, so
            // it follows the stored corner order rather than TopLeft.
            esgPolygon pl = new esgPolygon(this.Start);
            pl.AddPoint(this.End.X, this.Start.Y);
            pl.AddPoint(this.End);
            pl.AddPoint(this.Start.X, this.End.Y);
            pl.ClosePolygon();

            // Fill, line style and Reflective are copied so the converted shape draws and traces
            // like the rectangle.
            pl.FillStyle = this.FillStyle;
            pl.LineStyle = this.LineStyle;

            pl.Reflective = this.Reflective;

            return pl;
        }

        /// <summary>
        /// Snapping and DXF export reach the edges through this wrapper over Lines.
        /// </summary>
        protected esgLine[] ConvertToLines()
        {
            return this.Lines();
        }

        public override esgLine[] Lines()
        {
            esgLine[] lines = new esgLine[4];
            // Top and left edges start at Start and the right and bottom edges end at End, so edge
            // directions differ; code reading them as a ring must not assume end-to-start
            // chaining.
            lines[0] = new esgLine(this.Start, new esgPoint(this.End.X, this.Start.Y, PointTypes.Vertex), GeometryCategories.None); //top
            lines[1] = new esgLine(this.Start, new esgPoint(this.Start.X, this.End.Y, PointTypes.Vertex), GeometryCategories.None); //left
            lines[2] = new esgLine(new esgPoint(this.End.X, this.Start.Y, PointTypes.Vertex), this.End, GeometryCategories.None);  //right
            lines[3] = new esgLine(new esgPoint(this.Start.X, this.End.Y, PointTypes.Vertex), this.End, GeometryCategories.None);  //bottom

            return lines;
        }

        public override esgPoint[] SnapPoints()
        {
            // These are the four corners, taking handles 3 and 7 for the two corners that are not
            // stored.
            esgPoint[] Handlepoints =
                     {   this.Start,
                         this.End,
                         this.GetHandle(3, 0),
                         this.GetHandle(7, 0)};

            return Handlepoints;
        }

        /// <summary>
        /// Gets the string for the readout
        /// </summary>
        /// <param name="Formatter">Formats the distances of the readout</param>
        /// <returns></returns>
        public override string Readout(IFormatReadout Formatter)
        {
            // Width and height are rounded to one decimal before formatting, so 12.345 shows as
            // 12.3.
            return string.Format("w:{0}   h:{1}",
                     Formatter.FormatDistance( Math.Round(this.Width, 1)),
                                Formatter.FormatDistance(Math.Round(this.Height, 1)));

        }
          
        public RectangleF ViewRectangle(RenderSurface Surface)
        {
            // Both corners are converted first, because after the view transform either one may be
            // the upper or left one.
            PointF V1 = Surface.TransWorldToView(this.Start);
            PointF V2 = Surface.TransWorldToView(this.End);
            PointF A = new PointF();
            if (V1.X < V2.X)
            {
                A.X = V1.X;
            }
            else
            {
                A.X = V2.X;
            }

            if (V1.Y < V2.Y)
            {
                A.Y = V1.Y;
            }
            else
            {
                A.Y = V2.Y;
            }

            // One pixel is added to each size; view corners (10,20) and (4,30) give X 4, Y 20,
            // width 7, height 11.
            RectangleF rect = new RectangleF(A.X, A.Y, Math.Abs(V2.X - V1.X) + 1, Math.Abs(V2.Y - V1.Y) + 1);

            return rect;
        }

         
        public override int HandleCount
        {
            get
            {
                // Nine handles: four corners, four edge midpoints and the center, numbered as in
                // GetHandle.
                return 9;
            }
        }

        /// <summary>
        /// Gets the selection point of the given handle
        /// </summary>
        /// <param name="handleNumber"></param>
        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            // An unknown handle number falls back to the Start corner because x and y start there
            // and no case matches.
            double x = this.Start.X, y = this.Start.Y;
            switch (handleNumber)
            {
                // Odd numbers 1, 3, 5, 7 are corners going Start, (End.X, Start.Y), End, (Start.X,
                // End.Y); even numbers are the midpoints between them and 9 is the center.
                case 1:
                    x = this.Start.X;
                    y = this.Start.Y;
                    break;
                case 2:
                    x = this.Center.X;
                    y = this.Start.Y;
                    break;
                case 3:
                    x = this.End.X;
                    y = this.Start.Y;
                    break;
                case 4:
                    x = this.End.X;
                    y = this.Center.Y;
                    break;
                case 5:
                    x = this.End.X;
                    y = this.End.Y;
                    break;
                case 6:
                    x = this.Center.X;
                    y = this.End.Y;
                    break;
                case 7:
                    x = this.Start.X;
                    y = this.End.Y;
                    break;
                case 8:
                    x = this.Start.X;
                    y = this.Center.Y;
                    break;
                case 9:
                    x = this.Center.X;
                    y = this.Center.Y;
                    break;
            }
            return new esgPoint(x, y, PointTypes.Vertex);
        }

        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            // The hit area is rebuilt from the current view rectangle each time, so it follows
            // zoom and panning.
            this.AreaPath = new GraphicsPath();
            
            RectangleF rect = this.ViewRectangle(Surface);

            this.AreaPath.AddRectangle(rect);
            // Without a fill only the border is hit-testable: widening by AreaPen turns the path
            // into a band around the edge; if Widen throws, the plain filled rectangle is kept.
            if (this.FillStyle == null)
            {
                try
                {
                    this.AreaPath.Widen(AreaPen);
                }
                catch { }
            }

            this.AreaRegion = new Region(this.AreaPath);

        }

        /// <summary>
        /// Drawing cursor when no buttons are pressed
        /// </summary>
        /// <param name="handleNumber"></param>
        /// <returns></returns>
        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Diagonal cursors for corners and straight cursors for edge midpoints match which
            // coordinates MoveHandleTo changes for that handle; numbers outside 1 to 9 get the
            // default cursor.
            switch (handleNumber)
            {
                case 1:
                    return Cursors.SizeNWSE;
                case 2:
                    return Cursors.SizeNS;
                case 3:
                    return Cursors.SizeNESW;
                case 4:
                    return Cursors.SizeWE;
                case 5:
                    return Cursors.SizeNWSE;
                case 6:
                    return Cursors.SizeNS;
                case 7:
                    return Cursors.SizeNESW;
                case 8:
                    return Cursors.SizeWE;
                case 9:
                    return Cursors.SizeAll;
                default:
                    return Cursors.Default;
            }
        }

        public override Cursor GetHandleCursor(esgPoint HandlePoint)
        {
            // FirstAngle is the direction from the center to the TopRight corner, and SecondAngle
            // is what remains up to 90, so the sectors follow the rectangle's own proportions.
            double FirstAngle = new esgLine(this.Center, this.TopRight, GeometryCategories.None).Angle;
            double SecondAngle = 90 - FirstAngle;
            double Angle = new esgLine(this.Center, HandlePoint, GeometryCategories.None).Angle;
            // Each test angle halves the gap between an axis and a diagonal; for a square they are
            // 22.5, 67.5, 112.5, 157.5, 202.5, 247.5, 292.5 and 337.5.
            double TestAngle1 = FirstAngle / 2;
            double TestAngle2 = ((double)(SecondAngle / 2.0)) + FirstAngle;
            double TestAngle3 = ((double)(90.0 + ((double)(SecondAngle / 2.0))));
            double TestAngle4 = 180 - TestAngle1;
            double TestAngle5 = TestAngle1 + 180;
            double TestAngle6 = TestAngle2 + 180;
            double TestAngle7 = TestAngle3 + 180;
            double TestAngle8 = TestAngle4 + 180;

            // The first sector wraps around zero, so the checks expect angles between 0 and 360; a
            // point at 30 degrees on a square falls between 22.5 and 67.5 and gets SizeNESW.
            if ((Angle > 0.0 && Angle <= TestAngle1) || (Angle > TestAngle8 && Angle <= 360.0))
            {
                return Cursors.SizeWE;
            }
            if ((Angle > TestAngle1 && Angle <= TestAngle2))
            {
                return Cursors.SizeNESW;
            }
            if ((Angle > TestAngle2 && Angle <= TestAngle3))
            {
                return Cursors.SizeNS;
            }
            if ((Angle > TestAngle3 && Angle <= TestAngle4))
            {
                return Cursors.SizeNWSE;
            }
            if ((Angle > TestAngle4 && Angle <= TestAngle5))
            {
                return Cursors.SizeWE;
            }
            if ((Angle > TestAngle5 && Angle <= TestAngle6))
            {
                return Cursors.SizeNESW;
            }
            if ((Angle > TestAngle6 && Angle <= TestAngle7))
            {
                return Cursors.SizeNS;
            }
            if ((Angle > TestAngle7 && Angle <= TestAngle8))
            {
                return Cursors.SizeNWSE;
            }

            return Cursors.Default;
        }

        public override esgPoint OrthoRefPoint(int Handle)
        {
            // No handle of a rectangle gives an orthogonal reference point, so every handle
            // returns the empty point.
            return esgPoint.EmptyPoint;
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            // All four coordinates are copied first so each case changes only the ones its handle
            // controls and the rest are written back unchanged.
            double StartX = this.Start.X;
            double StartY = this.Start.Y;
            double EndX = this.End.X;
            double EndY = this.End.Y;

            switch (handleNumber)
            {
                case 1:
                    StartX = point.X;
                    StartY = point.Y;
                    break;
                case 2:
                    StartY = point.Y;
                    break;
                case 3:
                    EndX = point.X;
                    // Handle 3 sits at (End.X, Start.Y), so it moves End.X and Start.Y; handle 7
                    // mirrors this.
                    StartY = point.Y;
                    break;
                case 4:
                    EndX = point.X;
                    break;
                case 5:
                    EndX = point.X;
                    EndY = point.Y;
                    break;
                case 6:
                    EndY = point.Y;
                    break;
                case 7:
                    StartX = point.X;
                    EndY = point.Y;
                    break;
                case 8:
                    StartX = point.X;
                    break;
                case 9:
                    // The center handle moves the whole rectangle and keeps its size, placing
                    // Start up-left and End down-right of the point; Width and Height are read
                    // before any corner is written.
                    StartX = point.X - (this.Width /2);
                    StartY = point.Y + (this.Height /2);
                    EndX = point.X + (this.Width / 2);
                    EndY = point.Y - (this.Height / 2);
                    break;
            }

            this.Start.X = StartX;
            this.Start.Y = StartY;
            this.End.X = EndX;
            this.End.Y = EndY;

            // An unknown handle number writes the same coordinates back but still invalidates.
            this.Invalidate();
        }

        public override bool SnapMiddle(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;

            // Starting at twice the tolerance lets any candidate that a snap accepted within
            // tolerance replace it.
            double Distance = Tolerance * 2;
            esgPoint PtEval;

            // The center is tried first; an edge midpoint must be strictly closer to win, so on a
            // tie the center stays.
            if (this.Center.Distance(PointRef) <= Tolerance)
            {
                PointSnap = this.Center;
                Distance = this.Center.Distance(PointRef);
            }

            // Each edge offers its midpoint, and the one closest to PointRef is kept.
            foreach (esgLine line in this.ConvertToLines())
            {
                if (line.SnapMiddle(PointRef, Tolerance, out PtEval))
                {
                    if (PointRef.Distance(PtEval) < Distance)
                    {
                        Distance = PointRef.Distance(PtEval);
                        PointSnap = PtEval;
                    }
                }
            }

            // Success is reported from the validity of the point chosen, not from a separate flag.
            return PointSnap.IsValid;
        }

        public override bool SnapNearest(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;

            double Distance = Tolerance * 2;
            esgPoint PtEval;

            // Each edge offers its nearest point, and only one strictly closer than the best so
            // far replaces it.
            foreach (esgLine line in this.ConvertToLines())
            {
                if (line.SnapNearest(PointRef, Tolerance, out PtEval))
                {
                    if (PointRef.Distance(PtEval) < Distance)
                    {
                        Distance = PointRef.Distance(PtEval);
                        PointSnap = PtEval;
                    }
                }
            }


            return PointSnap.IsValid;
        }

        public override void DxfExport(StringBuilder Buffer)
        {
            // The rectangle is written to DXF as four separate line entities, one per edge.
            esgLine[] lines = this.ConvertToLines();
            if (lines == null)
            {
                return;
            }

            foreach (esgLine Line in lines)
            {
                Line.DxfExport(Buffer);
            }
        }

        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            // Only another rectangle can be a duplicate; matching is then left to the base line
            // comparison of the corners.
            if (!(Compare is esgRectangle))
            {
                return false;
            }
                
            return base.IsGeometryDuplicate(Compare);
        }

        /// <summary>
        /// Returns a polyline whose path is the same as the rectangle path 
        /// </summary>
        /// <param name="StrokeStep">Ignored. This class is not a derivative of esgPather2D</param>
        /// <returns></returns>
        public esgPolyline GetPolyline(float StrokeStep = 1)
        {
            // The four corners are given once with no closing point, so the result is an open path
            // of three segments.
            esgPoint[] EsgPoints = new esgPoint[] 
            {
                this.TopLeft,
                this.TopRight,
                this.BottomRight,
                this.BottomLeft
            };
            
            esgPolyline Polyline = new esgPolyline(EsgPoints);
            return Polyline;
        }

        /// <summary>
        /// Returns a polygon whose path is the same as the rectangle path 
        /// </summary>
        /// <param name="StrokeStep">Ignored. This class is not a derivative of esgPather2D</param>
        /// <returns></returns>

        public esgPolygon GetPolygon(float StrokeStep = 1)
        {
            // TopLeft is repeated at the end so the polygon's point list closes the loop itself;
            // only the fill brush is copied, not the line style.
            esgPoint[] EsgPoints = new esgPoint[] 
            {
                this.TopLeft,
                this.TopRight,
                this.BottomRight,
                this.BottomLeft,
                this.TopLeft
            
            };
            
            esgPolygon Polygon = new esgPolygon(EsgPoints);
            Polygon.FillStyle = this.FillStyle; //create a polygon with same brush as this rectangle
            return Polygon;
        }

        #endregion



    }

}
