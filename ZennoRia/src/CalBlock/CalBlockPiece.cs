/*
 * Describes a rectangular block with optional rounded bottom corners and a list of targets, and
 * turns that description into XML, reflective geometry and drawings. Thickness follows
 * Document.SubjectPiece while AutoThickness is on. Width and Length are computed on each read from
 * a mode: a factor times Document.CalBlock's Thickness or D, or an absolute value. BlockSideRegion
 * feeds RenderSideOutline, and both ReflectiveGeometry and RenderSideView build from that outline
 * and pass the same region to every target. The radius setters and the Thickness setter clamp the
 * corner radii to the stored thickness, but ParseXMLNode assigns the fields directly without
 * clamping.
 */
namespace ZennoRia.CalBlock
{
    using ZennoRia.UTObjects.Base;
    using MiraRa;
    using SYTAREX.Services;
    using System.Drawing;
    using System.Xml;

    class CalBlockPiece : PieceBase
    {
        /// <summary>
        /// Targets owned by the block. They are written as child elements, rebuilt by ParseXMLNode
        /// and drawn after the block in every view.
        /// </summary>
        internal CalTargetList _targets = new CalTargetList();

        #region setters and getters

        public string BlockID
        {
            get { return _BlockID; }
            set { _BlockID = value; }
        }

        private bool _autoThickness = true;
        private float _thickness = 50.0f;
        /// <summary>
        /// While _autoThickness is true, the getter ignores _thickness and returns the subject
        /// piece's thickness. The setter still stores its value, which takes effect only after auto
        /// mode is switched off.
        /// </summary>
        public float Thickness
        {
            get
            {
                if (_autoThickness)
                    return Document.SubjectPiece.Thickness;
                else
                    return _thickness;
            }
            set
            {
                _thickness = value;
                // Clamps the radii against the newly stored _thickness, so lowering the thickness
                // can shrink radii that were set earlier.
                VerifyLimits();
            }
        }

        private float _widthAbs = 200.0f;
        public float WidthAbs
        {
            get { return _widthAbs; }
            set { _widthAbs = value; }
        }

        private float _widthFactor = 5.0f;
        public float WidthFactor
        {
            get { return _widthFactor; }
            set { _widthFactor = value; }
        }

        private FactorModes _widthMode = FactorModes.T;
        public FactorModes WidthMode
        {
            get { return _widthMode; }
            set { _widthMode = value; }
        }

        /// <summary>
        /// Computed on every read. Example: mode T, factor 5 and a CalBlock thickness of 50 give
        /// 250. Mode D multiplies by Document.CalBlock.D instead, and any other mode returns
        /// _widthAbs. The inputs come from Document.CalBlock, not from this instance's fields.
        /// </summary>
        public float Width
        {
            get
            {
                if (_widthMode == FactorModes.T)
                    return _widthFactor * Document.CalBlock.Thickness;
                else if (_widthMode == FactorModes.D)
                    return _widthFactor * Document.CalBlock.D;
                else
                    return _widthAbs;
            }
        }

        private float _lengthAbs = 100.0f;
        public float LengthAbs
        {
            get { return _lengthAbs; }
            set { _lengthAbs = value; }
        }

        private float _lengthFactor = 2.0f;
        public float LengthFactor
        {
            get { return _lengthFactor; }
            set { _lengthFactor = value; }
        }

        private FactorModes _lengthMode = FactorModes.T;
        public FactorModes LengthMode
        {
            get { return _lengthMode; }
            set { _lengthMode = value; }
        }

        /// <summary>
        /// Uses the same mode rule as Width. Example: mode T, factor 2 and thickness 50 give 100.
        /// </summary>
        public float Length
        {
            get
            {
                if (_lengthMode == FactorModes.T)
                    return _lengthFactor * Document.CalBlock.Thickness;
                else if (_lengthMode == FactorModes.D)
                    return _lengthFactor * Document.CalBlock.D;
                else
                    return _lengthAbs;
            }
        }

        /// <summary>
        /// Read through Document.CalBlock.D when Width or Length is in D mode.
        /// </summary>
        private float _d = 13.0f;
        public float D
        {
            get { return _d; }
            set { _d = value; }
        }

        /// <summary>
        /// Setting the flag first and then reading Thickness means that switching auto on copies
        /// the subject piece's current thickness into _thickness. Switching it off leaves
        /// _thickness at its stored value. Neither path calls VerifyLimits.
        /// </summary>
        public bool AutoThickness
        {
            get { return _autoThickness; }
            set
            {
                _autoThickness = value;
                _thickness = Thickness;
            }
        }

        private bool _showDimensions = true;
        public bool ShowDimensions
        {
            get { return _showDimensions; }
            set { _showDimensions = value; }
        }

        private bool _showDimFactors = true;
        public bool ShowDimFactors
        {
            get { return _showDimFactors; }
            set { _showDimFactors = value; }
        }

        private float _radiusLeft = 0;
        public float RadiusLeft
        {
            get { return _radiusLeft; }
            set
            {
                _radiusLeft = value;
                VerifyLimits();
            }
        }

        private float _radiusRight = 0;
        public float RadiusRight
        {
            get { return _radiusRight; }
            set
            {
                _radiusRight = value;
                VerifyLimits();
            }
        }

        /// <summary>
        /// Caps each corner radius at _thickness. Example: thickness 50 and RadiusRight 60 leave
        /// RadiusRight at 50. It compares against the stored field, not the Thickness property, so
        /// in auto mode the cap is the last stored value.
        /// </summary>
        private void VerifyLimits()
        {
            if (_radiusRight > _thickness)
            {
                _radiusRight = _thickness;
            }
            if (_radiusLeft > _thickness)
            {
                _radiusLeft = _thickness;
            }
        }

        #endregion setters and getters

        #region execution

        /// <summary>
        /// Printed at the block's top-left corner in the side view. It is also the fallback when
        /// the XML has no CalBlockID attribute.
        /// </summary>
        private string _BlockID = "CalBlock ID";


        public override XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement n = doc.CreateElement("CalBlockPiece");

            PopulateXMLNode(n);

            return n;
        }

        /// <summary>
        /// Writes raw field values, including _thickness even while auto mode is on, and the two
        /// modes as integers. Target elements are appended after the attributes.
        /// </summary>
        protected override void PopulateXMLNode(XmlElement node)
        {
            node.AddAttribute("CalBlockID", _BlockID);
            node.AddAttribute("Thickness", _thickness);
            node.AddAttribute("AutoThickness", _autoThickness);
            node.AddAttribute("WidthAbs", _widthAbs);
            node.AddAttribute("WidthFactor", _widthFactor);
            node.AddAttribute("WidthMode", (int)_widthMode);
            node.AddAttribute("LengthAbs", _lengthAbs);
            node.AddAttribute("LengthFactor", _lengthFactor);
            node.AddAttribute("LengthMode", (int)_lengthMode);
            node.AddAttribute("D", _d);
            node.AddAttribute("RadiusLeft", _radiusLeft);
            node.AddAttribute("RadiusRight", _radiusRight);
            node.AddAttribute("ShowDimensions", _showDimensions);
            node.AddAttribute("ShowDimFactors", _showDimFactors);
            foreach (StandardTarget st in _targets)
                node.AppendChild(st.BuildXMLNode(node.OwnerDocument));
        }

        /// <summary>
        /// Each missing attribute takes the literal fallback given here. Radii are assigned without
        /// VerifyLimits, so a loaded radius is not capped by the thickness.
        /// </summary>
        public override void ParseXMLNode(XmlElement node)
        {
            _BlockID = node.GetAttributeString("CalBlockID", "CalBlock ID");
            _thickness = node.GetAttributeFloat("Thickness", 0.0f);
            _autoThickness = node.GetAttributeBool("AutoThickness", true);
            _widthAbs = node.GetAttributeFloat("WidthAbs", 0.0f);
            _widthFactor = node.GetAttributeFloat("WidthFactor", 2.0f);
            _widthMode = (FactorModes)node.GetAttributeInt("WidthMode", 0);
            _lengthAbs = node.GetAttributeFloat("LengthAbs", 0.0f);
            _lengthFactor = node.GetAttributeFloat("LengthFactor", 5.0f);
            _lengthMode = (FactorModes)node.GetAttributeInt("LengthMode", 0);
            _d = node.GetAttributeFloat("D", 0.0f);
            _showDimensions = node.GetAttributeBool("ShowDimensions", false);
            _showDimFactors = node.GetAttributeBool("ShowDimFactors", false);
            _radiusLeft = node.GetAttributeFloat("RadiusLeft", 0.0f);
            _radiusRight = node.GetAttributeFloat("RadiusRight", 0.0f);

            // Clearing first makes a parse replace the target list rather than add to it. Child
            // elements are matched by name, and only the SDH and Notch element names create
            // targets; other names are skipped.
            _targets.Clear();
            foreach (XmlElement subNode in node.ChildNodes)
                if (subNode.Name == "StandardTargetSDH")
                {
                    StandardTargetSDH t = new StandardTargetSDH();
                    t.ParseXMLNode(subNode);
                    _targets.Add(t);
                }
                else if (subNode.Name == "StandardTargetNotch")
                {
                    StandardTargetNotch t = new StandardTargetNotch();
                    t.ParseXMLNode(subNode);
                    _targets.Add(t);
                }
        }

        /// <summary>
        /// Uses the same outline as the side view, flagged reflective, and then lets each target
        /// add its own geometry relative to the block region.
        /// </summary>
        public override esgLayer ReflectiveGeometry()
        {
            esgLayer rVal = new esgLayer("");
            esgRegion BlockRegion = BlockSideRegion;

            esgCompositPolygon Surface = RenderSideOutline(BlockRegion);
            Surface.Reflective = true;
            rVal.Add(Surface);

            foreach (StandardTarget st in _targets)
                st.AppendReflectiveGeometry(rVal, BlockRegion);

            return rVal;
        }


        public override void RenderSideView(esgLayer Layer, bool simple = false)
        {
            esgRegion BlockRegion = BlockSideRegion;

            esgCompositPolygon Surface = RenderSideOutline(BlockRegion);
            Surface.LineStyle = Pens.Black;
            // The extrusion depth is Document.CalBlock.Length, not this instance's Length.
            Surface.ExtrudeDepth = Document.CalBlock.Length;

            // When either corner is rounded, a dashed light-gray rectangle of the full region is
            // drawn to show the square outline behind the arcs.
            if (_radiusLeft > 0 || _radiusRight > 0)
            {
                esgRectangle Centerline = new esgRectangle(BlockRegion, Color.Empty);
                Centerline.LineStyle = new Pen(Color.LightGray);
                Centerline.LineStyle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                Layer.Add(Centerline);
            }

            Layer.Add(Surface);

            // ID
            esgText t = new esgText(BlockRegion.TopLeft.Offset(1, -1), this._BlockID, TextAlignmentEnum.BottomLeft, 0, 1);
            t.FontName = "Courier New";
            Layer.Add(t);

            // dimensions
            int offset = 0;
            // Each radius callout points at the middle of its arc. The radius and its scaled value
            // fill the two placeholders of the "Radius" line built from
            // RenderPreferences.DimensionFormat.
            if (ShowDimensions)
            {
                if (_radiusLeft > 0)
                {
                    esgCallOut c = new esgCallOut(
                        ArcLeftRadius(BlockRegion).CenterArc,
                        BlockRegion.BottomLeft.Offset(-5, 0),
                        string.Format("Radius\r\n" + RenderPreferences.DimensionFormat, _radiusLeft, _radiusLeft * 0.0393700787));
                    c.LineColor = Controller.Options.DimensionLineColor;
                    c.TextColor = Controller.Options.DimensionTextColor;
                    c.TextScale = 1;
                    Layer.Add(c);
                }
                if (_radiusRight > 0)
                {
                    esgPoint n = ArcRightRadius(BlockRegion).CenterArc;
                    esgCallOut c = new esgCallOut(
                        n,
                        BlockRegion.BottomRight.Offset(7, -7),
                        string.Format("Radius\r\n" + RenderPreferences.DimensionFormat, _radiusRight, _radiusRight * 0.0393700787));
                    c.LineColor = Controller.Options.DimensionLineColor;
                    c.TextColor = Controller.Options.DimensionTextColor;
                    c.TextScale = 1;
                    Layer.Add(c);
                    // With a right radius present, both overall dimensions move 2 units out: the
                    // height dimension to the right and the width dimension downward.
                    offset = 2; // mm
                }
                esgDimension Dim = new esgDimension(BlockRegion.TopRight.Offset(offset, 0), BlockRegion.BottomRight.Offset(offset, 0), 15, 0.8f);
                Layer.Add(Dim);

                Dim = new esgDimension(BlockRegion.BottomRight.Offset(0, -offset), BlockRegion.BottomLeft.Offset(0, -offset), 15, 0.8f);
                Layer.Add(Dim);
            }

            foreach (StandardTarget st in _targets)
                st.RenderSideView(Layer);
        }

        /// <summary>
        /// Walks the outline in one direction: top-left, top-right, then the right corner (an arc
        /// or the plain corner), then the left corner, and closes back to top-left. The middle arc
        /// point is tagged ArcLocus, so the polygon treats it as a point on the curve.
        /// </summary>
        private esgCompositPolygon RenderSideOutline(esgRegion BlockRegion)
        {
            esgCompositPolygon Surface = new esgCompositPolygon(BlockRegion.TopLeft);
            Surface.AddPoint(BlockRegion.TopRight);

            esgArc3pt RightArc;
            esgArc3pt LeftArc;
            if (_radiusRight > 0)
            {
                RightArc = ArcRightRadius(BlockRegion);

                Surface.AddPoint(RightArc.Start);
                Surface.AddPoint(RightArc.CenterArc, PointTypes.ArcLocus);
                Surface.AddPoint(RightArc.End);
            }
            else
            {
                Surface.AddPoint(BlockRegion.BottomRight);
            }

            if (_radiusLeft > 0)
            {
                LeftArc = ArcLeftRadius(BlockRegion);

                Surface.AddPoint(LeftArc.Start);
                Surface.AddPoint(LeftArc.CenterArc, PointTypes.ArcLocus);
                Surface.AddPoint(LeftArc.End);
            }
            else
            {
                Surface.AddPoint(BlockRegion.BottomLeft);
            }

            Surface.ClosePolygon();
            return Surface;
        }

        /// <summary>
        /// Starts r above the bottom-right corner and ends r to its left. Example: corner (125,-50)
        /// with r=10 gives start (125,-40) and end (115,-50), which matches the outline's travel
        /// down the right edge and then along the bottom.
        /// </summary>
        private esgArc3pt ArcRightRadius(esgRegion BlockRegion)
        {
            esgArc3pt RightArc = new esgArc3pt(
                BlockRegion.BottomRight.Offset(0, _radiusRight),
                BlockRegion.BottomRight.Offset(-_radiusRight, 0),
                1);

            RightArc.Radius = _radiusRight;
            return RightArc;
        }

        /// <summary>
        /// Starts r to the right of the bottom-left corner and ends r above it. This continues the
        /// outline's leftward travel along the bottom before it turns up the left edge.
        /// </summary>
        private esgArc3pt ArcLeftRadius(esgRegion BlockRegion)
        {
            esgArc3pt LeftArc = new esgArc3pt(
                BlockRegion.BottomLeft.Offset(_radiusLeft, 0),
                BlockRegion.BottomLeft.Offset(0, _radiusLeft),
                1);
            LeftArc.Radius = _radiusLeft;
            return LeftArc;
        }

        /// <summary>
        /// Draws the top view as a plain rectangle. Rounded corners and the ID do not appear here,
        /// and the two dimensions use offsets 5 and 15.
        /// </summary>
        public override void RenderTopView(esgLayer Layer)
        {
            esgRegion BlockRegion = BlockTopRegion;

            esgRectangle Surface = new esgRectangle(BlockRegion.TopLeft, BlockRegion.BottomRight);
            Layer.Add(Surface);

            if (ShowDimensions)
            {
                esgDimension Dim = new esgDimension(BlockRegion.TopRight, BlockRegion.BottomRight, 5, 0.8f);
                Layer.Add(Dim);

                Dim = new esgDimension(BlockRegion.BottomRight, BlockRegion.BottomLeft, 15, 0.8f);
                Layer.Add(Dim);
            }

            foreach (StandardTarget st in _targets)
                st.RenderTopView(Layer);
        }

        public override void RenderPrinterOutput(esgLayer Layer, bool ShowFront = true, bool ShowTop = true)
        {
            if (ShowFront)
            {
                RenderSideView(Layer, false);
            }
            if (ShowTop)
            {
                // The top view is drawn into its own layer so that it can be shifted along y by
                // its own height plus 50 before being merged into the printed layer.
                esgLayer Temp = new esgLayer("");
                RenderTopView(Temp);
                Temp.Move(0, Temp.Extents.Height + 50, null);
                Layer.Append(Temp);
            }
        }

        #endregion execution

        /// <summary>
        /// Centred on x = 0 with the top edge at y = 0 and the bottom edge at -Thickness. Example:
        /// width 250 and thickness 50 give corners (-125,0) and (125,-50).
        /// </summary>
        internal esgRegion BlockSideRegion
        {
            get
            {
                return new esgRegion(new esgLine(-Width / 2, 0, Width / 2, -Thickness));
            }
        }

        /// <summary>
        /// Centred on x = 0 and running from y = 0 up to Length, so the top view sits on the
        /// opposite side of the axis from the side view.
        /// </summary>
        internal esgRegion BlockTopRegion
        {
            get
            {
                return new esgRegion(new esgLine(-Width / 2, 0, Width / 2, Length));
            }
        }
    }
}
