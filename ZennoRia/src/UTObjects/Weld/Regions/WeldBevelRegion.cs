using System.Drawing;
using MiraRa;

namespace ZennoRia.UTObjects.Weld.Regions
{
    /// <summary>
    /// One region of an advanced weld bevel. PointBottom and PointTop are set when the bevel is
    /// built and give the region's span on the left side.
    /// </summary>
    public abstract class WeldBevelRegion
    {
        protected string _name = "";
        protected string _prefix = "";
        private esgPoint _pointTop;
        private esgPoint _pointBottom;

        public abstract WeldBevelRegionParams GetParamUI();
        public abstract Color GetColor();

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Start of the names of the zones built from this region's faces.
        /// </summary>
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        public esgPoint PointTop
        {
            get { return _pointTop; }
            set { _pointTop = value; }
        }

        public esgPoint PointBottom
        {
            get { return _pointBottom; }
            set { _pointBottom = value; }
        }

        /// <summary>
        /// Height of the region as last built.
        /// </summary>
        public float CalculatedHeight
        {
            get { return (float)(_pointTop.Y - _pointBottom.Y); }
        }
    }
}
