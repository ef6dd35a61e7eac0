namespace SYTAREX.UI.Services
{
    /// <summary>
    /// A control that hands ObjectBinder its bound value itself, instead of by control type.
    /// </summary>
    public interface ObjectBinderColumn
    {
        object Value { get; set; }
    }
}
