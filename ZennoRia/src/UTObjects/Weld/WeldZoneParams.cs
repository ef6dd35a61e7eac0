/*
 * Shows one weld zone's name, length, height, depth and angle in designer-built controls; the zone
 * constructor chains to the default one, which builds and localizes the controls, then copies the
 * zone's values in.
 */
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Services;

namespace ZennoRia.UTObjects.Weld
{
    public partial class WeldZoneParams : UserControl
    {
        public WeldZoneParams()
        {
            InitializeComponent();

            // Must follow InitializeComponent, since the controls to localize exist only after it.
            StaticLocalization.LocalizeControls(this, tooltip);
        }

        public WeldZoneParams(WeldZone zone)
            : this()
        {
            lblName.Text = zone.Name;
            valLength.Value = (float)zone.Length;
            valHeight.Value = zone.Height;
            valDepth.Value = zone.Depth;
            valAngle.Value = (float)zone.Angle;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Light top line and dark bottom line give each stacked panel a separator.
            e.Graphics.DrawLine(Pens.White, 0, 0, Width, 0);
            e.Graphics.DrawLine(Pens.DarkGray, 0, Height - 1, Width, Height - 1);
        }
    }
}
