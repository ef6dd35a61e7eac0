/*
 * Models a weld test piece and draws it into esgLayer collections. The piece can be a flat plate,
 * an axial pipe section or a circumferential piece, and the class holds its millimetre dimensions,
 * material settings, surface slopes, display flags and weld bevel geometry. RenderTopView and
 * RenderSideView choose a drawing path from PieceMode. Flat and circumferential side views go
 * through RenderSideViewPlate and RenderPlate, while axial ones go through RenderSideViewIDOD,
 * RenderIDOD and BuildIDODWall. HAZ, index-offset and weld-dimension overlays are layered on top
 * unless the simple flag is set. ReflectiveGeometry reuses the same wall and surface builders to
 * collect beam-tracing reflectors, which UpdateReflectiveGeometries stores in
 * Program.ReflectiveGeometries. XML loading and saving mirror each other attribute by attribute,
 * and several methods read the global Program.Piece and Program.MainForm as well as this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml;
using SYTAREX.Services;
using MiraRa;
using ZennoRia.UTObjects.Weld;
using ZennoRia.UTObjects.Weld.Regions;
using System.Windows.Forms;
using ESVisualizer;

namespace ZennoRia
{
    /// <summary>
    /// Most state is public fields that the render methods read on every call. No derived geometry
    /// is cached in this class, so a changed field shows up on the next render or reflector
    /// rebuild.
    /// </summary>
    public class Piece : btBase
    {
        /// <summary>
        /// Sets the vertical extent of every side view: the top surface is y = 0 and the bottom is
        /// y = -Thickness. It also links OD and ID, and ScaleWeld scales the bevel height to it.
        /// </summary>
        public float Thickness = 20; // thickness in mm
        /// <summary>
        /// Rendering uses half of this on each side of the weld centreline (x = 0), unless
        /// PieceWidth is larger. It is written to XML under the attribute name "Length".
        /// </summary>
        public float Width = 200;    // width in mm
        /// <summary>
        /// Used as the top-view extent along y and as the extrude depth of side-view graphics for
        /// every mode except circumferential. It is written to XML under the attribute name
        /// "Width".
        /// </summary>
        public float Length = 100;   // length in mm

        /// <summary>
        /// Both temperatures are only read from and written to XML in this class. No drawing or
        /// geometry code here uses them.
        /// </summary>
        public float TemperaturePiece = 50; // temperature of Test piece in Celcius
        public float TemperatureAir = 25;   // temperature of air on Test piece in Celcius

        /// <summary>
        /// Signed x distance of the index point from the weld centreline. Zero suppresses every
        /// index line and dimension, and a negative value draws the dimension reversed with
        /// NegativeValue set.
        /// </summary>
        public float IndexOffset;  // offset from Index
        /// <summary>
        /// When larger than Width / 2 it replaces that half width. Example: Width 200 gives 100,
        /// and PieceWidth 150 raises it to 150. This class neither saves nor loads it.
        /// </summary>
        public float PieceWidth;

        /// <summary>
        /// Only Plate, Axial and Circumferential get drawing or reflector paths here. Custom turns
        /// off Index and ShowIndexOffset, and ReflectiveGeometry returns an empty layer for it.
        /// </summary>
        public PieceTypeEnum PieceMode = PieceTypeEnum.Plate;

        public bool ShowCapDimensions = false;
        public bool ShowSlopeDims = false;
        /// <summary>
        /// Backing value for ShowIndexOffset. It is public, so code that reads it directly bypasses
        /// the Custom-mode override in the property.
        /// </summary>
        public bool _showIndexOffset = true;
        public bool ShowPieceThickness = true;
        public bool ShowWeldDimsOnPreview = true;
        public bool ShowWeldZones = false;
        /// <summary>
        /// When true and the advanced weld has the matching cap, the reflector layer uses the full
        /// cap shape. Otherwise it uses only the straight cap line.
        /// </summary>
        public bool ReflectCap;

        /// <summary>
        /// Angle in degrees of the pipe wall shown in the axial side view. Values of 360 or more
        /// switch RenderIDOD to full walls, and smaller values give two cut ends at 90 ± Sweep/2
        /// degrees.
        /// </summary>
        public float Sweep = 100; // Sweep angle for axial pieces
        public bool ShowWeld = true;
        /// <summary>
        /// Stored in XML as an int and read back by cast. Nothing in this class branches on it.
        /// </summary>
        public PieceVelocityMode VelocityMode = PieceVelocityMode.Shear;

        // Slope Properties
        public float SlopeTopLeftOffset = 20;
        /// <summary>
        /// For each of the four surface corners, Offset is measured from the weld centreline to
        /// where the slope starts, Width is its horizontal run and Height its rise. Top slopes
        /// raise the surface and bottom slopes lower it.
        /// </summary>
        public float SlopeTopLeftWidth = 10;
        public float SlopeTopLeftHeight = 0;

        public float SlopeTopRightOffset = 20;
        public float SlopeTopRightWidth = 10;
        public float SlopeTopRightHeight = 0;

        public float SlopeBottomLeftOffset = 20;
        public float SlopeBottomLeftWidth = 10;
        public float SlopeBottomLeftHeight = 0;

        public float SlopeBottomRightOffset = 20;
        public float SlopeBottomRightWidth = 10;
        public float SlopeBottomRightHeight = 0;

        /// <summary>
        /// The four link flags are only saved and loaded here. RenderPlate treats every slope
        /// independently.
        /// </summary>
        public bool SlopeLinkTop = false;
        public bool SlopeLinkBottom = false;
        public bool SlopeLinkLeft = false;
        public bool SlopeLinkRight = false;

        /// <summary>
        /// Bevel outline in piece coordinates: x = 0 on the weld centreline, y from 0 down to
        /// -Thickness. Nearly every render, HAZ and dimension method dereferences it without a null
        /// check, and the constructor and ParseXMLNode always assign it.
        /// </summary>
        public esgWeldBevel WeldGeometry;

        // The HAZ is now an absolute value in mm's
        private float _HAZWidth = 5; // HAZ (Heat Affected Zone) width
        /// <summary>
        /// Absolute distance in mm that RenderHAZToLayer pushes each weld flank outward to form the
        /// HAZ outline. AddWeldDimensionsToLayer dimensions it only when it is positive.
        /// </summary>
        public float HAZWidth
        {
            get { return _HAZWidth; }
            set { _HAZWidth = value; }
        }

        /// <summary>
        /// Expresses the stored absolute width against the current cap width. No percentage is
        /// stored, so replacing or rescaling the weld changes what this reports.
        /// </summary>
        public float HAZPercent
        {
            get
            {
                // A cap width of zero or less returns 0 rather than dividing by zero. Example:
                // HAZWidth 5 with CapWidth 20 gives 25.
                if (WeldGeometry.CapWidth > 0)
                    return (_HAZWidth / WeldGeometry.CapWidth) * 100;
                else
                    return 0;
            }
            set
            {
                // Converts a percentage of the current cap width to mm. If CapWidth is 0, the HAZ
                // width becomes 0.
                _HAZWidth = (value * WeldGeometry.CapWidth) / 100;
            }
        }

        // For Backward Compatibility only
        public float HAZ
        {
            // Read-only alias kept so older callers still get the percentage. There is no setter,
            // so loading goes through HAZPercent directly.
            get
            {
                return HAZPercent;
            }
        }

        /// <summary>
        /// These pass-throughs read WeldGeometry on each access. They reflect whichever bevel is
        /// assigned, including one replaced by ParseXMLNode.
        /// </summary>
        public float LeftCapWidth { get { return WeldGeometry.LeftCapWidth; } }
        public float LeftCapHeight { get { return WeldGeometry.LeftCapHeight; } }
        public float LeftRootWidth { get { return WeldGeometry.LeftRootWidth; } }
        public float LeftRootHeight { get { return WeldGeometry.LeftRootHeight; } }

        public float RightCapWidth { get { return WeldGeometry.RightCapWidth; } }
        public float RightCapHeight { get { return WeldGeometry.RightCapHeight; } }
        public float RightRootWidth { get { return WeldGeometry.RightRootWidth; } }
        public float RightRootHeight { get { return WeldGeometry.RightRootHeight; } }

        public float LeftCapAngle { get { return WeldGeometry.LeftCapAngle; } }
        public float LeftRootAngle { get { return WeldGeometry.LeftRootAngle; } }

        public float RightCapAngle { get { return WeldGeometry.RightCapAngle; } }
        public float RightRootAngle { get { return WeldGeometry.RightRootAngle; } }

        public float NeckWidth { get { return WeldGeometry.NeckWidth; } }
        
        /// <summary>
        /// The defaults 250 and 210 agree with the default Thickness of 20.
        /// </summary>
        private float _od = 250; //  outer diameter
        public float OD
        {
            get { return _od; }
            set
            {
                _od = value;
                // OD and ID are kept consistent through Thickness. Setting either one rewrites the
                // other, so changing Thickness afterwards leaves the pair stale until one of them
                // is set again. Example: OD 250 with Thickness 20 gives ID 210.
                _id = _od - (Thickness * 2);
            }
        }

        private float _id = 210; //  inner diameter
        public float ID
        {
            get { return _id; }
            set
            {
                _id = value;
                // Example: ID 210 with Thickness 20 gives OD 250.
                _od = _id + (Thickness * 2);
            }
        }



        /// <summary>
        /// Custom pieces always report false here, whatever was stored. The setter still records
        /// the value, so switching back to another mode restores it.
        /// </summary>
        public bool ShowIndexOffset
        {
            get
            {
                if (PieceMode == PieceTypeEnum.Custom)
                    return false;
                else
                    return _showIndexOffset;
            }
            set
            {
                _showIndexOffset = value;
            }
        }

        /// <summary>
        /// Base value for the PointPlateIndex and PointODIndex/PointIDIndex anchors. Returning 0
        /// for Custom puts those anchors on the origin.
        /// </summary>
        public float Index
        {
            get
            {
                if (PieceMode == PieceTypeEnum.Custom)
                    return 0;
                else
                    return IndexOffset;
            }
        }

        #region Points for IndexOffset and DP

        /// <summary>
        /// Each point property builds a new esgPoint on every read, so callers can change the
        /// result without affecting the piece.
        /// </summary>
        public esgPoint PointOriginTop
        {
            get
            {
                return new esgPoint(0, 0);
            }
        }

        public esgPoint PointOriginBottom
        {
            get
            {
                return new esgPoint(0, -Thickness);
            }
        }

        public esgPoint PointPlateIndexTop
        {
            get
            {
                return new esgPoint(Index, 0);
            }
        }

        public esgPoint PointPlateIndexBottom
        {
            get
            {
                return new esgPoint(Index, -Thickness);
            }
        }

        /// <summary>
        /// Turns the arc length Index on the OD into an angle measured from the +x axis, with 90
        /// degrees straight up from IDODCenter. Example: OD 250 and Index 10 give 360·10/(2π·125) ≈
        /// 4.58, so the angle is ≈ 85.42 and the point lies just right of the top. Index 0 gives
        /// 90, which is (0, 0).
        /// </summary>
        public esgPoint PointODIndex
        {
            get
            {
                // Index=2*pi*r*theta/360
                float angle = (float)(90 - 360 * Index / (2 * Math.PI * (this.OD / 2)));

                esgPoint center = IDODCenter;

                center = center.Project(this.OD / 2, angle);

                return center;
            }
        }

        /// <summary>
        /// Same conversion on the ID radius, so the same Index gives a larger angle. Example: ID
        /// 210 and Index 10 give ≈ 5.46 degrees, an angle of ≈ 84.54. This point is the far end of
        /// the axial index arc dimension.
        /// </summary>
        public esgPoint PointIDIndex
        {
            get
            {
                // Index=2*pi*r*theta/360
                float angle = (float)(90 - 360 * Index / (2 * Math.PI * (this.ID / 2)));

                esgPoint center = IDODCenter;

                center = center.Project(this.ID / 2, angle);

                return center;
            }
        }

        #endregion

        // velocity conversions
        public float VelocityLongIN { get { return VelocityLong / 25.4f; } }
        /// <summary>
        /// VelocityLong and VelocityShear come from the base class. Both conversions divide by
        /// 25.4, the same factor as the length conversions below.
        /// </summary>
        public float VelocityShearIN { get { return VelocityShear / 25.4f; } }

        #region Units by inch conversions
        
        /// <summary>
        /// Each IN property divides the millimetre value by 25.4 on every read. None has a setter,
        /// so inch values are display-only and edits go through the millimetre members.
        /// </summary>
        public float NeckWidthIN { get { return WeldGeometry.NeckWidth / 25.4f; } }
        public float HAZWidthIN { get { return HAZWidth / 25.4f; } }

        public float LeftCapWidthIN { get { return WeldGeometry.LeftCapWidth / 25.4f; } }
        public float LeftCapHeightIN { get { return WeldGeometry.LeftCapHeight / 25.4f; } }
        public float LeftRootWidthIN { get { return WeldGeometry.LeftRootWidth / 25.4f; } }
        public float LeftRootHeightIN { get { return WeldGeometry.LeftRootHeight / 25.4f; } }

        public float RightCapWidthIN { get { return WeldGeometry.RightCapWidth / 25.4f; } }
        public float RightCapHeightIN { get { return WeldGeometry.RightCapHeight / 25.4f; } }
        public float RightRootWidthIN { get { return WeldGeometry.RightRootWidth / 25.4f; } }
        public float RightRootHeightIN { get { return WeldGeometry.RightRootHeight / 25.4f; } }

        public float SlopeTopLeftOffsetIN { get { return SlopeTopLeftOffset / 25.4f; } }
        public float SlopeTopLeftWidthIN { get { return SlopeTopLeftWidth / 25.4f; } }
        public float SlopeTopLeftHeightIN { get { return SlopeTopLeftHeight / 25.4f; } }

        public float SlopeTopRightOffsetIN { get { return SlopeTopRightOffset / 25.4f; } }
        public float SlopeTopRightWidthIN { get { return SlopeTopRightWidth / 25.4f; } }
        public float SlopeTopRightHeightIN { get { return SlopeTopRightHeight / 25.4f; } }

        public float SlopeBottomLeftOffsetIN { get { return SlopeBottomLeftOffset / 25.4f; } }
        public float SlopeBottomLeftWidthIN { get { return SlopeBottomLeftWidth / 25.4f; } }
        public float SlopeBottomLeftHeightIN { get { return SlopeBottomLeftHeight / 25.4f; } }

        public float SlopeBottomRightOffsetIN { get { return SlopeBottomRightOffset / 25.4f; } }
        public float SlopeBottomRightWidthIN { get { return SlopeBottomRightWidth / 25.4f; } }
        public float SlopeBottomRightHeightIN { get { return SlopeBottomRightHeight / 25.4f; } }
        
        public float ThicknessIN { get { return Thickness / 25.4f; } }
        public float ODIN { get { return OD / 25.4f; } }
        public float IDIN { get { return ID / 25.4f; } }
        public float SweepIN { get { return Sweep / 25.4f; } }

        public float IndexOffsetIN { get { return IndexOffset / 25.4f; } }

        /// <summary>
        /// This divides the percentage, not a length, by 25.4.
        /// </summary>
        public float HAZIN { get { return HAZPercent / 25.4f; } }

        public float PieceWidthIN { get { return PieceWidth / 25.4f; } }

        public float WidthIN { get { return Width / 25.4f; } }

        public float LengthIN { get { return Length / 25.4f; } }
        #endregion

        /// <summary>
        /// InitWeld runs first, so the weld exists before anything else touches it. The material
        /// defaults assigned afterwards override whatever the base constructor set.
        /// </summary>
        public Piece()
            : base()
        {
            InitWeld();
            this.MaterialName = "Steel 1020";
            this.VelocityLong = 5.89f;
            this.VelocityShear = 3.24f;
            this.Density = 7.8f;
        }

        /// <summary>
        /// A new point is built on each read from the current OD. Example: OD 250 puts the centre
        /// at (0, -125).
        /// </summary>
        public esgPoint IDODCenter
        {
            get
            {
                float d = this.OD / 2;
                // The pipe centre sits one OD radius below the top surface, so y = 0 is the top of
                // the OD.
                return new esgPoint(0, -d);
            }
        }

        /// <summary>
        /// This type test is the switch for every advanced-weld branch in the class: cap lines, cap
        /// geometry, zones, region dimensions and HAZ point lists.
        /// </summary>
        public bool HasAdvancedWeld { get { return WeldGeometry is esgAdvancedWeldBevel; } }
        /// <summary>
        /// Callers in this class check HasAdvancedWeld first, so the null return is only reached by
        /// outside code that skips that check.
        /// </summary>
        public esgAdvancedWeldBevel AdvancedWeldBevel
        {
            get
            {
                if (!(WeldGeometry is esgAdvancedWeldBevel))
                    return null;
                else
                    return WeldGeometry as esgAdvancedWeldBevel;
            }
        }

        /// <summary>
        /// Draws the plan view. x runs across the width and y along the length, or along the
        /// unrolled circumference for circumferential pieces. Each mode adds an outline, an
        /// optional weld band between the weld's top corner x values and a dashed centreline. The
        /// index overlay at the end runs for every mode, including Custom.
        /// </summary>
        public void RenderTopView(esgLayer Layer)
        {
            float width;
            esgRectangle rect;
            if (PieceMode == PieceTypeEnum.Plate)
            {
                // Example: Width 200 gives a half width of 100. PieceWidth 0 leaves 100, while
                // PieceWidth 150 gives 150.
                width = Width / 2;
                // A PieceWidth larger than half of Width takes over the half width.
                if (PieceWidth > width) width = PieceWidth;

                // The outline spans from (-width, Length) to (width, 0), so y = 0 is the near edge
                // where the index lines start.
                rect = new esgRectangle(-width, Length, width, 0);
                rect.LineStyle = new Pen(Color.Black);
                Layer.Add(rect);
                esgRectangle rectWeld;
                // The weld band covers the full length between the weld's top-left and top-right x
                // values. It is not snappable, so picks land on the outline instead.
                if (ShowWeld)
                {
                    rectWeld = new esgRectangle(WeldGeometry.TopLeftPoint.X, Length, WeldGeometry.TopRightPoint.X, 0);
                    rectWeld.FillStyle = WeldGeometry.FillStyle;
                    rectWeld.Snappable = false;
                    Layer.Add(rectWeld);
                }

                // The centreline is gray, dashed and 2 wide, and it is excluded from snapping. The
                // same line is repeated in each mode branch.
                esgLine line = new esgLine(0, Length, 0, 0);
                Pen pen = new Pen(Color.Gray);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen.Width = 2;
                line.LineStyle = pen;
                line.Snappable = false;

                Layer.Add(line);

                // The dimension is drawn along the outline's left edge, from rect.Start to
                // rect.End's y, with offset -3.
                if (ShowPieceThickness)
                    Common.AddStandardDimension(Layer, rect.Start.X, rect.Start.Y, rect.Start.X, rect.End.Y, -3, "");
            }
            else if (PieceMode == PieceTypeEnum.Axial)
            {
                // The plate-equivalent half width is the OD arc length of half the sweep angle.
                // Example: OD 250 with Sweep 100 gives 125 × 0.8727, which is about 109.1.
                double width2 = (this.OD / 2) * esgMath.Radians(Sweep / 2);
                // The axial branch uses the arc-derived half width and draws no edge dimension.
                rect = new esgRectangle(-width2, Length, width2, 0);
                rect.LineStyle = new Pen(Color.Black);
                Layer.Add(rect);

                if (ShowWeld)
                {
                    esgRectangle rectWeld = new esgRectangle(WeldGeometry.TopLeftPoint.X, Length, WeldGeometry.TopRightPoint.X, 0);
                    rectWeld.FillStyle = WeldGeometry.FillStyle;
                    rectWeld.Snappable = false;
                    Layer.Add(rectWeld);
                }

                esgLine line = new esgLine(0, Length, 0, 0);
                Pen pen = new Pen(Color.Gray);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen.Width = 2;
                line.LineStyle = pen;
                line.Snappable = false;

                Layer.Add(line);
            }
            else if (PieceMode == PieceTypeEnum.Circumferential)
            {
                width = Width / 2;
                if (PieceWidth > width) width = PieceWidth;

                // In the circumferential top view the unrolled circumference is used as the
                // length. Example: OD 250 gives about 785.4.
                float circumference = (float)(Math.PI * OD);

                // Here both the outline and the weld band use the circumference as their y extent
                // instead of Length.
                rect = new esgRectangle(-width, circumference, width, 0);
                rect.LineStyle = new Pen(Color.Black);
                Layer.Add(rect);

                if (ShowWeld)
                {
                    esgRectangle rectWeld = new esgRectangle(WeldGeometry.TopLeftPoint.X, circumference, WeldGeometry.TopRightPoint.X, 0);
                    rectWeld.FillStyle = WeldGeometry.FillStyle;
                    rectWeld.Snappable = false;
                    Layer.Add(rectWeld);
                }

                esgLine line = new esgLine(0, circumference, 0, 0);
                Pen pen = new Pen(Color.Gray);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen.Width = 2;
                line.LineStyle = pen;
                line.Snappable = false;

                Layer.Add(line);

                if (ShowPieceThickness)
                    Common.AddStandardDimension(Layer, rect.Start.X, rect.Start.Y, rect.Start.X, rect.End.Y, -3, "");
            }
            // The index line runs from y = -12 to Length at x = IndexOffset. The matching zero
            // line and the dimension appear only when ShowIndexOffset is true. A positive offset
            // is dimensioned from 0 to the offset; a negative one is dimensioned the other way
            // round with NegativeValue set, so it reads as negative.
            if (IndexOffset != 0)
            {
                esgLine line = new esgLine(Color.Orange, 5f, new esgPoint(IndexOffset, -12), new esgPoint(IndexOffset, Length));
                line.Snappable = false;
                Layer.Add(line);
                if (ShowIndexOffset)
                {
                    esgLine linezero = new esgLine(Color.Orange, 5f, new esgPoint(0, -12), new esgPoint(0, Length));
                    linezero.Snappable = false;
                    Layer.Add(linezero);
                    if (IndexOffset > 0)
                        Common.AddStandardDimension(Layer, new esgPoint(0, 0), new esgPoint(IndexOffset, 0), -7, 0.8f, "");
                    else if (IndexOffset < 0)
                    {
                        esgDimension dim = Common.AddStandardDimension(Layer, new esgPoint(IndexOffset, 0), new esgPoint(0, 0), -7, 0.8f, "");
                        dim.NegativeValue = true;
                    }
                }
            }
        }

        public void RenderIDOD(esgLayer Layer)
        {
            // A sweep of 360 or more draws full walls; anything less draws left and right wall
            // segments joined by end lines.
            if (Sweep >= 360)
            {
                if (ShowWeld)
                {
                    // Called with sideType 0, BuildIDODWall returns the long arc that goes round
                    // from one weld edge to the other outside the weld.
                    esgArc3pt ArcOD = BuildIDODWall(0);
                    ArcOD.Color = Color.Black;
                    ArcOD.Weight = 3;
                    ArcOD.Reflective = true;
                    ArcOD.Name = "OD";
                    SetExtrudeProperties(ArcOD);

                    esgArc3pt ArcID = BuildIDODWall(1);
                    ArcID.Color = Color.Black;
                    ArcID.Weight = 3;
                    ArcID.Reflective = true;
                    ArcID.Name = "ID";
                    SetExtrudeProperties(ArcID);

                    Layer.Add(ArcOD);
                    Layer.Add(ArcID);
                }
                else
                {
                    // With the weld hidden both walls are plain circles about (0, -OD/2), the same
                    // point as IDODCenter.
                    esgCircle ArcOD = new esgCircle(Color.Black, 1, new esgPoint(0, -OD / 2), OD / 2);
                    ArcOD.Reflective = true;
                    ArcOD.Name = "OD";
                    SetExtrudeProperties(ArcOD);

                    esgCircle ArcID = new esgCircle(Color.Black, 1, new esgPoint(0, -OD / 2), ID / 2);
                    ArcID.Reflective = true;
                    ArcID.Name = "ID";
                    SetExtrudeProperties(ArcID);

                    Layer.Add(ArcOD);
                    Layer.Add(ArcID);
                }
            }
            else
            {
                // The numbering is 101 for OD left, 102 for OD right, 201 for ID left and 202 for
                // ID right. Left segments run from the cut end to the weld, and right ones run
                // from the weld to the cut end.
                esgArc3pt Arc101 = BuildIDODWall(0, 1);
                Arc101.Color = Color.Black;
                Arc101.Weight = 3;
                Arc101.Reflective = true;
                Arc101.Name = "ODLeft";
                SetExtrudeProperties(Arc101);

                esgArc3pt Arc102 = BuildIDODWall(0, 2);
                Arc102.Color = Color.Black;
                Arc102.Weight = 3;
                Arc102.Reflective = true;
                Arc102.Name = "ODRight";
                SetExtrudeProperties(Arc102);

                esgArc3pt Arc201 = BuildIDODWall(1, 1);
                Arc201.Color = Color.Black;
                Arc201.Weight = 3;
                Arc201.Reflective = true;
                Arc201.Name = "IDLeft";
                SetExtrudeProperties(Arc201);

                esgArc3pt Arc202 = BuildIDODWall(1, 2);
                Arc202.Color = Color.Black;
                Arc202.Weight = 3;
                Arc202.Reflective = true;
                Arc202.Name = "IDRight";
                SetExtrudeProperties(Arc202);

                // Line01 joins the outer starts of the two left walls at 90 + Sweep/2, closing the
                // left cut face. Line02 joins the outer ends of the right walls at 90 - Sweep/2.
                esgLine Line01 = new esgLine(Arc101.Start, Arc201.Start);
                Line01.LineStyle = new Pen(Color.LightGray, 1);
                // The end faces are marked both absorbing and reflective so beam simulation stops
                // at the section boundary.
                Line01.AbsorbRay = true;
                Line01.Reflective = true;
                SetExtrudeProperties(Line01);

                esgLine Line02 = new esgLine(Arc102.End, Arc202.End);
                Line02.LineStyle = new Pen(Color.LightGray, 1);
                Line02.AbsorbRay = true;
                Line02.Reflective = true;
                SetExtrudeProperties(Line02);

                Layer.Add(Arc101);
                Layer.Add(Arc201);
                Layer.Add(Arc102);
                Layer.Add(Arc202);
                Layer.Add(Line02);
                Layer.Add(Line01);

                // With a plain bevel, arcs across the weld top and bottom join the inner ends of
                // the left and right walls. With an advanced weld this span is left open here, and
                // RenderSideViewIDOD and ReflectiveGeometriesIDOD add the snapped cap geometry
                // instead.
                if (!this.HasAdvancedWeld)
                {
                    // The OD arc runs from the right wall's inner start to the left wall's inner
                    // end, both taken as angles about IDODCenter. The ID arc below does the same
                    // on the ID radius.
                    esgArc3pt ArcOD = new esgArc3pt(IDODCenter, OD / 2, IDODCenter.Angle(Arc102.Start), IDODCenter.Angle(Arc101.End));
                    ArcOD.Reflective = true;
                    Layer.Add(ArcOD);

                    esgArc3pt ArcID = new esgArc3pt(IDODCenter, ID / 2, IDODCenter.Angle(Arc202.Start), IDODCenter.Angle(Arc201.End));
                    ArcID.Reflective = true;
                    Layer.Add(ArcID);
                }
            }
        }

        /// <summary>
        /// Returns a three-point arc from Point1 to Point2 with a bulge height. When the weld is
        /// shown, the weld-side ends come from the weld's cap lines snapped onto the walls; when it
        /// is hidden they are the centreline points (0, 0) or (0, -Thickness). The cut ends sit at
        /// 90 ± Sweep/2 degrees, so Sweep 100 puts the left end at 140 degrees and the right end at
        /// 40.
        /// </summary>
        private esgArc3pt BuildIDODWall(int wallType, int sideType = 0)
        {
            // Callers pass wallType 0 for the OD and any other value for the ID. sideType 0 is the
            // span across the weld, 1 is left of the weld and 2 is right of it.
            float h = Sweep / 2; // Half of sweep angle in degrees
            float diameter = OD;

            if (wallType == 0)
                diameter = OD;
            else
                diameter = ID;

            float radius = diameter / 2;

            esgPoint Point1 = esgPoint.EmptyPoint;
            esgPoint Point2 = esgPoint.EmptyPoint;

            esgArc3pt arcTopSnap;
            esgArc3pt arcBottomSnap;
            if (ShowWeld)
            {
                // The weld's top and bottom edges are snapped to the curved walls first, so wall
                // arcs end exactly where the weld meets them.
                WeldGeometry.SnapWeldGeometryToIDOD(this, out arcTopSnap, out arcBottomSnap);
                // On an advanced weld the top and bottom lines are replaced by its cap lines, so
                // the walls stop where the cap begins rather than at the bevel corners.
                esgLine lineTop = new esgLine(WeldGeometry.TopLeftPoint, WeldGeometry.TopRightPoint);
                if (this.HasAdvancedWeld)
                    lineTop = this.AdvancedWeldBevel.BuildTopCapLine(this);
                esgLine lineBottom = new esgLine(WeldGeometry.BottomLeftPoint, WeldGeometry.BottomRightPoint);
                if (this.HasAdvancedWeld)
                    lineBottom = this.AdvancedWeldBevel.BuildBottomCapLine(this);

                esgLine lineTopSnap = WeldGeometry.SnapLineToIDOD(this, lineTop, WeldBevelRegionCap.CapTypes.Top, arcTopSnap);
                esgLine lineBottomSnap = WeldGeometry.SnapLineToIDOD(this, lineBottom, WeldBevelRegionCap.CapTypes.Bottom, arcBottomSnap);
                Point1 = lineTopSnap.Start;
                Point2 = lineTopSnap.End;

                if (wallType == 0)// This is for OD and fot inner sweep side 0
                {
                    if (sideType == 0) // this is for center of weld
                    {
                        // The ends are swapped relative to the side cases, so the arc runs from
                        // the weld's right edge to its left. With the complementary height
                        // computed below, that is the long way round the pipe.
                        Point2 = lineTopSnap.Start;
                        Point1 = lineTopSnap.End;
                    }
                    else if (sideType == 1)
                    {
                        // The left OD wall starts at the cut end at 90 + h and stops at the left
                        // end of the snapped top line.
                        Point1 = IDODCenter.Project(radius, 90 + h);
                        Point2 = lineTopSnap.Start;                        
                    }
                    else if (sideType == 2)
                    {
                        // The right OD wall starts at the right end of the snapped top line and
                        // stops at the cut end at 90 - h.
                        Point1 = lineTopSnap.End;
                        Point2 = IDODCenter.Project(radius, 90 - h);    
                    }
                }
                else
                {
                    // The ID cases use the snapped bottom line, taking its Start and End in the
                    // same roles as the bottom cap line's ends in RenderPlate.
                    if (sideType == 0) // this is for center of weld
                    {
                        Point2 = lineBottomSnap.End;
                        Point1 = lineBottomSnap.Start;
                    }
                    else if (sideType == 1)
                    {
                        Point1 = IDODCenter.Project(radius, 90 + h);
                        Point2 = lineBottomSnap.End;
                    }
                    else if (sideType == 2)
                    {
                        Point1 = lineBottomSnap.Start;
                        Point2 = IDODCenter.Project(radius, 90 - h);
                    }
                }
            }
            else
            {
                // Without a weld both wall halves meet on the centreline. For sideType 0 the two
                // points coincide, so the chord is 0, the sagitta is 0 and the height used is the
                // full diameter.
                if (wallType == 0)// This is for OD and fot inner sweep side 0
                {
                    if (sideType == 0) // this is for center of weld
                    {
                        Point2 = new esgPoint(0, 0);
                        Point1 = new esgPoint(0, 0);
                    }
                    else if (sideType == 1)
                    {
                        Point1 = IDODCenter.Project(radius, 90 + h);
                        Point2 = new esgPoint(0, 0);
                    }
                    else if (sideType == 2)
                    {
                        Point1 = new esgPoint(0, 0);
                        Point2 = IDODCenter.Project(radius, 90 - h);
                    }
                }
                else
                {
                    if (sideType == 0) // this is for center of weld
                    {
                        Point2 = new esgPoint(0, -Thickness);
                        Point1 = new esgPoint(0, -Thickness);
                    }
                    else if (sideType == 1)
                    {
                        Point1 = IDODCenter.Project(radius, 90 + h);
                        Point2 = new esgPoint(0, -Thickness);
                    }
                    else if (sideType == 2)
                    {
                        Point1 = new esgPoint(0, -Thickness);
                        Point2 = IDODCenter.Project(radius, 90 - h);
                    }
                }
            }
            // The segment is only built to measure the chord length for the bulge height.
            esgLine segment = new esgLine(Point1, Point2);

            // Sagitta of a chord: r - ½·√(4r² - c²). Example: r 125 and chord 20 give about 0.4.
            // For the span across the weld (sideType 0) the complement, diameter minus sagitta, is
            // used instead. The square root needs the chord to be no longer than the diameter.
            float cheight = (float)(radius - 0.5 * Math.Sqrt(4 * Math.Pow(radius, 2) - Math.Pow(segment.Length, 2)));

            // Example: radius 125 gives diameter 250. A 20 chord has a sagitta of about 0.4, so
            // sideType 0 uses about 249.6.
            if (sideType == 0)
                cheight = diameter - cheight;


            return new esgArc3pt(Point1, Point2, cheight);
        }


        /// <summary>
        /// Adds two dashed gray guide lines for the weld preview: one along y = 0 from -width to
        /// width, and its ParallelLine copy offset by Thickness. Example: an advanced weld whose
        /// right bound is at x = 12 gives lines from -14 to 14. Only the right bound is read, and
        /// it is used on both sides.
        /// </summary>
        public void RenderWeldBoundingLines(esgLayer Layer)
        {
            double width = 20;

            if (this.HasAdvancedWeld)
            {
                esgPoint ptTopRight;
                esgPoint ptBottomLeft;
                this.AdvancedWeldBevel.GetWeldBounds(out ptBottomLeft, out ptTopRight);
                // With an advanced weld the guide lines extend 2 past the weld's right bound;
                // otherwise they use a fixed half width of 20.
                width = ptTopRight.X + 2;
            }

            esgLine bottomLine1 = new esgLine(Color.Gray, 2, -width, 0, width, 0);
            bottomLine1.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            esgLine topLine = bottomLine1.ParallelLine(Thickness);
            topLine.LineDashStyle = bottomLine1.LineDashStyle;

            Layer.Add(bottomLine1, topLine);
        }

        /// <summary>
        /// The HAZ is added before the walls and the weld, and only for a full render. The index
        /// lines and dimensions are added last, and are also skipped for a simple render.
        /// </summary>
        private void RenderSideViewIDOD(esgLayer Layer, bool simple)
        {

            if (ShowWeld && !simple)
                RenderHAZToLayer(Layer, true);

            RenderIDOD(Layer); // Render Pipe Outer and Inner Diameter

            if (ShowWeld)
            {
                esgArc3pt ArcTopSnap;
                esgArc3pt ArcBottomSnap;
                // The returned bevel, not WeldGeometry, is what gets added here. Its top and
                // bottom arcs are reused below as the reference curves for snapping the cap lines
                // and cap shapes.
                esgWeldBevel GeometryWeldSnap = WeldGeometry.SnapWeldGeometryToIDOD(this, out ArcTopSnap, out ArcBottomSnap);
                GeometryWeldSnap.LineColor = Color.DarkGray;
                Layer.Add(GeometryWeldSnap);
                SetExtrudeProperties(GeometryWeldSnap);
                if(this.HasAdvancedWeld)
                {
                    esgLine LineTop = this.AdvancedWeldBevel.BuildTopCapLine(this);
                    esgArc3pt ArcTopCapSnap = WeldGeometry.SnapLineToIDOD(this, LineTop, WeldBevelRegionCap.CapTypes.Top, ArcTopSnap);
                    ArcTopCapSnap.LineColor = Color.DarkGray;
                    Layer.Add(ArcTopCapSnap);

                    esgLine LineBottom = this.AdvancedWeldBevel.BuildBottomCapLine(this);
                    esgArc3pt ArcBottomCapSnap = WeldGeometry.SnapLineToIDOD(this, LineBottom, WeldBevelRegionCap.CapTypes.Bottom, ArcBottomSnap);
                    ArcBottomCapSnap.LineColor = Color.DarkGray;
                    Layer.Add(ArcBottomCapSnap);

                    esgArc3pt cap;
                    // Caps are drawn only when the advanced bevel has them. Each one is snapped
                    // against the same arc as its cap line, so cap and line meet the wall
                    // together.
                    if (AdvancedWeldBevel.HasTopCap)
                    {
                        cap = this.AdvancedWeldBevel.BuildTopCapGeometry(this);
                        esgCompositPolygon capSnap = WeldGeometry.SnapCapToIDOD(this, cap, WeldBevelRegionCap.CapTypes.Top, ArcTopSnap);
                        capSnap.LineColor = Color.DarkGray;
                        SetExtrudeProperties(capSnap);
                        Layer.Add(capSnap);
                    }

                    if (AdvancedWeldBevel.HasBottomCap)
                    {
                        cap = this.AdvancedWeldBevel.BuildBottomCapGeometry(this);
                        esgCompositPolygon capBottomSnap = WeldGeometry.SnapCapToIDOD(this, cap, WeldBevelRegionCap.CapTypes.Bottom, ArcBottomSnap);
                        capBottomSnap.LineColor = Color.DarkGray;
                        SetExtrudeProperties(capBottomSnap);
                        Layer.Add(capBottomSnap);
                    }
                }
            }

            if (!simple)
            {
                AddIndexOffsetToLayer(Layer);
                if (ShowIndexOffset)
                    AddIndexOffsetDimesionsToLayer(Layer);
            }
        }

        /// <summary>
        /// The flat-section counterpart of RenderSideViewIDOD, used for both plate and
        /// circumferential pieces. The HAZ goes in first, then the plate surfaces, then the weld
        /// polygon and any advanced cap lines, caps and zones. The index overlay comes last, and
        /// only when simple is false.
        /// </summary>
        private void RenderSideViewPlate(esgLayer Layer, bool simple = false)
        {

            if (ShowWeld && !simple)
                RenderHAZToLayer(Layer, false);

            RenderPlate(Layer, simple);

            if (ShowWeld)
            {
                // The polygon returned by CloneGeometry is what gets styled as the weld: dark gray
                // lines, the bevel's fill, not snappable and in the Weld category.
                esgCompositPolygon polygon = WeldGeometry.CloneGeometry();
                polygon.FillStyle = WeldGeometry.FillStyle;
                polygon.Name = "Weld Bevel";
                polygon.Snappable = false;
                polygon.LineColor = Color.DarkGray;
                polygon._Category = GeometryCategories.Weld;

                SetExtrudeProperties(polygon);
                Layer.Add(polygon);
                if (this.HasAdvancedWeld)
                {
                    esgLine capLineTop = this.AdvancedWeldBevel.BuildTopCapLine(this);
                    capLineTop.LineColor = Color.DarkGray;

                    SetExtrudeProperties(capLineTop);
                    Layer.Add(capLineTop);
                    esgLine capLineBottom = this.AdvancedWeldBevel.BuildBottomCapLine(this);
                    capLineBottom.LineColor = Color.DarkGray;


                    SetExtrudeProperties(capLineBottom);
                    Layer.Add(capLineBottom);

                    // Zones here depend on the bevel's own ShowZones flag. RenderWeldProfile
                    // instead uses this class's ShowWeldZones field.
                    if (AdvancedWeldBevel.ShowZones && !simple)
                        AdvancedWeldBevel.AddWeldZonesToLayer(Layer, false);

                    esgArc3pt cap;
                    if (AdvancedWeldBevel.HasTopCap)
                    {
                        cap = this.AdvancedWeldBevel.BuildTopCapGeometry(this);
                        cap.LineColor = Color.DarkGray;
                        SetExtrudeProperties(cap);
                        Layer.Add(cap);
                    }

                    if (AdvancedWeldBevel.HasBottomCap)
                    {
                        cap = this.AdvancedWeldBevel.BuildBottomCapGeometry(this);
                        cap.LineColor = Color.DarkGray;
                        SetExtrudeProperties(cap);
                        Layer.Add(cap);
                    }
                }
            }

            if (!simple)
            {
                AddIndexOffsetToLayer(Layer);
                if (ShowIndexOffset)
                    AddIndexOffsetDimesionsToLayer(Layer);
            }
        }

        /// <summary>
        /// Walls, end faces, surfaces, weld polygons and caps pass through here, so their depth
        /// follows the same mode rule as the plate reflector layer.
        /// </summary>
        private void SetExtrudeProperties(esgGraphic grf)
        {
            // This reads the global Program.Piece, not this instance; for a circumferential piece
            // the extrude depth is the circumference π·OD.
            if (Program.Piece.PieceMode == PieceTypeEnum.Circumferential)
                grf.ExtrudeDepth = Program.Piece.OD * Math.PI;
            else
                grf.ExtrudeDepth = this.Length;
        }

        /// <summary>
        /// Builds the plate cross-section as four surface polylines: top-left, top-right,
        /// bottom-left and bottom-right. Each runs from the weld edge out to ±width and may include
        /// a slope. End faces close the outer ends, and with a plain bevel short lines span the
        /// weld gap. Thickness dimensions are added unless simple is set, and slope dimensions only
        /// when ShowSlopeDims is also set.
        /// </summary>
        private void RenderPlate(esgLayer Layer, bool simple)
        {

            float width = Width / 2;
            if (PieceWidth > width) width = PieceWidth;

            esgPoint p1, p2, p3, p4;
            esgAngle angle;
            double leftStart = 0;
            // With the weld hidden all four surfaces start at x = 0 and meet on the centreline.
            // With a top cap the top surfaces start at the cap line's ends instead of the bevel
            // corners.
            if (ShowWeld)
            {
                leftStart = WeldGeometry.TopLeftPoint.X;
                if(this.HasAdvancedWeld && this.AdvancedWeldBevel.HasTopCap)
                    leftStart = this.AdvancedWeldBevel.BuildTopCapLine(this).Start.X;
            }

            p1 = new esgPoint(leftStart, 0);
            p2 = new esgPoint(-width, 0);

            esgPolyline highLeftPoints = new esgPolyline(p1, p2);

            // A slope is drawn only when its height, width and offset are all positive; otherwise
            // the surface stays a straight line at the top.
            if (SlopeTopLeftHeight > 0 && SlopeTopLeftWidth > 0 && SlopeTopLeftOffset > 0)
            {
                // Subtracting leftStart makes the offset measured from the weld centreline (x =
                // 0), not from the weld edge. Example: leftStart -8 and offset 20 put p3 at x =
                // -20.
                p3 = p1.Offset(-SlopeTopLeftOffset - leftStart, 0);
                // The slope runs outward by its width and up by its height, and p2 then carries
                // that raised height to the outer edge. Example: leftStart -8, offset 20, width
                // 10, height 5 and half width 100 give p1 (-8, 0), p3 (-20, 0), p4 (-30, 5) and p2
                // (-100, 5).
                p4 = p3.Offset(-SlopeTopLeftWidth, SlopeTopLeftHeight);
                p2 = new esgPoint(-width, p4.Y);

                highLeftPoints = new esgPolyline(p1, p3, p4, p2);
                if (ShowSlopeDims && !simple)
                {
                    // The slope gets three dimensions: the offset from p3 to the centreline, the
                    // horizontal run from p3 to p4, and the rise. The rise is placed at the angle
                    // dimension's end x when the angle is drawn.
                    Common.AddStandardDimension(Layer, p3.X, p3.Y, 0, p1.Y, 5, "");
                    double xpos = p4.X;
                    if (SlopeTopLeftWidth > 0)
                    {
                        Common.AddStandardDimension(Layer, p4.X, p4.Y, p3.X, p4.Y, 5, "");
                        angle = Common.AddStandleAngleDimenstion(p3.X, p3.Y, p4.X, p4.Y, p4.X, p3.Y, 0.5f, Layer);
                        xpos = angle.End.X;
                    }

                    Common.AddStandardDimension(Layer, xpos, p1.Y, xpos, p4.Y, 3, "");
                }
            }

            SetPieceAttributes(highLeftPoints);
            Layer.Add(highLeftPoints);

            double rightEnd = 0;

            if (ShowWeld)
            {
                rightEnd = WeldGeometry.TopRightPoint.X;
                if (this.HasAdvancedWeld && this.AdvancedWeldBevel.HasTopCap)
                    rightEnd = this.AdvancedWeldBevel.BuildTopCapLine(this).End.X;
            }
            p1 = new esgPoint(rightEnd, 0);
            p2 = new esgPoint(width, 0);

            esgPolyline highRighPoints = new esgPolyline(p1, p2);


            if (SlopeTopRightHeight > 0 && SlopeTopRightWidth > 0 && SlopeTopRightOffset > 0)
            {
                // This mirrors the left side: subtracting rightEnd puts p3 at x =
                // SlopeTopRightOffset. Example: rightEnd 8 and offset 20 put p3 at x = 20.
                p3 = p1.Offset(SlopeTopRightOffset - rightEnd, 0);
                p4 = p3.Offset(SlopeTopRightWidth, SlopeTopRightHeight);
                p2 = new esgPoint(width, p4.Y);

                highRighPoints = new esgPolyline(p1, p3, p4, p2);

                if (ShowSlopeDims && !simple)
                {
                    Common.AddStandardDimension(Layer, 0, p1.Y, p3.X, p3.Y, 5, "");

                    double xpos = p4.X;
                    if (SlopeTopRightWidth > 0)
                    {
                        Common.AddStandardDimension(Layer, p3.X, p4.Y, p4.X, p4.Y, 5, "");
                        angle = Common.AddStandleAngleDimenstion(p3.X, p3.Y, p4.X, p4.Y, p4.X, p3.Y, 0.5f, Layer);
                        xpos = angle.End.X;
                    }
                    Common.AddStandardDimension(Layer, xpos, p4.Y, xpos, p1.Y, 3, "");

                }
            }
            SetPieceAttributes(highRighPoints);
            Layer.Add(highRighPoints);

            double leftStartBottom = 0;
            if (ShowWeld)
            {
                leftStartBottom = WeldGeometry.BottomLeftPoint.X;
                // For the bottom cap line the End is the left end and the Start the right, which
                // is the reverse of how the top cap line is read above.
                if (this.HasAdvancedWeld && this.AdvancedWeldBevel.HasBottomCap)
                    leftStartBottom = this.AdvancedWeldBevel.BuildBottomCapLine(this).End.X;    
            }
            
            p1 = new esgPoint(leftStartBottom, -Thickness);
            p2 = new esgPoint(-width, -Thickness);

            esgPolyline lowLeftPoints = new esgPolyline(p1, p2);

            if (SlopeBottomLeftHeight > 0 && SlopeBottomLeftWidth > 0 && SlopeBottomLeftOffset > 0)
            {
                p3 = p1.Offset(-SlopeBottomLeftOffset - leftStartBottom, 0);
                // Bottom slopes go down (-height), so the plate gets thicker beyond the slope.
                // Example: height 5 with Thickness 20 puts the outer bottom at y = -25.
                p4 = p3.Offset(-SlopeBottomLeftWidth, -SlopeBottomLeftHeight);
                p2 = new esgPoint(-width, p4.Y);

                lowLeftPoints = new esgPolyline(p1, p3, p4, p2);

                if (ShowSlopeDims && !simple)
                {
                    Common.AddStandardDimension(Layer, 0, p1.Y, p3.X, p3.Y, 5, "");

                    double xpos = p4.X;
                    if (SlopeBottomLeftWidth > 0)
                    {
                        Common.AddStandardDimension(Layer, p3.X, p4.Y, p4.X, p4.Y, 5, "");
                        angle = Common.AddStandleAngleDimenstion(p3.X, p3.Y, p4.X, p4.Y, p4.X, p3.Y, 0.5f, Layer);
                        xpos = angle.End.X;
                    }
                    Common.AddStandardDimension(Layer, xpos, p4.Y, xpos, p1.Y, 3, "");

                }
            }
            SetPieceAttributes(lowLeftPoints);
            Layer.Add(lowLeftPoints);

            double rightEndBottom = 0;
            if (ShowWeld)
            {
                rightEndBottom = WeldGeometry.BottomRightPoint.X;
                if (this.HasAdvancedWeld && this.AdvancedWeldBevel.HasBottomCap)
                    rightEndBottom = this.AdvancedWeldBevel.BuildBottomCapLine(this).Start.X;
            }
            p1 = new esgPoint(rightEndBottom, -Thickness);
            p2 = new esgPoint(width, -Thickness);

            esgPolyline lowRightPoints = new esgPolyline(p1, p2);

            if (SlopeBottomRightHeight > 0 && SlopeBottomRightWidth > 0 && SlopeBottomRightOffset > 0)
            {
                p3 = p1.Offset(SlopeBottomRightOffset - rightEndBottom, 0);
                p4 = p3.Offset(SlopeBottomRightWidth, -SlopeBottomRightHeight);
                p2 = new esgPoint(width, p4.Y);

                lowRightPoints = new esgPolyline(p1, p3, p4, p2);

                if (ShowSlopeDims && !simple)
                {
                    Common.AddStandardDimension(Layer, p3.X, p3.Y, 0, p1.Y, 5, "");

                    double xpos = p4.X;
                    if (SlopeBottomRightWidth > 0)
                    {
                        Common.AddStandardDimension(Layer, p4.X, p4.Y, p3.X, p4.Y, 5, "");
                        angle = Common.AddStandleAngleDimenstion(p3.X, p3.Y, p4.X, p4.Y, p4.X, p3.Y, 0.5f, Layer);
                        xpos = angle.End.X;
                    }
                    Common.AddStandardDimension(Layer, xpos, p1.Y, xpos, p4.Y, 3, "");

                }
            }
            SetPieceAttributes(lowRightPoints);
            Layer.Add(lowRightPoints);

            // The LastPoint of each polyline is the outer end of a surface, so these lines close
            // the plate ends, including any slope rise.
            esgLine lineLeft = new esgLine(highLeftPoints.LastPoint, lowLeftPoints.LastPoint);
            lineLeft.LineStyle = new Pen(Color.SlateGray);
            lineLeft.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            lineLeft.Reflective = true;
            lineLeft.AbsorbRay = true;

            SetExtrudeProperties(lineLeft);
            Layer.Add(lineLeft);

            esgLine lineRight = new esgLine(highRighPoints.LastPoint, lowRightPoints.LastPoint);
            // The right face reuses the left face's Pen object, so it gets the same dashed slate
            // style.
            lineRight.LineStyle = lineLeft.LineStyle;
            lineRight.Reflective = true;
            lineRight.AbsorbRay = true;

            SetExtrudeProperties(lineRight);
            Layer.Add(lineRight);

            // With a plain bevel these two reflective lines close the surface across the weld gap
            // at top and bottom. With an advanced weld the cap lines added in RenderSideViewPlate
            // cover that span.
            if (!this.HasAdvancedWeld)
            {
                esgLine lineTopWeld = new esgLine(leftStart, 0, rightEnd, 0);

                lineTopWeld.Reflective = true;
                Layer.Add(lineTopWeld);

                esgLine lineBottomWeld = new esgLine(leftStartBottom, -Thickness, rightEndBottom, -Thickness);
                lineBottomWeld.Reflective = true;
                Layer.Add(lineBottomWeld);
            }

            if (!simple)
            {
                if (ShowPieceThickness)
                {
                    // Each end face is dimensioned along its own length, which includes any slope
                    // rise or drop.
                    Common.AddStandardDimension(Layer, lineLeft.Start, lineLeft.End, 0, 0.8f, "");
                    Common.AddStandardDimension(Layer, lineRight.Start, lineRight.End, 0, 0.8f, "");

                    // A second dimension is drawn only when the slopes make the end face differ
                    // from the nominal thickness.
                    if (Thickness != lineLeft.Length)
                    {
                        Common.AddStandardDimension(Layer, lineLeft.Start.X, -Thickness, lineLeft.Start.X, 0, 5, "");
                    }
                    if (Thickness != lineRight.Length)
                    {
                        Common.AddStandardDimension(Layer, lineRight.Start.X, 0, lineRight.Start.X, -Thickness, 5, "");
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on PieceMode. Circumferential pieces share the plate cross-section, and
        /// Custom adds no section at all. Weld dimensions follow only for a full render with both
        /// ShowWeld and ShowCapDimensions set.
        /// </summary>
        public void RenderSideView(esgLayer Layer, bool simple = false)
        {
            if (PieceMode == PieceTypeEnum.Axial)
                RenderSideViewIDOD(Layer, simple);
            else if (PieceMode == PieceTypeEnum.Plate)
                RenderSideViewPlate(Layer, simple);
            else if (PieceMode == PieceTypeEnum.Circumferential)
                RenderSideViewPlate(Layer, simple);

            if (!simple)
            {
                if (ShowWeld && ShowCapDimensions)
                {
                    AddWeldDimensionsToLayer(Layer);
                }
            }
        }

        /// <summary>
        /// Builds the stripped-down side view with no HAZ, dimensions or index overlay. It then
        /// appends the graphics of every visible side-view geometry layer from the main form, after
        /// AddReflectiveGeometries has been called on that layer.
        /// </summary>
        public void RenderSideViewSimple(esgLayer layer)
        {
            RenderSideView(layer, true);

            // The main form's extra visible geometry layers are merged into the simple view so
            // they reflect with the piece.
            foreach (esgLayer geomLayer in Program.MainForm.SideViewGeometryLayers)
            {
                if (geomLayer.Visible)
                {
                    Program.MainForm.AddReflectiveGeometries(geomLayer);
                    foreach (esgGraphic grf in geomLayer)
                    {
                        layer.Add(grf);
                    }   
                }
            }
        }

        /// <summary>
        /// Draws the standalone weld preview. The advanced region backgrounds go in first, then the
        /// unsnapped HAZ, the guide lines and WeldGeometry itself, then the caps if showCaps is
        /// set. Zones need both ShowWeldZones and showZones. Dimensions depend only on
        /// ShowWeldDimsOnPreview, not on the arguments.
        /// </summary>
        public void RenderWeldProfile(esgLayer layer, bool showCaps = true, bool showHAZ = true, bool showZones = true)
        {
            if (HasAdvancedWeld)
                AdvancedWeldBevel.AddWeldRegionBackgroundsToLayer(layer);
            
            if (showHAZ)
                RenderHAZToLayer(layer, false);
            this.RenderWeldBoundingLines(layer);
            layer.Add(WeldGeometry);

            if (HasAdvancedWeld)
            {
                esgAdvancedWeldBevel adv = AdvancedWeldBevel;

                if (showCaps)
                {
                    if (adv.HasTopCap)
                        layer.Add(adv.BuildTopCapGeometry(this));
                    if (adv.HasBottomCap)
                        layer.Add(adv.BuildBottomCapGeometry(this));
                }

                if (ShowWeldZones && showZones)
                    AdvancedWeldBevel.AddWeldZonesToLayer(layer, false);
            }
            if (ShowWeldDimsOnPreview)
            {
                AddWeldDimensionsToLayer(layer);
            }
        }

        /// <summary>
        /// Gives the plate surface polylines black, 1-wide, reflective lines and the mode-dependent
        /// extrude depth.
        /// </summary>
        private void SetPieceAttributes(esgGraphic grf)
        {
            grf.LineWidth = 1;
            grf.Color = Color.Black;
            grf.Reflective = true;
            SetExtrudeProperties(grf);
        }

        /// <summary>
        /// The reflector layer is rebuilt from scratch on every call, so it changes only when this
        /// runs after an edit.
        /// </summary>
        public void UpdateReflectiveGeometries()
        {
            Program.ReflectiveGeometries = ReflectiveGeometry();
        }

        /// <summary>
        /// Collects horizontal widths, measured from the centreline to region points, into top and
        /// bottom sets, and vertical heights into lower and upper sets. Region angles are drawn
        /// mirrored to the other side of the weld. The sets are then stacked outward in rows so the
        /// labels do not overlap, and every dimension is added at half text and line scale.
        /// </summary>
        public void AddWeldDimensionsToLayer(esgLayer layer)
        {
            double capTopHeight = 0;
            double capBottomHeight = 0;

            double maxLength = 0;

            // The dictionaries are keyed by length, so two dimensions of equal length keep only
            // the last one, and iteration runs from shortest to longest for stacking.
            SortedDictionary<double, esgDimension> dimTop = new SortedDictionary<double, esgDimension>();
            SortedDictionary<double, esgDimension> dimBottom = new SortedDictionary<double, esgDimension>();
            SortedDictionary<double, esgDimension> dimLowerHeights = new SortedDictionary<double, esgDimension>();
            SortedDictionary<double, esgDimension> dimUpperHeights = new SortedDictionary<double, esgDimension>();

            esgDimension dim;
            esgDimension dim1;
            esgDimension dim2;
            esgAngle angle;

            if (this.HasAdvancedWeld)
            {
                WeldBevelRegionRootFill root;

                WeldBevelRegionHotPassJType hotPassJ;
                WeldBevelRegionHotPassVType hotPassV;
                esgDimension angleTextJ;

                WeldBevelRegionFill fill;

                esgLine capLine;

                foreach (WeldBevelRegionRootFill x in this.AdvancedWeldBevel.RootFills)
                {
                    root = x;

                    // Each root fill contributes a bottom width from its bottom point to the
                    // centreline along y = -Thickness, and a height from its top point down to the
                    // bottom surface.
                    dim1 = new esgDimension(root.PointBottom.X, -Thickness, 0, -Thickness);
                    dimBottom[dim1.Length] = dim1;


                    dim2 = new esgDimension(root.PointTop.X, root.PointTop.Y, root.PointTop.X, -Thickness);
                    dimLowerHeights[dim2.Length] = dim2;

                    // X coordinates are negated, mirroring the angle to the other side of the
                    // weld.
                    angle = new esgAngle(new esgPoint(-root.PointBottom.X, root.PointBottom.Y), new esgPoint(-root.PointTop.X, root.PointTop.Y), new esgPoint(-root.PointTop.X, root.PointBottom.Y));
                    angle.TextScale = 0.5f;
                    angle.TextOnArc = false;
                    angle.LineScale = 0.5f;
                    layer.Add(angle);
                }

                if (AdvancedWeldBevel.Root != null)
                {

                    // The root's width is dimensioned only when it has a gap. Its height is always
                    // dimensioned.
                    if (AdvancedWeldBevel.Root.GapWidth > 0)
                    {
                        dim1 = new esgDimension(AdvancedWeldBevel.Root.PointBottom.X, -Thickness, 0, -Thickness);
                        dimBottom[dim1.Length] = dim1;
                    }

                    dim2 = new esgDimension(AdvancedWeldBevel.Root.PointTop.X, AdvancedWeldBevel.Root.PointTop.Y, AdvancedWeldBevel.Root.PointTop.X, -Thickness);
                    dimLowerHeights[dim2.Length] = dim2;
                }

                if (AdvancedWeldBevel.HotPass != null)
                {
                    if (AdvancedWeldBevel.HotPass is WeldBevelRegionHotPassJType)
                    {
                        // A J-type hot pass gets a dimension between its PointRadius and
                        // PointCenter in place of the mirrored angle the V type gets.
                        hotPassJ = (WeldBevelRegionHotPassJType)AdvancedWeldBevel.HotPass;

                        dim1 = new esgDimension(hotPassJ.PointBottom.X, 0, 0, 0);
                        dimTop[dim1.Length] = dim1;

                        dim2 = new esgDimension(hotPassJ.PointBottom.X, hotPassJ.PointBottom.Y, hotPassJ.PointBottom.X, 0);
                        dimUpperHeights[dim2.Length] = dim2;

                        angleTextJ = new esgDimension(hotPassJ.PointRadius, hotPassJ.PointCenter, 0, 0.8f, "");
                        angleTextJ.TextScale = 0.5f;
                        angleTextJ.LineScale = 0.5f;
                        layer.Add(angleTextJ);
                    }
                    else if (AdvancedWeldBevel.HotPass is WeldBevelRegionHotPassVType)
                    {
                        hotPassV = (WeldBevelRegionHotPassVType)AdvancedWeldBevel.HotPass;

                        dim1 = new esgDimension(hotPassV.PointBottom.X, 0, 0, 0);
                        dimTop[dim1.Length] = dim1;

                        dim2 = new esgDimension(hotPassV.PointBottom.X, hotPassV.PointBottom.Y, hotPassV.PointBottom.X, 0);
                        dimUpperHeights[dim2.Length] = dim2;


                        angle = new esgAngle(new esgPoint(-hotPassV.PointTop.X, hotPassV.PointTop.Y), new esgPoint(-hotPassV.PointBottom.X, hotPassV.PointBottom.Y), new esgPoint(-hotPassV.PointBottom.X, hotPassV.PointTop.Y));
                        angle.TextScale = 0.5f;
                        angle.TextOnArc = false;
                        angle.LineScale = 0.5f;
                        layer.Add(angle);
                    }
                }

                foreach (WeldBevelRegionFill x in this.AdvancedWeldBevel.Fills)
                {
                    fill = x;

                    // Fill widths are measured along y = 0 from the fill's bottom point x to the
                    // centreline, and their heights from that point up to the top surface.
                    dim1 = new esgDimension(fill.PointBottom.X, 0, 0, 0);
                    dimTop[dim1.Length] = dim1;


                    dim2 = new esgDimension(fill.PointBottom.X, fill.PointBottom.Y, fill.PointBottom.X, 0);
                    dimUpperHeights[dim2.Length] = dim2;

                    angle = new esgAngle(new esgPoint(-fill.PointTop.X, fill.PointTop.Y), new esgPoint(-fill.PointBottom.X, fill.PointBottom.Y), new esgPoint(-fill.PointBottom.X, fill.PointTop.Y));
                    angle.TextScale = 0.5f;
                    angle.TextOnArc = false;
                    angle.LineScale = 0.5f;
                    layer.Add(angle);
                }

                // The upper fill adds two top widths, one for its bottom point and one for its top
                // point, plus one upper height and an angle.
                if (AdvancedWeldBevel.UpperFill != null)
                {
                    dim1 = new esgDimension(AdvancedWeldBevel.UpperFill.PointBottom.X, 0, 0, 0);
                    dimTop[dim1.Length] = dim1;

                    dim1 = new esgDimension(AdvancedWeldBevel.UpperFill.PointTop.X, 0, 0, 0);
                    dimTop[dim1.Length] = dim1;

                    dim2 = new esgDimension(AdvancedWeldBevel.UpperFill.PointBottom.X, AdvancedWeldBevel.UpperFill.PointBottom.Y, AdvancedWeldBevel.UpperFill.PointBottom.X, 0);
                    dimUpperHeights[dim2.Length] = dim2;

                    angle = new esgAngle(new esgPoint(-AdvancedWeldBevel.UpperFill.PointTop.X, AdvancedWeldBevel.UpperFill.PointTop.Y), new esgPoint(-AdvancedWeldBevel.UpperFill.PointBottom.X, AdvancedWeldBevel.UpperFill.PointBottom.Y), new esgPoint(-AdvancedWeldBevel.UpperFill.PointBottom.X, AdvancedWeldBevel.UpperFill.PointTop.Y));
                    angle.TextScale = 0.5f;
                    angle.TextOnArc = false;
                    angle.LineScale = 0.5f;
                    layer.Add(angle);
                }

                if (AdvancedWeldBevel.HasTopCap)
                {
                    // The cap width runs from the cap line's start to the centreline. The cap
                    // height is kept to push the first stacked row clear of the cap.
                    capLine = AdvancedWeldBevel.BuildTopCapLine(this);
                    dim1 = new esgDimension(capLine.Start, new esgPoint(0, 0), 0, 0.8f, "");
                    dimTop[dim1.Length] = dim1;

                    capTopHeight = AdvancedWeldBevel.TopCap.Height;
                }

                if (AdvancedWeldBevel.HasBottomCap)
                {
                    capLine = AdvancedWeldBevel.BuildBottomCapLine(this);
                    dim1 = new esgDimension(capLine.End, new esgPoint(0, -Thickness), 0, 0.8f, "");
                    dimBottom[dim1.Length] = dim1;

                    capBottomHeight = AdvancedWeldBevel.BottomCap.Height;
                }
            }

            esgPoint divider;
            esgPoint divider2;

            if (HAZWidth > 0)
            {
                // The HAZ dimension starts HAZWidth left of the weld's top-left corner (180
                // degrees points in −x).
                divider = WeldGeometry.TopLeftPoint.Project(HAZWidth, 180);
                dim1 = new esgDimension(divider, new esgPoint(0, 0), 0, 0.8f, "");
                dimTop[dim1.Length] = dim1;

                divider2 = WeldGeometry.BottomLeftPoint.Project(HAZWidth, 180);
                dim = new esgDimension(divider2, new esgPoint(0, -Thickness), 0, 0.8f, "");
                dimBottom[dim.Length] = dim;
            }

            // Only the top widths and the lower heights feed maxLength. It sets how far out the
            // two columns of height dimensions start.
            foreach (esgDimension item in dimTop.Values)
            {
                dim = item;
                if (dim.Length > maxLength)
                    maxLength = dim.Length;
            }

            foreach (esgDimension item in dimLowerHeights.Values)
            {
                dim = item;
                if (dim.Length > maxLength)
                    maxLength = dim.Length;
            }

            List<esgDimension> dims = new List<esgDimension>();

            // Dimensions are stacked at a 2-unit pitch, starting just above the top cap height so
            // they clear the cap.
            double ypos = capTopHeight + 1;

            // Example: a top cap height of 2 gives the first row at 3 and the next ones at 5, 7
            // and so on. The SortedDictionary puts the shortest dimension closest to the weld.
            foreach (esgDimension item in dimTop.Values)
            {
                dim = item;
                // Rounding to 2 decimals drops dimensions that are zero in all but float noise.
                if (Math.Round(dim.Length, 2) == 0)
                    continue; // skip dimensions with no length
                dim.Height = ypos;
                ypos += 2;
                dims.Add(dim);
            }

            // Bottom rows stack downward by 2. Example: a bottom cap height of 1.5 gives rows at
            // -2.5, -4.5 and so on.
            ypos = -capBottomHeight - 1;

            foreach (esgDimension item in dimBottom.Values)
            {
                dim = item;

                if (Math.Round(dim.Length, 2) == 0)
                    continue; // skip dimensions with no length

                dim.Height = ypos;
                ypos -= 2;
                dims.Add(dim);
            }

            // Example: maxLength 10 starts the column at -13, and a height whose start x is -6
            // gets a Height of -13 - (-6) = -7.
            ypos = -maxLength - 3;
            foreach (esgDimension item in dimLowerHeights.Values)
            {
                dim = item;

                if (Math.Round(dim.Length, 2) == 0)
                    continue; // skip dimensions with no length

                // Height is offset by the start X so the height dimensions line up in one column
                // left of the widest horizontal extent.
                dim.Height = ypos - dim.Start.X;
                ypos -= 2;
                dims.Add(dim);
            }

            // Upper heights mirror the lower ones: the column starts at maxLength + 3 and the
            // start x is added rather than subtracted.
            ypos = maxLength + 3;
            foreach (esgDimension item in dimUpperHeights.Values)
            {
                dim = item;

                if (Math.Round(dim.Length, 2) == 0)
                    continue; // skip dimensions with no length

                dim.Height = ypos + dim.Start.X;
                ypos += 2;
                dims.Add(dim);
            }

            // Styling and adding are deferred until every row has its Height. Dimensions skipped
            // for zero length never reach the layer.
            foreach (esgDimension item in dims)
            {
                dim = item;
                dim.TextScale = 0.5f;
                dim.LineScale = 0.5f;
                layer.Add(dim);
            }
        }

        /// <summary>
        /// Draws the side-view index marks. When ShowIndexOffset is on, a zero line runs from the
        /// top surface to 12 below the bottom. Plate and circumferential pieces get a vertical line
        /// at the offset reaching 12 beyond each surface, and axial pieces get radial ticks joined
        /// by an arc.
        /// </summary>
        public void AddIndexOffsetToLayer(esgLayer Layer)
        {
            if (IndexOffset == 0) return;

            if (ShowIndexOffset)
            {
                esgLine line = new esgLine(Color.Orange, 5f, new esgPoint(0, 0), new esgPoint(0, -Thickness - 12));
                line.Snappable = false;
                Layer.Add(line);
            }

            if (PieceMode == PieceTypeEnum.Plate || PieceMode == PieceTypeEnum.Circumferential)
            {
                esgLine lineIndex = new esgLine(Color.Orange, 5f, new esgPoint(this.IndexOffset, 12), new esgPoint(this.IndexOffset, -Thickness - 12));
                lineIndex.Snappable = false;
                Layer.Add(lineIndex);
            }
            else if (this.PieceMode == PieceTypeEnum.Axial)
            {
                //LINE 1 OD
                float radius = Program.Piece.OD / 2;

                // Same arc-to-angle conversion as PointODIndex; the ID line below uses the ID
                // radius, so the two angles differ and an arc joins them.
                float ang = (float)(90 - 360 * this.IndexOffset / (2 * Math.PI * (radius)));

                // OD/2 - Thickness/2 and ID/2 + Thickness/2 are the same mid-wall radius when OD
                // and ID agree with Thickness. Example: OD 250, ID 210 and Thickness 20 give 115
                // for both. The radii come from Program.Piece, while the centre and thickness come
                // from this instance.
                esgPoint lineOD = this.IDODCenter.Project((radius - Thickness / 2), ang);

                esgLine lineIndex = new esgLine(Color.Orange, 5f, lineOD, this.IDODCenter.Project((radius + 12), ang));
                lineIndex.Snappable = false;
                Layer.Add(lineIndex);

                //LINE 2 ID
                radius = Program.Piece.ID / 2;
                float angID = (float)(90 - 360 * this.IndexOffset / (2 * Math.PI * (radius)));

                esgPoint lineID = this.IDODCenter.Project((radius + Thickness / 2), angID);

                esgLine lineIndexID = new esgLine(Color.Orange, 5f, lineID, this.IDODCenter.Project((radius - 12), angID));
                lineIndexID.Snappable = false;
                Layer.Add(lineIndexID);

                //ARC

                float angleArc = (angID + ang) / 2;
                esgPoint endarc = this.IDODCenter.Project((radius + Thickness / 2), angleArc);

                esgArc3pt arc = new esgArc3pt(Color.Orange, 5f, lineOD, lineID, endarc);
                arc.Snappable = false;
                Layer.Add(arc);
            }
        }

        /// <summary>
        /// Plate and circumferential pieces get a straight dimension along the bottom surface.
        /// Axial pieces get an arc dimension about IDODCenter from PointOriginBottom to
        /// PointIDIndex, which lies on the ID circle when OD, ID and Thickness agree.
        /// </summary>
        public void AddIndexOffsetDimesionsToLayer(esgLayer Layer)
        {
            if (IndexOffset == 0) return;

            if (PieceMode == PieceTypeEnum.Plate || PieceMode == PieceTypeEnum.Circumferential)
            {
                if (IndexOffset > 0)
                    Common.AddStandardDimension(Layer, PointOriginBottom, PointPlateIndexBottom, -7, 0.8f, "");
                else
                {
                    esgDimension dim = Common.AddStandardDimension(Layer, PointPlateIndexBottom, PointOriginBottom, -7, 0.8f, "");
                    dim.NegativeValue = true;
                }
            }
            else if (this.PieceMode == PieceTypeEnum.Axial)
            {
                if (IndexOffset > 0)
                {
                    esgArcDimension tmp = Common.AddArcDimension(Layer, IDODCenter, PointOriginBottom, PointIDIndex, -13f, 0.8f);
                    tmp.Alignment = TextAlignmentEnum.Top;
                    tmp.FillStyle = null;
                }
                else
                {
                    esgArcDimension tmp = Common.AddArcDimension(Layer, IDODCenter, PointIDIndex, PointOriginBottom, -13, 0.8f);
                    tmp.NegativeValue = true;
                    tmp.Alignment = TextAlignmentEnum.Top;
                    tmp.FillStyle = null;
                }
            }
        }

        //
        // AddPieceThicknessToLayer() - This routine is used to add thickness dimensions to the displayed geometry
        //
        private void AddPieceThicknessToLayer(esgLayer Layer)
        {
            // This uses the full Width, or PieceWidth if larger, as the x position of the two
            // dimensions.
            float width = Width;

            if (PieceWidth > width) width = PieceWidth;

            if (PieceMode == PieceTypeEnum.Plate)
            {
                if (ShowPieceThickness)
                {
                    Common.AddStandardDimension(Layer, -width, 0, -width, -Thickness, 0, "");
                    Common.AddStandardDimension(Layer, width, 0, width, -Thickness, 0, "");
                }
            }
            else
            {
                // For a full sweep the thickness is dimensioned straight down the centreline.
                // Otherwise it is dimensioned between the cut-end starts of the left OD and ID
                // walls.
                if (Sweep >= 360)
                    Common.AddStandardDimension(Layer, 0, 0, 0, -Thickness, 0, "");
                else
                {
                    esgArc3pt arcDim = BuildIDODWall(0, 1);
                    esgArc3pt arcDim2 = BuildIDODWall(1, 1);
                    Common.AddStandardDimension(Layer, arcDim.Start, arcDim2.Start, 0, 0.8f, "");
                }
            }
        }

        /// <summary>
        /// Builds the HAZ by shifting each weld flank point outward by HAZWidth, keeping its y
        /// value and point type. Left points move to -x and right points to +x, and the two runs
        /// join into one closed, lightly filled polygon. Example: HAZWidth 5 moves (-8, 0) to (-13,
        /// 0).
        /// </summary>
        public void RenderHAZToLayer(esgLayer Layer, bool snapToIDOD = false)
        {
            float w = HAZWidth;

            esgCompositPolyline polyLeft = new esgCompositPolyline();
            esgCompositPolyline polyRight = new esgCompositPolyline();

            esgPoint pointTemp;
            int sidePointsCount;
            int count;
            esgPoint p;
            esgLine lineCenter;
            float arcAngle;
            esgArc3pt arcCenter;
            esgLine lineBottomWeld;
            float arcBottomAngle;
            esgArc3pt arcBottomWeld;
            esgCompositPolygon polygon;

            if (HasAdvancedWeld)
            {
                
                // An advanced bevel supplies its left and right flank points directly, in the
                // order they are added here.
                foreach(esgPoint x in this.AdvancedWeldBevel.LeftPoints)
                {
                    pointTemp = x;
                    polyLeft.Points.Add(new esgPoint(pointTemp.X - w, pointTemp.Y, pointTemp.PointType));
                }

                foreach (esgPoint x in this.AdvancedWeldBevel.RightPoints)
                {
                    pointTemp = x;
                    polyRight.Points.Add(new esgPoint(pointTemp.X + w, pointTemp.Y, pointTemp.PointType));
                }

            }
            else
            {

                // A plain bevel's first HalfPointsCount points are the left flank. The rest, apart
                // from the closing point, are the right flank.
                sidePointsCount = this.WeldGeometry.HalfPointsCount;

                // The loop stops one short of the last point, which is the closing point. The
                // first HalfPointsCount points are the left flank.
                for (count = 0; count < WeldGeometry.Points.Count - 1; count++)
                {
                    p = WeldGeometry.Points[count];
                    if (count < sidePointsCount)
                        polyLeft.Points.Add(new esgPoint(p.X - w, p.Y, p.PointType));
                    else
                        polyRight.Points.Add(new esgPoint(p.X + w, p.Y, p.PointType));
                }
            }

            

            // Only the axial side view passes true. The weld preview and plate views keep the HAZ
            // flat.
            if (PieceMode == PieceTypeEnum.Axial && snapToIDOD)
            {
                // The end points are pushed radially onto the OD and ID so the HAZ follows the
                // pipe walls.
                polyLeft.Start = IDODCenter.Project(OD / 2, IDODCenter.Angle(polyLeft.Start));
                // The left run goes from the OD down to the ID and the right run from the ID up to
                // the OD, which is why each end is projected onto a different radius.
                polyLeft.LastPoint = IDODCenter.Project(ID / 2, IDODCenter.Angle(polyLeft.LastPoint));
                polyRight.Start = IDODCenter.Project(ID / 2, IDODCenter.Angle(polyRight.Start));
                polyRight.LastPoint = IDODCenter.Project(OD / 2, IDODCenter.Angle(polyRight.LastPoint));

                //Bubble cap lines
                lineCenter = new esgLine(polyLeft.Start, polyRight.LastPoint);
                // Despite the name, this is a sagitta length, not an angle.
                arcAngle = (float)(OD / 2 - 0.5 * Math.Sqrt(4 * Math.Pow(OD / 2, 2) - Math.Pow(lineCenter.Length, 2)));
                // The bulge height is the sagitta on the OD. Example: OD 250 and a 30 chord give
                // 125 - 0.5·√(62500 - 900) ≈ 0.9. The arc's middle point is appended so the closed
                // polygon follows the curved wall.
                arcCenter = new esgArc3pt(polyLeft.Start, polyRight.LastPoint, arcAngle);
                polyRight.AddPoint(arcCenter.CenterArc);

                lineBottomWeld = new esgLine(polyLeft.LastPoint, polyRight.Start);
                arcBottomAngle = (float)(ID / 2 - 0.5 * Math.Sqrt(4 * Math.Pow(ID / 2, 2) - Math.Pow(lineBottomWeld.Length, 2)));
                arcBottomWeld = new esgArc3pt(polyLeft.LastPoint, polyRight.Start, arcBottomAngle);
                polyLeft.AddPoint(arcBottomWeld.CenterArc);
            }

            polygon = new esgCompositPolygon();
            polygon.Points.AddRange(polyLeft.Points);
            polygon.Points.AddRange(polyRight.Points);
            // Closing is explicit, because the composite polygon does not close itself.
            polygon.ClosePolygon(); // New Since esgCompositPolygon refactor
            
            polygon.Name = "HAZ";

            // The fill is gray at alpha 20 with a white outline and is not snappable, so the weld
            // and surfaces stay visible and pickable through it.
            polygon.FillStyle = new SolidBrush(Color.FromArgb(20, Color.Gray));
            polygon.Color = Color.White;
            polygon.Snappable = false;
            Layer.Add(polygon);
        }

        //
        // ReflectiveGeometry()
        // 
        //   This method returns a collection of reflective geometries used to render the side view and distinguish UT findings as reflections
        //   from traditional geometry in the test material.  These geometries should also get added to an RIA result, which is why they 
        //   are returned as a collection.
        //
        /// <summary>
        /// This method returns a collection of reflective geometries used to render the side view and distinguish UT findings as reflections
        /// from traditional geometry in the test material.  These geometries should also get added to an RIA result, which is why they 
        /// are returned as a collection. Should only be called when the piece is an axial or plate type. Any other type should use ES.Visualizer.Sample.GetReflectiveGeometries()
        /// </summary>
        /// <returns></returns>
        public esgLayer ReflectiveGeometry()
        {
            // Custom pieces return an empty layer.
            if (PieceMode == PieceTypeEnum.Axial)
                return ReflectiveGeometriesIDOD();
            else if (PieceMode == PieceTypeEnum.Plate || PieceMode == PieceTypeEnum.Circumferential)
                return ReflectiveGeometriesPlate();
            else
                return new esgLayer(""); // else return an empty list
        }

        /// <summary>
        /// Collects the walls from RenderIDOD, the snapped weld and either the cap shape or the
        /// snapped cap line for each side. Every graphic is then made reflective, starting at z = 0
        /// with the piece's length and both velocities.
        /// </summary>
        private esgLayer ReflectiveGeometriesIDOD()
        {
            esgLayer layer = new esgLayer(""); // used to return the list of reflectors

            RenderIDOD(layer);

            esgCompositPolyline profileLeft = this.WeldGeometry.ProfileLeft();
            esgCompositPolyline profileRight = this.WeldGeometry.ProfileRight();

            this.WeldGeometry.SnapProfileToIDOD(this, profileLeft);   //this method snap a given profile line to the IDOD's curve
            this.WeldGeometry.SnapProfileToIDOD(this, profileRight);

            esgArc3pt ArcTopSnap;
            esgArc3pt ArcBottomSnap;
            // The two arcs returned by SnapWeldGeometryToIDOD are the reference curves for the cap
            // snaps below.
            esgWeldBevel GeometryWeldSnap = WeldGeometry.SnapWeldGeometryToIDOD(this, out ArcTopSnap, out ArcBottomSnap);
            layer.Add(GeometryWeldSnap);

            if (this.HasAdvancedWeld)
            {
                if (ReflectCap && this.AdvancedWeldBevel.HasTopCap)
                {
                    esgArc3pt cap = this.AdvancedWeldBevel.BuildTopCapGeometry(this);
                    esgCompositPolygon capSnap = this.WeldGeometry.SnapCapToIDOD(this, cap, WeldBevelRegionCap.CapTypes.Top, ArcTopSnap);
                    layer.Add(cap);
                }
                else
                {
                    esgLine lineTop = this.AdvancedWeldBevel.BuildTopCapLine(this);
                    esgArc3pt arcTopCapSnap = this.WeldGeometry.SnapLineToIDOD(this, lineTop, WeldBevelRegionCap.CapTypes.Top, ArcTopSnap);
                    layer.Add(arcTopCapSnap);
                }

                if (ReflectCap && this.AdvancedWeldBevel.HasBottomCap)
                {
                    esgArc3pt cap = this.AdvancedWeldBevel.BuildBottomCapGeometry(this);
                    esgCompositPolygon capSnap = this.WeldGeometry.SnapCapToIDOD(this, cap, WeldBevelRegionCap.CapTypes.Bottom, ArcBottomSnap);
                    layer.Add(cap);
                }
                else
                {
                    esgLine lineBottom = this.AdvancedWeldBevel.BuildBottomCapLine(this);
                    esgArc3pt arcBottomCapSnap = this.WeldGeometry.SnapLineToIDOD(this, lineBottom, WeldBevelRegionCap.CapTypes.Bottom, ArcBottomSnap);
                    layer.Add(arcBottomCapSnap);
                }
            }

            // Every reflector gets extrude depth Length here even for a circumferential piece;
            // this path is only used for axial pieces.
            foreach (esgGraphic grf in layer)
            {
                grf.Reflective = true;
                grf.ExtrudeZ = 0;
                grf.ExtrudeDepth = this.Length;
                grf.VelocityLong = this.VelocityLong;
                grf.VelocityShear = this.VelocityShear;
            }

            return layer;
        }


        /// <summary>
        /// RenderPlate is called with simple = true, so no dimensions end up in the reflector set.
        /// The weld and its caps or cap lines are added only when ShowWeld is true. Each graphic
        /// then gets reflectivity, z = 0, the mode-dependent depth, both velocities and the
        /// density.
        /// </summary>
        private esgLayer ReflectiveGeometriesPlate()
        {
            esgLayer layer = new esgLayer(""); // used to return the list of reflectors

            RenderPlate(layer, true);

            if (ShowWeld)
            {
                layer.Add(WeldGeometry);

                if (this.HasAdvancedWeld)
                {
                    if (ReflectCap && this.AdvancedWeldBevel.HasTopCap)
                        layer.Add(this.AdvancedWeldBevel.BuildTopCapGeometry(this));
                    else
                        layer.Add(this.AdvancedWeldBevel.BuildTopCapLine(this));

                    if (ReflectCap && this.AdvancedWeldBevel.HasBottomCap)
                        layer.Add(this.AdvancedWeldBevel.BuildBottomCapGeometry(this));
                    else
                        layer.Add(this.AdvancedWeldBevel.BuildBottomCapLine(this));
                }
            }
            foreach (esgGraphic grf in layer)
            {
                grf.Reflective = true;
                grf.ExtrudeZ = 0;
                // This is the same depth rule as SetExtrudeProperties, also read from the global
                // Program.Piece.
                if (Program.Piece.PieceMode == PieceTypeEnum.Circumferential)
                    grf.ExtrudeDepth = Program.Piece.OD * Math.PI;
                else
                    grf.ExtrudeDepth = this.Length;
                grf.VelocityLong = this.VelocityLong;
                grf.VelocityShear = this.VelocityShear;
                grf.Density = this.Density;
            }

            return layer;
        }

        #region Weld Render Support

        /// <summary>
        /// Assigning Thickness does not rescale the weld by itself. InitWeld calls this after
        /// building the default bevel.
        /// </summary>
        public void ScaleWeld()
        {
            WeldGeometry.ScaleHeight(Thickness);
        }
        #endregion

        #region XML File I/O
        private void InitWeld()
        {
            // The default is an advanced hourglass bevel built against this piece and then scaled
            // to Thickness, so a new piece always has an advanced weld.
            WeldGeometry = esgAdvancedWeldBevel.HourGlass1();
            ((esgAdvancedWeldBevel)WeldGeometry).BuildWeldBevel(this);
            ScaleWeld();
        }
        /// <summary>
        /// ParseXMLNode returns at once on a null node, so a file without a Piece element leaves
        /// the piece unchanged.
        /// </summary>
        public void XMLFileLoad(string FileSpec)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the loader from fetching external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(FileSpec);
            XmlElement node = sytarexXML.FindNode(doc, "Piece", false);
            ParseXMLNode(node);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            if (node == null) return;

            // A missing attribute replaces the current value with the default given here, except
            // for the slope values, which default to their current values.
            Thickness = node.GetAttributeFloat("Thickness", 0);
            // Attribute names are swapped relative to the members: the XML "Length" attribute
            // feeds Width and "Width" feeds Length. BuildXMLNode writes them swapped the same way,
            // so the two must be changed together or saved files will round-trip with width and
            // length exchanged.
            Width = node.GetAttributeFloat("Length", 100);   // note that these legacy members were inverted
            Length = node.GetAttributeFloat("Width", 100);   // note that these legacy members were inverted

            // Files written before schema version 103 stored the half width, so it is doubled
            // here. Example: a stored value of 100 in an old file becomes a Width of 200.
            if (Program.MainForm.CurrentSchemaVersion < 103)
                Width = Width * 2;   // older files stored the half width

            // HAZWidth (absolute mm) takes priority over the older "HAZ" percentage. The
            // percentage path goes through HAZPercent, which multiplies by WeldGeometry.CapWidth,
            // so it uses whatever weld geometry is current at this point, not the one loaded
            // further down.
            if (node.AttributeExists("HAZWidth"))
                HAZWidth = node.GetAttributeFloat("HAZWidth", 0);
            else
                this.HAZPercent = node.GetAttributeFloat("HAZ", 0);

            // The velocity attributes are inherited base-class members. A missing "Velocity" sets
            // VelocityLong to 0, and the shear fallback below then gives 0 too.
            IndexOffset = node.GetAttributeFloat("IndexOffset", 0);

            MaterialName = node.GetAttribute("MaterialName");
            VelocityLong = node.GetAttributeFloat("Velocity", 0);
            // When no shear velocity is stored, it falls back to the longitudinal velocity just
            // read.
            VelocityShear = node.GetAttributeFloat("VelocityShear", VelocityLong);
            VelocityMode = (PieceVelocityMode)node.GetAttributeInt("VelocityMode", 0);
            TemperaturePiece = node.GetAttributeFloat("TemperaturePiece", 0);
            TemperatureAir = node.GetAttributeFloat("TemperatureAir", 0);

            ShowPieceThickness = node.GetAttributeBool("ShowPieceThickness", false);
            // The property setter stores the value even for Custom pieces, where the getter will
            // still report false.
            ShowIndexOffset = node.GetAttributeBool("ShowIndexOffset", false);
            ShowCapDimensions = node.GetAttributeBool("ShowCapDimensions", false);
            ShowWeld = node.GetAttributeBool("ShowWeld", true);
            ReflectCap = node.GetAttributeBool("ReflectCap", false);

            SlopeTopLeftOffset = node.GetAttributeFloat("SlopeTopLeftOffset", SlopeTopLeftOffset);
            SlopeTopLeftWidth = node.GetAttributeFloat("SlopeTopLeftWidth", SlopeTopLeftWidth);
            SlopeTopLeftHeight = node.GetAttributeFloat("SlopeTopLeftHeight", SlopeTopLeftHeight);

            SlopeTopRightOffset = node.GetAttributeFloat("SlopeTopRightOffset", SlopeTopRightOffset);
            SlopeTopRightWidth = node.GetAttributeFloat("SlopeTopRightWidth", SlopeTopRightWidth);
            SlopeTopRightHeight = node.GetAttributeFloat("SlopeTopRightHeight", SlopeTopRightHeight);

            SlopeBottomLeftOffset = node.GetAttributeFloat("SlopeBottomLeftOffset", SlopeBottomLeftOffset);
            SlopeBottomLeftWidth = node.GetAttributeFloat("SlopeBottomLeftWidth", SlopeBottomLeftWidth);
            SlopeBottomLeftHeight = node.GetAttributeFloat("SlopeBottomLeftHeight", SlopeBottomLeftHeight);

            SlopeBottomRightOffset = node.GetAttributeFloat("SlopeBottomRightOffset", SlopeBottomRightOffset);
            SlopeBottomRightWidth = node.GetAttributeFloat("SlopeBottomRightWidth", SlopeBottomRightWidth);
            SlopeBottomRightHeight = node.GetAttributeFloat("SlopeBottomRightHeight", SlopeBottomRightHeight);

            SlopeLinkTop = node.GetAttributeBool("SlopeLinkTop", false);
            SlopeLinkBottom = node.GetAttributeBool("SlopeLinkBottom", false);
            SlopeLinkLeft = node.GetAttributeBool("SlopeLinkLeft", false);
            SlopeLinkRight = node.GetAttributeBool("SlopeLinkRight", false);

            // Setting ID also recomputes OD from the Thickness read above, so Thickness must be
            // assigned before this line. Example: ID 290 with Thickness 20 gives OD 330.
            ID = node.GetAttributeFloat("ID", 290);
            // The Sweep attribute defaults to 100, the same value as the field initializer.
            Sweep = node.GetAttributeFloat("Sweep", 100);
            // The weld geometry is always replaced with a plain bevel first; it is swapped for an
            // advanced bevel only when the stored node says "Advanced".
            WeldGeometry = new esgWeldBevel();

            XmlElement nodeWeld = sytarexXML.FindNode(node, "WeldGeometry", false);
            if (nodeWeld == null)
            {

                // With no WeldGeometry element, an eight-point bevel is built from the flat cap,
                // neck and root attributes, going left side top to bottom, then right side bottom
                // to top, with y = 0 at the top surface and -Thickness at the bottom.
                WeldGeometry.Points.Clear();
                // Example: LeftCapWidth 8, NeckWidth 2, LeftCapHeight 3, LeftRootHeight 3,
                // LeftRootWidth 4 and Thickness 20 give the left points (-8, 0), (-2, -3), (-2,
                // -17) and (-4, -20).
                WeldGeometry.AddPoint(new esgPoint(-node.GetAttributeFloat("LeftCapWidth", 0), 0));
                WeldGeometry.AddPoint(new esgPoint(-node.GetAttributeFloat("NeckWidth", 0), -node.GetAttributeFloat("LeftCapHeight", 0)));
                WeldGeometry.AddPoint(new esgPoint(-node.GetAttributeFloat("NeckWidth", 0), -Thickness + node.GetAttributeFloat("LeftRootHeight", 0)));
                WeldGeometry.AddPoint(new esgPoint(-node.GetAttributeFloat("LeftRootWidth", 0), -Thickness));
                WeldGeometry.AddPoint(new esgPoint(node.GetAttributeFloat("RightRootWidth", 0), -Thickness));
                WeldGeometry.AddPoint(new esgPoint(node.GetAttributeFloat("NeckWidth", 0), -Thickness + node.GetAttributeFloat("RightRootHeight", 0)));
                WeldGeometry.AddPoint(new esgPoint(node.GetAttributeFloat("NeckWidth", 0), -node.GetAttributeFloat("RightCapHeight", 0)));
                WeldGeometry.AddPoint(new esgPoint(node.GetAttributeFloat("RightCapWidth", 0), 0));
                // Reflective and _Tag are set only in the other branch, when a WeldGeometry
                // element exists.
                WeldGeometry.ClosePolygon(); // New Since esgCompositPolygon refactor
            }
            else
            {
                // Only the exact type "Advanced" switches to the advanced bevel. Any other value,
                // or none, loads the element into the plain bevel.
                string weldType = sytarexXML.GetAttribute(nodeWeld, "Type", "");
                if (weldType == "Advanced")
                    WeldGeometry = new esgAdvancedWeldBevel();
                WeldGeometry.XMLNodeLoad(nodeWeld);

                // Cap settings apply only to an advanced bevel and only when the ShowCapTop
                // attribute is present. The cap height is taken from the stored arc, and a cap is
                // cleared when its flag is off or its node is missing.
                if (node.HasAttribute("ShowCapTop") && this.HasAdvancedWeld)
                {
                    bool ShowCapTop = node.GetAttributeBool("ShowCapTop", false);
                    nodeWeld = sytarexXML.FindNode(node, "WeldTopCapGeometry", false);

                    if (ShowCapTop && nodeWeld != null)
                    {
                        esgArc3pt arccap = new esgArc3pt();
                        arccap.XMLNodeLoad(nodeWeld);
                        // Only the arc's Height is kept. The cap is rebuilt from that height and
                        // its type rather than from the stored points.
                        this.AdvancedWeldBevel.TopCap = new WeldBevelRegionCap((float)arccap.Height, WeldBevelRegionCap.CapTypes.Top);
                    }
                    else
                    {
                        this.AdvancedWeldBevel.TopCap = null;
                    }

                    bool ShowCapBottom = node.GetAttributeBool("ShowCapBottom", false);
                    nodeWeld = sytarexXML.FindNode(node, "WeldBottomCapGeometry", false);

                    if (ShowCapBottom && nodeWeld != null)
                    {
                        esgArc3pt arccap = new esgArc3pt();
                        arccap.XMLNodeLoad(nodeWeld);
                        this.AdvancedWeldBevel.BottomCap = new WeldBevelRegionCap((float)arccap.Height, WeldBevelRegionCap.CapTypes.Bottom);
                    }
                    else
                    {
                        this.AdvancedWeldBevel.BottomCap = null;
                    }
                }
                WeldGeometry.Reflective = true;
                WeldGeometry._Tag = "WeldBevel";
            }
        }

        /// <summary>
        /// Builds a new document with Piece as the root element and saves it to FileSpec, replacing
        /// any file already there.
        /// </summary>
        public void XMLFileSave(string FileSpec)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(BuildXMLNode(doc));
            doc.Save(FileSpec);
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Piece");
            node.AddAttribute("Thickness", Thickness);
            // Written swapped to match the legacy attribute names read in ParseXMLNode.
            node.AddAttribute("Length", Width);
            node.AddAttribute("Width", Length);
            node.AddAttribute("TemperaturePiece", TemperaturePiece);
            node.AddAttribute("TemperatureAir", TemperatureAir);
            node.AddAttribute("IndexOffset", IndexOffset);
            // HAZ is written as an absolute width, which ParseXMLNode reads first when it is
            // present.
            node.AddAttribute("HAZWidth", HAZWidth);
            // Both the absolute width and the percentage are written, so a reader that only knows
            // "HAZ" still gets a value.
            node.AddAttribute("HAZ", HAZPercent);
            node.AddAttribute("MaterialName", MaterialName);
            node.AddAttribute("Velocity", VelocityLong);
            node.AddAttribute("VelocityShear", VelocityShear);
            node.AddAttribute("VelocityMode", (int)VelocityMode);

            node.AddAttribute("ShowPieceThickness", ShowPieceThickness);
            node.AddAttribute("ShowIndexOffset", ShowIndexOffset);
            node.AddAttribute("ShowCapDimensions", ShowCapDimensions);
            node.AddAttribute("ShowWeld", ShowWeld);
            node.AddAttribute("ReflectCap", ReflectCap);

            node.AddAttribute("SlopeTopLeftOffset", SlopeTopLeftOffset);
            node.AddAttribute("SlopeTopLeftWidth", SlopeTopLeftWidth);
            node.AddAttribute("SlopeTopLeftHeight", SlopeTopLeftHeight);

            node.AddAttribute("SlopeTopRightOffset", SlopeTopRightOffset);
            node.AddAttribute("SlopeTopRightWidth", SlopeTopRightWidth);
            node.AddAttribute("SlopeTopRightHeight", SlopeTopRightHeight);

            node.AddAttribute("SlopeBottomLeftOffset", SlopeBottomLeftOffset);
            node.AddAttribute("SlopeBottomLeftWidth", SlopeBottomLeftWidth);
            node.AddAttribute("SlopeBottomLeftHeight", SlopeBottomLeftHeight);

            node.AddAttribute("SlopeBottomRightOffset", SlopeBottomRightOffset);
            node.AddAttribute("SlopeBottomRightWidth", SlopeBottomRightWidth);
            node.AddAttribute("SlopeBottomRightHeight", SlopeBottomRightHeight);

            node.AddAttribute("SlopeLinkTop", SlopeLinkTop);
            node.AddAttribute("SlopeLinkBottom", SlopeLinkBottom);
            node.AddAttribute("SlopeLinkLeft", SlopeLinkLeft);
            node.AddAttribute("SlopeLinkRight", SlopeLinkRight);

            // PieceMode is written here but ParseXMLNode does not read it back, so after a load
            // the mode keeps its current value.
            node.AddAttribute("PieceMode", (int)PieceMode);
            node.AddAttribute("ID", ID);
            node.AddAttribute("Sweep", Sweep);

            XmlElement nodeTemp;

            // The weld element is the first child, followed by the top and bottom cap elements.
            // ParseXMLNode looks all three up by name.
            nodeTemp = WeldGeometry.BuildXMLNode(doc);
            node.AppendChild(nodeTemp);

            nodeTemp = doc.CreateElement("WeldTopCapGeometry");
            node.AppendChild(nodeTemp);

            esgArc3pt cap;
            // An empty arc is still written when there is no cap, so the WeldTopCapGeometry
            // element always exists in the saved file.
            if (this.HasAdvancedWeld && this.AdvancedWeldBevel.HasTopCap)
            {
                cap = this.AdvancedWeldBevel.BuildTopCapGeometry(this);
                cap.XMLNodeSave(nodeTemp);
                // AutosizeCap is written as false here and again after the bottom cap.
                node.AddAttribute("AutosizeCap", false);
            }
            else
                (new esgArc3pt()).XMLNodeSave(nodeTemp);

            nodeTemp = doc.CreateElement("WeldBottomCapGeometry");
            node.AppendChild(nodeTemp);
            // The bottom cap node is filled the same way as the top one: the real cap geometry
            // when it exists, otherwise an empty arc.
            if (this.HasAdvancedWeld && this.AdvancedWeldBevel.HasBottomCap)
                cap = this.AdvancedWeldBevel.BuildBottomCapGeometry(this);
            else
                cap = (new esgArc3pt());
            // When the advanced weld has no bottom cap, the saved element holds an empty arc.
            // ParseXMLNode reads it back only when ShowCapBottom is true, which this method does
            // not write.
            cap.XMLNodeSave(nodeTemp);
            node.AddAttribute("AutosizeCap", false);

            return node;
        }



        public void LoadXML(string XML)
        {

        }

        /// <summary>
        /// BuildXMLNode is overridden and writes every attribute itself, so nothing is added here.
        /// </summary>
        protected override void PopulateXMLNode(XmlElement node)
        {
        }
        #endregion
    }
}
