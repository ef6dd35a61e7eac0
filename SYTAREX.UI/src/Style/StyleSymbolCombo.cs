/*
 * Shows one chosen symbol character as a combo-style button and opens a sytarexSymbolPicker in a
 * Popup below itself when clicked. The button face is painted from a sprite bitmap cut into
 * corners, edges and a centre, taken from a second sprite row while the pointer is over it.
 * SelectedChar, SelectedFont and FontNames pass straight through to the picker, which holds the
 * actual state. When the picker raises Changed, this control raises its own Changed with itself as
 * sender, closes the popup and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Popups;

namespace SYTAREX.UI.Style
{
	[ToolboxBitmap(@"P:\SYTAREX\Library\UI\Style\Resources\Toolbar\ToolBoxSymbol.png")]
	public class StyleSymbolCombo : System.Windows.Forms.UserControl
    {
        private const int BUTTON_HEIGHT = 15;
        private const int BUTTON_LEFT = 3;
        private const int BUTTON_RIGHT = 9;
        private const int BUTTON_WIDTH = 14;
        private const int CORNER_SIZE = 4;
        
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The picker and its popup are created once and live as long as this control. The two
        /// subscriptions tie selections and closing back to repainting.
        /// </summary>
        public StyleSymbolCombo() : base()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            //	Add the picker control we'll display below us when the mouse is clicked
            ctlSymbolPicker = new sytarexSymbolPicker();
            mobjPopup = new Popup(ctlSymbolPicker);
            mobjPopup.Closed += popup_Closed;
            ctlSymbolPicker.Changed += SymbolChanged;
    	}
    	
        /// <summary>
        /// Raised every time the embedded picker raises Changed, which happens on a font choice as
        /// well as a symbol click.
        /// </summary>
        public event System.EventHandler Changed;

        /// <summary>
        /// Passes the event on with this control as sender, then closes the popup. Choosing a font
        /// in the picker's list therefore closes the popup too.
        /// </summary>
        private void SymbolChanged(object sender, EventArgs e) {
        	if (Changed != null)
        		Changed(this, e);
        	mobjPopup.Close();
        	Invalidate();
        }
        
        /// <summary>
        /// Repaints whenever the popup closes, however it was closed.
        /// </summary>
        private void popup_Closed(object sender, EventArgs e) {
        	Invalidate();
        }

        #region "Drawing"
        /// <summary>
        /// Nine-slice drawing: the four 4-pixel corners are copied unscaled, and the edges and
        /// centre are stretched from thin source strips. shft selects the sprite row by moving
        /// every source rectangle down BUTTON_HEIGHT (15) pixels while the pointer is over the
        /// control.
        /// </summary>
        private void sytarexSymbolCombo_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
	    	Graphics g = e.Graphics;
	    	int shft = 0;

	    	if (mblnMouseOver) shft = 1;
	    	// Any exception thrown while painting is caught and discarded, which leaves whatever
	    	// was already drawn.
	    	try {
				//	Draw the MeEdit-style background like the ComboBox
				Bitmap bmp = Properties.Resources.MetalColorSquarePicker;
				int ch = Width - (CORNER_SIZE*2);
				int cv = Height - (CORNER_SIZE*2);
				// Example: a 60 by 16 control gives ch 52 and cv 8, so a source column 1 pixel
				// wide and 7 rows tall is stretched to 52 by 8.
				g.DrawImage(bmp, new Rectangle(CORNER_SIZE,CORNER_SIZE, ch, cv), new Rectangle(CORNER_SIZE - 2, BUTTON_HEIGHT*shft + CORNER_SIZE, 1, BUTTON_HEIGHT - (CORNER_SIZE*2)), GraphicsUnit.Pixel);
				g.DrawImage(bmp, new Rectangle(0,CORNER_SIZE, CORNER_SIZE, cv), new Rectangle(0,BUTTON_HEIGHT*shft + CORNER_SIZE,CORNER_SIZE, BUTTON_HEIGHT-(CORNER_SIZE*2)), GraphicsUnit.Pixel);
				// Right-hand slices come from source x 11 (CORNER_SIZE * 2 + 3), and left-hand
				// slices come from x 0.
				g.DrawImage(bmp, new Rectangle(Width - CORNER_SIZE,CORNER_SIZE, CORNER_SIZE, cv), new Rectangle(CORNER_SIZE*2 + 3, BUTTON_HEIGHT*shft + CORNER_SIZE,CORNER_SIZE, BUTTON_HEIGHT-(CORNER_SIZE*2)), GraphicsUnit.Pixel);
				g.DrawImage(bmp, new Rectangle(CORNER_SIZE,0, ch, CORNER_SIZE), new Rectangle(CORNER_SIZE - 1,BUTTON_HEIGHT*shft, 1, CORNER_SIZE), GraphicsUnit.Pixel);
				g.DrawImage(bmp, new Rectangle(CORNER_SIZE, Height-CORNER_SIZE, ch, CORNER_SIZE), new Rectangle(CORNER_SIZE - 1,BUTTON_HEIGHT*shft + BUTTON_HEIGHT-CORNER_SIZE, 1, CORNER_SIZE), GraphicsUnit.Pixel);
				g.DrawImage(bmp, new Rectangle(0,0,CORNER_SIZE,CORNER_SIZE), new Rectangle(0,BUTTON_HEIGHT*shft,CORNER_SIZE,CORNER_SIZE), GraphicsUnit.Pixel);
				g.DrawImage(bmp, new Rectangle(Width-CORNER_SIZE,0,CORNER_SIZE,CORNER_SIZE), new Rectangle(CORNER_SIZE*2 + 3,BUTTON_HEIGHT*shft,CORNER_SIZE,CORNER_SIZE), GraphicsUnit.Pixel);
				g.DrawImage(bmp, new Rectangle(0,Height-CORNER_SIZE,CORNER_SIZE,CORNER_SIZE), new Rectangle(0,BUTTON_HEIGHT*shft+BUTTON_HEIGHT-CORNER_SIZE, CORNER_SIZE, CORNER_SIZE), GraphicsUnit.Pixel);
				g.DrawImage(bmp, new Rectangle(Width - CORNER_SIZE,Height - CORNER_SIZE, CORNER_SIZE, CORNER_SIZE), new Rectangle(CORNER_SIZE*2 + 3,BUTTON_HEIGHT*shft+BUTTON_HEIGHT-CORNER_SIZE, CORNER_SIZE, CORNER_SIZE), GraphicsUnit.Pixel);
	    	
	            //	Draw the Arrow in the corner at the bottom right
	            using (Bitmap bmpPicker = Properties.Resources.PickerArrow)
	            	g.DrawImage(bmpPicker, Width - bmpPicker.Width - 2, Height - bmpPicker.Height - 2);

				//	Draw something inside, need to use the Wingdings Font
                using (Font f = new Font(ctlSymbolPicker.SelectedFont, Height * 0.5F)) {
                	// Uses the picker's selected font at half the control height in points, so
                	// Height 16 gives 8 points. The measured size centres the character both ways.
                	SizeF sz = g.MeasureString(ctlSymbolPicker.SelectedChar.ToString(), f);
                	g.DrawString(ctlSymbolPicker.SelectedChar.ToString(), f, System.Drawing.Brushes.Black, Width/2 - sz.Width/2, Height/2-sz.Height/2);
				}
			} catch (Exception) {
			}
        }
        #endregion

    	#region "Mouse Hover"
        /// <summary>
        /// Set by MouseEnter and MouseLeave and read by the paint handler to choose the sprite row.
        /// </summary>
        private bool mblnMouseOver;
        private void sytarexSymbolCombo_MouseEnter(object sender, System.EventArgs e)
        {
    		mblnMouseOver = true;
    		Invalidate();
    	}

    	private void sytarexSymbolCombo_MouseLeave(object sender, System.EventArgs e)
    	{
    		mblnMouseOver = false;
    		Invalidate();
    	}
        #endregion

        #region "Popup"
        private sytarexSymbolPicker ctlSymbolPicker;
        private Popup mobjPopup;
		/// <summary>
		/// Every click opens the popup below the control.
		/// </summary>
		private void sytarexSymbolCombo_Click(object sender, System.EventArgs e)
        {
        	mobjPopup.ShowBelow(this);
        }
        #endregion
        
        #region "Symbol Properties"
        /// <summary>
        /// Setting this reloads the picker's font list and repaints the control.
        /// </summary>
        public string[] FontNames {
            get {
        		return ctlSymbolPicker.FontNames;
    		} set {
    			ctlSymbolPicker.FontNames = value;
    			Invalidate();
			}
		}
        /// <summary>
        /// Setting this does not raise Changed. It repaints both the picker grid and this control.
        /// </summary>
        public char SelectedChar
        {
            get {
            	return ctlSymbolPicker.SelectedChar;
            }
            set {
            	ctlSymbolPicker.SelectedChar= value;
            	Invalidate();
            }
    	}
        /// <summary>
        /// Writes the picker's font list text, and the picker repaints its grid.
        /// </summary>
        public string SelectedFont
        {
            get {
            	return ctlSymbolPicker.SelectedFont;
            }
            set {
            	ctlSymbolPicker.SelectedFont= value;
            }
    	}
		#endregion
        #region "Windows Form Designer"

		/// <summary>
		/// Disposes the designer container; the picker and popup are not in it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		    if (disposing) {
		        if ((components != null)) {
		            components.Dispose();
		        }
		    }
		    
		    base.Dispose(disposing);
		}
        
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //sytarexSymbolCombo
            //
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "sytarexSymbolCombo";
            this.Click += this.sytarexSymbolCombo_Click;
            this.Paint += this.sytarexSymbolCombo_Paint;
            this.MouseEnter += this.sytarexSymbolCombo_MouseEnter;
            this.MouseLeave += this.sytarexSymbolCombo_MouseLeave;
            this.ResumeLayout(false);

        }
        #endregion 
        
    }
}
