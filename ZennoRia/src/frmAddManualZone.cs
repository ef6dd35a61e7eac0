/*
 * Runs a modal dialog that collects a name, zone type, side, X/Y target, length and angle, and
 * builds one manual weld zone from them. The constructor fills the type and side combos with
 * display text tagged by enum values. It also bounds Y by the subject piece's thickness. The
 * caller must set Weld before OK is clicked. On OK, the handler checks the inputs and the name,
 * builds the zone and exposes it through NewZone with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.Properties;
using static SYTAREX.Services.sytarexRegistry;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using ZennoRia.UTObjects.Weld;

namespace ZennoRia
{
	public class frmAddManualZone : Form 
	{
		#region Attributes
		
		/// <summary>
		/// The bevel whose existing zone names are checked for duplicates; the handler dereferences
		/// it without a null check.
		/// </summary>
		private esgAdvancedWeldBevel _weld;
        private WeldZone _newZone;

		private Dock dockBottom;
		private ToolButton cmdCancel;
		private ToolButton cmdOK;
		private TextBox txtName;
		private Label lblName;
		private SpinCombo valType;
		private SpinCombo valSide;
		private SpinSlider valX;
		private SpinSlider valY;
		private SpinSlider valLength;
		private SpinSlider valAngle;
		private SuperTooltip toolTipProvider;
		private IContainer components = null;
		
		#endregion

		#region Dialog Methods
		
		public frmAddManualZone()
		{
			InitializeComponent();

		    // Each item keeps its enum value as the tag, which cmdOK_Click casts back through
		    // ValueTag.
		    valType.AddMenuItem("Upper Fill", WeldZone.ZoneTypes.UpperFill);
            valType.AddMenuItem("Fill", WeldZone.ZoneTypes.Fill);
		    valType.AddMenuItem("Hot Pass", WeldZone.ZoneTypes.HotPass);
            valType.AddMenuItem("Root", WeldZone.ZoneTypes.Root);
            valType.AddMenuItem("Root Fill", WeldZone.ZoneTypes.RootFill);
            valType.AddMenuItem("Volumetric", WeldZone.ZoneTypes.Volumetric);
		    valType.AddMenuItem("Volumetric Root", WeldZone.ZoneTypes.VolumetricRoot);

            valSide.AddMenuItem("Left", WeldZone.ZoneSides.Left);
		    valSide.AddMenuItem("Right", WeldZone.ZoneSides.Right);
		    valSide.AddMenuItem("Symmetric", WeldZone.ZoneSides.Symmetric);

		    // Y may range from minus the piece thickness up to the designer's HardMax of 0. For a
		    // thickness of 25 that is -25 to 0.
		    valY.HardMin = -Document.SubjectPiece.Thickness;
		}

	    /// <summary>
	    /// Stays null unless OK passed every check.
	    /// </summary>
	    public WeldZone NewZone
	    {
	        get { return _newZone; }
	    }

	    public esgAdvancedWeldBevel Weld
	    {
	        get { return _weld; }
	        set { _weld = value; }
	    }

	    private void cmdOK_Click(object sender, EventArgs e)
		{
			// Taking focus away from the inputs lets a value still being edited be finished before
			// it is read below.
			cmdOK.Focus();

		    // An empty name, type or side leaves the dialog open without a message.
		    if (string.IsNullOrEmpty(txtName.Text)) return;
		    if (string.IsNullOrEmpty(valType.Value)) return;
		    if (string.IsNullOrEmpty(valSide.Value)) return;

		    // These casts hold only while every item added in the constructor is tagged with the
		    // matching enum type; any other tag throws InvalidCastException.
		    var type = (WeldZone.ZoneTypes) valType.ValueTag;
		    var side = (WeldZone.ZoneSides)valSide.ValueTag;
			var id = txtName.Text;
		    var x = valX.Value;
		    var y = valY.Value;
		    var angle = valAngle.Value;
		    var length = valLength.Value;

            // Weld must be set before OK is clicked. Names compare exactly and case-sensitively,
            // and a duplicate keeps the dialog open.
            foreach (WeldZone zone in Weld.Zones)
                if (txtName.Text == zone.Name)
                {
                    MessageBox.Show("Zone '" + id + "' already exists");
                    return;
                }

		    // The zone is only built here, not added to Weld.Zones. The caller takes it from
		    // NewZone after DialogResult.OK.
		    _newZone = new WeldZone();
		    _newZone.Name = id;
		    _newZone.Type = type;
		    _newZone.Side = side;		    
		    // X and Y become the zone's target, marked as an entry point.
		    _newZone.Target = new MiraRa.esgPoint(x, y, MiraRa.PointTypes.Entry);
		    _newZone.Length = length;
		    _newZone.Angle = angle;
            _newZone.Manual = true;
		
			// cmdOK's DialogResult is None in the designer, so clicking it never closes the dialog
			// by itself; only this path does, which lets each failed check keep it open.
			DialogResult = DialogResult.OK;
            Close();
		}
		
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			// Cancel leaves NewZone as it was.
			DialogResult = DialogResult.Cancel;
            Close();
		}
		
		private void frmAddManualTarget_Load(object sender, EventArgs e)
		{
			// Runs on first show, after the constructor, so the localization calls replace the
			// "$nnnn"-prefixed designer texts only then.
			FormSetting.Load(this);
			StaticLocalization.LocalizeControls(this, toolTipProvider);
			StaticLocalization.LocalizeComponents(components);
		}

        #endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			// components owns the tooltip provider, so it is freed with the form.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: Length cannot go below 0.1, Angle stays within -180 to 180, and Y is
		/// capped at 0 here, with its lower bound raised in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAddManualZone));
			dockBottom = new Dock();
			cmdCancel = new ToolButton();
			cmdOK = new ToolButton();
			txtName = new TextBox();
			lblName = new Label();
			valType = new SpinCombo();
			valSide = new SpinCombo();
			valX = new SpinSlider();
			valY = new SpinSlider();
			valLength = new SpinSlider();
			valAngle = new SpinSlider();
			toolTipProvider = new SuperTooltip(components);
			dockBottom.SuspendLayout();
			SuspendLayout();
			// 
			// dockBottom
			// 
			dockBottom.ColorFrom = Color.White;
			dockBottom.ColorTo = Color.LightGray;
			dockBottom.Controls.Add(cmdCancel);
			dockBottom.Controls.Add(cmdOK);
			dockBottom.Dock = DockStyle.Bottom;
			dockBottom.Location = new Point(0, 176);
			dockBottom.Name = "dockBottom";
			dockBottom.Plastic = false;
			dockBottom.ShowSeperator = false;
			dockBottom.Size = new Size(338, 30);
			dockBottom.TabIndex = 5;
			toolTipProvider.SetToolTipImage(dockBottom, null);
			// 
			// cmdCancel
			// 
			cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cmdCancel.BackColor = Color.Gainsboro;
			cmdCancel.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			cmdCancel.ButtonStyle = ToolButton.ToolButtonStyle.ImageAndText;
			cmdCancel.ButtonType = ToolButton.ToolButtonType.Normal;
			cmdCancel.Checked = false;
			cmdCancel.CustomDraw = null;
			cmdCancel.DialogResult = DialogResult.Cancel;
			cmdCancel.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.None;
			cmdCancel.DropDownControl = null;
			cmdCancel.DropDownMenu = null;
			cmdCancel.Font = new Font("Tahoma", 8.25F);
			cmdCancel.Image = Resources.FileExit;
			cmdCancel.Location = new Point(270, 4);
			cmdCancel.Margin = new Padding(2);
			cmdCancel.MaximumSize = new Size(200, 22);
			cmdCancel.MinimumSize = new Size(61, 22);
			cmdCancel.Name = "cmdCancel";
			cmdCancel.ShowArrow = false;
			cmdCancel.ShowDisabledBackground = true;
			cmdCancel.Size = new Size(61, 22);
			cmdCancel.TabIndex = 2;
			cmdCancel.Text = "$1001 Cancel";
			cmdCancel.TextAlignment = ToolButton.TextAlignments.Left;
			toolTipProvider.SetToolTipImage(cmdCancel, null);
			cmdCancel.Click += new EventHandler(cmdCancel_Click);
			// 
			// cmdOK
			// 
			cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			cmdOK.BackColor = Color.Gainsboro;
			cmdOK.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
			cmdOK.ButtonStyle = ToolButton.ToolButtonStyle.ImageAndText;
			cmdOK.ButtonType = ToolButton.ToolButtonType.Normal;
			cmdOK.Checked = false;
			cmdOK.CustomDraw = null;
			cmdOK.DialogResult = DialogResult.None;
			cmdOK.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.None;
			cmdOK.DropDownControl = null;
			cmdOK.DropDownMenu = null;
			cmdOK.Font = new Font("Tahoma", 8.25F);
			cmdOK.Image = Resources.FileSave;
			cmdOK.Location = new Point(6, 4);
			cmdOK.Margin = new Padding(2);
			cmdOK.MaximumSize = new Size(200, 22);
			cmdOK.MinimumSize = new Size(24, 22);
			cmdOK.Name = "cmdOK";
			cmdOK.ShowArrow = false;
			cmdOK.ShowDisabledBackground = true;
			cmdOK.Size = new Size(46, 22);
			cmdOK.TabIndex = 0;
			cmdOK.Text = "$1000 OK";
			cmdOK.TextAlignment = ToolButton.TextAlignments.Left;
			toolTipProvider.SetToolTipImage(cmdOK, null);
			cmdOK.Click += new EventHandler(cmdOK_Click);
			// 
			// txtName
			// 
			txtName.Location = new Point(107, 12);
			txtName.Name = "txtName";
			txtName.Size = new Size(188, 21);
			txtName.TabIndex = 7;
			txtName.Text = "New Manual Zone";
			toolTipProvider.SetToolTipImage(txtName, null);
			// 
			// lblName
			// 
			lblName.AutoSize = true;
			lblName.Location = new Point(3, 15);
			lblName.Name = "lblName";
			lblName.Size = new Size(67, 13);
			lblName.TabIndex = 8;
			lblName.Text = "$1534 Name";
			toolTipProvider.SetToolTipImage(lblName, null);
			// 
			// valType
			// 
			valType.DisplayMode = SpinCombo.SpinComboDisplayModes.Normal;
			valType.Location = new Point(3, 39);
			valType.MaximumSize = new Size(99100, 15);
			valType.MinimumSize = new Size(100, 15);
			valType.Name = "valType";
			valType.Padding = new Padding(0, 0, 47, 0);
			valType.ShowUnits = true;
			valType.Size = new Size(292, 15);
			valType.SpinWidth = 186;
			valType.TabIndex = 9;
			valType.Text = "$1730 Zone Type";
			valType.TextAlign = ContentAlignment.MiddleLeft;
			toolTipProvider.SetToolTipImage(valType, null);
			valType.UnitWidth = 0;
			valType.Value = "";
			valType.ValueTag = "";
			valType.ValueTextAlign = ContentAlignment.MiddleCenter;
			// 
			// valSide
			// 
			valSide.DisplayMode = SpinCombo.SpinComboDisplayModes.Normal;
			valSide.Location = new Point(3, 60);
			valSide.MaximumSize = new Size(99100, 15);
			valSide.MinimumSize = new Size(100, 15);
			valSide.Name = "valSide";
			valSide.Padding = new Padding(0, 0, 47, 0);
			valSide.ShowUnits = true;
			valSide.Size = new Size(292, 15);
			valSide.SpinWidth = 186;
			valSide.TabIndex = 10;
			valSide.Text = "$1852 Side";
			valSide.TextAlign = ContentAlignment.MiddleLeft;
			toolTipProvider.SetToolTipImage(valSide, null);
			valSide.UnitWidth = 0;
			valSide.Value = "";
			valSide.ValueTag = "";
			valSide.ValueTextAlign = ContentAlignment.MiddleCenter;
			// 
			// valX
			// 
			valX.CaptionAlignment = CaptionAlignments.Left;
			valX.CaptionWidth = 100;
			valX.DisplayMode = SpinSlider.SpinSliderDisplayModes.Normal;
			valX.FillVisible = true;
			valX.Format = "0.00";
			valX.Glyph = null;
			valX.HardMax = 1E+07F;
			valX.HardMin = -1E+07F;
			valX.HideDisabledText = false;
			valX.Increment = 1F;
			valX.Location = new Point(3, 81);
			valX.Max = 50F;
			valX.MaximumSize = new Size(99100, 15);
			valX.Min = -50F;
			valX.MinimumSize = new Size(80, 15);
			valX.Name = "valX";
			valX.OverrideMax = true;
			valX.ScaleValue = 0F;
			valX.ShowDisabledValue = true;
			valX.Size = new Size(337, 15);
			valX.TabIndex = 11;
			valX.Text = "$1445 X";
			valX.TicSpace = 0F;
			toolTipProvider.SetToolTipImage(valX, null);
			valX.UnitLabel = "mm";
			valX.UnitMode = UnitModes.Length;
			valX.UnitSystem = UnitsSystem.Metric;
			valX.UnitWidth = 45;
			valX.Value = 0F;
			valX.ValueCM = 0F;
			valX.ValueDM = 0F;
			valX.ValueFT = 0F;
			valX.ValueIN = 0F;
			valX.ValueM = 0F;
			valX.ValueMM = 0F;
			// 
			// valY
			// 
			valY.CaptionAlignment = CaptionAlignments.Left;
			valY.CaptionWidth = 100;
			valY.DisplayMode = SpinSlider.SpinSliderDisplayModes.Normal;
			valY.FillVisible = true;
			valY.Format = "0.00";
			valY.Glyph = null;
			valY.HardMax = 0F;
			valY.HardMin = -1E+07F;
			valY.HideDisabledText = false;
			valY.Increment = 1F;
			valY.Location = new Point(3, 102);
			valY.Max = 0F;
			valY.MaximumSize = new Size(99100, 15);
			valY.Min = -50F;
			valY.MinimumSize = new Size(80, 15);
			valY.Name = "valY";
			valY.OverrideMax = true;
			valY.ScaleValue = 0F;
			valY.ShowDisabledValue = true;
			valY.Size = new Size(337, 15);
			valY.TabIndex = 12;
			valY.Text = "$2106 Y";
			valY.TicSpace = 0F;
			toolTipProvider.SetToolTipImage(valY, null);
			valY.UnitLabel = "mm";
			valY.UnitMode = UnitModes.Length;
			valY.UnitSystem = UnitsSystem.Metric;
			valY.UnitWidth = 45;
			valY.Value = 0F;
			valY.ValueCM = 0F;
			valY.ValueDM = 0F;
			valY.ValueFT = 0F;
			valY.ValueIN = 0F;
			valY.ValueM = 0F;
			valY.ValueMM = 0F;
			// 
			// valLength
			// 
			valLength.CaptionAlignment = CaptionAlignments.Left;
			valLength.CaptionWidth = 100;
			valLength.DisplayMode = SpinSlider.SpinSliderDisplayModes.Normal;
			valLength.FillVisible = true;
			valLength.Format = "0.00";
			valLength.Glyph = null;
			valLength.HardMax = 1E+07F;
			valLength.HardMin = 0.1F;
			valLength.HideDisabledText = false;
			valLength.Increment = 1F;
			valLength.Location = new Point(3, 144);
			valLength.Max = 20F;
			valLength.MaximumSize = new Size(99100, 15);
			valLength.Min = 0.1F;
			valLength.MinimumSize = new Size(80, 15);
			valLength.Name = "valLength";
			valLength.OverrideMax = true;
			valLength.ScaleValue = 0.1F;
			valLength.ShowDisabledValue = true;
			valLength.Size = new Size(337, 15);
			valLength.TabIndex = 14;
			valLength.Text = "$1184 Length";
			valLength.TicSpace = 0F;
			toolTipProvider.SetToolTipImage(valLength, null);
			valLength.UnitLabel = "mm";
			valLength.UnitMode = UnitModes.Length;
			valLength.UnitSystem = UnitsSystem.Metric;
			valLength.UnitWidth = 45;
			valLength.Value = 0.1F;
			valLength.ValueCM = 0.01F;
			valLength.ValueDM = 0.001F;
			valLength.ValueFT = 0.000328084F;
			valLength.ValueIN = 0.00393701F;
			valLength.ValueM = 0.0001F;
			valLength.ValueMM = 0.1F;
			// 
			// valAngle
			// 
			valAngle.CaptionAlignment = CaptionAlignments.Left;
			valAngle.CaptionWidth = 100;
			valAngle.DisplayMode = SpinSlider.SpinSliderDisplayModes.Normal;
			valAngle.FillVisible = true;
			valAngle.Format = "0.00";
			valAngle.Glyph = null;
			valAngle.HardMax = 180F;
			valAngle.HardMin = -180F;
			valAngle.HideDisabledText = false;
			valAngle.Increment = 1F;
			valAngle.Location = new Point(3, 123);
			valAngle.Max = 180F;
			valAngle.MaximumSize = new Size(99100, 15);
			valAngle.Min = -180F;
			valAngle.MinimumSize = new Size(80, 15);
			valAngle.Name = "valAngle";
			valAngle.OverrideMax = true;
			valAngle.ScaleValue = 0F;
			valAngle.ShowDisabledValue = true;
			valAngle.Size = new Size(337, 15);
			valAngle.TabIndex = 15;
			valAngle.Text = "$1211 Angle";
			valAngle.TicSpace = 0F;
			toolTipProvider.SetToolTipImage(valAngle, null);
			valAngle.UnitLabel = "°";
			valAngle.UnitMode = UnitModes.Angle;
			valAngle.UnitSystem = UnitsSystem.Metric;
			valAngle.UnitWidth = 45;
			valAngle.Value = 0F;
			valAngle.ValueCM = 0F;
			valAngle.ValueDM = 0F;
			valAngle.ValueFT = 0F;
			valAngle.ValueIN = 0F;
			valAngle.ValueM = 0F;
			valAngle.ValueMM = 0F;
			// 
			// toolTipProvider
			// 
			toolTipProvider.InitialDelay = 1000;
			toolTipProvider.ShowDelay = 10000;
			// 
			// frmAddManualZone
			// 
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(338, 206);
			Controls.Add(valAngle);
			Controls.Add(valLength);
			Controls.Add(valY);
			Controls.Add(valX);
			Controls.Add(valSide);
			Controls.Add(valType);
			Controls.Add(lblName);
			Controls.Add(txtName);
			Controls.Add(dockBottom);
			Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			FormBorderStyle = FormBorderStyle.Fixed3D;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmAddManualZone";
			Text = "$2122 Add Manual Zone";
			toolTipProvider.SetToolTipImage(this, null);
			Load += new EventHandler(frmAddManualTarget_Load);
			dockBottom.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
    }
}
