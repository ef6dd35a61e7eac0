using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace MiraRa
{
    //This class implements the pan tool functionality.  Pan moves the geometries around
    //inside the view area without changing the zoom level.
    public class esgToolPan : esgTool, ISelectSetTool
    {
        private PointF ptMouseDown;

        public override void Stop()
        {
        }
        //Get the cursor from the resource file or provide a default crosshatch icon.
        public override Cursor ToolCursor()
        {
            try
            {
                return new Cursor(this.GetType(), "Cursors.curPanUp.cur");
            }
            catch
            {

            }
            return Cursors.Default;
        }
        public override void Init(string Command)
        {
            Surface.CLIPrompt("", "");

            Surface.RaisePrompt("Click and hold the mouse button then move the cursor in any direction to pan. Release the button to end.");
        }
        public override bool ShowConstructionMarkers()
        {
            return false;
        }
        //left mouse down always starts pan operation
        public override void OnMouseDown(ToolEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Surface.SetCursor(new Cursor(this.GetType(), "Cursors.curPanDown.cur"));
                // Replaced on every move so each event pans by its own step only.
                ptMouseDown = new PointF(e.X, e.Y);
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }

            //pan change pan the layer drawing without changing the zoom level
            PointF delta = new PointF(e.X - ptMouseDown.X, e.Y - ptMouseDown.Y);

            //remember for next move event
            ptMouseDown = new PointF(e.X, e.Y);

            if (Surface != null)
            {
                //adjust for scale
                delta.X = (delta.X / (float)Surface.Width) * (-(float)Surface.Extents.Width);
                delta.Y = (delta.Y / (float)Surface.Height) * ((float)Surface.Extents.Height);

                //adjust window
                Surface.Extents.Offset(delta.X, delta.Y);
            }
        }

        public override void OnMouseUp(ToolEventArgs e)
        {
            //left button down ends drag
            if (e.Button == MouseButtons.Left)
            {
                //revert to standard cursor
                Surface.SetCursor(new Cursor(this.GetType(), "Cursors.curPanUp.cur"));
            }
            else if (e.Button == MouseButtons.Right)
            {
                Finalize(true);	   // clear the content of tools that accumulate points
            }

            //save the view (might have been extents or old view)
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
