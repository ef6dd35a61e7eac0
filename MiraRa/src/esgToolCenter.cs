/*
 * Interactive tool that recenters the view: a left-button release makes the clicked world point
 * the surface center and saves the view, and Escape ends the tool.
 */
using System.Windows.Forms;
using System.Drawing;
using SYTAREX.UI.Style;

namespace MiraRa
{
    public class esgToolCenter : esgTool, ISelectSetTool
    {
        private PointF ptMouseDown;

        public override void Stop()
        {
        }

        public override Cursor ToolCursor()
        {
            // A missing or unreadable cursor resource falls back to the default cursor instead of
            // failing.
            try
            {
                return new Cursor(this.GetType(), "Cursors.curCenter.cur");
            }
            catch { }
            return Cursors.Default;
        }
        public override void Init(string Command)
        {
            Surface.CLIPrompt("", "");
            Surface.RaisePrompt("Click point you want to center.");
        }
        public override bool ShowConstructionMarkers()
        {
            return false;
        }

        #region MouseCapture
        public override void OnMouseDown(ToolEventArgs e)
        {
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
        }

        /// <summary>
        /// The tool stays active after recentering, so each further left click recenters again
        /// until Escape.
        /// </summary>
        public override void OnMouseUp(ToolEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;
            Surface.Center = e.World;
            Surface.SaveView();
        }

        #endregion        
        #region KeyCapture
        public override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                Finalize(false);
            }
        }
        #endregion

        #region Point Tool
        public override esgPoint LastPoint()
        {
            return esgPoint.EmptyPoint;
        }

        #endregion
    }
}
