/*
 * A panel of four buttons for choosing a focus mode. Each click raises FocusChanged with the
 * matching FocusTypes value. The constructor subscribes the caller's handler and sizes the panel
 * to fit its buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoRia.Controls.DropDown.Focus
{
    public class FocusDropDown : UserControl
    {
        public delegate void FocusChangedDelegate(FocusTypes FocusType);
        public event FocusChangedDelegate FocusChanged;
        private void OnFocusChanged(FocusTypes FocusType) { if (FocusChanged != null) FocusChanged(FocusType); }

        private SYTAREX.UI.Plastic.DescriptionButton cmdHalfPath;
        private SYTAREX.UI.Plastic.DescriptionButton cmdProjection;
        private SYTAREX.UI.Plastic.DescriptionButton cmdTrueDepth;
        private SYTAREX.UI.Plastic.DescriptionButton cmdNone;
        private System.ComponentModel.IContainer components = null;

        public FocusDropDown(FocusDropDown.FocusChangedDelegate FocusChanged)
        {
            InitializeComponent();
            SYTAREX.UI.Services.StaticLocalization.LocalizeControls(this);

            // The parameter has the same name as the event, so this. selects the event. A null
            // argument adds nothing, and clicks then raise nothing.
            this.FocusChanged += FocusChanged;

            // With Top docking the last-added button sits highest, so cmdNone, added first, is
            // lowest. Its Bottom of 240 + 85 = 325 becomes the height, replacing the designed 352.
            this.Height = cmdNone.Bottom;
            this.Width  = cmdNone.Width;
        }

        private void cmdTrueDepth_Click(object sender, EventArgs e)
        {
            OnFocusChanged(FocusTypes.Depth);
        }

        private void cmdProjection_Click(object sender, EventArgs e)
        {
            OnFocusChanged(FocusTypes.Projection);
        }

        private void cmdHalfPath_Click(object sender, EventArgs e)
        {
            OnFocusChanged(FocusTypes.HalfPath);
        }

        private void cmdNone_Click(object sender, EventArgs e)
        {
            OnFocusChanged(FocusTypes.None);
        }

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
            this.cmdHalfPath = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdProjection = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdTrueDepth = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdNone = new SYTAREX.UI.Plastic.DescriptionButton();
            this.SuspendLayout();
            // 
            // cmdHalfPath
            // 
            this.cmdHalfPath.BackColor = Color.Transparent;
            this.cmdHalfPath.Caption = "$1592 Half Path";
            this.cmdHalfPath.CaptionPosition = default(SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions);
            this.cmdHalfPath.Checked = false;
            this.cmdHalfPath.Description = "$1593 Half Path is the distance along each beam from the point where the beam enters the piece.";
            this.cmdHalfPath.Dock = DockStyle.Top;
            this.cmdHalfPath.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmdHalfPath.ForeColor = Color.FromArgb(64, 64, 64);
            this.cmdHalfPath.HilightStyle = default(SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle);
            this.cmdHalfPath.Image = global::ZennoRia.Properties.Resources.FocusHalfPath;
            this.cmdHalfPath.Location = new Point(0, 160);
            this.cmdHalfPath.MinimumSize = new Size(24, 22);
            this.cmdHalfPath.Name = "cmdHalfPath";
            this.cmdHalfPath.ShowBackground = false;
            this.cmdHalfPath.Size = new Size(363, 80);
            this.cmdHalfPath.TabIndex = 5;
            this.cmdHalfPath.Click += new EventHandler(this.cmdHalfPath_Click);
            // 
            // cmdProjection
            // 
            this.cmdProjection.BackColor = Color.Transparent;
            this.cmdProjection.Caption = "$1594 Projection";
            this.cmdProjection.CaptionPosition = default(SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions);
            this.cmdProjection.Checked = false;
            this.cmdProjection.Description = "$1595 Projection is the specified distance in the piece parallel to the front of the wedge.";
            this.cmdProjection.Dock = DockStyle.Top;
            this.cmdProjection.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmdProjection.ForeColor = Color.FromArgb(64, 64, 64);
            this.cmdProjection.HilightStyle = default(SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle);
            this.cmdProjection.Image = global::ZennoRia.Properties.Resources.FocusProjection;
            this.cmdProjection.Location = new Point(0, 80);
            this.cmdProjection.MinimumSize = new Size(24, 22);
            this.cmdProjection.Name = "cmdProjection";
            this.cmdProjection.ShowBackground = false;
            this.cmdProjection.Size = new Size(363, 80);
            this.cmdProjection.TabIndex = 4;
            this.cmdProjection.Click += new EventHandler(this.cmdProjection_Click);
            // 
            // cmdTrueDepth
            // 
            this.cmdTrueDepth.BackColor = Color.Transparent;
            this.cmdTrueDepth.Caption = "$1596 True Depth";
            this.cmdTrueDepth.CaptionPosition = default(SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions);
            this.cmdTrueDepth.Checked = false;
            this.cmdTrueDepth.Description = "$1597 True depth is the specified distance into the piece parallel to the bottom of the wedge.";
            this.cmdTrueDepth.Dock = DockStyle.Top;
            this.cmdTrueDepth.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmdTrueDepth.ForeColor = Color.FromArgb(64, 64, 64);
            this.cmdTrueDepth.HilightStyle = default(SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle);
            this.cmdTrueDepth.Image = global::ZennoRia.Properties.Resources.FocusDepth;
            this.cmdTrueDepth.Location = new Point(0, 0);
            this.cmdTrueDepth.MinimumSize = new Size(24, 22);
            this.cmdTrueDepth.Name = "cmdTrueDepth";
            this.cmdTrueDepth.ShowBackground = false;
            this.cmdTrueDepth.Size = new Size(363, 80);
            this.cmdTrueDepth.TabIndex = 3;
            this.cmdTrueDepth.Click += new EventHandler(this.cmdTrueDepth_Click);
            // 
            // cmdNone
            // 
            this.cmdNone.BackColor = Color.Transparent;
            this.cmdNone.Caption = "$1598 None";
            this.cmdNone.CaptionPosition = default(SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions);
            this.cmdNone.Checked = false;
            this.cmdNone.Description = "$1599 Do not perform focusing";
            this.cmdNone.Dock = DockStyle.Top;
            this.cmdNone.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmdNone.ForeColor = Color.FromArgb(64, 64, 64);
            this.cmdNone.HilightStyle = default(SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle);
            this.cmdNone.Image = global::ZennoRia.Properties.Resources.FocusNone;
            this.cmdNone.Location = new Point(0, 240);
            this.cmdNone.MinimumSize = new Size(24, 22);
            this.cmdNone.Name = "cmdNone";
            this.cmdNone.ShowBackground = false;
            this.cmdNone.Size = new Size(363, 85);
            this.cmdNone.TabIndex = 6;
            this.cmdNone.Click += new EventHandler(this.cmdNone_Click);
            // 
            // FocusDropDown
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.cmdNone);
            this.Controls.Add(this.cmdHalfPath);
            this.Controls.Add(this.cmdProjection);
            this.Controls.Add(this.cmdTrueDepth);
            this.Margin = new Padding(0);
            this.Name = "FocusDropDown";
            this.Size = new Size(363, 352);
            this.ResumeLayout(false);
        }
    }
}
