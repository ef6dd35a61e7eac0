/*
 * A tool window for editing the piece's advanced weld bevel. A bevel type can be picked from a
 * preset list, regions are added from a gallery and edited in stacked panels, and inspection zones
 * are shown and added. Changes go to the weld held by the piece, and WeldChanged marks the
 * document dirty, clears the controller's reflective geometries and broadcasts piece and weld
 * changes. CopyViewToModel then copies the panel order into the weld and rebuilds the bevel
 * against the piece. Closing by the user only hides the window after taking an undo snapshot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using ZennoRia.UTObjects.Weld.Regions;

namespace ZennoRia
{
    /// <summary>
    /// Editor of the piece's advanced weld bevel: a bevel type to start from, the stacked region
    /// parameter panels, and the inspection zones built from the bevel. Every change rebuilds the
    /// bevel against the piece and is broadcast like a piece change.
    /// </summary>
    public class frmAdvancedWeldEditor : TransparentMoveForm
    {
        /// <summary>
        /// Raised after any weld change and after a manual zone is added.
        /// </summary>
        public event EventHandler ZonesChanged;

        private ToolStrip toolbar;
        private ToolStripDropDownButton cmdWeldType;
        private ToolStripDropDownButton cmdAddRegion;
        private ToolStripButton cmdShowZones;
        private ToolStripButton cmdAddZone;
        private ZennoRia.UTObjects.Weld.WeldBevelRegionList regionList;
        private Panel zoneList;
        private ZennoRia.UTObjects.Weld.BevelRegionGallery regionGallery;

        // The weld the region panels were last filled from.
        private ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel _weld;

        /// <summary>
        /// The layout is built in code by InitializeComponent.
        /// </summary>
        public frmAdvancedWeldEditor()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            toolbar = new ToolStrip();
            cmdWeldType = new ToolStripDropDownButton("Weld Type", Properties.Resources.WeldType);
            cmdAddRegion = new ToolStripDropDownButton("Add Region", Properties.Resources.WeldRegionAdd);
            cmdShowZones = new ToolStripButton("Zones", Properties.Resources.WeldZones);
            cmdAddZone = new ToolStripButton("Add Zone");
            regionList = new ZennoRia.UTObjects.Weld.WeldBevelRegionList();
            zoneList = new Panel();
            regionGallery = new ZennoRia.UTObjects.Weld.BevelRegionGallery();
            SuspendLayout();

            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            toolbar.Items.AddRange(new ToolStripItem[] { cmdWeldType, cmdAddRegion, cmdShowZones, cmdAddZone });
            AddWeldType("V-Type Standard", Properties.Resources.WeldVTypeStandard, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.VTypeStandard);
            AddWeldType("V-Type Complex", Properties.Resources.WeldVTypeComplex, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.VTypeComplex);
            AddWeldType("J-Type Standard", Properties.Resources.WeldJTypeStandard, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.JTypeStandard);
            AddWeldType("J-Type Complex", Properties.Resources.WeldJTypeComplex, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.JTypeComplex);
            AddWeldType("CRC-Type Standard", Properties.Resources.WeldCRCTypeStandard, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.CrcTypeStandard);
            AddWeldType("CRC-Type Complex", Properties.Resources.WeldCRCTypeComplex, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.CrcTypeComplex);
            AddWeldType("Hour Glass 1", Properties.Resources.WeldHourGlass1, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.HourGlass1);
            AddWeldType("Hour Glass 2", Properties.Resources.WeldHourGlass2, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.HourGlass2);
            AddWeldType("Flair 1", Properties.Resources.WeldFlair1, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.Flair1);
            AddWeldType("Flair 2", Properties.Resources.WeldFlair2, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.Flair2);
            AddWeldType("K-Type", Properties.Resources.WeldKType, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.KType1);
            AddWeldType("Offset Type", Properties.Resources.WeldOffsetType, ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel.OffsetType1);
            cmdAddRegion.DropDown = regionGallery;
            regionGallery.ItemClicked += regionGallery_ItemClicked;
            cmdShowZones.CheckOnClick = true;
            cmdShowZones.Click += cmdShowZones_Click;
            cmdAddZone.Click += cmdAddZone_Click;

            regionList.Dock = DockStyle.Fill;
            regionList.AutoScroll = true;
            regionList.ParameterChanged += regionList_ParameterChanged;

            zoneList.Dock = DockStyle.Bottom;
            zoneList.Height = 180;
            zoneList.AutoScroll = true;

            ClientSize = new Size(380, 560);
            Controls.Add(regionList);
            Controls.Add(zoneList);
            Controls.Add(toolbar);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Weld Properties";
            FormClosing += frmAdvancedWeldEditor_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The factory is called on each click, so every pick installs a fresh bevel rather than a
        /// shared one.
        /// </summary>
        private void AddWeldType(string caption, Image image, Func<ZennoRia.UTObjects.Weld.esgAdvancedWeldBevel> factory)
        {
            ToolStripItem item = cmdWeldType.DropDownItems.Add(caption, image);
            item.Click += (s, e) =>
            {
                // The new bevel replaces the piece's weld; _weld still points at the old one until
                // UpdateView runs.
                Document.SubjectPiece.WeldGeometry = factory();
                WeldChanged();
            };
        }

        /// <summary>
        /// Height limit of the region panels, the piece thickness.
        /// </summary>
        public float MaxParamHeightValue
        {
            // Setter only; UpdateView overwrites it with the piece thickness on each call.
            set { regionList.MaxParamHeightValue = value; }
        }

        /// <summary>
        /// Reloads the panels from the piece's weld.
        /// </summary>
        public void UpdateView()
        {
            // The panels are rebuilt only for another weld, so a panel being edited is kept.
            if (_weld != Document.SubjectPiece.AdvancedWeldBevel)
            {
                _weld = Document.SubjectPiece.AdvancedWeldBevel;
                // Old panels are removed before the new weld's are added; a null weld leaves the
                // list empty.
                regionList.ClearRegions();
                if (_weld != null) regionList.SetWeld(_weld);
            }
            regionList.MaxParamHeightValue = Document.SubjectPiece.Thickness;
            // Regions can be added only when the weld reports HasRegions.
            cmdAddRegion.Enabled = _weld != null && _weld.HasRegions;
            // Zone buttons need both a weld and the zonal module.
            cmdShowZones.Enabled = cmdAddZone.Enabled = _weld != null && Controller.MODULE_Zonal;
            cmdShowZones.Checked = _weld != null && _weld.ShowZones;
            UpdateZones();
        }

        private void UpdateZones()
        {
            zoneList.SuspendLayout();
            // The zone panels are always rebuilt from scratch, so edits to the zone list show up.
            zoneList.Controls.Clear();
            zoneList.Visible = _weld != null && _weld.ShowZones;
            if (zoneList.Visible)
            {
                foreach (var zone in _weld.Zones)
                {
                    var ui = new ZennoRia.UTObjects.Weld.WeldZoneParams(zone);
                    ui.Dock = DockStyle.Top;
                    zoneList.Controls.Add(ui);
                    // With DockStyle.Top a control brought to the front docks last, so each zone
                    // lands below the previous one and the panels keep the list order.
                    ui.BringToFront();
                }
            }
            zoneList.ResumeLayout();
        }

        public void UpdateReadoutUnits()
        {
            UpdateReadoutUnits(this);
        }

        /// <summary>
        /// Walks the control tree depth-first, so sliders nested in other controls are updated too.
        /// </summary>
        private void UpdateReadoutUnits(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                UpdateReadoutUnits(c);
                if (c is SpinSlider)
                {
                    (c as SpinSlider).UpdateUnitState();
                    c.Invalidate();
                }
            }
        }

        /// <summary>
        /// Takes the region order and deletions from the panels (the panels write their values
        /// straight into the regions) and rebuilds the bevel against the piece.
        /// </summary>
        public void CopyViewToModel()
        {
            var weld = Document.SubjectPiece.AdvancedWeldBevel;
            if (weld == null) return;
            // Panel order is taken only when the panels show this same weld; a weld swapped in
            // since UpdateView is just rebuilt.
            if (weld == _weld) regionList.UpdateWeld(weld);
            weld.BuildWeldBevel(Document.SubjectPiece);
        }

        private void WeldChanged()
        {
            Document.Changed = true;
            // Setting this to null drops the controller's reflective geometries.
            Controller.ReflectiveGeometries = null;
            // The piece broadcast goes out before the weld broadcast.
            Controller.BroadcastPieceParameterChanged();
            Controller.BroadcastWeldParameterChanged();
            if (ZonesChanged != null) ZonesChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// A parameter edit also refreshes the zone panels, since zones are built from the bevel.
        /// </summary>
        private void regionList_ParameterChanged(object sender)
        {
            WeldChanged();
            UpdateZones();
        }

        private void regionGallery_ItemClicked(object sender, string key)
        {
            if (_weld == null) return;
            switch (key)
            {
                // Upper fill, hot pass and root replace any existing region; fills and root fills
                // are appended.
                case "UF": _weld.UpperFill = new WeldBevelRegionUpperFill(); break;
                case "F": _weld.AddFill(new WeldBevelRegionFill()); break;
                case "HPJ": _weld.HotPass = new WeldBevelRegionHotPassJType(); break;
                case "HPV": _weld.HotPass = new WeldBevelRegionHotPassVType(); break;
                case "R": _weld.Root = new WeldBevelRegionRoot(); break;
                case "RF": _weld.AddRootFill(new WeldBevelRegionRootFill()); break;
                // Unknown keys return before any change is broadcast.
                default: return;
            }
            // The panels are rebuilt from the weld, so the new region is not lost by the copy.
            regionList.SetWeld(_weld);
            WeldChanged();
        }

        private void cmdShowZones_Click(object sender, EventArgs e)
        {
            if (_weld == null) return;
            _weld.ShowZones = cmdShowZones.Checked;
            // Reading the value back keeps the button in step with what the weld holds.
            cmdShowZones.Checked = _weld.ShowZones;
            UpdateZones();
            Controller.RequestRender();
        }

        private void cmdAddZone_Click(object sender, EventArgs e)
        {
            if (_weld == null) return;
            // The dialog is disposed when the block ends, including on cancel.
            using (var frm = new frmAddManualZone())
            {
                frm.Weld = _weld;
                if (frm.ShowDialog(this) != DialogResult.OK) return;
                _weld.Zones.Add(frm.NewZone);
            }
            // Adding a zone marks the document changed and redraws, but does not run the
            // broadcasts in WeldChanged.
            Document.Changed = true;
            UpdateZones();
            Controller.RequestRender();
            if (ZonesChanged != null) ZonesChanged(this, EventArgs.Empty);
        }

        private void frmAdvancedWeldEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The snapshot is taken on every close request, whatever the reason.
            Controller.UndoSnapshot("Edits to Weld");
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Hide();
                // Cancelling a user close keeps the form alive for reuse; closes for other
                // reasons, such as shutdown, go ahead.
                e.Cancel = true;
                if (Owner != null) Owner.Focus();
            }
        }
    }
}
