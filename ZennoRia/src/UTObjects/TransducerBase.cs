/*
 * Base for a probe's sensing element: subclasses supply the side and top outlines, the baseline
 * the sound leaves from and its normal, while the base holds the part number, frequency and
 * colours. Serialization is split so that subclasses extend it: BuildXMLNode makes a "Transducer"
 * element and fills it via PopulateXMLNode, and ParseXMLNode reads the same attributes back. XML
 * and LoadXML wrap that element in a document for string round trips.
 */
using System.Drawing;
using System.Xml;
using MiraRa;
using MiraRa.Primitives;
using SYTAREX.Services;

namespace ZennoRia.UTObjects
{
    /// <summary>
    /// The sensing element of a probe: its outlines in the side and top views, its baseline (the
    /// face the sound leaves from) and the attributes every transducer writes.
    /// </summary>
    public abstract class TransducerBase
    {
        /// <summary>
        /// Back-reference to the owning probe, set by that probe when it creates the transducer.
        /// </summary>
        public ProbeBase _Probe;
        public string PartNumber = "";
        public float Frequency = 5;
        public Color FillColor = Color.FromArgb(20, Color.Blue);
        public Color LineColor = Color.Black;
        public esg3DPrimitive Primative;

        public abstract esgPolygon SideViewOutline();
        public abstract esgGraphic TopViewOutline();
        public abstract esgLine TransducerBaseline();
        public abstract esgPoint TransducerBaseLineNormalVector();

        /// <summary>
        /// Copies only the part number, frequency and colours; the probe link and the 3D primitive
        /// stay as they are.
        /// </summary>
        public void Copy(TransducerBase Source)
        {
            PartNumber = Source.PartNumber;
            Frequency = Source.Frequency;
            FillColor = Source.FillColor;
            LineColor = Source.LineColor;
        }

        #region Serialization

        public virtual string XML()
        {
            XmlDocument doc = new XmlDocument();
            // The root is also named Transducer, so the string holds a Transducer element inside a
            // Transducer root.
            XmlElement root = doc.CreateElement("Transducer");
            root.AppendChild(BuildXMLNode(doc));
            doc.AppendChild(root);
            return doc.InnerXml;
        }

        public virtual void LoadXML(string XML)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(XML);
            // doc.FirstChild is the outer root, so the search finds the inner element written by
            // XML().
            ParseXMLNode(sytarexXML.FindNode(doc.FirstChild, "Transducer", false));
        }

        public virtual XmlElement BuildXMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Transducer");
            // Elements are always named Transducer here; subclasses add their attributes by
            // overriding PopulateXMLNode.
            PopulateXMLNode(node);
            return node;
        }

        protected virtual void PopulateXMLNode(XmlElement node)
        {
            node.AddAttribute("PartNumber", PartNumber);
            node.AddAttribute("Frequency", Frequency);
            node.AddAttribute("FillColor", FillColor);
            node.AddAttribute("LineColor", LineColor);
        }

        public virtual void ParseXMLNode(XmlElement node)
        {
            // Plain parsing never keeps channel settings.
            ParseXMLNode(node, false);
        }

        /// <summary>
        /// preserveChannels is passed on for transducers that keep channel settings of their own.
        /// </summary>
        public virtual void ParseXMLNode(XmlElement node, bool preserveChannels)
        {
            if (node == null) return;
            // A missing PartNumber reads as an empty string, unlike Frequency and the colours,
            // which keep their current values.
            PartNumber = node.GetAttribute("PartNumber");
            Frequency = node.GetAttributeFloat("Frequency", Frequency);
            if (node.AttributeExists("FillColor")) FillColor = node.GetAttributeColor("FillColor");
            if (node.AttributeExists("LineColor")) LineColor = node.GetAttributeColor("LineColor");
        }

        #endregion
    }
}
