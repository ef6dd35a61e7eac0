/*
 * Holds the parameters of a weld cap (top or bottom): height, overlap and the AutoWidth switch,
 * plus its name and zone prefix. It supplies a parameter panel and a display colour, and it writes
 * and reads its values as an XML element whose name the caller chooses. The cap type is not
 * written, so the element name has to carry it.
 */
using System.Drawing;
using System.Xml;
using SYTAREX.UI.Services;
using SYTAREX.Services;

namespace ZennoRia.UTObjects.Weld.Regions
{
    /// <summary>
    /// Top or bottom weld cap: an arc of Height over the bevel opening widened by Overlap on
    /// each side, or by a quarter of the HAZ width with AutoWidth.
    /// </summary>
    public class WeldBevelRegionCap : WeldBevelRegion
    {
        /// <summary>
        /// Fixed at construction; it sets the name and is passed to the parameter panel.
        /// </summary>
        public enum CapTypes
        {
            Top,
            Bottom
        }

        private CapTypes _type;
        /// <summary>
        /// Height and overlap both start at 2, the same values XMLNodeLoad falls back to.
        /// </summary>
        private float _height = 2.0f;
        private float _overlap = 2.0f;
        private bool _autoWidth;

        public WeldBevelRegionCap(CapTypes type)
        {
            _type = type;
            // The name is built from the type plus a localized word; a saved name replaces it in
            // XMLNodeLoad.
            _name = (type == CapTypes.Top ? "Top " : "Bottom ") + StaticLocalization.GetLocalizedString("$1653 Cap");
            // Every cap uses the zone prefix "C", whatever its type.
            _prefix = "C";
        }

        public WeldBevelRegionCap(float height, CapTypes type) : this(type)
        {
            _height = height;
        }

        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }
        /// <summary>
        /// Height in inches: 25.4 mm to the inch, so 2 gives about 0.0787.
        /// </summary>
        public float HeightIN
        {
            get { return _height / 25.4f; }
        }
        public float Overlap
        {
            get { return _overlap; }
            set { _overlap = value; }
        }
        /// <summary>
        /// Overlap in inches, converted the same way as HeightIN.
        /// </summary>
        public float OverlapIN
        {
            get { return _overlap / 25.4f; }
        }
        public bool AutoWidth
        {
            get { return _autoWidth; }
            set { _autoWidth = value; }
        }

        public override WeldBevelRegionParams GetParamUI()
        {
            // Each call makes a new panel bound to this cap.
            return new WeldBevelRegionParamsCap(this, _type);
        }

        public override Color GetColor()
        {
            return Color.Gainsboro;
        }

        /// <summary>
        /// The element name tells the caps apart ("TopCap", "BottomCap").
        /// </summary>
        public XmlElement BuildXMLNode(XmlDocument doc, string elementName)
        {
            XmlElement Root = doc.CreateElement(elementName);

            // The type is not written; the element name given by the caller tells top from bottom.
            Root.AddAttribute("Height", _height);
            Root.AddAttribute("Overlap", _overlap);
            Root.AddAttribute("AutoWidth", _autoWidth);
            Root.AddAttribute("Name", _name);

            return Root;
        }

        public void XMLNodeLoad(XmlElement Node)
        {
            // Missing values fall back to fixed defaults rather than the current ones; only Name
            // keeps its current value when absent.
            _height = Node.GetAttributeFloat("Height", 2.0f);
            _overlap = Node.GetAttributeFloat("Overlap", 2.0f);
            _autoWidth = Node.GetAttributeBool("AutoWidth", false);
            _name = Node.GetAttributeString("Name", _name);
        }
    }
}
