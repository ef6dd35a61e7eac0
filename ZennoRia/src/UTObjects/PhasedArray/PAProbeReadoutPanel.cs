/*
 * Fixed-size readout panel for a phased-array probe whose popover content is a
 * PAProbePropertiesPopup. LoadContents creates that popup, binds it to the probe and lays out its
 * beamset list. Before each popover opens, the list is laid out again and the content height is
 * set from the list's display height, so the popover grows or shrinks with the number of beamsets.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.PA;
using ZennoRia.UTObjects.Base;
using SYTAREX;
using SYTAREX.UI.Popups;

namespace ZennoRia.UTObjects.PhasedArray
{
    public class PAProbeReadoutPanel : ProbeReadoutPanel
    {
        public PAProbeReadoutPanel()
        {
            // Double-buffered painting with a redraw on every resize, and support for a
            // transparent background.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            Glyph = Properties.Resources.ProbeTypePA;
        }

        protected override void LoadContents()
        {
            PAProbePropertiesPopup popup = new PAProbePropertiesPopup();
            popup.Probe = Probe;
            // The beamset list is laid out here so it is sized before the popup first becomes the
            // Content.
            popup.lstBeamsets.DoLayout();
            Content = popup;
        }

        public override void UpdateReadouts()
        {
            base.UpdateReadouts();
            // The toolbar is refreshed after the base readouts, on every readout update.
            UpdateToolbar();
        }

        protected override void OnBeforePopoverOpen()
        {
            base.OnBeforePopoverOpen();
            if (Content != null)
            {
                (Content as PAProbePropertiesPopup).lstBeamsets.DoLayout();
                // The 165 pixels cover the controls above and around the list; a list displaying
                // 120 pixels gives a height of 285.
                int height = ((Content as PAProbePropertiesPopup).lstBeamsets.DisplayHeight) + 165;
                Content.SetHeight(height);
            }
        }

        #region Properties
        new public PAProbe Probe
        {
            get { return (PAProbe)_probe; }
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PAProbeReadoutPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(206, 211, 247);
            this.MaximumSize = new System.Drawing.Size(255, 48);
            this.MinimumSize = new System.Drawing.Size(255, 48);
            this.Name = "PAProbeReadoutPanel";
            this.Size = new System.Drawing.Size(255, 48);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
