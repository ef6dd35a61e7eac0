using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiraRa;
using SYTAREX.UI.Graphite;
using ZennoRia.Controls;
using ZennoRia.UTObjects.PhasedArray;

namespace ZennoRia.PA
{
	public partial class frmBSZonal
	{
		private PABeamsetZonal _beamset;
		private PABeamZonal _selectedBeam;
		private PAReceiveModes _receiveMode = PAReceiveModes.PulseEcho;
		private bool _loading;

		private System.ComponentModel.IContainer components;
		private ToolStrip tsBeams, tsBeam;
		private ToolStripButton cmdAutoSolve, cmdManual, cmdSolve, cmdSolveSingle, cmdBeamSolverOptions, cmdAddBeam, cmdCloneBeam, cmdMoveUp, cmdMoveDown, toolStripButton1;
		private ToolStripSplitButton cmdRemove;
		private ToolStripMenuItem removeAllToolStripMenuItem;
		private ToolStripButton txVelocityShear, txVelocityCompression, txSkipped, rxVelocityShear, rxVelocityCompression, rxSkipped;
		private ToolStripDropDownButton cmdRecieveMode;
		private SYTAREX.UI.Plastic.Gallery.GalleryDropDown _galleryRecieveMode;
		private DataGridView dgvBeams;
		private BindingSource bndsrcBeams;
		private DataGridViewComboBoxColumn clmZoneName;
		private Panel pnlBeamset;
		private SpinSlider valTxAngle, valRxAngle, valAperture, valGateOffset, valGateLength, valFilter1, valFilter2;
		private SpinCombo valTxDBDrop, valUsage, valFilterType;
		private SpinMultiCombo valPresentations;
		private ElementUsageRenderer Preview;

		public frmBSZonal()
		{
			InitializeComponent();
			InitDBDropMenu();
			InitUsageMenu();
			InitFilterMenu();
			InitPresentationsMenu();
		}

		#region IBeamForm members

		public PABeamset Beamset
		{
			get { return _beamset; }
			set
			{
				if (_beamset != null) _beamset.BeamsChanged -= OnBeamsChanged;
				_beamset = (PABeamsetZonal)value;
				if (_beamset != null) _beamset.BeamsChanged += OnBeamsChanged;
			}
		}

		public void RequestRender()
		{
			Controller.RequestRender();
			UpdateCalculatedProperties();
		}

		public void LoadBeamsetProperties()
		{
			if (_beamset == null) return;
			clmZoneName.Items.Clear();
			clmZoneName.Items.Add("");
			if (Document.SubjectPiece.AdvancedWeldBevel != null)
				foreach (UTObjects.Weld.WeldZone zone in Document.SubjectPiece.AdvancedWeldBevel.Zones)
					if (!clmZoneName.Items.Contains(zone.Name)) clmZoneName.Items.Add(zone.Name);
			foreach (PABeamZonal b in _beamset.Beams)
				if (!clmZoneName.Items.Contains(b.ZoneName)) clmZoneName.Items.Add(b.ZoneName);
			bndsrcBeams.DataSource = _beamset.Beams;
			bndsrcBeams.ResetBindings(false);
			cmdAutoSolve.Checked = _beamset.AutoSolve;
			cmdManual.Checked = !_beamset.AutoSolve;
			ApplyBeamsetSelection();
			UpdateEditability();
		}

		public void SaveBeamsetProperties()
		{
			SaveBeamsetProperties(_selectedBeam);
		}

		public void UpdateCalculatedProperties()
		{
			PABeamset shown = (PABeamset)_selectedBeam ?? _beamset;
			if (shown == null) return;
			Preview.TxElements = shown.TxElementUsage;
			Preview.RxElements = shown.RxElementUsage;
		}

		public void UpdateParameterBounds()
		{
			if (_beamset == null) return;
			valAperture.Max = _beamset.Probe.Transducer.TotalElements;
		}

		public void UpdateReadoutUnits()
		{
			UpdateReadoutUnits(this);
		}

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

		#endregion

		#region Beam selection and editing

		private void OnBeamsChanged(object sender, EventArgs e)
		{
			if (!Visible) return;
			bndsrcBeams.ResetBindings(false);
			ApplyBeamsetSelection();
		}

		/// <summary>
		/// Takes the selected grid row as the beam being edited and ghosts the other beams.
		/// </summary>
		private void ApplyBeamsetSelection()
		{
			if (_beamset == null) return;
			_selectedBeam = dgvBeams.SelectedRows.Count > 0 ? dgvBeams.SelectedRows[0].DataBoundItem as PABeamZonal : null;
			foreach (PABeamZonal b in _beamset.Beams)
				b.Ghosted = _selectedBeam != null && b != _selectedBeam;
			LoadBeam(_selectedBeam);
			UpdateEditability();
			RequestRender();
		}

		private void ResetBeamSelection()
		{
			if (_beamset == null) return;
			foreach (PABeamZonal b in _beamset.Beams) b.Ghosted = false;
			dgvBeams.ClearSelection();
			_selectedBeam = null;
		}

		private void UdpateSelection(PABeamZonal beam)
		{
			int i = _beamset.Beams.IndexOf(beam);
			if (i >= 0 && i < dgvBeams.Rows.Count)
			{
				dgvBeams.Rows[i].Selected = true;
				dgvBeams.CurrentCell = dgvBeams.Rows[i].Cells[0];
			}
			ApplyBeamsetSelection();
		}

		private void RemoveAllBeams()
		{
			_beamset.Beams.Clear();
			_selectedBeam = null;
			bndsrcBeams.ResetBindings(false);
		}

		/// <summary>
		/// Manual edits are allowed only without auto-solve; the receive controls only outside
		/// pulse-echo.
		/// </summary>
		private void UpdateEditability()
		{
			bool manual = _beamset != null && !_beamset.AutoSolve && _selectedBeam != null;
			bool receive = manual && _receiveMode != PAReceiveModes.PulseEcho;
			foreach (ToolStripItem item in new ToolStripItem[] { txVelocityShear, txVelocityCompression, txSkipped, cmdRecieveMode })
				item.Enabled = manual;
			foreach (ToolStripItem item in new ToolStripItem[] { rxVelocityShear, rxVelocityCompression, rxSkipped })
				item.Enabled = receive;
			valTxAngle.Enabled = valAperture.Enabled = manual;
			valRxAngle.Enabled = receive;
			cmdSolveSingle.Enabled = _selectedBeam != null;
		}

		private void LoadBeam(PABeamZonal beam)
		{
			pnlBeamset.Enabled = beam != null;
			if (beam == null) return;
			_loading = true;
			try
			{
				_receiveMode = beam.ReceiveMode;
				cmdRecieveMode.Text = _receiveMode.ToString();
				txVelocityShear.Checked = beam.VelocityMode == VelocityModes.Shear;
				txVelocityCompression.Checked = !txVelocityShear.Checked;
				rxVelocityShear.Checked = beam.Rx.VelocityMode == VelocityModes.Shear;
				rxVelocityCompression.Checked = !rxVelocityShear.Checked;
				txSkipped.Checked = beam.TxSkipped;
				rxSkipped.Checked = beam.RxSkipped;
				valTxAngle.Value = (float)beam.TxInspectionAngle;
				valRxAngle.Value = (float)beam.RxInspectionAngle;
				valAperture.Value = beam.ApertureElements;
				valGateOffset.Value = (float)beam.GateOffset;
				valGateLength.Value = beam.GateLength;
				valTxDBDrop.Value = ((int)beam.DBDrop).ToString();
				valUsage.Value = beam.Usage;
				valFilterType.Value = beam.FilterType;
				valFilter1.Value = (float)beam.FilterLow;
				valFilter2.Value = (float)beam.FilterHigh;
				valPresentations.ValueTag = string.Join(", ", beam.BeamPresentations);
				SetFiilterVisibility();
			}
			finally { _loading = false; }
		}

		private void SaveBeamsetProperties(PABeamZonal beam)
		{
			if (beam == null || _loading) return;
			beam.ReceiveMode = _receiveMode;
			beam.VelocityMode = txVelocityShear.Checked ? VelocityModes.Shear : VelocityModes.Longitudinal;
			beam.Rx.VelocityMode = rxVelocityShear.Checked ? VelocityModes.Shear : VelocityModes.Longitudinal;
			beam.TxSkipped = txSkipped.Checked;
			beam.RxSkipped = rxSkipped.Checked;
			beam.TxInspectionAngle = valTxAngle.Value;
			beam.RxInspectionAngle = valRxAngle.Value;
			beam.ApertureElements = valAperture.ValueInt;
			beam.GateOffset = valGateOffset.Value;
			beam.GateLength = valGateLength.Value;
			float db;
			if (float.TryParse(valTxDBDrop.Value, out db)) beam.DBDrop = db;
			beam.Usage = valUsage.Value;
			beam.FilterType = valFilterType.Value;
			beam.FilterLow = valFilter1.Value;
			beam.FilterHigh = valFilter2.Value;
			List<Presentations> presentations = new List<Presentations>();
			foreach (object tag in valPresentations.ValueTags)
				if (tag is Presentations) presentations.Add((Presentations)tag);
			beam.BeamPresentations = presentations;
		}

		private bool IsBeamValid(PABeamZonal beam)
		{
			if (beam == null) return true;
			PABeamZonal test = (PABeamZonal)beam.Clone();
			SaveBeamsetProperties(test);
			return test.IsValid() && test.ValidateElements(false);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		private ToolStripButton NewButton(ToolStrip strip, string text, Image image, EventHandler click)
		{
			ToolStripButton b = new ToolStripButton(text, image);
			b.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
			if (click != null) b.Click += click;
			strip.Items.Add(b);
			return b;
		}

		private SpinSlider NewSlider(string text, float min, float max, string format, ref int y)
		{
			SpinSlider s = new SpinSlider();
			s.Text = text;
			s.Min = min;
			s.Max = max;
			s.Format = format;
			s.Location = new Point(3, y);
			s.Size = new Size(560, 15);
			s.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			s.Changed += UpdateDrawing;
			s.Validate += ValidateParameters;
			pnlBeamset.Controls.Add(s);
			y += 19;
			return s;
		}

		private SpinCombo NewCombo(string text, ref int y)
		{
			SpinCombo c = new SpinCombo();
			c.Text = text;
			c.Location = new Point(3, y);
			c.Size = new Size(560, 15);
			c.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			c.Changed += UpdateDrawing;
			pnlBeamset.Controls.Add(c);
			y += 19;
			return c;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			SuspendLayout();

			tsBeams = new ToolStrip();
			tsBeams.GripStyle = ToolStripGripStyle.Hidden;
			tsBeams.Dock = DockStyle.Top;
			cmdAutoSolve = NewButton(tsBeams, "Auto", Properties.Resources.tbbBeamSolve, cmdAutoSolve_Click);
			cmdManual = NewButton(tsBeams, "Manual", null, cmdManual_Click);
			tsBeams.Items.Add(new ToolStripSeparator());
			cmdSolve = NewButton(tsBeams, "Solve", null, cmdSolve_Click);
			cmdSolveSingle = NewButton(tsBeams, "Solve Beam", null, cmdSolveSingle_Click);
			cmdBeamSolverOptions = NewButton(tsBeams, "Options...", null, cmdBeamSolverOptions_Click);
			tsBeams.Items.Add(new ToolStripSeparator());
			cmdAddBeam = NewButton(tsBeams, "Add", Properties.Resources.tbbBeamAdd, cmdAddBeam_Click);
			cmdCloneBeam = NewButton(tsBeams, "Clone", Properties.Resources.tbbBeamClone, cmdCloneBeam_Click);
			cmdRemove = new ToolStripSplitButton("Remove", Properties.Resources.tbbBeamDelete);
			cmdRemove.ButtonClick += cmdRemove_ButtonClick;
			removeAllToolStripMenuItem = new ToolStripMenuItem("Remove All");
			removeAllToolStripMenuItem.Click += removeAllToolStripMenuItem_Click;
			cmdRemove.DropDownItems.Add(removeAllToolStripMenuItem);
			tsBeams.Items.Add(cmdRemove);
			cmdMoveUp = NewButton(tsBeams, "", Properties.Resources.MoveUp, cmdMoveUp_Click);
			cmdMoveDown = NewButton(tsBeams, "", Properties.Resources.MoveDown, cmdMoveDown_Click);
			tsBeams.Items.Add(new ToolStripSeparator());
			toolStripButton1 = NewButton(tsBeams, "", Properties.Resources.SaveFocalLaw, toolStripButton1_Click);
			toolStripButton1.ToolTipText = "Export Focal Laws";

			bndsrcBeams = new BindingSource(components);
			dgvBeams = new DataGridView();
			dgvBeams.AutoGenerateColumns = false;
			dgvBeams.AllowUserToAddRows = false;
			dgvBeams.AllowUserToDeleteRows = false;
			dgvBeams.RowHeadersVisible = false;
			dgvBeams.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvBeams.MultiSelect = false;
			dgvBeams.Dock = DockStyle.Top;
			dgvBeams.Height = 150;
			dgvBeams.DataSource = bndsrcBeams;
			clmZoneName = new DataGridViewComboBoxColumn();
			clmZoneName.HeaderText = "Zone";
			clmZoneName.DataPropertyName = "ZoneName";
			DataGridViewTextBoxColumn clmLabel = new DataGridViewTextBoxColumn { HeaderText = "Beam", DataPropertyName = "Label" };
			DataGridViewTextBoxColumn clmMode = new DataGridViewTextBoxColumn { HeaderText = "Receive", DataPropertyName = "ReceiveMode", ReadOnly = true };
			DataGridViewTextBoxColumn clmAngle = new DataGridViewTextBoxColumn { HeaderText = "Inspection Angle", DataPropertyName = "TxInspectionAngle", ReadOnly = true };
			DataGridViewTextBoxColumn clmStart = new DataGridViewTextBoxColumn { HeaderText = "Start Element", DataPropertyName = "StartElement", ReadOnly = true };
			DataGridViewTextBoxColumn clmAperture = new DataGridViewTextBoxColumn { HeaderText = "Aperture", DataPropertyName = "ApertureElements", ReadOnly = true };
			DataGridViewTextBoxColumn clmSkips = new DataGridViewTextBoxColumn { HeaderText = "Skips", DataPropertyName = "NumSkips", ReadOnly = true };
			dgvBeams.Columns.AddRange(new DataGridViewColumn[] { clmLabel, clmZoneName, clmMode, clmAngle, clmStart, clmAperture, clmSkips });
			dgvBeams.SelectionChanged += dgvBeams_SelectionChanged;
			dgvBeams.CellClick += dgvBeams_CellClick;
			dgvBeams.CellValueChanged += dgvBeams_CellValueChanged;
			dgvBeams.CellFormatting += dgvBeams_CellFormatting;

			pnlBeamset = new Panel();
			pnlBeamset.Dock = DockStyle.Fill;
			pnlBeamset.BackColor = Color.WhiteSmoke;
			tsBeam = new ToolStrip();
			tsBeam.GripStyle = ToolStripGripStyle.Hidden;
			tsBeam.Dock = DockStyle.Top;
			txVelocityShear = NewButton(tsBeam, "Tx Shear", Properties.Resources.BeamTypeShear, txVelocityShear_Click);
			txVelocityCompression = NewButton(tsBeam, "Tx Compression", Properties.Resources.BeamTypeLong, txVelocityCompression_Click);
			txSkipped = NewButton(tsBeam, "Tx Skipped", null, txSkipped_Click);
			tsBeam.Items.Add(new ToolStripSeparator());
			cmdRecieveMode = new ToolStripDropDownButton(PAReceiveModes.PulseEcho.ToString());
			tsBeam.Items.Add(cmdRecieveMode);
			rxVelocityShear = NewButton(tsBeam, "Rx Shear", Properties.Resources.BeamTypeShear, rxVelocityShear_Click);
			rxVelocityCompression = NewButton(tsBeam, "Rx Compression", Properties.Resources.BeamTypeLong, rxVelocityCompression_Click);
			rxSkipped = NewButton(tsBeam, "Rx Skipped", null, rxSkipped_Click);
			pnlBeamset.Controls.Add(tsBeam);

			int y = 30;
			valTxAngle = NewSlider("Tx Inspection Angle", 0, 180, "0.0", ref y);
			valRxAngle = NewSlider("Rx Inspection Angle", 0, 180, "0.0", ref y);
			valTxAngle.UnitLabel = valRxAngle.UnitLabel = "°";
			valAperture = NewSlider("Aperture Elements", 1, 128, "0", ref y);
			valGateOffset = NewSlider("Gate Before Target", 0, 50, "0.0", ref y);
			valGateLength = NewSlider("Gate Length", 0, 100, "0.0", ref y);
			valTxDBDrop = NewCombo("dB Drop", ref y);
			valUsage = NewCombo("Usage", ref y);
			valFilterType = NewCombo("Filter", ref y);
			valFilterType.Changed += valFilterType_Changed;
			valFilter1 = NewSlider("Filter Low (MHz)", 0, 20, "0.0", ref y);
			valFilter2 = NewSlider("Filter High (MHz)", 0, 20, "0.0", ref y);
			valPresentations = new SpinMultiCombo();
			valPresentations.Text = "Presentations";
			valPresentations.Location = new Point(3, y);
			valPresentations.Size = new Size(560, 15);
			valPresentations.Changed += UpdateDrawing;
			pnlBeamset.Controls.Add(valPresentations);
			y += 21;
			Preview = new ElementUsageRenderer();
			Preview.Location = new Point(4, y);
			Preview.Size = new Size(556, 60);
			pnlBeamset.Controls.Add(Preview);

			Controls.Add(pnlBeamset);
			Controls.Add(dgvBeams);
			Controls.Add(tsBeams);
			ClientSize = new Size(566, 190 + y + 64);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			Text = "Zonal Beamset Configuration";
			Load += frmBSZonal_Load;
			VisibleChanged += frmBSZonal_VisibleChanged;
			FormClosing += frmBSZonal_FormClosing;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
