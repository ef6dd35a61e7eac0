namespace ZennoRia.Modules.Visualizations
{
	partial class AnimationControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnimationControl));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.chkLoop = new System.Windows.Forms.CheckBox();
			this.speedSlider = new SYTAREX.UI.Graphite.SpinSlider();
			this.positionSlider = new SYTAREX.UI.Graphite.SpinSlider();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.superTooltip1 = new SYTAREX.UI.Popups.SuperTooltip(this.components);
			this.cmdPlayPause = new System.Windows.Forms.Button();
			this.scrRange = new SYTAREX.UI.Graphite.ScaleScrollBarH();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "$2167 Animation Speed";
			this.superTooltip1.SetToolTipImage(this.label1, null);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "$2166 Position";
			this.superTooltip1.SetToolTipImage(this.label2, null);
			// 
			// chkLoop
			// 
			this.chkLoop.AutoSize = true;
			this.chkLoop.Checked = true;
			this.chkLoop.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLoop.Location = new System.Drawing.Point(3, 98);
			this.chkLoop.Name = "chkLoop";
			this.chkLoop.Size = new System.Drawing.Size(83, 17);
			this.chkLoop.TabIndex = 6;
			this.chkLoop.Text = "$2168 Loop";
			this.superTooltip1.SetToolTip(this.chkLoop, "$2189 Whether or not the animation will continue when it reaches the end");
			this.superTooltip1.SetToolTipImage(this.chkLoop, null);
			this.chkLoop.UseVisualStyleBackColor = true;
			// 
			// speedSlider
			// 
			this.speedSlider.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.speedSlider.CaptionWidth = 100;
			this.speedSlider.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Normal;
			this.speedSlider.FillVisible = true;
			this.speedSlider.Format = "0.0";
			this.speedSlider.Glyph = null;
			this.speedSlider.HardMax = 1E+07F;
			this.speedSlider.HardMin = -1E+07F;
			this.speedSlider.HideDisabledText = false;
			this.speedSlider.Increment = 1F;
			this.speedSlider.Key = null;
			this.speedSlider.Location = new System.Drawing.Point(3, 73);
			this.speedSlider.Max = 100F;
			this.speedSlider.MaximumSize = new System.Drawing.Size(99100, 15);
			this.speedSlider.Min = 0F;
			this.speedSlider.MinimumSize = new System.Drawing.Size(80, 15);
			this.speedSlider.Name = "speedSlider";
			this.speedSlider.OverrideMax = true;
			this.speedSlider.ScaleValue = 0F;
			this.speedSlider.ShowDisabledValue = true;
			this.speedSlider.Size = new System.Drawing.Size(428, 15);
			this.speedSlider.TabIndex = 2;
			this.speedSlider.Text = null;
			this.speedSlider.TicSpace = 0F;
			this.superTooltip1.SetToolTip(this.speedSlider, "$2188 Adjust the speed of the animation");
			this.superTooltip1.SetToolTipImage(this.speedSlider, null);
			this.speedSlider.UnitLabel = null;
			this.speedSlider.UnitMode = SYTAREX.UI.UnitModes.Custom;
			this.speedSlider.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			this.speedSlider.UnitWidth = 25;
			this.speedSlider.Value = 0F;
			this.speedSlider.ValueCM = 0F;
			this.speedSlider.ValueDM = 0F;
			this.speedSlider.ValueFT = 0F;
			this.speedSlider.ValueIN = 0F;
			this.speedSlider.ValueM = 0F;
			this.speedSlider.ValueMM = 0F;
			this.speedSlider.Changed += new System.EventHandler(this.speedSlider_Changed);
			// 
			// positionSlider
			// 
			this.positionSlider.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Left;
			this.positionSlider.CaptionWidth = 100;
			this.positionSlider.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Normal;
			this.positionSlider.FillVisible = true;
			this.positionSlider.Format = "0.00";
			this.positionSlider.Glyph = null;
			this.positionSlider.HardMax = 1E+07F;
			this.positionSlider.HardMin = -1E+07F;
			this.positionSlider.HideDisabledText = false;
			this.positionSlider.Increment = 1F;
			this.positionSlider.Key = null;
			this.positionSlider.Location = new System.Drawing.Point(3, 24);
			this.positionSlider.Max = 100F;
			this.positionSlider.MaximumSize = new System.Drawing.Size(99100, 15);
			this.positionSlider.Min = 0F;
			this.positionSlider.MinimumSize = new System.Drawing.Size(80, 15);
			this.positionSlider.Name = "positionSlider";
			this.positionSlider.OverrideMax = true;
			this.positionSlider.ScaleValue = 0F;
			this.positionSlider.ShowDisabledValue = true;
			this.positionSlider.Size = new System.Drawing.Size(428, 15);
			this.positionSlider.TabIndex = 1;
			this.positionSlider.Text = null;
			this.positionSlider.TicSpace = 0F;
			this.superTooltip1.SetToolTip(this.positionSlider, "$2187 The current position of the animation");
			this.superTooltip1.SetToolTipImage(this.positionSlider, null);
			this.positionSlider.UnitLabel = "µs";
			this.positionSlider.UnitMode = SYTAREX.UI.UnitModes.Time;
			this.positionSlider.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
			this.positionSlider.UnitWidth = 25;
			this.positionSlider.Value = 0F;
			this.positionSlider.ValueCM = 0F;
			this.positionSlider.ValueDM = 0F;
			this.positionSlider.ValueFT = 0F;
			this.positionSlider.ValueIN = 0F;
			this.positionSlider.ValueM = 0F;
			this.positionSlider.ValueMM = 0F;
			this.positionSlider.Changed += new System.EventHandler(this.positionSlider_Changed);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "$2226 Pause";
			this.superTooltip1.SetToolTipImage(this.toolStripButton1, null);
			// 
			// superTooltip1
			// 
			this.superTooltip1.InitialDelay = 1000;
			this.superTooltip1.ShowDelay = 10000;
			// 
			// cmdPlayPause
			// 
			this.cmdPlayPause.Image = global::ZennoRia.Properties.Resources.playpause;
			this.cmdPlayPause.Location = new System.Drawing.Point(89, 94);
			this.cmdPlayPause.Name = "cmdPlayPause";
			this.cmdPlayPause.Size = new System.Drawing.Size(28, 23);
			this.cmdPlayPause.TabIndex = 7;
			this.superTooltip1.SetToolTip(this.cmdPlayPause, "$2196 Play/Pause Animation");
			this.superTooltip1.SetToolTipImage(this.cmdPlayPause, null);
			this.cmdPlayPause.UseVisualStyleBackColor = true;
			// 
			// scrRange
			// 
			this.scrRange.End = 60;
			this.scrRange.Length = 50;
			this.scrRange.Location = new System.Drawing.Point(2, 39);
			this.scrRange.Max = 100;
			this.scrRange.Min = 0;
			this.scrRange.Name = "scrRange";
			this.scrRange.Size = new System.Drawing.Size(340, 10);
			this.scrRange.Start = 10;
			this.scrRange.TabIndex = 8;
			this.scrRange.Text = "scaleScrollBarH1";
			this.superTooltip1.SetToolTip(this.scrRange, "$2186 Adjust the range (start/stop) of the animation playback");
			this.superTooltip1.SetToolTipImage(this.scrRange, null);
			this.scrRange.Changed += new SYTAREX.UI.SimpleEventHandler(this.scrRange_Changed);
			// 
			// AnimationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.scrRange);
			this.Controls.Add(this.cmdPlayPause);
			this.Controls.Add(this.positionSlider);
			this.Controls.Add(this.speedSlider);
			this.Controls.Add(this.chkLoop);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.MinimumSize = new System.Drawing.Size(430, 123);
			this.Name = "AnimationControl";
			this.Size = new System.Drawing.Size(446, 123);
			this.superTooltip1.SetToolTipImage(this, null);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private SYTAREX.UI.Graphite.SpinSlider positionSlider;
		private System.Windows.Forms.Timer timer1;
		private SYTAREX.UI.Graphite.SpinSlider speedSlider;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkLoop;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		public SYTAREX.UI.Popups.SuperTooltip superTooltip1;
		private System.Windows.Forms.Button cmdPlayPause;
		private SYTAREX.UI.Graphite.ScaleScrollBarH scrRange;
	}
}
