/*
 * Draws a 21-pixel-high combo-style frame by cutting pieces out of one background image, whose
 * rows are stacked 21 pixels apart and chosen by control state. Mouse handlers set hover and
 * pressed flags and call Invalidate, so OnPaint picks the matching row and then calls DoOwnerDraw,
 * which subclasses can override to paint content over the frame. A companion designer adds a text
 * baseline snap line.
 */
using SYTAREX.UI.Misc;
using SYTAREX.UI.Properties;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

namespace SYTAREX.UI.Misc {
	[Designer(typeof(ComboPickerBaseDesigner))]
    public abstract class ComboPickerBase : Control
	{
        private System.ComponentModel.IContainer components = null;
		
		private bool _ReadOnly=false;

		private bool _blnMouseDown=false;
		private bool _blnMouseOverButton=false;

		public ComboPickerBase()
		{
			SetStyle( ControlStyles.UserPaint | ControlStyles.ResizeRedraw 
						| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );
			
			InitializeComponent();
			// The control starts disabled, so until it is enabled it paints from the disabled row
			// at offset 63.
			Enabled=false;
		}

		#region Abstract Functions
		protected virtual void OnAfterIDataBinderColumnInit() {}
		#endregion

		#region Process Paint
		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				Graphics g=e.Graphics;
				// Source row offset in the image: enabled with no hover stays 0; hover gives 21;
				// hover plus pressed gives 21+21=42; disabled gives 63.
				int intYPOS=0;

				// Hot track or enabled or disabled
				if (Enabled)
				{
					if (_blnMouseOverButton)
					{
						intYPOS+=21;
						if (_blnMouseDown)
							intYPOS+=21;
					}
				}
				else 
					intYPOS+=63;

				// Read Only is always BLUE
				if (_ReadOnly)
				{
					// Source row 0 is used no matter what intYPOS holds: a 3-pixel left cap, a
					// 6-pixel right cap from source x 15, and the 2-pixel column at source x 3
					// stretched across the middle.
					g.DrawImage(Resources.ComboButtonBackground,0,0,
						new Rectangle(0,0,3,21),GraphicsUnit.Pixel);
					g.DrawImage(Resources.ComboButtonBackground,this.Width-3,0,
						new Rectangle(15,0,6,21),GraphicsUnit.Pixel);
					g.DrawImage(Resources.ComboButtonBackground,new Rectangle(3,0,
						this.Width-6,21),new Rectangle(3,0,2,21),GraphicsUnit.Pixel);
				}
				else
				{
					if (!Enabled)
					{
						g.DrawImage(Resources.ComboButtonBackground,0,0,
							new Rectangle(0,intYPOS,3,21),GraphicsUnit.Pixel);
						g.DrawImage(Resources.ComboButtonBackground,this.Width-3,0,
							new Rectangle(15,intYPOS,6,21),GraphicsUnit.Pixel);
						g.DrawImage(Resources.ComboButtonBackground,new Rectangle(3,0,
							this.Width-6,21),new Rectangle(3,intYPOS,2,21),GraphicsUnit.Pixel);
					}
					else
					{
						g.DrawImage(Resources.ComboButtonBackground,0,0,
							new Rectangle(0,intYPOS,3,21),GraphicsUnit.Pixel);
						// The 16-pixel right piece starts at Width-13; at the default width of 150
						// it is drawn at x 137, and the middle stretches from x 3 over 134 pixels.
						g.DrawImage(Resources.ComboButtonBackground,this.Width-13,0,
							new Rectangle(5,intYPOS,16,21),GraphicsUnit.Pixel);
						g.DrawImage(Resources.ComboButtonBackground,new Rectangle(3,0,
							this.Width-16,21),new Rectangle(3,intYPOS,2,21),GraphicsUnit.Pixel);
					}
				}
				// Runs after the frame so that subclass content lands on top; the empty catch
				// drops any exception, so painting never throws.
				DoOwnerDraw(e);
			}
			catch {}
		}
		#endregion

		#region to be overridden drawing functions
		public virtual void DoOwnerDraw(PaintEventArgs e)
		{
			if (this.Text.Length>0)
			{
				Rectangle rect=this.ClientRectangle;
				// For 150x21 the rectangle becomes x 16, y 2, 118 by 17, then shifts to x 21, so
				// the text ends at x 139.
				rect.Inflate(-16,-2);
				rect.X+=5;
				using (StringFormat sf=new StringFormat())
				{
					sf.LineAlignment = StringAlignment.Center;
					sf.Trimming=StringTrimming.EllipsisCharacter;
					sf.FormatFlags=StringFormatFlags.NoWrap;
					// Enabled text uses ForeColor; disabled text uses a fixed gray brush.
					if (Enabled)
						e.Graphics.DrawString(this.Text,this.Font,new SolidBrush(ForeColor),rect,sf);
					else
						e.Graphics.DrawString(this.Text,this.Font,Brushes.DarkSlateGray,rect,sf);

				}//using
			}
		}
		#endregion
		
		#region Mouse and Click Overrides
		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
			_blnMouseOverButton=true;

			this.Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			_blnMouseOverButton=false;
			this.Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if (_ReadOnly)
				_blnMouseDown=true;

			this.Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			// Releasing the button clears the pressed flag whether or not the control is
			// read-only.
			_blnMouseDown=false;
			this.Invalidate();
		}
		#endregion
		protected virtual void OnContextMenuOpening(){}
		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Minimum and maximum heights are both 21, which pins the height to one image row.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.MaximumSize = new System.Drawing.Size(2000, 21);
            this.MinimumSize = new System.Drawing.Size(21, 21);
            this.Size = new System.Drawing.Size(150, 21);
            this.ResumeLayout(false);

        }
		#endregion

	}// END OF: ComboPickerBase CLASS

	#region NEW IComponent Designer Class
    public class ComboPickerBaseDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public override System.Collections.IList SnapLines { 
            get { 
                System.Collections.IList snapLines = base.SnapLines;
                // A baseline 15 pixels from the top lets the designer line up this control's text
                // with neighbouring controls.
                SnapLine textBaseLine = new SnapLine(SnapLineType.Baseline, 15);
                snapLines.Add(textBaseLine);
                return snapLines; 
            } 
        }
    }
	#endregion
}
