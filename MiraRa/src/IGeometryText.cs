/*
 * Exposes a read-write text color and text scale for geometry.
 */
using System.Drawing;

namespace MiraRa
{
    public interface IGeometryText
    {
        Color TextColor { get; set; }
        float TextScale { get; set; }
    }
}
