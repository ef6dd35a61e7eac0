/*
 * Six overlay shapes each wrap a StandardTarget, so that dragging a drawn target also edits that
 * target's data. Each class lets its base shape carry out the move or handle drag, then copies the
 * resulting geometry into the held target. The fields copied differ from class to class, as noted
 * on each one.
 */
using MiraRa;

namespace ZennoRia.CalBlock
{
    /// <summary>
    /// Side-hole shape whose Center is written into the target's X and Y after every move.
    /// </summary>
    public class esgTargetSideHoleOverlay : esgTargetSideHole
    {
        /// <summary>
        /// Target that receives the shape's geometry. It is set once in the constructor and written
        /// by both overrides.
        /// </summary>
        private StandardTarget _target;

        public esgTargetSideHoleOverlay(StandardTarget target) : base()
        {
            _target = target;
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            // The base call runs first so that Center already reflects the drag when it is read
            // below. Copying before it would store the previous position.
            base.MoveHandleTo(Surface, point, handleNumber);

            _target.X = this.Center.X;
            _target.Y = this.Center.Y;
        }

        /// <summary>
        /// Whole-shape moves end the same way as handle drags, so the target follows the shape
        /// however the user moves it.
        /// </summary>
        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            base.Move(deltaX, deltaY, surface);

            _target.X = this.Center.X;
            _target.Y = this.Center.Y;
        }
    }

    /// <summary>
    /// Top-view side hole. Handle drags update the target's Position and Length, while whole moves
    /// update X, Y and Position.
    /// </summary>
    public class esgTargetSideHoleTopOverlay : esgTargetSideHoleTop
    {
        private StandardTarget _target;

        public esgTargetSideHoleTopOverlay(StandardTarget target) : base()
        {
            _target = target;
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            base.MoveHandleTo(Surface, point, handleNumber);

            _target.Position = this.Position;
            // Length is taken from ZLength, so resizing the shape in this view changes the
            // target's length.
            _target.Length = this.ZLength;
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            base.Move(deltaX, deltaY, surface);

            // A whole move copies Center and Position and leaves Length as the last handle drag
            // set it.
            _target.X = this.Center.X;
            _target.Y = this.Center.Y;
            _target.Position = this.Position;
        }
    }

    /// <summary>
    /// Notch shape that is anchored at Start rather than Center. Its Start point and Angle are
    /// written to the target.
    /// </summary>
    public class esgTargetNotchOverlay : esgTargetNotch
    {
        private StandardTarget _target;

        public esgTargetNotchOverlay(StandardTarget target) : base()
        {
            _target = target;
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            base.MoveHandleTo(Surface, point, handleNumber);

            // Start, not Center, becomes the target's X and Y, so the target sits at the notch's
            // start point.
            _target.X = this.Start.X;
            _target.Y = this.Start.Y;
            _target.Angle = this.Angle;
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            base.Move(deltaX, deltaY, surface);

            _target.X = this.Start.X;
            _target.Y = this.Start.Y;
            _target.Angle = this.Angle;
        }
    }

    /// <summary>
    /// Follows the same pattern as esgTargetSideHoleTopOverlay, but reads X and Y from Start in
    /// whole moves.
    /// </summary>
    public class esgTargetNotchTopOverlay : esgTargetNotchTop
    {
        private StandardTarget _target;

        public esgTargetNotchTopOverlay(StandardTarget target) : base()
        {
            _target = target;
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            base.MoveHandleTo(Surface, point, handleNumber);

            _target.Position = this.Position;
            _target.Length = this.ZLength;
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            base.Move(deltaX, deltaY, surface);

            _target.X = this.Start.X;
            _target.Y = this.Start.Y;
            _target.Position = this.Position;
        }
    }


    /// <summary>
    /// Unlike the other Top classes, this one copies X, Y, Angle and Position on both handle drags
    /// and moves, and never writes Length.
    /// </summary>
    public class esgTargetFlatHoleTopOverlay : esgTargetFlatHoleTop
    {
        private StandardTarget _target;

        public esgTargetFlatHoleTopOverlay(StandardTarget target) : base()
        {
            _target = target;
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            base.MoveHandleTo(Surface, point, handleNumber);

            _target.X = this.Start.X;
            _target.Y = this.Start.Y;
            _target.Angle = this.Angle;
            _target.Position = this.Position;
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            base.Move(deltaX, deltaY, surface);

            _target.X = this.Start.X;
            _target.Y = this.Start.Y;
            _target.Angle = this.Angle;
            _target.Position = this.Position;
        }
    }


    /// <summary>
    /// Like the notch overlay, this shape writes Start and Angle to the target on both kinds of
    /// move.
    /// </summary>
    public class esgTargetFlatHoleOverlay : esgTargetFlatHole
    {
        private StandardTarget _target;

        public esgTargetFlatHoleOverlay(StandardTarget target) : base()
        {
            _target = target;
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            base.MoveHandleTo(Surface, point, handleNumber);

            _target.X = this.Start.X;
            _target.Y = this.Start.Y;
            _target.Angle = this.Angle;
        }

        public override void Move(double deltaX, double deltaY, RenderSurface surface = null)
        {
            base.Move(deltaX, deltaY, surface);

            _target.X = this.Start.X;
            _target.Y = this.Start.Y;
            _target.Angle = this.Angle;
        }
    }
}
