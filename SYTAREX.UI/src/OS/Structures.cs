/*
 * Plain value types for a point, a rectangle given by its four edges, and window position data.
 * POINT converts from System.Drawing.Point. RECT stores unsigned edges and derives its location,
 * width and height from them. WINDOWPOS prints its flags through the SWP_Flags enum.
 */
using System;

namespace SYTAREX.UI.OS
{
    public struct POINT
    {
        public int x;
        public int y;

        public POINT(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public POINT(System.Drawing.Point point)
        {
            this.x = point.X;
            this.y = point.Y;
        }
    }

    public struct RECT
    {
        public uint left;
        public uint top;
        public uint right;
        public uint bottom;

        #region Helper Methods

        /// <summary>
        /// Setting the bounding box.
        /// </summary>
        public POINT Location
        {
            get
            {
                return new POINT((int)left, (int)top);
            }

            set
            {
                // Right and bottom shift by the same amount as left and top, so width and height
                // are kept. The unsigned arithmetic wraps in the default unchecked context: with
                // left 10, right 50 and new x 30, right -= (10 - 30) wraps around to 70, and the
                // width stays 40.
                right -= (left - (uint)value.x);
                bottom -= (top - (uint)value.y);
                left = (uint)value.x;
                top = (uint)value.y;
            }
        }

        /// <summary>
        /// Setting the bounding width.
        /// </summary>
        public uint Width
        {
            get
            {
                // Width requires right >= left; otherwise the unsigned subtraction wraps to a very
                // large value.
                return right - left;
            }

            set
            {
                // Setting the width moves only the right edge, and left stays where it is.
                right = (left + value);
            }
        }

        /// <summary>
        /// Setting the bounding height.
        /// </summary>
        public uint Height
        {
            get
            {
                return bottom - top;
            }

            set
            {
                bottom = (top + value);
            }
        }
        #endregion

        public override string ToString()
        {
            return this.left + ":" + this.top + ":" + this.right + ":" + this.bottom;
        }
    }

    public struct WINDOWPOS
    {
        public IntPtr	hwnd;
        public IntPtr	hwndAfter;
        public int		x;
        public int		y;
        public int		cx;
        public int		cy;
        public uint		flags;

        public override string ToString()
        {
            // The raw flags are cast to SWP_Flags so that ToString prints them through that enum.
            return x + ":" + y + ":" + cx + ":" + cy + ":" + ((SWP_Flags)flags).ToString();

        }
    }
}
