/*
 * Hosts a CADSurface named Drawing beneath a toolbar and forwards each toolbar click to a single
 * call on that surface: pan, window zoom, zoom by a factor, fit, print preview, export and copying
 * a bitmap to the clipboard. A resize refits the drawing, and Layers exposes the surface's render
 * layers to callers. The constructor localizes the controls only after the designer code has built
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MiraRa;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using ZennoRia.Misc_Forms;


namespace ZennoRia.Misc_Forms
{
	/// <summary>
	/// Window that hosts a CAD drawing surface with view tools.
	/// </summary>
	public class CADWindow : Form
	{
		private PlasticToolStrip toolbar;
		private ToolStripButton cmdFileSave;
		private ToolStripButton cmdFilePrint;
		private ToolStripButton cmdToolZoomOut;
		private ToolStripButton cmdToolZoomIn;
		private ToolStripButton cmdToolWindow;
		private ToolStripButton cmdToolZoomFit;
		private ToolStripButton cmdToolPan;
		/// <summary>
		/// Public so that other code can reach the surface directly. Every handler here and the
		/// resize override assume that InitializeComponent has already created it.
		/// </summary>
		public CADSurface Drawing;
		private ToolStripSplitButton cmdSnapShot;
		private ToolStripMenuItem cmdSnapshotImage;
		private ToolStripMenuItem cmdSnapshotMetafile;
		private SuperTooltip toolTips;
		private IContainer components = null;

		public CADWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


			//-----------------------------------------
			// Localize Interface
			//
			StaticLocalization.LocalizeControls(this,toolTips);
			// The components container owns toolTips, so this must follow InitializeComponent,
			// which creates them.
			StaticLocalization.LocalizeComponents(components);
			//-----------------------------------------
		}


		/// <summary>
		/// Starts the surface's pan tool and does nothing else, so any further interaction is left
		/// to the surface.
		/// </summary>
		private void cmdToolPan_Click(object sender, System.EventArgs e)
		{
			Drawing.StartToolPan();
		}

		private void cmdToolZoomFit_Click(object sender, System.EventArgs e)
		{
			// Centres the fit, but the next resize refits to the middle right, so the view can
			// shift.
			Drawing.ZoomFit(MiraRa.FitAlignment.SurfaceCenter);
		}

		private void cmdToolWindow_Click(object sender, System.EventArgs e)
		{
			Drawing.StartToolWindow();
		}

		/// <summary>
		/// Both zoom buttons pass the same factor of 2f to the surface.
		/// </summary>
		private void cmdToolZoomIn_Click(object sender, System.EventArgs e)
		{
			Drawing.ZoomIn(2f);
		}

		private void cmdToolZoomOut_Click(object sender, System.EventArgs e)
		{
			Drawing.ZoomOut(2f);
		}

		/// <summary>
		/// This is a read-only pass-through with nothing cached, so each read goes through
		/// Drawing.RenderSurface.
		/// </summary>
		public esgLayers Layers 
		{
			get {return Drawing.RenderSurface.Layers;}
		}

		/// <summary>
		/// Passes this form as the argument, so the preview is tied to this window.
		/// </summary>
		private void cmdFilePrint_Click(object sender, System.EventArgs e)
		{
			Drawing.ShowPrintPreview(this);
		}

		private void cmdFileSave_Click(object sender, System.EventArgs e)
		{
			Drawing.GeometryLayers.Export("");
		}

        private void cmdSnapshotImage_Click(object sender, EventArgs e)
        {
            Drawing.CopyBitmapToClipboard();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Runs after base.OnResize so the docked surface already has its new size when the fit
            // is computed. Unlike the fit button, which centres, this aligns to the middle right.
            Drawing.ZoomFit(FitAlignment.SurfaceMiddleRight);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Null only if InitializeComponent did not run. The container owns toolTips, so
				// this releases them, and base.Dispose handles the child controls.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            MiraRa.esgGraphic esgGraphic1 = new MiraRa.esgGraphic();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CADWindow));
            this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.cmdFileSave = new System.Windows.Forms.ToolStripButton();
            this.cmdFilePrint = new System.Windows.Forms.ToolStripButton();
            this.cmdToolZoomOut = new System.Windows.Forms.ToolStripButton();
            this.cmdToolZoomIn = new System.Windows.Forms.ToolStripButton();
            this.cmdToolWindow = new System.Windows.Forms.ToolStripButton();
            this.cmdToolZoomFit = new System.Windows.Forms.ToolStripButton();
            this.cmdToolPan = new System.Windows.Forms.ToolStripButton();
            this.cmdSnapShot = new System.Windows.Forms.ToolStripSplitButton();
            this.cmdSnapshotImage = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdSnapshotMetafile = new System.Windows.Forms.ToolStripMenuItem();
            this.Drawing = new MiraRa.CADSurface();
            this.toolTips = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.AutoSize = false;
            this.toolbar.ClickThrough = true;
            this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdFileSave,
            this.cmdFilePrint,
            this.cmdToolZoomOut,
            this.cmdToolZoomIn,
            this.cmdToolWindow,
            this.cmdToolZoomFit,
            this.cmdToolPan,
            this.cmdSnapShot});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2010;
            this.toolbar.OverrideBackground = false;
            this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolbar.ShowButtonAlways = false;
            this.toolbar.ShowDropButtonAlways = false;
            this.toolbar.ShowItemToolTips = false;
            this.toolbar.Size = new System.Drawing.Size(1028, 30);
            this.toolbar.SuppressHighlighting = false;
            this.toolbar.TabIndex = 1;
            this.toolbar.Text = "plasticToolStrip1";
            this.toolTips.SetToolTipImage(this.toolbar, null);
            // 
            // cmdFileSave
            // 
            this.cmdFileSave.Image = global::ZennoRia.Properties.Resources.FileSave;
            this.cmdFileSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdFileSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdFileSave.Name = "cmdFileSave";
            this.cmdFileSave.Size = new System.Drawing.Size(92, 22);
            this.cmdFileSave.Text = "$1097 Save";
            this.toolTips.SetToolTipImage(this.cmdFileSave, null);
            this.cmdFileSave.Click += new System.EventHandler(this.cmdFileSave_Click);
            // 
            // cmdFilePrint
            // 
            this.cmdFilePrint.Image = global::ZennoRia.Properties.Resources.Print;
            this.cmdFilePrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdFilePrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdFilePrint.Name = "cmdFilePrint";
            this.cmdFilePrint.Size = new System.Drawing.Size(93, 22);
            this.cmdFilePrint.Text = "$1063 Print";
            this.toolTips.SetToolTipImage(this.cmdFilePrint, null);
            this.cmdFilePrint.Click += new System.EventHandler(this.cmdFilePrint_Click);
            // 
            // cmdToolZoomOut
            // 
            this.cmdToolZoomOut.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdToolZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdToolZoomOut.Image = global::ZennoRia.Properties.Resources.ZoomOut;
            this.cmdToolZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdToolZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdToolZoomOut.Name = "cmdToolZoomOut";
            this.cmdToolZoomOut.Size = new System.Drawing.Size(23, 22);
            this.cmdToolZoomOut.Text = "cmdToolZoomOut";
            this.toolTips.SetToolTip(this.cmdToolZoomOut, "$1049 Zoom Out (Mouse Scroll Wheel)");
            this.toolTips.SetToolTipImage(this.cmdToolZoomOut, null);
            this.cmdToolZoomOut.Click += new System.EventHandler(this.cmdToolZoomOut_Click);
            // 
            // cmdToolZoomIn
            // 
            this.cmdToolZoomIn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdToolZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdToolZoomIn.Image = global::ZennoRia.Properties.Resources.ZoomIn;
            this.cmdToolZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdToolZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdToolZoomIn.Name = "cmdToolZoomIn";
            this.cmdToolZoomIn.Size = new System.Drawing.Size(23, 22);
            this.cmdToolZoomIn.Text = "cmdToolZoomIn";
            this.toolTips.SetToolTip(this.cmdToolZoomIn, "$1048 Zoom In (Mouse Scroll Wheel)");
            this.toolTips.SetToolTipImage(this.cmdToolZoomIn, null);
            this.cmdToolZoomIn.Click += new System.EventHandler(this.cmdToolZoomIn_Click);
            // 
            // cmdToolWindow
            // 
            this.cmdToolWindow.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdToolWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdToolWindow.Image = global::ZennoRia.Properties.Resources.ZoomWindow;
            this.cmdToolWindow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdToolWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdToolWindow.Name = "cmdToolWindow";
            this.cmdToolWindow.Size = new System.Drawing.Size(23, 22);
            this.cmdToolWindow.Text = "toolStripButton12";
            this.toolTips.SetToolTip(this.cmdToolWindow, "$1156 Zoom Window");
            this.toolTips.SetToolTipImage(this.cmdToolWindow, null);
            this.cmdToolWindow.Click += new System.EventHandler(this.cmdToolWindow_Click);
            // 
            // cmdToolZoomFit
            // 
            this.cmdToolZoomFit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdToolZoomFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdToolZoomFit.Image = global::ZennoRia.Properties.Resources.ZoomFit;
            this.cmdToolZoomFit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdToolZoomFit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdToolZoomFit.Name = "cmdToolZoomFit";
            this.cmdToolZoomFit.Size = new System.Drawing.Size(23, 22);
            this.cmdToolZoomFit.Text = "cmdToolZoomFit";
            this.toolTips.SetToolTip(this.cmdToolZoomFit, "$1047 Zoom Fit the drawing in the view port");
            this.toolTips.SetToolTipImage(this.cmdToolZoomFit, null);
            this.cmdToolZoomFit.Click += new System.EventHandler(this.cmdToolZoomFit_Click);
            // 
            // cmdToolPan
            // 
            this.cmdToolPan.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdToolPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdToolPan.Image = global::ZennoRia.Properties.Resources.ToolPan;
            this.cmdToolPan.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdToolPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdToolPan.Name = "cmdToolPan";
            this.cmdToolPan.Size = new System.Drawing.Size(23, 22);
            this.cmdToolPan.Text = "toolStripButton10";
            this.toolTips.SetToolTip(this.cmdToolPan, "$1155 Pan Drawing");
            this.toolTips.SetToolTipImage(this.cmdToolPan, null);
            this.cmdToolPan.Click += new System.EventHandler(this.cmdToolPan_Click);
            // 
            // cmdSnapShot
            // 
            this.cmdSnapShot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSnapShot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSnapshotImage,
            this.cmdSnapshotMetafile});
            this.cmdSnapShot.Image = global::ZennoRia.Properties.Resources.SnapShot;
            this.cmdSnapShot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSnapShot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSnapShot.Name = "cmdSnapShot";
            this.cmdSnapShot.Size = new System.Drawing.Size(32, 22);
            this.cmdSnapShot.Text = "toolStripSplitButton1";
            this.toolTips.SetToolTip(this.cmdSnapShot, "$1691 Snapshot");
            this.toolTips.SetToolTipImage(this.cmdSnapShot, null);
            // 
            // cmdSnapshotImage
            // 
            this.cmdSnapshotImage.Image = global::ZennoRia.Properties.Resources.CopyDrawingImage;
            this.cmdSnapshotImage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSnapshotImage.Name = "cmdSnapshotImage";
            this.cmdSnapshotImage.Size = new System.Drawing.Size(192, 22);
            this.cmdSnapshotImage.Text = "$1410 Copy Image";
            this.toolTips.SetToolTipImage(this.cmdSnapshotImage, null);
            this.cmdSnapshotImage.Click += new System.EventHandler(this.cmdSnapshotImage_Click);
            // 
            // cmdSnapshotMetafile
            // 
            this.cmdSnapshotMetafile.Image = global::ZennoRia.Properties.Resources.CopyDrawingMetafile;
            this.cmdSnapshotMetafile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdSnapshotMetafile.Name = "cmdSnapshotMetafile";
            this.cmdSnapshotMetafile.Size = new System.Drawing.Size(192, 22);
            this.cmdSnapshotMetafile.Text = "$1411 Copy Metafile";
            this.toolTips.SetToolTipImage(this.cmdSnapshotMetafile, null);
            // 
            // Drawing
            // 
            this.Drawing.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Drawing.BackColor = System.Drawing.Color.White;
            this.Drawing.CrosshairStyle = MiraRa.CrosshairStyles.Inherit;
            this.Drawing.Cursor = System.Windows.Forms.Cursors.SizeAll;
            esgGraphic1.Category = MiraRa.GeometryCategories.None;
            esgGraphic1.Color = System.Drawing.Color.Black;
            esgGraphic1.Density = 0F;
            esgGraphic1.ExtrudeDepth = ((double)(0));
            esgGraphic1.ExtrudeFrom = MiraRa.ExtrudeFromModes.AsLine;
            esgGraphic1.ExtrudeZ = ((double)(0));
            esgGraphic1.FillStyle = null;
            esgGraphic1.Hide3D = false;
            esgGraphic1.Hilighted = false;
            esgGraphic1.LineColor = System.Drawing.Color.Black;
            esgGraphic1.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            esgGraphic1.LineEndCap = System.Drawing.Drawing2D.LineCap.Flat;
            esgGraphic1.LineStartCap = System.Drawing.Drawing2D.LineCap.Flat;
            esgGraphic1.LineWidth = 1F;
            esgGraphic1.MaterialName = "";
            esgGraphic1.Name = "";
            esgGraphic1.Reflective = false;
            esgGraphic1.Refractive = false;
            esgGraphic1.Tag = "";
            esgGraphic1.TagObject = null;
            esgGraphic1.UUID = "";
            esgGraphic1.Velocity = 0F;
            esgGraphic1.VelocityLong = 0F;
            esgGraphic1.VelocityShear = 0F;
            this.Drawing.DefaultGraphicProperties = esgGraphic1;
            this.Drawing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Drawing.DrawBorder = true;
            this.Drawing.EditGeometryMenu = true;
            this.Drawing.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Drawing.GridColor = System.Drawing.Color.LightGray;
            this.Drawing.GridX = 1F;
            this.Drawing.GridY = 1F;
            this.Drawing.LayerLocked = false;
            this.Drawing.Location = new System.Drawing.Point(0, 30);
            this.Drawing.MouseWheelMode = MiraRa.MouseZoomModes.Pan;
            this.Drawing.Name = "Drawing";
            this.Drawing.Pad = 20;
            this.Drawing.RetainTool = false;
            this.Drawing.ScaleMode = MiraRa.ScaleUnits.Inch;
            this.Drawing.SelectionBox = false;
            this.Drawing.ShowAlignmentMarker = false;
            this.Drawing.ShowAnnotations = true;
            this.Drawing.ShowAxisLabels = true;
            this.Drawing.ShowCLI = false;
            this.Drawing.ShowCrossHair = false;
            this.Drawing.ShowGeometryInspector = false;
            this.Drawing.ShowGrid = false;
            this.Drawing.ShowGridAxis = false;
            this.Drawing.ShowImages = true;
            this.Drawing.ShowNextGenFeatures = false;
            this.Drawing.ShowRulerMarkers = true;
            this.Drawing.ShowRulers = true;
            this.Drawing.ShowToolbar = true;
            this.Drawing.ShowViewports = true;
            this.Drawing.Size = new System.Drawing.Size(1028, 560);
            this.Drawing.SnapAlign = false;
            this.Drawing.SnapGrid = true;
            this.Drawing.SnapMidPoint = false;
            this.Drawing.SnapNearest = false;
            this.Drawing.SnapOrtho = false;
            this.Drawing.SnapPoint = false;
            this.Drawing.TabIndex = 0;
            this.toolTips.SetToolTipImage(this.Drawing, null);
            // 
            // toolTips
            // 
            this.toolTips.InitialDelay = 1500;
            this.toolTips.ShowDelay = 10000;
            // 
            // CADWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 590);
            this.Controls.Add(this.Drawing);
            this.Controls.Add(this.toolbar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CADWindow";
            this.ShowInTaskbar = false;
            this.Text = "Drawing";
            this.toolTips.SetToolTipImage(this, null);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
