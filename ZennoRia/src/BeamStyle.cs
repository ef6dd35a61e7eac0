/*
 * Bar docked at the bottom of its parent that lets the user pick a beam render style from a
 * drop-down menu and edit colors and buffer level in an embedded ColorProps. Each menu command
 * writes the style into ColorParameters, which shows or hides its pickers. UpdateStyleButton then
 * refreshes the button's caption and icon, and RaiseChanged notifies listeners and takes an undo
 * snapshot. The Copy methods move values between the pickers and a PABeamset or UTProbe, and they
 * never call RaiseChanged themselves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ZennoRia.PA;
using ZennoRia.Properties;

using ZennoRia.UTObjects.Traditional;

using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Style;
using SYTAREX.UI.Graphite;

namespace ZennoRia
    {
    [DefaultEvent("Changed")]
    public partial class BeamStyle : Dock
        {
        #region Events and Overloads
        /// <summary>
        /// Raised after a menu choice or a picker edit, with null event arguments; the RenderStyle
        /// setter and the Copy methods do not call RaiseChanged directly.
        /// </summary>
        public event EventHandler Changed;
        #endregion

        #region Properties
        public BeamRenderStyle RenderStyle
            {
            get { return ColorParameters.BeamStyle; }
            // Routes through ColorParameters so its pickers are rearranged for the style, then
            // syncs the button; no undo snapshot is taken.
            set { ColorParameters.BeamStyle = value; UpdateStyleButton(); }
            }
        public void CopyParametersToBeamset( PABeamset BeamsetPA )
            {
            // All five values go to a beamset, including the end color and buffer level that the
            // probe copy leaves out.
            BeamsetPA.RenderStyle = ColorParameters.BeamStyle;
            BeamsetPA.BeamColorStart = ColorParameters.LineColor;
            BeamsetPA.BeamColorEnd = ColorParameters.LineToColor;
            BeamsetPA.FillColor = ColorParameters.FillColor;
            BeamsetPA.BufferLevel = ColorParameters.BufferLevel;
            }
        public void CopyBeamsetToParameters( PABeamset BeamsetPA )
            {
            // Setting the style first runs SetMode, which in solid mode copies the current line
            // color into the end picker; the next lines then overwrite both colors with the
            // beamset's values.
            ColorParameters.BeamStyle = BeamsetPA.RenderStyle;
            ColorParameters.LineColor = BeamsetPA.BeamColorStart;
            ColorParameters.LineToColor = BeamsetPA.BeamColorEnd;
            ColorParameters.FillColor = BeamsetPA.FillColor;
            ColorParameters.BufferLevel = BeamsetPA.BufferLevel;
            // Needed because setting ColorParameters.BeamStyle changes only the pickers, not the
            // style button.
            UpdateStyleButton();
            }
        public void CopyParametersToProbe( UTProbe Probe )
            {
            // Only style, line color and fill color reach the probe; LineToColor and BufferLevel
            // stay only in the pickers.
            Probe.BeamStyle = ColorParameters.BeamStyle;
            Probe.BeamLineColor = ColorParameters.LineColor;
            Probe.BeamFillColor = ColorParameters.FillColor;
            }
        public void CopyProbeToParameters( UTProbe Probe )
            {
            ColorParameters.BeamStyle = Probe.BeamStyle;
            ColorParameters.LineColor = Probe.BeamLineColor;
            ColorParameters.FillColor = Probe.BeamFillColor;
            // Same reason as in CopyBeamsetToParameters: the button is not refreshed by the style
            // change itself.
            UpdateStyleButton();
            }
        #endregion

        #region Event Handlers
        private void cmdStyle_Click(object sender, EventArgs e)
            {
            // Converts the button's bottom-left corner from parent client coordinates to screen
            // coordinates so the menu opens directly under the button.
            Point point = cmdStyle.Parent.PointToScreen( new Point( cmdStyle.Left, cmdStyle.Bottom ) );
            menuBeamStyle.Show( point );
            }
        private void cmdBeamSolid_Click(object sender, EventArgs e)
            {
            // Each menu handler keeps the same order: store the style, which rearranges the
            // pickers, refresh the button, then raise Changed so listeners read the new style.
            ColorParameters.BeamStyle = BeamRenderStyle.SolidBeam;
            UpdateStyleButton();
            RaiseChanged();
            }
        private void cmdBeamGradient_Click(object sender, EventArgs e)
            {
            ColorParameters.BeamStyle = BeamRenderStyle.GradientBeam;
            UpdateStyleButton();
            RaiseChanged();
            }
        private void cmdBeamCoverage_Click(object sender, EventArgs e)
            {
            ColorParameters.BeamStyle = BeamRenderStyle.Coverage;
            UpdateStyleButton();
            RaiseChanged();
            }
        private void ColorParameters_Changed(object sender, EventArgs e)
            {
            // Forwards edits of any picker or the buffer slider, so outside code only has to
            // subscribe to this control.
            RaiseChanged();
            }
        private void RaiseChanged()
            {
            // Listeners run before the undo snapshot is taken, and the snapshot is taken even when
            // nobody is subscribed.
            if (Changed != null)
                Changed( this, null );
                
            Controller.UndoSnapshot("Beam Style Change");
            }
        private void UpdateStyleButton()
            {
            // If localization throws, the previous caption stays but the icon is still changed for
            // the new style.
            switch (ColorParameters.BeamStyle)
                {
                case BeamRenderStyle.SolidBeam:
                    try   { this.cmdStyle.Text = StaticLocalization.GetLocalizedString("$1126 Solid Beams"); }
                    catch { }
                    this.cmdStyle.Image = Resources.beamRenderSolid;
                    break;
                case BeamRenderStyle.GradientBeam:
                    try   { this.cmdStyle.Text = StaticLocalization.GetLocalizedString("$1127 Gradient Beams"); }
                    catch { }
                    this.cmdStyle.Image = Resources.beamRenderGradient;
                    break;
                case BeamRenderStyle.Coverage:
                    try   { this.cmdStyle.Text = StaticLocalization.GetLocalizedString("$1128 Coverage"); }
                    catch { }
                    this.cmdStyle.Image = Resources.beamRenderCoverage;
                    break;
                case BeamRenderStyle.ColorList:
                    try { this.cmdStyle.Text = StaticLocalization.GetLocalizedString("$1174 Color List"); }
                    catch { }
                    this.cmdStyle.Image = Resources.beamRenderGradient;
                    break;
                }
            }

        #endregion

        public BeamStyle()
            {
            InitializeComponent();
            // Docked to the bottom of whatever container hosts it.
            this.Dock = DockStyle.Bottom;
            // Localization errors are swallowed so the control can still be created, keeping its
            // raw captions.
            try { StaticLocalization.LocalizeComponents( this.components );
                  StaticLocalization.LocalizeControls( this, null );      }
            catch { }
            }

        private void cmdBeamColorList_Click(object sender, EventArgs e)
            {
            // Same order as the other menu handlers: style, button, then Changed.
            ColorParameters.BeamStyle = BeamRenderStyle.ColorList;
            UpdateStyleButton();
            RaiseChanged();
            }
        }
    }
