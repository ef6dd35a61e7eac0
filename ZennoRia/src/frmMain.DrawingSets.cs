/*
 * Imports a Creaform CSV profile as a polyline and manages the form's drawing sets.
 * ActivateDrawing is the central switch. It first stores the outgoing view's display settings,
 * then either returns to the workspace or loads the chosen drawing's layers and display settings.
 * It finishes by refreshing the toolbar state and zooming to fit. Adding and removing drawings
 * both end in ActivateDrawing, so each view keeps its own grid and ruler settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI.Dialogs;

namespace ZennoRia
{
    public partial class frmMain : Form, IMessageFilter
    {
        #region Drawing standard toolbar events
        private void mnuFileImportCreaform_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog f = new OpenFileDialog())
            {
                f.Title = "Import Creaform Profile";
                f.Filter = "CSV (*.csv)|*.csv";
                f.DefaultExt = "csv";
                if (f.ShowDialog() == DialogResult.Cancel)
                    return;
                string[] data = System.IO.File.ReadAllLines(f.FileName);
                // The first field of the first line becomes the polyline's name.
                string[] sec = data[0].Split(',');
                esgPolyline p = new esgPolyline();
                p.Name = sec[0];
                // The line count picks the layout. More than three lines is vertical, one x,y pair
                // per line after the header. Exactly three lines is horizontal, with an x row and
                // a y row. Fewer than three lines still adds a polyline, but with no points.
                if (data.Length > 3)
                {
                    for (int i = 1; i < data.Length; i++)
                    {
                        string ln = data[i];
                        sec = ln.Split(',');
                        // Only lines with exactly two non-empty fields become points. "1.5,2.0"
                        // appends (1.5, 2.0), while "1.5,2.0,3" and "1.5," are skipped.
                        if (sec.Length == 2  && !string.IsNullOrEmpty(sec[0]) && !string.IsNullOrEmpty(sec[1]))
                        {
                            p.Append(SafeDataCaster.ToDouble(sec[0]), SafeDataCaster.ToDouble(sec[1]));
                        }
                    }
                }
                else if (data.Length == 3)
                {
                    // Horizontal layout
                    string[] xsec = data[1].Split(',');
                    string[] ysec = data[2].Split(',');
                    // Index 0 of each row is skipped as a label. Rows "X,1,2,3" and "Y,4,5" give
                    // the points (1,4) and (2,5).
                    for (int i = 1; i < xsec.Length && i < ysec.Length; i++)
                    {
                        // Points stop at the end of the shorter row, so unmatched trailing
                        // fields in either row are ignored.
                        if (!string.IsNullOrEmpty(xsec[i]) && !string.IsNullOrEmpty(ysec[i]))
                        {
                            p.Append(SafeDataCaster.ToDouble(xsec[i]), SafeDataCaster.ToDouble(ysec[i]));
                        }
                    }
                }
                // In drawing mode this is the active drawing's layer, because ActivateDrawing
                // assigns that drawing's layers to CadSurface.
                CadSurface.Layers.CurrentLayer.Add(p);
                CadSurface.RefreshDrawing();
            }
        }
        #endregion

        #region Drawing Sets
        private void cmdDrawingAdd_Click(object sender, EventArgs e)
        {
            // The blank drawing joins the set only if the properties dialog returns OK; otherwise
            // it is discarded.
            Drawing d = new Drawing("", "", false, false, false);
            if (frmDrawingProperties.EditDrawingProperties(d) == DialogResult.OK)
            {
                Program.DrawingSet.Add(d);
                ActivateDrawing(d._ID);
            }

        }

        private void cmdDrawingCurrent_DropDownOpening(object sender, EventArgs e)
        {
            // The gallery is rebuilt on every opening, so it reflects drawings added or removed
            // since the last time.
            _drawingGallery.ConstructDrawingGallery(Program.DrawingSet);

        }


        public void ActivateDrawing(Drawing drawing)
        {
            ActivateDrawing(drawing._ID);
        }

        public void ActivateDrawing(string Key = "")
        {
            // This must run before CurrentDrawing changes. Otherwise the outgoing view's settings
            // would be stored under the incoming one.
            SaveDisplaySettings();
            // An empty key or "WORKSPACE" selects the workspace and restores the grid, ruler and
            // axis flags saved in the form's fields.
            if (string.IsNullOrEmpty(Key) || Key == "WORKSPACE")
            {
                Program.DrawingSet.CurrentDrawing = null;
                cmdViewSide_Click(null, null);
                ProbeList.Visible = true;
                cmdDrawingCurrent.Text = "Workspace";
                cmdDrawingRemove.Enabled = false;
                mnuDrawingSetProperties.Enabled = false;
                mnuDrawingSetRemove.Enabled = false;
                CadSurface.ShowGrid = _ShowGrid;
                CadSurface.ShowRulers = _ShowRuler;
                CadSurface.ShowGridAxis = _ShowGridAxis;
                Render();
            }
            else
            {
                Drawing drawing = Program.DrawingSet.GetByKey(Key);
                // For an unknown key the current view stays as it is, but the toolbar update and
                // zoom below still run.
                if (drawing != null)
                {
                    Program.DrawingSet.CurrentDrawing = drawing;
                    cmdDrawingCurrent.Text = drawing.Name;
                    CadSurface.Layers = drawing.Layers;
                    ProbeList.Visible = false;
                    cmdDrawingRemove.Enabled = true;
                    mnuDrawingSetProperties.Enabled = true;
                    mnuDrawingSetRemove.Enabled = true;
                    drawing.LoadDisplaySettings(CadSurface);
                }
            }
            UpdateToolbarState();
            CadSurface.ZoomFit(FitAlignment.Default);
        }

        private void mnuDrawingSetProperties_Click(object sender, EventArgs e)
        {
            if (frmDrawingProperties.EditDrawingProperties(Program.DrawingSet.CurrentDrawing) == DialogResult.OK)
            {
                cmdDrawingCurrent.Text = Program.DrawingSet.CurrentDrawing.Name;
            }
        }




        private void cmdDrawingRemove_Click(object sender, EventArgs e)
        {
            if (DeleteMessageBox.ShowDialog("Are you sure you want to delete this drawing?", "Delete Drawing", "Delete", "Don't Delete") == DialogResult.OK)
            {
                // After removal, ActivateDrawing with no key falls back to the workspace.
                Program.DrawingSet.CurrentDrawing.ClearDrawing();
                Program.DrawingSet.Remove(Program.DrawingSet.CurrentDrawing);
                ActivateDrawing();
            }
        }
        /// <summary>
        /// The workspace keeps its display settings in form fields, while each drawing stores its
        /// own.
        /// </summary>
        private void SaveDisplaySettings()
        {
            if (Program.DrawingSet.CurrentDrawing == null)
            {
                _ShowGrid = CadSurface.ShowGrid;
                _ShowRuler = CadSurface.ShowRulers;
                _ShowGridAxis = CadSurface.ShowGridAxis;
            }
            else
                Program.DrawingSet.CurrentDrawing.SaveDisplaySetting(CadSurface);
        }
        #endregion

        /// <summary>
        /// Disposes the designer-created components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
