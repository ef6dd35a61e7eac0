/*
 * Bit-flag categories that combine with OR; All is 255, covering every defined bit up to Custom.
 */
using System;

namespace MiraRa
{
    [Flags]
    public enum GeometryCategories
    {
        None=0,
        Weld=1, 
        Piece=2,
        WeldBevel = Weld, Base = Piece, General = None,
        AScanPath = 4,
        ForegroundGeometry = 8,
        GeometryComplex = 16,
        Line = 32,
        UTObjects = 64,
        Custom = 128,
        All = 255
    }
}
