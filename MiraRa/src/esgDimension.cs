/*
 * Represents a linear dimension: the measured line from Start to End, a bar offset from it by a
 * signed BarHeight with arrowheads at both ends, an extension line at each end, and a caption
 * showing the formatted length or a legend ID. GetDrawReferenceLines derives the measured line,
 * the bar and the handle line from Start, End, BarHeight and LineScale. BoundingPoints,
 * CreateInteractiveRegion and Draw all build on those three lines, so the offset sign and
 * LineScale change the extents, the hit area and the rendering together. Handle 3 sets the offset
 * by dragging, FlipH negates it, and XMLNodeSave and XMLNodeLoad write and read the same attribute
 * names.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// A dimension object used to draw a dimension line with a value.
    /// </summary>
    public class esgDimension : esgLine, IGeometryText, IDimensionCaption, IEditableText
    {
        #region Constructors
        /// <summary>
        /// Each constructor gives a white fill behind the caption and a green 1-pixel pen, and
        /// turns off ray tracing and snapping. This overload keeps the field defaults of text scale
        /// 1 and bar offset 10.
        /// </summary>
        public esgDimension()
        {
            base.FillStyle = new SolidBrush(Color.White);
            _Pen = new Pen(Color.Green, 1);

            this.CanRayTrace = false;
            this.Snappable = false;
        }

        /// <summary>
        /// The bar offset stays at its field default of 10; only the caption scale and the prefix
        /// text come from the arguments.
        /// </summary>
        public esgDimension(double StartX, double StartY, double EndX, double EndY, float Scale = 0.8f, string Text = "")
            : base(StartX, StartY, EndX, EndY)
        {
            base.FillStyle = new SolidBrush(Color.White);
            _Pen = new Pen(Color.Green, 1);

            _TextScale = Scale;
            _Text = Text;

            this.CanRayTrace = false;
            this.Snappable = false;
        }

        /// <summary>
        /// Unlike the coordinate overload, the bar offset defaults to 0 here, so a caller that
        /// omits it gets no gap between the bar and the measured line.
        /// </summary>
        public esgDimension(esgPoint Start, esgPoint End, double BarOffset = 0.0, float Scale = 0.8f, string Text = "")
            : base(Start, End)
        {
            base.FillStyle = new SolidBrush(Color.White);
            _Pen = new Pen(Color.Green, 1);

            _BarHeight = BarOffset;
            _TextScale = Scale;
            _Text = Text;

            this.CanRayTrace = false;
            this.Snappable = false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// When non-empty, this composite format replaces the preference format in FormatCaption;
        /// {0} receives the signed length and {1} the same value times 0.0393700787.
        /// </summary>
        public string DimensionFormat = "";

        protected Color _TextColor = Color.Green;
        protected float _TextScale = 1.0f;
        /// <summary>
        /// Scales the arrowheads, the handle overshoot past the bar and the off-bar stub, but not
        /// the caption.
        /// </summary>
        protected float _LineScale = 1.0f;
        /// <summary>
        /// Only a request: Draw still moves the caption off the bar when the measured text doesn't
        /// fit.
        /// </summary>
        protected bool _TextOnBar = true;

        /// <summary>
        /// Negates the measured length in the caption, but has no effect once an override length is
        /// set.
        /// </summary>
        public bool NegativeValue = false;
        private string _strLegendId = "";
        private TextPositions _TextPosition = TextPositions.Parallel;

        public enum TextPositions
        {
            Parallel = 0,
            Perpendicular = 1,
            Horizontal = 2,
            Vertical = 3,
            /// <summary>
            /// Shares the value 2 with Horizontal, so the two names are interchangeable in code and
            /// both parse back to the same value on load.
            /// </summary>
            MiddleRight = Horizontal, // level caption beside the bar's middle
        }

        public Color TextColor
        {
            get { return _TextColor; }
            set { _TextColor = value; }
        }

        public float TextScale
        {
            get { return _TextScale; }
            set { _TextScale = value; }
        }

        public float LineScale
        {
            get { return _LineScale; }
            set { _LineScale = value; }
        }

        public bool TextOnBar
        {
            get { return _TextOnBar; }
            set { _TextOnBar = value; }
        }

        public TextPositions TextPosition
        {
            get { return _TextPosition; }
            set { _TextPosition = value; }
        }

        public string LegendID
        {
            get { return _strLegendId; }
            set { _strLegendId = value; }
        }

        /// <summary>
        /// Returns the formatted length even when LegendID is set, unlike the drawn caption; the
        /// surface argument isn't used.
        /// </summary>
        public string DimensionCaption(RenderSurface Surface)
        {
            return FormatCaption();
        }

        #region Text Connections

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        /// <summary>
        /// Prefix placed directly before the formatted length in the caption, with no separator
        /// added.
        /// </summary>
        public string _Text = "";

        /// <summary>
        /// Inverted views of the hide flags that Draw checks before drawing each extension line.
        /// </summary>
        public bool ShowEndHandle
        {
            get { return !_HideEndHandle; }
            set { _HideEndHandle = !value; }
        }

        public bool ShowStartHandle
        {
            get { return !_HideStartHandle; }
            set { _HideStartHandle = !value; }
        }
        #region Private
        /// <summary>
        /// shortcut to internal var
        /// </summary>
        private bool _HideEndHandle = false;
        /// <summary>
        /// shortcut to internal var
        /// </summary>
        private bool _HideStartHandle = false;

        #endregion
        #endregion

        #region Offset Props

        /// <summary>
        /// Signed offset of the bar from the measured line. The sign picks the side, and 0 puts the
        /// bar on the line; handle 3 sets it and FlipH negates it.
        /// </summary>
        public double BarHeight
        {
            get { return _BarHeight; }
            set { _BarHeight = value; }
        }
        private double _BarHeight = 10;
        #endregion

        #endregion

        #region Overrides
        #region Clone
        public override esgGraphic Clone()
        {
            var dupObject = new esgDimension();
            dupObject.Copy(this);
            return dupObject;
        }

        /// <summary>
        /// Copies what base.Copy copies plus the dimension's own drawing state. DimensionFormat,
        /// LegendID, the override length and SuppressUnit are not assigned here, so a clone keeps
        /// their defaults.
        /// </summary>
        internal void Copy(esgDimension Source)
        {
            base.Copy(Source);
            _Text = Source._Text;
            _TextColor = Source._TextColor;
            _TextScale = Source._TextScale;
            _LineScale = Source._LineScale;
            _TextOnBar = Source._TextOnBar;
            _TextPosition = Source._TextPosition;
            _BarHeight = Source._BarHeight;
            NegativeValue = Source.NegativeValue;
            _HideStartHandle = Source._HideStartHandle;
            _HideEndHandle = Source._HideEndHandle;
        }
        #endregion

        /// <summary>
        /// A mirror swaps which side of the start-to-end direction is which, so negating the offset
        /// before the base flip keeps the bar the mirror image of where it was.
        /// </summary>
        public override void FlipH(esgPoint Center)
        {
            _BarHeight = -_BarHeight;
            base.FlipH(Center);
        }

        public override string GeometryTypeName => "Dimension";

        public override Bitmap GeometryGlyph => Properties.Resources.tbbToolDrawDimension;

        #endregion

        #region Override Length

        /// <summary>
        /// Setting any value switches the caption to that value in place of the measured length.
        /// Nothing here switches it back, and the getter returns the stored value whether or not it
        /// is active.
        /// </summary>
        public float OverrideLength
        {
            get { return _overrideLengthValue; }
            set { _overrideLength = true;_overrideLengthValue = value; }
        }

        public bool SuppressUnit
        {
            get { return _suppressUnit; }
            set { _suppressUnit = value; }
        }

        private bool _overrideLength = false;
        private float _overrideLengthValue = 0;
        private bool _suppressUnit = false;

        #endregion

        #region Bounds
        /// <summary>
        /// Returns five points: both ends, both ends of the handle line, and an estimated far
        /// corner of the caption. The caption width is guessed from the character count rather than
        /// measured; for a 7-character label at text scale 0.8 it is 7 × 0.8 × 1.8 = 10.08 world
        /// units.
        /// </summary>
        public override esgPoint[] BoundingPoints()
        {
            var pAry = new esgPoint[5];

            pAry[0] = Start;
            pAry[1] = End;

            esgLine lineBase, lineBar, lineHandle;
            this.GetDrawReferenceLines(out lineBase, out lineBar, out lineHandle);

            pAry[2] = lineHandle.Start;
            pAry[3] = lineHandle.End;

            var label = LegendOrFormatCaption();
            var textPoint = End;
            int strLength = 0;
            // For a multi-line label, only the longest line counts toward the width.
            if (label.Contains("\n"))
            {
                foreach (string str in label.Split('\n'))
                {
                    if (str.Length > strLength)
                    {
                        strLength = str.Length;
                    }
                }
            }
            else
            {
                strLength = label.Length;
            }
            var textLength = strLength * _TextScale * 1.8f;
            switch (TextPosition)
            {
                case TextPositions.Parallel:
                    // With the caption on the bar and shorter than the handle line, the text point
                    // stays at End, which the array already holds; otherwise it is pushed past the
                    // bar end by the estimated width along the line's angle.
                    if (!_TextOnBar || textLength > lineHandle.Length)
                    {
                        textPoint = lineBar.End.Project(textLength, Angle, PointTypes.Vertex);
                    }
                    break;
                // The four branches reduce to one rule: a negative offset projects at Angle - 90
                // and any other offset at Angle + 90, from the bar centre, by the text width less
                // 2 × scale.
                case TextPositions.Perpendicular:
                    if (BarHeight > 0 && Angle <= 180)
                    {
                        textPoint = lineBar.Center.Project(textLength - (2 * _TextScale), Angle + 90, PointTypes.Vertex);
                    }
                    else if (BarHeight < 0 && Angle <= 180)
                    {
                        textPoint = lineBar.Center.Project(textLength - (2 * _TextScale), Angle - 90, PointTypes.Vertex);
                    }
                    else if (BarHeight < 0 && Angle > 180)
                    {
                        textPoint = lineBar.Center.Project(textLength - (2 * _TextScale), Angle - 90, PointTypes.Vertex);
                    }
                    else
                    {
                        textPoint = lineBar.Center.Project(textLength - (2 * _TextScale), Angle + 90, PointTypes.Vertex);
                    }
                    break;
                // First steps 2 × scale off the bar centre on the bar's side, then extends the
                // text width left (180°) or right (0°). The left case uses the same test that
                // gives Far alignment in Draw, where the text ends at the anchor.
                case TextPositions.Horizontal:
                    if (BarHeight > 0)
                    {
                        textPoint = lineBar.Center.Project(2 * _TextScale, Angle + 90, PointTypes.Vertex);
                    }
                    else
                    {
                        textPoint = lineBar.Center.Project(2 * _TextScale, Angle - 90, PointTypes.Vertex);
                    }
                    if ((BarHeight > 0 && Angle < 180) || (BarHeight < 0 && Angle > 180))
                    {
                        textPoint = textPoint.Project(textLength, 180, PointTypes.Vertex);
                    }
                    else
                    {
                        textPoint = textPoint.Project(textLength, 0, PointTypes.Vertex);
                    }
                    break;
                // Same nudge as Horizontal, then the width goes up (90°) or down (-90°), using the
                // same test that picks Far alignment in Draw's Vertical case.
                case TextPositions.Vertical:
                    if (BarHeight > 0)
                    {
                        textPoint = lineBar.Center.Project(2 * _TextScale, Angle + 90, PointTypes.Vertex);
                    }
                    else
                    {
                        textPoint = lineBar.Center.Project(2 * _TextScale, Angle - 90, PointTypes.Vertex);
                    }
                    if ((BarHeight > 0 && (Angle < 90 || Angle > 270)) ||
                        (BarHeight < 0 && (Angle > 90 && Angle < 270)))
                    {
                        textPoint = textPoint.Project(textLength, 90, PointTypes.Vertex);
                    }
                    else
                    {
                        textPoint = textPoint.Project(textLength, -90, PointTypes.Vertex);
                    }
                    break;
            }
            pAry[4] = textPoint;

            return pAry;
        }

        /// <summary>
        /// Reports no segments, so callers of Lines get nothing from a dimension even though it
        /// derives from a line.
        /// </summary>
        public override esgLine[] Lines()
        {
            return new esgLine[] { };
        }

        /// <summary>
        /// The offset is -BarHeight plus an extra -2, or plus -BarHeight again when BarHeight is
        /// under 2. For example, BarHeight 10 gives -2 - 10 = -12, BarHeight 1 gives -1 - 1 = -2,
        /// and BarHeight -5 gives 5 + 5 = 10. Draw and hit testing use GetDrawReferenceLines
        /// instead.
        /// </summary>
        public esgLine HandleLine()
        {
            var ln = new esgLine(Start, End);
            var hght = (float)-_BarHeight;
            var px = -2f;
            if (_BarHeight < 2)
            {
                px = (float)-_BarHeight;
            }
            return ln.ParallelLine(px + hght);
        }
        #endregion

        #region Connections

        /// <summary>
        /// Handles are numbered 1 to 3: the start, the end, and the bar end that sets the offset.
        /// </summary>
        public override int HandleCount => 3;

        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            double x = Start.X;
            double y = Start.Y;

            switch (handleNumber)
            {
                case 1:
                    return Start;
                case 2:
                    return End;
                case 3:
                    var ln = new esgLine(Start, End);
                    // Handle 3 sits at the bar's end, offset by -BarHeight from the measured line.
                    return ln.ParallelLine(-_BarHeight).End;
            }
            // Numbers outside 1 to 3 fall through to a new vertex at Start's coordinates.
            return new esgPoint(x, y, PointTypes.Vertex);
        }

        /// <summary>
        /// The offset handle shows an up-arrow cursor; every other handle number shows the move
        /// cursor.
        /// </summary>
        public override Cursor GetHandleCursor(int handleNumber)
        {
            if (handleNumber == 3) return Cursors.UpArrow;
            return Cursors.SizeAll;
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            switch (handleNumber)
            {
                case 1:
                    Start = point;
                    break;
                case 2:
                    End = point;
                    break;
                case 3:
                    // The new offset is the straight distance from the dragged point to End, not
                    // its perpendicular distance to the line, and the side test gives the sign: a
                    // point 10 units from End on the left sets -10.
                    _BarHeight = point.Distance(ref End);
                    if (PointOnSide(point) == LineSides.Left)
                    {
                        _BarHeight = -_BarHeight;
                    }
                    break;
            }
            // Runs for every handle number, including unknown ones that changed nothing.
            Invalidate();
        }

        #endregion

        #region CreateInteractiveRegion
        /// <summary>
        /// Builds the hit area in view coordinates from the start extension, the bar and the end
        /// extension. Because AddLine joins each new line to the previous one within a figure, the
        /// path also gains connectors from handle start to bar start and from bar end to base end.
        /// Widening by AreaPen gives the path thickness; if Widen throws, the unwidened path is
        /// used.
        /// </summary>
        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            esgLine lineBase, lineBar, lineHandle;
            GetDrawReferenceLines(out lineBase, out lineBar, out lineHandle);

            var s_lineBase = Surface.TransWorldToView(lineBase);
            var s_lineBar = Surface.TransWorldToView(lineBar);
            var s_lineHandle = Surface.TransWorldToView(lineHandle);

            AreaPath = new GraphicsPath();
            AreaPath.AddLine((float)s_lineBase.Start.X, (float)s_lineBase.Start.Y, (float)s_lineHandle.Start.X, (float)s_lineHandle.Start.Y);
            AreaPath.AddLine((float)s_lineBar.Start.X, (float)s_lineBar.Start.Y, (float)s_lineBar.End.X, (float)s_lineBar.End.Y);
            AreaPath.AddLine((float)s_lineBase.End.X, (float)s_lineBase.End.Y, (float)s_lineHandle.End.X, (float)s_lineHandle.End.Y);
            try
            {
                AreaPath.Widen(AreaPen);
            }
            catch { }
            AreaRegion = new Region(AreaPath);
        }

        #endregion

        #region XML Load
        #region XMLNodeSave
        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            // DimensionFormat and the override length are not written, so they do not survive a
            // save and load.
            Node.AddAttribute("Height", _BarHeight);
            Node.AddAttribute("Scale", _TextScale);
            Node.AddAttribute("LineScale", _LineScale);
            Node.AddAttribute("TextColor", _TextColor);
            Node.AddAttribute("Text", _Text);
            Node.AddAttribute("TextOnBar", _TextOnBar);
            // Written as the enum name. For the shared value 2, either Horizontal or MiddleRight
            // may come out, and both parse back to 2.
            Node.AddAttribute("TextPosition", _TextPosition.ToString());
            Node.AddAttribute("LegendID", LegendID);
            Node.AddAttribute("HideEndHandle", _HideEndHandle);
            Node.AddAttribute("HideStartHandle", _HideStartHandle);
            Node.AddAttribute("NegativeValue", NegativeValue);
        }
        #endregion

        #region XMLNodeLoad
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            // A missing Height loads as 0, not the field default of 10, which puts the bar on the
            // measured line.
            _BarHeight = Node.GetAttributeDouble("Height", 0);
            // A missing Scale attribute loads as 1, matching the field default.
            _TextScale = Node.GetAttributeFloat("Scale", 1.0f);
            _LineScale = Node.GetAttributeFloat("LineScale", 1.0f);
            _TextColor = Node.GetAttributeColor("TextColor");
            _Text = Node.GetAttribute("Text");
            _TextOnBar = Node.GetAttributeBool("TextOnBar", true);
            // Enum.Parse accepts any member name or a numeric string, and throws for an unknown
            // name.
            _TextPosition = (TextPositions)Enum.Parse(typeof(TextPositions), Node.GetAttributeString("TextPosition", "Parallel"));
            LegendID = Node.GetAttribute("LegendID");
            _HideEndHandle = Node.GetAttributeBool("HideEndHandle", false);
            _HideStartHandle = Node.GetAttributeBool("HideStartHandle", false);
            NegativeValue = Node.GetAttributeBool("NegativeValue", false);
        }
        #endregion
        #endregion

        #region Draw
        /// <summary>
        /// Draws the bar with arrowheads, then the extension lines, then the caption under a
        /// temporary translate-and-rotate transform. When highlighted, each piece gets a highlight
        /// stroke drawn beneath its normal stroke. A dimension whose Start equals End draws
        /// nothing.
        /// </summary>
        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            if (Start == End) return;
            esgLine lineBase, lineBar, lineHandle;
            GetDrawReferenceLines(out lineBase, out lineBar, out lineHandle);

            //calc space
            var offset = _TextScale * 3;
            // Rounded to two decimals, so angles within 0.005 of 270 take the exact-270 rotation
            // case below.
            var rAngle = (float)Math.Round(Angle, 2);
            var sFactor = (float)Surface.ScaleFactor;
            // Half the gap between the bar's end and the handle line's end. It sets how far past
            // the bar an off-bar caption sits, and it is subtracted from the bar's view length in
            // the fit test.
            var mid = lineBar.End.Distance(lineHandle.End) / 2;

            // Grows with the surface scale factor and LineScale; a factor of 4 with LineScale 1
            // gives 3.2.
            var arrowSize = sFactor * 0.8f * _LineScale;

            //set the arrows on the bar
            lineBar.LineStyle = (Pen)LineStyle.Clone();
            // The caps go on a clone, so the dimension's own pen, which draws the extension lines,
            // stays without arrows.
            lineBar.LineStyle.CustomStartCap = new AdjustableArrowCap(arrowSize, arrowSize);
            lineBar.LineStyle.CustomEndCap = new AdjustableArrowCap(arrowSize, arrowSize);

            //Draw the bar
            if (_Hilighted)
            {
                dc.DrawLine(HilightPen, Surface.TransWorldToView(lineBar.Start), Surface.TransWorldToView(lineBar.End));
            }
            dc.DrawLine(lineBar.LineStyle, Surface.TransWorldToView(lineBar.Start), Surface.TransWorldToView(lineBar.End));

            if (!_HideStartHandle)
            {
                if (_Hilighted)
                {
                    dc.DrawLine(HilightPen, Surface.TransWorldToView(lineBase.Start), Surface.TransWorldToView(lineHandle.Start));
                }
                dc.DrawLine(LineStyle, Surface.TransWorldToView(lineBase.Start), Surface.TransWorldToView(lineHandle.Start));
            }
            if (!_HideEndHandle)
            {
                if (_Hilighted)
                {
                    dc.DrawLine(HilightPen, Surface.TransWorldToView(lineBase.End), Surface.TransWorldToView(lineHandle.End));
                }
                dc.DrawLine(LineStyle, Surface.TransWorldToView(lineBase.End), Surface.TransWorldToView(lineHandle.End));
            }

            var caption = LegendOrFormatCaption();
            using (var stringFormat = new StringFormat())
            {
                stringFormat.LineAlignment = StringAlignment.Center;

                // Font size in pixels is the scale factor × 3 × TextScale × the surface text
                // scale, e.g. 4 × 3 × 0.75 × 1 = 9 px.
                var fontsize = sFactor * offset * Surface.TextScale;

                var font = new Font("Arial Unicode MS", fontsize, GraphicsUnit.Pixel);
                var stringSize = dc.MeasureString(caption, font);
                // The caption sits on the bar only when three conditions hold: it is requested,
                // its measured width is less than the bar's view length minus mid, and its height
                // is less than the measured line's view length.
                var fitsHorizontally = stringSize.Width <
                            Surface.TransWorldToView(lineBar).Length - Surface.TransWorldToView(mid);
                var fitsVertically = stringSize.Height < Surface.TransWorldToView(lineBase).Length;
                var labelOnBar = _TextOnBar && fitsHorizontally && fitsVertically;

                //need these to restore graphic state later.
                var prevMatrix = dc.Transform;

                //Needed for Rotation
                PointF textPoint;
                textPoint = new PointF();

                switch (_TextPosition)
                {
                    case TextPositions.Parallel:
                        // Off the bar, a stub of length LineScale extends the bar past its end
                        // toward the caption, which is placed mid beyond the end.
                        if (!labelOnBar)
                        {
                            var shortBar = new esgLine(lineBar.End,
                                lineBar.End.Project(1 * _LineScale, lineBar.Angle, PointTypes.Vertex));
                            shortBar.LineStyle = (Pen)LineStyle.Clone();
                            dc.DrawLine(shortBar.LineStyle, Surface.TransWorldToView(shortBar.Start),
                                Surface.TransWorldToView(shortBar.End));
                        }

                        if (labelOnBar)
                        {
                            textPoint = Surface.TransWorldToView(lineBar.Center);
                            stringFormat.Alignment = StringAlignment.Center;
                        }
                        else
                        {
                            textPoint = Surface.TransWorldToView(lineBar.End.Project(mid, lineBar.Angle, PointTypes.Vertex));
                            stringFormat.Alignment = StringAlignment.Near;
                        }

                        dc.TranslateTransform(textPoint.X, textPoint.Y);
                        // Keeps the text upright. Exactly 270 turns 90°, and angles from 90 to 270
                        // turn an extra 180°, e.g. 135 gives -315°, the same as +45°. Off-bar text
                        // then switches to Far alignment, because the flip reverses the text
                        // direction relative to the bar.
                        if (rAngle == 270)
                        {
                            dc.RotateTransform(90);
                        }
                        else if (rAngle >= 90 && rAngle <= 270)
                        {
                            dc.RotateTransform((float)(-rAngle - 180));
                            if (!labelOnBar)
                            {
                                stringFormat.Alignment = StringAlignment.Far;
                            }
                        }
                        else
                        {
                            dc.RotateTransform((float)-rAngle);
                        }
                        break;
                    case TextPositions.Perpendicular:
                        // The anchor is 2 × scale off the bar centre; the side depends on the
                        // offset sign and on whether the caption fits on the bar.
                        if ((labelOnBar && BarHeight > 0) || (!labelOnBar && BarHeight < 0))
                        {
                            textPoint = Surface.TransWorldToView(lineBar.Center.Project(2 * _TextScale, Angle - 90, PointTypes.Vertex));
                        }
                        else
                        {
                            textPoint = Surface.TransWorldToView(lineBar.Center.Project(2 * _TextScale, Angle + 90, PointTypes.Vertex));
                        }
                        dc.TranslateTransform(textPoint.X, textPoint.Y);
                        // Turns the text to run across the bar. The offset sign, and whether Angle
                        // exceeds 180, choose between a +90° and a -90° extra turn and decide
                        // which end of the text touches the anchor.
                        if (BarHeight > 0 && Angle <= 180)
                        {
                            stringFormat.Alignment = StringAlignment.Far;
                            dc.RotateTransform(-(float)rAngle + 90);
                        }
                        else if (BarHeight < 0 && Angle <= 180)
                        {
                            stringFormat.Alignment = StringAlignment.Near;
                            dc.RotateTransform(-(float)rAngle + 90);
                        }
                        else if (BarHeight < 0 && Angle > 180)
                        {
                            stringFormat.Alignment = StringAlignment.Far;
                            dc.RotateTransform(-(float)rAngle - 90);
                        }
                        else
                        {
                            stringFormat.Alignment = StringAlignment.Near;
                            dc.RotateTransform(-(float)rAngle - 90);
                        }

                        break;
                    case TextPositions.Horizontal:
                        if (BarHeight > 0)
                        {
                            textPoint = Surface.TransWorldToView(lineBar.Center.Project(2 * _TextScale, Angle + 90, PointTypes.Vertex));
                        }
                        else
                        {
                            textPoint = Surface.TransWorldToView(lineBar.Center.Project(2 * _TextScale, Angle - 90, PointTypes.Vertex));
                        }
                        // Far alignment ends the text at the anchor, and Near starts it there.
                        // This test matches the leftward-extension case in BoundingPoints.
                        if ((BarHeight > 0 && Angle < 180) ||
                            (BarHeight < 0 && Angle > 180))
                        {
                            stringFormat.Alignment = StringAlignment.Far;
                        }
                        else
                        {
                            stringFormat.Alignment = StringAlignment.Near;
                        }
                        dc.TranslateTransform(textPoint.X, textPoint.Y);
                        break;
                    case TextPositions.Vertical:
                        if (BarHeight > 0)
                        {
                            textPoint = Surface.TransWorldToView(lineBar.Center.Project(2 * _TextScale, Angle + 90, PointTypes.Vertex));
                        }
                        else
                        {
                            textPoint = Surface.TransWorldToView(lineBar.Center.Project(2 * _TextScale, Angle - 90, PointTypes.Vertex));
                        }
                        dc.TranslateTransform(textPoint.X, textPoint.Y);
                        // Always turned 90° in view; only the alignment changes with the side and
                        // the angle.
                        if ((BarHeight > 0 && (Angle < 90 || Angle > 270)) ||
                            (BarHeight < 0 && Angle > 90 && Angle < 270))
                        {
                            stringFormat.Alignment = StringAlignment.Far;
                            dc.RotateTransform(90);
                        }
                        else
                        {
                            stringFormat.Alignment = StringAlignment.Near;
                            dc.RotateTransform(90);
                        }
                        break;
                }

                // The background box is two thirds of the measured text height and follows the
                // alignment: centred for Parallel on the bar, left of the anchor for Far, and
                // right of it for Near.
                if (FillStyle != null)
                {
                    if (TextPosition == TextPositions.Parallel & labelOnBar)
                    {
                        //reduce size by factor
                        var height = stringSize.Height / 1.5f;
                        dc.FillRectangle(FillStyle, -(stringSize.Width / 2),
                            -(height / 2), stringSize.Width, height);
                    }
                    else if (stringFormat.Alignment == StringAlignment.Far)
                    {
                        //reduce size by factor
                        var height = stringSize.Height / 1.5f;
                        dc.FillRectangle(FillStyle, -(stringSize.Width),
                            -(height / 2), stringSize.Width, height);
                    }
                    else if (stringFormat.Alignment == StringAlignment.Near)
                    {
                        //reduce size by factor
                        var height = stringSize.Height / 1.5f;
                        dc.FillRectangle(FillStyle, 0,
                            -(height / 2), stringSize.Width, height);
                    }
                }
                dc.DrawString(caption, font, new SolidBrush(_TextColor), 0, 0, stringFormat);

                // Restores the transform captured before the caption, so later drawing on dc isn't
                // translated or rotated.
                dc.ResetTransform();
                dc.Transform = prevMatrix;
            }
        }

        #region Helpers
        /// <summary>
        /// A non-empty LegendID replaces the whole caption, length included; Draw and
        /// BoundingPoints both go through here.
        /// </summary>
        private string LegendOrFormatCaption()
        {
            if (LegendID.Length > 0)
            {
                return LegendID;
            }
            return FormatCaption();
        }

        /// <summary>
        /// Builds the caption from the line length or the override through a composite format. With
        /// Length 254, no override and no prefix, {0} is 254 and {1} is about 10.
        /// </summary>
        private string FormatCaption()
        {
            var metric = (float)Length;

            if (NegativeValue)
            {
                metric = -metric;
            }
            if (_overrideLength)
            {
                metric = _overrideLengthValue;
            }

            // if override format is set we just use it
            var format = this.DimensionFormat;
            if (string.IsNullOrEmpty(format))
            {
                format = SuppressUnit ? RenderPreferences.DimensionFormatNoUnit : RenderPreferences.DimensionFormat;
            }

            // {1} is {0} × 0.0393700787, i.e. {0} / 25.4; a format may use either or both.
            var outputLine = string.Format(format, metric, metric * 0.0393700787);

            if (!string.IsNullOrEmpty(_Text))
            {
                return $"{_Text}{outputLine}";
            }
            return outputLine;
        }

        /// <summary>
        /// Builds the base line, the offset bar line and the handle line.
        /// </summary>
        private void GetDrawReferenceLines(out esgLine lineBase, out esgLine lineBar, out esgLine lineHandle)
        {
            lineBase = 
                new esgLine(this.Start, this.End);
            float hght = (float)-_BarHeight;
            float px = -2f * _LineScale;
            if (_BarHeight < 0)
            {
                px = -px;
            }
            lineBar = lineBase.ParallelLine(hght);
            lineHandle = lineBar.ParallelLine(px);
        }

        #endregion
        #endregion
    }
}
