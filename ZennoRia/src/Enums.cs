/*
 * Collects shared enums for beam rendering, beamset kinds, focusing, receive modes, piece types,
 * presentations, probe settings, plate and wedge sides, scale units and view modes, plus a
 * delegate for workspace changes that carries a file spec string.
 */
using System;

namespace ZennoRia
{
    public enum BeamRenderStyle
    {
        SolidBeam = 0,
        GradientBeam = 1,
        Coverage = 2,
        ColorList = 3,
    }

    public enum BeamsetTypes
    {
        Single = 0,
        Linear = 1,
        Sectorial = 2,
        Reference = 3,
        Spread = 4,
        Zonal = 5,
        FMC = 6,
    }

    public enum CalTargetFaces
    {
        Front = 0,
        Back = 1,
        Middle = 2,
    }

    public enum FocusTypes
    {
        None = 0,
        Depth = 1,
        Projection = 2,
        HalfPath = 3,
    }

    public enum PAReceiveModes
    {
        PulseEcho = 0,
        PitchCatchManual = 1,
        PitchCatchAuto = 2,
        PitchCatchAutoModeConverted = 3,
    }

    /// <summary>
    /// The extended enum inserts PitchCatchSimple at 2, so the two receive enums agree only for 0
    /// and 1; PitchCatchAuto is 2 in one and 3 in the other, so a value cast straight across lands
    /// on a different member.
    /// </summary>
    public enum PAReceiveModesExtended
    {
        PulseEcho = 0,
        PitchCatchManual = 1,
        PitchCatchSimple = 2,
        PitchCatchAuto = 3,
        PitchCatchAutoModeConverted = 4,
    }

    public enum PieceTypeEnum
    {
        Plate = 0,
        Custom = 1,
        Axial = 2,
        Circumferential = 3,
        T = 4,
    }

    public enum Presentations
    {
        WeldPlot = 0,
        BScan = 1,
        Coupling = 2,
        TOFD = 3,
        Linear = 4,
        Sectorial = 5,
    }

    public enum ProbePinModes
    {
        PinNone = 0,
        PinOD = 1,
        PinID = 2,
    }

    public enum ProbeSurfaceTypes
    {
        Normal = 0,
        Contact = 1,
    }

    public enum ProbeTypes
    {
        PA = 0,
        TOFD = 1,
        UT = 2,
    }

    public enum ProbeWedgeModes
    {
        Wedge = 0,
        Contact = 1,
        Immersion = 2,
    }

    /// <summary>
    /// The sides are numbered -1, 0 and 1 around Center, so negating a value swaps Left and Right
    /// and leaves Center as it is.
    /// </summary>
    public enum TPlateSides
    {
        Left = -1,
        Center = 0,
        Right = 1,
    }

    public enum UTTransmissionModes
    {
        PulseEcho = 0,
        PitchCatchTx = 1,
        PitchCatchRx = 2,
    }

    public enum ValueScaleUnit
    {
        mm = 0,
        IN = 1,
        None = 2,
    }

    public enum ViewModes
    {
        Side = 0,
        Top = 1,
        ISO = 2,
    }

    public enum WedgeInsetBufferSides
    {
        Both = 0,
        Top = 1,
        Bottom = 2,
    }

    /// <summary>
    /// No member is 0, so default(WedgeSides) names neither side.
    /// </summary>
    public enum WedgeSides
    {
        Left = -1,
        Right = 1,
    }

    public delegate void WorkspaceChangedDelegate(string FileSpec);
}
