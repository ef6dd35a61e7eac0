/*
 * Shows text that wraps to the control's width and resizes its height to fit. Changing Text or
 * resizing remeasures the text and sets Height, and painting draws into the same client width so
 * the wrapping matches the measurement.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SYTAREX.UI.Popups
{
    internal class sytarexWrapLabel : UserControl
    {
        ///<summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("The caption that will appear on the tool button.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Browsable(true)]
        public override string Text
        {
            get { return _Text; }
            // AutoSize runs before Invalidate so the repaint sees the new height.
            set { _Text = value; AutoSize(); Invalidate(); }
        } private string _Text = "Caption";

        public sytarexWrapLabel()
        {
            InitializeComponent();
        } // sytarexWrapLabel

        private void AutoSize()
        {
            using (Graphics G = CreateGraphics())
            {
                using (StringFormat Format = new StringFormat())
                {
                    Format.Trimming = StringTrimming.Word;

                    SizeF Size = G.MeasureString(_Text, Font, ClientRectangle.Width);
                    // The cast drops the fraction, so 27.6 pixels gives a height of 27. Setting
                    // Height raises Resize, which measures again at the unchanged width, gets the
                    // same height, and stops there.
                    Height = (int)Size.Height;
                }
            }

        } // AutoSize

        private void sytarexWrapLabel_Paint(object sender, PaintEventArgs e)
        {
            Graphics G = e.Graphics;
            G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Drawing into ClientRectangle wraps at the width used when measuring.
            G.DrawString(_Text, Font, new SolidBrush(ForeColor), ClientRectangle);
        } // sytarexWrapLabel_Paint

        private void sytarexWrapLabel_Resize(object sender, EventArgs e)
        {
            AutoSize();
        } // sytarexWrapLabel_Resize

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } // Dispose

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // sytarexWrapLabel
            // 
            this.DoubleBuffered = true;
            this.Name = "sytarexWrapLabel";
            this.Resize += new System.EventHandler(this.sytarexWrapLabel_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.sytarexWrapLabel_Paint);
            this.ResumeLayout(false);

        } // InitializeComponent
    } // sytarexWrapLabel
}
