using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Dialogs;
using ZennoRia.Properties;

namespace ZennoRia.Controls
{
	/// <summary>
	/// Lists the system materials and lets the user edit their own materials.
	/// </summary>
	public class UserMaterials : System.Windows.Forms.UserControl
	{
		private BindingSource bs;
		private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
		private System.Windows.Forms.ToolStripButton cmdMaterialUser;
		private System.Windows.Forms.ToolStripButton cmdMaterialSystem;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripButton cmdAdd;
		private System.Windows.Forms.ToolStripButton cmdDelete;
		private SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered grid;
		private System.Windows.Forms.DataGridViewTextBoxColumn VelocityName;
		private System.Windows.Forms.DataGridViewTextBoxColumn Shear;
		private System.Windows.Forms.DataGridViewTextBoxColumn Long;
		private System.Windows.Forms.DataGridViewTextBoxColumn Density;
		private System.Windows.Forms.DataGridViewTextBoxColumn Impedance;
		private MaterialsHelper userMaterials = MaterialsHelper.LoadUserMaterials();

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UserMaterials()
		{
			InitializeComponent();
			cmdMaterialUser_Click(null, null);
		}

		private void cmdMaterialSystem_Click(object sender, EventArgs e)
		{
			// Show the system materials
			cmdMaterialSystem.Checked = true;
			cmdMaterialUser.Checked = false;

			MaterialsHelper systemMaterials = MaterialsHelper.GetSystemMaterialsList();

			grid.ReadOnly = true;
			grid.RowHeadersVisible = false;
			grid.DataSource = systemMaterials;

			UpdateToolbarState();
		}

		private void UpdateToolbarState()
		{
			cmdAdd.Visible = cmdDelete.Visible = cmdMaterialUser.Checked;
			cmdDelete.Enabled = grid.CurrentCell != null;
		}

		private void cmdMaterialUser_Click(object sender, EventArgs e)
		{
			// Show the user materials
			cmdMaterialSystem.Checked = false;
			cmdMaterialUser.Checked = true;

			grid.ReadOnly = false;
			grid.RowHeadersVisible = false;
			bs = new BindingSource();
			bs.DataSource = userMaterials;
			grid.DataSource = bs;

			UpdateToolbarState();
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			grid.EndEdit();

			// Add a new material
			string name = "";
			if (InputBox.ShowDialog("Add New Material", "Enter the name of the new material", ref name, "", "Add Material", "Cancel") == DialogResult.OK)
			{
				bs.Add(new Material(name));
			}
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			UpdateToolbarState();
		}

		private void cmdDelete_Click(object sender, EventArgs e)
		{
			DataGridViewCell cell = grid.CurrentCell;

			if (cell != null)
			{
				Material m = cell.OwningRow.DataBoundItem as Material;
				if (m != null)
				{
					string cap = /*$2051,0*/"Delete Material"/**/;
					if (DeleteMessageBox.ShowDialog("Are you sure you want to delete this material?",
						cap, "Delete", "Don't Delete") == DialogResult.OK)
					{
						bs.Remove(m);
						UpdateToolbarState();
					}
				}
			}
		}

		public void SaveEdits()
		{
			grid.EndEdit();
			userMaterials.SaveUserMaterials();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.cmdMaterialUser = new System.Windows.Forms.ToolStripButton();
			this.cmdMaterialSystem = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cmdAdd = new System.Windows.Forms.ToolStripButton();
			this.cmdDelete = new System.Windows.Forms.ToolStripButton();
			this.grid = new SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered();
			this.VelocityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Shear = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Long = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Density = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Impedance = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.toolbar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// toolbar
			// 
			this.toolbar.AutoSize = false;
			this.toolbar.BackColor = System.Drawing.Color.Gainsboro;
			this.toolbar.ClickThrough = true;
			this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
			this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmdMaterialUser,
			this.cmdMaterialSystem,
			this.toolStripLabel1,
			this.cmdAdd,
			this.cmdDelete});
			this.toolbar.Location = new System.Drawing.Point(0, 0);
			this.toolbar.Name = "toolbar";
			this.toolbar.OfficeRendererStyle = (SYTAREX.UI.Plastic.OfficeRendererStyles)1;
			this.toolbar.OverrideBackground = false;
			this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.toolbar.ShowButtonAlways = false;
			this.toolbar.ShowDropButtonAlways = false;
			this.toolbar.Size = new System.Drawing.Size(689, 30);
			this.toolbar.SuppressHighlighting = false;
			this.toolbar.TabIndex = 0;
			this.toolbar.Text = "plasticToolStrip1";
			// 
			// cmdMaterialUser
			// 
			this.cmdMaterialUser.Image = Resources.MaterialUser;
			this.cmdMaterialUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdMaterialUser.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdMaterialUser.Name = "cmdMaterialUser";
			this.cmdMaterialUser.Size = new System.Drawing.Size(149, 22);
			this.cmdMaterialUser.Text = "$2048 User Materials";
			this.cmdMaterialUser.Click += new System.EventHandler(this.cmdMaterialUser_Click);
			// 
			// cmdMaterialSystem
			// 
			this.cmdMaterialSystem.Image = Resources.MaterialSystem;
			this.cmdMaterialSystem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdMaterialSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdMaterialSystem.Name = "cmdMaterialSystem";
			this.cmdMaterialSystem.Size = new System.Drawing.Size(163, 22);
			this.cmdMaterialSystem.Text = "$2049 System Materials";
			this.cmdMaterialSystem.Click += new System.EventHandler(this.cmdMaterialSystem_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(29, 22);
			this.toolStripLabel1.Text = "       ";
			// 
			// cmdAdd
			// 
			this.cmdAdd.Image = Resources.MaterialAdd;
			this.cmdAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(140, 22);
			this.cmdAdd.Text = "$2050 Add Material";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Image = Resources.MaterialDelete;
			this.cmdDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(156, 22);
			this.cmdDelete.Text = "$2051 Delete Material";
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.VelocityName,
			this.Shear,
			this.Long,
			this.Density,
			this.Impedance});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 30);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(689, 287);
			this.grid.TabIndex = 1;
			this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
			// 
			// VelocityName
			// 
			this.VelocityName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.VelocityName.DataPropertyName = "Name";
			this.VelocityName.HeaderText = "$1534 Name";
			this.VelocityName.Name = "VelocityName";
			// 
			// Shear
			// 
			this.Shear.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Shear.DataPropertyName = "VelocityShear";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Shear.DefaultCellStyle = dataGridViewCellStyle1;
			this.Shear.HeaderText = "$1273 Shear";
			this.Shear.Name = "Shear";
			this.Shear.Width = 93;
			// 
			// Long
			// 
			this.Long.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Long.DataPropertyName = "VelocityLong";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Long.DefaultCellStyle = dataGridViewCellStyle2;
			this.Long.HeaderText = "$1272 Compression";
			this.Long.Name = "Long";
			this.Long.Width = 114;
			// 
			// Density
			// 
			this.Density.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Density.DataPropertyName = "Density";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Density.DefaultCellStyle = dataGridViewCellStyle3;
			this.Density.HeaderText = "$2052 Density";
			this.Density.Name = "Density";
			this.Density.Width = 92;
			// 
			// Impedance
			// 
			this.Impedance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Impedance.DataPropertyName = "Impedance";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.Impedance.DefaultCellStyle = dataGridViewCellStyle4;
			this.Impedance.HeaderText = "$2053 Impedance";
			this.Impedance.Name = "Impedance";
			this.Impedance.Width = 108;
			// 
			// UserMaterials
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grid);
			this.Controls.Add(this.toolbar);
			this.Name = "UserMaterials";
			this.Size = new System.Drawing.Size(689, 317);
			this.toolbar.ResumeLayout(false);
			this.toolbar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
