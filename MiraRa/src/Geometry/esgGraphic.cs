/*
 * Base type for every drawable shape. It holds the shape's appearance, acoustic and extrusion
 * settings, plus default behaviour that subclasses override. Geometry queries start from
 * BoundingPoints, which MBR folds into a region. Center, ContainsPoint, Align, Readout, the
 * fallback outline path and the base hit-test box all derive from that region. Hit tests rebuild
 * AreaPath and AreaRegion in view coordinates on each call, and Invalidate drops them after a
 * change. Copy, Clone and the XML load and save carry settings between instances and files, while
 * Transform moves every stored point through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MiraRa.Primitives;
using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// Base of every drawn shape: line and fill style, acoustic and 3D extrusion data, selection
    /// state, hit-testing in view space and the common XML attributes. The plain instance draws
    /// nothing and serves as the default graphic properties of a surface.
    /// </summary>
    public class esgGraphic : IDisposable
    {
        #region Fields

        /// <summary>
        /// Null until a style is set. LineStyle and EditPen are the paths that set it.
        /// </summary>
        internal Pen _Pen;
        protected internal Brush _fillStyle;
        /// <summary>
        /// Fallback colour used when there is no pen; it follows a solid pen's colour whenever one
        /// is assigned.
        /// </summary>
        private Color _color = Color.Black;
        private string _name = "";

        internal bool _Reflective;
        protected internal float _Velocity;
        protected internal float _VelocityLong;
        protected internal float _VelocityShear;
        internal string _MaterialName = "";
        /// <summary>
        /// NaN means "not set". XMLNodeSave leaves NaN values out, and XMLNodeLoad restores NaN
        /// when the attribute is missing.
        /// </summary>
        internal double _ExtrudeDepth = double.NaN;
        internal double _ExtrudeZ = double.NaN;
        internal ExtrudeFromModes _ExtrudeFrom = ExtrudeFromModes.Start;
        internal bool _Hide3D;
        /// <summary>
        /// Subclass Draw methods paint a highlight while this is set, as esgEllipse does.
        /// </summary>
        protected internal bool _Hilighted;

        // Hit-test outline and region in view coordinates, rebuilt by CreateInteractiveRegion.
        public GraphicsPath AreaPath;
        public Region AreaRegion;

        public bool Selected;
        public bool InEdit;
        public bool Snappable = true;
        /// <summary>
        /// Saved and loaded with the XML attributes, but Copy does not take it over.
        /// </summary>
        public bool Locked;
        public bool CanRayTrace;
        // Left out of extents and zoom-fit.
        public bool FitIgnore;

        [Browsable(false)]
        public bool ContributesToExtents
        {
            // Inverse view of FitIgnore; both names write the same field.
            get { return !FitIgnore; }
            set { FitIgnore = !value; }
        }

        // Row-major 4x4 transform applied to the extruded 3D shape, or null.
        public double[] Matrix3DTransform;
        // 3D primitive shown in place of this shape in the 3D view, or null.
        public esg3DPrimitive Primative;

        // Graphics whose outline dynamic targets (notches, holes) trace against.
        public bool IntersectDynamics = true;
        internal bool _AbsorbRay;

        /// <summary>
        /// Static and shared by every shape, so changing or disposing them through HilightPen or
        /// HilightBrush would affect all shapes.
        /// </summary>
        private static readonly Pen _hilightPen = new Pen(Color.FromArgb(120, Color.Gold), 7f);
        private static readonly Brush _hilightBrush = new SolidBrush(Color.FromArgb(160, Color.Gold));

        // Width of the band around an outline that picks it.
        protected internal static readonly Pen AreaPen = new Pen(Color.Black, 8f);
        protected internal Pen HilightPen { get { return _hilightPen; } }
        protected internal Brush HilightBrush { get { return _hilightBrush; } }

        #endregion

        public esgGraphic()
        {
        }

        #region Properties

        [Category("Appearance")]
        public string Name
        {
            get { return _name; }
            // Null is stored as an empty string, so Name is never null and XMLNodeSave can write
            // it directly.
            set { _name = value ?? ""; }
        }

        [Browsable(false)]
        public string UUID { get; set; } = "";

        /// <summary>
        /// Public field behind Tag; writing it directly bypasses the property's null-to-empty rule.
        /// </summary>
        public string _Tag = "";
        public GeometryCategories _Category;

        [Browsable(false)]
        public string Tag
        {
            get { return _Tag; }
            set { _Tag = value ?? ""; }
        }

        [Browsable(false)]
        public object TagObject { get; set; }

        [Category("Geometry")]
        public GeometryCategories Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        [Browsable(false)]
        public bool Hilighted
        {
            get { return _Hilighted; }
            set { _Hilighted = value; }
        }

        [Category("Appearance")]
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // Only an existing pen is recoloured. Without one, _color alone changes and is
                // used by GetDrawLineStyle.
                if (_Pen != null) EditPen.Color = value;
            }
        }

        [Browsable(false)]
        public virtual Pen LineStyle
        {
            get { return _Pen; }
            set
            {
                _Pen = value;
                // A solid pen's colour becomes the fallback colour, so Color reads back the pen's
                // colour. Other pen types leave _color unchanged.
                if (value != null && value.PenType == PenType.SolidColor) _color = value.Color;
                Invalidate();
            }
        }

        [Browsable(false)]
        public virtual Brush FillStyle
        {
            get { return _fillStyle; }
            set { _fillStyle = value; Invalidate(); }
        }

        // The pen that style edits go to: made on first write from Color and a width of 1, and
        // copied when it is a read-only system pen.
        private Pen EditPen
        {
            get
            {
                // No pen yet means a new 1-pixel pen in _color. The check below stores it, so the
                // first style edit gives the shape its own pen.
                Pen pen = LineStyle;
                if (pen == null) pen = new Pen(_color, 1f);
                // Setting Width to itself is a probe: read-only pens, such as those from
                // System.Drawing.Pens, throw ArgumentException on any change, so such a pen is
                // cloned.
                try { pen.Width = pen.Width; }
                catch (ArgumentException) { pen = (Pen)pen.Clone(); }
                // Writes the field, not LineStyle, so Invalidate is not called and _color is not
                // overwritten.
                if (_Pen != pen) _Pen = pen;
                return pen;
            }
        }

        [Category("Appearance")]
        public virtual Color LineColor
        {
            get { return LineStyle == null ? _color : LineStyle.Color; }
            // _color is updated too, so Color and the no-pen fallback agree with the pen.
            set { EditPen.Color = value; _color = value; }
        }

        [Category("Appearance")]
        public virtual float LineWidth
        {
            // Without a pen, the getters report the values of the 1-pixel solid, flat-capped pen
            // that GetDrawLineStyle falls back to.
            get { return LineStyle == null ? 1f : LineStyle.Width; }
            // Any line-attribute write goes through EditPen, so a pen-less shape gains a pen on
            // its first style edit.
            set { EditPen.Width = value; }
        }

        [Category("Appearance")]
        public virtual DashStyle LineDashStyle
        {
            get { return LineStyle == null ? DashStyle.Solid : LineStyle.DashStyle; }
            set { EditPen.DashStyle = value; }
        }

        [Category("Appearance")]
        public virtual LineCap LineStartCap
        {
            get { return LineStyle == null ? LineCap.Flat : LineStyle.StartCap; }
            set { EditPen.StartCap = value; }
        }

        [Category("Appearance")]
        public virtual LineCap LineEndCap
        {
            get { return LineStyle == null ? LineCap.Flat : LineStyle.EndCap; }
            set { EditPen.EndCap = value; }
        }

        [Category("Acoustics")]
        public virtual bool Reflective
        {
            get { return _Reflective; }
            set { _Reflective = value; }
        }

        [Category("Acoustics")]
        public bool Refractive { get; set; }

        [Category("Acoustics")]
        public bool AbsorbRay
        {
            get { return _AbsorbRay; }
            set { _AbsorbRay = value; }
        }

        [Category("Acoustics")]
        public virtual float Velocity
        {
            get { return _Velocity; }
            set { _Velocity = value; }
        }

        [Category("Acoustics")]
        public float VelocityLong
        {
            get { return _VelocityLong; }
            set { _VelocityLong = value; }
        }

        [Category("Acoustics")]
        public float VelocityShear
        {
            get { return _VelocityShear; }
            set { _VelocityShear = value; }
        }

        [Category("Acoustics")]
        public float Density { get; set; }

        [Category("Acoustics")]
        public string MaterialName
        {
            get { return _MaterialName; }
            set { _MaterialName = value ?? ""; }
        }

        [Category("Geometry")]
        public bool LockAspectRatio { get; set; } = true;

        [Category("3D")]
        public virtual double ExtrudeDepth
        {
            get { return _ExtrudeDepth; }
            set { _ExtrudeDepth = value; }
        }

        [Category("3D")]
        public virtual double ExtrudeZ
        {
            get { return _ExtrudeZ; }
            set { _ExtrudeZ = value; }
        }

        [Category("3D")]
        public virtual ExtrudeFromModes ExtrudeFrom
        {
            get { return _ExtrudeFrom; }
            set { _ExtrudeFrom = value; }
        }

        [Category("3D")]
        public ExtrudeTransformMode ExtrudeTransformMode { get; set; }

        [Category("3D")]
        public virtual bool Hide3D
        {
            get { return _Hide3D; }
            set { _Hide3D = value; }
        }

        [Browsable(false)]
        public virtual string GeometryTypeName
        {
            get { return "Graphic"; }
        }

        [Browsable(false)]
        public virtual Bitmap GeometryGlyph
        {
            get { return null; }
        }

        [Category("Geometry")]
        public virtual esgPoint Center
        {
            // The base setter moves the whole shape by the difference; for example, centre (5,5)
            // set to (8,4) moves it by (3,-1).
            get { return MBR().Center; }
            set
            {
                esgPoint offset = value - Center;
                // Moving without a surface skips DoUpdateDynamics, which acts only when a surface
                // is given.
                Move(offset.X, offset.Y, null);
            }
        }

        [Browsable(false)]
        public virtual int HandleCount
        {
            // With no handles, HandleInRectangle checks nothing and returns false for the plain
            // graphic.
            get { return 0; }
        }

        #endregion

        #region Geometry

        public virtual esgPoint[] BoundingPoints()
        {
            // The base shape has no points. Callers treat null as empty: MBR gives an empty region
            // and SnapPoints an empty array.
            return null;
        }

        public virtual esgRegion MBR()
        {
            // Starts empty and grows to cover each bounding point.
            esgRegion r = esgRegion.Empty;
            esgPoint[] pts = BoundingPoints();
            if (pts != null) r.UpdateExtents(pts);
            return r;
        }

        public esgRectangle BoundingRectangle()
        {
            return (esgRectangle)MBR();
        }

        // Closed outline in world coordinates (polyline points, else the bounding points or box).
        public GraphicsPath GetGraphicsPath()
        {
            GraphicsPath path = new GraphicsPath();
            // A polyline's own vertices are used, so its path follows the shape rather than its
            // box.
            esgPoint[] pts = this is esgPolyline ? ((esgPolyline)this).Points.ToArray() : BoundingPoints();
            // Fewer than three points cannot form a polygon, so the bounding box is used instead.
            // Top is the larger Y in world terms (see ContainsPoint), so Bottom goes in as the
            // rectangle's top to give a positive height.
            if (pts != null && pts.Length > 2)
            {
                PointF[] world = new PointF[pts.Length];
                for (int i = 0; i < pts.Length; i++) world[i] = pts[i];
                path.AddPolygon(world);
            }
            else
            {
                esgRegion r = MBR();
                if (!r.IsEmpty) path.AddRectangle(RectangleF.FromLTRB((float)r.Left, (float)r.Bottom, (float)r.Right, (float)r.Top));
            }
            return path;
        }

        public virtual esgLine[] Lines()
        {
            return new esgLine[0];
        }

        public virtual esgPolyline Polyline()
        {
            esgPoint[] pts = BoundingPoints();
            // Polyline through the bounding points, or an empty polyline when there are none.
            return pts == null ? new esgPolyline() : new esgPolyline(pts);
        }

        public virtual esgPoint[] SnapPoints()
        {
            esgPoint[] pts = BoundingPoints();
            return pts ?? new esgPoint[0];
        }

        // The snap point closest to PointRef within Tolerance.
        public virtual bool SnapPoint(esgPoint PointRef, double Tolerance, out esgPoint PointSnap)
        {
            // best starts at Tolerance and shrinks to each closer hit, so the nearest point wins,
            // and a tie keeps the later point. Example: tolerance 2 and points at distances 1.5
            // then 1.0 give the second point.
            PointSnap = esgPoint.EmptyPoint;
            double best = Tolerance;
            bool found = false;
            foreach (esgPoint pt in SnapPoints())
            {
                double d = pt.Distance(PointRef);
                if (d <= best)
                {
                    best = d;
                    PointSnap = pt;
                    found = true;
                }
            }
            return found;
        }

        public virtual esgPoint OrthoRefPoint(int Handle)
        {
            return esgPoint.EmptyPoint;
        }

        // Point inside the bounding region, world coordinates.
        public virtual bool ContainsPoint(esgPoint Point)
        {
            esgRegion r = MBR();
            // Inclusive on all four sides; Y grows upward, so Top is the larger value.
            return Point.X >= r.Left && Point.X <= r.Right && Point.Y >= r.Bottom && Point.Y <= r.Top;
        }

        public virtual bool IsValid()
        {
            return true;
        }

        // Same type and the same bounding points in the same order.
        public virtual bool IsGeometryDuplicate(esgGraphic Compare)
        {
            // The exact runtime type must match, so a subclass never counts as a duplicate of its
            // base type.
            if (Compare == null || Compare.GetType() != GetType()) return false;
            esgPoint[] a = BoundingPoints(), b = Compare.BoundingPoints();
            // Both null counts as a duplicate; one null alone does not.
            if (a == null || b == null) return a == b;
            if (a.Length != b.Length) return false;
            // Points are compared pairwise in order, so the same points in a rotated order are not
            // duplicates.
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        public virtual esgGraphic AlternativeRayTraceGraphic()
        {
            return null;
        }

        public virtual string Readout(IFormatReadout Formatter)
        {
            esgRegion r = MBR();
            // Width and height are rounded to 0.1 before formatting.
            return string.Format("w:{0}   h:{1}", Formatter.FormatDistance(Math.Round(r.Width, 1)), Formatter.FormatDistance(Math.Round(r.Height, 1)));
        }

        #endregion

        #region Transforms

        public virtual void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            // The base Move moves no points; it only refreshes dynamics and the hit region.
            // Subclasses move their own points and then call base.Move, as the 3D primitives do.
            DoUpdateDynamics(surface);
            Invalidate();
        }

        public virtual void Rotate(esgPoint RefPoint, double Degrees, ArcDirections Direction)
        {
        }

        public virtual void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
        }

        public void Scale(esgPoint RefPoint, double Scale)
        {
            // A uniform scale goes through the two-axis overload with the same factor on both
            // axes.
            this.Scale(RefPoint, Scale, Scale);
        }

        public virtual void FlipH(esgPoint Center)
        {
        }

        public virtual void FlipV(esgPoint Center)
        {
        }

        // Moves the shape so the side or centre named by Mode lines up with ReferencePoint.
        public virtual void Align(esgPoint ReferencePoint, AlignmentModes Mode)
        {
            // Example: Left mode with a box whose left is 10 and a reference X of 25 moves the
            // shape by (15,0). A mode not listed moves it by zero.
            esgRegion r = MBR();
            double dx = 0, dy = 0;
            switch (Mode)
            {
                case AlignmentModes.Top: dy = ReferencePoint.Y - r.Top; break;
                case AlignmentModes.Middle: dy = ReferencePoint.Y - r.Center.Y; break;
                case AlignmentModes.Bottom: dy = ReferencePoint.Y - r.Bottom; break;
                case AlignmentModes.Left: dx = ReferencePoint.X - r.Left; break;
                case AlignmentModes.Center: dx = ReferencePoint.X - r.Center.X; break;
                case AlignmentModes.Right: dx = ReferencePoint.X - r.Right; break;
            }
            Move(dx, dy, null);
        }

        /// <summary>
        /// Applies an affine transform to every point the shape holds (its esgPoint fields and
        /// point lists, including those of base classes) and to member graphics.
        /// </summary>
        public void Transform(Matrix2 m)
        {
            // A group keeps its geometry in its members, so each member is transformed and the
            // group's own fields are not walked.
            if (this is esgGroup)
            {
                foreach (esgGraphic g in ((esgGroup)this).Graphics) g.Transform(m);
                // A group's Move re-reads its box from the transformed members.
                Move(0, 0, null);
                return;
            }
            // Walks from the runtime type up to object, reading only the fields declared at each
            // level, so every inherited field is visited exactly once.
            for (Type t = GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType == typeof(esgPoint))
                    {
                        esgPoint p = (esgPoint)f.GetValue(this);
                        // Empty points are skipped and stay empty.
                        if (p.IsEmpty) continue;
                        m.Transform(ref p);
                        f.SetValue(this, p);
                    }
                    else if (typeof(IList<esgPoint>).IsAssignableFrom(f.FieldType))
                    {
                        // Lists are changed in place element by element and a null list is
                        // skipped. Points inside lists are transformed without an emptiness check.
                        IList<esgPoint> list = (IList<esgPoint>)f.GetValue(this);
                        if (list == null) continue;
                        for (int i = 0; i < list.Count; i++)
                        {
                            esgPoint p = list[i];
                            m.Transform(ref p);
                            list[i] = p;
                        }
                    }
                }
            }
            // Lines recompute their derived values from the moved points.
            if (this is esgLine) ((esgLine)this).SetUpABC();
            Invalidate();
        }

        protected void DoUpdateDynamics(RenderSurface Surface)
        {
            // Runs only for dynamic geometry with a surface, so a Move with a null surface leaves
            // dynamics as they were.
            if (this is IDynamicGeometry && Surface != null) (this as IDynamicGeometry).UpdateDynamics(Surface);
        }

        #endregion

        #region Handles

        public virtual esgPoint GetHandle(int handleNumber, double Scale)
        {
            return esgPoint.EmptyPoint;
        }

        public esgPoint GetHandle(int handleNumber)
        {
            // Handle at scale 1.0.
            return GetHandle(handleNumber, 1.0);
        }

        public virtual Cursor GetHandleCursor(int handleNumber)
        {
            return Cursors.Default;
        }

        public virtual Cursor GetHandleCursor(esgPoint HandlePoint)
        {
            return Cursors.Default;
        }

        public virtual void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
        }

        // Any handle lies inside the world rectangle.
        public bool HandleInRectangle(esgLine Rectangle)
        {
            RectangleF rect = Rectangle;
            // Handles are numbered from 1 to HandleCount.
            for (int i = 1; i <= HandleCount; i++)
                if (rect.Contains(GetHandle(i))) return true;
            return false;
        }

        #endregion

        #region Hit-testing

        // Builds AreaPath/AreaRegion in view coordinates from the bounding region.
        protected internal virtual void CreateInteractiveRegion(RenderSurface Surface)
        {
            // The base region is the bounding box mapped to view space. Min and Max order the
            // corners whichever way the view transform flips them, and the +1 keeps a zero-width
            // or zero-height box pickable.
            esgPoint[] pts = BoundingPoints();
            AreaPath = new GraphicsPath();
            if (pts != null && pts.Length > 0)
            {
                esgRegion r = MBR();
                PointF a = Surface.TransWorldToView(r.TopLeft), b = Surface.TransWorldToView(r.BottomRight);
                AreaPath.AddRectangle(RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X) + 1, Math.Max(a.Y, b.Y) + 1));
            }
            // With no points the path is empty and the region covers nothing, yet AreaRegion is
            // not null.
            AreaRegion = new Region(AreaPath);
        }

        // PointView is in view (pixel) coordinates.
        public virtual bool PointInInteractiveRegion(esgPoint PointView, RenderSurface Surface)
        {
            // Rebuilt on every test, so hit results follow the current geometry and view.
            CreateInteractiveRegion(Surface);
            if (AreaRegion == null) return false;
            // Where Widen is not implemented (libgdiplus), a line's path stays one pixel thin, so
            // its outline is tested with the same pen.
            return AreaRegion.IsVisible((PointF)PointView) || AreaPath.IsOutlineVisible((PointF)PointView, AreaPen);
        }

        // rectangle is in world coordinates.
        internal virtual bool IntersectsWith(RectangleF rectangle, RenderSurface Surface)
        {
            CreateInteractiveRegion(Surface);
            if (AreaRegion == null) return false;
            // The world rectangle's corners are mapped to view and reordered. Any overlap of the
            // region with that rectangle counts, not only full containment.
            PointF a = Surface.TransWorldToView(new esgPoint(rectangle.Left, rectangle.Top));
            PointF b = Surface.TransWorldToView(new esgPoint(rectangle.Right, rectangle.Bottom));
            RectangleF view = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
            return AreaRegion.IsVisible(view);
        }

        #endregion

        #region Drawing

        public virtual void Draw(RenderSurface Surface, Graphics dc)
        {
        }

        // The pen for the outline; a shape without a pen draws in its Color.
        protected Pen GetDrawLineStyle(RenderSurface Surface)
        {
            // Without a pen, a 1-pixel pen in _color is made on each call and not stored on the
            // shape.
            return LineStyle ?? new Pen(_color, 1f);
        }

        // The brush for the fill, or null when the shape is not filled.
        protected Brush GetDrawFillStyle(RenderSurface Surface)
        {
            return FillStyle;
        }

        // Drops the cached hit region so it is rebuilt for the new geometry.
        public void Invalidate()
        {
            // Only drops the references. Dispose disposes the objects before calling this, and the
            // next hit test rebuilds them.
            AreaPath = null;
            AreaRegion = null;
        }

        #endregion

        #region Copy

        public virtual esgGraphic Clone()
        {
            // Subclasses override this to keep their own type. The plain graphic has no geometry,
            // so copying the settings is the whole clone.
            esgGraphic g = new esgGraphic();
            g.Copy(this);
            return g;
        }

        public esgGraphic CloneAndTransform(Matrix2 m)
        {
            // Transform acts on the clone returned by the runtime type's Clone.
            esgGraphic g = Clone();
            g.Transform(m);
            return g;
        }

        // Takes over the style, acoustic and 3D settings of Source (not its geometry, nor the
        // per-type flags CanRayTrace, Snappable and FitIgnore).
        public void Copy(esgGraphic Source)
        {
            // A null source leaves everything as it was.
            if (Source == null) return;
            _color = Source._color;
            // Pen and brush are cloned, so a style edit on one shape does not change the other.
            _Pen = Source._Pen == null ? null : (Pen)Source._Pen.Clone();
            _fillStyle = Source._fillStyle == null ? null : (Brush)Source._fillStyle.Clone();
            _name = Source._name;
            _Tag = Source._Tag;
            // TagObject is shared by reference, not cloned.
            TagObject = Source.TagObject;
            _Category = Source._Category;
            _Reflective = Source._Reflective;
            Refractive = Source.Refractive;
            _AbsorbRay = Source._AbsorbRay;
            IntersectDynamics = Source.IntersectDynamics;
            _Velocity = Source._Velocity;
            _VelocityLong = Source._VelocityLong;
            _VelocityShear = Source._VelocityShear;
            Density = Source.Density;
            _MaterialName = Source._MaterialName;
            LockAspectRatio = Source.LockAspectRatio;
            _ExtrudeDepth = Source._ExtrudeDepth;
            _ExtrudeZ = Source._ExtrudeZ;
            _ExtrudeFrom = Source._ExtrudeFrom;
            ExtrudeTransformMode = Source.ExtrudeTransformMode;
            _Hide3D = Source._Hide3D;
            // The 3D matrix array is copied, so the two shapes do not share it.
            Matrix3DTransform = Source.Matrix3DTransform == null ? null : (double[])Source.Matrix3DTransform.Clone();
            Invalidate();
        }

        // Copies only the extrusion settings, for a shape built from another.
        public void CopyZDimensionFrom(esgGraphic Source)
        {
            // Reads Source through its virtual properties, so overridden extrude values are taken,
            // whereas Copy reads the fields.
            _ExtrudeDepth = Source.ExtrudeDepth;
            _ExtrudeZ = Source.ExtrudeZ;
            _ExtrudeFrom = Source.ExtrudeFrom;
            ExtrudeTransformMode = Source.ExtrudeTransformMode;
            // Unlike Copy, the matrix array is shared with Source, so changing its entries affects
            // both shapes.
            Matrix3DTransform = Source.Matrix3DTransform;
        }

        public void Dispose()
        {
            if (AreaPath != null) AreaPath.Dispose();
            if (AreaRegion != null) AreaRegion.Dispose();
            // Clears the disposed references so a later hit test rebuilds them instead of using
            // disposed objects.
            Invalidate();
        }

        #endregion

        #region XML / SVG

        // Writes the attributes every shape shares; subclasses add their geometry after base.
        public virtual void XMLNodeSave(XmlElement Node)
        {
            // UUID and Tag are written only when non-empty; on load, GetAttribute returns an empty
            // string for a missing attribute.
            Node.AddAttribute("Name", Name);
            if (UUID.Length > 0) Node.AddAttribute("UUID", UUID);
            if (Tag.Length > 0) Node.AddAttribute("Tag", Tag);
            Node.AddAttribute("Category", (int)Category);
            // Line attributes are always written, from the pen or from its defaults. Load applies
            // them only when LineColor is present, because applying them creates a pen.
            Node.AddAttribute("LineColor", LineColor);
            Node.AddAttribute("LineWidth", LineWidth);
            Node.AddAttribute("LineDashStyle", (int)LineDashStyle);
            Node.AddAttribute("LineStartCap", (int)LineStartCap);
            Node.AddAttribute("LineEndCap", (int)LineEndCap);
            SolidBrush fill = FillStyle as SolidBrush;
            // Only a solid fill is written; other brush types are not saved.
            if (fill != null) Node.AddAttribute("FillColor", fill.Color);
            Node.AddAttribute("Reflective", Reflective);
            Node.AddAttribute("Refractive", Refractive);
            Node.AddAttribute("AbsorbRay", AbsorbRay);
            Node.AddAttribute("Velocity", Velocity);
            Node.AddAttribute("VelocityLong", VelocityLong);
            Node.AddAttribute("VelocityShear", VelocityShear);
            Node.AddAttribute("Density", Density);
            Node.AddAttribute("MaterialName", MaterialName);
            // NaN extrusion values are left out, so load returns NaN for them.
            if (!double.IsNaN(ExtrudeDepth)) Node.AddAttribute("ExtrudeDepth", ExtrudeDepth);
            if (!double.IsNaN(ExtrudeZ)) Node.AddAttribute("ExtrudeZ", ExtrudeZ);
            Node.AddAttribute("ExtrudeFrom", (int)ExtrudeFrom);
            Node.AddAttribute("ExtrudeTransformMode", (int)ExtrudeTransformMode);
            Node.AddAttribute("Hide3D", Hide3D);
            Node.AddAttribute("Locked", Locked);
            Node.AddAttribute("Snappable", Snappable);
        }

        public virtual void XMLNodeLoad(XmlElement Node)
        {
            Name = Node.GetAttribute("Name");
            UUID = Node.GetAttribute("UUID");
            Tag = Node.GetAttribute("Tag");
            Category = (GeometryCategories)Node.GetAttributeInt("Category", 0);
            if (Node.HasAttribute("LineColor"))
            {
                // Setting LineColor first creates the pen through EditPen; the other line
                // attributes then edit that pen.
                LineColor = Node.GetAttributeColor("LineColor");
                LineWidth = Node.GetAttributeFloat("LineWidth", 1f);
                LineDashStyle = (DashStyle)Node.GetAttributeInt("LineDashStyle", 0);
                LineStartCap = (LineCap)Node.GetAttributeInt("LineStartCap", 0);
                LineEndCap = (LineCap)Node.GetAttributeInt("LineEndCap", 0);
            }
            // A missing FillColor leaves the current FillStyle as it is.
            if (Node.HasAttribute("FillColor")) FillStyle = new SolidBrush(Node.GetAttributeColor("FillColor"));
            Reflective = Node.GetAttributeBool("Reflective", false);
            Refractive = Node.GetAttributeBool("Refractive", false);
            AbsorbRay = Node.GetAttributeBool("AbsorbRay", false);
            Velocity = Node.GetAttributeFloat("Velocity", 0f);
            VelocityLong = Node.GetAttributeFloat("VelocityLong", 0f);
            VelocityShear = Node.GetAttributeFloat("VelocityShear", 0f);
            Density = Node.GetAttributeFloat("Density", 0f);
            MaterialName = Node.GetAttribute("MaterialName");
            // Extrusion fields are set directly, bypassing virtual setters that subclasses may
            // override.
            _ExtrudeDepth = Node.GetAttributeDouble("ExtrudeDepth", double.NaN);
            _ExtrudeZ = Node.GetAttributeDouble("ExtrudeZ", double.NaN);
            _ExtrudeFrom = (ExtrudeFromModes)Node.GetAttributeInt("ExtrudeFrom", 0);
            ExtrudeTransformMode = (ExtrudeTransformMode)Node.GetAttributeInt("ExtrudeTransformMode", 0);
            _Hide3D = Node.GetAttributeBool("Hide3D", false);
            Locked = Node.GetAttributeBool("Locked", false);
            // A missing attribute keeps the current value, such as the false set by the 3D
            // primitive constructor.
            Snappable = Node.GetAttributeBool("Snappable", Snappable);
            Invalidate();
        }

        public virtual string SVG(XmlDocument doc = null, RenderSurface Surface = null)
        {
            // Without a document, a new one is created just to build the element.
            if (doc == null) doc = new XmlDocument();
            XmlElement el = SVGElement(doc);
            // A null element from an override gives an empty string.
            return el == null ? "" : el.OuterXml;
        }

        public virtual XmlElement SVGElement(XmlDocument doc)
        {
            XmlElement el = doc.CreateElement("g");
            SVGNodeSave(el);
            return el;
        }

        public virtual void SVGNodeSave(XmlElement node)
        {
            SVGStyle(node);
        }

        public virtual void SVGNodeLoad(XmlElement node)
        {
        }

        // Writes stroke and fill as SVG presentation attributes.
        protected void SVGStyle(XmlElement node)
        {
            Color c = LineColor;
            // The colour is rebuilt with FromArgb so ToHtml writes #RRGGBB without alpha. Alpha
            // then goes to stroke-opacity; for example, alpha 51 gives 0.2.
            node.SetAttribute("stroke", ColorTranslator.ToHtml(Color.FromArgb(c.R, c.G, c.B)));
            if (c.A < 255) node.SetAttribute("stroke-opacity", (c.A / 255f).ToString(System.Globalization.CultureInfo.InvariantCulture));
            node.SetAttribute("stroke-width", LineWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
            SolidBrush fill = FillStyle as SolidBrush;
            // The fill's alpha is dropped, and a non-solid fill is written as none.
            node.SetAttribute("fill", fill == null ? "none" : ColorTranslator.ToHtml(Color.FromArgb(fill.Color.R, fill.Color.G, fill.Color.B)));
        }

        #endregion
    }
}
