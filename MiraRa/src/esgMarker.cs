/*
 * Draws a small point marker around a world-space Center, either at a fixed pixel size or scaled
 * with the view, and saves it to and loads it from XML attributes. Style is treated as bit flags
 * that Draw tests one by one, so Circle, CircleDot, Center and Cross can combine. Every
 * constructor turns off ray tracing and sets FitIgnore. Clone builds an empty marker, then Copy
 * sets the marker fields before handing the rest to base.Copy.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgMarker : esgGraphic
    {
        public esgPoint Center;
        public float Radius = 2;
        public bool Scaled;
        public MarkerDrawStyles Style = MarkerDrawStyles.Target;

        public esgMarker()
        {
            this.CanRayTrace = false;
            this.FitIgnore = true;
        }

        public esgMarker(esgPoint Center, float Radius = 1f, bool Scaled = false, MarkerDrawStyles Style = MarkerDrawStyles.Target)
        {
            this.Center = Center;
            this.Radius = Radius;
            this.Scaled = Scaled;
            this.Style = Style;
            this.CanRayTrace = false;
            this.FitIgnore = true;
        }

        /// <summary>
        /// This overload builds the pen from Color and Weight and leaves Style at its field
        /// default, Target.
        /// </summary>
        public esgMarker(Color Color, esgPoint Center, float Radius = 1f, float Weight = 1f, bool Scaled = false)
        {
            this.Center = Center;
            this.Radius = Radius;
            this.Scaled = Scaled;
            _Pen = new Pen(Color, Weight); 
            this.CanRayTrace = false;
            this.FitIgnore = true;
        }

        /// <summary>
        /// Unlike Clone, this keeps only Center and Radius and resets Scaled to false and Style to
        /// Target.
        /// </summary>
        public virtual esgMarker CloneGeometry()
        {
            return new esgMarker(Center, Radius, false, MarkerDrawStyles.Target);
        }

        public override esgGraphic Clone()
        {
            esgMarker marker = new esgMarker();
            marker.Copy(this);
            return marker;
        }

        public void Copy(esgMarker Source)
        {
            // Center, Radius, Scaled and Style are assigned here; the rest comes from base.Copy.
            Center = Source.Center;
            Radius = Source.Radius;
            Scaled = Source.Scaled;
            Style = Source.Style;
            base.Copy(Source);
        }

        public override string GeometryTypeName { get { return "Marker"; } }

        public override void Align(esgPoint ReferencePoint, AlignmentModes Mode) { }

        /// <summary>
        /// The corner adds Radius to Y, and ViewRectangle maps it to the view's top-left; for
        /// example, Center (10,5) with Radius 2 gives (8,7).
        /// </summary>
        [CategoryAttribute("Geometry")]
        public esgPoint TopLeft { get { return new esgPoint(Center.X - Radius, Center.Y + Radius, PointTypes.Vertex); } }

        public override void Draw(RenderSurface Surface, Graphics dc) 
        {
            bool circle = (Style & MarkerDrawStyles.Circle) == MarkerDrawStyles.Circle;
            bool circleDot = (Style & MarkerDrawStyles.CircleDot) == MarkerDrawStyles.CircleDot;
            bool centerDot = (Style & MarkerDrawStyles.Center) == MarkerDrawStyles.Center;
            bool cross = (Style & MarkerDrawStyles.Cross) == MarkerDrawStyles.Cross;

            // Scaled markers size with Radius through the view transform; otherwise the sizes are
            // fixed in pixels: an 8-px circle, a 4-px dot and arms of 8 px each way.
            if (Scaled)
            {
                Rectangle view = ViewRectangle(Surface);
                if (circle || circleDot)
                {
                    dc.DrawEllipse(LineStyle, view);
                }

                if (centerDot || circleDot)
                {
                    // Wide circles get a dot inset by 2 px per side; for example, a width of 20
                    // gives a 16-px dot.
                    if (view.Width > 8) view.Inflate(-2, -2);
                    else if (view.Width > 8) view.Inflate(-1, -1);
                    dc.FillEllipse(new SolidBrush(Color), view);
                }

                PointF center = Surface.TransWorldToView(Center);
                // Each cross arm reaches rad * Radius from the center; for example, TransformScale
                // 3 and Radius 1 give arms of 6 px.
                double rad = Surface.TransformScale * 2;
                // Cross lines are skipped whenever CircleDot is set, in both branches.
                if (cross && !circleDot)
                {
                    dc.DrawLine(LineStyle, center.X, (float)(center.Y - (rad * Radius)), center.X, (float)(center.Y + (rad * Radius)));
                    dc.DrawLine(LineStyle, (float)(center.X - (rad * Radius)), center.Y, (float)(center.X + (rad * Radius)), center.Y);
                }
            }
            else
            {
                PointF center = Surface.TransWorldToView(Center);
                if (circle || circleDot)
                {
                    dc.DrawEllipse(LineStyle, center.X - 4f, center.Y - 4f, 8f, 8f);
                }

                if (centerDot || circleDot)
                {
                    dc.FillEllipse(new SolidBrush(Color), center.X - 2f, center.Y - 2f, 4f, 4f);
                }

                if (cross && !circleDot)
                {
                    dc.DrawLine(LineStyle, center.X, center.Y - 8f, center.X, center.Y + 8f);
                    dc.DrawLine(LineStyle, center.X - 8f, center.Y, center.X + 8f, center.Y);
                }
            }
        }

        /// <summary>
        /// The corner and diameter are truncated to int, so fractional view sizes round down.
        /// </summary>
        protected Rectangle ViewRectangle(RenderSurface Surface)
        {
            PointF ViewTopLeft = Surface.TransWorldToView(TopLeft);
            float Diameter = Surface.TransWorldToView(Radius * 2);
            return new Rectangle((int)ViewTopLeft.X, (int)ViewTopLeft.Y, (int)Diameter, (int)Diameter);
        }

        #region XML

        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("Center", Center.XMLString);
            Node.AddAttribute("Radius", Radius);
            Node.AddAttribute("Style", (int)Style);
            // Scaled is written as 1 or 0, and the loader treats any nonzero value as true.
            Node.AddAttribute("Scaled", Scaled ? 1 : 0);
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            // LineStyle is set to a black pen before the base load runs.
            LineStyle = new Pen(Color.Black);
            base.XMLNodeLoad(Node);
            Center.XMLString = Node.GetAttribute("Center");
            Radius = Node.GetAttributeFloat("Radius", 0f);
            // Attributes are read as floats; a missing Style gives 5, cast through int to the
            // flags, and a missing Radius gives 0.
            Style = (MarkerDrawStyles)(int)Node.GetAttributeFloat("Style", 5f);
            Scaled = Node.GetAttributeFloat("Scaled", 0f) != 0f;
        }

        #endregion
    }
}
