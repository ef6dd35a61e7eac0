/*
 * Draws a flat sketch of one single beamset's geometry on a CAD surface inside a form with a
 * toolbar. The constructor only stores the beamset and builds the controls. Recalc reads the wedge
 * and transducer from that beamset, then adds four objects to the current layer: a wedge line, an
 * aperture line, a beam-center marker and a ray. Finally it zooms the view to fit them.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.PA;
using MiraRa;

namespace ZennoRia.UTObjects.PhasedArray
{
    /// <summary>
    /// Test view of one single-beam beamset's wedge, aperture and beam. Nothing is drawn until
    /// Recalc is called.
    /// </summary>
    public class frmLAWTest : Form
    {
        /// <summary>
        /// Read again on every Recalc, so later changes to the beamset appear on the next call.
        /// </summary>
        private PABeamsetSingle _beamset;
        private CADSurface drawing;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
        private ToolStripButton cmdRefresh;
        private System.ComponentModel.IContainer components = null;

        public frmLAWTest(PABeamsetSingle beamset)
        {
            this._beamset = beamset;
            this.InitializeComponent();
        }

        public void Recalc()
        {
            // Cleared first so that repeated calls redraw instead of stacking geometry.
            this.drawing.Clear();
            // These casts throw unless the beamset returns a PAWedge and a PATransducer.
            PAWedge wedge = (PAWedge) this._beamset.GetWedge();
            PATransducer transducer = (PATransducer) this._beamset.GetTransducer();
            esgPoint origin = new esgPoint(0.0, 0.0, PointTypes.Normal);
            // The wedge line starts at the origin and runs wedge.Length at 180 degrees.
            esgLine geometry = new esgLine(origin, origin.Project((double) wedge.Length, 180.0, PointTypes.Normal), GeometryCategories.All);
            this.drawing.Layers.CurrentLayer.Add(geometry);
            // The aperture starts offset from the origin by -X and Z, and runs TotalAperture long
            // at the wedge angle.
            esgPoint point2 = origin.Offset((double) -wedge.X, (double) wedge.Z);
            esgLine gobj = new esgLine(point2, point2.Project((double) transducer.TotalAperture, (double) wedge.Angle, PointTypes.Normal), GeometryCategories.All);
            this.drawing.Layers.CurrentLayer.Add(gobj);
            // The marker sits at BeamCenter along the aperture line.
            esgPoint point3 = new esgPoint(gobj.PointAlongLine((double) this._beamset.BeamCenter));
            esgMarker marker = new esgMarker(point3, 1f, false, MarkerDrawStyles.Cross);
            this.drawing.Layers.CurrentLayer.Add(marker);
            // A fixed 50-unit ray, turned from the aperture normal by the alpha angle: a 36 degree
            // wedge with alpha 0 gives -54 degrees.
            esgLine line2 = new esgLine(point3, point3.Project(50.0, ((wedge.Angle - 90f) + this._beamset.AlphaAngle(this._beamset.RefractedAngle)), PointTypes.Normal), GeometryCategories.All);
            this.drawing.Layers.CurrentLayer.Add(line2);
            // The zoom fit comes after all four objects are added, so the view includes each of
            // them.
            this.drawing.ZoomFit(FitAlignment.Center);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The graphic built here becomes the surface's default properties for new geometry.
        /// </summary>
        private void InitializeComponent()
        {
            esgGraphic graphic = new esgGraphic();
            this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.drawing = new CADSurface();
            this.cmdRefresh = new ToolStripButton();
            this.toolbar.SuspendLayout();
            base.SuspendLayout();
            this.toolbar.AutoSize = false;
            this.toolbar.ClickThrough = true;
            this.toolbar.Font = new Font("Calibri", 10f);
            this.toolbar.GripMargin = new Padding(0, 0, 2, 0);
            this.toolbar.GripStyle = ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new ToolStripItem[] { this.cmdRefresh });
            this.toolbar.Location = new Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Glass;
            this.toolbar.OverrideBackground = false;
            this.toolbar.Padding = new Padding(3, 3, 3, 2);
            this.toolbar.ShowButtonAlways = false;
            this.toolbar.ShowDropButtonAlways = false;
            this.toolbar.Size = new Size(0x3f7, 30);
            this.toolbar.SuppressHighlighting = false;
            this.toolbar.TabIndex = 1;
            this.toolbar.Text = "plasticToolStrip1";
            this.drawing.AutoValidate = AutoValidate.Disable;
            this.drawing.BackColor = Color.White;
            this.drawing.CrosshairStyle = CrosshairStyles.Simple;
            this.drawing.Cursor = Cursors.SizeAll;
            graphic.AbsorbRay = false;
            graphic.Category = GeometryCategories.All;
            graphic.Color = Color.Black;
            graphic.Density = 0f;
            graphic.ExtrudeDepth = 0.0;
            graphic.ExtrudeFrom = ExtrudeFromModes.Normal;
            graphic.ExtrudeZ = 0.0;
            graphic.FillStyle = null;
            graphic.Hide3D = false;
            graphic.Hilighted = false;
            graphic.LineColor = Color.Black;
            graphic.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            graphic.LineEndCap = System.Drawing.Drawing2D.LineCap.Flat;
            graphic.LineStartCap = System.Drawing.Drawing2D.LineCap.Flat;
            graphic.LineWidth = 1f;
            graphic.MaterialName = "";
            graphic.Name = "";
            graphic.Reflective = false;
            graphic.Refractive = false;
            graphic.Tag = "";
            graphic.TagObject = null;
            graphic.UUID = "";
            graphic.Velocity = 0f;
            graphic.VelocityLong = 0f;
            graphic.VelocityShear = 0f;
            this.drawing.DefaultGraphicProperties = graphic;
            this.drawing.Dock = DockStyle.Fill;
            this.drawing.DrawBorder = true;
            this.drawing.EditGeometryMenu = true;
            this.drawing.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.drawing.GridColor = Color.LightGray;
            this.drawing.GridX = 1f;
            this.drawing.GridY = 1f;
            this.drawing.LayerLocked = false;
            this.drawing.Location = new Point(0, 0x1e);
            this.drawing.MouseWheelMode = MouseZoomModes.AnchoredDolly;
            this.drawing.Name = "drawing";
            this.drawing.Pad = 20;
            this.drawing.RetainTool = false;
            this.drawing.ScaleMode = ScaleUnits.Inches;
            this.drawing.SelectionBox = false;
            this.drawing.ShowAlignmentMarker = false;
            this.drawing.ShowAnnotations = true;
            this.drawing.ShowAxisLabels = true;
            this.drawing.ShowCLI = false;
            this.drawing.ShowCrossHair = false;
            this.drawing.ShowGeometryInspector = false;
            this.drawing.ShowGrid = false;
            this.drawing.ShowGridAxis = false;
            this.drawing.ShowImages = true;
            this.drawing.ShowNextGenFeatures = false;
            this.drawing.ShowRulerMarkers = true;
            this.drawing.ShowRulers = true;
            this.drawing.ShowToolbar = false;
            this.drawing.ShowViewports = true;
            this.drawing.Size = new Size(0x3f7, 0x1fb);
            this.drawing.SnapAlign = false;
            this.drawing.SnapGrid = true;
            this.drawing.SnapMidPoint = false;
            this.drawing.SnapNearest = false;
            this.drawing.SnapOrtho = false;
            this.drawing.SnapPoint = false;
            this.drawing.TabIndex = 0;
            this.cmdRefresh.Image = Properties.Resources.Refresh;
            this.cmdRefresh.ImageScaling = ToolStripItemImageScaling.None;
            this.cmdRefresh.ImageTransparentColor = Color.Magenta;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new Size(0x47, 0x16);
            this.cmdRefresh.Text = "Refresh";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x3f7, 0x219);
            base.Controls.Add(this.drawing);
            base.Controls.Add(this.toolbar);
            base.Name = "frmLAWTest";
            this.Text = "frmLAWTest";
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
