/*
 * Shows one image in a panel beneath a toolbar and lets the user load, paste, drop, copy, cut,
 * export, zoom and pan it. All of it works on the shared _Image object: its Width and Height hold
 * the zoomed size, and its Left and Top hold the position inside Preview. Every loading path runs
 * the picture through AutoReizeImage and then ZoomFit. Every zoom or pan step ends with
 * ValidatePosition, directly or through CenterImage, and then a repaint in which Preview_Paint
 * draws _Image scaled into the panel. _blnIsFit records whether the last zoom was a fit, so that
 * Preview_Resize can refit.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc
{
    [ToolboxBitmap(@"P:\SYTAREX\Library\UI\Misc\ImageBox\ImageBox.toolbox.png")]
    public partial class ImageBox : UserControl
    {
 
         #region member variable declarations
        /// <summary>
        /// Set to true by the user-facing load paths: LoadImage, paste, open, and drag-drop.
        /// LoadFile, Clear, cut and delete leave it unchanged. Protected, so derived controls can
        /// read it.
        /// </summary>
        protected bool _blnDataChanged = false;
        private bool _blnIsFit = false;
        private Point _ptMouseDown;
        protected CompressedImage _Image = new CompressedImage();
        private bool _blnAutoResizeImage = true;
        #endregion



        #region public methods
        /// <summary>
        /// The designer already gives the toolbar the Office2010 style; this gives the context menu
        /// its own renderer in the same style so both look alike.
        /// </summary>
        public ImageBox()
        {
            InitializeComponent();

            SYTAREX.UI.Plastic.PlasticToolStripRenderer r = new SYTAREX.UI.Plastic.PlasticToolStripRenderer(); 
            r.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2010;
            this.menuPopup.Renderer = r;

           }

        /// <summary>
        /// Swaps in a fresh object instead of clearing fields, so any caller still holding the old
        /// TheImage reference keeps the old picture.
        /// </summary>
        public void Clear()
        {
            _Image = new CompressedImage();
            this.Preview.Invalidate();
        }

        /// <summary>
        /// Doubles both dimensions, for example 234x150 becomes 468x300. A dimension already at 0
        /// stays 0 until ZoomFit or Zoom1to1 resets it.
        /// </summary>
        public void ZoomIn()
        {
            _blnIsFit = false;
            _Image.Width = (int)(_Image.Width * 2f);
            _Image.Height = (int)(_Image.Height * 2f);
            CenterImage();
            ValidatePosition();
            this.Preview.Invalidate();
        }

        public void ZoomOut()
        {
            _blnIsFit = false;
            // The cast truncates: 117 * 0.5 = 58.5 becomes 58, so repeated halving can reach 0.
            _Image.Width = (int)(_Image.Width * 0.5f);
            _Image.Height = (int)(_Image.Height * 0.5f);
            CenterImage();
            ValidatePosition();
            this.Preview.Invalidate();
        }

        public void ZoomFit()
        {
            // Set before the null check, so an empty control still refits once an image arrives
            // and the panel is resized.
            _blnIsFit = true;
            if (_Image.Image == null) return;
            // Scales by width first and falls back to height if that is too tall. In a 468x300
            // panel, 1000x500 gives ratio 0.468 and 468x234. For 400x800, ratio 1.17 would make it
            // 936 tall, so the ratio becomes 300/800 = 0.375, giving 150x300.
            float fltRatio = (float)this.Preview.ClientRectangle.Width / (float)_Image.Image.Width;
            if (_Image.Image.Height * fltRatio> this.Preview.ClientRectangle.Height) fltRatio = (float)this.Preview.ClientRectangle.Height / (float)_Image.Image.Height;
          
            _Image.Width = (int)(_Image.Image.Width * fltRatio);
            _Image.Height = (int)(_Image.Image.Height * fltRatio);

            CenterImage();
    
            this.Preview.Invalidate();
        }
        public void Zoom1to1()
        {
            _blnIsFit = false;
            // ImageRectangle is the source rectangle Preview_Paint draws from in pixels, so
            // copying its size shows the image unscaled.
            _Image.Width = _Image.ImageRectangle.Width;
            _Image.Height = _Image.ImageRectangle.Height;
            ValidatePosition();
            CenterImage();
            this.Preview.Invalidate();
        }

        /// <summary>
        /// Centers only along an axis where the image is smaller than the panel. For example, 234
        /// wide in 468 gives Left = 234 - 117 = 117. A larger axis keeps its pan offset for
        /// ValidatePosition to clamp.
        /// </summary>
        private void CenterImage()
        {
          if(_Image.Width<Preview.ClientRectangle.Width)  _Image.Left = Preview.ClientRectangle.Width / 2 - _Image.Width / 2;
          if (_Image.Height < Preview.ClientRectangle.Height) _Image.Top = Preview.ClientRectangle.Height / 2 - _Image.Height / 2;
            ValidatePosition();
        }

        /// <summary>
        /// When the image is larger than the panel, it may be panned but never leaves a gap: at 936
        /// wide in 468, Left stays between -468 and 1. When it is smaller, it is kept fully inside
        /// the panel.
        /// </summary>
        private void ValidatePosition()
        {
            if (_Image.Width > Preview.ClientRectangle.Width)
            {
                if (_Image.Right < Preview.ClientRectangle.Right - 1) _Image.Left = Preview.ClientRectangle.Right - _Image.Width;
                if (_Image.Left > 1) _Image.Left = 1;
            }
            else
            {
                if (_Image.Right > Preview.ClientRectangle.Width) _Image.Right = Preview.ClientRectangle.Width;
                if (_Image.Left < 0) _Image.Left = 0;
            }
            if (_Image.Height > Preview.ClientRectangle.Height)
            {
                if (_Image.Bottom < this.Preview.ClientRectangle.Height) _Image.Top = Preview.ClientRectangle.Height - _Image.Height;
                if (_Image.Top > 1) _Image.Top = 1;
            }
            else
            {
                if (_Image.Bottom > Preview.ClientRectangle.Height) _Image.Bottom = Preview.ClientRectangle.Height;
                if (_Image.Top < 0) _Image.Top = 0;
            }

        }

        /// <summary>
        /// Unlike LoadImage, this does not mark the data as changed, so it suits loading stored
        /// content.
        /// </summary>
        public void LoadFile(string FileName)
        {
            _Image.Image = AutoReizeImage(Image.FromFile(FileName));
            ZoomFit();
        }


        public void LoadImage(string FileName)
        {
            _Image.Image = AutoReizeImage(Image.FromFile(FileName));
            _blnDataChanged = true;
            ZoomFit();
        }

        public void LoadImage(Bitmap bitmap)
        {
            _Image.Image = AutoReizeImage(bitmap);
            _blnDataChanged = true;

            ZoomFit();

        }
        #endregion
        #region private event handling
        private void Preview_Paint(object sender, PaintEventArgs e)
        {
            // Clears to white first so areas the image no longer covers after a pan or zoom do not
            // keep old pixels.
            e.Graphics.FillRectangle(Brushes.White, Preview.ClientRectangle);
            if (_Image.Image == null) return;
            // Scales the ImageRectangle part of the bitmap into ScaleRectangle, so the zoom lives
            // only in _Image's layout values and the bitmap is never resampled.
            e.Graphics.DrawImage(_Image.Image, _Image.ScaleRectangle, _Image.ImageRectangle, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// This handler is wired to both Preview and the control itself. Any non-left button resets
        /// the anchor to the origin.
        /// </summary>
        private void Image_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _ptMouseDown = e.Location;

            }
            else
            {
                _ptMouseDown = new Point();
            }
        }

        private void Image_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Moves by the delta since the previous event and then re-anchors, so a drag
                // accumulates step by step and ValidatePosition can clamp each step.
                _Image.Left += e.X - _ptMouseDown.X;
                _Image.Top += e.Y - _ptMouseDown.Y;
                _ptMouseDown = e.Location;
                ValidatePosition();
                this.Preview.Invalidate();
            }

        }
        private void cmdZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void cmdZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void cmdZoom1to1_Click(object sender, EventArgs e)
        {
            Zoom1to1();
        }

        private void cmdZoomFit_Click(object sender, EventArgs e)
        {
            ZoomFit();
        }


        private void cmdEditPaste_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsImage())
            {
                _Image.Image = AutoReizeImage(Clipboard.GetImage());
                _blnDataChanged = true;
                ZoomFit();
            }
            
        }

        private void cmdEditCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means that if SetImage throws, for instance on a null image, the
                // clipboard ends up empty; the empty catch hides that failure.
                Clipboard.Clear();
                Clipboard.SetImage(_Image.Image);
            }
            catch
            {
            }
        }

        protected void InvalidatePreview()
        {
            this.Preview.Invalidate();
        }

        private void cmdEditCut_Click(object sender, EventArgs e)
        {
            // Reuses the copy handler, then drops the image whether or not the copy succeeded.
            cmdEditCopy_Click(sender, e);
            _Image = new CompressedImage();
            InvalidatePreview();
        }

        private void cmdEditDelete_Click(object sender, EventArgs e)
        {
            _Image = new CompressedImage();
            InvalidatePreview();
        }
        private void cmdFileOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fd = new OpenFileDialog())
            {
                fd.Title = "Import Image";
                fd.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
                if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Loads via the Bitmap constructor, while LoadImage and drag-drop use
                    // Image.FromFile.
                    _Image.Image = AutoReizeImage(new Bitmap(fd.FileName));
                    _blnDataChanged = true;
                    ZoomFit();
                }
            }
        }

        private void cmdFileSave_Click(object sender, EventArgs e)
        {

            using (SaveFileDialog fs = new SaveFileDialog())
            {
                fs.Title = "Export Image As";
                fs.Filter = "JPEG (*.jpg)|*.jpg|GIF (*.gif)|*.gif|BMP (*.bmp)|*.bmp|PNG (*.png)|*.png";
                if (fs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only the file name is handed on; the chosen filter index is not, so the
                    // output format is decided by FileSave.
                    _Image.FileSave( fs.FileName);
                }
            }
        }

        #endregion






        #region public properties

        public DockStyle ToolbarDock
        {
            get { return Toolbar.Dock; }
            set { Toolbar.Dock = value;
            // Keeps the toolbar's thickness fixed along the docked edge: 30 high at top or bottom,
            // 28 wide at left or right. Other dock values leave the size as it was.
            if (value == System.Windows.Forms.DockStyle.Top || value == System.Windows.Forms.DockStyle.Bottom) Toolbar.Height = 30;
            else if (value == System.Windows.Forms.DockStyle.Left || value == System.Windows.Forms.DockStyle.Right) Toolbar.Width = 28;
            }

        }
        public bool ShowZoomButtons
        {
            // The getter reports only the Zoom Fit button, while the setter drives all four zoom
            // buttons together.
            get { return cmdZoomFit.Visible ; }
            set
            {

                cmdZoomFit.Visible = value;
                cmdZoom1to1.Visible = value;
                cmdZoomIn.Visible = value;
                cmdZoomOut.Visible = value;

            }
        }

        public bool ShowFileTools
        {
            get { return cmdFileOpen.Visible ; }
            set
            {

                cmdFileSave.Visible = value;
                cmdFileOpen.Visible = value;
                sepFile.Visible = value;
            }
        }

        public bool ShowCutButton
        {
            get { return cmdEditCut.Visible ; }
            set
            {

                cmdEditCut.Visible = value;

            }
        }

        public bool ShowDeleteButton
        {
            get { return cmdEditDelete.Visible ; }
            set
            {

                cmdEditDelete.Visible = value;

            }
        }


        public bool ShowPasteButton
        {
            get { return cmdEditPaste.Visible; }
            set { cmdEditPaste.Visible = value; }
        }

        public bool ShowToolbar
        {
            get { return Toolbar.Visible ; }
            set { Toolbar.Visible = value; }
        }

        public bool ShowToolbarBackground
        {
            // True means the toolbar is transparent. Any other back color, including a
            // designer-set one, reads as false, and false always sets white.
            get { return Toolbar.BackColor == Color.Transparent; }
            set { if (value) Toolbar.BackColor = Color.Transparent; else Toolbar.BackColor = Color.White; }
        }


        public UI.Plastic.OfficeRendererStyles ToolbarOfficeRendererStyle
        {
            get { return Toolbar.OfficeRendererStyle; }
            set { Toolbar.OfficeRendererStyle = value; }
        }

        public bool AutoResizeImage
        {
            get { return _blnAutoResizeImage; }
            set { _blnAutoResizeImage = value; }
        }

        /// <summary>
        /// Setting this replaces the object without repainting or refitting the preview.
        /// </summary>
        public CompressedImage TheImage {
            get
            {
                return _Image;
            }
            set
            {
                _Image = value;
            }
        }
        #endregion

        private void Preview_Resize(object sender, EventArgs e)
        {
            // Refits only while the view is in fit mode; after any manual zoom, resizing keeps the
            // current size and offset.
            if (_blnIsFit) ZoomFit();
        }

        private void Preview_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;

            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void Preview_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only the first dropped file is used. The cast fails for non-file data, and the
                // catch reports that as a message.
                String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);

                if (files.Length > 0)
                {
                    Image img = Image.FromFile(files[0]);
                    _Image.Image = AutoReizeImage(img);
                    _blnDataChanged = true;
                    // ZoomFit runs first, but Zoom1to1 follows and leaves the view at actual size
                    // with fit mode off.
                    ZoomFit();
                    Zoom1to1();
                }

            }
            catch (System.Exception exp)
            {
                MessageBox.Show(exp.Message, "Image", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #region supporting routines
        /// <summary>
        /// this will check out the size and resize an image if over a certain height or width
        /// </summary>
        private Image AutoReizeImage(Image img)
        {

            // Only images over 1000 pixels on either side are offered for shrinking, and only
            // after the user answers Yes. Declining returns the original object.
            if (_blnAutoResizeImage)
            {
                if (img.Width > 1000 || img.Height > 1000)
                {
                    if (MessageBox.Show("This is a large image.  Would you like to automatically resize it?", "Auto Resize Image", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Two 180-degree turns leave the pixels in their original orientation.
                        img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        img.RotateFlip(RotateFlipType.Rotate180FlipNone);


                        int intWidth = 640;
                        // The width is fixed at 640 and the height keeps the aspect ratio, with
                        // the multiply done before the integer divide. For example, 2000x1500
                        // becomes 640x1500*640/2000 = 640x480.
                        int intHeight = img.Height * intWidth / img.Width;
                        return img.GetThumbnailImage(intWidth, intHeight, null, IntPtr.Zero);
                    }
                }
            }
            return img;
        }


        #endregion





    }

    /// <summary>
    /// Used as Preview; these style flags make all painting go through a buffered paint pass, which
    /// avoids flicker while dragging or zooming.
    /// </summary>
    class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
