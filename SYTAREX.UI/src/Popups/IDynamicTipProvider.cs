namespace SYTAREX.UI.Popups
{
    /// <summary>
    /// A control whose tooltip text is built when the tip opens.
    /// </summary>
    public interface IDynamicTipProvider
    {
        string DynamicTip();
    }
}
