namespace SYTAREX.UI.Misc
{
    partial class DiagLogView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.cmdClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cmdClear = new System.Windows.Forms.ToolStripButton();
            this.cmdCopy = new System.Windows.Forms.ToolStripButton();
            this.txtDebug = new SYTAREX.UI.FastColoredTextBoxNS.FastColoredTextBox();
            this.toolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebug)).BeginInit();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.AutoSize = false;
            this.toolbar.ClickThrough = true;
            this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdClose,
            this.toolStripLabel1,
            this.cmdClear,
            this.cmdCopy});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2010;
            this.toolbar.OverrideBackground = false;
            this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolbar.ShowButtonAlways = false;
            this.toolbar.ShowDropButtonAlways = false;
            this.toolbar.Size = new System.Drawing.Size(531, 30);
            this.toolbar.SuppressHighlighting = false;
            this.toolbar.TabIndex = 0;
            this.toolbar.Text = "plasticToolStrip1";
            // 
            // cmdClose
            // 
            this.cmdClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdClose.Image = global::SYTAREX.UI.Properties.Resources.FileClose;
            this.cmdClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(23, 22);
            this.cmdClose.Text = "toolStripButton1";
            this.cmdClose.ToolTipText = "Close Diagnostics Log";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(95, 22);
            this.toolStripLabel1.Text = "Diagnostics Log";
            // 
            // cmdClear
            // 
            this.cmdClear.Image = global::SYTAREX.UI.Properties.Resources.ClearLog;
            this.cmdClear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(57, 22);
            this.cmdClear.Text = "Clear";
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // cmdCopy
            // 
            this.cmdCopy.Image = global::SYTAREX.UI.Properties.Resources.EditCopy;
            this.cmdCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new System.Drawing.Size(55, 22);
            this.cmdCopy.Text = "Copy";
            this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
            // 
            // txtDebug
            // 
            this.txtDebug.AutoScrollMinSize = new System.Drawing.Size(154, 14);
            this.txtDebug.BackBrush = null;
            this.txtDebug.CharHeight = 14;
            this.txtDebug.CharWidth = 8;
            this.txtDebug.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDebug.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.txtDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDebug.IsReplaceMode = false;
            this.txtDebug.Language = SYTAREX.UI.FastColoredTextBoxNS.Language.SQL;
            this.txtDebug.Location = new System.Drawing.Point(0, 30);
            this.txtDebug.Name = "txtDebug";
            this.txtDebug.Paddings = new System.Windows.Forms.Padding(0);
            this.txtDebug.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.txtDebug.ShowLineNumbers = false;
            this.txtDebug.Size = new System.Drawing.Size(531, 153);
            this.txtDebug.TabIndex = 1;
            this.txtDebug.Text = "fastColoredTextBox1";
            this.txtDebug.Zoom = 100;
            // 
            // DiagLogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDebug);
            this.Controls.Add(this.toolbar);
            this.Name = "DiagLogView";
            this.Size = new System.Drawing.Size(531, 183);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebug)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton cmdClose;
        private System.Windows.Forms.ToolStripButton cmdClear;
        private System.Windows.Forms.ToolStripButton cmdCopy;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private SYTAREX.UI.FastColoredTextBoxNS.FastColoredTextBox txtDebug;
    }
}
