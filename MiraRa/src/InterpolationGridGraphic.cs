/*
 * Turns an interpolation grid into a bitmap that is drawn as an image whose centre line runs
 * across the grid bounds at mid-height, using the full bounds height. Two flags pick one of four
 * grid builders: direct or sized by pixel counts, and a colour function over raw values or over
 * 0..1. The transform each builder returns is kept so SetBackBottomTransform can apply it along
 * with a caller's matrix. ImageChanged marks the image stale, and the next Draw rebuilds it with
 * the same builder and colour function before drawing.
 */
using System;
using System.Drawing;
using System.Linq;


namespace MiraRa
{
    public class InterpolationGridGraphic : esgImage2
    {
        /// <summary>
        /// Copies the other graphic's fields one by one; the stale flag is not copied, so the copy
        /// starts with no pending rebuild.
        /// </summary>
        public InterpolationGridGraphic(InterpolationGridGraphic other)
        {
            _Height = other._Height;
            Start = other.Start;
            End =other.End;
            Image = other.Image;
            _clipPath = other._clipPath;
            _grid = other._grid;
            _colorFunc = other._colorFunc;
            _pixelsX =  other._pixelsX;
            _pixelsY = other._pixelsY;
            _imageTrans = other._imageTrans;
            _zerooneFunc = other._zerooneFunc;
            _buildImageDirect = other._buildImageDirect;

        }

        protected MiraRa.Utilities.InterpolationGrid _grid;


        protected Func<double, Color> _colorFunc;
        protected int _pixelsX;
        protected int _pixelsY;
        /// <summary>
        /// Transform returned by the most recent build; each rebuild in Draw assigns it again.
        /// </summary>
        private Matrix2 _imageTrans;
        private bool _zerooneFunc;
        private bool _buildImageDirect;

        public MiraRa.Utilities.InterpolationGrid Grid
        {
            get { return _grid; }
        }
        
        /// <summary>
        /// Setting this defers the rebuild to the next Draw, so several changes cost a single
        /// rebuild.
        /// </summary>
        protected bool _imageChanged = false;

        /// <summary>
        /// The grid and colour function are kept for later rebuilds; pixelsX and pixelsY only
        /// matter when buildImageDirect is false.
        /// </summary>
        public InterpolationGridGraphic(MiraRa.Utilities.InterpolationGrid grid, Func<double, Color> colorFunc, int pixelsX = 300, int pixelsY = 300, bool zerooneFunc = false, bool buildImageDirect = false)
            : base(grid.Bounds.BottomLeft, grid.Bounds.TopRight, 0, null)
        {
            _grid = grid;
            _colorFunc = colorFunc;
            _zerooneFunc = zerooneFunc;
            _buildImageDirect = buildImageDirect;
            _pixelsX = pixelsX;
            _pixelsY = pixelsY;


            // zerooneFunc selects the builders whose colour function takes values in 0..1; the
            // direct builders do not take a pixel count.
            if (buildImageDirect)
            {
                if (zerooneFunc)
                    LoadImage(_grid.BuildImage0To1RangeDirect(_colorFunc, out _imageTrans));
                else
                    LoadImage(_grid.BuildImageDirect(_colorFunc, out _imageTrans));
            }
            else
            {
                if (zerooneFunc)
                    LoadImage(_grid.BuildImage0To1Range(_pixelsX, _pixelsY, _colorFunc, out _imageTrans));
                else
                    LoadImage(_grid.BuildImage(_pixelsX, _pixelsY, _colorFunc, out _imageTrans));
            }
            _clipPath = _grid.Border;
            // The centre line is placed at mid-height of the grid bounds, with the full height as
            // the image height.
            Start = grid.Bounds.BottomLeft.Offset(0, grid.Bounds.Height / 2);
            End = Start.Project(grid.Bounds.Width, 0, PointTypes.Vertex);
            _Height = grid.Bounds.Height;
        }

        /// <summary>
        /// Greyscale variant: it does not assign the clip path and leaves the 0..1 flag false, so
        /// Draw later rebuilds with BuildImage or BuildImageDirect and this greyscale function.
        /// </summary>
        public InterpolationGridGraphic
            (MiraRa.Utilities.InterpolationGrid grid, int pixelsX = 300, int pixelsY = 300, bool buildImageDirect = false)
            : base(grid.Bounds.BottomLeft, grid.Bounds.TopRight, 0, null)
        {
            {
                _grid = grid;
                var delta = grid.MaxValue - grid.MinValue;
                Func<double, int> f = d=>
                {
                    // Values are mapped to inverted grey, so MinValue gives 255 (white) and
                    // MaxValue gives 0 (black), with the result clamped to 0..255.
                    int val = 255 - (int) (((d - grid.MinValue)/delta)*255.0);
                    // With MinValue 0 and MaxValue 10, a value of 5 gives 255 - 127 = 128, and a
                    // value of 12 gives 255 - 306 = -51, which is clamped to 0.
                    return Math.Max(Math.Min(val, 255), 0);
                };
                _colorFunc = x => Color.FromArgb(255, f(x), f(x), f(x));
            }
            _pixelsX = pixelsX;
            _pixelsY = pixelsY;
            Bitmap bmp;
            _buildImageDirect = buildImageDirect;
            if (buildImageDirect) bmp = _grid.BuildImageDirect(_colorFunc, out _imageTrans, true);
            else
                 bmp = _grid.BuildImage(_pixelsX, _pixelsY, _colorFunc, out _imageTrans, true);
            
            LoadImage(bmp);
            Start = grid.Bounds.BottomLeft.Offset(0, grid.Bounds.Height / 2);
            End = Start.Project(grid.Bounds.Width, 0, PointTypes.Vertex);
            _Height = grid.Bounds.Height;
        }

        /// <summary>
        /// Only sets the flag; no image work happens until the next Draw.
        /// </summary>
        public void ImageChanged()
        {
            _imageChanged = true;
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            if(_imageChanged)
            {
                // The rebuild uses the same builder the constructor used.
                if (_buildImageDirect)
                {
                    if (_zerooneFunc)
                        LoadImage(_grid.BuildImage0To1RangeDirect(_colorFunc, out _imageTrans));
                    else
                        LoadImage(_grid.BuildImageDirect(_colorFunc, out _imageTrans, true));
                }
                else
                {
                    if (_zerooneFunc)
                        LoadImage(_grid.BuildImage0To1Range(_pixelsX, _pixelsY, _colorFunc, out _imageTrans));
                    else
                        LoadImage(_grid.BuildImage(_pixelsX, _pixelsY, _colorFunc, out _imageTrans, true));
                }
                // The flag is cleared only after the new image is loaded, so if a builder throws,
                // the next Draw tries again.
                _imageChanged = false;
            }
            base.Draw(Surface, dc);
        }

        public void SetBackBottomTransform(Matrix2 trans)
        {
            // The override takes the value _imageTrans holds at this call; a later rebuild assigns
            // _imageTrans anew but does not touch the override fields.
            _overrideTransform = _imageTrans;
            _overrideBackBottomTrans = trans;
        }
    }
}
