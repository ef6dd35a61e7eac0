namespace MiraRa
{
    /// <summary>
    /// Small is 0 and is the default for unset fields.
    /// </summary>
    public enum CrosshairStyles
    {
        Small =0,
        Large =1
    }
}
