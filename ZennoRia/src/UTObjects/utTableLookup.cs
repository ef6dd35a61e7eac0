/*
 * Loads a table of dB drop values and their K factors from an embedded XML resource once per
 * instance and answers lookups by exact dB drop.
 */
using SYTAREX.Services;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace ZennoRia.UTObjects
{
    public class utTableLookup
    {
        private Dictionary<float, float> colKFactors = new Dictionary<float, float>();

        public utTableLookup()
        {
            System.Globalization.CultureInfo An = new System.Globalization.CultureInfo("en-US");
            An.NumberFormat.NumberDecimalSeparator = ".";

            colKFactors = new Dictionary<float, float>();

            XmlDocument xml = new XmlDocument();
            xml.LoadXml(Properties.Resources.DBDropKFactorSquare);
            foreach (XmlNode node in xml.FirstChild)
            {
                // Each child of the document's first node supplies a DB key and a KFACTOR value;
                // Dictionary.Add throws ArgumentException if two nodes share a DB value.
                colKFactors.Add(sytarexXML.GetAttributeFloat(node, "DB"), sytarexXML.GetAttributeFloat(node, "KFACTOR"));
            }


        }

        public Dictionary<float,float>.KeyCollection DBDropVaues
        {
            get { return colKFactors.Keys; }
        }

        public float GetKFactor(float DBDrop)
        {
            if (DBDrop == 0)
                return 0f;
            // The match is exact on the float key, so with a stored key of 3 a drop of 3 returns
            // its factor. A drop of 2.99, any other absent value, and 0 all return 0.
            if (colKFactors.ContainsKey(DBDrop))
                return colKFactors[DBDrop];
            else
                return 0f;
        }

    }
}
