/*
 * Draws a probe from the side as its transducer outline and, when the probe is in wedge mode, its
 * wedge outline, and lets the user drag both with one handle. A drag reaches Move either directly
 * or through MoveHandleTo and the MoveHandle setter. Move shifts the probe's FrontPosition and
 * FrontY by the same delta as the outlines, then broadcasts readouts for the probe. The outlines
 * are taken from the probe once, at construction, and each use of the wedge outline is guarded by
 * the same WedgeMode test.
 */
using System.Drawing;
using MiraRa;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ZennoRia.UTObjects
{
    public class esgProbeSideView : esgGraphic
    {
        private ProbeBase _probe;
        private esgGraphic _transducer;
        private esgPolygon _wedge;

        /// <summary>
        /// Outlines are built from the probe here. Setting OverlayVisible to false gives them a
        /// fully transparent fill and pen until the first move.
        /// </summary>
        public esgProbeSideView(ProbeBase probe)
        {
            _probe = probe;
            _transducer = _probe.Transducer.SideViewOutline();
            if (_probe.WedgeMode == ProbeWedgeModes.Wedge) _wedge = _probe.Wedge.SideViewOutline();
            Snappable = false;
            OverlayVisible = false;
        }

        public override esgGraphic Clone()
        {
            // The clone builds fresh outlines from the same probe object. Copy then brings over
            // only the base graphic state.
            esgProbeSideView Clone = new esgProbeSideView(_probe);
            Clone.Copy(this);
            return Clone;
        }

        public void Copy(esgProbeSideView Source)
        {
            base.Copy(Source);
        }

        /// <summary>
        /// The side view moves the probe along the piece and up or down: front position and
        /// height.
        /// </summary>
        public esgPoint MoveHandle
        {
            // The handle sits at the probe front, using FrontPositionWithOffset, while Move adds
            // to FrontPosition.
            get { return new esgPoint(_probe.FrontPositionWithOffset, _probe.FrontY); }
            set 
            {
                // Turns the absolute target into a delta from the current handle. Any offset
                // cancels in the subtraction. For example, a handle at (10, 5) dragged to (14, 3)
                // moves by (4, -2).
                float deltaX = (float)(value.X - MoveHandle.X);
                float deltaY = (float)(value.Y - MoveHandle.Y);
                Move(deltaX, deltaY, null);
            }
        }

        /// <summary>
        /// Makes translucent overlay visible
        /// </summary>
        private bool OverlayVisible
        {
            set
            {
                // When visible, the outlines take the probe component's fill and line colours with
                // a dashed pen 2 wide.
                if (value)
                {
                    _transducer.FillStyle = new SolidBrush(_probe.Transducer.FillColor);
                    _transducer.LineStyle = new Pen(_probe.Transducer.LineColor);
                    _transducer.LineStyle.DashStyle = DashStyle.Dash;
                    _transducer.LineWidth = 2;
                    if (_probe.WedgeMode == ProbeWedgeModes.Wedge)
                    {
                        _wedge.FillStyle = new SolidBrush(_probe.Wedge.FillColor);
                        _wedge.LineStyle = new Pen(_probe.Wedge.LineColor);
                        _wedge.LineStyle.DashStyle = DashStyle.Dash;
                        _wedge.LineWidth = 2;
                    }
                }
                else
                {
                    // When hidden, the colours are white with alpha 0, so the outlines draw
                    // nothing visible but keep the same pen style and width.
                    _transducer.FillStyle = new SolidBrush(System.Drawing.Color.FromArgb(0, System.Drawing.Color.White));
                    _transducer.LineStyle = new Pen(System.Drawing.Color.FromArgb(0, System.Drawing.Color.White));
                    _transducer.LineStyle.DashStyle = DashStyle.Dash;
                    _transducer.LineWidth = 2;
                    if (_probe.WedgeMode == ProbeWedgeModes.Wedge)
                    {
                        _wedge.FillStyle = new SolidBrush(System.Drawing.Color.FromArgb(0, System.Drawing.Color.White));
                        _wedge.LineStyle = new Pen(System.Drawing.Color.FromArgb(0, System.Drawing.Color.White));
                        _wedge.LineStyle.DashStyle = DashStyle.Dash;
                        _wedge.LineWidth = 2;
                    }
                }
            }
        }

        public ProbeBase Probe
        {
            get { return _probe; }
            set { _probe = value; }
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
			_transducer.Draw(Surface, dc);
            // The wedge is drawn after the transducer, so it paints over it.
            if (_probe.WedgeMode == ProbeWedgeModes.Wedge) _wedge.Draw(Surface, dc);
        }

        public override int HandleCount
        {
            get 
            {
                return 1;
            }
        }

        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            switch (handleNumber)
            {
                // Handle 1 is the only handle; any other number gives Center.
                case 1: return MoveHandle;
            }
            return Center;
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                // Every handle shows the move cursor.
                default: return Cursors.SizeAll;
            }
        }

        public override esgPoint OrthoRefPoint(int Handle)
        {
            return esgPoint.EmptyPoint;
        }

        public override bool PointInInteractiveRegion(esgPoint PointView, RenderSurface Surface)
        {
            if (_probe.WedgeMode == ProbeWedgeModes.Wedge)
            {
                // A hit on either outline counts as a hit on the whole probe.
                return (_transducer.PointInInteractiveRegion(PointView, Surface) || _wedge.PointInInteractiveRegion(PointView, Surface));
            }
			return _transducer.PointInInteractiveRegion(PointView, Surface);
        }

        public override void MoveHandleTo(RenderSurface Surface, esgPoint point, int handleNumber)
        {
            // Once a drag starts, the overlay is shown. Only the constructor sets it back to
            // hidden.
            OverlayVisible = true;
            switch (handleNumber)
            {
                case 1: MoveHandle = point; break;
            }
        }

        public override void Move(double deltaX, double deltaY, RenderSurface Surface)
        {
            OverlayVisible = true;
            // The probe model moves by the same delta as the drawn outlines, which keeps the
            // picture and the probe position in step.
            _probe.FrontPosition += (float)deltaX;
            _probe.FrontY += (float)deltaY;
            _transducer.Move(deltaX, deltaY, Surface);
            if (_probe.WedgeMode == ProbeWedgeModes.Wedge) _wedge.Move(deltaX, deltaY, Surface);
            // Readouts are refreshed after every move.
            Controller.BroadcastUpdateReadouts(_probe);
        }

        public override esgPoint[] BoundingPoints()
        {
            // The bounds are the union of the outlines' extents, returned as two opposite corners.
            esgRegion region = esgRegion.Empty;
            region.UpdateExtents(_transducer);
            if (_probe.WedgeMode == ProbeWedgeModes.Wedge) region.UpdateExtents(_wedge);
            return new esgPoint[] { region.BottomLeft, region.TopRight };
		}
	}
}
