using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace SYTAREX.UI
{
    /// <summary>
    /// Stacks the visible children top to bottom in Controls order, each as wide as the
    /// container's display area and keeping its own height.
    /// </summary>
    public class StackLayoutEngine : LayoutEngine
    {
        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            Control parent = (Control)container;
            Rectangle area = parent.DisplayRectangle;
            int y = area.Top;
            foreach (Control child in parent.Controls)
            {
                if (!child.Visible) continue;
                y += child.Margin.Top;
                child.SetBounds(area.Left + child.Margin.Left, y, area.Width - child.Margin.Horizontal, child.Height);
                y += child.Height + child.Margin.Bottom;
            }
            return parent.AutoSize;
        }
    }
}
