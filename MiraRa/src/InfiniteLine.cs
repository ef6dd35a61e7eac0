/*
 * Copies a line segment and stretches it by a fixed large amount in one or both directions, so it
 * acts as an unbounded line, and reapplies that stretch when its length drops below the threshold.
 * The chosen directions are fixed at construction and reused by UpdateInfiniteEnds. The
 * StartIsInfinite and EndIsInfinite flags are set alongside those directions but can be changed
 * separately. Moving the line raises Moved after the base move.
 */
using System;
using System.Drawing;
using SYTAREX.Services;

namespace MiraRa
{
    public class InfiniteLine : esgLine
    {
        /// <summary>
        /// Serves both as the length threshold and as the extension amount passed to Extend.
        /// </summary>
        private const double MINVAL = 1e4;

        private bool _endIsInfinite = false;
        private bool _startIsInfinite = false;
        private LineExtensions _infiniteDirections;

        public event EventHandler Moved;
        public InfiniteLine(esgLine line, LineExtensions infiniteDirections = LineExtensions.Both)
        {
            ContributesToExtents = false;

            Start = line.Start;
            End = line.End;
            _infiniteDirections = infiniteDirections;
            // Any value other than End or Start, including Both, marks both ends infinite.
            switch (infiniteDirections)
            {
                case LineExtensions.End:
                    _startIsInfinite = false;
                    _endIsInfinite = true;
                    break;
                case LineExtensions.Start:
                    _startIsInfinite = true;
                    _endIsInfinite = false;
                    break;
                default:
                    _startIsInfinite = true;
                    _endIsInfinite = true;
                    break;
            }
            Extend(MINVAL, _infiniteDirections);

        }

        /// <summary>
        /// Re-extends only when the line has become shorter than MINVAL, using the directions given
        /// to the constructor rather than the current flag values.
        /// </summary>
        public void UpdateInfiniteEnds()
        {
            if (Length < MINVAL) Extend(MINVAL, _infiniteDirections);
        }

        public bool EndIsInfinite
        {
            get { return _endIsInfinite; }
            set { _endIsInfinite = value; }
        }

        public bool StartIsInfinite
        {
            get { return _startIsInfinite; }
            set { _startIsInfinite = value; }
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            base.Move(deltaX, deltaY, surface);
            if (Moved != null) Moved(this, new EventArgs());
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            base.Draw(Surface, dc);
        }

        public override PointF[] DrawPath(RenderSurface Surface)
        {
            return base.DrawPath(Surface);
        }

        /// <summary>
        /// A horizontal line through the origin, 2000 units long before it is extended in both
        /// directions.
        /// </summary>
        public static InfiniteLine XAxis()
        {
            return new InfiniteLine(new esgLine(-1000, 0, 1000, 0));
        }

    }
}
