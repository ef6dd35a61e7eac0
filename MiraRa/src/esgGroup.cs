using System;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiraRa
{
    /// <summary>
    /// A grouped item
    /// </summary>
    public class esgGroup : esgRectangle, IGeometryText
    {
        /// <summary>
        /// Defines a grouping of all graphic elements as a rectangle
        /// </summary>
        private esgRegion _MBR;

        /// <summary>
        /// Draws a 50% translucent bounding box around a projected, scene based region.
        /// </summary>
        /// <remarks>
        /// For example, it's used when in highlighting the group object bounding box or displaying a selection bounding box.
        /// </remarks>
        /// <param name="Surface">Surface on which to draw.</param>
        /// <param name="dc">The base graphics device onto which the output is drawn.</param>
        public void DrawMBR(RenderSurface Surface, Graphics dc)
        {
            RectangleF rect = this.ViewRectangle(Surface);

            // A selection region is drawn in green and an ordinary group in blue, both at alpha 50
            // of 255.
            if (this.SelectionBox)
            {
                dc.DrawRectangles(new Pen(Color.FromArgb(50, Color.DarkSeaGreen), 5), new RectangleF[] { rect });
            }
            else
            {
                dc.DrawRectangles(new Pen(Color.FromArgb(50, Color.DodgerBlue), 5), new RectangleF[] { rect });
            }
        }

        /// <summary>
        /// Whether this item is a region defining a bounding rectangle around a selection.
        /// </summary>
        public bool SelectionBox;

        /// <summary>
        /// Underlying esgLayer that's grouped.
        /// </summary>
        internal esgLayer _Graphics = new esgLayer("");

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Name">Name of this group.</param>
        public esgGroup(string Name = "")
        {
            this.Name = Name;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Layer">An esgLayer that's used to initialize underlying Graphics property.</param>
        public esgGroup(IEnumerable<esgGraphic> Layer)
        {
            // Recomputing the extents here gives Start and End their values from the members
            // passed in.
            _Graphics.AddRange(Layer);
            this.RefreshExtents();
        }

        /// <summary>
        /// Gets the underlying esgLayer of this group.
        /// </summary>
        public esgLayer Graphics
        {
            get { return this._Graphics; }
        }

        public override Brush FillStyle
        {
            get
            {
                // An empty group has no style to report and returns null. Otherwise the first
                // member stands for the whole group.
                if (this._Graphics.Count == 0)
                    return null;

                return this._Graphics[0].FillStyle;
            }
            set
            {
                // Assigning a style pushes the same Brush instance to every member.
                foreach (esgGraphic graphic in this._Graphics)
                    graphic.FillStyle = value;
            }
        }
        public override Pen LineStyle
        {
            get
            {
                if (this._Graphics.Count == 0)
                    return null;

                return this._Graphics[0].LineStyle;
            }
            set
            {
                // Every member receives the same Pen instance.
                foreach (esgGraphic graphic in this._Graphics)
                    graphic.LineStyle = value;
            }
        }

        /// <summary>
        /// Gets a user friendly name for this geometry type.
        /// </summary>
        public override String GeometryTypeName { get { return "Group"; } }

        /// <summary>
        /// Gets a visual representation (icon/glyph/thumbnail) of this geometry.
        /// </summary>
        /// <returns>Bitmap, 16x16 pixels</returns>
        public override Bitmap GeometryGlyph { get { return Properties.Resources.GeometryGroup; } }

        /// <summary>
        /// Depth to extrude this item to.
        /// </summary>
        public override double ExtrudeDepth
        {
            get
            {
                // When only the base Z is set, a missing depth reads as 0 rather than NaN, so the
                // group still reports a flat extrusion.
                if (double.IsNaN(this._ExtrudeDepth) && !double.IsNaN(this._ExtrudeZ))
                    return 0;
                else
                    return this._ExtrudeDepth;
            }
            set
            {
                this._ExtrudeDepth = value;
                // The members' backing fields are written directly, so the members' own property
                // setters do not run for this value.
                foreach (esgGraphic graphic in this._Graphics)
                    graphic._ExtrudeDepth = value;
            }
        }

        /// <summary>
        /// Base Z value to use when extruding this object.
        /// </summary>
        public override double ExtrudeZ
        {
            get
            {
                // When only the depth is set, a missing base Z reads as 0 rather than NaN.
                if (double.IsNaN(this._ExtrudeZ) && !double.IsNaN(this._ExtrudeDepth))
                    return 0;
                else
                    return this._ExtrudeZ;
            }
            set
            {
                this._ExtrudeZ = value;
                foreach (esgGraphic graphic in this._Graphics)
                    graphic._ExtrudeZ = value;
            }
        }

        /// <summary>
        /// The Z value to start extruding from.
        /// </summary>
        public override ExtrudeFromModes ExtrudeFrom
        {
            get { return this._ExtrudeFrom; }
            set
            {
                this._ExtrudeFrom = value;
                foreach (esgGraphic graphic in this._Graphics)
                    graphic._ExtrudeFrom = value;
            }
        }

        /// <summary>
        /// Whether this item should be drawn in 3D mode.
        /// </summary>
        public override bool Hide3D
        {
            get { return this._Hide3D; }
            set
            {
                this._Hide3D = value;
                foreach (esgGraphic graphic in this._Graphics)
                    graphic._Hide3D =value;
            }
        }

        /// <summary>
        /// Makes a copy of this object.
        /// </summary>
        /// <returns></returns>
        public override esgGraphic Clone()
        {
            esgGroup grp = new esgGroup();
            // Copy appends to the member list, so it is applied here to a freshly made empty
            // group.
            grp.Copy(this);
            return grp;
        }

        /// <summary>
        /// Makes a copy of another item over this instance.
        /// </summary>
        /// <param name="Source"></param>
        public void Copy(esgGroup Source)
        {
            // Members are cloned rather than shared, so editing the copy leaves the source group's
            // members untouched.
            foreach (esgGraphic gr in Source._Graphics)
                this._Graphics.Add(gr.Clone());
            this.Start = Source.Start;
            this.End = Source.End;
        }

        /// <summary>
        /// Draws this item using a base graphics device.
        /// </summary>
        /// <param name="Surface">Rendering surface being rendered upon</param>
        /// <param name="dc">The base graphics device onto which the output is drawn.</param>
        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            foreach (var graphic in _Graphics)
                graphic.Draw(Surface, dc);

            // The selection box is drawn after the members so it lies on top of them. An empty
            // group draws no box.
            if (this.Selected && _Graphics.Count > 0)
            {
                esgRectangle rect = (esgRectangle)this.MBR();

                // Alpha 50 out of 255 keeps the 5-pixel outline faint enough for the members to
                // show through.
                rect.LineStyle = new Pen(Color.FromArgb(50, Color.DodgerBlue), 5);
                rect.Draw(Surface, dc);
            }
        }

        /// <summary>
        /// Removes all graphic elements.
        /// </summary>
        public void Clear()
        {
            _Graphics.Clear();
        }

        /// <summary>
        /// Adds a graphic element to this group.
        /// </summary>
        /// <param name="Graphic"></param>
        public void Add(esgGraphic Graphic)
        {
            _Graphics.Add(Graphic);
            // Adding a member can enlarge the box, so the extents are recomputed every time.
            this.RefreshExtents();
        }

        /// <summary>
        /// Adds multiple graphic elements to this group.
        /// </summary>
        /// <param name="Layer"></param>
        public void AddRange(IEnumerable<esgGraphic> Layer)
        {
            _Graphics.AddRange(Layer);

            this.RefreshExtents();
        }

        /// <summary>
        /// Gets whether this object is geometrically valid.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Called after the contents on this grouped item are changed, 
        /// </summary>
        private void RefreshExtents()
        {
            // The group's own Start and End are taken from the members' combined extents.
            // Inherited rectangle geometry such as Center, ViewRectangle and the handles therefore
            // follows the members.
            this._MBR = this._Graphics.RefreshExtents();

            this.Start.X = this._MBR.TopLeft.X;
            this.Start.Y = this._MBR.TopLeft.Y;
            this.End.X = this._MBR.BottomRight.X;
            this.End.Y = this._MBR.BottomRight.Y;
        }

        /// <summary>
        /// Returns a list of all lines, in latitude/longitude space, identifying the edges of this object.
        /// </summary>
        /// <returns></returns>
        public override esgLine[] Lines()
        {
            // No edges are returned for the group, so callers that work from Lines see none for
            // it.
            return new esgLine[0];
        }

        /// <summary>
        /// Writes this element to a DXF file.
        /// </summary>
        /// <param name="Buffer">StringBuilder containing the DXF to export.</param>
        public override void DxfExport(StringBuilder Buffer)
        {
            // Only members that implement IDXF are written. The group itself adds no DXF entity of
            // its own.
            foreach (esgGraphic graphic in this.Graphics)
                if (graphic is IDXF)
                    (graphic as IDXF).DxfExport(Buffer);
        }

        /// <summary>
        /// Flips the drawing horizontally. Flip about "Center" which defines a perpindicular axis that passes through the element.
        /// </summary>
        /// <param name="Center"></param>
        public override void FlipH(esgPoint Center)
        {
            foreach (esgGraphic graphic in this._Graphics)
                graphic.FlipH(Center);

            this.RefreshExtents();
        }

        /// <summary>
        /// Flips the drawing vertically. Flip about "Center" which defines a perpindicular axis that passes through the element.
        /// </summary>
        /// <param name="Center"></param>
        public override void FlipV(esgPoint Center)
        {
            foreach (esgGraphic graphic in this._Graphics)
                graphic.FlipV(Center);

            this.RefreshExtents();
        }

        /// <summary>
        /// Number of handles to draw in addition to the centroid
        /// </summary>
        public override int HandleCount { get { return 8; } }

        /// <summary>
        /// Gets the handle coordinates for a given handle number.
        /// </summary>
        /// <param name="handleNumber"></param>
        /// <param name="Scale"></param>
        /// <returns></returns>
        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            // clockwise starting top left
            double x = Start.X, y = Start.Y;

            // Edge and corner handles are built from Start, End and Center. RefreshExtents must
            // have run after the last change to the members, or the handles sit on the old
            // extents.
            switch (handleNumber)
            {
                case 1: x = Start.X; y = Start.Y; break;
                case 2: x = Center.X; y = Start.Y; break;
                case 3: x = End.X; y = Start.Y; break;
                case 4: x = End.X; y = Center.Y; break;
                case 5: x = End.X; y = End.Y; break;
                case 6: x = Center.X; y = End.Y; break;
                case 7: x = Start.X; y = End.Y; break;
                case 8: x = Start.X; y = Center.Y; break;
                case 9: x = Center.X; y = Center.Y; break; //the very last handle helps to determine dragging by grabbing
            }

            return new esgPoint(x, y, PointTypes.Vertex);
        }

        /// <summary>
        /// Gets the cursor for a given handle number.
        /// </summary>
        /// <param name="handleNumber"></param>
        /// <returns></returns>
        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                case 1: return Cursors.SizeNWSE; 
                case 2: return Cursors.SizeNS; 
                case 3: return Cursors.SizeNESW; 
                case 4: return Cursors.SizeWE; 
                case 5: return Cursors.SizeNWSE; 
                case 6: return Cursors.SizeNS; 
                case 7: return Cursors.SizeNESW; 
                case 8: return Cursors.SizeWE;
            }

            return Cursors.Default;
        }

        /// <summary>
        /// Gets the Ortho reference point, given a specified handle number.
        /// 
        /// </summary>
        /// <param name="Handle"></param>
        /// <returns></returns>
        /// <remarks>
        /// The reference point used during orthornormal constrained drawing might be very different than just the opposite
        /// point to the handle. For example when changing a curve, it might be more handy to define the oppoiste point as
        /// the tangent one.
        /// 
        /// Example:
        /// 
        /// 3------------4------------5
        /// |                         |
        /// |                         |
        /// |                         |
        /// 2            C            6
        /// |                         |
        /// |                         |
        /// |                         |
        /// 1------------8------------7
        /// 
        /// Handle 1 --> Ortho Reference 5
        /// Handle 2 --> Ortho Reference 6
        /// etc...
        /// 
        /// </remarks>
        public override esgPoint OrthoRefPoint(int Handle)
        {
            return esgPoint.EmptyPoint;
        }

        /// <summary>
        /// Gets the whether a  portion of this item is within a rectangle on the surface.
        /// </summary>
        /// <param name="PointView"></param>
        /// <param name="Surface"></param>
        /// <returns></returns>
        public override bool PointInInteractiveRegion(esgPoint PointView, RenderSurface Surface)
        {
            // Members are tested first. If none is hit, the group's bounding rectangle is tested,
            // so a click on empty space inside the box still picks the group.
            foreach (esgGraphic graphic in this._Graphics)
                if (graphic.PointInInteractiveRegion(PointView, Surface))
                    return true;

            esgRectangle mbr = (esgRectangle)this.MBR();            
            return mbr.PointInInteractiveRegion(PointView, Surface);
        }

        /// <summary>
        /// Gets the whether this item is within a rectangle on the surface. 
        /// Scaled coordinates are on a per-conditional basis since certain operations support scaling and others do not.
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="Surface"></param>
        /// <returns></returns>
        internal override bool IntersectsWith(System.Drawing.RectangleF rectangle, RenderSurface Surface)
        {
            // The group counts as inside the rectangle as soon as any one member intersects it. An
            // empty group never does.
            foreach (esgGraphic graphic in this._Graphics)
            {
                //whether ANY item falls within the group
                if (graphic.IntersectsWith(rectangle, Surface))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Moves this object to a specified delta in display space
        /// </summary>
        /// <param name="deltaX"></param>
        /// <param name="deltaY"></param>
        public override void Move(double deltaX, double deltaY, RenderSurface surface)
        {
            // Every member moves by the same delta, and the extents are recomputed afterwards so
            // the handles follow.
            foreach (esgGraphic gr in _Graphics)
                gr.Move(deltaX, deltaY, surface);

            this.RefreshExtents();
        }

        /// <summary>
        /// Scales this object for scales > 1 and < 1.
        /// </summary>
        /// <param name="RefPoint"></param>
        /// <param name="ScaleX"></param>
        /// <param name="ScaleY"></param>
        public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
            // The extents are recomputed after scaling because the box grows or shrinks with the
            // members.
            foreach (esgGraphic gr in _Graphics)
                gr.Scale(RefPoint, ScaleX, ScaleY);

            this.RefreshExtents();
        }

        /// <summary>
        /// Rotates this object by the number of degrees given
        /// </summary>
        /// <param name="RefPoint"></param>
        /// <param name="Degrees"></param>
        /// <param name="Direction"></param>
        public override void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
        {
            // After rotation the axis-aligned extents can change size, so they are recomputed.
            foreach (esgGraphic gr in _Graphics)
                gr.Rotate(RefPoint, Degrees, Direction);

            this.RefreshExtents();
        }

        /// <summary>
        /// Resizes this element based on the selected handle.
        /// </summary>
        /// <param name="Surface"></param>
        /// <param name="point"></param>
        /// <param name="handleNumber"></param>
        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            //get the fixed reference point
            esgPoint refpoint = new esgPoint();
            esgPoint p1 = this.GetHandle(handleNumber);

            double scaleX = 1.0;
            double scaleY = 1.0;
            esgRectangle mbrHandle;
            esgRectangle mbrPoint;

            // Each handle scales about the handle opposite it, so that side of the group stays put
            // while the dragged side follows the pointer.
            switch (handleNumber)
            {
                case 1: //top left
                    refpoint = this.GetHandle(5); //bottom right 

                    mbrHandle = new esgRectangle(refpoint, p1);
                    mbrPoint = new esgRectangle(refpoint, point);

                    // Corner handles keep the aspect ratio by using the larger of the two ratios
                    // on both axes. For example, a 10 x 10 box dragged to 15 x 12 gives scaleX 1.5
                    // and scaleY 1.2, and both become 1.5. A group flat on one axis has no ratio
                    // there; that axis takes 0 so the other axis's ratio is used, and its members
                    // all lie on the reference point's line, so they stay on it.
                    scaleX = mbrHandle.Width > 0 ? mbrPoint.Width / mbrHandle.Width : 0;
                    scaleY = mbrHandle.Height > 0 ? mbrPoint.Height / mbrHandle.Height : 0;
                    if (scaleY < scaleX)
                        scaleY = scaleX;
                    else
                        scaleX = scaleY;
                    break;
                case 2: //top middle
                    refpoint = this.GetHandle(6);
                    // Edge handles scale only one axis, by the ratio of the new to the old
                    // distance from the opposite edge. A top edge 20 units away that is dragged to
                    // 30 units away gives scaleY 1.5. A group flat on that axis keeps scale 1.
                    if (refpoint.Distance(p1) > 0)
                        scaleY = refpoint.Distance(point) / refpoint.Distance(p1);
                    break;
                case 3: //top right
                    refpoint = this.GetHandle(7); //bottom left

                    mbrHandle = new esgRectangle(refpoint, p1);
                    mbrPoint = new esgRectangle(refpoint, point);

                    scaleX = mbrHandle.Width > 0 ? mbrPoint.Width / mbrHandle.Width : 0;
                    scaleY = mbrHandle.Height > 0 ? mbrPoint.Height / mbrHandle.Height : 0;
                    if (scaleY < scaleX)
                        scaleY = scaleX;
                    else
                        scaleX = scaleY;
                    break;
                case 4: //middle right
                    refpoint = this.GetHandle(8);
                    if (refpoint.Distance(p1) > 0)
                        scaleX = refpoint.Distance(point) / refpoint.Distance(p1);
                    break;
                case 5: //bottom right
                    refpoint = this.GetHandle(1); //top left

                    mbrHandle = new esgRectangle(refpoint, p1);
                    mbrPoint = new esgRectangle(refpoint, point);

                    scaleX = mbrHandle.Width > 0 ? mbrPoint.Width / mbrHandle.Width : 0;
                    scaleY = mbrHandle.Height > 0 ? mbrPoint.Height / mbrHandle.Height : 0;
                    if (scaleY < scaleX)
                        scaleY = scaleX;
                    else
                        scaleX = scaleY;
                    break;
                case 6: //bottom middle
                    refpoint = this.GetHandle(2);
                    if (refpoint.Distance(p1) > 0)
                        scaleY = refpoint.Distance(point) / refpoint.Distance(p1);
                    break;
                case 7: //bottom left
                    refpoint = this.GetHandle(3); //top right

                    mbrHandle = new esgRectangle(refpoint, p1);
                    mbrPoint = new esgRectangle(refpoint, point);

                    scaleX = mbrHandle.Width > 0 ? mbrPoint.Width / mbrHandle.Width : 0;
                    scaleY = mbrHandle.Height > 0 ? mbrPoint.Height / mbrHandle.Height : 0;
                    if (scaleY < scaleX)
                        scaleY = scaleX;
                    else
                        scaleX = scaleY;
                    break;
                case 8: //middle left
                    refpoint = this.GetHandle(4);
                    if (refpoint.Distance(p1) > 0)
                        scaleX = refpoint.Distance(point) / refpoint.Distance(p1);
                    break;
                case 9: //middle (centroid) drag the selection
                    // Dragging the centre handle moves the group instead of scaling it. The offset
                    // is the pointer minus the current centre, so the centre lands on the pointer.
                    refpoint = point - this.GetHandle(9);
                    foreach (esgGraphic gr in _Graphics)
                        gr.Move(refpoint.X, refpoint.Y, Surface);

                    this.RefreshExtents();

                    // Returning here skips the scaling loop below, which would otherwise run with
                    // scale 1 about the move offset.
                    return; //we took care of the X & Y movement here
            }

            // Scaling goes to each member about the shared reference point, so the members keep
            // their positions relative to each other.
            foreach (esgGraphic gr in _Graphics)
                gr.Scale(refpoint, scaleX, scaleY);

            this.RefreshExtents();
        }

        /// <summary>
        /// Saves this item as an XMLNode
        /// </summary>
        /// <param name="Node"></param>
        public override void XMLNodeSave(System.Xml.XmlElement Node)
        {
            this._Graphics.XMLSave(Node);
        }

        /// <summary>
        /// Loads this item from an XMLNode
        /// </summary>
        /// <param name="Node"></param>
        public override void XMLNodeLoad(System.Xml.XmlElement Node)
        {
            // The extents are recomputed after loading, because the saved XML holds only the
            // members.
            this._Graphics.XMLLoad(Node);

            this.RefreshExtents();
        }

        /// <summary>
        /// Writes the XML vector graphics element for this element
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public override XmlElement SVGElement(XmlDocument doc)
        {
            // The members are wrapped in an SVG "g" element, so the grouping survives the export.
            // Each member appends its own element.
            XmlElement el = doc.CreateElement("g");
            this.SVGNodeSave(el);

            foreach (esgGraphic graphic in this._Graphics)
                el.AppendChild(graphic.SVGElement(doc));

            return el;
        }

        /// <summary>
        /// Saves this element as an XmlNode.
        /// </summary>
        /// <param name="node"></param>
        public override void SVGNodeSave(System.Xml.XmlElement node)
        {}

        /// <summary>
        /// Saves this element from an XmlNode.
        /// </summary>
        /// <param name="node"></param>
        public override void SVGNodeLoad(System.Xml.XmlElement node)
        {}

        /// <summary>
        /// Gets or sets the color of the pen.
        /// </summary>
        public override Color LineColor
        {
            get
            {
                // An empty group reports black. Otherwise the first member's colour is reported
                // even if other members differ.
                if (this._Graphics.Count == 0)
                    return Color.Black;

                return this._Graphics[0].LineColor;
            }
            set
            {
                foreach (esgGraphic graphic in this._Graphics)
                    graphic.LineColor = value;
            }
        }
        /// <summary>
        /// Gets or sets the width of the pen.
        /// </summary>
        public override float LineWidth
        {
            get
            {
                // An empty group reports a width of 1. Otherwise the first member's width is
                // reported.
                if (this._Graphics.Count == 0)
                    return 1;

                return this._Graphics[0].LineWidth;
            }
            set
            {
                foreach (esgGraphic graphic in this._Graphics)
                    graphic.LineWidth = value;
            }
        }
        /// <summary>
        /// Gets or sets the style used at the end of lines by the pen.
        /// </summary>
        public override DashStyle LineDashStyle
        {
            get
            {
                // An empty group reports a solid line. Otherwise the first member's dash style is
                // reported.
                if (this._Graphics.Count == 0)
                    return DashStyle.Solid;

                return this._Graphics[0].LineDashStyle;
            }
            set
            {
                foreach (esgGraphic graphic in this._Graphics)
                    graphic.LineDashStyle = value;
            }
        }
        /// <summary>
        /// Gets or sets the cap style used at the beginning of lines drawn with the pen.
        /// </summary>
        public override LineCap LineStartCap
        {
            get
            {
                // An empty group reports a flat start cap.
                if (this._Graphics.Count == 0)
                    return LineCap.Flat;

                return this._Graphics[0].LineStartCap;
            }
            set
            {
                foreach (esgGraphic graphic in this._Graphics)
                    graphic.LineStartCap = value;
            }
        }
        /// <summary>
        /// Gets or sets the cap style used at the end of lines drawn with the pen.
        /// </summary>
        public override LineCap LineEndCap
        {
            get
            {
                // An empty group reports a flat end cap.
                if (this._Graphics.Count == 0)
                    return LineCap.Flat;

                return this._Graphics[0].LineEndCap;
            }
            set
            {
                foreach (esgGraphic graphic in this._Graphics)
                    graphic.LineEndCap = value;
            }
        }
        public override bool Reflective
        {
            get
            {
                // An empty group reports false. Otherwise the first member's backing field is
                // read, bypassing its property getter.
                if (this._Graphics.Count == 0)
                    return false;

                return this._Graphics[0]._Reflective;
            }
            set
            {
                foreach (esgGraphic graphic in this._Graphics)
                    graphic._Reflective =value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        public Color TextColor
        {
            get
            {
                // The colour comes from the first member that carries text. With no text members
                // the result is black, and setting the colour changes nothing.
                foreach (esgGraphic graphic in this._Graphics)
                {
                    if (graphic is IGeometryText)
                        return (graphic as IGeometryText).TextColor;
                }

                return Color.Black;
            }
            set
            {
                foreach (esgGraphic graphic in this._Graphics)
                    if (graphic is IGeometryText)
                        ((IGeometryText)graphic).TextColor = value;
            }
        }
        /// <summary>
        /// Gets or sets the size of the text relative to the viewport size.
        /// </summary>
        /// <remarks>
        /// The text scale at 1.0 makes the text height equal to 1/10th of viewport height (full screen). A scale of 2.0 makes the text 1/5th, and a scale of 10 makes the text the same as the viewport height.
        /// </remarks>
        public float TextScale
        {
            get
            {
                // The scale comes from the first member that carries text. With no text members
                // the result is 1.0.
                foreach (esgGraphic graphic in this._Graphics)
                {
                    if (graphic is IGeometryText)
                        return (graphic as IGeometryText).TextScale;
                }

                return 1.0f;
            }
            set
            {
                foreach (esgGraphic graphic in this._Graphics)
                    if (graphic is IGeometryText)
                        ((IGeometryText)graphic).TextScale = value;
            }
        }

        /// <summary>
        /// Gets the middle-most point, looking for the first SnapHelper in an underlying set of layers.
        /// </summary>
        /// <param name="PointRef"></param>
        /// <param name="Tolerance"></param>
        /// <param name="PointSnap"></param>
        /// <returns></returns>
        public override bool SnapMiddle(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;
            esgPoint PointOfInterest;
            // The running best starts at twice the tolerance, so the first member that reports a
            // snap always replaces it.
            double result = Tolerance * 2.0;
            double Dist;

            // The nearest candidate from all snap-capable members wins, not the first one found.
            // Members that are not ISnapHelper are skipped.
            foreach (esgGraphic graphic in this._Graphics)
            {
                if (graphic is ISnapHelper && (graphic as ISnapHelper).SnapMiddle(PointRef, Tolerance, out PointOfInterest))
                {
                    Dist = PointRef.Distance(PointOfInterest);
                    if (Dist < result)
                    {
                        result = Dist;
                        PointSnap = PointOfInterest;
                    }
                }
            }

            // The result is true only if the closest candidate lies strictly within Tolerance. An
            // empty group, or one where no member snaps, returns false with PointSnap left as
            // EmptyPoint.
            return result < Tolerance;
        }
        /// <summary>
        /// Gets the nearest point, looking for the first SnapHelper in an underlying set of layers.
        /// </summary>
        /// <param name="PointRef"></param>
        /// <param name="Tolerance"></param>
        /// <param name="PointSnap"></param>
        /// <returns></returns>
        public override bool SnapNearest(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;
            esgPoint PointOfInterest;
            // As in SnapMiddle, the best distance starts above the tolerance so that any reported
            // candidate replaces it.
            double result = Tolerance * 2.0;
            double Dist;

            foreach (esgGraphic graphic in this._Graphics)
            {
                if (graphic is ISnapHelper && (graphic as ISnapHelper).SnapNearest(PointRef, Tolerance, out PointOfInterest))
                {
                    Dist = PointRef.Distance(PointOfInterest);
                    if (Dist < result)
                    {
                        result = Dist;
                        PointSnap = PointOfInterest;
                    }
                }
            }

            // True only if the closest member's nearest point lies strictly inside Tolerance.
            return result < Tolerance;
        }
        /// <summary>
        /// Gets any snap point from any stored object in the underlying set of layers within the specified tolerance.
        /// </summary>
        /// <param name="PointRef"></param>
        /// <param name="Tolerance"></param>
        /// <param name="PointSnap"></param>
        /// <returns></returns>
        public override bool SnapPoint(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            PointSnap = esgPoint.EmptyPoint;
            esgPoint PointOfInterest;
            // This asks every member, not only ISnapHelper members, because SnapPoint is defined
            // on esgGraphic itself.
            double result = Tolerance * 2.0;
            double Dist;

            foreach (esgGraphic graphic in this._Graphics)
            {
                if (graphic.SnapPoint(PointRef, Tolerance, out PointOfInterest))
                {
                    Dist = PointRef.Distance(PointOfInterest);
                    if (Dist < result)
                    {
                        result = Dist;
                        PointSnap = PointOfInterest;
                    }
                }
            }

            // The closest point across all members is kept. The result is false when the group is
            // empty or nothing lies within Tolerance.
            return result < Tolerance;
        }
        /// <summary>
        /// Aligns each item in the underlying set of layers to a certain coordinate.
        /// </summary>
        /// <param name="ReferencePoint"></param>
        /// <param name="Mode"></param>
        public override void Align(esgPoint ReferencePoint, AlignmentModes Mode)
        {
            double deltaX = 0.0;
            double deltaY = 0.0;

            // Alignment is measured on the bounding points, and only one axis moves per call: Top,
            // Middle and Bottom change Y, while Left, Center and Right change X.
            esgRegion ExtentsMBR = new esgRegion(this.BoundingPoints());

            if (AlignmentModes.Top == Mode)
                deltaY = ReferencePoint.Y - ExtentsMBR.Top;
            else if (AlignmentModes.Middle == Mode)
                deltaY = ReferencePoint.Y - ExtentsMBR.Center.Y;
            else if (AlignmentModes.Bottom == Mode)
                deltaY = ReferencePoint.Y - ExtentsMBR.Bottom;

            else if (AlignmentModes.Left == Mode)
                deltaX = ReferencePoint.X - ExtentsMBR.Left;
            else if (AlignmentModes.Center == Mode)
                deltaX = ReferencePoint.X - ExtentsMBR.Center.X;
            else if (AlignmentModes.Right == Mode)
                deltaX = ReferencePoint.X - ExtentsMBR.Right;

            // Move is called with a null surface, so each member's Move receives null.
            this.Move(deltaX, deltaY, null);
        }
    }
}
