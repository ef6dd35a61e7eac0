/*
 * Base panel for editing one weld bevel region. It paints its own background, a bold caption and a
 * column of 16-pixel delete, move-up and move-down buttons, and it turns clicks on those buttons
 * into events. Mouse down marks the panel as pressed and repaints, so the button under the last
 * pointer position shows its pressed image. Mouse up hit-tests that position, raises at most one
 * button event and then clears the pressed state. Derived panels add their own controls, edit the
 * region given to the constructor and report edits through RaiseParameterChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZennoRia.UTObjects.Weld.Regions;

using SYTAREX;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;

namespace ZennoRia.UTObjects.Weld
{
    /// <summary>
    /// The designer attribute lets derived panels host child controls on the design surface.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
	public class WeldBevelRegionParams : UserControl
	{
		/// <summary>
		/// Button events are raised only from OnMouseUp, with this panel as the only argument.
		/// </summary>
		public event SimpleEventHandler DeleteClicked;
		public event SimpleEventHandler MoveUpClicked;
		public event SimpleEventHandler MoveDownClicked;
		/// <summary>
		/// Raised by derived panels through RaiseParameterChanged after they write a control value
		/// into the region.
		/// </summary>
		public event SimpleEventHandler ParameterChanged;

		private bool _blnShowDelete = true;
		private bool _blnShowMove = true;
		private IContainer components = new Container();
		#region "Properties & Member Variables"
		/// <summary>
		/// True between mouse down and mouse up; OnPaint combines it with _ptMouse to choose
		/// pressed images.
		/// </summary>
		private bool _blnMouseDown;
		/// <summary>
		/// Last pointer position from OnMouseMove; mouse up hit-tests this point rather than its
		/// own event location.
		/// </summary>
		private Point _ptMouse;
		/// <summary>
		/// The three button rectangles are stacked 2 px apart in the left strip (y 18-33, 36-51,
		/// 54-69), so a point hits at most one of them; for example (10, 40) hits only the move-up
		/// button.
		/// </summary>
		private static readonly Rectangle RegionDeleteButton = new Rectangle(3, 18, 16, 16);
		private static readonly Rectangle RegionMoveUpButton = new Rectangle(3, 36, 16, 16);
		private static readonly Rectangle RegionMoveDownButton = new Rectangle(3, 54, 16, 16);
		
		[Bindable(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text { 
			// Kept in this property's own backing field and drawn by OnPaint at (2, 2) as the
			// panel caption.
			get;
			set; 
		}
		private WeldBevelRegion _Region;

		public bool ShowDelete { 
			get { 
				return _blnShowDelete; 
			} 
			set { 
				// Both setters repaint at once, so showing or hiding buttons needs no separate
				// refresh.
				_blnShowDelete = value; Invalidate(); 
			} 
		}

		public bool ShowMove { 
			get { 
				return _blnShowMove; 
			} 
			set { 
				_blnShowMove = value; 
				Invalidate(); 
			} 
		}

		public WeldBevelRegion WeldBevelRegion { 
			get { 
				return _Region; 
			} 
		}

        /// <summary>
        /// Does nothing here; panels with a height slider override it to change that slider's upper
        /// limit.
        /// </summary>
        public virtual float MaxHeightValue {
            set { 
            }
        }
        #endregion

        #region "Construction"
        public WeldBevelRegionParams()
			: base()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
            // Only the parameterless constructor sets this colour; the region constructor leaves
            // the colour to derived panels.
            BackColor = Color.WhiteSmoke;
		}
			
		public WeldBevelRegionParams(WeldBevelRegion Region)
		{
			// The region is held by reference, so derived panels edit it in place.
			this._Region = Region;
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "WeldBevelRegionParams";
			this.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
			this.Size = new System.Drawing.Size(421, 81);
			this.ResumeLayout(false);
		}
		#endregion

		#region "Events"
		protected override void OnPaint(PaintEventArgs e)
		{
			// Paint regions
			e.Graphics.FillRectangle(new SolidBrush(BackColor), ClientRectangle);	
			
			// --> paint the buttons
			if(_blnShowDelete == true){
				// Each image holds a normal cell at (0, 0) and a pressed cell at (0, 16); the
				// pressed cell is drawn only while the mouse is down and the last pointer point
				// lies inside that button.
				if(_blnMouseDown && RegionDeleteButton.Contains(_ptMouse))e.Graphics.DrawImage(Properties.Resources.RoundRemove, RegionDeleteButton, new Rectangle(0, 16, 16, 16), GraphicsUnit.Pixel);
				else e.Graphics.DrawImage(Properties.Resources.RoundRemove, RegionDeleteButton, new Rectangle(0, 0, 16, 16), GraphicsUnit.Pixel);
			}

			if(_blnShowMove == true){
				if(_blnMouseDown && RegionMoveUpButton.Contains(_ptMouse))e.Graphics.DrawImage(Properties.Resources.RoundUp, RegionMoveUpButton, new Rectangle(0, 16, 16, 16), GraphicsUnit.Pixel);
				else e.Graphics.DrawImage(Properties.Resources.RoundUp, RegionMoveUpButton, new Rectangle(0, 0, 16, 16), GraphicsUnit.Pixel);				
				if(_blnMouseDown && RegionMoveDownButton.Contains(_ptMouse))e.Graphics.DrawImage(Properties.Resources.RoundDown, RegionMoveDownButton, new Rectangle(0, 16, 16, 16), GraphicsUnit.Pixel);
				else e.Graphics.DrawImage(Properties.Resources.RoundDown, RegionMoveDownButton, new Rectangle(0, 0, 16, 16), GraphicsUnit.Pixel);				
			}

			// draw top text
			Font ZFont = new Font("Tahoma", 9, FontStyle.Bold);
			e.Graphics.DrawString(Text, ZFont, Brushes.Gray, 2, 2);	
			ZFont.Dispose();
	
			// A light top line and a dark bottom line give the panel a raised edge.
			e.Graphics.DrawLine(Pens.White, 0, 0, Width, 0);
			e.Graphics.DrawLine(Pens.DarkGray, 0, Height - 1, Width, Height - 1);
		}

		protected void RaiseParameterChanged(){
			if(ParameterChanged != null)ParameterChanged(this);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Only records the point; moving does not repaint, so the pressed image updates on the
			// next paint.
			_ptMouse = e.Location;
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			_blnMouseDown = true;
			// Repaint so the button under the pointer shows its pressed image.
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Delete is checked before move-up and move-down, and hidden buttons are skipped, so
			// with ShowMove false only delete can fire.
			base.OnMouseUp(e);
			
			// determine if we are over a button
			if(_blnShowDelete && RegionDeleteButton.Contains(_ptMouse)){
				if(DeleteClicked != null)DeleteClicked(this);
			}else if(_blnShowMove && RegionMoveUpButton.Contains(_ptMouse)){
				if(MoveUpClicked != null)MoveUpClicked(this);
			}else if(_blnShowMove && RegionMoveDownButton.Contains(_ptMouse))if(MoveDownClicked != null)MoveDownClicked(this);
			
			// Cleared after the events fire, so the repaint draws every button in its normal
			// image.
			_blnMouseDown = false;
			Invalidate();		
		}
		#endregion
	}
}
