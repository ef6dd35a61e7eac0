/*
 * Static builders and helpers shared by the probe panels. NewSpin makes a position slider, adds it
 * to the owner and gives it a tooltip, and NewOption adds a check-on-click item to a menu.
 * ApplyOptions and EnablePosition carry the menu's check marks into the probe and set which
 * position fields can be edited.
 */
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;
using ZennoRia.TOFD;

namespace ZennoRia.UTObjects.Base
{
    /// <summary>
    /// The position fields and display options shared by the probe edit panels and the probe
    /// property popups.
    /// </summary>
    internal static class ProbeControls
    {
        public static SpinSlider NewSpin(Control Owner, string Name, Bitmap Glyph, int Top, UnitModes Units, SuperTooltip Tips, string Tip)
        {
            SpinSlider s = new SpinSlider();
            s.Name = Name;
            s.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            s.BackColor = Color.Transparent;
            s.CaptionWidth = 60;
            s.DisplayMode = SpinSlider.SpinSliderDisplayModes.smAllRelative;
            s.Format = "0.00";
            s.Glyph = Glyph;
            s.HardMax = 1E+07F;
            s.HardMin = -1E+07F;
            // Angle fields get a range of -90 to 90 and every other unit -100 to 100, while the
            // hard limits are set far wider, at ±1E7.
            s.Min = Units == UnitModes.Angle ? -90 : -100;
            s.Max = Units == UnitModes.Angle ? 90 : 100;
            s.OverrideMax = true;
            s.Increment = 1F;
            s.Location = new Point(3, Top);
            s.MinimumSize = new Size(30, 15);
            s.MaximumSize = new Size(500, 15);
            // Width follows the owner less 3 px on each side, e.g. 268 for a 274 px panel. The
            // right anchor then stretches it, up to the 500 px maximum.
            s.Size = new Size(Owner.Width - 6, 15);
            s.UnitMode = Units;
            s.UnitSystem = UnitsSystem.Metric;
            s.UnitWidth = 23;
            Tips.SetToolTip(s, Tip);
            Owner.Controls.Add(s);
            return s;
        }

        public static ToolStripMenuItem NewOption(ContextMenuStrip Menu, string Text, bool Visible = true)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Text);
            // CheckOnClick is what ProbeEditPanel looks for when it hooks its option handler to
            // the menu items.
            item.CheckOnClick = true;
            item.Visible = Visible;
            Menu.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Copies the option menu's check marks into the probe.
        /// </summary>
        public static void ApplyOptions(ProbeBase Probe, ToolStripMenuItem Mirror, ToolStripMenuItem DeadZone, ToolStripMenuItem Resolution, ToolStripMenuItem Crossover, ToolStripMenuItem Locus)
        {
            Probe.Mirrored = Mirror.Checked;
            TOFDProbe tofd = Probe as TOFDProbe;
            // Mirroring applies to every probe. The remaining flags apply only to a TOFDProbe, so
            // other probes return here.
            if (tofd == null) return;
            tofd.ShowDeadZones = DeadZone.Checked;
            tofd.ShowSpatialResolution = Resolution.Checked;
            tofd.ShowCrossoverDim = Crossover.Checked;
            tofd.ShowLocusCurve = Locus.Checked;
        }

        /// <summary>
        /// Height and rotation follow the surface while the probe is pinned to it.
        /// </summary>
        public static void EnablePosition(ProbeBase Probe, SpinSlider FrontY, SpinSlider AngleOffset)
        {
            // Pinned needs an axial piece and a pin mode other than PinNone. On any other piece,
            // or with PinNone, both fields stay enabled.
            bool pinned = Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial && Probe.PinMode != ProbePinModes.PinNone;
            FrontY.Enabled = !pinned;
            AngleOffset.Enabled = !pinned;
        }
    }
}
