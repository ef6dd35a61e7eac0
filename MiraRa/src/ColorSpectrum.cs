using System.Drawing;

namespace MiraRa
{
    /// <summary>
    /// Return a haue for a value.
    /// </summary>
    public class ColorSpectrum
    {
        /// <summary>
        /// Not read by any code shown; ValueColor always returns black.
        /// </summary>
        public float ValueMax = 256;
        public float ValueMin = 1;
        public bool WrapSpectrum = true;

        //just a promise at this point
        public Color ValueColor(int Value)
        {
            return Color.Black;
        }

        /// <summary>
        /// Simple method for blending color based on the points provided.
        /// </summary>
        public static Color[] BlendColors(Color ColorStart, Color ColorEnd, int Steps)
        {
            if (Steps < 2)
            {
                // Fewer than 2 steps is raised to 2, giving just the start and end colours.
                Steps = 2;
            }

            Color[] list = new Color[Steps];

            int cs_R = ColorStart.R;
            int cs_G = ColorStart.G;
            int cs_B = ColorStart.B;

            // Divided by Steps - 1, so the entries are evenly spaced: from 0 to
            // 100 in 5 steps gives 0, 25, 50, 75, 100.
            float deltaR = (float)(ColorEnd.R - cs_R) / (Steps - 1);
            float deltaG = (float)(ColorEnd.G - cs_G) / (Steps - 1);
            float deltaB = (float)(ColorEnd.B - cs_B) / (Steps - 1);

            list[0] = ColorStart;
            list[Steps - 1] = ColorEnd;

            //fill in the between range here
            for (int i = 1; i < (Steps - 1); i++)
            {
                // Alpha is dropped to opaque for in-between colours and truncated toward zero.
                list[i] = Color.FromArgb((int)(cs_R + (deltaR * i)), (int)(cs_G + (deltaG * i)), (int)(cs_B + (deltaB * i)));
            }

            return list;
        }
    }
}
