/*
 * Shows a popup list of six beamset-type buttons stacked from the top. Clicking one closes the
 * popup and asks the owning probe panel to add a beamset of that type. The owner is whichever
 * panel was passed to the constructor. On Load the picker localizes its buttons and sets its
 * height to the bottom of the lowest button.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoRia.UTObjects.PhasedArray;
using SYTAREX.UI;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using ZennoRia.Properties;

namespace ZennoRia.Controls.DropDown
{
  public class BeamsetPicker : PopupContentUserControl
  {
    // Our Parent
    PAProbePropertiesPopup _paProbePropertiesPanel;
    /// <summary>
    /// Only one of the two owner fields is set, by the constructor that built the picker; the other
    /// stays null.
    /// </summary>
    PAProbeEditPanel _paProbeEditPanel;

    private DescriptionButton cmdBeamsetLinear;
    private DescriptionButton cmdBeamsetSectorial;
    private DescriptionButton cmdBeamsetReference;
    private DescriptionButton cmdBeamsetSpread;
    private DescriptionButton cmdBeamsetSingle;
    private DescriptionButton cmdBeamsetZonal;
    private System.ComponentModel.IContainer components = null;

    public BeamsetPicker(PAProbePropertiesPopup paProbePropertiesPanel)
    {
      _paProbePropertiesPanel = paProbePropertiesPanel;
      InitializeComponent();
    }
    public BeamsetPicker(PAProbeEditPanel paProbeEditPanel)
    {
      _paProbeEditPanel = paProbeEditPanel;
      InitializeComponent();
    }
    /// <summary>
    /// Reference is the lowest docked button, so with the designer sizes its Bottom is 400 + 80 =
    /// 480 and the height becomes 482.
    /// </summary>
    private void BeamsetPicker_Load(object sender, EventArgs e)
    {
      StaticLocalization.LocalizeControls(this);
      if (components != null) StaticLocalization.LocalizeComponents(components);
      
      // Set size of popup to match last item
      this.Height = cmdBeamsetReference.Bottom + 2;
    }

    /// <summary>
    /// Closes the popup first, then forwards the type to the properties popup if one was given,
    /// otherwise to the edit panel; with both null the click only closes the popup.
    /// </summary>
    public void DoAddBeamset(BeamsetTypes BeamsetType)
    {
      this.ClosePopup();
      if (_paProbePropertiesPanel != null)
        _paProbePropertiesPanel.AddBeamset(BeamsetType);
      else
        if (_paProbeEditPanel != null)
          _paProbeEditPanel.AddBeamset(BeamsetType);

    }

    /// <summary>
    /// Each Click handler maps its button to one BeamsetTypes value and routes it through
    /// DoAddBeamset.
    /// </summary>
    private void cmdBeamsetLinear_Click(object sender, EventArgs e)
    {
      DoAddBeamset(BeamsetTypes.Linear);
    }

    private void cmdBeamsetSectorial_Click(object sender, EventArgs e)
    {
      DoAddBeamset(BeamsetTypes.Sectorial);
    }

    private void cmdBeamsetReference_Click(object sender, EventArgs e)
    {
      DoAddBeamset(BeamsetTypes.Reference);
    }

    private void cmdBeamsetSpread_Click(object sender, EventArgs e)
    {
      DoAddBeamset(BeamsetTypes.Spread);
    }

    private void cmdBeamsetSingle_Click(object sender, EventArgs e)
    {
      DoAddBeamset(BeamsetTypes.Single);
    }

    private void cmdBeamsetZonal_Click(object sender, EventArgs e)
    {
      DoAddBeamset(BeamsetTypes.Zonal);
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
    /// All buttons dock Top, and controls added later are placed higher, so Single ends up first
    /// and Reference last; changing the Add order reorders the list.
    /// </summary>
    private void InitializeComponent()
    {
      this.cmdBeamsetReference = new DescriptionButton();
      this.cmdBeamsetSectorial = new DescriptionButton();
      this.cmdBeamsetLinear = new DescriptionButton();
      this.cmdBeamsetSpread = new DescriptionButton();
      this.cmdBeamsetSingle = new DescriptionButton();
      this.cmdBeamsetZonal = new DescriptionButton();
      this.SuspendLayout();
      // 
      // cmdBeamsetReference
      // 
      this.cmdBeamsetReference.BackColor = Color.White;
      this.cmdBeamsetReference.Caption = "$1149 Reference Beamset";
      this.cmdBeamsetReference.CaptionPosition = default(DescriptionButton.CaptionPositions);
      this.cmdBeamsetReference.Checked = false;
      this.cmdBeamsetReference.Description = "$1150 Reference Beamsets provide additional drawing annotations.";
      this.cmdBeamsetReference.Dock = DockStyle.Top;
      this.cmdBeamsetReference.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.cmdBeamsetReference.ForeColor = Color.FromArgb(64, 64, 64);
      this.cmdBeamsetReference.HilightStyle = default(DescriptionButton.DescriptionButtonHilightStyle);
      this.cmdBeamsetReference.Image = Resources.BSReference;
      this.cmdBeamsetReference.Location = new Point(0, 400);
      this.cmdBeamsetReference.Margin = new Padding(0, 2, 0, 0);
      this.cmdBeamsetReference.MinimumSize = new Size(24, 22);
      this.cmdBeamsetReference.Name = "cmdBeamsetReference";
      this.cmdBeamsetReference.Padding = new Padding(0, 2, 0, 0);
      this.cmdBeamsetReference.ShowBackground = false;
      this.cmdBeamsetReference.Size = new Size(380, 80);
      this.cmdBeamsetReference.TabIndex = 2;
      this.cmdBeamsetReference.Click += new EventHandler(this.cmdBeamsetReference_Click);
      // 
      // cmdBeamsetSectorial
      // 
      this.cmdBeamsetSectorial.BackColor = Color.White;
      this.cmdBeamsetSectorial.Caption = "$1151 Sectorial Beamset";
      this.cmdBeamsetSectorial.CaptionPosition = default(DescriptionButton.CaptionPositions);
      this.cmdBeamsetSectorial.Checked = false;
      this.cmdBeamsetSectorial.Description = "$1152 Sectorial Beamsets allow a number of focal laws to be drawn from a set of elements with a range of refracted angles.  ";
      this.cmdBeamsetSectorial.Dock = DockStyle.Top;
      this.cmdBeamsetSectorial.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.cmdBeamsetSectorial.ForeColor = Color.FromArgb(64, 64, 64);
      this.cmdBeamsetSectorial.HilightStyle = default(DescriptionButton.DescriptionButtonHilightStyle);
      this.cmdBeamsetSectorial.Image = Resources.BSSectorial;
      this.cmdBeamsetSectorial.Location = new Point(0, 160);
      this.cmdBeamsetSectorial.Margin = new Padding(0);
      this.cmdBeamsetSectorial.MinimumSize = new Size(24, 22);
      this.cmdBeamsetSectorial.Name = "cmdBeamsetSectorial";
      this.cmdBeamsetSectorial.ShowBackground = false;
      this.cmdBeamsetSectorial.Size = new Size(380, 80);
      this.cmdBeamsetSectorial.TabIndex = 1;
      this.cmdBeamsetSectorial.Click += new EventHandler(this.cmdBeamsetSectorial_Click);
      // 
      // cmdBeamsetLinear
      // 
      this.cmdBeamsetLinear.BackColor = Color.White;
      this.cmdBeamsetLinear.Caption = "$1147 Linear Beamset";
      this.cmdBeamsetLinear.CaptionPosition = default(DescriptionButton.CaptionPositions);
      this.cmdBeamsetLinear.Checked = false;
      this.cmdBeamsetLinear.Description = "$1148 Linear Beamsets allow a number of focal laws to be drawn from different elements with a common refracted angle. ";
      this.cmdBeamsetLinear.Dock = DockStyle.Top;
      this.cmdBeamsetLinear.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.cmdBeamsetLinear.ForeColor = Color.FromArgb(64, 64, 64);
      this.cmdBeamsetLinear.HilightStyle = default(DescriptionButton.DescriptionButtonHilightStyle);
      this.cmdBeamsetLinear.Image = Resources.BSLinear;
      this.cmdBeamsetLinear.Location = new Point(0, 80);
      this.cmdBeamsetLinear.Margin = new Padding(0);
      this.cmdBeamsetLinear.MinimumSize = new Size(24, 22);
      this.cmdBeamsetLinear.Name = "cmdBeamsetLinear";
      this.cmdBeamsetLinear.ShowBackground = false;
      this.cmdBeamsetLinear.Size = new Size(380, 80);
      this.cmdBeamsetLinear.TabIndex = 0;
      this.cmdBeamsetLinear.Click += new EventHandler(this.cmdBeamsetLinear_Click);
      // 
      // cmdBeamsetSpread
      // 
      this.cmdBeamsetSpread.BackColor = Color.White;
      this.cmdBeamsetSpread.Caption = "$1458 Linear Spread Beamset";
      this.cmdBeamsetSpread.CaptionPosition = default(DescriptionButton.CaptionPositions);
      this.cmdBeamsetSpread.Checked = false;
      this.cmdBeamsetSpread.Description = "$1459 Linear Spread  Beamsets allow a number of focal laws to be drawn from different elements with a range pf refracted angles.";
      this.cmdBeamsetSpread.Dock = DockStyle.Top;
      this.cmdBeamsetSpread.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.cmdBeamsetSpread.ForeColor = Color.FromArgb(64, 64, 64);
      this.cmdBeamsetSpread.HilightStyle = default(DescriptionButton.DescriptionButtonHilightStyle);
      this.cmdBeamsetSpread.Image = Resources.BSSpread;
      this.cmdBeamsetSpread.Location = new Point(0, 240);
      this.cmdBeamsetSpread.Margin = new Padding(0);
      this.cmdBeamsetSpread.MinimumSize = new Size(24, 22);
      this.cmdBeamsetSpread.Name = "cmdBeamsetSpread";
      this.cmdBeamsetSpread.ShowBackground = false;
      this.cmdBeamsetSpread.Size = new Size(380, 80);
      this.cmdBeamsetSpread.TabIndex = 3;
      this.cmdBeamsetSpread.Click += new EventHandler(this.cmdBeamsetSpread_Click);
      // 
      // cmdBeamsetSingle
      // 
      this.cmdBeamsetSingle.BackColor = Color.White;
      this.cmdBeamsetSingle.Caption = "$1456 Single Beam Beamset";
      this.cmdBeamsetSingle.CaptionPosition = default(DescriptionButton.CaptionPositions);
      this.cmdBeamsetSingle.Checked = false;
      this.cmdBeamsetSingle.Description = "$1457 Single Beam Beamsets renders a single beam from a defined set of elements at a specified refracted angle.  Useful for developing zonal techniques.";
      this.cmdBeamsetSingle.Dock = DockStyle.Top;
      this.cmdBeamsetSingle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.cmdBeamsetSingle.ForeColor = Color.FromArgb(64, 64, 64);
      this.cmdBeamsetSingle.HilightStyle = default(DescriptionButton.DescriptionButtonHilightStyle);
      this.cmdBeamsetSingle.Image = Resources.BSSingle;
      this.cmdBeamsetSingle.Location = new Point(0, 0);
      this.cmdBeamsetSingle.Margin = new Padding(0);
      this.cmdBeamsetSingle.MinimumSize = new Size(24, 22);
      this.cmdBeamsetSingle.Name = "cmdBeamsetSingle";
      this.cmdBeamsetSingle.ShowBackground = false;
      this.cmdBeamsetSingle.Size = new Size(380, 80);
      this.cmdBeamsetSingle.TabIndex = 3;
      this.cmdBeamsetSingle.Click += new EventHandler(this.cmdBeamsetSingle_Click);
      // 
      // cmdBeamsetZonal
      // 
      this.cmdBeamsetZonal.BackColor = Color.White;
      this.cmdBeamsetZonal.Caption = "$1565 Zonal Beamset";
      this.cmdBeamsetZonal.CaptionPosition = default(DescriptionButton.CaptionPositions);
      this.cmdBeamsetZonal.Checked = false;
      this.cmdBeamsetZonal.Description = "$1566 Zonal Beamsets";
      this.cmdBeamsetZonal.Dock = DockStyle.Top;
      this.cmdBeamsetZonal.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.cmdBeamsetZonal.ForeColor = Color.FromArgb(64, 64, 64);
      this.cmdBeamsetZonal.HilightStyle = default(DescriptionButton.DescriptionButtonHilightStyle);
      this.cmdBeamsetZonal.Image = Resources.BSZonal;
      this.cmdBeamsetZonal.Location = new Point(0, 320);
      this.cmdBeamsetZonal.Margin = new Padding(0);
      this.cmdBeamsetZonal.MinimumSize = new Size(24, 22);
      this.cmdBeamsetZonal.Name = "cmdBeamsetZonal";
      this.cmdBeamsetZonal.ShowBackground = false;
      this.cmdBeamsetZonal.Size = new Size(380, 80);
      this.cmdBeamsetZonal.TabIndex = 4;
      this.cmdBeamsetZonal.Click += new EventHandler(this.cmdBeamsetZonal_Click);
      // 
      // BeamsetPicker
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.BackColor = Color.DarkGray;
      this.BorderStyle = BorderStyle.FixedSingle;
      this.Controls.Add(this.cmdBeamsetReference);
      this.Controls.Add(this.cmdBeamsetZonal);
      this.Controls.Add(this.cmdBeamsetSpread);
      this.Controls.Add(this.cmdBeamsetSectorial);
      this.Controls.Add(this.cmdBeamsetLinear);
      this.Controls.Add(this.cmdBeamsetSingle);
      this.Name = "BeamsetPicker";
      this.Size = new Size(380, 481);
      this.Load += new EventHandler(this.BeamsetPicker_Load);
      this.ResumeLayout(false);
    }

  }
}
