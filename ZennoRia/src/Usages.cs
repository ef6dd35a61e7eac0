/*
 * Lists usages from None at 0 to WallThickness at 6, without gaps.
 */
namespace ZennoRia
{
    public enum Usages
    {
        None = 0,
        Fusion = 1,
        Volumetric = 2,
        Coupling = 3,
        TOFD = 4,
        Temperature = 5,
        WallThickness = 6,
    }
}
