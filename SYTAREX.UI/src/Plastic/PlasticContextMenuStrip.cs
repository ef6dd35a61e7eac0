/*
 * A context menu strip that sets a PlasticToolStripRenderer and the font from
 * PlasticMenuStrip.BestMenuUnicodeFont in both constructors, and exposes the renderer's Office
 * style as its own property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
    public class PlasticContextMenuStrip : ContextMenuStrip
    {
        public PlasticContextMenuStrip(IContainer container)
            : base(container)
        {
            this.Renderer = (ToolStripRenderer)new PlasticToolStripRenderer();
            this.Font = PlasticMenuStrip.BestMenuUnicodeFont();
        }

        public PlasticContextMenuStrip()
        {
            this.Renderer = (ToolStripRenderer)new PlasticToolStripRenderer();
            this.Font = PlasticMenuStrip.BestMenuUnicodeFont();
        }

        public OfficeRendererStyles OfficeRendererStyle
        {
            get
            {
                // The as cast yields null if Renderer has been replaced by another type, so this
                // property needs the plastic renderer to stay assigned.
                return (this.Renderer as PlasticToolStripRenderer).OfficeRendererStyle;
            }
            set
            {
                (this.Renderer as PlasticToolStripRenderer).OfficeRendererStyle = value;
                this.Invalidate();
            }
        }
    }
}
