/*
 * Draws a fixed-size rounded panel for one probe and passes rendering, recalculation and XML work
 * on to that probe. Assigning Probe subscribes UpdateReadouts to the probe's ValueChanged event
 * and then calls OnAfterProbeSet, so subclasses refresh their readouts whenever the probe changes.
 * Most virtual members here are empty, return null, or just delegate to _probe, and subclasses
 * override them. The panel expects its parent to be a ProbeList and its probe to be set before
 * painting, rendering or serializing.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;
using ZennoRia.Properties;
using MiraRa;
using System.Drawing.Drawing2D;

namespace ZennoRia.UTObjects.Base
{
    public class ProbePanel : Popover
    {

        /// <summary>
        /// Probe behind the panel. Subclasses read it directly, and the methods that dereference it
        /// without a check assume Probe was assigned first.
        /// </summary>
        protected internal ProbeBase _probe;

        /// <summary>
        /// Icon drawn at the left of the header. Its width also decides where the probe name
        /// starts.
        /// </summary>
        internal Bitmap Glyph = Resources.ProbeTypeUT;

        public ProbePanel()
        {
            // Double buffering with all painting in WM_PAINT avoids flicker from the custom
            // OnPaint. ResizeRedraw repaints the whole rounded outline on each resize.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        [System.ComponentModel.Browsable(false)]
        public ProbeBase Probe { get { return _probe; } set { _probe = value; if (_probe != null) _probe.ValueChanged += UpdateReadouts; OnAfterProbeSet(); } }

        /// <summary>
        /// Invoked after the probe has been set.
        /// </summary>
        protected virtual void OnAfterProbeSet()
        {
        }

        public void ShowProbeProperties()
        {
            // The popover is closed first so it does not stay open over the properties view.
            ClosePopover();
            // Left and Bottom are in the parent's coordinates, so the parent converts them; the
            // properties view opens at the screen point under the panel's bottom-left corner.
            Probe.ShowProbeProperties(Parent.PointToScreen(new Point(Left, Bottom)));
        }

        public virtual ProbePanel Clone()
        {
            return null;
        }

        public virtual esgLine TransducerBaseLine()
        {
            return null;
        }

        public virtual void RenderSideView(esgLayer Layer)
        {
            _probe.RenderSideView(Layer, false);
        }

        public virtual void RenderTopView(esgLayer Layer)
        {
            _probe.RenderTopView(Layer);
        }

        public virtual void AddBeamsetsToDrawing(esgLayer Layer)
        {

        }

        public virtual void CloseParameterForms()
        {

        }

        public void RequestRender()
        {
            // Marks the document as modified and asks the controller for a redraw, then recomputes
            // the beams before the calculated properties.
            Document.Changed = true;
            Controller.RequestRender();
            _probe.UpdateCalculatedBeams();
            _probe.UpdateCalculatedProperties();
        }

        public virtual void UpdateToolbar()
        {

        }

        public virtual void UpdateReadouts()
        {
        }

        public virtual void UpdatePropertyBounds()
        {
            _probe.UpdatePropertyBounds();
        }

        public virtual void UpdateCalculatedProperties()
        {
            _probe.UpdateCalculatedProperties();
        }

        public virtual void UpdateCalculatedBeams()
        {
            _probe.UpdateCalculatedBeams();
        }

        public virtual void DoLayout()
        {

        }

        /// <summary>
        /// The parent must be a ProbeList; any other parent makes this cast throw.
        /// </summary>
        public void LayoutProbeBoxes()
        {
            ((ProbeList)Parent).LayoutProbeBoxes();
        }

        public virtual XmlElement BuildXMLNode(XmlDocument doc)
        {
            return _probe.BuildXMLNode(doc);
        }

        public virtual void ParseXMLNode(XmlElement node)
        {
            _probe.ParseXMLNode(node);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            try
            {
                // Border path with corner radius 3, kept one pixel inside Width and Height so the
                // right and bottom edges of the stroke stay visible.
                using (System.Drawing.Drawing2D.GraphicsPath path = GraphicsExtenders.GetRoundedRect(new Rectangle(0, 0, Width - 1, Height - 1), 3))
                {
                    // First, paint the background
                    e.Graphics.FillPath(new SolidBrush(BackColor), path);

                    // Set clip region
                    e.Graphics.SetClip(path);

                    // Paint Header
                    Rectangle rH = RectHeader();
                    // An angle of 90 makes the gradient run downward, from fully transparent gray
                    // at the top of the 22-pixel header to alpha 70 at its bottom.
                    using (System.Drawing.Drawing2D.LinearGradientBrush brush = new LinearGradientBrush(rH, Color.FromArgb(0, Color.Gray), Color.FromArgb(70, Color.Gray), 90f))
                    {
                        e.Graphics.FillRectangle(brush, rH);
                    }
                    // Reset clip region
                    e.Graphics.ResetClip();

                    // Draw the border
                    if (Probe.IsSelected) e.Graphics.DrawPath(new Pen(Color.DarkOrange, 3), path);
                    else e.Graphics.DrawPath(Pens.Black, path);
                }
                // Paint the header
                PaintHeader(e.Graphics);
            }
            catch
            {
                // If the graphics dies, it probably doesn't matter
            }
        }

        protected Rectangle RectHeader()
        {
            // Header strip across the full width and 22 pixels high at the top, used to clip the
            // gradient fill.
            return new Rectangle(0, 0, Width, 22);
        }

        /// <summary>
        /// The offsets shift the glyph and the name together.
        /// </summary>
        internal void PaintHeader(Graphics g, int OffsetX = 0, int OffsetY = 0)
        {
            // With no probe there is no name to draw, so the header is left empty.
            if (_probe == null) return;
            g.DrawImage(Glyph, 3 + OffsetX, 3 + OffsetY);

            // The name starts 4 pixels past the glyph width: a glyph 16 wide drawn at x 3 ends at
            // 18, and the name starts at x 20.
            g.DrawString(_probe.Name, new Font(Font, FontStyle.Bold), new SolidBrush(ForeColor), Glyph.Width + 4 + OffsetX, 4 + OffsetY);
        }

        public virtual void UpdateReadoutUnits()
        {
            // Only direct children are visited, so SpinSliders inside nested containers are not
            // updated.
            foreach (Control c in Controls)
            {
                if (c is SpinSlider)
                {
                    (c as SpinSlider).UpdateUnitState();
                    (c as SpinSlider).Invalidate();
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(254, 47);
            this.MinimumSize = new System.Drawing.Size(254, 47);
            this.Name = "ProbePanel";
            this.PopupDelay = 200;
            this.Size = new System.Drawing.Size(254, 47);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
