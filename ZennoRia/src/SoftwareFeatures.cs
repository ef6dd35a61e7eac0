/*
 * Holds fixed twelve-character strings keyed by feature name; EclipseFeatures has numeric entries
 * for five of these names, but none for BTM_SPS.
 */
namespace ZennoRia
{
    internal static class SoftwareFeatures
    {
        public const string BTM_AScan = "650CDBB97F63";
        public const string BTM_HighTemp = "AC5D0FE78633";
        public const string BTM_SoundField = "6C94CD805147";
        public const string BTM_SPS = "B2B158CC842A";
        public const string BTM_Zonal = "AE6347C4D078";
        public const string BTM_ZonalCalBlock = "E8CADC289530";
    }
}
