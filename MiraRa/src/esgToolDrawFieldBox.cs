/*
 * Draws a field box with two clicks on the render surface. Init builds the box from the surface's
 * default graphic properties and puts it on the current layer in edit state. The first click sets
 * both corners to the snapped point, mouse moves then drag the end corner and show its readout,
 * and the second click calls EndDraw. The click count in intPoints is what OnMouseMove, EndDraw
 * and LastPoint branch on, and Stop takes the box off the layer unless the base completion flag is
 * set.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MiraRa
{
    /// <summary>
    /// Two-click tool. The box is added to the layer at once so it shows live while the end point
    /// is chosen, and Stop removes it if the draw is not completed.
    /// </summary>
    class esgToolDrawFieldBox : esgTool
    {
        /// <summary>
        /// Clicks placed so far, reset to zero by Init.
        /// </summary>
        private int intPoints = 0;
        private esgFieldBox theFieldBox;
        public override Cursor ToolCursor()
        {
            return new Cursor(this.GetType(), "Cursors.curDrawRectangle.cur");
        }

        public override void Init(string Command)
        {
            base.Init(Command);
            Surface.ClearSelection();
            intPoints = 0;
            _blnLeftMouseDown = false;
            theFieldBox = new esgFieldBox();
            // Copying the defaults before the box is added means it appears with the surface's
            // current properties from the start.
            theFieldBox.Copy(Surface.DefaultGraphicProperties);
            theFieldBox.InEdit = true;
            Surface.Layers.CurrentLayer.Add(theFieldBox);
            Surface.RaisePrompt("Select the start point of the field box.");
        }
        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theFieldBox);
                theFieldBox = null;
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                // The end corner follows the snapped cursor only after the first click, which
                // gives the live preview.
                theFieldBox.End = e.Snap;
                Surface.ToolTipText(theFieldBox.Readout(Surface));
            }
        }
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            intPoints++;
            if (intPoints == 1)
            {
                theFieldBox.Start = e.Snap;
                // End starts equal to Start, so the box has zero size until the mouse moves.
                theFieldBox.End = e.Snap;
                Surface.RaisePrompt("Select the end point of the field box.");
            }
            else if (intPoints == 2)
            {
                EndDraw();
            }
        }

        /// <summary>
        /// Zero points cancels the tool, one point abandons the half-drawn box, and two points keep
        /// it.
        /// </summary>
        public override void EndDraw()
        {
            if (intPoints == 0)
            {
                Stop();
                Finalize(true);
            }
            else if (intPoints == 1)
            {
                Stop();
                Finalize(false);
            }
            else
            {
                theFieldBox.Selected = true;
                theFieldBox.InEdit = false;
                Surface.RaiseGeometriesChanged("Add Rectangle", true);
                Finalize(false);
            }
        }

        public override esgPoint LastPoint()
        {
            // While one corner is placed, Start is the reference point; otherwise there is none.
            if (intPoints == 1)
            {
                return theFieldBox.Start;
            }
            else
            {
                return esgPoint.EmptyPoint;
            }
        }        
    }
}
