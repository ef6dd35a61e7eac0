/*
 * Orders strings ending in an integer by that number when their text prefixes match, and otherwise
 * by culture-sensitive string comparison.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZennoRia.CalBlock
{
    public class SortPrefixedInts : IComparer<string>
    {
        public int Compare(string a, string b)
        {
            string aName = a;
            string aNum = "";
            int aTest;
            bool aParse = Int32.TryParse(a, out aTest);
            // Moves one leading character into the prefix at a time until the rest parses, so
            // "Item 10" yields prefix "Item" and number 10.
            while (!aParse && aName.Length > 0)
            {
                aNum += aName.Substring(0, 1);
                aName = aName.Substring(1);
                aParse = Int32.TryParse(aName, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.CurrentCulture, out aTest);
            }
            string bName = b;
            string bNum = "";
            int bTest;
            bool bParse = Int32.TryParse(b, out bTest);
            while (!bParse && bName.Length > 0)
            {
                bNum += bName.Substring(0, 1);
                bName = bName.Substring(1);
                bParse = Int32.TryParse(bName, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.CurrentCulture, out bTest);
            }

            // For example, "A2" sorts before "A10" because the prefixes match and 2 < 10.
            if (aParse && bParse)
            {
                if (aNum.CompareTo(bNum) == 0)
                    return aTest.CompareTo(bTest);
            }
            return a.CompareTo(b);
        }
    }
}
