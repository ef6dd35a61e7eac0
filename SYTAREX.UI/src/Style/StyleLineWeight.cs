/*
 * Shows a drop-down button that previews a pen width and lets the user pick a weight from 1 to 9
 * in a popup menu. An optional Glyph shifts the clickable rectButton to the right. Hover tracking
 * repaints the button, and the menu is created on the first click inside that area. Each menu item
 * keeps its weight as a boxed float in Tag, and the click handler reads it back into LineWeight
 * before repainting and raising Changed. Assigning LineWeight directly repaints but raises no
 * event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace SYTAREX.UI.Style
{
	
	[ToolboxBitmap(@"P:\SYTAREX\Library\UI\Style\Resources\Toolbar\ToolBoxLineWeight.png"), DefaultEvent("Changed")]
	public class StyleLineWeight : System.Windows.Forms.Control 
	{
    	
    #region "Constructor and Destructor"
		/// <summary>
		/// ResizeRedraw redraws the sample line, which ends at Width - 12, whenever the width
		/// changes. The other flags allow transparent backgrounds and flicker-free painting.
		/// </summary>
		public StyleLineWeight()
		{
			//This call is required by the Windows.Forms Designer.
			SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
		}
        
        /// <summary>
        /// _menuPopup stays null until the first click inside the button, hence the check.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _menuPopup != null){
            	_menuPopup.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion 

        #region "Component Designer generated code"
        /// <summary>
        /// The height is fixed at 16 to match the y offsets used in OnPaint.
        /// </summary>
        private void InitializeComponent() {
        	MaximumSize = new Size(200, 16);
        	MinimumSize = new Size(18, 16);
        	Size = new Size(60, 16);
        }
    	#endregion 
        
        #region "Properties"

        /// <summary>
        /// Pen width in pixels for the sample. A value set here does not have to be one of the
        /// menu's 1 to 9.
        /// </summary>
        private float _LineWeight = 1;
        public float LineWeight {
        	get {return _LineWeight;}
        	set {
                _LineWeight = value;
                Invalidate();
        	}
        }

        /// <summary>
        /// Drawn unscaled at the top-left; its width plus 2 pixels is taken off the button area.
        /// </summary>
        private Bitmap _bmpGlyph;
        public System.Drawing.Bitmap Glyph {
        	get {return _bmpGlyph;}
        	set {
                _bmpGlyph = value;
                Invalidate();
        	}
        }
        #endregion		

        #region "Events"
        /// <summary>
        /// Raised with null EventArgs, and only after a menu pick.
        /// </summary>
        public event System.EventHandler Changed;

        #endregion

        #region "Painting"
        /// <summary>
        /// Draws the glyph, the button background, the arrow, the weight icon, and last a black
        /// line of width LineWeight on y 7. At weight 9 the line covers about y 2.5 to 11.5, which
        /// is most of the 16-pixel height.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            Graphics g = e.Graphics;
            Rectangle rectGlyph = rectButton;

            if (_bmpGlyph != null)
    			e.Graphics.DrawImage(_bmpGlyph, 0, 0);
			
            UI.Plastic.PlasticGradientRenderer.PaintBackground(e.Graphics, rectGlyph, Enabled, _blnMouseOver, false, false, ButtonBorders.Full, null);
            e.Graphics.DrawImage(UI.Properties.Resources.PickerArrow, Width - 11, 6);
            // A disabled control shows only a greyed icon, without the sample line.
            if (Enabled) {
                g.DrawImage(UI.Properties.Resources.SMStyleWeight, rectGlyph.X + 2, 2);
                Pen p = new Pen(Color.Black, _LineWeight);
                g.DrawLine(p, rectGlyph.X + 16, 7, Width - 12, 7);
                p.Dispose();
            }
            else {
	            ControlPaint.DrawImageDisabled(g, UI.Properties.Resources.SMStyleWeight, rectGlyph.X + 2, 2, Color.Gray);
			}
    	}

        #endregion

        #region "Popup Menu"
        private System.Windows.Forms.ContextMenuStrip _menuPopup;
        /// <summary>
        /// Adds the weights 1 through 9; the int i widens to float for AddStyleToMenu.
        /// </summary>
        private void CreatePopup() {
        	_menuPopup = new ContextMenuStrip();
        	_menuPopup.Renderer = UI.Plastic.StaticPlasticToolStripRenderer.Renderer;
			_menuPopup.ImageScalingSize = new Size(60, 16);
			for (int i = 1; i < 10; i++) {
				AddStyleToMenu(i);
			}
        }
        /// <summary>
        /// Draws the sample line at this weight into a transparent 60 by 16 bitmap, clipped at its
        /// right edge. float.ToString makes whole weights show as 1, 2 and so on. Tag keeps the
        /// float for the click handler.
        /// </summary>
        private void AddStyleToMenu(float LineWeight) {
        	//	Generate an image for the dash line
		    Image imgDash = new Bitmap(_menuPopup.ImageScalingSize.Width, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		    Graphics g = Graphics.FromImage(imgDash);
		    Pen p = new Pen(Color.Black,LineWeight);
            g.DrawLine(p, 1, 8, 100, 8);
            p.Dispose();

            ToolStripItem mi = _menuPopup.Items.Add(LineWeight.ToString(), imgDash, new EventHandler(LineStyle_Click));
            mi.Tag = LineWeight;
        }
        /// <summary>
        /// Convert.ToSingle reads the boxed float from the clicked item's Tag.
        /// </summary>
        private void LineStyle_Click(object sender, System.EventArgs e) {
        	_LineWeight = Convert.ToSingle(((ToolStripItem)sender).Tag);
        	Invalidate();
            if (Changed != null)
            	Changed(this, null);
        }
        #endregion
        #region "Mouse events"
        /// <summary>
        /// Example: a 60-pixel-wide client area with a 16-pixel glyph gives x 18 and width 42.
        /// Without a glyph, the whole client area is used.
        /// </summary>
        private Rectangle rectButton {
			//This is the region that the mouse can be used in to drop the popup
        	get {
        		if (Glyph == null)
        			return ClientRectangle;
                else {
                    Rectangle r = ClientRectangle;
                    r.X += Glyph.Width + 2;
                    r.Width -= Glyph.Width + 2;
        			return r;
				}
        	}
        }
        private bool _blnMouseOver;
        /// <summary>
        /// Converts the bottom-left corner from parent to screen to client coordinates and moves it
        /// up 2 pixels, so the menu drops just below the button. Clicks on the glyph do nothing.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (rectButton.Contains(e.Location)) {
                if (_menuPopup == null) CreatePopup();
                Point p = Parent.PointToScreen(new Point(Left, Bottom));
                p.Y -= 2;
                p = PointToClient(p);
                _menuPopup.Show(this, p, System.Windows.Forms.ToolStripDropDownDirection.BelowRight);
            }
        }
        /// <summary>
        /// Invalidates only when the hover state actually flips.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
			base.OnMouseMove(e);
			bool b = rectButton.Contains(e.Location);
        	if(_blnMouseOver != b)
        	{
				_blnMouseOver = b;
                Invalidate();
            }
        }
        /// <summary>
        /// Leaving the control always clears the hover state.
        /// </summary>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            _blnMouseOver = false;
            Invalidate();
        }
        #endregion
	}
}
