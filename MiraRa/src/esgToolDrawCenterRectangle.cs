/*
 * Interactive tool that places a center rectangle with two clicks: the first sets the center, and
 * the second ends the drawing at the size shown while the mouse moves. The rectangle is added to
 * the current layer in edit mode as soon as Init runs, so it previews while the mouse moves. Stop
 * takes it back out unless the tool has completed. intPoints counts the clicks and decides what
 * EndDraw does.
 */
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawCenterRectangle : esgTool
    {
        private int intPoints;
        private esgCenterRectangle theRectangle;

        #region "Cursors"

        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawRectangle.cur");
        }
        #endregion

        public override void Init(string Command)
        {
            base.Init(Command);

            Surface.ClearSelection();

            intPoints = 0;

            _blnLeftMouseDown = false;

            theRectangle = new esgCenterRectangle();
            theRectangle.Copy(Surface.DefaultGraphicProperties);
            theRectangle.InEdit = true;

            Surface.Layers.CurrentLayer.Add(theRectangle);

            Surface.RaisePrompt("Select the center point of the rectangle.");
        }

        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theRectangle);
                theRectangle = null;
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                // Once the center is set, each mouse move places the handle that sizes the
                // rectangle and shows its readout as a tooltip.
                theRectangle.DrawHandlePoint = e.Snap;
                Surface.ToolTipText(theRectangle.Readout(Surface));
            }
        }

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            // The click is counted first, so the count tells whether this click places the center
            // or finishes the rectangle.
            intPoints += 1;
            if (intPoints == 1)
            {
                theRectangle.Center = e.Snap;
                Surface.RaisePrompt("Select the size of the rectangle.");
                return;
            }

            if (intPoints == 2)
            {
                EndDraw();
            }
        }

        public override void EndDraw()
        {
            // With no click, the rectangle is removed and Finalize gets true. With one click, it
            // is removed and Finalize gets false. With two clicks it is kept, marked selected,
            // taken out of edit mode and reported as an added geometry.
            if (intPoints == 0)
            {
                Stop();
                Finalize(true);
                return;
            }

            if (intPoints == 1)
            {
                Stop();
                Finalize(false);
                return;
            }

            theRectangle.Selected = true;
            theRectangle.InEdit = false;

            Surface.RaiseGeometriesChanged("Add Rectangle", true);
            Finalize(false);

            return;
        }

        public override esgPoint LastPoint()
        {
            // The center is returned as the last point only between the two clicks; otherwise
            // EmptyPoint is returned.
            if (intPoints == 1)
            {
                return theRectangle.Center;
            }
            else
                return esgPoint.EmptyPoint;
        }

    }

}
