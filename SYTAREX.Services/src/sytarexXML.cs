using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace SYTAREX.Services
{
    /// <summary>
    /// Attribute and element helpers for the XML files; numbers are written and read in the invariant culture.
    /// </summary>
    public static class sytarexXML
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static string Format(object Value)
        {
            if (Value is Color) return ((Color)Value).ToArgb().ToString(Inv);
            if (Value is float) return ((float)Value).ToString("R", Inv);
            if (Value is double) return ((double)Value).ToString("R", Inv);
            return Convert.ToString(Value, Inv);
        }

        static string Value(XmlNode node, string name) => node?.Attributes?[name]?.Value;

        #region Writing
        public static void AddAttribute(this XmlNode node, string name, object value)
        {
            ((XmlElement)node).SetAttribute(name, Format(value));
        }

        public static void AddFirstAttribute(this XmlNode node, string name, object value)
        {
            XmlAttribute attribute = node.OwnerDocument.CreateAttribute(name);
            attribute.Value = Format(value);
            node.Attributes.Prepend(attribute);
        }

        public static XmlElement AddElement(this XmlNode parent, string name)
        {
            XmlDocument doc = parent as XmlDocument ?? parent.OwnerDocument;
            return (XmlElement)parent.AppendChild(doc.CreateElement(name));
        }
        #endregion

        #region Reading
        /// <summary>
        /// First child element of that name; when recursive, the children are looked through before their descendants.
        /// </summary>
        public static XmlElement FindNode(this XmlNode node, string name, bool recursive = true)
        {
            if (node == null) return null;
            foreach (XmlNode child in node.ChildNodes)
                if (child is XmlElement && child.Name == name) return (XmlElement)child;
            if (recursive)
                foreach (XmlNode child in node.ChildNodes)
                {
                    XmlElement found = FindNode(child, name, true);
                    if (found != null) return found;
                }
            return null;
        }

        public static bool AttributeExists(this XmlNode node, string name) => Value(node, name) != null;

        public static string GetAttribute(this XmlNode node, string name, string Default = "") => Value(node, name) ?? Default;

        public static string GetAttributeString(this XmlNode node, string name, string Default = "") => Value(node, name) ?? Default;

        public static float GetAttributeFloat(this XmlNode node, string name, float Default = 0)
        {
            return float.TryParse(Value(node, name), NumberStyles.Float, Inv, out float result) ? result : Default;
        }

        public static double GetAttributeDouble(this XmlNode node, string name, double Default = 0)
        {
            return double.TryParse(Value(node, name), NumberStyles.Float, Inv, out double result) ? result : Default;
        }

        public static int GetAttributeInt(this XmlNode node, string name, int Default = 0)
        {
            return int.TryParse(Value(node, name), NumberStyles.Integer, Inv, out int result) ? result : Default;
        }

        public static bool GetAttributeBool(this XmlNode node, string name, bool Default = false)
        {
            return bool.TryParse(Value(node, name), out bool result) ? result : Default;
        }

        /// <summary>
        /// Colours are stored as their ARGB value; an absent one reads as black.
        /// </summary>
        public static Color GetAttributeColor(this XmlNode node, string name)
        {
            return Color.FromArgb(node.GetAttributeInt(name, Color.Black.ToArgb()));
        }

        public static float GetFloat(XmlNode node, string name, float Default) => node.GetAttributeFloat(name, Default);

        public static int GetInt(XmlNode node, string name, int Default) => node.GetAttributeInt(name, Default);

        public static string GetString(XmlNode node, string name, string Default) => node.GetAttributeString(name, Default);

        public static Bitmap BitmapFromBase64(string Base64)
        {
            if (string.IsNullOrEmpty(Base64)) return null;
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(Base64)))
            using (Image image = Image.FromStream(stream))
                return new Bitmap(image);
        }
        #endregion
    }
}
