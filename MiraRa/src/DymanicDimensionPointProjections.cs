namespace MiraRa
{
    /// <summary>
    /// Absolute is the only member and is also the default value.
    /// </summary>
    public enum DymanicDimensionPointProjections
    {
        Absolute=0,
        OrginalLocation = 1
    }
}
