/*
 * Supplies the editable drop-down list for a string property in a designer grid: a "(piece)" entry
 * plus the _Name attribute of every MATERIAL element anywhere in the shared
 * StaticReference.Materials document. Typed values outside the list are still accepted.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using SYTAREX.Services;
using System.ComponentModel;
using MiraRa.ExpressionEvaluator;


namespace MiraRa
{
    public class MaterialStringConverter : StringConverter
    {

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {

            XmlDocument Materials = StaticReference.Materials;

            List<string> Values = new List<string>();

            Values.Add("(piece)");

            foreach (XmlElement node in Materials.SelectNodes("//MATERIAL"))
            {
                Values.Add(node.GetAttribute("_Name"));
            }

            // "(piece)" is sorted together with the material names, so it need not come first.
            Values.Sort();

            return new TypeConverter.StandardValuesCollection(Values);

        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

    }
}
