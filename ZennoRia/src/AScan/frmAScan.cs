/*
 * Drives an AScanChart from a side panel of sliders, check boxes and drop-down buttons, copying
 * each control's value into a chart property as it changes. SetAScanSource attaches a data
 * provider and subscribes to its velocity-mode event. It matches the chart's display mode and zero
 * offset to that provider, then shows the form. Showing the form raises frmAScan_Load, which sizes
 * the pulse from the frequency cached by SetAScanSource, so the source has to be set before the
 * form first loads. Display-mode and time/distance menu items switch chart modes and convert
 * between time base and range through chart.Velocity. Closing saves settings and disconnects the
 * source.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MiraRa;
using ZennoRia.PA;
using ZennoRia.UTObjects.Traditional;

using SYTAREX.UI.Services;
using static SYTAREX.Services.sytarexRegistry;

namespace ZennoRia.AScan
{
	public partial class frmAScan : Form
	{
		/// <summary>
		/// Transducer frequency cached by SetAScanSource; the pulse width is set to 500 divided by
		/// it, so a frequency of 5 gives 100.
		/// </summary>
		private float _sourceFrequency;

		/// <summary>
		/// Controls created and configured by InitializeComponent; the handlers below read them and
		/// write the matching chart properties.
		/// </summary>
		private SYTAREX.UI.Graphite.SpinSlider spinGain;
		private AScanChart chart;
		private SYTAREX.UI.Graphite.GroupBox groupDisplay;
		private SYTAREX.UI.Graphite.SpinSlider valGrass;
		private System.Windows.Forms.SplitContainer split;
		private SYTAREX.UI.Graphite.GroupBox groupPulse;
		private SYTAREX.UI.Graphite.SpinSlider spinPulseWidth;
		private SYTAREX.UI.Plastic.ToolButton cmdDisplayMode;
		private SYTAREX.UI.Plastic.PlasticContextMenuStrip mnuDisplayMode;
		private System.Windows.Forms.ToolStripMenuItem mnuDisplayModeShear;
		private System.Windows.Forms.ToolStripMenuItem mnuDisplayModeCompession;
		private System.Windows.Forms.ToolStripMenuItem mnuDisplayModeCombined;
		private System.Windows.Forms.Label label3;
		private SYTAREX.UI.Plastic.PlasticContextMenuStrip menuChart;
		private System.Windows.Forms.ToolStripMenuItem mnuChartFitSignal;
		private System.Windows.Forms.ToolStripMenuItem mnuDisplayModeInitialPulse;
		private System.Windows.Forms.ToolStripMenuItem mnuDisplayModeAttenuationCurve;
		private SYTAREX.UI.Graphite.SpinSlider spinNumberOfRings;
		private SYTAREX.UI.Plastic.PlasticContextMenuStrip mnuWaveType;
		private System.Windows.Forms.ToolStripMenuItem mnuWaveTypeSine;
		private System.Windows.Forms.ToolStripMenuItem mnuWaveTypeSquare;
		private SYTAREX.UI.Graphite.GroupBox groupBox1;
		private System.Windows.Forms.Label lblShowGrid;
		private SYTAREX.UI.Plastic.ToolButton cmdShowGrid;
		private SYTAREX.UI.Plastic.PlasticContextMenuStrip mnuShowGrid;
		private System.Windows.Forms.ToolStripMenuItem mnuShowGridX;
		private System.Windows.Forms.ToolStripMenuItem mnuShowGridY;
		private System.Windows.Forms.ToolStripMenuItem mnuShowGridBoth;
		private SYTAREX.UI.Graphite.SpinCheckbox chkMaterialAttenuation;
		private SYTAREX.UI.Graphite.SpinSlider spinMaterialAttenuationPercent;
		private SYTAREX.UI.Graphite.SpinSlider spinSpreadDensity;
		private SYTAREX.UI.Graphite.SpinSlider spinZeroOffset;
		private SYTAREX.UI.Graphite.SpinCheckbox chkShapeReflections;
		private SYTAREX.UI.Graphite.SpinCheckbox chkShowSpread;
		private SYTAREX.UI.Graphite.SpinSlider spinSpreadWidth;
		private SYTAREX.UI.Popups.SuperTooltip tooltipProvider;
		protected System.Windows.Forms.HelpProvider helpProvider;
		private SYTAREX.UI.Plastic.PlasticToolStrip plasticToolStrip2;
		private System.Windows.Forms.ToolStripButton cmdPulse;
		private System.Windows.Forms.ToolStripLabel lblPulser;
		private SYTAREX.UI.Plastic.PlasticToolStrip plasticToolStrip3;
		private System.Windows.Forms.ToolStripButton cmdDisplay;
		private System.Windows.Forms.ToolStripLabel lblDisplay;
		private SYTAREX.UI.Graphite.SpinSlider spinTimeBase;
		private Label lblXAxis;
		private SYTAREX.UI.Graphite.SpinSlider spinRange;
		private SYTAREX.UI.Plastic.ToolButton cmdCompressionVelocity;
		private SYTAREX.UI.Plastic.ToolButton cmdShearVelocity;
		private SYTAREX.UI.Plastic.ToolButton cmdTimeAxis;
		private SYTAREX.UI.Plastic.PlasticContextMenuStrip mnuTimeAxis;
		private System.Windows.Forms.ToolStripMenuItem mnuTimeAxisTime;
		private System.Windows.Forms.ToolStripMenuItem mnuTimeAxisDistance;
		private SYTAREX.UI.Plastic.PlasticToolStrip plasticToolStrip1;
		private System.Windows.Forms.ToolStripButton cmdSimulationParameters;
		private System.Windows.Forms.ToolStripLabel lblSimulationParameters;

		//------------------------------------------------

		public frmAScan()
		{
			// InitializeComponent has to run first, because every following line uses controls
			// that it creates.
			InitializeComponent();

			// The designer leaves this group expanded; the icon is swapped here as well so that
			// cmdSimulationParameters_Click, which picks the icon from Collapsed, stays in step.
			groupBox1.Collapsed = true;
			cmdSimulationParameters.Image = Properties.Resources.GroupCollapsed;

			UpdateToolState();
		}

		//------------------------------------------------
		// Events

		private void frmAScan_Load(
			object sender,
			EventArgs e)
		{
			// Saved form settings are restored before localization replaces the "$nnnn"
			// placeholder captions.
			FormSetting.Load(this);
			StaticLocalization.LocalizeControls(this);
			StaticLocalization.LocalizeComponents(components);

			// For example, a frequency of 6 gives 83.33, which the int cast on the next line
			// truncates to 83 for the chart.
			spinPulseWidth.Value = 500f / _sourceFrequency;
			chart.PulseWidth = (int)spinPulseWidth.Value;
			// The designer gives the chart attenuation 5 and grass 5, but the sliders hold 3 and
			// 4; these lines copy the slider values into the chart.
			chart.MaterialAttenuationPercent = spinMaterialAttenuationPercent.ValueInt;
			chart.Grass = valGrass.Value;
		}

		private void frmAScan_FormClosing(
			object sender,
			FormClosingEventArgs e)
		{
			// Settings are saved first, then the chart drops its source and repaints, and the
			// controller is asked to render again.
			FormSetting.Save(this);
			chart.DisconnectSource();
			chart.Invalidate();
			Controller.RequestRender();
		}

		private void source_VelocityModeChanged(object Sender)
		{
			// Any sender that does not implement IAScanDataProvider is ignored.
			if (!(Sender is IAScanDataProvider)) return;

			IAScanDataProvider src = (IAScanDataProvider)Sender;
			// Unknown provider types fall back to Shear. SetAScanSource falls back to Combined
			// instead.
			VelocityModes vm = VelocityModes.Shear;

			// Types are matched by class name, so a provider of any other class keeps the Shear
			// default; a "PABeamsetSingle" is read through the PA.PABeamset cast.
			if (src.GetType().Name == "PABeamsetSingle")
				vm = ((PA.PABeamset)src).VelocityMode;
			else if (src.GetType().Name == "UTProbe")
				vm = ((UTProbe)src).VelocityMode;

			// Only the chart mode and the drop-down caption and icon change here, not the velocity
			// buttons or the time axis; a velocity mode outside these three cases changes nothing.
			switch (vm)
			{
				case VelocityModes.Shear:
					{
						chart.AScanDisplayMode = AScanDisplayModes.Shear;
						cmdDisplayMode.Text = "Shear";
						cmdDisplayMode.Image = (Bitmap)mnuDisplayModeShear.Image;
						break;
					}
				case VelocityModes.Compression:
					{
						chart.AScanDisplayMode = AScanDisplayModes.Compression;
						cmdDisplayMode.Text = "Compression";
						cmdDisplayMode.Image = (Bitmap)mnuDisplayModeCompession.Image;
						break;
					}
				case VelocityModes.Combined:
					{
						chart.AScanDisplayMode = AScanDisplayModes.Sum;
						cmdDisplayMode.Text = "Combined";
						cmdDisplayMode.Image = (Bitmap)mnuDisplayModeCombined.Image;
						break;
					}
			}
		}

		private void spinGain_Changed(object sender, EventArgs e)
		{
			chart.Gain = spinGain.Value;
		}

		/// <summary>
		/// Only asks the controller to render again.
		/// </summary>
		private void UpdateToolState()
		{
			Controller.RequestRender();
		}

		private void valGrass_Changed(object sender, EventArgs e)
		{
			chart.Grass = valGrass.Value;
		}

		/// <summary>
		/// Sets <see cref="AScanChart"/> to show shear wave mode.
		/// </summary>
		private void mnuDisplayModeShear_Click(object sender, EventArgs e)
		{
			// The shear/compression velocity choice is offered only for Combined on the distance
			// axis, so both buttons are switched off.
			cmdShearVelocity.Enabled = false;
			cmdCompressionVelocity.Enabled = false;
			chart.Grass = valGrass.Value;
			chart.AScanDisplayMode = AScanDisplayModes.Shear;
			// The sender must be a ToolStripMenuItem, because SetDisplayMode casts it to copy its
			// caption and icon.
			SetDisplayMode(sender, e);
			// On the distance axis the range is read again at the new wave mode's velocity.
			if (spinRange.Visible) mnuTimeAxisDistance_Click(mnuTimeAxisDistance, e);
			// chart.Source is dereferenced here, so SetAScanSource must have run before this item
			// is clicked.
			chart.Source.UpdateForm();
			UpdateToolState();
		}

		/// <summary>
		/// Sets <see cref="AScanChart"/> to compression wave mode.
		/// </summary>
		private void mnuDisplayModeCompession_Click(object sender, EventArgs e)
		{
			cmdShearVelocity.Enabled = false;
			cmdCompressionVelocity.Enabled = false;
			chart.Grass = valGrass.Value;
			chart.AScanDisplayMode = AScanDisplayModes.Compression;
			SetDisplayMode(sender, e);
			if (spinRange.Visible) mnuTimeAxisDistance_Click(mnuTimeAxisDistance, e);
			chart.Source.UpdateForm();
			UpdateToolState();
		}

		/// <summary>
		/// Sets <see cref="AScanChart"/> to combined shear and compression wave modes.
		/// </summary>
		private void CombinedmnuDisplayMode_Click(object sender, EventArgs e)
		{
			// Enabled only while the distance axis (spinRange) is showing, the same rule
			// mnuTimeAxisDistance_Click applies.
			cmdShearVelocity.Enabled = spinRange.Visible;
			cmdCompressionVelocity.Enabled = spinRange.Visible;
			chart.Grass = valGrass.Value;
			chart.AScanDisplayMode = AScanDisplayModes.Sum;
			SetDisplayMode(sender, e);
			if (spinRange.Visible) mnuTimeAxisDistance_Click(mnuTimeAxisDistance, e);
			chart.Source.UpdateForm();
			UpdateToolState();
		}

		private void mnuDisplayModeInitialPulse_Click(object sender, EventArgs e)
		{
			// The pulse view is always shown on the time axis, so the time axis is switched to
			// first; that call also disables the velocity buttons and refreshes the source.
			mnuTimeAxisTime_Click(mnuTimeAxisTime, e);
			cmdShearVelocity.Enabled = false;
			cmdCompressionVelocity.Enabled = false;
			// Noise is zeroed so the pulse is drawn without grass; the slider value is restored
			// when a wave mode is chosen again.
			chart.Grass = 0f;
			chart.PulseWidth = (int)spinPulseWidth.Value;
			chart.PulseNumberOfRings = (int)spinNumberOfRings.Value;
			chart.AScanDisplayMode = AScanDisplayModes.Pulse;
			SetDisplayMode(sender, e);
			UpdateToolState();
		}

		private void mnuDisplayModeAttenuationCurve_Click(object sender, EventArgs e)
		{
			mnuTimeAxisTime_Click(mnuTimeAxisTime, e);
			cmdShearVelocity.Enabled = false;
			cmdCompressionVelocity.Enabled = false;
			// As with the initial pulse, grass is turned off and the time axis is forced.
			chart.Grass = 0f;
			chart.AScanDisplayMode = AScanDisplayModes.Attenuation;
			SetDisplayMode(sender, e);
			UpdateToolState();
		}

		private void mnuChartFitSignal_Click(object sender, EventArgs e)
		{
			chart.FitSignal();
		}

		private void SetDisplayMode(object sender, EventArgs e)
		{
			// Casts without checking, so any caller that is not a menu item throws
			// InvalidCastException.
			var mnu = (ToolStripMenuItem)sender;
			cmdDisplayMode.Text = mnu.Text;
			cmdDisplayMode.Image = (Bitmap)mnu.Image;
		}

		private void spinNumberOfRings_Changed(object sender, EventArgs e)
		{
			chart.PulseNumberOfRings = (int)spinNumberOfRings.Value;
		}

		private void spinPulseWidth_Changed(object sender, EventArgs e)
		{
			chart.PulseWidth = (int)spinPulseWidth.Value;
		}

		private void spinSpreadDensity_Changed(object sender, EventArgs e)
		{
			chart.SpreadDensity = spinSpreadDensity.ValueInt;
		}

		#region "Grid mode"

		private void mnuShowGridX_Click(object sender, EventArgs e)
		{
			// The caption and icon come from the clicked item, then the two grid flags are set to
			// match it.
			SetGridMode(sender, e);
			chart.ShowGridX = true;
			chart.ShowGridY = false;
		}

		private void mnuShowGridY_Click(object sender, EventArgs e)
		{
			SetGridMode(sender, e);
			chart.ShowGridX = false;
			chart.ShowGridY = true;
		}

		private void mnuShowGridBoth_Click(object sender, EventArgs e)
		{
			SetGridMode(sender, e);
			chart.ShowGridX = true;
			chart.ShowGridY = true;
		}

		private void SetGridMode(object sender, EventArgs e)
		{
			var mnu = (ToolStripMenuItem)sender;
			cmdShowGrid.Text = mnu.Text;
			cmdShowGrid.Image = (Bitmap)mnu.Image;
		}

		#endregion

		#region "Simulation parameters"

		private void chkMaterialAttenuation_CheckedChanged(object sender, EventArgs e)
		{
			// The percent slider is usable only while attenuation is applied.
			spinMaterialAttenuationPercent.Enabled = chkMaterialAttenuation.Checked;
			chart.UseMaterialAttenuation = chkMaterialAttenuation.Checked;
		}

		private void spinMaterialAttenuationPercent_Changed(object sender, EventArgs e)
		{
			chart.MaterialAttenuationPercent = spinMaterialAttenuationPercent.ValueInt;
		}

		private void spinSliderZeroOffset_Changed(object sender, EventArgs e)
		{
			chart.ZeroOffset = spinZeroOffset.Value;
		}

		private void chkShapeReflections_CheckedChanged(object sender, EventArgs e)
		{
			chart.ShapeSpread = chkShapeReflections.Checked;
		}

		private void spinSpreadWidth_Changed(object sender, EventArgs e)
		{
			chart.ParallelSpreadWidth = spinSpreadWidth.Value;
		}

		private void spinTimeBase_Changed(object sender, EventArgs e)
		{
			// The slider works in µs and the chart in units 1000 times finer, so 100 gives the
			// designer default of 100000. The cast truncates first, so 12.7 gives 12000.
			chart.TimebaseMax = (int)spinTimeBase.Value * 1000;
		}

		private void chkShowSpread_CheckedChanged(object sender, EventArgs e)
		{
			chart.ShowParallelBeams = chkShowSpread.Checked;
		}

		private void cmdSimulationParameters_Click(object sender, EventArgs e)
		{
			// The icon is chosen from the state before the toggle: a collapsed group gets the
			// expanded icon, because it is about to expand.
			if (groupBox1.Collapsed)
				cmdSimulationParameters.Image = Properties.Resources.GroupExpanded;
			else
				cmdSimulationParameters.Image = Properties.Resources.GroupCollapsed;
			groupBox1.Collapsed = !groupBox1.Collapsed;
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			// Same toggle pattern as cmdSimulationParameters_Click, for the pulser group.
			if (groupPulse.Collapsed)
				cmdPulse.Image = Properties.Resources.GroupExpanded;
			else
				cmdPulse.Image = Properties.Resources.GroupCollapsed;
			groupPulse.Collapsed = !groupPulse.Collapsed;
		}

		private void cmdDisplay_Click(object sender, EventArgs e)
		{
			// Same toggle pattern, for the display group.
			if (groupDisplay.Collapsed)
				cmdDisplay.Image = Properties.Resources.GroupExpanded;
			else
				cmdDisplay.Image = Properties.Resources.GroupCollapsed;
			groupDisplay.Collapsed = !groupDisplay.Collapsed;
		}

		#endregion

		#region "Time base"

		/// <summary>
		/// For example, range 100 at velocity 3.2 gives 100 × 1000 / 3.2 = 31250, the same ×1000
		/// scale spinTimeBase_Changed uses.
		/// </summary>
		private void spinRange_Changed(object sender, EventArgs e)
		{
			// Convert range to timebase to keep A-Scan chart format
			chart.TimebaseMax = System.Convert.ToInt32(spinRange.Value * 1000f / chart.Velocity);
		}

		/// <summary>
		/// The two velocity buttons act as a pair, so exactly one stays checked. SetChartVelocity
		/// reads that state in Combined mode.
		/// </summary>
		private void cmdShearVelocity_Click(object sender, EventArgs e)
		{
			cmdShearVelocity.Checked = true;
			cmdCompressionVelocity.Checked = false;
			chart.Velocity = Document.SubjectPiece.VelocityShear;
			chart.Source.UpdateForm();
		}

		private void cmdCompressionVelocity_Click(object sender, EventArgs e)
		{
			cmdCompressionVelocity.Checked = true;
			cmdShearVelocity.Checked = false;
			chart.Velocity = Document.SubjectPiece.VelocityLong;
			chart.Source.UpdateForm();
		}

		private void mnuTimeAxisTime_Click(object sender, EventArgs e)
		{
			// Only one of the two sliders is shown; spinRange.Visible is what the display-mode
			// handlers test to tell whether the distance axis is active.
			spinTimeBase.Visible = true;
			spinRange.Visible = false;
			SetTimeAxisMode(sender, e);
			cmdShearVelocity.Enabled = false;
			cmdCompressionVelocity.Enabled = false;
			chart.TimeDistanceMode = AScanTimeDistanceModes.Time;
			// The velocity must be current before the next two divisions. For example, range 320
			// at velocity 3.2 gives a time base of 100, and a range max of 640 gives 200.
			SetChartVelocity();
			spinTimeBase.Value = spinRange.Value / (float)chart.Velocity;
			spinTimeBase.Max = spinRange.Max / (float)chart.Velocity;
			chart.Source.UpdateForm();
			UpdateToolState();
		}

		private void mnuTimeAxisDistance_Click(object sender, EventArgs e)
		{
			spinTimeBase.Visible = false;
			spinRange.Visible = true;
			SetTimeAxisMode(sender, e);
			// The velocity choice is offered only when both wave types are summed.
			cmdShearVelocity.Enabled = (chart.AScanDisplayMode == AScanDisplayModes.Sum);
			cmdCompressionVelocity.Enabled = (chart.AScanDisplayMode == AScanDisplayModes.Sum);
			chart.TimeDistanceMode = AScanTimeDistanceModes.Distance;
			// The inverse of the time-axis conversion: a time base of 100 at velocity 3.2 gives a
			// range of 320, and a max of 200 gives 640.
			SetChartVelocity();
			spinRange.Value = spinTimeBase.Value * (float)chart.Velocity;
			spinRange.Max = spinTimeBase.Max * (float)chart.Velocity;
			chart.Source.UpdateForm();
			UpdateToolState();
		}

		/// <summary>
		/// Same caption-and-icon copy as SetDisplayMode, for the time-axis button.
		/// </summary>
		private void SetTimeAxisMode(object sender, EventArgs e)
		{
			var mnu = (ToolStripMenuItem)sender;
			cmdTimeAxis.Text = mnu.Text;
			cmdTimeAxis.Image = (Bitmap)mnu.Image;
		}

		private void SetChartVelocity()
		{
			// The velocity follows the source's wave mode. For Combined it follows the sticky
			// button, which the designer leaves on shear. Any other mode leaves chart.Velocity
			// unchanged.
			switch (chart.Source.VelocityMode)
			{
				case VelocityModes.Shear:
					{
						chart.Velocity = Document.SubjectPiece.VelocityShear;
						break;
					}
				case VelocityModes.Compression:
					{
						chart.Velocity = Document.SubjectPiece.VelocityLong;
						break;
					}
				case VelocityModes.Combined:
					{
						if (cmdShearVelocity.Checked)
							chart.Velocity = Document.SubjectPiece.VelocityShear;
						else
							chart.Velocity = Document.SubjectPiece.VelocityLong;
						break;
					}
			}
		}

		#endregion

		//------------------------------------------------
		// Public

		public void SetAScanSource(IAScanDataProvider source)
		{
			// The source shown before no longer steers the window.
			if (chart.Source != null) chart.Source.VelocityModeChanged -= source_VelocityModeChanged;
			// The chart gets the new source before the event is hooked. Each new source starts
			// with positive pulse polarity.
			chart.SetAScanSource(source);
			chart.PulsePolarityPositive = true;
			source.VelocityModeChanged += source_VelocityModeChanged;

			// Cached for frmAScan_Load, which sets the pulse width from it when the form is first
			// shown; a form already shown sets it at the end of this method.
			_sourceFrequency = source.GetTransducer().Frequency;

			// Initial synch with source velocity mode
			VelocityModes vm = VelocityModes.Combined;

			// Class names are matched as in source_VelocityModeChanged, but an unrecognised class
			// leaves the Combined default here.
			if (source.GetType().Name == "PABeamsetSingle")
				vm = ((PA.PABeamset)source).VelocityMode;
			else if (source.GetType().Name == "UTProbe")
				vm = ((UTProbe)source).VelocityMode;

			switch (vm)
			{
				case VelocityModes.Shear:
					{
						chart.AScanDisplayMode = AScanDisplayModes.Shear;
						cmdDisplayMode.Text = "Shear";
						cmdDisplayMode.Image = (Bitmap)mnuDisplayModeShear.Image;
						break;
					}
				case VelocityModes.Compression:
					{
						chart.AScanDisplayMode = AScanDisplayModes.Compression;
						cmdDisplayMode.Text = "Compression";
						cmdDisplayMode.Image = (Bitmap)mnuDisplayModeCompession.Image;
						break;
					}
				case VelocityModes.Combined:
					{
						chart.AScanDisplayMode = AScanDisplayModes.Sum;
						cmdDisplayMode.Text = "Combined";
						cmdDisplayMode.Image = (Bitmap)mnuDisplayModeCombined.Image;
						break;
					}
			}

			// The zero offset is the time to cross the first beam length at the wedge's
			// longitudinal velocity, for example 20 / 2.7 ≈ 7.4.
			var wedge = source.GetWedge();
			var velocity = wedge.VelocityLong;
			var distance = source.FirstBeamLength();
			var time = distance / velocity;
			spinZeroOffset.Value = time;
			// The chart takes the value back from the slider, so it gets whatever the slider holds
			// after the assignment.
			chart.ZeroOffset = spinZeroOffset.Value;

			// The range follows the time base at the chart's current velocity; this method does
			// not set that velocity.
			spinRange.Value = spinTimeBase.Value * (float)chart.Velocity;

			// The form is shown with Controller.View as its owner.
			if (!Visible) Show(Controller.View);
			else
			{
				spinPulseWidth.Value = 500f / _sourceFrequency;
				chart.PulseWidth = (int)spinPulseWidth.Value;
			}
		}
	}
}
