/*
 * Interactive tool that draws a rectangle from two clicked corners. Init adds the rectangle to the
 * current layer in edit mode, so the mouse drags a live preview after the first click. Stop
 * removes it unless the tool has completed. intPoints counts the clicks and chooses the outcome in
 * EndDraw.
 */
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawRectangle : esgTool
    {
        private int intPoints;
        private esgRectangle theRectangle;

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

            theRectangle = new esgRectangle();
            theRectangle.Copy(Surface.DefaultGraphicProperties);
            theRectangle.InEdit = true;

            Surface.Layers.CurrentLayer.Add(theRectangle);

            Surface.RaisePrompt("Select the start point of the rectangle.");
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
                // Between the clicks, the opposite corner follows the snapped cursor and the
                // readout appears as a tooltip.
                theRectangle.End = e.Snap;
                Surface.ToolTipText(theRectangle.Readout(Surface));
            }
        }

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            intPoints += 1;
            if (intPoints == 1)
            {
                // Start and end are set to the same point, so the rectangle begins at zero size
                // until the mouse moves.
                theRectangle.Start = e.Snap;
                theRectangle.End = e.Snap;
                Surface.RaisePrompt("Select the end point of the rectangle.");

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
            // is removed and Finalize gets false. With two clicks it is kept, selected and
            // reported as added.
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


        }

        public override esgPoint LastPoint()
        {
            // The start corner is the last point only between the two clicks; otherwise EmptyPoint
            // is returned.
            if (intPoints == 1)
            {
                return theRectangle.Start;
            }
            else
                return esgPoint.EmptyPoint;
        }

    }

}
