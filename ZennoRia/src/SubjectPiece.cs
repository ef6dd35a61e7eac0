/*
 * Models a welded test piece (plate, pipe wall or T-joint), holding its dimensions, material
 * velocities, weld bevel and display switches, and draws it into graphics layers. PieceMode picks
 * the path: RenderSideView, RenderTopView, ReflectiveGeometry and GetClipObjects each dispatch to
 * plate, axial (ID/OD) or T code. The shared helpers set extrude depth and line attributes, and
 * snap weld outlines onto the pipe circles. ReflectiveGeometry builds a separate layer of
 * reflective, extruded graphics that carry the material velocities, and UpdateReflectiveGeometries
 * hands it to the Controller. ParseXMLNode and BuildXMLNode read and write matching attributes,
 * with the Width and Length fields stored under each other's attribute names on both sides.
 */
using System.Collections.Generic;
using System.Linq;

using esgGraphics = MiraRa;
using esg = MiraRa;

using System.Xml;

using SYTAREX.Services;
using System;
using ZennoRia.UTObjects.Weld.Regions;
namespace ZennoRia
{
    /// <summary>
    /// One piece per instance, with its coordinates fixed at the top surface: y = 0 is the top
    /// face, y = -Thickness the bottom face, and x = 0 the weld centre line. Axial pieces bend that
    /// frame onto circles centred at IDODCenter.
    /// </summary>
    public class SubjectPiece : ZennoRia.UTObjects.Base.PieceBase
    {
        /// <summary>
        /// The renderers take the larger of Width / 2 and this value as the distance from the
        /// centre line to each end. With Width 200, a PieceWidth of 80 changes nothing, while 150
        /// moves both ends out to ±150.
        /// </summary>
        public float PieceWidth;
        public bool ReflectCap;
        /// <summary>
        /// The constructor sets this to an advanced V-type bevel and ParseXMLNode replaces it. The
        /// forwarding properties and most renderers dereference it without a null test.
        /// </summary>
        public esgWeldBevel WeldGeometry;

        /// <summary>
        /// These are drawing units that the IN properties treat as millimetres. Width is the
        /// cross-section span (halved for the plate half-width), and Length is the extent along the
        /// weld, used as the top-view height and the non-circumferential extrude depth.
        /// </summary>
        public float Thickness = 20;
        public float Width = 200;
        public float Length = 100;

        /// <summary>
        /// The temperature values are only round-tripped through XML; nothing in this class reads
        /// them when drawing.
        /// </summary>
        public float TemperaturePiece = 50;
        public float TemperatureAir = 25;
        public bool TemperatureVelocitiesSet = false;

        /// <summary>
        /// Circumferential shares the plate side view but has its own top view, extrude depth and
        /// reflective extrusion. Custom matches none of the render branches, returns an empty
        /// reflective layer and zeroes Index.
        /// </summary>
        public PieceTypeEnum PieceMode = PieceTypeEnum.Plate;


        public bool ShowCapDimensions = false;
        public bool ShowSlopeDims = false;
        public bool ShowBackingDims = false;


        /// <summary>
        /// HAZPercent is derived from this width and the weld cap width, so only the width is
        /// stored.
        /// </summary>
        private float _HAZWidth = 5;

        /// <summary>
        /// Holds the raw switch behind ShowIndexOffset. The getter masks it to false in Custom mode
        /// but keeps the stored value, so leaving Custom restores it.
        /// </summary>
        public bool _showIndexOffset = true;

        public bool ShowPieceThickness = true;
        public bool ShowWeldDimsOnPreview = true;
        public bool ShowWeldZones = false;

        /// <summary>
        /// Sweep is in degrees. At 360 or more, the axial renderers draw full circles; below that,
        /// they draw a wedge centred on the 90-degree direction.
        /// </summary>
        public float Sweep = 100;

        public bool ShowWeld = true;

        /// <summary>
        /// The defaults agree with the default Thickness (250 - 2 × 20 = 210). They stay coupled
        /// only through the OD and ID setters, so a later change to Thickness leaves both
        /// unchanged.
        /// </summary>
        private float _id = 210;

        private float _od = 250;
        /// <summary>
        /// Field initializers run before this body, so InitWeld scales the default bevel against
        /// Thickness 20. The material values set afterwards do not affect the weld.
        /// </summary>
        public SubjectPiece()
        {
            InitWeld();
            MaterialName = "Steel 1020";
            VelocityLong = 5.89f;
            VelocityShear = 3.24f;
            Density = 7.8f;

        }
        /// <summary>
        /// This is stored as an int in XML; no code in this class reads it.
        /// </summary>
        public MiraRa.VelocityModes VelocityMode = esgGraphics.VelocityModes.Longitudinal;

        #region Sloped Piece stuff 
        /// <summary>
        /// RenderPlate draws a corner step only when SlopesShow is set and that corner's Offset,
        /// Width and Height are all positive. Because the Height defaults are 0, no step shows
        /// until a height is entered. Offsets are measured from x = 0, not from the weld edge.
        /// </summary>
        public float SlopeTopLeftOffset = 20;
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
        /// The link switches are only read from and written to XML here.
        /// </summary>
        public bool SlopeLinkTop = false;
        public bool SlopeLinkBottom = false;
        public bool SlopeLinkLeft = false;
        public bool SlopeLinkRight = false;
        
        /// <summary>
        /// These drive RenderSideViewT. TThickness is the stem thickness and THeight its length
        /// along TAngle (degrees). The bevel heights pull the stem's feet back, the bevel caps are
        /// arc sagittas, and TGap is the y of the line the bevel faces run to.
        /// </summary>
        public float TThickness  = 20;
        public float THeight  = 50;
        public float TAngle = 90;
        public float TBevelLeftHeight = 10;
        public float TBevelLeftAngle = 35;
        public float TBevelLeftCap = 2;
        public float TBevelRightHeight = 10;
        public float TBevelRightAngle = 35;
        public float TBevelRightCap = 2;
        public bool TBevelLock = true;
        public float TGap = 0;
        
        /// <summary>
        /// The backing bar is a three-sided polyline centred on x = 0, hanging from -Thickness down
        /// to -Thickness - BackerBarThickness.
        /// </summary>
        public float BackerBarWidth = 50;
        public float BackerBarThickness = 5;
        public bool BackerBarShow = false;
        public bool SlopesShow = false;

        #endregion

        /// <summary>
        /// This is a type test on the current weld. Code here reaches AdvancedWeldBevel only after
        /// this test, because that property yields null for a plain bevel.
        /// </summary>
        public bool HasAdvancedWeld
        {
            get { return WeldGeometry is ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel ; }
        }

        /// <summary>
        /// Returns null instead of throwing when the weld is a plain bevel.
        /// </summary>
        public ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel AdvancedWeldBevel
        {
            get { return (HasAdvancedWeld == false ? null : (ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel)WeldGeometry); }
        }



        public float HAZWidth
        {
            set { _HAZWidth = value; }
            get { return _HAZWidth; }
        }

        /// <summary>
        /// Converts between an absolute width and a percentage of the cap width. For example, with
        /// CapWidth 20, setting 25 stores a width of 5, and reading gives 5 / 20 × 100 = 25. A cap
        /// width of 0 or less reads as 0 rather than dividing by zero.
        /// </summary>
        public float HAZPercent
        {
            set { _HAZWidth = (float)(value * WeldGeometry.CapWidth) / 100.0f; }
            get { return (WeldGeometry.CapWidth > 0 ? _HAZWidth / (float)(WeldGeometry.CapWidth) * 100.0f : 0); }
        }

        /// <summary>
        /// With Left or Right, RenderSideViewT moves the stem's foot near that end; any other value
        /// puts it at x = 0. XML stores the enum name, and Center is the default.
        /// </summary>
        public TPlateSides TPlateSide { set; get; }


        /// <summary>
        /// Same value as HAZPercent.
        /// </summary>
        public float HAZ
        {
            get { return this.HAZPercent; }
        }

        /// <summary>
        /// This and the following accessors forward to WeldGeometry, so they always reflect the
        /// outline currently assigned.
        /// </summary>
        public float LeftCapWidth
        {
            get { return WeldGeometry.LeftCapWidth; }
        }

        public float LeftCapHeight
        {
            get { return WeldGeometry.LeftCapHeight; }
        }

        public float LeftRootWidth
        {
            get { return WeldGeometry.LeftRootWidth; }
        }

        public float LeftRootHeight
        {
            get { return WeldGeometry.LeftRootHeight; }
        }

        public float RightCapWidth
        {
            get { return WeldGeometry.RightCapWidth; }
        }

        public float RightCapHeight
        {
            get { return WeldGeometry.RightCapHeight; }
        }

        public float RightRootWidth
        {
            get { return WeldGeometry.RightRootWidth; }
        }

        public float RightRootHeight
        {
            get { return WeldGeometry.RightRootHeight; }
        }

        public float LeftCapAngle
        {
            get { return WeldGeometry.LeftCapAngle; }
        }

        public float LeftRootAngle
        {
            get { return WeldGeometry.LeftRootAngle; }
        }

        public float RightCapAngle
        {
            get { return WeldGeometry.RightCapAngle; }
        }

        public float RightRootAngle
        {
            get { return WeldGeometry.RightRootAngle; }
        }

        public float NeckWidth
        {
            get { return WeldGeometry.NeckWidth; }
        }

        /// <summary>
        /// Setting OD recomputes ID from the current Thickness, so OD 250 with Thickness 20 gives
        /// ID 210. The ID setter does the reverse, so whichever of the two is assigned last wins.
        /// </summary>
        public float OD
        {
            set
            {
                _od = value;
                _id = _od - (Thickness * 2);
            }

            get { return _od; }
        }

        public float ID
        {
            set
            {
                _id = value;
                _od = _id + (Thickness * 2);
            }
            get { return _id; }
        }

        public bool ShowIndexOffset
        {
            // In Custom mode this hides the index dimensions while leaving the stored switch
            // untouched.
            get { return (PieceMode == PieceTypeEnum.Custom ? false : _showIndexOffset); }
            set { _showIndexOffset = value; }
        }

        /// <summary>
        /// Forced to 0 in Custom mode, so every index point property collapses onto the origin.
        /// </summary>
        public float Index
        {
            get { return (PieceMode == PieceTypeEnum.Custom ? 0 : IndexOffset); }
        }

        public esgGraphics.esgPoint PointOriginTop
        {
            get { return new esgGraphics.esgPoint(0, 0); }
        }

        public esgGraphics.esgPoint PointOriginBottom
        {
            // The bottom face sits at negative y because the piece hangs below the top surface at
            // y = 0.
            get { return new esgGraphics.esgPoint(0, -Thickness); }
        }

        public esgGraphics.esgPoint PointPlateIndexTop
        {
            get { return new esgGraphics.esgPoint(Index, 0); }
        }

        public esgGraphics.esgPoint PointPlateIndexBottom
        {
            get { return new esgGraphics.esgPoint(Index, -Thickness); }
        }

        /// <summary>
        /// Turns the index offset, taken as an arc length on the OD, into degrees and subtracts it
        /// from 90. For example, OD 250 with Index 10 gives 360 × 10 / 785.4 ≈ 4.58, an angle of
        /// about 85.42 projected from IDODCenter at radius 125.
        /// </summary>
        public esgGraphics.esgPoint PointODIndex
        {
            get
            {
                float arcAngle = (float)(90 - (360 * Index) / (Math.PI * 2 * (OD / 2)));
                return IDODCenter.Project((OD / 2.0f), arcAngle);
            }
        }

        /// <summary>
        /// The same arc length on the smaller radius gives a larger angle. ID 210 with Index 10
        /// gives 360 × 10 / 659.7 ≈ 5.46, an angle of about 84.54 at radius 105.
        /// </summary>
        public esgGraphics.esgPoint PointIDIndex
        {
            get
            {
                float arcAngle = (float)(90 - (360 * Index) / (Math.PI * 2 * (ID / 2)));
                return IDODCenter.Project((ID / 2.0f), arcAngle);
            }
        }

        /// <summary>
        /// The IN properties divide by 25.4, converting millimetres to inches; for example,
        /// Thickness 20 gives about 0.787.
        /// </summary>
        public float VelocityLongIN
        {
            get { return VelocityLong / 25.4f; }
        }

        public float VelocityShearIN
        {
            get { return VelocityShear / 25.4f; }
        }

        public float NeckWidthIN
        {
            get { return WeldGeometry.NeckWidth / 25.4f; }
        }

        public float HAZWidthIN
        {
            get { return (float)(HAZWidth / 25.4f); }
        }

        public float LeftCapWidthIN
        {
            get { return WeldGeometry.LeftCapWidth / 25.4f; }
        }

        public float LeftCapHeightIN
        {
            get { return WeldGeometry.LeftCapHeight / 25.4f; }
        }

        public float LeftRootWidthIN
        {
            get { return WeldGeometry.LeftRootWidth / 25.4f; }
        }

        public float LeftRootHeightIN
        {
            get { return WeldGeometry.LeftRootHeight / 25.4f; }
        }

        public float RightCapWidthIN
        {
            get { return WeldGeometry.RightCapWidth / 25.4f; }
        }

        public float RightCapHeightIN
        {
            get { return WeldGeometry.RightCapHeight / 25.4f; }
        }

        public float RightRootWidthIN
        {
            get { return WeldGeometry.RightRootWidth / 25.4f; }
        }

        public float RightRootHeightIN
        {
            get { return WeldGeometry.RightRootHeight / 25.4f; }
        }

        public float SlopeTopLeftOffsetIN
        {
            get { return SlopeTopLeftOffset / 25.4f; }
        }
        
        public float SlopeTopLeftWidthIN
        {
            get { return SlopeTopLeftWidth / 25.4f; }
        }
        public float SlopeTopLeftHeightIN
        {
            get { return SlopeTopLeftHeight / 25.4f; }
        }

        public float SlopeTopRightOffsetIN
        {
            get { return SlopeTopRightOffset / 25.4f; }
        }

        public float SlopeTopRightWidthIN
        {
            get { return SlopeTopRightWidth / 25.4f; }
        }
        public float SlopeTopRightHeightIN
        {
            get { return SlopeTopRightHeight / 25.4f; }
        }

        public float SlopeBottomLeftOffsetIN
        {
            get { return SlopeBottomLeftOffset / 25.4f; }
        }

        public float SlopeBottomLeftWidthIN
        {
            get { return SlopeBottomLeftWidth / 25.4f; }
        }

        public float SlopeBottomLeftHeightIN
        {
            get { return SlopeBottomLeftHeight / 25.4f; }
        }

        public float SlopeBottomRightOffsetIN
        {
            get { return SlopeBottomRightOffset / 25.4f; }
        }

        public float SlopeBottomRightWidthIN
        {
            get { return SlopeBottomRightWidth / 25.4f; }
        }
        public float SlopeBottomRightHeightIN
        {
            get { return SlopeBottomRightHeight / 25.4f; }
        }

        public float ThicknessIN
        {
            get { return Thickness / 25.4f; }
        }

        public float ODIN
        {
            get { return OD / 25.4f; }
        }

        public float IDIN
        {
            get { return ID / 25.4f; }
        }

        public float SweepIN
        {
            get { return Sweep / 25.4f; }
        }

        public float IndexOffsetIN
        {
            get { return IndexOffset / 25.4f; }
        }

        public float HAZIN
        {
            get { return HAZPercent / 25.4f; }
        }

        public float PieceWidthIN
        {
            get { return PieceWidth / 25.4f; }
        }

        public float WidthIN
        {
            get { return Width / 25.4f; }
        }

        public float LengthIN
        {
            get { return Length / 25.4f; }
        }

        /// <summary>
        /// The centre is (0, -OD/2), so the OD circle passes through the origin on the top surface.
        /// Since ID = OD - 2 × Thickness, the concentric ID circle passes through (0, -Thickness).
        /// </summary>
        public esgGraphics.esgPoint IDODCenter
        {
            get
            {
                float NewRadius = OD / 2;
                return new esgGraphics.esgPoint(0.0F, (-NewRadius));
            }
        }

        /// <summary>
        /// This is a signed x offset of the index mark. A value of 0 suppresses every index line
        /// and dimension, and axial pieces treat it as an arc length along the wall.
        /// </summary>
        public float IndexOffset;
        
        /// <summary>
        /// Draws the plan view: plate, axial and circumferential modes share the pattern of
        /// outline, weld band and dashed centre line, and T mode delegates. Every mode then
        /// receives the orange index marks when IndexOffset is non-zero.
        /// </summary>
        public override void RenderTopView(esgGraphics.esgLayer Layer)
        {
            if (PieceMode == PieceTypeEnum.T)
            {
                RenderTopViewT(Layer);
            }
            else if (PieceMode == PieceTypeEnum.Plate)
            {
                // The half-width rule is the same as in the side view, so both views line up in x.
                float sx = (Width / 2.0F);
                if (PieceWidth > sx) sx = PieceWidth;

                var rPiece = new esgGraphics.esgRectangle(-sx, Length, sx, 0);
                rPiece.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Black);
                Layer.Add(rPiece);

                if (ShowWeld == true)
                {
                    // The weld band spans the weld outline's top-left to top-right x across the
                    // full Length.
                    var rWeld = new esgGraphics.esgRectangle(WeldGeometry.TopLeftPoint.X, Length, WeldGeometry.TopRightPoint.X, 0);
                    rWeld.FillStyle = WeldGeometry.FillStyle;
                    rWeld.Snappable = false;
                    Layer.Add(rWeld);
                }

                // The dashed centre line at x = 0 is not snappable, so picking tools skip it.
                var Line = new esgGraphics.esgLine(0, Length, 0, 0);
                var p = new System.Drawing.Pen(System.Drawing.Color.Gray);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                p.Width = 2;
                Line.LineStyle = p;
                Line.Snappable = false;
                Layer.Add(Line);

                // Dimensions the left edge of the outline, that is, its extent along Y.
                if (ShowPieceThickness)
                    Common.AddStandardDimension(Layer, rPiece.Start.X, rPiece.Start.Y, rPiece.Start.X, rPiece.End.Y, -3.0, "");
            }
            else if (PieceMode == PieceTypeEnum.Axial)
            {
                // The half-width is the arc length of half the sweep on the OD. For example, OD
                // 250 with Sweep 100 gives 125 × 0.8727 ≈ 109.1, so the axial plan shows the
                // unrolled outer surface.
                double Radius = ((OD / 2.0F) * esg.esgMath.Radians(Sweep / 2));
                var rPiece = new esgGraphics.esgRectangle(-Radius, Length, Radius, 0);
                rPiece.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Black);
                Layer.Add(rPiece);

                if (ShowWeld == true)
                {
                    var rWeld = new esgGraphics.esgRectangle(WeldGeometry.TopLeftPoint.X, Length, WeldGeometry.TopRightPoint.X, 0);
                    rWeld.FillStyle = WeldGeometry.FillStyle;
                    rWeld.Snappable = false;
                    Layer.Add(rWeld);
                }

                var Line = new esgGraphics.esgLine(0, Length, 0, 0);
                var p = new System.Drawing.Pen(System.Drawing.Color.Gray);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                p.Width = 2;
                Line.LineStyle = p;
                Line.Snappable = false;
                Layer.Add(Line);
            }
            else if (PieceMode == PieceTypeEnum.Circumferential)
            {                
                var circSx = Width / 2.0f;
                if (PieceWidth > circSx) circSx = PieceWidth;
                // The unrolled circumference of the OD; for OD 250 this is about 785.4. It sets
                // the height of the circumferential plan.
                var CurveLength = (float)(Math.PI * OD);

                // The side edges run the full unrolled length. Dashed lines at y = 0 and y =
                // CurveLength mark where the circumference closes, and short extensions of 20% of
                // CurveLength (about 157 for OD 250) run past both ends.
                var Left = new esgGraphics.esgLine(-circSx, 0, -circSx, CurveLength);
                var Right = new esgGraphics.esgLine(circSx, 0, circSx, CurveLength);

                var BottomSx1 = new esgGraphics.esgLine(-circSx, 0, circSx, 0)
                {
                    LineColor = System.Drawing.Color.Gray,
                    LineStyle = { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }
                };
                var BottomSx2 = new esgGraphics.esgLine(-circSx, CurveLength, circSx, CurveLength)
                {
                    LineColor = System.Drawing.Color.Gray,
                    LineStyle = { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }
                };
                var BottomSx3 = new esgGraphics.esgLine(-circSx, CurveLength, -circSx, CurveLength + CurveLength * 0.2);
                BottomSx3.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                var BottomDx1 = new esgGraphics.esgLine(circSx, CurveLength, circSx, CurveLength + (CurveLength * 0.2));
                BottomDx1.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                var BottomSx4 = new esgGraphics.esgLine(-circSx, 0, -circSx, -(CurveLength * 0.2));
                BottomSx4.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                var BottomDx2 = new esgGraphics.esgLine(circSx, 0, circSx, -(CurveLength * 0.2));
                BottomDx2.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                Layer.Add(Left);
                Layer.Add(Right);

                Layer.Add(BottomSx1);
                Layer.Add(BottomSx2);
                Layer.Add(BottomSx3);
                Layer.Add(BottomDx1);
                Layer.Add(BottomSx4);
                Layer.Add(BottomDx2);


                if (ShowWeld == true)
                {
                    var rWeld = new esgGraphics.esgRectangle(WeldGeometry.TopLeftPoint.X, CurveLength, WeldGeometry.TopRightPoint.X, 0);
                    rWeld.FillStyle = WeldGeometry.FillStyle;
                    rWeld.Snappable = false;
                    // The variables are reassigned to new extension lines at the weld edges. The
                    // end-edge extensions created earlier stay in the layer because they were
                    // already added.
                    BottomSx3 = new esgGraphics.esgLine(WeldGeometry.TopLeftPoint.X, CurveLength, WeldGeometry.TopLeftPoint.X, CurveLength + (CurveLength * 0.2));
                    BottomSx3.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    BottomSx3.LineColor = System.Drawing.Color.Gray;

                    BottomDx1 = new esgGraphics.esgLine(WeldGeometry.TopRightPoint.X, CurveLength, WeldGeometry.TopRightPoint.X, CurveLength + (CurveLength * 0.2));
                    BottomDx1.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    BottomDx1.LineColor = System.Drawing.Color.Gray;

                    BottomSx4 = new esgGraphics.esgLine(WeldGeometry.TopLeftPoint.X, 0, WeldGeometry.TopLeftPoint.X, -(CurveLength * 0.2));
                    BottomSx4.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    BottomSx4.LineColor = System.Drawing.Color.Gray;

                    BottomDx2 = new esgGraphics.esgLine(WeldGeometry.TopRightPoint.X, 0, WeldGeometry.TopRightPoint.X, -(CurveLength * 0.2));
                    BottomDx2.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    BottomDx2.LineColor = System.Drawing.Color.Gray;

                    Layer.Add(rWeld);
                    Layer.Add(BottomSx3);
                    Layer.Add(BottomDx1);
                    Layer.Add(BottomSx4);
                    Layer.Add(BottomDx2);
                }


                var line = new esgGraphics.esgLine(0, CurveLength, 0, 0);
                var p = new System.Drawing.Pen(System.Drawing.Color.Gray);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                p.Width = 2;
                line.LineStyle = p;
                line.Snappable = false;

                // Extensions of the centre line past both ends, matching the 20% overhang used at
                // the edges.
                BottomSx3 = new esgGraphics.esgLine(0, CurveLength, 0, CurveLength + (CurveLength * 0.2));
                BottomSx3.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                BottomSx3.LineColor = System.Drawing.Color.Gray;

                BottomSx4 = new esgGraphics.esgLine(0, 0, 0, -(CurveLength * 0.2));
                BottomSx4.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                BottomSx4.LineColor = System.Drawing.Color.Gray;


                Layer.Add(BottomSx3);
                Layer.Add(BottomSx4);
                Layer.Add(line);

                //add closing dimensions
                if (ShowPieceThickness)
                    Common.AddStandardDimension(Layer, -circSx, 0, -circSx, CurveLength, 3);
            }

            // An orange line at the index x runs from y -12 to Length. When ShowIndexOffset is
            // true, an origin line and a dimension between them are added too.
            if (IndexOffset != 0)
            {
                var rIndex = new esgGraphics.esgLine(System.Drawing.Color.Orange, 5, new esgGraphics.esgPoint(IndexOffset, -12), new esgGraphics.esgPoint(IndexOffset, Length));
                rIndex.Snappable = false;
                Layer.Add(rIndex);

                if (ShowIndexOffset == true)
                {
                    var rOrigin = new esgGraphics.esgLine(System.Drawing.Color.Orange, 5, new esgGraphics.esgPoint(0, -12), new esgGraphics.esgPoint(0, Length));
                    rOrigin.Snappable = false;
                    Layer.Add(rOrigin);

                    if (IndexOffset > 0)
                        Common.AddStandardDimension(Layer, new esgGraphics.esgPoint(0, 0), new esgGraphics.esgPoint(IndexOffset, 0), -7.0F, 0.8F, "");
                    else if (IndexOffset < 0)
                    {
                        // For a negative offset, the endpoints are swapped so the dimension runs
                        // left to right, and NegativeValue labels it as negative.
                        var d = Common.AddStandardDimension(Layer, new esgGraphics.esgPoint(IndexOffset, 0), new esgGraphics.esgPoint(0, 0), -7.0F, 0.8F, "");
                        d.NegativeValue = true;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the T plan view from the side view. It renders the T cross-section into a scratch
        /// layer, collects every distinct x among the reflective graphics' bounding points, and
        /// draws each as a line along the piece length.
        /// </summary>
        private void RenderTopViewT(esgGraphics.esgLayer Layer)
        {
            float sx = (Width / 2.0F);
            if (PieceWidth > sx) sx = PieceWidth;

            List<double> PointsX = new List<double>();
            MiraRa.esgLayer drwTView = new MiraRa.esgLayer("");
            RenderSideViewT(drwTView, true);
            foreach(var g in drwTView)
            {
                if(g.Reflective || g.Reflective)
                {
                    var pts = g.BoundingPoints();
                    foreach(var p in pts)
                    {
                        if (!PointsX.Contains(p.X))
                        {
                            PointsX.Add(p.X);
                        }
                    }
                }
            }
            // Both values start as NaN so the first x sets them. After the loop, X1 holds the
            // smallest collected x and X2 the largest.
            double X1 = double.NaN, X2 = double.NaN;
            foreach(var x in PointsX)
            {
                Layer.AddLine(x, 0, x, Document.SubjectPiece.Length);
                if(double.IsNaN(X1) || x < X1)
                {
                    X1 = x;
                }
                if (double.IsNaN(X2) || x > X2)
                {
                    X2 = x;
                }
            }
            // The end edges close the plan outline from the leftmost to the rightmost collected x,
            // at y = 0 and at the document piece's Length.
            Layer.Add(new esgGraphics.esgLine(X1, 0, X2, 0));
            Layer.Add(new esgGraphics.esgLine(X1, Document.SubjectPiece.Length, X2, Document.SubjectPiece.Length));

            if (ShowPieceThickness)
            {
                // The rectangle is built only to place the length dimension on its left edge; it
                // is not added to the layer.
                var rPiece = new esgGraphics.esgRectangle(-sx, Length, sx, 0);
                rPiece.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Black);

                Common.AddStandardDimension(Layer, rPiece.Start.X, rPiece.Start.Y, rPiece.Start.X, rPiece.End.Y, -3.0, "");
            }
        }

        /// <summary>
        /// The front view goes straight into the caller's layer. The top view is rendered into its
        /// own layer, shifted along Y by its own extent height plus 50, and then appended.
        /// </summary>
        public override void RenderPrinterOutput(esgGraphics.esgLayer Layer, bool ShowFront = true, bool ShowTop = true)
        {
            if (ShowFront == true)
            {
                RenderSideView(Layer);
            }

            if (ShowTop == true)
            {
                var Layer2 = new esgGraphics.esgLayer("");
                RenderTopView(Layer2);

                Layer2.Move(0.0F, Layer2.Extents.Height + 50, null);
                Layer.Append(Layer2);
            }
        }

        /// <summary>
        /// Clips to the swept wall. It intersects with a pie over the OD bounding square, starting
        /// at 90 - Sweep/2 and spanning Sweep degrees (Sweep 100 covers 40 to 140), then excludes
        /// the ID circle so the bore stays unclipped-out.
        /// </summary>
        public List<esgGraphics.ClipObject> IDODClipPath()
        {
            var clip = new List<esgGraphics.ClipObject>();

            var ro = Document.SubjectPiece.OD / 2;
            var ri = Document.SubjectPiece.ID / 2;

            var cto = new esgGraphics.esgCircle(new esg.esgPoint(0, -ro), ro);
            var cit = new esgGraphics.esgCircle(new esg.esgPoint(0, -ro), ri);

            var sweptPath = new System.Drawing.Drawing2D.GraphicsPath();
            sweptPath.AddPie((float)cto.BottomLeft.X, (float)cto.BottomLeft.Y, OD, OD, 90 - (Sweep / 2), Sweep);
            clip.Add(new esgGraphics.ClipObject(sweptPath, System.Drawing.Drawing2D.CombineMode.Intersect));

            clip.Add(new esgGraphics.ClipObject(cit, System.Drawing.Drawing2D.CombineMode.Exclude));

            return clip;
        }

        /// <summary>
        /// Draws the pipe wall for axial pieces. Full sweeps get two closed walls; partial sweeps
        /// get four arcs split at the weld, plus straight end faces. The arcs are reflective and
        /// extruded like the plate faces.
        /// </summary>
        public void RenderIDOD(esgGraphics.esgLayer Layer)
        {
            // Sweep is 360 we just render the OD/ID circles and accompanying welds.
            if (Sweep >= 360.0)
            {
                // With a weld, each full wall is one arc built by BuildIDODWall with side type 0.
                // It runs the long way round between the weld's two edges, so the weld opening
                // stays free.
                if (ShowWeld)
                {
                    // Render the OD/ID using Weld profile otherwise simple circles
                    var arcOD = BuildIDODWall(0);
                    arcOD.Color = System.Drawing.Color.Black;
                    arcOD.Weight = 3.0f;
                    arcOD.Reflective = true;
                    arcOD.Name = "OD";
                    SetExtrudeProperties(arcOD);

                    var arcID = BuildIDODWall(1);
                    arcID.Color = System.Drawing.Color.Black;
                    arcID.Weight = 3.0f;
                    arcID.Reflective = true;
                    arcID.Name = "ID";
                    SetExtrudeProperties(arcID);
                  
                    Layer.Add(arcOD);
                    Layer.Add(arcID);
                }
                else
                {
                    // Just render the full circles for OD/ID
                    var circOD = new esgGraphics.esgCircle(System.Drawing.Color.Black, 1, new esg.esgPoint(0, -(OD / 2)), (OD / 2));
                    circOD.Reflective = true;
                    circOD.Name = "OD";
                    SetExtrudeProperties(circOD);

                    var circID = new esgGraphics.esgCircle(System.Drawing.Color.Black, 1, new esg.esgPoint(0, -(OD / 2)), (ID / 2));
                    circID.Reflective = true;
                    circID.Name = "ID";
                    SetExtrudeProperties(circID);

                    Layer.Add(circOD);
                    Layer.Add(circID);
                }

            }
            else
            {
                // Sweep is less than 360 so we don't have full circles to render, as normal continue as we were with single-sided beams.
                var arcODLeft = BuildIDODWall(0, 1);
                // Side type 1 is the arc from the sector's left end to the weld's left edge, and
                // side type 2 runs from the weld's right edge to the sector's right end.
                arcODLeft.Color = System.Drawing.Color.Black;
                arcODLeft.Weight = 3.0f;
                arcODLeft.Reflective = true;
                arcODLeft.Name = "ODLeft";
                SetExtrudeProperties(arcODLeft);

                var arcODRight = BuildIDODWall(0, 2);
                arcODRight.Color = System.Drawing.Color.Black;
                arcODRight.Weight = 3.0f;
                arcODRight.Reflective = true;
                arcODRight.Name = "ODRight";
                SetExtrudeProperties(arcODRight);

                var arcIDLeft = BuildIDODWall(1, 1);
                arcIDLeft.Color = System.Drawing.Color.Black;
                arcIDLeft.Weight = 3.0f;
                arcIDLeft.Reflective = true;
                arcIDLeft.Name = "IDLeft";
                SetExtrudeProperties(arcIDLeft);

                var arcIDRight = BuildIDODWall(1, 2);
                arcIDRight.Color = System.Drawing.Color.Black;
                arcIDRight.Weight = 3.0f;
                arcIDRight.Reflective = true;
                arcIDRight.Name = "IDRight";
                SetExtrudeProperties(arcIDRight);


                // The end faces join the OD and ID arc ends at each side of the sector. They
                // absorb rays as well as reflect them.
                var sideLineLeft = new esgGraphics.esgLine(arcODLeft.Start, arcIDLeft.Start) ;
                sideLineLeft.LineStyle = new System.Drawing.Pen(System.Drawing.Color.LightGray, 1);
                sideLineLeft.AbsorbRay = true;
                sideLineLeft.Reflective = true;
                SetExtrudeProperties(sideLineLeft);

                var sideLineRight = new esgGraphics.esgLine(arcODRight.End, arcIDRight.End);
                sideLineRight.LineStyle = new System.Drawing.Pen(System.Drawing.Color.LightGray, 1);
                sideLineRight.AbsorbRay = true;
                sideLineRight.Reflective = true;

                SetExtrudeProperties(sideLineRight);
               
                Layer.Add(arcODLeft);
                Layer.Add(arcIDLeft);

                Layer.Add(arcODRight);
                Layer.Add(arcIDRight);

                Layer.Add(sideLineRight);
                Layer.Add(sideLineLeft);


                // A plain bevel gets extra OD and ID arcs between the angles of the two weld
                // edges, so the walls are closed across the weld opening.
                if (!HasAdvancedWeld)
                {
                    var arcWallOD = new esgGraphics.esgArc3pt(IDODCenter, OD / 2, IDODCenter.Angle(arcODRight.Start), IDODCenter.Angle(arcODLeft.End));
                    arcWallOD.Reflective = true;
                    Layer.Add(arcWallOD);

                    var arcWallID = new esgGraphics.esgArc3pt(IDODCenter, ID / 2, IDODCenter.Angle(arcIDRight.Start), IDODCenter.Angle(arcIDLeft.End));
                    arcWallID.Reflective = true;
                    Layer.Add(arcWallID);
                }

            }

        }

        /// <summary>
        /// Returns one wall arc. A wallType of 0 means OD and anything else means ID. Side type 0
        /// is the whole wall outside the weld, 1 the left part and 2 the right part. With ShowWeld,
        /// the weld-side ends come from cap lines snapped to the circles; without it, they come
        /// from the origin top or bottom point.
        /// </summary>
        private esgGraphics.esgArc3pt BuildIDODWall(int wallType, int sideType = 0)
        {
            // Half the sweep, used to place the sector ends at 90 ± Sweep/2 degrees about
            // IDODCenter.
            float sweeep = Sweep / 2.0f;
            float diameter = OD;

            if (wallType == 0)
                diameter = OD;
            else
                diameter = ID;

            float radius = diameter / 2.0f;

            esgGraphics.esgPoint pL = esgGraphics.esgPoint.EmptyPoint;
            esgGraphics.esgPoint pR = esgGraphics.esgPoint.EmptyPoint;

            if (ShowWeld)
            {
                esgGraphics.esgArc3pt arcGeomInside;
                esgGraphics.esgArc3pt arcGeomOutside;

                // Supplies the inside and outside arcs that the top and bottom cap lines are
                // snapped against below.
                var ptOnIDOD = WeldGeometry.SnapWeldGeometryToIDOD(this, out arcGeomInside, out arcGeomOutside);

                var lineWRT = new esgGraphics.esgLine(WeldGeometry.TopLeftPoint, WeldGeometry.TopRightPoint);

                // The advanced bevel's own cap lines replace the plain outline's corner points.
                if (HasAdvancedWeld)
                    lineWRT = AdvancedWeldBevel.BuildTopCapLine(this);

                var lineWRB = new esgGraphics.esgLine(WeldGeometry.BottomLeftPoint, WeldGeometry.BottomRightPoint);

                if (HasAdvancedWeld)
                    lineWRB = AdvancedWeldBevel.BuildBottomCapLine(this);

                var ptWRT = WeldGeometry.SnapLineToIDOD(this, lineWRT,
                            ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Top, arcGeomInside);

                var ptWRB = WeldGeometry.SnapLineToIDOD(this, lineWRB,
                            ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Bottom, arcGeomOutside);

                pL = ptWRT.Start;
                pR = ptWRT.End;

                if (wallType == 0)
                {
                    if (sideType == 0)
                    {
                        pR = ptWRT.Start;
                        pL = ptWRT.End;
                    }
                    else if (sideType == 1)
                    {
                        pL = IDODCenter.Project(radius, 90 + sweeep);
                        pR = ptWRT.Start;
                    }
                    else if (sideType == 2)
                    {
                        pL = ptWRT.End;
                        pR = IDODCenter.Project(radius, 90 - sweeep);
                    }

                }
                else
                {
                    if (sideType == 0)
                    {
                        pR = ptWRB.End;
                        pL = ptWRB.Start;
                    }
                    else if (sideType == 1)
                    {
                        pL = IDODCenter.Project(radius, 90 + sweeep);
                        pR = ptWRB.End;
                    }
                    else if (sideType == 2)
                    {
                        pL = ptWRB.Start;
                        pR = IDODCenter.Project(radius, 90 - sweeep);
                    }
                }

            }
            else
            {
                // Side Type = 0
                // -------------
                // Middle point of the arc
                // (0,0 -> 0, -thickness)

                // Side Type = 1
                // -------------
                // Left Point of Arc to Origin top
                // IDODPointLeft
                // 0,0

                // Side Type = 2
                // -------------
                // Origin Bottom -> Right Point of arc
                // 0,0
                // 0,-thickness -> IDODPointRight

                if (wallType == 0)
                {
                    if (sideType == 0)
                    {
                        pR = new esgGraphics.esgPoint(0, 0);
                        pL = new esgGraphics.esgPoint(0, 0);
                    }
                    else if (sideType == 1)
                    {
                        pL = IDODCenter.Project(radius, 90 + sweeep);
                        pR = new esgGraphics.esgPoint(0, 0);
                    }
                    else if (sideType == 2)
                    {
                        pL = new esgGraphics.esgPoint(0, 0);
                        pR = IDODCenter.Project(radius, 90 - sweeep);
                    }

                }
                else
                {
                    if (sideType == 0)
                    {
                        pR = new esgGraphics.esgPoint(0, -Thickness);
                        pL = new esgGraphics.esgPoint(0, -Thickness);
                    }
                    else if (sideType == 1)
                    {
                        pL = IDODCenter.Project(radius, 90 + sweeep);
                        pR = new esgGraphics.esgPoint(0, -Thickness);
                    }
                    else if (sideType == 2)
                    {
                        pL = new esgGraphics.esgPoint(0, -Thickness);
                        pR = IDODCenter.Project(radius, 90 - sweeep);
                    }
                }
            }
            

            // Left/Top to Right/Bottom
            var sideLine = new esgGraphics.esgLine(pL, pR);

            // Computes the segment height from the chord: s = r - ½√(4r² - c²). For example, r 125
            // with chord 100 gives 125 - ½√52500 ≈ 10.44.
            var sagitta = (float)(radius - 0.5 * Math.Sqrt(4 * Math.Pow(radius, 2) - Math.Pow(sideLine.Length, 2)));

            if (sideType == 0)
            {
                // Replaces the minor segment height with the major one (2r - s). The arc then
                // takes the long way round. With r 125 and a 20-wide weld chord, s ≈ 0.4 becomes
                // 249.6. A zero chord gives the full diameter, the height of the whole circle.
                sagitta = diameter - sagitta;
            }

            return new esgGraphics.esgArc3pt(pL, pR, (double)sagitta);
        }

        /// <summary>
        /// Draws the same backing bar as RenderPlate, but without its dimensions.
        /// </summary>
        public void RenderWeldAuxiliaryItems(esgGraphics.esgLayer Layer)
        {
            if (BackerBarShow)
            {
                    
                var recWeldBacker = new esgGraphics.esgRectangle(-BackerBarWidth / 2, -Thickness, BackerBarWidth / 2, -Thickness - BackerBarThickness);
                var plyWeldBacker = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[]{
                                                recWeldBacker.TopLeft,
                                                recWeldBacker.BottomLeft,
                                                recWeldBacker.BottomRight,
                                                recWeldBacker.TopRight
                    });
                plyWeldBacker.Reflective = true;
                SetExtrudeProperties(plyWeldBacker);
                Layer.Add(plyWeldBacker);
            }
        }

        /// <summary>
        /// Draws dashed guide lines at the top and bottom faces spanning ±capWidth. The default is
        /// 20; an advanced bevel uses its right bound plus 2.
        /// </summary>
        public void RenderWeldBoundingLines(esgGraphics.esgLayer Layer)
        {
            double capWidth = 20;
            esgGraphics.esgLine lineTop;
            esgGraphics.esgLine lineBottom;

            if (HasAdvancedWeld)
            {
                esgGraphics.esgPoint ptLB;
                esgGraphics.esgPoint ptRT;
                AdvancedWeldBevel.GetWeldBounds(out ptLB, out ptRT);

                capWidth = ptRT.X + 2;
            }

            lineTop = new esgGraphics.esgLine(System.Drawing.Color.Gray,
                2,
               -capWidth, 0,
               capWidth, 0);

            lineTop.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // The bottom guide is the top guide offset by Thickness.
            lineBottom = lineTop.ParallelLine(Thickness);

            lineBottom.LineDashStyle = lineTop.LineDashStyle;

            Layer.Add(lineTop, lineBottom);

        }

        /// <summary>
        /// Draws the axial side view. The HAZ goes into the layer first (snapped to the circles),
        /// then the walls. After that come the snapped weld outline and, for an advanced bevel, the
        /// snapped cap lines and cap shapes. The index marks come last, unless the view is simple.
        /// </summary>
        private void RenderSideViewIDOD(esgGraphics.esgLayer Layer, bool simple)
        {

            if (ShowWeld & !simple)
                RenderHAZToLayer(Layer, true);

            // This will create both ID and OD bevels if required
            RenderIDOD(Layer);

            // Get rendered points
            if (ShowWeld)
            {
                esgGraphics.esgArc3pt arcGeomInside;
                esgGraphics.esgArc3pt arcGeomOutside;

                // Recomputes the same snapped outline that BuildIDODWall uses, so the weld edges
                // meet the wall arc ends.
                var ptOnIDOD = this.WeldGeometry.SnapWeldGeometryToIDOD(this, out arcGeomInside, out arcGeomOutside);

                ptOnIDOD.LineColor = System.Drawing.Color.DarkGray;

                Layer.Add(ptOnIDOD);

                SetExtrudeProperties(ptOnIDOD);


                if (HasAdvancedWeld)
                {

                    esgGraphics.esgLine lineWRT = AdvancedWeldBevel.BuildTopCapLine(this);
                    // The cap lines are snapped against the arcs returned above: top against the
                    // inside arc, bottom against the outside arc.
                    esgGraphics.esgArc3pt ptWRT = this.WeldGeometry.SnapLineToIDOD(this, lineWRT,
                                ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Top, arcGeomInside);

                    ptWRT.LineColor = System.Drawing.Color.DarkGray;
                    Layer.Add(ptWRT);

                    esgGraphics.esgLine lineWRB = AdvancedWeldBevel.BuildBottomCapLine(this);
                    esgGraphics.esgArc3pt ptWRB = this.WeldGeometry.SnapLineToIDOD(this, lineWRB,
                                ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Bottom, arcGeomOutside);

                    ptWRB.LineColor = System.Drawing.Color.DarkGray;
                    Layer.Add(ptWRB);


                    if (AdvancedWeldBevel.HasTopCap)
                    {
                        var ptWCT = AdvancedWeldBevel.BuildTopCapGeometry(this, true);

                        var ptWCTSnap = this.WeldGeometry.SnapCapToIDOD(this, ptWCT,
                                    ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Top, arcGeomInside);

                        ptWCTSnap.LineColor = System.Drawing.Color.DarkGray;
                        SetExtrudeProperties(ptWCTSnap);

                        Layer.Add(ptWCTSnap);
                    }

                    if (AdvancedWeldBevel.HasBottomCap)
                    {
                        var ptWCB = AdvancedWeldBevel.BuildBottomCapGeometry(this, true);

                        var ptWCBSnap = this.WeldGeometry.SnapCapToIDOD(this, ptWCB,
                                    ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Bottom, arcGeomOutside);

                        ptWCBSnap.LineColor = System.Drawing.Color.DarkGray;
                        SetExtrudeProperties(ptWCBSnap);

                        Layer.Add(ptWCBSnap);
                    }

                }


            }

            // Simple renders skip the index marks, just as they skip the HAZ.
            if (!simple)
            {
                AddIndexOffsetToLayer(Layer);

                if (ShowIndexOffset)
                    this.AddIndexOffsetDimesionsToLayer(Layer);
            }



        }

        /// <summary>
        /// Draws the plate and circumferential side view. It adds the HAZ first, then the plate
        /// faces, then a clone of the weld outline and any advanced caps, then the index marks.
        /// Simple mode leaves out the HAZ, the slope dimensions, the zones and the index marks.
        /// </summary>
        private void RenderSideViewPlate(esgGraphics.esgLayer Layer, bool simple = false)
        {
            // HAZ
            if (ShowWeld & !simple)
                RenderHAZToLayer(Layer);

            // Plate:
            RenderPlate(Layer, simple);

            if (ShowWeld)
            {

                // A clone is added, so the extrude and style changes below leave WeldGeometry
                // itself untouched.
                var pgCapGeom = this.WeldGeometry.CloneGeometry();

                pgCapGeom.FillStyle = this.WeldGeometry.FillStyle;
                pgCapGeom.Name = "Weld Bevel";
                pgCapGeom.Snappable = false;

                pgCapGeom.LineColor = System.Drawing.Color.DarkGray;
                pgCapGeom._Category = esgGraphics.GeometryCategories.Base;
                SetExtrudeProperties(pgCapGeom);

                Layer.Add(pgCapGeom);
                
                if (HasAdvancedWeld)
                {
                    var lineWRT = AdvancedWeldBevel.BuildTopCapLine(this);
                    lineWRT.LineColor = System.Drawing.Color.DarkGray;
                    SetExtrudeProperties(lineWRT);

                    Layer.Add(lineWRT);

                    var lineWRB = AdvancedWeldBevel.BuildBottomCapLine(this);
                    lineWRB.LineColor = System.Drawing.Color.DarkGray;
                    SetExtrudeProperties(lineWRB);

                    Layer.Add(lineWRB);

                    if (AdvancedWeldBevel.ShowZones & !simple)
                        AdvancedWeldBevel.AddWeldZonesToLayer(Layer, false);

                    if (AdvancedWeldBevel.HasTopCap)
                    {
                        var ptWCT = AdvancedWeldBevel.BuildTopCapGeometry(this, true);
                        ptWCT.LineColor = System.Drawing.Color.DarkGray;
                        SetExtrudeProperties(ptWCT);

                        Layer.Add(ptWCT);
                    }

                    // The bottom cap is hidden while the backing bar is shown, since the bar
                    // occupies that space under the plate.
                    if (AdvancedWeldBevel.HasBottomCap && !BackerBarShow)
                    {
                        var ptWCB = AdvancedWeldBevel.BuildBottomCapGeometry(this, true);
                        ptWCB.LineColor = System.Drawing.Color.DarkGray;
                        SetExtrudeProperties(ptWCB);

                        Layer.Add(ptWCB);
                    }

                }
                


            }


            if (!simple)
            {
                AddIndexOffsetToLayer(Layer);

                if (ShowIndexOffset)
                    this.AddIndexOffsetDimesionsToLayer(Layer);
            }
        }

        /// <summary>
        /// Circumferential pieces extrude by the OD circumference (about 785.4 for OD 250); all
        /// other modes extrude by Length. This reads the document's subject piece rather than this
        /// instance.
        /// </summary>
        void SetExtrudeProperties(esgGraphics.esgGraphic grf)
        {
            if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Circumferential)
            {
                grf.ExtrudeDepth = ((Document.SubjectPiece.OD * Math.PI));
                
            }
            else
            {
                grf.ExtrudeDepth = Length;
                
            }
      
        }

        /// <summary>
        /// Builds four face polylines (top-left, top-right, bottom-left, bottom-right). Each runs
        /// from the weld edge out to ±sx, with an optional step. Two end lines then join the outer
        /// ends, and the backing bar and the weld-crossing lines follow. The simple switch
        /// suppresses the dimensions only.
        /// </summary>
        private void RenderPlate(esgGraphics.esgLayer Layer, bool simple)
        {
            var sx = (Width / 2.0F);
            if (PieceWidth > sx) sx = PieceWidth;

            // Calculate Top Left Point of plate geometry
            double calcX = 0;
            
          
            // Without a weld, each face starts at x = 0, so the faces meet at the centre line.
            if (ShowWeld == true)
            {
                calcX = WeldGeometry.TopLeftPoint.X;
                    
                // With an advanced top cap, the face starts where the cap line does rather than at
                // the bevel corner.
                if (HasAdvancedWeld && AdvancedWeldBevel.HasTopCap)
                    calcX = AdvancedWeldBevel.BuildTopCapLine(this).Start.X;
            }
            
            // By default the face is a plain two-point line along y = 0.
            var p0 = new esgGraphics.esgPoint(calcX, 0);
            var p2 = new esgGraphics.esgPoint(-sx, 0);
            var rPolyline = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[] { p0, p2 });


            if (SlopesShow && SlopeTopLeftHeight > 0 && SlopeTopLeftWidth > 0 && SlopeTopLeftOffset > 0)
            {
                // The offset cancels calcX, so the step starts at x = -SlopeTopLeftOffset from the
                // centre line. For example, calcX -10 and offset 20 give pSlope (-20, 0). Width 10
                // and height 5 then give p1 (-30, 5), and the face continues at y 5 out to -sx.
                var pSlope = p0.Offset(-SlopeTopLeftOffset - calcX, 0);
                var p1 = pSlope.Offset(-SlopeTopLeftWidth, SlopeTopLeftHeight);
                p2 = new esgGraphics.esgPoint(-sx, p1.Y);

                rPolyline = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[] { p0, pSlope, p1, p2 });

                if (ShowSlopeDims && !simple)
                {
                    // The slope dimensions are: offset from x = 0, step width, step angle, and the
                    // height change at the end. The height dimension is placed beyond the angle
                    // dimension's end.
                    Common.AddStandardDimension(Layer, pSlope.X, pSlope.Y, 0, p0.Y, 5.0);
                    var dimWallWidthX = p1.X;
                    if (SlopeTopLeftWidth > 0)
                    {
                        Common.AddStandardDimension(Layer, p1.X, p1.Y, pSlope.X, p1.Y, 5.0);

                        var dimS = Common.AddStandleAngleDimenstion(pSlope.X, pSlope.Y,
                                                                    p1.X, p1.Y,
                                                                    p1.X, pSlope.Y,
                                                                    0.5f, Layer);
                        dimWallWidthX = dimS.End.X;
                    }
                    Common.AddStandardDimension(Layer, dimWallWidthX, p0.Y, dimWallWidthX, p2.Y, 3.0);
                }
            }

            // The top-left face is finished before the top-right face reuses p0 and p2.
            SetPieceAttributes(rPolyline);
            Layer.Add(rPolyline);
            
            // Do Top Right
            double calcXTopRight = 0;
            
            if (ShowWeld == true)
            {
                calcXTopRight = WeldGeometry.TopRightPoint.X;
                
                if (HasAdvancedWeld && AdvancedWeldBevel.HasTopCap)
                    calcXTopRight = AdvancedWeldBevel.BuildTopCapLine(this).End.X;    
            }
            
            p0 = new esgGraphics.esgPoint(calcXTopRight, 0);
            p2 = new esgGraphics.esgPoint(sx, 0);
            var rPolylineTopRight = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[] { p0, p2 });

            // Like the top-left step, this needs SlopesShow set and its three values positive.
            if (SlopesShow && SlopeTopRightHeight > 0 && SlopeTopRightWidth > 0 && SlopeTopRightOffset > 0)
            {
                // Mirrors the top-left step: the offset cancels calcXTopRight, so the step starts
                // at x = +SlopeTopRightOffset.
                var pSlope = p0.Offset(SlopeTopRightOffset - calcXTopRight, 0);
                var p1 = pSlope.Offset(SlopeTopRightWidth, SlopeTopRightHeight);
                p2 = new esgGraphics.esgPoint(sx, p1.Y);


                rPolylineTopRight = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[] { p0, pSlope, p1, p2 });

                if (ShowSlopeDims && !simple)
                {
                    Common.AddStandardDimension(Layer, 0, p0.Y, pSlope.X, pSlope.Y, 5.0);
                    var dimWallWidthX = p1.X;
                    if (SlopeTopRightWidth > 0)
                    {
                        Common.AddStandardDimension(Layer, pSlope.X, p1.Y, p1.X, p1.Y, 5.0);

                        var dimS = Common.AddStandleAngleDimenstion(pSlope.X, pSlope.Y,
                                                                    p1.X, p1.Y,
                                                                    p1.X, pSlope.Y,
                                                                    0.5f, Layer);
                        dimWallWidthX = dimS.End.X;
                    }

                    Common.AddStandardDimension(Layer, dimWallWidthX, p2.Y, dimWallWidthX, p0.Y, 3.0);
                }
            }
            
            SetPieceAttributes(rPolylineTopRight);
            Layer.Add(rPolylineTopRight);
         

            // Do Bottom Left
            double calcXBottomLeft = 0;
            
            if (ShowWeld == true)
            {
                calcXBottomLeft = WeldGeometry.BottomLeftPoint.X;
                
                // The bottom cap line's End gives the left x and its Start the right x, the
                // reverse of the top cap line.
                if (HasAdvancedWeld && AdvancedWeldBevel.HasBottomCap)
                    calcXBottomLeft = AdvancedWeldBevel.BuildBottomCapLine(this).End.X;
                
            }

            p0 = new esgGraphics.esgPoint(calcXBottomLeft, -Thickness);
            p2 = new esgGraphics.esgPoint(-sx, -Thickness);
            var rPolylineBottomLeft = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[] { p0, p2 });

            if (SlopesShow && SlopeBottomLeftHeight > 0 && SlopeBottomLeftWidth > 0 && SlopeBottomLeftOffset > 0)
            {
                // The bottom steps use negative heights, so they drop below -Thickness. For
                // example, height 5 puts the outer bottom face at -Thickness - 5.
                var pSlope = p0.Offset(-SlopeBottomLeftOffset - calcXBottomLeft, 0);
                var p1 = pSlope.Offset(-SlopeBottomLeftWidth, -SlopeBottomLeftHeight);
                p2 = new esgGraphics.esgPoint(-sx, p1.Y);

                rPolylineBottomLeft = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[] { p0, pSlope, p1, p2 });

                if (ShowSlopeDims && !simple)
                {
                    Common.AddStandardDimension(Layer, 0, p0.Y, pSlope.X, pSlope.Y, 5.0);
                    var dimWallWidthX = p1.X;
                    if (SlopeBottomLeftWidth > 0)
                    {
                        Common.AddStandardDimension(Layer, pSlope.X, p1.Y, p1.X, p1.Y, 5.0);

                        var dimS = Common.AddStandleAngleDimenstion(pSlope.X, pSlope.Y,
                                                                    p1.X, p1.Y,
                                                                    p1.X, pSlope.Y,
                                                                    0.5f, Layer);

                        dimWallWidthX = dimS.End.X;
                    }

                    Common.AddStandardDimension(Layer, dimWallWidthX, p2.Y, dimWallWidthX, p0.Y, 3.0);
                }
            }
            SetPieceAttributes(rPolylineBottomLeft);
            Layer.Add(rPolylineBottomLeft);


            // Do Bottom Right
            double calcXBottomRight = 0;
            
            if (ShowWeld == true)
            {
                calcXBottomRight = WeldGeometry.BottomRightPoint.X;

                if (HasAdvancedWeld && AdvancedWeldBevel.HasBottomCap)
                    calcXBottomRight = AdvancedWeldBevel.BuildBottomCapLine(this).Start.X;
            }

            p0 = new esgGraphics.esgPoint(calcXBottomRight, -Thickness);
            p2 = new esgGraphics.esgPoint(sx, -Thickness);
            var rPolylineBottomRight = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[] { p0, p2 });

            if (SlopesShow && SlopeBottomRightHeight > 0 && SlopeBottomRightWidth > 0 && SlopeBottomRightOffset > 0)
            {
                var pSlope = p0.Offset(SlopeBottomRightOffset - calcXBottomRight, 0);
                var p1 = pSlope.Offset(SlopeBottomRightWidth, -SlopeBottomRightHeight);
                p2 = new esgGraphics.esgPoint(sx, p1.Y);

                rPolylineBottomRight = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[] { p0, pSlope, p1, p2 });

                if (ShowSlopeDims && !simple)
                {
                    Common.AddStandardDimension(Layer, pSlope.X, pSlope.Y, 0, p0.Y, 5.0);
                    var dimWallWidthX = p1.X;
                    if (SlopeBottomRightWidth > 0)
                    {
                        Common.AddStandardDimension(Layer, p1.X, p1.Y, pSlope.X, p1.Y, 5.0);

                        var dimS = Common.AddStandleAngleDimenstion(pSlope.X, pSlope.Y,
                                                                    p1.X, p1.Y,
                                                                    p1.X, pSlope.Y,
                                                                    0.5f, Layer);
                        dimWallWidthX = dimS.End.X;
                    }
                    Common.AddStandardDimension(Layer, dimWallWidthX, p0.Y, dimWallWidthX, p2.Y, 3.0);
                }
            }
            SetPieceAttributes(rPolylineBottomRight);
            Layer.Add(rPolylineBottomRight);

            #region Render Side Lines

            // The end faces join the last points of the top and bottom polylines. With steps, they
            // therefore span the stepped height, not just Thickness.
            var sLine = new esgGraphics.esgLine(rPolyline.LastPoint, rPolylineBottomLeft.LastPoint);
            sLine.LineStyle = new System.Drawing.Pen(System.Drawing.Color.SlateGray);
            sLine.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            sLine.Reflective = true;
            sLine.AbsorbRay = true;

            SetExtrudeProperties(sLine);

            Layer.Add(sLine);

            var sLineRight = new esgGraphics.esgLine(rPolylineTopRight.LastPoint, rPolylineBottomRight.LastPoint);
            sLineRight.LineStyle = sLine.LineStyle;
            sLineRight.Reflective = true;
            sLineRight.AbsorbRay = true;

            SetExtrudeProperties(sLineRight);
            Layer.Add(sLineRight);
            #endregion

            // Insert Backing Bar Geometry
            if (BackerBarShow)
            {
                // The bar's top edge is left open so it meets the plate bottom without a shared
                // line.
                var recWeldBacker = new esgGraphics.esgRectangle(-BackerBarWidth / 2, -Thickness, BackerBarWidth / 2, -Thickness - BackerBarThickness);
                var plyWeldBacker = new esgGraphics.esgPolyline(new esgGraphics.esgPoint[]{
                                                recWeldBacker.TopLeft,
                                                recWeldBacker.BottomLeft,
                                                recWeldBacker.BottomRight,
                                                recWeldBacker.TopRight
                    });
                plyWeldBacker.Reflective = true;
                SetExtrudeProperties(plyWeldBacker);
                Layer.Add(plyWeldBacker);

                if (ShowBackingDims)
                {
                    // Two dimensions: bar width along its bottom edge and bar thickness on its
                    // right edge.
                    var d = new esgGraphics.esgDimension(recWeldBacker.BottomRight, recWeldBacker.BottomLeft, 0.0, 0.8f, "");
                    d.BarHeight = 3;
                    Layer.Add(d);

                    d = new esgGraphics.esgDimension(recWeldBacker.TopRight, recWeldBacker.BottomRight, 0.0, 0.8f, "");
                    d.BarHeight = 3;
                    d.TextPosition = esgGraphics.esgDimension.TextPositions.MiddleRight;
                    Layer.Add(d);
                }
            }

            // A plain bevel leaves the top and bottom open across the weld, so lines are drawn
            // between the inner face ends; an advanced bevel supplies its own cap lines instead.
            if (HasAdvancedWeld == false)
            {
                var LL = new esgGraphics.esgLine(calcX, 0, calcXTopRight, 0);
                LL.Reflective = true;
                Layer.Add(LL);
                var LR = new esgGraphics.esgLine(calcXBottomLeft, -Thickness, calcXBottomRight, -Thickness);
                LR.Reflective = true;
                Layer.Add(LR);
            }
            
            if (!simple)
            {
                if (ShowPieceThickness)
                {
                    Common.AddStandardDimension(Layer, sLine.Start, sLine.End, 0, 0.8f, "");
                    Common.AddStandardDimension(Layer, sLineRight.Start, sLineRight.End, .0, 0.8f, "");

                    // When a step changes the end height, the end-face dimension no longer equals
                    // the plate thickness. An extra dimension of the nominal Thickness is then
                    // placed at that end.
                    if ((Thickness) != sLine.Length)
                    {
                        Common.AddStandardDimension(Layer, sLine.Start.X, -Thickness, sLine.Start.X, 0, 5.0);
                    }

                    if ((Thickness) != sLineRight.Length)
                    {
                        Common.AddStandardDimension(Layer, sLineRight.Start.X, 0, sLineRight.Start.X, -Thickness, 5.0);
                    }
                }
            }
        }

        public override void RenderSideView(esgGraphics.esgLayer Layer, bool simple = false)
        {
            // The piece's own depth along the weld, which the indication table's depth slider reads.
            SetExtrudeProperties(this);
            // Circumferential pieces use the plate cross-section, and Custom pieces draw nothing
            // here.
            if (PieceMode == PieceTypeEnum.Axial)
                RenderSideViewIDOD(Layer, simple);
            else if (PieceMode == PieceTypeEnum.Plate)
                RenderSideViewPlate(Layer, simple);
            else if (PieceMode == PieceTypeEnum.Circumferential)
                RenderSideViewPlate(Layer, simple);
            else if (PieceMode == PieceTypeEnum.T)
                RenderSideViewT(Layer, simple);

            // Cap dimensions need a full render, ShowWeld and ShowCapDimensions all set.
            if (!simple)
            {
                if (ShowWeld)
                {
                    if (ShowCapDimensions)
                    {
                        AddWeldDimensionsToLayer(Layer);
                    }
                }
            }


        }


        /// <summary>
        /// Builds the T-joint cross-section. The base plate spans ±sx from y 0 to -Thickness. A
        /// stem of TThickness leans at TAngle, and its two feet are trimmed to the base top line.
        /// Each foot can get a bevel: the stem edge and base line are cut back, joined by a capped
        /// arc, and a dashed face line runs to y = TGap. The two face lines are then joined.
        /// </summary>
        void RenderSideViewT(esgGraphics.esgLayer layer, bool simple)
        {
            var sx = (Width / 2.0F);
            if (PieceWidth > sx) sx = PieceWidth;

           var Hgt = THeight;

            var pBottomLine = new esgGraphics.esgLine(-sx, 0, sx, 0) ;
            var pTopLine = new esgGraphics.esgLine(-sx, TGap, sx, TGap);

            var p = new System.Drawing.Pen(System.Drawing.Color.Gray, 1);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // The base plate's underside is the top line moved down by Thickness.
            var standLine = new esgGraphics.esgLine(pBottomLine);
            standLine.Move(0, -Thickness);

            SetPieceAttributes(standLine);
            layer.Add(standLine);

            esgGraphics.esgLine leftLine;

            if (TPlateSide == TPlateSides.Left)
            {
                // The horizontal offset of half the stem thickness grows as the stem leans. At
                // TAngle 90 with TThickness 20 and sx 100, the foot sits at x = -90; at TAngle 60
                // it sits at -100 + 10 / 0.866 ≈ -88.45.
                leftLine = esgGraphics.esgLine.ProjectLine(-sx + ((TThickness / 2) / Math.Sin(esgGraphics.esgMath.Radians(TAngle))), 0, Hgt, TAngle);
            }
            else if (TPlateSide == TPlateSides.Right)
            {
                leftLine = esgGraphics.esgLine.ProjectLine(sx - ((TThickness / 2) / Math.Sin(esgGraphics.esgMath.Radians(TAngle))), 0, Hgt, TAngle);
            }
            else
            {
                leftLine = esgGraphics.esgLine.ProjectLine(0, 0, Hgt, TAngle);
            }

            // The cross line is built perpendicular to the stem at its far end and then extended
            // back by half the thickness, so it spans the full TThickness centred on leftLine.End.
            var rightLine = esgGraphics.esgLine.ProjectLine(leftLine.End, TThickness / 2, (float)leftLine.Angle + 90);
            rightLine.Extend(TThickness / 2, esgGraphics.LineExtensions.Start);
            SetPieceAttributes(rightLine);
            layer.Add(rightLine);

            // A line twice the stem height is projected back along the stem from the cross line's
            // end. It is then trimmed where it meets the base top line, giving one stem edge.
            var line4 = esgGraphics.esgLine.ProjectLine(rightLine.End, THeight * 2, TAngle + 180);
            SetPieceAttributes(line4);
            layer.Add(line4);

            esgGraphics.esgPoint Point;

            // Calculate Intersection with Piece underside:
            line4.Intersect(pBottomLine, out Point);
            line4.End = Point;
     
            esgGraphics.esgLine Line5 = null;

            // The base top face runs from the left end to the foot of that stem edge.
            var line6 = new esgGraphics.esgLine(pBottomLine.Start, Point);
            SetPieceAttributes(line6);
            layer.Add(line6);

            // Left Bisel
            if (TBevelLeftHeight > 0)
            {
                // With the stem standing at the left end there is no base face on that side to cut
                // back, so only the stem edge is shortened.
                if(TPlateSide != TPlateSides.Left)
                {
                    line6.Extend(-TBevelLeftHeight);
                }
                
                line4.Extend(-TBevelLeftHeight);
      
                // A bevel cap arc with sagitta TBevelLeftCap joins the shortened base face and the
                // stem edge.
                var Bisel = new esgGraphics.esgArc3pt(line6.End, line4.End, TBevelLeftCap);

                SetPieceAttributes(Bisel);
                layer.Add(Bisel);

                // The bevel face is cast 500 units from the stem edge's end at TBevelLeftAngle off
                // the stem and trimmed at the TGap line.
                Line5 = new esgGraphics.esgLine(line4.End, line4.End.Project(500, line4.Angle + TBevelLeftAngle));

                Line5.Intersect(pTopLine, out Point);
                Line5.End = Point;

                Line5.LineStyle = p;
                Line5.Color = System.Drawing.Color.Red;
                layer.Add(Line5);
                
            }

            var line7 = esgGraphics.esgLine.ProjectLine(rightLine.Start, THeight * 2, TAngle + 180);
            SetPieceAttributes(line7);
            layer.Add(line7);

            line7.Intersect(pBottomLine, out Point);
            line7.End = Point;
            // The right stem edge is always shortened by TBevelRightHeight before the right base
            // face is built, whether or not the right bevel is drawn below.
            line7.Extend(-TBevelRightHeight);

            esgGraphics.esgLine Line8 = null;

            // The right base face runs from the right end to the untrimmed foot point.
            var line9 = new esgGraphics.esgLine(pBottomLine.End, Point);
            SetPieceAttributes(line9);
            layer.Add(line9);

            // Right Bisel
            if (TBevelRightHeight > 0)
            {
                if (TPlateSide != TPlateSides.Right)
                    line9.Extend(-TBevelRightHeight);

                var Bisel = new esgGraphics.esgArc3pt(line7.End, line9.End, TBevelRightCap);
                SetPieceAttributes(Bisel);
                layer.Add(Bisel);

                // The right bevel face leans the other way, at the stem angle minus
                // TBevelRightAngle, and is also trimmed at the TGap line.
                Line8 = new esgGraphics.esgLine(line7.End, line7.End.Project(500, line7.Angle - TBevelRightAngle));
                Line8.Intersect(pTopLine, out Point);
                Line8.End = Point;

                Line8.LineStyle = p;
                layer.Add(Line8);
            }

            // The end faces of the base plate absorb rays.
            var line10 = new esgGraphics.esgLine(pBottomLine.Start, standLine.Start);
            SetPieceAttributes(line10);
            line10.AbsorbRay = true;
            layer.Add(line10);

            line10 = new esgGraphics.esgLine(pBottomLine.End, standLine.End);
            SetPieceAttributes(line10);
            line10.AbsorbRay = true;
            layer.Add(line10);

            if(Line5 != null && Line8 != null)
            {
                // When both bevel faces exist and their extended lines cross within 0.1 of the
                // right face, both are trimmed to the crossing. If the lines do not intersect at
                // all, a green line joins their ends instead.
                if (Line8.Intersect(Line5, out Point, true))
                {
                    if (Line8.OnLine(ref Point, 0.1f))
                    {
                        Line8.End = Point;
                        Line5.End = Point;
                    }
                }
                else
                {
                    var DefaultArm = new esgGraphics.esgLine(Line5.End, Line8.End);
                    DefaultArm.Color = System.Drawing.Color.Green;
                    layer.Add(DefaultArm);
                }
            }
            else if(Line5 != null && Line8 == null)
            {
                // With only one bevel, its face end is joined by a dashed line to the other stem
                // edge's end.
                layer.AddLine(Line5.End, line7.End, p);
            }
            else if(Line5 == null && Line8 != null)
            {
                layer.AddLine(line4.End, Line8.End, p);
            }

            if (!simple)
            {
                AddIndexOffsetToLayer(layer);

                if (ShowIndexOffset)
                    this.AddIndexOffsetDimesionsToLayer(layer);
            }
        }


        /// <summary>
        /// Reuses the full T side view as the reflective layer; RenderSideViewT already marks the
        /// piece graphics reflective and extruded.
        /// </summary>
        private esgGraphics.esgLayer ReflectiveGeometriesT()
        {
            esgGraphics.esgLayer layer = new esgGraphics.esgLayer("");
          
            RenderSideViewT(layer, false);

            return layer;
        }

        /// <summary>
        /// After the simple render, every visible layer in SideViewGeometryLayers is registered
        /// with the controller view as reflective geometry and its graphics are copied into the
        /// target layer.
        /// </summary>
        public void RenderSideViewSimple(esgGraphics.esgLayer layer)
        {

            RenderSideView(layer, true);
            foreach (var lyr in SideViewGeometryLayers)
            {
                if (lyr.Visible == true)
                {
                    Controller.View.AddReflectiveGeometries(lyr);
                    foreach (var grf in lyr)
                    {
                        layer.Add(grf);
                    }
                }
                    
            }
        }

        public void RenderWeldProfile(esgGraphics.esgLayer layer, bool showCaps = true, bool showHAZ = true, bool showZones = true, bool showColors = true)
        {

            // Only show weld colors/fill
            if (this.HasAdvancedWeld & showColors)
                AdvancedWeldBevel.AddWeldRegionBackgroundsToLayer(layer);

            // Only show HAZ behind welds
            if (showHAZ)
                RenderHAZToLayer(layer, false, showColors);

            // The HAZ and bounding guides are added before the weld outline and caps.
            RenderWeldBoundingLines(layer);

              // Render weld outline always, draw caps only if set
            var pgWeld = (esgWeldBevel)this.WeldGeometry.Clone();
            
            // If we don't to show colors set weld fillstyle to null
            if (!showColors)
                pgWeld.FillStyle = null;

            layer.Add(pgWeld);


            if (HasAdvancedWeld)
            {
                var wb = AdvancedWeldBevel;
                
                if (showCaps)
                {
                    if (wb.HasTopCap)
                        layer.Add(wb.BuildTopCapGeometry(this, showColors));

                    if (wb.HasBottomCap)
                        layer.Add(wb.BuildBottomCapGeometry(this, showColors));
                }

                // Inclusion of weld zones, only allow if Show Weld is set while it is being rendered 
                if (this.ShowWeldZones & showZones)
                    AdvancedWeldBevel.AddWeldZonesToLayer(layer, false);
            }
                
                // Include a set of weld dimensions with the following profiles ?
            if (ShowWeldDimsOnPreview)
            {
                // Dimensions are added last, after all geometry.
                AddWeldDimensionsToLayer(layer);
            }

        }
        void SetPieceAttributes(esgGraphics.esgGraphic grf)
        {
            grf.LineWidth = 1.0f;
            grf.Color = System.Drawing.Color.Black;

            grf.Reflective = true;

            SetExtrudeProperties(grf);
        }
        public void UpdateReflectiveGeometries()
        {
            Controller.ReflectiveGeometries = ReflectiveGeometry();
        }

        /// <summary>
        /// Places the weld dimensions in four sorted lists, keyed and ordered by length, so shorter
        /// dimensions sit nearer the weld. Two lists hold horizontal dimensions above the top and
        /// below the bottom face; two hold vertical dimensions pushed out sideways. Dimensions that
        /// round to zero length are skipped.
        /// </summary>
        public void AddWeldDimensionsToLayer(esgGraphics.esgLayer layer)
        {
            // Create Sorted Dictionaries in order to control the positioning of 
            // the dimension lines 
            //  Top MiraRa.esgDimension dims go in the positive Y direction
            // Bottom ZenroTix.esgDimension dims go in the negative Y direction
            double capTopHeight = 0;
            // The cap heights shift the first horizontal bar clear of the caps.
            double capBottomHeight = 0;
            
            double maxLength = 0;

            // A dimension with the same length as an earlier one replaces it in that list, so
            // equal values are drawn once.
            var TopPosDims =    new SortedDictionary<double, esgGraphics.esgDimension>(); // FIL-> +Y
            var BottomNegDims = new SortedDictionary<double, esgGraphics.esgDimension>(); // FIL -> -Y

            var TopSideDims =   new SortedDictionary<double, esgGraphics.esgDimension>(); // FIL -> -X
            var BottomSideDims = new SortedDictionary<double, esgGraphics.esgDimension>(); // FIL -> +X

            if (HasAdvancedWeld)
            {
                // For each root fill: the root half-width at the bottom face, the fill height on
                // the side, and an angle mirrored to the other side of the centre line by negating
                // x.
                foreach (ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionRootFill fill in AdvancedWeldBevel.RootFills)
                {

                    var d1 = new esgGraphics.esgDimension(fill.PointBottom.X, -Thickness,
                                    0, -Thickness, 0.8f, "");

                    BottomNegDims[d1.Length] = d1;
                    
                    var d = new esgGraphics.esgDimension(fill.PointTop.X, fill.PointTop.Y,
                        fill.PointTop.X, -Thickness, 0.8f, "");

                    TopSideDims[d.Length] = d;
                    
                    var angleDim = new esgGraphics.esgAngle(new esgGraphics.esgPoint(-fill.PointBottom.X, fill.PointBottom.Y),
                        new esgGraphics.esgPoint(-fill.PointTop.X, fill.PointTop.Y),
                        new esgGraphics.esgPoint(-fill.PointTop.X, fill.PointBottom.Y));

                    angleDim.TextScale = 0.5f;
                    angleDim.TextLevelled = true;
                    angleDim.LineScale = 0.5f;

                    layer.Add(angleDim);

                }

                // Root line will always exist, though may be 0 gap.
                var bOneRootDim = false;

                // A bottom-width dimension for the root gap is added only when the gap is wider
                // than 0, and that flag later allows the J landing dimension. The root height is
                // always added.
                if (AdvancedWeldBevel.Root  != null)
                {
                    if (AdvancedWeldBevel.Root.GapWidth > 0)
                    {
                        var d1 = new esgGraphics.esgDimension(AdvancedWeldBevel.Root.PointBottom.X, -Thickness,
                                       0, -Thickness, 0.8f, "");

                        BottomNegDims[d1.Length] = d1;

                        bOneRootDim = true;
                    }

                    var d = new esgGraphics.esgDimension(AdvancedWeldBevel.Root.PointTop.X, AdvancedWeldBevel.Root.PointTop.Y,
                        AdvancedWeldBevel.Root.PointTop.X, -Thickness, 0.8f, "");


                    TopSideDims[d.Length] = d;

                }

                // HOT PASS -
                // Horizontal Dimension (-X)
                // -Thickness - HotPass.PointTop -> HotPass.PointBottom
                // -Thickness -> 0
                // Landing
                if (AdvancedWeldBevel.HotPass != null)
                {

                    // A J-type hot pass adds bottom widths at its top and bottom points, its side
                    // height, and a radius dimension from PointRadius to PointCenter.
                    if (AdvancedWeldBevel.HotPass is ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionHotPassJType)
                    {

                        var hpJ = (ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionHotPassJType)AdvancedWeldBevel.HotPass;

                        var d1 = new esgGraphics.esgDimension(hpJ.PointTop.X,
                                       -Thickness, 0, -Thickness, 0.8f, "");

                        BottomNegDims[d1.Length] = d1;

                        var d2 = new esgGraphics.esgDimension(hpJ.PointBottom.X,
                            -Thickness, 0, -Thickness, 0.8f, "");

                        BottomNegDims[d2.Length] = d2;

                        var d3 = new esgGraphics.esgDimension(hpJ.PointBottom.X, hpJ.PointBottom.Y,
                            hpJ.PointBottom.X, 0, 0.8f, "");

                        BottomSideDims[d3.Length] = d3;

                        var d4 = new esgGraphics.esgDimension(hpJ.PointRadius, hpJ.PointCenter, 0, 0.8f, "");

                        d4.TextScale = 0.5f;
                        d4.LineScale = 0.5f;
                        d4.BarHeight = 0.0f;

                        layer.Add(d4);

                        if (hpJ.LandingWidth > 0 & bOneRootDim)
                        {
                            var d5 = new esgGraphics.esgDimension(hpJ.PointBottom.X, hpJ.PointBottom.Y,
                                hpJ.PointBottom.X + hpJ.LandingWidth, hpJ.PointBottom.Y, 0.8f, "");
                            d5.TextScale = 0.5f;
                            d5.LineScale = 0.5f;
                            d5.BarHeight = 0.0f;

                            layer.Add(d5);
                        } 
                        else if (hpJ.LandingWidth < 0)
                        {
                            // A negative landing is drawn to the right of the point by its
                            // magnitude, while OverrideLength shows the signed value. For example,
                            // -3 puts the end at X + 3 and labels it -3.
                            var d5 = new esgGraphics.esgDimension(hpJ.PointBottom.X, hpJ.PointBottom.Y,
                                hpJ.PointBottom.X - hpJ.LandingWidth, hpJ.PointBottom.Y, 0.8f, "");
                            d5.TextScale = 0.5f;
                            d5.LineScale = 0.5f;
                            d5.BarHeight = 0.0f;
                            d5.OverrideLength = hpJ.LandingWidth;

                            layer.Add(d5);
                        }
                    }
                    else if (AdvancedWeldBevel.HotPass is ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionHotPassVType)
                    {
                        var hpV = (ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionHotPassVType)AdvancedWeldBevel.HotPass;

                        // A V-type hot pass gets the same width and height dimensions as the J
                        // type, plus a mirrored angle instead of a radius.
                        var d1 = new esgGraphics.esgDimension(hpV.PointTop.X,
                                       -Thickness, 0, -Thickness, 0.8f, "");

                        BottomNegDims[d1.Length] = d1;

                        var d2 = new esgGraphics.esgDimension(hpV.PointBottom.X,
                            -Thickness, 0, -Thickness, 0.8f, "");

                        BottomNegDims[d2.Length] = d2;

                        var d3 = new esgGraphics.esgDimension(hpV.PointBottom.X, hpV.PointBottom.Y,
                            hpV.PointBottom.X, 0, 0.8f, "");

                        BottomSideDims[d3.Length] = d3;
                        
                        var angleDim = new esgGraphics.esgAngle(new esgGraphics.esgPoint(-hpV.PointTop.X, hpV.PointTop.Y),
                                                                new esgGraphics.esgPoint(-hpV.PointBottom.X, hpV.PointBottom.Y),
                                                                new esgGraphics.esgPoint(-hpV.PointBottom.X, hpV.PointTop.Y));

                        angleDim.TextScale = 0.5f;
                        angleDim.TextLevelled = true;
                        angleDim.LineScale = 0.5f;

                        layer.Add(angleDim);

                    }

                }

                foreach (ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionFill fill in AdvancedWeldBevel.Fills)
                {
                    // Each fill contributes its top half-width at y = 0, its side height, and a
                    // mirrored angle.
                    var d4 = new esgGraphics.esgDimension(fill.PointTop.X, 0,
                                    0.0, 0.0, 0.8f, "");

                    TopPosDims[d4.Length] = d4;


                    var d5 = new esgGraphics.esgDimension(fill.PointBottom.X, fill.PointBottom.Y,
                            fill.PointBottom.X, 0, 0.8f, "");

                    BottomSideDims[d5.Length] = d5;
                
                    var angleDim = new esgGraphics.esgAngle(new esgGraphics.esgPoint(-fill.PointTop.X, fill.PointTop.Y),
                        new esgGraphics.esgPoint(-fill.PointBottom.X, fill.PointBottom.Y),
                        new esgGraphics.esgPoint(-fill.PointBottom.X, fill.PointTop.Y));

                    angleDim.TextScale = 0.5f;
                    angleDim.TextLevelled = true;
                    angleDim.LineScale = 0.5f;

                    layer.Add(angleDim);

                }

                if (AdvancedWeldBevel.UpperFill != null)
                {
                    var d4 = new esgGraphics.esgDimension(AdvancedWeldBevel.UpperFill.PointTop.X, 0,
                                    0.0, 0.0, 0.8f, "");

                    TopPosDims[d4.Length] = d4;


                    var d5 = new esgGraphics.esgDimension(AdvancedWeldBevel.UpperFill.PointBottom.X, AdvancedWeldBevel.UpperFill.PointBottom.Y,
                            AdvancedWeldBevel.UpperFill.PointBottom.X, 0, 0.8f, "");

                    BottomSideDims[d5.Length] = d5;

                    var angleDim = new esgGraphics.esgAngle(new esgGraphics.esgPoint(-AdvancedWeldBevel.UpperFill.PointTop.X, AdvancedWeldBevel.UpperFill.PointTop.Y),
                        new esgGraphics.esgPoint(-AdvancedWeldBevel.UpperFill.PointBottom.X, AdvancedWeldBevel.UpperFill.PointBottom.Y),
                        new esgGraphics.esgPoint(-AdvancedWeldBevel.UpperFill.PointBottom.X, AdvancedWeldBevel.UpperFill.PointTop.Y));

                    angleDim.TextScale = 0.5f;
                    angleDim.TextLevelled = true;
                    angleDim.LineScale = 0.5f;

                    layer.Add(angleDim);
                }
                if (AdvancedWeldBevel.HasTopCap)
                {
                    // The top cap width is measured from the cap line's start to the centre line,
                    // and the cap height feeds the stacking offset.
                    var ln = AdvancedWeldBevel.BuildTopCapLine(this);

                    var d = new esgGraphics.esgDimension(ln.Start, new esgGraphics.esgPoint(0, 0), 0.0, 0.8f, "");

                    TopPosDims[d.Length] = d;

                    capTopHeight = AdvancedWeldBevel.TopCap.Height;
                }

                if (AdvancedWeldBevel.HasBottomCap)
                {
                    var ln = AdvancedWeldBevel.BuildBottomCapLine(this);
                    var d = new esgGraphics.esgDimension(ln.End, new esgGraphics.esgPoint(0, -Thickness), 0, 0.8f, "");
                    BottomNegDims[d.Length] = d;
                    capBottomHeight = AdvancedWeldBevel.BottomCap.Height;
                }
            }

            // The HAZ width is measured from a point HAZWidth beyond the weld's left corners to
            // the centre line, at both the top and bottom faces.
            if (HAZWidth > 0)
            {
                var ptInSx = WeldGeometry.TopLeftPoint.Project(HAZWidth, 180);
                var d = new esgGraphics.esgDimension(ptInSx, new esgGraphics.esgPoint(0, 0), 0.0, 0.8f, "");
                TopPosDims[d.Length] = d;

                var ptBtmSx = WeldGeometry.BottomLeftPoint.Project(HAZWidth, 180);
                var d5 = new esgGraphics.esgDimension(ptBtmSx, new esgGraphics.esgPoint(0, -Thickness), 0, 0.8f, "");
                BottomNegDims[d5.Length] = d5;
            }
            
            // The full-thickness dimension goes to the bottom-side list when it already holds at
            // least as many entries as the top-side list, and to the top-side list otherwise. Its
            // length key may replace an equal-length entry.
            if (BottomSideDims.Count >= TopSideDims.Count)
            {
                var d6 = new esg.esgDimension(0, -Thickness, 0, 0.0, 0.8f, "");
                BottomSideDims[d6.Length] = d6;
            }
            else
            {
                var d6 = new esg.esgDimension(0, 0, 0, -Thickness, 0.8f, "");
                TopSideDims[d6.Length] = d6;
            }
            
            // The longest horizontal dimension sets how far out the vertical ones start, so they
            // clear the horizontal bars.
            foreach (var k in TopPosDims.Values)
                if (k.Length > maxLength) maxLength = k.Length;

            foreach (var k in BottomNegDims.Values)
                if (k.Length > maxLength) maxLength = k.Length;

            var drawingDims = new List<esgGraphics.esgDimension>();
            // Top bars stack upward from just above the cap. For example, capTopHeight 2 gives bar
            // heights 3, 5, 7 for three dimensions. Bottom bars mirror this downward from
            // -capBottomHeight - 1.
            var processingLength = capTopHeight + 1;
            
            foreach (var d in TopPosDims.Values)
            {
               
                if (Math.Round(d.Length, 2) == 0)
                    continue;

                d.BarHeight = processingLength;
                processingLength += 2;
                drawingDims.Add(d);
            }

            processingLength = -capBottomHeight - 1;
            foreach (var d in BottomNegDims.Values)
            {
                
                if (Math.Round(d.Length, 2) == 0)
                    continue;
                
                d.BarHeight = processingLength;
                processingLength -= 2;
                drawingDims.Add(d);
            }

            processingLength = -maxLength - 3;
            foreach (var d in TopSideDims.Values)
            {
                
                if (Math.Round(d.Length, 2) == 0)
                    continue;
                
                // A side bar height is measured from the dimension's own start x, so each vertical
                // dimension lands on a common column. For example, maxLength 30 gives -33; for a
                // start x of -12 the bar height is -21, and the next column is at -35.
                d.BarHeight = (processingLength) - d.Start.X;
                processingLength -= 2;
                drawingDims.Add(d);
            }

            processingLength = maxLength + 3;
            foreach (var d in BottomSideDims.Values)
            {
                if (Math.Round(d.Length, 2) == 0)
                    continue;
                
                d.BarHeight = (processingLength) + d.Start.X;
                processingLength += 2;
                drawingDims.Add(d);
            }

            // Zero Sized dimensions will not exist on lists
            foreach (var d in drawingDims)
            {
                d.TextScale = 0.5f;
                d.LineScale = 0.5f;

                layer.Add(d);
            }
            
            return;

        }

        /// <summary>
        /// The origin line runs from the top face to 12 below the bottom face. For flat modes, the
        /// index line is a vertical at IndexOffset. Axial pieces get radial ticks at the OD and ID
        /// plus an arc joining them. An IndexOffset of 0 draws nothing at all.
        /// </summary>
        public void AddIndexOffsetToLayer(esgGraphics.esgLayer Layer)
        {
            if (IndexOffset == 0)
                return;

            if (ShowIndexOffset == true)
            {
                var RadiusLine = new esgGraphics.esgLine(System.Drawing.Color.Orange, 5,
                    new esgGraphics.esgPoint(0, 0), new esgGraphics.esgPoint(0, -Thickness - 12));
                
                RadiusLine.Snappable = false;
                Layer.Add(RadiusLine);
            }

            if (PieceMode == PieceTypeEnum.Plate || PieceMode == PieceTypeEnum.Circumferential || PieceMode == PieceTypeEnum.T)
            {
                var IndexLine = new esgGraphics.esgLine(System.Drawing.Color.Orange, 5,
                    new esgGraphics.esgPoint(IndexOffset, 12), new esgGraphics.esgPoint(IndexOffset, -Thickness - 12));
                
                IndexLine.Snappable = false;
                Layer.Add(IndexLine);
            }
            else if (PieceMode == PieceTypeEnum.Axial)
            {
                float prvRadius = Document.SubjectPiece.OD / 2;
                
                // The same offset is an arc length on each circle, so it gives different angles.
                // With OD 250, ID 210 and offset 10: OD ≈ 85.42°, ID ≈ 84.54°. Each tick starts at
                // mid-wall (125 - 10 and 105 + 10, both 115 when Thickness is 20) and runs 12 past
                // its surface.
                var arcOD = (float)(90 - ((360 * IndexOffset) / (Math.PI * 2 * prvRadius)));

                var Point01 = IDODCenter.Project(prvRadius - (Thickness / 2), arcOD);

                var lineOD = new esgGraphics.esgLine(System.Drawing.Color.Orange, 5, Point01, this.IDODCenter.Project(prvRadius + 12, arcOD));
                lineOD.Snappable = false;
                Layer.Add(lineOD);

                prvRadius = Document.SubjectPiece.ID / 2;

                var arcID = (float)(90 - ((360 * IndexOffset) / (Math.PI * 2 * prvRadius)));

                var Point02 = IDODCenter.Project(prvRadius + (Thickness / 2), arcID);

                var lineID = new esgGraphics.esgLine(System.Drawing.Color.Orange, 5, Point02, this.IDODCenter.Project(prvRadius - 12, arcID));
                lineID.Snappable = false;
                Layer.Add(lineID);

                //  Middle point of angle between OD and ID lines

                var midPointArc = (arcID + arcOD) / 2;

                // The joining arc passes through mid-wall at the mean angle, so with ID = OD - 2 ×
                // Thickness all three points lie on the mid-wall circle.
                var midPoint = IDODCenter.Project(prvRadius + (Thickness / 2), midPointArc);

                var arc = new esgGraphics.esgArc3pt(System.Drawing.Color.Orange, 5, Point01, Point02, midPoint);
                arc.Snappable = false;
                Layer.Add(arc);
            }

        }

        /// <summary>
        /// Flat modes dimension the offset along the bottom face, swapping the ends and setting
        /// NegativeValue when it is negative. Axial pieces get an arc dimension about IDODCenter
        /// from the origin bottom to the index point on the ID.
        /// </summary>
        public void AddIndexOffsetDimesionsToLayer(esgGraphics.esgLayer Layer)
        {
            if (IndexOffset == 0)
                return;

            if (PieceMode == PieceTypeEnum.Plate || PieceMode == PieceTypeEnum.Circumferential || PieceMode == PieceTypeEnum.T)
            {
                
                if (IndexOffset > 0)
                    Common.AddStandardDimension(Layer, PointOriginBottom, PointPlateIndexBottom, -7.0);
                else
                {
                    var d = Common.AddStandardDimension(Layer, PointPlateIndexBottom, PointOriginBottom, -7.0);
                    d.NegativeValue = true;
                }
            }
            else if (PieceMode == PieceTypeEnum.Axial)
            {

                if (IndexOffset > 0)
                {
                    var d = Common.AddArcDimension(Layer, IDODCenter, PointOriginBottom, PointIDIndex, -13);
                    d.Alignment = esgGraphics.TextAlignmentEnum.Centered;
                    d.FillStyle = null;
                } 
                else
                {
                      var d = Common.AddArcDimension(Layer, IDODCenter, PointIDIndex, PointOriginBottom, -13);
                    d.NegativeValue = true;
                    d.Alignment = esgGraphics.TextAlignmentEnum.Centered;
                    d.FillStyle = null;
                }
            }
        }

        /// <summary>
        /// This uses the full Width rather than half for the plate ends. For axial pieces with a
        /// partial sweep, the dimension runs between the left ends of the OD and ID arcs.
        /// </summary>
        private void AddPieceThicknessToLayer(esgGraphics.esgLayer Layer)
        {
            float sx = Width;

            if (PieceWidth > sx) sx = PieceWidth;

            if (PieceMode == PieceTypeEnum.Plate)
            {
                if (ShowPieceThickness)
                {
                    Common.AddStandardDimension(Layer, -sx, 0, -sx, -Thickness, 0.0, "");
                    Common.AddStandardDimension(Layer, sx, 0, sx, -Thickness, 0.0, "");
                }
            } else {
                if (Sweep >= 360)
                    Common.AddStandardDimension(Layer, 0, 0, 0, -Thickness, 0.0, "");
                else
                {
                    var lineOD = BuildIDODWall(0, 1);
                    var lineID = BuildIDODWall(1, 1);

                    Common.AddStandardDimension(Layer, lineOD.Start, lineID.Start, 0);
                }
            }

        }

        /// <summary>
        /// Builds the heat-affected zone as one closed polygon. The bevel's left points are moved
        /// HAZWidth further left, and its right points HAZWidth further right. The outline is
        /// optionally bent onto the circles for axial pieces, then filled faintly or drawn as an
        /// outline only.
        /// </summary>
        public void RenderHAZToLayer(esgGraphics.esgLayer Layer, bool snapToIDOD = false, bool showColor = true)
        {
            double h = HAZWidth;

            var polyLeft = new esgGraphics.esgCompositPolyline();
            var polyRight = new esgGraphics.esgCompositPolyline();

            if (HasAdvancedWeld)
            {
  
                foreach (var p in AdvancedWeldBevel.LeftPoints)
                {
                    polyLeft.Points.Add(new esgGraphics.esgPoint(p.X - h, p.Y, p.PointType));
                }

                foreach (var p in AdvancedWeldBevel.RightPoints)
                {
                    polyRight.Points.Add(new esgGraphics.esgPoint(p.X + h, p.Y, p.PointType));
                }
            }
            else
            {
                // A plain bevel is split by index: the first HalfPointsCount points form the left
                // side, and the rest up to the last point form the right side.
                int halfPoints = WeldGeometry.HalfPointsCount;

                for (int i = 0; i < WeldGeometry.Points.Count - 1; i++)
                {
                    var p = WeldGeometry.Points[i];

                    if (i < halfPoints)
                    {
                        polyLeft.Points.Add(new esgGraphics.esgPoint(p.X - h, p.Y, p.PointType));
                    }
                    else
                    {
                        polyRight.Points.Add(new esgGraphics.esgPoint(p.X + h, p.Y, p.PointType));
                    }
                }
            }

            if (PieceMode == PieceTypeEnum.Axial && snapToIDOD)
            {   
                // The end points are re-projected along their own angles from IDODCenter onto the
                // OD or ID circle, so the zone follows the wall surfaces.
                polyLeft.Start = this.IDODCenter.Project(OD / 2, IDODCenter.Angle(polyLeft.Start));
                polyLeft.LastPoint = this.IDODCenter.Project(ID / 2, IDODCenter.Angle(polyLeft.LastPoint));

                polyRight.Start = this.IDODCenter.Project(ID / 2, IDODCenter.Angle(polyRight.Start));
                polyRight.LastPoint = this.IDODCenter.Project(OD / 2, IDODCenter.Angle(polyRight.LastPoint));

                var lineBottom = new esgGraphics.esgLine(polyLeft.Start, polyRight.LastPoint);
                // The same segment-height formula as BuildIDODWall. The arc midpoint is added as
                // an extra vertex, so the straight chord across the surface bows to the circle.
                var sagittaBottom = (float)((OD / 2) - 0.5 * Math.Sqrt(4 * Math.Pow(OD / 2, 2) - Math.Pow(lineBottom.Length, 2)));

                var arcBottom = new esgGraphics.esgArc3pt(polyLeft.Start, polyRight.LastPoint, sagittaBottom);
                polyRight.AddPoint(arcBottom.CenterArc);


                var lineTop = new esgGraphics.esgLine(polyLeft.LastPoint, polyRight.Start);
                var sagittaTop = (float)((ID / 2) - 0.5 * Math.Sqrt(4 * Math.Pow(ID / 2, 2) - Math.Pow(lineTop.Length, 2)));

                var arcTop = new esgGraphics.esgArc3pt(polyLeft.LastPoint, polyRight.Start, sagittaTop);
                polyLeft.AddPoint(arcTop.CenterArc);
            }

            var hazPolygon = new esgGraphics.esgCompositPolygon();

            hazPolygon.Points.AddRange(polyLeft.Points);
            hazPolygon.Points.AddRange(polyRight.Points);

            hazPolygon.ClosePolygon();
            hazPolygon.Name = "HAZ";
            hazPolygon.Snappable = false;

            if (showColor == true)
            {
                // A fill with alpha 20 lets the weld and walls show through the zone.
                hazPolygon.FillStyle = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(20, System.Drawing.Color.Gray));
                hazPolygon.Color = System.Drawing.Color.White;
            }
            else
            {
                hazPolygon.LineColor = System.Drawing.Color.LightGray;
            }

            Layer.Add(hazPolygon);
        }

        /// <summary>
        /// Custom pieces yield an empty layer, so they reflect nothing.
        /// </summary>
        public override esgGraphics.esgLayer ReflectiveGeometry()
        {
            if (PieceMode == PieceTypeEnum.Axial)
                return ReflectiveGeometriesIDOD();
            else if (PieceMode == PieceTypeEnum.Plate || PieceMode == PieceTypeEnum.Circumferential)
                return ReflectiveGeometriesPlate();
            else if (PieceMode == PieceTypeEnum.T)
                return ReflectiveGeometriesT();
            else
                return new esgGraphics.esgLayer("");
        }

        /// <summary>
        /// Builds reflective geometry for axial pieces: the wall arcs, the snapped weld outline,
        /// and either the cap shapes (with ReflectCap) or the flat cap lines snapped to the
        /// circles. Every graphic then gets extrude depth Length from z 0 and the piece velocities.
        /// </summary>
        private esgGraphics.esgLayer ReflectiveGeometriesIDOD()
        {
            MiraRa.esgLayer layer = new esgGraphics.esgLayer("");

            RenderIDOD(layer);

            var lWeldSideL = WeldGeometry.ProfileLeft();
            var lWeldSideR = WeldGeometry.ProfileRight();
            
            WeldGeometry.SnapProfileToIDOD(this,lWeldSideL);
            WeldGeometry.SnapProfileToIDOD(this,lWeldSideR);

            esgGraphics.esgArc3pt arcGeomInside;
            esgGraphics.esgArc3pt arcGeomOutside;

            var ptOnIDOD = this.WeldGeometry.SnapWeldGeometryToIDOD(this, out arcGeomInside, out arcGeomOutside);

            layer.Add(ptOnIDOD);
            
            // Top (weld region) and bottom (root region) line or full shape
            if (this.HasAdvancedWeld)
            {

                if (ReflectCap & AdvancedWeldBevel.HasTopCap)
                {
                    var ptWCT = AdvancedWeldBevel.BuildTopCapGeometry(this, true);
                    var ptWCTSnap = this.WeldGeometry.SnapCapToIDOD(this, ptWCT,
                                    ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Top, arcGeomInside);

                    layer.Add(ptWCT);
                }
                else
                {
                    esgGraphics.esgLine lineWRT = AdvancedWeldBevel.BuildTopCapLine(this);
                    esgGraphics.esgArc3pt ptWRT = this.WeldGeometry.SnapLineToIDOD(this, lineWRT,
                                ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Top, arcGeomInside);

                    layer.Add(ptWRT);
                }

                if (ReflectCap & AdvancedWeldBevel.HasBottomCap)
                {
                    var ptWCB = AdvancedWeldBevel.BuildBottomCapGeometry(this, true);
                    var ptWCBSnap = this.WeldGeometry.SnapCapToIDOD(this, ptWCB,
                                    ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Bottom, arcGeomOutside);

                    layer.Add(ptWCB);
                }
                else
                {
                    esgGraphics.esgLine lineWRB = AdvancedWeldBevel.BuildBottomCapLine(this);
                    esgGraphics.esgArc3pt ptWRB = this.WeldGeometry.SnapLineToIDOD(this, lineWRB,
                                ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionCap.CapTypes.Bottom, arcGeomOutside);

                    layer.Add(ptWRB);
                }
            }

            // This stamps every graphic, whatever created it, so rays see one consistent material.
            foreach (esgGraphics.esgGraphic grf in layer)
            {
            
                grf.Reflective = true;

                grf.ExtrudeZ = 0;

                grf.ExtrudeDepth = this.Length;

                grf.VelocityLong = VelocityLong;
                grf.VelocityShear = VelocityShear;


            }
            return layer;
        }

        /// <summary>
        /// Builds reflective geometry for plate and circumferential pieces: the plate faces from a
        /// simple render, the weld outline, and either the caps or the cap lines. With the backing
        /// bar shown, the bottom line is left out unless the bottom cap is reflected.
        /// </summary>
        private esgGraphics.esgLayer ReflectiveGeometriesPlate()
        {
            MiraRa.esgLayer layer = new esgGraphics.esgLayer("");

            RenderPlate(layer, true);
            
            if (ShowWeld)
            {
                layer.Add(WeldGeometry);

                // Reflective gaps
                if (HasAdvancedWeld)
                {
                    // Top Cap, Autosize should already be defined
                    if (ReflectCap && AdvancedWeldBevel.HasTopCap)
                        layer.Add(AdvancedWeldBevel.BuildTopCapGeometry(this, true));
                    else
                        layer.Add(AdvancedWeldBevel.BuildTopCapLine(this));

                    // Bottom Cap
                    if (ReflectCap && AdvancedWeldBevel.HasBottomCap)
                        layer.Add(AdvancedWeldBevel.BuildBottomCapGeometry(this, true));
                    else if (!BackerBarShow)
                    {
                        layer.Add(AdvancedWeldBevel.BuildBottomCapLine(this));
                    }
                }
            }

            foreach (esgGraphics.esgGraphic grf in layer)
            {
                grf.Reflective = true;

                // Circumferential pieces extrude symmetrically about z 0, from -9999 to -9999 +
                // 19998 = 9999, rather than over Length.
                if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Circumferential)
                {
                    grf.ExtrudeZ = -9999;
                    grf.ExtrudeDepth = 19998;
                }
                else
                {
                    grf.ExtrudeZ = 0;
                    grf.ExtrudeDepth = this.Length;
                }
                
                grf.VelocityLong = VelocityLong;
                grf.VelocityShear = VelocityShear;
                grf.Density = Density;
            }

            

            return layer;
        }

        public void ScaleWeld()
        {
            // Scales the weld outline's height to the plate thickness, so it needs to run again
            // after Thickness changes.
            WeldGeometry.ScaleHeight(Thickness);
        }

        private void InitWeld()
        {
            // The weld is built against this piece and then scaled, in that order, so the scale
            // works on a complete outline.
            WeldGeometry = ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.VTypeStandard();
            
            ((ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel)WeldGeometry).BuildWeldBevel(this);
            ScaleWeld();
        }

        public void XMLFileLoad(string FileSpec)
        {
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            // With XmlResolver set to null, the loader resolves no external entities or DTDs.
            doc.Load(FileSpec);

            var node = sytarexXML.FindNode(doc, "Piece");

            // A piece file carries no schema version; it is written in the current one.
            Controller.CurrentSchemaVersion = Controller.SchemaVersion;
            // A missing Piece element reaches ParseXMLNode as null, which returns without changing
            // anything.
            ParseXMLNode(node);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            if (node == null)
                return;

            // Thickness is read first because the ID setter and the fallback weld points below
            // depend on it.
            Thickness = node.GetAttributeFloat("Thickness");
            // The attribute names are crossed: "Length" fills Width and "Width" fills Length.
            // BuildXMLNode crosses them the same way, so a save and reload round-trips.
            Width = node.GetAttributeFloat("Length", 100);
            Length = node.GetAttributeFloat("Width", 100);

            // Files older than schema 103 have Width doubled, so a stored 100 becomes 200. The HAZ
            // lines below run before the weld is replaced; a HAZ-percent fallback is therefore
            // turned into a width using the cap width of the weld held before this load.
            if (Controller.CurrentSchemaVersion < 103)
                Width = Width * 2;

            // Code does the conversion between HAZWidth and HAZPercent if by chance 
            // the data to load hasn't got the HAZ Width attribute
            if (node.AttributeExists("HAZWidth"))
                HAZWidth = node.GetAttributeFloat("HAZWidth");
            else
                HAZPercent = node.GetAttributeFloat("HAZ");   
            
            IndexOffset = node.GetAttributeFloat("IndexOffset");
            
            MaterialName = node.GetAttribute("MaterialName");
            VelocityLong = node.GetAttributeFloat("Velocity");
            // A missing shear velocity defaults to the longitudinal velocity just read.
            VelocityShear = node.GetAttributeFloat("VelocityShear", VelocityLong);
            VelocityMode = (MiraRa.VelocityModes)node.GetAttributeInt("VelocityMode", 0);

            TemperaturePiece = node.GetAttributeFloat("TemperaturePiece");
            TemperatureAir = node.GetAttributeFloat("TemperatureAir");
            TemperatureVelocitiesSet = node.GetAttributeBool("TemperatureVelocitiesSet");

            ShowPieceThickness = node.GetAttributeBool("ShowPieceThickness");
            // The setter stores the raw switch even when the mode read later is Custom.
            ShowIndexOffset = node.GetAttributeBool("ShowIndexOffset");
            ShowCapDimensions = node.GetAttributeBool("ShowCapDimensions");
            ShowWeld = node.GetAttributeBool("ShowWeld", true);
            ReflectCap = node.GetAttributeBool("ReflectCap", false);
            
            TThickness = node.GetAttributeFloat("TThickness", TThickness);
            THeight = node.GetAttributeFloat("THeight", THeight);
            TAngle = node.GetAttributeFloat("TAngle", TAngle);
            TBevelLeftHeight = node.GetAttributeFloat("TBevelLeftHeight", TBevelLeftHeight);
            TBevelLeftAngle = node.GetAttributeFloat("TBevelLeftAngle", TBevelLeftAngle);
            TBevelLeftCap = node.GetAttributeFloat("TBevelLeftCap", TBevelLeftCap);
            TBevelRightHeight = node.GetAttributeFloat("TBevelRightHeight", TBevelRightHeight);
            TBevelRightAngle = node.GetAttributeFloat("TBevelRightAngle", TBevelRightAngle);
            TBevelRightCap = node.GetAttributeFloat("TBevelRightCap", TBevelRightCap);
            TBevelLock = node.GetAttributeBool("TBevelLock", TBevelLock);
            TGap = node.GetAttributeFloat("TGap", TGap);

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

            SlopesShow = node.GetAttributeBool("SlopesShow", SlopesShow);
            
            BackerBarWidth = node.GetAttributeFloat("BackerBarWidth", BackerBarWidth);
            BackerBarThickness = node.GetAttributeFloat("BackerBarThickness", BackerBarThickness);
            BackerBarShow = node.GetAttributeBool("BackerBarShow", BackerBarShow);

            // Enum.Parse throws an ArgumentException on a name that is not a TPlateSides member,
            // so that value must be written by name as BuildXMLNode does.
            TPlateSide = (TPlateSides) Enum.Parse(typeof(TPlateSides), sytarexXML.GetAttribute(node, "TPlateSide", "Center"));

            // Setting ID also sets OD from the Thickness read above. A missing attribute gives ID
            // 290, so OD becomes 330 with Thickness 20.
            ID = node.GetAttributeFloat("ID", 290);
            Sweep = node.GetAttributeFloat("Sweep", 100);
            PieceMode = (PieceTypeEnum)node.GetAttributeInt("PieceMode", (int)PieceMode);

            // The loaded weld always replaces the current one, starting as a plain bevel.
            WeldGeometry = new esgWeldBevel();
            var weldNode = sytarexXML.FindNode(node, "WeldGeometry");

            // Should there ever be a case where Weld Geometry node is null then we recreate
            // the geometry using the CapHeights/Widths etc
            if (weldNode == null)
            {
                // The fallback builds a plain outline clockwise from the top-left cap corner. It
                // goes down the left neck to the left root, across the bottom, and back up the
                // right side, all from single attributes.
                WeldGeometry.Points.Clear();
                WeldGeometry.AddPoint(new esgGraphics.esgPoint(-node.GetAttributeFloat("LeftCapWidth"), 0));

                WeldGeometry.AddPoint(new esg.esgPoint(-node.GetAttributeFloat("NeckWidth"),
                                                       -node.GetAttributeFloat("LeftCapHeight")));

                WeldGeometry.AddPoint(new esg.esgPoint(-node.GetAttributeFloat("NeckWidth"),
                                                       -Thickness + node.GetAttributeFloat("LeftRootHeight")));

                WeldGeometry.AddPoint(new esg.esgPoint(-node.GetAttributeFloat("LeftRootWidth"), -Thickness));

                WeldGeometry.AddPoint(new esg.esgPoint(node.GetAttributeFloat("RightRootWidth"), -Thickness));

                WeldGeometry.AddPoint(new esg.esgPoint(node.GetAttributeFloat("NeckWidth"), 
                                    -Thickness + node.GetAttributeFloat("RightRootHeight")));

                WeldGeometry.AddPoint(new esg.esgPoint(node.GetAttributeFloat("NeckWidth"),
                                    -node.GetAttributeFloat("RightCapHeight")));

                WeldGeometry.AddPoint(new esg.esgPoint(node.GetAttributeFloat("RightCapWidth"), 0));
                WeldGeometry.ClosePolygon();
            }
            else
            {
                var weldType = sytarexXML.GetAttribute(weldNode, "Type");

                // Only the Type value "Advanced" selects the advanced bevel; any other value keeps
                // the plain one.
                if (weldType == "Advanced")
                    WeldGeometry = new ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel();

                WeldGeometry.XMLNodeLoad(weldNode);

                // This block runs only when the piece node carries ShowCapTop. Each cap's height
                // is taken from the stored arc's Height, and a cap that is switched off or has no
                // geometry element is set to null.
                if (node.HasAttribute("ShowCapTop") && HasAdvancedWeld)
                {
                    var tShow = node.GetAttributeBool("ShowCapTop");
                    weldNode = sytarexXML.FindNode(node, "WeldTopCapGeometry");

                    if (tShow && weldNode != null)
                    {
                        esgGraphics.esgArc3pt arc3pt = new esgGraphics.esgArc3pt();
                        arc3pt.XMLNodeLoad(weldNode);
                       
                        AdvancedWeldBevel.TopCap = new WeldBevelRegionCap((float)arc3pt.Height, WeldBevelRegionCap.CapTypes.Top);

                    } else
                        AdvancedWeldBevel.TopCap = null;
                    
                    var bShow = node.GetAttributeBool("ShowCapBottom");
                    weldNode = sytarexXML.FindNode(node, "WeldBottomCapGeometry");

                    if (bShow && weldNode != null)
                    {
                        
                            esgGraphics.esgArc3pt arc3pt = new esgGraphics.esgArc3pt();
                            arc3pt.XMLNodeLoad(weldNode);

                            AdvancedWeldBevel.BottomCap = new WeldBevelRegionCap((float)arc3pt.Height, WeldBevelRegionCap.CapTypes.Bottom);
                        
                    }
                    else
                        AdvancedWeldBevel.BottomCap = null;
                }

                // These two lines run only in this branch; a fallback-built outline keeps its
                // defaults.
                WeldGeometry.Reflective = true;
                WeldGeometry._Tag = "WeldBevel";

            }

        }

        public void XMLFileSave(string FileSpec)
        {
            var doc = new XmlDocument();

            doc.AppendChild(BuildXMLNode(doc));

            // XmlDocument.Save overwrites an existing file at that path.
            doc.Save(FileSpec);
        }

        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            var node = doc.CreateElement("Piece");

            node.AddAttribute("Thickness", Thickness);
            // Width is written under "Length" and Length under "Width", matching the crossed reads
            // in ParseXMLNode.
            node.AddAttribute("Length", Width);
            node.AddAttribute("Width", Length);

            node.AddAttribute("TemperaturePiece", TemperaturePiece);
            node.AddAttribute("TemperatureAir", TemperatureAir);
            node.AddAttribute("TemperatureVelocitiesSet", TemperatureVelocitiesSet);

            node.AddAttribute("THeight", THeight);
            node.AddAttribute("TThickness", TThickness);
            node.AddAttribute("TAngle", TAngle);
            node.AddAttribute("TBevelLeftHeight", TBevelLeftHeight);
            node.AddAttribute("TBevelLeftAngle", TBevelLeftAngle);
            node.AddAttribute("TBevelLeftCap", TBevelLeftCap);
            node.AddAttribute("TBevelRightHeight", TBevelRightHeight);
            node.AddAttribute("TBevelRightAngle", TBevelRightAngle);
            node.AddAttribute("TBevelRightCap", TBevelRightCap);
            node.AddAttribute("TBevelLock", TBevelLock);
            node.AddAttribute("TGap", TGap);

            node.AddAttribute("IndexOffset", IndexOffset);
            // Both forms are written, and the loader prefers HAZWidth, taking HAZ only when the
            // width is missing.
            node.AddAttribute("HAZWidth", HAZWidth);
            node.AddAttribute("HAZ", HAZPercent);

            node.AddAttribute("MaterialName", MaterialName);
            node.AddAttribute("Velocity", VelocityLong);
            // The ultrasound import plug-in reads the longitudinal velocity as Velocity2.
            node.AddAttribute("Velocity2", VelocityLong);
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

            node.AddAttribute("SlopesShow", SlopesShow);

            node.AddAttribute("BackerBarWidth", BackerBarWidth);
            node.AddAttribute("BackerBarThickness", BackerBarThickness);
            node.AddAttribute("BackerBarShow", BackerBarShow);


            node.AddAttribute("PieceMode", (int)PieceMode);
            node.AddAttribute("ID", ID);
            node.AddAttribute("Sweep", Sweep);

            node.AddAttribute("TPlateSide", TPlateSide.ToString());

            // The weld's own node is appended before the two cap geometry elements.
            var gNode = WeldGeometry.BuildXMLNode(doc);

            node.AppendChild(gNode);

            
            // Both cap elements are always written. An empty arc stands in when there is no cap,
            // so readers find the element either way.
            gNode = doc.CreateElement("WeldTopCapGeometry");
            node.AppendChild(gNode);
            
            if (HasAdvancedWeld && AdvancedWeldBevel.HasTopCap)
            {
                
                AdvancedWeldBevel.BuildTopCapGeometry(this, true).XMLNodeSave(gNode);
                //  On the off chance there is data alignment issues on read/write, make sure to lock out the 
                //  autosize cap dims
                node.AddAttribute("AutosizeCap", false);
            }
            else
                new esgGraphics.esgArc3pt().XMLNodeSave(gNode);
            

            gNode = doc.CreateElement("WeldBottomCapGeometry");
            node.AppendChild(gNode);

            if (HasAdvancedWeld && AdvancedWeldBevel.HasBottomCap)
                AdvancedWeldBevel.BuildBottomCapGeometry(this, true).XMLNodeSave(gNode);
            else
                new esgGraphics.esgArc3pt().XMLNodeSave(gNode);

            // AutosizeCap is written as false on every save.
            node.AddAttribute("AutosizeCap", false);
            return node;
        }

        public void LoadXML(string XML)
        {
            
        }

        protected override void PopulateXMLNode(XmlElement node)
        {
        }

        public esgGraphics.esgRectangle BoundingRectangle(esgGraphics.esgGraphic grf)
        {
            // A Custom piece with a graphic uses that graphic's bounds; every other case falls
            // back to the piece's own bounds.
            if (PieceMode == PieceTypeEnum.Custom && grf != null)
            {
                return grf.BoundingRectangle();
            }
            else
            {
                return BoundingRectangle();
            }
        }
        /// <summary>
        /// Renders the full side view into a scratch layer and merges the bounds of only the
        /// esgLine graphics. Arcs, polylines and other graphic types do not widen the result.
        /// </summary>
        public override esgGraphics.esgRectangle BoundingRectangle()
        {
            var layer = new esgGraphics.esgLayer("");

            RenderSideView(layer, false);

            var rect = new esgGraphics.esgRectangle();
            foreach (var g in layer.OfType<esgGraphics.esgLine>())
            {
                rect = esgGraphics.esgRectangle.MergeBoundingRectangles(rect, g.BoundingRectangle());
            }

            return rect;
        }

        public esgGraphics.esgCircle GetODCircle()
        {
            // Both circles share the centre (0, -OD/2), so they are concentric with IDODCenter.
            var circle = new esg.esgCircle(new esg.esgPoint(0, -OD / 2), OD / 2);

            return circle;
        }

        public esgGraphics.esgCircle GetIDCircle()
        {
            var circle = new esg.esgCircle(new esg.esgPoint(0, -OD / 2), ID / 2);

            return circle;
        }
        /// <summary>
        /// A polygon is returned as is and either rectangle type is converted. Anything else,
        /// including null, gets the piece's own border.
        /// </summary>
        public esgGraphics.esgCompositPolygon GetPolygonBorder(esgGraphics.esgGraphic grf)
        {
            if (grf is esgGraphics.esgCompositPolygon)
            {
                var pPoly = grf as esgGraphics.esgCompositPolygon;

                return pPoly;
            }
            else if (grf is esgGraphics.esgRectangle)
            {
                var r1Poly = grf as esgGraphics.esgRectangle;
                return esgGraphics.esgCompositPolygon.FromRectangle(r1Poly);

            }
            else if (grf is esgGraphics.esgRectangle2)
            {
                var r2Poly = grf as esgGraphics.esgRectangle2;
                return esgGraphics.esgCompositPolygon.FromRectangle(r2Poly);
            } else
            {
                return GetPolygonBorder();
            }

            
        }

        public esgGraphics.esgCompositPolygon GetPolygonBorder()
        {
            // For flat modes the border is the side-view bounding rectangle, listed from the
            // top-right corner anticlockwise.
            if (PieceMode == PieceTypeEnum.Plate || PieceMode == PieceTypeEnum.Circumferential || PieceMode == PieceTypeEnum.T)
            {
				var rectBounds = this.BoundingRectangle();

                var polyBounds = new esgGraphics.esgCompositPolygon();

                polyBounds.AddPoint(rectBounds.TopRight);
                polyBounds.AddPoint(rectBounds.TopLeft);
                polyBounds.AddPoint(rectBounds.BottomLeft);
                polyBounds.AddPoint(rectBounds.BottomRight);
                polyBounds.ClosePolygon();

                return polyBounds;
            }
            else if (PieceMode == PieceTypeEnum.Axial)
            {
                // A full-sweep axial border is the OD arc clockwise then the ID arc anticlockwise,
                // forming a ring. With ShowWeld off, this returns null.
                if (Sweep >= 360)
                {
                    if (ShowWeld)
                    {
                        // Get Outside Circle
                        var arcOD = this.BuildIDODWall(0);

                        // Get Inside Circle
                        var arcID = this.BuildIDODWall(1);

                        var polyPath = new esgGraphics.esgCompositPolygon();

                        polyPath.AddArcCW(arcOD);
                        polyPath.AddArcCCW(arcID);
                        polyPath.ClosePolygon();

                        return polyPath;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    // Get Outside line for left/right
                    var odL = this.BuildIDODWall(0, 1);
                    // A partial sweep walks the OD arcs left then right clockwise, then the ID
                    // arcs right then left anticlockwise. Closing the polygon adds the end faces.
                    var odR = this.BuildIDODWall(0, 2);

                    // Get Inside bottom line for left/right
                    var idL = this.BuildIDODWall(1, 1);
                    var idR = this.BuildIDODWall(1, 2);

                    var lineL = new esg.esgLine(odL.Start, idL.Start);
                    var lineR = new esg.esgLine(odR.End, idR.End);

                    // Enumerate points, always begin from left line OD beginning point
                    var polyPath = new esgGraphics.esgCompositPolygon();

                    polyPath.AddArcCW(odL);
                    polyPath.AddArcCW(odR);

                    polyPath.AddArcCCW( idR);

                    polyPath.AddArcCCW( idL);

                    polyPath.ClosePolygon();


                    return polyPath;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets list of ClipObject(s) to clip graphics to.
        /// </summary>
        /// <remarks>If piece is planar a rectangle corresponding to Bounding Rectangle is returned.
        /// If piece is Sweep, a path of arcs, lines (in clockwise or counterclockwise order, according to start/end points) is returned.</remarks>
        public List<esgGraphics.ClipObject> GetClipObjects(esg.esgGraphic overrideGraphic = null)
        {
            // Axial pieces clip to the swept wall; plate and circumferential pieces clip to the
            // side-view bounds.
            if (this.PieceMode == PieceTypeEnum.Axial)
                return IDODClipPath();
            else if ((PieceMode == PieceTypeEnum.Plate || PieceMode == PieceTypeEnum.Circumferential))
            {
                List<esgGraphics.ClipObject> clips = new List<esgGraphics.ClipObject>();

                clips.Add(new esgGraphics.ClipObject(this.BoundingRectangle(), System.Drawing.Drawing2D.CombineMode.Intersect));


                return clips;
            }
            else if (this.PieceMode == PieceTypeEnum.T)
            {
                // The T clip box covers only the base plate, from (-Width/2, -Thickness) to
                // (Width/2, 0), using Width rather than PieceWidth.
                List<esgGraphics.ClipObject> clips = new List<esgGraphics.ClipObject>();

                // Make Bound Rectange
                var ptLefRight = new esgGraphics.esgPoint(-Width / 2, -Thickness);
                var ptTop = new esgGraphics.esgPoint(Width / 2, 0);


                var recBox = new esgGraphics.esgRectangle(ptLefRight, ptTop);

                clips.Add(new esgGraphics.ClipObject(recBox, System.Drawing.Drawing2D.CombineMode.Intersect));

                return clips;
            }
            else if (overrideGraphic != null)
            {

                // The override graphic is used only when the mode matches none of the branches
                // above, so it takes effect for Custom pieces.
                var clips = new List<esgGraphics.ClipObject>();
                clips.Add(new esgGraphics.ClipObject(overrideGraphic.GetGraphicsPath(), System.Drawing.Drawing2D.CombineMode.Intersect));

                return clips;
            }
            else
                return new List<esgGraphics.ClipObject>();

            
        }

        /// <summary>
        /// Returns list of clipping objects to be used to show half-space graphics but not the inner hole; used only in beam preview mode.
        /// </summary>
        public List<esgGraphics.ClipObject> GetClipObjectsNoHoles(esgGraphics.esgGraphic grf = null)
        {
            var clip = GetClipObjects(grf);
            
            // For axial pieces replace the clip list with a circle of full diameter.
            
            if (PieceMode == PieceTypeEnum.Axial)
            {
                // The axial wedge-and-hole clip is discarded and replaced with the full OD circle,
                // so the bore is drawn too.
                clip.Clear();
                 clip.Add(new esgGraphics.ClipObject(this.GetODCircle(), System.Drawing.Drawing2D.CombineMode.Intersect));
            }
                      
            return clip;
        }
    }
}
