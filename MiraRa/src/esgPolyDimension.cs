/*
 * Draws a multi-segment measurement: the polyline with an arrowhead at its last point, and a
 * caption centred on the last segment and turned along it. The caption is the surface's formatted
 * total length unless a legend ID is set, and a text scale of 0 or less hides it. Text colour,
 * scale and legend ID are saved and loaded as XML attributes alongside the polyline's own.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// A collection of dimension lines
    /// </summary>
    public class esgPolyDimension : esgPolyline, IGeometryText, IDimensionCaption
    {
        #region Constructors
        /// <summary>
        /// Each constructor hands its arguments to the polyline base and turns off ray tracing.
        /// </summary>
        public esgPolyDimension()
        {
            this.CanRayTrace = false;
        }

        public esgPolyDimension(esgPoint StartPoint)
            : base(StartPoint)
        {
            this.CanRayTrace = false;
        }

        public esgPolyDimension(esgLine StartLine)
            : base(StartLine)
        {
            this.CanRayTrace = false;
        }

        public esgPolyDimension(Color Color, float Weight, esgPoint StartPoint)
            : base(Color, Weight, StartPoint)
        {
            this.CanRayTrace = false;
        }

        public esgPolyDimension(double X, double Y)
            : base(X, Y)
        {
            this.CanRayTrace = false;
        }

        public esgPolyDimension(Color Color, float Weight, double X, double Y)
            : base(Color, Weight, X, Y)
        {
            this.CanRayTrace = false;
        }

        public esgPolyDimension(Color Color, float Weight, params esgPoint[] ThePoints)
            : base(Color, Weight, ThePoints)
        {
            this.CanRayTrace = false;
        }

        public esgPolyDimension(params esgPoint[] ThePoints)
            : base(ThePoints)
        {
            this.CanRayTrace = false;
        }
        #endregion

        #region Properties
        protected Color _TextColor = Color.Green;
        protected float _TextScale = 1.0f;
        private string _strLegendId = "";

        #region Clone
        public override esgGraphic Clone()
        {
            var dupObject = new esgPolyDimension();
            dupObject.Copy(this);
            return dupObject;
        }

        /// <summary>
        /// Assigns text colour and scale before base.Copy; LegendID is not assigned, so a clone
        /// starts without one.
        /// </summary>
        public void Copy(esgPolyDimension Source)
        {
            _TextColor = Source._TextColor;
            _TextScale = Source._TextScale;
            base.Copy(Source);
        }
        #endregion

        public override string GeometryTypeName => "PolyDimension";
        public override Bitmap GeometryGlyph => Properties.Resources.GeometriesDrawPolyDim;
        #endregion

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            using (Pen pn = (Pen)LineStyle.Clone())
            {
                pn.EndCap = LineCap.Custom;
                
                // 0.8 × view pixels per world unit; for example, 800 px over 200 units gives 3.2.
                float arrowSize = (float)(Surface.Width / Surface.Extents.Width * 0.8f);
                pn.CustomEndCap = new AdjustableArrowCap(arrowSize, arrowSize);


                var pAry = Surface.TransWorldToView(Points);

                // DrawLines needs at least two points, so a single point draws no line.
                if (pAry.Length > 1)
                {
                    dc.DrawLines(pn, pAry);
                }
                
            }

            if (Points.Count > 1)
            {
                PointF sPoint = Surface.TransWorldToView(LastSegment().Center);
                float scale = (float)(Surface.Width / Surface.Extents.Width);                
                Matrix old = dc.Transform;
                dc.TranslateTransform(sPoint.X, sPoint.Y);
                var angle = LastSegment().Angle;
                // Same upright-text rule as esgDimension, but the angle isn't rounded, so only an
                // exact 270 takes the 90° case.
                if (angle == 270)
                {
                    dc.RotateTransform(90);
                }
                else if (angle >= 90 && angle <= 270)
                {
                    dc.RotateTransform((float)(-angle - 180));
                }
                else
                {
                    dc.RotateTransform((float)-angle);
                }

                // A scale of 0 or less skips the caption, which is what a node loaded without a
                // Scale attribute gets.
                if (TextScale > 0)
                {
                    using (StringFormat strFormat = new StringFormat())
                    {
                        string caption = Surface.GetPolyDimensionFormat(Length);
                        if (!string.IsNullOrEmpty(LegendID))
                        {
                            caption = LegendID;
                        }
                        // Font pixels are view pixels per world unit × TextScale × the surface
                        // text scale: 4 × 1 × 1 = 4 px.
                        var fontsize = scale * _TextScale * Surface.TextScale;

                        Font font = new Font("Arial Unicode MS", fontsize, GraphicsUnit.Pixel);
                        strFormat.Alignment = StringAlignment.Center;
                        // Far line alignment puts the text's bottom at the anchor, so the caption
                        // sits to one side of the segment rather than across it.
                        strFormat.LineAlignment = StringAlignment.Far;
                        dc.DrawString(caption, font, new SolidBrush(_TextColor), 0, 0, strFormat);
                    }
                }
                dc.ResetTransform();
                dc.Transform = old;
            }
        }

        #region XML Save
        public override void XMLNodeSave(XmlElement Node)
        {

            base.XMLNodeSave(Node);
            Node.AddAttribute("Scale", _TextScale);
            Node.AddAttribute("TextColor", _TextColor);
            Node.AddAttribute("LegendID", LegendID);
        }
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            // Defaults to 0 when absent, unlike the field default of 1, which hides the caption.
            _TextScale = Node.GetAttributeFloat("Scale", 0);
            _TextColor = Node.GetAttributeColor("TextColor");
            LegendID = Node.GetAttribute("LegendID");
        }
        #endregion

        #region Is Duplicate
        public override bool IsGeometryDuplicate(esgGraphic Compare)
        {
            // Only another poly-dimension can match; the polyline test then compares geometry.
            if (!(Compare is esgPolyDimension)) return false;
            return base.IsGeometryDuplicate(Compare);
        }
        #endregion

        #region IDim Interface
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

        public string LegendID
        {
            get { return _strLegendId; }
            set { _strLegendId = value; }
        }
        #endregion

        #region IDimensionCaption Interface
        /// <summary>
        /// Formats the total length with the static formatter, ignoring LegendID and the surface
        /// argument, unlike the drawn caption.
        /// </summary>
        public string DimensionCaption(RenderSurface Surface)
        {
            return RenderSurface.FormatPolyDimension(Length);
        }
        #endregion
    }
}
