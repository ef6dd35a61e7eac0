// A stand-in for the 3D control library, written from this project's calls: the viewport control.
// It is no renderer: it keeps the entities it is given, so a scene can be read back, and paints
// them as a plain front-view outline (scene X across, scene Z up).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    public class ViewportLayout : Control, ISupportInitialize
    {
        /// <summary>
        /// These are only stored: OnPaint draws the same outline whatever DisplayMode, Renderer or
        /// HiddenLines hold, and ActionMode binds no mouse action, whereas Eyeshot switches its
        /// drawing by DisplayMode and starts pan, window zoom or rotation by ActionMode.
        /// </summary>
        public bool AntiAliasing { get; set; }
        public bool AskForFsaa { get; set; }
        public bool ShowJoint { get; set; }
        public bool ShowLoad { get; set; }
        public viewportLayoutType LayoutMode { get; set; }
        public DisplayModeSettingsRendered Rendered { get; set; }
        public rendererType Renderer { get; set; }
        public BorderSettings ViewportBorder { get; set; }
        public displayType DisplayMode { get; set; }
        public actionType ActionMode { get; set; }
        public HiddenLinesSettings HiddenLines { get; private set; }
        public List<Viewport> Viewports { get; private set; }
        public EntityList Entities { get; private set; }
        public List<Layer> Layers { get; private set; }

        // The settings below belong to the first (only) viewport.
        public ViewCubeIcon ViewCubeIcon { get { return Viewports[0].ViewCubeIcon; } }
        public ToolBar ToolBar { get { return Viewports[0].ToolBar; } }
        public CoordinateSystemIcon CoordinateSystemIcon { get { return Viewports[0].CoordinateSystemIcon; } }
        public Grid Grid { get { return Viewports[0].Grids[0]; } }
        public Camera Camera { get { return Viewports[0].Camera; } }

        public ViewportLayout()
        {
            HiddenLines = new HiddenLinesSettings();
            Viewports = new List<Viewport>();
            Entities = new EntityList();
            Layers = new List<Layer>();
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        /// <summary>No licence key is known to the stand-in, so the control stays unlicensed.</summary>
        public void Unlock(string key) { }

        public void BeginInit() { }
        public void EndInit() { }

        // The outline is always a front view, so the view direction, zoom and copies have nothing to change.
        public void SetView(viewType view) { }
        public void ZoomFit() { }
        public void ZoomFit(IList<Entity> entities, bool selectedOnly) { }
        public void CopyToClipboardVector(bool copy) { }

        public void CopyToClipboardRaster()
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                Clipboard.SetImage(bmp);
            }
        }

        public void DoWork(Translators.ReadAutodesk work) { work.Run(); }

        /// <summary>
        /// The camera plays no part here. The bounds of all points are centred and scaled to 90% of
        /// the tighter of width and height, so every outline fits the control, and an entity giving
        /// fewer than two points is not drawn. Eyeshot instead draws entities through its renderer
        /// from the camera's view.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var outlines = Entities.Select(en => new { en.Color, Points = en.Points(0.5).Select(p => new PointF((float)p.X, (float)p.Z)).ToArray() })
                .Where(o => o.Points.Length > 1).ToList();
            if (outlines.Count == 0) return;
            IEnumerable<PointF> all = outlines.SelectMany(o => o.Points);
            float minX = all.Min(p => p.X), maxX = all.Max(p => p.X), minY = all.Min(p => p.Y), maxY = all.Max(p => p.Y);
            float scale = 0.9f * Math.Min(Width / Math.Max(maxX - minX, 1e-3f), Height / Math.Max(maxY - minY, 1e-3f));
            e.Graphics.TranslateTransform(Width / 2f, Height / 2f);
            e.Graphics.ScaleTransform(scale, -scale);
            e.Graphics.TranslateTransform(-(minX + maxX) / 2, -(minY + maxY) / 2);
            foreach (var o in outlines)
                using (Pen pen = new Pen(Color.FromArgb(255, o.Color), 0))
                    e.Graphics.DrawLines(pen, o.Points);
        }
    }

    /// <summary>The entities of a viewport layout.</summary>
    public class EntityList : List<Entity>
    {
        public void Add(Entity entity, int layerIndex, Color color)
        {
            entity.LayerIndex = layerIndex;
            entity.Color = color;
            Add(entity);
        }
    }

    public class Layer
    {
        public string Name { get; set; }
    }

    public class HiddenLinesSettings
    {
        public bool DashedHiddenLines { get; set; }
    }

    /// <summary>Passed to an entity's drawing methods; the stand-in draws no entity itself.</summary>
    public class DrawParams { }

    public class Viewport
    {
        public class SavedViewsManager
        {
            public SavedViewsManager(int count) { }
        }

        internal Camera Camera;
        internal ToolBar ToolBar;
        internal Grid[] Grids;
        internal ViewCubeIcon ViewCubeIcon;
        public CoordinateSystemIcon CoordinateSystemIcon { get; set; }

        public Viewport(Point location, Size size, Graphics.BackgroundSettings background, Camera camera, ToolBar toolBar, Legend[] legends,
            displayType displayMode, bool b1, bool b2, bool b3, bool b4, Grid[] grids, OriginSymbol originSymbol, bool b5,
            RotateSettings rotate, ZoomSettings zoom, PanSettings pan, NavigationSettings navigation,
            CoordinateSystemIcon coordinateSystemIcon, ViewCubeIcon viewCubeIcon, SavedViewsManager savedViews, viewType view)
        {
            // Only the camera, toolbar, grids and the two icons are kept. The background, display
            // mode, navigation settings, saved views and starting view are dropped, whereas
            // Eyeshot applies them to the viewport.
            Camera = camera; ToolBar = toolBar; Grids = grids;
            CoordinateSystemIcon = coordinateSystemIcon; ViewCubeIcon = viewCubeIcon;
        }
    }

    public class Camera
    {
        public enum perspectiveFitType { Accurate }
        public enum navigationType { Examine }

        public Graphics.projectionType ProjectionMode { get; set; }

        /// <summary>
        /// Only the projection is kept. Target, distance, rotation, field of view and zoom are
        /// dropped, so they change nothing here, while in Eyeshot they set the camera's view.
        /// </summary>
        public Camera(Point3D target, double distance, Quaternion rotation, Graphics.projectionType projection, double fieldOfView, double zoomFactor, bool b)
        {
            ProjectionMode = projection;
        }
    }

    public class ToolBar
    {
        public bool Visible { get; set; }

        public ToolBar(toolBarPositionType position, bool visible, ToolBarButton[] buttons) { Visible = visible; }
    }

    public class ToolBarButton
    {
        public ToolBarButton(string text, toolBarButtonStyleType style, bool b1, bool b2) { }
    }

    public class ZoomWindowToolBarButton : ToolBarButton
    {
        public ZoomWindowToolBarButton(string text, toolBarButtonStyleType style, bool b1, bool b2) : base(text, style, b1, b2) { }
    }

    public class ZoomToolBarButton : ToolBarButton
    {
        public ZoomToolBarButton(string text, toolBarButtonStyleType style, bool b1, bool b2) : base(text, style, b1, b2) { }
    }

    public class PanToolBarButton : ToolBarButton
    {
        public PanToolBarButton(string text, toolBarButtonStyleType style, bool b1, bool b2) : base(text, style, b1, b2) { }
    }

    public class RotateToolBarButton : ToolBarButton
    {
        public RotateToolBarButton(string text, toolBarButtonStyleType style, bool b1, bool b2) : base(text, style, b1, b2) { }
    }

    public class ZoomFitToolBarButton : ToolBarButton
    {
        public ZoomFitToolBarButton(string text, toolBarButtonStyleType style, bool b1, bool b2) : base(text, style, b1, b2) { }
    }

    /// <summary>
    /// Grid, toolbar, coordinate system icon and view cube keep just Visible, which nothing reads:
    /// the outline painter draws none of them, whereas Eyeshot draws each in the viewport.
    /// </summary>
    public class Grid
    {
        public bool Visible { get; set; }

        public Grid(Point3D min, Point3D max, double step, Plane plane, Color c1, Color c2, Color c3, bool visible, bool b2, bool b3, bool b4,
            int i1, int i2, int i3, Color c4, Color c5)
        {
            Visible = visible;
        }
    }

    public class CoordinateSystemIcon
    {
        public bool Visible { get; set; }

        public CoordinateSystemIcon(Font font, Color c1, Color c2, Color c3, Color c4, string origin, string x, string y, string z, bool visible,
            coordinateSystemPositionType position, int size)
        {
            Visible = visible;
        }
    }

    public class ViewCubeIcon
    {
        public bool Visible { get; set; }

        public ViewCubeIcon(coordinateSystemPositionType position, bool visible, Color c1, bool b2, int i1,
            string front, string back, string left, string right, string top, string bottom,
            Color c2, Color c3, Color c4, Color c5, Color c6, Color c7, char s, char n, char w, char e, bool b3, Font font,
            Color c8, Color c9, int i2, bool b4, bool b5, Image i3, Image i4, Image i5, Image i6, Image i7, Image i8)
        {
            Visible = visible;
        }
    }

    public class OriginSymbol
    {
        public OriginSymbol(int size, originSymbolStyleType style, Font font, Color c1, Color c2, Color c3, Color c4,
            string origin, string x, string y, string z, bool visible) { }
    }

    public class Legend { }

    public class MouseButton
    {
        public MouseButton(mouseButtonsZPR button, modifierKeys modifier) { }
    }

    public class RotateSettings
    {
        public RotateSettings(MouseButton button, double d1, bool b1, double d2, rotationType rotation, rotationCenterType center, Point3D point) { }
    }

    public class ZoomSettings
    {
        public ZoomSettings(MouseButton button, int i1, bool b1, zoomStyleType style, bool b2, double d1, Color color,
            Camera.perspectiveFitType fit, bool b3, int i2) { }
    }

    public class PanSettings
    {
        public PanSettings(MouseButton button, int i1, bool b1) { }
    }

    public class NavigationSettings
    {
        public NavigationSettings(Camera.navigationType mode, MouseButton button, Point3D min, Point3D max, double d1, double d2, double d3) { }
    }

    public class DisplayModeSettingsRendered
    {
        public DisplayModeSettingsRendered(bool b1, edgeColorMethodType edgeColor, Color color, float f1, float f2, silhouettesDrawingType silhouettes,
            bool b2, Graphics.shadowType shadow, Image image, bool b3, bool b4, float f3, Graphics.realisticShadowQualityType quality) { }
    }

    public class BorderSettings
    {
        public BorderSettings(Color color, int thickness, bool visible) { }
    }

    public enum edgeColorMethodType { SingleColor }
    public enum silhouettesDrawingType { LastFrame }
    public enum toolBarButtonStyleType { ToggleButton, PushButton }
    public enum toolBarPositionType { HorizontalTopCenter }
    public enum originSymbolStyleType { Ball }
    public enum mouseButtonsZPR { Left, Middle, Right }
    public enum modifierKeys { None, Shift, Ctrl }
    public enum rotationType { Trackball }
    public enum rotationCenterType { CursorLocation }
    public enum zoomStyleType { AtCursorLocation }
    public enum coordinateSystemPositionType { BottomLeft, TopRight }
    public enum displayType { Rendered, HiddenLines }
    public enum viewType { Trimetric, Front, Back, Top, Bottom, Left, Right }
    public enum viewportLayoutType { SingleViewport }
    public enum rendererType { OpenGL }
    public enum actionType { None, Pan, ZoomWindow, Rotate }
}

namespace devDept.Eyeshot.Translators
{
    /// <summary>The stand-in reads no DXF or DWG file: after its work Entities stays null.</summary>
    public class ReadAutodesk
    {
        public Entity[] Entities { get; private set; }

        public ReadAutodesk(string fileName, string password, bool b1, bool b2) { }

        internal void Run() { }
    }
}

namespace devDept.Graphics
{
    public class BackgroundSettings
    {
        public BackgroundSettings(backgroundStyleType style, System.Drawing.Color c1, System.Drawing.Color c2, System.Drawing.Color c3, double d1, System.Drawing.Image image) { }
    }

    public enum backgroundStyleType { Solid }
    public enum shadowType { Realistic }
    public enum realisticShadowQualityType { High }
    public enum projectionType { Perspective, Orthographic }
}

namespace OpenGL
{
    /// <summary>Raw OpenGL state calls; the stand-in has no GL context, so they change nothing.</summary>
    public static class gl
    {
        public static void PushAttrib(int mask) { }
        public static void PopAttrib() { }
        public static void Color3ub(byte red, byte green, byte blue) { }
        public static void Enable(int cap) { }
        public static void Disable(int cap) { }
    }
}
