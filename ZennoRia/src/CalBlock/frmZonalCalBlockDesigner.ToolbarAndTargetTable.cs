/*
 * Runs the toolbar buttons and the target grid of the zonal calibration block designer, working on
 * the shared _calBlock and the current Document. Most handlers change the block (its details, its
 * manual and auto target lists, or its contents loaded from a file) and then call Generate(false)
 * to rebuild the designer. Grid edits pass through dgvTargets_CellValidating before WinForms
 * commits them to the bound ZoneTarget. dgvTargets_CellValueChanged then rebuilds both target
 * lists around a clone of the edited target. UpdateTableEditability locks or unlocks cells row by
 * row from each target's type and the block's AutoGenerate and AutoPositioning flags.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZennoRia.CalBlock;
using static ZennoRia.Controller;
using ZennoRia.PA;
using ZennoRia.UTObjects;
using MiraRa;
using SYTAREX.UI.DataGridView;
using Microsoft.Win32;
using ZennoRia.Modules.CalBlock;
using ZennoRia.Modules.CalBlock.Auto;
using ZennoRia;

#endregion Using Directives

namespace ZennoRia.CalBlock
{
    public partial class frmZonalCalBlockDesigner : Form
    {
        #region Event Handlers

        private void cmdFileReport_Click(object sender, EventArgs e)
        {
            // The report reads these Details strings, so they are written before it is built. Inch
            // values are the millimetre values divided by 25.4, so a thickness of 50.8 mm gives
            // "2.000". The diameter comes from the subject piece's OD, not from the block.
            _calBlock.Details["_ThicknessMM"] = _calBlock.Thickness.ToString("0.00");
            _calBlock.Details["_ThicknessInch"] = (_calBlock.Thickness / 25.4).ToString("0.000");
            _calBlock.Details["_DiameterMM"] = Document.SubjectPiece.OD.ToString("0.00");
            _calBlock.Details["_DiameterInch"] = (Document.SubjectPiece.OD / 25.4).ToString("0.000");

            ZonalCalBlockReport report = new ZonalCalBlockReport(_calBlock);

            PrintDocument printDocument = new PrintDocument();
            // The report object does all the page drawing through these two handlers, and the
            // PrintDocument supplies only the page settings.
            printDocument.BeginPrint += new PrintEventHandler(report.printDocument_BeginPrint);
            printDocument.PrintPage += new PrintPageEventHandler(report.PrintDocument_PrintPage);

            printDocument.DefaultPageSettings.Landscape = true;
            // PrintDocument margins are in hundredths of an inch, so 25 is a quarter inch on each
            // side. Because OriginAtMargins is set, drawing coordinates start at the top-left
            // margin corner rather than at the paper edge.
            printDocument.DefaultPageSettings.Margins.Top = 25;
            printDocument.DefaultPageSettings.Margins.Bottom = 25;
            printDocument.DefaultPageSettings.Margins.Left = 25;
            printDocument.DefaultPageSettings.Margins.Right = 25;

            printDocument.OriginAtMargins = true;
            // Mono's preview draws each page on an image of the paper as it stands (portrait), whatever Landscape says.
            printDocument.QueryPageSettings += (s, a) => { if (printDocument.PrintController.IsPreview) MiraRa.Printing.PrintPreviewDialog.TurnLandscapePaper(a.PageSettings); };

            // Any exception from the preview is shown in a message box and not rethrown, so
            // Generate(false) below still runs after a failed preview.
            try
            {
                MiraRa.Printing.PrintPreviewDialog preview = new MiraRa.Printing.PrintPreviewDialog();
                preview.Document = printDocument;
                // The preview opens at the same size as the designer window.
                preview.Size = this.Size;
                preview.ShowDialog(this.Parent);
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }

            Generate(false);
        }

        private void cmdAddDrawingSet_Click(object sender, EventArgs e)
        {
            // One surface renders both views in turn. The side view's Layers.Clone() is given to
            // its drawing before prSurface.Clear() runs, and the surface is then reused for the
            // top view.
            RenderSurface prSurface = new RenderSurface();


            esgLayer layer1 = new esgLayer("System");
            prSurface.Layers.Add(layer1);

            if (_calBlock.ShowWeld)
            {
                // Reflective is set false on the clone, not on the subject piece's own weld
                // polygon.
                esgCompositPolygon polyWeld = (esgCompositPolygon)Document.SubjectPiece.WeldGeometry.Clone();
                polyWeld.Reflective = false;
                layer1.Add(polyWeld);
            }

            if (_calBlock.ShowHAZ)
                Document.SubjectPiece.RenderHAZToLayer(layer1, false, true);

            _calBlock.RenderSide(prSurface, true, true, false, false, true, true, true, true, true, true, true);

            // The dash-dot-dot line spans from 1 to -Thickness-1, so it runs one unit past both
            // faces; a thickness of 20 gives 1 to -21.
            esgLine line = new esgLine(0, 1, 0, -Document.SubjectPiece.Thickness - 1);
            line.LineDashStyle = DashStyle.DashDotDot;
            prSurface.CurrentLayer.Add(line);
            // Zooms so that everything rendered fits before the layers are taken.
            prSurface.ZoomFit(FitAlignment.Both, 0, true, true);

            Drawing d = Document.DrawingSet.NewDrawing(
            "Calibration Block - Side",
            "Side-view of zonal calibration block.",
            true, false, false, false, "");

            // When NewDrawing returns null, the side drawing is skipped, but the top view below is
            // still rendered and offered as its own drawing.
            if (d != null)
            {
                d.Layers = prSurface.Layers.Clone();
                Controller.ActivateDrawing(d);
            }

            prSurface.Clear();
            _calBlock.RenderTop(prSurface, false, true);
            

            prSurface.ZoomFit(FitAlignment.Both, 0, true, true);

            Drawing d2 = Document.DrawingSet.NewDrawing(
            "Calibration Block - Top",
            "Top-view of zonal calibration block.",
            true, false, false, false, "");

            if (d2 != null)
            {
                d2.Layers = prSurface.Layers.Clone();
                Controller.ActivateDrawing(d2);
            }
        }

        private void cmdRotaryPositions_Click(object sender, EventArgs e)
        {
            // The surface is discarded right away, so this call matters only for what RenderTop
            // does to _calBlock before PositionRelative is read below.
            _calBlock.RenderTop(new RenderSurface(), false, true);

            // Visits every zonal beam of every PA probe and matches it against every target by
            // ZoneName. A negative FrontPosition takes Upstream targets and a positive one takes
            // Downstream targets. A FrontPosition of exactly 0 matches neither, so that probe's
            // beams keep their positions. If several targets in the chosen stream share a zone
            // name, the last one in AllTargets sets the position.
            foreach (ProbeBase probe in Document.Probes)
            {
                if (probe is PAProbe)
                {
                    PAProbe paProbe = (PAProbe)probe;

                    foreach (PABeamset iBeamset in paProbe.Beamsets)
                    {
                        if (iBeamset is PABeamsetZonal)
                        {
                            PABeamsetZonal zonalBeamset = (PABeamsetZonal)iBeamset;

                            foreach (PABeamZonal beam in zonalBeamset.Beams)
                            {
                                foreach (ZoneTarget target in _calBlock.AllTargets)
                                {
                                    double position = target.PositionRelative;
                                    if (paProbe.FrontPosition < 0 && target.Stream == CalBlockSides.Upstream && target.ZoneName == beam.ZoneName)
                                    {
                                        beam.RotaryPosition = position;
                                    }

                                    if (paProbe.FrontPosition > 0 && target.Stream == CalBlockSides.Downstream && target.ZoneName == beam.ZoneName)
                                    {
                                        beam.RotaryPosition = position;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void cmdInfo_Click(object sender, EventArgs e)
        {
            frmCalBlockInfo frm = new frmCalBlockInfo();
            // The dialog is given the live block instance.
            frm.ZonalCalBlock = _calBlock;
            frm.ShowDialog(this);
        }

        private void cmdShow_Click(object sender, EventArgs e)
        {
            // Control values are copied into the model first, so the requested render shows the
            // current edits.
            CopyViewToModel();
            Controller.RequestRender();
        }

        private void dgvTargets_SelectionChanged(object sender, EventArgs e)
        {
            UpdateToolbarState();
        }

        private void dgvTargets_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have a negative row or column index. Read-only columns are left alone;
            // any other cell becomes current and enters edit mode at once with its text selected,
            // so a single click starts editing.
            if (e.RowIndex < 0 | e.ColumnIndex < 0)
                return;
            if (dgvTargets.Columns[e.ColumnIndex].ReadOnly)
                return;

            dgvTargets.CurrentCell = dgvTargets.Rows[e.RowIndex].Cells[e.ColumnIndex];
            dgvTargets.BeginEdit(true);
        }

        private void dgvTargets_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changed an existing target
            if (bsTargets == null || bsTargets.DataSource == null)
                return;
            // Only a source of exactly List<ZoneTarget> is handled; any other source type returns
            // without change.
            if (bsTargets.DataSource.GetType() != typeof(List<ZoneTarget>))
                return;

            List<ZoneTarget> list = (List<ZoneTarget>)bsTargets.DataSource;
            // The edited target is taken from the first selected row, not from e.RowIndex.
            ZoneTarget target = (ZoneTarget)dgvTargets.SelectedRows[0].DataBoundItem;
            if (list == null || target == null)
                return;

            List<ZoneTarget> manualTargets = new List<ZoneTarget>();
            List<ZoneTarget> autoTargets = new List<ZoneTarget>();

            // Rebuilds both lists in grid order, sorting targets by their Manual flag. The edited
            // target is replaced by a clone built through CloneTarget against _calBlock, and every
            // other target is kept as the same instance. Both lists are then assigned to the
            // block, and Generate(false) rebuilds the view.
            foreach (ZoneTarget iTarget in list)
            {
                if (iTarget == target)
                {   // Update the targets source data here
                    ZoneTarget newTarget = ZoneTargetBuilder.CloneTarget(iTarget, _calBlock);
                    if (iTarget.Manual)
                        manualTargets.Add(newTarget);
                    else
                        autoTargets.Add(newTarget);
                }
                else
                {
                    if (iTarget.Manual)
                        manualTargets.Add(iTarget);
                    else
                        autoTargets.Add(iTarget);
                }
            }


            _calBlock.ManualZoneTargets = manualTargets;
            _calBlock.AutoZoneTargets = autoTargets;

            Generate(false);
        }

		/// <summary>
		/// The type checks run in order and the first match wins. A type matching none of them
		/// leaves the list empty, so every cell in that row becomes editable and white. The
		/// Position and Stream settings at the end of the loop run for every row and override the
		/// type rules for those two columns.
		/// </summary>
		private void UpdateTableEditability()
		{
			int rowCount = dgvTargets.RowCount;

			for (int i = 0; i < rowCount; i++)
			{
				DataGridViewRow row = dgvTargets.Rows[i];
				ZoneTarget target = (ZoneTarget) row.DataBoundItem;

				// Generated targets cannot be edited while AutoGenerate is on, so the whole row is
				// locked and greyed.
				if (target.Manual == false && _calBlock.AutoGenerate == true)
				{   // Make everything read-only
					row.ReadOnly = true;
					row.DefaultCellStyle.BackColor = Color.FromArgb(225, 225, 225);
				}
				else
				{
					// Set some cells to read-only depending on the target type
					List<string> editableCells = new List<string>();

					if (ZoneTargetBuilder.IsTargetNotch(target.Type))
					{
						editableCells.Add(nameof(clmSection));
						editableCells.Add(nameof(clmY));
						editableCells.Add(nameof(clmNotchAngle));
					}
					else if (ZoneTargetBuilder.IsTargetFBH(target.Type))
					{
						editableCells.Add(nameof(clmSection));
						editableCells.Add(nameof(clmDepth));
						editableCells.Add(nameof(clmLength));
						editableCells.Add(nameof(clmNotchAngle));
						editableCells.Add(nameof(clmRadiused));
					}
					else if (ZoneTargetBuilder.IsTargetTOFD(target.Type))
					{
						editableCells.Add(nameof(clmSection));
						editableCells.Add(nameof(clmDepth));
						editableCells.Add(nameof(clmRadiused));
					}
					else if (ZoneTargetBuilder.IsTargetTransverse(target.Type))
					{
						editableCells.Add(nameof(clmSection));
						editableCells.Add(nameof(clmDepth));
						editableCells.Add(nameof(clmNotchAngle));
					}
					else if (ZoneTargetBuilder.IsTargetSDH(target.Type))
					{
						editableCells.Add(nameof(clmSection));
						editableCells.Add(nameof(clmAngle));
						editableCells.Add(nameof(clmNotchAngle));
						editableCells.Add(nameof(clmRadiused));
					}
					else if (ZoneTargetBuilder.IsTargetSlot(target.Type))
					{
						editableCells.Add(nameof(clmDepth));
						editableCells.Add(nameof(clmNotchAngle));
						editableCells.Add(nameof(clmRadiused));
					}

					// Since the cells are edited on a one by one basis anyway, will change their appearance this way
					foreach (DataGridViewCell cell in row.Cells)
					{
						if (editableCells.Contains(cell.OwningColumn.Name))
						{   // Listed cells are read-only and grey
							// Each property is set only when it differs from the wanted value.
							if (cell.ReadOnly == false) cell.ReadOnly = true;
							if (cell.Style.BackColor != Color.FromArgb(225, 225, 225)) cell.Style.BackColor = Color.FromArgb(225, 225, 225);

						}
						else
						{
							if (cell.ReadOnly == true) cell.ReadOnly = false;
							if (cell.Style.BackColor != Color.White) cell.Style.BackColor = Color.White;
						}
					}
				}
				
                // Set some cells read only depending on the Calibration Block Design
				row.Cells[nameof(clmPosition)].ReadOnly = _calBlock.AutoPositioning;
				row.Cells[nameof(clmPosition)].Style.BackColor = _calBlock.AutoPositioning ? Color.FromArgb(225, 225, 225) : Color.White;

				row.Cells[nameof(clmStream)].ReadOnly = !_calBlock.AutoPositioning || !target.Manual;
				row.Cells[nameof(clmStream)].Style.BackColor = _calBlock.AutoPositioning && target.Manual ? Color.White : Color.FromArgb(225, 225, 225);

			
			}
		}

        private void dgvTargets_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Without an editing control the user has not typed anything, so no check runs.
            if (dgvTargets.EditingControl == null)
                return;

            DataGridViewColumn column = dgvTargets.Columns[e.ColumnIndex];
            ZoneTarget target = (ZoneTarget)dgvTargets.Rows[e.RowIndex].DataBoundItem;

            if (column.DataPropertyName == "Name")
            {
                string newName = e.FormattedValue.ToString();
                if (string.IsNullOrWhiteSpace(newName))
                {
                    MessageBox.Show("Name cannot be empty");
                    e.Cancel = true;
                    return;
                }

                // A name must be unique within its stream across all targets, compared with
                // ordinal, case-sensitive string equality against every other target instance.
                // Empty or whitespace names are refused before this loop.
                foreach (ZoneTarget iTarget in _calBlock.AllTargets)
                {
                    if (newName == iTarget.Name 
                        && target.Stream == iTarget.Stream 
                        && iTarget != target)
                    {
                        MessageBox.Show("Duplicate Target Name in this Stream");
                        e.Cancel = true;
                        return;
                    }
                }
            }

            if (column.DataPropertyName == "Stream")
            {
                string stream = e.FormattedValue.ToString();

                foreach (ZoneTarget iTarget in _calBlock.AllTargets)
                {
                    // The new stream is compared as text against each target's Stream.ToString().
                    // A change is refused if moving the target would put it beside another target
                    // with the same name in that stream.
                    if (target.Name == iTarget.Name && stream == iTarget.Stream.ToString() && iTarget != target)
                    {
                        MessageBox.Show("Duplicate Target Name in this Stream");
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Special validation for Angle input
            if (column.DataPropertyName == "Angle")
            {
                double angle;
                // Text that is not a number is refused with no message.
                if (!double.TryParse(e.FormattedValue.ToString(), out angle))
                {
                    e.Cancel = true;
                    return;
                }
                // Allowed angles are exactly 0 for Center and for SDH, -90 to 90 for notches, and
                // -180 to 180 for FBH, TOFD and transverse targets. Bounds are inclusive, so 90
                // passes for a notch but 90.5 is cancelled. Any other type accepts any number.
                if (target.Type == CalBlockTargetTypes.Center)
                {
                    e.Cancel = angle != 0.0;
                    return;
                }
                else if (ZoneTargetBuilder.IsTargetNotch(target.Type))
                {
                    e.Cancel = angle < -90 || angle > 90.0;
                    return;
                }
                else if (ZoneTargetBuilder.IsTargetFBH(target.Type))
                {
                    e.Cancel = angle < -180 || angle > 180.0;
                    return;
                }
                else if (ZoneTargetBuilder.IsTargetTOFD(target.Type))
                {
                    e.Cancel = angle < -180 || angle > 180.0;
                    return;
                }
                else if (ZoneTargetBuilder.IsTargetTransverse(target.Type))
                {
                    e.Cancel = angle < -180 || angle > 180.0;
                    return;
                }
                else if (ZoneTargetBuilder.IsTargetSDH(target.Type))
                {
                    e.Cancel = angle != 0;
                    return;
                }
            }

            if (column.DataPropertyName == "Type")
            {
                // Enum.Parse throws if the text is not a member name of CalBlockTargetTypes.
                CalBlockTargetTypes type = (CalBlockTargetTypes)Enum.Parse(typeof(CalBlockTargetTypes), e.FormattedValue.ToString());
                if (type == CalBlockTargetTypes.None || type == CalBlockTargetTypes.WTStrip)
                {   // Don't want none targets at all, don't want weld targets in here
                    e.Cancel = true;
                }
            }
        }

        private void cmdRemoveManual_Click(object sender, EventArgs e)
        {
            // Only the first selected row is removed, and Generate then rebuilds the grid.
            if (dgvTargets.SelectedRows.Count > 0)
            {
                ZoneTarget target = (ZoneTarget)dgvTargets.SelectedRows[0].DataBoundItem;
                _calBlock.RemoveTarget(target);
                Generate(false);
            }
        }

        private void cmdAddManual_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the using block ends, and its NewTargets are added only
            // when the dialog returns OK.
            using (frmAddManualTarget frm = new frmAddManualTarget())
            {
                frm.CalBlock = this._calBlock;
                DialogResult result = frm.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    _calBlock.ManualZoneTargets.AddRange(frm.NewTargets);
                    Generate(false);
                }
            }
        }

        private void cmdCloneManual_Click(object sender, EventArgs e)
        {
            if (dgvTargets.SelectedRows.Count > 0)
            {
                ZoneTarget target = (ZoneTarget)dgvTargets.SelectedRows[0].DataBoundItem;
                // The copy is always marked manual, even when the source was an auto target, and
                // it is added to ManualZoneTargets. Its name gets " (Copy)" appended, so "A1"
                // becomes "A1 (Copy)".
                ZoneTarget newTarget = ZoneTargetBuilder.CloneTarget(target, _calBlock);
                newTarget.Manual = true;
                newTarget.Name = target.Name + " (Copy)";
                _calBlock.ManualZoneTargets.Add(newTarget);
                Generate(false);
            }
        }

        private void cmdOpenCalBlock_Click(object sender, EventArgs e)
        {
            if (dlgFileImport.ShowDialog() == DialogResult.OK)
            {
                // _initializing stays true for the whole load. Because the catch swallows load
                // errors, it is cleared again whether or not the load succeeded.
                _initializing = true;

                try
                {
                    FileInfo fileType = new FileInfo(dlgFileImport.FileName);
                    // The extension is matched exactly, so a file with any other extension loads
                    // nothing, yet Generate and ResizeGroups still run.
                    if (fileType.Extension == ".ebcb")
                    {
                        _calBlock.XMLFileLoad(dlgFileImport.FileName);
                        CopyModelToView();
                    }
                    else if (fileType.Extension == ".xls")
                    {
                        // The view is refreshed from the model only when the spreadsheet import
                        // reports success.
                        if (ImportSPSTestPieceParameters(fileType.FullName))
                        {
                            CopyModelToView();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to Open this Cal Block file: " + ex.Message, "Open Cal Block");
                }

                _initializing = false;

                // Regeneration and group resizing run after every confirmed open, including one
                // that failed.
                Generate(false);
                ResizeGroups();
            }
        }

        private void cmdSaveCalBlock_Click(object sender, EventArgs e)
        {
            if (dlgFileExport.ShowDialog() == DialogResult.OK)
            {
                // Control values are copied into the model first, so edits not yet pushed to
                // _calBlock are included in the saved file.
                CopyViewToModel();
                _calBlock.XMLFileSave(dlgFileExport.FileName);
            }
        }


        #endregion Event Handlers
    }
}
