/*
 * Paints a list of layers as fixed-height rows below an optional toolbar, and lets the user show
 * or hide a layer, lock it, pick the current layer, rename it, add, delete and reorder layers, and
 * move selected graphics into the current layer. OnPaint, GetLayer and GetLayerBounds each work
 * out row positions with the same steps, so they must stay in step. The layer hit on mouse up is
 * kept in _mouseLayer, and a double click then renames that layer. Changes go out through events
 * and through the CAD surface, whose lock flag and toolbar follow the current layer. A single
 * textbox laid over a row does the renaming: Enter, loss of focus or a click outside the rows
 * keeps the new name, and Escape cancels it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MiraRa.Controls
{
    public class LayerList : UserControl
    {
        /// <summary>
        /// Row height in pixels. With a 30-pixel toolbar the first row starts at y=29 and the
        /// second at y=51.
        /// </summary>
        const int ITEM_HEIGHT = 22;
        /// <summary>
        /// All of these events pass null EventArgs except ClosePressed, which passes on the
        /// button's click args. LayerVisibilityChanged is also raised when layers are reordered.
        /// </summary>
        public event EventHandler LayerVisibilityChanged;
        public event EventHandler LayerVisibilityDeleted;
        public event EventHandler LayerAdded;
        public event EventHandler LayerDeleted;
        public event EventHandler LayerEdited;
        public event EventHandler ClosePressed;
        /// <summary>
        /// The row under the last mouse up, or null if the click was outside the rows.
        /// OnDoubleClick reads it, so a double click renames the row of the mouse up before it.
        /// </summary>
        private esgLayer _mouseLayer;
        private Point _mouseLocation;

        private esgLayers _Layers;
        /// <summary>
        /// An optional store of visibility by layer ID. When it is set, painting reads visibility
        /// from it instead of Layer.Visible.
        /// </summary>
        private Views.LayerStates _LayerStates;
        /// <summary>
        /// The layer being renamed. It is non-null only while a rename is pending, and FinishRename
        /// writes the textbox text into it.
        /// </summary>
        private esgLayer _layerRename;
        /// <summary>
        /// Set only by the surface constructor. The add, delete, lock and current-layer handlers
        /// and RefreshDrawing all call into it.
        /// </summary>
        private CADSurface _CADSurface;
        private bool _blnShowToolbar = true;
        private bool _blnFullEditor = true;
        private bool _blnShowActiveLayer = true;
        private bool _blnShowLockState = true;
        /// <summary>
        /// When false, clicking the visibility icon only toggles _LayerStates. The layer's own
        /// Visible flag is left alone and no event is raised.
        /// </summary>
        private bool _blnUpdateLayers = true;

        /// <summary>
        /// The surface constructor below does not set these styles, but InitializeComponent sets
        /// DoubleBuffered for both constructors.
        /// </summary>
        public LayerList()
        {
            // prevent flashing and resizing artifacts (from MSDN)
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
        }

        public LayerList(CADSurface surface)
        {
            InitializeComponent();
            _CADSurface = surface;
        }

        /// <summary>
        /// Gets or Sets the esgLayers used by the LayerView
        /// </summary>
        public esgLayers Layers
        {
            get { return _Layers; }
            set
            {
                // A null collection disables the whole toolbar. Otherwise the button states are
                // worked out again for the new collection before the repaint.
                _Layers = value;
                UpdateToolbarState();
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or Sets the LayerStates used by the LayerView
        /// </summary>
        public MiraRa.Views.LayerStates LayerStates
        {
            get { return _LayerStates; }
            set
            {
                // Only a repaint is needed, because the toolbar state does not depend on the
                // visibility store.
                _LayerStates = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Indicates whether to include the toolbar on the layer list
        /// </summary>
        public bool ShowToolbar
        {
            get { return _blnShowToolbar; }
            set
            {
                // Row positions in painting and hit testing also depend on this flag, since rows
                // start below the toolbar only when it is shown.
                _blnShowToolbar = value;
                UpdateToolbarState();
            }
        }

        /// <summary>
        /// Indicates whether to highlight the selected layer
        /// </summary>
        public bool ShowActiveLayer
        {
            get { return _blnShowActiveLayer; }
            // Read only during painting. The setter does not repaint.
            set { _blnShowActiveLayer = value; }
        }

        /// <summary>
        /// Indicates whether to show the layer locked state
        /// </summary>
        public bool ShowLockState
        {
            get { return _blnShowLockState; }
            // Besides showing the lock icon, this moves the name text 18 pixels right and turns on
            // both lock-toggle clicks and current-layer selection clicks.
            set { _blnShowLockState = value; }
        }

        /// <summary>
        /// Indicates whether to update the layer locations when they are moved
        /// </summary>
        public bool UpdateLayers
        {
            get { return _blnUpdateLayers; }
            set { _blnUpdateLayers = value; }
        }

        #region Заметки
        /// <summary>
        /// Update the state of the toolbar based depending on  the number of layers in the list
        /// </summary>
        private void UpdateToolbarState()
        {
            // A hidden toolbar skips all enable logic. With no layers, the strip is shown but
            // disabled.
            if (!_blnShowToolbar)
            {
                toolbar.Visible = false;
                return;
            }

            toolbar.Visible = true;

            if (_Layers == null)
            {
                toolbar.Enabled = false;
                return;
            }

            toolbar.Enabled = true;
            // Delete needs at least two layers so that one is left to become current. Up and Down
            // are turned off at the ends of the list, so the Insert index in their handlers stays
            // in range.
            cmdDelete.Enabled = _Layers.Count > 1;
            cmdLayerUp.Enabled = _Layers.CurrentLayer != _Layers.FirstLayer;
            cmdLayerDown.Enabled = _Layers.CurrentLayer != _Layers.LastLayer;
            cmdMoveGeometries.Enabled = _Layers.CountSelected > 0;
        }

        /// <summary>
        /// Draw the layers
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The whole client area is cleared before the null check, so an empty control still
            // shows a white background.
            e.Graphics.FillRectangle(Brushes.White, ClientRectangle);
            int intTop = 0;
            // Rows start one pixel above the toolbar's bottom edge, so the first row's top border
            // overlaps it. For example, toolbar height 30 gives intTop 29.
            if (_blnShowToolbar) intTop += toolbar.Height - 1;

            if (_Layers == null) return; //we don't have any layers to draw

            foreach (esgLayer Layer in _Layers)
            {
                Rectangle rLayer = new Rectangle(0, intTop, this.Width, ITEM_HEIGHT);
                // Widening the row by one pixel on each side puts its left and right border lines
                // outside the client area, so only the horizontal lines show.
                rLayer.X -= 1;
                rLayer.Width += 2;

                //draw border and background
                if (Layer == Layers.CurrentLayer && _blnShowActiveLayer)
                {
                    e.Graphics.FillRectangle(Brushes.Orange, rLayer);
                }
                else
                {
                    e.Graphics.FillRectangle(Brushes.WhiteSmoke, rLayer);
                }
                e.Graphics.DrawRectangle(Pens.Gray, rLayer);

                //draw visibility state
                if (_LayerStates != null)
                {
                    // The visibility icon sits at x=4, matching the click zone 4 to 20 in
                    // OnMouseUp.
                    if (_LayerStates.GetLayerVisible(Layer.ID))
                    {
                        e.Graphics.DrawImage(Properties.Resources.VisibilityVisible, 4, rLayer.Top + 4);
                    }
                    else
                    {
                        e.Graphics.DrawImage(Properties.Resources.VisibilityHidden, 4, rLayer.Top + 4);
                    }
                }
                else
                {
                    if (Layer.Visible)
                    {
                        e.Graphics.DrawImage(Properties.Resources.VisibilityVisible, 4, rLayer.Top + 4);
                    }
                    else
                    {
                        e.Graphics.DrawImage(Properties.Resources.VisibilityHidden, 4, rLayer.Top + 4);
                    }
                }

                // Names start at x=24, just right of the visibility icon. When the lock icon is
                // drawn at x=24 as well, the name moves to x=42.
                int intX = 24;

                //draw edit state
                if (_blnShowLockState)
                {
                    intX += 18;
                    if (Layer.Locked)
                    {
                        e.Graphics.DrawImage(Properties.Resources.EditDisabled, 24, rLayer.Top + 4);
                    }
                    else
                    {
                        e.Graphics.DrawImage(Properties.Resources.EditEnabled, 24, rLayer.Top + 4);
                    }
                }

                //print layer name
                e.Graphics.DrawString(Layer.Name, Font, Brushes.Black, intX, rLayer.Top + 4);

                // Rows are laid out in collection order, so index n starts at the first row's top
                // plus n*22.
                intTop += ITEM_HEIGHT;
            }
        }

        /// <summary>
        /// Surface requesting new layer to be added
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // The name comes from the count, so with three layers the new one is "Layer 4". Names
            // can repeat after a delete.
            esgLayer Layer = new esgLayer("");
            Layer.Name = string.Format("Layer {0}", _Layers.Count + 1);
            _Layers.Add(Layer);
            // The new layer becomes current, and the rename box opens on its row straight away.
            _Layers.CurrentLayer = Layer;
            Invalidate();
            RenameLayer(Layer);
            UpdateToolbarState();

            // The surface's lock flag is cleared for the new current layer without reading
            // Layer.Locked.
            _CADSurface.LayerLocked = false;
            _CADSurface.UpdateToolbarState(false);

            if (LayerAdded != null) LayerAdded(this, null);
        }

        private void RaiseLayerVisibilityChanged()
        {
            //raise LayerVisibilityChaned notification
            if (LayerVisibilityChanged != null) LayerVisibilityChanged(this, null);

            // With no external visibility store, the change is saved through the layers' own
            // LayerStates object.
            if (_LayerStates == null) _Layers.LayerStates.SaveLayerStates(_Layers);
        }

        /// <summary>
        /// User has clicked on the layer object. The curernt layer and state of the layer needs to be updated
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Click zones along x: 4 to 20 toggles visibility, 24 to 40 toggles the lock (only
            // when ShowLockState), and anything else selects the layer. For example, x=10 toggles
            // visibility, x=30 toggles the lock and x=100 makes the row current. With
            // ShowLockState off, clicks outside the visibility zone only repaint.
            _mouseLayer = GetLayer(e.Location);
            _mouseLocation = e.Location;

            if (_mouseLayer != null)
            {
                if (_mouseLocation.X > 3 && _mouseLocation.X < 21)
                {
                    //toggle the visibility
                    if (_LayerStates != null)
                    {
                        // The store is toggled whatever UpdateLayers is set to. The layer's own
                        // flag and the event depend on UpdateLayers below.
                        _LayerStates.ToggleLayerVisible(_mouseLayer.ID);
                    }

                    if (_blnUpdateLayers)
                    {
                        _mouseLayer.Visible = !_mouseLayer.Visible;
                        RaiseLayerVisibilityChanged();
                    }
                }
                else if (_mouseLocation.X > 23 && _mouseLocation.X < 41 && _blnShowLockState)
                {
                    //toggle the lock state
                    _mouseLayer.Locked = !_mouseLayer.Locked;
                    // The surface's lock flag follows only when the toggled layer is the current
                    // one.
                    if (_mouseLayer.ID == _Layers.CurrentLayer.ID)
                    {
                        _CADSurface.LayerLocked = _mouseLayer.Locked;
                        _CADSurface.UpdateToolbarState(false);
                    }
                    if (LayerEdited != null) LayerEdited(this, null);
                }
                else if (_blnShowLockState)
                {
                    //make this the current layer
                    _Layers.CurrentLayer = _mouseLayer;
                    UpdateToolbarState();
                    _CADSurface.LayerLocked = _Layers.CurrentLayer.Locked;
                    _CADSurface.UpdateToolbarState(false);
                }
                Invalidate();
            }
            else
            {
                // A click below the last row or on no row keeps any pending rename.
                FinishRename();
                return;
            }            
        }

        /// <summary>
        /// Let the user rename the layer if they double click on it
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // If the mouse up hit no row, _mouseLayer is null and RenameLayer returns without
            // doing anything.
            RenameLayer(_mouseLayer);
        }

        /// <summary>
        /// Change the name of the specified layer
        /// </summary>
        /// <param name="Layer"></param>
        private void RenameLayer(esgLayer Layer)
        {
            if (Layer == null) return;
            Rectangle rLayer = GetLayerBounds(Layer);
            // A layer that is not in the list gets Rectangle.Empty, so no edit starts.
            if (rLayer == Rectangle.Empty) return;

            _layerRename = Layer;

            // The row's X is -1, so the box starts at x=42, where the name text starts when the
            // lock icon is shown. Its width fills the rest of the control less 2 pixels.
            txtRename.Left = rLayer.X + 43;
            txtRename.Top = rLayer.Y + 1;
            txtRename.Width = this.Width - txtRename.Left - 2;
            txtRename.Visible = true;
            txtRename.Text = _layerRename.Name;
            txtRename.SelectAll();
            // The focus lets a later loss of focus keep the edit through txtRename_LostFocus.
            txtRename.Focus();
        }

        /// <summary>
        /// Get the selected layer based on the location of the mouse cursor
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        private esgLayer GetLayer(Point location)
        {
            // Uses the same row steps as OnPaint and returns the first row that holds the point.
            if (_Layers == null) return null;

            int intTop = 0;

            if (_blnShowToolbar)
                intTop = toolbar.Height - 1;

            foreach (esgLayer Layer in _Layers)
            {
                Rectangle rLayer = new Rectangle(0, intTop, this.Width, ITEM_HEIGHT);

                rLayer.X -= 1;
                rLayer.Width += 2;

                if (rLayer.Contains(location))
                {
                    return Layer;
                }
                intTop += ITEM_HEIGHT;
            }
            return null;
        }

        /// <summary>
        /// Matches by reference and returns Rectangle.Empty when the layer is not found or there
        /// are no layers.
        /// </summary>
        private Rectangle GetLayerBounds(esgLayer Layer)
        {
            if (_Layers == null) return Rectangle.Empty;

            int intTop = 0;
            if (_blnShowToolbar)
                intTop = toolbar.Height - 1;

            foreach (esgLayer EachLayer in _Layers)
            {
                if (EachLayer == Layer)
                {
                    Rectangle rLayer = new Rectangle(0, intTop, this.Width, ITEM_HEIGHT);
                    rLayer.X -= 1;
                    rLayer.Width += 2;
                    return rLayer;
                }
                intTop += ITEM_HEIGHT;
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// Finalize the rename
        /// </summary>
        private void FinishRename()
        {
            // Clearing _layerRename means a repeated call only hides the box and repaints, and
            // raises no second LayerEdited.
            if (_layerRename != null)
            {
                _layerRename.Name = txtRename.Text;
                _layerRename = null;
                if (LayerEdited != null) LayerEdited(this, null);
            }
            txtRename.Visible = false;
            Invalidate();
        }

        /// <summary>
        /// Cancel the rename operation
        /// </summary>
        private void CancelRename()
        {
            // _layerRename stays set, so a later FinishRename writes this restored name back. The
            // name is unchanged, but LayerEdited is still raised.
            if (_layerRename != null)  txtRename.Text = _layerRename.Name;
            txtRename.Visible = false;
            Invalidate();
        }

        /// <summary>
        /// Key pressed on the txtRename textbox. We need to respond
        /// to the escape and enter keys
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                FinishRename();
            else if (e.KeyCode == Keys.Escape)
                CancelRename();
        }

        private void txtRename_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // CancelRename only restores text and hides the box, so running it from both key
            // handlers gives the same result.
            if (e.KeyCode == Keys.Escape) CancelRename();
        }

        /// <summary>
        /// The rename textbox lost focus, so keep the new name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRename_LostFocus(object sender, EventArgs e)
        {
            // Losing focus keeps whatever text is in the box.
            FinishRename();
        }

        /// <summary>
        /// They pressed the close button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            if (ClosePressed != null) ClosePressed(this, e);
        }

        /// <summary>
        /// Move the selected geometries into the selected layer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdMoveGeometries_Click(object sender, EventArgs e)
        {
            // Any pending rename is kept before the layer list changes.
            FinishRename();

            if (_Layers.CurrentLayer == null) return;

            // Selected graphics already in the current layer are not collected, so they stay where
            // they are.
            List<esgGraphic> geometries = new List<esgGraphic>();

            //look for layers that have selected graphics
            foreach (esgLayer Layer in _Layers)
            {
                if (Layer != _Layers.CurrentLayer)
                {
                    foreach (esgGraphic Graphic in Layer)
                    {
                        if (Graphic.Selected) geometries.Add(Graphic);
                    }
                }
            }           

            //remove the selected graphics from their original layers
            foreach (esgGraphic Graphic in geometries)
            {
                // Each graphic is removed from the first layer other than the current one that
                // contains it.
                foreach (esgLayer Layer in _Layers)
                {
                    if (Layer != _Layers.CurrentLayer && Layer.Contains(Graphic))
                    {
                        Layer.Remove(Graphic);
                        break;
                    }
                }
            }

            //add the selected graphics to this layer
            foreach (esgGraphic Graphic in geometries)
            {
                // Moved graphics are added to the current layer in the order they were collected.
                _Layers.CurrentLayer.Add(Graphic);
            }

            RefreshDrawing();
            if (LayerEdited != null) LayerEdited(this, null);
            
        }

        /// <summary>
        /// Move the current layer up in the stack
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdLayerUp_Click(object sender, EventArgs e)
        {
            // A pending rename is kept first, so the rename box is hidden before the rows move.
            FinishRename();

            esgLayer Layer = _Layers.CurrentLayer;

            // Remove then Insert at index-1, so a current layer at index 2 ends up at 1 and stays
            // current. This relies on the Up button being disabled for the first layer.
            int intIndex = _Layers.IndexOf(Layer);

            _Layers.Remove(Layer);

            _Layers.Insert(intIndex - 1, Layer);

            Invalidate();
            UpdateToolbarState();

            if (LayerVisibilityChanged != null) LayerVisibilityChanged(this, null);

            RefreshDrawing();
        }

        /// <summary>
        /// Move the current layer down the stack
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdLayerDown_Click(object sender, EventArgs e)
        {
            FinishRename();

            esgLayer Layer = _Layers.CurrentLayer;

            // Remove then Insert at index+1. With four layers and the current one at 1, the list
            // shrinks to three and the layer goes in at 2, after the former third item. The Down
            // button is disabled for the last layer.
            int intIndex = _Layers.IndexOf(Layer);

            _Layers.Remove(Layer);

            _Layers.Insert(intIndex + 1, Layer);

            Invalidate();
            UpdateToolbarState();

            if (LayerVisibilityChanged != null) LayerVisibilityChanged(this, null);

            RefreshDrawing();
        }

        /// <summary>
        /// Delete the current layer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            FinishRename();

            //confirm delete
            if (_Layers.CurrentLayer.Count > 0)
            {
                if (MessageBox.Show(string.Format("Are you sure you want to delete this layer?\n{0} graphics in the layer will be also deleted.", _Layers.CurrentLayer.Count), "Delete Layer", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
            }

            int intIndex = _Layers.IndexOf(_Layers.CurrentLayer);

            _Layers.Remove(_Layers.CurrentLayer);

            // If the last layer was removed, the index steps back. For example, with three layers,
            // deleting index 2 leaves a count of 2 and selects index 1, while deleting index 0
            // selects the former second layer at 0. Delete is enabled only with two or more
            // layers, so one always remains.
            if (intIndex > _Layers.Count - 1) intIndex--;   //back up by one

            _Layers.CurrentLayer = _Layers[intIndex];

            Invalidate();
            UpdateToolbarState();

            _CADSurface.LayerLocked = _Layers.CurrentLayer.Locked;
            _CADSurface.UpdateToolbarState(false);

            // LayerVisibilityDeleted is raised before the drawing refresh and LayerDeleted after
            // it.
            if (LayerVisibilityDeleted != null) LayerVisibilityDeleted(this, null);

            RefreshDrawing();

            if (LayerDeleted != null) LayerDeleted(this, null);
        }

        /// <summary>
        /// Localize the control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayerList_Load(object sender, EventArgs e)
        {
            try
            {                
                // Loads the locale file from the startup folder with the stored locale setting,
                // defaulting to English, then translates the controls and components. Any failure
                // leaves the designer text as it is.
                SYTAREX.UI.Services.sytarexLocalization l = new SYTAREX.UI.Services.sytarexLocalization();
                l.LoadLocale(Application.StartupPath + @"\ZenroTix.xmloc", SYTAREX.Services.sytarexRegistry.AppSetting.Load("Locale", "English"));
                l.LocalizeControls(this, null);
                l.LocalizeComponents(components);
            }
            catch (Exception)
            {
               
            }
        }

        /// <summary>
        /// Rename the current layer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdRename_Click(object sender, EventArgs e)
        {
            // RenameLayer returns without doing anything if there is no current layer.
            RenameLayer(_Layers.CurrentLayer);            
        }

        /// <summary>
        /// Refresh the drawing
        /// </summary>
        private void RefreshDrawing()
        {
            // Redrawing is handed to the surface, so callers need _CADSurface to be set.
            _CADSurface.RefreshDrawing();
        }
        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip component created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.cmdDelete = new System.Windows.Forms.ToolStripButton();
            this.cmdClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cmdLayerUp = new System.Windows.Forms.ToolStripButton();
            this.cmdLayerDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cmdMoveGeometries = new System.Windows.Forms.ToolStripButton();
            this.tooltips = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.txtRename = new System.Windows.Forms.TextBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.cmdRename = new System.Windows.Forms.ToolStripButton();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.AutoSize = false;
            this.toolbar.ClickThrough = true;
            this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd,
            this.cmdDelete,
            this.cmdClose,
            this.toolStripLabel1,
            this.cmdLayerUp,
            this.cmdLayerDown,
            this.toolStripLabel2,
            this.cmdMoveGeometries,
            this.toolStripLabel3,
            this.cmdRename});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.OutlookSquaredAlt;
            this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolbar.ShowButtonAlways = false;
            this.toolbar.ShowDropButtonAlways = false;
            this.toolbar.ShowItemToolTips = false;
            this.toolbar.Size = new System.Drawing.Size(315, 30);
            this.toolbar.SuppressHighlighting = false;
            this.toolbar.TabIndex = 0;
            this.tooltips.SetToolTipImage(this.toolbar, null);
            // 
            // cmdAdd
            // 
            this.cmdAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdAdd.Image = global::MiraRa.Properties.Resources.LayersAdd;
            this.cmdAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(23, 22);
            this.tooltips.SetToolTip(this.cmdAdd, "$1471 Add Layer");
            this.tooltips.SetToolTipImage(this.cmdAdd, null);
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdDelete.Image = global::MiraRa.Properties.Resources.LayersDelete;
            this.cmdDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(23, 22);
            this.tooltips.SetToolTip(this.cmdDelete, "$1472 Delete Layer");
            this.tooltips.SetToolTipImage(this.cmdDelete, null);
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdClose.Image = global::MiraRa.Properties.Resources.LayersClose;
            this.cmdClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(23, 22);
            this.tooltips.SetToolTipImage(this.cmdClose, null);
            this.cmdClose.Visible = false;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(11, 22);
            this.toolStripLabel1.Text = " ";
            this.tooltips.SetToolTipImage(this.toolStripLabel1, null);
            // 
            // cmdLayerUp
            // 
            this.cmdLayerUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdLayerUp.Image = global::MiraRa.Properties.Resources.LayersUp;
            this.cmdLayerUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdLayerUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdLayerUp.Name = "cmdLayerUp";
            this.cmdLayerUp.Size = new System.Drawing.Size(23, 22);
            this.tooltips.SetToolTip(this.cmdLayerUp, "$1473 Move Layer Up");
            this.tooltips.SetToolTipImage(this.cmdLayerUp, null);
            this.cmdLayerUp.Click += new System.EventHandler(this.cmdLayerUp_Click);
            // 
            // cmdLayerDown
            // 
            this.cmdLayerDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdLayerDown.Image = global::MiraRa.Properties.Resources.LayersDown;
            this.cmdLayerDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdLayerDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdLayerDown.Name = "cmdLayerDown";
            this.cmdLayerDown.Size = new System.Drawing.Size(23, 22);
            this.tooltips.SetToolTip(this.cmdLayerDown, "$1474 Move Layer Down");
            this.tooltips.SetToolTipImage(this.cmdLayerDown, null);
            this.cmdLayerDown.Click += new System.EventHandler(this.cmdLayerDown_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(11, 22);
            this.toolStripLabel2.Text = " ";
            this.tooltips.SetToolTipImage(this.toolStripLabel2, null);
            // 
            // cmdMoveGeometries
            // 
            this.cmdMoveGeometries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdMoveGeometries.Image = global::MiraRa.Properties.Resources.LayersMove;
            this.cmdMoveGeometries.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdMoveGeometries.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdMoveGeometries.Name = "cmdMoveGeometries";
            this.cmdMoveGeometries.Size = new System.Drawing.Size(23, 22);
            this.tooltips.SetToolTip(this.cmdMoveGeometries, "$1475 Move Geometries");
            this.tooltips.SetToolTipImage(this.cmdMoveGeometries, null);
            this.cmdMoveGeometries.Click += new System.EventHandler(this.cmdMoveGeometries_Click);
            // 
            // tooltips
            // 
            this.tooltips.InitialDelay = 1000;
            this.tooltips.ShowDelay = 10000;
            // 
            // txtRename
            // 
            this.txtRename.Location = new System.Drawing.Point(35, 91);
            this.txtRename.Name = "txtRename";
            this.txtRename.Size = new System.Drawing.Size(100, 20);
            this.txtRename.TabIndex = 1;
            this.tooltips.SetToolTipImage(this.txtRename, null);
            this.txtRename.Visible = false;
            this.txtRename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRename_KeyDown);
            this.txtRename.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtRename_PreviewKeyDown);
            this.txtRename.LostFocus += new System.EventHandler(this.txtRename_LostFocus);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(11, 22);
            this.toolStripLabel3.Text = " ";
            this.tooltips.SetToolTipImage(this.toolStripLabel3, null);
            // 
            // cmdRename
            // 
            this.cmdRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdRename.Image = global::MiraRa.Properties.Resources.Rename;
            this.cmdRename.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRename.Name = "cmdRename";
            this.cmdRename.Size = new System.Drawing.Size(23, 22);
            this.cmdRename.Text = "toolStripButton1";
            this.tooltips.SetToolTip(this.cmdRename, "Rename Layer\nRename the selected layer");
            this.tooltips.SetToolTipImage(this.cmdRename, null);
            this.cmdRename.Click += new System.EventHandler(this.cmdRename_Click);
            // 
            // LayerList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtRename);
            this.Controls.Add(this.toolbar);
            this.DoubleBuffered = true;
            this.Name = "LayerList";
            this.Size = new System.Drawing.Size(315, 213);
            this.tooltips.SetToolTipImage(this, null);
            this.Load += new System.EventHandler(this.LayerList_Load);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Its visibility and enable state are set only by UpdateToolbarState, and its height sets
        /// where the first row starts.
        /// </summary>
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton cmdAdd;
        private System.Windows.Forms.ToolStripButton cmdDelete;
        private System.Windows.Forms.ToolStripButton cmdClose;
        private SYTAREX.UI.Popups.SuperTooltip tooltips;
        /// <summary>
        /// The single rename box, hidden except while RenameLayer has an edit pending.
        /// </summary>
        private TextBox txtRename;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton cmdLayerUp;
        private ToolStripButton cmdLayerDown;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton cmdMoveGeometries;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton cmdRename;
    }
}
