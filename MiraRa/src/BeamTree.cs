/*
 * Keeps a beam tree of BeamNode vertices rooted at the start point and draws it on a render
 * surface as a graphic, together with optional overlays. The root's refracted-compression child is
 * treated as the end of the first beam. Draw and most path helpers start there, and each overlay
 * walk goes depth-first, carrying the path length reached so far so a marker can be cut into the
 * segment where a set distance falls. The Enable methods only store pens, limits and flags for
 * Draw to read. Draw saves its surface and Graphics in fields that the private drawing helpers
 * use, so those helpers only work during a Draw call. Other methods read out single beam paths,
 * crop the tree by distance or time, or add a Snell's-law angle chart to a layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace MiraRa
{
    public class BeamTree : esgGraphic, IDisposable
    {
        private Color[] _colorArray;
        private double _focusLength;
        private esgLine _focusLine;
        private esgCircle _focusMarker;
        private FocusMarker _focusType;
        private double _gateEnd;
        private Pen _gateMarkerPen;
        private double _gateStart;
        private Graphics _graphics;
        private bool _ignoreFirstBeam;
        private double _nearField;
        private Pen _nearFieldPen;
        private Pen _selectionPen;
        private RenderSurface _renderBox;
        private bool _renderColorList;
        private bool _renderGateMarker;
        private bool _renderNearField;
        private bool _showTOFLabel;
        private BeamNode _rootNode;
        private Pen _penStyle2;
        private string _wedgeMode;

        public BeamTree(esgPoint start)
        {
            base.FitIgnore = true;
            // Beam code restyles LineStyle directly, so a tree always has its own pen.
            base.LineStyle = new Pen(base.Color, 1f);
            // The root holds only the start point. The first beam is the segment from here to the
            // root's RefractCompressNode.
            _rootNode = new BeamNode(start);
            _renderNearField = _renderGateMarker = false;
        }
        public BeamNode RootNode {
            get { return _rootNode; }
            set { _rootNode = value; }
        }
        float _fltMaxAmplitude = 1.0F;
        public float MaxAmplitude {
            get { return _fltMaxAmplitude; }
            set { _fltMaxAmplitude = value; }
        }
        public esgPoint FirstPoint()
        {
            // Returns EmptyPoint when there is no root.
            if (_rootNode == null) {
                return esgPoint.EmptyPoint;
            } else {
                return _rootNode.Point;
            }
        }
        public esgLine FirstBeam()
        {
            if (_rootNode == null) {
                return null;
            }
            // Looks only at the root's refracted-compression child. The root's other children are
            // never reported as a first beam.
            if (_rootNode.RefractCompressNode == null) {
                return null;
            }
            return new esgLine(_rootNode.Point, _rootNode.RefractCompressNode.Point, GeometryCategories.None);
        }
        public esgPolyline GetCompressBeamPath()
        {
            esgPolyline returnValue = new esgPolyline();

            // Follows a single compression chain, taking refraction over reflection at each node
            // and ignoring shear children. It stops at the first node with neither, and with no
            // root the polyline stays empty.
            BeamNode node = _rootNode;
            while (node != null) {
                returnValue.AddPoint(node.Point);
                if (node.RefractCompressNode != null) {
                    node = node.RefractCompressNode;
                } else {
                    node = node.ReflectCompressNode;
                }
            }
            return returnValue;
        }

        public esgPolyline GetShearBeamPath()
        {
            esgPolyline returnValue = new esgPolyline();

            BeamNode node = _rootNode;
            // The first step always goes through the root's compressional first beam. If the root
            // has no such child, the shear walk starts at the root itself. Either way a root node
            // is required.
            if (node.RefractCompressNode != null) {
                returnValue.AddPoint(node.Point);
                node = node.RefractCompressNode;
            }

            while (node != null) {
                returnValue.AddPoint(node.Point);
                // From here on the walk takes the refracted shear child over the reflected one and
                // stops at the first node with neither.
                if (node.RefractShearNode != null) {
                    node = node.RefractShearNode;
                } else {
                    node = node.ReflectShearNode;
                }
            }

            return returnValue;
        }
        public BeamNode GetLastNode(BeamNode start = null)
        {
            if (start == null) {
                start = RootNode;
            }
            // Descends through FirstChildNode, reflected compression first, until it reaches a
            // leaf. The recursion goes as deep as that one path is long.
            BeamNode childNode = start.FirstChildNode;
            if (childNode == null) {
                return start;
            }
            if (start.NumChildNodes > 0) {
                return GetLastNode(childNode);
            } else {
                return start;
            }
        }
        public Pen LineStyle2 {
            get {
                // The dashed copy is made from LineStyle on the first read only, so later changes
                // to LineStyle's colour or width do not reach it.
                if (_penStyle2 == null) {
                    _penStyle2 = (Pen)LineStyle.Clone();
                    _penStyle2.Width = 1.0F;
                    _penStyle2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                }
                return _penStyle2;
            }
            set { _penStyle2 = value; }
        }
        public string PointsString {
            get {
                // Each point is written after a ";" with one decimal, so the string starts with a
                // separator, as in ";(0.0,0.0);(10.0,5.5)". An empty tree gives "".
                List<esgPoint> Points = new List<esgPoint>(GetPoints());
                string returnValue = "";
                foreach (esgPoint point in Points) {
                    returnValue = string.Format("{0};({1:0.0},{2:0.0})", returnValue, point.X, point.Y);
                }
                return returnValue;
            }
        }
        public string WedgeMode {
            get { return _wedgeMode; }
            set { _wedgeMode = value; }
        }

        public bool IgnoreFirstBeam {
            get { return _ignoreFirstBeam; }
            set { _ignoreFirstBeam = value; }
        }

        public bool ShowTOFLabel {
            get { return _showTOFLabel; }
            set { _showTOFLabel = value; }
        }

        public void EnableNearField(double nearField, Color color)
        {
            _renderNearField = true;
            _nearField = nearField;
            // Draws the near-field stretch as a 5-pixel dotted line along the path, up to
            // _nearField.
            _nearFieldPen = new Pen(color, 5.0F);
            _nearFieldPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        }

        public void EnableGateMarker(double gateStart, double gateLength, bool ignoreFirstBeam, Color color)
        {
            _renderGateMarker = true;
            _gateStart = gateStart;
            // Stores the gate as an interval of path length: a start of 20 with a length of 10
            // covers 20 to 30. The shared _ignoreFirstBeam flag is also overwritten here.
            _gateEnd = gateStart + gateLength;
            _ignoreFirstBeam = ignoreFirstBeam;
            _gateMarkerPen = new Pen(color, 4.0F);

        }

        public void EnableFocusMarker(FocusMarker focusType, double focusLength, esgLine focusLine, bool ignoreFirstBeam, Color color)
        {
            // Sets no render flag of its own. Draw picks the marker routine from _focusType alone.
            // The circle's centre is left empty until a drawing pass places it.
            _focusType = focusType;
            _focusLength = focusLength;
            _focusLine = focusLine;
            _ignoreFirstBeam = ignoreFirstBeam;
            _focusMarker = new esgCircle(Color.Transparent, 1.0F, esgPoint.EmptyPoint, 0.5);
            _focusMarker.FillStyle = new SolidBrush(color);
        }

        public void EnableMarker(bool ignoreFirstBeam)
        {
            _ignoreFirstBeam = ignoreFirstBeam;
        }

        public void EnableColorList(Color[] colorArray)
        {
            // DrawBeam picks colours by depth modulo the array length, so the array must have at
            // least one entry.
            _renderColorList = true;
            _colorArray = colorArray;
        }

        public void EnableSelection(Color color)
        {
            _selectionPen = new Pen(color, 6.0F);
        }

        public void EnableGhosting()
        {
            // Turns every overlay that has already been created into translucent light grey (alpha
            // 100) and switches off the colour list. An overlay enabled later keeps its own
            // colour, and a LineStyle2 that already exists keeps its colour too.
            _renderColorList = false;
            LineStyle.Color = Color.FromArgb(100, Color.LightGray);
            if (_nearFieldPen != null) {
                _nearFieldPen.Color = Color.FromArgb(100, Color.LightGray);
            }
            if (_gateMarkerPen != null) {
                _gateMarkerPen.Color = Color.FromArgb(100, Color.LightGray);
            }
            if (_focusMarker != null) {
                _focusMarker.FillStyle = new SolidBrush(Color.FromArgb(100, Color.LightGray));
            }
            if (_selectionPen != null) {
                _selectionPen.Color = Color.FromArgb(100, Color.LightGray);
            }
        }

        /// <summary>
        /// Copies only the node geometry through CloneNode; pens, markers, flags and other node
        /// fields are not carried over.
        /// </summary>
        /// <summary>
        /// The correction the ray trace applied when it built this tree (null for none).
        /// </summary>
        public BeamCorrection CorrectionUsed;

        /// <summary>
        /// The nodes of this tree that take the same turns as the template path: at each node the
        /// child of the template's kind (reflected or refracted, and with matchSoundMode also the
        /// template's shear or compression). reverse reads the template from its end, for a tree
        /// traced back along it; extendOne adds the refraction that follows the last matched node.
        /// Stops early where the tree has no such child.
        /// </summary>
        public BeamNodePath GetBeamNodePath(BeamNodePath template, bool reverse, bool matchSoundMode, bool extendOne)
        {
            BeamNodePath result = new BeamNodePath(this);
            // Returns a path holding only the tree when there is no root.
            BeamNode node = _rootNode;
            if (node == null) return result;
            result.Add(node);
            // The root is always added, and the first step always goes to the root's refracted
            // compression, whatever the template says.
            node = node.RefractCompressNode;
            int segments = template.NumSegments;
            // On a full match the result holds NumSegments + 1 nodes: the root, one node per loop
            // pass for i = 1 to NumSegments - 1, and the node added after the loop. A one-segment
            // template skips the loop and gives root plus first node.
            for (int i = 1; node != null && i < segments; i++)
            {
                result.Add(node);
                // With 3 segments going forward, i = 1 reads segment 1 and interface 2, and i = 2
                // reads segment 2 and interface 3. Going in reverse, i = 1 reads segment 1 and
                // interface 3, and i = 2 reads segment 0 and interface 2.
                int seg = reverse ? segments - 1 - i : i;
                bool reflect = template.GetInterfaceReflect(reverse ? seg + 2 : seg + 1);
                SoundModes mode = template.GetSegmentSoundMode(seg);
                BeamNode shear = reflect ? node.ReflectShearNode : node.RefractShearNode;
                BeamNode compress = reflect ? node.ReflectCompressNode : node.RefractCompressNode;
                // With matchSoundMode only the child of the template's mode is taken. Otherwise
                // that child is preferred, then shear, then compression, all of the template's
                // reflect or refract kind.
                if (matchSoundMode) node = mode == SoundModes.Shear ? shear : compress;
                else node = (mode == SoundModes.Shear ? shear : compress) ?? shear ?? compress;
            }
            // When the walk breaks early, node is null and the nodes matched so far are returned
            // without a final node.
            if (node == null) return result;
            result.Add(node);
            if (extendOne)
            {
                // Refracted compression is preferred over refracted shear for the one extra node.
                BeamNode next = node.RefractCompressNode ?? node.RefractShearNode;
                if (next != null) result.Add(next);
            }
            return result;
        }

        public BeamTree Clone() {
            // The copy gets a fresh default pen and none of the Enable settings. A null root stays
            // null through CloneNode.
            BeamTree newBeamTree = new BeamTree(esgPoint.EmptyPoint);

            newBeamTree.RootNode = CloneNode(this._rootNode);

            return newBeamTree;
        }

        public override void Align(esgPoint ReferencePoint, AlignmentModes Mode)
        {
        }

        public void CropSoundPath(double TimeOfFlight)
        {

        }

        public override void Draw(RenderSurface renderBox, Graphics graphics)
        {
			// Stores the surface and Graphics first, because every private drawing helper reads
			// them from the fields rather than from parameters.
			if (_rootNode == null) return;

            _renderBox = renderBox;
            _graphics = graphics;
            // Every pass starts at the root's refracted-compression child, measured from the root
            // point, so other children of the root are not drawn.
            BeamNode node = _rootNode.RefractCompressNode;
            esgPoint sp = _rootNode.Point;

            // Determine what to draw based on values from this class
            if (_selectionPen != null) {
                // The overlays are drawn before the beams so that the beams appear on top of them.
                // The selection outline goes down first and sits lowest.
                DrawSelection(node, sp, 0);
            }
            if (_renderNearField) {
                DrawNearField(node, sp, 0);
            }
            if (_renderGateMarker) {
                DrawGateMarker(node, sp, 0);
            }
            if (_focusType == FocusMarker.HalfPath) {
                DrawFocusMarker_HalfPath(node, sp, 0);
            }
            if (_focusType == FocusMarker.Depth) {
                DrawFocusMarker_Depth(node, sp, 0);
            }
            if (_focusType == FocusMarker.Projection) {
                DrawFocusMarker_Projection(node, sp);
            }
            // Draw the beams
            DrawBeam(renderBox, graphics, node, sp, false, 0);
        }

        public void CropAtDistance(double Distance, CropStartPoints StartAt = CropStartPoints.Root)
        {
            // Any value other than Root measures from the root's first child, so the first segment
            // is left as it is. The root, and in that case its first child, must exist.
            if (StartAt == CropStartPoints.Root) {
                CropAtDistance(_rootNode, Distance);
            } else {
                CropAtDistance(_rootNode.FirstChildNode, Distance);
            }
        }

        private void CropAtDistance(BeamNode node, double Distance)
        {
            // Each branch is cropped on its own budget. With a Distance of 50 and a 30-long
            // segment, the child is left in place and its subtree gets 20. A 40-long segment after
            // that has its end moved 20 along its direction, and the nodes below it are removed.
            foreach (BeamNode childNode in node.ChildNodes) {
                double Distance_childNode = node.Point.Distance(childNode.Point);
                // A segment exactly as long as the remaining distance is not recursed into. Its
                // end is projected onto the same spot and its children are cleared.
                if (node.Point.Distance(childNode.Point) < Distance) {
                    CropAtDistance(childNode, Distance - Distance_childNode);
                } else {
                    // Moves the child along the original segment direction, from the parent's
                    // point, by the remaining distance.
                    childNode.Point = node.Point.Project(Distance, node.Point.Angle(childNode.Point), PointTypes.Vertex);
                    childNode.ClearChildren();
                }
            }
        }

        public void CropAtTime(double Time, CropStartPoints StartAt = CropStartPoints.Root)
        {
            if (StartAt == CropStartPoints.Root) {
                CropAtTime(_rootNode, Time);
            } else {
                CropAtTime(_rootNode.FirstChildNode, Time);
            }
        }

        private void CropAtTime(BeamNode node, double Time)
        {
            foreach (BeamNode childNode in node.ChildNodes) {
                // Uses the child's stored Length and Velocity rather than the point geometry, so
                // those fields must be set for the crop to work.
                double Time_childNode = childNode.TimeOfFlight;
                if (Time_childNode < Time) {
                    CropAtTime(childNode, Time - Time_childNode);
                } else {
                    // Turns the remaining time back into distance with the child's velocity. With
                    // 6 remaining and a velocity of 5.9, the end is moved 35.4 from the parent.
                    double Distance = childNode.Velocity * Time;
                    childNode.Point = node.Point.Project(Distance, node.Point.Angle(childNode.Point), PointTypes.Vertex);
                    childNode.ClearChildren();
                }
            }
        }

        public void CropAtSignal(double Signal)
        {

        }

        private float Attenuate(float amplitude, float distance)
        {
            const double attCoeff = 0.05;
            const int timeSamples = 400;

            // k = ln(0.05) / 400, so the returned amplitude is amplitude × 0.05^(distance/400). A
            // distance of 400 leaves 5%, and 200 leaves about 22.4%.
            double k = ln(attCoeff) / timeSamples;

            double y = Math.Exp(distance * k);

            return amplitude * (float)y;
        }

        private double ln(double input)
        {
            // Natural logarithm, computed as the logarithm to base e.
            return Math.Log(input, Math.Exp(1));
        }

        public override esgPoint[] BoundingPoints()
        {
            return GetPoints();
        }

        public esgPoint[] GetPoints()
        {
            // Collects points in pre-order, each parent before its children in ChildNodes order.
            // With no root the array is empty.
            List<esgPoint> pointList = new List<esgPoint>();
            AppendPoint(_rootNode, pointList);
            return pointList.ToArray();
        }

        public esgLine[] GetBeams()
        {
            List<esgLine> beamList = new List<esgLine>();
            if (_rootNode != null) {
                // Gives one line per parent-child link and includes every child of the root,
                // unlike Draw, which starts only from its refracted compression.
                foreach (BeamNode child in _rootNode.ChildNodes) {
                    AppendBeam(child, _rootNode.Point, beamList);
                }
            }
            return beamList.ToArray();
        }

        private BeamNode CloneNode(BeamNode node)
        {
            if (node == null) {
                return null;
            }

            // Clone copies only the point, so cloned nodes keep the tree's shape and positions but
            // have default mode, velocity, lengths and reflectors.
            BeamNode newNode = node.Clone();

            newNode.ReflectCompressNode = CloneNode(node.ReflectCompressNode);
            newNode.ReflectShearNode = CloneNode(node.ReflectShearNode);
            newNode.RefractCompressNode = CloneNode(node.RefractCompressNode);
            newNode.RefractShearNode = CloneNode(node.RefractShearNode);

            return newNode;
        }

        private void AppendPoint(BeamNode node, List<esgPoint> pointList)
        {
            if (node == null) return;

            pointList.Add(node.Point);
            foreach (BeamNode child in node.ChildNodes) {
                AppendPoint(child, pointList);
            }
        }

        private void AppendBeam(BeamNode node, esgPoint startPoint, List<esgLine> beamList)
        {
            if (node == null) return;

            esgPoint ep = node.Point;
            beamList.Add(new esgLine(startPoint, ep, GeometryCategories.None));

            foreach (BeamNode child in node.ChildNodes) {
                AppendBeam(child, ep, beamList);
            }
        }

        private void DrawBeam(RenderSurface renderBox, Graphics graphics, BeamNode node, esgPoint startPoint, bool shear, int depth)
        {
            if (node == null) return;

            esgPoint ep = node.Point;

            // View-localized coordinates
            PointF startPointF = _renderBox.TransWorldToView(startPoint);
            PointF endPointF = _renderBox.TransWorldToView(ep);

            // Styles
            Pen beamStyle = LineStyle;
            Pen beamStyle2 = this.LineStyle2;
            if (_renderColorList) {
                // Depth 0 is the first beam. With 3 colours a segment at depth 4 uses index 1.
                int mod = depth % _colorArray.Length;
                beamStyle.Color = _colorArray[mod];
                beamStyle2.Color = _colorArray[mod];
            }

            // Draw the compressional beam
            if (node.SoundMode == SoundModes.Compression) {
                // Only sharpdraw beam if visible within the cliprect
                if (graphics.ClipBounds.Contains(startPointF) && graphics.ClipBounds.Contains(endPointF)) {
                    graphics.DrawLine(beamStyle2, startPointF, endPointF);
                } else {
                    graphics.DrawLine(beamStyle, startPointF, endPointF);
                }
            } else {
                graphics.DrawLine(beamStyle, startPointF, endPointF);
            }

            // Draw the time of flight
            if (_showTOFLabel) {
                esgLine line = new esgLine(startPoint, ep, GeometryCategories.None);
                PointF mp = renderBox.TransWorldToView(line.Center);

                //fontHeight is the snell length scaled by the inverse of the fit scale
                float fontHeight = (float)(renderBox.Width / renderBox.Extents.Width);

                //Rotate the text to be parallel to the line.
                var origTransform = graphics.Transform;

                graphics.TranslateTransform(mp.X, mp.Y);

                double deg = line.Angle;

                // Keeps the text upright. An angle of 120 rotates by -300, which reads like a -60
                // turn, and an angle of exactly 270 is turned by 90.
                if (deg == 270) {
                    graphics.RotateTransform(90);
                } else if (deg >= 90 && deg <= 270) {
                    graphics.RotateTransform((float)(-deg - 180));
                } else {
                    graphics.RotateTransform((float)(-deg));
                }

                float scale = 1.0F;
                if (scale > 0) {
                    using (StringFormat sf = new StringFormat()) {
                        // The label shows this segment's time to two decimals, computed from its
                        // drawn length and the child's velocity. It gets a C or S prefix for the
                        // mode, and a second line shows the distance formatted by the surface.
                        string timeLabel = String.Format("{0:0.00}μs", line.Length / node.Velocity);
                        if ((node.SoundMode == SoundModes.Compression)) {
                            timeLabel = "C:" + timeLabel;
                        } else {
                            timeLabel = "S:" + timeLabel;
                        }
                        timeLabel = String.Format("{0}\r\n{1}", timeLabel, renderBox.FormatDistance(line.Length));
                        Font snl = new Font("Arial Unicode MS", fontHeight * scale * renderBox.TextScale, GraphicsUnit.Pixel);

                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;

                        graphics.DrawString(timeLabel, snl, new SolidBrush(beamStyle.Color), 0, 0, sf);
                    }
                }
                // Restores the saved transform so that the translation and rotation do not carry
                // over to the next segment or overlay.
                graphics.ResetTransform();
                graphics.Transform = origTransform;
            }
            if (node.Annotation != null) {
                node.Annotation.Draw(renderBox, graphics);
            }

            // ====================================================================
            // Continue to draw the child objects
            //
            foreach (BeamNode child in node.ChildNodes) {
                // Each child segment starts at this node's point and is one level deeper for the
                // colour choice.
                DrawBeam(renderBox, graphics, child, ep, false, depth + 1);
            }
        }

        private void DrawNearField(BeamNode node, esgPoint startPoint, double startLength)
        {
            if (node == null) {
                return;
            }
            // No near-field to render if current length already exceeds near-field length
            if (_nearField < startLength) {
                return;
            }
            esgPoint ep = node.Point;
            // The path length is carried through the recursion. With a near field of 25 and
            // segments of 10 and 20, the first is drawn whole and the second is cut at 15. Its
            // children then start at 30 and return at once.
            double len = startPoint.Distance(ep);
            double endLength = startLength + len;
            // Only adjust the endpoint to the near-field if the near-field occurs on this beamSegment
            if (_nearField <= endLength) {
                // The child walk still gets the uncut endLength. That makes every branch below a
                // cut segment stop at the check above.
                ep = ClipBeamSegment(startPoint, ep, len, _nearField - startLength);
            }
            // DrawThis
            PointF sp = _renderBox.TransWorldToView(startPoint);
            PointF endPtF = _renderBox.TransWorldToView(ep);
            _graphics.DrawLine(_nearFieldPen, sp, endPtF);
            // Go to next child
            foreach (BeamNode child in node.ChildNodes) {
                DrawNearField(child, ep, endLength);
            }
        }

        private void DrawSelection(BeamNode node, esgPoint startPoint, double startLength)
        {
            if (node == null) {
                return;
            }
            esgPoint ep = node.Point;
            double len = startPoint.Distance(ep);
            double endLength = startLength + len;
            // DrawThis
            PointF sp = _renderBox.TransWorldToView(startPoint);
            PointF endPtF = _renderBox.TransWorldToView(ep);
            // Traces every segment of the tree with the wide pen, under the beams. The lengths are
            // carried along but never used to cut anything.
            _graphics.DrawLine(_selectionPen, sp, endPtF);
            // Go to next child
            foreach (BeamNode child in node.ChildNodes) {
                DrawSelection(child, ep, endLength);
            }
        }

        private void DrawGateMarker(BeamNode node, esgPoint startPoint, double startLength)
        {
            if (node == null) {
                return;
            }
            // No gates to render if current length already exceeds end of gate
            if (_gateEnd < startLength) {
                return;
            }
            esgPoint ep = node.Point;
            double len = startPoint.Distance(ep);
            double endLength = startLength + len;
            // When the first beam is ignored, the length is reset to 0 at its end, so gate
            // positions are counted from the first interface.
            if (_ignoreFirstBeam && startPoint == _rootNode.Point) {
                // Skip the first gate
                endLength = 0;
            } else if (_gateStart < endLength) {
                // Caps are reset for each segment, and a diamond is added only where the gate
                // actually starts or ends inside this segment.
                _gateMarkerPen.EndCap = _gateMarkerPen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                esgPoint orgStartPoint = startPoint;
                // Is not the first beam but the
                // Gate start is less than the endLength, reset the gate start point
                if (_gateStart >= startLength) {
                    startPoint = ClipBeamSegment(orgStartPoint, ep, len, _gateStart - startLength);
                    // Add termination to the beginning of the gateLine
                    _gateMarkerPen.StartCap = System.Drawing.Drawing2D.LineCap.DiamondAnchor;
                }
                // Gate end is less than the endLength, reset the gate end point
                if (_gateEnd <= endLength) {
                    // Measures from orgStartPoint because startPoint may already have been moved
                    // to the gate start above.
                    ep = ClipBeamSegment(orgStartPoint, ep, len, _gateEnd - startLength);
                    // Add termination to the end of the gateLine
                    _gateMarkerPen.EndCap = System.Drawing.Drawing2D.LineCap.DiamondAnchor;
                }
                // DrawThisGate
                PointF sp = _renderBox.TransWorldToView(startPoint);
                PointF endPtF = _renderBox.TransWorldToView(ep);
                _graphics.DrawLine(_gateMarkerPen, sp, endPtF);
            }
            // Go to next child
            foreach (BeamNode child in node.ChildNodes) {
                DrawGateMarker(child, ep, endLength);
            }
        }

        private void DrawFocusMarker_HalfPath(BeamNode node, esgPoint startPoint, double startLength)
        {
            if (node == null) {
                return;
            }
            // No gates to render if current length already exceeds end of focus length
            if (_focusLength < startLength) {
                return;
            }
            esgPoint ep = node.Point;
            double len = startPoint.Distance(ep);
            double endLength = startLength + len;
            if (_ignoreFirstBeam && startPoint == _rootNode.Point) {
                // Skip the first gate
                endLength = 0;
            } else if (Math.Round(_focusLength, 3) <= Math.Round(endLength, 3)) {
                // The marker point also becomes the start point handed to the children.
                ep = ClipBeamSegment(startPoint, ep, len, _focusLength - startLength);
                _focusMarker.Center = ep;
                _focusMarker.Draw(_renderBox, _graphics);
            }
            // Go to next child
            foreach (BeamNode child in node.ChildNodes) {
                DrawFocusMarker_HalfPath(child, ep, endLength);
            }
        }

        private void DrawFocusMarker_Depth(BeamNode node, esgPoint startPoint, double startLength)
        {
            if (node == null) {
                return;
            }
            // No gates to render if current length already exceeds end of focus length
            if (_focusLength < startLength) {
                return;
            }
            esgPoint ep = node.Point;
            // Measures the vertical drop, |ΔY|, instead of the path length, so the focus sits at
            // an accumulated depth. The cut is still a linear share of the segment: a drop of 20
            // with a focus of 12 cuts at 12/20 of the way.
            double len = Math.Abs(startPoint.Y - ep.Y);
            double endLength = startLength + len;
            if (_ignoreFirstBeam && startPoint == _rootNode.Point) {
                // Skip the first gate
                endLength = 0;
            } else if (_focusLength < endLength) {
                ep = ClipBeamSegment(startPoint, ep, len, _focusLength - startLength);
                _focusMarker.Center = ep;
                _focusMarker.Draw(_renderBox, _graphics);
            }
            // Go to next child
            foreach (BeamNode child in node.ChildNodes) {
                DrawFocusMarker_Depth(child, ep, endLength);
            }
        }

        private void DrawFocusMarker_Projection(BeamNode node, esgPoint startPoint)
        {
            if (node == null) {
                return;
            }
            esgPoint ep = node.Point;
            esgPoint intersectPoint;
            esgLine beam = new esgLine(startPoint, ep, GeometryCategories.None);
            // Marks the first crossing with _focusLine on each branch, with the segment's end
            // points excluded, and stops that branch there. _ignoreFirstBeam is not consulted
            // here.
            if (beam.Intersect(_focusLine, out intersectPoint))
                if (beam.OnSegmentExclusive(ref intersectPoint)) {
                    _focusMarker.Center = intersectPoint;
                    _focusMarker.Draw(_renderBox, _graphics);
                    return;
                }
            // Go to next child
            foreach (BeamNode child in node.ChildNodes) {
                DrawFocusMarker_Projection(child, ep);
            }
        }

        private esgPoint ClipBeamSegment(esgPoint startPoint, esgPoint endPoint, double lineLength, double clipLength)
        {
            // Interpolates by the ratio clipLength / lineLength. For (0,0) to (10,0) with a length
            // of 10 and a clip of 4 the result is (4,0). A clip longer than the segment
            // extrapolates past its end.
            double p = clipLength / lineLength;
            double newX = p * (endPoint.X - startPoint.X) + startPoint.X;
            double newY = p * (endPoint.Y - startPoint.Y) + startPoint.Y;
            return new esgPoint(newX, newY, PointTypes.Vertex);
        }

        public esgPolyline GetShearBeamPathToGraphic(esgGraphic graphic, out BeamNode intersectionNode)
        {
            esgPolyline returnValue = new esgPolyline();

            intersectionNode = null;
            BeamNode node = _rootNode;

            // Walks the same shear chain as GetShearBeamPath. When the root has a first beam, the
            // root is added but not tested as a reflector.
            if (node.RefractCompressNode != null) {
                returnValue.AddPoint(node.Point);
                node = node.RefractCompressNode;
            }

            while (node != null) {
                returnValue.AddPoint(node.Point);
                // Stops at the first node whose Reflector equals the given graphic and returns the
                // points up to and including that node.
                if (node.Reflector != null)
                if (node.Reflector == graphic) {
                    intersectionNode = node;
                    return returnValue;
                }
                if (node.RefractShearNode != null) {
                    node = node.RefractShearNode;
                } else {
                    node = node.ReflectShearNode;
                }
            }

            // Returns null when the chain ends without reaching the graphic, and intersectionNode
            // then stays null.
            return null;
        }

        public esgPolyline GetCompressBeamPathToGraphic(esgGraphic graphic, out BeamNode intersectionNode)
        {
            esgPolyline returnValue = new esgPolyline();

            intersectionNode = null;
            BeamNode node = _rootNode;

            // Same walk as GetCompressBeamPath, ending at the given reflector. It returns null
            // with a null intersectionNode if that reflector is never reached.
            if (node.RefractCompressNode != null) {
                returnValue.AddPoint(node.Point);
                node = node.RefractCompressNode;
            }

            while (node != null) {
                returnValue.AddPoint(node.Point);
                if (node.Reflector != null)
                if (node.Reflector == graphic) {
                    intersectionNode = node;
                    return returnValue;
                }
                if (node.RefractCompressNode != null) {
                    node = node.RefractCompressNode;
                } else {
                    node = node.ReflectCompressNode;
                }
            }

            return null;
        }

        public esgPolyline GetShearBeamPathToWeld(out BeamNode intersectionNode)
        {
            esgPolyline returnValue = new esgPolyline();

            intersectionNode = null;
            BeamNode node = _rootNode;

            if (node.RefractCompressNode != null) {
                returnValue.AddPoint(node.Point);
                node = node.RefractCompressNode;
            }

            while (node != null) {
                returnValue.AddPoint(node.Point);
                // Stops at the first node whose reflector is tagged "WeldBevel", following the
                // shear chain.
                if (node.Reflector != null)
                if (node.Reflector.Tag == "WeldBevel") {
                    intersectionNode = node;
                    return returnValue;
                }
                if (node.RefractShearNode != null) {
                    node = node.RefractShearNode;
                } else {
                    node = node.ReflectShearNode;
                }
            }

            return null;
        }

        public esgPolyline GetCompressBeamPathToWeld(out BeamNode intersectionNode)
        {
            esgPolyline returnValue = new esgPolyline();

            intersectionNode = null;
            BeamNode node = _rootNode;

            if (node.RefractCompressNode != null) {
                returnValue.AddPoint(node.Point);
                node = node.RefractCompressNode;
            }

            while (node != null) {
                returnValue.AddPoint(node.Point);
                // Same test as the shear version, but following the compression chain.
                if (node.Reflector != null && node.Reflector.Tag == "WeldBevel") {
                    intersectionNode = node;
                    return returnValue;
                }
                if (node.RefractCompressNode != null) {
                    node = node.RefractCompressNode;
                } else {
                    node = node.ReflectCompressNode;
                }
            }

            return null;
        }

        public void AddSnellsChartToLayer(esgLayer layer, VelocityModes velocityMode)
        {
            // Adds nothing unless the first beam, the child of the chosen mode at its end, and
            // that node's IntersectRefLine all exist. A velocity mode other than Shear or
            // Longitudinal also adds nothing.
            BeamNode firstRefractBeamNode = _rootNode.RefractCompressNode;
            if (firstRefractBeamNode == null) {
                return;
            }
            BeamNode secondBeamNode = null;
            if (velocityMode == VelocityModes.Shear) {
                secondBeamNode = firstRefractBeamNode.RefractShearNode;
            } else if (velocityMode == VelocityModes.Longitudinal) {
                secondBeamNode = firstRefractBeamNode.RefractCompressNode;
            }
            if (secondBeamNode == null) {
                return;
            }

            esgLine intersectRef = firstRefractBeamNode.IntersectRefLine;
            if (intersectRef == null) {
                return;
            }
            esgPoint intersectOrigin = firstRefractBeamNode.Point;
            // Both angle wedges use the length of the first beam as their radius.
            double maxLength = intersectOrigin.Distance(_rootNode.Point);

            // Draws a 20-unit piece of the interface centred on the first interface point, 10
            // units towards each end of IntersectRefLine, with a green circle of radius 10 around
            // that point.
            esgLine refLine = new esgLine(intersectOrigin.Project(10.0, intersectOrigin.Angle(intersectRef.Start), PointTypes.Vertex),
                                          intersectOrigin.Project(10.0, intersectOrigin.Angle(intersectRef.End), PointTypes.Vertex),
                                          GeometryCategories.None);
            refLine.LineWidth = 4.0F;
            refLine.LineColor = Color.Green;
            layer.Add(refLine);

            esgCircle originPoint = new esgCircle(intersectOrigin, 10.0);
            originPoint.FillStyle = new SolidBrush(Color.FromArgb(30, Color.Green));
            originPoint.LineColor = Color.Empty;
            layer.Add(originPoint);

            //Angle of Incidence
            esgPoint endReflect = refLine.ProjectPointOffSide(refLine.PointOnSide(_rootNode.Point), 10.0);
            esgAngle angle = new esgAngle(intersectOrigin.Project(maxLength, intersectOrigin.Angle(_rootNode.Point), PointTypes.Vertex), intersectOrigin,
                                          intersectOrigin.Project(maxLength, refLine.Center.Angle(endReflect), PointTypes.Vertex));
            angle.LineWidth = 1.0F;
            angle.FillStyle = new SolidBrush(Color.FromArgb(30, Color.DodgerBlue));
            layer.Add(angle);

            //Angle of Refraction            
            endReflect = refLine.ProjectPointOffSide(refLine.PointOnSide(secondBeamNode.Point), 10.0);
            angle = new esgAngle(intersectOrigin.Project(maxLength, intersectOrigin.Angle(secondBeamNode.Point), PointTypes.Vertex), intersectOrigin,
                                          intersectOrigin.Project(maxLength, refLine.Center.Angle(endReflect), PointTypes.Vertex));
            angle.LineWidth = 1.0F;
            angle.FillStyle = new SolidBrush(Color.FromArgb(30, Color.DodgerBlue));
            layer.Add(angle);
        }

    }

}
