/*
 * Contract with a single parameterless Reset method.
 */
namespace MiraRa
{
    public interface IGeometryReset
    {
        void Reset();
    }
}
