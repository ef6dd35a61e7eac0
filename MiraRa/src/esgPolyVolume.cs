/*
 * Fills the combined area of a set of composite polygons. Draw builds each polygon's view path
 * through ConstructPath, unions the paths into one Region and fills it with the fill brush, so
 * overlapping polygons are filled once as a single shape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace MiraRa
{
    public class esgPolyVolume : esgGraphic
    {
        public List<esgCompositPolygon> _Polygons = new List<esgCompositPolygon>();

        public esgPolyVolume() : base() 
        {
            FitIgnore=true;
        }

        public esgPolyVolume(ref esgCompositPolygon[] Polygons) : this()
        {
            // Chaining to this() sets FitIgnore before the polygons are added.
            _Polygons.AddRange(Polygons);
        }

        public esgPolyVolume(params esgCompositPolygon[] Polygons): this()
        {
            _Polygons.AddRange(Polygons);
        }

        public override Brush FillStyle
        {
            get { return _fillStyle; }
            set { _fillStyle = value; Invalidate(); }
        }


        public override string GeometryTypeName { get {return "esgPolyVolume";}}


        public List<esgCompositPolygon> Polygons
        {
            get {return _Polygons;}
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
           Region _region = null;
            foreach (esgCompositPolygon _poly in _Polygons)
            {
                 System.Drawing.Drawing2D.GraphicsPath _path = _poly.ConstructPath(Surface);
                if (_region == null)
                    _region = new Region(_path);
                else
                    _region.Union(_path);
            }

            // An empty polygon list leaves the region null, so nothing is filled.
            if (_region != null)
                dc.FillRegion(_fillStyle, _region);
        }
    }
}
