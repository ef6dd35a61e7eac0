using System;
using System.Data;
using System.Globalization;

namespace SYTAREX.Services
{
    /// <summary>
    /// Conversions of loosely typed values (text, database fields) that fall back to a default
    /// instead of throwing. Text is read in the current culture, as typed by the user.
    /// </summary>
    public static class SafeDataCaster
    {
        static bool IsEmpty(object Value) => Value == null || Value is DBNull;

        public static string ToString(object Value, string Default = "") => IsEmpty(Value) ? Default : Value.ToString();

        public static double ToDouble(this object Value, double Default = 0)
        {
            if (IsEmpty(Value)) return Default;
            if (Value is string)
                return double.TryParse((string)Value, NumberStyles.Float, CultureInfo.CurrentCulture, out double result) ? result : Default;
            // Non-string values go through Convert, and any exception there gives Default.
            try { return Convert.ToDouble(Value, CultureInfo.CurrentCulture); }
            catch { return Default; }
        }

        public static float ToFloat(this object Value, float Default = 0) => (float)ToDouble(Value, Default);

        /// <summary>
        /// Fractions are cut off, not rounded.
        /// </summary>
        public static int ToInt(this object Value, int Default = 0)
        {
            double result = ToDouble(Value, double.NaN);
            // NaN marks failure, so text that parses to NaN also returns Default; 3.9 gives 3 and
            // -3.9 gives -3.
            return double.IsNaN(result) ? Default : (int)result;
        }

        public static bool ToBool(this object Value, bool Default = false)
        {
            if (Value is bool) return (bool)Value;
            // bool.TryParse accepts "true"/"false" in any case.
            if (Value is string && bool.TryParse((string)Value, out bool result)) return result;
            double number = ToDouble(Value, double.NaN);
            // Numbers count as true when nonzero: "0" gives false, "2.5" gives true; null gives
            // Default.
            return double.IsNaN(number) ? Default : number != 0;
        }

        public static DateTime ToDateTime(this object Value, DateTime Default = default(DateTime))
        {
            if (Value is DateTime) return (DateTime)Value;
            try
            {
                // Integers are read as yyyymmdd; a long beyond int range or an impossible month or
                // day throws and is caught, giving Default.
                if (Value is int || Value is short || Value is long) return DateFromValue(Convert.ToInt32(Value));
                // Text is parsed in the current culture.
                if (Value is string) return DateTime.TryParse((string)Value, out DateTime result) ? result : Default;
            }
            catch { }
            // Any other type, such as double, gives Default.
            return Default;
        }

        /// <summary>
        /// A date kept as the number yyyymmdd.
        /// </summary>
        public static DateTime DateFromValue(int Value) => new DateTime(Value / 10000, Value / 100 % 100, Value % 100);

        /// <summary>
        /// Splits on spaces only, so runs of spaces count as one and tabs stay in the parts; null
        /// Value throws.
        /// </summary>
        public static string[] ParseOnSpace(this string Value) => Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
    }

    public static class DataRowExtenders
    {
        public static string GetString(this DataRowView row, string Column, string Default) => SafeDataCaster.ToString(row[Column], Default);

        public static float GetFloat(this DataRowView row, string Column, float Default) => SafeDataCaster.ToFloat(row[Column], Default);

        public static bool IsNumeric(DataColumn column)
        {
            // Integer and floating types, Decimal included, count as numeric; Boolean, Char,
            // String and DateTime do not.
            switch (Type.GetTypeCode(column.DataType))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32: case TypeCode.UInt32:
                case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
            }
            return false;
        }
    }
}
