/*
 * Abstract base for pieces, each holding its own side-view and top-view layer collections;
 * subclasses must supply reflective geometry and drawing for side, top and printer output.
 */
using MiraRa;

namespace ZennoRia.UTObjects.Base
{
    public abstract class PieceBase : btBase
    {
        public esgLayers SideViewGeometryLayers = new esgLayers();
        public esgLayers TopViewGeometryLayers = new esgLayers();

        public abstract esgLayer ReflectiveGeometry();
        public abstract void RenderSideView(esgLayer Layer, bool simple = false);
        public abstract void RenderTopView(esgLayer Layer);

        /// <summary>
        /// Both flags default to true, so passing only a layer asks for front and top together.
        /// </summary>
        public abstract void RenderPrinterOutput(esgLayer Layer, bool ShowFront = true, bool ShowTop = true);
    }
}
