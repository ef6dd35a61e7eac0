namespace ZennoRia.Defects
{
    partial class frmDefectColumnsTable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView = new SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolTipProvider = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.DataSource = this.bindingSource;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(316, 474);
            this.dataGridView.TabIndex = 0;
            this.toolTipProvider.SetToolTipImage(this.dataGridView, null);
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView_RowsAdded);
            // 
            // toolTipProvider
            // 
            this.toolTipProvider.InitialDelay = 1000;
            this.toolTipProvider.ShowDelay = 10000;
            // 
            // frmDefectColumnsTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 474);
            this.Controls.Add(this.dataGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmDefectColumnsTable";
            this.ShowInTaskbar = false;
            this.Text = "$1686 Indication Columns";
            this.toolTipProvider.SetToolTipImage(this, null);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDefectColumnsTable_FormClosing);
            this.Load += new System.EventHandler(this.frmDefectColumnsTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered dataGridView;
        private System.Windows.Forms.BindingSource bindingSource;
        private SYTAREX.UI.Popups.SuperTooltip toolTipProvider;
    }
}
