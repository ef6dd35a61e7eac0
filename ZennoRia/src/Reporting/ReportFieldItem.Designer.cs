namespace ZennoRia.Reporting
{
    partial class ReportFieldItem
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
            this.SuspendLayout();
            // 
            // ReportFieldItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(1, 1, 4, 1);
            this.MaximumSize = new System.Drawing.Size(2333, 17);
            this.MinimumSize = new System.Drawing.Size(19, 17);
            this.Name = "ReportFieldItem";
            this.Size = new System.Drawing.Size(175, 17);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.KeywordItem_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
