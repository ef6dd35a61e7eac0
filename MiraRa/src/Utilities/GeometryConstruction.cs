/*
 * Declares GeometryConstruction, a class with no members beyond an empty public constructor.
 */
namespace MiraRa.Utilities
{
    class GeometryConstruction
    {
        public GeometryConstruction()
        {
        }
    }
}
