/*
 * Draws a text box from two points, given by clicks or by typed command-line points. Init or
 * InitText adds an empty box to the current layer at once, and intPoints counts the points placed;
 * after the first one, mouse moves stretch the box's End and show its readout. The second point
 * runs EndDraw, which finalizes the tool, hides the frame, normalizes the box and opens it for
 * text editing. Stopping before completion removes the unfinished box from the layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawText : esgTool
    {
        private int intPoints = 0;
        private esgTextBox theTextBox;
        public override Cursor ToolCursor()
        {
            return new Cursor(this.GetType(), "Cursors.curDrawText.cur");
        }

        public override void Init(string Command)
        {
            base.Init(Command);
            Surface.ClearSelection();
            intPoints = 0;
            _blnLeftMouseDown = false;
            theTextBox = new esgTextBox();
            theTextBox.InEdit = false;
            Surface.Layers.CurrentLayer.Add(theTextBox);
            Surface.RaisePrompt("Select the start point of the text box.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }
        /// <summary>
        /// Same setup as Init, except the box is preloaded with Text and the base is initialized
        /// with an empty command.
        /// </summary>
        public void InitText(string Text)
        {
            base.Init("");
            Surface.ClearSelection();
            intPoints = 0;
            _blnLeftMouseDown = false;
            theTextBox = new esgTextBox();
            theTextBox.Text = Text;
            theTextBox.InEdit = false;
            Surface.Layers.CurrentLayer.Add(theTextBox);
            Surface.RaisePrompt("Select the start point of the text box.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }
        public override void Stop()
        {
            // While the drawing is incomplete, the placeholder box added at init is taken back out
            // of the layer.
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theTextBox);
                theTextBox = null;
            }
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                theTextBox.End = e.Snap;
                Surface.ToolTipText(theTextBox.Readout(Surface));
            }
        }
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            AddPoint(e);
        }
        private void AddPoint(ToolEventArgs e)
        {
            intPoints++;
            // The first point sets both corners, giving a zero-size box that OnMouseMove then
            // stretches.
            if (intPoints == 1)
            {
                theTextBox.Start = e.Snap;
                theTextBox.End = e.Snap;
                Surface.RaisePrompt("Select the end point of the text box.");
                Surface.CLIPrompt("Ending Point", "PointEnd");
            }
            else
            {
                EndDraw();
            }
        }

        public override void EndDraw()
        {
            // Zero points and one point both remove the placeholder through Stop, finishing with
            // true and false respectively; two or more points keep the box.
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
                this.Finalize(true);
                // Color.Empty has zero alpha, so the frame pen draws nothing and only the text
                // shows.
                theTextBox.LineStyle = new Pen(Color.Empty);
                theTextBox.Selected = true;
                theTextBox.InEdit = false;
                theTextBox.Normalize();
                Surface.EditGeometryText(theTextBox);
            }
        }

        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theTextBox.Start;
            }
            else
            {
                return esgPoint.EmptyPoint;
            }
        }

        public override void OnCLICommand(string Command, string Parameter = "")
        {
            if (Command == "cancel")
            {
                Stop();
                Finalize(true);
            }
            else
            {
                try
                {
                    if (Parameter == "PointStart")
                    {
                        var pt = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        // The typed point is fed through AddPoint as a left click, so it follows
                        // the same path as a mouse click; an empty result is ignored.
                        if (!pt.IsEmpty)
                            AddPoint(new ToolEventArgs(MouseButtons.Left, 0, 0, 0, 0, pt, pt));
                    }
                    else if (Parameter == "PointEnd" && CLIIsPointParameter(Command))
                    {
                        // The end point is set directly rather than through AddPoint, so the count
                        // is raised here before EndDraw checks it.
                        var pt = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        theTextBox.End = pt;
                        intPoints++;
                        EndDraw();
                    }
                }
                catch (Exception) { }
            }
        }
    }
}
