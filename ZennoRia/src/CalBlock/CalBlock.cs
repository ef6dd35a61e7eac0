/*
 * Declares the cal block enums: detailed target kinds, simpler target kinds, block sides, and the
 * reference that positions are measured from.
 */
using ZennoRia.UTObjects;
using MiraRa;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Windows.Forms;

namespace ZennoRia.CalBlock
{
    public enum CalBlockTargetTypes
    {
        Center = 0,

        TOFD = 1,

        RootNotch = 2,

        CapNotch = 3,

        Transverse = 4,

        Volumetric = 5,

        VolumetricRoot = 6,

        HotPass = 7,

        Fill = 8,

        RootFill = 9,

        RootHAZ = 10,

        CapHAZ = 11,

        WTStrip = 12,
        /// <summary>
        /// SideDrilledHole through Slot continue the same sequence, so the values 0 to 17 have no
        /// gaps.
        /// </summary>
        SideDrilledHole = 13,
        CenterLine = 14,
        CrossPenetration = 15,
        
        Slot = 16,

        // Refused as a choice by the designer's target table.
        None = 17,
    }

    public enum CalBlockSimpleTargetTypes
    {
        Center = 0,
        Notch = 1,
        Transverse = 2,
        FlatBottomHole = 3,
        WTStrip = 4,
        Edge = 5,
        WingEdge = 6
    }

    public enum CalBlockSides
    {
        Upstream = 0,
        Center = 1,
        Downstream = 2,
    }

    /// <summary>
    /// With no explicit values, US is 0, Center 1 and DS 2, which matches the numbers of the
    /// CalBlockSides members in the same order.
    /// </summary>
    public enum PositionFrom
    {
        US,
        Center,
        DS,
    }
}
