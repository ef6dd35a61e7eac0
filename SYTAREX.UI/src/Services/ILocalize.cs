namespace SYTAREX.UI.Services
{
    /// <summary>
    /// A control or component that localizes its own texts; the control walk skips its children.
    /// </summary>
    public interface ILocalize
    {
        void Localize(sytarexLocalization Service);
    }
}
