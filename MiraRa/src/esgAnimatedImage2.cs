/*
 * Shows one frame at a time from a list of images, loading the chosen frame into the base image
 * graphic. Frames advance with wrap-around through NextImage or are picked directly with
 * SetImageFrame, and construction loads the first frame. A factory builds the frames from
 * interpolation grids, places the graphic over the first grid's bounds and clips it to that grid's
 * border.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Timers;

namespace MiraRa
{
    public class esgAnimatedImage2 : esgImage2
    {
        private Timer tmr = new Timer(100) { Enabled = false };
        private List<Image> _images;
        int _currImage = 0;
        private Matrix2 _imageTrans;

        /// <summary>
        /// Stores the grid image transform as the override transform and the given matrix as the
        /// back-bottom override.
        /// </summary>
        public void SetBackBottomTransform(Matrix2 trans)
        {
            _overrideTransform = _imageTrans;
             _overrideBackBottomTrans = trans;



        }

        /// <summary>
        /// Renders one image per grid with the same colour mapping; transMat is overwritten on each
        /// pass, so the transform kept is the one from the last grid. An empty grid sequence makes
        /// First throw. Start and end sit at mid-height on the left and right edges of the first
        /// grid's bounds, and the bounds' height becomes the graphic's height.
        /// </summary>
        public static esgAnimatedImage2 FromInterpolationGridsDirect(IEnumerable<MiraRa.Utilities.InterpolationGrid> grids, Func<double, Color> colorFunc01)
        {
            Matrix2 transMat = null;
            var images = new List<Image>();
            foreach (var grid in grids)
            {
                images.Add(grid.BuildImage0To1RangeDirect(colorFunc01, out transMat));
            }
            var tg = grids.First();
            var retVal = new esgAnimatedImage2(tg.Bounds.BottomLeft.Offset(0, tg.Bounds.Height / 2),
                tg.Bounds.BottomLeft.Offset(tg.Bounds.Width, tg.Bounds.Height / 2),
                tg.Bounds.Height,
                images);
            retVal._clipPath = tg.Border;
            retVal._imageTrans = transMat;
            return retVal;
        }



        public esgAnimatedImage2(esgPoint start, esgPoint end, double Height, IEnumerable<Image> bmps)
            : base(start, end, Height, null)
        {
            _images = new List<Image>();
            _images.AddRange(bmps);
            // Starting at -1 lets NextImage step to frame 0; an empty image list throws there.
            _currImage = -1;
            NextImage();
        }


        public esgAnimatedImage2(double startX, double startY, double endX, double endY, double Height,
            IEnumerable<Image> bmps)
            : base(startX, startY, endX, endY, Height, null)
        {
            _images = new List<Image>();
            _images.AddRange(bmps);
            _currImage = -1;
            NextImage();
        }


        /// <summary>
        /// The frame index is not range-checked; values outside the list throw from the list
        /// indexer.
        /// </summary>
        public void SetImageFrame(int frame)
        {
            _currImage = frame;
            LoadImage(_images[_currImage]);
        }


        public void NextImage()
        {
            _currImage++;
            // Wraps to the first frame after the last, so with 3 frames the order is 0, 1, 2, 0.
            if (_currImage >= _images.Count) _currImage = 0;
            LoadImage(_images[_currImage]);
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            base.Draw(Surface, dc);
        }

        // Scope the wave animation imports statically; it holds no members of its own.
        public static class ESBeamPath2
        {
        }
    }
}
