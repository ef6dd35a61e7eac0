/*
 * Keeps a zonal calibration block model and its designer form in step, and redraws the block
 * whenever an input changes. CopyViewToModel reads every control into the model held in _calBlock.
 * ParameterChanged pairs it with Generate(true), which rebuilds the targets and renders them as a
 * table, side view, top view or 3D view, depending on which view button is checked. After
 * rendering, Generate pushes model-derived values back to the form: toolbar state, enable states
 * and the automatic block lengths. The _initializing flag stops this cycle while controls are set
 * in code, and the Spacing handlers let only non-negative numbers in their text boxes trigger a
 * rebuild.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.CalBlock;
using ZennoRia.Properties;
using ZennoRia.UTObjects.Weld;
using MiraRa;
using ES3DViewport;
using ZennoRia.UTObjects;
using SYTAREX.UI.Services;
using SYTAREX.Services;
using SYTAREX.UI.Graphite;

#endregion

namespace ZennoRia.CalBlock
{
	public partial class frmZonalCalBlockDesigner : Form
	{
		/// <summary>
		/// Copies every control into the model. Parsing uses Double.Parse, which throws
		/// FormatException on text that is not a number, so the offset boxes must hold valid
		/// numbers before this runs. It ends with UpdateVisibility so that enable states follow the
		/// new flags at once.
		/// </summary>
		public void CopyViewToModel()
		{
			// The block is fetched from Document again, so the values go into the document's
			// current block rather than a reference held from earlier.
			_calBlock = Document.ZonalCalBlock;

			// General
			_calBlock.AutoGenerate = cmdAutoGenerate.Checked;
			_calBlock.Width = valWidth.Value;
			_calBlock.OverlapWidth = valOverlapWidth.Value;
			_calBlock.AutoLength = chkAutoLength.Checked;
			// Manual lengths are written only when auto length is off. Otherwise the model's own
			// lengths are kept, and UpdateCalculatedParameters copies them back into these
			// sliders, so the two directions never overwrite each other.
			if (!_calBlock.AutoLength)
			{
				_calBlock.USWingLength = valUSWingLength.Value;
				_calBlock.USCenterLength = valUSCenterLength.Value;
				_calBlock.DSCenterLength = valDSCenterLength.Value;
				_calBlock.DSWingLength = valDSWingLength.Value;
			}
			_calBlock.ZBlock = rdoZBlock.Checked;

			// Mounting Bracket
			mountingBracket1.CopyControlsToModel(_calBlock);

			// Notches
			centerNotchParams.CopyControlsToObject(_calBlock.CenterNotchBuilder);
			capNotch05Params.CopyControlsToObject(_calBlock.CapNotch05Builder);
			capNotch10Params.CopyControlsToObject(_calBlock.CapNotch10Builder);
			capNotchHAZParams.CopyControlsToObject(_calBlock.CapNotchHazBuilder);
			rootNotch05Params.CopyControlsToObject(_calBlock.RootNotch05Builder);
			rootNotch10Params.CopyControlsToObject(_calBlock.RootNotch10Builder);
			rootNotch15Params.CopyControlsToObject(_calBlock.RootNotch15Builder);
			rootNotchHAZParams.CopyControlsToObject(_calBlock.RootNotchHazBuilder);

			// Fill Holes
			fillsParams.CopyControlsToObject(_calBlock.FillsBuilder);
			hotPassParams.CopyControlsToObject(_calBlock.HotPassBuilder);
			rootFillsParams.CopyControlsToObject(_calBlock.RootFillsBuilder);

			// Volumetric
			volumetricsParams.CopyControlsToObject(_calBlock.VolumetricsBuilder);
			volumetricRootsParams.CopyControlsToObject(_calBlock.VolumetricRootsBuilder);

			// Targets
			TOFDODParams.CopyControlsToObject(_calBlock.TOFDODBuilder);
			TOFDOD2Params.CopyControlsToObject(_calBlock.TOFDOD2Builder);
			TOFDIDParams.CopyControlsToObject(_calBlock.TOFDIDBuilder);
			transODParams.CopyControlsToObject(_calBlock.TransODBuilder);
			transIDParams.CopyControlsToObject(_calBlock.TransIDBuilder);
			wtStripParams.CopyControlsToObject(_calBlock.WTStripBuilder);

			// Misc
			sideDrilledHoleODParams.CopyControlsToObject(_calBlock.SDHODBuilder);
			sideDrilledHoleIDParams.CopyControlsToObject(_calBlock.SDHIDBuilder);

			// Visibility
			_calBlock.NotchesVisible = cmdNotchesVisisble.Checked;
			_calBlock.NotchesDimsVisible = cmdNotchesDimsVisible.Checked;
			_calBlock.FillsVisible = cmdFillsVisible.Checked;
			_calBlock.FillsDimsVisible = cmdFillsDimsVisible.Checked;
			_calBlock.VolumetricsVisible = cmdVolumetricsVisible.Checked;
			_calBlock.VolumetricsDimsVisible = cmdVolumetricsDimsVisible.Checked;
			_calBlock.TOFDVisible = cmdTOFDVisible.Checked;
			_calBlock.TOFDDimsVisible = cmdTOFDDimsVisible.Checked;
			_calBlock.TransverseVisible = cmdTransverseVisible.Checked;
			_calBlock.TransverseDimsVisible = cmdTransverseDimsVisible.Checked;
			_calBlock.MiscVisible = cmdMiscVisible.Checked;
			_calBlock.MiscDimsVisible = cmdMiscDimsVisible.Checked;
			_calBlock.SlotVisible = cmdSlotsVisible.Checked;
			_calBlock.SlotDimsVisible = cmdSlotsDimsVisible.Checked;

			// Positioning
			_calBlock.PositionFrom = rdoCenter.Checked ? PositionFrom.Center : (rdoUSEdge.Checked ? PositionFrom.US : PositionFrom.DS);
			_calBlock.AutoPositioning = chkAutoPositioning.Checked;
			_calBlock.Symmetrical = chkSymmetrical.Checked;
			_calBlock.OverlapNotches = chkOverlapNotches.Checked;
			_calBlock.OverlapFills = chkOverlapFills.Checked;
			_calBlock.OverlapVolumetrics = chkOverlapVolumetrics.Checked;
			_calBlock.OverlapFillsThreshold = valOverlapFillsThreshold.Value;
			_calBlock.OverlapVolumetricsThreshold = valOverlapVolumetricsThreshold.Value;

			// Other
			_calBlock.ShowWeld = chkShowWeld.Checked;
			_calBlock.ShowHAZ = chkShowHAZ.Checked;
			_calBlock.ShowUSODPositionDims = chkShowUSODPositionDims.Checked;
			_calBlock.ShowUSIDPositionDims = chkShowUSIDPositionDims.Checked;
			_calBlock.ShowDSODPositionDims = chkShowDSODPositionDims.Checked;
			_calBlock.ShowDSIDPositionDims = chkShowDSIDPositionDims.Checked;
			_calBlock.ShowNotchEdgeDims = chkShowNotchEdgeDims.Checked;
			_calBlock.SeparateWings = chkSeparateWings.Checked;
			_calBlock.SeparateStreams = chkSeparateStreams.Checked;
			_calBlock.HorizontalTopView = chkHorizonalTopView.Checked;
			_calBlock.UpstreamLabel = txtUpstreamLabel.Text;
			_calBlock.DownstreamLabel = txtDownstreamLabel.Text;

			// Render
			_calBlock.ShowOnMainSurface = cmdShow.Checked;

			// PositionOffsets is a 7-by-7 table of spacings between target types, filled
			// symmetrically: each ordered pair and its reverse read the same text box. For
			// example, [Center][Notch] and [Notch][Center] both come from txtCenterNotch. That
			// gives 49 entries from 28 boxes: 7 for a type paired with itself and 21 for the
			// distinct pairs. Editing one off-diagonal box therefore changes two entries.
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Center] = Double.Parse(txtCenterCenter.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Notch] = Double.Parse(txtCenterNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Transverse] = Double.Parse(txtTransCenter.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.FlatBottomHole] = Double.Parse(txtCenterFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.WTStrip] = Double.Parse(txtWTCenter.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Edge] = Double.Parse(txtEdgeCenter.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.WingEdge] = Double.Parse(txtWingCenter.Text);

			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.Center] = Double.Parse(txtCenterNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.Notch] = Double.Parse(txtNotchNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.Transverse] = Double.Parse(txtTransNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.FlatBottomHole] = Double.Parse(txtFBHNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.WTStrip] = Double.Parse(txtWTNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.Edge] = Double.Parse(txtEdgeNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.WingEdge] = Double.Parse(txtWingNotch.Text);

			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Center] = Double.Parse(txtTransCenter.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Notch] = Double.Parse(txtTransNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Transverse] = Double.Parse(txtTransTrans.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.FlatBottomHole] = Double.Parse(txtTransFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.WTStrip] = Double.Parse(txtWTTrans.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Edge] = Double.Parse(txtEdgeTrans.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.WingEdge] = Double.Parse(txtWingTrans.Text);

			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.Center] = Double.Parse(txtCenterFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.Notch] = Double.Parse(txtFBHNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.Transverse] = Double.Parse(txtTransFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.FlatBottomHole] = Double.Parse(txtFBHFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.WTStrip] = Double.Parse(txtWTFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.Edge] = Double.Parse(txtEdgeFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.WingEdge] = Double.Parse(txtWingFBH.Text);

			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Center] = Double.Parse(txtWTCenter.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Notch] = Double.Parse(txtWTNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Transverse] = Double.Parse(txtWTTrans.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.FlatBottomHole] = Double.Parse(txtWTFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.WTStrip] = Double.Parse(txtWTWT.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Edge] = Double.Parse(txtEdgeWT.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.WingEdge] = Double.Parse(txtWingWT.Text);

			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Center] = Double.Parse(txtEdgeCenter.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Notch] = Double.Parse(txtEdgeNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Transverse] = Double.Parse(txtEdgeTrans.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.FlatBottomHole] = Double.Parse(txtEdgeFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.WTStrip] = Double.Parse(txtEdgeWT.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Edge] = Double.Parse(txtEdgeEdge.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.WingEdge] = Double.Parse(txtEdgeWing.Text);

			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Center] = Double.Parse(txtWingCenter.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Notch] = Double.Parse(txtWingNotch.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Transverse] = Double.Parse(txtWingTrans.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.FlatBottomHole] = Double.Parse(txtWingFBH.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.WTStrip] = Double.Parse(txtWingWT.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Edge] = Double.Parse(txtEdgeWing.Text);
			_calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.WingEdge] = Double.Parse(txtWingWing.Text);

			UpdateVisibility();
		}

		/// <summary>
		/// Enables controls from the model flags, not from the control states, so it must run after
		/// the model is updated. Length sliders are editable only when auto length is off. Auto
		/// length, symmetry, the overlap options and the offsets panel need auto positioning. Each
		/// threshold slider needs both auto positioning and its own overlap option: with auto
		/// positioning on but overlap fills off, the fills threshold stays disabled.
		/// </summary>
		private void UpdateVisibility()
		{
			chkAutoLength.Enabled = _calBlock.AutoPositioning;

			valUSWingLength.Enabled = !_calBlock.AutoLength;
			valUSCenterLength.Enabled = !_calBlock.AutoLength;
			valDSCenterLength.Enabled = !_calBlock.AutoLength;
			valDSWingLength.Enabled = !_calBlock.AutoLength;

			chkSymmetrical.Enabled = _calBlock.AutoPositioning;
			chkOverlapNotches.Enabled = _calBlock.AutoPositioning;
			chkOverlapFills.Enabled = _calBlock.AutoPositioning;
			chkOverlapVolumetrics.Enabled = _calBlock.AutoPositioning;

			panelPositionOffsets.Enabled = _calBlock.AutoPositioning;

			valOverlapFillsThreshold.Enabled = _calBlock.AutoPositioning && _calBlock.OverlapFills;
			valOverlapVolumetricsThreshold.Enabled = _calBlock.AutoPositioning && _calBlock.OverlapVolumetrics;
		}

		/// <summary>
		/// Starts from a default where only Add is enabled. Clone and Remove turn on only in table
		/// view with a selected row. The first selected row's bound ZoneTarget decides: any type
		/// other than Center can be cloned, and a row can be removed if it was added manually or if
		/// auto generation is off.
		/// </summary>
		private void UpdateToolbarState()
		{
			cmdAddManual.Enabled = true;
			cmdCloneManual.Enabled = false;
			cmdRemoveManual.Enabled = false;

			if (cmdTable.Checked)
			{
				if (dgvTargets.SelectedRows.Count > 0)
				{
					var target = (ZoneTarget) dgvTargets.SelectedRows[0].DataBoundItem;
					if (target.Type != CalBlockTargetTypes.Center) cmdCloneManual.Enabled = true;
					if (target.Manual || !_calBlock.AutoGenerate) cmdRemoveManual.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Refreshes the thickness and OD readouts from the subject piece. When auto length is on,
		/// it also shows the lengths the model holds after building. When auto length is off, the
		/// sliders keep what the user entered.
		/// </summary>
		private void UpdateCalculatedParameters()
		{
			valThickness.Value = Document.SubjectPiece.Thickness;
			valOD.Value = Document.SubjectPiece.OD;

			if (_calBlock.AutoLength)
			{
				valUSWingLength.Value = (float) _calBlock.USWingLength;
				valUSCenterLength.Value = (float) _calBlock.USCenterLength;
				valDSCenterLength.Value = (float) _calBlock.DSCenterLength;
				valDSWingLength.Value = (float) _calBlock.DSWingLength;
			}
		}

		public void UpdateReadoutUnits()
		{
			UpdateReadoutUnits(this);
		}

		/// <summary>
		/// Walks the control tree depth first, recursing into children before testing the control
		/// itself. This way SpinSliders at any nesting depth switch to the current units and
		/// repaint.
		/// </summary>
		public void UpdateReadoutUnits(Control Parent)
		{
			foreach (Control ctl in Parent.Controls)
			{
				UpdateReadoutUnits(ctl);
				if (ctl is SpinSlider)
				{
					(ctl as SpinSlider).UpdateUnitState();
					(ctl as SpinSlider).Invalidate();
				}
			}
		}

		/// <summary>
		/// Rebuilds the targets and redraws the current view. It does nothing if the piece lacks an
		/// advanced weld or while the form is initializing. forceGenerate goes straight to
		/// BuildTargets: parameter edits pass true, view switches pass the default false. Layers
		/// are cleared before the branches so each view starts from an empty drawing. The checks
		/// run in a fixed order (table, side, top, 3D), and at most one branch is taken.
		/// </summary>
		public void Generate(bool forceGenerate = false)
		{
			if (!Document.SubjectPiece.HasAdvancedWeld) return;
			if (_initializing) return;
			_calBlock.BuildTargets(forceGenerate);
			surface.Layers.Clear();
			if (cmdTable.Checked)
			{
				dgvTargets.BringToFront();
				dgvTargets.SuspendLayout();
				// Zone names are refreshed before binding so the zone column's choices match the
				// bevel's current zones.
				SetZonesColumn();
				// A binding failure is only written to the console, and the rest of Generate still
				// runs.
				try
				{
					bsTargets.DataSource = _calBlock.AllTargetsOrdered;
				}
				catch (Exception e)
				{
					Console.WriteLine(e.Message);
				}
				AutoSizeTable();
				dgvTargets.ResumeLayout();
			}
			else if (cmdSide.Checked)
			{
				if (_calBlock.ShowWeld) surface.Layers.SystemLayer.Add(Document.SubjectPiece.WeldGeometry);
				if (_calBlock.ShowHAZ) Document.SubjectPiece.RenderHAZToLayer(surface.Layers.SystemLayer, false, true);
				// The dash-dot-dot guide line's last argument is -(Thickness + 1), which is -13
				// for a thickness of 12, one unit beyond the thickness value.
				var TNL = new esgLine(0, 1, 0, -Document.SubjectPiece.Thickness - 1)
					{LineDashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot};
				surface.CurrentLayer.Add(TNL);

				_calBlock.RenderSide(surface, true, true, true, true);
				surface.BringToFront();
			}
			else if (cmdTop.Checked)
			{
				_calBlock.RenderTop(surface);
				surface.BringToFront();
			}
			else if (cmd3D.Checked)
			{
				// The viewport is created on first use. The model is drawn into the 2D surface's
				// layers, which are then loaded into the cleared viewport along with the system
				// layer.
				Start3DViewport();
				viewport3D.BringToFront();
				_calBlock.Render3DView(surface);
				viewport3D.Clear();
				viewport3D.LoadDrawing(surface.Layers);
				viewport3D.LoadDrawing(surface.Layers.SystemLayer);
				viewport3D.RefreshView();
				viewport3D.BringToFront();
			}

			// After any view, the surface is refreshed. Toolbar, enable states, calculated lengths
			// and table editability are then re-derived from the freshly built model, and the main
			// view is asked to redraw when this block is shown there.
			surface.Refresh();
			UpdateToolbarState();
			UpdateVisibility();
			UpdateCalculatedParameters();
			UpdateTableEditability();
			if (_calBlock.ShowOnMainSurface) Controller.RequestRender();
		}

		/// <summary>
		/// Creates the 3D viewport the first time the 3D view is shown and adds it to the details
		/// panel; later calls reuse it. Dock Fill sizes it to the panel, overriding the fixed
		/// location and size.
		/// </summary>
		private void Start3DViewport()
		{
			if (viewport3D == null)
			{
				viewport3D = new ESViewport()
				{
					ShowAxisLabels = false,
					Location = new Point(667, 247),
					Name = "viewport3D",
					Size = new Size(439, 290),
					TabIndex = 7,
					Dock = DockStyle.Fill
				};
				viewport3D.BringToFront();
				panelDetails.Controls.Add(viewport3D);
			}
		}

		/// <summary>
		/// Resizes only the target groups; the display, dimension, positioning and mounting groups
		/// are left as they are.
		/// </summary>
		private void ResizeGroups()
		{
			ResizeGroup(groupNotches);
			ResizeGroup(groupFills);
			ResizeGroup(groupVolumetrics);
			ResizeGroup(groupTOFD);
			ResizeGroup(groupTransverse);
			ResizeGroup(groupMisc);
		}

		/// <summary>
		/// Sets a group's height to the sum of its children's heights: children of 20, 40 and 30
		/// pixels give 90. Collapsed groups are skipped so their collapsed height is kept, and the
		/// height is assigned only when it differs.
		/// </summary>
		private void ResizeGroup(SYTAREX.UI.Graphite.GroupBox group)
		{
			if (group.Collapsed) return;
			int newHeight = 0;
			foreach (Control ctrl in group.Controls)
			{
				newHeight += ctrl.Height;
			}
			if (group.Height != newHeight) group.Height = newHeight;
		}

		/// <summary>
		/// Rebinds to the document's current block, fills the controls from it and sizes the
		/// groups. It then selects the side view, which generates and zooms to fit.
		/// </summary>
		public void Reset()
		{
			_calBlock = Document.ZonalCalBlock;
			CopyModelToView();
			ResizeGroups();
			cmdSide_Click(null, null);
		}

		private void AutoSizeTable()
		{
			dgvTargets.AutoResizeColumns();
		}

		/// <summary>
		/// Restores saved form settings, localizes controls and components, and marks the side view
		/// as the default before any click.
		/// </summary>
		private void frmZonalCalBlockDesigner_Load(object sender, EventArgs e)
		{
			sytarexRegistry.FormSetting.Load(this);
			StaticLocalization.LocalizeControls(this, toolTipProvider);
			StaticLocalization.LocalizeComponents(components);
			cmdSide.Checked = true;
		}

		private void frmZonalCalBlockDesigner_Shown(object sender, EventArgs e)
		{
			dgvTargets.AutoGenerateColumns = false;
		}

		/// <summary>
		/// Handles any edited input. It copies the whole form into the model, then calls Generate
		/// with true (unlike the view buttons) and resizes the groups.
		/// </summary>
		private void ParameterChanged(object sender, EventArgs e)
		{
			if (_initializing) return;
			CopyViewToModel();
			Generate(true);
			ResizeGroups();
		}

		/// <summary>
		/// Same sequence, for handlers whose delegate passes only a sender.
		/// </summary>
		private void ParameterChanged(object Sender)
		{
			if (_initializing) return;
			CopyViewToModel();
			Generate(true);
			ResizeGroups();
		}

		private void objWeldEditor_ZonesChanged(object sender, EventArgs e)
		{
			SetZonesColumn();
		}

		/// <summary>
		/// Refills the zone column's drop-down with the bevel's zone names, in zone order. Clearing
		/// first keeps repeated calls from duplicating entries. An empty zone list leaves the
		/// column with no choices.
		/// </summary>
		private void SetZonesColumn()
		{
			clmZoneName.Items.Clear();
			var lZones = Document.SubjectPiece.AdvancedWeldBevel.Zones;
			var zoneNames = new object[lZones.Count];
			for (int i = 0; i < lZones.Count; i++)
			{
				var zone = lZones[i];
				zoneNames[i] = zone.Name;
			}
			clmZoneName.Items.AddRange(zoneNames);
		}

		/// <summary>
		/// Keeps auto length consistent with auto positioning. While _initializing is set, the
		/// checkbox changes made here return early from this method and from ParameterChanged. The
		/// flag is cleared before the single ParameterChanged call at the end. Turning positioning
		/// off while auto length is on asks first: Yes clears auto length, No rechecks positioning.
		/// Turning it on while auto length is off only offers to enable auto length.
		/// </summary>
		private void AutoPositioningChanged(object sender, EventArgs e)
		{
			if (_initializing) return;
			_initializing = true;
			if (!chkAutoPositioning.Checked && _calBlock.AutoLength)
			{
				DialogResult dr = MessageBox.Show("Disabling Auto Positioning will also disable Auto Length.  Would you like to continue?", "Disable Auto Positioning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dr == DialogResult.Yes)
				{
					chkAutoLength.Checked = false;
				}
				else
				{
					chkAutoPositioning.Checked = true;
				}
			}
			else if (chkAutoPositioning.Checked && !_calBlock.AutoLength)
			{
				DialogResult dr = MessageBox.Show("Enabling Auto Positioning allows Auto Length to be enabled.  Would you like to enable Auto Length now?", "Enable Auto Positioning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dr == DialogResult.Yes)
				{
					chkAutoLength.Checked = true;
				}
			}
			_initializing = false;
			ParameterChanged(sender, e);
		}

		/// <summary>
		/// Each view button checks itself and unchecks the other three, so Generate sees exactly
		/// one view.
		/// </summary>
		private void cmdShowTargetTable_Click(object sender, EventArgs e)
		{
			cmdTable.Checked = true;
			cmdSide.Checked = false;
			cmdTop.Checked = false;
			cmd3D.Checked = false;

			Generate();
		}

		private void cmdSide_Click(object sender, EventArgs e)
		{
			cmdTable.Checked = false;
			cmdSide.Checked = true;
			cmdTop.Checked = false;
			cmd3D.Checked = false;

			// Zooming runs after Generate so it fits the newly drawn content.
			Generate();
			surface.ZoomFit();
		}

		private void cmdTop_Click(object sender, EventArgs e)
		{
			cmdTable.Checked = false;
			cmdSide.Checked = false;
			cmdTop.Checked = true;
			cmd3D.Checked = false;

			Generate();
			surface.ZoomFit();
		}

		private void cmd3D_Click(object sender, EventArgs e)
		{
			cmdTable.Checked = false;
			cmdSide.Checked = false;
			cmdTop.Checked = false;
			cmd3D.Checked = true;

			Generate();
			// After Generate shows the 3D view the viewport exists. It is null only if Generate
			// returned early before creating it.
			if (viewport3D != null) viewport3D.ZoomFit();
		}

		private void cmdCollapseDisplay_Click(object sender, EventArgs e)
		{
			// Each collapse button toggles its group and swaps the button image between the
			// collapsed and expanded resources.
			groupDisplay.Collapsed = !groupDisplay.Collapsed;
			cmdCollapseGeneral.Image = groupDisplay.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdCollapseDimensions_Click(object sender, EventArgs e)
		{
			groupDimensions.Collapsed = !groupDimensions.Collapsed;
			cmdCollapseDimensions.Image = groupDimensions.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdCollapseNotches_Click(object sender, EventArgs e)
		{
			groupNotches.Collapsed = !groupNotches.Collapsed;
			cmdCollapseNotches.Image = groupNotches.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdCollapseFills_Click(object sender, EventArgs e)
		{
			groupFills.Collapsed = !groupFills.Collapsed;
			cmdCollapseFills.Image = groupFills.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdCollapseVolumetrics_Click(object sender, EventArgs e)
		{
			groupVolumetrics.Collapsed = !groupVolumetrics.Collapsed;
			cmdCollapseVolumetrics.Image = groupVolumetrics.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdCollapseTOFD_Click(object sender, EventArgs e)
		{
			groupTOFD.Collapsed = !groupTOFD.Collapsed;
			cmdCollapseTOFD.Image = groupTOFD.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdCollapseTransverse_Click(object sender, EventArgs e)
		{
			groupTransverse.Collapsed = !groupTransverse.Collapsed;
			cmdCollapseTransverse.Image = groupTransverse.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdCollapseMisc_Click(object sender, EventArgs e)
		{
			groupMisc.Collapsed = !groupMisc.Collapsed;
			cmdCollapseMisc.Image = groupMisc.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdCollapsePositioning_Click(object sender, EventArgs e)
		{
			groupPositioning.Collapsed = !groupPositioning.Collapsed;
			cmdCollapsePositioning.Image = groupPositioning.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdCollapseSlots_Click(object sender, EventArgs e)
		{
			cmdCollapseSlots.Image = null;
		}


		private void cmdCollapseMounting_Click(object sender, EventArgs e)
		{
			groupMountingBracket.Collapsed = !groupMountingBracket.Collapsed;
			cmdCollapseMounting.Image = groupMountingBracket.Collapsed ? Resources.GroupCollapsed : Resources.GroupExpanded;
		}

		private void cmdToolZoomFit_Click(object sender, EventArgs e)
		{
			surface.ZoomFit();
		}

		private void cmdToolWindow_Click(object sender, EventArgs e)
		{
			surface.StartToolWindow();
		}

		private void cmdToolZoomIn_Click(object sender, EventArgs e)
		{
			// Zooms in by a factor of 2 per click; zoom out below uses the same factor.
			surface.ZoomIn(2);
		}

		private void cmdToolZoomOut_Click(object sender, EventArgs e)
		{
			surface.ZoomOut(2);
		}

		/// <summary>
		/// Rejects text that is not a number or is negative; zero is accepted. For example, "2.5"
		/// passes, while "-1" and "abc" cancel. When the form raises validation, setting e.Cancel
		/// keeps focus in the box.
		/// </summary>
		private void SpacingValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var textBox = (TextBox)sender;
			double test = -1;
			if (double.TryParse(textBox.Text, out test))
			{
				e.Cancel = test < 0;
			}
			else
				e.Cancel = true;
		}


		private void SpacingKeyPress(object sender, KeyPressEventArgs e)
		{
			// Pressing Return applies the value at once. It runs the same validation by hand and
			// rebuilds only if the value passes; ParameterChanged does not read the null
			// EventArgs.
			if (e.KeyChar == (char)Keys.Return)
			{
				var ce = new System.ComponentModel.CancelEventArgs();
				SpacingValidating(sender, ce);

				if (!ce.Cancel)
					ParameterChanged(sender, null);
			}
		}

		private void SpacingEnter(object sender, EventArgs e)
		{
			var textBox = (TextBox)sender;
			// Selecting all on entry lets a new value be typed straight over the old one; clicking
			// does the same below.
			textBox.SelectAll();
		}

		private void SpacingClick(object sender, EventArgs e)
		{
			var textBox = (TextBox)sender;
			textBox.SelectAll();
		}

		/// <summary>
		/// Leaving a box also validates and rebuilds, so a valid value takes effect without
		/// pressing Return. The rebuild runs on every valid leave, whether or not the value
		/// changed.
		/// </summary>
		private void SpacingLeave(object sender, EventArgs e)
		{
			var ce = new System.ComponentModel.CancelEventArgs();
			SpacingValidating(sender, ce);
			if (!ce.Cancel)
				ParameterChanged(sender, e);
		}


	}
}
