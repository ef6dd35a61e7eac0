/*
 * A fixed 23×23 control that shows and edits four anchor flags (left, right, top, bottom) through
 * four small clickable handles drawn from one sprite bitmap. Mouse movement records the pointer so
 * OnPaint can highlight the handle under it. A mouse-up on a handle changes flags according to
 * Mode and then raises Changed. In Any mode each handle toggles its own flag, while in SingleAxis
 * mode picking one side clears the opposite side. AnchorCorner reads and writes the same four
 * flags as a single corner value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Properties;

namespace SYTAREX.UI.Plastic {
    public class AnchorButton : Control {
        /// <summary>
        /// Raised only after a click on a handle has changed flags; setting the properties from
        /// code does not raise it.
        /// </summary>
        public event SimpleEventHandler Changed;
        /// <summary>
        /// Sprite sheet: the area drawn at the origin is the plain background, and the strips
        /// further down hold the anchored and highlighted looks of each handle, which OnPaint
        /// copies over it.
        /// </summary>
        private Bitmap _bmpBG = Resources.AlignmentButton;
        private bool _anchorLeft = true;
        private bool _anchorRight = true;
        private bool _anchorTop = true;
        private bool _anchorBottom = true;
        private AnchorButtonModes _Mode = AnchorButtonModes.SingleAxis;
        /// <summary>
        /// Last pointer position in client coordinates. After the pointer leaves it is Point.Empty,
        /// which lies outside every handle rectangle, so no handle is highlighted.
        /// </summary>
        private Point _ptMouse = Point.Empty;
        public AnchorButton() {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // Equal minimum and maximum pin the control at 23×23, which matches the handle
            // rectangles; those are fixed pixel positions and do not scale.
            Size sz = MinimumSize = MaximumSize = new Size(23, 23);
            Size = sz;
        }
        // -------------------------------------------------------------------------        
        private void InitializeComponent() {
            SuspendLayout();
            this.Margin = new Padding(2);
            Size sz = MinimumSize = MaximumSize = new Size(23, 23);
            Size = sz;
            ResumeLayout(false);
        }
        // -------------------------------------------------------------------------

        protected override void Dispose(bool disposing) {
            // The background bitmap is released only on an explicit dispose, not from the
            // finalizer path.
            base.Dispose(disposing);
            if (disposing) {
                if (_bmpBG != null) {
                    _bmpBG.Dispose();
                }
            }
        }
        // -------------------------------------------------------------------------
        public bool AnchorLeft {
            get { return _anchorLeft; }
            // Each flag setter repaints but does not raise Changed and does not apply the
            // SingleAxis rule, so code can set both opposite flags at once.
            set {
                _anchorLeft = value;
                Invalidate();
            }
        }
        // -------------------------------------------------------------------------
        public bool AnchorRight {
            get { return _anchorRight; }
            set {
                _anchorRight = value;
                Invalidate();
            }
        }
        // -------------------------------------------------------------------------
        public bool AnchorTop {
            get { return _anchorTop; }
            set {
                _anchorTop = value;
                Invalidate();
            }
        }
        // -------------------------------------------------------------------------
        public bool AnchorBottom {
            get { return _anchorBottom; }
            set {
                _anchorBottom = value;
                Invalidate();
            }
        }
        // -------------------------------------------------------------------------
        public enum AnchorCorners {
            None,
            TL, // Default position TopLeft
            TR, // TopRight
            BL, // BottomLeft
            BR, // BottomRight
        }

        // -------------------------------------------------------------------------
        public AnchorCorners AnchorCorner {
            // Top-right is tested first, so when all four flags are set, as they are at
            // construction, the result is TR. Left and right alone, with no vertical flag, give
            // None.
            get {
                if (_anchorTop && _anchorRight) return AnchorCorners.TR;
                if (_anchorTop && _anchorLeft) return AnchorCorners.TL;
                if (_anchorBottom && _anchorRight) return AnchorCorners.BR;
                if (_anchorBottom && _anchorLeft) return AnchorCorners.BL;
                return AnchorCorners.None;
            }
            set {
                // All four flags are cleared first, so None leaves nothing anchored and each
                // corner sets exactly one vertical and one horizontal flag; BR, for example, sets
                // only bottom and right.
                _anchorTop = false;
                _anchorBottom = false;
                _anchorLeft = false;
                _anchorRight = false;

                if ((value == AnchorCorners.BL) || (value == AnchorCorners.BR)) _anchorBottom = true;
                if ((value == AnchorCorners.TL) || (value == AnchorCorners.TR)) _anchorTop = true;
                if ((value == AnchorCorners.TL) || (value == AnchorCorners.BL)) _anchorLeft = true;
                if ((value == AnchorCorners.TR) || (value == AnchorCorners.BR)) _anchorRight = true;
                Invalidate();
            }
        }
        // -------------------------------------------------------------------------
        public enum AnchorButtonModes {
            /// <summary>
            /// Changes anchor for anywhere clicked
            /// </summary>
            Any,
            /// <summary>
            /// Sets anchor to clicked point only, either vertical or horizontal axis
            /// </summary>
            SingleAxis
        }
        // -------------------------------------------------------------------------
        public AnchorButtonModes Mode {
            get { return _Mode; }
            set {
                _Mode = value;
                // Switching to SingleAxis keeps top and left and makes bottom and right their
                // opposites, so all four set becomes top and left only. Switching to Any changes
                // no flag.
                if (_Mode == AnchorButtonModes.SingleAxis) {
                    _anchorBottom = !_anchorTop;
                    _anchorRight = !_anchorLeft;
                }
                Invalidate();
            }
        }
        // -------------------------------------------------------------------------
        private Rectangle handleTop {
            // Hit areas and drawing targets of the four handles, in control pixels. Top and bottom
            // span x 8–14 and left and right span y 8–14, so corner pixels such as (8,8) lie in
            // both the top and the left rectangle.
            get { return new Rectangle(8, 0, 7, 9); }
        }
        // -------------------------------------------------------------------------
        private Rectangle handleBottom {
            get { return new Rectangle(8, 13, 7, 9); }
        }
        // -------------------------------------------------------------------------
        private Rectangle handleLeft {
            get { return new Rectangle(0, 8, 9, 7); }
        }
        // -------------------------------------------------------------------------
        private Rectangle handleRight {
            get { return new Rectangle(13, 8, 9, 7); }
        }
        // -------------------------------------------------------------------------
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // The whole bitmap is drawn at the origin and clipped to the control. Each handle is
            // then overdrawn with its highlighted strip if the pointer is on it, else with its
            // anchored strip if its flag is set; otherwise the background look stays. Hover wins
            // over anchored.
            e.Graphics.DrawImage(_bmpBG, 0, 0);
            // LEFT - hilite, anchor left
            if (handleLeft.Contains(_ptMouse))
                e.Graphics.DrawImage(_bmpBG, handleLeft, new Rectangle(0, 54, 9, 7), GraphicsUnit.Pixel);
            else if (AnchorLeft)
                e.Graphics.DrawImage(_bmpBG, handleLeft, new Rectangle(0, 31, 9, 7), GraphicsUnit.Pixel);
            // RIGHT - hilite, anchor right
            if (handleRight.Contains(_ptMouse))
                e.Graphics.DrawImage(_bmpBG, handleRight, new Rectangle(13, 54, 9, 7), GraphicsUnit.Pixel);
            else if (AnchorRight)
                e.Graphics.DrawImage(_bmpBG, handleRight, new Rectangle(13, 31, 9, 7), GraphicsUnit.Pixel);
            // TOP - hilite, anchor top
            if (handleTop.Contains(_ptMouse))
                e.Graphics.DrawImage(_bmpBG, handleTop, new Rectangle(8, 46, 7, 9), GraphicsUnit.Pixel);
            else if (AnchorTop)
                e.Graphics.DrawImage(_bmpBG, handleTop, new Rectangle(8, 23, 7, 9), GraphicsUnit.Pixel);
            // BOTTOM - hilite, anchor bottom
            if (handleBottom.Contains(_ptMouse))
                e.Graphics.DrawImage(_bmpBG, handleBottom, new Rectangle(8, 59, 7, 9), GraphicsUnit.Pixel);
            else if (AnchorBottom)
                e.Graphics.DrawImage(_bmpBG, handleBottom, new Rectangle(8, 36, 7, 9), GraphicsUnit.Pixel);
        }
        // -------------------------------------------------------------------------
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            // The test order top, bottom, left, right settles shared pixels, so a release at (8,8)
            // acts on top, not left. A release outside all handles changes nothing and raises no
            // event.
            if (_Mode == AnchorButtonModes.Any) {
                if (handleTop.Contains(e.Location)) {
                    AnchorTop = !AnchorTop;
                    RaiseChanged();
                } else if (handleBottom.Contains(e.Location)) {
                    AnchorBottom = !AnchorBottom;
                    RaiseChanged();
                } else if (handleLeft.Contains(e.Location)) {
                    AnchorLeft = !AnchorLeft;
                    RaiseChanged();
                } else if (handleRight.Contains(e.Location)) {
                    AnchorRight = !AnchorRight;
                    RaiseChanged();
                }
            } else {
                // Choosing one side sets it and clears its opposite, leaving the other axis alone:
                // clicking top while left is set gives top and left.
                if (handleTop.Contains(e.Location)) {
                    AnchorTop = true;
                    AnchorBottom = false;
                    RaiseChanged();
                } else if (handleBottom.Contains(e.Location)) {
                    AnchorTop = false;
                    AnchorBottom = true;
                    RaiseChanged();
                } else if (handleLeft.Contains(e.Location)) {
                    AnchorLeft = true;
                    AnchorRight = false;
                    RaiseChanged();
                } else if (handleRight.Contains(e.Location)) {
                    AnchorLeft = false;
                    AnchorRight = true;
                    RaiseChanged();
                }
            }
        }
        // -------------------------------------------------------------------------
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Every mouse move repaints so the highlight follows the pointer.
            _ptMouse = e.Location;
            Invalidate();
        }
        // -------------------------------------------------------------------------
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            _ptMouse = Point.Empty;
            Invalidate();
        }
        // -------------------------------------------------------------------------
        private void RaiseChanged() {
            if (Changed != null) Changed(this);
        }
        // -------------------------------------------------------------------------
    }
}
