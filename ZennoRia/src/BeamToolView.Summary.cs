using System;
using System.Windows.Forms;

namespace ZennoRia
{
    //=============================================================================
    /// <summary>
    /// UserControl for the ActiveX Object (View sorta)
    /// </summary>
    public partial class BeamToolView : UserControl, IMessageFilter
    {
    }
}
