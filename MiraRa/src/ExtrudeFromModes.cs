/*
 * Extrusion origin modes: values 0 to 2 have several alias names, and values 3 to 6 have one name
 * each.
 */
namespace MiraRa
{
    public enum ExtrudeFromModes
    {
        Start =0,
        Center=1,
        End=2,
        Floor = Start, MidPlane = Center, Height = End,
        ExtrudeFrom_Plane = Start, Normal = Start, Thickness = End,
        AsLine = 3,
        Current = 4,
        Vertical = 5,
        Wedge = 6
    }
}
