/*
 * Declares target anchor corners and anchor types; without explicit values, TL is 0 and None is 4.
 */
using ZennoRia.Controls.Misc_IU;
using ZennoRia.PA;
using MiraRa;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Windows.Forms;

namespace ZennoRia.Controls.Misc_IU
{
    public enum TargetAnchorCorners
    {
        TL,
        TR,
        BR,
        BL,
        None
    }

    public enum TargetAnchorTypes
    {
        SDH,
        Notch
    }
}
