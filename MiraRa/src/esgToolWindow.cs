using System.Windows.Forms;

namespace MiraRa
{
    //This class implements the rubber band widow zoom functionality.
    public class esgToolWindow : esgTool, ISelectSetTool
    {
        #region [ Overriden Functions ]

        public override void Stop()
        {
        }

        //We'll use this for the crosshatch as we like thin fine lines for window tool.
        public override Cursor ToolCursor()
        {
            try
            {
                // Fall back to the default cursor if the embedded resource can't be loaded.
                return new Cursor(this.GetType(), "Cursors.curWindow.cur");
            }
            catch
            {

            }
            return Cursors.Default;
        }

        public override void Init(string Command)
        {
            Surface.CLIPrompt("", "");
            Surface.RaisePrompt("Click first point to window on and drag to second point.  Release button to window.");
        }

        public override bool ShowConstructionMarkers()
        {
            //We don't need to see reference dim lines while making the window.
            return false;
        }
        #endregion

        private readonly esgLine rectSelection = new esgLine();
        //This flags the mouse down event for the left button.

        public override void OnMouseDown(ToolEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {
                // Start and End are set to the pixel position first, then converted to world
                // units.
                rectSelection.Start.X = e.X;
                rectSelection.Start.Y = e.Y;
                rectSelection.End.X = e.X;
                rectSelection.End.Y = e.Y;

                //transform this to real units
                rectSelection.Start = Surface.TransViewToWorld(rectSelection.Start);
                rectSelection.End = Surface.TransViewToWorld(rectSelection.End);

                //this will be used in refresh drawing to create a rubber band selection display
                Surface.rectSelection = rectSelection;

                Surface.RefreshDrawing();
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {

            // if left button not pressed then bail on default tool, else process mouse drag
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }

            rectSelection.End.X = e.X;
            rectSelection.End.Y = e.Y;

            //transform this to real units
            rectSelection.End = Surface.TransViewToWorld(rectSelection.End);

            Surface.RefreshDrawing();
        }

        public override void OnMouseUp(ToolEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A plain click or a drag with a zero size leaves the view unchanged but still
                // ends the tool.
                if (rectSelection.Width > 0 && rectSelection.Height > 0)
                {
                    Surface.rectSelection = null;

                    // Windows smaller than one world unit are ignored to avoid zooming in too far.
                    if (rectSelection.MBR().Height >= 1 && rectSelection.MBR().Width >= 1)
                    {
                        Surface.Extents = rectSelection.MBR();
                        // The dragged box seldom matches the control's shape, so the extents are
                        // corrected.
                        Surface.FixAspectRatio();
                    }

                }

                Finalize();// Processes whater tool command was in remember tool
            }
            else if (e.Button == MouseButtons.Right)
            {
                Finalize(true);	   // clear the content of tools that accumulate points
            }

            Surface.SaveView();
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Finalize(false);
            }
        }

        /// <summary>
        /// No points so return empty for constuction dims.
        /// </summary>
        public override esgPoint LastPoint()
        {
            return esgPoint.EmptyPoint;
        }
    }
}
