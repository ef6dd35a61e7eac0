namespace MiraRa
{
    /// <summary>
    /// Small is 0 and is the default for unset fields.
    /// </summary>
    public enum CrosshairStyles
    {
        Small =0,
        Large =1,
        Simple = Small, Classical = Large,
        None = 2,
        // take the style of the owning control
        Inherit = 3
    }
}
