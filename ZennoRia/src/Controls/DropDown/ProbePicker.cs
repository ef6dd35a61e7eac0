/*
 * Shows three stacked description buttons in a popup, one per probe type. Each click handler
 * follows the same sequence: add a probe of that type to Controller.View, close the popup, then
 * take a named undo snapshot for the addition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Services;
using SYTAREX.UI.Popups;

namespace ZennoRia.Controls.DropDown
{
	/// <summary>
	/// Popup offering phased-array, TOFD and conventional probes; each click adds the probe through
	/// the main form.
	/// </summary>
	public class ProbePicker : PopupContentUserControl
	{
    private DescriptionButton cmdPA;
    private DescriptionButton cmdTOFD;
    private DescriptionButton cmdUT;
    private IContainer components = null;

    public ProbePicker()
		{
			InitializeComponent();
      // Runs after InitializeComponent so the "$nnnn" captions already exist to be translated.
      StaticLocalization.LocalizeControls(this);
    }

    private void cmdPA_Click(object sender, EventArgs e)
    {
      Controller.View.AddProbe(ProbeTypes.PA, true);
      this.ClosePopup();
      // The undo snapshot is taken after the probe is added, so it records the state that includes
      // the new probe.
      Controller.UndoSnapshot("Add PA Probe");
    }

    private void cmdTOFD_Click(object sender, EventArgs e)
    {
      Controller.View.AddProbe(ProbeTypes.TOFD, true);
      this.ClosePopup();
      Controller.UndoSnapshot("Add TOFD Probe");
    }

    private void cmdUT_Click(object sender, EventArgs e)
    {
      Controller.View.AddProbe(ProbeTypes.UT, true);
      this.ClosePopup();
      Controller.UndoSnapshot("Add UT Probe");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Buttons are added to Controls in reverse order (UT, TOFD, PA). With DockStyle.Top the
    /// last-added control docks first, so PA sits at the top at y=0, then TOFD at 86, then UT at
    /// 172.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ProbePicker));
      this.cmdPA = new DescriptionButton();
      this.cmdTOFD = new DescriptionButton();
      this.cmdUT = new DescriptionButton();
      this.SuspendLayout();
      // 
      // cmdPA
      // 
      this.cmdPA.BackColor = Color.Transparent;
      this.cmdPA.Caption = "$1251 Phased Array";
      this.cmdPA.CaptionPosition = default(DescriptionButton.CaptionPositions);
      this.cmdPA.Checked = false;
      this.cmdPA.Description = "$1252 PA probe consists of many small elements, each of which can be pulsed separately.";
      this.cmdPA.Dock = DockStyle.Top;
      this.cmdPA.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.cmdPA.ForeColor = Color.FromArgb(64, 64, 64);
      this.cmdPA.HilightStyle = default(DescriptionButton.DescriptionButtonHilightStyle);
      this.cmdPA.Image = ((Bitmap)(resources.GetObject("cmdPA.Image")));
      this.cmdPA.Location = new Point(0, 0);
      this.cmdPA.MinimumSize = new Size(24, 22);
      this.cmdPA.Name = "cmdPA";
      this.cmdPA.ShowBackground = false;
      this.cmdPA.Size = new Size(435, 86);
      this.cmdPA.TabIndex = 0;
      this.cmdPA.Click += new EventHandler(this.cmdPA_Click);
      // 
      // cmdTOFD
      // 
      this.cmdTOFD.BackColor = Color.Transparent;
      this.cmdTOFD.Caption = "$1253 Time-of-Flight Diffraction";
      this.cmdTOFD.CaptionPosition = default(DescriptionButton.CaptionPositions);
      this.cmdTOFD.Checked = false;
      this.cmdTOFD.Description = "$1254 This method relies on the diffraction of ultrasonic energies of internal structures  in the part using a pair of probes.";
      this.cmdTOFD.Dock = DockStyle.Top;
      this.cmdTOFD.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.cmdTOFD.ForeColor = Color.FromArgb(64, 64, 64);
      this.cmdTOFD.HilightStyle = default(DescriptionButton.DescriptionButtonHilightStyle);
      this.cmdTOFD.Image = ((Bitmap)(resources.GetObject("cmdTOFD.Image")));
      this.cmdTOFD.Location = new Point(0, 86);
      this.cmdTOFD.MinimumSize = new Size(24, 22);
      this.cmdTOFD.Name = "cmdTOFD";
      this.cmdTOFD.ShowBackground = false;
      this.cmdTOFD.Size = new Size(435, 86);
      this.cmdTOFD.TabIndex = 1;
      this.cmdTOFD.Click += new EventHandler(this.cmdTOFD_Click);
      // 
      // cmdUT
      // 
      this.cmdUT.BackColor = Color.Transparent;
      this.cmdUT.Caption = "$1255 Conventional UT";
      this.cmdUT.CaptionPosition = default(DescriptionButton.CaptionPositions);
      this.cmdUT.Checked = false;
      this.cmdUT.Description = "$1256 A conventional probe uses a single transducer in a pulse echo configuration.";
      this.cmdUT.Dock = DockStyle.Top;
      this.cmdUT.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.cmdUT.ForeColor = Color.FromArgb(64, 64, 64);
      this.cmdUT.HilightStyle = default(DescriptionButton.DescriptionButtonHilightStyle);
      this.cmdUT.Image = ((Bitmap)(resources.GetObject("cmdUT.Image")));
      this.cmdUT.Location = new Point(0, 172);
      this.cmdUT.MinimumSize = new Size(24, 22);
      this.cmdUT.Name = "cmdUT";
      this.cmdUT.ShowBackground = false;
      this.cmdUT.Size = new Size(435, 86);
      this.cmdUT.TabIndex = 2;
      this.cmdUT.Click += new EventHandler(this.cmdUT_Click);
      // 
      // ProbePicker
      // 
      this.BackColor = Color.White;
      this.BorderStyle = BorderStyle.FixedSingle;
      this.Controls.Add(this.cmdUT);
      this.Controls.Add(this.cmdTOFD);
      this.Controls.Add(this.cmdPA);
      this.Margin = new Padding(0);
      this.Name = "ProbePicker";
      this.Size = new Size(435, 256);
      this.ResumeLayout(false);
    }
  }
}
