/*
 * A Windows Forms editor for a full matrix capture beamset, built on the shared beamset properties
 * form. On load it localizes its controls, fits the beamset to the transducer, fills the sliders
 * and sets their maxima from the element count. Each edit to a transmit slider is first checked
 * against a scratch beamset. The change is then copied to the hidden receive sliders, saved into
 * the live beamset and rendered. A user close hides the form instead of destroying it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.UTObjects.PhasedArray;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.PhasedArray.Beamsets;
using SYTAREX.UI;
using SYTAREX.UI.Services;

namespace ZennoRia.PA
{
	/// <summary>
	/// Keeps no beamset field of its own and works through the base class's _beamset.
	/// </summary>
	public class frmBSFMC : BeamsetPropertiesFormCommon
	{
		private SYTAREX.UI.Graphite.SpinSlider valTransducerTxStartElement;
		private SYTAREX.UI.Graphite.SpinSlider valTransducerTxApertureSize;
		private SYTAREX.UI.Popups.SuperTooltip toolTips;
		private SYTAREX.UI.Graphite.SpinSlider valTransducerTxElementStep;
		/// <summary>
		/// The three Rx sliders are created hidden and get no event handlers, so only code sets
		/// their values.
		/// </summary>
		private SYTAREX.UI.Graphite.SpinSlider valTransducerRxElementStep;
		private SYTAREX.UI.Graphite.SpinSlider valTransducerRxStartElement;
		private SYTAREX.UI.Graphite.SpinSlider valTransducerRxApertureSize;
		private SYTAREX.UI.Graphite.SpinSlider valSpreadFactor;
		private System.ComponentModel.IContainer components=null;

		/// <summary>
		/// Hides the base toolbar commands this beamset type does not use and shows the crop,
		/// beam-centering and both-beam-mode controls.
		/// </summary>
		public frmBSFMC()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			cmdShowAScan.Visible = false;
			sepAScan.Visible = false;
			cmdFocusType.Visible = false;
			cmdShowGate.Visible = false;
			cmdShowNearField.Visible = false;
			cmdShowBeamSpread.Visible = false;
			cmdShowWeldRefAngle.Visible = false;
			cmdCatch.Visible = false;
			cmdCropMode.Visible = true;
			valCrop.Visible = true;
			cmdShowDimVPath.Visible = false;
			cmdShowDimSurfaceDistance.Visible = false;
			cmdShowDimBeamExitWedge.Visible = false;
			cmdShowDimBeamExitWeld.Visible = false;
			cmdCenterBeams.Visible = true;
			cmdShowWavelets.Visible = false;
			cmdExportFocalLaw.Visible = false;
			cmdShowFocusLines.Visible = false;
			toolStripSeparator2.Visible = false;
			sep2.Visible = false;
			sep4.Visible = false;
			sepSpread.Visible = false;
			sep6.Visible  = false;
			// The spread factor is still saved when its slider is hidden.
			if (Controller.ShowNextGenTools)			
				valSpreadFactor.Visible = true;
			else
				valSpreadFactor.Visible = false;
			cmdBeamModeBoth.Visible = true;
		}

		/// <summary>
		/// The setter accepts any beamset type; only the getter enforces the FMC type.
		/// </summary>
		public PABeamsetFMC Beamset
		{
			get
			{
				// Throws InvalidCastException if the form holds a beamset of another type.
				return (PABeamsetFMC)_beamset;
			}
			set
			{
				_beamset = value;
			}
		}

		/// <summary>
		/// Handles Changed for the three Tx sliders and the spread factor. Any exception from
		/// saving or rendering is discarded, so the form stays open.
		/// </summary>
		private void UpdateDrawing(object sender, EventArgs e)
		{
			// Receive sliders are hidden and never edited, so they copy the transmit values here,
			// before the save writes them into the catch fields.
			valTransducerRxStartElement.Value = valTransducerTxStartElement.Value;
			valTransducerRxApertureSize.Value = valTransducerTxApertureSize.Value;
			valTransducerRxElementStep.Value = valTransducerTxElementStep.Value;
			try
			{
				// Saving runs before rendering so the drawing reflects the new values.
				SaveBeamsetProperties();
				RequestRender();
			}
			catch {}
		}

		private bool IsBeamsetValid()
		{
			// Validation runs on a scratch beamset with the same subject piece and probe, so a
			// rejected value never reaches the live beamset.
			PABeamsetFMC beamset=new PABeamsetFMC(Beamset.SubjectPiece, Beamset.Probe);
			SaveBeamsetProperties(beamset);
			return beamset.IsValid() && beamset.ValidateElements(false);
		}

		/// <summary>
		/// Localization runs before the bounds update, which also loads the slider values.
		/// </summary>
		private void frmBSFMC_Load(object sender, System.EventArgs e)
		{
			StaticLocalization.LocalizeControls(this);
			StaticLocalization.LocalizeComponents(components);
			UpdateParameterBounds();
		}

		private void frmBSFMC_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The label is read through the typed Beamset property.
			if (!Disposing) Controller.UndoSnapshot(String.Format("Edits to Beamset \"{0}\" Parameters", Beamset.Label));
			// A user close only hides the form so it can be shown again; an undo snapshot is taken
			// on every close while not disposing.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
				Controller.Focus();
			}
		}

		/// <summary>
		/// Wired only to the three Tx sliders, so spread factor edits are never checked here.
		/// </summary>
		private void ValidateParameters(object sender, SYTAREX.UI.Graphite.SpinSlider.ValidationEventArgs args)
		{
			// Cancelling keeps the slider's previous value.
			args.Cancel = !IsBeamsetValid();
		}

		/// <summary>
		/// The base settings are saved first, then the FMC fields are written into the live
		/// beamset.
		/// </summary>
		public void SaveBeamsetProperties()
		{
			base.SaveBeamsetProperties();
			SaveBeamsetProperties(Beamset);
		}

		/// <summary>
		/// UpdateCalculatedProperties runs after both loads so the element preview matches the
		/// loaded values.
		/// </summary>
		public override void LoadBeamsetProperties()
		{
			base.LoadBeamsetProperties();
			LoadBeamsetProperties(Beamset);
			UpdateCalculatedProperties();
			Beamset.ApertureElements = 1;
		}

		/// <summary>
		/// Shows the element usage of the live beamset, not the slider values.
		/// </summary>
		private void UpdateElementPreview()
		{
			Preview.RxElements = Beamset.RxElementUsage;
			Preview.TxElements = Beamset.TxElementUsage;
		}

		/// <summary>
		/// The parameter hides the Beamset property, so only the passed beamset is written.
		/// </summary>
		public void SaveBeamsetProperties(PABeamsetFMC Beamset)
		{
			Beamset.StartElement = valTransducerTxStartElement.ValueInt;
			// The transmit aperture size is stored as the beam count.
			Beamset.NumBeams = valTransducerTxApertureSize.ValueInt;
			Beamset.ElementStep = valTransducerTxElementStep.ValueInt;
			Beamset.SpreadFactor = valSpreadFactor.Value;
			// ApertureElements is always 1 after both save and load.
			Beamset.ApertureElements = 1;
			Beamset.CatchElementStart = valTransducerRxStartElement.ValueInt;
			Beamset.CatchNumBeams = valTransducerRxApertureSize.ValueInt;
			Beamset.CatchElementStep = valTransducerRxElementStep.ValueInt;
		}

		public void LoadBeamsetProperties(PABeamsetFMC Beamset)
		{
			valTransducerTxStartElement.Value = Beamset.StartElement;
			valTransducerTxApertureSize.Value = Beamset.NumBeams;
			valTransducerTxElementStep.Value = Beamset.ElementStep;
			valTransducerRxStartElement.Value = Beamset.CatchElementStart;
			valTransducerRxApertureSize.Value = Beamset.CatchNumBeams;
			valTransducerRxElementStep.Value = Beamset.CatchElementStep;
			valSpreadFactor.Value = Beamset.SpreadFactor;
			beamStyle.CopyBeamsetToParameters(Beamset);
		}

		public override void UpdateCalculatedProperties()
		{
			UpdateElementPreview();

			_beamset.BeamCropType = Beamset.BeamCropType;

		}

		public override void UpdateParameterBounds()
		{
			// The beamset is fitted to the transducer before loading, so the sliders receive
			// fitted values; the start and aperture maxima then follow the total element count.
			Beamset.FitToTransducer();
			LoadBeamsetProperties();
			// Element step keeps its designer maximum of 4 and is not tied to the transducer.
			valTransducerTxStartElement.Max = Beamset.Probe.Transducer.TotalElements;
			valTransducerTxApertureSize.Max = Beamset.Probe.Transducer.TotalElements;
			valTransducerRxStartElement.Max = Beamset.Probe.Transducer.TotalElements;
			valTransducerRxApertureSize.Max = Beamset.Probe.Transducer.TotalElements;
			Refresh();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Until UpdateParameterBounds runs, start and aperture are limited to 1..255 and element
		/// step to 1..4. The spread factor is limited to 0..1 in steps of 0.01, with hard limits of
		/// 0 and 10. Each SetChildIndex call moves its control to the front, so the last one listed
		/// ends up on top.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTips = new SYTAREX.UI.Popups.SuperTooltip(this.components);
			this.valTransducerTxStartElement = new SYTAREX.UI.Graphite.SpinSlider();
			this.valTransducerTxApertureSize = new SYTAREX.UI.Graphite.SpinSlider();
			this.valTransducerTxElementStep = new SYTAREX.UI.Graphite.SpinSlider();
			this.valTransducerRxElementStep = new SYTAREX.UI.Graphite.SpinSlider();
			this.valTransducerRxStartElement = new SYTAREX.UI.Graphite.SpinSlider();
			this.valTransducerRxApertureSize = new SYTAREX.UI.Graphite.SpinSlider();
			this.valSpreadFactor = new SYTAREX.UI.Graphite.SpinSlider();
			this.SuspendLayout();
			// 
			// beamStyle
			// 
			this.beamStyle.Location = new System.Drawing.Point(0, 211);
			this.beamStyle.Size = new System.Drawing.Size(484, 27);
			this.beamStyle.TabIndex = 18;
			this.toolTips.SetToolTipImage(this.beamStyle, null);
			// 
			// Preview
			// 
			this.Preview.Location = new System.Drawing.Point(4, 135);
			this.Preview.Size = new System.Drawing.Size(475, 70);
			this.Preview.TabIndex = 17;
			this.toolTips.SetToolTipImage(this.Preview, null);
			// 
			// valCrop
			// 
			this.valCrop.Size = new System.Drawing.Size(478, 15);
			this.toolTips.SetToolTipImage(this.valCrop, null);
			this.valCrop.Visible = false;
			// 
			// toolTips
			// 
			this.toolTips.InitialDelay = 1000;
			this.toolTips.ShowDelay = 10000;
			// 
			// valTransducerTxStartElement
			// 
			this.valTransducerTxStartElement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.valTransducerTxStartElement.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valTransducerTxStartElement.CaptionWidth = 100;
			this.valTransducerTxStartElement.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Integer;
			this.valTransducerTxStartElement.FillVisible = true;
			this.valTransducerTxStartElement.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valTransducerTxStartElement.Format = "0";
			this.valTransducerTxStartElement.Glyph = null;
			this.valTransducerTxStartElement.HardMax = 1E+07F;
			this.valTransducerTxStartElement.HardMin = -1E+07F;
			this.valTransducerTxStartElement.HideDisabledText = false;
			this.valTransducerTxStartElement.Increment = 1;
			this.valTransducerTxStartElement.Key = null;
			this.valTransducerTxStartElement.Location = new System.Drawing.Point(3, 54);
			this.valTransducerTxStartElement.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valTransducerTxStartElement.Max = 255;
			this.valTransducerTxStartElement.MaximumSize = new System.Drawing.Size(9999, 15);
			this.valTransducerTxStartElement.Min = 1;
			this.valTransducerTxStartElement.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransducerTxStartElement.Name = "valTransducerTxStartElement";
			this.valTransducerTxStartElement.OverrideMax = false;
			this.valTransducerTxStartElement.ScaleValue = 1;
			this.valTransducerTxStartElement.ShowDisabledValue = true;
			this.valTransducerTxStartElement.Size = new System.Drawing.Size(478, 15);
			this.valTransducerTxStartElement.TabIndex = 1;
			this.valTransducerTxStartElement.Text = "$2029 Tx Start Element";
			this.valTransducerTxStartElement.TicSpace = 0;
			this.toolTips.SetToolTipImage(this.valTransducerTxStartElement, null);
			this.valTransducerTxStartElement.UnitLabel = "";
			this.valTransducerTxStartElement.UnitMode = SYTAREX.UI.UnitModes.NotApplicable;
			this.valTransducerTxStartElement.UnitSystem = SYTAREX.UI.UnitsSystem.IAmerican;
			this.valTransducerTxStartElement.UnitWidth = 30;
			this.valTransducerTxStartElement.Value = 1F;
			this.valTransducerTxStartElement.ValueCM = 0.1F;
			this.valTransducerTxStartElement.ValueDM = 0.01F;
			this.valTransducerTxStartElement.ValueFT = 0.00328084F;
			this.valTransducerTxStartElement.ValueIN = 0.0393701F;
			this.valTransducerTxStartElement.ValueM = 0.001F;
			this.valTransducerTxStartElement.ValueMM = 1F;
			this.valTransducerTxStartElement.Changed += new System.EventHandler(this.UpdateDrawing);
			this.valTransducerTxStartElement.Validate += new SYTAREX.UI.Graphite.SpinSlider.ChangeVaidationHandler(this.ValidateParameters);
			// 
			// valTransducerTxApertureSize
			// 
			this.valTransducerTxApertureSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valTransducerTxApertureSize.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valTransducerTxApertureSize.CaptionWidth = 100;
			this.valTransducerTxApertureSize.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Integer;
			this.valTransducerTxApertureSize.FillVisible = true;
			this.valTransducerTxApertureSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valTransducerTxApertureSize.Format = "0";
			this.valTransducerTxApertureSize.Glyph = null;
			this.valTransducerTxApertureSize.HardMax = 1E+07F;
			this.valTransducerTxApertureSize.HardMin = -1E+07F;
			this.valTransducerTxApertureSize.HideDisabledText = false;
			this.valTransducerTxApertureSize.Increment = 1;
			this.valTransducerTxApertureSize.Key = null;
			this.valTransducerTxApertureSize.Location = new System.Drawing.Point(3, 73);
			this.valTransducerTxApertureSize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valTransducerTxApertureSize.Max = 255;
			this.valTransducerTxApertureSize.MaximumSize = new System.Drawing.Size(9999, 15);
			this.valTransducerTxApertureSize.Min = 1;
			this.valTransducerTxApertureSize.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransducerTxApertureSize.Name = "valTransducerTxApertureSize";
			this.valTransducerTxApertureSize.OverrideMax = false;
			this.valTransducerTxApertureSize.ScaleValue = 32F;
			this.valTransducerTxApertureSize.ShowDisabledValue = true;
			this.valTransducerTxApertureSize.Size = new System.Drawing.Size(478, 15);
			this.valTransducerTxApertureSize.TabIndex = 2;
			this.valTransducerTxApertureSize.Text = "$2030 Tx Aperture Size";
			this.valTransducerTxApertureSize.TicSpace = 0;
			this.toolTips.SetToolTipImage(this.valTransducerTxApertureSize, null);
			this.valTransducerTxApertureSize.UnitLabel = "";
			this.valTransducerTxApertureSize.UnitMode = SYTAREX.UI.UnitModes.NotApplicable;
			this.valTransducerTxApertureSize.UnitSystem = SYTAREX.UI.UnitsSystem.IAmerican;
			this.valTransducerTxApertureSize.UnitWidth = 30;
			this.valTransducerTxApertureSize.Value = 32F;
			this.valTransducerTxApertureSize.ValueCM = 3.2F;
			this.valTransducerTxApertureSize.ValueDM = 0.32F;
			this.valTransducerTxApertureSize.ValueFT = 0.1049869F;
			this.valTransducerTxApertureSize.ValueIN = 1.259843F;
			this.valTransducerTxApertureSize.ValueM = 0.032F;
			this.valTransducerTxApertureSize.ValueMM = 32F;
			this.valTransducerTxApertureSize.Changed += new System.EventHandler(this.UpdateDrawing);
			this.valTransducerTxApertureSize.Validate += new SYTAREX.UI.Graphite.SpinSlider.ChangeVaidationHandler(this.ValidateParameters);
			// 
			// valTransducerTxElementStep
			// 
			this.valTransducerTxElementStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valTransducerTxElementStep.BackColor = System.Drawing.Color.WhiteSmoke;
			this.valTransducerTxElementStep.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valTransducerTxElementStep.CaptionWidth = 100;
			this.valTransducerTxElementStep.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Integer;
			this.valTransducerTxElementStep.FillVisible = true;
			this.valTransducerTxElementStep.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valTransducerTxElementStep.Format = "0";
			this.valTransducerTxElementStep.Glyph = null;
			this.valTransducerTxElementStep.HardMax = 1E+07F;
			this.valTransducerTxElementStep.HardMin = -1E+07F;
			this.valTransducerTxElementStep.HideDisabledText = false;
			this.valTransducerTxElementStep.Increment = 1;
			this.valTransducerTxElementStep.Key = null;
			this.valTransducerTxElementStep.Location = new System.Drawing.Point(3, 92);
			this.valTransducerTxElementStep.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valTransducerTxElementStep.Max = 4;
			this.valTransducerTxElementStep.MaximumSize = new System.Drawing.Size(9999, 15);
			this.valTransducerTxElementStep.Min = 1;
			this.valTransducerTxElementStep.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransducerTxElementStep.Name = "valTransducerTxElementStep";
			this.valTransducerTxElementStep.OverrideMax = false;
			this.valTransducerTxElementStep.ScaleValue = 1;
			this.valTransducerTxElementStep.ShowDisabledValue = true;
			this.valTransducerTxElementStep.Size = new System.Drawing.Size(478, 15);
			this.valTransducerTxElementStep.TabIndex = 136;
			this.valTransducerTxElementStep.Text = "$2031 Tx Element Step";
			this.valTransducerTxElementStep.TicSpace = 1;
			this.toolTips.SetToolTipImage(this.valTransducerTxElementStep, null);
			this.valTransducerTxElementStep.UnitLabel = "";
			this.valTransducerTxElementStep.UnitMode = SYTAREX.UI.UnitModes.NotApplicable;
			this.valTransducerTxElementStep.UnitSystem = SYTAREX.UI.UnitsSystem.IAmerican;
			this.valTransducerTxElementStep.UnitWidth = 30;
			this.valTransducerTxElementStep.Value = 1F;
			this.valTransducerTxElementStep.ValueCM = 0.1F;
			this.valTransducerTxElementStep.ValueDM = 0.01F;
			this.valTransducerTxElementStep.ValueFT = 0.00328084F;
			this.valTransducerTxElementStep.ValueIN = 0.0393701F;
			this.valTransducerTxElementStep.ValueM = 0.001F;
			this.valTransducerTxElementStep.ValueMM = 1F;
			this.valTransducerTxElementStep.Changed += new System.EventHandler(this.UpdateDrawing);
			this.valTransducerTxElementStep.Validate += new SYTAREX.UI.Graphite.SpinSlider.ChangeVaidationHandler(this.ValidateParameters);
			// 
			// valTransducerRxElementStep
			// 
			this.valTransducerRxElementStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valTransducerRxElementStep.BackColor = System.Drawing.Color.WhiteSmoke;
			this.valTransducerRxElementStep.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valTransducerRxElementStep.CaptionWidth = 100;
			this.valTransducerRxElementStep.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Local;
			this.valTransducerRxElementStep.FillVisible = true;
			this.valTransducerRxElementStep.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valTransducerRxElementStep.Format = "0";
			this.valTransducerRxElementStep.Glyph = null;
			this.valTransducerRxElementStep.HardMax = 1E+07F;
			this.valTransducerRxElementStep.HardMin = -1E+07F;
			this.valTransducerRxElementStep.HideDisabledText = false;
			this.valTransducerRxElementStep.Increment = 1;
			this.valTransducerRxElementStep.Key = null;
			this.valTransducerRxElementStep.Location = new System.Drawing.Point(3, 168);
			this.valTransducerRxElementStep.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valTransducerRxElementStep.Max = 255;
			this.valTransducerRxElementStep.MaximumSize = new System.Drawing.Size(9999, 15);
			this.valTransducerRxElementStep.Min = 1;
			this.valTransducerRxElementStep.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransducerRxElementStep.Name = "valTransducerRxElementStep";
			this.valTransducerRxElementStep.OverrideMax = false;
			this.valTransducerRxElementStep.ScaleValue = 1;
			this.valTransducerRxElementStep.ShowDisabledValue = true;
			this.valTransducerRxElementStep.Size = new System.Drawing.Size(478, 15);
			this.valTransducerRxElementStep.TabIndex = 139;
			this.valTransducerRxElementStep.Text = "$2035 Rx Element Step";
			this.valTransducerRxElementStep.TicSpace = 0;
			this.toolTips.SetToolTipImage(this.valTransducerRxElementStep, null);
			this.valTransducerRxElementStep.UnitLabel = "";
			this.valTransducerRxElementStep.UnitMode = SYTAREX.UI.UnitModes.NotApplicable;
			this.valTransducerRxElementStep.UnitSystem = SYTAREX.UI.UnitsSystem.IAmerican;
			this.valTransducerRxElementStep.UnitWidth = 30;
			this.valTransducerRxElementStep.Value = 1F;
			this.valTransducerRxElementStep.ValueCM = 0.1F;
			this.valTransducerRxElementStep.ValueDM = 0.01F;
			this.valTransducerRxElementStep.ValueFT = 0.00328084F;
			this.valTransducerRxElementStep.ValueIN = 0.0393701F;
			this.valTransducerRxElementStep.ValueM = 0.001F;
			this.valTransducerRxElementStep.ValueMM = 1F;
			this.valTransducerRxElementStep.Visible = false;
			// 
			// valTransducerRxStartElement
			// 
			this.valTransducerRxStartElement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valTransducerRxStartElement.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valTransducerRxStartElement.CaptionWidth = 100;
			this.valTransducerRxStartElement.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Local;
			this.valTransducerRxStartElement.FillVisible = true;
			this.valTransducerRxStartElement.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valTransducerRxStartElement.Format = "0";
			this.valTransducerRxStartElement.Glyph = null;
			this.valTransducerRxStartElement.HardMax = 1E+07F;
			this.valTransducerRxStartElement.HardMin = -1E+07F;
			this.valTransducerRxStartElement.HideDisabledText = false;
			this.valTransducerRxStartElement.Increment = 1;
			this.valTransducerRxStartElement.Key = null;
			this.valTransducerRxStartElement.Location = new System.Drawing.Point(3, 130);
			this.valTransducerRxStartElement.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valTransducerRxStartElement.Max = 255;
			this.valTransducerRxStartElement.MaximumSize = new System.Drawing.Size(9999, 15);
			this.valTransducerRxStartElement.Min = 1;
			this.valTransducerRxStartElement.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransducerRxStartElement.Name = "valTransducerRxStartElement";
			this.valTransducerRxStartElement.OverrideMax = false;
			this.valTransducerRxStartElement.ScaleValue = 1;
			this.valTransducerRxStartElement.ShowDisabledValue = true;
			this.valTransducerRxStartElement.Size = new System.Drawing.Size(478, 15);
			this.valTransducerRxStartElement.TabIndex = 137;
			this.valTransducerRxStartElement.Text = "$2032 Rx Start Element";
			this.valTransducerRxStartElement.TicSpace = 0;
			this.toolTips.SetToolTipImage(this.valTransducerRxStartElement, null);
			this.valTransducerRxStartElement.UnitLabel = "";
			this.valTransducerRxStartElement.UnitMode = SYTAREX.UI.UnitModes.NotApplicable;
			this.valTransducerRxStartElement.UnitSystem = SYTAREX.UI.UnitsSystem.IAmerican;
			this.valTransducerRxStartElement.UnitWidth = 30;
			this.valTransducerRxStartElement.Value = 1F;
			this.valTransducerRxStartElement.ValueCM = 0.1F;
			this.valTransducerRxStartElement.ValueDM = 0.01F;
			this.valTransducerRxStartElement.ValueFT = 0.00328084F;
			this.valTransducerRxStartElement.ValueIN = 0.0393701F;
			this.valTransducerRxStartElement.ValueM = 0.001F;
			this.valTransducerRxStartElement.ValueMM = 1F;
			this.valTransducerRxStartElement.Visible = false;
			// 
			// valTransducerRxApertureSize
			// 
			this.valTransducerRxApertureSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.valTransducerRxApertureSize.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valTransducerRxApertureSize.CaptionWidth = 100;
			this.valTransducerRxApertureSize.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Local;
			this.valTransducerRxApertureSize.FillVisible = true;
			this.valTransducerRxApertureSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valTransducerRxApertureSize.Format = "0";
			this.valTransducerRxApertureSize.Glyph = null;
			this.valTransducerRxApertureSize.HardMax = 1E+07F;
			this.valTransducerRxApertureSize.HardMin = -1E+07F;
			this.valTransducerRxApertureSize.HideDisabledText = false;
			this.valTransducerRxApertureSize.Increment = 1;
			this.valTransducerRxApertureSize.Key = null;
			this.valTransducerRxApertureSize.Location = new System.Drawing.Point(3, 149);
			this.valTransducerRxApertureSize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valTransducerRxApertureSize.Max = 255;
			this.valTransducerRxApertureSize.MaximumSize = new System.Drawing.Size(9999, 15);
			this.valTransducerRxApertureSize.Min = 1;
			this.valTransducerRxApertureSize.MinimumSize = new System.Drawing.Size(30, 15);
			this.valTransducerRxApertureSize.Name = "valTransducerRxApertureSize";
			this.valTransducerRxApertureSize.OverrideMax = false;
			this.valTransducerRxApertureSize.ScaleValue = 32F;
			this.valTransducerRxApertureSize.ShowDisabledValue = true;
			this.valTransducerRxApertureSize.Size = new System.Drawing.Size(478, 15);
			this.valTransducerRxApertureSize.TabIndex = 138;
			this.valTransducerRxApertureSize.Text = "$2034 Rx Aperture Size";
			this.valTransducerRxApertureSize.TicSpace = 0;
			this.toolTips.SetToolTipImage(this.valTransducerRxApertureSize, null);
			this.valTransducerRxApertureSize.UnitLabel = "";
			this.valTransducerRxApertureSize.UnitMode = SYTAREX.UI.UnitModes.NotApplicable;
			this.valTransducerRxApertureSize.UnitSystem = SYTAREX.UI.UnitsSystem.IAmerican;
			this.valTransducerRxApertureSize.UnitWidth = 30;
			this.valTransducerRxApertureSize.Value = 32F;
			this.valTransducerRxApertureSize.ValueCM = 3.2F;
			this.valTransducerRxApertureSize.ValueDM = 0.32F;
			this.valTransducerRxApertureSize.ValueFT = 0.1049869F;
			this.valTransducerRxApertureSize.ValueIN = 1.259843F;
			this.valTransducerRxApertureSize.ValueM = 0.032F;
			this.valTransducerRxApertureSize.ValueMM = 32F;
			this.valTransducerRxApertureSize.Visible = false;
			// 
			// valSpreadFactor
			// 
            this.valSpreadFactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.valSpreadFactor.BackColor = System.Drawing.Color.WhiteSmoke;
			this.valSpreadFactor.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.valSpreadFactor.CaptionWidth = 100;
			this.valSpreadFactor.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Integer;
			this.valSpreadFactor.FillVisible = true;
			this.valSpreadFactor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.valSpreadFactor.Format = "0.00";
			this.valSpreadFactor.Glyph = null;
			this.valSpreadFactor.HardMax = 10F;
			this.valSpreadFactor.HardMin = 0F;
			this.valSpreadFactor.HideDisabledText = false;
			this.valSpreadFactor.Increment = 0.01F;
			this.valSpreadFactor.Key = null;
			this.valSpreadFactor.Location = new System.Drawing.Point(3, 111);
			this.valSpreadFactor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.valSpreadFactor.Max = 1F;
			this.valSpreadFactor.MaximumSize = new System.Drawing.Size(9999, 15);
			this.valSpreadFactor.Min = 0F;
			this.valSpreadFactor.MinimumSize = new System.Drawing.Size(30, 15);
			this.valSpreadFactor.Name = "valSpreadFactor";
			this.valSpreadFactor.OverrideMax = false;
			this.valSpreadFactor.ScaleValue = 0.1F;
			this.valSpreadFactor.ShowDisabledValue = true;
			this.valSpreadFactor.Size = new System.Drawing.Size(478, 15);
			this.valSpreadFactor.TabIndex = 140;
			this.valSpreadFactor.Text = "Spread Factor";
			this.valSpreadFactor.TicSpace = 0;
			this.toolTips.SetToolTipImage(this.valSpreadFactor, null);
			this.valSpreadFactor.UnitLabel = "";
			this.valSpreadFactor.UnitMode = SYTAREX.UI.UnitModes.Gain;
			this.valSpreadFactor.UnitSystem = SYTAREX.UI.UnitsSystem.IAmerican;
			this.valSpreadFactor.UnitWidth = 30;
			this.valSpreadFactor.Value = 0.1F;
			this.valSpreadFactor.ValueCM = 0.01F;
			this.valSpreadFactor.ValueDM = 0.001F;
			this.valSpreadFactor.ValueFT = 0.000328084F;
			this.valSpreadFactor.ValueIN = 0.00393701F;
			this.valSpreadFactor.ValueM = 0.0001F;
			this.valSpreadFactor.ValueMM = 0.1F;
			this.valSpreadFactor.Changed += new System.EventHandler(this.UpdateDrawing);
			// 
			// frmBSFMC
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(484, 238);
			this.Controls.Add(this.valSpreadFactor);
			this.Controls.Add(this.valTransducerRxElementStep);
			this.Controls.Add(this.valTransducerRxStartElement);
			this.Controls.Add(this.valTransducerRxApertureSize);
			this.Controls.Add(this.valTransducerTxElementStep);
			this.Controls.Add(this.valTransducerTxStartElement);
			this.Controls.Add(this.valTransducerTxApertureSize);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.theHelpProvider.SetHelpKeyword(this, "PA%20Beamset%20Configuration.html");
			this.theHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBSFMC";
			this.theHelpProvider.SetShowHelp(this, true);
			this.Text = "$2028 Full Matrix Capture Beamset Configuration";
			this.toolTips.SetToolTipImage(this, null);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBSFMC_FormClosing);
			this.Load += new System.EventHandler(this.frmBSFMC_Load);
			this.Controls.SetChildIndex(this.valCrop, 0);
			this.Controls.SetChildIndex(this.valTransducerTxApertureSize, 0);
			this.Controls.SetChildIndex(this.valTransducerTxStartElement, 0);
			this.Controls.SetChildIndex(this.beamStyle, 0);
			this.Controls.SetChildIndex(this.Preview, 0);
			this.Controls.SetChildIndex(this.valTransducerTxElementStep, 0);
			this.Controls.SetChildIndex(this.valTransducerRxApertureSize, 0);
			this.Controls.SetChildIndex(this.valTransducerRxStartElement, 0);
			this.Controls.SetChildIndex(this.valTransducerRxElementStep, 0);
			this.Controls.SetChildIndex(this.valSpreadFactor, 0);
			this.ResumeLayout(false);

		}
	}
}
