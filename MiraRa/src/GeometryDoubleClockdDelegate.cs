/*
 * Callback signature for a double-click, receiving the affected esgGraphic.
 */
namespace MiraRa
{
    public delegate void GeometryDoubleClickDelegate(esgGraphic Geometry);
}
