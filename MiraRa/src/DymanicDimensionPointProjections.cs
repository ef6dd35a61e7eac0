namespace MiraRa
{
    /// <summary>
    /// Absolute is the default value.
    /// </summary>
    public enum DymanicDimensionPointProjections
    {
        Absolute=0,
        OrginalLocation = 1
    }
}
