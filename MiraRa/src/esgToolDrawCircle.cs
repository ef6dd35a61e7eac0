/*
 * Runs the interactive circle command. Init puts a default-styled circle in edit mode on the
 * current layer. The first click or typed point fixes its center, mouse movement previews the
 * radius, and a second click or a typed radius finishes it. intPoints counts the steps taken. Stop
 * removes the circle from its layer while _blnComplete is unset, which is how cancelled and
 * unfinished runs discard it.
 */
using System;
using System.Collections.Generic;
using SYTAREX;
using SYTAREX.Services;
using System.Windows.Forms;

namespace MiraRa
{
    class esgToolDrawCircle: esgTool
    {
        /// <summary>
        /// 0 before the center is set, 1 while the radius is being chosen, 2 once done.
        /// </summary>
        int intPoints;
        esgCircle theCircle;
        public override Cursor ToolCursor()
        {
            return new Cursor(GetType(),"Cursors.curDrawCircle.cur");
        }
        public override void Init(string Command)
        {
            base.Init(Command);
            Surface.ClearSelection();
            intPoints = 0;
            _blnLeftMouseDown = false;
            theCircle = new esgCircle();
            theCircle.Copy(Surface.DefaultGraphicProperties);
            Surface.Layers.CurrentLayer.Add(theCircle);
            theCircle.InEdit = true;
            Surface.RaisePrompt("Select the center point of the circle.");
            Surface.CLIPrompt("Center Point", "PointStart");
        }
        public override void Stop()
        {
            if(!_blnComplete)
            {
                Surface.Layers.CurrentLayer.Remove(theCircle);
                theCircle = null;
            }
        }
        public override void OnMouseMove(ToolEventArgs e)
        {
            if (intPoints == 1)
            {
                // The radius is the distance from the center to the snapped cursor, narrowed to
                // float.
                theCircle.Radius = (float)theCircle.Center.Distance(e.Snap);
                Surface.ToolTipText(theCircle.Readout(Surface));
            }

        }
        protected override void ProcessToolClick(ToolEventArgs e)
        {
            // The count is raised before it is tested, so the first click is step 1.
            intPoints++;
            if (intPoints == 1)
            {
                theCircle.Center = e.Snap;
                theCircle.Radius = 0;
                Surface.RaisePrompt("Select radius of the circle.");
                Surface.CLIPrompt("Radius", "Radius");
            }
            else if (intPoints == 2)
            {
                EndDraw();
            }
        }
        public override void EndDraw()
        {
            // With no center, or with only a center, the circle is discarded; only a finished
            // second step selects it and records the change.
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
            theCircle.Selected = true;
            theCircle.InEdit = false;
            Surface.RaiseGeometriesChanged("Add Circle", true);
            Finalize(false);
        }
        public override esgPoint LastPoint()
        {
            if (intPoints == 1)
            {
                return theCircle.Center;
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
                return;
            }
            // Any exception below is swallowed, so bad input just leaves the tool at its current
            // step.
            try
            {
                if (Parameter == "PointStart")
                {
                    esgPoint ptUserPoint = CLIProcessPointComand(Command,PointPlacementTypes.Relative);
                    // An unparsed point comes back empty and leaves the tool waiting for a center.
                    if (!ptUserPoint.IsEmpty)
                    {
                        theCircle.Center = ptUserPoint;
                        theCircle.Radius = 0;
                        intPoints++;
                        Surface.RaisePrompt("Select radius of the circle.");
                        Surface.CLIPrompt("Radius", "Radius");
                    }
                }
                else if (Parameter == "Radius")
                {
                    // The typed radius is converted to base units, and the circle is finished at
                    // once.
                    theCircle.Radius = ConvertToBaseUnit(SafeDataCaster.ToDouble(Command));
                    intPoints++;
                    EndDraw();
                }
            }
            catch (Exception) { }
        }

    }
}
