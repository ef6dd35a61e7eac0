namespace MiraRa {
using System;
using System.ComponentModel;
using System.Xml;
using SYTAREX.Services;
using SYTAREX.UI;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Text;
using System.Runtime.Versioning;

public class esgArc3pt : esgLine , IDXF , IGeometryFill{

    public ArcDirections ArcDirection = ArcDirections.Clockwise;
    public ArcFillMode FillMode;

    public enum ArcFillMode {
        Cord = 0,
        Radius = 1,
    }

    private double _Height;

    public esgArc3pt() { }
    public esgArc3pt( Color Color , float Weight, double StartX , double StartY , double EndX , double EndY  , double Height ) : base ( Color , Weight , StartX , StartY, EndX,EndY){ _Height = Height; }
    public esgArc3pt( double StartX , double StartY , double EndX , double EndY , double Height ) : base ( StartX , StartY  , EndX,EndY ){ _Height = Height; }
    public esgArc3pt(esgPoint Start , esgPoint End, double Height ) : base (Start , End , GeometryCategories.None ){ _Height = Height; }
    public esgArc3pt(Color Color , float Weight , esgPoint Start , esgPoint End , double Height ) : base ( Color , Weight , Start , End ){ _Height = Height; }
    /// <summary>
    /// The base constructor sets Start and End first, because handle 2 measures the height from the
    /// chord midpoint and picks the direction by the side of the chord.
    /// </summary>
    public esgArc3pt(Color Color , float Weight , esgPoint Start , esgPoint End , esgPoint Arc ): base ( Color , Weight , Start , End ){ MoveHandleTo( null , Arc , 2 ); }
    public esgArc3pt(esgPoint Start , esgPoint End , esgPoint Arc ) : base (Start , End , GeometryCategories.None ){ MoveHandleTo( null , Arc , 2 ); }
    public esgArc3pt(esgPoint CircleCenter , double radius , double angle1 , double angle2 ) {
        // Start takes angle2 and End takes angle1. The Radius setter then derives the height from
        // the resulting chord, so both points must be set before it.
        Start = CircleCenter.Project(radius,angle2);
        End = CircleCenter.Project(radius , angle1);
        Radius = radius;
        ArcDirection = ArcDirections.Clockwise;
    }

    public override void Draw(RenderSurface Surface, Graphics dc){
    
        // SPECIAL CASE 3: If height is 0, then it's not an arc at all, just draw a line
        if( _Height == 0 ) {
            dc.DrawLine( LineStyle , Surface.TransWorldToView( Start ) , Surface.TransWorldToView( End ) );
            return;
        }

        // Turn the center into view coordinates, then translate the radius to view space
        // Project to the start and end angels and turn into view coordinates
        esgPoint CircleCenter = CenterCircle;
        double SweepAngle = Sweep;
        double StartAngle;
        // GDI+ always sweeps one way. For a clockwise arc, drawing begins at Start; otherwise it
        // begins at End, so the same positive sweep covers the arc.
        if( ArcDirection == ArcDirections.Clockwise) {
            StartAngle = CircleCenter.Angle( Start );
        }
        else {
            StartAngle = CircleCenter.Angle( End );
        }

        CircleCenter = (esgPoint)Surface.TransWorldToView( CircleCenter );
        double Rad = Surface.TransWorldToView( Radius );
        Rad = Surface.TransWorldToView( CenterCircle.Distance( Start ) );
        RectangleF rect = new RectangleF( (float)( CircleCenter.X - Rad ) , (float)( CircleCenter.Y - Rad ) , (float)( Rad * 2 ) , (float)( Rad * 2) );

        // Fix GDI+ Errors
        if( SweepAngle < (float)360 && rect.Width > 0 && rect.Height > 0) {
            // World angles run counterclockwise and GDI+ angles run clockwise in screen space, so
            // the start is mirrored. The result is always in 0..360.
            StartAngle = (float)esgMath.FixAngle( 360.0 - StartAngle );

            if( _Hilighted == true )
                dc.DrawArc( HilightPen , rect, (float)StartAngle, (float)SweepAngle );
            dc.DrawArc( GetDrawLineStyle( Surface ), rect, (float)StartAngle, (float)SweepAngle );
            if( FillStyle != null ) {
                // Get the start and end points in view coordinates
                esgPoint StartView = (esgPoint)Surface.TransWorldToView( Start );
                esgPoint EndView = (esgPoint)Surface.TransWorldToView( End );
                GraphicsPath ArcPath = new GraphicsPath();
                ArcPath.AddArc( rect , (float)StartAngle , (float)SweepAngle );
                // Cord closes the fill with the chord, giving a segment. Radius closes it through
                // the circle center, giving a pie slice.
                if( FillMode == ArcFillMode.Cord )
                    ArcPath.AddLine( (Point)EndView , (Point)StartView );
                else {
                    ArcPath.AddLine( (Point)EndView , (Point)CircleCenter );
                    ArcPath.AddLine( (Point)CircleCenter , (Point)StartView );
                }
                dc.FillPath( GetDrawFillStyle( Surface ) , ArcPath );
            }
        }

    }

    #region Properties
    
    [Category( "Geometry" ) ]
    public double Height {
        get { return _Height; }
        set {_Height = value; base.Invalidate();}
    }

    // The sweep in degrees of the arc
    [Category( "Geometry" ) ]
    public virtual double Sweep {
        get {
            esgPoint CircleCenter = CenterCircle;
            double dStartAngle = CircleCenter.Angle( Start );
            double dEndAngle = CircleCenter.Angle( End );
            double dAngle;
            // Clockwise runs from Start down to End. When End's angle is larger, the sweep wraps
            // through 0. For example, Start 30 and End 300 give 30 + 60 = 90 degrees.
            if( ArcDirection == ArcDirections.Clockwise) {
                if( dEndAngle > dStartAngle )
                    dAngle = dStartAngle + ( 360 - dEndAngle ) ;
                else
                    dAngle = dStartAngle  - dEndAngle;
            }
            else {
                if( dStartAngle > dEndAngle )
                    dAngle = dEndAngle + ( 360 - dStartAngle );
                else
                    dAngle = dEndAngle  - dStartAngle;
            }
            return dAngle;
        }
    }

    // Center of the circle described by this arc
    [Category( "Geometry" ) ]
    public esgPoint CenterCircle {
        get {
            // The circle center lies on the chord's perpendicular bisector, R - H from the chord
            // midpoint, on the side opposite the arc point (-90 here against +90 in CenterArc).
            // For a half circle R - H = 0, so the center is the chord midpoint.
            return Center.Project( Radius - _Height , Angle - ((int)ArcDirection)*90);
        }
        
    }

    // Calculate the center point of the arc
    [Category( "Geometry" ) ]
    public esgPoint CenterArc {
        get {
            esgPoint Result = Center.Project( _Height , Angle +( (int)ArcDirection )*90 );
            Result.PointType = PointTypes.Arc;
            return Result;
        }
        set {
            _Height = Center.Distance( value );
            Invalidate();
        }
    }

    // Calculate the radius of the arc
    // R = (L^2+4H^2)/8H
    [Category( "Geometry" ) ]
    public double Radius {
        get {
            // Chord-sagitta relation: chord L and height H give R = (L² + 4H²) / 8H. For L = 10
            // and H = 5 that is (100 + 100) / 40 = 5, a half circle. A height of 0 divides by
            // zero, which is why Draw checks for zero height before it uses the radius.
            double d = (Math.Pow( Length , 2 ) + 4 * Math.Pow(_Height , 2)) / ( 8 * _Height );
            return d;
        }
        set {
            // A circle smaller than half the chord cannot pass through both ends, and the square
            // root below would be of a negative number. Clamping keeps the height at most R, so
            // the result is at most a half circle.
            if( value < Length/2 )
                value = Length/2;
            //H = R - 1/2sqrt( 4R^2 - Chord^2)
            _Height = (value - .5 * Math.Pow( 4 * Math.Pow( value , 2 ) - Math.Pow( CordLength , 2 ), .5 ) );
            base.Invalidate();
        }
    }

    [Category( "Geometry" ) ]
    public double StartAngle {
        get { return CenterCircle.Angle( Start ); }
        set {
            double Length = CenterCircle.Distance( Start );
            Start = CenterCircle.Project( Length , value );
            // Moving Start changes the chord, so the height is recomputed from the old radius. The
            // circle center can move as a result.
            Radius = Length;
            Invalidate();
        }
    }

    [Category( "Geometry" ) ]
    public double EndAngle {
        get { return CenterCircle.Angle( End ); }
        set {
            double Length = CenterCircle.Distance( End );
            End = CenterCircle.Project( Length , value) ;
            Radius = Length;
            Invalidate();
        }
    }

    // Useful for the radius calculation! Same as the line lentgh
    [Category( "Geometry" ) ]
    public double CordLength {
        get {return base.Length; }
    }

    // Calculate the Arc length
    [Category( "Geometry" ) ]
    public double ArcLength {
        // Central angle = 4 * atan(2H / L), so length = 4R * atan(2H / L). For L = 10 and H = 5: 4
        // * 5 * (π/4) = 5π, half of a radius-5 circle.
        get { return Math.Atan( _Height / (Length/2) ) * 2 * Radius * 2; }
    }

    public override string GeometryTypeName {
        get { return "Arc3pt"; }
    }

    public override Bitmap GeometryGlyph {
        get { return MiraRa.Properties.Resources.GeometryArc; }
    }
    #endregion

    #region Private methods
    private void ArcInfo( out esgPoint ptCenter, out double Radius, out double AngleStart, out double AngleEnd, out double Sweep) {
        Radius = (Length * Length + 4 * (_Height * _Height)) / (8 * _Height);
        ptCenter = esgMath.OffsetDistanceDegrees( Center, Radius - _Height, Angle - ( ( int )ArcDirection ) * 90);
        AngleStart = ptCenter.Angle( Start );
        AngleEnd = ptCenter.Angle( End );
        if( ArcDirection == ArcDirections.Clockwise) {
            if( AngleEnd > AngleStart )
                Sweep = AngleStart + ( 360 - AngleEnd ) ;
            else
                Sweep = AngleStart - AngleEnd;
        }
        else {
            if( AngleStart > AngleEnd )
                Sweep = AngleEnd + ( 360 - AngleStart );
            else
                Sweep = AngleEnd - AngleStart;
        }
    }
    #endregion

    #region esgGraphic overrides

    // Bounding box is all the points

    public override esgPoint[] BoundingPoints() {
        return new esgPoint[] { Start , End , CenterArc };
    }

    public override string ToString() {
        return string.Format( "[{0} -> {1}  H:{2}  D:{3}" , Start , End , _Height , ArcDirection );
    }

    public bool Intersect( esgLine TheLine , ref esgPoint IntersectPoint, ref esgPoint IntersectPoint2 ) {
        esgPoint ptCenter , ptIntercept1 , ptIntercept2;
        ptCenter = new esgPoint();
        double Radius = 0 , AngleStart = 0 , AngleEnd = 0 , Sweep = 0;
        // Get information we need to test ok the arc/line combo
        ArcInfo( out ptCenter , out Radius , out AngleStart , out AngleEnd , out Sweep );
        // See if the line intersects the arc circle
        if( IntersectCandidates( TheLine ,  out ptIntercept1 , out ptIntercept2 ) == true) {
            double d1 = esgMath.Distance(TheLine.Start , ptIntercept1 );
            double d2 = esgMath.Distance(TheLine.Start , ptIntercept2 );
            double Angle1 = esgMath.Angle( ptCenter , ptIntercept1 );
            if( (AngleOnSweep( Angle1 , AngleStart , Sweep) && TheLine.OnSegment( ref ptIntercept1 , .1f )) == false )
                ptIntercept1.Invalidate();
            if( (AngleOnSweep( esgMath.Angle( ptCenter , ptIntercept2 ) , AngleStart , Sweep) && TheLine.OnSegment( ref ptIntercept2 , .1f )) == false )
                ptIntercept2.Invalidate();
            if( ptIntercept1.IsValid == false && ptIntercept2.IsValid == false)
                return false;
            // The valid point nearest the line's Start goes first. When only one is valid it still
            // comes first, with the invalid one second.
            if( ptIntercept1.IsValid == true && d1 < d2 ) {
                IntersectPoint = ptIntercept1;
                IntersectPoint2 = ptIntercept2;
            } else if( ptIntercept2.IsValid == true) {
                IntersectPoint = ptIntercept2;
                IntersectPoint2 = ptIntercept1;
            }
            else {
                IntersectPoint = ptIntercept1;
                IntersectPoint2 = ptIntercept2;
            }
            return true;
        }
        return false;
    }

    public esgLine AngleCord( esgPoint Intersect ) {
        // Intersect is the intersection of anoutside arc and inside arc
        // First find the angle from the center of the arc to the point
        double AngleSpoke = esgMath.Angle( CenterCircle , Intersect );
        double Rad = Radius;
        // Now project the points on the circle that intersect the spoke to define the cord
        return new esgLine( Intersect.Project( Rad , AngleSpoke + 90 ), Intersect.Project( Rad , AngleSpoke - 90 ) , GeometryCategories.None );
    }

    public double Distance( esgPoint RefPoint) {
        if( OnArc( ref RefPoint ) == false )
            throw new Exception("Attemping to get distance to point not on arc");
        // The distance is measured from StartAngle without wrapping, and the absolute value drops
        // the turning sense.
        double Angle = StartAngle - CenterCircle.Angle( RefPoint );
        return Math.Abs( Radius * esgMath.Radians( Angle ) );
    }

    public esgPoint PointAlongArc( double Distance ) {
        double Angle = esgMath.Degrees( Distance / Radius );
        // Walks toward End by comparing raw angles, not ArcDirection.
        if( StartAngle < EndAngle)
            return CenterCircle.Project( Radius , StartAngle + Angle );
        else
            return CenterCircle.Project( Radius , StartAngle - Angle );
    }

    public bool OnArc( ref esgPoint ThePoint ) {
        esgPoint ptCenter;
        double Radius = 0, AngleStart = 0 , AngleEnd = 0 , Sweep = 0;
        ArcInfo( out ptCenter , out Radius , out AngleStart , out AngleEnd , out Sweep );
        // The distances must match exactly, so a point must sit on the circle to the last bit. Use
        // SnapNearest for tolerance tests.
        return AngleOnSweep( esgMath.Angle(ptCenter , ThePoint ) , AngleStart , Sweep) && ptCenter.Distance( Start ) == ptCenter.Distance( ThePoint );
    }

    public void BreakAtDistance( double Distance , out esgArc3pt Arc1 , out esgArc3pt Arc2 ) {
        esgPoint ptSplit = PointAlongArc( Distance );    // This is the split point!
        esgPoint ptMiddleArc1 = PointAlongArc( Distance / 2 );
        // The midpoint of the second piece lies halfway between the split and the far end, so each
        // new arc is rebuilt through its own middle point.
        esgPoint ptMiddleArc2 = PointAlongArc( ((ArcLength - Distance)/2) + Distance );
        Arc1 = new esgArc3pt( Start , ptSplit , ptMiddleArc1 );
        Arc2 = new esgArc3pt( ptSplit , End , ptMiddleArc2 );
    }

    public esgLine LineGeometry {
        get { 
            esgLine NewLine = new esgLine( Start , End , GeometryCategories.None );
            NewLine.Reflective = Reflective;
            NewLine.Hide3D = true;
            return NewLine;
        }
    }
    
    /// <summary>
    /// Mirroring reverses the turning sense, so swapping Start and End keeps the stored
    /// ArcDirection describing the same shape.
    /// </summary>
    public override void FlipH( esgPoint Center ) {
        // Reflect the values
        Start.X = Center.X + (Center.X - Start.X);
        End.X = Center.X + (Center.X - End.X);
        // Switch the points around to maintain direction
        esgPoint Temp = Start;
        Start = End;
        End = Temp;
        Invalidate();
    }
    
    public override void FlipV( esgPoint Center ) {
        // Reflect the values
        Start.Y = Center.Y + (Center.Y - Start.Y);
        End.Y = Center.Y + (Center.Y - End.Y);
        // Switch the points around to maintain direction
        esgPoint Temp = Start;
        Start = End;
        End = Temp;
        base.Invalidate();
    }

    public override esgPolyline Polyline() {
        // Samples every 0.5 degrees from Start in the arc's direction, with the center on the
        // same side as CenterCircle. The exact End point is appended after the loop.
        double AngleStep = 0.5;

        esgLine TheLine = new esgLine( Start , End , GeometryCategories.None );
        esgPoint ptCenter = TheLine.Center;
        double Radius = (Math.Pow( TheLine.Length , 2 ) + 4 * Math.Pow(_Height , 2)) / ( 8 * _Height );
        esgPoint ptCircleCenter = esgMath.OffsetDistanceDegrees(  ptCenter , Radius - _Height , TheLine.Angle - ( ( int )ArcDirection ) * 90  );
        double Step = ArcDirection == ArcDirections.Clockwise ? AngleStep : -AngleStep;

        esgPolyline Poly = new esgPolyline( Start );
        Poly.LineStyle = Pens.LightBlue;

        double AngleStart = esgMath.Angle( ptCircleCenter , Start );
        double AngleEnd = esgMath.Angle( ptCircleCenter, End );
        double Angle = esgMath.Angle( ptCircleCenter , Start );

        double Sweep;
        if( ArcDirection == ArcDirections.Clockwise ) {
            if( AngleStart > AngleEnd )
                Sweep = AngleStart - AngleEnd;
            else
                Sweep = AngleStart + ( 360 - AngleEnd );
        }
        else {
            if( AngleEnd > AngleStart )
                Sweep = AngleEnd - AngleStart;
            else
                Sweep = AngleEnd + ( 360 - AngleStart );
        }
        // The start and end points are already there, just add the ones in between

        Angle += Step;     // Sweep the angles along the arc split up
        while( Sweep > 0) {
            Angle -= Step;
            Sweep -= AngleStep;
            Poly.Points.Add( ptCircleCenter.Project( Radius , Angle ) );
        }
        Poly.Points.Add( ptCircleCenter.Project( Radius , AngleEnd ) );
        return Poly;
    }

    public override esgLine[] Lines() {
        return Polyline().Lines();
    }
    public override void Scale( esgPoint RefPoint , double ScaleX , double ScaleY ) {
        // CenterArc is derived from the current Start and End, and setting it reads the chord
        // midpoint. It must therefore be rescaled before the endpoints move. Only the height
        // changes here, not the direction.
        esgPoint NewPoint = CenterArc;
        NewPoint.Scale( Center , ScaleX , ScaleY );
        CenterArc = NewPoint;
        Start.Scale( RefPoint , ScaleX , ScaleY );
        End.Scale( RefPoint , ScaleX , ScaleY );
    }
    
    public void SplitArcCenter( out esgArc3pt Arc1 , out esgArc3pt Arc2 ) {
        // Both halves start at half the height, then get the original radius so they lie on the
        // same circle. Copy then copies this arc's height, direction and fill mode into each half.
        if( ArcDirection == ArcDirections.Clockwise ) {
            Arc1 = new esgArc3pt( Start , CenterArc , _Height/2 );
            Arc1.Radius = Radius;
            ( (esgGraphic)Arc1 ).Copy( this );
            Arc2 = new esgArc3pt( CenterArc , End , _Height/2 );
            Arc2.Radius = Radius;
            ( (esgGraphic)Arc2 ).Copy( this );
        }
        else {
            Arc1 = new esgArc3pt( Start , CenterArc , _Height/2 );
            Arc1.ArcDirection = ArcDirection;
            Arc1.Radius = Radius;
            ( (esgGraphic)Arc1 ).Copy( this );
            Arc2 = new esgArc3pt( CenterArc , End , _Height/2 );
            Arc2.ArcDirection = ArcDirection;
            Arc2.Radius = Radius;
            ( (esgGraphic)Arc2 ).Copy( this );
        }
    }

    #endregion


    #region Interactive handles component

    public override int HandleCount {
        get {
            return 3;
        }
    }
    public override esgPoint GetHandle(int handleNumber , double Scale) {
        if( handleNumber == 1) {
            return Start;
        } else if( handleNumber == 2 ) {
            // Same as CenterArc: the midpoint of the bulge, on the +90 side for the current
            // direction.
            esgPoint ptResult = Center.Project( _Height , Angle +( (int)ArcDirection )*90 );
            ptResult.PointType = PointTypes.Arc;
            return ptResult;
        }
        else {
            return End;
        }
    }

    public override Cursor GetHandleCursor(int handleNumber) {
        switch (handleNumber) {
            case 1: case 2: case 3:
            return Cursors.SizeAll;
            default: 
            return Cursors.Default;
        }
    }

    public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber) {
        esgLine Cord = new esgLine( Start , End , GeometryCategories.None );
        if( handleNumber == 1) {
            Start = point;
        } else if( handleNumber == 2 ) {
            // The height is the plain distance from the chord midpoint, not the distance along the
            // perpendicular, so a point off the bisector still only sets the bulge size. The side
            // of the chord decides the direction.
            _Height = esgMath.Distance( Cord.Center , point );
            if( PointOnSide( point ) == LineSides.Left)
                ArcDirection = ArcDirections.CounterClockwise;
            else
                ArcDirection = ArcDirections.Clockwise;
        }
        else {
            End = point;
        }
        base.Invalidate();
    }

    public override void Move (double deltaX, double deltaY, RenderSurface surface )  {
        Start.X += deltaX;
        Start.Y += deltaY;
        End.X += deltaX;
        End.Y += deltaY;
        Invalidate();
    }

    // Called by the base class to draw the 3 point arc, which is different from a 2pt arc 'radius' and 'center' style
    protected internal override void CreateInteractiveRegion(RenderSurface Surface ) {
        AreaPath = new GraphicsPath();
        AddArcToAreaPath( Surface , AreaPath, this );
        // This is a trick to always get the arc to select
        // we cannot select it without shift if it is filled
        if( FillStyle == null)
            try {AreaPath.Widen( esgGraphic.AreaPen );}catch{}
        AreaRegion = new Region( AreaPath );
    }

    // This is the code that adds the arc to the area path. Much of this is from the draw direrctive
    public static void AddArcToAreaPath( RenderSurface Surface , GraphicsPath Path , esgArc3pt Arc ) {
        // Get the Circle coordinates
        esgPoint CircleCenter = Arc.CenterCircle;
        double SweepAngle = Arc.Sweep;
        double StartAngle = CircleCenter.Angle( Arc.Start );
        if( Arc.ArcDirection == ArcDirections.Clockwise) {
            // The negation here and the one in AddArc cancel for clockwise arcs, so the net GDI+
            // sweep is positive for clockwise and negative for counterclockwise.
            SweepAngle = -SweepAngle;
        }

        CircleCenter = (esgPoint)Surface.TransWorldToView( CircleCenter );
        double Rad = Surface.TransWorldToView( Arc.Radius );
        RectangleF rect = new RectangleF( (float)( CircleCenter.X - Rad ) , (float)( CircleCenter.Y - Rad ) , (float)( Rad * 2 ) , (float)( Rad * 2) );
        // Fix GDI+ Errors
        if( SweepAngle < (float)360 && rect.Width > 0 && rect.Height > 0) {
            StartAngle = esgMath.FixAngle( 360.0 - StartAngle );
            Path.AddArc( rect , (float)StartAngle , -(float)SweepAngle );
        }
    }

    #endregion

    #region esgGraphic ICloneable Members

    // Make a new copy of the object without linked lists
    public esgArc3pt CloneGeometry() {
        // Copies geometry, Reflective and direction only. Fill mode, style and other base data are
        // not carried over.
        esgArc3pt NewArc = new esgArc3pt( Start , End , _Height ) {
            Reflective = Reflective,
            ArcDirection = ArcDirection
        };
        return NewArc;
    }

    // Make a deep copy of the object
    // Ufortunately because we are a ICloneable, swe cannot have Clone take any parameters.
    // We ddo however, have a private copy method that we can use to simultae a Copy Constructor
    public override esgGraphic Clone() {
        // Copy copies the arc fields and then the base fields, so the clone gets height, direction
        // and fill mode as well as everything esgLine copies.
        esgArc3pt tempObject = new esgArc3pt();
        tempObject.Copy( this );        
        return tempObject;
    }
    
    public void Copy( esgArc3pt Source ) {
        _Height = Source._Height;
        ArcDirection = Source.ArcDirection;
        FillMode = Source.FillMode;
        base.Copy (Source);
    }

    #endregion

    #region I/O

    // Save the specific geometric information
    public override void XMLNodeSave(XmlElement Node) {

        base.XMLNodeSave( Node);
        Node.AddAttribute( "Height" , _Height );
        Node.AddAttribute( "ArcDirection" , ( int )ArcDirection );
        // CenterCircle is written only for outside readers. Loading ignores it and derives the
        // center again from Start, End, Height and direction.
        Node.AddAttribute( "CenterCircle" , CenterCircle.XMLString );
    }

    public override void XMLNodeLoad(XmlElement Node) {
        base.XMLNodeLoad( Node );
        _Height = Node.GetAttributeDouble("Height" , 0 );
        ArcDirection = ( ArcDirections )Node.GetAttributeInt( "ArcDirection" , 0 );
        // Files without a direction load as dwNone (0) and are treated as clockwise.
        if( ArcDirection == ArcDirections.dwNone)    // offer backward compatibility
            ArcDirection = ArcDirections.Clockwise;
    }

    // Export to AutoCAD format
    public override void DxfExport(StringBuilder Buffer) {
        Buffer.AppendLine("0");
        Buffer.AppendLine("ARC");
        Buffer.AppendLine( DXF.DatabaseHandle() );
        Buffer.AppendLine("8");
        Buffer.AppendLine("0");
        // Group 8 with value 0 places the arc on layer "0". The center comes next, then group 40
        // for the radius.
        Buffer.AppendLine( DXF.ExportPoint( 0 , CenterCircle ) );
        Buffer.AppendLine("40");
        Buffer.AppendLine( Radius.ToString(System.Globalization.CultureInfo.InvariantCulture) );
        // DXF arcs always run counterclockwise from angle 50 to angle 51, so a clockwise arc is
        // written with End as its start angle.
        if( ArcDirection == ArcDirections.Clockwise) {
            Buffer.AppendLine("50");
            Buffer.AppendLine( CenterCircle.Angle( End ).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Buffer.AppendLine("51");
            Buffer.AppendLine( CenterCircle.Angle( Start ).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        else {
            Buffer.AppendLine("50");
            Buffer.AppendLine( CenterCircle.Angle( Start ).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Buffer.AppendLine("51");
            Buffer.AppendLine( CenterCircle.Angle( End ).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }
    #endregion

    #region Snap methods
    // The middle (arc) point
    public override bool SnapMiddle(esgPoint PointRef , double Tolerance , out esgPoint PointSnap ) {
        PointSnap = esgPoint.EmptyPoint;
        esgPoint TestPoint = CenterArc;
        if( TestPoint.Distance( PointRef) <= Tolerance) {
            PointSnap = TestPoint;
            return true;
        }
        return false;
    }

    // The middle and end angle points
    public override bool SnapNearest( esgPoint PointRef , double Tolerance , out esgPoint PointSnap ) {
        PointSnap = esgPoint.EmptyPoint;
        esgPoint ptCenter;
        double Radius=0 , AngleStart=0 , AngleEnd=0 , Sweep=0;
        ArcInfo( out ptCenter , out Radius , out AngleStart , out AngleEnd , out Sweep );
        double Angle =  ptCenter.Angle( PointRef );
        // Matches points within Tolerance of the circle radius, not only exact ones, and projects
        // the snap onto the circle at the same angle.
        if( AngleOnSweep( Angle , AngleStart , Sweep ) && Math.Abs(Radius - ptCenter.Distance( PointRef)  ) <= Tolerance ) {
            PointSnap = ptCenter.Project( Radius , Angle );
            return true;
        }
        return false;
    }
    #endregion

    #region Private
    //
    // Neither arc3pt nor line provide intersection algorithims that are better than the other
    // The differences arise depending on the unique geometric configurations of the arc and linei
    // risking the situation of having to do 2 algorithim passes, we make our intersect method
    // return all the locations on the circle where a line could intersect the arc. The line
    // and arc being tested both have OnSegment and OnArc methods (lines do not have OnArc)
    // that can prevent an arc from returning an intersection if it equals a point on the circle
    // directly but does not actually lie on the arc..
    //
    // Example point intercepts cand, 1 = outside, 2= inside
    // x = point on the circle returned in array PointCandidates
    // O = arc path
    // A = point of intersection
    //  
    //          +
    //            +O
    //    x     +   @+  @@x     Line
    //         +    x+O @    +        1
    //  -------@+------0------+-------------
    //       @ +O     x+ x   O+    @     2
    //        @@   0000       + @
    //      + O  x+   +      
    public bool IntersectCandidates( esgLine TheLine , out esgPoint ptIntercept1, out esgPoint ptIntercept2 ) {

        ptIntercept1 = new esgPoint();
        ptIntercept2 = new esgPoint();

        double Radius = (Math.Pow( Length , 2 ) + 4 * Math.Pow(_Height , 2)) / ( 8 * _Height );
        esgPoint ptCircleCenter = esgMath.OffsetDistanceDegrees(  Center , Radius - _Height , Angle - ( ( int )ArcDirection ) * 90  );

        // Rounding to 6 decimals makes nearly vertical lines give an exact zero denominator, so
        // Slope becomes infinity and the vertical branch below handles them.
        double Slope = ( Math.Round(TheLine.End.Y , 6) - Math.Round(TheLine.Start.Y , 6) ) / ( Math.Round(TheLine.End.X , 6) - Math.Round(TheLine.Start.X , 6) );
        double Yintercept = TheLine.Start.Y - Slope * TheLine.Start.X;
        //These calculations are based on the following insight. Suppose the intersection points are a and b. Then the distance between these points is (a - b) * (a - b). This is also the distance between (X1, Y1) and (X2, Y2), so we know that:

        //(a - b)*(a - b) = (X1 - X2)*(X1 - X2) + (Y1 - Y2)*(Y1 - Y2)

        //Now, by definition, the two points lie on the line, so we know that Y1 = slope * X1 + yIntecept and Y2 = slope * X2 + yIntercept.

        //If we plug those into the first equation, expand, and rewrite in terms of X1 and X2, we get:

        //(a - b)*(a - b) = (1 + slope * slope) * (X1 - X2)*(X1 - X2)

        //We also know that both intersection points (a, Y1) and (a, Y2) are on the circle. Applying the circle's equation to the first point gives us:

        //(a - cx)*(a - cx) + (Y1 - cy)*(Y1 - cy) = cr*cr

        //Replacing Y1 with the line's equation:

        //(a - cx)*(a - cx) + (slope * a + yIntercept - cy)*(slope * a + yIntercept - cy) = cr*cr

        //Expanding:

        //a*a - 2*a*cx + cx*cx + slope*slope*a*a + 2*slope*a*yIntercept - 2*slope*a*cy - 2*a*cy + cy*cy + cr*cr = cr*cr

        //Rewriting in terms of a:

        //(1 + slope*slope) * a*a + 2*(slope*(yIntercept - cy) - cx) * a + cx*cx + (yIntercept - cy)*(yIntercept - cy) - cr*cr = 0

        //Solving for a using the quadratic equation:
        //Get the coefficients of a*a + b*a + c = 0
        double A = (1 + Slope * Slope);
        double B = -2*ptCircleCenter.X + Slope*((Yintercept - ptCircleCenter.Y)*2);
        double C = Math.Pow(ptCircleCenter.X,2) + Math.Pow(Yintercept - ptCircleCenter.Y,2) - Math.Pow(Radius,2);
        // tEST SQRT(b^2-4*a*c)
        double D = Math.Sqrt(Math.Pow(B,2)-4*A*C);

        // For a vertical line x = Start.X, the quadratic is solved in y instead. Tangency still
        // returns two equal points here, while the sloped branch below rejects D = 0.
        if( double.IsInfinity(Slope) ) {
            A = 1;
            B = 2 * ptCircleCenter.Y;
            C = Math.Pow(TheLine.Start.X , 2) + TheLine.Start.X * -ptCircleCenter.X * 2 + Math.Pow(-ptCircleCenter.X , 2 ) + Math.Pow(-ptCircleCenter.Y , 2 ) - Math.Pow(Radius,2);
            D = Math.Sqrt(Math.Pow(B,2)-4*A*C);
            ptIntercept1.X = TheLine.Start.X;
            ptIntercept1.Y = -(-B + D ) / (2*A);
            if( double.IsNaN( ptIntercept1.Y ) == true)
                return false;
            ptIntercept2.X = TheLine.Start.X;
            ptIntercept2.Y = -(-B - D ) / (2*A);
            return true;
        }

        // A negative discriminant (NaN) means the line misses the circle, and zero means it only
        // touches it. Both count as no intersection.
        if( double.IsNaN( D ) == true || D <= 0 )
            return false;

        // The first and second intercept found
        ptIntercept1.X = (-B - D) / (2*A);
        ptIntercept1.Y = Slope * ptIntercept1.X + Yintercept;
        ptIntercept2.X = (-B + D) / (2*A);
        ptIntercept2.Y = Slope * ptIntercept2.X + Yintercept;
        return true;
     }

    private bool AngleOnSweep( double TheAngle , double SweepStart , double SweepDegrees ) {
        if( ArcDirection == ArcDirections.Clockwise ) {
            // When the sweep passes below 0 degrees, angles near 360 after wrapping also count.
            // For example, start 20 with sweep 50 accepts 0..20 and anything above 330.
            if( SweepStart - SweepDegrees < 0 )
                return TheAngle <= SweepStart && TheAngle >= SweepStart - SweepDegrees || TheAngle > esgMath.FixAngle( SweepStart - SweepDegrees );
            return TheAngle <= SweepStart && TheAngle >= SweepStart - SweepDegrees;
    }else {
            // This mirrors the clockwise case. For example, start 340 with sweep 50 accepts
            // 340..360 and anything below 30.
            if( SweepStart + SweepDegrees > 360 )
                return TheAngle >= SweepStart && TheAngle <= SweepStart + SweepDegrees || TheAngle < esgMath.FixAngle( SweepStart + SweepDegrees );
            return TheAngle >= SweepStart && TheAngle <= SweepStart + SweepDegrees;
        }
    }
    #endregion

    #region Override
    public override bool IsGeometryDuplicate( esgGraphic Compare ) {
        if( !(Compare is esgArc3pt))
            return false;
        esgArc3pt TestGraphic = (esgArc3pt)Compare;
        // Compare anything that matters
        return ( Start == TestGraphic.Start &&
                 End == TestGraphic.End &&
                 _Height == TestGraphic._Height &&
                 ArcDirection == TestGraphic.ArcDirection );
    }
    #endregion
}
}
