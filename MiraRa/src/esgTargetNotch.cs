/*
 * Builds and draws a notch target: a centre line from Start whose end and surrounding outline are
 * found by tracing rays against reflective, intersect-enabled, non-weld graphics in a layer.
 * UpdateDynamics computes everything. It projects two legs from Start (square to the line for a
 * straight notch, at the notch angle for a V) and follows each leg end along the line's angle to
 * find the sides. It then traces the centre ray to set End and stores the bottom, top and side
 * lines plus a five-point boundary polyline. Draw and AlternativeRayTraceGraphic read Boundary,
 * while Clone and later updates reuse the layer UpdateDynamics remembers. Notch settings persist
 * as XML attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYTAREX;
using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// A line that will cross at the octant / notch of a pipe
    /// </summary>
    public class esgTargetNotch : esgTargetLine, MiraRa.IDynamicGeometry
    {
        /// <summary>
        /// These initial values match the fallbacks used in XMLNodeLoad, so a node without the
        /// attributes loads with the same settings a new instance starts with.
        /// </summary>
        private OrientationLockModes _orientationLock = OrientationLockModes.Vertical;
        private NotchTypes _notchType = NotchTypes.V;
        private double _notchAngle;
        private bool _radiused;
        private double _zLength;

        /// <summary>
        /// Outline pieces rebuilt by UpdateDynamics: bottom joins the two leg ends, top joins the
        /// two far side points, and each side runs from a leg end to its far point.
        /// </summary>
        esgLine _lnBottom;
        esgLine _lnTop;
        esgLine _lnSide1;
        esgLine _lnSide2;
        /// <summary>
        /// Set when a side ray or the centre ray finds no target and falls back to a fixed length;
        /// a leg that misses in the first projection does not set it by itself. Draw shows the
        /// target in red while it is set.
        /// </summary>
        private bool _boundaryIncomplete;

        public override esgGraphic Clone()
        {
            esgTargetNotch eg = new esgTargetNotch();
            eg.Copy(this);
            // This updates the clone from the stored render layer, giving it its own boundary geometry.
            if (_primaryRenderLayer != null)
                eg.UpdateDynamics(_primaryRenderLayer);
            return eg;
        }

        /// <summary>
        /// Notch settings and the flag are copied first, then base.Copy handles inherited line
        /// state; the four outline lines are assigned by reference, not rebuilt.
        /// </summary>
        public void Copy(esgTargetNotch Source)
        {
            this._notchType = Source.NotchType;
            this._notchAngle = Source.NotchAngle;
            this._lnBottom = Source.BottomLine;
            this._lnTop = Source.TopLine;
            this._lnSide1 = Source.Side1Line;
            this._lnSide2 = Source.Side2Line;
            this._zLength = Source.ZLength;
            this._radiused = Source.Radiused;
            this._orientationLock = Source.OrientationLock;
            this._boundaryIncomplete = Source._boundaryIncomplete;
            base.Copy(Source);
        }

        /// <summary>
        /// An alternative geometry to trace target components
        /// </summary>
        /// <returns></returns>
        public override esgGraphic AlternativeRayTraceGraphic()
        {
            // Other components are traced against the notch's Boundary outline rather than its
            // single centre line.
            return this.Boundary;
        }

        [System.ComponentModel.Category("Appearance")]
        public OrientationLockModes OrientationLock
        {
            get { return _orientationLock; }
            set { _orientationLock = value; }
        }

        public override string GeometryTypeName { get { return "TargetNotch"; } }
        public override Bitmap GeometryGlyph { get { return Properties.Resources.ToolDrawNotchV; } }

        [System.ComponentModel.Category("Appearance")]
        public NotchTypes NotchType { get { return _notchType; } set { _notchType = value; } }

        [System.ComponentModel.Category("Appearance")]
        public double NotchAngle
        {
            get { return _notchAngle; }
            set
            {
                // Clamped to 0..89 because UpdateDynamics divides by the sine of 90 minus this
                // angle; at 90 that sine is zero. For example, 95 is stored as 89 and -5 as 0.
                if (value > 89)
                    _notchAngle = 89;
                else if (value < 0)
                    _notchAngle = 0;
                else
                    _notchAngle = value;
            }
        }

        public esgLine BottomLine { get { return _lnBottom; } }
        public esgLine TopLine { get { return _lnTop; } }

        /// <summary>
        /// When this target intersects a CircularFeature.  ZLength dictates the length of the line that is created there.  Default to Zero.
        /// </summary>
        public double ZLength { get { return _zLength; } set { _zLength = value; } }
        /// Whether the ends of the intersecting line are radiused to match the radius of the supporting cylinder
        public bool Radiused { get { return _radiused; } set { _radiused = value; } }

        public esgLine Side1Line { get { return _lnSide1; } set { _lnSide1 = value; } }
        public esgLine Side2Line { get { return _lnSide2; } set { _lnSide2 = value; } }

        public override void  Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            // don't draw a line that is zero length
            if (InEdit && Start == End) { return; }

            esgPoint starting = (esgPoint)Surface.TransWorldToView(Start);
            esgPoint ending = (esgPoint)Surface.TransWorldToView(End);

            // Style is reset on every draw, so a target that was incomplete and later resolved
            // returns to dotted gray.
            LineStyle.DashStyle = DashStyle.Dot;
            LineStyle.Color = Color.Gray;

            if (_boundaryIncomplete)
            {
                LineStyle.DashStyle = DashStyle.DashDot;
                LineStyle.Color = Color.Red;
            }

            // The highlight pen goes down first so the styled line is drawn on top of it.
            if (_Hilighted)
                dc.DrawLine(HilightPen, (Point)starting, (Point)ending);
            
            dc.DrawLine(this.LineStyle, (Point)starting, (Point)ending);

            if (Boundary != null)
            {
                // The boundary is restyled each draw and mirrors this target's highlight state.
                Boundary.Color = Color.Black;
                Boundary.LineStyle.DashStyle = DashStyle.Solid;
                Boundary._Hilighted = this._Hilighted;

                if (_boundaryIncomplete)
                {
                    Boundary.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    Boundary.LineStyle.Color = Color.Red;
                }

                Boundary.Draw(Surface, dc);

                // dimensions
                if (Selected || ShowDims || Surface._blnShowDynamicDimensions)
                {
                    esgDimension ex;
                    
                    // trim line length
                    ex = new esgDimension(Start, End, 0, .8f, "");
                    ex.Draw(Surface, dc);

                    // grip to grip length
                    ex.Start = Boundary.FirstPoint;
                    ex.End = Boundary.LastPoint;
                    ex.Draw(Surface, dc);

                    // Calculate Zlength if different from grip to grip draw
                    double a = Math.Round(ex.Length, 2);
                    // Points[1] and Points[3] are the two leg ends in the order UpdateDynamics
                    // builds the polyline, so this measures the bottom width. Rounding to two
                    // decimals makes, for example, 4.001 and 3.999 both 4.00, and the duplicate
                    // dimension is then skipped.
                    ex.Start = Boundary.Points[3];
                    ex.End = Boundary.Points[1];
                    double b = Math.Round(ex.Length, 2);

                    if (a != b)
                        ex.Draw(Surface, dc);
                }
            }
        }

        /// <summary>
        /// Once a layer is stored, the surface is ignored. Otherwise a scratch layer holding
        /// Graphics and SystemLayer is built, and because the layer overload stores its argument,
        /// that scratch layer is what later calls reuse.
        /// </summary>
        public void UpdateDynamics(RenderSurface Surface)
        {
            if (_primaryRenderLayer != null)
            {
                UpdateDynamics(_primaryRenderLayer);
                return;
            }

            esgLayer targets = new esgLayer("");
            targets.AddRange(Surface.Layers.Graphics);
            targets.AddRange(Surface.Layers.SystemLayer);
            UpdateDynamics(targets);
        }

        public void UpdateDynamics(esgLayer layer)
        {
            _primaryRenderLayer = layer;
            esgLayer Targets = new esgLayer("");
            esgPoint u;
            esgPoint ep1 = esgPoint.EmptyPoint;
            esgPoint ep2 = esgPoint.EmptyPoint;
            esgPoint sp1 = esgPoint.EmptyPoint;
            esgPoint sp2 = esgPoint.EmptyPoint;

            // stage 0
            foreach (esgGraphic eg in layer)
                if (eg.Reflective && eg.IntersectDynamics && ((eg._Category & GeometryCategories.Weld) != GeometryCategories.Weld))
                    Targets.Add(eg);

            // stage 1
            if (this._orientationLock == OrientationLockModes.Vertical)
            {
                // End is replaced at the end of this method by the centre-ray hit, so this only
                // lines it up with Start before Angle is used below.
                this.End.X = this.Start.X;
            }

            // True means that leg found no target; stage 3 then searches along Angle from that
            // leg's end for the side.
            bool boolEP1IsEmpty = true;
            bool boolEP2IsEmpty = true;

            // stage 2
            if (_notchType == NotchTypes.Straight)
            {
                esgLine l1 = new esgLine(Start, Start.Project(BoreSize / 2, Angle + 90), GeometryCategories.None);
                esgLine l2 = new esgLine(Start, Start.Project(BoreSize / 2, Angle - 90), GeometryCategories.None);
                ep1 = l1.End;
                sp2 = l2.End;

                // A hit collapses that side: its leg end and far point both become the hit, so
                // that side line has zero length and stage 3 skips it.
                if (l1.IntersectClosest(Targets, l1.Start, out u))
                {
                    l1.End = u;
                    ep1 = u;
                    ep2 = u;
                    boolEP1IsEmpty = false;
                }
                if (l2.IntersectClosest(Targets, l2.Start, out u))
                {
                    l2.End = u;
                    sp2 = u;
                    sp1 = u;
                    boolEP2IsEmpty = false;
                }
            }
            else
            {
                // The leg length is scaled so that its reach across the line is half the bore. For
                // example, BoreSize 4 and NotchAngle 30 give dblA 60 and a length of 2 / sin 60 ≈
                // 2.309, and 2.309 · sin 60 = 2. NotchAngle 0 gives BoreSize/2 at ±90, the same as
                // the straight case.
                double dblA = 90 - _notchAngle;
                double dblLLength = (BoreSize / 2) / Math.Sin(esgMath.Radians(dblA));

                esgLine l1 = new esgLine(Start, Start.Project(dblLLength, Angle + dblA), GeometryCategories.None);
                esgLine l2 = new esgLine(Start, Start.Project(dblLLength, Angle - dblA), GeometryCategories.None);
                ep1 = l1.End;
                sp2 = l2.End;

                if (l1.IntersectClosest(Targets, l1.Start, out u))
                {
                    l1.End = u;
                    ep1 = u;
                    ep2 = u;
                    boolEP1IsEmpty = false;
                }
                if (l2.IntersectClosest(Targets, l2.Start, out u))
                {
                    l2.End = u;
                    sp2 = u; 
                    sp1 = u;
                    boolEP2IsEmpty = false;
                }
            }
            // The bottom joins the two leg ends, whether they are hits or full-length projections.
            _lnBottom = new esgLine(ep1, sp2, GeometryCategories.None);

            // stage 3
            esgLine lineSP1 = null;
            esgLine lineEP2 = null;
            // Cleared here so that only this call's side and centre searches decide the flag.
            _boundaryIncomplete = false;
            if (boolEP1IsEmpty)
            {
                // A ray of length 999 is cast from the leg end along Angle. On a miss it is cut to
                // 1 and the outline is flagged. The leg end becomes ep1 and the ray end ep2.
                lineSP1 = new esgLine(_lnBottom.Start, _lnBottom.Start.Project(999, Angle), GeometryCategories.None);
                if (lineSP1.IntersectClosest(Targets, _lnBottom.Start, out u))
                    lineSP1.End = u;
                else
                {
                    // set it to 1inch
                    lineSP1.Length = 1;
                    _boundaryIncomplete = true;
                }
                ep1 = lineSP1.Start;
                ep2 = lineSP1.End;
            }
            if (boolEP2IsEmpty)
            {
                // The same search on the other side: the leg end becomes sp2 and the ray end sp1.
                lineEP2 = new esgLine(_lnBottom.End, _lnBottom.End.Project(999, Angle), GeometryCategories.None);
                if (lineEP2.IntersectClosest(Targets, _lnBottom.End, out u))
                    lineEP2.End = u;
                else
                {
                    // set it to 1inch
                    lineEP2.Length = 1;
                    _boundaryIncomplete = true;
                }
                sp2 = lineEP2.Start;
                sp1 = lineEP2.End;
            }

            // stage *.  this was moved to preform a bit sooner.
            esgLine lineAngled = new esgLine(Start, Start.Project(999, Angle), GeometryCategories.None);
            lineAngled.LineDashStyle = DashStyle.Dash;
            if (lineAngled.IntersectClosest(Targets, lineAngled.Start, out u))
                lineAngled.End = u;
            else
            {
                // set it to 2inch
                lineAngled.Length = 2;
                _boundaryIncomplete = true;
            }
            this.End = lineAngled.End;

            // stage 4
            _lnTop = new esgLine(ep2, sp1, GeometryCategories.None);
            _lnSide1 = new esgLine(ep1, ep2, GeometryCategories.None);
            _lnSide2 = new esgLine(sp2, sp1, GeometryCategories.None);
            // The order is ep2, ep1, Start, sp2, sp1: one far point, its leg end, the apex, the
            // other leg end, the other far point. Draw relies on indices 1 and 3 being the leg
            // ends.
            _plBoundary = new esgPolyline(new esgPoint[] { ep2, ep1, Start, sp2, sp1 });
        }

        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            // Base attributes are written first; enums are stored as their integer values.
            SYTAREX.Services.sytarexXML.AddAttribute(Node, "OrientationLock", (int)_orientationLock);
            SYTAREX.Services.sytarexXML.AddAttribute(Node, "NotchType", (int)_notchType);
            SYTAREX.Services.sytarexXML.AddAttribute(Node, "NotchAngle", _notchAngle);
            SYTAREX.Services.sytarexXML.AddAttribute(Node, "Radiused", _radiused);
            SYTAREX.Services.sytarexXML.AddAttribute(Node, "ZLength", _zLength);
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            LineStyle = new Pen(Color.Black); // this may come up NULL if we don't preriritize it before anything else.
            base.XMLNodeLoad(Node);
            // Each attribute falls back to the field's initial value when absent. Outline lines
            // are not restored here; they come from the next UpdateDynamics call.
            _orientationLock = (OrientationLockModes)Node.GetAttributeInt("OrientationLock", (int)OrientationLockModes.Vertical);
            _notchType = (NotchTypes)Node.GetAttributeInt("NotchType", (int)NotchTypes.V);
            _notchAngle = Node.GetAttributeDouble("NotchAngle", 0);
            _radiused = Node.GetAttributeBool("Radiused", false);
            _zLength = Node.GetAttributeDouble("ZLength", 0);
        }

    }
}
