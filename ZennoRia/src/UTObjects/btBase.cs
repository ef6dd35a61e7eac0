using System.Xml;
using MiraRa;
using SYTAREX.Services;

namespace ZennoRia.UTObjects
{
    /// <summary>
    /// Common base of pieces and wedges: a ray-traceable graphic with a part number and its own
    /// XML node.
    /// </summary>
    public abstract class btBase : esgGraphic
    {
        public string PartNumber = "";

        // The ray tracer reads the acoustic velocities of the graphic; these write them directly.
        public new float _VelocityLong { get { return VelocityLong; } set { VelocityLong = value; } }
        public new float _VelocityShear { get { return VelocityShear; } set { VelocityShear = value; } }

        public virtual XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement(GetType().Name);
            PopulateXMLNode(node);
            return node;
        }

        protected virtual void PopulateXMLNode(XmlElement node)
        {
            node.AddAttribute("PartNumber", PartNumber);
        }

        public virtual void ParseXMLNode(XmlElement node)
        {
            if (node == null) return;
            PartNumber = node.GetAttribute("PartNumber");
        }

        public new virtual esgRectangle BoundingRectangle()
        {
            return base.BoundingRectangle();
        }
    }
}
