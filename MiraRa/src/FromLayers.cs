/*
 * Layer scope choice: all layers (zero, also named AllLayers) or the current layer.
 */
namespace MiraRa
{
    public enum FromLayers
    {
        All = 0,
        Current = 1,
        AllLayers = All
    }
}
