/*
 * An abstract ultrasonic wedge model that holds outline, colour and Corrosion+ fields, exposes
 * inch conversions and round-trips itself through XML. XML wraps the BuildXMLNode output in a
 * "Wedge" root element. LoadXML finds that element and passes it to ParseXMLNode, which reads back
 * the attributes PopulateXMLNode writes. Velocity is stored in ActualVelocity, so the serialized
 * "Velocity" attribute restores ActualVelocity.
 */
using MiraRa;
using SYTAREX.Services;
using System;
using System.Drawing;
using System.Xml;
using ZennoRia.Modules.HighTemp;

namespace ZennoRia.UTObjects
{
    public abstract class WedgeBase : btBase
    {
        public ProbeBase Probe;
        public float FrontSlope;
        public float TransducerInset;

        public HighTempWedgeObject HighTempWedgeObject = null;
        /// <summary>
        /// Default fill is blue with alpha 20 of 255, so it draws as a faint translucent tint.
        /// </summary>
        public Color FillColor = Color.FromArgb(20, Color.Blue);

        // Corrosion+ properties
        public float ActualVelocity = 2.4f;
        public float Width = 20;
        public float DampingGrooveDepth = 2.0f;
        public string MaterialName = "";

        public WedgeBase()
        {
            PartNumber = "";
            LineColor = Color.Black;
            _Tag = "Wedge";
        }

        public WedgeBase Clone()
        {
            WedgeBase target = null;
            return target;
        }

        /// <summary>
        /// Copies the display, geometry and Corrosion+ values from Source; Probe and
        /// HighTempWedgeObject keep their current references.
        /// </summary>
        public void Copy(WedgeBase Source)
        {
            FillColor = Source.FillColor;
            FrontSlope = Source.FrontSlope;
            LineColor = Source.LineColor;
            PartNumber = Source.PartNumber;
            TransducerInset = Source.TransducerInset;

            // Corrosion+ properties
            ActualVelocity = Source.ActualVelocity;
            Width = Source.Width;
            DampingGrooveDepth = Source.DampingGrooveDepth;
            MaterialName = Source.MaterialName;
        }

        /// <summary>
        /// Routes the base Velocity property to ActualVelocity, so base-class code and
        /// serialization read and write the same value.
        /// </summary>
        public override float Velocity
        {
            get { return ActualVelocity; }
            set { ActualVelocity = value; }
        }

        public virtual esgPolygon SideViewOutline()
        {
            throw new NotImplementedException();
        }

        public virtual esgRectangle TopViewOutline()
        {
            throw new NotImplementedException();
        }

        public float WidthIN
        {
            // Divides millimetres by 25.4 to get inches; the default Width of 20 gives about
            // 0.787.
            get { return Width / 25.4f; }
        }

        public float VelocityIN
        {
            // Uses the same 25.4 factor, so the default 2.4 gives about 0.0945.
            get { return ActualVelocity / 25.4f; }
        }

        public float TransducerInsetIN
        {
            get { return TransducerInset / 25.4f; }
        }

        #region Serialization

        public virtual string XML()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Wedge");

            // Call esgGraphicItem methods to write record list
            root.AppendChild(BuildXMLNode(doc));
            doc.AppendChild(root);
            return (doc.InnerXml);
        }

        public virtual void LoadXML(string XML)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(XML);

            XmlElement node = sytarexXML.FindNode(doc.FirstChild, "Wedge", false);
            // ParseXMLNode returns without changes when node is null, so the wedge keeps its prior
            // values.
            ParseXMLNode(node);
        }

        protected override void PopulateXMLNode(XmlElement node)
        {
            node.AddAttribute("PartNumber", PartNumber);
            node.AddAttribute("FillColor", FillColor);
            node.AddAttribute("LineColor", LineColor);

            // Corrosion+ Properties
            node.AddAttribute("Width", Width);
            // Writes the Velocity property, which holds the ActualVelocity value.
            node.AddAttribute("Velocity", Velocity);
            node.AddAttribute("FrontSlope", FrontSlope);
            node.AddAttribute("TransducerInset", TransducerInset);
            node.AddAttribute("DampingGrooveDepth", DampingGrooveDepth);
            node.AddAttribute("MaterialName", MaterialName);
        }

        public override void ParseXMLNode(XmlElement node)
        {
            // A null node leaves every field unchanged.
            if (node == null)
                return;

            PartNumber = node.GetAttribute("PartNumber");
            FillColor = node.GetAttributeColor("FillColor");
            LineColor = node.GetAttributeColor("LineColor");
            // Missing numeric attributes become 0, except DampingGrooveDepth, which falls back to
            // 2.0 to match its field default.
            Width = node.GetAttributeFloat("Width", 0);
            Velocity = node.GetAttributeFloat("Velocity", 0);
            FrontSlope = node.GetAttributeFloat("FrontSlope", 0);
            TransducerInset = node.GetAttributeFloat("TransducerInset", 0);
            DampingGrooveDepth = node.GetAttributeFloat("DampingGrooveDepth", 2.0f);
            MaterialName = node.GetAttribute("MaterialName");

            // FillAlpha is optional, and -1 marks it as absent. For example, FillAlpha 50 keeps
            // the loaded RGB values and sets alpha to 50. PopulateXMLNode never writes this
            // attribute.
            int fillAlpha = node.GetAttributeInt("FillAlpha", -1);
            if (fillAlpha > -1)
                FillColor = Color.FromArgb(fillAlpha, FillColor);
        }

        #endregion
    }
}
