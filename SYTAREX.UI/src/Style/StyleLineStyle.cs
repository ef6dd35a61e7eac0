/*
 * Shows a small drop-down button with a dash-pattern sample and lets the user pick one of five
 * DashStyle values from a popup menu. An optional Glyph bitmap is drawn at the left edge and
 * pushes the clickable area, rectButton, to the right. Painting, hit testing and hover tracking
 * all use that same rectangle. The menu is built on the first click inside the button, and each
 * item carries its DashStyle as an int in Tag. Picking an item stores the style, repaints and
 * raises Changed, while setting LineStyle from code only repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYTAREX.UI.Style
{
	[ToolboxBitmap(@"P:\SYTAREX\Library\UI\Style\Resources\Toolbar\ToolBoxLineStyle.png"), DefaultEvent("Changed")]
	public class StyleLineStyle : System.Windows.Forms.Control 
	{
    	
    #region "Constructor and Destructor"
		/// <summary>
		/// ResizeRedraw repaints the whole sample when the width changes, because the sample line
		/// runs to Width - 12. The double-buffer flags keep the hover repaints from flickering.
		/// </summary>
		public StyleLineStyle()
		{
			//This call is required by the Windows.Forms Designer.
			SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
		}
        
        /// <summary>
        /// The popup menu exists only after the first click, so it is disposed only if it was
        /// created.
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
        /// The minimum and maximum sizes fix the height at 16, which the hard-coded y positions in
        /// OnPaint assume (line at 7, arrow at 6). The width can range from 18 to 200.
        /// </summary>
        private void InitializeComponent() {
        	MaximumSize = new Size(200, 16);
        	MinimumSize = new Size(18, 16);
        	Size = new Size(60, 16);
        }
    	#endregion 
        
        #region "Properties"

        /// <summary>
        /// Any DashStyle can be assigned here, not just the five in the menu, and assigning it does
        /// not raise Changed.
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle _LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        public System.Drawing.Drawing2D.DashStyle LineStyle {
        	get {return _LineStyle;}
        	set {
                _LineStyle = value;
                Invalidate();
        	}
        }

        /// <summary>
        /// Drawn unscaled at the top-left corner. rectButton removes its width plus 2 pixels from
        /// the button area.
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
        /// Raised with null EventArgs only after the user picks a menu item.
        /// </summary>
        public event System.EventHandler Changed;

        #endregion

        #region "Painting"
        /// <summary>
        /// The paint order layers the glyph, then the button background over rectButton, then the
        /// arrow 11 pixels from the right edge, then the icon and the sample. For example, Width 60
        /// with a 16-pixel glyph gives rectGlyph.X 18, which puts the icon at x 20 and the sample
        /// line from x 34 to 48 at y 7.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            Graphics g = e.Graphics;
            Rectangle rectGlyph = rectButton;

            if (_bmpGlyph != null)
    			e.Graphics.DrawImage(_bmpGlyph, 0, 0);
			
            UI.Plastic.PlasticGradientRenderer.PaintBackground(e.Graphics, rectGlyph, Enabled, _blnMouseOver, false, false, ButtonBorders.Full, null);
            e.Graphics.DrawImage(UI.Properties.Resources.PickerArrow, Width - 11, 6);
            // When the control is disabled, only a greyed icon is drawn and the sample line is
            // left out.
            if (Enabled) {
                g.DrawImage(UI.Properties.Resources.SMStyleDashes, rectGlyph.X + 2, 2);
                Pen p = new Pen(Color.Black, 2);
                p.DashStyle = _LineStyle;
                g.DrawLine(p, rectGlyph.X + 16, 7, Width - 12, 7);
                p.Dispose();
            }
            else {
            	ControlPaint.DrawImageDisabled(g, UI.Properties.Resources.SMStyleDashes, rectGlyph.X + 2, 2, Color.Gray);
			}
    	}
        #endregion

        #region "Popup Menu"
        private ContextMenuStrip _menuPopup;
        /// <summary>
        /// Builds the menu once. ImageScalingSize 60 by 16 also sets the width of each sample
        /// bitmap made in AddStyleToMenu.
        /// </summary>
        private void CreatePopup() {
        	_menuPopup = new ContextMenuStrip();
        	_menuPopup.Renderer = UI.Plastic.StaticPlasticToolStripRenderer.Renderer;
			_menuPopup.ImageScalingSize = new Size(60, 16);
			AddStyleToMenu(DashStyle.Solid);
			AddStyleToMenu(DashStyle.Dot);
			AddStyleToMenu(DashStyle.Dash);
			AddStyleToMenu(DashStyle.DashDot);
			AddStyleToMenu(DashStyle.DashDotDot);
        }
        /// <summary>
        /// Draws a 2-pixel black line in the given style on a transparent 32-bit bitmap; the line
        /// is clipped at the bitmap's 60-pixel width. The item text is the enum name, and Tag holds
        /// the value as an int.
        /// </summary>
        private void AddStyleToMenu(System.Drawing.Drawing2D.DashStyle LineStyle) {
        	//	Generate an image for the dash line
		    Image imgDash = new Bitmap(_menuPopup.ImageScalingSize.Width, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		    Graphics g = Graphics.FromImage(imgDash);
		    Pen p = new Pen(Color.Black,2);
            p.DashStyle = LineStyle;
            g.DrawLine(p, 1, 8, 100, 8);
            p.Dispose();

            ToolStripItem mi = _menuPopup.Items.Add(LineStyle.ToString(), imgDash, new EventHandler(LineStyle_Click));
            mi.Tag = (int)LineStyle;
        }
        /// <summary>
        /// sender is the clicked menu item. Its Tag is unboxed back to DashStyle, so Tag must stay
        /// the boxed int set in AddStyleToMenu.
        /// </summary>
        private void LineStyle_Click(object sender, System.EventArgs e) {
        	_LineStyle = (System.Drawing.Drawing2D.DashStyle)((ToolStripItem)sender).Tag;
        	Invalidate();
            if (Changed != null)
            	Changed(this, null);
        }
        #endregion
        #region "Mouse events"
        /// <summary>
        /// Example: a 60 by 16 client area with a 20-pixel glyph gives a rectangle that starts at x
        /// 22 and is 38 wide. With no glyph, it is the whole client area.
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
        /// Clicks on the glyph area are ignored. The control's bottom-left corner goes from parent
        /// to screen to client coordinates and is raised 2 pixels, so the menu opens just under the
        /// button.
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
        /// Repaints only when the pointer crosses the edge of rectButton, not on every move.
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
        /// Clears the hover look once the pointer leaves the control.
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
