/*
 * A toggle control that draws a bracket-shaped frame and a small lock glyph on one side edge.
 * Clicking the glyph flips Checked and raises Changed. The mouse handlers wired in
 * InitializeComponent track two things: whether the pointer is over the glyph, and whether the
 * press began on it. Every state change calls Invalidate, so the Paint handler can pick a sprite
 * row from those flags. LockPosition supplies the glyph rectangle for both painting and hit
 * testing, so the two always agree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
    [DefaultEvent("Changed"), ToolboxBitmap(@"P:\SYTAREX\Library\UI\Plastic\LockBar\LockBar.toolBox.png")]
    public partial class LockBar : UserControl
    {
        public enum LockSides
        {
            Right,
            Left,
        }
        /// <summary>
        /// Size of one sprite cell in the LockButton resource. The cells are stacked vertically,
        /// one per visual state.
        /// </summary>
        private const int BMP_WIDTH = 14;
        private const int BMP_HEIGHT = 15;
        /// <summary>
        /// Inset of the frame's top and bottom lines from the control's edges, added to a fixed 4
        /// px.
        /// </summary>
        private int _intOffset = 7;
        private LockSides _LockSide = LockSides.Right;
        private bool _blnChecked = false;
        private bool _blnMouseOver = false;
        private bool _blnMouseDownOnLock = false;
        private double _lockRatio = 1f;

        public event EventHandler Changed;

        public LockBar()
        {
            InitializeComponent();
        }
        public int OffsetPad
        {
            get
            {
                return _intOffset;
            }
            set
            {
                _intOffset = value;
                this.Invalidate();
            }
        }
        public LockSides LockSide
        {
            get
            {
                return _LockSide;
            }
            set
            {
                _LockSide = value;
                this.Invalidate();
            }
        }
        public bool Checked
        {
            get
            {
                return _blnChecked;
            }
            // Setting Checked in code only repaints. Changed is raised solely by a mouse click on
            // the lock.
            set
            {
                _blnChecked = value;
                this.Invalidate();
            }

        }
        public double LockRatio
        {
            get
            {
                return _lockRatio;
            }
            set
            {
                _lockRatio = value;
            }
        }


        private void sytarexLockBar_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Pen p = new Pen(Color.DarkGray, 4))
            {
                GraphicsPath pa = new GraphicsPath();
                // Open path: the top line runs from the left edge to Width-7, then down the right
                // side, then back to the left edge along the bottom. With the default 90x109 size
                // and offset 7 the corners are (0,11), (83,11), (83,98) and (0,98).
                pa.AddLines(new Point[]{
                            new Point(0,4+_intOffset),
                            new Point(this.Width-7,4+_intOffset),
                            new Point(this.Width-7,this.Height-4-_intOffset),
                            new Point(0,this.Height-4-_intOffset)});

                g.DrawPath(p, pa);

                // Sprite row: 0 idle, 1 hover, 2 checked with hover, 3 checked. The source cell
                // starts at row * 15 px.
                int row = 0;
                if (_blnChecked && _blnMouseOver) row = 2;
                else if (_blnChecked) row = 3;
                else if (_blnMouseOver) row = 1;
                g.DrawImage(SYTAREX.UI.Properties.Resources.LockButton, LockPosition(), new Rectangle(0, row * BMP_HEIGHT, BMP_WIDTH, BMP_HEIGHT), GraphicsUnit.Pixel);
            }
        }
        private bool MouseOverLock(MouseEventArgs e)
        {
            Rectangle r = LockPosition();
            // The test includes Right and Bottom, which are X+Width and Y+Height, so the hit area
            // is one pixel wider and taller than the glyph.
            return e.X >= r.Left && e.X <= r.Right && e.Y >= r.Top && e.Y <= r.Bottom;
        }
        private Rectangle LockPosition()
        {
            Rectangle r;
            if (_LockSide == LockSides.Right)
            {
                // Vertically centred: with Height 109 the glyph covers y 47 through 61.
                r = new Rectangle(Width - BMP_WIDTH, Height / 2 - 7, BMP_WIDTH, BMP_HEIGHT);
            }
            else
            {
                r = new Rectangle(0, Height / 2 - 7, BMP_WIDTH, BMP_HEIGHT);
            }
            return r;
        }

        private void sytarexLockBar_MouseEnter(object sender, EventArgs e)
        {

        }

        private void sytarexLockBar_MouseMove(object sender, MouseEventArgs e)
        {
            bool blnOverLock = MouseOverLock(e);
            // Repaint only when the hover state actually changes, not on every move.
            if (blnOverLock != _blnMouseOver)
            {
                _blnMouseOver = blnOverLock;
                Invalidate();
            }
        }

        private void sytarexLockBar_MouseLeave(object sender, EventArgs e)
        {
            _blnMouseOver = false;
            this.Invalidate();
        }

        private void sytarexLockBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Remembered so that the release can require the press to have started on the lock as
            // well.
            _blnMouseDownOnLock = MouseOverLock(e);
        }

        private void sytarexLockBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Toggles only when both press and release land on the glyph, so dragging off before
            // release cancels the toggle. Changed is raised with null EventArgs.
            if (_blnMouseDownOnLock && MouseOverLock(e))
            {
                _blnChecked = !_blnChecked;
                if (Changed != null) Changed(this, null);
                this.Invalidate();
            }
        }
    }
}
