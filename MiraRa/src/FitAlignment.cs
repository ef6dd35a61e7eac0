/*
 * Zoom-fit alignment choices, where Both is an alias of AutoFit and Default is an alias of Center,
 * the zero value.
 */
namespace MiraRa
{
    public enum FitAlignment
    {
        Center=0,
        Top=1,
        Bottom=2,
        Left=3,
        Right=4,
        TopLeft = 5,
        LowerLeft = 6,
        HorzCenter = 7,
        SurfaceCenter = 8,
        SurfaceMiddleRight = 9,
        AutoFit = 10,
        Both = AutoFit,
        Default = Center
    }
}
