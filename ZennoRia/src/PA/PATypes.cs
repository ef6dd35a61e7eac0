/*
 * Declares path types and zone types; each ZoneTypes first-of-kind member sits just before its
 * plural group.
 */
namespace ZennoRia.PA
{
    public enum PathTypes
    {
        Direct = 0,
        Skipped = 1,
        SkipsMinimized = 2,
    }

    public enum ZoneTypes
    {
        Root = 0,
        HotPass = 1,
        Fills = 2,
        UpperFill = 3,
        FirstVolumetricRoot = 4,
        VolumetricRoots = 5,
        FirstVolumetric = 6,
        Volumetrics = 7,
    }
}
