/*
 * Tunes an inherited probe properties popup: InitializeComponent resizes four value controls, sets
 * their tab order and tooltip texts, and the constructor then hands the control and its tooltips
 * to StaticLocalization.
 */
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.Properties;
using ZennoRia.UTObjects.Base;
using SYTAREX.UI.Services;

namespace ZennoRia.UTObjects.Traditional
{
    public class UTProbePropertiesPopup : ProbePropertiesPopup
    {
        private System.ComponentModel.IContainer components = null;

        public UTProbePropertiesPopup()
        {
            this.InitializeComponent();
            StaticLocalization.LocalizeControls( this, this.toolTips );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && this.components != null )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // valAngleOffset
            // 
            this.valAngleOffset.Size = new System.Drawing.Size(263, 15);
            this.valAngleOffset.TabIndex = 3;
            this.toolTips.SetToolTip(this.valAngleOffset, "$1346 Probe Rotation");
            this.toolTips.SetToolTipImage(this.valAngleOffset, null);
            // 
            // valFrontPosition
            // 
            this.valFrontPosition.Size = new System.Drawing.Size(262, 15);
            this.valFrontPosition.TabIndex = 0;
            this.toolTips.SetToolTip(this.valFrontPosition, "$1037 Probe Position (Side View - Horizontal)");
            this.toolTips.SetToolTipImage(this.valFrontPosition, null);
            // 
            // valFrontY
            // 
            this.valFrontY.Size = new System.Drawing.Size(263, 15);
            this.valFrontY.TabIndex = 1;
            this.toolTips.SetToolTip(this.valFrontY, "$1345 Probe Position (Side View - Vertical)");
            this.toolTips.SetToolTipImage(this.valFrontY, null);
            // 
            // valTopPosition
            // 
            this.valTopPosition.Size = new System.Drawing.Size(263, 15);
            this.valTopPosition.TabIndex = 2;
            this.toolTips.SetToolTip(this.valTopPosition, "$1194 Probe Position (Top View)");
            this.toolTips.SetToolTipImage(this.valTopPosition, null);
            // 
            // infoTip
            // 
            this.infoTip.Location = new System.Drawing.Point(246, 3);
            // 
            // UTProbePropertiesPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(241, 220, 221);
            this.Name = "UTProbePropertiesPopup";
            this.Size = new System.Drawing.Size(265, 162);
            this.toolTips.SetToolTipImage(this, null);
            this.ResumeLayout(false);

        }
    }
}
