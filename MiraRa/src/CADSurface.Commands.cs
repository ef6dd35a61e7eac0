/*
 * Connects the control's toolbar buttons, menus, text boxes and command prompt to the inner render
 * surface, and forwards the public zoom, export, clipboard and formatting calls to that surface.
 * Most editing handlers follow the same order: change the current selection, call
 * RaiseGeometriesChanged with a label such as "Delete", then RefreshDrawing, and often
 * UpdateToolbarState. The location, size and callout boxes act only when Enter is pressed, and
 * they apply the typed values to every selected graphic. The lock-angle and lock-distance boxes
 * keep their toggle buttons and the surface's constraint fields in step in both directions.
 * Several handlers share state: the _blnSyncingSize guard and lockSize.LockRatio.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.IO;
using MiraRa.Tools;
using System.Xml.Serialization;
using Services = SYTAREX.Services;
namespace MiraRa
{
    public partial class CADSurface : System.Windows.Forms.UserControl, IFormatReadout, SYTAREX.UI.Services.ILocalize
    {
        #region " toolbar surface "
        private void drawPieceRectangle_Click(object sender, EventArgs e)
        {

        }

        private void drawPieceEllipse_Click(object sender, EventArgs e)
        {
            this.surface.DrawPieceEllipse();
        }

        private void drawPiecePolygon_Click(object sender, EventArgs e)
        {
            this.surface.DrawPiecePolygon();
            // Unlike the ellipse handler above, this one also refreshes the toolbar after the
            // polygon tool starts.
            UpdateToolbarState(false);
        }

        private void drawLine_Click(object sender, EventArgs e)
        {
            this.surface.DrawLine();
            UpdateToolbarState(false);
        }

        private void drawArc_Click(object sender, EventArgs e)
        {
            this.surface.DrawArc();
        }

        private void drawPolyline_Click(object sender, EventArgs e)
        {
            this.surface.DrawPolyline();
        }

        private void drawRectangle_Click(object sender, EventArgs e)
        {
            this.surface.DrawRectangle();
        }

        private void drawEllipse_Click(object sender, EventArgs e)
        {
            this.surface.DrawEllipse();
        }

        private void drawPolygon_Click(object sender, EventArgs e)
        {
            this.surface.DrawPolygon();
        }

        private void drawText_Click(object sender, EventArgs e)
        {
            this.surface.DrawText();
        }

        private void drawSymbol_Click(object sender, EventArgs e)
        {
            this.surface.DrawSymbol();
        }

        private void drawImage_Click(object sender, EventArgs e)
        {
            this.surface.DrawImage();
        }

        private void drawDimLinear_Click(object sender, EventArgs e)
        {
            this.surface.DrawDimLinear();
        }

        private void mnuDimCallOut_Click(object sender, EventArgs e)
        {
            this.surface.DrawDimCallOut();
        }
        private void cmdDrawArcDim_Click(object sender, EventArgs e)
        {
            this.surface.DrawDimArc();
        }
        private void drawDimAngle_Click(object sender, EventArgs e)
        {
            // Angle and polygon dimensions have no dedicated Draw method, so each click builds a
            // new tool instance and hands it to StartTool.
            this.surface.StartTool(new esgToolDrawAngle());
        }

        private void drawDimPoly_Click(object sender, EventArgs e)
        {
            this.surface.StartTool(new esgToolDrawPolyDimension());
        }

        private void cmdToolArrow_Click(object sender, EventArgs e)
        {
            this.StartToolArrow();
        }
        #endregion " toolbar surface "
        #region " overrides "
        /// <summary>
        /// A host that subscribes to FormatDimension decides the text entirely; otherwise the value
        /// gets two decimals and a literal " mm" suffix, so 12.3 becomes "12.30 mm".
        /// </summary>
        internal string GetDimensionFormat(float Measurement)
        {
            if (this.FormatDimension != null)
            {
                return this.FormatDimension(this, Measurement);
            }
            else
            {
                return Measurement.ToString("0.00 mm");
            }
        }
        /// <summary>
        /// The -1 defaults for the two velocities reach the host formatter unchanged; the built-in
        /// fallback ignores them and formats only Length, for example 7.5 becomes "7.50 mm".
        /// </summary>
        internal string GetPolyDimensionFormat(double Length, float VelocityShear = -1, float VelocityLong = -1)
        {
            if (this.FormatPolyDimension != null)
            {
                return this.FormatPolyDimension(this, Length, VelocityShear, VelocityLong);
            }
            else
            {
                return Length.ToString("0.00 mm");
            }
        }
        #endregion
        #region " surface control "
        public void ZoomFit(FitAlignment Alignment = FitAlignment.Center)
        {
            this.surface.ZoomFit(Alignment);
        }
        public void Zoom(float Factor)
        {
            this.surface.Zoom(Factor);
        }
        public void Zoom(float Factor, esgPoint Center)
        {
            this.surface.Zoom(Factor, Center);
        }
        public void ZoomIn(float Factor = 2)
        {
            this.surface.ZoomIn(Factor);
        }
        public void ZoomOut(float Factor = 2)
        {
            this.surface.Zoom(Factor);
        }
        /// <summary>
        /// Reads and writes the centre of RenderSurface, not of the surface field that most other
        /// members here use.
        /// </summary>
        public esgPoint Center
        {
            get
            {
                return this.RenderSurface.Center;
            }
            set
            {
                this.RenderSurface.Center = value;
            }
        }
        public bool EditGeometryMenu
        {
            get
            {
                return this._blnEditGeometryMenu;
            }
            set
            {
                this._blnEditGeometryMenu = value;
            }
        }
        /// <summary>
        /// Every assignment calls InitFeatures, even when the value does not change.
        /// </summary>
        public bool ShowNextGenFeatures
        {
            get
            {
                return this._showNextGenFeatures;
            }
            set
            {
                this._showNextGenFeatures = value;
                this.InitFeatures();
            }
        }
        private void InitFeatures()
        {
        }
        private void cmdZoomFit_Click(object sender, EventArgs e)
        {
            this.ZoomFit();
        }
        public void ExportToFile(string FileName, int Width, int Height = 0)
        {
            this.surface.ExportToFile(FileName, Width, Height);
        }
        public void ExportDXF(String FileName)
        {
            this.surface.ExportDXF(FileName);
        }
        public void ExportDXF(String FileName, List<esgLayer> Layers, bool SwapXY, bool SimpleGeometry)
        {
            this.surface.ExportDXF(FileName, Layers, SwapXY, SimpleGeometry);
        }
        public string GenerateImageHTML(int Width, int Height)
        {
            return this.surface.GenerateImageHTML(Width, Height);
        }

        /// <summary>
        /// Clears the surface selection, then updates the toolbar so buttons that depend on the
        /// selection follow it.
        /// </summary>
        public void ClearSelection()
        {
            this.surface.ClearSelection();
            UpdateToolbarState(false);
        }
        private RenderSurface BackgroundRender()
        {
            return BackgroundRender(this.Width);
        }
        /// <summary>
        /// Builds an off-screen RenderSurface without rulers, as wide as the live surface and as
        /// tall as the layer extents' aspect ratio allows. It clears the live selection first and
        /// shares the live surface's Layers, Extents and Pad.
        /// </summary>
        private RenderSurface BackgroundRender(int Width)
        {
            this.ClearSelection();
            esgRegion tmpExtents = this.surface.LayerExtents;
            RenderSurface tmpRender = new RenderSurface();
            tmpRender.Size = this.surface.Size; // Be sure to size the new surface the same as the one we are rendering
            tmpRender.Width = this.surface.Width;
            tmpRender.ShowRulers = false;
            // The height keeps the drawing's proportions: a surface 800 wide with extents 200 by
            // 100 gives (800 / 200) * 100 = 400.
            tmpRender.Height = (int)((tmpRender.Width / tmpExtents.Width) * tmpExtents.Height); // Maintain Aspect Ratio
            // This Refresh runs before the layers are attached; RefreshDrawing at the end renders
            // them once all settings are in place.
            tmpRender.Refresh();
            tmpRender.Layers = this.surface.Layers;
            tmpRender.Dock = DockStyle.Fill;
            tmpRender.Extents = this.Extents;
            tmpRender.Pad = this.surface.Pad;
            tmpRender.RefreshDrawing();
            return tmpRender;
        }

        /// <summary>
        /// Sizes the surface to exactly the given dimensions and calls ZoomFit with centre
        /// alignment, so the layer content is fitted into those pixels.
        /// </summary>
        private RenderSurface BackgroundRender(int Width, int Height)
        {
            esgRegion tmpExtents = this.surface.LayerExtents;
            RenderSurface tmpRender = new RenderSurface();
            tmpRender.Size = this.Size; // Be sure to size the new surface the same as the one we are rendering
            tmpRender.Width = Width;
            tmpRender.Height = Height;
            tmpRender.Layers = this.surface.Layers;
            tmpRender.ZoomFit(FitAlignment.Center, 0, true);
            return tmpRender;
        }
        public void CopyBitmapToClipboard()
        {
            this.surface.CopyBitmapToClipboard();
        }
        public Bitmap CopyBitmap(int Width, int Height, bool Fit = false)
        {
            return this.surface.CopyBitmap(Width, Height, Fit);
        }
        public esgImage CopyImage(int Width, int Height, bool Fit = false)
        {
            return this.surface.CopyImage(Width, Height, Fit);
        }
        /// <summary>
        /// The drawing is exported at the control's current size to ExportTemp.emf in the
        /// application base directory, and the clipboard gets that path as a file drop list, not
        /// the metafile contents. Each call overwrites the same file. Any failure, in the export or
        /// the clipboard call, shows a single error box.
        /// </summary>
        public void CopyMetafileToClipboard(EmfType MetafileType) {
            try
            {
                string File = AppDomain.CurrentDomain.BaseDirectory + @"\ExportTemp.emf";
                this.ExportToFile(File, this.Width, this.Height);
                Clipboard.SetFileDropList(new StringCollection { File });
            }
            catch
            {
                MessageBox.Show("Unable to copy metafile.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void CopySVGToClipboard()
        {
            this.surface.CopySVGToClipboard();
        }
        #endregion
        #region " Editing "
        /// <summary>
        /// Opens the properties dialog for the current selection. Its Apply event lets changes
        /// reach the selected graphics before OK is pressed. Exceptions raised while the dialog is
        /// shown or applied are swallowed.
        /// </summary>
        private void cmdGeometryProperties_Click(object sender, EventArgs eventArgs)
        {
            frmProperties objfrmOptions = new frmProperties();
            objfrmOptions.Apply += ApplyGeometriesChanged;
            // With nothing selected there is nothing to edit, so the dialog is never shown.
            if (this.surface.Layers.FirstSelected == null)
            {
                return;
            }
            objfrmOptions.LoadGraphics(this.surface.Layers.Selection);
            try
            {
                if (objfrmOptions.ShowDialog() == DialogResult.OK)
                {
                    // On OK every selected graphic receives the dialog's values, not only the
                    // first one.
                    foreach (esgGraphic tmpGraphic in this.surface.Layers.Selection)
                    {
                        objfrmOptions.UpdateGraphic(tmpGraphic);
                    }
                    this.RaiseGeometriesChanged("Edit Appearance");
                    this.RefreshDrawing();
                }
                this.Focus();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Handles the dialog's Apply: pushes the dialog values into every selected graphic and
        /// redraws, but raises no geometries-changed notification.
        /// </summary>
        private void ApplyGeometriesChanged(object sender, EventArgs e)
        {
            foreach (esgGraphic tmpGraphic in surface.Layers.Selection)
            {
                (sender as frmProperties).UpdateGraphic(tmpGraphic);
            }
            this.RefreshDrawing();
        }
        private void cmdToggleDefect_Click(object sender, EventArgs e)
        {
            // The new value is the inverse of the first selected graphic's flag, so a mixed
            // selection becomes uniform. If the first is reflective, every selected graphic ends
            // up not reflective.
            Boolean blnTBC = !surface.Layers.FirstSelected.Reflective;
            foreach (esgGraphic objGraphic in surface.Layers.Selection)
            {
                objGraphic.Reflective = blnTBC;
            }
            this.RaiseGeometriesChanged("Toggle Reflective");
        }

        private void cmdToggleRefractive_Click(object sender, EventArgs e)
        {
            // Uses the same first-item rule as the reflective toggle: the first selected graphic's
            // Refractive flag, inverted, is applied to all.
            Boolean blnTBC = !surface.Layers.FirstSelected.Refractive;
            foreach (esgGraphic objGraphic in surface.Layers.Selection)
            {
                objGraphic.Refractive = blnTBC;
            }
            this.RaiseGeometriesChanged("Toggle Refractive");
        }
        private void cmdGeometriesMoveToFront_Click(object sender, EventArgs e)
        {
            this.surface.Layers.MoveSelectedToFront();
            // Reordering passes false as the second argument, while the align handlers below pass
            // true.
            this.RaiseGeometriesChanged("Move to Front", false);
            this.RefreshDrawing();
        }
        private void cmdGeometriesMoveToBack_Click(object sender, EventArgs e)
        {
            this.surface.Layers.MoveSelectionToBack();
            this.RaiseGeometriesChanged("Move to Back", false);
            this.RefreshDrawing();
        }
        private void cmdGeometriesDeleteSelected_Click(object sender, EventArgs e)
        {
            this.surface.Layers.DeleteSelected();
            this.RaiseGeometriesChanged("Delete");
            this.RefreshDrawing();
        }

        private void cmdEditPaste_Click(object sender, EventArgs e)
        {
            DoClipboardPaste();
        }

        private void DoClipboardPaste()
        {
            this.surface.DoClipboardPaste();
        }

        private void cmdEditCut_Click(object sender, EventArgs e)
        {
            DoClipboardCut();
        }

        private void DoClipboardCut()
        {
            this.surface.DoClipboardCut();
            this.UpdateToolbarState(false);
        }

        private void cmdEditCopy_Click(object sender, EventArgs e)
        {
            DoClipboardCopy();
        }

        private void DoClipboardCopy()
        {
            this.surface.DoClipboardCopy();
            this.UpdateToolbarState(false);
        }
        #endregion
        #region " Alignment "
        public String FormatDistance(Double Value)
        {
            return surface.FormatDistance(Value);
        }
        public String FormatAngle(Double Value)
        {
            return surface.FormatAngle(Value);
        }
        internal Double ScaleDistanceValue(Double Value)
        {
            return this.surface.ScaleDistanceValue(Value);
        }
        internal Double ScaleDistanceWorldToUser(Double Value)
        {
            return this.surface.ScaleDistanceWorldToUser(Value);
        }

        /// <summary>
        /// Guards against the width and height handlers triggering each other. Writing
        /// txtHeight.Text from the width handler raises txtHeight_TextChanged, which without this
        /// flag would write back to txtWidth.
        /// </summary>
        private bool _blnSyncingSize;

        private void txtWidth_TextChanged(object sender, EventArgs e)
        {
            if (lockSize.Checked && !_blnSyncingSize)
            {
                _blnSyncingSize = true;
                try
                {
                    // With LockRatio 2 and width "100", height becomes "50". Text that does not
                    // parse converts to 0, giving "0". The finally block clears the guard even if
                    // the conversion throws.
                    txtHeight.Text = Math.Round(Services.SafeDataCaster.ToDouble(txtWidth.Text, 0) / lockSize.LockRatio, 2).ToString();
                }
                finally
                {
                    _blnSyncingSize = false;
                }
            }
        }

        private void txtHeight_TextChanged(object sender, EventArgs e)
        {
            if (lockSize.Checked && !_blnSyncingSize)
            {
                _blnSyncingSize = true;
                try
                {
                    // The inverse of the width rule: height 50 with LockRatio 2 gives width 100.
                    txtWidth.Text = Math.Round(Services.SafeDataCaster.ToDouble(txtHeight.Text, 0) * lockSize.LockRatio, 2).ToString();
                }
                finally
                {
                    _blnSyncingSize = false;
                }
            }
        }

        private void txtLocationX_Enter(object sender, EventArgs e)
        {
            this.txtLocationX.SelectAll();
        }

        private void txtLocationY_Enter(object sender, EventArgs e)
        {
            this.txtLocationY.SelectAll();
        }

        private void txtWidth_Enter(object sender, EventArgs e)
        {
            this.txtWidth.SelectAll();
        }

        private void txtHeight_Enter(object sender, EventArgs e)
        {
            this.txtHeight.SelectAll();
        }

        private void alignSelected_Changed(object sender, EventArgs e)
        {
            this.UpdateSelectedConstructionHelper();
            this.RefreshDrawing();
        }

        /// <summary>
        /// Suppresses every key except minus, dot and digits, then re-allows backspace (8). Enter
        /// (13) is handled, not typed. Enter evaluates both the X and Y boxes as expressions,
        /// converts them to world units, and moves the selection so its alignment anchor lands on
        /// that point.
        /// </summary>
        private void txtLocationX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Regex.IsMatch(e.KeyChar.ToString(), "[^-.0-9]"))
            {
                e.Handled = true;
            }
            if (e.KeyChar == 8)
            {
                e.Handled = false;
            }

            if (e.KeyChar == 13)
            {
                e.Handled = true;
                try
                {
                    ExpressionEvaluator.Calculator evalCalc = new ExpressionEvaluator.Calculator();
                    esgPoint tmpPoint = new esgPoint(this.WorldValue(evalCalc.Evaluate(this.txtLocationX.Text)), this.WorldValue(evalCalc.Evaluate(this.txtLocationY.Text)));
                    esgRegion tmpExtents = this.surface.Layers.SelectionRegion;
                    esgPoint tmpSelAlignPoint = tmpExtents.GetLocation(this.alignSelected.Alignment);
                    // The offset is the typed point minus the anchor: anchor (10, 5) with typed
                    // (30, 5) moves every selected graphic by (20, 0).
                    double zdOffSetX = tmpPoint.X - tmpSelAlignPoint.X;
                    double zdOffSetY = tmpPoint.Y - tmpSelAlignPoint.Y;
                    foreach (esgGraphic tmpGraphic in this.surface.Layers.Selection)
                    {
                        tmpGraphic.Move(zdOffSetX, zdOffSetY, this.RenderSurface);
                    }
                    this.surface.Focus();

                }
                catch
                {
                }
                finally
                {
                    // The finally block runs even when evaluation threw and the catch swallowed
                    // it, so an "Edit" change and a redraw happen even if nothing moved.
                    this.RaiseGeometriesChanged("Edit");
                    this.RefreshDrawing();
                    this.UpdateToolbarState(false);
                }
            }
        }

        /// <summary>
        /// Uses the same key filter as the location boxes. On Enter it scales the selection about
        /// its alignment anchor so the selection region takes the typed width and height.
        /// </summary>
        private void DimensionsKeyPress(object sender, KeyPressEventArgs e)
        {
            if (Regex.IsMatch(e.KeyChar.ToString(), "[^-.0-9]"))
            {
                e.Handled = true;
            }
            if (e.KeyChar == 8)
            {
                e.Handled = false;
            }

            if (e.KeyChar == 13)
            {
                e.Handled = true;
                try
                {
                    TextBox objTextBoxChanged = (TextBox)sender;
                    // A box holding exactly "0" is emptied and refocused before evaluation, so the
                    // emptied text is what gets evaluated.
                    if (objTextBoxChanged.Text == "0")
                    {
                        objTextBoxChanged.Text = string.Empty;
                        objTextBoxChanged.Focus();
                    }
                    ExpressionEvaluator.Calculator evalCalc = new ExpressionEvaluator.Calculator();
                    esgPoint tmpPoint = new esgPoint(this.WorldValue(evalCalc.Evaluate(this.txtWidth.Text)), this.WorldValue(evalCalc.Evaluate(this.txtHeight.Text)));
                    esgRegion tmpExtents = this.surface.Layers.SelectionRegion;
                    esgPoint tmpSelAlignPoint = tmpExtents.GetLocation(this.alignSelected.Alignment);
                    // A zero extent cannot be divided by, so that axis keeps factor 1; a
                    // horizontal line of height 0 still scales in width. For example, extents 50
                    // wide with 100 typed give factor 2.
                    double zdXFactor = tmpExtents.Width == 0 ? 1 : tmpPoint.X / tmpExtents.Width;
                    double zdYFactor = tmpExtents.Height == 0 ? 1 : tmpPoint.Y / tmpExtents.Height;
                    foreach (esgGraphic tmpGraphic in this.surface.Layers.Selection)
                    {
                        tmpGraphic.Scale(tmpSelAlignPoint, zdXFactor, zdYFactor);
                    }
                    this.surface.Focus();
                }
                catch (Exception)
                {
                }
                finally
                {
                    this.RaiseGeometriesChanged("Edit");
                    this.RefreshDrawing();
                    this.UpdateToolbarState(false);
                }
            }
        }
        #endregion
        #region " Construction Lines "
        /// <summary>
        /// Enables the relative-point button only when both lock boxes parse. The if conditions
        /// assign Enabled and test it in one step. A constraint is copied to the surface only when
        /// its box parses, so invalid text leaves the surface's previous constraint in place.
        /// </summary>
        private void ConstructionValuesChanged()
        {
            //Update Controls
            this.cmdClickReletivePoint.Enabled = this.ValidLockAngle() && this.ValidLockDistance();
            if (this.cmdLockAngle.Enabled = this.ValidLockAngle())
            {
                this.surface.ConstrainAngle = this.cmdLockAngle.Checked;
                this.surface._fltConstrainAngleTo = Services.SafeDataCaster.ToFloat(this.txtLockAngle.Text, 0);
            }
            if (this.cmdLockDistance.Enabled = this.ValidLockDistance())
            {
                this.surface.ConstrainDistance = this.cmdLockDistance.Checked;
                // The distance is read with ToFloat although it is stored in a field named as a
                // double; non-numeric text becomes 0.
                this.surface._dblConstrainDistanceTo = Services.SafeDataCaster.ToFloat(this.txtLockDistance.Text, 0);
            }
        }

        private void cmdLockDistance_Click(object sender, EventArgs e)
        {
            // Distance and angle locks exclude each other: checking distance unchecks angle before
            // the values are pushed.
            if (this.cmdLockDistance.Checked)
            {
                this.cmdLockAngle.Checked = false;
            }
            this.ConstructionValuesChanged();
        }

        private void cmdLockAngle_Click(object sender, EventArgs e)
        {
            if (this.cmdLockAngle.Checked)
            {
                this.cmdLockDistance.Checked = false;
            }
            this.ConstructionValuesChanged();
        }
        /// <summary>
        /// Valid means float.Parse succeeds with the current culture; an empty box or a lone "-" is
        /// invalid.
        /// </summary>
        private Boolean ValidLockAngle()
        {
            try
            {
                float.Parse(this.txtLockAngle.Text);
                return true;
            }
            catch
            {
                return false;
            }
        }
        private Boolean ValidLockDistance()
        {
            try
            {
                float.Parse(this.txtLockDistance.Text);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void txtLockDistance_Enter(object sender, EventArgs e)
        {
            this.txtLockDistance.SelectAll();
        }

        private void txtLockAngle_Enter(object sender, EventArgs e)
        {
            this.txtLockAngle.SelectAll();
        }

        private void txtLockDistance_TextChanged(object sender, EventArgs e)
        {
            // Splitting on each disallowed character and joining the pieces removes those
            // characters, so "12a.5" becomes "12.5".
            this.txtLockDistance.Text = string.Join("", Regex.Split(this.txtLockDistance.Text, @"[^-.0-9]"));
            // The lock is checked only for a parsable value greater than zero. The click handler
            // then enforces exclusivity with the angle lock, and the constraints are pushed again.
            this.cmdLockDistance.Checked = this.ValidLockDistance() && float.Parse(this.txtLockDistance.Text) > 0;
            this.cmdLockDistance_Click(sender, e);
            this.ConstructionValuesChanged();
        }

        private void txtLockAngle_TextChanged(object sender, EventArgs e)
        {
            this.txtLockAngle.Text = string.Join("", Regex.Split(this.txtLockAngle.Text, @"[^-.0-9]"));
            // The same rule as the distance box: checked only for a positive parsable angle, then
            // exclusivity and constraint sync.
            this.cmdLockAngle.Checked = this.ValidLockAngle() && float.Parse(this.txtLockAngle.Text) > 0;
            this.cmdLockAngle_Click(sender, e);
            this.ConstructionValuesChanged();
        }

        /// <summary>
        /// Places a point relative to the active tool's last point: projects it by the locked
        /// distance (scaled through ScaleDistanceValue) and the locked angle, then feeds that point
        /// to the tool as a full left click.
        /// </summary>
        private void cmdClickReletivePoint_Click(object sender, EventArgs e)
        {
            this.surface.ptLastClicked = this.surface._ActiveTool.LastPoint();
            // Without a valid last point there is nothing to project from, so no click is
            // simulated.
            if (!this.surface.ptLastClicked.IsValid) return;
            esgPoint NewPoint = this.surface.ptLastClicked.Project(this.ScaleDistanceValue(float.Parse(this.txtLockDistance.Text)), float.Parse(this.txtLockAngle.Text));
            ToolEventArgs e2 = new ToolEventArgs(MouseButtons.Left, 1, 0, 0, 0, NewPoint, NewPoint);
            // Down, move and up are sent in that order with the same arguments, so the tool
            // handles the point as if the mouse had clicked there.
            this.surface._ActiveTool.OnMouseDown(e2);
            this.surface._ActiveTool.OnMouseMove(e2);
            this.surface._ActiveTool.OnMouseUp(e2);
        }
        #endregion
        #region "Testing"
        private void cmdTest_Click(object sender, EventArgs e)
        {
            // Builds a sample shape with an Arc-type point between vertices, then a filled sample
            // polygon, both on the current layer, and fits the view around them.
            esgCompositPolyline line1 = new esgCompositPolyline(0, 0);
            line1.AddPoint(10, 0, PointTypes.Vertex);
            line1.AddPoint(15, 5, PointTypes.Arc);
            line1.AddPoint(10, 10, PointTypes.Vertex);
            line1.AddPoint(0, 10, PointTypes.Vertex);
            this.RenderSurface.Layers.CurrentLayer.Add(line1);

            esgCompositPolygon poly1 = new esgCompositPolygon(30, 10);
            poly1.AddPoint(40, 10, PointTypes.Vertex);
            poly1.AddPoint(45, 5, PointTypes.Arc);
            poly1.AddPoint(40, 0, PointTypes.Vertex);
            poly1.AddPoint(30, 0, PointTypes.Vertex);
            poly1.FillStyle = Brushes.LightBlue;
            this.RenderSurface.Layers.CurrentLayer.Add(poly1);
            ZoomFit();
            RefreshDrawing();
        }

        private void cmdTest_Click_1(object sender, EventArgs e)
        {
            // Adds one marker whose style combines the circle, centre and cross flags.
            esgMarker m = new esgMarker(new esgPoint(10, 10, PointTypes.Vertex), 1);
            m.Style = MarkerDrawStyles.Circle | MarkerDrawStyles.Center | MarkerDrawStyles.Cross;
            this.RenderSurface.Layers.CurrentLayer.Add(m);
            ZoomFit();
            RefreshDrawing();
        }
        #endregion
        #region "Localization"
        public void Localize(SYTAREX.UI.Services.sytarexLocalization Service)
        {
        }
        #endregion
        /// <summary>
        /// Passes the inner surface's double-click on to the host, and only if a handler is
        /// attached.
        /// </summary>
        private void surface_GeometryDoubleClick(esgGraphic Geometry)
        {
            if (this.GeometryDoubleClick != null)
            {
                this.GeometryDoubleClick(Geometry);
            }
        }
        protected override void OnResize(EventArgs e)
        {
            // Base resize handling runs first, so Width already holds the new size when the panels
            // are measured.
            base.OnResize(e);
            this.UpdateToolbarVisibility();
        }
        /// <summary>
        /// Panels are hidden in order as the control narrows: the snap panel needs all five panel
        /// widths to fit, the geometry panel needs four. With widths 200, 150, 250, 150 and 100 in
        /// an 800-wide control, the sum 850 hides the snap panel, and 650 keeps the geometry panel
        /// shown. Hidden panels' widths still count.
        /// </summary>
        private void UpdateToolbarVisibility()
        {
            this.panelSnap.Visible = (this.panelSnap.Width +
                                       this.panelTools.Width +
                                       this.panelGeometry.Width +
                                       this.panelEdit.Width +
                                       this.panelStyle.Width) < this.Width;
            this.panelGeometry.Visible = (this.panelTools.Width +
                                       this.panelGeometry.Width +
                                       this.panelEdit.Width +
                                       this.panelStyle.Width) < this.Width;

        }

        private void cmdSnapPoint_Click(object sender, EventArgs e)
        {
            // Each snap button copies its Checked state straight into the matching surface flag,
            // so the toggle takes effect at the next snap test.
            surface._blnSnapPoint = cmdSnapPoint.Checked;
            this.UpdateToolbarState(false);
        }

        private void cmdSnapMidpoint_Click(object sender, EventArgs e)
        {
            surface._blnSnapMidPoint = cmdSnapMidpoint.Checked;
            this.UpdateToolbarState(false);
        }

        private void cmdSnapNearest_Click(object sender, EventArgs e)
        {
            surface._blnSnapNearest = cmdSnapNearest.Checked;
            this.UpdateToolbarState(false);
        }

        private void cmdSnapOrtho_Click(object sender, EventArgs e)
        {
            surface._blnSnapOrtho = cmdSnapOrtho.Checked;
            this.UpdateToolbarState(false);
        }

        private void cmdSnapAlign_Click(object sender, EventArgs e)
        {
            surface._blnSnapAlignment = cmdSnapAlign.Checked;
            this.UpdateToolbarState(false);
        }

        private void cmdSnapGrid_Click(object sender, EventArgs e)
        {
            surface._blnSnapGrid = cmdSnapGrid.Checked;
            this.UpdateToolbarState(false);
        }

        private void legendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.surface.DrawLegend();
        }

        private void cmdShowGeometryBrowser_Click(object sender, EventArgs e)
        {
            this.panelGeometryBrowser.Visible = !this.panelGeometryBrowser.Visible;
            this.toolbar.SendToBack();
            this.UpdateToolbarState(false);
        }
        public void ClearGraphic()
        {
            geometryProperties.SelectedObject = null;
        }
        public void SelectGraphic(esgGraphic Geometry)
        {
            geometryProperties.SelectedObject = Geometry;
        }
        public void SelectGraphic(IEnumerable<esgGraphic> selection)
        {
            // The property grid's SelectedObjects takes an object array, so the graphics are
            // copied into a list of objects first.
            List<Object> objEnumObj = new List<Object>(selection);
            geometryProperties.SelectedObjects = objEnumObj.ToArray();
        }
        private void txtCalloutID_Enter(object sender, EventArgs e)
        {
            this.txtCalloutID.SelectAll();
        }
        /// <summary>
        /// Only Enter acts here, and other keys type normally. The first selected graphic is cast
        /// to IDimensionCaption to set its LegendID. A failed cast is swallowed, but the change
        /// notification and redraw still run.
        /// </summary>
        private void txtCalloutID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                try {
                    ((IDimensionCaption)this.surface.Layers.FirstSelected).LegendID = this.txtCalloutID.Text;
                    this.surface.Focus();

                }
                catch (Exception)
                {
                }
                finally
                {
                    this.RaiseGeometriesChanged("Changed Callout ID");
                    this.RefreshDrawing();
                    this.UpdateToolbarState(false);
                }
            }
        }

        private void CLIPrompt_CommandEntered(CLIArgs args)
        {
            // The host's CLICommandEntered sees the command first. If it sets Handled, the active
            // tool never receives it.
            if (CLICommandEntered != null)
                CLICommandEntered(args);

            if (args.Handled) return;

            this.RenderSurface._ActiveTool.OnCLICommand(args.Command, args.Parameter);
        }
        public void CLIPrompt(String prompt, String Parameter = "")
        {
            // An empty parameter falls back to the prompt text, so CLIPrompt("Radius") shows
            // "Radius" in both places.
            if (Parameter.Length == 0)
            {
                Parameter = prompt;
            }
            this.promptCLI.Prompt = prompt;
            this.promptCLI.Parameter = Parameter;
        }

        private void drawPiecePolyline_Click_1(object sender, EventArgs e)
        {
            this.surface.DrawPiecePolyline();
        }

        private void drawPieceRectangle_Click_1(object sender, EventArgs e)
        {
            this.surface.DrawPieceRectangle();
        }

        private void panelPiece_Load(object sender, EventArgs e)
        {

        }

        private void drawPolyline_Click_1(object sender, EventArgs e)
        {
            this.surface.DrawPolyline();
        }

        private void drawRectangle_Click_1(object sender, EventArgs e)
        {
            this.surface.DrawRectangle();
        }

        private void mnuGeometryTrimPolyline_Click(object sender, EventArgs e)
        {
            if (this.surface.Layers.SingleItemSelected)
            {
                esgPolyline objPolyline = this.surface.Layers.FirstSelected as esgPolyline;
                if (objPolyline == null) { }
                else
                {
                    // The trim point is the world position of the surface's last tool event, and
                    // TrimShortest is the mode. It acts only when exactly one esgPolyline is
                    // selected.
                    objPolyline.TrimAtPoint(this.surface._LastToolEventArgs.World, TrimModes.TrimShortest);
                    this.RaiseGeometriesChanged("Trim Polyline");
                }
            }
        }

        private void lockSize_Click(object sender, EventArgs e)
        {
            // Records the ratio that the width and height handlers keep: 100 by 50 gives 2. This
            // is double division, so a zero or unparsable height gives Infinity or NaN instead of
            // throwing.
            lockSize.LockRatio = Services.SafeDataCaster.ToDouble(txtWidth.Text, 0) / Services.SafeDataCaster.ToDouble(txtHeight.Text, 0);
        }

        private void cmdTestTool_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Once the active tool reports Complete and the command prompt is shown, focus moves to
        /// the prompt so the next command can be typed.
        /// </summary>
        public void RenderSurfaceMouseUp()
        {
            if (!this.RenderSurface._ActiveTool.Complete)
            {
                return;
            }


            if (ShowCLI)
            {
                this.promptCLI.Focus();
            }

        }

        private void cmdDrawViewPort_Click(object sender, EventArgs e)
        {
            surface.DrawViewPort();
        }

        private void cmdDrawZone_Click(object sender, EventArgs e)
        {
            surface.DrawZone();
        }

        private void promptCLI_UnhandledKeyDown(object sender, KeyEventArgs e)
        {
            // Keys the prompt does not use are marked handled there and passed to the render
            // surface's own key handling.
            e.Handled = true;
            RenderSurface.DoKeyDown(e, RenderSurface);
        }

        private void cmdViews_Click(object sender, EventArgs e)
        {
            // The view manager receives the current layers each time, just before its popup opens
            // above the layers button.
            this._popupViewManagerControl.Layers = this.GeometryLayers;
            this._popupStoredViews.ShowAbove(this.cmdLayersPopup);
        }

        private void cmdShowCLI_Click(object sender, EventArgs e)
        {
            ShowCLI = !ShowCLI;
            UpdateToolbarState(false);
        }

        private void txtHeight_Leave(object sender, EventArgs e)
        {
            // Stores the absolute value rounded to two decimals, so "-12.5" becomes "12.5". A zero
            // or unparsable entry is emptied and focus is put back on the box.
            txtHeight.Text = Math.Abs(Math.Round(Services.SafeDataCaster.ToDouble(txtHeight.Text, 0), 2)).ToString();
            if (txtHeight.Text == "0")
            {
                txtHeight.Text = "";
                txtHeight.Focus();
            }
        }

        private void txtWidth_Leave(object sender, EventArgs e)
        {
            // The same normalisation as height: negative becomes positive, and zero or unparsable
            // text is cleared and refocused.
            txtWidth.Text = Math.Abs(Math.Round(Services.SafeDataCaster.ToDouble(txtWidth.Text, 0), 2)).ToString();
            if (txtWidth.Text == "0")
            {
                txtWidth.Text = "";
                txtWidth.Focus();
            }

        }

        public void StartToolArrow()
        {
            RenderSurface.StartToolArrow();
            this.UpdateToolbarState(false);
        }
        public void StartToolPan()
        {
            RenderSurface.StartToolPan();
            this.UpdateToolbarState(false);
        }

        public void StartToolWindow()
        {
            RenderSurface.StartToolWindow();
            this.UpdateToolbarState(false);
        }

        public void ShowPrintPreview(Control Parent)
        {
            frmPrintPreview InstPrintPreview = new frmPrintPreview();
            // The preview takes the control's size and PrintDocument. Any error while it is shown
            // is reported in a message box.
            InstPrintPreview.Size = Size;
            InstPrintPreview.Document = PrintDocument;
            try
            {
                InstPrintPreview.ShowDialog(Parent);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void SimplifySelectedPolylines()
        {
            this.RenderSurface.SimplifySelectedPolylines();
        }

        private void cmdGeometryTree_Click(object sender, EventArgs e)
        {
            // The tree is reloaded on every click. The popup keeps its width but takes the render
            // surface's height.
            this._popupGeometryTreeControl.LoadTree();
            this._popupGeometryTree.ResizeContents(new Size(this._popupGeometryTree.Width, this.RenderSurface.Height));
            this._popupGeometryTree.ShowAbove(this.cmdLayersPopup);
        }

        private void panelGeometryBrowser_SizeChanged(object sender, EventArgs e)
        {
        }
        private void surface_DistanceConstraintChanged(object sender, bool constrained, double constrainTo)
        {
            // Reflects a constraint set on the surface back into the toolbar; an unconstrained
            // state shows "0".
            this.cmdLockDistance.Checked = constrained;
            this.txtLockDistance.Text = constrained ? constrainTo.ToString() : "0";
        }

        private void surface_AngleConstraintChanged(object sender, bool constrained, double constrainTo)
        {
            this.cmdLockAngle.Checked = constrained;
            this.txtLockAngle.Text = constrained ? constrainTo.ToString() : "0";
        }

        public void ZoomSelection()
        {
            this.RenderSurface.ZoomSelection();
        }

        private void cmdGeometriesAlignMiddle_Click(object sender, EventArgs e)
        {
            this.RenderSurface.AlignSelectedGeometries(AlignmentModes.Middle);
            // Align commands pass true as the second argument, while the move-to-front and
            // move-to-back commands pass false.
            this.RaiseGeometriesChanged("Align Middle", true);
            this.RefreshDrawing();
        }

        private void cmdGeometriesAlignLeft_Click(object sender, EventArgs e)
        {
            this.RenderSurface.AlignSelectedGeometries(AlignmentModes.Left);
            this.RaiseGeometriesChanged("Align Left", true);
            this.RefreshDrawing();

        }

        private void cmdGeometriesAlignRight_Click(object sender, EventArgs e)
        {
            this.RenderSurface.AlignSelectedGeometries(AlignmentModes.Right);
            this.RaiseGeometriesChanged("Align Right", true);
            this.RefreshDrawing();
        }

        private void cmdGeometriesAlignTop_Click(object sender, EventArgs e)
        {
            this.RenderSurface.AlignSelectedGeometries(AlignmentModes.Top);
            this.RaiseGeometriesChanged("Align Top", true);
            this.RefreshDrawing();
        }

        private void cmdGeometriesAlignCenter_Click(object sender, EventArgs e)
        {
            this.RenderSurface.AlignSelectedGeometries(AlignmentModes.Center);
            this.RaiseGeometriesChanged("Align Center", true);
            this.RefreshDrawing();
        }

        private void cmdGeometriesAlignBottom_Click(object sender, EventArgs e)
        {
            this.RenderSurface.AlignSelectedGeometries(AlignmentModes.Bottom);
            this.RaiseGeometriesChanged("Align Bottom", true);
            this.RefreshDrawing();
        }

        private void editGeometriesOrder_Click(object sender, EventArgs e)
        {
            // Location is in the parent's client coordinates, so the parent, not the button,
            // converts the point to screen coordinates.
            Point tmpControlPoint = editGeometriesOrder.Location;
            tmpControlPoint.Y += editGeometriesOrder.Height; // Move the menu just under the control
            tmpControlPoint = editGeometriesOrder.Parent.PointToScreen(tmpControlPoint); // Convert to screen coords.
            menuOrdering.Show(tmpControlPoint, ToolStripDropDownDirection.AboveRight); // Show popup menu. Must show before it can be hidden
            menuOrdering.Hide(); // Hide to allow us to toggle the menu and not get a toggle reset
            menuOrdering.Show(tmpControlPoint, ToolStripDropDownDirection.AboveRight); // Show popup menu
        }

        private void editGeometriesTransform_Click(object sender, EventArgs e)
        {
            // Uses the same show, hide, show sequence as the ordering menu, here for the transform
            // menu.
            Point tmpControlPoint = editGeometriesTransform.Location;
            tmpControlPoint.Y += editGeometriesTransform.Height; // Move the menu just under the control
            tmpControlPoint = editGeometriesTransform.Parent.PointToScreen(tmpControlPoint); // Convert to screen coords.
            menuTransform.Show(tmpControlPoint, ToolStripDropDownDirection.AboveRight); // Show popup menu. Must show before it can be hidden
            menuTransform.Hide(); // Hide to allow us to toggle the menu and not get a toggle reset
            menuTransform.Show(tmpControlPoint, ToolStripDropDownDirection.AboveRight); // Show popup menu
        }

        private void editGeometriesAlign_Click(object sender, EventArgs e)
        {
            // Uses the same placement and double show as the ordering menu, here for the align
            // menu.
            Point tmpControlPoint = editGeometriesAlign.Location;
            tmpControlPoint.Y += editGeometriesAlign.Height; // Move the menu just under the control
            tmpControlPoint = editGeometriesAlign.Parent.PointToScreen(tmpControlPoint); // Convert to screen coords.
            menuAlign.Show(tmpControlPoint, ToolStripDropDownDirection.AboveRight); // Show popup menu. Must show before it can be hidden
            menuAlign.Hide(); // Hide to allow us to toggle the menu and not get a toggle reset
            menuAlign.Show(tmpControlPoint, ToolStripDropDownDirection.AboveRight); // Show popup menu
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
