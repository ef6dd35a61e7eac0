/*
 * Keeps the sliders of a dimension panel and the model at Document.CalBlock in step, in both
 * directions. Each slider's handler writes its value into the model, refreshes the readouts and
 * asks Controller for a redraw. CopyModelToUI runs the other way and loads every control from the
 * model, and UpdateReadouts pushes values the model derives back into the sliders. The header
 * label doubles as an inline rename box, whose text becomes the block's BlockID.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZennoRia;
using ZennoRia.CalBlock;
using ZennoRia.Controls;
using SYTAREX.Services;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;

// ReSharper disable InconsistentNaming

namespace ZennoRia.UTObjects.CalBlock
{
	public class CalBlockParams : SYTAREX.UI.Graphite.GroupBox
	{
		/// <summary>
		/// The new keyword hides the base class's field; this container owns the tooltip component
		/// and is released in Dispose.
		/// </summary>
		new private IContainer components = null;

		private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
		private ToolStripLabel cmdCollapse;
		// ReSharper disable once InconsistentNaming
        protected internal ToolStripLabel label;
		private SpinSliderLock valThickness;
		private SYTAREX.UI.Popups.SuperTooltip tips;

		private SpinSlider valRadiusLeft;
		private SpinSlider valRadiusRight;
		private FactorSpinSlider valWidth;
		private FactorSpinSlider valLength;
		private SpinSlider valD;
		private ToolStripTextBox txtRename;

		public event SimpleEventHandler DoBoundsVerification;

		public CalBlockParams()
		{
			InitializeComponent();
			StaticLocalization.LocalizeControls(this, tips);
		}

		#region Events

		/// <summary>
		/// Thickness is written to the model before UpdateLimits runs, so the radii are capped
		/// against the new value; dropping thickness from 200 to 50 sets both radius Max values to
		/// 50. UpdateAndRender calls UpdateReadouts again, so readouts refresh twice here.
		/// </summary>
		private void valThickness_Changed(object sender, EventArgs e) {
			Document.CalBlock.Thickness = valThickness.Value;
			UpdateLimits();
			UpdateReadouts();
			UpdateAndRender();
		}

		#endregion

		#region Render and Update

		/// <summary>
		/// Caps both radii at the current thickness, so neither radius can be dialled past the
		/// block's thickness. Call it after any change to Thickness.
		/// </summary>
		private void UpdateLimits() {
			valRadiusLeft.Max = Document.CalBlock.Thickness;
			valRadiusRight.Max = Document.CalBlock.Thickness;
		}


		/// <summary>
		/// Absolute value, factor and mode are stored together, so the model can produce Width in
		/// whichever mode is active. In factor mode, UpdateReadouts then replaces the slider value
		/// with the computed Width.
		/// </summary>
		private void valWidth_Changed(object sender, EventArgs e) {
			Document.CalBlock.WidthAbs = valWidth.Value;
			Document.CalBlock.WidthFactor = valWidth.Factor;
			Document.CalBlock.WidthMode = valWidth.FactorMode;
			UpdateReadouts();
			UpdateAndRender();
		}

		private void valLength_Changed(object sender, EventArgs eventArgs) {
			Document.CalBlock.LengthAbs = valLength.Value;
			Document.CalBlock.LengthFactor = valLength.Factor;
			Document.CalBlock.LengthMode = valLength.FactorMode;
			UpdateReadouts();
			UpdateAndRender();
		}

        /// <summary>
        /// D has no factor mode, so only the plain value is stored.
        /// </summary>
        private void valD_Changed(object sender, EventArgs e)
        {
            Document.CalBlock.D = valD.Value;
            UpdateReadouts();
            UpdateAndRender();            
        }

		/// <summary>
		/// Also refreshes the owning designer form's readouts when this panel is hosted in one,
		/// then requests a redraw.
		/// </summary>
		private void UpdateAndRender() {
			UpdateReadouts();

			// When the panel sits in any other form, only this panel's readouts and the render
			// request apply.
			if (ParentForm is frmStandardCalBlockDesigner) {
				((frmStandardCalBlockDesigner) ParentForm).UpdateReadouts();
			}

			Controller.RequestRender();
		}

		/// <summary>
		/// In factor mode, width and depth are derived by the model, so the computed value is
		/// pushed back into the slider. In absolute mode, the user's value is left untouched.
		/// </summary>
		public override void UpdateReadouts() {

			if (Document.CalBlock.WidthMode != FactorModes.Absolute)
				valWidth.Value = Document.CalBlock.Width;
			
			if (Document.CalBlock.LengthMode != FactorModes.Absolute)
				valLength.Value = Document.CalBlock.Length;

			// Thickness is written back in every mode, so the slider shows the model's value even
			// while locked.
			valThickness.Value = Document.CalBlock.Thickness;
		}

		/// <summary>
		/// Loads every control from the model. Limits are applied after the radius values are set,
		/// and the readouts are applied last.
		/// </summary>
		public void CopyModelToUI() {
			label.Text = Document.CalBlock.BlockID;
			valThickness.Value = Document.CalBlock.Thickness;
			// Both the absolute value and the factor are loaded whatever the mode, so each is
			// already in place if the user switches modes.
			valWidth.FactorMode = Document.CalBlock.WidthMode;
			valWidth.Value = Document.CalBlock.WidthAbs;
			valWidth.Factor = Document.CalBlock.WidthFactor;
			valLength.FactorMode = Document.CalBlock.LengthMode;
			valLength.Value = Document.CalBlock.LengthAbs;
			valLength.Factor = Document.CalBlock.LengthFactor;
			valD.Value = Document.CalBlock.D;
			valThickness.IsLocked = Document.CalBlock.AutoThickness;
			valRadiusLeft.Value = Document.CalBlock.RadiusLeft;
			valRadiusRight.Value = Document.CalBlock.RadiusRight;

			UpdateLimits();
			UpdateReadouts();
		}

		/// <summary>
		/// Locked means auto thickness. When unlocked, the slider's current value becomes the
		/// model's thickness. When locked, the model's thickness is not written here.
		/// </summary>
		private void valThickness_LockStateChanged(object Sender) {
			Document.CalBlock.AutoThickness = valThickness.IsLocked;

			if (!Document.CalBlock.AutoThickness) {
				Document.CalBlock.Thickness = valThickness.Value;
			}

			UpdateAndRender();
		}

		/// <summary>
		/// Only redraws. The readouts and the designer form are not refreshed for radius changes.
		/// </summary>
		private void valRadiusRight_Changed(object sender, EventArgs e) {
			Document.CalBlock.RadiusRight = valRadiusRight.Value;

			Controller.RequestRender();
		}

		private void valRadiusLeft_Changed(object sender, EventArgs e) {
			Document.CalBlock.RadiusLeft = valRadiusLeft.Value;

			Controller.RequestRender();

		}

        #endregion

        #region Misc

        private void label_DoubleClick(object sender, EventArgs e) {
			// Matching the label's width lets the edit box take the label's place in the toolbar
			// without a jump.
			txtRename.Width = label.Width;
			txtRename.Text = label.Text;

			// Keeps the edit box usable when the label text is short.
			if (txtRename.Width < 100)
				txtRename.Width = 100;

			label.Visible = false;
			txtRename.Visible = true;
			txtRename.SelectAll();
			txtRename.Focus();
		}

		private void txtRename_Leave(object sender, EventArgs e) {
			// Commits whatever was typed, including empty text, as the new BlockID.
			label.Text = txtRename.Text;
			Document.CalBlock.BlockID = label.Text;
			HideLabelEdit();
			UpdateAndRender();
		}

		/// <summary>
		/// Return commits the new name like losing focus does, while Escape closes the editor
		/// without writing the name.
		/// </summary>
		private void txtRename_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				e.Handled = true;
				label.Text = txtRename.Text;
				Document.CalBlock.BlockID = label.Text;
				HideLabelEdit();
				UpdateAndRender();
			}
			else if (e.KeyCode == Keys.Escape) {
				e.Handled = true;
				// Only the edit box is reset; BlockID in the model is not touched.
				txtRename.Text = label.Text;
				HideLabelEdit();
			}
		}

		private void HideLabelEdit() {
			label.Visible = true;
			txtRename.Visible = false;
		}

		#endregion

		private void cmdCollapse_Click(object sender, EventArgs e) {
			// Collapsed comes from the base group box; the icon is swapped to match the new state.
			Collapsed = !Collapsed;
			cmdCollapse.Image = Collapsed ? Properties.Resources.GroupCollapsed : Properties.Resources.GroupExpanded;
		}

		protected override void Dispose(bool disposing) {
			// The components container is null only if InitializeComponent never ran.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and wires every child control. The toolbar's DoubleClick is also routed to
		/// label_DoubleClick, so double-clicking anywhere on the header opens the rename box.
		/// Thickness starts locked at 200 and both radii start with Max 100 until CopyModelToUI
		/// applies the model's values and limits.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			var resources = new ComponentResourceManager(typeof(CalBlockParams));
			toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
			cmdCollapse = new ToolStripLabel();
			label = new ToolStripLabel();
			txtRename = new ToolStripTextBox();
			tips = new SYTAREX.UI.Popups.SuperTooltip(components);
			valRadiusLeft = new SpinSlider();
			valRadiusRight = new SpinSlider();
			valD = new SpinSlider();
			valLength = new ZennoRia.Controls.FactorSpinSlider();
			valWidth = new ZennoRia.Controls.FactorSpinSlider();
			valThickness = new ZennoRia.Controls.SpinSliderLock();
			toolbar.SuspendLayout();
			SuspendLayout();
			//
			// toolbar
			//
			toolbar.AutoSize = false;
			toolbar.BackColor = System.Drawing.Color.Honeydew;
			toolbar.ClickThrough = true;
			toolbar.Font = new System.Drawing.Font("Calibri", 10F);
			toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			toolbar.GripStyle = ToolStripGripStyle.Hidden;
			toolbar.Items.AddRange(new ToolStripItem[] {
            cmdCollapse,
            label,
            txtRename});
			toolbar.Location = new System.Drawing.Point(0, 0);
			toolbar.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			toolbar.Name = "toolbar";
			toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Microsoft2007;
			toolbar.OverrideBackground = false;
			toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			toolbar.ShowButtonAlways = false;
			toolbar.ShowDropButtonAlways = false;
			toolbar.ShowItemToolTips = false;
			toolbar.Size = new System.Drawing.Size(415, 30);
			toolbar.SuppressHighlighting = false;
			toolbar.TabIndex = 1;
			tips.SetToolTipImage(toolbar, null);
			this.toolbar.DoubleClick += new System.EventHandler(this.label_DoubleClick);
			//
			// cmdCollapse
			//
			cmdCollapse.DisplayStyle = ToolStripItemDisplayStyle.Image;
			cmdCollapse.Image = Properties.Resources.GroupExpanded;
			cmdCollapse.ImageScaling = ToolStripItemImageScaling.None;
			cmdCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
			cmdCollapse.Name = "cmdCollapse";
			cmdCollapse.Size = new System.Drawing.Size(18, 22);
			cmdCollapse.Text = "toolStripButton1";
			tips.SetToolTipImage(cmdCollapse, null);
			cmdCollapse.Click += new System.EventHandler(this.cmdCollapse_Click);
			//
			// label
			//
			label.DisplayStyle = ToolStripItemDisplayStyle.Text;
			label.DoubleClickEnabled = true;
			label.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			label.Image = ((System.Drawing.Image)(resources.GetObject("label.Image")));
			label.ImageScaling = ToolStripItemImageScaling.None;
			label.ImageTransparentColor = System.Drawing.Color.Magenta;
			label.Name = "label";
			label.Size = new System.Drawing.Size(115, 22);
			label.Text = "$1416 Dimensions";
			tips.SetToolTipImage(label, null);
			label.DoubleClick += new System.EventHandler(label_DoubleClick);
			//
			// txtRename
			//
			txtRename.Name = "txtRename";
			txtRename.Size = new System.Drawing.Size(200, 25);
			tips.SetToolTipImage(txtRename, null);
			txtRename.Visible = false;
			txtRename.Leave += new System.EventHandler(txtRename_Leave);
			txtRename.KeyDown += new KeyEventHandler(txtRename_KeyDown);
			//
			// tips
			//
			tips.InitialDelay = 1000;
			tips.ShowDelay = 10000;
			//
			// valRadiusLeft
			//
			valRadiusLeft.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			valRadiusLeft.CaptionAlignment = CaptionAlignments.Left;
			valRadiusLeft.CaptionWidth = 100;
			valRadiusLeft.DisplayMode = SpinSlider.SpinSliderDisplayModes.ValueOnly;
			valRadiusLeft.FillVisible = true;
			valRadiusLeft.Format = "0.00";
			valRadiusLeft.Glyph = null;
			valRadiusLeft.HardMax = 10000000F;
			valRadiusLeft.HardMin = -10000000F;
			valRadiusLeft.HideDisabledText = false;
			valRadiusLeft.Increment = 1F;
			valRadiusLeft.Location = new System.Drawing.Point(3, 110);
			valRadiusLeft.Margin = new System.Windows.Forms.Padding(2);
			valRadiusLeft.Max = 100F;
			valRadiusLeft.MaximumSize = new System.Drawing.Size(99100, 15);
			valRadiusLeft.Min = 0F;
			valRadiusLeft.MinimumSize = new System.Drawing.Size(80, 15);
			valRadiusLeft.Name = "valRadiusLeft";
			valRadiusLeft.OverrideMax = true;
			valRadiusLeft.ScaleValue = 0F;
			valRadiusLeft.ShowDisabledValue = true;
			valRadiusLeft.Size = new System.Drawing.Size(409, 15);
			valRadiusLeft.TabIndex = 51;
			valRadiusLeft.Text = "$2104 Left Radius";
			valRadiusLeft.TicSpace = 0F;
			tips.SetToolTipImage(valRadiusLeft, null);
			valRadiusLeft.UnitLabel = "mm";
			valRadiusLeft.UnitMode = UnitModes.Scaling;
			valRadiusLeft.UnitSystem = UnitsSystem.Metric;
			valRadiusLeft.UnitWidth = 25;
			valRadiusLeft.Value = 0F;
			valRadiusLeft.ValueCM = 0F;
			valRadiusLeft.ValueDM = 0F;
			valRadiusLeft.ValueFT = 0F;
			valRadiusLeft.ValueIN = 0F;
			valRadiusLeft.ValueM = 0F;
			valRadiusLeft.ValueMM = 0F;
			valRadiusLeft.Changed += new System.EventHandler(valRadiusLeft_Changed);
			//
			// valRadiusRight
			//
			valRadiusRight.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			valRadiusRight.CaptionAlignment = CaptionAlignments.Left;
			valRadiusRight.CaptionWidth = 100;
			valRadiusRight.DisplayMode = SpinSlider.SpinSliderDisplayModes.ValueOnly;
			valRadiusRight.FillVisible = true;
			valRadiusRight.Format = "0.00";
			valRadiusRight.Glyph = null;
			valRadiusRight.HardMax = 10000000F;
			valRadiusRight.HardMin = -10000000F;
			valRadiusRight.HideDisabledText = false;
			valRadiusRight.Increment = 1F;
			valRadiusRight.Location = new System.Drawing.Point(3, 129);
			valRadiusRight.Margin = new System.Windows.Forms.Padding(2);
			valRadiusRight.Max = 100F;
			valRadiusRight.MaximumSize = new System.Drawing.Size(99100, 15);
			valRadiusRight.Min = 0F;
			valRadiusRight.MinimumSize = new System.Drawing.Size(80, 15);
			valRadiusRight.Name = "valRadiusRight";
			valRadiusRight.OverrideMax = true;
			valRadiusRight.ScaleValue = 0F;
			valRadiusRight.ShowDisabledValue = true;
			valRadiusRight.Size = new System.Drawing.Size(409, 15);
			valRadiusRight.TabIndex = 52;
			valRadiusRight.Text = "$2105 Right Radius";
			valRadiusRight.TicSpace = 0F;
			tips.SetToolTipImage(valRadiusRight, null);
			valRadiusRight.UnitLabel = "mm";
			valRadiusRight.UnitMode = UnitModes.Scaling;
			valRadiusRight.UnitSystem = UnitsSystem.Metric;
			valRadiusRight.UnitWidth = 25;
			valRadiusRight.Value = 0F;
			valRadiusRight.ValueCM = 0F;
			valRadiusRight.ValueDM = 0F;
			valRadiusRight.ValueFT = 0F;
			valRadiusRight.ValueIN = 0F;
			valRadiusRight.ValueM = 0F;
			valRadiusRight.ValueMM = 0F;
			valRadiusRight.Changed += new System.EventHandler(valRadiusRight_Changed);
			//
			// valD
			//
			valD.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			valD.CaptionAlignment = CaptionAlignments.Left;
			valD.CaptionWidth = 100;
			valD.DisplayMode = SpinSlider.SpinSliderDisplayModes.ValueOnly;
			valD.FillVisible = true;
			valD.Format = "0.00";
			valD.Glyph = null;
			valD.HardMax = 10000000F;
			valD.HardMin = -10000000F;
			valD.HideDisabledText = false;
			valD.Increment = 1F;
			valD.Location = new System.Drawing.Point(3, 91);
			valD.Margin = new System.Windows.Forms.Padding(2);
			valD.Max = 100F;
			valD.MaximumSize = new System.Drawing.Size(99100, 15);
			valD.Min = 0F;
			valD.MinimumSize = new System.Drawing.Size(80, 15);
			valD.Name = "valD";
			valD.OverrideMax = true;
			valD.ScaleValue = 0F;
			valD.ShowDisabledValue = true;
			valD.Size = new System.Drawing.Size(409, 15);
			valD.TabIndex = 51;
			valD.Text = "D";
			valD.TicSpace = 0F;
			tips.SetToolTipImage(valD, null);
			valD.UnitLabel = "mm";
			valD.UnitMode = UnitModes.Scaling;
			valD.UnitSystem = UnitsSystem.Metric;
			valD.UnitWidth = 25;
			valD.Value = 0F;
			valD.ValueCM = 0F;
			valD.ValueDM = 0F;
			valD.ValueFT = 0F;
			valD.ValueIN = 0F;
			valD.ValueM = 0F;
			valD.ValueMM = 0F;
			valD.Changed += new System.EventHandler(valD_Changed);
			//
			// valLength
			//
			valLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			valLength.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			valLength.CaptionWidth = 120;
			valLength.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueOnly;
			valLength.Factor = 0.5F;
			valLength.FactorMode = ZennoRia.FactorModes.Absolute;
			valLength.FillVisible = true;
			valLength.Format = "0.00";
			valLength.Glyph = null;
			valLength.HardMax = 10000000F;
			valLength.HardMin = -10000000F;
			valLength.HideDisabledText = false;
			valLength.Increment = 1F;
			valLength.Location = new System.Drawing.Point(3, 71);
			valLength.Max = 1000F;
			valLength.MaximumSize = new System.Drawing.Size(99100, 15);
			valLength.Min = 0F;
			valLength.MinimumSize = new System.Drawing.Size(80, 15);
			valLength.Name = "valLength";
			valLength.OverrideMax = true;
			valLength.ScaleValue = 0F;
			valLength.ShowDisabledValue = true;
			valLength.Size = new System.Drawing.Size(409, 15);
			valLength.TabIndex = 53;
			valLength.Text = "$1536 Depth";
			valLength.TicSpace = 0F;
			tips.SetToolTipImage(valLength, Properties.Resources.TipPieceDimDepth);
			valLength.UnitLabel = "mm";
			valLength.UnitMode = SYTAREX.UI.UnitModes.Scaling;
			valLength.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			valLength.UnitWidth = 25;
			valLength.Value = 0F;
			valLength.ValueCM = 0F;
			valLength.ValueDM = 0F;
			valLength.ValueFT = 0F;
			valLength.ValueIN = 0F;
			valLength.ValueM = 0F;
			valLength.ValueMM = 0F;
			valLength.Changed += new System.EventHandler(this.valLength_Changed);
			//
			// valWidth
			//
			valWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			valWidth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			valWidth.CaptionWidth = 120;
			valWidth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueOnly;
			valWidth.Factor = 0.5F;
			valWidth.FactorMode = ZennoRia.FactorModes.Absolute;
			valWidth.FillVisible = true;
			valWidth.Format = "0.00";
			valWidth.Glyph = null;
			valWidth.HardMax = 10000000F;
			valWidth.HardMin = -10000000F;
			valWidth.HideDisabledText = false;
			valWidth.Increment = 1F;
			valWidth.Location = new System.Drawing.Point(3, 52);
			valWidth.Max = 1000F;
			valWidth.MaximumSize = new System.Drawing.Size(99100, 15);
			valWidth.Min = 0F;
			valWidth.MinimumSize = new System.Drawing.Size(80, 15);
			valWidth.Name = "valWidth";
			valWidth.OverrideMax = true;
			valWidth.ScaleValue = 0F;
			valWidth.ShowDisabledValue = true;
			valWidth.Size = new System.Drawing.Size(409, 15);
			valWidth.TabIndex = 53;
			valWidth.Text = "$1185 Width";
			valWidth.TicSpace = 0F;
			tips.SetToolTipImage(valWidth, Properties.Resources.TipPieceDimWidth);
			valWidth.UnitLabel = "mm";
			valWidth.UnitMode = SYTAREX.UI.UnitModes.Scaling;
			valWidth.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			valWidth.UnitWidth = 25;
			valWidth.Value = 0F;
			valWidth.ValueCM = 0F;
			valWidth.ValueDM = 0F;
			valWidth.ValueFT = 0F;
			valWidth.ValueIN = 0F;
			valWidth.ValueM = 0F;
			valWidth.ValueMM = 0F;
			valWidth.Changed += new System.EventHandler(this.valWidth_Changed);
			//
			// valThickness
			//
			valThickness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			valThickness.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			valThickness.CaptionWidth = 100;
			valThickness.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.ValueLock;
			valThickness.FillVisible = true;
			valThickness.Format = "0.00";
			valThickness.Glyph = ((System.Drawing.Bitmap)(resources.GetObject("valThickness.Glyph")));
			valThickness.HardMax = 10000000F;
			valThickness.HardMin = -10000000F;
			valThickness.HideDisabledText = false;
			valThickness.Increment = 1F;
			valThickness.IsLocked = true;
			valThickness.Location = new System.Drawing.Point(3, 33);
			valThickness.Max = 200F;
			valThickness.MaximumSize = new System.Drawing.Size(99100, 15);
			valThickness.Min = 0F;
			valThickness.MinimumSize = new System.Drawing.Size(80, 15);
			valThickness.Name = "valThickness";
			valThickness.OverrideMax = true;
			valThickness.ScaleValue = 200F;
			valThickness.ShowDisabledValue = true;
			valThickness.Size = new System.Drawing.Size(409, 15);
			valThickness.TabIndex = 47;
			valThickness.Text = "Thickness";
			valThickness.TicSpace = 0F;
			tips.SetToolTip(valThickness, "$1086 Thickness");
			tips.SetToolTipImage(valThickness, Properties.Resources.TipPieceDimThickness);
			valThickness.UnitLabel = "mm";
			valThickness.UnitMode = SYTAREX.UI.UnitModes.Scaling;
			valThickness.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			valThickness.UnitWidth = 25;
			valThickness.Value = 200F;
			valThickness.ValueCM = 20F;
			valThickness.ValueDM = 2F;
			valThickness.ValueFT = 0.6561679F;
			valThickness.ValueIN = 7.874016F;
			valThickness.ValueM = 0.2F;
			valThickness.ValueMM = 200F;
			valThickness.LockStateChanged += new SYTAREX.UI.SimpleEventHandler(this.valThickness_LockStateChanged);
			valThickness.Changed += new System.EventHandler(this.valThickness_Changed);
			//
			// CalBlockParams
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(valLength);
			Controls.Add(valWidth);
			Controls.Add(valD);
			Controls.Add(valRadiusLeft);
			Controls.Add(valRadiusRight);
			Controls.Add(valThickness);
			Controls.Add(toolbar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			Name = "CalBlockParams";
			Size = new System.Drawing.Size(415, 152);
			Style = GroupBoxStyles.Black;
			tips.SetToolTipImage(this, null);
			toolbar.ResumeLayout(false);
			toolbar.PerformLayout();
			ResumeLayout(false);
		}
	}
}
