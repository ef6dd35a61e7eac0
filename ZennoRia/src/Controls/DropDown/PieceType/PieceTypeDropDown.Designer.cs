using System;
using ZennoRia.Controls.DropDown.PieceType;
using ZennoRia.Properties;
using SYTAREX.UI.Popups;

namespace ZennoRia.Controls.DropDown.PieceType
{
    public class PieceTypeDropDown : PopupContentUserControl
    {
        ///<summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Constructor</summary>
        public PieceTypeDropDown()
        {
            //This call is required by the designer.
            InitializeComponent();

            Height = cmdCustom.Bottom + 2; // +2 for the border
            Width = cmdCustom.Width;

            SYTAREX.UI.Services.StaticLocalization.LocalizeControls(this, null);
        } // PieceTypeDropDown

        public delegate void PieceTypeChangedDelegate(PieceTypeEnum PieceType);
        public event PieceTypeChangedDelegate PieceTypeChanged;

        private void OnPieceTypeChanged(PieceTypeEnum PieceType)
        {
            Controller.View.SetPieceMode(PieceType);
            ClosePopup();
            if (PieceTypeChanged != null) PieceTypeChanged(PieceType);
        } // OnPieceTypeChanged

        private void cmdPlate_Click(object sender, EventArgs e)
        {
            OnPieceTypeChanged(PieceTypeEnum.Plate);
        } // cmdPlate_Click

        private void cmdAxial_Click(object sender, EventArgs e)
        {
            OnPieceTypeChanged(PieceTypeEnum.Axial);
        } // cmdAxial_Click

        private void cmdCustom_Click(object sender, EventArgs e)
        {
            OnPieceTypeChanged(PieceTypeEnum.Custom);
        } // cmdCustom_Click

        private void cmdCircumferential_Click(object sender, EventArgs e)
        {
            OnPieceTypeChanged(PieceTypeEnum.Circumferential);
        } // cmdCircumferential_Click

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } // Dispose


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCustom = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdAxial = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdPlate = new SYTAREX.UI.Plastic.DescriptionButton();
            this.cmdCircumferential = new SYTAREX.UI.Plastic.DescriptionButton();
            this.SuspendLayout();
            // cmdCustom
            this.cmdCustom.BackColor = System.Drawing.Color.Transparent;
            this.cmdCustom.Caption = "$1288 Custom";
            this.cmdCustom.CaptionPosition = SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions.Top;
            this.cmdCustom.Checked = false;
            this.cmdCustom.Description = "$1414 User defined piece geometry drawn by user using CAD tools.";
            this.cmdCustom.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdCustom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCustom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdCustom.HilightStyle = SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle.HighlightOnHover;
            this.cmdCustom.Image = global::ZennoRia.Properties.Resources.PickPieceCustom;
            this.cmdCustom.Location = new System.Drawing.Point(0, 240);
            this.cmdCustom.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdCustom.Name = "cmdCustom";
            this.cmdCustom.ShowBackground = false;
            this.cmdCustom.Size = new System.Drawing.Size(274, 80);
            this.cmdCustom.TabIndex = 8;
            this.cmdCustom.Click += new System.EventHandler(this.cmdCustom_Click);
            // 
            // cmdAxial
            // 
            this.cmdAxial.BackColor = System.Drawing.Color.Transparent;
            this.cmdAxial.Caption = "$1296 Axial";
            this.cmdAxial.CaptionPosition = SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions.Top;
            this.cmdAxial.Checked = false;
            this.cmdAxial.Description = "$1413 A cylinder based on diameter or thickness, where the weld " +
    "is made on along the axial length.";
            this.cmdAxial.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdAxial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAxial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdAxial.HilightStyle = SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle.HighlightOnHover;
            this.cmdAxial.Image = global::ZennoRia.Properties.Resources.PickPieceAxial;
            this.cmdAxial.Location = new System.Drawing.Point(0, 80);
            this.cmdAxial.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdAxial.Name = "cmdAxial";
            this.cmdAxial.ShowBackground = false;
            this.cmdAxial.Size = new System.Drawing.Size(274, 80);
            this.cmdAxial.TabIndex = 7;
            this.cmdAxial.Click += new System.EventHandler(this.cmdAxial_Click);
            // 
            // cmdPlate
            // 
            this.cmdPlate.BackColor = System.Drawing.Color.Transparent;
            this.cmdPlate.Caption = "$1287 Plate";
            this.cmdPlate.CaptionPosition = SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions.Top;
            this.cmdPlate.Checked = false;
            this.cmdPlate.Description = "$1412 Simple geometry based on thickness, length and width.";
            this.cmdPlate.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdPlate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPlate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdPlate.HilightStyle = SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle.HighlightOnHover;
            this.cmdPlate.Image = global::ZennoRia.Properties.Resources.PickPiecePlate;
            this.cmdPlate.Location = new System.Drawing.Point(0, 0);
            this.cmdPlate.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdPlate.Name = "cmdPlate";
            this.cmdPlate.ShowBackground = false;
            this.cmdPlate.Size = new System.Drawing.Size(274, 80);
            this.cmdPlate.TabIndex = 6;
            this.cmdPlate.Click += new System.EventHandler(this.cmdPlate_Click);
            // 
            // cmdCircumferential
            // 
            this.cmdCircumferential.BackColor = System.Drawing.Color.Transparent;
            this.cmdCircumferential.Caption = "$1762 Circumferential";
            this.cmdCircumferential.CaptionPosition = SYTAREX.UI.Plastic.DescriptionButton.CaptionPositions.Top;
            this.cmdCircumferential.Checked = false;
            this.cmdCircumferential.Description = "$1763 A cylinder based on diameter or thickness, where the weld i" +
    "s made on along the circumference.";
            this.cmdCircumferential.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdCircumferential.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCircumferential.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cmdCircumferential.HilightStyle = SYTAREX.UI.Plastic.DescriptionButton.DescriptionButtonHilightStyle.HighlightOnHover;
            this.cmdCircumferential.Image = global::ZennoRia.Properties.Resources.PickPieceCircumferential;
            this.cmdCircumferential.Location = new System.Drawing.Point(0, 160);
            this.cmdCircumferential.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdCircumferential.Name = "cmdCircumferential";
            this.cmdCircumferential.ShowBackground = false;
            this.cmdCircumferential.Size = new System.Drawing.Size(274, 80);
            this.cmdCircumferential.TabIndex = 9;
            this.cmdCircumferential.Click += new System.EventHandler(this.cmdCircumferential_Click);
            // 
            // PieceTypeDropDown
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cmdCustom);
            this.Controls.Add(this.cmdCircumferential);
            this.Controls.Add(this.cmdAxial);
            this.Controls.Add(this.cmdPlate);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PieceTypeDropDown";
            this.Size = new System.Drawing.Size(274, 528);
            this.ResumeLayout(false);

        } // InitializeComponent
        #endregion

        private SYTAREX.UI.Plastic.DescriptionButton cmdCustom;
        private SYTAREX.UI.Plastic.DescriptionButton cmdAxial;
        private SYTAREX.UI.Plastic.DescriptionButton cmdPlate;
        private SYTAREX.UI.Plastic.DescriptionButton cmdCircumferential;
    } // PieceTypeDropDown
} // ZennoRia
