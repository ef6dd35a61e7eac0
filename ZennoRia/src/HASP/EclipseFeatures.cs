namespace HASP
{
    /// <summary>
    /// Several names share a value: BTM_Zonal and ZennoRiaModuleZonal are both 5, so converting 5
    /// back to a name cannot tell them apart.
    /// </summary>
    public enum EclipseFeatures
    {
        ZennoRia2_Standard = 1,
        ZennoRia3_Standard = 2,
        ZennoRia4_Standard = 4,
        ZennoRiaModuleZonal = 5,
        ZennoRia5_Standard = 6,
        ZennoRia6_Standard = 11,
        ZennoRia7_Standard = 13,
        BTM_AScan = 7,
        BTM_ZonalCalBlock = 9,
        BTM_HighTemp = 8,
        BTM_SoundField = 10,
        BTM_Zonal = 5,
    }
}
