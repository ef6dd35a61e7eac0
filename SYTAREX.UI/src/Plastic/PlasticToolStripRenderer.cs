/*
 * Renders tool strips in two paths. The strip background and bottom border share one colour
 * triple, chosen by OfficeRendererStyle. Button, drop-down, split and top-level menu item
 * backgrounds go through PaintItem, which asks ItemColors for a colour set based on the item's
 * state and draws nothing when it gets null. Drop-downs are passed to the base renderer for their
 * background, border and menu items.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
    /// <summary>
    /// Paints strips with a soft gradient and buttons with the glossy PlasticGradientRenderer
    /// colour sets. Office2007 gives a blue strip; every other style a light grey one.
    /// </summary>
    public class PlasticToolStripRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Paint idle buttons with a background too, not only hovered or pressed ones.
        /// </summary>
        public bool ShowButtonAlways = false;

        /// <summary>
        /// As ShowButtonAlways, for drop-down and split buttons.
        /// </summary>
        internal bool _blnShowDropButtons = false;

        /// <summary>
        /// Defaults to Office2007, so a new renderer paints the blue strip until another style is
        /// set.
        /// </summary>
        private OfficeRendererStyles _style = OfficeRendererStyles.Office2007;

        public OfficeRendererStyles OfficeRendererStyle
        {
            get { return _style; }
            // The setter only stores the style; a strip already on screen keeps its old colours
            // until it next repaints.
            set { _style = value; }
        }

        /// <summary>
        /// Background and border both read their colours here, so they always follow the same
        /// style. Top and bottom feed the vertical gradient, and border feeds the bottom line.
        /// </summary>
        private void StripColors(out Color top, out Color bottom, out Color border)
        {
            if (_style == OfficeRendererStyles.Office2007)
            {
                top = Color.FromArgb(227, 239, 255);
                bottom = Color.FromArgb(190, 214, 245);
                border = Color.FromArgb(132, 160, 200);
            }
            else
            {
                top = Color.FromArgb(250, 250, 251);
                bottom = Color.FromArgb(226, 229, 234);
                border = Color.FromArgb(170, 176, 184);
            }
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Drop-downs keep the standard menu look; a strip with OverrideBackground keeps its
            // BackColor.
            if (e.ToolStrip is ToolStripDropDown || (e.ToolStrip is PlasticToolStrip && ((PlasticToolStrip)e.ToolStrip)._OverrideBackground))
            {
                base.OnRenderToolStripBackground(e);
                return;
            }
            Rectangle r = new Rectangle(Point.Empty, e.ToolStrip.Size);
            // An empty strip returns early, because a LinearGradientBrush cannot be built over a
            // zero-width or zero-height rectangle.
            if (r.Width <= 0 || r.Height <= 0) return;
            Color top, bottom, border;
            StripColors(out top, out bottom, out border);
            // At 90 degrees the gradient runs from the top colour at the top edge down to the
            // bottom colour.
            using (LinearGradientBrush brush = new LinearGradientBrush(r, top, bottom, 90f))
                e.Graphics.FillRectangle(brush, r);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                base.OnRenderToolStripBorder(e);
                return;
            }
            Color top, bottom, border;
            StripColors(out top, out bottom, out border);
            // The border is one line along the last pixel row, at Height - 1, so it stays inside
            // the strip.
            using (Pen pen = new Pen(border))
                e.Graphics.DrawLine(pen, 0, e.ToolStrip.Height - 1, e.ToolStrip.Width, e.ToolStrip.Height - 1);
        }

        /// <summary>
        /// Picks the colour set for an item; null means no background.
        /// </summary>
        private GradientItemColors ItemColors(ToolStripItem item, bool showAlways)
        {
            // The tests run in priority order: disabled, pressed, selected, checked, then idle. A
            // pressed and checked button therefore gets ColorsPressed. A disabled item gets
            // ColorsDisabled only when idle backgrounds are requested.
            if (!item.Enabled) return showAlways ? PlasticGradientRenderer.ColorsDisabled : null;
            if (item.Pressed) return PlasticGradientRenderer.ColorsPressed;
            if (item.Selected) return PlasticGradientRenderer.ColorsSelected;
            if (item is ToolStripButton && ((ToolStripButton)item).Checked) return PlasticGradientRenderer.ColorsChecked;
            // A ToolStripButtonExt can ask for the idle background itself, even while the
            // renderer's flag is off.
            if (showAlways || (item is ToolStripButtonExt && ((ToolStripButtonExt)item).ShowButtonAlways))
                return PlasticGradientRenderer.ColorsEnabledNormal;
            return null;
        }

        private void PaintItem(ToolStripItemRenderEventArgs e, bool showAlways)
        {
            GradientItemColors colors = ItemColors(e.Item, showAlways);
            if (colors != null)
                PlasticGradientRenderer.DrawGradientRectangle(e.Graphics, new Rectangle(Point.Empty, e.Item.Size), colors);
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            PaintItem(e, ShowButtonAlways);
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            PaintItem(e, _blnShowDropButtons);
        }

        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            PaintItem(e, _blnShowDropButtons);
            ToolStripSplitButton button = (ToolStripSplitButton)e.Item;
            // The arrow is drawn after the background so it lies on top, inside the bounds of the
            // button's drop-down part.
            DrawArrow(new ToolStripArrowRenderEventArgs(e.Graphics, button, button.DropDownButtonBounds, SystemColors.ControlText, ArrowDirection.Down));
        }

        /// <summary>
        /// Top-level menu items get the button look; drop-down items keep the standard one.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.IsOnDropDown)
            {
                base.OnRenderMenuItemBackground(e);
                return;
            }
            // Passing false means a disabled top-level item gets no background, while pressed and
            // selected items still get theirs.
            PaintItem(e, false);
        }
    }
}
