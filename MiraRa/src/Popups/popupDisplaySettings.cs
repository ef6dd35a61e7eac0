/*
 * Shows and edits the display settings of the RenderSurface passed to the constructor.
 * LoadSettings copies the surface's current values into the toggle buttons, grid text boxes and
 * color picker. The click and change handlers then write each control's state straight back to the
 * surface, and most of them call RefreshDrawing. Grid spacing is shown in display units: values
 * are divided by fltDistanceFactor when loaded and multiplied by it again in UpdateGrid, which
 * both grid boxes' TextChanged handlers call. The two crosshair buttons together feed
 * UpdateCrosshairState, which sets ShowCrossHair and CrosshairStyle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.Services;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Services;
using MiraRa;
using SYTAREX.UI.Style;
namespace MiraRa.Popups
{ public class popupDisplaySettings : UserControl
  { double fltDistanceFactor = 1;
    /// <summary>
    /// The surface that LoadSettings reads and the handlers write to. It is set once, in the
    /// constructor.
    /// </summary>
    private RenderSurface _renderBox;

    private System.ComponentModel.IContainer components;
    private SYTAREX.UI.Graphite.GroupBox groupDisplay;
    private SYTAREX.UI.Popups.SuperTooltip superTooltips;
    private SYTAREX.UI.Plastic.ToolButton cmdAlignmentMarkerVisible;
    private SYTAREX.UI.Plastic.ToolButton cmdShowLargeCrosshairs;
    private SYTAREX.UI.Plastic.ToolButton cmdRulerVisible;
    private SYTAREX.UI.Plastic.ToolButton cmdGridVisible;
    private SYTAREX.UI.Plastic.ToolButton cmdGridAxisVisible;
    private SYTAREX.UI.Graphite.GroupBox groupGrid;
    private System.Windows.Forms.Label label1;
    private SYTAREX.UI.Style.StyleColor colorGrid;
    private System.Windows.Forms.TextBox txtGridY;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtGridX;
    private SYTAREX.UI.Plastic.LockBar lockGrid;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label8;
    private SYTAREX.UI.Plastic.ToolButton cmdShowImages;
    private SYTAREX.UI.Graphite.GroupBox groupWorkspaceObjects;
    private SYTAREX.UI.Plastic.ToolButton cmdAnnotationsVisible;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private SYTAREX.UI.Plastic.ToolButton cmdLockImages;
    private System.Windows.Forms.Label label11;
    private SYTAREX.UI.Plastic.ToolButton cmdCommandPrompt;
    private System.Windows.Forms.Label label12;
    private SYTAREX.UI.Plastic.ToolButton cmdShowRulerMarkers;
    private System.Windows.Forms.Label label13;
    private SYTAREX.UI.Plastic.ToolButton cmdShowSmallCrosshairs;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label14;
    private SYTAREX.UI.Plastic.ToolButton cmdShowViewports;
    private System.Windows.Forms.Label label15;
    private SYTAREX.UI.Plastic.ToolButton cmdShowAxisLabels;
    private System.Windows.Forms.Label label16;
    private SYTAREX.UI.Plastic.ToolButton cmdShowDynamicDims;

    /// <summary>
    /// Does not call LoadSettings, so the controls keep their designer values until it is called.
    /// </summary>
    public popupDisplaySettings(RenderSurface renderBox)
    { InitializeComponent();

      _renderBox = renderBox;

      // Shrinks the panel so it ends at the bottom of groupGrid, the last of the three top-docked
      // groups, removing the empty space below it.
      this.Height -= this.ClientSize.Height - this.groupGrid.Bottom;
    }

    /// <summary>
    /// Lower bound that UpdateGrid clamps GridX and GridY to, in stored units. LoadSettings only
    /// ever lowers it to 0.01 and never sets it back to 0.1, so it stays 0.01 if LoadSettings runs
    /// again in another mode.
    /// </summary>
    float _fltMinScale = 0.1f;
    /// <summary>
    /// Most buttons only write to the surface from their Click handlers. The grid boxes are the
    /// exception: setting their Text raises TextChanged, which stores GridX and GridY and redraws.
    /// </summary>
    public void LoadSettings()
    { string DisplayScale = "0";
      // Imperial shows two decimals and allows a minimum of 0.01. Otherwise whole numbers are
      // shown, so 12.4 displays as "12", and that rounded value is written back when the text is
      // set.
      if (_renderBox.ScaleMode == ScaleUnits.Imperial)
      { DisplayScale = "0.00";
        _fltMinScale = 0.01f;
      }
      // Must be set before the text boxes are filled, because their TextChanged handlers use it.
      // Grid values are divided by it for display and multiplied by it on input.
      fltDistanceFactor = _renderBox.ScaleDistanceValue(1);

      //Grid
      cmdGridVisible.Checked = _renderBox.ShowGrid;
      cmdGridAxisVisible.Checked = _renderBox.ShowGridAxis;

      // Display setings
      cmdRulerVisible.Checked = _renderBox.ShowRulers;
      cmdShowRulerMarkers.Checked = _renderBox.ShowRulerMarkers;
      cmdShowAxisLabels.Checked = _renderBox.ShowAxisLabels;
      cmdAlignmentMarkerVisible.Checked = _renderBox.ShowAlignmentMarker;
      cmdShowImages.Checked = _renderBox.ShowImages;

      // Setting Text raises TextChanged, which runs UpdateGrid. While lockGrid is checked (its
      // designer default), it also copies X into txtGridY and stores it as GridY before the next
      // line reads GridY.
      this.txtGridX.Text = (_renderBox.GridX/fltDistanceFactor).ToString(DisplayScale);
      // Example with a factor of 2 and the whole-number format: a GridY of 25.6 gives 12.8 and
      // shows as "13". UpdateGrid then stores 13 × 2 = 26, so rounding here can change the stored
      // value.
      this.txtGridY.Text = (_renderBox.GridY/fltDistanceFactor).ToString(DisplayScale);

      this.colorGrid.Color = _renderBox.GridColor;

      // Workspace Objects
      this.cmdAnnotationsVisible.Checked = _renderBox.ShowAnnotations;
      this.cmdLockImages.Checked = _renderBox.Layers.LockImages;
      this.cmdCommandPrompt.Checked = _renderBox.CADSurface.ShowCLI;
      this.cmdShowViewports.Checked = _renderBox.ShowViewports;
      this.cmdShowDynamicDims.Checked = _renderBox.ShowDynamicDimensions;

      // Crosshair
      this.cmdShowLargeCrosshairs.Checked = false;
      this.cmdShowSmallCrosshairs.Checked = false;
      // Both stay unchecked when the crosshair is hidden, whatever its style.
      if (_renderBox.ShowCrossHair)
      { if (_renderBox.CrosshairStyle == CrosshairStyles.Large)
        { this.cmdShowLargeCrosshairs.Checked = true;
        }
        // The two checks are separate, so a style other than Large or Small leaves both buttons
        // clear even while the crosshair is shown.
        if (_renderBox.CrosshairStyle == CrosshairStyles.Small)
        { this.cmdShowSmallCrosshairs.Checked = true;
        }
      }
    }

    /// <summary>
    /// This and the similar toggle handlers read Checked as the new state, so the button has
    /// already flipped by the time Click runs. These buttons use ButtonType 1, while the crosshair
    /// buttons, with ButtonType 0, flip Checked in their own handlers.
    /// </summary>
    private void cmdGridVisible_Click(object sender, EventArgs e)
    { _renderBox.ShowGrid = cmdGridVisible.Checked;
      _renderBox.RefreshDrawing();
    }

    private void cmdGridAxisVisible_Click(object sender, EventArgs e)
    { _renderBox.ShowGridAxis = cmdGridAxisVisible.Checked;
      _renderBox.RefreshDrawing();
    }

    private void cmdRulerVisible_Click(object sender, EventArgs e)
    { _renderBox.ShowRulers = cmdRulerVisible.Checked;
      _renderBox.RefreshDrawing();
    }

    private void cmdAlignmentMarkerVisible_Click(object sender, EventArgs e)
    { _renderBox.ShowAlignmentMarker = cmdAlignmentMarkerVisible.Checked;
      _renderBox.RefreshDrawing();
    }

    private void cmdShowImages_Click(object sender, EventArgs e)
    { _renderBox.ShowImages = cmdShowImages.Checked;
      _renderBox.RefreshDrawing();
    }

    private void popupDisplaySettings_Load(object sender, EventArgs e)
    { try
      { sytarexLocalization localizer = new sytarexLocalization();

        // Reads the locale name from the registry, defaulting to "English". Any failure is
        // ignored, leaving the "$nnnn" captions as they are.
        localizer.LoadLocale(Application.StartupPath + @"\ZenroTix.xmloc", SYTAREX.Services.sytarexRegistry.AppSetting.Load("Locale", "English"));
        localizer.LocalizeControls(this);
        // The component container holds items that are not controls, such as superTooltips, whose
        // tooltip texts carry the same "$nnnn" prefixes as the captions.
        localizer.LocalizeComponents(this.components);
      }
      catch (Exception)
      { }
    }

    /// <summary>
    /// Re-reads and re-stores both axes on every call, so an edit to either box rewrites GridX and
    /// GridY. float.Parse follows the current culture and throws on empty or non-numeric text. The
    /// catch then skips the remaining assignments, but the redraw still runs.
    /// </summary>
    private void UpdateGrid()
    { try
      { _renderBox.GridX = (float)(float.Parse(this.txtGridX.Text) * fltDistanceFactor);
        _renderBox.GridY = (float)(float.Parse(this.txtGridY.Text) * fltDistanceFactor);

        // The minimum is checked after scaling, so it applies to the stored units, not the
        // displayed ones.
        if (_renderBox.GridX < _fltMinScale)
          _renderBox.GridX = _fltMinScale;
        // Example in imperial mode with a factor of 2.54: "0.02" gives 0.0508, which is kept,
        // while "0.001" gives 0.00254, which is raised to 0.01.
        if (_renderBox.GridY < _fltMinScale)
          _renderBox.GridY = _fltMinScale;
      }
      catch
      { }

      _renderBox.RefreshDrawing();
    }

    /// <summary>
    /// While locked, Y can't be edited and follows X.
    /// </summary>
    private void lockGrid_Changed(object sender, EventArgs e)
    { this.txtGridY.Enabled = !this.lockGrid.Checked;
    }

    /// <summary>
    /// Copies to Y first so UpdateGrid sees equal values. The copy also raises
    /// txtGridY_TextChanged, so UpdateGrid runs twice.
    /// </summary>
    private void txtGridX_TextChanged(object sender, EventArgs e)
    { if (this.lockGrid.Checked)
        this.txtGridY.Text = this.txtGridX.Text;

      this.UpdateGrid();
    }

    /// <summary>
    /// Selects the text so typing replaces the old value.
    /// </summary>
    private void txtGridX_Enter(object sender, EventArgs e)
    { this.txtGridX.SelectAll();
    }

    private void txtGridY_Enter(object sender, EventArgs e)
    { this.txtGridY.SelectAll();
    }

    private void colorGrid_Changed(object sender, EventArgs e)
    { _renderBox.GridColor = this.colorGrid.Color;
      _renderBox.RefreshDrawing();
    }

    /// <summary>
    /// While lockGrid is checked, txtGridY is disabled, so this mostly runs from the copy made in
    /// txtGridX_TextChanged or from LoadSettings setting the text.
    /// </summary>
    private void txtGridY_TextChanged(object sender, EventArgs e)
    { this.UpdateGrid();
    }

    private void cmdAnnotationsVisible_Click(object sender, EventArgs e)
    { _renderBox.ShowAnnotations = this.cmdAnnotationsVisible.Checked;
      _renderBox.RefreshDrawing();
    }

    /// <summary>
    /// Unlike the other toggles, this does not redraw.
    /// </summary>
    private void cmdLockImages_Click(object sender, EventArgs e)
    { _renderBox.Layers.LockImages = this.cmdLockImages.Checked;
    }

    /// <summary>
    /// Command-line visibility belongs to CADSurface, not to the render surface itself.
    /// </summary>
    private void cmdCommandPrompt_Click(object sender, EventArgs e)
    { _renderBox.CADSurface.ShowCLI = this.cmdCommandPrompt.Checked;
      _renderBox.RefreshDrawing();
    }

    private void cmdShowRulterMarkers_Click(object sender, EventArgs e)
    { _renderBox.ShowRulerMarkers = this.cmdShowRulerMarkers.Checked;
      _renderBox.RefreshDrawing();
    }

    /// <summary>
    /// Checked is flipped here rather than read. Checking one crosshair button clears the other, so
    /// at most one is on.
    /// </summary>
    private void cmdShowLargeCrosshairs_Click(object sender, EventArgs e)
    { if (cmdShowLargeCrosshairs.Checked)
        cmdShowLargeCrosshairs.Checked = false;
      else
      { cmdShowLargeCrosshairs.Checked = true;
        cmdShowSmallCrosshairs.Checked = false;
      }

      this.UpdateCrosshairState();
    }

    /// <summary>
    /// Large takes priority if both are checked. When neither is checked, the crosshair is hidden
    /// and its style is left unchanged.
    /// </summary>
    private void UpdateCrosshairState()
    { if (cmdShowLargeCrosshairs.Checked)
      { _renderBox.ShowCrossHair = true;
        _renderBox.CrosshairStyle = CrosshairStyles.Large;
      }
      else if (cmdShowSmallCrosshairs.Checked)
      { _renderBox.ShowCrossHair = true;
        _renderBox.CrosshairStyle = CrosshairStyles.Small;
      }
      else
      { _renderBox.ShowCrossHair = false;
      }
      _renderBox.RefreshDrawing();
    }

    /// <summary>
    /// Same logic as the Large handler: clicking the checked button again hides the crosshair
    /// instead of switching style. The CrosshairStyle keeps its last value, for example Small,
    /// until a button is checked again.
    /// </summary>
    private void cmdShowSmallCrosshairs_Click(object sender, EventArgs e)
    { if (cmdShowSmallCrosshairs.Checked)
        cmdShowSmallCrosshairs.Checked = false;
      else
      { cmdShowSmallCrosshairs.Checked = true;
        cmdShowLargeCrosshairs.Checked = false;
      }

      this.UpdateCrosshairState();
    }

    private void cmdShowViewports_Click(object sender, EventArgs e)
    { _renderBox.ShowViewports = this.cmdShowViewports.Checked;
      _renderBox.RefreshDrawing();
    }

    private void cmdShowAxisLabels_Click(object sender, EventArgs e)
    { _renderBox.ShowAxisLabels = this.cmdShowAxisLabels.Checked;
      _renderBox.RefreshDrawing();
    }

    private void cmdShowDynamicDims_Click(object sender, EventArgs e)
    { _renderBox.ShowDynamicDimensions = cmdShowDynamicDims.Checked;
      _renderBox.RefreshDrawing();
    }

    /// <summary>
    /// components holds the items that are not controls, such as superTooltips. The child controls
    /// are disposed by base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    { if (disposing && (components != null))
      { components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The three groups are docked to the top in reverse order of Controls.Add.
    /// groupWorkspaceObjects, added last, docks first at Y 0, then groupDisplay at 124 and
    /// groupGrid at 356, which matches their Location values. Each handler is attached after its
    /// control's initial Text or Checked value is set, so the designer's "10" texts and lockGrid's
    /// Checked = true raise no handler while this runs.
    /// </summary>
    private void InitializeComponent()
    { this.components = new System.ComponentModel.Container();
      this.groupDisplay = new SYTAREX.UI.Graphite.GroupBox();
      this.label11 = new System.Windows.Forms.Label();
      this.label14 = new System.Windows.Forms.Label();
      this.label15 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.cmdCommandPrompt = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdAlignmentMarkerVisible = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdShowSmallCrosshairs = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdShowLargeCrosshairs = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdShowViewports = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdShowAxisLabels = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdShowRulerMarkers = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdRulerVisible = new SYTAREX.UI.Plastic.ToolButton();
      this.label8 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.cmdShowImages = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdGridAxisVisible = new SYTAREX.UI.Plastic.ToolButton();
      this.cmdGridVisible = new SYTAREX.UI.Plastic.ToolButton();
      this.superTooltips = new SYTAREX.UI.Popups.SuperTooltip(this.components);
      this.groupGrid = new SYTAREX.UI.Graphite.GroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this.colorGrid = new SYTAREX.UI.Style.StyleColor();
      this.txtGridY = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.txtGridX = new System.Windows.Forms.TextBox();
      this.lockGrid = new SYTAREX.UI.Plastic.LockBar();
      this.groupWorkspaceObjects = new SYTAREX.UI.Graphite.GroupBox();
      this.label9 = new System.Windows.Forms.Label();
      this.cmdAnnotationsVisible = new SYTAREX.UI.Plastic.ToolButton();
      this.label10 = new System.Windows.Forms.Label();
      this.cmdLockImages = new SYTAREX.UI.Plastic.ToolButton();
      this.label16 = new System.Windows.Forms.Label();
      this.cmdShowDynamicDims = new SYTAREX.UI.Plastic.ToolButton();
      this.groupDisplay.SuspendLayout();
      this.groupGrid.SuspendLayout();
      this.groupWorkspaceObjects.SuspendLayout();
      this.SuspendLayout();
      //
      // groupDisplay
      //
      this.groupDisplay.BarHeight = 18;
      this.groupDisplay.Caption = "$1421 Display Settings";
      this.groupDisplay.ClientColor = System.Drawing.SystemColors.Control;
      this.groupDisplay.Collapsed = false;
      this.groupDisplay.Controls.Add(this.label11);
      this.groupDisplay.Controls.Add(this.label14);
      this.groupDisplay.Controls.Add(this.label15);
      this.groupDisplay.Controls.Add(this.label12);
      this.groupDisplay.Controls.Add(this.label3);
      this.groupDisplay.Controls.Add(this.label7);
      this.groupDisplay.Controls.Add(this.label13);
      this.groupDisplay.Controls.Add(this.label6);
      this.groupDisplay.Controls.Add(this.cmdCommandPrompt);
      this.groupDisplay.Controls.Add(this.cmdAlignmentMarkerVisible);
      this.groupDisplay.Controls.Add(this.cmdShowSmallCrosshairs);
      this.groupDisplay.Controls.Add(this.cmdShowLargeCrosshairs);
      this.groupDisplay.Controls.Add(this.cmdShowViewports);
      this.groupDisplay.Controls.Add(this.cmdShowAxisLabels);
      this.groupDisplay.Controls.Add(this.cmdShowRulerMarkers);
      this.groupDisplay.Controls.Add(this.cmdRulerVisible);
      this.groupDisplay.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupDisplay.DrawOptions = (SYTAREX.UI.Graphite.GroupBox.DrawFlags)4;
      this.groupDisplay.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.groupDisplay.Glyph = null;
      this.groupDisplay.Location = new System.Drawing.Point(0, 124);
      this.groupDisplay.Name = "groupDisplay";
      this.groupDisplay.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
      this.groupDisplay.Size = new System.Drawing.Size(173, 232);
      this.groupDisplay.Style = (SYTAREX.UI.Graphite.GroupBoxStyles)6;
      this.groupDisplay.TabIndex = 59;
      this.superTooltips.SetToolTipImage(this.groupDisplay, null);
      //
      // label11
      //
      this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label11.Location = new System.Drawing.Point(33, 205);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(148, 22);
      this.label11.TabIndex = 61;
      this.label11.Text = "$1503 Command Prompt";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label11, null);
      //
      // label14
      //
      this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label14.Location = new System.Drawing.Point(33, 101);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(171, 22);
      this.label14.TabIndex = 61;
      this.label14.Text = "$1501 Show Viewports";
      this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label14, null);
      //
      // label15
      //
      this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label15.Location = new System.Drawing.Point(33, 75);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(171, 22);
      this.label15.TabIndex = 61;
      this.label15.Text = "$1506 Show Axis Labels";
      this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label15, null);
      //
      // label12
      //
      this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label12.Location = new System.Drawing.Point(33, 49);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(171, 22);
      this.label12.TabIndex = 61;
      this.label12.Text = "$1500 Show Ruler Markers";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label12, null);
      //
      // label3
      //
      this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label3.Location = new System.Drawing.Point(33, 23);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(100, 22);
      this.label3.TabIndex = 61;
      this.label3.Text = "$1437 Show Rulers";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label3, null);
      //
      // label7
      //
      this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label7.Location = new System.Drawing.Point(33, 179);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(205, 22);
      this.label7.TabIndex = 60;
      this.label7.Text = "$1439 Show Alignment Marker";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label7, null);
      //
      // label13
      //
      this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label13.Location = new System.Drawing.Point(33, 153);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(132, 22);
      this.label13.TabIndex = 60;
      this.label13.Text = "$1502 Show Small Crosshairs";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label13, null);
      //
      // label6
      //
      this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label6.Location = new System.Drawing.Point(33, 127);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(132, 22);
      this.label6.TabIndex = 60;
      this.label6.Text = "$1438 Show Crosshairs";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label6, null);
      //
      // cmdCommandPrompt
      //
      this.cmdCommandPrompt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdCommandPrompt.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdCommandPrompt.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdCommandPrompt.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdCommandPrompt.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdCommandPrompt.Checked = false;
      this.cmdCommandPrompt.CustomDraw = null;
      this.cmdCommandPrompt.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdCommandPrompt.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdCommandPrompt.DropDownControl = null;
      this.cmdCommandPrompt.DropDownMenu = null;
      this.cmdCommandPrompt.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdCommandPrompt.Image = MiraRa.Properties.Resources.CommandPrompt;
      this.cmdCommandPrompt.Location = new System.Drawing.Point(4, 205);
      this.cmdCommandPrompt.Margin = new System.Windows.Forms.Padding(2);
      this.cmdCommandPrompt.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdCommandPrompt.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdCommandPrompt.Name = "cmdCommandPrompt";
      this.cmdCommandPrompt.ShowArrow = false;
      this.cmdCommandPrompt.ShowDisabledBackground = true;
      this.cmdCommandPrompt.Size = new System.Drawing.Size(24, 22);
      this.cmdCommandPrompt.TabIndex = 54;
      this.cmdCommandPrompt.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdCommandPrompt, "$1503 Command Prompt");
      this.superTooltips.SetToolTipImage(this.cmdCommandPrompt, null);
      this.cmdCommandPrompt.Click += new System.EventHandler(this.cmdCommandPrompt_Click);
      //
      // cmdAlignmentMarkerVisible
      //
      this.cmdAlignmentMarkerVisible.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdAlignmentMarkerVisible.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdAlignmentMarkerVisible.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdAlignmentMarkerVisible.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdAlignmentMarkerVisible.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdAlignmentMarkerVisible.Checked = false;
      this.cmdAlignmentMarkerVisible.CustomDraw = null;
      this.cmdAlignmentMarkerVisible.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdAlignmentMarkerVisible.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdAlignmentMarkerVisible.DropDownControl = null;
      this.cmdAlignmentMarkerVisible.DropDownMenu = null;
      this.cmdAlignmentMarkerVisible.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdAlignmentMarkerVisible.Image = MiraRa.Properties.Resources.ShowAlignmentMarker;
      this.cmdAlignmentMarkerVisible.Location = new System.Drawing.Point(4, 179);
      this.cmdAlignmentMarkerVisible.Margin = new System.Windows.Forms.Padding(2);
      this.cmdAlignmentMarkerVisible.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdAlignmentMarkerVisible.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdAlignmentMarkerVisible.Name = "cmdAlignmentMarkerVisible";
      this.cmdAlignmentMarkerVisible.ShowArrow = false;
      this.cmdAlignmentMarkerVisible.ShowDisabledBackground = true;
      this.cmdAlignmentMarkerVisible.Size = new System.Drawing.Size(24, 22);
      this.cmdAlignmentMarkerVisible.TabIndex = 54;
      this.cmdAlignmentMarkerVisible.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdAlignmentMarkerVisible, "$1368 Show Aligmnent Marker");
      this.superTooltips.SetToolTipImage(this.cmdAlignmentMarkerVisible, MiraRa.Properties.Resources.TipAlignmentMarker);
      this.cmdAlignmentMarkerVisible.Click += new System.EventHandler(this.cmdAlignmentMarkerVisible_Click);
      //
      // cmdShowSmallCrosshairs
      //
      this.cmdShowSmallCrosshairs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdShowSmallCrosshairs.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdShowSmallCrosshairs.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdShowSmallCrosshairs.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdShowSmallCrosshairs.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)0;
      this.cmdShowSmallCrosshairs.Checked = false;
      this.cmdShowSmallCrosshairs.CustomDraw = null;
      this.cmdShowSmallCrosshairs.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdShowSmallCrosshairs.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdShowSmallCrosshairs.DropDownControl = null;
      this.cmdShowSmallCrosshairs.DropDownMenu = null;
      this.cmdShowSmallCrosshairs.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdShowSmallCrosshairs.Image = MiraRa.Properties.Resources.ShowCrosshairSmall;
      this.cmdShowSmallCrosshairs.Location = new System.Drawing.Point(4, 153);
      this.cmdShowSmallCrosshairs.Margin = new System.Windows.Forms.Padding(2);
      this.cmdShowSmallCrosshairs.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdShowSmallCrosshairs.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdShowSmallCrosshairs.Name = "cmdShowSmallCrosshairs";
      this.cmdShowSmallCrosshairs.ShowArrow = false;
      this.cmdShowSmallCrosshairs.ShowDisabledBackground = true;
      this.cmdShowSmallCrosshairs.Size = new System.Drawing.Size(24, 22);
      this.cmdShowSmallCrosshairs.TabIndex = 52;
      this.cmdShowSmallCrosshairs.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdShowSmallCrosshairs, "$1502 Show Small Crosshairs");
      this.superTooltips.SetToolTipImage(this.cmdShowSmallCrosshairs, null);
      this.cmdShowSmallCrosshairs.Click += new System.EventHandler(this.cmdShowSmallCrosshairs_Click);
      //
      // cmdShowLargeCrosshairs
      //
      this.cmdShowLargeCrosshairs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdShowLargeCrosshairs.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdShowLargeCrosshairs.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdShowLargeCrosshairs.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdShowLargeCrosshairs.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)0;
      this.cmdShowLargeCrosshairs.Checked = false;
      this.cmdShowLargeCrosshairs.CustomDraw = null;
      this.cmdShowLargeCrosshairs.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdShowLargeCrosshairs.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdShowLargeCrosshairs.DropDownControl = null;
      this.cmdShowLargeCrosshairs.DropDownMenu = null;
      this.cmdShowLargeCrosshairs.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdShowLargeCrosshairs.Image = MiraRa.Properties.Resources.ShowCrosshair;
      this.cmdShowLargeCrosshairs.Location = new System.Drawing.Point(4, 127);
      this.cmdShowLargeCrosshairs.Margin = new System.Windows.Forms.Padding(2);
      this.cmdShowLargeCrosshairs.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdShowLargeCrosshairs.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdShowLargeCrosshairs.Name = "cmdShowLargeCrosshairs";
      this.cmdShowLargeCrosshairs.ShowArrow = false;
      this.cmdShowLargeCrosshairs.ShowDisabledBackground = true;
      this.cmdShowLargeCrosshairs.Size = new System.Drawing.Size(24, 22);
      this.cmdShowLargeCrosshairs.TabIndex = 52;
      this.cmdShowLargeCrosshairs.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdShowLargeCrosshairs, "$1361 Display Crosshairs");
      this.superTooltips.SetToolTipImage(this.cmdShowLargeCrosshairs, null);
      this.cmdShowLargeCrosshairs.Click += new System.EventHandler(this.cmdShowLargeCrosshairs_Click);
      //
      // cmdShowViewports
      //
      this.cmdShowViewports.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdShowViewports.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdShowViewports.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdShowViewports.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdShowViewports.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdShowViewports.Checked = false;
      this.cmdShowViewports.CustomDraw = null;
      this.cmdShowViewports.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdShowViewports.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdShowViewports.DropDownControl = null;
      this.cmdShowViewports.DropDownMenu = null;
      this.cmdShowViewports.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdShowViewports.Image = MiraRa.Properties.Resources.Viewport;
      this.cmdShowViewports.Location = new System.Drawing.Point(4, 101);
      this.cmdShowViewports.Margin = new System.Windows.Forms.Padding(2);
      this.cmdShowViewports.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdShowViewports.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdShowViewports.Name = "cmdShowViewports";
      this.cmdShowViewports.ShowArrow = false;
      this.cmdShowViewports.ShowDisabledBackground = true;
      this.cmdShowViewports.Size = new System.Drawing.Size(24, 22);
      this.cmdShowViewports.TabIndex = 53;
      this.cmdShowViewports.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdShowViewports, "$1501 Show Viewports");
      this.superTooltips.SetToolTipImage(this.cmdShowViewports, null);
      this.cmdShowViewports.Click += new System.EventHandler(this.cmdShowViewports_Click);
      //
      // cmdShowAxisLabels
      //
      this.cmdShowAxisLabels.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdShowAxisLabels.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdShowAxisLabels.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdShowAxisLabels.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdShowAxisLabels.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdShowAxisLabels.Checked = false;
      this.cmdShowAxisLabels.CustomDraw = null;
      this.cmdShowAxisLabels.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdShowAxisLabels.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdShowAxisLabels.DropDownControl = null;
      this.cmdShowAxisLabels.DropDownMenu = null;
      this.cmdShowAxisLabels.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdShowAxisLabels.Image = MiraRa.Properties.Resources.ShowAxisLabels;
      this.cmdShowAxisLabels.Location = new System.Drawing.Point(4, 75);
      this.cmdShowAxisLabels.Margin = new System.Windows.Forms.Padding(2);
      this.cmdShowAxisLabels.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdShowAxisLabels.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdShowAxisLabels.Name = "cmdShowAxisLabels";
      this.cmdShowAxisLabels.ShowArrow = false;
      this.cmdShowAxisLabels.ShowDisabledBackground = true;
      this.cmdShowAxisLabels.Size = new System.Drawing.Size(24, 22);
      this.cmdShowAxisLabels.TabIndex = 53;
      this.cmdShowAxisLabels.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTipImage(this.cmdShowAxisLabels, null);
      this.cmdShowAxisLabels.Click += new System.EventHandler(this.cmdShowAxisLabels_Click);
      //
      // cmdShowRulerMarkers
      //
      this.cmdShowRulerMarkers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdShowRulerMarkers.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdShowRulerMarkers.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdShowRulerMarkers.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdShowRulerMarkers.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdShowRulerMarkers.Checked = false;
      this.cmdShowRulerMarkers.CustomDraw = null;
      this.cmdShowRulerMarkers.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdShowRulerMarkers.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdShowRulerMarkers.DropDownControl = null;
      this.cmdShowRulerMarkers.DropDownMenu = null;
      this.cmdShowRulerMarkers.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdShowRulerMarkers.Image = MiraRa.Properties.Resources.ShowRulerMarker;
      this.cmdShowRulerMarkers.Location = new System.Drawing.Point(4, 49);
      this.cmdShowRulerMarkers.Margin = new System.Windows.Forms.Padding(2);
      this.cmdShowRulerMarkers.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdShowRulerMarkers.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdShowRulerMarkers.Name = "cmdShowRulerMarkers";
      this.cmdShowRulerMarkers.ShowArrow = false;
      this.cmdShowRulerMarkers.ShowDisabledBackground = true;
      this.cmdShowRulerMarkers.Size = new System.Drawing.Size(24, 22);
      this.cmdShowRulerMarkers.TabIndex = 53;
      this.cmdShowRulerMarkers.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdShowRulerMarkers, "$1500 Show Ruler Markers");
      this.superTooltips.SetToolTipImage(this.cmdShowRulerMarkers, null);
      this.cmdShowRulerMarkers.Click += new System.EventHandler(this.cmdShowRulterMarkers_Click);
      //
      // cmdRulerVisible
      //
      this.cmdRulerVisible.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdRulerVisible.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdRulerVisible.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdRulerVisible.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdRulerVisible.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdRulerVisible.Checked = false;
      this.cmdRulerVisible.CustomDraw = null;
      this.cmdRulerVisible.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdRulerVisible.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdRulerVisible.DropDownControl = null;
      this.cmdRulerVisible.DropDownMenu = null;
      this.cmdRulerVisible.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdRulerVisible.Image = MiraRa.Properties.Resources.ShowRuler;
      this.cmdRulerVisible.Location = new System.Drawing.Point(4, 23);
      this.cmdRulerVisible.Margin = new System.Windows.Forms.Padding(2);
      this.cmdRulerVisible.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdRulerVisible.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdRulerVisible.Name = "cmdRulerVisible";
      this.cmdRulerVisible.ShowArrow = false;
      this.cmdRulerVisible.ShowDisabledBackground = true;
      this.cmdRulerVisible.Size = new System.Drawing.Size(24, 22);
      this.cmdRulerVisible.TabIndex = 53;
      this.cmdRulerVisible.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdRulerVisible, "$1362 Display Rulers");
      this.superTooltips.SetToolTipImage(this.cmdRulerVisible, null);
      this.cmdRulerVisible.Click += new System.EventHandler(this.cmdRulerVisible_Click);
      //
      // label8
      //
      this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label8.Location = new System.Drawing.Point(33, 22);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(148, 22);
      this.label8.TabIndex = 61;
      this.label8.Text = "$1443 Show Images";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label8, null);
      //
      // label4
      //
      this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label4.Location = new System.Drawing.Point(33, 48);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(132, 22);
      this.label4.TabIndex = 60;
      this.label4.Text = "$1441 Show Grid Axis";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label4, null);
      //
      // label5
      //
      this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label5.Location = new System.Drawing.Point(33, 22);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(132, 22);
      this.label5.TabIndex = 59;
      this.label5.Text = "$1440 Show Grid";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label5, null);
      //
      // cmdShowImages
      //
      this.cmdShowImages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdShowImages.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdShowImages.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdShowImages.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdShowImages.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdShowImages.Checked = false;
      this.cmdShowImages.CustomDraw = null;
      this.cmdShowImages.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdShowImages.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdShowImages.DropDownControl = null;
      this.cmdShowImages.DropDownMenu = null;
      this.cmdShowImages.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdShowImages.Image = MiraRa.Properties.Resources.GeometriesDrawImage;
      this.cmdShowImages.Location = new System.Drawing.Point(4, 22);
      this.cmdShowImages.Margin = new System.Windows.Forms.Padding(2);
      this.cmdShowImages.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdShowImages.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdShowImages.Name = "cmdShowImages";
      this.cmdShowImages.ShowArrow = false;
      this.cmdShowImages.ShowDisabledBackground = true;
      this.cmdShowImages.Size = new System.Drawing.Size(24, 22);
      this.cmdShowImages.TabIndex = 54;
      this.cmdShowImages.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdShowImages, "$1479 Show Images");
      this.superTooltips.SetToolTipImage(this.cmdShowImages, null);
      this.cmdShowImages.Click += new System.EventHandler(this.cmdShowImages_Click);
      //
      // cmdGridAxisVisible
      //
      this.cmdGridAxisVisible.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdGridAxisVisible.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdGridAxisVisible.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdGridAxisVisible.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdGridAxisVisible.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdGridAxisVisible.Checked = false;
      this.cmdGridAxisVisible.CustomDraw = null;
      this.cmdGridAxisVisible.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdGridAxisVisible.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdGridAxisVisible.DropDownControl = null;
      this.cmdGridAxisVisible.DropDownMenu = null;
      this.cmdGridAxisVisible.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdGridAxisVisible.Image = MiraRa.Properties.Resources.ShowGridAxis;
      this.cmdGridAxisVisible.Location = new System.Drawing.Point(4, 48);
      this.cmdGridAxisVisible.Margin = new System.Windows.Forms.Padding(2);
      this.cmdGridAxisVisible.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdGridAxisVisible.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdGridAxisVisible.Name = "cmdGridAxisVisible";
      this.cmdGridAxisVisible.ShowArrow = false;
      this.cmdGridAxisVisible.ShowDisabledBackground = true;
      this.cmdGridAxisVisible.Size = new System.Drawing.Size(24, 22);
      this.cmdGridAxisVisible.TabIndex = 51;
      this.cmdGridAxisVisible.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdGridAxisVisible, "$1478 Show Grid Axis");
      this.superTooltips.SetToolTipImage(this.cmdGridAxisVisible, null);
      this.cmdGridAxisVisible.Click += new System.EventHandler(this.cmdGridAxisVisible_Click);
      //
      // cmdGridVisible
      //
      this.cmdGridVisible.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdGridVisible.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdGridVisible.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdGridVisible.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdGridVisible.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdGridVisible.Checked = false;
      this.cmdGridVisible.CustomDraw = null;
      this.cmdGridVisible.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdGridVisible.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdGridVisible.DropDownControl = null;
      this.cmdGridVisible.DropDownMenu = null;
      this.cmdGridVisible.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdGridVisible.Image = MiraRa.Properties.Resources.Grid;
      this.cmdGridVisible.Location = new System.Drawing.Point(4, 22);
      this.cmdGridVisible.Margin = new System.Windows.Forms.Padding(2);
      this.cmdGridVisible.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdGridVisible.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdGridVisible.Name = "cmdGridVisible";
      this.cmdGridVisible.ShowArrow = false;
      this.cmdGridVisible.ShowDisabledBackground = true;
      this.cmdGridVisible.Size = new System.Drawing.Size(24, 22);
      this.cmdGridVisible.TabIndex = 51;
      this.cmdGridVisible.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdGridVisible, "$1337 Show Grid");
      this.superTooltips.SetToolTipImage(this.cmdGridVisible, null);
      this.cmdGridVisible.Click += new System.EventHandler(this.cmdGridVisible_Click);
      //
      // superTooltips
      //
      this.superTooltips.InitialDelay = 2000;
      this.superTooltips.ShowDelay = 5000;
      //
      // groupGrid
      //
      this.groupGrid.BarHeight = 18;
      this.groupGrid.Caption = "$1355 Grid Settings";
      this.groupGrid.ClientColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.groupGrid.Collapsed = false;
      this.groupGrid.Controls.Add(this.label1);
      this.groupGrid.Controls.Add(this.colorGrid);
      this.groupGrid.Controls.Add(this.txtGridY);
      this.groupGrid.Controls.Add(this.label4);
      this.groupGrid.Controls.Add(this.label2);
      this.groupGrid.Controls.Add(this.label5);
      this.groupGrid.Controls.Add(this.txtGridX);
      this.groupGrid.Controls.Add(this.lockGrid);
      this.groupGrid.Controls.Add(this.cmdGridVisible);
      this.groupGrid.Controls.Add(this.cmdGridAxisVisible);
      this.groupGrid.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupGrid.DrawOptions = (SYTAREX.UI.Graphite.GroupBox.DrawFlags)5;
      this.groupGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.groupGrid.Glyph = null;
      this.groupGrid.Location = new System.Drawing.Point(0, 356);
      this.groupGrid.Name = "groupGrid";
      this.groupGrid.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
      this.groupGrid.Size = new System.Drawing.Size(173, 126);
      this.groupGrid.Style = (SYTAREX.UI.Graphite.GroupBoxStyles)6;
      this.groupGrid.TabIndex = 60;
      this.superTooltips.SetToolTipImage(this.groupGrid, null);
      //
      // label1
      //
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(16, 76);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(13, 13);
      this.label1.TabIndex = 1;
      this.label1.Text = "X";
      this.superTooltips.SetToolTipImage(this.label1, null);
      //
      // colorGrid
      //
      this.colorGrid.Color = System.Drawing.Color.Red;
      this.colorGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.colorGrid.Glyph = null;
      this.colorGrid.Location = new System.Drawing.Point(104, 88);
      this.colorGrid.MaximumSize = new System.Drawing.Size(200, 15);
      this.colorGrid.MinimumSize = new System.Drawing.Size(18, 15);
      this.colorGrid.Name = "colorGrid";
      this.colorGrid.PreviewStyle = (SYTAREX.UI.Style.StyleColor.ColorPreviewStyles)0;
      this.colorGrid.ShowAlpha = false;
      this.colorGrid.ShowNone = false;
      this.colorGrid.Size = new System.Drawing.Size(40, 15);
      this.colorGrid.TabIndex = 6;
      this.superTooltips.SetToolTipImage(this.colorGrid, null);
      this.colorGrid.Changed += new System.EventHandler(this.colorGrid_Changed);
      //
      // txtGridY
      //
      this.txtGridY.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtGridY.Location = new System.Drawing.Point(36, 99);
      this.txtGridY.Name = "txtGridY";
      this.txtGridY.Size = new System.Drawing.Size(39, 21);
      this.txtGridY.TabIndex = 4;
      this.txtGridY.Text = "10";
      this.txtGridY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.superTooltips.SetToolTipImage(this.txtGridY, null);
      this.txtGridY.TextChanged += new System.EventHandler(this.txtGridY_TextChanged);
      this.txtGridY.Enter += new System.EventHandler(this.txtGridY_Enter);
      //
      // label2
      //
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new System.Drawing.Point(16, 102);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(13, 13);
      this.label2.TabIndex = 3;
      this.label2.Text = "Y";
      this.superTooltips.SetToolTipImage(this.label2, null);
      //
      // txtGridX
      //
      this.txtGridX.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtGridX.Location = new System.Drawing.Point(36, 73);
      this.txtGridX.Name = "txtGridX";
      this.txtGridX.Size = new System.Drawing.Size(39, 21);
      this.txtGridX.TabIndex = 2;
      this.txtGridX.Text = "10";
      this.txtGridX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.superTooltips.SetToolTipImage(this.txtGridX, null);
      this.txtGridX.TextChanged += new System.EventHandler(this.txtGridX_TextChanged);
      this.txtGridX.Enter += new System.EventHandler(this.txtGridX_Enter);
      //
      // lockGrid
      //
      this.lockGrid.Checked = true;
      this.lockGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lockGrid.Location = new System.Drawing.Point(70, 73);
      this.lockGrid.LockRatio = 1D;
      this.lockGrid.LockSide = (SYTAREX.UI.Plastic.LockBar.LockSides)0;
      this.lockGrid.MaximumSize = new System.Drawing.Size(200, 150);
      this.lockGrid.MinimumSize = new System.Drawing.Size(18, 15);
      this.lockGrid.Name = "lockGrid";
      this.lockGrid.OffsetPad = 7;
      this.lockGrid.Size = new System.Drawing.Size(22, 46);
      this.lockGrid.TabIndex = 7;
      this.superTooltips.SetToolTipImage(this.lockGrid, null);
      this.lockGrid.Changed += new System.EventHandler(this.lockGrid_Changed);
      //
      // groupWorkspaceObjects
      //
      this.groupWorkspaceObjects.BarHeight = 18;
      this.groupWorkspaceObjects.Caption = "$1442 Workspace Objects";
      this.groupWorkspaceObjects.ClientColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.groupWorkspaceObjects.Collapsed = false;
      this.groupWorkspaceObjects.Controls.Add(this.label16);
      this.groupWorkspaceObjects.Controls.Add(this.cmdShowDynamicDims);
      this.groupWorkspaceObjects.Controls.Add(this.label9);
      this.groupWorkspaceObjects.Controls.Add(this.cmdAnnotationsVisible);
      this.groupWorkspaceObjects.Controls.Add(this.label10);
      this.groupWorkspaceObjects.Controls.Add(this.label8);
      this.groupWorkspaceObjects.Controls.Add(this.cmdLockImages);
      this.groupWorkspaceObjects.Controls.Add(this.cmdShowImages);
      this.groupWorkspaceObjects.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupWorkspaceObjects.DrawOptions = (SYTAREX.UI.Graphite.GroupBox.DrawFlags)5;
      this.groupWorkspaceObjects.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.groupWorkspaceObjects.Glyph = null;
      this.groupWorkspaceObjects.Location = new System.Drawing.Point(0, 0);
      this.groupWorkspaceObjects.Name = "groupWorkspaceObjects";
      this.groupWorkspaceObjects.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
      this.groupWorkspaceObjects.Size = new System.Drawing.Size(173, 124);
      this.groupWorkspaceObjects.Style = (SYTAREX.UI.Graphite.GroupBoxStyles)6;
      this.groupWorkspaceObjects.TabIndex = 61;
      this.superTooltips.SetToolTipImage(this.groupWorkspaceObjects, null);
      //
      // label9
      //
      this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label9.Location = new System.Drawing.Point(33, 73);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(148, 22);
      this.label9.TabIndex = 61;
      this.label9.Text = "$1445 Show Annotations";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label9, null);
      //
      // cmdAnnotationsVisible
      //
      this.cmdAnnotationsVisible.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdAnnotationsVisible.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdAnnotationsVisible.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdAnnotationsVisible.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdAnnotationsVisible.Checked = false;
      this.cmdAnnotationsVisible.CustomDraw = null;
      this.cmdAnnotationsVisible.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdAnnotationsVisible.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdAnnotationsVisible.DropDownControl = null;
      this.cmdAnnotationsVisible.DropDownMenu = null;
      this.cmdAnnotationsVisible.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdAnnotationsVisible.Image = MiraRa.Properties.Resources.tbbShowAnnotations;
      this.cmdAnnotationsVisible.Location = new System.Drawing.Point(4, 73);
      this.cmdAnnotationsVisible.Margin = new System.Windows.Forms.Padding(2);
      this.cmdAnnotationsVisible.MaximumSize = new System.Drawing.Size(200, 22);
      this.cmdAnnotationsVisible.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdAnnotationsVisible.Name = "cmdAnnotationsVisible";
      this.cmdAnnotationsVisible.ShowArrow = false;
      this.cmdAnnotationsVisible.ShowDisabledBackground = true;
      this.cmdAnnotationsVisible.Size = new System.Drawing.Size(24, 22);
      this.cmdAnnotationsVisible.TabIndex = 62;
      this.cmdAnnotationsVisible.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdAnnotationsVisible, "$1336 Show Annotations");
      this.superTooltips.SetToolTipImage(this.cmdAnnotationsVisible, null);
      this.cmdAnnotationsVisible.Click += new System.EventHandler(this.cmdAnnotationsVisible_Click);
      //
      // label10
      //
      this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label10.Location = new System.Drawing.Point(33, 48);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(148, 22);
      this.label10.TabIndex = 61;
      this.label10.Text = "$1444 Lock Images";
      this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label10, null);
      //
      // cmdLockImages
      //
      this.cmdLockImages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.cmdLockImages.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdLockImages.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdLockImages.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdLockImages.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdLockImages.Checked = false;
      this.cmdLockImages.CustomDraw = null;
      this.cmdLockImages.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdLockImages.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdLockImages.DropDownControl = null;
      this.cmdLockImages.DropDownMenu = null;
      this.cmdLockImages.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdLockImages.Image = MiraRa.Properties.Resources.LockImage;
      this.cmdLockImages.Location = new System.Drawing.Point(4, 48);
      this.cmdLockImages.Margin = new System.Windows.Forms.Padding(2);
      this.cmdLockImages.MaximumSize = new System.Drawing.Size(24, 22);
      this.cmdLockImages.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdLockImages.Name = "cmdLockImages";
      this.cmdLockImages.ShowArrow = false;
      this.cmdLockImages.ShowDisabledBackground = true;
      this.cmdLockImages.Size = new System.Drawing.Size(24, 22);
      this.cmdLockImages.TabIndex = 54;
      this.cmdLockImages.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdLockImages, "$1480 Lock Images");
      this.superTooltips.SetToolTipImage(this.cmdLockImages, null);
      this.cmdLockImages.Click += new System.EventHandler(this.cmdLockImages_Click);
      //
      // label16
      //
      this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.label16.Location = new System.Drawing.Point(33, 99);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(148, 22);
      this.label16.TabIndex = 63;
      this.label16.Text = "Show Dynamic Dimensions";
      this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.superTooltips.SetToolTipImage(this.label16, null);
      //
      // cmdShowDynamicDims
      //
      this.cmdShowDynamicDims.BackColor = System.Drawing.Color.Gainsboro;
      this.cmdShowDynamicDims.BackgroundStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground)0;
      this.cmdShowDynamicDims.ButtonStyle = (SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle)3;
      this.cmdShowDynamicDims.ButtonType = (SYTAREX.UI.Plastic.ToolButton.ToolButtonType)1;
      this.cmdShowDynamicDims.Checked = false;
      this.cmdShowDynamicDims.CustomDraw = null;
      this.cmdShowDynamicDims.DialogResult = System.Windows.Forms.DialogResult.None;
      this.cmdShowDynamicDims.DropArrowBehaviour = (SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle)0;
      this.cmdShowDynamicDims.DropDownControl = null;
      this.cmdShowDynamicDims.DropDownMenu = null;
      this.cmdShowDynamicDims.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdShowDynamicDims.Image = MiraRa.Properties.Resources.tbbToolDrawDimension;
      this.cmdShowDynamicDims.Location = new System.Drawing.Point(4, 99);
      this.cmdShowDynamicDims.Margin = new System.Windows.Forms.Padding(2);
      this.cmdShowDynamicDims.MaximumSize = new System.Drawing.Size(200, 22);
      this.cmdShowDynamicDims.MinimumSize = new System.Drawing.Size(24, 22);
      this.cmdShowDynamicDims.Name = "cmdShowDynamicDims";
      this.cmdShowDynamicDims.ShowArrow = false;
      this.cmdShowDynamicDims.ShowDisabledBackground = true;
      this.cmdShowDynamicDims.Size = new System.Drawing.Size(24, 22);
      this.cmdShowDynamicDims.TabIndex = 64;
      this.cmdShowDynamicDims.TextAlignment = (SYTAREX.UI.Plastic.ToolButton.TextAlignments)0;
      this.superTooltips.SetToolTip(this.cmdShowDynamicDims, "Show Dynamic Dims");
      this.superTooltips.SetToolTipImage(this.cmdShowDynamicDims, null);
      this.cmdShowDynamicDims.Click += new System.EventHandler(this.cmdShowDynamicDims_Click);
      //
      // popupDisplaySettings
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.groupGrid);
      this.Controls.Add(this.groupDisplay);
      this.Controls.Add(this.groupWorkspaceObjects);
      this.Name = "popupDisplaySettings";
      this.Size = new System.Drawing.Size(173, 537);
      this.superTooltips.SetToolTipImage(this, null);
      this.Load += new System.EventHandler(this.popupDisplaySettings_Load);
      this.groupDisplay.ResumeLayout(false);
      this.groupGrid.ResumeLayout(false);
      this.groupGrid.PerformLayout();
      this.groupWorkspaceObjects.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
