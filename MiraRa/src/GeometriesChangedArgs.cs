/*
 * Event signature reporting a caption and whether the geometry itself changed.
 */
namespace MiraRa
{
    public delegate void GeometriesChangedArgs(object sender, string Caption, bool GeometryChanged);
}
