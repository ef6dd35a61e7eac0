/*
 * Alignment choices: horizontal values 0 to 2, vertical values 3 to 5.
 */
namespace MiraRa
{
    public enum AlignmentModes
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Top = 3,
        Middle = 4,
        Bottom = 5
    }
}
