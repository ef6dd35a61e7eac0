/*
 * Rotates the selected graphics about an anchor point, using three clicks: the anchor, a reference
 * direction and the new direction. An esgAngle dimension on the current layer previews the angle,
 * and its handles follow the snapped cursor according to intPoints. On the third click the preview
 * is removed and every selected graphic is rotated about the center by the counterclockwise sweep
 * from the reference angle to the new angle. Unlike the move tool, Init does not check for a
 * selection first.
 */
using MiraRa;
using System.Windows.Forms;


namespace MiraRa
{
    class esgToolRotate:esgTool, ISelectSetTool
    {
        int intPoints;
        esgAngle theDimension;

        //--------------------------------------------------
        #region -  Required overridables  -

        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawAngle.cur");
        }

        public override void Init(string Command)
        {
            Surface.CLIPrompt("", "");
            // This lets snapping pick points on the selected geometry itself.
            Surface.AllowSnapSelected = true;
            base.Init(Command);
            //Start drawing
            intPoints = 0;
            _blnLeftMouseDown = false;
            theDimension = new esgAngle();
            // The dimension starts from the surface's default properties, and the preview look is
            // then overridden.
            theDimension.Copy(Surface.DefaultGraphicProperties);
            theDimension.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Green);
            theDimension.TextScale = .75F;
            theDimension.FillStyle = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            theDimension.InEdit = true;
            Surface.Layers.CurrentLayer.Add(theDimension);
            Surface.RaisePrompt("Select the rotation anchor point");
        }

        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theDimension);
                theDimension = null;
            }
        }

        #endregion
        //--------------------------------------------------

        public override void OnMouseMove(ToolEventArgs e)
        {
            // After the anchor click, handles 2 and 3 both follow the cursor. After the reference
            // click, only handle 3 follows.
            if (intPoints == 1)
            {
                theDimension.MoveHandleTo(Surface, e.Snap, 2);
                theDimension.MoveHandleTo(Surface, e.Snap, 3);
                Surface.ToolTipText(theDimension.Readout(Surface));
            }
            if (intPoints == 2)
            {
                theDimension.MoveHandleTo(Surface, e.Snap, 3);
                Surface.ToolTipText(theDimension.Readout(Surface));
            }
        }

        protected override void ProcessToolClick(ToolEventArgs e)
        {

            intPoints += 1;
            if (intPoints == 1)
            {
                // All three points of the dimension start at the anchor.
                theDimension.Start = e.Snap;
                theDimension.End = e.Snap;
                theDimension.Center = e.Snap;
                Surface.RaisePrompt("Select the rotation reference point.");
            }
            else if (intPoints == 2)
            {
                Surface.RaisePrompt("Select the new angle.");
            }
            else if (intPoints == 3)
            {
                EndDraw();
            }
        }

        public override void EndDraw()
        {
            // With 0 clicks EndDraw cancels. With 1 or 2 clicks it removes the preview and
            // finalizes without rotating. Only 3 clicks apply the rotation.
            if (intPoints == 0)
            {
                Stop();
                Finalize(true);
            }
            else if (intPoints < 3)
            {
                Stop();
                Finalize();
            }
            else
            {
                Surface.Layers.CurrentLayer.Remove(theDimension);
                // a1 is the reference direction and a2 the new direction, both measured from the
                // anchor. The sweep from a1 to a2, taken counterclockwise, is the amount each
                // graphic is turned.
                double a1 = esgMath.Angle(theDimension.Center, theDimension.Start);
                double a2 = esgMath.Angle(theDimension.Center, theDimension.End);
                double sweep = esgMath.Sweep(a1, a2, ArcDirections.CounterClockwise);
                foreach (esgGraphic g in Surface.Layers.Selection)
                {
                    g.Rotate(theDimension.Center, sweep, ArcDirections.CounterClockwise);
                }
                Finalize();
                Surface.RaiseGeometriesChanged("Rotate Geometries");
            }
        }

        public override esgPoint LastPoint()
        {
            // After one or two clicks the anchor is the base for relative input. Otherwise the
            // empty point is returned.
            if (intPoints == 1)
            {
                return theDimension.Center;
            }
            else if (intPoints == 2)
            {
                return theDimension.Center;
            }
            else
            {
                return esgPoint.EmptyPoint;
            }
        }
    }
}
