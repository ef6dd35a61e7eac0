/*
 * A popup panel of three stacked buttons for adding a notch, flat-bottom hole or side-drilled hole
 * target. Owners attach click handlers through write-only properties. An empty ToolStripDropDown
 * subclass sits alongside it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.CalBlock
{
    public class TargetPicker : SYTAREX.UI.Popups.PopupContentUserControl
    {
        private SYTAREX.UI.Plastic.DescriptionButton cmdNotch;
        private SYTAREX.UI.Plastic.DescriptionButton cmdFBH;
        private SYTAREX.UI.Plastic.DescriptionButton cmdSDH;
        private System.ComponentModel.IContainer components = null;

        public TargetPicker()
        {
            InitializeComponent();

            // Localization runs after InitializeComponent because the buttons must exist first.
            SYTAREX.UI.Services.StaticLocalization.LocalizeControls(this);
        }
        
        /// <summary>
        /// Each assignment adds a subscriber with +=, so setting a property twice runs both
        /// handlers.
        /// </summary>
        public EventHandler AddNotchClick { set { this.cmdNotch.Click += value; } }
        public EventHandler AddFBHClick   { set { this.cmdFBH.Click += value; } }
        public EventHandler AddSDHClick   { set { this.cmdSDH.Click += value; } }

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
            this.cmdNotch = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdFBH = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdSDH = new SYTAREX.UI.Plastic.DescriptionButton();
            this.SuspendLayout();
            // 
            // cmdNotch
            // 
            this.cmdNotch.BackColor = Color.Transparent;
            this.cmdNotch.Caption = "Notch";
            this.cmdNotch.CaptionPadding = 4;
            this.cmdNotch.CaptionPosition = default(SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions);
            this.cmdNotch.Checked = false;
            this.cmdNotch.Description = "A Notch target can be used to simulate surface defects.  Can optionaly have horizontal and vertical length, bottom angle, radius, etc.";
            this.cmdNotch.Dock = DockStyle.Top;
            this.cmdNotch.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmdNotch.ForeColor = Color.FromArgb(64, 64, 64);
            this.cmdNotch.HilightStyle = default(SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle);
            this.cmdNotch.Image = global::ZennoRia.Properties.Resources.targetNotch1;
            this.cmdNotch.Location = new Point(0, 0);
            this.cmdNotch.MinimumSize = new Size(24, 22);
            this.cmdNotch.Name = "cmdNotch";
            this.cmdNotch.ShowBackground = false;
            this.cmdNotch.Size = new Size(435, 86);
            this.cmdNotch.TabIndex = 0;
            // 
            // cmdFBH
            // 
            this.cmdFBH.BackColor = Color.Transparent;
            this.cmdFBH.Caption = "Flat-Bottom Hole";
            this.cmdFBH.CaptionPadding = 4;
            this.cmdFBH.CaptionPosition = default(SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions);
            this.cmdFBH.Checked = false;
            this.cmdFBH.Description = "A Flat-Bottom Hole can be used to simulate fusion face or volumetric defects.";
            this.cmdFBH.Dock = DockStyle.Top;
            this.cmdFBH.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmdFBH.ForeColor = Color.FromArgb(64, 64, 64);
            this.cmdFBH.HilightStyle = default(SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle);
            this.cmdFBH.Image = global::ZennoRia.Properties.Resources.targetFBH;
            this.cmdFBH.Location = new Point(0, 86);
            this.cmdFBH.MinimumSize = new Size(24, 22);
            this.cmdFBH.Name = "cmdFBH";
            this.cmdFBH.ShowBackground = false;
            this.cmdFBH.Size = new Size(435, 86);
            this.cmdFBH.TabIndex = 1;
            // 
            // cmdSDH
            // 
            this.cmdSDH.BackColor = Color.Transparent;
            this.cmdSDH.Caption = "Side-Drilled Hole";
            this.cmdSDH.CaptionPadding = 4;
            this.cmdSDH.CaptionPosition = default(SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions);
            this.cmdSDH.Checked = false;
            this.cmdSDH.Description = "A Side-Drilled Hole ...";
            this.cmdSDH.Dock = DockStyle.Top;
            this.cmdSDH.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmdSDH.ForeColor = Color.FromArgb(64, 64, 64);
            this.cmdSDH.HilightStyle = default(SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle);
            this.cmdSDH.Image = global::ZennoRia.Properties.Resources.targetSDH;
            this.cmdSDH.Location = new Point(0, 172);
            this.cmdSDH.MinimumSize = new Size(24, 22);
            this.cmdSDH.Name = "cmdSDH";
            this.cmdSDH.ShowBackground = false;
            this.cmdSDH.Size = new Size(435, 86);
            this.cmdSDH.TabIndex = 2;
            // 
            // TargetPicker
            // 
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.cmdSDH);
            this.Controls.Add(this.cmdFBH);
            this.Controls.Add(this.cmdNotch);
            this.Margin = new Padding(0);
            this.Name = "TargetPicker";
            this.Size = new Size(435, 256);
            this.ResumeLayout(false);
        }
    }

    public class TargetPickerDropDown : ToolStripDropDown
    {
        public TargetPickerDropDown()
        {
        }
    }
}
