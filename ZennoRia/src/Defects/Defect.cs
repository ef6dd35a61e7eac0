using System.Drawing;
using System.Xml;
using MiraRa;
using SYTAREX.Services;

namespace ZennoRia.Defects
{
    /// <summary>
    /// One indication: a box from X1..X2 across the weld, Y1..Y2 in depth below the surface and
    /// Z1..Z2 along the piece, or a graphic taken from the side view.
    /// </summary>
    public class Defect
    {
        private static readonly Color DefectColor = Color.Red;

        public Defect(string name, double x1, double x2, double y1, double y2, double z1, double z2, double maxAmplitude, string classification)
        {
            Name = name;
            X1 = x1;
            X2 = x2;
            Y1 = y1;
            Y2 = y2;
            Z1 = z1;
            Z2 = z2;
            MaxAmplitude = maxAmplitude;
            Classification = classification;
            Visible = true;
        }

        public string Name { get; set; }
        public double X1 { get; set; }
        public double X2 { get; set; }
        public double Y1 { get; set; }
        public double Y2 { get; set; }
        public double Z1 { get; set; }
        public double Z2 { get; set; }
        public double MaxAmplitude { get; set; }
        public string Classification { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// Side-view outline the indication was made from, or null for a plain box.
        /// </summary>
        public esgGraphic DefectGeometry { get; set; }

        /// <summary>
        /// The side-view graphic: DefectGeometry, moved so its corner is at X1/Y1, when there is
        /// one and showGeometry is set, else the X/Y box. The surface is y = 0, so depth Y is drawn at -Y.
        /// </summary>
        public esgGraphic SideViewGraphic(bool showGeometry = true)
        {
            if (showGeometry && DefectGeometry != null)
            {
                var bounds = DefectGeometry.BoundingRectangle();
                DefectGeometry.Move(X1 - bounds.Left, -Y1 - bounds.Top);
                return DefectGeometry;
            }

            var box = new esgRectangle(X1, -Y1, X2, -Y2);
            box.FillStyle = new SolidBrush(Color.FromArgb(120, DefectColor));
            box.LineColor = DefectColor;
            return box;
        }

        public void RenderSideView(esgLayer Layer, bool dimensionPosition, bool dimensionSize, bool annotation, bool showGeometry = true)
        {
            if (!Visible) return;

            Layer.Add(SideViewGraphic(showGeometry));
            RenderDimensions(Layer, X1, -Y1, X2, -Y2, dimensionPosition, dimensionSize, annotation);
        }

        /// <summary>
        /// The top view has X across and the piece length Z upward from 0.
        /// </summary>
        public void RenderTopView(esgLayer Layer, bool dimensionPosition, bool dimensionSize, bool annotation)
        {
            if (!Visible) return;

            var box = new esgRectangle(X1, Z1, X2, Z2);
            box.FillStyle = new SolidBrush(Color.FromArgb(120, DefectColor));
            box.LineColor = DefectColor;
            Layer.Add(box);
            RenderDimensions(Layer, X1, Z1, X2, Z2, dimensionPosition, dimensionSize, annotation);
        }

        private void RenderDimensions(esgLayer Layer, double x1, double y1, double x2, double y2, bool position, bool size, bool annotation)
        {
            // Position runs from the weld centre line and the surface to the first corner.
            if (position)
            {
                Common.AddStandardDimension(Layer, 0, y1, x1, y1, 2, "");
                Common.AddStandardDimension(Layer, x1, 0, x1, y1, -2, "");
            }
            if (size)
            {
                Common.AddStandardDimension(Layer, x1, y2, x2, y2, -2, "");
                Common.AddStandardDimension(Layer, x2, y1, x2, y2, 2, "");
            }
            if (annotation)
                Layer.Add(new esgText(DefectColor, x1, y1, Name, TextAlignmentEnum.BL));
        }

        public XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Defect");
            node.AddAttribute("Name", Name);
            node.AddAttribute("X1", X1);
            node.AddAttribute("X2", X2);
            node.AddAttribute("Y1", Y1);
            node.AddAttribute("Y2", Y2);
            node.AddAttribute("Z1", Z1);
            node.AddAttribute("Z2", Z2);
            node.AddAttribute("MaxAmplitude", MaxAmplitude);
            node.AddAttribute("Classification", Classification);
            node.AddAttribute("Visible", Visible);
            if (DefectGeometry != null)
            {
                var layer = new esgLayer("");
                layer.Add(DefectGeometry);
                layer.XMLSave(node);
            }
            return node;
        }

        public static Defect FromXMLNode(XmlElement node)
        {
            var d = new Defect(node.GetAttributeString("Name"),
                node.GetAttributeDouble("X1", 0), node.GetAttributeDouble("X2", 0),
                node.GetAttributeDouble("Y1", 0), node.GetAttributeDouble("Y2", 0),
                node.GetAttributeDouble("Z1", 0), node.GetAttributeDouble("Z2", 0),
                node.GetAttributeDouble("MaxAmplitude", 0), node.GetAttributeString("Classification"));
            d.Visible = node.GetAttributeBool("Visible", true);

            var layer = new esgLayer("");
            layer.XMLAppend(node);
            if (layer.Count > 0) d.DefectGeometry = layer[0];
            return d;
        }
    }
}
