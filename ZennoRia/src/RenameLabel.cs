/*
 * A label whose caption can be edited in place. Double-clicking shows a hidden borderless text box
 * over it, matched in size, font and alignment, with its text selected. Enter copies the text into
 * the label and raises CaptionChanged; Escape or leaving the box hides it and keeps the old
 * caption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia
{
    public class RenameLabel : Label
    {
        private TextBox txtEditBox;

        public RenameLabel()
            : base()
        {
            InitializeComponent();
        }

        private void RenameLabel_DoubleClick(object sender, EventArgs e)
        {
            txtEditBox.TextAlign = TextToHorizontalAlignment(this.TextAlign);
            txtEditBox.Width = this.Width;
            txtEditBox.Height = this.Height;
            txtEditBox.Font = this.Font;
            txtEditBox.Text = this.Text;
            txtEditBox.Top = 0;
            txtEditBox.Visible = true;
            txtEditBox.SelectAll();
            txtEditBox.Focus();
        }
        /// <summary>
        /// Keeps only the horizontal part of the label's alignment, so MiddleRight gives Right, and
        /// any left-side value falls through to Left.
        /// </summary>
        private HorizontalAlignment TextToHorizontalAlignment(ContentAlignment Align)
        {
            if (Align == ContentAlignment.TopCenter || Align == ContentAlignment.MiddleCenter || Align == ContentAlignment.BottomCenter)
                return HorizontalAlignment.Center;
            else if (Align == ContentAlignment.TopRight || Align == ContentAlignment.MiddleRight || Align == ContentAlignment.BottomRight)
                return HorizontalAlignment.Right;
            else
                return HorizontalAlignment.Left;
        }

        /// <summary>
        /// Hides the box without copying its text, so moving focus away cancels the edit.
        /// </summary>
        private void txtEditBox_Leave(object sender, EventArgs e)
        {
            txtEditBox.Visible = false;
        }

        private void txtEditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // This is the only place the edit is saved. Text is set before the event fires, so
                // handlers see the new caption, and the event gets null instead of EventArgs.
                this.Text = txtEditBox.Text;
                if (CaptionChanged != null)
                    CaptionChanged(this, null);

                txtEditBox.Visible = false;
            }
            else if (e.KeyCode == Keys.Escape)
                txtEditBox.Visible = false;
        }

        public event EventHandler CaptionChanged;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The edit box starts hidden and is added as a child of the label, so a Location of (0, 0)
        /// is the label's own top-left corner.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtEditBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtEditBox
            // 
            this.txtEditBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtEditBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.txtEditBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditBox.Location = new System.Drawing.Point(0, 0);
            this.txtEditBox.Name = "txtEditBox";
            this.txtEditBox.Size = new System.Drawing.Size(10, 13);
            this.txtEditBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEditBox.Visible = false;
            this.txtEditBox.Leave += new System.EventHandler(this.txtEditBox_Leave);
            this.txtEditBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEditBox_KeyDown);
            this.Controls.Add(this.txtEditBox);
            this.Size = new System.Drawing.Size(150, 25);
            this.DoubleClick += new System.EventHandler(this.RenameLabel_DoubleClick);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
