namespace ZennoRia.Controls.Misc_IU.UserVelocityTable
{
    partial class UserVelocities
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
			this.gridVelocities = new SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered();
			this.VelocityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Shear = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Long = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dock1 = new SYTAREX.UI.Plastic.Dock();
			this.cmdDelete = new SYTAREX.UI.Plastic.ToolButton();
			this.cmdAddVelovity = new SYTAREX.UI.Plastic.ToolButton();
			((System.ComponentModel.ISupportInitialize)(this.gridVelocities)).BeginInit();
			this.dock1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridVelocities
			// 
			this.gridVelocities.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridVelocities.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VelocityName,
            this.Shear,
            this.Long});
			this.gridVelocities.Location = new System.Drawing.Point(25, 50);
			this.gridVelocities.Name = "gridVelocities";
			this.gridVelocities.Size = new System.Drawing.Size(240, 150);
			this.gridVelocities.TabIndex = 0;
			this.VelocityName.HeaderText = "_Name";
			this.VelocityName.Name = "VelocityName";
			this.Shear.HeaderText = "Shear";
			this.Shear.Name = "Shear";
			this.Long.HeaderText = "Long";
			this.Long.Name = "Long";
			// 
			// dock1
			// 
			this.dock1.ColorFrom = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
			this.dock1.ColorTo = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
			this.dock1.Controls.Add(this.cmdDelete);
			this.dock1.Controls.Add(this.cmdAddVelovity);
			this.dock1.Dock = System.Windows.Forms.DockStyle.Top;
			this.dock1.Location = new System.Drawing.Point(0, 0);
			this.dock1.Name = "dock1";
			this.dock1.Plastic = true;
			this.dock1.ShowSeperator = false;
			this.dock1.Size = new System.Drawing.Size(608, 28);
			this.dock1.TabIndex = 1;
			// 
			// cmdDelete
			// 
			this.cmdDelete.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdDelete.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.TopCenterBoth;
			this.cmdDelete.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Button;
			this.cmdDelete.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.cmdDelete.Checked = false;
			this.cmdDelete.CustomDraw = null;
			this.cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdDelete.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Arrow;
			this.cmdDelete.DropDownControl = null;
			this.cmdDelete.DropDownMenu = null;
			this.cmdDelete.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdDelete.Image = global::ZennoRia.Properties.Resources.Edit_Redo;
			this.cmdDelete.Location = new System.Drawing.Point(99, 3);
			this.cmdDelete.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cmdDelete.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdDelete.MinimumSize = new System.Drawing.Size(145, 22);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.ShowArrow = false;
			this.cmdDelete.ShowDisabledBackground = true;
			this.cmdDelete.Size = new System.Drawing.Size(145, 22);
			this.cmdDelete.TabIndex = 3;
			this.cmdDelete.Text = "$2044 Remove Velocity";
			this.cmdDelete.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
			// 
			// cmdAddVelovity
			// 
			this.cmdAddVelovity.BackColor = System.Drawing.Color.Gainsboro;
			this.cmdAddVelovity.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.TopCenterBoth;
			this.cmdAddVelovity.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Button;
			this.cmdAddVelovity.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Normal;
			this.cmdAddVelovity.Checked = false;
			this.cmdAddVelovity.CustomDraw = null;
			this.cmdAddVelovity.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdAddVelovity.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.Arrow;
			this.cmdAddVelovity.DropDownControl = null;
			this.cmdAddVelovity.DropDownMenu = null;
			this.cmdAddVelovity.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.cmdAddVelovity.Image = global::ZennoRia.Properties.Resources.ProbeOpen;
			this.cmdAddVelovity.Location = new System.Drawing.Point(3, 3);
			this.cmdAddVelovity.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cmdAddVelovity.MaximumSize = new System.Drawing.Size(200, 22);
			this.cmdAddVelovity.MinimumSize = new System.Drawing.Size(124, 22);
			this.cmdAddVelovity.Name = "cmdAddVelovity";
			this.cmdAddVelovity.ShowArrow = false;
			this.cmdAddVelovity.ShowDisabledBackground = true;
			this.cmdAddVelovity.Size = new System.Drawing.Size(124, 22);
			this.cmdAddVelovity.TabIndex = 2;
			this.cmdAddVelovity.Text = "$2043 Add Velocity";
			this.cmdAddVelovity.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.Left;
			// 
			// UserVelocities
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.gridVelocities);
			this.Controls.Add(this.dock1);
			this.Name = "UserVelocities";
			this.Size = new System.Drawing.Size(608, 227);
			this.Load += new System.EventHandler(this.UserVelocities_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridVelocities)).EndInit();
			this.dock1.ResumeLayout(false);
			this.dock1.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

		private SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered gridVelocities;
		private SYTAREX.UI.Plastic.Dock dock1;
		private SYTAREX.UI.Plastic.ToolButton cmdDelete;
		private SYTAREX.UI.Plastic.ToolButton cmdAddVelovity;
		private System.Windows.Forms.DataGridViewTextBoxColumn VelocityName;
		private System.Windows.Forms.DataGridViewTextBoxColumn Shear;
		private System.Windows.Forms.DataGridViewTextBoxColumn Long;
    }
}
