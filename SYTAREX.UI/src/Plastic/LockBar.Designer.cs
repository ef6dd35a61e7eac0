namespace SYTAREX.UI.Plastic
{
    partial class LockBar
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
            this.SuspendLayout();
            // 
            // sytarexLockBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "sytarexLockBar";
            this.Size = new System.Drawing.Size(90, 109);
            this.MouseLeave += new System.EventHandler(this.sytarexLockBar_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.sytarexLockBar_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.sytarexLockBar_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sytarexLockBar_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sytarexLockBar_MouseUp);
            this.MouseEnter += new System.EventHandler(this.sytarexLockBar_MouseEnter);
            this.ResumeLayout(false);

        }
    }
}
