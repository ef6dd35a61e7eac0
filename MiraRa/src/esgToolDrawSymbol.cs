/*
 * Interactive tool that places a symbol from two points: the start becomes the glyph center, and
 * the end sets its size and rotation through the segment length and angle. Points come from mouse
 * clicks or from command-line prompts. Init adds the symbol to the current layer in edit mode, so
 * it previews while the mouse moves. Stop removes it unless the tool has completed. intPoints
 * counts placed points, and EndDraw keeps or removes the symbol by that count.
 */
using System;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawSymbol : esgTool
    {
        private int intPoints;
        private esgSymbol theSymbol;

        #region "Cursors"

        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawSymbol.cur");
        }

        #endregion

        public override void Init(string Command)
        {
            base.Init(Command);

            Surface.ClearSelection();

            intPoints = 0;

            _blnLeftMouseDown = false;

            theSymbol = new esgSymbol();
            theSymbol.Copy(Surface.DefaultGraphicProperties);
            theSymbol.InEdit = true;

            Surface.Layers.CurrentLayer.Add(theSymbol);

            Surface.RaisePrompt("Select the start point of the symbol.");
            Surface.CLIPrompt("Starting Point", $"{nameof(PointStart)}");
        }

        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theSymbol);
                theSymbol = null;
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                // Between the points, the end follows the cursor, so the preview glyph grows with
                // the distance and turns with the direction. No readout is shown.
                theSymbol.End = e.Snap;
            }
        }

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            intPoints += 1;

            if (intPoints == 1)
            {
                // Start and end are set to the same point, giving a zero-length segment that draws
                // nothing until the mouse moves.
                theSymbol.Start = e.Snap;
                theSymbol.End = e.Snap;
                Surface.RaisePrompt("Select the end point of the symbol to set scale and rotation.");
                Surface.CLIPrompt("Ending Point", $"{nameof(PointEnd)}");
            }
            else if (intPoints == 2)
            {
                EndDraw();
            }
        }

        public override void EndDraw()
        {
            // With no point, the symbol is removed and Finalize gets true. With one point, it is
            // removed and Finalize gets false. With two points it is kept, selected and reported
            // as added.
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

            theSymbol.Selected = true;
            theSymbol.InEdit = false;

            Surface.RaiseGeometriesChanged("Add Symbol", true);
            Finalize(false);
        }

        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theSymbol.Start;
            }
            else
                return esgPoint.EmptyPoint;
        }  
        
        /// <summary>
        /// This will set the symbol graphic with a specific command from the CLI text box
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="Parameter"></param>
        public override void OnCLICommand(string Command, string Parameter = "")
        {
            if (Command == "cancel")
            {
                Stop();
                Finalize(true);
                return;
            }

            // Exceptions from reading a point are swallowed, and the tool keeps its current state.
            try
            {
                if (Parameter == nameof(PointStart))
                {
                    // A typed start is stored and counted as the first point, and the end prompt
                    // follows.
                    var ptStart = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                    theSymbol.Start = ptStart;
                    intPoints += 1;
                    Surface.RaisePrompt("Select the end point of the symbol to set scale and rotation.");
                    Surface.CLIPrompt("Ending Point", $"{nameof(PointEnd)}");
                }
                else if (Parameter == nameof(PointEnd) && CLIIsPointParameter(Command))
                {
                    // A typed end sets the scale and rotation and moves the count to 2, so EndDraw
                    // keeps the symbol.
                    var ptEnd = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                    theSymbol.End = ptEnd;
                    intPoints += 1;
                    EndDraw();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
