/*
 * Sets the temperature palette to a 256-step light-blue-to-red gradient covering 30 to 350, from
 * both the constructor and the static Init.
 */
using System.Drawing;
using MiraRa;

namespace ZennoRia.Modules.HighTemp
{
    class HighTempCellPalette : TemperaturePaletteService
    {
        public HighTempCellPalette()
        { Init(); }
        public static void Init()
        {
            Palette.RenderLinearPalette(Color.LightBlue, Color.Red, 256);
            MaxValue = 350.0f;
            MinValue = 30.0f;
        }
    }


}
