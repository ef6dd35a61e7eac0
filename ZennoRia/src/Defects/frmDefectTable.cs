/*
 * Shows the document's defect collection in an editable grid, with a slider panel for the selected
 * defect's X, Y and Z extents and amplitude, and toolbar toggles that control how the collection
 * is drawn. Edits flow both ways. Cell edits and defect changes push values into the sliders
 * through UpdateSliders, and slider moves write back through UpdateDefect. Both paths mark the
 * document changed, refresh the grid and ask Controller to render. InitTable rebuilds the columns
 * and rebinds through bindingSource, and it is rerun after imports, pastes, column changes and
 * unit changes. On Windows the form joins the clipboard viewer chain for its whole life, so
 * WndProc can enable Paste only when the clipboard holds a DefectCollection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SYTAREX;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using SYTAREX.UI.DataGridView;

namespace ZennoRia.Defects
{
    public class frmDefectTable : System.Windows.Forms.Form
    {
        /// <summary>
        /// AutoSizeForm applies this floor to the summed column width before it adds its margin.
        /// </summary>
        const int MINWIDTH = 500;
        /// <summary>
        /// Clipboard viewers receive this message whenever the clipboard contents change. WndProc
        /// uses it to keep the Paste button in step with the clipboard.
        /// </summary>
        const int WM_DRAWCLIPBOARD = 0x0308;

        /// <summary>
        /// A window leaving the clipboard viewer chain sends this message down the chain. WndProc
        /// uses it to relink or forward, so the chain stays connected past the departing window.
        /// </summary>
        const int WM_CHANGECBCHAIN = 0x030D;

        /// <summary>
        /// Adds the window to the clipboard viewer chain and returns the previous head, which
        /// becomes this form's next viewer. It returns zero when the chain was empty.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetClipboardViewer", SetLastError = true)]
        private static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);

        /// <summary>
        /// Dispose calls this with the stored next handle, so the rest of the chain is joined
        /// around this form when it leaves.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ChangeClipboardChain", SetLastError = true)]
        private static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        /// <summary>
        /// Passes clipboard chain messages on to the next viewer, as every member of the chain
        /// must.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The next window in the clipboard chain. Zero means there is none, and WndProc then
        /// forwards nothing. It is replaced when WM_CHANGECBCHAIN reports that the next window
        /// left.
        /// </summary>
        private IntPtr _nextClipboardViewer = IntPtr.Zero;

        /// <summary>
        /// Holds exactly the graphics whose highlight flag this form has set, so UpdateHighlight
        /// can clear them before it highlights the new selection.
        /// </summary>
        private List<MiraRa.esgGraphic> _highlightedGraphics = new List<MiraRa.esgGraphic>();

        /// <summary>
        /// This flag is true only while UpdateDataGrid is running and is cleared in its finally
        /// block.
        /// </summary>
        private bool _ignoreDGUpdates = false;

        public frmDefectTable()
        {
            // InitializeComponent must come first. The clipboard registration reads Handle, which
            // creates the window, and the later steps use designer-created controls.
            InitializeComponent();

            // Registers this form as a member of the Clipboard Viewer chain,
            // receiving notification when changes occur to the Clipboard. Only Windows has
            // the chain; elsewhere Paste stays enabled and checks the clipboard text itself.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                _nextClipboardViewer = SetClipboardViewer(Handle);
            else
                cmdPaste.Enabled = true;

            // Update toolbar states and populate
            gridDefects.AutoGenerateColumns = false;
            UpdateToolbarState();
            InitTable();
        }

        /// <summary>
        /// Refreshes both the toolbar flags and the table for callers outside the form.
        /// </summary>
        public void UpdateAll()
        {
            UpdateToolbarState();
            UpdateView();
        }

        /// <summary>
        /// Only the width range is reset here from the piece. Height and depth ranges are left to
        /// the widening in UpdateSliders.
        /// </summary>
        public void UpdateView()
        {
            InitTable();

            // Unlike UpdateSliders, this sets the width range exactly, which discards any earlier
            // widening. For example, Width 200 → −100..100.
            defectWidth.MinValue = -Document.SubjectPiece.Width / 2f;
            defectWidth.MaxValue = Document.SubjectPiece.Width / 2f;
        }

        #region Private methods

        /// <summary>
        /// Returns the currently selected Defect.
        /// </summary>
        private Defect SelectedDefect
        {
            // The grid allows a single selected row, so this returns that row's defect, or null
            // when nothing is selected.
            get
            {
                // Get the defect in the row where we have focus.
                if (gridDefects.SelectedRows.Count > 0)
                    return (Defect)(gridDefects.SelectedRows[0].DataBoundItem);
                else
                    return null;
            }
        }

        /// <summary>
        /// Updates the toolbar to match the available actions for the 
        /// current selection state and item type.
        /// </summary>
        private void UpdateToolbarState()
        {
            // Mirrors the document's display flags on the toolbar. Call this after anything
            // changes those flags or the selection.
            cmdDelete.Enabled = SelectedDefect != null;
            optIndicationsVisible.Checked = Document.Defects.Visible;
            optIndicationsDimensionPosition.Checked = Document.Defects.DimensionPositionVisible;
            optIndicationsDimensionSize.Checked = Document.Defects.DimensionSizeVisible;
            optIndicationAnnotation.Checked = Document.Defects.AnnotationVisible;
            optReflective.Checked = Document.Defects.Reflective;
        }

        /// <summary>
        /// Runs from the constructor, UpdateView, UpdateReadoutUnits, the column dialog, import and
        /// paste. The ID and Amplitude columns always come first, followed by the collection's
        /// columns that have Show set, in collection order.
        /// </summary>
        private void InitTable()
        {
            // Both data sources are detached first so the grid has no rows while its columns are
            // rebuilt.
            gridDefects.DataSource = null;
            bindingSource.DataSource = null;
            // This layout pair brackets the column rebuild. LoadDefects nests its own pair inside
            // it.
            gridDefects.SuspendLayout();

            // clear columns
            gridDefects.Columns.Clear();

            // add columns (columns cannot be added after rows already exist)
            AddColumn(new DefectColumn(DefectColumn.DefectColumnType.String, "Name", "ID", true));
            // The amplitude column uses percent units, the same unit mode the designer gives
            // valAmplitude.
            AddColumn(new DefectColumn(DefectColumn.DefectColumnType.Double, "MaxAmplitude", "Amplitude", true) { UnitMode = SYTAREX.UI.UnitModes.Percent });
            // When the collection or its column list is null, the table has just the two fixed
            // columns.
            if (Document.Defects != null && Document.Defects.Columns != null)
            {
                foreach (var column in Document.Defects.Columns)
                {
                    if (column.Show)
                        AddColumn(column);
                }
            }

            // populate
            LoadDefects();

            gridDefects.ResumeLayout();
        }

        /// <summary>
        /// Chooses a grid column class from the column type. List becomes a combo box, Bool a check
        /// box, and Int and Double become numeric up-down columns. String and any other type fall
        /// to a text box. DataPropertyName is set to the column's Name, so binding reads the Defect
        /// property with that name.
        /// </summary>
        private void AddColumn(DefectColumn defectColumn)
        {
            // Create the column
            DataGridViewColumn theColumn = null;
            switch (defectColumn.Type)
            {
                case DefectColumn.DefectColumnType.List:
                    theColumn = new DataGridViewComboBoxColumn
                    {
                        FlatStyle = FlatStyle.Flat
                    };
                    // Only commas split the list. Spaces and commas are trimmed from the whole
                    // list and from each item.
                    char[] delimiters = new char[] { ',', ' ' };
                    // Example: " a, b ,c," → "a, b ,c" → ["a", " b ", "c"] → ["a", "b", "c"]. An
                    // empty entry such as "a,,b" still yields an empty item.
                    string[] strings = defectColumn.PickList.Trim(delimiters).Split(new char[] { ',' });
                    List<string> stringList = new List<string>();
                    foreach (string s in strings)
                        stringList.Add(s.Trim(delimiters));
                    ((DataGridViewComboBoxColumn)theColumn).Items.AddRange(stringList.ToArray());
                    break;

                case DefectColumn.DefectColumnType.Bool:
                    theColumn = new DataGridViewCheckBoxColumn();
                    break;

                case DefectColumn.DefectColumnType.Int:
                    // Int and Double share the numeric column and the column's unit mode. They
                    // differ only in decimal places and display format.
                    theColumn = new DataGridViewNumericUpDownColumn();
                    ((DataGridViewNumericUpDownColumn)theColumn).DecimalPlaces = 0;
                    ((DataGridViewNumericUpDownColumn)theColumn).UnitMode = defectColumn.UnitMode;
                    break;

                case DefectColumn.DefectColumnType.Double:
                    theColumn = new DataGridViewNumericUpDownColumn();
                    // Shows two to four decimals, e.g. 1.5 → "1.50" and 1.23456 → "1.2346".
                    theColumn.DefaultCellStyle.Format = "0.00##";
                    ((DataGridViewNumericUpDownColumn)theColumn).DecimalPlaces = 2;
                    ((DataGridViewNumericUpDownColumn)theColumn).UnitMode = defectColumn.UnitMode;
                    break;

                default:
                    theColumn = new DataGridViewTextBoxColumn();
                    break;
            }

            // Hookup the presentation/value fields
            theColumn.DataPropertyName = defectColumn.Name;
            theColumn.HeaderText = defectColumn.Label;
            // AllCells fits each column to its header and every cell. AutoSizeForm sums these
            // widths.
            theColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // Add to the datagrid
            gridDefects.Columns.Add(theColumn);
        }

        /// <summary>
        /// The grid binds to bindingSource rather than to the collection directly, so the EndEdit
        /// and ResetBindings calls on bindingSource elsewhere reach the grid's rows.
        /// </summary>
        private void LoadDefects()
        {
            gridDefects.SuspendLayout();
            try
            {
                // A binding failure is only written to the console. The grid can then stay
                // unbound.
                bindingSource.DataSource = Document.Defects;
                gridDefects.DataSource = bindingSource;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            gridDefects.ResumeLayout();
        }

        /// <summary>
        /// Runs once from Load and uses the columns the constructor built. For example, columns of
        /// 400 and 300 give 700 + 20 = 720. The designer's MinimumSize width of 700 also limits the
        /// result, because the form enforces it.
        /// </summary>
        private void AutoSizeForm()
        {
            // Self sizing
            gridDefects.AutoResizeColumns();
            int columnWidth = 0;
            foreach (System.Windows.Forms.DataGridViewColumn column in gridDefects.Columns)
            {
                columnWidth += column.Width;
            }
            if (columnWidth < MINWIDTH)
                columnWidth = MINWIDTH;

            // The extra 20 is a margin on top of the column widths. The minimum form width is
            // therefore 500 + 20 = 520.
            this.Width = columnWidth + 20;
        }


        /// <summary>
        /// This function will ensure that all edits in progress are comitted
        /// to the underlying data sources. This ensures both the grid and the
        /// binding source contains up to date data even during events 
        /// that would otherwise leave a cell with an outstanding
        /// uncommited value.
        /// </summary>
        private void CompleteEdits()
        {
            // The grid commits first, so the cell value reaches the binding source. The binding
            // source then commits it to the bound defect.
            gridDefects.EndEdit();
            bindingSource.EndEdit();
        }

        #endregion

        /// <summary>
        /// Rebuilding the columns gives the numeric columns the current unit mode.
        /// </summary>
        public void UpdateReadoutUnits() {InitTable();}

        #region Control event handlers

        /// <summary>
        /// Restores saved placement, localizes the controls, sizes the form to the columns and then
        /// rebuilds the view against the current piece.
        /// </summary>
        private void frmDefectTable_Load(object sender, EventArgs e)
        {
            // Form sizing and state
            sytarexRegistry.FormSetting.Load(this);
            StaticLocalization.LocalizeControls(this, toolTipProvider);
            StaticLocalization.LocalizeComponents(components);

            // Raises the amplitude slider's upper limit from the designer's 100 to 150.
            valAmplitude.Max = 150.0f;

            AutoSizeForm();
            UpdateView();
        }

        /// <summary>
        /// Pending edits are committed and an undo snapshot is taken on every close attempt,
        /// including ones that only hide the form.
        /// </summary>
        private void frmDefectTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ensures any pending edits are commited on close.
            CompleteEdits();

            // Perform global bookkeeping
            Controller.View.UndoSnapshot("Indication Edits");
            // Settings are saved on every close, including hides, so the next Load restores the
            // last placement.
            sytarexRegistry.FormSetting.Save(this);

            // When the user wanted to close we want to just re-hide so we 
            // don't lose any content and can reuse the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form object and its bindings alive for reuse. Any other
                // close reason lets the close go ahead.
                e.Cancel = true;
                Hide();
                // After the hide, the controller updates its own toolbar.
                Controller.UpdateToolbarState();
            }
        }

        /// <summary>
        /// A committed cell edit marks the document changed and reloads the sliders from the
        /// selected defect. The grid then re-reads the bound values and a render shows the change.
        /// </summary>
        private void gridDefects_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Removing a defect can end a cell edit. Skipping the slider and binding refresh here
            // keeps it from acting on a row that is being removed.
            if (_deletingDefect)
                return;

            Document.Changed = true;
            UpdateSliders();
            gridDefects.ResetBindings();
            Controller.RequestRender();
        }

        /// <summary>
        /// Committing first writes any open cell value to its defect before that row can disappear.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Ensure editing is done
            CompleteEdits();

            // The defect is read once before removal, because SelectedDefect reads the grid's
            // selection, which moves when the row goes.
            var defect = SelectedDefect;
            if (defect != null)
            {
                try
                {
                    // The finally block clears the flag even if Remove throws, so later cell edits
                    // are not ignored.
                    _deletingDefect = true;
                    Document.Defects.Remove(defect);
                }
                finally
                {
                    _deletingDefect = false;
                }
                // After removal, the grid rebinds and a render drops the defect from view. The
                // toolbar update then sets Delete for whatever is selected now.
                Document.Changed = true;
                gridDefects.ResetBindings();
                Controller.RequestRender();
                UpdateToolbarState();
            }
        }

        /// <summary>
        /// Commits any open edit and appends a defect built from fixed constructor values. The
        /// document is marked changed and a render is requested.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {

            // Ensure editing is done
            CompleteEdits();

            // Add a new row
            Document.Defects.Add(new Defect(
                "", -5.0, 5.0, 0.0, 5.0, 0.0, 5.0, 50.0, ""));
            Document.Changed = true;

            Controller.RequestRender();
            UpdateToolbarState();
        }

        /// <summary>
        /// The column dialog is modal with this form as owner. The table is rebuilt whether or not
        /// the dialog was accepted.
        /// </summary>
        private void cmdColumns_Click(object sender, EventArgs e)
        {
            // Ensure editing is done
            CompleteEdits();
            frmDefectColumnsTable frm = new frmDefectColumnsTable(Document.Defects);
            frm.ShowDialog(this);
            // The column dialog may change which columns are shown, so the table is rebuilt
            // afterwards.
            InitTable();
        }

        /// <summary>
        /// The toolbar refreshes Delete first. Then the sliders load the new defect's values, the
        /// highlight moves to its geometry, and a render shows the highlight.
        /// </summary>
        private void gridDefects_SelectionChanged(object sender, EventArgs e)
        {
            UpdateToolbarState();
            UpdateSliders();
            UpdateHighlight();
            Controller.RequestRender();
        }

        /// <summary>
        /// The chosen file is loaded into the existing collection through XMLFileLoad, and
        /// InitTable then rebinds to it.
        /// </summary>
        private void cmdOpenPiece_Click(object sender, EventArgs e)
        {
            // Ensure editing is done
            CompleteEdits();

            // The grid is detached before the file load and rebuilt afterwards, including when the
            // dialog is cancelled.
            gridDefects.DataSource = null;
            bindingSource.DataSource = null;
            if (dlgFileOpen.ShowDialog() == DialogResult.OK) Document.Defects.XMLFileLoad(dlgFileOpen.FileName);
            InitTable();
        }

        /// <summary>
        /// Export writes the collection to the chosen file and leaves the form and document state
        /// unchanged.
        /// </summary>
        private void cmdSavePiece_Click(object sender, EventArgs e)
        {
            // Ensure editing is done
            CompleteEdits();
            if (dlgFileSave.ShowDialog() == DialogResult.OK) Document.Defects.XMLFileSave(dlgFileSave.FileName);
        }

        /// <summary>
        /// Together with the designer's EditOnEnter mode, this lets one click open the cell editor.
        /// </summary>
        private void gridDefects_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ensure that the row and column indices are valid.
            if (e.RowIndex < 0 | e.ColumnIndex < 0)
                return;

            // Clicks on read-only columns do not start an edit.
            if (gridDefects.Columns[e.ColumnIndex].ReadOnly)
                return;


            // A single click moves the current cell and starts editing. Header clicks carry index
            // −1 and are filtered out above.
            gridDefects.CurrentCell = gridDefects.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Begin editing.
            gridDefects.BeginEdit(true);
        }

        /// <summary>
        /// The clipboard is parsed again here rather than relying on the button state, because off
        /// Windows the button is always enabled.
        /// </summary>
        private void cmdPaste_Click(object sender, EventArgs e)
        {
            // Ensure editing is done
            CompleteEdits();

            // Confirm whether we've got the right data.
            string xml = Clipboard.GetText();

            var xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, DTDs and external entities referenced by clipboard text are not
            // fetched while parsing.
            xmlDoc.XmlResolver = null;
            try
            {
                // Text that is not XML aborts the paste silently.
                xmlDoc.LoadXml(xml);
            }
            catch (Exception) { return; }

            // Only XML containing a DefectCollection element is loaded. Anything else is ignored.
            System.Xml.XmlElement defectsNode = sytarexXML.FindNode(xmlDoc, "DefectCollection", false);
            if (defectsNode == null)
                return;

            // Load the data
            Document.Defects.XMLLoad(defectsNode);
            // The table is rebuilt so the grid shows the loaded defects and any column changes.
            InitTable();
        }


        /// <summary>
        /// The base handler runs first. Paste is disabled before each check, so it stays disabled
        /// unless the clipboard holds text that parses as XML with a DefectCollection element. A
        /// parse failure returns early and leaves it disabled.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The base handler processes the message first. The chain messages are then handled on
            // top of normal processing.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                case WM_CHANGECBCHAIN:
                    // If the leaving window is this form's next viewer, its successor in LParam
                    // becomes the next viewer. Otherwise the message goes down the chain.
                    if (m.WParam == _nextClipboardViewer)
                        _nextClipboardViewer = m.LParam;
                    else if (_nextClipboardViewer != IntPtr.Zero)
                        SendMessage(_nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    break;

                case WM_DRAWCLIPBOARD:

                    // The message is forwarded before the check, so later viewers are notified
                    // even when the parse below returns early.
                    if (_nextClipboardViewer != IntPtr.Zero)
                        SendMessage(_nextClipboardViewer, m.Msg, m.WParam, m.LParam);

                    IDataObject iData = Clipboard.GetDataObject();
                    cmdPaste.Enabled = false;
                    if (iData.GetDataPresent(DataFormats.Text))
                    {
                        // Confirm whether we've got the right data.
                        string xml = Clipboard.GetText();

                        var xmlDoc = new System.Xml.XmlDocument();
                        xmlDoc.XmlResolver = null;
                        try
                        {
                            xmlDoc.LoadXml(xml);
                        }
                        catch (Exception) { return; }

                        System.Xml.XmlElement defectsNode = sytarexXML.FindNode(xmlDoc, "DefectCollection", false);
                        if (defectsNode != null) cmdPaste.Enabled = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// CheckOnClick flips Checked before Click is raised, so each toggle handler reads the new
        /// state.
        /// </summary>
        private void optIndicationsVisible_Click(object sender, EventArgs e)
        {
            Document.Defects.Visible = optIndicationsVisible.Checked;
            // The global toggle is also pushed to every defect, which overwrites each defect's own
            // visibility.
            foreach (Defect def in Document.Defects) def.Visible = optIndicationsVisible.Checked;
            Controller.RequestRender();
        }

        private void optIndicationsDimensionSize_Click(object sender, EventArgs e)
        {
            // Only the collection-level flag changes here. Individual defects are left as they
            // are.
            Document.Defects.DimensionSizeVisible = optIndicationsDimensionSize.Checked;
            Controller.RequestRender();
        }

        private void optIndicationsDimensionPosition_Click(object sender, EventArgs e)
        {
            Document.Defects.DimensionPositionVisible = optIndicationsDimensionPosition.Checked;
            Controller.RequestRender();
        }

        private void optIndicationAnnotation_Click(object sender, EventArgs e)
        {
            Document.Defects.AnnotationVisible = optIndicationAnnotation.Checked;
            Controller.RequestRender();
        }

        /// <summary>
        /// Creates an "Indications" drawing, renders the subject piece into the view's surface and
        /// copies those layers into the drawing. It stops if NewDrawing returns null.
        /// </summary>
        private void cmdAddDrawingset_Click(object sender, EventArgs e)
        {
            Drawing dwg = Document.DrawingSet.NewDrawing("Indications", "Visualization of indications.", 
                false, false, false, true, "Indications");
            if (dwg == null)
                return;

            // Rendering replaces the layers of the view's render surface. It has to run before
            // those layers are cloned into the drawing.
            RenderDrawing(Controller.View.CadSurface.RenderSurface, Document.SubjectPiece);

            // assign and activate layers
            dwg.Layers = Controller.View.CadSurface.Layers.Clone();
            // The drawing receives a clone of the layers, so later renders into the view do not
            // change it.
            Controller.ActivateDrawing(dwg);
        }

        /// <summary>
        /// Builds a two-layer drawing of the given piece, with the side view at the bottom and the
        /// top view above it. The document's current piece is switched to the given piece only
        /// while the views are rendered.
        /// </summary>
        private void RenderDrawing(MiraRa.RenderSurface renderSurface, UTObjects.Base.PieceBase Piece)
        {
            // temporarily activate the indicated piece
            UTObjects.Base.PieceBase lastPiece = Document.CurrentPiece;
            // The view renders the document's current piece, so the piece is swapped in here and
            // restored after both views are rendered.
            Document.CurrentPiece = Piece;
            MiraRa.esgLayer topViewLayer = new MiraRa.esgLayer("");
            MiraRa.esgLayer sideViewLayer = new MiraRa.esgLayer("");
            // Each render leaves its geometry on the surface's system layer, and MoveGeometries
            // then takes it from there.
            Controller.View.RenderSideView(renderSurface, false);
            // Side-view geometry is moved out of the system layer before the top view is rendered,
            // so the two views end up on separate layers.
            sideViewLayer.MoveGeometries(renderSurface.Layers.SystemLayer);
            // The side view takes the piece's side-view layers directly, while the top view below
            // appends a clone of its layers.
            sideViewLayer.Append(Piece.SideViewGeometryLayers);
            Controller.View.RenderTopView(renderSurface, false);
            topViewLayer.MoveGeometries(renderSurface.Layers.SystemLayer);
            topViewLayer.Append(Piece.TopViewGeometryLayers.Clone());
            // Extents are refreshed before the side view's height is read, which sets how far the
            // top view is shifted.
            sideViewLayer.RefreshExtents();
            // move top view layer 'up'
            topViewLayer.Move(0, sideViewLayer.Extents.Height);
            // restore current piece
            Document.CurrentPiece = lastPiece;
            // The surface is left holding only the two composed layers.
            renderSurface.Layers = new MiraRa.esgLayers();
            // Selection is cleared so no geometry carries a selected state into the drawing.
            sideViewLayer.ClearSelection();
            topViewLayer.ClearSelection();
            renderSurface.Layers.Add(sideViewLayer);
            renderSurface.Layers.Add(topViewLayer);
        }

        /// <summary>
        /// Shown is raised only the first time the form is displayed, so the toolbar syncs with the
        /// document flags at that point.
        /// </summary>
        private void frmDefectTable_Shown(object sender, EventArgs e)
        {
            UpdateToolbarState();
        }

        #endregion
        #region Highlighting stuff
        /// <summary>
        /// Only graphics recorded in the list are un-highlighted, so the list must always hold
        /// exactly what was highlighted.
        /// </summary>
        private void UpdateHighlight()
        {
            // The old highlight is cleared first, so only the newly selected defect's geometry
            // stays highlighted.
            _highlightedGraphics.ForEach(gr => gr.Hilighted = false);
            _highlightedGraphics.Clear();

            // A defect with no geometry is not highlighted, and the list stays empty.
            if (SelectedDefect != null && SelectedDefect.DefectGeometry != null)
            {
                _highlightedGraphics.Add(SelectedDefect.DefectGeometry);
                SelectedDefect.DefectGeometry.Hilighted = true;
            }
        }
        #endregion

        #region Zoom Slider Business
        /// <summary>
        /// Runs only from SlidersChanged. It copies each slider's start and end into the selected
        /// defect's X1..Z2 pair.
        /// </summary>
        private void UpdateDefect()
        {
            if (SelectedDefect == null) return;

            SelectedDefect.X1 = defectWidth.Start;
            SelectedDefect.X2 = defectWidth.End;
            SelectedDefect.Y1 = defectHeight.Start;
            SelectedDefect.Y2 = defectHeight.End;
            SelectedDefect.Z1 = defectDepth.Start;
            SelectedDefect.Z2 = defectDepth.End;
            // Amplitude is kept to two decimals, e.g. 47.456 → 4745.6 → 4746 → 47.46.
            SelectedDefect.MaxAmplitude = Math.Round(valAmplitude.Value * 100.0) / 100.0;
        }

        /// <summary>
        /// The reverse of UpdateDefect. It loads the selected defect into the sliders and then
        /// widens the ranges so the piece and the values both fit.
        /// </summary>
        private void UpdateSliders()
        {
            if (SelectedDefect == null) return;

            defectWidth.Start = (float)SelectedDefect.X1;
            defectWidth.End = (float)SelectedDefect.X2;
            defectHeight.Start = (float)SelectedDefect.Y1;
            defectHeight.End = (float)SelectedDefect.Y2;
            defectDepth.Start = (float)SelectedDefect.Z1;
            defectDepth.End = (float)SelectedDefect.Z2;
            valAmplitude.Value = (float)SelectedDefect.MaxAmplitude;

            // Slider ranges only ever widen here, so a range set by a previous selection is never
            // shrunk. For example, a piece width of 200 guarantees at least −100..100 on the width
            // slider.
            defectWidth.MinValue = Math.Min(defectWidth.MinValue, -Document.SubjectPiece.Width / 2f);
            defectWidth.MaxValue = Math.Max(defectWidth.MaxValue, +Document.SubjectPiece.Width / 2f);
            defectHeight.MinValue = Math.Min(defectHeight.MinValue, Document.SubjectPiece.Thickness);
            defectHeight.MaxValue = Math.Max(defectHeight.MaxValue, -Document.SubjectPiece.Thickness);
            defectDepth.MinValue = Math.Min(defectDepth.MinValue, (float)Document.SubjectPiece.ExtrudeDepth);
            defectDepth.MaxValue = Math.Max(defectDepth.MaxValue, -(float)Document.SubjectPiece.ExtrudeDepth);

            // Enlarge extents as well based on value (in case values are outside usual zoom range)
            defectWidth.MinValue = Math.Min(defectWidth.MinValue, defectWidth.Start);
            defectWidth.MaxValue = Math.Max(defectWidth.MaxValue, defectWidth.End);
            defectHeight.MinValue = Math.Min(defectHeight.MinValue, defectHeight.Start);
            defectHeight.MaxValue = Math.Max(defectHeight.MaxValue, defectHeight.End);
            defectDepth.MinValue = Math.Min(defectDepth.MinValue, defectDepth.Start);
            defectDepth.MaxValue = Math.Max(defectDepth.MaxValue, defectDepth.End);
        }

        /// <summary>
        /// Committing edits and resetting bindings can raise grid events that lead back here. The
        /// guard keeps it to one pass at a time.
        /// </summary>
        private void UpdateDataGrid()
        {
            try
            {
                // Re-entrancy guard. Committing edits and refreshing can raise events that lead
                // back here, and the flag stops that recursion.
                if (_ignoreDGUpdates)
                    return;


                _ignoreDGUpdates = true;

                // Pending edits are committed and the grid is repainted. ResetBindings(false) then
                // makes bound controls re-read the values without a schema change, and the form
                // repaints last.
                CompleteEdits();
                gridDefects.Refresh();
                bindingSource.ResetBindings(false);
                Refresh();
            }
            finally
            {
                _ignoreDGUpdates = false;
            }
        }

        /// <summary>
        /// Pushes a changed defect to the sliders and grid. SlidersChanged goes the other way, from
        /// sliders to the defect.
        /// </summary>
        private void DefectChanged()
        {
            // Marks the document changed, reloads the sliders from the selected row, refreshes the
            // grid and renders.
            Document.Changed = true;
            UpdateSliders();
            UpdateDataGrid();
            Controller.RequestRender();
        }

        private void SlidersChanged()
        {
            // Writes the sliders into the selected defect first, so the grid refresh after it
            // shows the new values.
            Document.Changed = true;
            UpdateDefect();
            UpdateDataGrid();
            Controller.RequestRender();
        }

        private void defectWidth_Changed(object sender, EventArgs e)
        {
            // All four slider controls route to SlidersChanged. spinSlider1_Changed is the handler
            // wired to valAmplitude.
            SlidersChanged();
        }

        private void defectHeight_Changed(object sender, EventArgs e)
        {
            SlidersChanged();
        }

        private void defectDepth_Changed(object sender, EventArgs e)
        {
            SlidersChanged();
        }

        private void spinSlider1_Changed(object sender, EventArgs e)
        {
            SlidersChanged();
        }

        /// <summary>
        /// Rounds to the given number of decimal places, e.g. 3.14159 with 2 places → 314.159 → 314
        /// → 3.14. Math.Round's default rounds exact halves to even.
        /// </summary>
        private double RoundDouble(double d, int places = 2)
        {
            // places defaults to 2, which is what cmdMakeFromGeometry uses.
            double e = Math.Pow(10.0, places);
            d *= e;
            d = Math.Round(d);
            d /= e;
            return d;
        }

        /// <summary>
        /// Turns the first selected CAD graphic into a new defect, then removes the graphic from
        /// the view's layers. Nothing happens when no graphic is selected.
        /// </summary>
        private void cmdMakeFromGeometry_Click(object sender, EventArgs e)
        {
            var selGraphic = Controller.View.CadSurface.Layers.FirstSelected;
            if (selGraphic == null)
                return;

            CompleteEdits();
            // Add a new row
            Defect d = new Defect(
                "", -5.0, 5.0, 0.0, 5.0, 0.0, 5.0, 50.0, "");
            // The geometry is taken from the selected graphic before that graphic is removed from
            // the layers below.
            d.DefectGeometry = selGraphic.Clone();
            var bounds = selGraphic.BoundingRectangle();
            // Only X and Y come from the bounding rectangle. Z keeps the values passed to the
            // constructor.
            d.X1 = RoundDouble(bounds.Left);
            d.X2 = RoundDouble(bounds.Right);
            // Y is negated from the bounding rectangle. For example, Top 10 and Bottom 25 give Y1
            // −10 and Y2 −25.
            d.Y1 = RoundDouble(-bounds.Top);
            d.Y2 = RoundDouble(-bounds.Bottom);
            Controller.View.CadSurface.Layers.RemoveGraphic(selGraphic);
            Document.Defects.Add(d);
            // The slider update inside DefectChanged acts on whichever row is selected, which may
            // not be the new defect.
            DefectChanged();
            UpdateToolbarState();

        }

        private void panelAmp_Paint(object sender, PaintEventArgs e)
        {
            // Draws a silver line along the amplitude panel's top edge as a separator.
            e.Graphics.DrawLine(Pens.Silver, 0, 0, Width, 0);
        }

        private void pnlSliders_Paint(object sender, PaintEventArgs e)
        {
            // Draws a black line along the slider panel's top edge.
            e.Graphics.DrawLine(Pens.Black, 0, 0, Width, 0);
        }

        private void cmdShowProperties_CheckStateChanged(object sender, EventArgs e)
        {
            // The grid docks to fill, so it takes over the space when the slider panel is hidden.
            pnlSliders.Visible = cmdShowProperties.Checked;
        }
        #endregion

        // Some recent change is causing unwanted updates to the grid view
        // Please disable when deleting
        private bool _deletingDefect = false;

        /// <summary>
        /// The designer wires this handler to optReflective.Click. It stores the collection's
        /// reflective flag and requests a render.
        /// </summary>
        private void cmdReflective_Click(object sender, EventArgs e)
        {
            Document.Defects.Reflective = optReflective.Checked;
            Controller.RequestRender();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns the binding source and tooltip provider, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SYTAREX.UI.Popups.SuperTooltip toolTipProvider;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton cmdAdd;
        private System.Windows.Forms.ToolStripButton cmdDelete;
        private SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered gridDefects;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        protected System.Windows.Forms.HelpProvider theHelpProvider;
        private System.Windows.Forms.ToolStripButton cmdColumns;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.ToolStripButton cmdOpenPiece;
        private System.Windows.Forms.ToolStripButton cmdSavePiece;
        private System.Windows.Forms.ToolStripLabel toolStripSeparator1;
        private System.Windows.Forms.SaveFileDialog dlgFileSave;
        private System.Windows.Forms.OpenFileDialog dlgFileOpen;
        private System.Windows.Forms.ToolStripButton cmdPaste;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        protected internal System.Windows.Forms.ToolStripButton optIndicationsVisible;
        private System.Windows.Forms.ToolStripButton cmdAddDrawingset;
        protected internal System.Windows.Forms.ToolStripButton optIndicationsDimensionSize;
        protected internal System.Windows.Forms.ToolStripButton optIndicationsDimensionPosition;
        protected internal System.Windows.Forms.ToolStripButton optIndicationAnnotation;
        private System.Windows.Forms.ToolStripLabel toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton cmdMakeFromGeometry;
        private System.Windows.Forms.Panel pnlSliders;
        private System.Windows.Forms.Label label1;
        private DefectDimension defectWidth;
        private DefectDimension defectHeight;
        private DefectDimension defectDepth;
        private System.Windows.Forms.Panel panelAmp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private SYTAREX.UI.Graphite.SpinSlider valAmplitude;
        private System.Windows.Forms.ToolStripButton cmdShowProperties;
        private System.Windows.Forms.ToolStripButton optReflective;

        protected override void Dispose(bool disposing)
        {
            // The chain is left only when a handle exists on Windows, the same condition under
            // which the constructor joined it.
            if (disposing && IsHandleCreated && Environment.OSVersion.Platform == PlatformID.Win32NT)
                ChangeClipboardChain(Handle, _nextClipboardViewer);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup for the form. It creates every control, sets the slider defaults that
        /// UpdateSliders later widens, and wires all the event handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.theHelpProvider = new System.Windows.Forms.HelpProvider();
            this.dlgFileSave = new System.Windows.Forms.SaveFileDialog();
            this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
            this.gridDefects = new SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered();
            this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.cmdColumns = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cmdOpenPiece = new System.Windows.Forms.ToolStripButton();
            this.cmdSavePiece = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.optIndicationsVisible = new System.Windows.Forms.ToolStripButton();
            this.optReflective = new System.Windows.Forms.ToolStripButton();
            this.cmdShowProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripLabel();
            this.cmdDelete = new System.Windows.Forms.ToolStripButton();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.cmdMakeFromGeometry = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripLabel();
            this.optIndicationsDimensionPosition = new System.Windows.Forms.ToolStripButton();
            this.optIndicationsDimensionSize = new System.Windows.Forms.ToolStripButton();
            this.optIndicationAnnotation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripLabel();
            this.cmdPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripLabel();
            this.cmdAddDrawingset = new System.Windows.Forms.ToolStripButton();
            this.toolTipProvider = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.pnlSliders = new System.Windows.Forms.Panel();
            this.defectWidth = new DefectDimension();
            this.defectHeight = new DefectDimension();
            this.defectDepth = new DefectDimension();
            this.panelAmp = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.valAmplitude = new SYTAREX.UI.Graphite.SpinSlider();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDefects)).BeginInit();
            this.toolbar.SuspendLayout();
            this.pnlSliders.SuspendLayout();
            this.panelAmp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // theHelpProvider
            // 
            this.theHelpProvider.HelpNamespace = "ZennoRia.chm";
            // 
            // dlgFileSave
            // 
            this.dlgFileSave.DefaultExt = "ebi";
            this.dlgFileSave.Filter = "Contoso Beam Indications file (*.ebi)|*.ebi";
            this.dlgFileSave.Title = "Export Indications";
            // 
            // dlgFileOpen
            // 
            this.dlgFileOpen.Filter = "Contoso Beam Indications file (*.ebi)|*.ebi";
            this.dlgFileOpen.Title = "Import Indications";
            // 
            // gridDefects
            // 
            this.gridDefects.AllowUserToAddRows = false;
            this.gridDefects.AllowUserToDeleteRows = false;
            this.gridDefects.AllowUserToOrderColumns = true;
            this.gridDefects.AllowUserToResizeRows = false;
            this.gridDefects.AutoGenerateColumns = false;
            this.gridDefects.BackgroundColor = System.Drawing.Color.White;
            this.gridDefects.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDefects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDefects.DataSource = this.bindingSource;
            this.gridDefects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDefects.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridDefects.Location = new System.Drawing.Point(0, 30);
            this.gridDefects.MultiSelect = false;
            this.gridDefects.Name = "gridDefects";
            this.gridDefects.RowHeadersVisible = false;
            this.gridDefects.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridDefects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDefects.Size = new System.Drawing.Size(694, 514);
            this.gridDefects.TabIndex = 3;
            this.toolTipProvider.SetToolTipImage(this.gridDefects, null);
            this.gridDefects.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDefects_CellClick);
            this.gridDefects.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDefects_CellEndEdit);
            this.gridDefects.SelectionChanged += new System.EventHandler(this.gridDefects_SelectionChanged);
            // 
            // toolbar
            // 
            this.toolbar.AutoSize = false;
            this.toolbar.ClickThrough = true;
            this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdColumns,
            this.toolStripLabel1,
            this.cmdOpenPiece,
            this.cmdSavePiece,
            this.toolStripLabel2,
            this.optIndicationsVisible,
            this.optReflective,
            this.cmdShowProperties,
            this.toolStripSeparator1,
            this.cmdDelete,
            this.cmdAdd,
            this.cmdMakeFromGeometry,
            this.toolStripSeparator4,
            this.optIndicationsDimensionPosition,
            this.optIndicationsDimensionSize,
            this.optIndicationAnnotation,
            this.toolStripSeparator2,
            this.cmdPaste,
            this.toolStripSeparator3,
            this.cmdAddDrawingset});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2007;
            this.toolbar.OverrideBackground = false;
            this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolbar.ShowButtonAlways = false;
            this.toolbar.ShowDropButtonAlways = false;
            this.toolbar.ShowItemToolTips = false;
            this.toolbar.Size = new System.Drawing.Size(694, 30);
            this.toolbar.SuppressHighlighting = false;
            this.toolbar.TabIndex = 0;
            this.toolbar.Text = "plasticToolStrip1";
            this.toolTipProvider.SetToolTipImage(this.toolbar, null);
            // 
            // cmdColumns
            // 
            this.cmdColumns.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdColumns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdColumns.Image = global::ZennoRia.Properties.Resources.Columns;
            this.cmdColumns.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdColumns.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdColumns.Name = "cmdColumns";
            this.cmdColumns.Size = new System.Drawing.Size(23, 22);
            this.cmdColumns.Text = "$1686 Columns";
            this.toolTipProvider.SetToolTip(this.cmdColumns, "$1681 Columns");
            this.toolTipProvider.SetToolTipImage(this.cmdColumns, null);
            this.cmdColumns.Click += new System.EventHandler(this.cmdColumns_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(17, 22);
            this.toolStripLabel1.Text = "   ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel1, null);
            // 
            // cmdOpenPiece
            // 
            this.cmdOpenPiece.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdOpenPiece.Image = global::ZennoRia.Properties.Resources.FileOpen;
            this.cmdOpenPiece.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdOpenPiece.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdOpenPiece.Name = "cmdOpenPiece";
            this.cmdOpenPiece.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cmdOpenPiece.Size = new System.Drawing.Size(23, 22);
            this.cmdOpenPiece.Text = "$1099 Import";
            this.toolTipProvider.SetToolTip(this.cmdOpenPiece, "$1278 Import...");
            this.toolTipProvider.SetToolTipImage(this.cmdOpenPiece, null);
            this.cmdOpenPiece.ToolTipText = "$1278 Import...";
            this.cmdOpenPiece.Click += new System.EventHandler(this.cmdOpenPiece_Click);
            // 
            // cmdSavePiece
            // 
            this.cmdSavePiece.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSavePiece.Image = global::ZennoRia.Properties.Resources.FileSave;
            this.cmdSavePiece.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSavePiece.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSavePiece.Name = "cmdSavePiece";
            this.cmdSavePiece.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cmdSavePiece.Size = new System.Drawing.Size(23, 22);
            this.cmdSavePiece.Text = "$1100 Export";
            this.toolTipProvider.SetToolTip(this.cmdSavePiece, "$1402 Export...");
            this.toolTipProvider.SetToolTipImage(this.cmdSavePiece, null);
            this.cmdSavePiece.ToolTipText = "$1402 Export...";
            this.cmdSavePiece.Click += new System.EventHandler(this.cmdSavePiece_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripLabel2.Size = new System.Drawing.Size(17, 22);
            this.toolStripLabel2.Text = "   ";
            this.toolTipProvider.SetToolTipImage(this.toolStripLabel2, null);
            // 
            // optIndicationsVisible
            // 
            this.optIndicationsVisible.Checked = true;
            this.optIndicationsVisible.CheckOnClick = true;
            this.optIndicationsVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.optIndicationsVisible.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.optIndicationsVisible.Image = global::ZennoRia.Properties.Resources.VisibilityVisible;
            this.optIndicationsVisible.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.optIndicationsVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optIndicationsVisible.Name = "optIndicationsVisible";
            this.optIndicationsVisible.Size = new System.Drawing.Size(23, 22);
            this.optIndicationsVisible.Text = "$2151 Show Indications";
            this.toolTipProvider.SetToolTip(this.optIndicationsVisible, "$2151 Show Indications");
            this.toolTipProvider.SetToolTipImage(this.optIndicationsVisible, null);
            this.optIndicationsVisible.Click += new System.EventHandler(this.optIndicationsVisible_Click);
            // 
            // optReflective
            // 
            this.optReflective.CheckOnClick = true;
            this.optReflective.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.optReflective.Image = global::ZennoRia.Properties.Resources.ReflectOffDefect;
            this.optReflective.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.optReflective.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optReflective.Name = "optReflective";
            this.optReflective.Size = new System.Drawing.Size(23, 22);
            this.toolTipProvider.SetToolTip(this.optReflective, "$2200 Reflect Off Of Indications\nToggle whether or not beams will reflect off of indications.");
            this.toolTipProvider.SetToolTipImage(this.optReflective, null);
            this.optReflective.Click += new System.EventHandler(this.cmdReflective_Click);
            // 
            // cmdShowProperties
            // 
            this.cmdShowProperties.Checked = true;
            this.cmdShowProperties.CheckOnClick = true;
            this.cmdShowProperties.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmdShowProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdShowProperties.Image = global::ZennoRia.Properties.Resources.Properties;
            this.cmdShowProperties.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdShowProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdShowProperties.Name = "cmdShowProperties";
            this.cmdShowProperties.Size = new System.Drawing.Size(23, 22);
            this.cmdShowProperties.Text = "toolStripButton1";
            this.toolTipProvider.SetToolTip(this.cmdShowProperties, "Show Indication Properties");
            this.toolTipProvider.SetToolTipImage(this.cmdShowProperties, null);
            this.cmdShowProperties.CheckStateChanged += new System.EventHandler(this.cmdShowProperties_CheckStateChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripSeparator1.Size = new System.Drawing.Size(17, 22);
            this.toolStripSeparator1.Text = "   ";
            this.toolTipProvider.SetToolTipImage(this.toolStripSeparator1, null);
            // 
            // cmdDelete
            // 
            this.cmdDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdDelete.Image = global::ZennoRia.Properties.Resources.DefectRemove;
            this.cmdDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cmdDelete.Size = new System.Drawing.Size(23, 22);
            this.cmdDelete.Text = "$1664 Remove Indication";
            this.toolTipProvider.SetToolTip(this.cmdDelete, "$1680 Remove Indication");
            this.toolTipProvider.SetToolTipImage(this.cmdDelete, null);
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAdd.Image = global::ZennoRia.Properties.Resources.DefectAdd;
            this.cmdAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cmdAdd.Size = new System.Drawing.Size(23, 22);
            this.cmdAdd.Text = "$1663 Add Indication";
            this.toolTipProvider.SetToolTip(this.cmdAdd, "$1678 Add Indication");
            this.toolTipProvider.SetToolTipImage(this.cmdAdd, null);
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdMakeFromGeometry
            // 
            this.cmdMakeFromGeometry.Image = global::ZennoRia.Properties.Resources.crack;
            this.cmdMakeFromGeometry.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdMakeFromGeometry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdMakeFromGeometry.Name = "cmdMakeFromGeometry";
            this.cmdMakeFromGeometry.Size = new System.Drawing.Size(148, 22);
            this.cmdMakeFromGeometry.Text = "Make from geometry";
            this.toolTipProvider.SetToolTipImage(this.cmdMakeFromGeometry, null);
            this.cmdMakeFromGeometry.Click += new System.EventHandler(this.cmdMakeFromGeometry_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(17, 22);
            this.toolStripSeparator4.Text = "   ";
            this.toolTipProvider.SetToolTipImage(this.toolStripSeparator4, null);
            // 
            // optIndicationsDimensionPosition
            // 
            this.optIndicationsDimensionPosition.CheckOnClick = true;
            this.optIndicationsDimensionPosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.optIndicationsDimensionPosition.Image = global::ZennoRia.Properties.Resources.tbrDimensionPosition;
            this.optIndicationsDimensionPosition.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.optIndicationsDimensionPosition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optIndicationsDimensionPosition.Name = "optIndicationsDimensionPosition";
            this.optIndicationsDimensionPosition.Size = new System.Drawing.Size(23, 22);
            this.toolTipProvider.SetToolTip(this.optIndicationsDimensionPosition, "$2148 Position Dimensions");
            this.toolTipProvider.SetToolTipImage(this.optIndicationsDimensionPosition, null);
            this.optIndicationsDimensionPosition.Click += new System.EventHandler(this.optIndicationsDimensionPosition_Click);
            // 
            // optIndicationsDimensionSize
            // 
            this.optIndicationsDimensionSize.CheckOnClick = true;
            this.optIndicationsDimensionSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.optIndicationsDimensionSize.Image = global::ZennoRia.Properties.Resources.tbrDimensionSize;
            this.optIndicationsDimensionSize.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.optIndicationsDimensionSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optIndicationsDimensionSize.Name = "optIndicationsDimensionSize";
            this.optIndicationsDimensionSize.Size = new System.Drawing.Size(23, 22);
            this.toolTipProvider.SetToolTip(this.optIndicationsDimensionSize, "$2149 Size Dimensions");
            this.toolTipProvider.SetToolTipImage(this.optIndicationsDimensionSize, null);
            this.optIndicationsDimensionSize.Click += new System.EventHandler(this.optIndicationsDimensionSize_Click);
            // 
            // optIndicationAnnotation
            // 
            this.optIndicationAnnotation.CheckOnClick = true;
            this.optIndicationAnnotation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.optIndicationAnnotation.Image = global::ZennoRia.Properties.Resources.tbrDimensionAnnotation;
            this.optIndicationAnnotation.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.optIndicationAnnotation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.optIndicationAnnotation.Name = "optIndicationAnnotation";
            this.optIndicationAnnotation.Size = new System.Drawing.Size(23, 22);
            this.toolTipProvider.SetToolTip(this.optIndicationAnnotation, "$2150 ID Annotations");
            this.toolTipProvider.SetToolTipImage(this.optIndicationAnnotation, null);
            this.optIndicationAnnotation.Click += new System.EventHandler(this.optIndicationAnnotation_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripSeparator2.Size = new System.Drawing.Size(17, 22);
            this.toolStripSeparator2.Text = "   ";
            this.toolTipProvider.SetToolTipImage(this.toolStripSeparator2, null);
            // 
            // cmdPaste
            // 
            this.cmdPaste.Enabled = false;
            this.cmdPaste.Image = global::ZennoRia.Properties.Resources.EditPaste;
            this.cmdPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPaste.Name = "cmdPaste";
            this.cmdPaste.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cmdPaste.Size = new System.Drawing.Size(97, 22);
            this.cmdPaste.Text = "$2147 Paste";
            this.toolTipProvider.SetToolTip(this.cmdPaste, "Paste from ESInspectionBank");
            this.toolTipProvider.SetToolTipImage(this.cmdPaste, null);
            this.cmdPaste.ToolTipText = "$2146 Paste from ESInspectionBank";
            this.cmdPaste.Click += new System.EventHandler(this.cmdPaste_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(17, 22);
            this.toolStripSeparator3.Text = "   ";
            this.toolTipProvider.SetToolTipImage(this.toolStripSeparator3, null);
            // 
            // cmdAddDrawingset
            // 
            this.cmdAddDrawingset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAddDrawingset.Image = global::ZennoRia.Properties.Resources.DrawingAdd;
            this.cmdAddDrawingset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAddDrawingset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddDrawingset.Name = "cmdAddDrawingset";
            this.cmdAddDrawingset.Size = new System.Drawing.Size(23, 22);
            this.cmdAddDrawingset.Text = "$1858 Add Drawingset";
            this.toolTipProvider.SetToolTip(this.cmdAddDrawingset, "$1858 Add Drawingset");
            this.toolTipProvider.SetToolTipImage(this.cmdAddDrawingset, null);
            this.cmdAddDrawingset.Click += new System.EventHandler(this.cmdAddDrawingset_Click);
            // 
            // toolTipProvider
            // 
            this.toolTipProvider.InitialDelay = 1000;
            this.toolTipProvider.ShowDelay = 10000;
            // 
            // pnlSliders
            // 
            this.pnlSliders.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlSliders.Controls.Add(this.defectWidth);
            this.pnlSliders.Controls.Add(this.defectHeight);
            this.pnlSliders.Controls.Add(this.defectDepth);
            this.pnlSliders.Controls.Add(this.panelAmp);
            this.pnlSliders.Controls.Add(this.label1);
            this.pnlSliders.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSliders.Location = new System.Drawing.Point(0, 368);
            this.pnlSliders.Name = "pnlSliders";
            this.pnlSliders.Size = new System.Drawing.Size(694, 176);
            this.pnlSliders.TabIndex = 9;
            this.toolTipProvider.SetToolTipImage(this.pnlSliders, null);
            this.pnlSliders.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSliders_Paint);
            // 
            // defectWidth
            // 
            this.defectWidth.BackColor = System.Drawing.Color.WhiteSmoke;
            this.defectWidth.Center = 35F;
            this.defectWidth.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.defectWidth.End = 60F;
            this.defectWidth.EndText = "X2";
            this.defectWidth.Glyph = global::ZennoRia.Properties.Resources.DefectAxisX;
            this.defectWidth.Location = new System.Drawing.Point(0, 22);
            this.defectWidth.MaxValue = 100F;
            this.defectWidth.MinValue = 0F;
            this.defectWidth.Name = "defectWidth";
            this.defectWidth.Size = new System.Drawing.Size(694, 39);
            this.defectWidth.SizeText = "$1185 Width";
            this.defectWidth.Start = 10F;
            this.defectWidth.StartText = "X1";
            this.defectWidth.TabIndex = 5;
            this.toolTipProvider.SetToolTipImage(this.defectWidth, null);
            this.defectWidth.TopBorderColor = System.Drawing.Color.Silver;
            this.defectWidth.Changed += new System.EventHandler(this.defectWidth_Changed);
            // 
            // defectHeight
            // 
            this.defectHeight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.defectHeight.Center = 35F;
            this.defectHeight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.defectHeight.End = 60F;
            this.defectHeight.EndText = "Y2";
            this.defectHeight.Glyph = global::ZennoRia.Properties.Resources.DefectAxisY;
            this.defectHeight.Location = new System.Drawing.Point(0, 61);
            this.defectHeight.MaxValue = 100F;
            this.defectHeight.MinValue = 0F;
            this.defectHeight.Name = "defectHeight";
            this.defectHeight.Size = new System.Drawing.Size(694, 39);
            this.defectHeight.SizeText = "$1187 Height";
            this.defectHeight.Start = 10F;
            this.defectHeight.StartText = "Y1";
            this.defectHeight.TabIndex = 6;
            this.toolTipProvider.SetToolTipImage(this.defectHeight, null);
            this.defectHeight.TopBorderColor = System.Drawing.Color.Silver;
            this.defectHeight.Changed += new System.EventHandler(this.defectHeight_Changed);
            // 
            // defectDepth
            // 
            this.defectDepth.BackColor = System.Drawing.Color.WhiteSmoke;
            this.defectDepth.Center = 35F;
            this.defectDepth.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.defectDepth.End = 60F;
            this.defectDepth.EndText = "Z2";
            this.defectDepth.Glyph = global::ZennoRia.Properties.Resources.DefectAxisZ;
            this.defectDepth.Location = new System.Drawing.Point(0, 100);
            this.defectDepth.MaxValue = 100F;
            this.defectDepth.MinValue = 0F;
            this.defectDepth.Name = "defectDepth";
            this.defectDepth.Size = new System.Drawing.Size(694, 39);
            this.defectDepth.SizeText = "$1184 Length";
            this.defectDepth.Start = 10F;
            this.defectDepth.StartText = "Z1";
            this.defectDepth.TabIndex = 7;
            this.toolTipProvider.SetToolTipImage(this.defectDepth, null);
            this.defectDepth.TopBorderColor = System.Drawing.Color.Silver;
            this.defectDepth.Changed += new System.EventHandler(this.defectDepth_Changed);
            // 
            // panelAmp
            // 
            this.panelAmp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelAmp.Controls.Add(this.pictureBox1);
            this.panelAmp.Controls.Add(this.valAmplitude);
            this.panelAmp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAmp.Location = new System.Drawing.Point(0, 139);
            this.panelAmp.Name = "panelAmp";
            this.panelAmp.Size = new System.Drawing.Size(694, 37);
            this.panelAmp.TabIndex = 9;
            this.toolTipProvider.SetToolTipImage(this.panelAmp, null);
            this.panelAmp.Paint += new System.Windows.Forms.PaintEventHandler(this.panelAmp_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ZennoRia.Properties.Resources.DefectAmp;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.toolTipProvider.SetToolTipImage(this.pictureBox1, null);
            // 
            // valAmplitude
            // 
            this.valAmplitude.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.valAmplitude.CaptionAlignment = default(SYTAREX.UI.CaptionAlignments);
            this.valAmplitude.CaptionWidth = 0;
            this.valAmplitude.DisplayMode = default(SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes);
            this.valAmplitude.FillVisible = true;
            this.valAmplitude.Format = "0.00";
            this.valAmplitude.Glyph = null;
            this.valAmplitude.HardMax = 1E+07F;
            this.valAmplitude.HardMin = -1E+07F;
            this.valAmplitude.HideDisabledText = false;
            this.valAmplitude.Increment = 1F;
            this.valAmplitude.Key = null;
            this.valAmplitude.Location = new System.Drawing.Point(43, 8);
            this.valAmplitude.Max = 100F;
            this.valAmplitude.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valAmplitude.Min = 0F;
            this.valAmplitude.MinimumSize = new System.Drawing.Size(80, 15);
            this.valAmplitude.Name = "valAmplitude";
            this.valAmplitude.OverrideMax = true;
            this.valAmplitude.ScaleValue = 0F;
            this.valAmplitude.ShowDisabledValue = true;
            this.valAmplitude.Size = new System.Drawing.Size(656, 15);
            this.valAmplitude.TabIndex = 8;
            this.valAmplitude.Text = null;
            this.valAmplitude.TicSpace = 0F;
            this.toolTipProvider.SetToolTipImage(this.valAmplitude, null);
            this.valAmplitude.UnitLabel = "%";
            this.valAmplitude.UnitMode = SYTAREX.UI.UnitModes.Percent;
            this.valAmplitude.UnitSystem = default(SYTAREX.UI.UnitsSystem);
            this.valAmplitude.UnitWidth = 45;
            this.valAmplitude.Value = 0F;
            this.valAmplitude.ValueCM = 0F;
            this.valAmplitude.ValueDM = 0F;
            this.valAmplitude.ValueFT = 0F;
            this.valAmplitude.ValueIN = 0F;
            this.valAmplitude.ValueM = 0F;
            this.valAmplitude.ValueMM = 0F;
            this.valAmplitude.Changed += new System.EventHandler(this.spinSlider1_Changed);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 14);
            this.label1.TabIndex = 10;
            this.label1.Text = "Indication Properties";
            this.toolTipProvider.SetToolTipImage(this.label1, null);
            // 
            // frmDefectTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(694, 544);
            this.Controls.Add(this.pnlSliders);
            this.Controls.Add(this.gridDefects);
            this.Controls.Add(this.toolbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.theHelpProvider.SetHelpKeyword(this, "Indications_Table.htm");
            this.theHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MinimumSize = new System.Drawing.Size(700, 376);
            this.Name = "frmDefectTable";
            this.theHelpProvider.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "$1665 Indication Table";
            this.toolTipProvider.SetToolTipImage(this, null);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDefectTable_FormClosing);
            this.Load += new System.EventHandler(this.frmDefectTable_Load);
            this.Shown += new System.EventHandler(this.frmDefectTable_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDefects)).EndInit();
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.pnlSliders.ResumeLayout(false);
            this.pnlSliders.PerformLayout();
            this.panelAmp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
