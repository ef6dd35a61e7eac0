/*
 * Runs the single-click command that places a legend. Init adds a green-outlined legend in edit
 * mode to the current layer. The legend's Start tracks the snapped cursor until the click fixes
 * it, and EndDraw then selects it and records the change. Stop removes the legend while
 * _blnComplete is unset.
 */
using System.Collections.Generic;
using SYTAREX;
using System.Drawing;
using System.Windows.Forms;
using MiraRa.Properties;

namespace MiraRa
{
    class esgToolDrawLegend : esgTool
    {
        int intPoints;
        esgLegend theLine;
        public override Cursor ToolCursor()
        {
            return Cursors.SizeAll;
        }
        public override void Init(string Command)
        {
            base.Init(Command);
            Surface.ClearSelection();
            intPoints = 0;
            _blnLeftMouseDown = false;
            theLine = new esgLegend();
            theLine.LineStyle = new System.Drawing.Pen(System.Drawing.Color.Green);
            Surface.Layers.CurrentLayer.Add(theLine);
            theLine.InEdit = true;
            Surface.RaisePrompt("Select the top left point of the legend box.");
        }
        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theLine);
                theLine = null;
            }
        }
        public override void OnMouseMove(ToolEventArgs e)
        {
            // There is no step check, so the preview follows the cursor from the moment the
            // command starts.
            theLine.Start = e.Snap;
        }
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            intPoints++;
            if (intPoints == 1)
            {
                // The click position replaces the last mouse-move position, and the command
                // finishes at once.
                theLine.Start = e.Snap; 
                EndDraw();
            }
        }
        public override void EndDraw()
        {
            // Ending before the click discards the legend.
            if (intPoints == 0)
            {
                Stop();
                Finalize(true);
                return;
            }
            Finalize(true);
            theLine.Selected = true;
            theLine.InEdit = false;
            Surface.RaiseGeometriesChanged("Add Legend", true);
        }
        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theLine.Start;
            }
            else
            {
                return esgPoint.EmptyPoint;
            }
        }

    }
}
