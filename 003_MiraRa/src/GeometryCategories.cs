using System;

namespace MiraRa
{
    /// <summary>
    /// A flags enum: Weld | Piece is 3. Test membership with &amp; or HasFlag, not with ==.
    /// </summary>
    [Flags]
    public enum GeometryCategories
    {
        None=0,
        Weld=1, 
        Piece=2
    }
}
