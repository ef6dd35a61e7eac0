/*
 * Holds one lazily created PlasticToolStripRenderer shared by all callers, and exposes two of its
 * settings as static properties that read and write that shared instance.
 */
namespace SYTAREX.UI.Plastic {
    public static class StaticPlasticToolStripRenderer {
        private static PlasticToolStripRenderer _renderer;
        // =====================================================================
        public static PlasticToolStripRenderer Renderer {
            get {
                // Created on first access to any of these properties; every later access returns
                // the same instance.
                if (_renderer == null) _renderer = new PlasticToolStripRenderer();
                return _renderer;
            }
        }
        // =====================================================================
        public static OfficeRendererStyles OfficeRendererStyle {
            get { return Renderer.OfficeRendererStyle; }
            set { Renderer.OfficeRendererStyle = value; }
        }
        // =====================================================================
        public static bool ShowButtonAlways {
            get { return Renderer.ShowButtonAlways; }
            set { Renderer.ShowButtonAlways = value; }
        }
        // =====================================================================
    }
}
