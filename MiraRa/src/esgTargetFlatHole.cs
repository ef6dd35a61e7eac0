/*
 * Models a flat-bottomed hole target whose outline is found by ray tracing from its start point
 * against reflective geometry on a layer. UpdateDynamics casts two half-bore rays sideways from
 * Start and one ray along the orientation angle. On any side whose sideways ray hit nothing, it
 * casts a further ray along the angle from that ray's end. The corner points found this way become
 * the bottom, top and side lines and a five-point boundary polyline. Draw shows the boundary and
 * its dimensions only once UpdateDynamics has built it, and a flag set by a missed trace switches
 * the drawing to red dash-dot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiraRa
{
    public class esgTargetFlatHole : esgTargetLine, IDynamicGeometry
	{
        /// <summary>
        /// Outline pieces rebuilt on every UpdateDynamics call and exposed read-only through the
        /// BottomLine, MiddleLine, TopLine, Side1Line and Side2Line properties.
        /// </summary>
        esgLine _lnBottom;
        esgLine _lnMiddle;
        esgLine _lnTop;
        esgLine _lnSide1;
        esgLine _lnSide2;
        /// <summary>
        /// True when the orientation ray or a side ray found nothing to hit, so that part of the
        /// outline is only a short stub; Draw then switches the centre line and boundary to red
        /// dash-dot.
        /// </summary>
        bool _boundaryIncomplete;

        public override esgGraphic Clone()
        {
             esgTargetFlatHole clone = new esgTargetFlatHole();
             clone.Copy(this);
             // The dynamics are recomputed on the clone from the stored render layer, giving it its
             // own outline lines.
             if (_primaryRenderLayer != null)
                 clone.UpdateDynamics(_primaryRenderLayer);
             return clone;
        }

        public void Copy(esgTargetFlatHole Source)
        {
            // Outline lines and the incomplete flag are taken first, then base.Copy brings over
            // the state held by esgTargetLine.
            _lnBottom = Source.BottomLine;
            _lnMiddle = Source.MiddleLine;
            _lnTop = Source.TopLine;
            _lnSide1 = Source.Side1Line;
            _lnSide2 = Source.Side2Line;
            _boundaryIncomplete = Source._boundaryIncomplete;

            base.Copy(Source);
        }

        public esgLine BottomLine { get { return _lnBottom; } }
        public esgLine TopLine { get { return _lnTop; } }
        public esgLine MiddleLine { get { return _lnMiddle; } }
        public esgLine Side1Line { get { return _lnSide1; } }
        public esgLine Side2Line { get { return _lnSide2; } }
        public override string GeometryTypeName { get { return "TargetFlatHole"; } }
        public override Bitmap GeometryGlyph { get { return Properties.Resources.ToolDrawFlatHole; } }

        public override esgGraphic AlternativeRayTraceGraphic()
        {
            // Builds a closed polygon from the boundary's points (B, A, Start, D, C after
            // UpdateDynamics) and returns a fresh esgPolygon made from it.
            esgPolygon polygon = new esgPolygon(Boundary.Points.ToArray());
            polygon.ClosePolygon();
            return new esgPolygon((esgPolyline)polygon);
        }

		public override void Draw(RenderSurface Surface, Graphics dc)
		{
            //CHECK ZERO LENGTH LINE 
            if ((InEdit && Start == End)) return;
			
            // Both ends are converted to view coordinates once and reused for the highlight stroke
            // and the normal stroke.
            esgPoint Start1 = (esgPoint)Surface.TransWorldToView(Start);
			esgPoint End2 = (esgPoint)Surface.TransWorldToView(End);

            // The style is set on every draw because LineStyle persists between calls: gray dots
            // normally, red dash-dot when a trace missed.
            LineStyle.DashStyle = DashStyle.Dot;
            LineStyle.Color = System.Drawing.Color.Gray;
            if (_boundaryIncomplete)
            {
                LineStyle.DashStyle = DashStyle.DashDot;
                LineStyle.Color = System.Drawing.Color.Red;
            }

            // The highlight stroke goes down first so the normal line is drawn over it.
            if (_Hilighted) 
                dc.DrawLine(HilightPen, Start1, End2);
			
            dc.DrawLine(LineStyle, Start1, End2);

            //DRAW BOUNDARY
            if (_plBoundary != null)
	        {
                // Boundary styling is reapplied on each draw, so when a later UpdateDynamics
                // clears _boundaryIncomplete the boundary returns to solid black.
                _plBoundary.Color = Color.Black;
                _plBoundary.LineStyle.DashStyle = DashStyle.Solid;
                _plBoundary._Hilighted = _Hilighted;
                if (_boundaryIncomplete)
                {
                    _plBoundary.LineStyle.DashStyle = DashStyle.DashDot;
                    _plBoundary.LineStyle.Color = System.Drawing.Color.Red;
                }
				_plBoundary.Draw(Surface, dc);

                //DRAW DIMENSIONS
                if (Selected || ShowDims || Surface._blnShowDynamicDimensions)
                {
                    //DRAW DYNAMIC DIMENSIONS
                    esgDimension d = new esgDimension(Start, End, 0, 0.8f, "");
                    d.Draw(Surface, dc);
                    // One dimension object is reused: first Start to End (depth along the
                    // orientation), then the boundary's first to last point, which is B to C, the
                    // top width.
                    d.Start = _plBoundary.FirstPoint;
                    d.End = _plBoundary.LastPoint;
                    d.Draw(Surface, dc);

                    //KEEL WIDTH
                    double Dim1 = Math.Round(d.Length, 2);
                    // Points[3] is D and Points[1] is A, so this measures the bottom width. It is
                    // drawn only when it differs from the top width at two decimals: top 10.00 and
                    // bottom 9.50 draws it, while 10.004 and 10.001 both round to 10.00 and skip
                    // it.
                    d.Start = _plBoundary.Points[3];
                    d.End = _plBoundary.Points[1];
                    if (Dim1 != Math.Round(d.Length, 2))
                        d.Draw(Surface, dc);                
                }
            }
		}	

        public void UpdateDynamics(RenderSurface Surface)
        {
            // A stored layer is reused instead of gathering the surface's layers again. The first
            // call stores the combined Graphics and SystemLayer list built below, so later calls
            // keep tracing against that gathered set.
            if (_primaryRenderLayer != null)
            {
                UpdateDynamics(_primaryRenderLayer);
                return;
            }
            
            esgLayer intersects = new esgLayer("");
            intersects.AddRange(Surface.Layers.Graphics);
            intersects.AddRange(Surface.Layers.SystemLayer);
            
            UpdateDynamics(intersects);
        }

        /// <summary>
        /// Stores layer as the render layer reused by later surface-based calls and by Clone, then
        /// rebuilds every outline line, the boundary and End.
        /// </summary>
        public void UpdateDynamics(esgLayer layer)
        {
            _primaryRenderLayer = layer;

            // Only reflective graphics flagged IntersectDynamics and outside the Weld category can
            // stop a ray.
            esgLayer intersects = new esgLayer("");
			foreach (esgGraphic g in layer)
				if (g.Reflective && g.IntersectDynamics && (g._Category & GeometryCategories.Weld) != GeometryCategories.Weld)
					intersects.Add(g);
            
			// Corners A and B lie on the Angle+90 side and D and C on the Angle−90 side; A and D
			// are at the bottom, B and C at the top.
			esgPoint p, PointA = esgPoint.EmptyPoint, PointB = esgPoint.EmptyPoint, PointC = esgPoint.EmptyPoint, PointD = esgPoint.EmptyPoint;
            
            //CREATE LINE FROM HANDLES
            esgLine l1 = new esgLine(Start, Start.Project(BoreSize / 2, Angle + 90), GeometryCategories.None);
            // With BoreSize 10 the two rays are 5 units long each way; if nothing is in reach, A
            // and D stay at the ray ends, 10 units apart.
            esgLine l2 = new esgLine(Start, Start.Project(BoreSize / 2, Angle - 90), GeometryCategories.None);

            //DECLARE RAYTRACE STATUS BOOLEANS
            bool isectL1 = true, isectL2 = true;

            //SET INITIAL POINTS A-D IMMIDIATELY
            PointA = l1.End;
            PointD = l2.End;

            //RAY TRACE LEFT VECTOR
            if (l1.IntersectClosest(intersects, l1.Start, out p))
			{
                // A hit shortens the ray and sets both A and B to the hit, so that side collapses
                // to a point. isectL1 goes false, so no side trace is done for it; a miss leaves
                // it true and a side ray along Angle is traced from the ray's end below.
                l1.End = p;
                PointA = p;
                PointB = p;
                isectL1 = false;
			}

            //RAY TRACE RIGHT VECTOR
            if (l2.IntersectClosest(intersects, l2.Start, out p))
            {
                l2.End = p;
                PointD = p;
                PointC = p;
                isectL2 = false;
            }

            //CREATE LINE FROM POINTS A-D
            _lnBottom = new esgLine(PointA, PointD, GeometryCategories.None);
			
            //ORIENTATION LINE
			_lnMiddle = new esgLine(Start, Start.Project(250, Angle), GeometryCategories.None);
			_lnMiddle.LineDashStyle = DashStyle.Dash;

            // The flag is cleared only here, after the sideways traces, so only the orientation
            // and side traces can set it. The orientation ray reaches up to 250 units along Angle,
            // and a miss leaves a 2-unit stub.
            _boundaryIncomplete = false;
            
            //RAY TRACE ORIENTATION LINE
            if (_lnMiddle.IntersectClosest(intersects, _lnMiddle.Start, out p))
                _lnMiddle.End = p;
            else
            {
                _lnMiddle.Length = 2;
                _boundaryIncomplete = true;
            }
			
            // End follows the traced orientation line, so every recompute moves the target's
            // second handle.
            End = _lnMiddle.End;

            //RAY TRACE PANEL SIDE 1
            if (isectL1)
            {
                // The side ray starts at the bottom corner left by the unobstructed sideways ray
                // and runs up to 250 units along Angle; a miss leaves a 1-unit stub and marks the
                // outline incomplete.
                _lnSide1 = new esgLine(_lnBottom.Start, _lnBottom.Start.Project(250, Angle), GeometryCategories.None);
                if (_lnSide1.IntersectClosest(intersects, _lnBottom.Start, out p))
                    _lnSide1.End = p;
                else
                {
                    _lnSide1.Length = 1;
                    _boundaryIncomplete = true;
                }
                // A and B are taken from this side ray, replacing the A set from l1's end.
                PointA = _lnSide1.Start;
                PointB = _lnSide1.End;
            }

            //RAY TRACE PANEL SIDE 2
            if (isectL2)
            {
                // The same trace runs from the opposite bottom corner, giving D and the top corner
                // C.
                _lnSide2 = new esgLine(_lnBottom.End, _lnBottom.End.Project(250, Angle), GeometryCategories.None);
                if (_lnSide2.IntersectClosest(intersects, _lnBottom.End, out p))
                    _lnSide2.End = p;
                else
                {
                    _lnSide2.Length = 1;
                    _boundaryIncomplete = true;
                }
                PointD = _lnSide2.Start;
                PointC = _lnSide2.End;
            }

            //CREATE TOP LINE
            _lnTop = new esgLine(PointB, PointC, GeometryCategories.None);

            //CREATE SIDE LINES
            _lnSide1 = new esgLine(PointA, PointB, GeometryCategories.None);
            // Top (B to C) and sides (A to B, D to C) are rebuilt from the final corners,
            // replacing the traced side rays. The boundary order B, A, Start, D, C is what Draw's
            // lookups Points[1] = A and Points[3] = D depend on.
            _lnSide2 = new esgLine(PointD, PointC, GeometryCategories.None);

            //CREATE BOUNDARY
			_plBoundary = new esgPolyline(new esgPoint[] { PointB, PointA, Start, PointD, PointC });
        }
	}
}
