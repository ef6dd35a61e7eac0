/*
 * Shows one page's entry in a print dialog: a toolstrip with a print toggle, a caption and top
 * view, side view and probe toggles, above a preview picture. All four toggles share
 * cmdPrint_CheckedChanged, which refreshes the print icon and reports this control to its
 * PrintDrawings parent form, so the host hears of every toggle change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoRia.Properties;

namespace ZennoRia.Printing
{
    public class PrintPageOptions : UserControl
    {
        private string _DrawingID;
        private SYTAREX.UI.Plastic.PlasticToolStrip plasticToolStrip1;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripLabel lblCaption;
        private System.Windows.Forms.ToolStripButton cmdTop;
        private System.Windows.Forms.ToolStripButton cmdFront;
        private System.Windows.Forms.ToolStripButton cmdProbe;
        internal System.Windows.Forms.PictureBox preview;
        private System.ComponentModel.IContainer components = null;

        public PrintPageOptions()
        {
            InitializeComponent();
        }

        private void PrintPageOptions_Load(object sender, EventArgs e)
        {
            // Replaces the designer height of 131 once loaded, so each page entry is 200 pixels
            // tall.
            this.Height = 200;
        }
        #region public properties
        public bool ShowPrintOptions
        {
            get { return cmdFront.Visible; }
            // Shows or hides the three view toggles together but never the print toggle; the
            // getter reports only the side view toggle.
            set
            {
                cmdFront.Visible = value;
                cmdTop.Visible = value;
                cmdProbe.Visible = value;
            }
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set
            {
                lblCaption.Text = value;
            }
        }

        public bool PrintPage
        {
            get { return cmdPrint.Checked; }
            // A changed value raises CheckedChanged, which already refreshes the icon and notifies
            // the owner; this explicit call also covers assigning the current value, when no event
            // fires.
            set
            {
                cmdPrint.Checked = value;
                UpdateToolbarState();
            }
        }

        /// <summary>
        /// Setting any of these from code to a new value raises CheckedChanged and notifies the
        /// owner form, just as a click does.
        /// </summary>
        public bool ShowSideView
        {
            get { return cmdFront.Checked; }
            set { cmdFront.Checked = value; }
        }
        public bool ShowTopView
        {
            get { return cmdTop.Checked; }
            set { cmdTop.Checked = value; }
        }
        public bool ShowProbes
        {
            get { return cmdProbe.Checked; }
            set { cmdProbe.Checked = value; }
        }


        public string DrawingID
        {
            get { return _DrawingID; }
            set { _DrawingID = value; }
        }
        #endregion

        private void cmdPrint_CheckedChanged(object sender, EventArgs e)
        {
            UpdateToolbarState();
            // The cast throws unless the parent form is a PrintDrawings; the designer sets Checked
            // before attaching this handler, so initialisation never reaches this line.
            PrintDrawings owner = (PrintDrawings)this.ParentForm;
            owner.PageOptionsChanged(this);
        }

        private void UpdateToolbarState()
        {
            if (cmdPrint.Checked)
                cmdPrint.Image = Resources.Print;
            else
                cmdPrint.Image = Resources.FileNoPrint;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.preview = new System.Windows.Forms.PictureBox();
            this.plasticToolStrip1 = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.lblCaption = new System.Windows.Forms.ToolStripLabel();
            this.cmdTop = new System.Windows.Forms.ToolStripButton();
            this.cmdFront = new System.Windows.Forms.ToolStripButton();
            this.cmdProbe = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.preview)).BeginInit();
            this.plasticToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // preview
            this.preview.BackColor = System.Drawing.Color.White;
            this.preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preview.Location = new System.Drawing.Point(0, 30);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(224, 101);
            this.preview.TabIndex = 1;
            this.preview.TabStop = false;
            // plasticToolStrip1
            this.plasticToolStrip1.AutoSize = false;
            this.plasticToolStrip1.ClickThrough = true;
            this.plasticToolStrip1.Font = new System.Drawing.Font("Calibri", 10F);
            this.plasticToolStrip1.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.plasticToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.plasticToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdPrint,
            this.lblCaption,
            this.cmdTop,
            this.cmdFront,
            this.cmdProbe});
            this.plasticToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.plasticToolStrip1.Name = "plasticToolStrip1";
            this.plasticToolStrip1.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Beige;
            this.plasticToolStrip1.OverrideBackground = false;
            this.plasticToolStrip1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.plasticToolStrip1.ShowButtonAlways = false;
            this.plasticToolStrip1.ShowDropButtonAlways = false;
            this.plasticToolStrip1.Size = new System.Drawing.Size(224, 30);
            this.plasticToolStrip1.SuppressHighlighting = false;
            this.plasticToolStrip1.TabIndex = 2;
            this.plasticToolStrip1.Text = "plasticToolStrip1";
            // cmdPrint
            this.cmdPrint.Checked = true;
            this.cmdPrint.CheckOnClick = true;
            this.cmdPrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmdPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdPrint.Image = global::ZennoRia.Properties.Resources.Print;
            this.cmdPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cmdPrint.Size = new System.Drawing.Size(23, 22);
            this.cmdPrint.Text = "Enable Printing";
            this.cmdPrint.CheckedChanged += new System.EventHandler(this.cmdPrint_CheckedChanged);
            // lblCaption
            this.lblCaption.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.lblCaption.Size = new System.Drawing.Size(93, 22);
            this.lblCaption.Text = "toolStripLabel1";
            // cmdTop
            this.cmdTop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdTop.Checked = true;
            this.cmdTop.CheckOnClick = true;
            this.cmdTop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmdTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdTop.Image = global::ZennoRia.Properties.Resources.ViewTop;
            this.cmdTop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdTop.Name = "cmdTop";
            this.cmdTop.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cmdTop.Size = new System.Drawing.Size(23, 22);
            this.cmdTop.Text = "Show Top View";
            this.cmdTop.CheckedChanged += new System.EventHandler(this.cmdPrint_CheckedChanged);
            // cmdFront
            this.cmdFront.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdFront.Checked = true;
            this.cmdFront.CheckOnClick = true;
            this.cmdFront.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmdFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdFront.Image = global::ZennoRia.Properties.Resources.ViewFront;
            this.cmdFront.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdFront.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdFront.Name = "cmdFront";
            this.cmdFront.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cmdFront.Size = new System.Drawing.Size(23, 22);
            this.cmdFront.Text = "Show Side View";
            this.cmdFront.CheckedChanged += new System.EventHandler(this.cmdPrint_CheckedChanged);
            // cmdProbe
            this.cmdProbe.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdProbe.Checked = true;
            this.cmdProbe.CheckOnClick = true;
            this.cmdProbe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmdProbe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdProbe.Image = global::ZennoRia.Properties.Resources.ProbeVisible;
            this.cmdProbe.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdProbe.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdProbe.Name = "cmdProbe";
            this.cmdProbe.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cmdProbe.Size = new System.Drawing.Size(23, 22);
            this.cmdProbe.Text = "Show Probes";
            this.cmdProbe.CheckedChanged += new System.EventHandler(this.cmdPrint_CheckedChanged);
            // PrintPageOptions
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.preview);
            this.Controls.Add(this.plasticToolStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PrintPageOptions";
            this.Size = new System.Drawing.Size(224, 131);
            this.Load += new System.EventHandler(this.PrintPageOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.preview)).EndInit();
            this.plasticToolStrip1.ResumeLayout(false);
            this.plasticToolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
