namespace SYTAREX.UI.Style
{
    /// <summary>
    /// The owner of a sytarexColorPickerPalette; the palette reports picks through it.
    /// </summary>
    public interface IColorPicker
    {
        void ColorChanged();
        void ColorReset();
        void ColorPreview();
        void AlphaChanged();
    }
}
