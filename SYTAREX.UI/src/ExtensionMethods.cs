using System;

namespace SYTAREX.UI
{
    public static class ExtensionMethods
    {
        public static bool Contains(this string Source, string Value, bool IgnoreCase)
        {
            if (Source == null || Value == null) return false;
            return Source.IndexOf(Value, IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) >= 0;
        }

        /// <summary>
        /// Splits Source at the first Separator into Key and Value. Without a separator the whole
        /// text is the key and Value is empty.
        /// </summary>
        public static void ParseKey(this string Source, ref string Key, ref string Value, string Separator, bool Trim)
        {
            string text = Source ?? "";
            int pos = text.IndexOf(Separator, StringComparison.Ordinal);
            if (pos < 0)
            {
                Key = text;
                Value = "";
            }
            else
            {
                Key = text.Substring(0, pos);
                Value = text.Substring(pos + Separator.Length);
            }
            if (Trim)
            {
                Key = Key.Trim();
                Value = Value.Trim();
            }
        }
    }
}
