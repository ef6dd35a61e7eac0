/*
 * Turns a layered 2D drawing into 3D meshes inside a docked viewer control, and drives that
 * viewer's camera, display mode, import and export. LoadDrawing walks the visible layers, and
 * LoadGraphicBase picks a builder by graphic type. Each builder maps drawing (X, Y) to viewer (X,
 * depth, Y), sweeps the profile along viewer Y with StandardRailSweep, applies any 3D matrix, and
 * adds the mesh to both the scene and the zoom list. SetupRevolve switches every later build into
 * revolve mode, where the offset along Y becomes a rotation about an axis parallel to X.
 * ImportAutodesk runs the other way, turning file entities into drawing graphics on matching
 * layers, while the toolbar handlers change view, projection and display mode and resync button
 * checks through UpdateToolbarState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using devDept;
using devDept.Eyeshot;
using devDept.Graphics;
using views = devDept.Graphics;
using devDept.Geometry;
using devDept.Eyeshot.Entities;

using System.Diagnostics;

using SYTAREX.UI;
using MiraRa;
using MiraRa.Primitives;

using EyeEntities = devDept.Eyeshot.Entities;

namespace ES3DViewport
{
    public partial class ESViewport : UserControl
    {
        /// <summary>
        /// Tool choices handed to SetActiveTool; only Pan, Window and Rotate are mapped to a viewer
        /// action there.
        /// </summary>
        public enum VPTools
        {
            Arrow = 0,
            Pan = 1,
            Window = 2,
            Rotate = 3,
            Move = 4
        };

        public ShowHelpDelegate ShowHelp;
        /// <summary>
        /// Sweep value given to the mesh sweep for three-point arcs only, read by GetSweepValue;
        /// every other graphic uses a fixed 0.1.
        /// </summary>
        public double ArcSweepResolution = 0.1;
        /// <summary>
        /// Depth GetExtrudeEnd uses when a graphic's own ExtrudeDepth is 0 or NaN; at the starting
        /// value 0, such a graphic is swept over zero length.
        /// </summary>
        public double DefaultExtrudeDepth = 0;
        public ExtrudeFromModes ExtrudeFromMode = ExtrudeFromModes.MidPlane;
        public esgPoint SweepOrigin = esgPoint.EmptyPoint;

        /// <summary>
        /// Revolve centre in drawing coordinates; its distance from the drawing origin (0,0) is the
        /// radius used to turn a Y offset into an angle.
        /// </summary>
        esgPoint _revolveOriginEsg;
        /// <summary>
        /// Meshes added by the loaders, used by ZoomFit so the fit covers drawn solids; beam lines
        /// go into the scene but not into this list.
        /// </summary>
        IList<Entity> _lstZoomGeometries = new List<Entity>();
        /// <summary>
        /// Same centre mapped into the viewer frame as (X, 0, Y); every revolve rotation is done
        /// about this point.
        /// </summary>
        Point3D _revolveOrigin = null;
        /// <summary>
        /// Rotation axis, set to the viewer X axis by SetupRevolve.
        /// </summary>
        Vector3D _revolveVector = null;
        /// <summary>
        /// Read by every builder at build time, so it affects only meshes created after
        /// SetupRevolve or ClearRevolve; meshes already in the scene stay as built.
        /// </summary>
        bool _doRevolve = false; 

        /// <summary>Initializes 3D Window</summary>
        public ESViewport()
        {
            // InitializeComponent must run first because it creates view and the toolbar buttons
            // that the next lines and all the handlers use.
            InitializeComponent();
            view.Unlock("YOUR-EYESHOT-LICENSE-KEY");
            view.ViewCubeIcon.Visible = true;
            // The viewer's built-in toolbar is hidden; this control's own side toolbar supplies
            // the view and render buttons.
            view.ToolBar.Visible = false;
            SetActiveTool(VPTools.Pan);
            // Matches the shaded button, but UpdateToolbarState is not called here, so the button
            // checks stay clear until a drawing is loaded or a render button is clicked.
            view.DisplayMode = displayType.Rendered;
        }


        /// <summary>
        /// Shows or hides the viewer's coordinate-system icon, which carries the axis labels.
        /// </summary>
        public bool ShowAxisLabels
        {
            get { return view.CoordinateSystemIcon.Visible; }
            set { view.CoordinateSystemIcon.Visible = value; }
        }

        /// <summary>
        /// Empties the scene and the zoom list together so ZoomFit never fits to removed meshes;
        /// revolve settings are kept.
        /// </summary>
        public void Clear()
        {
            view.Entities.Clear();
            _lstZoomGeometries.Clear();
        }

        /// <summary>
        /// Clears only the flag; the stored centre stays until the next SetupRevolve replaces it.
        /// </summary>
        public void ClearRevolve()
        {
            _doRevolve = false;
        }

        /// <summary>
        /// Example: centre (0, 100) gives _revolveOrigin (0, 0, 100) and a radius of 100 from the
        /// drawing origin, so a circumference of about 628.3. A centre at (0,0) gives zero radius,
        /// and the divisions in the builders then yield infinite or NaN angles.
        /// </summary>
        public void SetupRevolve(esgPoint center)
        {
            _revolveOriginEsg = center;
            _revolveOrigin = new Point3D(center.X, 0, center.Y);
            // The axis runs along viewer X, which is drawing X, so shapes turn within the plane of
            // viewer Y and Z.
            _revolveVector = new Vector3D(1, 0, 0);
            _doRevolve = true;
        }

        /// <summary>
        /// Same camera as the 3D toolbar button; ZoomFit also repaints.
        /// </summary>
        public void ViewTrimetric()
        {
            view.SetView(viewType.Trimetric);
            ZoomFit();
        }

        public void RefreshView()
        {
            // Only marks the viewer for repaint; no mesh is rebuilt.
            view.Invalidate();
        }

        /// <summary>
        /// Returns the colour at alpha 50 of 255, about 20 percent opaque, so shapes behind a solid
        /// stay visible.
        /// </summary>
        private System.Drawing.Color GetFillColor(esgGraphic grf)
        {
            System.Drawing.Color fillColor = System.Drawing.Color.FromArgb(50, grf.Color);
            // A fill brush replaces the outline colour only for IGeometryFill graphics whose
            // FillStyle is a SolidBrush; any other brush keeps the outline colour.
            if (grf is IGeometryFill)
            {
                if (grf.FillStyle != null)
                {
                    System.Drawing.SolidBrush b = (grf.FillStyle as System.Drawing.SolidBrush);
                    if (b != null) fillColor = System.Drawing.Color.FromArgb(50, b.Color);
                }
            }

            return fillColor;
        }

        /// <summary>
        /// Where the sweep begins on viewer Y, relative to the shape's plane. When ExtrudeZ is NaN
        /// the start is 0 whatever the mode. Example with ExtrudeDepth 10: Floor gives 0, MidPlane
        /// gives -5, Height gives -10.
        /// </summary>
        public double GetExtrudeStart(esgGraphic grf)
        {
            if (!double.IsNaN(grf.ExtrudeZ))
            {
                switch (grf.ExtrudeFrom)
                {
                    case ExtrudeFromModes.Floor:
                        return 0;
                        
                    case ExtrudeFromModes.MidPlane:
                        return -(grf.ExtrudeDepth / 2);

                    case ExtrudeFromModes.Height:
                        return -grf.ExtrudeDepth;
               }
            }
            return 0;
        }

        /// <summary>
        /// Example: depth 10 in MidPlane gives start -5 and end 5; in Height it gives -10 and 0. A
        /// depth of 0 or NaN is replaced by DefaultExtrudeDepth here only, while the start still
        /// reads the raw ExtrudeDepth, so depth 0 with default 20 gives start 0 and end 20.
        /// </summary>
        public double GetExtrudeEnd(esgGraphic grf)
        {
            double dist = grf.ExtrudeDepth;
            if (dist == 0 || double.IsNaN(dist)) dist = DefaultExtrudeDepth;
            return dist + GetExtrudeStart(grf);
        }

        /// <summary>
        /// Offset applied after the sweep, either as a shift along viewer Y or as a revolve angle.
        /// All three modes return ExtrudeZ; a NaN ExtrudeZ, or a mode outside these three, gives 0.
        /// </summary>
        public double GetTranslateDistance(esgGraphic grf)
        {
            if (!double.IsNaN(grf.ExtrudeZ))
            {
                switch (grf.ExtrudeFrom)
                {
                    case ExtrudeFromModes.Floor:
                        return grf.ExtrudeZ;

                    case ExtrudeFromModes.MidPlane:
                        return grf.ExtrudeZ;

                    case ExtrudeFromModes.Height:
                        return grf.ExtrudeZ;
               }
            }
            return 0;
        }

        /// <summary>
        /// Create the 3D line for one segment of a beam.
        /// Without a revolve, the line is translated by the beam's ExtrudeZ.
        /// With a revolve, the line is rotated around the revolve axis by the angle matching ExtrudeZ.
        /// </summary>
        private BeamLine CreateBeamLine(BeamTree tree, esgPoint p1, esgPoint p2)
        {
            // The line sits at the extrude start height on viewer Y, with drawing Y mapped to
            // viewer Z.
            double depth = GetExtrudeStart(tree);

            BeamLine line = new BeamLine(p1.X, depth, p1.Y, p2.X, depth, p2.Y);
            if (_doRevolve)
            {
                esgPoint pt = new esgPoint(0, 0, PointTypes.Normal);
                // The radius is the drawing distance from (0,0) to the revolve centre, so ExtrudeZ
                // is treated as an arc length on that circle. Example: radius 100 gives a
                // circumference of 628.3, and ExtrudeZ 31.4 then gives 18 degrees.
                double dist = esgMath.Distance(pt, _revolveOriginEsg);
                double circ = Math.PI * 2 * dist;
                double degrees = tree.ExtrudeZ / circ * 360.0;

                // Move to the origin, rotate about the axis, then move back; this order makes the
                // turn happen about _revolveOrigin rather than about the world origin.
                Transformation trans = new Transformation();
                trans.Translation(-_revolveOrigin.X, -_revolveOrigin.Y, -_revolveOrigin.Z);
                line.TransformBy(trans);

                trans.Rotation(esgMath.Radians(degrees), _revolveVector);
                line.TransformBy(trans);

                trans.Translation(_revolveOrigin.X, _revolveOrigin.Y, _revolveOrigin.Z);
                line.TransformBy(trans);
            }
            else
            {
                // Without revolve, ExtrudeZ is a straight shift along viewer Y.
                line.Translate(0, tree.ExtrudeZ, 0);
            }

            return line;
        }

        /// <summary>
        /// Moves a mesh built around the origin to its place. In revolve mode the Y part of the
        /// vector is an arc length, so X and Z are applied as a shift and Y becomes an angle about
        /// the revolve axis, using the same radius rule as CreateBeamLine.
        /// </summary>
        private void PerformTranslate(Mesh mesh, Vector3D vector)
        {
            if (_doRevolve)
            {
                double distToTranslate = vector.Y;
                // Y is cleared before the shift so only X and Z move the mesh in a straight line;
                // the Y amount saved above is applied as the rotation.
                vector.Y = 0;
                mesh.Translate(vector);
                esgPoint pt = new esgPoint(0, 0, PointTypes.Normal);
                double dist = esgMath.Distance(pt, _revolveOriginEsg);
                double circ = Math.PI * 2 * dist;
                double degrees = distToTranslate / circ * 360.0;

                Transformation trans = new Transformation();
                trans.Translation(-_revolveOrigin.X, -_revolveOrigin.Y, -_revolveOrigin.Z);
                mesh.TransformBy(trans);

                trans.Rotation(esgMath.Radians(degrees), _revolveVector);
                mesh.TransformBy(trans);

                trans.Translation(_revolveOrigin.X, _revolveOrigin.Y, _revolveOrigin.Z);
                mesh.TransformBy(trans);

            }
            else {

                mesh.Translate(vector);
            }

        }

        /// <summary>
        /// Only three-point arcs use ArcSweepResolution; all other graphics get 0.1, which is also
        /// that field's starting value.
        /// </summary>
        private double GetSweepValue(esgGraphic grf)
        {
            if (grf is esgArc3pt)
            {
                return ArcSweepResolution;
            }

            return 0.1;
        }

        /// <summary>
        /// Creates the Standard Rail Sweep object using the curve parameter
        /// </summary>
        /// <param name="grf">The form object to be rendered</param>
        /// <param name="curve">The 2D/2.5D curve</param>
        private Mesh StandardRailSweep(esgGraphic grf, EyeEntities.ICurve curve, esgPoint referencePoint, bool closed)
        {
            // start is the low end of the rail; translate is ExtrudeZ, applied after the sweep
            // either as a shift or as an angle.
            double start = GetExtrudeStart(grf);
            double translate = GetTranslateDistance(grf);

            Mesh mesh;

            // closed is true for circle, ellipse, rectangle, polygon and filled-arc profiles, and
            // false for lines, polylines and unfilled arcs.
            double dwSweep = GetSweepValue(grf);
            if (_doRevolve)
            {
                // In revolve mode a shape with a transform mode of its own (a probe's wedge,
                // transducer or element markers) is still swept straight, then the whole mesh is
                // turned around the revolve axis by the angle that matches its ExtrudeZ.
                if (grf.ExtrudeTransformMode != ExtrudeTransformMode.ExtrudeAroundLine)
                {
                    // The rail runs parallel to viewer Y from the extrude start to the extrude
                    // end, at the reference point's X and drawing Y (viewer Z); the profile
                    // already sits at the start height.
                    Line rail = new Line(referencePoint.X, start, referencePoint.Y, referencePoint.X, GetExtrudeEnd(grf), referencePoint.Y);
                    mesh = Mesh.Sweep(rail, curve, dwSweep, closed, Mesh.natureType.PlainWithSharpEdges);

                    esgPoint pt = new esgPoint(0, 0, PointTypes.Normal);
                    double dist = esgMath.Distance(pt, _revolveOriginEsg);
                    double circ = Math.PI * 2 * dist;
                    // The angle comes from ExtrudeZ read as an arc length on the circle through
                    // the revolve centre, as in CreateBeamLine.
                    double degrees = translate / circ * 360.0;

                    Transformation trans = new Transformation();
                    trans.Translation(-_revolveOrigin.X, -_revolveOrigin.Y, -_revolveOrigin.Z);
                    mesh.TransformBy(trans);

                    trans.Rotation(esgMath.Radians(degrees), _revolveVector);
                    mesh.TransformBy(trans);

                    trans.Translation(_revolveOrigin.X, _revolveOrigin.Y, _revolveOrigin.Z);
                    mesh.TransformBy(trans);
                }
                else
                {
                    // The piece's own shapes (the default mode) revolve the profile itself through
                    // a fixed 120 degree arc centred on zero, that is from -60 to +60 degrees, with
                    // 100 slices.
                    int iStart = 0;
                    int iSweep = 120;
                    // The profile itself is revolved about _revolveVector through _revolveOrigin;
                    // ExtrudeDepth, ExtrudeZ and the closed flag play no part in this branch.
                    mesh = Mesh.Revolve(curve, dwSweep, esgMath.Radians(iStart - (iSweep/2)), esgMath.Radians(iSweep), _revolveVector, _revolveOrigin, 100, false, Mesh.natureType.PlainWithSharpEdges);
                }
            }
            else
            {
                // Same rail as in revolve mode, but the mesh gets the SmoothPlain nature instead
                // of sharp edges.
                Line rail = new Line(referencePoint.X, start, referencePoint.Y, referencePoint.X, GetExtrudeEnd(grf), referencePoint.Y);
                mesh = Mesh.Sweep(rail, curve, dwSweep, closed, Mesh.natureType.SmoothPlain);
                // ExtrudeZ shifts the finished mesh along viewer Y; any matrix transform is
                // applied afterwards by the calling builder.
                mesh.Translate(0, translate, 0);
            }
            return mesh;
        }

        /// <summary>
        /// Load a drawing object as 3D objects
        /// </summary>
        /// <param name="Layers"></param>
        public void LoadDrawing(esgLayers Layers)
        {
            // Hidden layers and graphics marked Hide3D are skipped. Nothing is cleared here, so
            // loading the same drawing twice adds every shape twice.
            foreach (esgLayer layer in Layers)
            {
                if (layer.Visible)
                {
                    foreach (esgGraphic grf in layer)
                    {
                        if (!grf.Hide3D) LoadGraphicBase(grf);
                    }
                }
            }

            // Resets the mouse tool to Pan and brings the toolbar checks in line with the viewer;
            // the single-layer overload below updates the toolbar but leaves the tool as it is.
            SetActiveTool(VPTools.Pan);
            UpdateToolbarState();
        }

        /// <summary>
        /// Loads one layer without resetting the active tool.
        /// </summary>
        public void LoadDrawing(esgLayer layer)
        {
            if (layer.Visible)
                {
                    foreach (esgGraphic grf in layer)
                    {
                        if (!grf.Hide3D) LoadGraphicBase(grf);
                    }
                }

            UpdateToolbarState();
        }

        /// <summary>
        /// Picks a builder by type; the first matching test wins, so the order decides which
        /// overload handles a graphic that passes more than one test.
        /// </summary>
        private void LoadGraphicBase(esgGraphic grf)
        {
            // Groups recurse into their members, so nested groups are flattened; a member's own
            // Hide3D flag is not checked on this path.
            if (grf is esgGroup)
            {
                foreach (esgGraphic loop in (grf as esgGroup).Graphics)
                {
                    LoadGraphicBase(loop);
                }
            }
            else if (grf.Primative != null)
                LoadPrimitiveBase(grf.Primative);
            else if (grf is esg3DPrimitive)
                LoadPrimitiveBase((esg3DPrimitive)grf);
            else if (grf is BeamTree)
                LoadGraphic((BeamTree)grf);
            else if (grf.ExtrudeDepth > 0 || grf.Reflective)
            {

                // Only graphics with a positive ExtrudeDepth, or marked Reflective, reach the 2D
                // builders; SetVisualAttributes marks imported shapes Reflective so flat imported
                // geometry still passes this test.
                try
                {
                    // Images and arc dimensions produce no mesh. Exceptions from any builder below
                    // are caught and written to debug output, so one failing graphic is skipped
                    // while the rest of the layer still loads.
                    if (
                            grf is esgImage || grf is esgImage2 || 
                            grf is esgArc3ptDimension || grf is esgArcDimension
                            ) { }
                    else
                    if (grf is esgCompositPolygon) LoadGraphic((esgCompositPolygon)grf);
                    else if (grf is esgCompositPolyline) LoadGraphic((esgCompositPolyline)grf);

                    else if (grf is esgRectangle2) LoadGraphic((esgRectangle2)grf);
                    else if (grf is esgPolygon) LoadGraphic((esgPolygon)grf);
                    else if (grf is esgPolyline) LoadGraphic((esgPolyline)grf);

                    else if (grf is esgArc3pt) LoadGraphic((esgArc3pt)grf);
                    else if (grf is esgEllipse) LoadGraphic((esgEllipse)grf);
                    else if (grf is esgCircle) LoadGraphic((esgCircle)grf);

                    else if (grf is esgRectangle) LoadGraphic((esgRectangle)grf);
                    else if (grf is IIsPolygon)
                    {
                        // Shapes exposing IIsPolygon are converted with GetPolygon(1f), take the
                        // original's Z settings through CopyZDimensionFrom, and are built as
                        // polygons; IIsPolyline shapes follow the same steps as polylines.
                        esgPolygon loadOther = (grf as IIsPolygon).GetPolygon(1f);
                        loadOther.CopyZDimensionFrom(grf);
                        LoadGraphic(loadOther);
                    }
                    else if (grf is IIsPolyline)
                    {
                        esgPolyline loadOther = (grf as IIsPolyline).GetPolyline(1f);
                        loadOther.CopyZDimensionFrom(grf);
                        LoadGraphic(loadOther);
                    }

                    else if (grf is esgLine) LoadGraphic((esgLine)grf);
                    else if (grf is esgPolyVolume) LoadGraphic((esgPolyVolume)grf);
                }
                catch (Exception er)
                {
                    // The graphic is left out of the 3D view, and the message goes to debug output
                    // only.
                    Debug.WriteLine("Exception rendering graphic {0}", er.Message);
                }
            }
          }

        /// <summary>
        /// Builds each composite polygon of the volume with the volume's extrude settings and
        /// matrix, recoloured yellow. The assignments change the child polygons themselves, so they
        /// keep these values after loading.
        /// </summary>
        private void LoadGraphic(esgPolyVolume import)
        {
            foreach (esgCompositPolygon loop in import._Polygons)
            {
                loop.FillStyle = Brushes.Yellow;
                loop.Color = Color.Yellow;
                loop.ExtrudeFrom = import.ExtrudeFrom;
                loop.ExtrudeDepth = import.ExtrudeDepth;
                loop.ExtrudeZ = import.ExtrudeZ;
                loop.ExtrudeTransformMode = import.ExtrudeTransformMode;
                loop.Matrix3DTransform = import.Matrix3DTransform;

                LoadGraphic(loop);
            }
        }

        /// <summary>
        /// Approximates an ellipse or elliptical arc with straight segments in the viewer XZ plane,
        /// centred on the graphic's Center at its extrude start height. Both angles at 0 means a
        /// full turn. Example: 50 segments over 2π gives steps of about 0.126 radians, or 7.2
        /// degrees.
        /// </summary>
        private CompositeCurve BuildEllipse(double width, double height, esgGraphic import, double startAngleRadians = 0, double endAngleRadians = 0, int segments = 400)
        {
            double YOffset = GetExtrudeStart(import);
            double sweepArc = Math.PI * 2;
            if (startAngleRadians != 0 || endAngleRadians != 0)
            {
                sweepArc = endAngleRadians - startAngleRadians;
 
            }
            // A negative sweep, with the end below the start, steps the angle backwards and traces
            // the arc the other way round.
            double angleStep = sweepArc / segments;

            double xRadius = width / 2;
            double yRadius = height / 2;

            ICurve[] lines = new ICurve[segments];

            double currentAngle = startAngleRadians;

            // Each segment joins the previous point to the next one, so consecutive lines share
            // their ends and the composite curve is continuous.
            double x1 = Math.Cos(currentAngle) * xRadius;
            double y1 = Math.Sin(currentAngle) * yRadius;

            for (int count = 0; count < segments; count++)
            {
                currentAngle += angleStep;

                double x2 = Math.Cos(currentAngle) * xRadius;
                double y2 = Math.Sin(currentAngle) * yRadius;

                lines[count] = new Line(x1, 0, y1, x2, 0, y2);

                x1 = x2;
                y1 = y2;
            }

            CompositeCurve ret = new CompositeCurve(lines);
            // Points are built around (0,0) and then moved together; drawing Y goes to viewer Z.
            ret.Translate(new Vector3D(import.Center.X, YOffset, import.Center.Y));
            return ret;
        }

        CompositeCurve BuildArcXZ(Point3D center, Point3D start, Point3D end, esgGraphic import)
        {
            // The radius is the distance from center to start, and the angles come from the X and
            // Y parts of the points, so only circular arcs are supported; radius*2 is passed as the
            // diameter.
            double radius = center.DistanceTo(start);

            // Atan2 returns angles between -π and π; their difference becomes the sweep, and its
            // sign sets the direction in which BuildEllipse walks.
            double startAngle = Math.Atan2(start.Y - center.Y, start.X - center.X);
            double endAngle = Math.Atan2(end.Y - center.Y,  end.X - center.X);

            return BuildEllipse(radius*2, radius*2, import, startAngle, endAngle, 400);
        }

        /// <summary>
        /// A zero radius builds nothing. The circle becomes a closed 50-segment curve, is swept, is
        /// transformed by any 3D matrix, and is added to both the scene and the zoom list.
        /// </summary>
        private void LoadGraphic(esgCircle import)
        {
            if (import.Radius == 0) return;

            CompositeCurve ellipse = BuildEllipse(import.Diameter, import.Diameter, import, 0, 0, 50);

            Mesh m1 = StandardRailSweep(import, ellipse, import.TopLeft, true);

            if (import.Matrix3DTransform != null)
                m1.TransformBy(new Transformation(import.Matrix3DTransform));

            view.Entities.Add(m1, 0, GetFillColor(import));
            _lstZoomGeometries.Add(m1);

        }
        /// <summary>
        /// Uses the library ellipse on the ZX plane at the extrude start height, instead of the
        /// segmented BuildEllipse.
        /// </summary>
        private void LoadGraphic(esgEllipse import)
        {
            double depth = GetExtrudeStart(import);
            Ellipse ellipse = new Ellipse(Plane.ZX, new Point3D(import.Center.X, depth, import.Center.Y), import.Height / 2, import.Width / 2);


            Mesh m1 = StandardRailSweep(import, ellipse, import.TopLeft, true);          

            if (import.Matrix3DTransform != null)
                m1.TransformBy(new Transformation(import.Matrix3DTransform));

            view.Entities.Add(m1, 0, GetFillColor(import));
            _lstZoomGeometries.Add(m1);
        }

        /// <summary>
        /// Corners go TopLeft, TopRight, BottomRight, BottomLeft and back to TopLeft, so the path
        /// closes on itself before the sweep.
        /// </summary>
        private void LoadGraphic(esgRectangle2 import)
        {
            double depth = GetExtrudeStart(import);
            List<Point3D> pts = new List<Point3D>();
            pts.Add(new Point3D(import.TopLeft.X, depth, import.TopLeft.Y));
            pts.Add(new Point3D(import.TopRight.X, depth, import.TopRight.Y));
            pts.Add(new Point3D(import.BottomRight.X, depth, import.BottomRight.Y));
            pts.Add(new Point3D(import.BottomLeft.X, depth, import.BottomLeft.Y));
            pts.Add(new Point3D(import.TopLeft.X, depth, import.TopLeft.Y));

            LinearPath line = new LinearPath(pts);

            Mesh m1 = StandardRailSweep(import, line, import.TopLeft, true);

            if (import.Matrix3DTransform != null)
                m1.TransformBy(new Transformation(import.Matrix3DTransform));

            view.Entities.Add(m1, 0, GetFillColor(import));
            _lstZoomGeometries.Add(m1);
        }

        /// <summary>
        /// Same closed corner path as the esgRectangle2 builder.
        /// </summary>
        private void LoadGraphic(esgRectangle import)
        {

            double depth = GetExtrudeStart(import);
            List<Point3D> pts = new List<Point3D>();
            pts.Add(new Point3D(import.TopLeft.X, depth, import.TopLeft.Y));
            pts.Add(new Point3D(import.TopRight.X, depth, import.TopRight.Y));
            pts.Add(new Point3D(import.BottomRight.X, depth, import.BottomRight.Y));
            pts.Add(new Point3D(import.BottomLeft.X, depth, import.BottomLeft.Y));
            pts.Add(new Point3D(import.TopLeft.X, depth, import.TopLeft.Y));

            LinearPath line = new LinearPath(pts);

            Mesh m1 = StandardRailSweep(import, line, import.TopLeft, true);
         
            if (import.Matrix3DTransform != null)
                m1.TransformBy(new Transformation(import.Matrix3DTransform));

            view.Entities.Add(m1, 0, GetFillColor(import));
            _lstZoomGeometries.Add(m1);
        }


        /// <summary>
        /// A line is swept as an open profile; its LineWeight is taken from LineWidth, which no
        /// other builder sets.
        /// </summary>
        private void LoadGraphic(esgLine import)
        {
            double depth = GetExtrudeStart(import);

            Line line = new Line(import.Start.X, depth, import.Start.Y, import.End.X, depth, import.End.Y);
            Mesh m1 = StandardRailSweep(import, line, import.TopLeft, false);
            m1.LineWeight = import.LineWidth;
            if (import.Matrix3DTransform != null)
                m1.TransformBy(new Transformation(import.Matrix3DTransform));

            view.Entities.Add(m1, 0, GetFillColor(import));
            _lstZoomGeometries.Add(m1);
        }


        /// <summary>
        /// Starts at the root with the root as its own parent, so the first BeamLine has zero
        /// length.
        /// </summary>
        private void LoadGraphic(BeamTree beam)
        {
            LoadBeamNode(beam.RootNode, beam.RootNode.Point, beam);
        }

        /// <summary>
        /// Depth-first: each node draws a line back to its parent's point, then recurses into its
        /// children. Beam lines get the beam's full colour rather than the alpha-50 fill colour,
        /// and they stay out of the zoom list.
        /// </summary>
        private void LoadBeamNode(BeamNode node, esgPoint startPoint, BeamTree beam)
        {
            if (node == null) return;

            esgPoint pt = node.Point;
            BeamLine bmLine = CreateBeamLine(beam, pt, startPoint);
            view.Entities.Add(bmLine, 0, beam.Color);

            foreach (BeamNode childNode in node.ChildNodes)
            {
                LoadBeamNode(childNode, pt, beam);
            }
        }

        /// <summary>
        /// Walks the points with bPoint holding the last end. A Normal point adds a straight line
        /// from bPoint. A Bow point is the middle of an arc from bPoint to the point after it; that
        /// next point is consumed by the extra ++count and becomes the new bPoint.
        /// </summary>
        private void LoadGraphic(esgCompositPolygon import)
        {
            double depth = GetExtrudeStart(import);


            esgPoint bPoint = import.Points[0];

            CompositeCurve rail = new CompositeCurve();
            for (int count = 1; count < import.Points.Count; count++)
            {
                if (import.Points[count].PointType == PointTypes.Normal)
                {
                    rail.CurveList.Add(new Line(bPoint.X, depth, bPoint.Y, import.Points[count].X, depth, import.Points[count].Y));
   
                }
                else if (import.Points[count].PointType == PointTypes.Bow)
                {
                    // A Bow point needs a point after it; as the last point, count + 1 is out of
                    // range and the exception reaches the catch in LoadGraphicBase.
                    esgArc3pt wkArc = new esgArc3pt(bPoint, import.Points[count + 1], import.Points[count]);

                    // Arcs over 180 degrees are split in two, so each Arc built from centre, start
                    // and end spans at most half a turn.
                    if (wkArc.Sweep > 180)
                    {
                        esgArc3pt wkArc1; esgArc3pt wkArc2;
                        wkArc.SplitArcCenter(out wkArc1, out wkArc2);
                        Arc arc = new Arc(new Point3D(wkArc1.CenterCircle.X, depth, wkArc1.CenterCircle.Y), new Point3D(wkArc1.StartPoint.X, depth, wkArc1.Start.Y), new Point3D(wkArc1.End.X, depth, wkArc1.End.Y));

                        rail.CurveList.Add(arc);

                        arc = new Arc(new Point3D(wkArc2.CenterCircle.X, depth, wkArc2.CenterCircle.Y), new Point3D(wkArc2.StartPoint.X, depth, wkArc2.Start.Y), new Point3D(wkArc2.End.X, depth, wkArc2.End.Y));

                        rail.CurveList.Add(arc);
                    }
                    else
                    {
                        Arc arc = new Arc(new Point3D(wkArc.CenterCircle.X, depth, wkArc.CenterCircle.Y), new Point3D(wkArc.StartPoint.X, depth, wkArc.StartPoint.Y), new Point3D(wkArc.End.X, depth, wkArc.End.Y));
                        rail.CurveList.Add(arc);
                    }

                    ++count;
                }

                bPoint = import.Points[count];
            }

            // Only the sweep and the add are guarded here; a failure prints to the console and no
            // mesh is added.
            try
            {
                Mesh m1 = StandardRailSweep(import, rail, import.FirstPoint, true);

                if (import.Matrix3DTransform != null)
                    m1.TransformBy(new Transformation(import.Matrix3DTransform));

                view.Entities.Add(m1, 0, GetFillColor(import));
                _lstZoomGeometries.Add(m1);
            }

            catch (Exception)
            {
                Console.WriteLine("Unable to create 3D mesh");
            }

        }

        /// <summary>
        /// Same walk as the composite polygon builder, but swept as an open profile, and the
        /// console message includes the exception text.
        /// </summary>
        private void LoadGraphic(esgCompositPolyline import)
        {
            double depth = GetExtrudeStart(import);


            esgPoint bPoint = import.Points[0];

            CompositeCurve rail = new CompositeCurve();
            for (int count = 1; count < import.Points.Count; count++)
            {
                if (import.Points[count].PointType == PointTypes.Normal)
                {
                    rail.CurveList.Add(new Line(bPoint.X, depth, bPoint.Y, import.Points[count].X, depth, import.Points[count].Y));

                }
                else if (import.Points[count].PointType == PointTypes.Bow)
                {
                    esgArc3pt wkArc = new esgArc3pt(bPoint, import.Points[count + 1], import.Points[count]);

                    if (wkArc.Sweep > 180)
                    {
                        esgArc3pt wkArc1; esgArc3pt wkArc2;
                        wkArc.SplitArcCenter(out wkArc1, out wkArc2);
                        Arc arc = new Arc(new Point3D(wkArc1.CenterCircle.X, depth, wkArc1.CenterCircle.Y), new Point3D(wkArc1.StartPoint.X, depth, wkArc1.Start.Y), new Point3D(wkArc1.End.X, depth, wkArc1.End.Y));

                        rail.CurveList.Add(arc);

                        arc = new Arc(new Point3D(wkArc2.CenterCircle.X, depth, wkArc2.CenterCircle.Y), new Point3D(wkArc2.StartPoint.X, depth, wkArc2.Start.Y), new Point3D(wkArc2.End.X, depth, wkArc2.End.Y));

                        rail.CurveList.Add(arc);
                    }
                    else
                    {
                        Arc arc = new Arc(new Point3D(wkArc.CenterCircle.X, depth, wkArc.CenterCircle.Y), new Point3D(wkArc.StartPoint.X, depth, wkArc.StartPoint.Y), new Point3D(wkArc.End.X, depth, wkArc.End.Y));
                        rail.CurveList.Add(arc);
                    }

                    ++count;
                }

                bPoint = import.Points[count];
            }

            try
            {
                Mesh m1 = StandardRailSweep(import, rail, import.FirstPoint, false);

                if (import.Matrix3DTransform != null)
                    m1.TransformBy(new Transformation(import.Matrix3DTransform));

                view.Entities.Add(m1, 0, GetFillColor(import));
                _lstZoomGeometries.Add(m1);
            }

            catch (Exception er)
            {
                Console.WriteLine("Unable to create 3D mesh\r\n" + er.Message);
            }

        }

        /// <summary>
        /// Closes the outline by appending a copy of the first point. Any failure is swallowed
        /// without a message, so the polygon simply does not appear.
        /// </summary>
        private void LoadGraphic(esgPolygon import)
        {
            try
            {
                double YOffset = GetExtrudeStart(import);


                List<Point3D> list = import.Points.Select(pt => new Point3D(pt.X, YOffset, pt.Y)).ToList();
                Point3D pt1 = list.First();
                Point3D pt2 = new Point3D(pt1.X, pt1.Y, pt1.Z);
                list.Add(pt2);

                LinearPath rail = new LinearPath(list);

                Mesh m1 = StandardRailSweep(import, rail, import.FirstPoint, true);
                if (import.Matrix3DTransform != null) 
                    m1.TransformBy(new Transformation(import.Matrix3DTransform));

                view.Entities.Add(m1, 0, GetFillColor(import));
                _lstZoomGeometries.Add(m1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Open outline with the points as given; exceptions pass up to the catch in
        /// LoadGraphicBase.
        /// </summary>
        private void LoadGraphic(esgPolyline import)
        {
            double YOffset = GetExtrudeStart(import);

            List<Point3D> list = import.Points.Select(pt => new Point3D(pt.X, YOffset, pt.Y)).ToList();
            LinearPath rail = new LinearPath(list);

            Mesh m1 = StandardRailSweep(import, rail, import.FirstPoint, false);
            if (import.Matrix3DTransform != null) 
                m1.TransformBy(new Transformation(import.Matrix3DTransform));

            view.Entities.Add(m1, 0, GetFillColor(import));
            _lstZoomGeometries.Add(m1);
        }

        /// <summary>
        /// A Height of 0 builds nothing. Arcs over 180 degrees are split, and each half passes
        /// through this method again.
        /// </summary>
        private void LoadGraphic(esgArc3pt import)
        {
            if (import.Height == 0) return;
            
            if (import.Sweep > 180)
            {
                esgArc3pt wkArc1; esgArc3pt wkArc2;
                import.SplitArcCenter(out wkArc1, out wkArc2);

                LoadGraphic(wkArc1);
                LoadGraphic(wkArc2);
            }
            else
            {
                double depth = GetExtrudeStart(import);

                Arc arc = new Arc(new Point3D(import.CenterCircle.X, depth, import.CenterCircle.Y), new Point3D(import.StartPoint.X, depth, import.StartPoint.Y), new Point3D(import.End.X, depth, import.End.Y));
                Mesh m1;
                // With a fill, the arc is closed by a chord from its end back to its start and
                // swept as a closed profile; without one, it is swept open and takes the outline
                // colour. The scene colour passed below is still the fill colour.
                if (import.FillStyle != null)
                {
                    Line line = new Line(import.End.X, depth, import.End.Y, import.StartPoint.X, depth, import.Start.Y);
                    CompositeCurve cmpCurve = new CompositeCurve(arc, line);
                    m1 = StandardRailSweep(import, cmpCurve, import.StartPoint, true);
                }
                else
                {
                    m1 = StandardRailSweep(import, arc, import.StartPoint, false);
                    m1.Color = import.Color;
                }


                if (import.Matrix3DTransform != null) 
                    m1.TransformBy(new Transformation(import.Matrix3DTransform));

                view.Entities.Add(m1, 0, GetFillColor(import));
                _lstZoomGeometries.Add(m1);
                }
        }

        /// <summary>
        /// Only cylinders, ellipsoids and 3D polygons are built; any other primitive type is
        /// ignored.
        /// </summary>
        private void LoadPrimitiveBase(esg3DPrimitive Primitive)
        {
            if (Primitive is esg3DCylinder) LoadPrimitive((esg3DCylinder)Primitive);
            else if (Primitive is esg3DEllipsoid) LoadPrimitive((esg3DEllipsoid)Primitive);
            else if (Primitive is esg3DPolygon) LoadPrimitive((esg3DPolygon)Primitive);
        }

        /// <summary>
        /// Swaps drawing Y and Z into the viewer frame, so dy is the Z difference and dz the Y
        /// difference. The cylinder is built centred on the origin and then moved to the midpoint.
        /// Example: Start (0,0,0) and End (10,4,20) give dx 10, dy 20, dz 4, ends (-5,-10,-2) and
        /// (5,10,2), and a move of (5,10,2).
        /// </summary>
        private void LoadPrimitive(esg3DCylinder Primitive)
        {
            double dx = Primitive.End.X - Primitive.Start.X;
            double dy = Primitive.End.Z - Primitive.Start.Z;
            double dz = Primitive.End.Y - Primitive.Start.Y;

            Point3D point1 = new Point3D(-dx / 2, -dy / 2, -dz / 2);
            Point3D point2 = new Point3D(dx / 2, dy / 2, dz / 2);

            Mesh cylinder = Mesh.CreateCylinder(Primitive.Radius, point1, point2, Primitive.Slices, Mesh.natureType.PlainWithSharpEdges);

            Vector3D translate = new Vector3D(Primitive.Start.X + dx / 2, Primitive.Start.Z + dy / 2, Primitive.Start.Y + dz / 2);
            PerformTranslate(cylinder, translate);

            // Same alpha-50 rule as GetFillColor, but without the IGeometryFill test.
            Color drawColor = Color.FromArgb(50, Primitive.Color);
            if (Primitive.FillStyle != null)
            {
                SolidBrush b = (Primitive.FillStyle as SolidBrush); // must be to render fill
                if (b != null) drawColor = Color.FromArgb(50, b.Color);
            }

            view.Entities.Add(cylinder, 0, drawColor);
            _lstZoomGeometries.Add(cylinder);
        }

        /// <summary>
        /// A unit sphere with 16 by 16 subdivisions is scaled by half of Width, Length and Height
        /// along viewer X, Y and Z, then moved to Center with Y and Z swapped.
        /// </summary>
        private void LoadPrimitive(esg3DEllipsoid Primitive)
        {
            Mesh ellipsoid = Mesh.CreateSphere(1, 16, 16);

            ellipsoid.Scale(Primitive.Width / 2, Primitive.Length / 2, Primitive.Height / 2);

            Vector3D translate = new Vector3D(Primitive.Center.X, Primitive.Center.Z, Primitive.Center.Y);
            PerformTranslate(ellipsoid, translate);

            Color drawColor = Color.FromArgb(50, Primitive.Color);
            if (Primitive.FillStyle != null)
            {
                SolidBrush b = (Primitive.FillStyle as SolidBrush);
                if (b != null) drawColor = Color.FromArgb(50, b.Color);
            }

            view.Entities.Add(ellipsoid, 0, drawColor);
            _lstZoomGeometries.Add(ellipsoid);
        }

        /// <summary>
        /// The primitive's polygon goes through the ordinary polygon builder, so its own extrude
        /// settings and matrix apply.
        /// </summary>
        private void LoadPrimitive(esg3DPolygon Primitive)
        {
            LoadGraphic(Primitive.Polygon);
        }

        /// <summary>
        /// Builds a mesh in the drawing's own XY frame, swept along Z by ExtrudeDepth from the
        /// first point with a step of 1, then rotated 90 degrees using the first two path vertices.
        /// The path needs at least two points, and the mesh is not added to the scene or to the
        /// zoom list.
        /// </summary>
        public Mesh BuildMesh(esgPolygon Polygon)
        {
            LinearPath rail = new LinearPath(ConvertESG(Polygon.Points));
            Line line = new Line(Polygon.FirstPoint.X, Polygon.FirstPoint.Y, 0, Polygon.FirstPoint.X, Polygon.FirstPoint.Y, Polygon.ExtrudeDepth);
            Mesh ret = Mesh.Sweep(line, rail, 1, true, Mesh.natureType.PlainWithSharpEdges);
            ret.Color = Polygon.Color;
            ret.Rotate(esgMath.Radians(90), rail.Vertices[1], rail.Vertices[0]);

            return ret;
        }

        /// <summary>
        /// Same steps as the esgPolygon overload; Bow points are used as plain vertices, so arcs
        /// are not rebuilt.
        /// </summary>
        public Mesh BuildMesh(esgCompositPolygon Polygon)
        {
            LinearPath rail = new LinearPath(ConvertESG(Polygon.Points));
            Line line = new Line(Polygon.FirstPoint.X, Polygon.FirstPoint.Y, 0, Polygon.FirstPoint.X, Polygon.FirstPoint.Y, Polygon.ExtrudeDepth);
            Mesh ret = Mesh.Sweep(line, rail, 1, true, Mesh.natureType.PlainWithSharpEdges);
            ret.Color = Polygon.Color;
            ret.Rotate(esgMath.Radians(90), rail.Vertices[1], rail.Vertices[0]);

            return ret;
        }

        /// <summary>
        /// Keeps drawing X and Y as viewer X and Y, unlike the loaders, which move drawing Y to
        /// viewer Z.
        /// </summary>
        public List<Point3D> ConvertESG(List<esgPoint> Points)
        {
            return Points.Select(pt => new Point3D(pt.X, pt.Y)).ToList();

        }

        public List<Point3D> ConvertESGXZ(List<esgPoint> Points)
        {
            return Points.Select(pt => new Point3D(pt.X, pt.Y)).ToList();
        }


        /// <summary>
        /// Points with a Z value keep all three coordinates unchanged.
        /// </summary>
        public Point3D ConvertESG(esgPoint Point)
        {

            if (double.IsNaN(Point.Z)) return new Point3D(Point.X, 0, Point.Y); //Invert Y and Z
            else return new Point3D(Point.X, Point.Y, Point.Z);
        }


        #region Import & Export Functions ***********************************************************
        public void ImportAutodesk(esgLayers Layers, string FileName)
        {
            // The 3D control in this build reads no file, so a DXF file goes to the drawing's own
            // reader, which asks for the units itself.
            if (System.IO.Path.GetExtension(FileName).Equals(".dxf", StringComparison.OrdinalIgnoreCase))
            {
                // Layer index 0 through GetLayer, which first creates a layer if the collection is
                // empty.
                new DXF().ImportDXF(GetLayer(Layers, 0), FileName);
                return;
            }

            // 1.0 leaves coordinates unchanged; choosing inches in the dialog multiplies every
            // coordinate by 25.4, so 2 inches becomes 50.8.
            double conversion = 1.0;

            using (frmImportAutodesk form = new frmImportAutodesk())
            {

                form.ShowDialog();

                if (form.Scale == UnitsScales.Inches) conversion = 25.4;
            }

            devDept.Eyeshot.Translators.ReadAutodesk readFile = new devDept.Eyeshot.Translators.ReadAutodesk(FileName, "", true, true);

            // The reader is run through the viewer, and the results are then taken from
            // readFile.Entities.
            view.DoWork(readFile);

            // Each entity becomes drawing graphics on the layer GetLayer picks. Only X and Y are
            // used, so Z is dropped; dimensions, block references and other types add nothing.
            Entity[] ent = readFile.Entities;
            if (ent == null)
            {
                MessageBox.Show(SYTAREX.UI.Services.StaticLocalization.GetLocalizedString("$2153 Entities failed to load"), SYTAREX.UI.Services.StaticLocalization.GetLocalizedString("$2152 Import Autodesk"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return; // no entities returned
            }

            // Convert entities to drawing graphics

            foreach (Entity loop in ent)
            {
                esgLayer drawLayer = GetLayer(Layers, loop.LayerIndex);

                if (loop is devDept.Eyeshot.Entities.Line)
                {
                    var draw = (devDept.Eyeshot.Entities.Line)loop;

                    esgLine add = new esgLine(draw.Color, draw.LineWeight, draw.StartPoint.X * conversion, draw.StartPoint.Y * conversion, draw.EndPoint.X * conversion, draw.EndPoint.Y * conversion);
                    SetVisualAttributes(loop, add);
                    drawLayer.Add(add);
                }
                else if (loop is devDept.Eyeshot.Entities.Arc)
                {
                    // Arcs become three-point arcs through start, end and the entity's midpoint,
                    // the same start, end, middle order the composite builders pass.
                    esgLine wkLine; esgArc3pt wkArc;

                    var draw = (devDept.Eyeshot.Entities.Arc)loop;

                    wkLine = new esgLine(draw.StartPoint.X * conversion, draw.StartPoint.Y * conversion, draw.EndPoint.X * conversion, draw.EndPoint.Y * conversion);
                    wkArc = new esgArc3pt(wkLine.Start, wkLine.End, new esgPoint(draw.MidPoint.X * conversion, draw.MidPoint.Y * conversion));
                    SetVisualAttributes(loop, wkArc);
                    drawLayer.Add(wkArc);
                }
                else if (loop is devDept.Eyeshot.Entities.CompositeCurve)
                {
                    // Composite curves are split into separate lines and arcs, and each part takes
                    // its visual attributes from the composite, not from the part.
                    esgLine wkLine; esgArc3pt wkArc;

                    var draw = (devDept.Eyeshot.Entities.CompositeCurve)loop;
                    foreach (ICurve part in draw.CurveList)
                    {
                        devDept.Eyeshot.Entities.Entity ePart = (devDept.Eyeshot.Entities.Entity)part;

                        if (ePart is devDept.Eyeshot.Entities.Arc)
                        {
                            var dwg = (devDept.Eyeshot.Entities.Arc)ePart;

                            wkLine = new esgLine(dwg.StartPoint.X * conversion, dwg.StartPoint.Y * conversion, dwg.EndPoint.X * conversion, dwg.EndPoint.Y * conversion);
                            wkArc = new esgArc3pt(wkLine.Start, wkLine.End, new esgPoint(dwg.MidPoint.X * conversion, dwg.MidPoint.Y * conversion));
                            SetVisualAttributes(loop, wkArc);
                            drawLayer.Add(wkArc);
                        }
                        else if (ePart is devDept.Eyeshot.Entities.Line)
                        {
                            var dwg = (devDept.Eyeshot.Entities.Line)ePart;

                            esgLine add = new esgLine(dwg.Color, dwg.LineWeight, dwg.StartPoint.X * conversion, dwg.StartPoint.Y * conversion, dwg.EndPoint.X * conversion, dwg.EndPoint.Y * conversion);
                            SetVisualAttributes(loop, add);
                            drawLayer.Add(add);
                        }
                    }
                }

                else if (loop is devDept.Eyeshot.Entities.Circle)
                {
                    var draw = (devDept.Eyeshot.Entities.Circle)loop;

                    // The radius is cast to float before scaling.
                    esgCircle add = new esgCircle(new esgPoint(draw.Center.X * conversion, draw.Center.Y * conversion), (float)draw.Radius * conversion);
                    SetVisualAttributes(loop, add);
                    drawLayer.Add(add);
                }

                else if (loop is devDept.Eyeshot.Entities.LinearPath)
                {
                    var draw = (devDept.Eyeshot.Entities.LinearPath)loop;

                    esgPolyline add = new esgPolyline();
                    foreach (Point3D pt in draw.Vertices)
                    {
                        add.AddPoint(pt.X * conversion, pt.Y * conversion);
                    }
                    SetVisualAttributes(loop, add);
                    drawLayer.Add(add);
                }

                else if (loop is devDept.Eyeshot.Entities.EllipticalArc)
                {
                    var draw = (devDept.Eyeshot.Entities.EllipticalArc)loop;
                    // Regen(0.1) fills Vertices, which are copied point by point into a polyline.
                    draw.Regen(0.1);

                    esgPolyline add = new esgPolyline();
                    foreach (Point3D pt in draw.Vertices)
                    {
                        add.AddPoint(pt.X * conversion, pt.Y * conversion);
                    }
                    SetVisualAttributes(loop, add);
                    drawLayer.Add(add);
                }
                else if (loop is devDept.Eyeshot.Entities.LinearDim)
                {
                }
                else if (loop is devDept.Eyeshot.Entities.DiametricDim)
                {
                }
                else if (loop is devDept.Eyeshot.Entities.BlockReference)
                {

                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Copy the entity attributes to the graphic attributes
        /// </summary>
        /// <param name="entity">Source of visual attributes</param>
        /// <param name="graphic">Destination for visual attributes</param>
        private void SetVisualAttributes(devDept.Eyeshot.Entities.Entity entity, esgGraphic graphic)
        {
            // Colour and width are copied, and near-white (every channel over 240) becomes black.
            // Reflective is set so LoadGraphicBase builds these shapes even though they have no
            // extrude depth.
            graphic.Color = entity.Color;
            graphic.LineWidth = entity.LineWeight;   

            // White line converted to black
            if (graphic.Color.R>240 && graphic.Color.G>240 && graphic.Color.B > 240)
                graphic.Color=Color.Black;

            graphic.Reflective = true;
        }

        /// <summary>
        /// Makes sure one layer exists, so Layers[0] is always valid. Index 0, or an index past the
        /// viewer's layer table, maps to the first layer; any other index is looked up by name in
        /// view.Layers, matched without regard to case, and a new drawing layer is created when no
        /// name matches.
        /// </summary>
        private esgLayer GetLayer(esgLayers Layers, int LayerIndex)
        {
            // Force a layer collection
            if (Layers.Count() == 0) Layers.Add(new esgLayer(""));


            if (LayerIndex == 0)    return Layers[0]; //Default to zero
            else if (LayerIndex > view.Layers.Count - 1) return Layers[0]; // No matching layer
            else
            {
                devDept.Eyeshot.Layer wkLayer = view.Layers[LayerIndex];

                foreach (esgLayer l1 in Layers)
                {
                    if (string.Compare(l1.Name, wkLayer.Name, StringComparison.OrdinalIgnoreCase) == 0) return l1;
                }

                //Not found - create new
                esgLayer newLayer = new esgLayer(wkLayer.Name);
                Layers.Add(newLayer);
                return newLayer;
            }
        }

        /// <summary>
        /// An empty name opens a save dialog that defaults to DWG; cancelling returns with nothing
        /// written. The extension test below ignores case.
        /// </summary>
        public void ExportAutodesk(esgLayers Layers, string FileName = "")
        {
            if (FileName.Length == 0)
            {
                using (SaveFileDialog save = new SaveFileDialog())
                {
                    save.DefaultExt = "dwg";
                    save.Filter = "DXF (*.dxf)|*.dxf| DWG (*.dwg)|*.dwg";
                    save.FilterIndex = 2; // default dwg
                    save.Tag = ""; // no previous entry
                    save.Title = "Export AutoCAD";

                    if (save.ShowDialog() != DialogResult.OK) return;

                    FileName = save.FileName;
                }
            }

            // The 3D control in this build writes no file, so a DXF file goes to the drawing's own
            // writer, as the import goes to its reader.
            if (System.IO.Path.GetExtension(FileName).Equals(".dxf", StringComparison.OrdinalIgnoreCase))
                DXF.ExportDXF(FileName, Layers);
        }

        public void ExportSTEP(string FileName = "")
        {
            if (FileName.Length == 0)
            {
                using (SaveFileDialog save = new SaveFileDialog())
                {
                    save.DefaultExt = "STEP";
                    save.Filter = "STEP (*.STEP)|*.STEP";
                    save.FilterIndex = 2;
                    save.Tag = ""; // no previous entry
                    save.Title = "Export STEP";

                    if (save.ShowDialog() != DialogResult.OK) return;

                    FileName = save.FileName;
                }
            }
        }

        #endregion


        /// <summary>
        /// Arrow and Move match no case and leave the current ActionMode as it was.
        /// </summary>
        public void SetActiveTool(VPTools tool)
        {

            switch (tool)
            {
                case VPTools.Pan:

                    view.ActionMode = actionType.Pan;
                    break;

                case VPTools.Window:
                    view.ActionMode = actionType.ZoomWindow;
                    break;

                case VPTools.Rotate:
                    view.ActionMode = actionType.Rotate;
                    break;
            }
        }


        /// <summary>
        /// Fits to the loaded meshes when there are any, so beam lines and other scene entities do
        /// not count; with none, it fits the whole scene. It always repaints.
        /// </summary>
        public void ZoomFit()
        {
            if (_lstZoomGeometries.Count>0) 
                view.ZoomFit(_lstZoomGeometries, false);
            else 
                view.ZoomFit();
            view.Invalidate();
        }

        public void CopyToClipboardRaster()
        {
            view.CopyToClipboardRaster();
        }

        public void CopyToClipboardVector()
        {
            view.CopyToClipboardVector(true);
        }
        #region Command Handlers

        /// <summary>
        /// Update the checked state of the toolbar buttons
        /// </summary>
        private void UpdateToolbarState()
        {
            // The three render buttons are checked from DisplayMode and DashedHiddenLines, so at
            // most one is checked at a time; the perspective and isometric buttons are not updated
            // here.
            cmdRenderModeShaded.Checked = view.DisplayMode == displayType.Rendered;
            cmdRenderModeHiddenLine.Checked = view.DisplayMode == displayType.HiddenLines && view.HiddenLines.DashedHiddenLines == false;
            cmdRenderModeDashedLine.Checked = view.DisplayMode == displayType.HiddenLines && view.HiddenLines.DashedHiddenLines == true;

            cmdViewGrid.Checked = view.Grid.Visible;
            
        }

        /// <summary>
        /// Each view button sets a standard camera direction and then fits; Trimetric is used by
        /// the 3D button.
        /// </summary>
        private void cmdViewFront_Click(object sender, EventArgs e)
        {
            view.SetView(viewType.Front);
            ZoomFit();
            view.Invalidate();
        }

        private void cmdViewBack_Click(object sender, EventArgs e)
        {
            view.SetView(viewType.Back);
            ZoomFit();
            view.Invalidate();
        }

        private void cmdViewTop_Click(object sender, EventArgs e)
        {
            view.SetView(viewType.Top);
            ZoomFit();
            view.Invalidate();
        }

        private void cmdViewBottom_Click(object sender, EventArgs e)
        {
            view.SetView(viewType.Bottom);
            ZoomFit();
            view.Invalidate();
        }

        private void cmdViewLeft_Click(object sender, EventArgs e)
        {
            view.SetView(viewType.Left);
            ZoomFit();
            view.Invalidate();
        }

        private void cmdViewRight_Click(object sender, EventArgs e)
        {
            view.SetView(viewType.Right);
            ZoomFit();
            view.Invalidate();
        }

        private void cmdView3D_Click(object sender, EventArgs e)
        {
            view.SetView(viewType.Trimetric);
            ZoomFit();
            view.Invalidate();
        }



        /// <summary>
        /// Display-mode changes repaint and resync the checks; the meshes are not rebuilt.
        /// </summary>
        private void cmdRenderModeShaded_Click(object sender, EventArgs e)
        {
            view.DisplayMode = displayType.Rendered;
            view.Invalidate();
            UpdateToolbarState();
        }

        private void cmdRenderModeHiddenLine_Click(object sender, EventArgs e)
        {
            view.DisplayMode = displayType.HiddenLines;
            // Both hidden-line buttons use HiddenLines mode and differ only in DashedHiddenLines.
            view.HiddenLines.DashedHiddenLines = false;
            view.Invalidate();
            UpdateToolbarState();
        }

        private void cmdRenderModeDashedLine_Click(object sender, EventArgs e)
        {
            view.DisplayMode = displayType.HiddenLines;
            view.HiddenLines.DashedHiddenLines = true;
            view.Invalidate();
            UpdateToolbarState();
        }


        /// <summary>
        /// Toggles the grid and reads the button check back from the viewer's own state.
        /// </summary>
        private void cmdViewGrid_Click(object sender, EventArgs e)
        {
            view.Grid.Visible = !view.Grid.Visible;
            view.Invalidate();
            UpdateToolbarState();
        }

        /// <summary>
        /// The projection is changed before ZoomFit so the fit is computed for the new projection.
        /// </summary>
        private void cmdViewPerspective_Click(object sender, EventArgs e)
        {
            view.Camera.ProjectionMode = views.projectionType.Perspective;
            ZoomFit();
            view.Invalidate();
            UpdateToolbarState();
        }

        /// <summary>
        /// Sets an orthographic projection; the camera direction stays as it was.
        /// </summary>
        private void cmdViewISO_Click(object sender, EventArgs e)
        {
            view.Camera.ProjectionMode = views.projectionType.Orthographic;
            ZoomFit();
            view.Invalidate();
            UpdateToolbarState();
        }

        #endregion


    }
}
