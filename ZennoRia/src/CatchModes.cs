/*
 * Lists the three catch modes, numbered 0 to 2.
 */
using ZennoRia.UTObjects;
using System;

namespace ZennoRia
{
    public enum CatchModes
    {
        Single = 0,

        SameOrientation = 1,

        All = 2,
    }
}
