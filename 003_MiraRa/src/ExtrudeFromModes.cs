namespace MiraRa
{
    /// <summary>
    /// Start is 0 and is the default for unset fields.
    /// </summary>
    public enum ExtrudeFromModes
    {
        Start =0,
        Center=1,
        End=2
    }
}
