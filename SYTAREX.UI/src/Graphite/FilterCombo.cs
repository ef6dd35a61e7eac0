/*
 * Owner-drawn drop-down button that shows its Text and, on mouse-down, opens a menu of ListItems
 * with the current value checked. Picking an item sets Text and raises Changed with the old and
 * new text. BeforeDropDown is raised before the menu is built, so handlers can refill ListItems in
 * time. The face is drawn from three slices of the FilterCombo bitmap, whose first 17-pixel row is
 * the normal look and second row the pressed look.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Properties;

namespace SYTAREX.UI.Graphite
{
    [DefaultEvent( "Changed" )]
    internal class FilterCombo : UserControl
    {

        /// <summary>
        /// Menu entries, read afresh on every drop-down; matching against Text is exact and
        /// case-sensitive.
        /// </summary>
        public List<string> ListItems = new List<string>();

        /// <summary>
        /// Selects the pressed bitmap row; it is set on mouse-down and cleared on mouse-up.
        /// </summary>
        bool _blnMouseDown = false;
        private IContainer components;
        private ContextMenuStrip menuPopup;
        private ToolStripMenuItem toolStripMenuItem1;
        public FilterCombo()
        {
            InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Repaints on every change because OnPaint draws the text.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }
        public delegate void ValueChangedEventHandler(FilterCombo sender, string OldText, string NewText);

        public event ValueChangedEventHandler Changed;
        public event EventHandler BeforeDropDown;

        /// <summary>
        /// Stretches the one-pixel middle column across the width between the 7-pixel left cap and
        /// the 12-pixel right cap; drawing errors are swallowed.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            Graphics g = e.Graphics;
            int row = 0;
            if ( _blnMouseDown )
                row = 1;

            try
            {
                Bitmap bmp = Resources.FilterCombo;
                // inner area
                g.DrawImage(bmp, new Rectangle( 7, 0, Width - 7 - 12, 17 ), new Rectangle( 6, row * 17, 1, 17 ), GraphicsUnit.Pixel );

                // left corner
                g.DrawImage( bmp, new Rectangle( 0, 0, 7, 17), new Rectangle(0,row*17,7,17), GraphicsUnit.Pixel );

                // right down corner
                g.DrawImage( bmp, new Rectangle( Width-12, 0, 12, 17), new Rectangle(8,row*17,12,17), GraphicsUnit.Pixel );

                g.DrawString( Text, Font, Brushes.Black, 5, 1 );
            }
            catch { }
        }

        protected override void OnMouseEnter( EventArgs e )
        {
            base.OnMouseEnter( e );
        }

        protected override void OnMouseLeave( EventArgs e )
        {
            base.OnMouseLeave( e );
        }

        protected override void OnMouseUp( MouseEventArgs e )
        {
            base.OnMouseUp( e );
            _blnMouseDown = false;
            this.Invalidate();
        }

        protected override void OnMouseDown( MouseEventArgs e )
        {
            if ( BeforeDropDown != null )
                BeforeDropDown( this, null );
            _blnMouseDown = true;
            this.Invalidate();

            menuPopup.Padding = new Padding( 2 );
            // Rebuilding the items each time drops the designer's placeholder item and picks up
            // any ListItems change made by BeforeDropDown handlers.
            menuPopup.Items.Clear();
            ToolStripMenuItem mi;
            foreach ( var strItem in ListItems )
            {
                mi = (ToolStripMenuItem)menuPopup.Items.Add( strItem );
                mi.Click += menuPopupItem_Click;
                if ( strItem == this.Text )
                    mi.Checked = true;
            }

            int itemChecked = -1;


            if ( Text.Length > 0 )
            {
                for ( int i = 0; i < ListItems.Count; i++ )
                {
                    if ( ListItems[i] == Text )
                    {
                        itemChecked = i;
                        break;
                    }
                }
            }

            // Opens the menu 3 pixels above the control, moved up by the checked item's index
            // times the first item's height so the current value lands over the control; with
            // 22-pixel items and index 2 it moves up 44 pixels.
            Point pt = Parent.PointToScreen( new Point( this.Left, this.Top - 3 ) );
            if ( itemChecked > -1 )
                pt.Y -= menuPopup.Items[0].Height * itemChecked;
            menuPopup.Show( pt );
            Cursor.Position = new Point( Cursor.Position.X + 1, Cursor.Position.Y );
        }

        /// <summary>
        /// Raises Changed even when the same item is picked again, so the old and new text can be
        /// equal.
        /// </summary>
        private void menuPopupItem_Click( object sender, EventArgs e )
        {
            var oldValue = this.Text;
            this.Text = ( sender as ToolStripMenuItem ).Text;
            this.Invalidate();
            if ( Changed != null )
                Changed( this, oldValue, this.Text );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuPopup = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPopup.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuPopup
            // 
            this.menuPopup.BackColor = System.Drawing.Color.White;
            this.menuPopup.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.menuPopup.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1} );
            this.menuPopup.Name = "menuPopup";
            this.menuPopup.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuPopup.ShowCheckMargin = true;
            this.menuPopup.ShowImageMargin = false;
            this.menuPopup.ShowItemToolTips = false;
            this.menuPopup.Size = new System.Drawing.Size( 192, 26 );
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size( 191, 22 );
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            // 
            // FilterCombo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size( 20000, 17 );
            this.Name = "FilterCombo";
            this.Size = new System.Drawing.Size( 200, 17 );
            this.menuPopup.ResumeLayout( false );
            this.ResumeLayout( false );

        }



    }
}
