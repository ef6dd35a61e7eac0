/*
 * Presents a 3 x 3 grid from which the user picks one of nine alignment cells. The mouse handlers
 * keep the hovered cell and the hover and pressed flags in fields and call Invalidate.
 * StyleAlignment_Paint reads that state to draw three layers from a bitmap of stacked frames: a
 * background frame, the hovered cell from the hover or pressed frame, and a dot on the selected
 * cell. MouseStyleAlignment turns a pointer position into a cell, and GetAlignmentRegion turns a
 * cell back into its top-left pixel, so both must use the same CELL_SIZE. Setting CellSize reruns
 * InitSize, which resets both sizes and pins the control to one square.
 */
namespace SYTAREX.UI.Style
{
    using global::SYTAREX.UI.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;


    /// <summary>
    /// DefaultEvent makes Changed the event the designer attaches when the control is
    /// double-clicked.
    /// </summary>
    [ToolboxBitmap("P:\\SYTAREX\\Library\\UI\\Style\\Resources\\Toolbar\\ToolBoxAlignment.png"), DefaultEvent("Changed")]
    public class StyleAlignment : UserControl
    {
        /// <summary>
        /// The selected cell; as an unset enum field it starts at 0, which is TL.
        /// </summary>
        private StyleAlignments _styleAlignment;
        /// <summary>
        /// The cell under the pointer, refreshed on every mouse move and painted only while
        /// _blnMouseOver is true.
        /// </summary>
        private StyleAlignments _styleMouseOver;
        private bool _blnMouseDown = false;
        private bool _blnMouseOver = false;
        /// <summary>
        /// Big is the default, so a new control is 34 x 34 once the constructor has run InitSize.
        /// </summary>
        private StyleAlignmentSize _Size = StyleAlignmentSize.Big;
        /// <summary>
        /// These defaults match the Big size, and InitSize overwrites both. Three cells must fit
        /// inside FULL_SIZE: 3 x 11 = 33 of 34, and 3 x 7 = 21 of 22.
        /// </summary>
        private int CELL_SIZE = 11;
        private int FULL_SIZE = 34;

        private IContainer components = null;

        public StyleAlignment()
        {
            // The order matters: if InitSize ran first, InitializeComponent would pin the control
            // back to 22 x 22 while the fields still describe Big.
            this.InitializeComponent();
            this.InitSize();
        }

        public enum StyleAlignmentSize
        {
            Small,
            Big
        }


        /// <summary>
        /// Setting this from code only repaints; Changed is raised only from a mouse-up.
        /// </summary>
        public StyleAlignments Alignment
        {
            get
            {
                return this._styleAlignment;
            }
            set
            {
                this._styleAlignment = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The value sizes the whole control, not one cell: Small gives 22 x 22 with 7-pixel cells,
        /// Big gives 34 x 34 with 11-pixel cells, and the control is resized at once.
        /// </summary>
        public StyleAlignmentSize CellSize
        {
            get
            {
                return  this._Size;
            }
            set
            {
                this._Size = value;
                this.InitSize();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Raised with null event data, so handlers must not read e.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Min, Max and Size are pinned to one square so the control cannot be resized. This
        /// replaces the 22 x 22 set by InitializeComponent.
        /// </summary>
        private void InitSize()
        {
            if (this._Size == StyleAlignmentSize.Small )
            {
                // 0x16 is 22 and 0x22 is 34; Paint uses FULL_SIZE as the frame height of the
                // matching Small or Big bitmap, so these values must stay in step with those
                // resources.
                this.FULL_SIZE = 0x16;
                this.CELL_SIZE = 7;
            }
            else
            {
                this.FULL_SIZE = 0x22;
                this.CELL_SIZE = 11;
            }
            Size size = new Size(this.FULL_SIZE, this.FULL_SIZE);
            this.MinimumSize = size;
            this.MaximumSize = size;
            this.Size = size;
        }

        private void StyleAlignment_Paint(object sender, PaintEventArgs e)
        {
            // The background bitmap stacks FULL_SIZE-tall frames: 0 normal, 1 hover, 2 pressed, 3
            // disabled.
            int index = 0;
            // A disabled control shows only frame 3, because the hover cell and the dot are both
            // skipped below.
            if (!this.Enabled)
            {
                index = 3;
            }
            Bitmap image;
            if (this._Size == StyleAlignmentSize.Small )
            {
                image = Resources.AlignmentBG;
            }
            else
            {
                image = Resources.AlignmentBGBig;
            }
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The source rectangle selects the frame by its vertical offset, so for a disabled Big
            // control it starts at y = 3 x 34 = 102.
            graphics.DrawImage(image, new Rectangle(0, 0, this.FULL_SIZE, this.FULL_SIZE), new Rectangle(0, index * this.FULL_SIZE, this.FULL_SIZE, this.FULL_SIZE), GraphicsUnit.Pixel);
            if (this.Enabled)
            {
                if (this._blnMouseOver)
                {
                    Point point = this.GetAlignmentRegion(this._styleMouseOver);
                    index = 1;
                    if (this._blnMouseDown)
                    {
                        index = 2;
                    }
                    // Only the hovered cell is copied from the hover or pressed frame. For Big
                    // pressed, the source top is 2 x 34 + point.Y.
                    graphics.DrawImage(image, new Rectangle(point.X, point.Y, this.CELL_SIZE, this.CELL_SIZE), new Rectangle(point.X, (index * this.FULL_SIZE) + point.Y, this.CELL_SIZE, this.CELL_SIZE), GraphicsUnit.Pixel);
                }
                // The dot is drawn last so it stays visible on top of a hovered or pressed cell.
                Point p = this.GetAlignmentRegion(this._styleAlignment);
                if (this._Size == StyleAlignmentSize.Small )
                {
                    // The dot is centred in the cell: 1 + 5 + 1 = 7 for Small, and 2 + 7 + 2 = 11
                    // for Big.
                    graphics.FillEllipse(Brushes.DarkBlue, p.X + 1, p.Y + 1, 5, 5);
                }
                else
                {
                    graphics.FillEllipse(Brushes.DarkBlue, p.X + 2, p.Y + 2, 7, 7);
                }
            }
        }

        /// <summary>
        /// The result is row x 3 + column. Positions left of or above the control give 0, and
        /// positions past 2 x CELL_SIZE give 2, so the result is always a valid cell from 0 to 8.
        /// </summary>
        private StyleAlignments MouseStyleAlignment(MouseEventArgs e)
        {
            int num = 0;
            int num2 = 0;
            // The column is 0 below CELL_SIZE, 1 up to 2 x CELL_SIZE inclusive, and 2 beyond that.
            // For Big, x = 22 is column 1 and x = 23 is column 2.
            if ((e.X >= this.CELL_SIZE) && (e.X <= (this.CELL_SIZE * 2)))
            {
                num = 1;
            }
            else if (e.X > (this.CELL_SIZE * 2))
            {
                num = 2;
            }
            // The second branch tests >= rather than >, but y = 2 x CELL_SIZE has already matched
            // row 1 above, so rows split at the same points as columns.
            if ((e.Y >= this.CELL_SIZE) && (e.Y <= (this.CELL_SIZE * 2)))
            {
                num2 = 1;
            }
            else if (e.Y >= (this.CELL_SIZE * 2))
            {
                num2 = 2;
            }
            // For Big, (25, 12) gives column 2 and row 1, so 1 x 3 + 2 = 5, which is CR.
            return (StyleAlignments)((num2 * 3) + num);
        }

        private Point GetAlignmentRegion(StyleAlignments alignment)
        {
            // This is the inverse of MouseStyleAlignment: CR (5) is column 2, row 1, giving (22,
            // 11) for Big.
            return new Point(((int)alignment % 3) * this.CELL_SIZE, ((int)alignment / 3) * this.CELL_SIZE);
        }

        private void StyleAlignment_MouseEnter(object sender, EventArgs e)
        {
            // Entering and leaving only flip the flag; the hovered cell itself comes from the next
            // mouse move.
            this._blnMouseOver = true;
            this.Invalidate();
        }

        private void StyleAlignment_MouseLeave(object sender, EventArgs e)
        {
            this._blnMouseOver = false;
            this.Invalidate();
        }

        private void StyleAlignment_MouseMove(object sender, MouseEventArgs e)
        {
            // Every move repaints, even when the pointer stays within one cell.
            this._styleMouseOver = this.MouseStyleAlignment(e);
            this.Invalidate();
        }

        private void StyleAlignment_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing only switches the highlight to the pressed frame; the selection waits for
            // the release.
            this._blnMouseDown = true;
            this.Invalidate();
        }

        private void StyleAlignment_MouseUp(object sender, MouseEventArgs e)
        {
            this._blnMouseDown = false;
            // The release point, not the press point, picks the cell, and only while the pointer
            // counts as over the control; otherwise the old selection stays.
            if (this._blnMouseOver)
            {
                this._styleAlignment = this.MouseStyleAlignment(e);
            }
            // Changed is raised on every mouse-up, even when the pointer was released outside or
            // the alignment is unchanged.
            if (this.Changed != null)
            {
                this.Changed(this, null);
            }
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None keeps the pixel sizes fixed, which the cell arithmetic relies on; the
        /// 22 x 22 bounds set here are replaced by InitSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StyleAlignment
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(22, 22);
            this.MinimumSize = new System.Drawing.Size(22, 22);
            this.Name = "StyleAlignment";
            this.Size = new System.Drawing.Size(22, 22);
            this.MouseLeave += new System.EventHandler(this.StyleAlignment_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.StyleAlignment_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.StyleAlignment_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StyleAlignment_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StyleAlignment_MouseUp);
            this.MouseEnter += new System.EventHandler(this.StyleAlignment_MouseEnter);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The order is row-major and the numeric values are cell indices, so reordering breaks
        /// both hit-testing and drawing.
        /// </summary>
        public enum StyleAlignments
        {
            TL,
            TC,
            TR,
            CL,
            CC,
            CR,
            BL,
            BC,
            BR,
            /// <summary>
            /// Each long name is an alias with the same value as its short name, so both spellings
            /// map to the same cell.
            /// </summary>
            TopLeft = TL,
            TopCenter = TC,
            TopRight = TR,
            MiddleLeft = CL,
            MiddleCenter = CC,
            Center = CC,
            MiddleRight = CR,
            BottomLeft = BL,
            BottomCenter = BC,
            bc = BC,
            BottomRight = BR
        }
    }
}
