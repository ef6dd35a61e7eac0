/*
 * Nested point struct holding double X and Y coordinates.
 */
using System;

namespace ZennoRia.Modules.Visualizations
{
    public partial class FermatHelper
    {
        public struct CPoint
        {
            public Double X;
            public Double Y;
        }
    }
}
