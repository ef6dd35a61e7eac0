namespace MiraRa
{
    /// <summary>
    /// Center is 0, so an unset value centres. ViewManager passes it explicitly.
    /// </summary>
    public enum FitAlignment
    {
        Center=0,
        Top=1,
        Bottom=2,
        Left=3,
        Right=4
    }
}
