/*
 * Runs the interactive command that places a picture. Init either asks for a file through
 * PickPicture or takes a supplied Image, then adds the picture to the current layer in edit mode.
 * The first click gives it a one-unit width and a height that matches the bitmap's aspect ratio,
 * and moving the mouse drags handle 9. The second click, or a typed end point, completes it. Stop
 * removes the picture while _blnComplete is unset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SYTAREX;
using System.Drawing;

namespace MiraRa
{
    class esgToolDrawImage2 : esgTool
    {
        int intPoints;
        esgImage2 theImage;
        esgPoint ptStart;
        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(), "Cursors.curDrawRectangle.cur");
        }
        public override void Init(string Command)
        {
            base.Init(Command);
            theImage = new esgImage2();
            Surface.ClearSelection();
            intPoints = 0;
            _blnLeftMouseDown = false;
            Surface.RaisePrompt("Select the image to be added.");
            // A cancelled or failed pick ends the command as cancelled before the picture is added
            // to any layer.
            if (!theImage.PickPicture(Surface))
            {
                Surface.Layers.CurrentLayer.Remove(theImage);
                Finalize(true);
                return;
            }
            base.Init(Command);
            intPoints = 0;
            _blnLeftMouseDown = false;
            theImage.InEdit = true;
            Surface.Layers.CurrentLayer.Add(theImage);
            Surface.RaisePrompt("Select the start point of the image.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }

        /// <summary>
        /// Same setup as Init(string) for a bitmap already in hand, without the file dialog.
        /// </summary>
        public void Init(Image Image)
        {
            base.Init("");
            theImage = new esgImage2();
            theImage.LoadImage(Image);
            Surface.ClearSelection();
            intPoints = 0;
            _blnLeftMouseDown = false;
            base.Init("");
            intPoints = 0;
            _blnLeftMouseDown = false;
            theImage.InEdit = true;
            Surface.Layers.CurrentLayer.Add(theImage);
            Surface.RaisePrompt("Select the start point of the image.");
            Surface.CLIPrompt("Starting Point", "PointStart");
        }


        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theImage);
                theImage = null;
            }
        }
        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                // Handle 9 follows the snapped cursor while the size is being chosen.
                theImage.MoveHandleTo(Surface,e.Snap, 9);

                Surface.ToolTipText(theImage.Readout(Surface));
            }

        }
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            intPoints++;
            if (intPoints == 1)
            {
                ptStart = e.Snap;
                // The width is one world unit and the height follows the bitmap's aspect ratio, so
                // a 200 by 100 pixel image gets height 0.5. Start is set half that height from the
                // click along 270 degrees, and End one unit from Start along 0 degrees.
                double dblWidth = 1;
                double dblHeight = dblWidth * ((double)theImage.Image.Image.Height / (double)theImage.Image.Image.Width);
                theImage.Start = ptStart.Project(dblHeight / 2, 270);
                theImage.End = theImage.Start.Project(dblWidth, 0);
                theImage._Height = dblHeight;
                Surface.RaisePrompt("Select the end point of the image.");
                Surface.CLIPrompt("Ending Point", "PointEnd");
            }
            else if (intPoints == 2)
            {
                EndDraw();
            }
        }
        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theImage.Start;
            }
            else
            {
                return esgPoint.EmptyPoint;
            }
        }
        public override void EndDraw()
        {
            // Short of the second step the picture is discarded; otherwise it is finalized, then
            // selected, and the change is recorded.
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
            Finalize(true);
            theImage.InEdit = false;
            theImage.Selected = true;
            Surface.RaiseGeometriesChanged("Add Image", true);
        }
        public override void OnCLICommand(string Command, string Parameter = "")
        {
            if (Command == "cancel")
            {
                Stop();
                Finalize(true);
                return;
            }
            try
            {
                if (Parameter == "PointStart")
                {
                    esgPoint ptUserPoint = CLIProcessPointComand(Command,PointPlacementTypes.Relative);
                    // A typed start sets both the picture's Start and ptStart, which the end step
                    // uses as the rectangle's first point.
                    theImage.Start = ptUserPoint;
                    ptStart = ptUserPoint;
                    intPoints++;
                    Surface.RaisePrompt("Select the end point of the image.");
                    Surface.CLIPrompt("Ending Point", "PointEnd");
                }
                else if (Parameter == "PointEnd")
                {
                    // Only point-shaped input is taken at the end step; anything else leaves the
                    // tool waiting. The rectangle is built from ptStart to that point with height
                    // 0.
                    if(CLIIsPointParameter(Command))
                    {
                        esgPoint ptUserPoint = CLIProcessPointComand(Command,PointPlacementTypes.Relative);
                        theImage.ConstructRectangle(ptStart, ptUserPoint, 0);
                        intPoints++;
                        EndDraw();
                        return;
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
