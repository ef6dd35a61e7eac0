/*
 * Focus marker kinds, where FocusNone is an alias of None, zero.
 */
namespace MiraRa
{
    public enum FocusMarker
    {
        None =0,
        Depth=1,
        Projection=2,
        HalfPath=3,
        FocusNone = None
    }
}
