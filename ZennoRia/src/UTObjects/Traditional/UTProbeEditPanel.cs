/*
 * Fills an edit panel for a UTProbe with a menu entry that attaches an A-scan and two entries that
 * open beam-path visualizations. Each visualization click builds a new visualization object, and
 * ShowSoundField sets it up from the probe's transducer size and beam path before asking it to
 * render.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.Modules.Visualizations;
using ZennoRia.Properties;
using ZennoRia.UTObjects.Base;
using MiraRa;

namespace ZennoRia.UTObjects.Traditional
{
    class UTProbeEditPanel : ProbeEditPanel
    {
        public UTProbeEditPanel()
        {
            InitializeComponent();
            this.Glyph = Resources.ProbeTypeUT;
            this.AddToolDropDownItem( new ToolStripMenuItem("A Scan", Resources.AScan, this.mnuShowAScanClicked) );
            // The lambda ignores its sender and arguments, and each click creates a fresh
            // PressureMap rather than reusing one.
            this.AddToolDropDownItem( new ToolStripMenuItem("Pressure Map", Resources.SoundFieldSettings, ( s, e ) => this.ShowSoundField( new PressureMap() )) );
            this.AddToolDropDownItem( new ToolStripMenuItem("Wave Animation", Resources.SoundFieldSettings, ( s, e ) => this.ShowSoundField( new WaveAnimation() )) );
        }

        /// <summary>
        /// The sound field of the probe's beam path, sized by the transducer. Nothing happens when
        /// ModuleSoundFieldValid is false.
        /// </summary>
        private void ShowSoundField( BeamPathVisualizationBase Visualization )
        {
            if ( !Controller.ModuleSoundFieldValid() ) return;
            UTProbe probe = (UTProbe)this.Probe;
            // The beam is recalculated on every call, so the path follows the probe's current
            // settings and its velocity mode.
            Visualization.Setup( probe, probe.Transducer.Size, probe.CalculateBeam().GetBeamNodePathFromBeamset( probe.VelocityMode ) );
            Visualization.RequestRender();
        }

        /// <summary>
        /// Probe must be a UTProbe, or the cast throws InvalidCastException. Nothing happens when
        /// ModuleAScanValid is false.
        /// </summary>
        private void mnuShowAScanClicked( object Sender, EventArgs EventArgs )
        {
            if ( Controller.ModuleAScanValid() ) Controller.AttachAScan( (UTProbe)this.Probe );
        }

        /// <summary>
        /// Sets the tab order of the four value fields, from front position (0) to angle offset
        /// (3).
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // valAngleOffset
            // 
            this.valAngleOffset.Size = new System.Drawing.Size(267, 15);
            this.valAngleOffset.TabIndex = 3;
            // 
            // valFrontPosition
            // 
            this.valFrontPosition.Size = new System.Drawing.Size(267, 15);
            this.valFrontPosition.TabIndex = 0;
            // 
            // valTopPosition
            // 
            this.valTopPosition.Size = new System.Drawing.Size(267, 15);
            this.valTopPosition.TabIndex = 2;
            // 
            // valFrontY
            // 
            this.valFrontY.Size = new System.Drawing.Size(267, 15);
            this.valFrontY.TabIndex = 1;
            // 
            // infoTip
            // 
            this.infoTip.Location = new System.Drawing.Point(255, 3);
            // 
            // UTProbeEditPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(241, 220, 221);
            this.Name = "UTProbeEditPanel";
            this.Size = new System.Drawing.Size(274, 154);
            this.toolTips.SetToolTipImage(this, null);
            this.ResumeLayout(false);

        }
    }
}
