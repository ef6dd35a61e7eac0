using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SYTAREX.Services;
using MiraRa.ExpressionEvaluator;

namespace MiraRa
{
    /// <summary>
    /// Selection tool: a press on a resize handle sizes that one object, a press on an object or
    /// its interior moves the selection, and a press on empty space starts a rubber band selection
    /// when the surface allows it.
    /// </summary>
    class esgToolArrow : esgTool, ISelectSetTool
    {

        // <summary>
        // esgToolArrow is a drawing tool that provides selection, drag, and delete
        // functionality for current selection.
        // </summary>

        private enum SelectionMode
        {
            None = 0,
            NetSelection = 1,
            Move = 2,
            Size = 3
        }

        /// <summary>
        /// -1 means no handle is being dragged; while it is 0 or more, construction markers are
        /// shown and CurrentPoint and LastPoint read that handle.
        /// </summary>
        private int CurrentHandle = -1;
        private bool _blnGraphicChanged = false;

        /// <summary>
        /// Handle index captured on mouse down, kept for the whole drag even though CurrentHandle
        /// is cleared on every move.
        /// </summary>
        private int resizedObjectHandle;
        private esgToolArrow.SelectionMode selectMode = SelectionMode.None;
        private esgLine rectSelection = new esgLine();  //current area selection.
        /// <summary>
        /// Snapped twin of rectSelection; its End holds the last snapped point, so each move
        /// applies only the step since the previous event.
        /// </summary>
        private esgLine rectSelectionSnapped = new esgLine();

        private esgGraphic selectedObject;
        // current object to edit

        #region [ Overriden ]

        public override void Stop()
        {
        }
        public override void Init(string Command)
        {
            Surface.CLIPrompt("Ready", "");

            Surface.RaisePrompt("");

        }
        public override bool ShowConstructionMarkers()
        {
            // Markers only make sense while a handle is being dragged.
            return CurrentHandle > -1;
        }

        public override esgPoint CurrentPoint()
        {
            // Called only while CurrentHandle is set, since selectedObject is then always
            // assigned.
            return selectedObject.GetHandle(CurrentHandle);
        }

        public override void OnMouseDown(ToolEventArgs e)
        {
            // Clear per-press state so a press with no drag raises no geometry change on release.
            _blnGraphicChanged = false;
            selectMode = SelectionMode.None;

            //if royale border shown (actually the group structure) handle is pressed
            esgGroup testGroup = Surface.Layers.SelectionGroup;
            if (testGroup != null)
            {
                // Handles of the whole selection group win over single object handles; 0
                // (interior) is not a resize hit here.
                int selectedHandle = this.PointOnHandle(e.World, testGroup, Surface);
                // Only handles numbered 1 and up resize; 0 means an interior hit and -1 means a
                // miss.
                if (selectedHandle > 0)
                {
                    selectMode = SelectionMode.Size;
                    selectedObject = testGroup;
                    resizedObjectHandle = selectedHandle;
                    return;
                }
            }
            //check select all handle hit
            foreach (esgGraphic g in Surface.Layers.SelectionTopDown(Surface))
            {
                int selectedHandle = this.PointOnHandle(e.World, g, Surface);
                if (selectedHandle > 0)
                {
                    selectMode = SelectionMode.Size;
                    selectedObject = g;
                    resizedObjectHandle = selectedHandle;
                    // Unlike the group case, this sets CurrentHandle so construction markers track
                    // the dragged handle.
                    CurrentHandle = selectedHandle;

                    //force single object select
                    Surface.Layers.UnselectAll();
                    g.Selected = true;
                    //force locked image unselect
                    if (g is esgImage || g is esgImage2)
                    {
                        // A locked image is deselected at once, so it still takes the drag but
                        // does not stay selected.
                        g.Selected = !Surface.Layers.LockImages;
                    }
                    return;
                }
            }

            //let's look for the drag point
            if (selectMode == SelectionMode.None)
            {
                esgGraphic testObject = null;

                //find a place on selected things first
                foreach (esgGraphic g in Surface.Layers.SelectionTopDown(Surface))
                {
                    //skip images if images are locked
                    if ((g is esgImage || g is esgImage2) && Surface.Layers.LockImages)
                    {
                        continue;
                    }

                    // Here 0 also counts, so a press anywhere in an object's interactive region
                    // starts a move.
                    if (this.PointOnHandle(e.World, g, Surface) > -1)
                    {
                        //found object to drag
                        testObject = g;
                        break;
                    }
                }

                //if no selected item then look through all layers
                if (testObject == null)
                {
                    // Selected objects are searched first so that a selected object under an
                    // unselected one is the one dragged.
                    foreach (esgGraphic g in Surface.Layers.TopDown(Surface))
                    {
                        //skip images if images are locked
                        if ((g is esgImage || g is esgImage2) && Surface.Layers.LockImages)
                        {
                            continue;
                        }
                        if (this.PointOnHandle(e.World, g, Surface) > -1)
                        {
                            //found object to drag
                            testObject = g;
                            break;
                        }
                    }
                }

                if (testObject != null)
                {
                    selectMode = SelectionMode.Move;

                    // With Control held the pressed object joins the selection; without it,
                    // pressing an already selected object keeps the group so it moves together.
                    if ((Control.ModifierKeys & Keys.Control) == 0)
                    {
                        //forcge unselect if not already selected
                        if (!testObject.Selected)
                        {
                            Surface.Layers.UnselectAll();
                        }
                    }
                    testObject.Selected = true;
                    //force locked image unselect
                    if (testObject is esgImage || testObject is esgImage2)
                    {
                        testObject.Selected = !Surface.Layers.LockImages;
                    }
                    selectedObject = testObject;

                    Surface.SetCursor(Cursors.SizeAll);
                }
            }

            //if not something to drag and no selection, getready for NetSelection
            if (selectMode == SelectionMode.None)
            {
                //unselect all
                if ((Control.ModifierKeys & Keys.Control) == 0)
                {
                    // Control keeps the current selection when clicking empty space.
                    Surface.Layers.UnselectAll();
                }

                //are we supposed to be selecting?
                if (Surface._blnSelectionBox)
                {
                    selectMode = SelectionMode.NetSelection;
                }
            }

            //setup a rectangle to use for selection box or
            //calculating distance while dragging something
            rectSelection = new esgLine(e.World, e.World);
            // Both lines start as zero length at the press point; moves measure from their End.
            rectSelectionSnapped = new esgLine(e.Snap, e.Snap);

            //if we're doing a selection, monitor it
            if (selectMode == SelectionMode.NetSelection)
            {
                // The surface draws the rubber band from this same instance, so later End updates
                // show without reassigning it.
                Surface.rectSelection = rectSelection;
            }

            Surface.RefreshDrawing();
        }

        //This routine checks to see if the provided point is on a handle.
        //It's used to determine whether to drag the whole thing or the handle.
        //HandleHit is the index for the appropriate points: 1. Start, 2. End
        //given 1 baased count, -1 = no handle, 0 = handle zero -> group drag anywhere

        private int PointOnHandle(esgPoint PointWorld, esgGraphic Graphic, RenderSurface Surface)
        {
            // 6 by 6 pixel pick box; it is centred on each handle by offsetting 3 pixels, so a hit
            // must fall within 3 pixels of the handle in view space.
            RectangleF recTest = new RectangleF(0.0F, 0.0F, 6, 6);
            esgPoint handlePoint;

            //transform from world to view coordinates.  Handles are in screen/view coordinates for picking
            esgPoint ptView = (esgPoint)Surface.TransWorldToView(PointWorld);

            //test primary handles first
            //handle numbering is 1 based and handles real handles are positive numbers
            for (int i = 1; i <= Graphic.HandleCount; i++)
            {
                //for ortho drawing, offset handle to ortho plane
                handlePoint = (esgPoint)Surface.TransWorldToView(Graphic.GetHandle(i, Surface.TransformScale));
                //now update our rectangle so the centre is on this point
                recTest.X = (float)handlePoint.X - 3;
                recTest.Y = (float)handlePoint.Y - 3;

                // Handles are tested in view space so the pick tolerance stays the same size at
                // every zoom.
                if (recTest.Contains(ptView))
                {
                    // Lower numbered handles win where pick boxes overlap.
                    return i;
                }
            }

            //test interactive (hit in object region) handle
            if (Graphic.PointInInteractiveRegion(ptView, Surface))
            {
                //handle = 0 means object on interactive selection region but no resize handle
                return 0;
            }

            //no handle found
            return -1;
        }

        public override void OnMouseMove(ToolEventArgs e)
        {
            //transform to world coordinates
            esgPoint mouseWorld = Surface.TransViewToWorld(e.X, e.Y);

            // change mouse pointer to indicate dragability
            if (e.Button == MouseButtons.None)
            {

                // Hover only: no button pressed, so only the cursor changes to show what a press
                // would do.
                Cursor curSizing = null;

                //handle select all handles
                esgGroup testGroup = Surface.Layers.SelectionGroup;
                if (testGroup != null)
                {
                    int selectedHandle = this.PointOnHandle(mouseWorld, testGroup, Surface);
                    if (selectedHandle > 0)
                    {
                        curSizing = testGroup.GetHandleCursor(selectedHandle);
                    }

                    if (curSizing == null)
                    {
                        curSizing = Cursors.Default;
                    }
                    //test if mouse is currently on a handle
                    Surface.SetCursor(curSizing);
                    // While a group exists, its cursor decides and single object handles are not
                    // checked.
                    return;
                }

                //for each selected graphic, test if handles are hit
                foreach (esgGraphic g in Surface.Layers.SelectionTopDown(Surface))
                {
                    int selectedHandle = this.PointOnHandle(mouseWorld, g, Surface);
                    if (selectedHandle > 0)
                    {

                        // set "no" tool to suggest no control point should work for this object
                        // override for rectangles and ellipses. Illustrator does this for rect and ell because a drag around
                        // the interior of the bounding rectangle drags the object, you don't need to put the cursor on a boundary pt.
                        // Note: for things like text, dim we don't have a nice oval control poitn positioned in the graphic and do
                        // need the boundary handle box.

                        // the select all and interior point return cursor polution cause problems with the rotate, pitneyset, so we'r enow in else

                        if (g is esgRectangle2 || g is esgImage2)
                        {
                            switch (selectedHandle)
                            {
                                case 1:     // regular drag
                                    curSizing = Cursors.SizeAll;
                                    break;

                                case 10:    //rotate -- ignore the individual control poitns and use rotate for interior handle
                                    // Loads a cursor embedded as a resource in this assembly; it
                                    // throws if the resource is absent and there is no catch here.
                                    curSizing = new Cursor(this.GetType(), "Cursors.curRotate.cur");
                                    break;

                                default:
                                    //regular controlpoints
                                    curSizing = g.GetHandleCursor(mouseWorld);
                                    break;
                            }
                        }

                        else if (g is esgRectangle || g is esgEllipse || g is esgTextBox || g is esgImage2 || g is esgImage)
                        {
                            // Handle 9 shows the move cursor for these shapes.
                            if (selectedHandle == 9)
                            {
                                curSizing = Cursors.SizeAll;
                            }
                            else
                            {
                                curSizing = g.GetHandleCursor(mouseWorld);
                            }
                        }

                        else
                        {
                            //use replacement customizable handle return for objects with select all boundary area
                            curSizing = g.GetHandleCursor(selectedHandle);
                        }

                        // Only the topmost selected object under the mouse sets the cursor.
                        break;
                    }
                }

                if (curSizing == null)
                {
                    curSizing = Cursors.Default;
                }

                //test if mouse is currently on a handle
                Surface.SetCursor(curSizing);

                return;
            }

            // if left button not pressed then bail on default tool, else process mouse drag
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }

            //reset handle
            CurrentHandle = -1;

            // drag create selected object if dragging handle,
            if (selectMode == SelectionMode.Size && selectedObject != null)
            {
                // Exact match: Shift combined with any other modifier takes the resize path.
                if (e.ModifierKeys == Keys.Shift)
                {
                    //shift key (key down state) clamps move to current scale setting
                    esgPoint handleSnap = selectedObject.GetHandle(resizedObjectHandle);
                    // Shift translates the whole object so the grabbed handle lands on the snapped
                    // point instead of reshaping it.
                    selectedObject.Move((e.Snap.X - handleSnap.X), (e.Snap.Y - handleSnap.Y), Surface);
                }
                else
                {
                    selectedObject.MoveHandleTo(Surface, e.Snap, resizedObjectHandle);
                    CurrentHandle = resizedObjectHandle;
                }

                selectedObject.InEdit = true;
                Surface.ToolTipText(selectedObject.Readout(Surface));
                _blnGraphicChanged = true;
            }

            // drag selected object if dragging beginning with an object
            if (selectMode == SelectionMode.Move)
            {
                // Step since the last move event, not since the press; rectSelectionSnapped.End is
                // advanced below for every mode, so steps add up to the full drag.
                double dx = e.Snap.X - rectSelectionSnapped.End.X;
                double dy = e.Snap.Y - rectSelectionSnapped.End.Y;

                //unselect allown and move selected guys
                foreach (esgGraphic g in Surface.Layers.Selection)
                {
                    g.Move(dx, dy, Surface);
                    // Set inside the loop, so a move with nothing selected reports no change.
                    _blnGraphicChanged = true;
                }

                Surface.SetCursor(Cursors.SizeAll);
                Surface.RefreshDrawing();
            }

            if (selectMode == SelectionMode.NetSelection)
            {
                rectSelection.End = e.World;
                rectSelectionSnapped.End = e.Snap;
                Surface.RefreshDrawing();
                Surface.RaisePrompt("Drag left to right to select objects completely contained or right to left to select objects that touch the selection rectangle");
            }
            else
            {
                //update ortho selection
                rectSelection.End = e.World;
                // Kept current outside net selection too, because the Move step above depends on
                // it.
                rectSelectionSnapped.End = e.Snap;
            }
        }

        #endregion


        public override void OnMouseUp(ToolEventArgs e)
        {
            //resetthe tooltip since the drag has been ended
            Surface.ToolTipText("");

            //handle selections if selectMode is SelectMode =>  mouse hasn't moved and express interest in this
            if (selectMode == SelectionMode.NetSelection)
            {
                Surface.rectSelection = null;

                // On a locked current layer the mode is cleared but SelectInRectangle still runs
                // below.
                if (Surface.Layers.CurrentLayer.Locked)
                {
                    Surface.RefreshDrawing();
                    selectMode = SelectionMode.None;
                }

                //get selection for lines passing through our rectangle
                Surface.Layers.SelectInRectangle(rectSelection, Surface);
                // Clears the mode before the verb check, so a net selection records as "Edit" if
                // anything changed.
                selectMode = SelectionMode.None;  //"mode"select state, mouse is up...
            }

            if (selectedObject != null)
            {
                selectedObject.InEdit = false;
            }

            //reset handle
            CurrentHandle = -1;

            //check refresh geometries and see if it need to be done.
            if (_blnGraphicChanged == true)
            {
                //string takes a verb for operions in edit list.
                string verb = "Edit";
                // Still Move here because only NetSelection cleared the mode earlier in this
                // method.
                if (selectMode == SelectionMode.Move)
                {
                    verb = "Move";
                }

                Surface.RaiseGeometriesChanged(verb, true);
            }


            Surface.Capture = false;

            if (e.Button == MouseButtons.Right)
            {
                // Context menus need screen coordinates, not surface coordinates.
                Point p = Surface.PointToScreen(new Point(e.X, e.Y));

                if (Surface.Layers.CountSelected > 0)
                {
                    if (Surface._menuGeometries != null)
                    {
                        // Menu items are enabled only when something is selected.
                        UpdateGeometriesMenuState(Surface);
                        Surface._menuGeometries.Show(p);
                    }
                }
                else
                {
                    if (Surface._menuCommands != null)
                    {
                        Surface._menuCommands.Show(p);
                    }
                }
            }

            //update the outside world, in this case values in control grid
            Surface.RaiseSelectionChanged();

            Surface.RefreshDrawing();

            //reset the mode
            selectMode = SelectionMode.None;
        }

        private void UpdateGeometriesMenuState(RenderSurface Surface)
        {
            // Checks the commands menu but enumerates the geometries menu; the caller has already
            // checked the geometries menu.
            if (Surface._menuCommands == null) return;

            bool single;
            single = (Surface.Layers.FirstSelected != null);

            foreach (object item in Surface._menuGeometries.Items)
            {
                ((ToolStripItem)item).Enabled = single;
            }

        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Back: //back
                    // Backspace removes a point from every selected polyline style shape; other
                    // shapes are skipped.
                    foreach (esgGraphic g in Surface.Layers.Selection)
                    {
                        if (g is IPolyHelper)
                        {
                            (g as IPolyHelper).TruncatePoint();
                        }
                    }
                    // Raised even when nothing in the selection supports points.
                    Surface.RaiseGeometriesChanged("Truncate Point", true);
                    Surface.RefreshDrawing();
                    break;

                case Keys.Insert: //ini
                    foreach (esgGraphic g in Surface.Layers.Selection)
                    {
                        if (g is IPolyHelper)
                        {
                            (g as IPolyHelper).AppendPoint();
                        }
                    }
                    Surface.RaiseGeometriesChanged("Append Point", true);
                    Surface.RefreshDrawing();
                    break;
            }
        }
        public override void OnDoubleClick(EventArgs e)
        {
            //edit the text attributes
            if (Surface.Layers.SingleItemSelected)
            {
                esgGraphic g = Surface.Layers.FirstSelected;
                // Only single selected text bearing shapes open the text editor.
                if (g is esgTextBox || g is esgDimension || g is esgCallOut)
                {
                    Surface.EditGeometryText(g);
                }
            }
        }

        public override esgPoint LastPoint()
        {
            if (CurrentHandle == -1)
            {
                // Empty point tells point input there is no reference while no handle is held.
                return esgPoint.EmptyPoint;
            }
            else
            {
                return selectedObject.OrthoRefPoint(CurrentHandle);
            }

        }

        /// <summary>
        /// Support parsing direct inputs of primitive command, arguments will be
        /// passed as  strings, here they will be parsed and the appropriate geometry
        /// created.
        /// </summary>
        public override void OnCLICommand(string Command, string Parameter = "")
        {

            //lower command and parameters strings for processing
            Utility.ParseKey(Command, " ", out Command, out Parameter);
            // Only the verb is lowered; the parameter keeps its case.
            Command = Command.ToLower();

            //Geometry creation

            if (Command == "line")
            {
                // The first group takes parameters through the DrawPiece variants; the group after
                // it uses the plain Draw methods.
                Surface.DrawPieceLine(Parameter);
                return;
            }

            if (Command == "pl" || Command == "polyline")
            {
                Surface.DrawPieceCompositPolyline(Parameter);
                return;
            }

            if (Command == "pg" || Command == "polygon")
            {
                Surface.DrawPieceCompositPolygon(Parameter);
                return;
            }

            if (Command == "rect" || Command == "rectangle")
            {
                Surface.DrawPieceRectangle(Parameter);
                return;
            }

            if (Command == "ell" || Command == "ellipse")
            {
                Surface.DrawPieceEllipse(Parameter);
                return;
            }

            if (Command == "circle")
            {
                Surface.DrawPieceCircle(Parameter);
                return;
            }

            if (Command == "arc")
            {
                Surface.DrawPieceArc(Parameter);
                return;
            }

            //now commands



            if (Command == "aline")
            {
                Surface.DrawLine(Parameter);
                return;
            }

            if (Command == "apl" || Command == "apolyline")
            {
                Surface.DrawCompositPolyline(Parameter);
                return;
            }

            if (Command == "apg" || Command == "apolygon")
            {
                Surface.DrawCompositPolygon(Parameter);
                return;
            }

            if (Command == "arect" || Command == "arectangle")
            {
                Surface.DrawRectangle(Parameter);
                return;
            }

            if (Command == "acircle")
            {
                Surface.DrawCircle(Parameter);
                return;
            }

            if (Command == "aarc")
            {
                Surface.DrawArc(Parameter);
                return;
            }

            //dimensions + legend
            if (Command == "dim" || Command == "dline")
            {
                Surface.DrawDimLinear(Parameter);
                return;
            }
            if (Command == "dpl" || Command == "dpolyline")
            {
                Surface.DrawDimPoly(Parameter);
                return;
            }
            if (Command == "darc")
            {
                Surface.DrawDimArc(Parameter);
                return;
            }
            if (Command == "dangle")
            {
                Surface.DrawDimAngle(Parameter);
                return;
            }
            if (Command == "legend")
            {
                Surface.DrawLegend(Parameter);
                return;
            }

            if (Command == "viewport")
            {
                Surface.DrawViewPort(Parameter);
                return;
            }

            if (Command == "callout")
            {
                //this draws a leader and edit text.
                Surface.DrawDimCallOut(Parameter);
                return;
            }

            if (Command == "textbox")
            {
                Surface.DrawText(Parameter);
                return;
            }

            if (Command == "symbol")
            {
                Surface.DrawSymbol(Parameter);
                return;
            }

            if (Command == "image")
            {
                Surface.DrawImage(Parameter);
                return;
            }

            if (Command == "move")
            {
                Surface.StartTool(new esgToolMove(), Parameter);
                return;
            }
            if (Command == "trim")
            {
                Surface.StartTool(new esgToolTrim(), Parameter);
                return;
            }

            if (Command == "center")
            {
                Surface.StartTool(new esgToolCenter(), Parameter);
                return;
            }

            if (Command == "nudge")
            {
                DoCLINudge(Parameter);
                return;
            }

            if (Command == "rotate")
            {
                DoCLIRotate(Parameter);
                return;
            }

            if (Command == "splitarc")
            {
                DoCLISplitArc(Parameter);
                return;
            }

            if (Command == "clone")
            {
                DoCLIClone(Parameter);
                return;
            }

            if (Command == "extrude")
            {
                DoCLIExtrude(Parameter);
                return;
            }

            if (Command == "scale" || Command == "sc")
            {
                DoCLIScale(Parameter);
                return;
            }

            //execute menu commands in the surface
            if (Command == "delete")
            {
                DoCLIDeleteSelected(Surface);
                return;
            }

            if (Command == "selectall")
            {
                Surface.SelectAll();
                return;
            }

            if (Command == "copy")
            {
                Surface.DoClipboardCopy();
                return;
            }
            if (Command == "cut")
            {
                Surface.DoClipboardCut();
                return;
            }
            if (Command == "paste")
            {
                Surface.DoClipboardPaste();
                return;
            }

            if (Command == "undo")
            {
                Surface.RaiseUndo();
                return;
            }
            if (Command == "redo")
            {
                Surface.RaiseRedo();
                return;
            }

            if (Command == "simplify")
            {
                DoCLISimplify(Parameter);
                return;
            }
            else
            {
                // Anything not matched above ends here, including "cancel", which this override
                // does not pass to the base.
                MessageBox.Show("Unknown command: " + Command + "\r\n\r\nType Help for a list of available commands.", "Unknown Command", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        private void DoCLISimplify(string Parameter)
        {

            Surface.SimplifySelectedPolylines();
        }

        private void DoCLISplitArc(string Parameter)
        {
            // Unnamed scratch layer collects the halves so they can be moved together onto the
            // current layer.
            esgLayer tmp = new esgLayer("");
            foreach (esgGraphic g in Surface.Layers.Selection)
            {
                if (g is esgArc3pt)
                {
                    esgArc3pt part1, part2;

                    (g as esgArc3pt).SplitArcCenter(out part1, out part2);
                    // Only the halves are added; the original arcs are not removed here.
                    tmp.Add(part1, part2);
                }
            }
            Surface.Layers.CurrentLayer.MoveGeometries(tmp);
            Surface.RefreshDrawing();
        }

        //command line extrudes selected geometries by x (height, y (depth)
        private void DoCLIExtrude(string parameter)
        {
            // Relative to the origin, so "x,y" is read as height and depth values and not as a
            // position.
            esgPoint pt = CLIProcessPointComand(parameter, new esgPoint(0, 0, PointTypes.Vertex), PointPlacementTypes.Relative);
            if (!pt.IsEmpty)
            {
                //process this for distance don't bother with delta toolbar, imnterprets like entire distances
                //move selected items
                foreach (esgGraphic g in Surface.Layers.Selection)
                {
                    g.ExtrudeZ = pt.X;
                    g.ExtrudeDepth = pt.Y;
                }
                Surface.RaiseGeometriesChanged("Extrude", true);
            }
        }

        private void DoCLINudge(string parameter)
        {
            // Relative to the origin, so "x,y" is taken directly as the move distance, converted
            // to base units.
            esgPoint pt = CLIProcessPointComand(parameter, new esgPoint(0, 0, PointTypes.Vertex), PointPlacementTypes.Relative);
            if (!pt.IsEmpty)
            {
                //move selected items
                Surface.Layers.MoveSelected(pt.X, pt.Y, Surface);
                Surface.RaiseGeometriesChanged("Move", true);
            }
        }

        void DoCLIRotate(string parameter)
        {
            try
            {
                // Negated because Rotate is called with Clockwise; the bad-input exception is
                // swallowed and nothing changes.
                float angle = -(float.Parse(parameter));
                esgRegion theseObjects = Surface.Layers.SelectionRegion;

                //get the center so you can rotate around it
                esgPoint rotCenter = theseObjects.GetLocation(SYTAREX.UI.Style.StyleAlignment.StyleAlignments.bc);

                foreach (esgGraphic g in Surface.Layers.Selection)
                {
                    g.Rotate(rotCenter, angle, ArcDirections.Clockwise);
                }

                Surface.RaiseGeometriesChanged("Rotate", true);
                Surface.RefreshDrawing();
                Surface.CADSurface.SelectionChanged();
            }
            catch
            {
                //do nothing if fail
            }

        }

        private void DoCLIScale(string parameter)
        {
            try
            {
                // A factor, not a length, so no unit conversion is applied.
                double scale = (double.Parse(parameter));
                esgRegion theseObjects = Surface.Layers.SelectionRegion;

                //get the center so you can scale around it
                esgPoint rotCenter = theseObjects.GetLocation(SYTAREX.UI.Style.StyleAlignment.StyleAlignments.bc);

                foreach (esgGraphic g in Surface.Layers.Selection)
                {
                    g.Scale(rotCenter, scale);
                }

                Surface.RaiseGeometriesChanged("Scale", true);
                Surface.RefreshDrawing();
                Surface.CADSurface.SelectionChanged();
            }
            catch
            {
                //do nothing if fail
            }

        }


        private void DoCLIClone(string parameter)
        {
            esgPoint pt = CLIProcessPointComand(parameter, new esgPoint(0, 0, PointTypes.Vertex), PointPlacementTypes.Relative);
            if (pt.IsEmpty)
            {
                // Empty or bad input clones in place with zero offset.
                pt = new esgPoint(0, 0, PointTypes.Vertex);
            }

            //process this for distance don't bother with delta toolbar, imnterprets like entire distances
            //move selected items
            Surface.CloneSelectedGraphics(pt.X, pt.Y);
        }

        /// <summary>
        /// Delete all the selected items.
        /// </summary>
        private void DoCLIDeleteSelected(RenderSurface Surface)
        {
            //delete selected items
            Surface.Layers.DeleteSelected();
            Surface.RaiseGeometriesChanged("Delete", true);
            Surface.RefreshDrawing();
            Surface.RaiseSelectionChanged();
        }


    }
}
