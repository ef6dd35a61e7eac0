using MiraRa;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ZennoRia.UTObjects.Weld.Regions;
using System.Xml;
using SYTAREX.Services;

namespace ZennoRia
{
    /// <summary>
    /// Outline is a closed polygon whose last point repeats the first. For Count = 9, indices 0..3
    /// are the left side from top to bottom and 4..7 the right side from bottom to top. Point i
    /// pairs with its mirror at Count - 2 - i, so index math assumes an odd Count.
    /// </summary>
    public class esgWeldBevel : esgCompositPolygon
    {
        private int _intRootLeftTopIndex = 1;
        public bool Mirror = true;
        public double PieceThickness = 18;
        public esgWeldBevel()
            : base()
        {
            Name = "esgWeldBevel";
            _Tag = "WeldBevel";
            Reflective = true;
            Snappable = false;
            _Category = GeometryCategories.UTObjects;

            // Alpha 20 of 255 leaves the bevel almost transparent over the piece.
            FillStyle = new SolidBrush(Color.FromArgb(20, Color.Gray));
            LineColor = Color.DimGray;
        }

        public override esgGraphic Clone()
        {
            esgWeldBevel newNotch = new esgWeldBevel();
            newNotch.Copy(this);

            return newNotch;
        }

        #region Indices properties

        /// <summary>
        /// Gets / sets the index for the top point of the root area left corner.
        /// </summary>
        public int RootLeftTopIndex
        {
            get { return _intRootLeftTopIndex; }
            set { _intRootLeftTopIndex = value; }
        }

        /// <summary>
        /// Gets the index of the point at the left bottom corner of the notch root.
        /// </summary>
        public int RootLeftBottomIndex
        {
            get { return _intRootLeftTopIndex + 1; }
        }

        /// <summary>
        /// Gets the index of the point at the right top corner of the notch root.
        /// </summary>
        public int RootRightTopIndex
        {
            // Mirror of RootLeftTopIndex. With Count = 9 and the default 1, this is 7 - 1 = 6.
            get { return TopRightIndex - _intRootLeftTopIndex; }
        }

        /// <summary>
        /// Gets the index of the point at the right bottom corner of the notch root.
        /// </summary>
        public int RootRightBottomIndex
        {
            get { return RootRightTopIndex - 1; }
        }


        #endregion

        #region Corner points properties
        /// <summary>
        /// Gets the notch root area point at left top.
        /// </summary>
        public esgPoint RootLeftTopPoint
        {
            get { return Points[RootLeftTopIndex]; }
        }

        /// <summary>
        /// Gets the notch root area point at left bottom.
        /// </summary>
        public esgPoint RootLeftBottomPoint
        {
            get { return Points[RootLeftBottomIndex]; }
        }

        /// <summary>
        /// Gets the notch root area point at right top.
        /// </summary>
        public esgPoint RootRightTopPoint
        {
            get { return Points[RootRightTopIndex]; }
        }

        /// <summary>
        /// Gets the notch root area point at right bottom.
        /// </summary>
        public esgPoint RootRightBottomPoint
        {
            get { return Points[RootRightBottomIndex]; }
        }
        #endregion

        #region Dimensions properties
        /// <summary>
        /// Gets / sets the width of the notch root area.
        /// </summary>
        public float RootGapWidth
        {
            get { return (float)Math.Abs(RootLeftTopPoint.X - RootRightTopPoint.X); }
            set
            {
                // With fewer than 8 points the root bottom indices fall on the bevel bottom
                // corners, so only the top root points move. The gap is always centred on X = 0.
                if (Points.Count > 7)
                {
                    Points[RootRightBottomIndex] = new esgPoint((float)value / 2, RootRightBottomPoint.Y, PointTypes.Normal);
                    Points[RootLeftBottomIndex] = new esgPoint((float)-value / 2, RootLeftBottomPoint.Y, PointTypes.Normal);
                }


                Points[RootRightTopIndex] = new esgPoint((float)value / 2, RootRightTopPoint.Y, PointTypes.Normal);
                Points[RootLeftTopIndex] = new esgPoint((float)-value / 2, RootLeftTopPoint.Y, PointTypes.Normal);
            }
        }

        /// <summary>
        /// Gets / sets the height of the notch root area.
        /// </summary>
        public float RootGapHeight
        {
            get
            {
                if (Points.Count > 7)
                    return (float)Math.Abs(RootLeftTopPoint.Y - RootLeftBottomPoint.Y);
                else
                    return 0;
            }
            set
            {
                if (Points.Count > 7)
                {
                    // Bottom root points lie value units below the top ones, because depth runs in
                    // negative Y.
                    Points[RootLeftBottomIndex] = new esgPoint(RootLeftTopPoint.X, (float)(RootLeftTopPoint.Y - value), PointTypes.Normal);
                    Points[RootRightBottomIndex] = new esgPoint(RootRightTopPoint.X, (float)(RootRightTopPoint.Y - value), PointTypes.Normal);
                }
            }
        }


        /// <summary>
        /// Gets the width of the bevel cap.
        /// </summary>
        public float CapWidth
        {
            get { return (float)Math.Abs(TopRightPoint.X - Points[0].X); }
        }

        /// <summary>
        /// Gets the width between the bottom corners of the bevel.
        /// </summary>
        public float TopWidth
        {
            get { return (float)Math.Abs(BottomRightPoint.X - BottomLeftPoint.X); }
        }

        /// <summary>
        /// Gets / sets the top left corner point of the bevel plus cap object.
        /// </summary>
        public esgPoint TopLeftPoint
        {
            get
            {
                return Points[0];
            }
            set
            {
                // Keeps the repeated closing point equal to point 0. Otherwise the outline would
                // open at the top left corner.
                if (Closed)
                    LastPoint = value;

                FirstPoint = value;
            }
        }

        /// <summary>
        /// Gets / sets the top right corner point of the bevel plus cap object.
        /// </summary>
        public esgPoint TopRightPoint
        {
            get
            {
                return Points[Points.Count - 2];
            }
            set
            {
                Points[Points.Count - 2] = value;
            }
        }

        public esgPoint GapLeftPoint
        {
            get { return Points[1]; }
        }

        public esgPoint GapRightPoint
        {
            get { return Points[Points.Count - 3]; }
        }

        /// <summary>
        /// Gets / sets the bottom right corner point of the bevel object.
        /// </summary>
        public esgPoint BottomRightPoint
        {
            get
            {
                return Points[BottomRightIndex];
            }
            set
            {
                Points[BottomRightIndex] = value;
            }
        }

        /// <summary>
        /// Gets / sets the bottom left corner point of the bevel object.
        /// </summary>
        public esgPoint BottomLeftPoint
        {
            get
            {
                return Points[BottomLeftIndex];
            }
            set
            {
                Points[BottomLeftIndex] = value;
            }
        }


        /// <summary>
        /// Gets the number of points in the left or in the right side of the notch in this object.
        /// </summary>
        public int HalfPointsCount
        {
            // The closing point is excluded, so for Count = 9 each side has 4 points.
            get { return (Points.Count - 1) / 2; }
        }

        /// <summary>
        /// Gets the index of the point at the left top corner of the bevel plus cap object.
        /// </summary>
        public int TopLeftIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the index of the point at the right top corner of the bevel plus cap object.
        /// </summary>
        public int TopRightIndex
        {
            get { return Points.Count - 2; }
        }

        /// <summary>
        /// Gets the index of the point at the left bottom corner of the bevel object.
        /// </summary>
        public int BottomLeftIndex
        {
            get { return ((Points.Count - 1) / 2) - 1; }
        }

        /// <summary>
        /// Gets the index of the point at the right bottom corner of the bevel object.
        /// </summary>
        public int BottomRightIndex
        {
            get { return (Points.Count - 1) / 2; }
        }

        /// <summary>
        /// Gets / sets the top width of the bevel cap on the left side.
        /// </summary>
        public float LeftCapWidth
        {
            get { return (float)-Points[0].X; }
            set { TopLeftPoint = new esgPoint(-value, Points[0].Y, PointTypes.Normal); }
        }

        /// <summary>
        /// Gets / sets the height of the bevel cap on the left side.
        /// </summary>
        public float LeftCapHeight
        {
            get { return (float)-Points[1].Y; }
            set
            {
                esgPoint point = Points[1];
                point.Y = -value;
                Points[1] = point;
            }
        }

        /// <summary>
        /// Gets / sets the width of the bevel root on the left side.
        /// </summary>
        public float LeftRootWidth
        {
            get { return (float)-Points[BottomLeftIndex].X; }
            set
            {
                esgPoint point = Points[BottomLeftIndex];
                point.X = -value;
                Points[BottomLeftIndex] = point;
            }
        }

        /// <summary>
        /// Gets / sets the height of the bevel root on the left side.
        /// </summary>
        public float LeftRootHeight
        {
            get { return (float)Math.Abs(Points[BottomLeftIndex].Y - Points[BottomLeftIndex - 1].Y); }
            set
            {
                esgPoint point = Points[BottomLeftIndex - 1];
                // Moves the point above the bottom left corner so it sits value units higher than
                // the corner.
                point.Y = Points[BottomLeftIndex].Y + value;
                Points[BottomLeftIndex - 1] = point;
            }
        }

        /// <summary>
        /// Gets / sets the top width of the bevel cap on the right side.
        /// </summary>
        public float RightCapWidth
        {
            get { return (float)TopRightPoint.X; }
            set
            {
                esgPoint point = Points[TopRightIndex];
                point.X = value;
                Points[TopRightIndex] = point;
            }
        }

        /// <summary>
        /// Gets / sets the height of the bevel cap on the right side.
        /// </summary>
        public float RightCapHeight
        {
            get { return (float)-Points[TopRightIndex - 1].Y; }
            set
            {
                esgPoint point = Points[TopRightIndex - 1];
                point.Y = -value;
                Points[TopRightIndex - 1] = point;
            }
        }

        /// <summary>
        /// Gets / sets the width of the bevel root on the right side.
        /// </summary>
        public float RightRootWidth
        {
            get { return (float)BottomRightPoint.X; }
            set
            {
                esgPoint point = Points[BottomRightIndex];
                point.X = value;
                Points[BottomRightIndex] = point;
            }
        }

        /// <summary>
        /// Gets / sets the height of the bevel root on the right side.
        /// </summary>
        public float RightRootHeight
        {
            get { return (float)Math.Abs(Points[BottomRightIndex].Y - Points[BottomRightIndex + 1].Y); }
            set
            {
                esgPoint point = Points[BottomRightIndex + 1];
                // Moves the point after the bottom right corner, which is the one above it on the
                // right side, value units above the corner.
                point.Y = Points[BottomRightIndex].Y + value;
                Points[BottomRightIndex + 1] = point;
            }
        }

        public float LeftCapAngle
        {
            get
            {
                esgPoint point = Points[0];

                return (float)(Points[1].Angle(ref point) - 90);
            }
            set
            {
                esgPoint p = TopLeftPoint;
                // Horizontal offset = tan(angle) · height. For 45° and a height of 5, the corner
                // moves 5 left of point 1. The offset goes through TopLeftPoint so the closing
                // point follows.
                p.X = Points[1].X - (float)(Math.Tan(esgMath.Radians(value)) * LeftCapHeight);
                TopLeftPoint = p;

            }
        }

        public float LeftRootAngle
        {
            get
            {
                esgPoint point = Points[BottomLeftIndex];

                return (float)(270 - (double)Points[BottomLeftIndex - 1].Angle(ref point));
            }
            set
            {
                esgPoint point = Points[BottomLeftIndex];

                point.X = Points[BottomLeftIndex - 1].X - (float)(Math.Tan(esgMath.Radians(value)) * LeftRootHeight);
                Points[BottomLeftIndex] = point;

            }
        }

        public float RightCapAngle
        {
            get
            {
                esgPoint point = Points[TopRightIndex];

                return (float)(90 - Points[TopRightIndex - 1].Angle(ref point));
            }
            set
            {

                esgPoint point = Points[TopRightIndex];
                point.X = Points[TopRightIndex - 1].X + (float)(Math.Tan(esgMath.Radians(value)) * RightCapHeight);
                Points[TopRightIndex] = point;
            }
        }

        public float RightRootAngle
        {
            get
            {
                esgPoint point = Points[BottomRightIndex + 1];

                return (float)(Points[BottomRightIndex].Angle(ref point) - 90);
            }
            set
            {
                esgPoint point = Points[BottomRightIndex];
                point.X = Points[BottomRightIndex + 1].X + (float)(Math.Tan(esgMath.Radians(value)) * RightRootHeight);
                Points[BottomRightIndex] = point;
            }
        }

        public float NeckWidth
        {
            get
            {
                return (float)Math.Abs(Points[1].X - Points[TopRightIndex - 1].X);
            }
        }

        public float RootWidth
        {
            get
            {
                // Smallest distance between each left point and its mirror. If HalfPointsCount is
                // 0 or no pair is shorter than 10000, the result is 10000.
                double shortest = 10000;
                double gap;

                esgLine line = new esgLine();

                for (int i = 0; i < HalfPointsCount; i++)
                {
                    line.Start = Points[i];
                    line.End = Points[Points.Count - i - 2];

                    gap = line.Length;

                    if (gap < shortest)
                        shortest = gap;
                }

                return (float)shortest;
            }
        }

        public esgLine LineLeftCap()
        {


            return null;

        }

        #endregion

        public void MirrorPoints()
        {
            // Walks backwards over the original indices only, so points appended during the loop
            // are never read. [A,B,C] becomes [A,B,C,C',B',A'], where each added point has X
            // negated, which continues one half into a full outline.
            for (int i = Points.Count - 1; i >= 0; i--)
            {
                Points.Add(new esgPoint(-Points[i].X, Points[i].Y, Points[i].PointType));
            }
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Handle numbers are one-based; this converts them to point indices. Top and bottom
            // corners only resize horizontally, and handle 0 (index -1) shows the arrow.
            handleNumber--;
            if (handleNumber == 0 || handleNumber == Points.Count - 2 || handleNumber == HalfPointsCount || handleNumber == HalfPointsCount - 1)
                return Cursors.SizeWE;
            else if (handleNumber == -2)
                return Cursors.Arrow;
            return Cursors.SizeAll;
        }

        /// <summary>
        /// Scales the new height using the existent height of the structure.
        /// </summary>
        public void ScaleHeight(double NewHeight)
        {
            // Top Y is taken as 0 and depth as negative Y. Bottom at -18 with NewHeight 27 gives
            // factor 1.5, so a point at -6 moves to -9. A bottom Y of 0 gives an infinite or NaN
            // factor.
            double ScaleFactor = NewHeight / (-BottomLeftPoint.Y);

            // Skips index 0, Count - 2 and the closing point, so the top corners and the closing
            // copy keep their Y.
            for (int i = 1; i < Points.Count - 2; i++)
            {
                Points[i] = new esgPoint(Points[i].X, Points[i].Y * ScaleFactor, Points[i].PointType);
            }

            // Kept in step with the scaled depth.
            PieceThickness = NewHeight;
        }

        /// <summary>
        /// Gets the profile of the weld on the left side.
        /// </summary>
        public esgCompositPolyline ProfileLeft()
        {
            esgCompositPolyline profile = new esgCompositPolyline();
            profile._Tag = "WeldBevelLeft";


            for (int i = 0; i <= BottomLeftIndex; i++)
                profile.Append(Points[i]);

            return profile;
        }

        /// <summary>
        /// Gets the profile of the weld on the right side.
        /// </summary>
        public esgCompositPolyline ProfileRight()
        {
            esgCompositPolyline profile = new esgCompositPolyline();
            profile._Tag = "WeldBevelRight";

            // Walks downward because the right half is stored bottom to top. The resulting profile
            // then starts at the top like ProfileLeft.
            for (int i = TopRightIndex; i >= BottomRightIndex; i--)
                profile.Append(Points[i]);

            return profile;
        }

        /// <summary>
        /// Reorients the left and right profiles to snap to an IDOD.
        /// </summary>
        /// <param name="SubjectPiece">Subject piece to become an aspect for IDOD orientation.</param>
        /// <param name="Profile">Profile polyline.</param>
        public void SnapProfileToIDOD(SubjectPiece SubjectPiece, esgCompositPolyline Profile)
        {
            esgPoint CenterPoint = SubjectPiece.IDODCenter;

            // Only the radial distance changes. The top end moves onto the OD circle and the
            // bottom end onto the ID circle, each keeping its angle from the centre. Both profiles
            // must therefore run from top to bottom.
            Profile.Start = CenterPoint.Project(SubjectPiece.OD / 2, CenterPoint.Angle(Profile.Start));
            Profile.LastPoint = CenterPoint.Project(SubjectPiece.ID / 2, CenterPoint.Angle(Profile.LastPoint));
        }

        public esgCompositPolygon SnapCapToIDOD(SubjectPiece SubjectPiece, esgArc3pt cap, WeldBevelRegionCap.CapTypes type, esgArc3pt pieceArc)
        {
            float dRadius = SubjectPiece.OD / 2;

            // The bottom cap lies on the ID circle and the top cap on the OD circle.
            if (type == WeldBevelRegionCap.CapTypes.Bottom)
                dRadius = SubjectPiece.ID / 2;

            esgPoint oCenterPoint = SubjectPiece.IDODCenter;

            // sets the orientation of the cap line
            cap.Start = oCenterPoint.Project(dRadius, oCenterPoint.Angle(cap.Start));
            cap.End = oCenterPoint.Project(dRadius, oCenterPoint.Angle(cap.End));

            // sets the cap arc height
            double dCapHeight = cap.Center.Distance(pieceArc.CenterArc);

            // sets the heights
            if (type == WeldBevelRegionCap.CapTypes.Top)
                cap.Height += dCapHeight;
            else
                cap.Height -= dCapHeight;

            // A negative height is turned positive by swapping the ends, so the arc keeps the same
            // bulge side with a positive height.
            if (cap.Height < 0)
            {
                esgPoint point = cap.Start;
                cap.Start = cap.End;
                cap.End = point;

                cap.Height = -cap.Height;
            }

            esgCompositPolygon oNewPiece = new esgCompositPolygon();
            oNewPiece.Reflective = true;
            oNewPiece.FillStyle = cap.FillStyle;
            oNewPiece.LineColor = cap.LineColor;

            // Closed region between the cap arc and the piece wall arc: cap start, cap arc middle,
            // cap end, then the wall arc middle.
            oNewPiece.AddPoint(cap.Start);
            oNewPiece.AddPoint(cap.CenterArc);
            oNewPiece.AddPoint(cap.End);
            oNewPiece.AddPoint(pieceArc.CenterArc);

            oNewPiece.ClosePolygon();

            return oNewPiece;
        }

        public esgArc3pt SnapLineToIDOD(SubjectPiece SubjectPiece, esgLine line, WeldBevelRegionCap.CapTypes type, esgArc3pt pieceArc)
        {
            float dRadius = SubjectPiece.OD / 2;

            if (type == WeldBevelRegionCap.CapTypes.Bottom)
                dRadius = SubjectPiece.ID / 2;

            esgPoint oCenterPoint = SubjectPiece.IDODCenter;

            // sets the orientation of the cap line
            line.Start = oCenterPoint.Project(dRadius, oCenterPoint.Angle(line.Start));
            line.End = oCenterPoint.Project(dRadius, oCenterPoint.Angle(line.End));


            // generates the arc
            return new esgArc3pt(line.Start, line.End, pieceArc.CenterArc);
        }

        /// <summary>
        /// Calculates the arcs that snaps to the IDOD points.
        /// </summary>
        public esgWeldBevel SnapWeldGeometryToIDOD(SubjectPiece subjectPiece, out esgArc3pt topArc, out esgArc3pt bottomArc)
        {
            esgCompositPolyline oLeftSide = this.ProfileLeft();
            esgCompositPolyline oRightSide = this.ProfileRight();

            SnapProfileToIDOD(subjectPiece, oLeftSide);
            SnapProfileToIDOD(subjectPiece, oRightSide);

            // The clone takes the snapped corners, so this bevel's own points are left unchanged.
            esgWeldBevel iceWeld = (esgWeldBevel)Clone();

            iceWeld.TopLeftPoint = oLeftSide.Start;
            iceWeld.BottomLeftPoint = oLeftSide.LastPoint;
            iceWeld.BottomRightPoint = oRightSide.LastPoint;
            iceWeld.TopRightPoint = oRightSide.Start;

            esgLine topSegment = new esgLine(oLeftSide.Start, oRightSide.Start);
            // Sagitta of a chord on the OD circle: r - sqrt(r² - (c/2)²). With r = 50 and chord
            // 60, the height is 50 - 0.5·80 = 10. A chord longer than the diameter gives NaN.
            float topHeight = (float)(((float)subjectPiece.OD / 2) - (0.5 * Math.Sqrt(4 * Math.Pow((float)subjectPiece.OD / 2, 2) - Math.Pow(topSegment.Length, 2))));

            topArc = new esgArc3pt(oLeftSide.Start, oRightSide.Start, topHeight);

            // Inserted after the top right corner, before the closing point, so the midpoint sits
            // on the top edge that joins the last corner back to point 0.
            iceWeld.Points.Insert(iceWeld.TopRightIndex + 1, topArc.CenterArc);

            esgLine bottomSegment = new esgLine(oLeftSide.LastPoint, oRightSide.LastPoint);
            float bottomHeight = (float)(((float)subjectPiece.ID / 2) - (0.5 * Math.Sqrt(4 * Math.Pow((float)subjectPiece.ID / 2, 2) - Math.Pow(bottomSegment.Length, 2))));

            bottomArc = new esgArc3pt(oLeftSide.LastPoint, oRightSide.LastPoint, bottomHeight);

            // Index properties still give n - 1 here because the top insert raised Count from 2n+1
            // to 2n+2 and the integer division absorbs it. On the returned bevel Count is 2n+3, so
            // TopRightIndex and BottomLeftIndex then land on the two inserted arc midpoints rather
            // than on the corners.
            iceWeld.Points.Insert(iceWeld.BottomLeftIndex + 1, bottomArc.CenterArc);

            return iceWeld;
        }


        public virtual XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("WeldGeometry");

            base.XMLNodeSave(node);

            node.AddAttribute("Mirror", Mirror);

            return node;
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);

            // A missing attribute keeps the mirrored default.
            Mirror = Node.GetAttributeBool("Mirror", true);
        }


        public string RegionsTable
        {
            get
            {
                return "";
            }
        }
    }
}
