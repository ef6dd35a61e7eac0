/*
 * A Windows Forms dialog that collects the type, side, name and geometry of a manual
 * calibration-block target and turns them into ZoneTarget objects. The constructor fills the type
 * and side combos. Changing the type enables only the fields that type uses and resets the default
 * name; changing the side sets the X range. On OK, cmdOK_Click checks that the name, type and side
 * are filled in, then calls AddNewTarget once, or once per side for the symmetrical choice, and
 * each call appends a built target to NewTargets unless its name is already used on that side. The
 * caller must set CalBlock before OK is clicked and reads NewTargets after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.Modules.CalBlock;
using ZennoRia.CalBlock;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using SYTAREX.UI.Graphite;

namespace ZennoRia.Modules.CalBlock.Auto
{
	/// <summary>
	/// Dialog for users to add manual targets to a calibration block
	/// </summary>
	public class frmAddManualTarget : Form
	{
		/// <summary>
		/// Block whose existing targets AddNewTarget checks for name clashes, read through
		/// CalBlock.
		/// </summary>
		private ZonalCalBlock _calBlock;
		/// <summary>
		/// Stays null until OK passes the empty-field checks, then gets a fresh list on each such
		/// click.
		/// </summary>
		private List<ZoneTarget> _newTargets;

		private SYTAREX.UI.Plastic.Dock dockBottom;
		private SYTAREX.UI.Plastic.ToolButton cmdCancel;
		private SYTAREX.UI.Plastic.ToolButton cmdOK;
		private SpinCheckbox chkRadiused;
		private TextBox txtName;
		private Label lblName;
		private SpinCombo valType;
		private SpinCombo valStream;
		private SpinSlider valX;
		private SpinSlider valY;
		private SpinSlider valWidth;
		private SpinSlider valLength;
		private SpinSlider valAngle;
		private SpinSlider valNotchAngle;
		private SYTAREX.UI.Popups.SuperTooltip toolTipProvider;
    private SpinSlider valDepth;
    private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public frmAddManualTarget()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Each item carries its enum value as its tag, which cmdOK_Click and valType_Changed
			// cast back to CalBlockTargetTypes.
			valType.AddMenuItem("Fill", CalBlockTargetTypes.Fill);
			valType.AddMenuItem("Hot Pass", CalBlockTargetTypes.HotPass);
			valType.AddMenuItem("Root Fill", CalBlockTargetTypes.RootFill);
			valType.AddMenuItem("Volumetric", CalBlockTargetTypes.Volumetric);
			valType.AddMenuItem("Volumetric Root", CalBlockTargetTypes.VolumetricRoot);
			valType.AddMenuItem("TOFD", CalBlockTargetTypes.TOFD);
			valType.AddMenuItem("Transverse", CalBlockTargetTypes.Transverse);
			valType.AddMenuItem("Cap Notch", CalBlockTargetTypes.CapNotch);
			valType.AddMenuItem("Root Notch", CalBlockTargetTypes.RootNotch);
			valType.AddMenuItem("Side-Drilled Hole", CalBlockTargetTypes.SideDrilledHole);
			valType.AddMenuItem("Center Line", CalBlockTargetTypes.CenterLine);
			valType.AddMenuItem("Cross Penetration", CalBlockTargetTypes.CrossPenetration);
			valType.AddMenuItem("Slot", CalBlockTargetTypes.Slot);

			valStream.AddMenuItem("Upstream", CalBlockSides.Upstream);
			valStream.AddMenuItem("Downstream", CalBlockSides.Downstream);
			// "Symmetrical" maps to CalBlockSides.Center, which cmdOK_Click expands into one
			// upstream and one downstream target.
			valStream.AddMenuItem("Symmetrical", CalBlockSides.Center);

			// Y spans minus the document block's thickness up to the designer HardMax of 0, so a
			// 20 mm block allows -20 to 0.
			valY.HardMin = -(float)Document.ZonalCalBlock.Thickness;
		}

		/// <summary>
		/// New Targets Added
		/// </summary>
		public List<ZoneTarget> NewTargets
		{
			get
			{
				return _newTargets;
			}
		}

		/// <summary>
		/// Calibration block
		/// </summary>
		public ZonalCalBlock CalBlock
		{
			get
			{
				return _calBlock;
			}
			set
			{
				_calBlock = value;
			}
		}

		/// <summary>
		/// OK Clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdOK_Click(object sender, EventArgs e)
    {
			cmdOK.Focus();

			// Any empty field returns silently, leaving the dialog open and NewTargets unchanged.
			if (string.IsNullOrEmpty(txtName.Text)) return;
			if (string.IsNullOrEmpty(valType.Value)) return;
			if (string.IsNullOrEmpty(valStream.Value)) return;

			_newTargets = new List<ZoneTarget>();

			CalBlockTargetTypes type = (CalBlockTargetTypes)valType.ValueTag;
			CalBlockSides stream = (CalBlockSides)valStream.ValueTag;
			double x = valX.Value;
			double y = valY.Value;
			double angle = valAngle.Value;

			// The downstream copy mirrors x and keeps y and angle, so x = 5 upstream becomes x =
			// -5 downstream, flagged as the symmetric copy.
			if (stream == CalBlockSides.Center)
			{
				AddNewTarget(CalBlockSides.Upstream, type, x, y, angle, false);
				AddNewTarget(CalBlockSides.Downstream, type, -x, y, angle, true);
			}
			else AddNewTarget(stream, type, x, y, angle, false);

			// Set even when AddNewTarget skipped a side over a name clash, so NewTargets can hold
			// one, two or no targets.
			DialogResult = DialogResult.OK;
      Close();
    }

		/// <summary>
		/// Add New Target
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="type"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="angle"></param>
		/// <param name="symmetric"></param>
		private void AddNewTarget(CalBlockSides stream, CalBlockTargetTypes type, double x, double y, double angle, bool symmetric)
		{
			string name = txtName.Text;
			// A clash needs both the same name and the same side, so one name may exist once
			// upstream and once downstream.
			foreach (ZoneTarget t in CalBlock.AllTargets)
			{
				if (txtName.Text == t.Name && stream == t.Stream)
				{
					// Only this side is skipped; in symmetrical mode the other side can still be
					// added.
					MessageBox.Show("Target '" + name + "' already exists in " + stream);
					return;
				}
			}

			// Width, length, depth, notch angle and the radiused flag are read straight from the
			// controls even when valType_Changed disabled them, so the builder always receives
			// every value.
			ZoneTarget newTarget = ZoneTargetBuilder.BuildTarget(type, stream, name, x, y, valWidth.Value, valLength.Value, valDepth.Value, angle, valNotchAngle.Value, chkRadiused.Checked);
			newTarget.Manual = true;
			newTarget.SymmetricCopy = symmetric;
			_newTargets.Add(newTarget);
		}

		/// <summary>
		/// Cancel Clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdCancel_Click(object sender, EventArgs e)
    {
        // NewTargets keeps whatever an earlier OK click left in it.
        DialogResult = DialogResult.Cancel;
        Close();
    }

		/// <summary>
		/// Type Changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void valType_Changed(object sender, EventArgs e)
		{
			// Every field is disabled first and each case re-enables its own. The Y limits are
			// reset to minus the thickness up to 0, so bounds set for one type do not carry over
			// to the next.
			valX.Enabled = false;
			valY.Enabled = false;
			valWidth.Enabled = false;
			valLength.Enabled = false;
			valDepth.Enabled = false;
			valAngle.Enabled = false;
			valNotchAngle.Enabled = false;
			chkRadiused.Enabled = false;
			valY.HardMax = 0;
			valY.HardMin = -(float)Document.ZonalCalBlock.Thickness;

			switch ((CalBlockTargetTypes)valType.ValueTag)
			{
				case CalBlockTargetTypes.Fill:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valAngle.Enabled = true;
					// The fill-style types limit the angle to ±90 degrees; TOFD and Transverse
					// allow ±180.
					valAngle.HardMin = -90;
					valAngle.HardMax = 90;
					txtName.Text = "New Fill";
					break;
				case CalBlockTargetTypes.HotPass:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valAngle.Enabled = true;
					valAngle.HardMin = -90;
					valAngle.HardMax = 90;
					txtName.Text = "New Hot Pass";
					break;
				case CalBlockTargetTypes.RootFill:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valAngle.Enabled = true;
					valAngle.HardMin = -90;
					valAngle.HardMax = 90;
					txtName.Text = "New Root Fill";
					break;
				case CalBlockTargetTypes.Volumetric:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valAngle.Enabled = true;
					valAngle.HardMin = -90;
					valAngle.HardMax = 90;
					txtName.Text = "New Volumetric";
					break;
				case CalBlockTargetTypes.VolumetricRoot:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valAngle.Enabled = true;
					valAngle.HardMin = -90;
					valAngle.HardMax = 90;
					txtName.Text = "New Volumetric Root";
					break;
				case CalBlockTargetTypes.TOFD:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valLength.Enabled = true;
					valAngle.Enabled = true;
					valNotchAngle.Enabled = true;
					valAngle.HardMin = -180;
					valAngle.HardMax = 180;
					txtName.Text = "New TOFD";
					break;
				case CalBlockTargetTypes.Transverse:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valLength.Enabled = true;
					valAngle.Enabled = true;
					valAngle.HardMin = -180;
					valAngle.HardMax = 180;
					txtName.Text = "New Transverse";
					break;
				// Y stays disabled and is pinned to 0, the top of the Y range.
				case CalBlockTargetTypes.CapNotch:
					valX.Enabled = true;
					valWidth.Enabled = true;
					valLength.Enabled = true;
					valDepth.Enabled = true;
					valAngle.Enabled = true;
					valNotchAngle.Enabled = true;
					chkRadiused.Enabled = true;
					valY.HardMax = 0;
					valAngle.HardMin = -90;
					valAngle.HardMax = 90;
					valY.Value = 0;
					txtName.Text = "New Cap Notch";
					break;
				case CalBlockTargetTypes.RootNotch:
					valX.Enabled = true;
					valWidth.Enabled = true;
					valLength.Enabled = true;
					valDepth.Enabled = true;
					valAngle.Enabled = true;
					valNotchAngle.Enabled = true;
					chkRadiused.Enabled = true;
					valY.HardMin = -(float)Document.ZonalCalBlock.Thickness;
					valAngle.HardMin = -90;
					valAngle.HardMax = 90;
					// Y stays disabled and is pinned to minus the thickness, the bottom of the Y
					// range.
					valY.Value = -(float)Document.ZonalCalBlock.Thickness;
					txtName.Text = "New Root Notch";
					break;
				// The angle stays disabled and keeps its last value and limits.
				case CalBlockTargetTypes.SideDrilledHole:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valLength.Enabled = true;
					valDepth.Enabled = true;
					txtName.Text = "New SDH";
					break;
				case CalBlockTargetTypes.CenterLine:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					// The angle is forced to 90 while its slider stays disabled, so this type is
					// always built with 90.
					valAngle.Value = 90;
					txtName.Text = "New Center Line";
					break;
				case CalBlockTargetTypes.CrossPenetration:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valAngle.Value = 90;
					txtName.Text = "New Cross Penetration";
					break;
				// No angle limits are set here, so the slider keeps the ±90 or ±180 range left by
				// the previous type.
				case CalBlockTargetTypes.Slot:
					valX.Enabled = true;
					valY.Enabled = true;
					valWidth.Enabled = true;
					valLength.Enabled = true;
					valAngle.Enabled = true;
					txtName.Text = "New Slot";
					break;
			}
		}

		/// <summary>
		/// Stream Changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void valStream_Changed(object sender, EventArgs e)
		{
			// Upstream X runs from minus half the block width to the overlap width, so a 100 mm
			// block with 10 mm overlap allows -50 to 10. Downstream is the mirror, -10 to 50.
			// Symmetrical matches neither branch and keeps the previous range.
			if (valStream.Value == "Upstream")
			{
				valX.HardMax = (float)Document.ZonalCalBlock.OverlapWidth;
				valX.HardMin = -(float)Document.ZonalCalBlock.Width / 2;
				valX.Max = (float)Document.ZonalCalBlock.OverlapWidth;
				valX.Min = -(float)Document.ZonalCalBlock.Width / 2;
			}

			if (valStream.Value == "Downstream")
			{
				valX.HardMax = (float)Document.ZonalCalBlock.Width / 2;
				valX.HardMin = -(float)Document.ZonalCalBlock.OverlapWidth;
				valX.Max = (float)Document.ZonalCalBlock.Width / 2;
				valX.Min = -(float)Document.ZonalCalBlock.OverlapWidth;
			}
		}

		/// <summary>
		/// Loading
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmAddManualTarget_Load(object sender, EventArgs e)
		{
			// Restores the saved form settings, then localizes control text, tooltips and
			// components.
			SYTAREX.Services.sytarexRegistry.FormSetting.Load(this);
			StaticLocalization.LocalizeControls(this, toolTipProvider);
			StaticLocalization.LocalizeComponents(components);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only for explicit disposal, then lets the base form
			// release its own resources.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
    /// <summary>
    /// Builds the controls with their defaults: Y limited to 0 or below, width, length and depth at
    /// least 0.1 mm, angle ±180 and notch angle 0 to 90. It also wires the click, change and load
    /// handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddManualTarget));
      this.dockBottom = new SYTAREX.UI.Plastic.Dock();
      this.cmdCancel = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdOK = new SYTAREX.UI.Plastic.ToolButton();
      this.chkRadiused = new SYTAREX.UI.Graphite.SpinCheckbox();
      this.txtName = new System.Windows.Forms.TextBox();
      this.lblName = new System.Windows.Forms.Label();
      this.valType = new SYTAREX.UI.Graphite.SpinCombo();
      this.valStream = new SYTAREX.UI.Graphite.SpinCombo();
      this.valX = new SYTAREX.UI.Graphite.SpinSlider();
      this.valY = new SYTAREX.UI.Graphite.SpinSlider();
      this.valWidth = new SYTAREX.UI.Graphite.SpinSlider();
      this.valLength = new SYTAREX.UI.Graphite.SpinSlider();
      this.valAngle = new SYTAREX.UI.Graphite.SpinSlider();
      this.valNotchAngle = new SYTAREX.UI.Graphite.SpinSlider();
      this.toolTipProvider = new SYTAREX.UI.Popups.SuperTooltip(this.components);
      this.valDepth = new SYTAREX.UI.Graphite.SpinSlider();
      this.dockBottom.SuspendLayout();
      this.SuspendLayout();
      // 
      // dockBottom
      // 
      this.dockBottom.ColorFrom = System.Drawing.Color.White;
      this.dockBottom.ColorTo = System.Drawing.Color.LightGray;
      this.dockBottom.Controls.Add(this.cmdCancel);
      this.dockBottom.Controls.Add(this.cmdOK);
      this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dockBottom.Location = new System.Drawing.Point(0, 270);
      this.dockBottom.Name = "dockBottom";
      this.dockBottom.Plastic = false;
      this.dockBottom.ShowSeperator = false;
      this.dockBottom.Size = new System.Drawing.Size(338, 30);
      this.dockBottom.TabIndex = 5;
      this.toolTipProvider.SetToolTipImage(this.dockBottom, null);
      // 
      // cmdCancel
      // 
      this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cmdCancel.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdCancel.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.ColorSkin;
      this.cmdCancel.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageLabel;
      this.cmdCancel.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
      this.cmdCancel.Checked = false;
      this.cmdCancel.CustomDraw = null;
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.BelowOrRightToolBar;
      this.cmdCancel.DropDownControl = null;
      this.cmdCancel.DropDownMenu = null;
      this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.cmdCancel.Image = global::ZennoRia.Properties.Resources.FileExit;
      this.cmdCancel.Location = new System.Drawing.Point(270, 4);
      this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
      this.cmdCancel.MaximumSize = new System.Drawing.Size(200, 22);
      this.cmdCancel.MinimumSize = new System.Drawing.Size(61, 22);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.ShowArrow = false;
      this.cmdCancel.ShowDisabledBackground = true;
      this.cmdCancel.Size = new System.Drawing.Size(61, 22);
      this.cmdCancel.TabIndex = 2;
      this.cmdCancel.Text = "$1001 Cancel";
      this.cmdCancel.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
      this.toolTipProvider.SetToolTipImage(this.cmdCancel, null);
      this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
      // 
      // cmdOK
      // 
      this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cmdOK.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdOK.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.ColorSkin;
      this.cmdOK.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.ImageLabel;
      this.cmdOK.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
      this.cmdOK.Checked = false;
      this.cmdOK.CustomDraw = null;
      this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdOK.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.BelowOrRightToolBar;
      this.cmdOK.DropDownControl = null;
      this.cmdOK.DropDownMenu = null;
      this.cmdOK.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.cmdOK.Image = global::ZennoRia.Properties.Resources.FileSave;
      this.cmdOK.Location = new System.Drawing.Point(6, 4);
      this.cmdOK.Margin = new System.Windows.Forms.Padding(2);
      this.cmdOK.MaximumSize = new System.Drawing.Size(200, 22);
      this.cmdOK.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.ShowArrow = false;
      this.cmdOK.ShowDisabledBackground = true;
      this.cmdOK.Size = new System.Drawing.Size(46, 22);
      this.cmdOK.TabIndex = 0;
      this.cmdOK.Text = "$1000 OK";
      this.cmdOK.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Right;
      this.toolTipProvider.SetToolTipImage(this.cmdOK, null);
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
      // 
      // chkRadiused
      // 
      this.chkRadiused.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
      this.chkRadiused.CaptionWidth = 100;
      this.chkRadiused.Checked = false;
      this.chkRadiused.FillVisible = true;
      this.chkRadiused.Glyph = null;
      this.chkRadiused.Location = new System.Drawing.Point(12, 228);
      this.chkRadiused.MaximumSize = new System.Drawing.Size(99100, 15);
      this.chkRadiused.MinimumSize = new System.Drawing.Size(80, 15);
      this.chkRadiused.Name = "chkRadiused";
      this.chkRadiused.Size = new System.Drawing.Size(184, 15);
      this.chkRadiused.TabIndex = 6;
      this.chkRadiused.Text = "$1901 Radiused";
      this.toolTipProvider.SetToolTipImage(this.chkRadiused, null);
      // 
      // txtName
      // 
      this.txtName.Location = new System.Drawing.Point(113, 55);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(188, 21);
      this.txtName.TabIndex = 7;
      this.txtName.Text = "New Manual Target";
      this.toolTipProvider.SetToolTipImage(this.txtName, null);
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(11, 58);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(67, 13);
      this.lblName.TabIndex = 8;
      this.lblName.Text = "$1534 Name";
      this.toolTipProvider.SetToolTipImage(this.lblName, null);
      // 
      // valType
      // 
      this.valType.DisplayMode = SYTAREX.UI.Graphite.SpinCombo.SpinComboDisplayModes.Graphite;
      this.valType.Location = new System.Drawing.Point(12, 12);
      this.valType.MaximumSize = new System.Drawing.Size(99100, 15);
      this.valType.MinimumSize = new System.Drawing.Size(100, 15);
      this.valType.Name = "valType";
      this.valType.Padding = new System.Windows.Forms.Padding(0, 0, 47, 0);
      this.valType.ShowUnits = true;
      this.valType.Size = new System.Drawing.Size(292, 15);
      this.valType.SpinWidth = 186;
      this.valType.TabIndex = 9;
      this.valType.Text = "$1897 Target Type";
      this.valType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.toolTipProvider.SetToolTipImage(this.valType, null);
      this.valType.UnitWidth = 0;
      this.valType.Value = "";
      this.valType.ValueTag = "";
      this.valType.ValueTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.valType.Changed += new System.EventHandler(this.valType_Changed);
      // 
      // valStream
      // 
      this.valStream.DisplayMode = SYTAREX.UI.Graphite.SpinCombo.SpinComboDisplayModes.Graphite;
      this.valStream.Location = new System.Drawing.Point(12, 33);
      this.valStream.MaximumSize = new System.Drawing.Size(99100, 15);
      this.valStream.MinimumSize = new System.Drawing.Size(100, 15);
      this.valStream.Name = "valStream";
      this.valStream.Padding = new System.Windows.Forms.Padding(0, 0, 47, 0);
      this.valStream.ShowUnits = true;
      this.valStream.Size = new System.Drawing.Size(292, 15);
      this.valStream.SpinWidth = 186;
      this.valStream.TabIndex = 10;
      this.valStream.Text = "$1898 Stream";
      this.valStream.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.toolTipProvider.SetToolTipImage(this.valStream, null);
      this.valStream.UnitWidth = 0;
      this.valStream.Value = "";
      this.valStream.ValueTag = "";
      this.valStream.ValueTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.valStream.Changed += new System.EventHandler(this.valStream_Changed);
      // 
      // valX
      // 
      this.valX.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
      this.valX.CaptionWidth = 100;
      this.valX.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Graphite;
      this.valX.FillVisible = true;
      this.valX.Format = "0.00";
      this.valX.Glyph = null;
      this.valX.HardMax = 10000000F;
      this.valX.HardMin = -10000000F;
      this.valX.HideDisabledText = false;
      this.valX.Increment = 1F;
      this.valX.Key = null;
      this.valX.Location = new System.Drawing.Point(12, 81);
      this.valX.Max = 50F;
      this.valX.MaximumSize = new System.Drawing.Size(99100, 15);
      this.valX.Min = -50F;
      this.valX.MinimumSize = new System.Drawing.Size(80, 15);
      this.valX.Name = "valX";
      this.valX.OverrideMax = true;
      this.valX.ScaleValue = 0F;
      this.valX.ShowDisabledValue = true;
      this.valX.Size = new System.Drawing.Size(337, 15);
      this.valX.TabIndex = 11;
      this.valX.Text = "X";
      this.valX.TicSpace = 0F;
      this.toolTipProvider.SetToolTipImage(this.valX, null);
      this.valX.UnitLabel = "mm";
      this.valX.UnitMode = SYTAREX.UI.UnitModes.Full;
      this.valX.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
      this.valX.UnitWidth = 45;
      this.valX.Value = 0F;
      this.valX.ValueCM = 0F;
      this.valX.ValueDM = 0F;
      this.valX.ValueFT = 0F;
      this.valX.ValueIN = 0F;
      this.valX.ValueM = 0F;
      this.valX.ValueMM = 0F;
      // 
      // valY
      // 
      this.valY.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
      this.valY.CaptionWidth = 100;
      this.valY.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Graphite;
      this.valY.FillVisible = true;
      this.valY.Format = "0.00";
      this.valY.Glyph = null;
      this.valY.HardMax = 0F;
      this.valY.HardMin = -10000000F;
      this.valY.HideDisabledText = false;
      this.valY.Increment = 1F;
      this.valY.Key = null;
      this.valY.Location = new System.Drawing.Point(12, 102);
      this.valY.Max = 0F;
      this.valY.MaximumSize = new System.Drawing.Size(99100, 15);
      this.valY.Min = -50F;
      this.valY.MinimumSize = new System.Drawing.Size(80, 15);
      this.valY.Name = "valY";
      this.valY.OverrideMax = true;
      this.valY.ScaleValue = 0F;
      this.valY.ShowDisabledValue = true;
      this.valY.Size = new System.Drawing.Size(337, 15);
      this.valY.TabIndex = 12;
      this.valY.Text = "Y";
      this.valY.TicSpace = 0F;
      this.toolTipProvider.SetToolTipImage(this.valY, null);
      this.valY.UnitLabel = "mm";
      this.valY.UnitMode = SYTAREX.UI.UnitModes.Full;
      this.valY.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
      this.valY.UnitWidth = 45;
      this.valY.Value = 0F;
      this.valY.ValueCM = 0F;
      this.valY.ValueDM = 0F;
      this.valY.ValueFT = 0F;
      this.valY.ValueIN = 0F;
      this.valY.ValueM = 0F;
      this.valY.ValueMM = 0F;
      // 
      // valWidth
      // 
      this.valWidth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
      this.valWidth.CaptionWidth = 100;
      this.valWidth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Graphite;
      this.valWidth.FillVisible = true;
      this.valWidth.Format = "0.00";
      this.valWidth.Glyph = null;
      this.valWidth.HardMax = 10000000F;
      this.valWidth.HardMin = 0.1F;
      this.valWidth.HideDisabledText = false;
      this.valWidth.Increment = 1F;
      this.valWidth.Key = null;
      this.valWidth.Location = new System.Drawing.Point(12, 123);
      this.valWidth.Max = 10F;
      this.valWidth.MaximumSize = new System.Drawing.Size(99100, 15);
      this.valWidth.Min = 0.1F;
      this.valWidth.MinimumSize = new System.Drawing.Size(80, 15);
      this.valWidth.Name = "valWidth";
      this.valWidth.OverrideMax = true;
      this.valWidth.ScaleValue = 0.1F;
      this.valWidth.ShowDisabledValue = true;
      this.valWidth.Size = new System.Drawing.Size(337, 15);
      this.valWidth.TabIndex = 13;
      this.valWidth.Text = "$1899 Width/Diameter";
      this.valWidth.TicSpace = 0F;
      this.toolTipProvider.SetToolTipImage(this.valWidth, null);
      this.valWidth.UnitLabel = "mm";
      this.valWidth.UnitMode = SYTAREX.UI.UnitModes.Full;
      this.valWidth.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
      this.valWidth.UnitWidth = 45;
      this.valWidth.Value = 0.1F;
      this.valWidth.ValueCM = 0.01F;
      this.valWidth.ValueDM = 0.001F;
      this.valWidth.ValueFT = 0.0003280839F;
      this.valWidth.ValueIN = 0.003937008F;
      this.valWidth.ValueM = 0.0001F;
      this.valWidth.ValueMM = 0.1F;
      // 
      // valLength
      // 
      this.valLength.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
      this.valLength.CaptionWidth = 100;
      this.valLength.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Graphite;
      this.valLength.FillVisible = true;
      this.valLength.Format = "0.00";
      this.valLength.Glyph = null;
      this.valLength.HardMax = 10000000F;
      this.valLength.HardMin = 0.1F;
      this.valLength.HideDisabledText = false;
      this.valLength.Increment = 1F;
      this.valLength.Key = null;
      this.valLength.Location = new System.Drawing.Point(12, 144);
      this.valLength.Max = 20F;
      this.valLength.MaximumSize = new System.Drawing.Size(99100, 15);
      this.valLength.Min = 0.1F;
      this.valLength.MinimumSize = new System.Drawing.Size(80, 15);
      this.valLength.Name = "valLength";
      this.valLength.OverrideMax = true;
      this.valLength.ScaleValue = 0.1F;
      this.valLength.ShowDisabledValue = true;
      this.valLength.Size = new System.Drawing.Size(337, 15);
      this.valLength.TabIndex = 14;
      this.valLength.Text = "$1184 Length";
      this.valLength.TicSpace = 0F;
      this.toolTipProvider.SetToolTipImage(this.valLength, null);
      this.valLength.UnitLabel = "mm";
      this.valLength.UnitMode = SYTAREX.UI.UnitModes.Full;
      this.valLength.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
      this.valLength.UnitWidth = 45;
      this.valLength.Value = 0.1F;
      this.valLength.ValueCM = 0.01F;
      this.valLength.ValueDM = 0.001F;
      this.valLength.ValueFT = 0.0003280839F;
      this.valLength.ValueIN = 0.003937008F;
      this.valLength.ValueM = 0.0001F;
      this.valLength.ValueMM = 0.1F;
      // 
      // valAngle
      // 
      this.valAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
      this.valAngle.CaptionWidth = 100;
      this.valAngle.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Graphite;
      this.valAngle.FillVisible = true;
      this.valAngle.Format = "0.00";
      this.valAngle.Glyph = null;
      this.valAngle.HardMax = 180F;
      this.valAngle.HardMin = -180F;
      this.valAngle.HideDisabledText = false;
      this.valAngle.Increment = 1F;
      this.valAngle.Key = null;
      this.valAngle.Location = new System.Drawing.Point(12, 186);
      this.valAngle.Max = 180F;
      this.valAngle.MaximumSize = new System.Drawing.Size(99100, 15);
      this.valAngle.Min = -180F;
      this.valAngle.MinimumSize = new System.Drawing.Size(80, 15);
      this.valAngle.Name = "valAngle";
      this.valAngle.OverrideMax = true;
      this.valAngle.ScaleValue = 0F;
      this.valAngle.ShowDisabledValue = true;
      this.valAngle.Size = new System.Drawing.Size(337, 15);
      this.valAngle.TabIndex = 15;
      this.valAngle.Text = "$1211 Angle";
      this.valAngle.TicSpace = 0F;
      this.toolTipProvider.SetToolTipImage(this.valAngle, null);
      this.valAngle.UnitLabel = "°";
      this.valAngle.UnitMode = SYTAREX.UI.UnitModes.Scale;
      this.valAngle.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
      this.valAngle.UnitWidth = 45;
      this.valAngle.Value = 0F;
      this.valAngle.ValueCM = 0F;
      this.valAngle.ValueDM = 0F;
      this.valAngle.ValueFT = 0F;
      this.valAngle.ValueIN = 0F;
      this.valAngle.ValueM = 0F;
      this.valAngle.ValueMM = 0F;
      // 
      // valNotchAngle
      // 
      this.valNotchAngle.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
      this.valNotchAngle.CaptionWidth = 100;
      this.valNotchAngle.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Graphite;
      this.valNotchAngle.FillVisible = true;
      this.valNotchAngle.Format = "0.00";
      this.valNotchAngle.Glyph = null;
      this.valNotchAngle.HardMax = 90F;
      this.valNotchAngle.HardMin = 0F;
      this.valNotchAngle.HideDisabledText = false;
      this.valNotchAngle.Increment = 1F;
      this.valNotchAngle.Key = null;
      this.valNotchAngle.Location = new System.Drawing.Point(12, 207);
      this.valNotchAngle.Max = 90F;
      this.valNotchAngle.MaximumSize = new System.Drawing.Size(99100, 15);
      this.valNotchAngle.Min = 0F;
      this.valNotchAngle.MinimumSize = new System.Drawing.Size(80, 15);
      this.valNotchAngle.Name = "valNotchAngle";
      this.valNotchAngle.OverrideMax = true;
      this.valNotchAngle.ScaleValue = 0F;
      this.valNotchAngle.ShowDisabledValue = true;
      this.valNotchAngle.Size = new System.Drawing.Size(337, 15);
      this.valNotchAngle.TabIndex = 16;
      this.valNotchAngle.Text = "$1900 Notch Angle";
      this.valNotchAngle.TicSpace = 0F;
      this.toolTipProvider.SetToolTipImage(this.valNotchAngle, null);
      this.valNotchAngle.UnitLabel = "°";
      this.valNotchAngle.UnitMode = SYTAREX.UI.UnitModes.Scale;
      this.valNotchAngle.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
      this.valNotchAngle.UnitWidth = 45;
      this.valNotchAngle.Value = 0F;
      this.valNotchAngle.ValueCM = 0F;
      this.valNotchAngle.ValueDM = 0F;
      this.valNotchAngle.ValueFT = 0F;
      this.valNotchAngle.ValueIN = 0F;
      this.valNotchAngle.ValueM = 0F;
      this.valNotchAngle.ValueMM = 0F;
      // 
      // valDepth
      // 
      this.valDepth.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
      this.valDepth.CaptionWidth = 100;
      this.valDepth.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Graphite;
      this.valDepth.FillVisible = true;
      this.valDepth.Format = "0.00";
      this.valDepth.Glyph = null;
      this.valDepth.HardMax = 10000000F;
      this.valDepth.HardMin = 0.1F;
      this.valDepth.HideDisabledText = false;
      this.valDepth.Increment = 1F;
      this.valDepth.Key = null;
      this.valDepth.Location = new System.Drawing.Point(12, 165);
      this.valDepth.Max = 50F;
      this.valDepth.MaximumSize = new System.Drawing.Size(99100, 15);
      this.valDepth.Min = 0.1F;
      this.valDepth.MinimumSize = new System.Drawing.Size(80, 15);
      this.valDepth.Name = "valDepth";
      this.valDepth.OverrideMax = true;
      this.valDepth.ScaleValue = 0.1F;
      this.valDepth.ShowDisabledValue = true;
      this.valDepth.Size = new System.Drawing.Size(337, 15);
      this.valDepth.TabIndex = 17;
      this.valDepth.Text = "$1536 Depth";
      this.valDepth.TicSpace = 0F;
      this.toolTipProvider.SetToolTipImage(this.valDepth, null);
      this.valDepth.UnitLabel = "mm";
      this.valDepth.UnitMode = SYTAREX.UI.UnitModes.Full;
      this.valDepth.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
      this.valDepth.UnitWidth = 45;
      this.valDepth.Value = 0.1F;
      this.valDepth.ValueCM = 0.01F;
      this.valDepth.ValueDM = 0.001F;
      this.valDepth.ValueFT = 0.0003280839F;
      this.valDepth.ValueIN = 0.003937008F;
      this.valDepth.ValueM = 0.0001F;
      this.valDepth.ValueMM = 0.1F;
      // 
      // toolTipProvider
      // 
      this.toolTipProvider.InitialDelay = 1000;
      this.toolTipProvider.ShowDelay = 10000;
      // 
      // frmAddManualTarget
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(338, 300);
      this.Controls.Add(this.valDepth);
      this.Controls.Add(this.valNotchAngle);
      this.Controls.Add(this.valAngle);
      this.Controls.Add(this.valLength);
      this.Controls.Add(this.valWidth);
      this.Controls.Add(this.valY);
      this.Controls.Add(this.valX);
      this.Controls.Add(this.valStream);
      this.Controls.Add(this.valType);
      this.Controls.Add(this.lblName);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.chkRadiused);
      this.Controls.Add(this.dockBottom);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmAddManualTarget";
      this.Text = "$1894 Add Manual Target";
      this.toolTipProvider.SetToolTipImage(this, null);
      this.Load += new System.EventHandler(this.frmAddManualTarget_Load);
      this.dockBottom.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
	}
}
