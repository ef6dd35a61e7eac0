/*
 * Carries out the CAD control's commands on the geometries held in surface.Layers, such as
 * converting, closing, grouping, rotating, restyling and exporting them. After an edit it usually
 * calls RaiseGeometriesChanged with a caption and repaints with RefreshDrawing. UpdateToolbarState
 * reads the current selection, active tool and snap flags, and sets the toolbar buttons, style
 * pickers, construction fields and menu items to match; many handlers call it after they act.
 * Events from the inner surface and the layer list are passed on as this control's own events.
 * When a layer event has no subscriber, the control repaints itself instead. Sizes and positions
 * are shown in display units, which are world values divided by 25.4 in Imperial mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Services;
using SYTAREX.Services;

namespace MiraRa
{
	public partial class CADSurface : IFormatReadout, ILocalize
	{
		/// <summary>
		/// Replaces the first selected graphic, or each member of a selected group, with the
		/// esgLine objects its Lines() returns. Each new line takes the line style and reflective
		/// flag of the graphic it came from and is inserted into the layer that holds that graphic.
		/// In the group branch, the method returns before RaiseGeometriesChanged when
		/// grpNewSelection ends up empty.
		/// </summary>
		private void cmdGeometriesToLines_Click(System.Object sender, System.EventArgs e)
		{
			if (surface.Layers.FirstSelected is esgGroup) {
				esgGroup grpSelected = (esgGroup)surface.Layers.FirstSelected;
				esgGroup grpNewSelection = new esgGroup();
				// The lines go into the layer that holds the group.
				esgLayer layer = surface.Layers.GetGeometryLayer(grpSelected) ?? surface.Layers.CurrentLayer;
				int intIndex = 0;
				foreach (esgGraphic g in grpSelected._Graphics) {
					esgLine[] lines = g.Lines();
					if (lines != null) {
						// IndexOf is checked on the group's layer. A group member is not normally
						// in that layer, so the index is usually -1 and falls back to 0, which
						// puts the new lines at the front of the draw order.
						intIndex = layer.IndexOf(g);
						if (intIndex < 0)
							intIndex = 0;
						foreach (esgLine l in lines) {
							l.LineStyle = g.LineStyle;
							l.Reflective = g.Reflective;
							// Each line is inserted at the same index, so the lines end up in
							// reverse order there; lines A, B and C inserted at index 2 sit as C,
							// B, A at indexes 2, 3 and 4.
							layer.Insert(intIndex, l);
							grpNewSelection.AddRange(surface.Layers.Selection);
						}
						layer.Remove(g);
					}
				}
				// Once the member loop ends, the group is emptied and then taken out of its layer.
				grpSelected._Graphics.Clear();
				layer.Remove(grpSelected);
				if (grpNewSelection.Graphics.Count == 0)
					return;
			}
			else {
				esgGraphic gOld = surface.Layers.FirstSelected;
				// A null result means the graphic has no line form, and the command then does
				// nothing.
				esgLine[] glLines = gOld.Lines();
				if (glLines == null)
					return;
				// The lines go into the layer that holds the original. The index is held as a long
				// and cast back to int for Insert.
				esgLayer layer = surface.Layers.GetGeometryLayer(gOld) ?? surface.Layers.CurrentLayer;
				long intIndex = layer.IndexOf(gOld);

				if (intIndex < 0)
					intIndex = 0;

				foreach (esgLine l in glLines) {
					l.LineStyle = gOld.LineStyle;
					l.Reflective = gOld.Reflective;
					layer.Insert((int)intIndex, l);
				}

				// gOld is removed only after the inserts, so the index read before them stays
				// right. With gOld at index 3 and two lines, the lines land at 3 and 4, gOld moves
				// to 5, and removing it leaves the lines in its old place.
				layer.Remove(gOld);
			}

			RaiseGeometriesChanged("Convert to Lines", false);
		}

		private void mnuGeometriesSplitSegment_Click(System.Object sender, System.EventArgs e)
		{
			// The selected graphic must be an esgPolyline, because the hard cast throws otherwise.
			// The new vertex is placed at the world point of the last tool event.
			if (surface.Layers.SingleItemSelected) {
				((esgPolyline)surface.Layers.FirstSelected).InsertVertex(surface._LastToolEventArgs.World);
				RaiseGeometriesChanged("Add Point");
			}
		}

		private void mnuGeometriesPointTypeVertex_Click(System.Object sender, System.EventArgs e)
		{
			this.SetSelectedPointType(PointTypes.Vertex);
		}

		private void mnuGeometriesPointTypeArc_Click(System.Object sender, System.EventArgs e)
		{
			this.SetSelectedPointType(PointTypes.Arc);
		}

		/// <summary>
		/// Runs only when exactly one item is selected and a handle is selected; handle numbers
		/// start at 1, so 0 means none. The change is repainted but not reported through
		/// RaiseGeometriesChanged.
		/// </summary>
		private void SetSelectedPointType(PointTypes PointType)
		{
			if (surface.Layers.SingleItemSelected && objFirstSelected != null && intHandleSelected > 0) {
				if (objFirstSelected is esgPolyline) {
					((esgPolyline)objFirstSelected).SetHandleType(PointType, intHandleSelected);
					RefreshDrawing();
				}
			}
		}

		private void mnuGeometriesPolylineRemovePoint_Click(System.Object sender, System.EventArgs e)
		{
			if (surface.Layers.SingleItemSelected) {
				esgPolyline pline = (esgPolyline)surface.Layers.FirstSelected;
				// PointOnHandle returns a 1-based handle index, so subtracting 1 gives the index
				// in Points. A miss gives -1, and then nothing is removed.
				int intIndexRemoving = pline.PointOnHandle(surface._LastToolEventArgs.World, surface) - 1;
				if (intIndexRemoving < 0)
					return;
				if (pline is esgPolygon) {
					// A polygon keeps its last point equal to its first. When the first point is
					// removed, the new first point is copied over the last one. For example,
					// P0,P1,P2,P0 becomes P1,P2,P0 after RemoveAt(0), then P1,P2,P1.
					if (intIndexRemoving == 0) {
						pline.Points.RemoveAt(pline.PointOnHandle(surface._LastToolEventArgs.World, surface) - 1);
						pline.Points[pline.Points.Count - 1] = pline.FirstPoint;
					}
					else {
						pline.Points.RemoveAt(pline.PointOnHandle(surface._LastToolEventArgs.World, surface) - 1);
					}
				}
				else {
					pline.Points.RemoveAt(pline.PointOnHandle(surface._LastToolEventArgs.World, surface) - 1);
				}
				// Validate runs after each removal path, before the change is reported.
				pline.Validate();
				RaiseGeometriesChanged("Remove Point");
			}
		}

		/// <summary>
		/// Searches the layers in order for the first selected polyline, closes it, and swaps it
		/// for a new esgPolygon at the same index so the draw order is kept. The method returns
		/// after the first match. When nothing matches, it still repaints and raises the change.
		/// </summary>
		private void cmdGeometriesClosePolyline_Click(System.Object sender, System.EventArgs e)
		{
			if (surface.Layers.SingleItemSelected) {
				foreach (esgLayer l in surface.Layers) {
					for (int i = 0; i < l.Count; i++) {
						esgGraphic g = l[i];
						if (g.Selected && g is esgPolyline) {
							(g as esgPolyline).ClosePolygon();
							esgPolygon pg = new esgPolygon(g as esgPolyline);
							l.Remove(g);
							l.Insert(i, pg);
							pg.Selected = true;
							RefreshDrawing();
							RaiseGeometriesChanged("Close Polyline");
							return;
						}
					}
				}
			}
			RefreshDrawing();
			RaiseGeometriesChanged("Close Polyline");
		}

		/// <summary>
		/// Converts only the first selected IIsPolygon graphic found across the layers into the
		/// polygon that GetPolygon(1) returns. The new polygon takes the old graphic's index and
		/// selection. With no match, the drawing is still repainted and the change raised.
		/// </summary>
		private void cmdGeometriesToPolygon_Click(System.Object sender, System.EventArgs e)
		{
			foreach (esgLayer l in surface.Layers) {
				for (int i = 0; i < l.Count; i++) {
					esgGraphic g = l[i];
					if (g.Selected && g is IIsPolygon) {
						esgPolygon pg = (g as IIsPolygon).GetPolygon(1);
						l.Remove(g);
						l.Insert(i, pg);
						pg.Selected = true;
						RefreshDrawing();
						RaiseGeometriesChanged("Convert tp Polygon");
						return;
					}
				}
			}
			RefreshDrawing();
			RaiseGeometriesChanged("Convert tp Polygon");
		}

		private void cmdGeometriesFlipVertically_Click(System.Object sender, System.EventArgs e)
		{
			// Both flips act on the whole current selection inside the layers object.
			surface.Layers.FlipSelectedV();
			RaiseGeometriesChanged("Flip Vertically");
		}

		private void cmdGeometriesFlipHorizontally_Click(System.Object sender, System.EventArgs e)
		{
			surface.Layers.FlipSelectedH();
			RaiseGeometriesChanged("Flip Horizontally");
		}

		private void cmdGeometriesUnGroup_Click(System.Object sender, System.EventArgs e)
		{
			// Members go back into whichever layer holds the group, and the group is removed from
			// that layer.
			if (surface.Layers.FirstSelected is esgGroup) {
				// The layers are searched in order, and the first one containing the group is
				// taken as its parent. If no layer holds the group, nothing changes.
				esgGroup grpSelected = (esgGroup)surface.Layers.FirstSelected;
				esgLayer layParent = null;
				foreach (esgLayer l in surface.Layers) {
					if (l.Contains(grpSelected)) {
						layParent = l;
						break;
					}
				}
				if (layParent == null)
					return;

				// Members are appended at the end of the parent layer and marked selected, so they
				// stay selected once the group is gone.
				foreach (esgGraphic g in grpSelected._Graphics) {
					g.Selected = true;
					layParent.Add(g);
				}
				grpSelected._Graphics.Clear();
				layParent.Remove(grpSelected);
				RaiseGeometriesChanged("Un-Group");
			}
		}

		private void cmdGeometriesGroup_Click(System.Object sender, System.EventArgs e)
		{
			// The new group goes into the current layer whatever layers its members came from.
			// AddRange takes the selection before DeleteSelected takes those graphics out of the
			// layers. The group is marked selected only after that, and its members are then
			// unselected inside it.
			esgGroup g = new esgGroup();
			surface.Layers.CurrentLayer.Add(g);
			g.AddRange(surface.Layers.Selection);
			surface.Layers.DeleteSelected();
			g.Selected = true;
			g._Graphics.UnselectAll();
			RaiseGeometriesChanged("Group");
		}

		private void cmdGeometriesChangeImage_Click(System.Object sender, System.EventArgs e)
		{
			// esgImage2 is tested before esgImage, so an object that matches both takes the first
			// branch. The change is reported only when PickPicture returns true.
			if (surface.Layers.FirstSelected is esgImage2) {
				if (((esgImage2)surface.Layers.FirstSelected).PickPicture(this.RenderSurface)) {
					RaiseGeometriesChanged("Image Change", false);
					RefreshDrawing();
				}
			}
			else if (surface.Layers.FirstSelected is esgImage) {
				if (((esgImage)surface.Layers.FirstSelected).PickPicture()) {
					RaiseGeometriesChanged("Image Change", false);
					RefreshDrawing();
				}
			}
		}

		private void cmdPictureExport_Click(System.Object sender, System.EventArgs e)
		{
			try {
				Bitmap bmp = null;
				// Only an esgImage2 or esgImage selection can be exported; any other selection
				// returns before the dialog opens.
				if (surface.Layers.FirstSelected is esgImage2) {
					// The stored image is decoded as a Bitmap. Any failure, including the save,
					// is shown to the user in a message box.
					bmp = (Bitmap)((esgImage2)surface.Layers.FirstSelected).Image.Image;
				}
				else if (surface.Layers.FirstSelected is esgImage) {
					bmp = (Bitmap)((esgImage)surface.Layers.FirstSelected).Image.Image;
				}
				else {
					return;
				}
				using (SaveFileDialog dlg = new SaveFileDialog()) {
					dlg.Title = "Save Image As";
					dlg.Filter = "JPEG (*.jpg)|*.jpg|GIF (*.gif)|*.gif|BMP (*.bmp)|*.bmp|PNG (*.png)|*.png";

					// Cancel leaves without saving.
					if (dlg.ShowDialog() == DialogResult.Cancel)
						return;

					// The image format is chosen from the file name alone, not from the filter
					// index picked in the dialog.
					System.Drawing.Imaging.ImageFormat imgFormat = RenderSurface.GetImageFormat(dlg.FileName);
					bmp.Save(dlg.FileName, imgFormat);
				}
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, "Export Picture", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Raises SelectionsChanged with null event args, then brings the toolbar in line with the
		/// new selection.
		/// </summary>
		public void SelectionChanged()
		{
			if (SelectionsChanged != null)
				SelectionsChanged(this, null);

			UpdateToolbarState();
		}

		private void RenderBox_Load(System.Object sender, System.EventArgs e)
		{
			// Construction values are pushed and the surface is docked before localization. Any
			// localization error is swallowed, so loading goes on in the default text.
			ConstructionValuesChanged();
			surface.Dock = DockStyle.Fill;

			//Localize
			try {
				sytarexLocalization loc = new sytarexLocalization();
				// The locale file sits beside the executable. The locale name comes from the
				// stored "Locale" setting, which defaults to "English".
				loc.LoadLocale(Application.StartupPath + "\\ZenroTix.xmloc", sytarexRegistry.AppSetting.Load("Locale", "English"));
				loc.LocalizeControls(this, toolTips);
				loc.LocalizeComponents(components);
				// Under Mono a ContextMenuStrip built with a container is not added to it, so the
				// menus are localized one by one; the align, transform, order and material menus
				// come with the geometry menu's items that hold them.
				foreach (ContextMenuStrip menu in new ContextMenuStrip[] { menuCommands, menuGeometries, menuTextScale, menuInteractiveTools, menuDimension, menuSnapSettings })
					loc.LocalizeControls(menu, toolTips);
			}
			catch (Exception) {
			}

			// Printed pages default to landscape.
			PrintDocument.PrinterSettings.DefaultPageSettings.Landscape = true;
		}

		private void surface_Click(System.Object sender, System.EventArgs e)
		{
			this.Focus();
		}

		public void Clear()
		{
			surface.Clear();
			UpdateToolbarState();
		}

		public void RefreshDrawing()
		{
			surface.Invalidate();
		}

		public void StartDefaultTool()
		{
			surface.StartDefaultTool();
			UpdateToolbarState();
		}

		private void lockSize_Changed(object sender, EventArgs e)
		{
			UpdateToolbarState();
		}

		private void PrintDocument_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Printing draws on a separate surface from BackgroundRender, not the on-screen one.
			// That surface is sized to the page margins, given the same Extents, and has its
			// aspect ratio fixed, so the page shows the same world area as the screen.
			RenderSurface surPrint = BackgroundRender();
			e.PageSettings.Color = true;
			surPrint.Width = e.MarginBounds.Width;
			surPrint.Height = e.MarginBounds.Height;
			surPrint.Extents = Extents;
			surPrint.FixAspectRatio();
			surPrint.Render(e.Graphics, false, true);
			// Rulers are printed only when they are shown on screen.
			if (surface._blnShowRulers) {
				surPrint.PaintRulers(e.Graphics, esgPoint.EmptyPoint);
			}
		}

		private void PrintDocument_QueryPageSettings(object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e)
		{
		}

		internal void SetCursor(Cursor theCursor)
		{
			surface.Cursor = theCursor;
		}

		private void Inspector_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Dynamic geometries among the inspected objects are recomputed before the change is
			// reported. The caption is built as "Label (Value)", for example "Width (12)".
			foreach (object o in geometryProperties.SelectedObjects) {
				if (o is IDynamicGeometry) {
					((IDynamicGeometry)o).UpdateDynamics(surface);
				}
			}

			RaiseGeometriesChanged(string.Format("{0} ({1})", e.ChangedItem.Label, e.ChangedItem.Value));
			UpdateToolbarState();
			RefreshDrawing();
			geometryProperties.Refresh();
		}


		public void UpdateDynamicGeometries()
		{
			surface.UpdateDynamicGeometries();
		}

		/// <summary>
		/// Removes geometries that duplicate an earlier one in the same layer; graphics in
		/// different layers are never compared. For each index i, j walks down from the end to i+1,
		/// so removing l[j] never shifts an index still to be checked. With Silent set, the change
		/// event, repaint and message box are skipped.
		/// </summary>
		public void DeleteDuplicateGeometries(esgLayers Layers, bool Silent = false)
		{
			int i = 0;
			int j = 0;
			int intDeleted = 0;
			esgLayer l = null;
			foreach (esgLayer tmpLoopVar_l in Layers) {
				l = tmpLoopVar_l;
				i = 0;
				while (i < l.Count) {
					if (ProgressChanged != null)
						ProgressChanged(100 / l.Count * i);
					for (j = l.Count - 1; j >= i + 1; j--) {
						if (l[j].IsGeometryDuplicate(l[i])) {
							l.RemoveAt(j);
							intDeleted += 1;
						}
					}
					i += 1;
				}
			}
			if (!Silent) {
				RaiseGeometriesChanged("Removed Duplicate Geometries");
				RefreshDrawing();
				SelectionChanged();
				MessageBox.Show(string.Format("Removed {0} duplicate gemoetries.", intDeleted), "Delete Duplicate Geometries", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		public void RotateSelected90Clockwise()
		{
			// Every rotation pivots on the point of the selection's bounding region chosen by
			// alignSelected.Alignment, so the same alignment control sets the pivot for all rotate
			// commands.
			esgRegion lrgn = surface.Layers.SelectionRegion;
			esgPoint ptOrigin = lrgn.GetLocation(alignSelected.Alignment);
			foreach (esgGraphic g in surface.Layers.Selection) {
				g.Rotate(ptOrigin, 90, ArcDirections.Clockwise);
			}
			RaiseGeometriesChanged("Rotate Geometries Clockwise");
			RefreshDrawing();
			SelectionChanged();
		}

		public void RotateSelected90CounterClockwise()
		{
			esgRegion lrgn = surface.Layers.SelectionRegion;
			esgPoint ptOrigin = lrgn.GetLocation(alignSelected.Alignment);
			foreach (esgGraphic g in surface.Layers.Selection) {
				g.Rotate(ptOrigin, 90, ArcDirections.CounterClockwise);
			}
			RaiseGeometriesChanged("Rotate Geometries Counter-clockwise");
			RefreshDrawing();
			SelectionChanged();
		}

		public void RotateSelected180()
		{
			esgRegion lrgn = surface.Layers.SelectionRegion;
			esgPoint ptOrigin = lrgn.GetLocation(alignSelected.Alignment);
			foreach (esgGraphic g in surface.Layers.Selection) {
				// A half turn ends in the same place either way, so the direction here does not
				// change the result.
				g.Rotate(ptOrigin, 180, ArcDirections.Clockwise);
			}
			RaiseGeometriesChanged("Rotate 180 Degrees");
			RefreshDrawing();
			SelectionChanged();
		}

		private void cmdGeometriesRotateClockwise_Click(object sender, EventArgs e)
		{
			RotateSelected90Clockwise();
		}

		private void cmdGeometriesRotateCounterClockwise_Click(object sender, EventArgs e)
		{
			RotateSelected90CounterClockwise();
		}

		private void cmdGeometriesRotate180_Click(object sender, EventArgs e)
		{
			RotateSelected180();
		}

		private void cmdSnapSettings_Click(object sender, EventArgs e)
		{
			// LoadSettings runs before each show, so the popup always shows the current values.
			// The cmd handlers open the popup above their button, and the mnu handlers open it at
			// the mouse position.
			_popupSnapSettingsControl.LoadSettings();
			_popupSnapSettings.ShowAbove(cmdSnapSettings);
		}

		private void cmdDisplaySettings_Click(System.Object sender, System.EventArgs e)
		{
			_popupDisplaySettingsControl.LoadSettings();
			_popupDisplaySettings.ShowAbove(cmdDisplaySettings);
		}

		private void mnuDisplaySettings_Click(System.Object sender, System.EventArgs e)
		{
			_popupDisplaySettingsControl.LoadSettings();
			_popupDisplaySettings.Show(surface, Control.MousePosition);
		}

		private void mnuSnapSettings_Click(System.Object sender, System.EventArgs e)
		{
			_popupSnapSettingsControl.LoadSettings();
			_popupSnapSettings.Show(surface, Control.MousePosition);
		}

		private void cmdSelectAll_Click(System.Object sender, System.EventArgs e)
		{
			SelectAll();
		}

		public void SelectAll()
		{
			surface.SelectAll();
			UpdateToolbarState();
		}

		private void cmdAddGeometry_Click(object sender, EventArgs e)
		{
			_popupAddGeometry.ShowAbove(cmdAddGeometry);
		}

		internal void ClosePopupAddGeometry()
		{
			_popupAddGeometry.Close();
		}

		/// <summary>
		/// Rotates the selection clockwise by the given angle around the alignment pivot, then
		/// hands focus back to the surface.
		/// </summary>
		private void cmdRotateSelected_AngleChanged(float Angle)
		{
			//Rotates selected
			esgRegion lrgn = surface.Layers.SelectionRegion;
			esgPoint ptOrigin = lrgn.GetLocation(alignSelected.Alignment);
			foreach (esgGraphic g in surface.Layers.Selection) {
				g.Rotate(ptOrigin, Angle, ArcDirections.Clockwise);
			}
			surface.Focus();
			RaiseGeometriesChanged("Rotate");
			RefreshDrawing();
			SelectionChanged();
		}

		private void mnuGeometriesResetGeometry_Click(object sender, EventArgs e)
		{
			bool blnChanged = false;
			// Only graphics that implement IGeometryReset are reset. The change is reported only
			// if at least one of them was found.
			foreach (esgGraphic g in surface.Layers.Selection) {
				if (g is IGeometryReset) {
					blnChanged = true;
					((IGeometryReset)g).Reset();
				}
			}
			if (blnChanged) {
				RaiseGeometriesChanged("Reset Geometry");
				RefreshDrawing();
				SelectionChanged();
			}
		}

		private void drawPieceCircleGeometry_Click(object sender, EventArgs e)
		{
			surface.DrawPieceCircle();
		}

		private void drawCircleGeometry_Click(object sender, EventArgs e)
		{
			surface.DrawCircle();
		}

		private void cmdToolInteractiveRotate_Click(System.Object sender, System.EventArgs e)
		{
			// The interactive tools are started with an empty second argument.
			RenderSurface.StartTool(new esgToolRotate(), "");
		}

		private void cmdToolInteractiveMove_Click(System.Object sender, System.EventArgs e)
		{
			RenderSurface.StartTool(new esgToolMove(), "");
		}

		private void cmdToolEditTrim_Click(System.Object sender, System.EventArgs e)
		{
			RenderSurface.StartTool(new esgToolTrim(), "");
		}

		/// <summary>
		/// Each layer-list event here is passed on as this control's matching event. When nothing
		/// subscribes, the control repaints itself instead, so the drawing still reflects the layer
		/// change.
		/// </summary>
		private void lstLayers_LayerVisibilityChanged(object sender, System.EventArgs e)
		{
			if (LayerVisibilityChanged != null) {
				LayerVisibilityChanged(this, null);
			}
			else {
				RefreshDrawing();
			}
		}

		private void lstLayers_LayerVisibilityDeleted(object sender, System.EventArgs e)
		{
			if (LayerVisibilityDeleted != null) {
				LayerVisibilityDeleted(this, null);
			}
			else {
				RefreshDrawing();
			}
		}

		private void lstLayers_LayerAdded(object sender, System.EventArgs e)
		{
			if (LayerAdded != null) {
				LayerAdded(this, null);
			}
			else {
				RefreshDrawing();
			}
		}

		private void lstLayers_LayerDeleted(object sender, System.EventArgs e)
		{
			if (LayerDeleted != null) {
				LayerDeleted(this, null);
			}
			else {
				RefreshDrawing();
			}
		}

		private void lstLayers_LayerEdited(object sender, System.EventArgs e)
		{
			if (LayerEdited != null) {
				LayerEdited(this, null);
			}
			else {
				RefreshDrawing();
			}
		}

		private void cmdLayersPopup_Click(object sender, EventArgs e)
		{
			// The popup gets the current GeometryLayers each time it opens.
			_popupLayersControl.Layers = GeometryLayers;
			_popupLayerSettings.ShowAbove(cmdLayersPopup);
		}

		private void menuMaterial_Opening(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Needs a selected graphic, since its velocities are read without a null check. A long
			// and a shear velocity of both zero means the graphic uses the part's material, so the
			// material editor is disabled.
			esgGraphic g = surface.Layers.FirstSelected;
			material.LoadGeometry(g);
			bool blnSameAsPart = g.VelocityLong == 0 && g.VelocityShear == 0;
			mnuMaterialSameAsPart.Checked = blnSameAsPart;
			toolStripSeparatorMaterial.Visible = !blnSameAsPart;
			material.Enabled = !blnSameAsPart;

			// The material list is built only once, on the first opening, from the embedded
			// Material XML. Each MATERIAL element gives an item named by its _Name attribute, and
			// the element itself is stored in Tag for the click handler.
			if (mnuMaterialList.DropDownItems.Count == 0) {
				System.Xml.XmlDocument xmlDocument1 = new System.Xml.XmlDocument();
				xmlDocument1.LoadXml(Properties.Resources.Material);
				foreach (System.Xml.XmlElement item in xmlDocument1.SelectNodes("//MATERIAL")) {
					System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem(item.GetAttribute("_Name"));
					toolStripMenuItem1.Tag = item;
					toolStripMenuItem1.Click += new System.EventHandler(material.OnMaterialClicked);
					mnuMaterialList.DropDownItems.Add(toolStripMenuItem1);
				}
			}
		}

		private void menuMaterial_Closing(object sender, System.Windows.Forms.ToolStripDropDownClosingEventArgs e)
		{
			// Values in the editor are written back here only when the menu closes because the
			// application lost focus. Other close reasons do not call UpdateGeometry from this
			// handler.
			if (e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange) {
				material.UpdateGeometry();
			}
		}

		private void mnuMaterialSameAsPart_Click(System.Object sender, System.EventArgs e)
		{
			// Writes the zero velocity pair, which the opening handler reads as "same as part",
			// and then commits it to the geometry.
			material.txtVelocityLong.Text = "0";
			material.txtVelocityShear.Text = "0";
			material.txtName.Text = "(piece)";
			material.UpdateGeometry();
			RaiseGeometriesChanged("Material Properties", true);
		}

		private void RenderBox_Enter(object sender, EventArgs e)
		{
			UpdateToolbarState();
		}

		private void surface_GeometriesChanged(object sender, string Caption, bool GeometryChanged)
		{
			// The construction fields are updated before the event is passed on, and the toolbar
			// is updated after it.
			UpdateSelectedConstructionHelper();
			if ((GeometriesChanged != null))
				GeometriesChanged(sender, Caption, GeometryChanged);

			UpdateToolbarState();
		}

		private void surface_SelectionsChanged(object sender, System.EventArgs e)
		{
		}

		private void surface_Prompt(string Message)
		{
			if ((Prompt != null))
				Prompt(Message);
		}

		private void surface_ToolChanged(object sender, EventArgs e)
		{
			if ((ToolChanged != null))
				ToolChanged(sender, e);

			UpdateToolbarState();
		}

		private void surface_PositionChanged(string Message)
		{
			if ((PositionChanged != null))
				PositionChanged(Message);
		}

		private void surface_SelectionChanged(object Sender)
		{
			//Handle esgRenderSurface.SelectionChanged
			SelectionChanged();
		}

		public esgTool ActiveTool {
			get { return surface.ActiveTool; }
		}

		/// <summary>
		/// Brings every toolbar, picker, field and menu item in line with the current selection,
		/// tool and lock state. Layout is suspended for the whole pass and resumed at the end.
		/// UpdateReadouts also reloads the distance-lock readout from RenderSurface.
		/// </summary>
		public void UpdateToolbarState(bool UpdateReadouts = false)
		{
			this.SuspendLayout();
			esgLayers lays = surface.Layers;
			bool geometryselected = false;
			bool blnFillableSelected = false;
			bool blnTextSelected = false;
			esgGraphic g = null;
			esgGraphic gText = null;
			esgGraphic gSelected = null;

			//Toolbar
			cmdSnapOrtho.Checked = surface._blnSnapOrtho;
			cmdSnapGrid.Checked = surface._blnSnapGrid;
			cmdSnapMidpoint.Checked = surface._blnSnapMidPoint;
			cmdSnapNearest.Checked = surface._blnSnapNearest;
			cmdSnapPoint.Checked = surface._blnSnapPoint;
			cmdSnapAlign.Checked = surface._blnSnapAlignment;
			cmdShowGeometryBrowser.Checked = panelGeometryBrowser.Visible;
			cmdShowCLI.Checked = promptCLI.Visible;
			if (UpdateReadouts) {
				txtLockDistance.Text = RenderSurface._dblConstrainDistanceTo.ToString();
				cmdLockDistance.Checked = RenderSurface._blnConstrainDistance;
			}


			int intSelectionCount = 0;
			System.Collections.IEnumerable grSelection = lays.Selection;
			if ((lays == null)) {
				ClearGraphic();
			}
			else {
				intSelectionCount = lays.CountSelected;
				//Prompt
				if (intSelectionCount == 0) {
					//No geometries selected.
					if ((ActiveTool.GetType().Name == "esgToolArrow" || (ActiveTool.GetType().Name != "esgToolArrow" && ActiveTool.Complete))) {
						RaisePrompt(string.Empty);
					}
				}
				else if (intSelectionCount == 1) {
					//1 geometry selected.
					RaisePrompt("1 geometry selected.");
				}
				else {
					RaisePrompt(string.Format("{0} geometries selected.", intSelectionCount));
				}

				gSelected = lays.FirstSelected;
				// The callout ID box is usable only when the first selected graphic carries a
				// dimension caption.
				if (gSelected is IDimensionCaption) {
					txtCalloutID.Text = (gSelected as IDimensionCaption).LegendID;
					txtCalloutID.Enabled = true;
				}
				else {
					txtCalloutID.Text = "";
					txtCalloutID.Enabled = false;
				}

				if (intSelectionCount == 1) {
					SelectGraphic(gSelected);
				}
				else if (intSelectionCount > 1) {
					SelectGraphic(lays.Selection);
				}
				else {
					ClearGraphic();
				}

				if (intSelectionCount > 0) {
					geometryselected = true;

					//Get color for the fillable and first selected graphic
					foreach (esgGraphic graphic in grSelection) {
						if (graphic is IGeometryFill) {
							blnFillableSelected = true;
							if (g != null)
								break;
							g = graphic;
							break;
						}
					}

					foreach (esgGraphic graphic in grSelection) {
						if (graphic is IGeometryText) {
							blnTextSelected = true;
							if (gText != null)
								break;
							gText = graphic;
							break;
						}
					}
				}
			}

			//Enable fill setting
			fillColor.Enabled = blnFillableSelected;
			if (blnFillableSelected) {
				// A null FillStyle shows as Color.Empty. Otherwise the fill is read as a
				// SolidBrush, the kind fillColor_Changed creates.
				if (g.FillStyle == null) {
					fillColor.Color = Color.Empty;
				}
				else {
					SolidBrush brs = (SolidBrush)g.FillStyle;
					fillColor.Color = brs.Color;
				}
			}

			//Enable Text setting
			textColor.Enabled = blnTextSelected;
			textSize.Enabled = blnTextSelected;
			if (blnTextSelected) {
				textColor.Color = GetTextColor(gText);
				// The text scale is shown as an integer font scale. textSize_Changed divides by
				// the same factor to turn it back.
				textSize.FontScale = (int)Math.Round(GetTextScale(gText) * TEXT_SCALE_FACTOR);
			}

			// Enable line settings
			lineColor.Enabled = geometryselected;
			lineStyle.Enabled = geometryselected;
			lineWeight.Enabled = geometryselected;
			lineCapStart.Enabled = geometryselected;
			lineCapEnd.Enabled = geometryselected;
			if (geometryselected) {
				if (lays.FirstSelected != null) {
					// Line pickers show the first selected graphic's pen only when it has one;
					// otherwise they keep their previous values.
					if ((lays.FirstSelected.LineStyle != null)) {
						esgGraphic gFirst = lays.FirstSelected;
						lineColor.Color = gFirst.LineStyle.Color;
						lineWeight.LineWeight = gFirst.LineStyle.Width;
						lineStyle.LineStyle = gFirst.LineStyle.DashStyle;
						lineCapStart.LineCapStyle = gFirst.LineStyle.StartCap;
						lineCapEnd.LineCapStyle = gFirst.LineStyle.EndCap;
					}
				}
			}

			cmdToolArrow.Checked = (ActiveTool is esgToolArrow);

			cmdToolInteractiveMove.Enabled = intSelectionCount > 0;
			cmdToolInteractiveRotate.Enabled = intSelectionCount > 0;
			txtHeight.Enabled = !lockSize.Checked;

			//Construction
			alignSelected.Enabled = geometryselected;
			txtLocationX.Enabled = geometryselected;
			txtLocationY.Enabled = geometryselected;
			txtWidth.Enabled = geometryselected;
			txtHeight.Enabled = geometryselected;
			lockSize.Enabled = geometryselected;
			if (!geometryselected) {
				surface.ptMarkerAlignment.Invalidate();
				txtWidth.Text = "";
				txtHeight.Text = "";
				txtLocationX.Text = "";
				txtLocationY.Text = "";
			}
			else {
				UpdateSelectedConstructionHelper();
			}

			//Menu
			editGeometriesClone.Enabled = intSelectionCount > 0;
			editGeometriesDelete.Enabled = intSelectionCount > 0;
			editGeometriesCut.Enabled = intSelectionCount > 0;
			editGeometriesCopy.Enabled = intSelectionCount > 0;
			editGeometriesPaste.Enabled = PasteEnabled;
			editGeometriesTransform.Enabled = intSelectionCount > 0;
			// Align and Group need at least two selected graphics; the other edit commands need
			// one.
			editGeometriesAlign.Enabled = intSelectionCount > 1;
			editGeometriesOrder.Enabled = intSelectionCount > 0;
			editGeometriesGroup.Enabled = intSelectionCount > 1;
			editGeometriesUnGroup.Enabled = intSelectionCount > 0;
			cmdGeometriesToPolygon.Visible = false;

			if (surface.Layers != null) {
				// The loop stops at the first graphic that is not a group, which turns Un-Group
				// off. cmdGeometriesToPolygon becomes visible only if an IIsPolygon graphic is met
				// at or before that point.
				foreach (esgGraphic g_tmp in surface.Layers.Selection) {
					if (g_tmp is IIsPolygon)
						cmdGeometriesToPolygon.Visible = true;
					if (!(g_tmp is esgGroup)) {
						editGeometriesUnGroup.Enabled = false;
						break;
					}
				}
			}

			//Lock Mode?
			panelEdit.Enabled = !_layerLocked;
			panelGeometry.Enabled = !_layerLocked;
			panelStyle.Enabled = !_layerLocked;
			panelAids.Enabled = !_layerLocked;
			this.ResumeLayout();
		}


		private void UpdateSelectedConstructionHelper()
		{
			// The old marker area is repainted first. With no selection, the fields keep their
			// text and the marker is not moved.
			surface.ptMarkerAlignment.Invalidate();
			if (!surface.Layers.ItemSelected)
				return;
			esgRegion lrgnSelection = surface.Layers.SelectionRegion;
			esgPoint ptAlign = lrgnSelection.GetLocation(alignSelected.Alignment);
			surface.ptMarkerAlignment = ptAlign;
			// Shown values use the "0.##" format. In Imperial mode a world width of 50.8 shows as
			// "2", and in other modes 3.14159 shows as "3.14".
			txtLocationX.Text = DisplayValue(ptAlign.X).ToString("0.##");
			txtLocationY.Text = DisplayValue(ptAlign.Y).ToString("0.##");
			txtWidth.Text = DisplayValue(lrgnSelection.Width).ToString("0.##");
			txtHeight.Text = DisplayValue(lrgnSelection.Height).ToString("0.##");
		}


		/// <summary>
		/// The inverse of WorldValue. In Imperial mode a world value of 50.8 gives 2, and any other
		/// mode returns the value unchanged.
		/// </summary>
		private double DisplayValue(double WorldValue)
		{
			if (surface._ScaleMode == ScaleUnits.Imperial) {
				return WorldValue / 25.4;
			}
			else {
				return WorldValue;
			}
		}

		private double WorldValue(double DisplayValue)
		{
			if (surface._ScaleMode == ScaleUnits.Imperial) {
				return DisplayValue * 25.4;
			}
			else {
				return DisplayValue;
			}
		}

		private Color GetTextColor(esgGraphic graphic)
		{
			// A graphic without text gives Color.Empty here and 0 from GetTextScale.
			if (graphic is IGeometryText) {
				return ((IGeometryText)graphic).TextColor;
			}
			return Color.Empty;
		}

		private float GetTextScale(esgGraphic graphic)
		{
			if (graphic is IGeometryText) {
				return ((IGeometryText)graphic).TextScale;
			}
			return 0;
		}

		// Color Editing

		private void lineColor_Changed(System.Object sender, System.EventArgs e)
		{
			// The new value is applied to each selected graphic in turn. An exception from one
			// graphic is swallowed so the rest still change. The line and fill handlers below
			// follow the same pattern.
			foreach (esgGraphic g in surface.Layers.Selection) {
				try {
					g.LineColor = lineColor.Color;
				}
				catch (Exception) {
				}
			}
			RaiseGeometriesChanged("Edit Line Color", false);
			RefreshDrawing();
		}

		private void lineWeight_Changed(System.Object sender, System.EventArgs e)
		{
			foreach (esgGraphic g in surface.Layers.Selection) {
				try {
					g.LineWidth = lineWeight.LineWeight;
				}
				catch (Exception) {
				}
			}
			RaiseGeometriesChanged("Edit Weight", false);
			RefreshDrawing();
		}

		private void lineStyle_Changed(System.Object sender, System.EventArgs e)
		{
			foreach (esgGraphic g in surface.Layers.Selection) {
				try {
					g.LineDashStyle = lineStyle.LineStyle;
				}
				catch (Exception) {
				}
			}
			RaiseGeometriesChanged("Edit Weight", false);
			RefreshDrawing();
		}

		private void lineCapStart_Changed(System.Object sender, System.EventArgs e)
		{
			foreach (esgGraphic g in surface.Layers.Selection) {
				try {
					g.LineStartCap = lineCapStart.LineCapStyle;
				}
				catch (Exception) {
				}
			}
			RaiseGeometriesChanged("Edit Cap Start", false);
			RefreshDrawing();
		}

		private void lineCapEnd_Changed(System.Object sender, System.EventArgs e)
		{
			foreach (esgGraphic g in surface.Layers.Selection) {
				try {
					g.LineEndCap = lineCapEnd.LineCapStyle;
				}
				catch (Exception) {
				}
			}
			RaiseGeometriesChanged("Edit Weight", false);
			RefreshDrawing();
		}

		private void fillColor_Changed(System.Object sender, System.EventArgs e)
		{
			foreach (esgGraphic g in surface.Layers.Selection) {
				try {
					// Choosing Color.Empty clears the fill. Any other color gets a new SolidBrush,
					// which matches what UpdateToolbarState reads back.
					if (fillColor.Color == Color.Empty) {
						g.FillStyle = null;
					}
					else {
						g.FillStyle = new SolidBrush(fillColor.Color);
					}
				}
				catch (Exception) {
				}
			}
			RaiseGeometriesChanged("Edit Fill", false);
			RefreshDrawing();
		}

		private void textColor_Changed(System.Object sender, System.EventArgs e)
		{
			foreach (esgGraphic g in surface.Layers.Selection) {
				try {
					// Graphics without text are skipped, so a mixed selection changes only its
					// text items.
					if (g is IGeometryText) {
						((IGeometryText)g).TextColor = textColor.Color;
					}
				}
				catch (Exception) {
				}
			}
			RaiseGeometriesChanged("Edit Text Color", false);
			RefreshDrawing();
		}

		private void textSize_Changed(System.Object sender, System.EventArgs e)
		{
			foreach (esgGraphic g in surface.Layers.Selection) {
				try {
					if (g is IGeometryText) {
						((IGeometryText)g).TextScale = textSize.FontScale / TEXT_SCALE_FACTOR;
					}
				}
				catch (Exception) {
				}
			}
			RaiseGeometriesChanged("Edit Text Size", false);
			RefreshDrawing();
		}

		private void drawPieceLine_Click(System.Object sender, System.EventArgs e)
		{
			// These start the matching drawing mode on the surface. The line and arc commands then
			// refresh the toolbar; the polyline command does not.
			surface.DrawPieceLine();
			UpdateToolbarState();
		}

		private void drawPieceArc_Click(System.Object sender, System.EventArgs e)
		{
			surface.DrawPieceArc();
			UpdateToolbarState();
		}

		private void drawPiecePolyline_Click(System.Object sender, System.EventArgs e)
		{
			surface.DrawPiecePolyline();
		}
	}
}
