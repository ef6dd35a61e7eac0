namespace SYTAREX.UI.Graphite
{
    partial class RotationSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtAngle;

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
            this.txtAngle = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtAngle
            // 
            this.txtAngle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAngle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtAngle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAngle.Location = new System.Drawing.Point(2, 29);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Size = new System.Drawing.Size(41, 14);
            this.txtAngle.TabIndex = 0;
            this.txtAngle.Text = "0";
            this.txtAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAngle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAngle_KeyPress);
            this.txtAngle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAngle_KeyUp);
            // 
            // RotationSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.txtAngle);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(45, 45);
            this.MinimumSize = new System.Drawing.Size(45, 45);
            this.Name = "RotationSelector";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(45, 45);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AngleSelector_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AngleSelector_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AngleSelector_MouseMove);
            this.Resize += new System.EventHandler(this.AngleSelector_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
