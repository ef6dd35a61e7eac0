/*
 * Keeps a row or column of probe panels in step with Document.Probes, one panel per probe. The
 * panel type depends on the display mode and on whether the probe is phased-array, TOFD or plain
 * UT. LayoutProbeBoxes drops, reuses and creates panels, then places them and sizes the bar to
 * fit. The Broadcast methods pass update calls to the panel of one probe or to every panel.
 * Changing DisplayMode disposes every panel, so the next LayoutProbeBoxes has to build them all
 * again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoRia.PA;
using ZennoRia.Properties;
using ZennoRia.TOFD;
using ZennoRia.UTObjects.PhasedArray;
using ZennoRia.UTObjects.TOFD;
using ZennoRia.UTObjects.Traditional;

namespace ZennoRia.UTObjects.Base
{
    /// <summary>
    /// The probe bar: one panel per probe of the document, side by side (Compact: small readout
    /// panels with a popover; Full: edit panels) or stacked (Side).
    /// </summary>
    public class ProbeList : Panel
    {
        public enum ProbeListDisplayModes
        {
            Compact = 0,
            Full = 1,
            Side = 2,
        }

        /// <summary>
        /// Full is the starting mode, so a bar that is never switched shows edit panels.
        /// </summary>
        private ProbeListDisplayModes _displayMode = ProbeListDisplayModes.Full;
        /// <summary>
        /// Kept in document order after each LayoutProbeBoxes; the Broadcast methods and
        /// CloseProbePropertyPopovers walk it.
        /// </summary>
        private readonly List<ProbePanel> _panels = new List<ProbePanel>();

        public ProbeList()
        {
            // Double buffering with all painting in WM_PAINT keeps the bar from flickering while
            // many panels move in one layout.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// A new mode rebuilds every panel on the next layout.
        /// </summary>
        public ProbeListDisplayModes DisplayMode
        {
            get { return _displayMode; }
            set
            {
                // Setting the same mode again is a no-op, so panels and their open popovers
                // survive it.
                if (_displayMode == value) return;
                _displayMode = value;
                ClearPanels();
            }
        }

        private void ClearPanels()
        {
            // Each popover is closed before its panel is removed and disposed, so none is left
            // showing for a disposed panel.
            foreach (ProbePanel p in _panels)
            {
                p.ClosePopover();
                Controls.Remove(p);
                p.Dispose();
            }
            _panels.Clear();
        }

        private ProbePanel NewPanel(ProbeBase probe)
        {
            ProbePanel panel;
            // Compact mode gives phased-array probes their own readout panel. Other probes get a
            // generic readout panel whose popover content is a TOFD or UT properties popup, and
            // TOFD probes also get the TOFD glyph.
            if (_displayMode == ProbeListDisplayModes.Compact)
            {
                if (probe is PAProbe) panel = new PAProbeReadoutPanel();
                else
                {
                    panel = new ProbeReadoutPanel();
                    ProbePropertiesPopup popup = probe is TOFDProbe ? (ProbePropertiesPopup)new TOFDProbePropertiesPopup() : new UTProbePropertiesPopup();
                    popup.Probe = probe;
                    panel.Content = popup;
                    if (probe is TOFDProbe) panel.Glyph = Resources.ProbeTypeTOFD;
                }
            }
            else if (probe is PAProbe) panel = _displayMode == ProbeListDisplayModes.Side ? (ProbePanel)new PAProbeEditSidePanel() : new PAProbeEditPanel();
            else if (probe is TOFDProbe) panel = new TOFDProbeEditPanel();
            else panel = new UTProbeEditPanel();
            // Every branch ends here, so each new panel is bound to its probe before it is added
            // and laid out.
            panel.Probe = probe;
            return panel;
        }

        /// <summary>
        /// Matches the panels to Document.Probes (dropping those of deleted probes, adding new
        /// ones in document order) and places them.
        /// </summary>
        public void LayoutProbeBoxes()
        {
            // ToList takes a snapshot first, because the loop removes items from _panels while it
            // walks.
            foreach (ProbePanel p in _panels.Where(p => !Document.Probes.Contains(p.Probe)).ToList())
            {
                p.ClosePopover();
                Controls.Remove(p);
                _panels.Remove(p);
                p.Dispose();
            }
            List<ProbePanel> ordered = new List<ProbePanel>();
            foreach (ProbeBase probe in Document.Probes)
            {
                // An existing panel for the probe is reused, so its state survives, and only
                // probes with no panel get a new one.
                ProbePanel panel = _panels.FirstOrDefault(p => p.Probe == probe);
                if (panel == null)
                {
                    panel = NewPanel(probe);
                    Controls.Add(panel);
                }
                ordered.Add(panel);
            }
            _panels.Clear();
            _panels.AddRange(ordered);

            SuspendLayout();
            // AutoScrollPosition is zero or negative, so adding it places panels relative to the
            // scrolled origin. In Full mode, widths 100 and 120 put the panels at x = 2 and x =
            // 104.
            int x = 2 + AutoScrollPosition.X, y = 2 + AutoScrollPosition.Y, extent = 0;
            // Laying out a panel can pump messages and run this again, so the local list is walked.
            foreach (ProbePanel panel in ordered)
            {
                panel.DoLayout();
                panel.Location = new Point(x, y);
                if (_displayMode == ProbeListDisplayModes.Side)
                {
                    y += panel.Height + 2;
                    extent = System.Math.Max(extent, panel.Width);
                }
                else
                {
                    x += panel.Width + 2;
                    extent = System.Math.Max(extent, panel.Height);
                }
            }
            // The bar is sized across the stacking direction: the tallest panel, or the widest in
            // Side mode, plus a 2-pixel margin on each side and room for the scrollbar.
            if (_displayMode == ProbeListDisplayModes.Side) Width = extent + 4 + SystemInformation.VerticalScrollBarWidth;
            else Height = extent + 4 + SystemInformation.HorizontalScrollBarHeight;
            ResumeLayout(true);
            Invalidate();
        }

        private IEnumerable<ProbePanel> PanelsOf(ProbeBase probe)
        {
            // A null probe matches every panel. ToList snapshots the result, so an update that
            // changes _panels cannot break the loop.
            return _panels.Where(p => probe == null || p.Probe == probe).ToList();
        }

        /// <summary>
        /// The Broadcast calls reach the panel of probe, or every panel when probe is null.
        /// </summary>
        public void BroadcastUpdateAll(ProbeBase probe = null)
        {
            foreach (ProbePanel p in PanelsOf(probe))
            {
                // Bounds are updated before calculated properties and readouts, so the later steps
                // see the current limits.
                p.UpdatePropertyBounds();
                p.UpdateCalculatedProperties();
                p.UpdateReadouts();
                p.UpdateToolbar();
            }
        }

        public void BroadcastUpdatePropertyBounds(ProbeBase probe = null)
        {
            foreach (ProbePanel p in PanelsOf(probe)) p.UpdatePropertyBounds();
        }

        public void BroadcastUpdateCalculatedProperties(ProbeBase probe = null)
        {
            foreach (ProbePanel p in PanelsOf(probe)) p.UpdateCalculatedProperties();
        }

        public void BroadcastUpdateCalculatedBeams(ProbeBase probe = null)
        {
            foreach (ProbePanel p in PanelsOf(probe)) p.UpdateCalculatedBeams();
        }

        public void BroadcastUpdateReadouts(ProbeBase probe = null)
        {
            foreach (ProbePanel p in PanelsOf(probe)) p.UpdateReadouts();
        }

        public void BroadcastUpdateReadoutUnits(ProbeBase probe = null)
        {
            foreach (ProbePanel p in PanelsOf(probe))
            {
                p.UpdateReadoutUnits();
                // The probe's own units are refreshed once for each of its panels.
                p.Probe.UpdateReadoutUnits();
            }
        }

        public void CloseProbePropertyPopovers()
        {
            foreach (ProbePanel p in _panels) p.ClosePopover();
        }
    }
}
