/*
 * Shows a font list at the top, a vertical scrollbar on the right, and a picture box where
 * character codes 33 to 255 are painted in 30-pixel boxes on a 32-pixel pitch. UpdateScroll works
 * out the column count and scroll range from the scrollbar's position and height. PaintSymbols and
 * MouseAtPoint map a box to a code with the same arithmetic, so painting and hit testing agree.
 * Hovering highlights a box, and clicking one stores it as SelectedChar and raises Changed, as
 * does choosing another font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Style
{
    internal class sytarexSymbolPicker : System.Windows.Forms.UserControl {
        private const int BOX_LEFT = 2;
        private const int BOX_PAD = 2;
        private const int BOX_SIZE = 30;
        /// <summary>
        /// The pitch between box origins. With BOX_SIZE 30, it leaves a 2-pixel gap that hit
        /// testing treats as empty.
        /// </summary>
        private const int BOX_SPACE = 32;
        private const int CHAR_END = 255;
        /// <summary>
        /// Used only to size the scroll range; the codes shown run from CHAR_START to CHAR_END.
        /// </summary>
        private const int CHAR_QNTY = 222;
        private const int CHAR_START = 33;
        private const int SCROLL_TOP = 21;
        private int intCols;
        private int intRows;
        private int intVisibleRows;
        /// <summary>
        /// InitFontList runs before UpdateScroll. Any Changed event it triggers has no subscribers
        /// yet.
        /// </summary>
        public sytarexSymbolPicker() : base()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();

            InitFontList();
            UpdateScroll();
        }

        #region Public Properties
        /// <summary>
        /// The first entry becomes the selected font whenever the list is loaded.
        /// </summary>
        private string[] _FontNames= new string[] {"Wingdings", "Wingdings 2", "Wingdings 3"};
        /// <summary>
        /// Setting this clears and refills the list, then selects the first entry.
        /// </summary>
        public string[] FontNames
        {
            get{
            	return _FontNames;
            }
            set{
                _FontNames = value;
                InitFontList();
            }
        }
        private char charSelected;
        /// <summary>
        /// Setting this only repaints the grid; Changed is not raised.
        /// </summary>
        public char SelectedChar
        {
            get{
            	return charSelected;
            }
            set{
                charSelected = value;
            	boxSymbols.Refresh();
            }
        }
        /// <summary>
        /// PaintSymbols uses this list text as the font family for every box.
        /// </summary>
        public string SelectedFont
        {
            get{
            	return cboFont.Text;
            }
            set{
        		cboFont.Text = value;
            	boxSymbols.Refresh();
			}
        }
    #endregion
    
        #region "Events"
        public event System.EventHandler Changed;
        #endregion

    #region Private methods
        /// <summary>
        /// Selecting index 0 fires SelectedIndexChanged, which repaints and raises Changed. An
        /// empty array leaves nothing selected.
        /// </summary>
        private void InitFontList()
        {
    		cboFont.Items.Clear();
    		cboFont.Items.AddRange(_FontNames);
    		if (cboFont.Items.Count > 0)
    			cboFont.SelectedIndex = 0;
        }
        /// <summary>
        /// Example with the designer layout: Scroll.Left 343 and height 272 give 10 columns, 22
        /// rows and 8 visible rows. That makes Maximum 22 and LargeChange 8.
        /// </summary>
        private void UpdateScroll()
        {
			intCols = (int)Math.Floor((double)(Scroll.Left / (float)BOX_SPACE));
			intRows = (int)Math.Floor((double)(CHAR_QNTY / (float)intCols));
			intVisibleRows = (int)Math.Floor((double)(Scroll.Height / (float)BOX_SPACE));
			Scroll.LargeChange = intVisibleRows;
			Scroll.Maximum = intRows;
			Scroll.SmallChange = 1;
			//	Set the visibility of the scrollbar
			Scroll.Enabled = Scroll.Maximum >= 1;
		}
    #endregion
        
    #region Event Handlers
        /// <summary>
        /// A resize moves the scrollbar, so the grid shape is worked out again before repainting.
        /// </summary>
        private void sytarexSymbolPicker_Resize(object sender, System.EventArgs e)
        {
            UpdateScroll();
			this.Refresh();
        }
        private Rectangle ListRect()
		{
	    	return new Rectangle(0, Scroll.Top, Scroll.Left, Scroll.Height - 1);
		}
		/// <summary>
		/// Draws intVisibleRows by intCols boxes in an 18-point font. The hover colour takes
		/// priority over the selection colour.
		/// </summary>
		private void PaintSymbols(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			//	Paint the symbol boxes	      
        	StringFormat s = new StringFormat();
    	    s.Alignment = StringAlignment.Center;
        	s.LineAlignment = StringAlignment.Center;
            Font f = new Font(cboFont.Text, 18);

			//	Each symbol's text will be the current character * the column
			g.Clear(Color.White);
			// Example: Scroll.Value 3 with 10 columns starts the grid at code 63.
			int wch = CHAR_START + Scroll.Value * intCols;
			char ch;
			
        	Rectangle r = new Rectangle(0, 0, BOX_SIZE, BOX_SIZE);
        	for (int i = 0; i < intVisibleRows; i++) {
        		for (int j = 0; j < intCols; j++) {
        			// Column j, row i sits at (2 + 32j, 2 + 32i); for example, column 3 of row 1
        			// is at (98, 34).
        			r.X = BOX_LEFT + j*BOX_SPACE;
        			r.Y = BOX_PAD + i*BOX_SPACE;
        			ch = (char)wch;
        			wch++;
        			if (ch == charMouseOver)
        				g.FillRectangle(Brushes.LightCyan, r);
        			else if (ch == charSelected)
        				g.FillRectangle(Brushes.LightBlue, r);
        			else
        				g.FillRectangle(Brushes.White,r);
					g.DrawRectangle(Pens.DarkGray, r);
					g.DrawString(ch.ToString(), f, Brushes.Black, r, s);
					// Leaves the current row once the next code passes 255.
					if (wch > CHAR_END) {
						break; 
					}
				}
			}
		}
		private void Scroll_Scroll(object Sender, System.Windows.Forms.ScrollEventArgs e)
		{
            this.Refresh();
		}

		/// <summary>
		/// A font change repaints the grid and raises Changed.
		/// </summary>
		private void cboFont_SelectedIndexChanged(object Sender, System.EventArgs e)
		{
            this.Refresh();
            if (Changed != null)
            	Changed(this, null);
		}
    #endregion

        #region "Mouse"
        /// <summary>
        /// -1 means no hover. It is compared with char codes, which are never negative, so it
        /// matches no box.
        /// </summary>
        private int charMouseOver = -1;
        /// <summary>
        /// Checks each visible box for one containing the point and returns (Scroll.Value + i) *
        /// intCols + j + 33. Example: Value 2, row 1, column 3 gives 66. Returns -1 for gaps,
        /// points outside the grid, or codes past 255.
        /// </summary>
        private int MouseAtPoint(Point Mouse)
        {
            int wch = -1;
            
            Rectangle rField = new Rectangle(Mouse.X, Mouse.Y, 1, 1);
			Rectangle r = new Rectangle(0, 0, BOX_SIZE, BOX_SIZE);
			
        	for (int i = 0; i < intVisibleRows; i++) {
        		for (int j = 0; j < intCols; j++) {
        			r.X = BOX_LEFT + j*BOX_SPACE;
        			r.Y = BOX_PAD + i*BOX_SPACE;
        			if (r.IntersectsWith(rField))
                    {
                        wch = (Scroll.Value + i) * intCols + j + CHAR_START;
                        if (wch > CHAR_END)
                            wch = -1;
                    }
				}
			}

            return wch;
        }

        /// <summary>
        /// Updates only over a box, so moving into a gap keeps the last highlight.
        /// </summary>
        private void boxSymbols_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        	int wch = MouseAtPoint(new Point(e.X, e.Y));
        	if (wch != -1) {
        		charMouseOver = wch;
	           	boxSymbols.Refresh();
			}
        }

        /// <summary>
        /// Clears the highlight when the pointer leaves the grid.
        /// </summary>
        private void boxSymbols_MouseLeave(object sender, System.EventArgs e)
        {
            charMouseOver = -1;
            boxSymbols.Refresh();
        }

        /// <summary>
        /// A click on a box selects that code and raises Changed; clicks on gaps do nothing.
        /// </summary>
        private void boxSymbols_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
          	//	Determine if a symbol exists
        	int wch = MouseAtPoint(new Point(e.X, e.Y));
        	if (wch != -1) {
        		charSelected = Convert.ToChar(wch);
	           	boxSymbols.Refresh();
	            if (Changed != null)
	            	Changed(this, null);
			}
        }
        #endregion
        
    #region  "Windows Form Designer"

		protected override void Dispose(bool disposing)
		{
		    if (disposing) {
		        if ((components != null)) {
		            components.Dispose();
		        }
		    }
		    
		    base.Dispose(disposing);
		}
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;
        
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
		private void InitializeComponent()
        {
            this.cboFont = new System.Windows.Forms.ComboBox();
            this.Scroll = new System.Windows.Forms.VScrollBar();
            this.boxSymbols = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)this.boxSymbols).BeginInit();
            this.SuspendLayout();
            //
            //cboFont
            //
            this.cboFont.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFont.FormattingEnabled = true;
            this.cboFont.Location = new System.Drawing.Point(0, 0);
            this.cboFont.Name = "cboFont";
            this.cboFont.Size = new System.Drawing.Size(360, 21);
            this.cboFont.TabIndex = 0;
            this.cboFont.SelectedIndexChanged += this.cboFont_SelectedIndexChanged;
            //
            //Scroll
            //
            this.Scroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.Scroll.LargeChange = 6;
            this.Scroll.Location = new System.Drawing.Point(343, SCROLL_TOP);
            this.Scroll.Maximum = 6;
            this.Scroll.Name = "Scroll";
            this.Scroll.Size = new System.Drawing.Size(17, 272);
            this.Scroll.TabIndex = 1;
            this.Scroll.Scroll += this.Scroll_Scroll;
            //
            //boxSymbols
            //
            this.boxSymbols.BackColor = Color.White;
            this.boxSymbols.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.boxSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxSymbols.Location = new System.Drawing.Point(0, 21);
            this.boxSymbols.Name = "boxSymbols";
            this.boxSymbols.Size = new System.Drawing.Size(343, 272);
            this.boxSymbols.TabIndex = 2;
            this.boxSymbols.TabStop = false;
            this.boxSymbols.MouseLeave += this.boxSymbols_MouseLeave;
            this.boxSymbols.MouseDown += this.boxSymbols_MouseDown;
            this.boxSymbols.MouseMove += this.boxSymbols_MouseMove;
            this.boxSymbols.Paint += this.PaintSymbols;
            //
            //sytarexSymbolPicker
            //
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.boxSymbols);
            this.Controls.Add(this.Scroll);
            this.Controls.Add(this.cboFont);
            this.Name = "sytarexSymbolPicker";
            this.Size = new System.Drawing.Size(360, 293);
            this.Resize += sytarexSymbolPicker_Resize;
            ((System.ComponentModel.ISupportInitialize)this.boxSymbols).EndInit();
            this.ResumeLayout(false);
            
        }
        #endregion
	    #region Code that won't get modified accidentally
    	/// <summary>
    	/// The list of font names, whose text sets the painted font.
    	/// </summary>
    	private System.Windows.Forms.ComboBox cboFont;
    	
    	/// <summary>
    	/// The scrollbar's Left and Height drive the grid layout in UpdateScroll, and its Value
    	/// picks the first row shown.
    	/// </summary>
    	private System.Windows.Forms.VScrollBar Scroll;
    	/// <summary>
    	/// The surface the symbol grid is painted on and where mouse input is tested.
    	/// </summary>
    	private System.Windows.Forms.PictureBox boxSymbols;
        #endregion
    }
}
