namespace ZennoRia.Misc_Forms
{
    partial class SoftLocked
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dock1 = new SYTAREX.UI.Plastic.Dock();
            this.cmdPurchaseLicense = new System.Windows.Forms.Button();
            this.cmdActivate = new System.Windows.Forms.Button();
            this.tooltip = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.dock1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.pictureBox1);
            this.panel.Controls.Add(this.label1);
            this.panel.Controls.Add(this.dock1);
            this.panel.Location = new System.Drawing.Point(409, 219);
            this.panel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(656, 144);
            this.panel.TabIndex = 0;
            this.tooltip.SetToolTipImage(this.panel, null);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ZennoRia.Properties.Resources.SoftLocked;
            this.pictureBox1.Location = new System.Drawing.Point(12, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(61, 69);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.tooltip.SetToolTipImage(this.pictureBox1, null);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(86, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(557, 61);
            this.label1.TabIndex = 1;
            this.label1.Text = "$2090 BeamTool was unable to find a license on this computer.  Please activate your license or purchase a new license to proceed.";
            this.tooltip.SetToolTipImage(this.label1, null);
            // 
            // dock1
            // 
            this.dock1.ColorFrom = System.Drawing.Color.WhiteSmoke;
            this.dock1.ColorTo = System.Drawing.Color.Gainsboro;
            this.dock1.Controls.Add(this.cmdPurchaseLicense);
            this.dock1.Controls.Add(this.cmdActivate);
            this.dock1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dock1.Location = new System.Drawing.Point(0, 85);
            this.dock1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dock1.Name = "dock1";
            this.dock1.Plastic = false;
            this.dock1.ShowSeperator = true;
            this.dock1.Size = new System.Drawing.Size(654, 57);
            this.dock1.TabIndex = 0;
            this.dock1.Text = "dock1";
            this.tooltip.SetToolTipImage(this.dock1, null);
            // 
            // cmdPurchaseLicense
            // 
            this.cmdPurchaseLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPurchaseLicense.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPurchaseLicense.Location = new System.Drawing.Point(468, 16);
            this.cmdPurchaseLicense.Margin = new System.Windows.Forms.Padding(12);
            this.cmdPurchaseLicense.Name = "cmdPurchaseLicense";
            this.cmdPurchaseLicense.Size = new System.Drawing.Size(175, 28);
            this.cmdPurchaseLicense.TabIndex = 0;
            this.cmdPurchaseLicense.Text = "$2091 Purchase License...";
            this.tooltip.SetToolTipImage(this.cmdPurchaseLicense, null);
            this.cmdPurchaseLicense.UseVisualStyleBackColor = true;
            this.cmdPurchaseLicense.Click += new System.EventHandler(this.cmdPurchaseLicense_Click);
            // 
            // cmdActivate
            // 
            this.cmdActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdActivate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdActivate.Location = new System.Drawing.Point(12, 16);
            this.cmdActivate.Margin = new System.Windows.Forms.Padding(12);
            this.cmdActivate.Name = "cmdActivate";
            this.cmdActivate.Size = new System.Drawing.Size(118, 28);
            this.cmdActivate.TabIndex = 0;
            this.cmdActivate.Text = "$1508 Activate...";
            this.tooltip.SetToolTipImage(this.cmdActivate, null);
            this.cmdActivate.UseVisualStyleBackColor = true;
            this.cmdActivate.Click += new System.EventHandler(this.cmdActivate_Click);
            // 
            // tooltip
            // 
            this.tooltip.InitialDelay = 1000;
            this.tooltip.ShowDelay = 10000;
            // 
            // SoftLocked
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.panel);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "SoftLocked";
            this.Size = new System.Drawing.Size(1567, 770);
            this.tooltip.SetToolTipImage(this, null);
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.dock1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel;
        private SYTAREX.UI.Plastic.Dock dock1;
        private System.Windows.Forms.Button cmdPurchaseLicense;
        private System.Windows.Forms.Button cmdActivate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private SYTAREX.UI.Popups.SuperTooltip tooltip;
    }
}
