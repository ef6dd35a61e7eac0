/*
 * Declares uxtheme entry points through P/Invoke, a RECT that matches the native layout, and
 * exception-swallowing wrappers. A caller opens a handle with OpenThemeData2 and draws parts with
 * DrawThemeBackground2, passing a RECT converted from a Rectangle. The handle is then released
 * with CloseThemeData2. SWP_Flags names the SetWindowPos bits.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SYTAREX.UI.OS
{
    /// <summary>
    /// Visual-style calls of uxtheme. The "2" wrappers never throw: where visual styles are
    /// missing (no uxtheme, as under Mono) OpenThemeData2 gives IntPtr.Zero and callers fall back
    /// to unthemed drawing.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Sequential layout preserves the field order Left, Top, Right, Bottom that the native
        /// side reads through the ref parameter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            /// <summary>
            /// Takes a width and height but stores edges: (10, 20, 30, 40) becomes Left 10, Top 20,
            /// Right 40, Bottom 60.
            /// </summary>
            public RECT(int x, int y, int width, int height)
            {
                Left = x;
                Top = y;
                Right = x + width;
                Bottom = y + height;
            }

            public static explicit operator RECT(Rectangle r)
            {
                return new RECT(r.X, r.Y, r.Width, r.Height);
            }
        }

        /// <summary>
        /// Unicode marshals the class list as a UTF-16 string, which the native function takes.
        /// </summary>
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenThemeData(IntPtr hWnd, string classList);

        [DllImport("uxtheme.dll")]
        private static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT rect, IntPtr clipRect);

        [DllImport("uxtheme.dll")]
        private static extern int CloseThemeData(IntPtr hTheme);

        public static IntPtr OpenThemeData2(IntPtr hWnd, string classList)
        {
            // A missing DLL or entry point shows up as an exception on the first call and is
            // caught here.
            try { return OpenThemeData(hWnd, classList); }
            catch (Exception) { return IntPtr.Zero; }
        }

        public static void DrawThemeBackground2(IntPtr hTheme, IntPtr hdc, int partId, int stateId, ref RECT rect)
        {
            // IntPtr.Zero for the clip rectangle means the drawing is not clipped.
            try { DrawThemeBackground(hTheme, hdc, partId, stateId, ref rect, IntPtr.Zero); }
            catch (Exception) { }
        }

        public static void CloseThemeData2(IntPtr hTheme)
        {
            try { CloseThemeData(hTheme); }
            catch (Exception) { }
        }
    }

    /// <summary>
    /// SetWindowPos flags as carried in WINDOWPOS.flags.
    /// </summary>
    [Flags]
    public enum SWP_Flags : uint
    {
        /// <summary>
        /// Each value is a single bit, so values combine with |, and [Flags] makes ToString list
        /// every set name.
        /// </summary>
        SWP_NOSIZE = 0x0001,
        SWP_NOMOVE = 0x0002,
        SWP_NOZORDER = 0x0004,
        SWP_NOREDRAW = 0x0008,
        SWP_NOACTIVATE = 0x0010,
        SWP_FRAMECHANGED = 0x0020,
        SWP_SHOWWINDOW = 0x0040,
        SWP_HIDEWINDOW = 0x0080,
        SWP_NOCOPYBITS = 0x0100,
        SWP_NOOWNERZORDER = 0x0200,
        SWP_NOSENDCHANGING = 0x0400
    }
}
