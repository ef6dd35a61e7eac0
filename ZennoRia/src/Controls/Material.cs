/*
 * Holds a named material with four float values (longitudinal velocity, shear velocity, density
 * and impedance) and converts it to and from a MATERIAL XML element. The XmlElement constructor
 * reads the same keys that XMLNode writes, so an element written by XMLNode can be turned back
 * into an equal Material; MaterialsHelper relies on both directions for its lists and the user
 * file.
 */
using System;
using System.Text;
using System.Xml;
using SYTAREX.Services;

namespace ZennoRia.Controls
{
    public class Material
    {
        #region Protected Variables
        private String _Name;
        private float _VelocityLong;
        private float _VelocityShear;
        private float _Density;
        private float _Impedance;
        #endregion

        #region Constructors
        /// <summary>
        /// Each value is read from the element by key, passing "" for the name and 0 for each
        /// number as the third argument. These keys must stay identical to the ones written in
        /// XMLNode, or saved user materials no longer round-trip.
        /// </summary>
        public Material(XmlElement node)
        {
            _Name = sytarexXML.GetString(node, "_Name", "");
            _VelocityLong = sytarexXML.GetFloat(node, "LongVelocity", 0);
            _VelocityShear = sytarexXML.GetFloat(node, "ShearVelocity", 0);
            _Density = sytarexXML.GetFloat(node, "Density", 0);
            _Impedance = sytarexXML.GetFloat(node, "Impedance", 0);
        }

        /// <summary>
        /// Sets only the name; the four floats keep the C# default of 0 until they are assigned
        /// through the properties.
        /// </summary>
        public Material(String name)
        {
            _Name = name;
        }
        #endregion

        #region Public Properties
        public String Name { get { return _Name; } set { _Name = value; } }
        public float VelocityLong { get { return _VelocityLong; } set { _VelocityLong = value; } }
        public float VelocityShear { get { return _VelocityShear; } set { _VelocityShear = value; } }
        public float Density { get { return _Density; } set { _Density = value; } }
        public float Impedance { get { return _Impedance; } set { _Impedance = value; } }
        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the MATERIAL element owned by doc but does not append it anywhere; the caller
        /// attaches it, as SaveUserMaterials does under its root element.
        /// </summary>
        public XmlNode XMLNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("MATERIAL");

            node.AddAttribute("_Name", _Name);
            node.AddAttribute("LongVelocity", _VelocityLong);
            node.AddAttribute("ShearVelocity", _VelocityShear );
            node.AddAttribute("Density", _Density);
            node.AddAttribute("Impedance", _Impedance);

            return node;
        }

        #endregion
    }


}
