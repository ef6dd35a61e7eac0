/*
 * Draws and edits an angular dimension: a vertex point (Center), two arms out to Start and End, an
 * arrowed arc between the arms, an optional wedge fill and a degree legend. Sweep, Length,
 * ArcCenter and DimensionCaption measure from Start to End in increasing-angle order. Draw and
 * Readout instead take whichever of the clockwise or counterclockwise sweeps is smaller. Handle
 * edits keep both arms the same length by re-projecting the other arm along its own angle. Draw
 * records the chosen arc direction in a field that IsGeometryDuplicate later compares, and XML
 * save and load round-trip the text and line settings with matching defaults.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MiraRa.Properties;
using System.Xml;
using SYTAREX.Services;


namespace MiraRa
{
	public class esgAngle : esgLine, IGeometryText, IDimensionCaption, IEditableText
    {
         /// <summary>
         /// Written only in Draw, with the direction of the smaller sweep. IsGeometryDuplicate
         /// reads it, so before the first draw it holds Clockwise.
         /// </summary>
         private ArcDirections _arcDirection = ArcDirections.Clockwise;
         protected System.Drawing.Color _TextColor = System.Drawing.Color.Green;
         /// <summary>
         /// Multiplier for the legend font size; Draw combines it with the surface scale factor and
         /// the surface text scale.
         /// </summary>
         protected float _TextScale = 3;
         public TextAlignmentEnum Alignment = TextAlignmentEnum.CC;
         public string _Text = "";
         /// <summary>
         /// Scales the arrowheads on the arc in Draw; at 1 they are 0.8 times the surface scale
         /// factor.
         /// </summary>
         private float _LineScale = 1;
         private string _strLegendId = "";
         /// <summary>
         /// When true, Draw always writes the legend horizontally instead of along the bisector.
         /// </summary>
         private bool _TextLevelled = false;
         
         public esgPoint Center;

        //- Constructor ----------------------------------------------------
        public esgAngle() : base()
        {
            LineColor = System.Drawing.Color.Green;
            // Every constructor here excludes the dimension from ray tracing.
            CanRayTrace = false;
        }
        public esgAngle(double StartX, double StartY, double CenterX, double CenterY, double EndX, double EndY)
            : base(StartX,StartY,EndX, EndY)
        {
            // The vertex is built as its own Vertex point; the base constructor receives only the
            // two arm ends.
            Center = new esgPoint(CenterX, CenterY, PointTypes.Vertex);            
            LineColor = System.Drawing.Color.Green;
            CanRayTrace = false;
        }
        //- Constructor (add) ----------------------------------------------

        public esgAngle(esgPoint Start, esgPoint Center, esgPoint End) : base(Start, End)
        {
            this.Center = Center;
            LineColor = System.Drawing.Color.Green;
            CanRayTrace = false;
        }
        //- Cloneing -------------------------------------------------------
        public override esgGraphic Clone()
        {
            esgAngle geoClone = new esgAngle();
            geoClone.Copy(this);
            return geoClone;
       }
        internal void Copy(esgAngle Source)
        {
            base.Copy(Source);
            Center = Source.Center;
            _TextColor = Source._TextColor;
            this.Alignment = Source.Alignment;
            _TextScale = Source._TextScale;                                    
            _Text = Source._Text;
            LineScale = Source.LineScale;
            LegendID = Source.LegendID;
            _TextLevelled = Source._TextLevelled;
        }
        public override void FlipH(esgPoint Center)
        {
            // Mirrors the vertex across the vertical line through the given point before the base
            // flips Start and End; a mirror X of 10 and a vertex X of 4 give 16.
            this.Center.X = Center.X + (Center.X - this.Center.X);
 	        base.FlipH(Center);
        }
        public override void FlipV(esgPoint Center)
        {
            // Mirrors the vertex in Y in the same way; the base then flips the arm ends.
            this.Center.Y = Center.Y + (Center.Y - this.Center.Y);
  	        base.FlipV(Center);      
        }     
        public override esgLine[] Lines()
        {
            // The angle exposes no straight segments, even though it derives from a line.
            return new esgLine[0];
        }
        public void BalanceHandles()
        {
            // Lengthens the shorter arm to match the longer one along its own direction. With
            // Start at 2 and End at 5 from the vertex, Start moves out to 5 and End is left alone.
            double  d1 = Center.Distance(Start);
            double d2 = Center.Distance(End);
            if (d1 < d2)            
                Start = Center.Project(d2, Center.Angle(Start),PointTypes.Vertex);
            else
                End = Center.Project(d1,Center.Angle(End),PointTypes.Vertex);
        }
        public override esgPoint[] BoundingPoints()
        {
            return new esgPoint[] { Start, End, Center };
        }
        //- Geometry Interface -------------------------------------------------

        public override string GeometryTypeName { get{ return "Angle"; } }
        public override Bitmap GeometryGlyph { get {return Resources.GeometriesDrawAngle;} }

        public double  Sweep
        {
            get
            {
                // Angles are in degrees around the vertex. When the start angle is the larger, the
                // sweep wraps through 360: start 350 and end 20 give 30, while start 20 and end
                // 350 give 330.
                double sa = Center.Angle(Start);
                double ea = Center.Angle(End);
                double sweep;
                if (sa > ea)
                    sweep = ea + (360 - sa);
                else
                    sweep = ea - sa;
                return sweep;
            }
        }

        public override double Length
        {
            get
            {
                // Arc length at the Start arm's radius; radius 2 with a 90 degree sweep gives
                // 2π·2·0.25 = π.
                return 2 * Math.PI * Center.Distance(Start) * (Sweep / 360);
            }
        }
        public esgPoint ArcCenter
        {
            get
            {
                double ea = Center.Angle(End);
                // Steps back half the sweep from the end angle to reach the bisector, at the Start
                // arm's radius.
                return Center.Project(Center.Distance(Start), ea - Sweep / 2, PointTypes.Vertex);
            }
        }
        
        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            float fltGlobalScale = (float)Surface.ScaleFactor;
            float fltTextScale = this._TextScale;
            float fltStartRadius = (float)esgMath.Distance(Center, Start);
            float fltEndRadius = (float)esgMath.Distance(Center, End);
            // The arc is drawn at three quarters of the shorter arm, so it stays inside both arms.
            float r = Math.Min(fltStartRadius, fltEndRadius);
            double dblStart = esgMath.Angle(Center, Start);
            double dblEnd = esgMath.Angle(Center, End);
            double x;
            double s = r * 0.75d;
            esgPoint theCenter = (esgPoint)Surface.TransWorldToView(Center);
            esgPoint theStart  = (esgPoint)Surface.TransWorldToView(Start);
            esgPoint theEnd    = (esgPoint)Surface.TransWorldToView(End);
            esgLine base1 = new esgLine(Start,End);       


            double span;
            // Both directions are measured and the smaller wins, so the arc follows the shorter
            // way round. The drawn start angle x is Start's angle for a clockwise arc and End's
            // angle otherwise.
            double swc = esgMath.Sweep(dblStart, dblEnd, ArcDirections.Clockwise);
            double swcc = esgMath.Sweep(dblStart, dblEnd, ArcDirections.CounterClockwise);
            if (swc < swcc)
            {
                span = swc;
                this._arcDirection = ArcDirections.Clockwise;
                x = dblStart;
            }
            else
            {
                span = swcc;
                this._arcDirection = ArcDirections.CounterClockwise;
                x = dblEnd;
            }
            // A sweep this close to a full circle means the arms coincide, so nothing is swept.
            if (span > 359.9d)
                span = 0d;
            //- Paint selection guides -----------------------------------------------
            if (_Hilighted)
            {
                dc.DrawLine(HilightPen, theStart, theCenter);
                dc.DrawLine(HilightPen, theCenter, theEnd);
            }
            dc.DrawLine(LineStyle, theStart, theCenter);
            dc.DrawLine(LineStyle, theCenter, theEnd);
            // Converts the world radius s to pixels to size the square that bounds the arc.
            double R = Surface.TransWorldToView(s);
            System.Drawing.Rectangle rectArc = new System.Drawing.Rectangle();
            rectArc.X = (int)(theCenter.X - R);
            rectArc.Y = (int)(theCenter.Y - R);
            rectArc.Width = (int)(R * 2d);
            rectArc.Height = (int)(R * 2d);
            // DrawArc measures its start angle clockwise from the positive x axis, so the angle is
            // mirrored as 360 minus x and normalized by FixAngle.
            x = esgMath.FixAngle(360 - x);

            //- Start angle measured from the Start Line
            //- Core Angle Drawing
            using (Pen penDraw = (Pen)LineStyle.Clone())
            {
                // Arrowhead size follows the surface scale and LineScale. When the Start–End chord
                // is shorter than one world unit the size is halved so the heads fit a small
                // angle.
                float arrowScale = fltGlobalScale * (float)0.8 * LineScale;
                if (base1.Length < 1)
                    arrowScale = arrowScale / 2;
                // The same open arrow cap goes on both ends of the arc. Only the cloned pen gets
                // the caps; LineStyle does not.
                AdjustableArrowCap cap = new AdjustableArrowCap(arrowScale, arrowScale, false);
                penDraw.CustomStartCap = cap;
                penDraw.CustomEndCap = penDraw.CustomStartCap;
                if (_Hilighted)
                    dc.DrawArc(HilightPen, rectArc, (float)x, (float)span);
                dc.DrawArc(penDraw, rectArc, (float)x, (float)span);

                if (FillStyle != null)
                {
                    // The wedge runs from the vertex out along the Start arm to radius s, round
                    // the arc, and back in along the End arm.
                    esgPoint thePoint2 = (esgPoint)Surface.TransWorldToView(this.Center.Project(s, Center.Angle(Start), PointTypes.Vertex));
                    esgPoint thePoint3 = (esgPoint)Surface.TransWorldToView(this.Center.Project(s, Center.Angle(End), PointTypes.Vertex));
                    GraphicsPath Path = new GraphicsPath();
                    Path.AddLine(theCenter, thePoint2);
                    Path.AddArc(rectArc, (float)x, (float)span);
                    Path.AddLine(thePoint3, theCenter);

                    dc.FillPath(GetDrawFillStyle(Surface), Path);
                }
            }
            //- We create a graphic in memory (text) to handle text display --------------
            //- If text cannot be displayed then text is creted in-line -------------------
            //- The text is level

            //- Legend Processing --------------------------------------------

            string strLegend;
            // Without a legend ID the label is the drawn span to one decimal; a span of 37.5
            // becomes "37.5°".
            if (LegendID.Length == 0)
                strLegend = string.Format("{0:0.0}°", span);
            else
                strLegend = LegendID;

            bool blnText = true;
            System.Drawing.Font theFont = new System.Drawing.Font("Arial Unicode MS", fltGlobalScale * fltTextScale * Surface.TextScale, System.Drawing.GraphicsUnit.Pixel);
            System.Drawing.SizeF theSize = dc.MeasureString(strLegend, theFont);
            theFont.Dispose();
            // The legend goes along the bisector only if its pixel height fits within the chord's
            // view length less half a world unit. A 40 px chord, 10 px for 0.5 units and 35 px of
            // text fall back to level text.
            double h1 = Surface.TransWorldToView(base1).Length;
            double h2 = Surface.TransWorldToView(0.5);
            if (theSize.Height > (h1 - h2))
                blnText = false;

            if (blnText &&  !_TextLevelled)
            {
                //- Align the Angle text to the angle bisector ------------------
                esgLine Temp = new esgLine(this.Center, base1.Center);
                // Places the text a quarter unit beyond the arc radius, on the line from the
                // vertex toward the chord midpoint.
                Temp.Length = s + 0.25;

                esgText tempText = new esgText(Temp.End, strLegend, _TextColor, TextAlignmentEnum.CL, Temp.Angle, fltTextScale);
                // Text pointing left would read upside down, so it is turned 180 degrees and
                // right-aligned to keep it outside the arc.
                if (Temp.Angle > 90 && Temp.Angle < 270)
                {
                    tempText.Alignment = TextAlignmentEnum.CR;
                    tempText.Angle = tempText.Angle + 180;
                }
                tempText.Draw(Surface, dc);
            }
            else
            {
                esgLine Temp = new esgLine(this.Center, Start);
                Temp.Length = s;
                // Level fallback: the text starts a quarter unit along angle 0 from where the
                // Start arm meets the arc radius.
                esgText tempText = new esgText(Temp.End.Project(0.25d, 0d, PointTypes.Vertex), strLegend, _TextColor, TextAlignmentEnum.CL, 0, fltTextScale);
                tempText.Alignment = TextAlignmentEnum.CL;
                tempText.Draw(Surface, dc);
            }
        }
        public override int HandleCount{
            get{ return 3;}
        }

        public override void Move(double deltaX, double deltaY,RenderSurface surface)
        {
            Center.X += deltaX;
            Center.Y += deltaY;
            base.Move(deltaX,deltaY,surface);
        }

        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            double x = Start.X;
            double y = Start.Y;

            // Handle 1 is the vertex, 2 is Start and 3 is End. Any other number yields a new point
            // at Start.
            switch (handleNumber)
            {
                case 1:
                    return Center;
                case 2:
                    return Start;
                case 3:
                    return End;                
                default:
                    return new esgPoint(x, y, PointTypes.Vertex);
            }
        }
        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Every handle uses the same move cursor.
            return Cursors.SizeAll;
        }

        public override esgPoint OrthoRefPoint(int Handle)
        {
            // The arm handles are constrained relative to the vertex; the vertex handle has no
            // reference point.
            if (Handle == 3 || Handle == 2)
                return Center;
            else
                return esgPoint.EmptyPoint;
        }
        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            switch (handleNumber)
            {
                case 1:
                    // Moving the vertex keeps both arm directions but puts both ends at the Start
                    // arm's old radius, so arms of 5 and 3 both become 5.
                    double OrthoStart = esgMath.Angle(Center, Start);
                    double OrthoEnd = esgMath.Angle(Center, End);
                    double h = esgMath.Distance(Center, Start);
                    Center = point;
                    Start = Center.Project(h,OrthoStart,PointTypes.Vertex);
                    End = Center.Project(h,OrthoEnd, PointTypes.Vertex);
                    break;
                case 2:
                    Start = point;
                    // Dragging an arm end re-projects the other end at the new radius along its
                    // old angle, so both arms stay equal.
                    End = Center.Project(esgMath.Distance(Center, Start),esgMath.Angle(Center,End), PointTypes.Vertex);
                    break;
                case 3:
                    End = point;
                    Start= Center.Project(esgMath.Distance(Center, End),esgMath.Angle(Center,Start), PointTypes.Vertex);
                    break;
                
            }

            // Invalidate runs after every handle move, including unknown handle numbers.
            Invalidate();

        }
        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            esgPoint theStart = (esgPoint)Surface.TransWorldToView(this.Start);
            esgPoint theEnd = (esgPoint)Surface.TransWorldToView(this.End);
            esgPoint theCenter = (esgPoint)Surface.TransWorldToView(this.Center);

            // Hit testing uses only the two arms in view coordinates, widened by AreaPen.
            AreaPath = new GraphicsPath();
            AreaPath.AddLine((float)theStart.X, (float)theStart.Y, (float)theCenter.X, (float)theCenter.Y);
            AreaPath.AddLine((float)theCenter.X, (float)theCenter.Y, (float)theEnd.X, (float)theEnd.Y);
            try
            {
                // If widening throws, the region is built from the thin path.
                AreaPath.Widen(AreaPen);
            }
            catch
            {
            }

            AreaRegion = new Region(AreaPath);
        }
        public override string Readout(IFormatReadout Formatter)
        {
            double dblStart =esgMath.Angle(Center,Start);
            double dblEnd =esgMath.Angle(Center,End);
            double sweep;
            double swc = esgMath.Sweep(dblStart, dblEnd, ArcDirections.Clockwise);
            double swcc = esgMath.Sweep(dblStart, dblEnd, ArcDirections.CounterClockwise);
            // Makes the same smaller-sweep choice as Draw, without recording the direction.
            if (swc < swcc)
                sweep = swc;
            else
                sweep = swcc;
            return "Start " + Formatter.FormatAngle(dblStart) + "  End " + Formatter.FormatAngle(dblEnd) + "  Sweep " + Formatter.FormatAngle(sweep);
        }

        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("PointCenter", Center.XMLString);
            Node.AddAttribute("TextScale", _TextScale);
            Node.AddAttribute("TextColor", _TextColor);
            Node.AddAttribute("LegendID", LegendID);
            Node.AddAttribute("LineScale", _LineScale);
            // These attribute names must match the ones XMLNodeLoad reads.
            Node.AddAttribute("TextLevelled", _TextLevelled);
        }
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            // Center is a value, so it always holds a point to read into, also on an angle made
            // with the default constructor.
            Center.XMLString = (Node.GetAttribute("PointCenter"));
            LegendID = (Node.GetAttribute("LegendID"));
            // The defaults 3, 1 and false match the field initializers, so a node without these
            // attributes loads like a new angle.
            _TextScale = (Node.GetAttributeFloat("TextScale", 3));
            _TextColor = (Node.GetAttributeColor("TextColor"));
            _LineScale = Node.GetAttributeFloat("LineScale", 1);
            _TextLevelled = Node.GetAttributeBool("TextLevelled", false);
        }

        //- Text Interface -----------------------------------------------------
        	public System.Drawing.Color TextColor
	{
		get { return _TextColor; }
		set { _TextColor = value; }
	}
	
	public float TextScale
	{
		get { return _TextScale; }
		set { _TextScale = value; }
	}
    public override void DxfExport(StringBuilder Buffer)
    {
    }
    public override bool IsGeometryDuplicate(esgGraphic Compare)
    {
        if (!(Compare is esgAngle))
            return false;
        esgAngle geo = (esgAngle)Compare;

        // Two angles match only when all three points and the last drawn arc direction are equal.
        return (Start == geo.Start && End == geo.End && Center == geo.Center && _arcDirection == geo._arcDirection);
    }

    public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
    {
        // Clockwise subtracts the degrees from each point's angle around RefPoint and
        // counterclockwise adds them. Distances stay the same, so the vertex and both arms turn
        // together.
        if (Direction == ArcDirections.Clockwise)
        {
            this.Start = RefPoint.Project(RefPoint.Distance(this.Start), esgMath.FixAngle(RefPoint.Angle(this.Start) - Degrees));
            this.End = RefPoint.Project(RefPoint.Distance(this.End), esgMath.FixAngle(RefPoint.Angle(this.End) - Degrees));
            this.Center = RefPoint.Project(RefPoint.Distance(this.Center), esgMath.FixAngle(RefPoint.Angle(this.Center) - Degrees));
        }
        else
        {
            this.Start = RefPoint.Project(RefPoint.Distance(this.Start), esgMath.FixAngle(RefPoint.Angle(this.Start) + Degrees));
            this.End = RefPoint.Project(RefPoint.Distance(this.End), esgMath.FixAngle(RefPoint.Angle(this.End) + Degrees));
            this.Center = RefPoint.Project(RefPoint.Distance(this.Center), esgMath.FixAngle(RefPoint.Angle(this.Center) + Degrees));
        }

    }
    	public string LegendID
	{
		get { return this._strLegendId; }
		set { this._strLegendId = value; }
	}
    public string DimensionCaption(RenderSurface Surface)
    {
        // Reports the angle on the smaller side; a Sweep of 300 gives "60.0°".
        return string.Format("{0:0.0}°", Math.Min(Sweep, 360 - Sweep));

    }

    //- IEditableText Interface ---------------------------------------------
    	public string Text
	{
		get { return _Text; }
		set { _Text = value; }
	}

    /// <summary>
    /// Used to allow more user control of a the geometries legend as opposed to the text scaling.
    /// </summary>
    public float LineScale
    {
        get { return _LineScale; }
        set { _LineScale = value; }
    }

    public bool TextLevelled
    {
        get { return _TextLevelled; }
        set { _TextLevelled = value; }
    }
}
}
