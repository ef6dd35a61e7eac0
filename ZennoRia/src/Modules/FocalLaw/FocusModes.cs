/*
 * Declares the three focal law focus modes, numbered 0 to 2.
 */
namespace ZennoRia.Modules.FocalLaw
{
    public enum FocusModes
    {
        Standard = 0,
        Enhanced = 1,
        Advanced = 2,
    }
}
