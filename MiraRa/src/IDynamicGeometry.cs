
/*
 * Geometry that is refreshed from either a RenderSurface or a single esgLayer.
 */
namespace MiraRa
{
    public interface IDynamicGeometry
    {
        void UpdateDynamics(RenderSurface Surface);
        void UpdateDynamics(esgLayer Layer);
    }
}
