/*
 * Turns esgPoint values into "x,y" text and back for property grids, and into an
 * InstanceDescriptor for designer code generation. ConvertTo writes X then Y as invariant doubles
 * joined by a comma, and ConvertFrom splits on that comma and parses each part the same way, so
 * "1.5,-2" becomes a point at (1.5, -2). The X and Y sub-properties come from GetProperties, and
 * an edit to either is rebuilt into a new point by CreateInstance. A point rebuilt from text,
 * sub-properties or a descriptor is a Vertex point, whatever PointTypes the original had.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace MiraRa
{
    /// <summary>
    /// Converts esgPoint to and from "x,y" text for property grids, and rebuilds it from its X and
    /// Y sub-properties.
    /// </summary>
    public class PointPConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are accepted here; any other source type is left to the base
            // converter's rules.
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only InstanceDescriptor is added; string output is already allowed by the base
            // converter.
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string stringValue = value as string;

            if (stringValue == null)
            {
                // Non-string input goes to the base converter, which throws NotSupportedException
                // for anything it cannot handle.
                return base.ConvertFrom(context, culture, value);
            }
            else
            {
                string text = stringValue.Trim();
                if (text.Length == 0)
                {
                    // Empty or whitespace-only text gives null instead of a point.
                    return null;
                }
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }

                // The separator is always a comma, even in cultures whose list separator or
                // decimal mark differs.
                char sep = ',';

                // "1,2,3" splits into three parts, all three parse, and the count check below then
                // rejects them. The text "1" parses to a single value and is rejected the same
                // way.
                string[] strValues = text.Split(new char[] { sep });
                double[] values = new double[strValues.Length];
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(double));

                for (int i = 0; i < values.Length; i++)
                {
                    // Every part is parsed before the count is checked, so malformed numbers throw
                    // the double converter's error first.
                    values[i] = (double)converter.ConvertFromString(context, CultureInfo.InvariantCulture, strValues[i]);
                }


                if (values.Length != 2)
                {
                    throw new ArgumentException("TextParseFailedFormat");
                }
                else
                {
                    // Points built from text are always Vertex type.
                    return new esgPoint(values[0], values[1], PointTypes.Vertex);
                }
            }

        }

        /// <summary>
        /// A null value is not an esgPoint, so it falls to the base converter, which turns null
        /// into an empty string; ConvertFrom then reads that empty text back as null.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            if (value is esgPoint)
            {

                if (destinationType == typeof(string))
                {
                    esgPoint point = (esgPoint)value;
                    if (culture == null)
                    {
                        culture = CultureInfo.CurrentCulture;
                    }

                    string sep = ",";
                    // Coordinates are written as invariant doubles so the comma stays unambiguous.
                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(double));
                    string[] strValues = new string[2];
                    int i = 0;
                    // The index is bumped as each slot is written, so X always lands before Y,
                    // matching the order ConvertFrom reads them in.
                    strValues[i++] = converter.ConvertToString(context, CultureInfo.InvariantCulture, point.X);
                    strValues[i++] = converter.ConvertToString(context, CultureInfo.InvariantCulture, point.Y);
                    return string.Join(sep, strValues);
                }

                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {

                    esgPoint point = (esgPoint)value;

                    // The constructor taking (double, double, PointTypes) is looked up so
                    // generated code can rebuild the point by calling it with the values below.
                    ConstructorInfo ctorInfo = typeof(esgPoint).GetConstructor(new Type[] { typeof(double), typeof(double), typeof(PointTypes)} );

                    // If no such constructor is found, control drops to the base converter, which
                    // throws NotSupportedException for this destination type.
                    if (ctorInfo != null)
                    {
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctorInfo, new object[]{
                            point.X,
                            point.Y,
                            PointTypes.Vertex});
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Called by the property grid after X or Y is edited. The dictionary holds the current
        /// values of both sub-properties, and a new point replaces the old one.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            if (propertyValues == null)
            {
                throw new ArgumentNullException("propertyValues");
            }

            object x = propertyValues["X"];
            object y = propertyValues["Y"];

            // X and Y must both be present and boxed as double; any other type is rejected.
            if ((x == null || y == null) || (!(x is double) || !(y is double)))
            {
                throw new ArgumentException("PropertyValueInvalidEntry");
            }
            else
            {
                return new esgPoint((double)x, (double)y, PointTypes.Vertex);
            }
        }

        /// <summary>
        /// Returning true tells the property grid to rebuild the point through CreateInstance
        /// whenever a sub-property changes.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Fixed order makes X show before Y in the editor.
            return TypeDescriptor.GetProperties(typeof(esgPoint), attributes).Sort(new string[] { "X", "Y" });
        }

        /// <summary>
        /// Returning true lets the grid expand the point into the X and Y rows supplied by
        /// GetProperties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
