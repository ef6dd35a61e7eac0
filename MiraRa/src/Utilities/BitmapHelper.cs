/*
 * Collects pixel colours in four per-channel byte arrays indexed [x, y] and turns them into a
 * Bitmap with a single SetPixels call.
 */
using System.Drawing;

namespace MiraRa.Utilities
{
    internal class BitmapHelper
    {
        private int _width, _height;
        private byte[,] _alpha, _red, _green, _blue;

        public BitmapHelper(int width, int height)
        {
            _width = width;
            _height = height;
            _alpha = new byte[width, height];
            _red = new byte[width, height];
            _green = new byte[width, height];
            _blue = new byte[width, height];
        }

        /// <summary>
        /// i is the column and j the row; both must lie inside the constructor's size or the array
        /// access throws.
        /// </summary>
        public void SetPixel(int i, int j, Color color)
        {
            _alpha[i, j] = color.A;
            _red[i, j] = color.R;
            _green[i, j] = color.G;
            _blue[i, j] = color.B;
        }
        public Bitmap ToBitmap()
        {
            var bmp = new Bitmap(_width, _height);
            bmp.SetPixels(_alpha, _red, _green, _blue);
            return bmp;
        }
    }
}
