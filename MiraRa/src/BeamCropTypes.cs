/*
 * Beam crop modes, where several names are aliases that share another member's value.
 */
namespace MiraRa
{
    public enum BeamCropTypes
    {
        Skips = 0,
        Distance=1,
        Time=2,
        DistanceFromWedge = 3,
        TimeFromWedge=4,
        Signal = 5,
        DistanceProbe = DistanceFromWedge,
        TimeProbe = TimeFromWedge,
        AT_DISTANCE = Distance, AT_TIME = Time, AT_SIGNAL = Signal,
        /// <summary>
        /// NONE is 6, not 0, because the zero value is Skips.
        /// </summary>
        NONE = 6,
        AT_DISTANCE_UT_SKIP = 7,
        AT_TIME_UT_SKIP = 8
    }
}
