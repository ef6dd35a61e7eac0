namespace ZennoRia.Reporting
{
    partial class ReportFieldList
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
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.flow = new System.Windows.Forms.FlowLayoutPanel();
            this.reportFieldItem1 = new ZennoRia.Reporting.ReportFieldItem();
            this.flow.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtKeywords
            // 
            this.txtKeywords.BackColor = System.Drawing.Color.White;
            this.txtKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKeywords.Location = new System.Drawing.Point(1, 1);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ReadOnly = true;
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtKeywords.Size = new System.Drawing.Size(385, 94);
            this.txtKeywords.TabIndex = 0;
            // 
            // flow
            // 
            this.flow.AutoScroll = true;
            this.flow.BackColor = System.Drawing.Color.Transparent;
            this.flow.Controls.Add(this.reportFieldItem1);
            this.flow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flow.Location = new System.Drawing.Point(1, 1);
            this.flow.Name = "flow";
            this.flow.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.flow.Size = new System.Drawing.Size(385, 94);
            this.flow.TabIndex = 2;
            // 
            // reportFieldItem1
            // 
            this.reportFieldItem1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.reportFieldItem1.Location = new System.Drawing.Point(1, 1);
            this.reportFieldItem1.Margin = new System.Windows.Forms.Padding(1, 1, 4, 1);
            this.reportFieldItem1.MaximumSize = new System.Drawing.Size(2333, 17);
            this.reportFieldItem1.MinimumSize = new System.Drawing.Size(19, 17);
            this.reportFieldItem1.Name = "reportFieldItem1";
            this.reportFieldItem1.Size = new System.Drawing.Size(106, 17);
            this.reportFieldItem1.TabIndex = 0;
            this.reportFieldItem1.Text = "reportFieldItem1";
            this.reportFieldItem1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FieldMouseDown);
            // 
            // ReportFieldList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flow);
            this.Controls.Add(this.txtKeywords);
            this.Name = "ReportFieldList";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(387, 96);
            this.flow.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.FlowLayoutPanel flow;
        private ReportFieldItem reportFieldItem1;
    }
}
