/*
 * Shows a colour palette bitmap with an alpha slider above it and a None label below, and reports
 * what the user points at to its owner through the IColorPicker held in _Parent. Hovering the
 * palette or the label writes PreviewColor and calls ColorPreview, and leaving the palette calls
 * ColorReset. A click calls ColorChanged and then closes the Popup that hosts the control. Moving
 * the slider rewrites only the alpha of PreviewColor and calls AlphaChanged at once. The handlers
 * cast Parent to Popup when closing, so the control must be shown inside one.
 */
namespace SYTAREX.UI.Style
{
    using global::SYTAREX.UI.Popups;
    using global::SYTAREX.UI.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ToolboxBitmap("P:\\SYTAREX\\Library\\UI\\Style\\Resources\\Toolbar\\ToolBoxColorPalette.png")]
    public class sytarexColorPickerPalette : UserControl
    {
        /// <summary>
        /// StyleColor sets this to null before it disposes the palette.
        /// </summary>
        internal IColorPicker _Parent;
        private bool _blnShowAlpha;
        private bool _blnShowNone;
        /// <summary>
        /// The owner reads this in each callback; it holds the slider's alpha with the last hovered
        /// colour, or Empty after hovering the None label.
        /// </summary>
        public Color PreviewColor;
        public Color SelectedColor;
        private PictureBox picPalette;
        /// <summary>
        /// Internal so the owner can set Value before showing the popup; the range is 0 to 255.
        /// </summary>
        internal StyleLevelSlider Alpha;
        private ToolTip toolTips;
        private Label lblNone;

        /// <summary>
        /// The W entry point takes a UTF-16 path, which CharSet.Unicode supplies.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LoadCursorFromFileW", CharSet = CharSet.Unicode)]
        public static extern IntPtr LoadCursorFromFile(string fileName);

        private IContainer components = null;

        /// <summary>
        /// In InitializeComponent the slider's Change handler is attached after its Value is set,
        /// so construction does not call back into _Parent.
        /// </summary>
        public sytarexColorPickerPalette(IColorPicker Parent)
        {
            this._Parent = Parent;
            this.InitializeComponent();
        }

        public bool ShowAlpha
        {
            get
            {
                return this._blnShowAlpha;
            }
            set
            {
                this._blnShowAlpha = value;
                this.Alpha.Visible = this._blnShowAlpha;
                if (this._blnShowAlpha)
                {
                    // The slider takes the top strip, so the palette moves down by the slider's
                    // height while the slider is shown.
                    this.picPalette.Top = this.Alpha.Height;
                }
                else
                {
                    this.picPalette.Top = 0;
                }
                // The gradient is redrawn in the current preview colour whenever the slider is
                // shown or hidden.
                this.UpdateAlphaSlider(this.PreviewColor);
            }
        }

        public bool ShowNone
        {
            get
            {
                return this._blnShowNone;
            }
            set
            {
                this._blnShowNone = value;
                // Only visibility changes here; the owner sets the height that makes room for the
                // label.
                this.lblNone.Visible = value;
            }
        }

        /// <summary>
        /// Expects the manifest resource name of a resource in this assembly; the whole stream is
        /// read with one Read call into a buffer of its full length.
        /// </summary>
        public static Cursor CreateCursorFromFile(string cursorResourceName)
        {
            Stream embeddedResourceStream = GetEmbeddedResourceStream(cursorResourceName);
            byte[] buffer = new byte[embeddedResourceStream.Length];
            embeddedResourceStream.Read(buffer, 0, buffer.Length);
            embeddedResourceStream.Close();
            // LoadCursorFromFile needs a path, so the resource bytes are written to a random file
            // name in the current directory. The file is deleted once the Cursor holds the handle.
            string path = Path.GetRandomFileName();
            FileInfo info = new FileInfo(path);
            FileStream stream2 = info.Create();
            stream2.Write(buffer, 0, buffer.Length);
            stream2.Close();
            Cursor cursor;
            try
            {
                cursor = new Cursor(LoadCursorFromFile(path));
            }
            catch (Exception)
            {
                // Without user32 (Mono) the cursor is read from the bytes instead.
                cursor = new Cursor(new MemoryStream(buffer));
            }
            // The temporary file is deleted on both paths, after the cursor has been created.
            info.Delete();
            return cursor;
        }

        private static Stream GetEmbeddedResourceStream(string resourceName)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
        }

        private void Alpha_Change(object sender, EventArgs e)
        {
            // The slider value is inverted: 0 is opaque and 255 is fully transparent. A value of
            // 55 gives A = 200.
            this.PreviewColor = Color.FromArgb(0xff - ((int)this.Alpha.Value), this.PreviewColor);
            // The owner commits the alpha at once, so moving the slider changes the colour even if
            // the popup then closes without a click.
            this._Parent.AlphaChanged();
        }

        private void picPalette_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // GetPixel throws for points outside the bitmap. The empty catch drops such moves
                // and keeps the last preview.
                Color color = ((Bitmap)this.picPalette.Image).GetPixel(e.X, e.Y);
                // The sampled pixel supplies the RGB and the slider supplies the alpha, so
                // hovering keeps the chosen transparency.
                this.PreviewColor = Color.FromArgb(0xff - ((int)this.Alpha.Value), color);
                this._Parent.ColorPreview();
                // The slider gradient follows the hovered colour, drawn from its opaque RGB.
                this.UpdateAlphaSlider(color);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws into the slider's own GradientImage and then invalidates the slider; any exception
        /// is swallowed.
        /// </summary>
        private void UpdateAlphaSlider(Color PreviewColor)
        {
            try
            {
                Graphics graphics = Graphics.FromImage(this.Alpha.GradientImage);
                // The 152 x 8 gradient runs from the opaque colour on the left to fully
                // transparent on the right, over the transparency pattern, matching the inverted
                // slider.
                Rectangle rect = new Rectangle(0, 0, 0x98, 8);
                // Only the RGB of the parameter matters, because its alpha is replaced at both
                // ends of the gradient.
                Color color = Color.FromArgb(0xff, PreviewColor);
                Color color2 = Color.FromArgb(0, PreviewColor);
                using (TextureBrush brush = new TextureBrush(Resources.TransPat))
                {
                    graphics.FillRectangle(brush, rect);
                    Brush brush2 = new LinearGradientBrush(rect, color, color2, LinearGradientMode.Horizontal);
                    graphics.FillRectangle(brush2, rect);
                }

                this.Alpha.Invalidate();
                graphics.Dispose();
            }
            catch
            {
            }
        }

        private void picPalette_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the palette drops the hover preview, and the owner repaints with its
            // committed colour.
            this._Parent.ColorReset();
        }

        private void picPalette_Click(object sender, EventArgs e)
        {
            // ColorChanged must run before Close, because the parent's Closed handler restores its
            // colour from the value ColorChanged stores.
            this._Parent.ColorChanged();
            ((Popup)this.Parent).Close();
        }

        private void lblNone_MouseEnter(object sender, EventArgs e)
        {
            // Lavender marks the label as hovered, and White restores the palette background.
            this.lblNone.BackColor = Color.Lavender;
        }

        private void lblNone_MouseLeave(object sender, EventArgs e)
        {
            this.lblNone.BackColor = Color.White;
        }

        private void lblNone_Click(object sender, EventArgs e)
        {
            this.SelectedColor = Color.Empty;
            this.Alpha.Value = 0f;
            // The parent reads PreviewColor, which hovering this label has set to Empty.
            this._Parent.ColorChanged();
            ((Popup)this.Parent).Close();
        }

        /// <summary>
        /// Every move over the label sets the preview to Empty, which the owner paints as crossed
        /// lines.
        /// </summary>
        private void lblNone_MouseMove(object sender, MouseEventArgs e)
        {
            this.PreviewColor = Color.Empty;
            this._Parent.ColorPreview();
        }

        /// <summary>
        /// This closes without ColorChanged; any alpha change was already committed by
        /// AlphaChanged.
        /// </summary>
        private void Alpha_DoubleClick(object sender, EventArgs e)
        {
            ((Popup)this.Parent).Close();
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
        /// The palette starts at y = 15, the slider height, and the None label is anchored to the
        /// bottom. When the owner fixes the height at 103 + 15 + 13 = 131, the label therefore
        /// moves up with the bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::SYTAREX.UI.Style.sytarexColorPickerPalette));
            this.picPalette = new System.Windows.Forms.PictureBox();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.lblNone = new System.Windows.Forms.Label();
            this.Alpha = new global::SYTAREX.UI.Style.StyleLevelSlider();
            ((System.ComponentModel.ISupportInitialize)(this.picPalette)).BeginInit();
            this.SuspendLayout();
            // 
            // picPalette
            // 
            this.picPalette.BackColor = System.Drawing.Color.Red;
            this.picPalette.Image = global::SYTAREX.UI.Properties.Resources.ColorPickerPalette;
            this.picPalette.Location = new System.Drawing.Point(0, 15);
            this.picPalette.Name = "picPalette";
            this.picPalette.Size = new System.Drawing.Size(238, 101);
            this.picPalette.TabIndex = 1;
            this.picPalette.TabStop = false;
            this.picPalette.Click += new System.EventHandler(this.picPalette_Click);
            this.picPalette.MouseLeave += new System.EventHandler(this.picPalette_MouseLeave);
            this.picPalette.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picPalette_MouseMove);
            // 
            // lblNone
            // 
            this.lblNone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNone.Location = new System.Drawing.Point(0, 136);
            this.lblNone.Name = "lblNone";
            this.lblNone.Size = new System.Drawing.Size(238, 13);
            this.lblNone.TabIndex = 2;
            this.lblNone.Text = "None";
            this.lblNone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNone.Click += new System.EventHandler(this.lblNone_Click);
            this.lblNone.MouseEnter += new System.EventHandler(this.lblNone_MouseEnter);
            this.lblNone.MouseLeave += new System.EventHandler(this.lblNone_MouseLeave);
            this.lblNone.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblNone_MouseMove);
            // 
            // Alpha
            // 
            this.Alpha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Alpha.BackColor = System.Drawing.Color.Transparent;
            this.Alpha.GradientImage = ((System.Drawing.Bitmap)(resources.GetObject("Alpha.GradientImage")));
            this.Alpha.Location = new System.Drawing.Point(1, 0);
            this.Alpha.Max = 255F;
            this.Alpha.MaximumSize = new System.Drawing.Size(500, 15);
            this.Alpha.Min = 0F;
            this.Alpha.MinimumSize = new System.Drawing.Size(25, 15);
            this.Alpha.Name = "Alpha";
            this.Alpha.Size = new System.Drawing.Size(234, 15);
            this.Alpha.TabIndex = 0;
            this.toolTips.SetToolTip(this.Alpha, "Alpha (transparency of color)");
            this.Alpha.Value = 0F;
            this.Alpha.Change += new System.EventHandler(this.Alpha_Change);
            this.Alpha.DoubleClick += new System.EventHandler(this.Alpha_DoubleClick);
            // 
            // sytarexColorPickerPalette
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblNone);
            this.Controls.Add(this.picPalette);
            this.Controls.Add(this.Alpha);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "sytarexColorPickerPalette";
            this.Size = new System.Drawing.Size(238, 151);
            ((System.ComponentModel.ISupportInitialize)(this.picPalette)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
