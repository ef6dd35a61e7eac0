namespace MiraRa
{
    /// <summary>
    /// Root is 0, so an unset field defaults to Root.
    /// </summary>
    public enum CropStartPoints
    {
        Root =0,
        FirstNode =1
    }
}
