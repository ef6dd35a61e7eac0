/*
 * Builds an angular dimension in three steps: the vertex, a base line point, then the angle point,
 * taken from mouse clicks or command-line points. Init creates the esgAngle and adds it to the
 * current layer at once. Mouse moves then drag its handles and show its Readout as a tool tip
 * while it is placed. intPoints counts the placed points and selects the prompt, the mouse
 * behaviour and how EndDraw finishes. Stop takes the angle back off the layer unless the drawing
 * completed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace MiraRa
{
    class esgToolDrawAngle : esgTool
    {
        /// <summary>
        /// Number of points placed so far, from 0 to 3.
        /// </summary>
        private int intPoints = 0;
        private esgAngle theDimension;
        
        public override System.Windows.Forms.Cursor ToolCursor()
        {
            return new Cursor(this.GetType(), "Cursors.curDrawAngle.cur"); 
        }
        public override void Init(string Command)
        {
            base.Init(Command);
            Surface.ClearSelection();
            intPoints = 0;
            _blnLeftMouseDown = false;

            this.theDimension = new esgAngle();
            // Starts from the surface defaults, then sets a green pen and a text scale of 0.75.
            this.theDimension.Copy(Surface.DefaultGraphicProperties);
            this.theDimension.LineStyle =  new Pen(Color.Green);
            this.theDimension.TextScale = (float).75;
            // The angle stays in edit mode while it is being placed.
            this.theDimension.InEdit = true;
            this.theDimension.Selected = false;
            Surface.Layers.CurrentLayer.Add(this.theDimension);            
            UpdatePrompt(Surface);
        }
        public override void Stop()
        {
            if (!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theDimension);
                theDimension = null;
            }
        }
        public override void OnMouseMove(ToolEventArgs e)
        {

            if (intPoints == 1)
            {
                // After the vertex, both arm ends follow the cursor; moving handle 2 and then
                // handle 3 leaves Start and End both on the cursor.
                theDimension.MoveHandleTo(Surface, e.Snap, 2);
                theDimension.MoveHandleTo(Surface, e.Snap, 3);
                Surface.ToolTipText( theDimension.Readout(Surface));
            }
            else if (intPoints == 2)
            {
                // After the base line, only End follows the cursor, and MoveHandleTo keeps Start
                // at the same radius.
                theDimension.MoveHandleTo(Surface, e.Snap, 3);
                Surface.ToolTipText(theDimension.Readout(Surface));
            }

        }

        protected override void ProcessToolClick(ToolEventArgs e)
        {
            intPoints = intPoints + 1;
            if (intPoints == 1)
            {
                // The first click puts all three points on the vertex.
                theDimension.Start = e.Snap;
                theDimension.End = e.Snap;
                theDimension.Center = e.Snap;
                UpdatePrompt(Surface);
            }
            else if (intPoints == 2)
            {
                // The second click only fixes the base line, which the mouse moves have already
                // placed.
                UpdatePrompt(Surface);
            }
            else if (intPoints == 3)
                EndDraw();
        }
        private void UpdatePrompt(RenderSurface Surface)
        {
            if (intPoints == 0)
            {
                Surface.RaisePrompt("Select the vertex of the angular dimension.");
                Surface.CLIPrompt("Vertex", "VertexPoint");
            }
            else if (intPoints == 1)
            {
                Surface.RaisePrompt("Select the point to create the base line of the angular dimension.");
                Surface.CLIPrompt("Base Line Point", "BaseLinePoint");
            }
            else if (intPoints == 2)
            {
                Surface.RaisePrompt("Select the point to complete angle of the angular dimension.");
                Surface.CLIPrompt("Angle Point", "AnglePoint");
            }
        }
        public override void EndDraw()
        {
            // With no points the tool stops with Finalize(true). With one or two it stops with
            // Finalize(false), and Stop removes the partly drawn angle.
            if (intPoints == 0)
            {
                this.Stop();
                this.Finalize(true);
            }
            else  if (intPoints <= 2)
            {
                this.Stop();
                this.Finalize(false);
            }
            else
            {
                // A finished angle is selected, leaves edit mode and is announced as a geometry
                // change named "Add Angle Dimension".
                this.theDimension.Selected = true;
                theDimension.InEdit = false;                

                Surface.RaiseGeometriesChanged("Add Angle Dimension", true);
                this.Finalize(false);
            }
        }
        public override esgPoint LastPoint()
        {
            // After one or two points the vertex is reported as the last point; otherwise an empty
            // point is returned.
            if (this.intPoints == 1)
                return this.theDimension.Center;
            else if (this.intPoints == 2)
                return this.theDimension.Center;
            else
                return esgPoint.EmptyPoint;
        }        
        public override void OnCLICommand(string Command, string Parameter = "")
        {
            if (Command == "cancel")
            {
                Stop();
                this.Finalize(true);
            }
            else
            {
                // Any exception from parsing or from moving handles is discarded, so intPoints
                // keeps its earlier value.
                try
                {
                    // These parameter names match the ones UpdatePrompt sets, so each typed point
                    // fills the step being prompted.
                    if (Parameter == "VertexPoint")
                    {
                        esgPoint thePoint = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        // An empty point from the command parser leaves the tool at its current
                        // step.
                        if (!thePoint.IsEmpty)
                        {                            
                                theDimension.Center = thePoint;
                                theDimension.Start = thePoint;
                                theDimension.End = thePoint;
                                theDimension.Height = 0;
                                intPoints = 1;
                                this.UpdatePrompt(Surface);
                        }
                    }
                    else if (Parameter == "BaseLinePoint")
                    {
                        esgPoint thePoint = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        if (thePoint.IsEmpty)
                            return;
                        theDimension.MoveHandleTo(Surface, thePoint, 2);
                        theDimension.MoveHandleTo(Surface, thePoint, 3);                        
                        intPoints = 2;                        
                        this.UpdatePrompt(Surface);
                    }
                    else if (Parameter == "AnglePoint")
                    {
                        esgPoint thePoint = CLIProcessPointComand(Command, PointPlacementTypes.Relative);
                        if (thePoint.IsEmpty)
                            return;
                        theDimension.MoveHandleTo(Surface, thePoint, 3);                        
                        // intPoints is set to 3 before EndDraw, so EndDraw takes its finishing
                        // branch.
                        intPoints = 3;
                        this.EndDraw();
                    }
                }
                catch(Exception)
                {}
            }
        }        
    }
}
