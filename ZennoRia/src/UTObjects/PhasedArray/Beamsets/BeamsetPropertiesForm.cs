/*
 * Base form for beamset property editors that holds the edited PABeamset and offers load, save,
 * calculated-property and bounds hooks, which are empty here. RequestRender flags the document
 * changed, asks for a redraw and refreshes calculated values. UpdateReadoutUnits refreshes
 * SpinSlider units throughout the form.
 */
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.PA;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;

namespace ZennoRia.UTObjects.PhasedArray.Beamsets
{
  /// <summary>
  /// Beamset Properties Form base class
  /// </summary>
  public class BeamsetPropertiesForm : TransparentMoveForm, IBeamForm
  {
    protected PABeamset _beamset;
    private System.ComponentModel.IContainer components = null;

    public BeamsetPropertiesForm()
    {
      InitializeComponent();
    }

    virtual public PABeamset Beamset
    {
      get
      {
        return _beamset;
      }

      set
      {
        _beamset = value;
      }
    }
    
   
    /// <summary>
    /// UpdateCalculatedProperties does nothing in this class, so unless a subclass overrides it
    /// this only flags the change and requests a render.
    /// </summary>
    public void RequestRender()
    {
      Document.Changed = true;
      Controller.RequestRender();
      UpdateCalculatedProperties();

    }

    public virtual void LoadBeamsetProperties()
    { }

    public virtual void SaveBeamsetProperties()
    { }

    public virtual void UpdateCalculatedProperties()
    { }

    public virtual void UpdateParameterBounds()
    { }

    public void UpdateReadoutUnits()
    {
      UpdateReadoutUnits(this);
    }

    /// <summary>
    /// Recurses into each child before checking it, so SpinSliders inside nested panels are updated
    /// too, and each one is repainted after its unit state changes.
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

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // BeamsetPropertiesForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(730, 335);
      this.Name = "BeamsetPropertiesForm";
      this.Text = "BeamsetPropertiesForm";
      this.ResumeLayout(false);
    }
  }
}
