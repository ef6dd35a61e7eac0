using System;
using ZennoRia.Controls.DropDown.WedgeMode;
using ZennoRia.Properties;
using SYTAREX.UI.Popups;
using ZennoRia;
using SYTAREX.UI.Services;

namespace ZennoRia.Controls.DropDown.WedgeMode
{
    internal class WedgeModeDropDown : PopupContentUserControl
    {
        public delegate void ProbeWedgeModeSelectedHandler(object Sender, ProbeWedgeModes Mode);
        public event ProbeWedgeModeSelectedHandler ProbeWedgeModeSelected;

        /// <summary>Constructor</summary>
        public WedgeModeDropDown()
        {
            InitializeComponent();
            StaticLocalization.LocalizeControls(this, null);
        } // WedgeModeDropDown
        private void InitializeComponent()
        {
            this.cmdWedge = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdContact = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdImmersion = new SYTAREX.UI.Plastic.DescriptionButton();
            this.SuspendLayout();
            // cmdWedge
            this.cmdWedge.BackColor = System.Drawing.Color.Transparent;
            this.cmdWedge.Caption = "$1461 Block Wedge";
            this.cmdWedge.CaptionPosition = SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions.Top;
            this.cmdWedge.Checked = false;
            this.cmdWedge.Description = "$1462 Transducer is attached to a wedge which is placed in contact" +
            " with the piece.";
            this.cmdWedge.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdWedge.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdWedge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdWedge.HilightStyle = SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle.HighlightOnHover;
            this.cmdWedge.Image = global::ZennoRia.Properties.Resources.WedgeModeBlock;
            this.cmdWedge.Location = new System.Drawing.Point(0, 0);
            this.cmdWedge.Margin = new System.Windows.Forms.Padding(0);
            this.cmdWedge.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdWedge.Name = "cmdWedge";
            this.cmdWedge.ShowBackground = false;
            this.cmdWedge.Size = new System.Drawing.Size(307, 52);
            this.cmdWedge.TabIndex = 0;
            this.cmdWedge.Text = "$1461 Block Wedge";
            this.cmdWedge.Click += new System.EventHandler(this.cmdWedge_Click);
            // 
            // cmdContact
            // 
            this.cmdContact.BackColor = System.Drawing.Color.Transparent;
            this.cmdContact.Caption = "$1463 Contact";
            this.cmdContact.CaptionPosition = SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions.Top;
            this.cmdContact.Checked = false;
            this.cmdContact.Description = "$1464 Transducer is placed in direct contact with the piece.";
            this.cmdContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdContact.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdContact.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdContact.HilightStyle = SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle.HighlightOnHover;
            this.cmdContact.Image = global::ZennoRia.Properties.Resources.WedgeModeContact;
            this.cmdContact.Location = new System.Drawing.Point(0, 52);
            this.cmdContact.Margin = new System.Windows.Forms.Padding(0);
            this.cmdContact.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdContact.Name = "cmdContact";
            this.cmdContact.ShowBackground = false;
            this.cmdContact.Size = new System.Drawing.Size(307, 52);
            this.cmdContact.TabIndex = 0;
            this.cmdContact.Text = "$1463 Contact";
            this.cmdContact.Click += new System.EventHandler(this.cmdContact_Click);
            // 
            // cmdImmersion
            // 
            this.cmdImmersion.BackColor = System.Drawing.Color.Transparent;
            this.cmdImmersion.Caption = "$1465 Immersion";
            this.cmdImmersion.CaptionPosition = SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions.Top;
            this.cmdImmersion.Checked = false;
            this.cmdImmersion.Description = "$1466 Transducer is suspended above the piece in an immersion tank" +
            ".";
            this.cmdImmersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdImmersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdImmersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdImmersion.HilightStyle = SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle.HighlightOnHover;
            this.cmdImmersion.Image = global::ZennoRia.Properties.Resources.WedgeModeImersion;
            this.cmdImmersion.Location = new System.Drawing.Point(0, 104);
            this.cmdImmersion.Margin = new System.Windows.Forms.Padding(0);
            this.cmdImmersion.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdImmersion.Name = "cmdImmersion";
            this.cmdImmersion.ShowBackground = false;
            this.cmdImmersion.Size = new System.Drawing.Size(307, 52);
            this.cmdImmersion.TabIndex = 0;
            this.cmdImmersion.Text = "$1465 Immersion";
            this.cmdImmersion.Click += new System.EventHandler(this.cmdImmersion_Click);
            // 
            // WedgeModeDropDown
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cmdImmersion);
            this.Controls.Add(this.cmdContact);
            this.Controls.Add(this.cmdWedge);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WedgeModeDropDown";
            this.Size = new System.Drawing.Size(307, 155);
            this.ResumeLayout(false);

        }

        private void RaiseProbeWedgeModeSelected(ProbeWedgeModes Mode)
        {
            if (ProbeWedgeModeSelected != null) ProbeWedgeModeSelected(this, Mode);
            ClosePopup();
        }

        private void cmdWedge_Click(object sender, EventArgs e)
        {
            RaiseProbeWedgeModeSelected(ProbeWedgeModes.Wedge);
        } // cmdWedge_Click

        private void cmdContact_Click(object sender, EventArgs e)
        {
            RaiseProbeWedgeModeSelected(ProbeWedgeModes.Contact);
        } // cmdContact_Click

        private void cmdImmersion_Click(object sender, EventArgs e)
        {
            RaiseProbeWedgeModeSelected(ProbeWedgeModes.Immersion);
        } // cmdImmersion_Click

        private SYTAREX.UI.Plastic.DescriptionButton cmdContact;
        private SYTAREX.UI.Plastic.DescriptionButton cmdImmersion;
        private SYTAREX.UI.Plastic.DescriptionButton cmdWedge;
    } // WedgeModeDropDown
} // ZennoRia
