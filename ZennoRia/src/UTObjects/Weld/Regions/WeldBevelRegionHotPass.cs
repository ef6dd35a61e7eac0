using System.Drawing;
using System.Xml;

namespace ZennoRia.UTObjects.Weld.Regions
{
    /// <summary>
    /// Hot pass between the root and the fills; the J and V types share one colour and one
    /// "HotPass" element.
    /// </summary>
    public abstract class WeldBevelRegionHotPass : WeldBevelRegion
    {
        public static readonly Color Color = Color.MistyRose;

        public abstract XmlElement BuildXMLNode(XmlDocument doc);
        public abstract void XMLNodeLoad(XmlElement Node);
    }
}
