/*
 * Extension helpers that find the index of the smallest or largest element of a sequence, rewrite
 * list items in place, create an object from a full type name, get the coordinate ranges of a set
 * of esgPoint values, and write separate ARGB channel arrays into a 32-bit bitmap. Every MinIndex
 * and MaxIndex overload ends in one private scan that differs only by a sign, so all of them share
 * the same rules for ties and empty input. The helpers share no state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MiraRa.Utilities
{
    public static class Extensions
    {
        public static int MinIndex<T>(this IEnumerable<T> objs)
        {
            // The identity selector makes elements compare by themselves with the type's default
            // comparer.
            Func<T, T> func = (T x) => { return x; };
            return MinIndex(objs, func, Comparer<T>.Default);
        }
        public static int MinIndex<T, T2>(this IEnumerable<T> objs, Func<T, T2> func)
        {
            return MinIndex(objs, func, Comparer<T2>.Default);
        }
        public static int MinIndex<T, T2>(this IEnumerable<T> objs, Func<T, T2> func, IComparer<T2> comparer)
        {
            // A flip of 1 leaves the comparison as it is, so a later element wins only when it is
            // strictly smaller.
            return MinMaxIndex(objs, func, comparer, minMaxFlip: 1);
        }
        public static int MaxIndex<T>(this IEnumerable<T> objs)
        {
            Func<T, T> func = (T x) => { return x; };
            return MaxIndex(objs, func, Comparer<T>.Default);
        }
        public static int MaxIndex<T, T2>(this IEnumerable<T> objs, Func<T, T2> func)
        {
            return MaxIndex(objs, func, Comparer<T2>.Default);
        }
        public static int MaxIndex<T, T2>(this IEnumerable<T> objs, Func<T, T2> func, IComparer<T2> comparer)
        {
            // A flip of -1 negates every comparison result, so a later element wins only when it
            // is strictly larger, and ties keep the earlier index.
            return MinMaxIndex(objs, func, comparer, minMaxFlip: -1);
        }

        /// <summary>
        /// One pass over the sequence that calls func once per element and returns -1 for an empty
        /// sequence. For example, MinIndex over [4, 2, 2] keeps 4 at index 0, moves to index 1
        /// because 2 &lt; 4, then stays at 1 because the second 2 compares equal, so the result is
        /// 1.
        /// </summary>
        private static int MinMaxIndex<T, T2>(IEnumerable<T> objs, Func<T, T2> func, IComparer<T2> comparer, int minMaxFlip = 1)
        {
            int rVal = -1;
            using (IEnumerator<T> enumerator = objs.GetEnumerator())
            {
                int counter = -1;
                if (!enumerator.MoveNext()) { return -1; }
                T2 keepVal = func(enumerator.Current);
                rVal = 0;
                counter = 0;
                while (enumerator.MoveNext())
                {
                    counter++;
                    T2 val = func(enumerator.Current);
                    // The strict "< 0" is what keeps the first of several equal extremes.
                    if (comparer.Compare(val, keepVal) * minMaxFlip < 0)
                    {
                        rVal = counter;
                        keepVal = val;
                    }
                }
            }

            return rVal;
        }

        /// <summary>
        /// Each item is replaced by index with func's result, which matters for value-type items
        /// because a foreach loop would only hand out copies.
        /// </summary>
        public static void ModifyValues_ForValueType<T>(this List<T> list, Func<T, T> func)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i] = func(list[i]);
            }
        }

        public static object CreateInstance(string fullTypeName)
        {
            // Searches every type in every loaded assembly for an exact, case-sensitive FullName
            // match.
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).DefaultIfEmpty(null).FirstOrDefault(t => t.FullName == fullTypeName);
            if (type == null) { return null; }
            // A found type is built with its parameterless constructor; no match gives null.
            return Activator.CreateInstance(type);
        }

        public static void GetMinMax(this IEnumerable<esgPoint> points, out double xMin, out double xMax, out double yMin, out double yMax)
        {
            // All four outputs are 0 when points is null or empty.
            xMin = xMax = yMin = yMax = 0;
            if (points == null) { return; }

            // The first point seeds all four bounds, so the result does not depend on any starting
            // value. For example, (1, 4) then (3, -2) gives xMin 1, xMax 3, yMin -2, yMax 4.
            bool isFirstPointInLoop = true;
            foreach (var point in points)
            {
                if (isFirstPointInLoop)
                {
                    isFirstPointInLoop = false;
                    xMin = xMax = point.X;
                    yMin = yMax = point.Y;
                }
                else
                {
                    xMin = Math.Min(xMin, point.X);
                    xMax = Math.Max(xMax, point.X);
                    yMin = Math.Min(yMin, point.Y);
                    yMax = Math.Max(yMax, point.Y);
                }
            }
        }

        /// <summary>
        /// Each channel array is indexed [x, y] and must cover at least the bitmap's width and
        /// height.
        /// </summary>
        public static void SetPixels(this Bitmap bmp, byte[,] alpha, byte[,] red, byte[,] green, byte[,] blue)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat);
            try
            {
                int bytesPerPixel = Bitmap.GetPixelFormatSize(bmp.PixelFormat) / 8;
                // Only 4-byte pixel formats are accepted. The check runs after LockBits, and the
                // finally block still unlocks the bitmap when it throws.
                if (bytesPerPixel != 4) { throw new ArgumentException("invalid pixel format: " + bytesPerPixel); }
                // The whole locked block, including any padding at the end of each stride, is
                // copied in and back out, so the padding bytes keep their values.
                byte[] buffer = new byte[data.Stride * bmp.Height];
                IntPtr scan0 = data.Scan0;
                Marshal.Copy(scan0, buffer, 0, buffer.Length);
                for (int y = 0; y < data.Height; y++)
                {
                    int rowIndex = y * data.Stride;
                    for (int x = 0; x < data.Width; x++)
                    {
                        // For example, with a stride of 40, pixel (2, 1) starts at byte 2 * 4 + 40
                        // = 48.
                        int rIndex = x * bytesPerPixel + rowIndex;
                        // In memory, 32-bit pixels are stored in blue, green, red, alpha order.
                        buffer[rIndex] = blue[x, y];
                        buffer[rIndex + 1] = green[x, y];
                        buffer[rIndex + 2] = red[x, y];
                        buffer[rIndex + 3] = alpha[x, y];
                    }
                }
                Marshal.Copy(buffer, 0, scan0, buffer.Length);
            }
            finally
            {
                bmp.UnlockBits(data);
            }
        }
    }
}
