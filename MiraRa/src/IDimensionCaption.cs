/*
 * Objects with a legend ID that produce caption text for a RenderSurface.
 */
namespace MiraRa
{
    public interface IDimensionCaption
    {
        string LegendID
        {
            get;
            set;
        }

        string DimensionCaption(RenderSurface Surface);
    }

}
