namespace ZennoRia.CalBlock {
    partial class StandardTargetParams {
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton cmdClose;
        private System.Windows.Forms.ToolStripLabel cmdCollapse;
        protected internal System.Windows.Forms.ToolStripLabel label;
        private SYTAREX.UI.Popups.SuperTooltip tips;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripTextBox txtRename;
        protected ZennoRia.Controls.Misc_IU.TargetAnchor Anchor;
        protected ZennoRia.UTObjects.CalBlock.UI.TargetFacePicker TargetFace;
        private System.Windows.Forms.ToolStripButton cmdVisible;
        internal System.Windows.Forms.ToolStripButton cmdMoveUp;
        internal System.Windows.Forms.ToolStripButton cmdMoveDown;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuClone;
        private System.Windows.Forms.ToolStripMenuItem mnuRename;

        #region Component Designer generated code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardTargetParams));
            this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
            this.cmdCollapse = new System.Windows.Forms.ToolStripLabel();
            this.label = new System.Windows.Forms.ToolStripLabel();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClone = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdClose = new System.Windows.Forms.ToolStripButton();
            this.txtRename = new System.Windows.Forms.ToolStripTextBox();
            this.cmdMoveUp = new System.Windows.Forms.ToolStripButton();
            this.cmdMoveDown = new System.Windows.Forms.ToolStripButton();
            this.cmdVisible = new System.Windows.Forms.ToolStripButton();
            this.tips = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.TargetFace = new ZennoRia.UTObjects.CalBlock.UI.TargetFacePicker();
            this.Anchor = new ZennoRia.Controls.Misc_IU.TargetAnchor();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.AutoSize = false;
            this.toolbar.BackColor = System.Drawing.Color.Honeydew;
            this.toolbar.ClickThrough = true;
            this.toolbar.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdCollapse,
            this.label,
            this.toolStripDropDownButton1,
            this.cmdClose,
            this.txtRename,
            this.cmdMoveUp,
            this.cmdMoveDown,
            this.cmdVisible});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Office2007Silver;
            this.toolbar.OverrideBackground = false;
            this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.toolbar.ShowButtonAlways = false;
            this.toolbar.ShowDropButtonAlways = false;
            this.toolbar.ShowItemToolTips = false;
            this.toolbar.Size = new System.Drawing.Size(672, 30);
            this.toolbar.SuppressHighlighting = false;
            this.toolbar.TabIndex = 0;
            this.tips.SetToolTipImage(this.toolbar, ((System.Drawing.Bitmap)(null)));
            this.toolbar.MouseEnter += new System.EventHandler(this.toolbar_MouseEnter);
            this.toolbar.MouseLeave += new System.EventHandler(this.toolbar_MouseLeave);
            // 
            // cmdCollapse
            // 
            this.cmdCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdCollapse.Image = global::ZennoRia.Properties.Resources.GroupExpanded;
            this.cmdCollapse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdCollapse.Name = "cmdCollapse";
            this.cmdCollapse.Size = new System.Drawing.Size(18, 22);
            this.cmdCollapse.Text = "toolStripButton1";
            this.tips.SetToolTipImage(this.cmdCollapse, ((System.Drawing.Bitmap)(null)));
            this.cmdCollapse.Click += new System.EventHandler(this.cmdCollapse_Click);
            // 
            // label
            // 
            this.label.DoubleClickEnabled = true;
            this.label.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label.Image = ((System.Drawing.Image)(resources.GetObject("label.Image")));
            this.label.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.label.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(55, 22);
            this.label.Text = "Label";
            this.tips.SetToolTipImage(this.label, ((System.Drawing.Bitmap)(null)));
            this.label.DoubleClick += new System.EventHandler(this.label_DoubleClick);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDelete,
            this.mnuClone,
            this.mnuRename});
            this.toolStripDropDownButton1.Image = global::ZennoRia.Properties.Resources.ProbeMore;
            this.toolStripDropDownButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            this.tips.SetToolTipImage(this.toolStripDropDownButton1, ((System.Drawing.Bitmap)(null)));
            // 
            // mnuDelete
            // 
            this.mnuDelete.Image = global::ZennoRia.Properties.Resources.EditDelete;
            this.mnuDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(124, 22);
            this.mnuDelete.Text = "Delete";
            this.tips.SetToolTipImage(this.mnuDelete, ((System.Drawing.Bitmap)(null)));
            this.mnuDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // mnuClone
            // 
            this.mnuClone.Image = global::ZennoRia.Properties.Resources.EditCopy;
            this.mnuClone.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuClone.Name = "mnuClone";
            this.mnuClone.Size = new System.Drawing.Size(124, 22);
            this.mnuClone.Text = "Clone";
            this.tips.SetToolTipImage(this.mnuClone, ((System.Drawing.Bitmap)(null)));
            this.mnuClone.Click += new System.EventHandler(this.mnuClone_Click);
            // 
            // mnuRename
            // 
            this.mnuRename.Image = global::ZennoRia.Properties.Resources.Rename;
            this.mnuRename.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuRename.Name = "mnuRename";
            this.mnuRename.Size = new System.Drawing.Size(124, 22);
            this.mnuRename.Text = "Rename";
            this.tips.SetToolTipImage(this.mnuRename, ((System.Drawing.Bitmap)(null)));
            this.mnuRename.Click += new System.EventHandler(this.label_DoubleClick);
            // 
            // cmdClose
            // 
            this.cmdClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdClose.CheckOnClick = true;
            this.cmdClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdClose.Image = global::ZennoRia.Properties.Resources.EditDelete;
            this.cmdClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(23, 22);
            this.cmdClose.Text = "Absolute";
            this.tips.SetToolTip(this.cmdClose, "Delete\nDeletes this target from the block.");
            this.tips.SetToolTipImage(this.cmdClose, ((System.Drawing.Bitmap)(null)));
            this.cmdClose.Visible = false;
            this.cmdClose.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // txtRename
            // 
            this.txtRename.Name = "txtRename";
            this.txtRename.Size = new System.Drawing.Size(200, 25);
            this.tips.SetToolTipImage(this.txtRename, ((System.Drawing.Bitmap)(null)));
            this.txtRename.Visible = false;
            this.txtRename.Leave += new System.EventHandler(this.txtRename_Leave);
            this.txtRename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRename_KeyDown);
            // 
            // cmdMoveUp
            // 
            this.cmdMoveUp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdMoveUp.Image = global::ZennoRia.Properties.Resources.MoveUp;
            this.cmdMoveUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdMoveUp.Name = "cmdMoveUp";
            this.cmdMoveUp.Size = new System.Drawing.Size(23, 22);
            this.cmdMoveUp.Text = "toolStripButton1";
            this.tips.SetToolTipImage(this.cmdMoveUp, ((System.Drawing.Bitmap)(null)));
            this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
            // 
            // cmdMoveDown
            // 
            this.cmdMoveDown.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdMoveDown.Image = global::ZennoRia.Properties.Resources.MoveDown;
            this.cmdMoveDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdMoveDown.Name = "cmdMoveDown";
            this.cmdMoveDown.Size = new System.Drawing.Size(23, 22);
            this.cmdMoveDown.Text = "toolStripButton2";
            this.tips.SetToolTipImage(this.cmdMoveDown, ((System.Drawing.Bitmap)(null)));
            this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
            // 
            // cmdVisible
            // 
            this.cmdVisible.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdVisible.CheckOnClick = true;
            this.cmdVisible.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdVisible.Image = global::ZennoRia.Properties.Resources.VisibilityVisible;
            this.cmdVisible.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cmdVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdVisible.Name = "cmdVisible";
            this.cmdVisible.Size = new System.Drawing.Size(23, 22);
            this.cmdVisible.Text = "toolStripButton1";
            this.tips.SetToolTipImage(this.cmdVisible, ((System.Drawing.Bitmap)(null)));
            this.cmdVisible.Click += new System.EventHandler(this.cmdVisible_Click);
            // 
            // tips
            // 
            this.tips.InitialDelay = 1000;
            this.tips.ShowDelay = 10000;
            // 
            // TargetFace
            // 
            this.TargetFace.Location = new System.Drawing.Point(0, 249);
            this.TargetFace.Name = "TargetFace";
            this.TargetFace.ShowMiddle = false;
            this.TargetFace.Size = new System.Drawing.Size(63, 24);
            this.TargetFace.TabIndex = 5;
            this.TargetFace.TargetFace = CalTargetFaces.Front;
            this.TargetFace.Text = "targetFacePicker1";
            this.tips.SetToolTipImage(this.TargetFace, ((System.Drawing.Bitmap)(null)));
            this.TargetFace.Changed += new SYTAREX.UI.SimpleEventHandler(this.TargetFace_Changed);
            // 
            // Anchor
            // 
            this.Anchor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.Anchor.AnchorCorner = ZennoRia.Controls.Misc_IU.TargetAnchorCorners.BL;
            this.Anchor.AnchorTypes = ZennoRia.Controls.Misc_IU.TargetAnchorTypes.SDH;
            this.Anchor.Location = new System.Drawing.Point(0, 36);
            this.Anchor.MinimumSize = new System.Drawing.Size(63, 64);
            this.Anchor.Name = "Anchor";
            this.Anchor.Size = new System.Drawing.Size(64, 214);
            this.Anchor.TabIndex = 4;
            this.Anchor.Text = "targetAnchor1";
            this.tips.SetToolTipImage(this.Anchor, ((System.Drawing.Bitmap)(null)));
            this.Anchor.Changed += new SYTAREX.UI.SimpleEventHandler(this.targetAnchor1_Changed);
            // 
            // StandardTargetParams
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Caption = " ";
            this.ClientColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.Controls.Add(this.TargetFace);
            this.Controls.Add(this.Anchor);
            this.Controls.Add(this.toolbar);
            this.DrawOptions = SYTAREX.UI.Graphite.GroupBox.DrawFlags.Background | SYTAREX.UI.Graphite.GroupBox.DrawFlags.Border;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "StandardTargetParams";
            this.Size = new System.Drawing.Size(672, 273);
            this.Style = SYTAREX.UI.Graphite.GroupBoxStyles.Toolbar;
            this.tips.SetToolTipImage(this, ((System.Drawing.Bitmap)(null)));
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
