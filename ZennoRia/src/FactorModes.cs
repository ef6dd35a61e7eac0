/*
 * Names three factor modes, numbered 0, 1 and 2 by default.
 */
using ZennoRia.UTObjects;

namespace ZennoRia
{
    public enum FactorModes
    {
        Absolute,

        T,

        D
    }
}
