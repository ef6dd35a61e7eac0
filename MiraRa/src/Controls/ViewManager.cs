/*
 * Popup panel that pairs a view list with a layer list over a RenderSurface. Setting Layers hands
 * the same esgLayers to both lists. Selecting a view shows that view's layer states in the layer
 * list and updates the toolbar. The toolbar buttons zoom to, rename or draw a viewport, and
 * refresh requests are forwarded to the surface.
 */
using System;
using System.Windows.Forms;
using SYTAREX.UI.Popups;
using MiraRa.Controls.ViewList;

namespace MiraRa.Controls
{
    public partial class ViewManager : PopupContentUserControl
    {
        RenderSurface _renderSurface;

        public ViewManager(RenderSurface RenderSurface)
        {
            InitializeComponent();
            _renderSurface = RenderSurface;
        }

        public esgLayers Layers
        {
            set
            {
                lstLayers.Layers = value;
                lstViews.Layers = value;
                // View rows are 21 pixels each, so the top pane ends just under the last view row.
                splitMain.SplitterDistance = lstViews.ListHeight;
            }
            get { return lstViews.Layers; }
        }

        private void cmdWindowToView_Click(object sender, EventArgs e)
        {
            // The Default row has no viewport, so this falls back to a centered zoom-fit.
            esgViewPort vp = lstViews.SelectedView.ViewPort;
            if (vp != null)
                _renderSurface.Zoom((esgLine)vp);
            else
                _renderSurface.ZoomFit(FitAlignment.Center, 0, true, true);
        }

        private void lstLayers_LayerVisibilityChanged(object sender, EventArgs e)
        {
            _renderSurface.RefreshDrawing();
        }

        private void lstViews_LayerSelected(object Sender)
        {
            lstLayers.LayerStates = lstViews.SelectedView.layerStates;
            // UpdateLayers is on only when the states shown are the shared esgLayers states, which
            // the Default row carries.
            if (lstLayers.LayerStates == lstLayers.Layers.LayerStates)
                lstLayers.UpdateLayers = true;
            else
                lstLayers.UpdateLayers = false;
            UpdateToolbarState();
        }

        internal void RefreshDrawing()
        {
            _renderSurface.RefreshDrawing();
        }

        void UpdateToolbarState()
        {
            cmdRenameView.Enabled = lstViews.SelectedView.ViewPort != null;
        }

        private void cmdRenameView_Click(object sender, EventArgs e)
        {
            lstViews.StartRename();
        }

        private void lstViews_RefreshDrawing(object Sender)
        {
            _renderSurface.RefreshDrawing();
        }

        private void cmdAddView_Click(object sender, EventArgs e)
        {
            ClosePopup();
            _renderSurface.DrawViewPort("");
        }
    }
}
