/*
 * Zooms the view to a rectangle the user drags. A left press anchors both corners, dragging moves
 * the second corner, and the release sets Surface.Extents to the rectangle's bounding box and then
 * corrects the aspect ratio. The rectangle is shared with the surface through
 * Surface.rectSelection so it is drawn while dragging. A right-button release or Escape clears it
 * and finalizes as cancelled.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolRegionSelector:esgTool, ISelectSetTool
    {
        /// <summary>
        /// One esgLine is reused for every drag, with its Start and End as opposite corners.
        /// </summary>
        private readonly esgLine rectSelection = new esgLine();

        public override void Stop()
        {
        }

        public override Cursor ToolCursor()
        {
            try
            {
                // If the cursor resource cannot be loaded, the default cursor is used.
                return new Cursor(GetType(), "Cursors.curWindow.cur");
            }
            catch
            {
            }

            return Cursors.Default;
        }

        public override void Init(string Command)
        {
            // An alpha of 30 makes the yellow fill mostly see-through.
            rectSelection.FillStyle = new SolidBrush(Color.FromArgb(30, Color.Yellow));
            Surface.CLIPrompt("", "");
            Surface.RaisePrompt("Click first point to window on and drag to second point.  Release button to window.");
        }

        public override bool ShowConstructionMarkers()
        {
            return false;
        }

        public override void OnMouseDown(ToolEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Both corners start at the press position in view coordinates and are then
                // converted to world coordinates.
                rectSelection.Start.X = e.X;
                rectSelection.Start.Y = e.Y;
                rectSelection.End.X = e.X;
                rectSelection.End.Y = e.Y;

                // Convert the view coordinates to world coordinates
                rectSelection.Start = Surface.TransViewToWorld(rectSelection.Start);
                rectSelection.End = Surface.TransViewToWorld(rectSelection.End);

                Surface.rectSelection = rectSelection;
                Surface.RefreshDrawing();
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            // This test passes whenever the left button is among those held, so movement without
            // the left button is ignored.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }

            rectSelection.End.X = e.X;
            rectSelection.End.Y = e.Y;

            rectSelection.End = Surface.TransViewToWorld(rectSelection.End);

            Surface.RefreshDrawing();
        }

        public override void OnMouseUp(ToolEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a rectangle with positive Width and Height changes the extents. A plain
                // click finishes the tool without zooming.
                if (rectSelection.Width > 0 && rectSelection.Height > 0)
                {
                    Surface.rectSelection = null;
                    Surface.Extents = rectSelection.MBR();
                    Surface.FixAspectRatio();
                }

                Finalize();
            }

            if (e.Button == MouseButtons.Right)
            {
                // Clearing the shared rectangle before the cancelled finalize stops it from being
                // drawn.
                Surface.rectSelection = null;

                Finalize(true);
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Surface.rectSelection = null;

                Finalize(true);
            }
        }

        /// <summary>
        /// This tool supplies no reference point for relative input.
        /// </summary>
        public override esgPoint LastPoint()
        {
            return esgPoint.EmptyPoint;
        }

    }
}
