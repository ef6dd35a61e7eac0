using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Plastic;

namespace ZennoRia
{
    public partial class frmPieceEditor
    {
        // Layout built in code: a toolbar, the piece-type buttons, then one group per piece mode,
        // all docked to the top. UpdatePieceModeState shows the groups of the active mode.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTipProvider = new SYTAREX.UI.Popups.SuperTooltip(components);
            contextVelocity = new ContextMenuStrip(components);
            dlgFileExport = new SaveFileDialog();
            dlgFileImport = new OpenFileDialog();
            theHelpProvider = new HelpProvider();
            toolbar = new PlasticToolStrip();
            cmdImportPiece = new ToolStripButton("$1278 Import...", Properties.Resources.FileImport);
            cmdExportPiece = new ToolStripButton("$1402 Export...", Properties.Resources.FileExport);
            toolStripSeparator1 = new ToolStripLabel();
            cmdPieceThickness = new ToolStripButton("Piece Dimensions", Properties.Resources.DimPiece);
            cmdPieceIndexOffset = new ToolStripButton("$1563 Index Offset", Properties.Resources.DimPieceOffset);
            toolStripSeparator2 = new ToolStripSeparator();
            cmdVelocity = new ToolStripDropDownButton("Material", Properties.Resources.PrefVelocity);
            cmdHelp = new ToolStripButton("Help", Properties.Resources.Help);
            dock1 = new SYTAREX.UI.Plastic.Dock();
            modePlate = new DescriptionButton();
            modeT = new DescriptionButton();
            modeAxial = new DescriptionButton();
            modeCircumferential = new DescriptionButton();
            modeCustom = new DescriptionButton();
            grpVelocity = new SYTAREX.UI.Graphite.GroupBox();
            label1 = new Label();
            txtMaterialName = new TextBox();
            valVelocityLong = new SpinSlider();
            valVelocityShear = new SpinSlider();
            grpPlate = new SYTAREX.UI.Graphite.GroupBox();
            valPlateThickness = new SpinSlider();
            valPlateWidth = new SpinSlider();
            valPlateLength = new SpinSlider();
            valPlateIndexOffset = new SpinSlider();
            grpThickness = new SYTAREX.UI.Graphite.GroupBox();
            chkSlopes = new CheckBox();
            cmdSlopeEditTopLeft = new DescriptionButton();
            cmdSlopeEditTopRight = new DescriptionButton();
            cmdSlopeEditBottomLeft = new DescriptionButton();
            cmdSlopeEditBottomRight = new DescriptionButton();
            cmdLinkSlopeTop = new DescriptionButton();
            cmdLinkSlopeBottom = new DescriptionButton();
            cmdLinkSlopeLeft = new DescriptionButton();
            cmdLinkSlopeRight = new DescriptionButton();
            valSlopeOffset = new SpinSlider();
            valSlopeWidth = new SpinSlider();
            valSlopeHeight = new SpinSlider();
            valSlopeAngle = new SpinSlider();
            groupBacker = new SYTAREX.UI.Graphite.GroupBox();
            chkBackerBar = new CheckBox();
            valBackerWidth = new SpinSlider();
            valBackerThickness = new SpinSlider();
            grpTPlate = new SYTAREX.UI.Graphite.GroupBox();
            toolbarTPlate = new PlasticToolStrip();
            toolStripLabel1 = new ToolStripLabel();
            cmdTPlateLeft = new ToolStripButton("Left", Properties.Resources.PieceTLeft);
            toolStripSeparator3 = new ToolStripSeparator();
            cmdTPlateCenter = new ToolStripButton("Center", Properties.Resources.PieceTCenter);
            toolStripSeparator4 = new ToolStripSeparator();
            cmdTPlateRight = new ToolStripButton("Right", Properties.Resources.PieceTRight);
            toolStripLabel3 = new ToolStripLabel();
            valTThickness = new SpinSlider();
            valTHeight = new SpinSlider();
            valTAngle = new SpinSlider();
            valTGap = new SpinSlider();
            grpTBevel = new SYTAREX.UI.Graphite.GroupBox();
            pictureBox1 = new PictureBox();
            chkBevelLock = new DescriptionButton();
            pictureBox2 = new PictureBox();
            valTBevelLeftHeight = new SpinSlider();
            valTBevelLeftAngle = new SpinSlider();
            valTBevelLeftCap = new SpinSlider();
            valTBevelRightHeight = new SpinSlider();
            valTBevelRightAngle = new SpinSlider();
            valTBevelRightCap = new SpinSlider();
            grpAxial = new SYTAREX.UI.Graphite.GroupBox();
            valAxialThickness = new SpinSlider();
            valAxialOD = new SpinSlider();
            valAxialID = new SpinSlider();
            valAxialLength = new SpinSlider();
            valAxialSweep = new SpinSlider();
            valAxialIndexOffset = new SpinSlider();
            grpCirc = new SYTAREX.UI.Graphite.GroupBox();
            valCircThickness = new SpinSlider();
            valCircOD = new SpinSlider();
            valCircID = new SpinSlider();
            valCircWidth = new SpinSlider();
            valCircIndexOffset = new SpinSlider();
            grpCustom = new SYTAREX.UI.Graphite.GroupBox();
            valCustomLength = new SpinSlider();
            SuspendLayout();

            theHelpProvider.HelpNamespace = "ZennoRia.chm";
            dlgFileImport.Filter = dlgFileExport.Filter = "Piece file (*.xml)|*.xml";
            dlgFileExport.DefaultExt = "xml";
            dlgFileImport.Title = "Import Piece";
            dlgFileExport.Title = "Export Piece";

            // toolbar
            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            toolbar.Dock = DockStyle.Top;
            foreach (ToolStripItem item in new ToolStripItem[] { cmdImportPiece, cmdExportPiece, cmdPieceThickness, cmdPieceIndexOffset, cmdVelocity, cmdHelp })
                item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolbar.Items.AddRange(new ToolStripItem[] { cmdImportPiece, cmdExportPiece, toolStripSeparator1, cmdPieceThickness, cmdPieceIndexOffset, toolStripSeparator2, cmdVelocity, cmdHelp });
            cmdHelp.Alignment = ToolStripItemAlignment.Right;
            cmdPieceThickness.CheckOnClick = true;
            cmdPieceIndexOffset.CheckOnClick = true;
            cmdVelocity.DropDown = contextVelocity;
            cmdImportPiece.Click += cmdOpenProbe_Click;
            cmdExportPiece.Click += cmdSaveProbe_Click;
            cmdPieceThickness.Click += cmdPieceThickness_Click;
            cmdPieceIndexOffset.Click += cmdPieceIndexOffset_Click;
            cmdHelp.Click += cmdHelp_Click;

            // piece modes
            dock1.Dock = DockStyle.Top;
            dock1.Height = 62;
            ModeButton(modePlate, "$1287 Plate", Properties.Resources.PickPiecePlate, 0, modePlate_Click);
            ModeButton(modeT, "T", Properties.Resources.PickPieceT, 1, modeT_Click);
            ModeButton(modeAxial, "$1296 Axial", Properties.Resources.PickPieceAxial, 2, modeAxial_Click);
            ModeButton(modeCircumferential, "Circumferential", Properties.Resources.PickPieceCircumferential, 3, modeCircumferential_Click);
            ModeButton(modeCustom, "$1288 Custom", Properties.Resources.PickPieceCustom, 4, modeCustom_Click);

            // material and velocities
            label1.Text = "Material";
            label1.Dock = DockStyle.Left;
            label1.Width = 70;
            label1.TextAlign = ContentAlignment.MiddleLeft;
            txtMaterialName.Dock = DockStyle.Fill;
            txtMaterialName.Leave += TriggerUpdate;
            var materialRow = Row(label1, txtMaterialName);
            Slider(valVelocityLong, "Velocity Long.", 0.1f, 15, UnitModes.Velocity, "mm/µs", TriggerUpdate);
            Slider(valVelocityShear, "Velocity Shear", 0.1f, 15, UnitModes.Velocity, "mm/µs", TriggerUpdate);
            Group(grpVelocity, "Velocity", Properties.Resources.Velocity, materialRow, valVelocityLong, valVelocityShear);

            // plate
            Slider(valPlateThickness, "$1186 Thickness", 1, 200, UnitModes.Distance, "mm", valPlateThickness_Changed);
            Slider(valPlateWidth, "$1185 Width", 10, 2000, UnitModes.Distance, "mm", valPlateWidth_Changed);
            Slider(valPlateLength, "$1184 Length", 10, 2000, UnitModes.Distance, "mm", TriggerUpdate);
            Slider(valPlateIndexOffset, "$1563 Index Offset", -500, 500, UnitModes.Distance, "mm", TriggerUpdate);
            Group(grpPlate, "$1287 Plate", Properties.Resources.PieceSimple, valPlateThickness, valPlateWidth, valPlateLength, valPlateIndexOffset);

            // slopes of the plate surfaces
            chkSlopes.Text = "Slopes";
            chkSlopes.AutoSize = true;
            chkSlopes.CheckedChanged += chkSlopes_CheckedChanged;
            SlopeButton(cmdSlopeEditTopLeft, Properties.Resources.PieceTopLeft, cmdSlopeEditTopLeft_Click);
            SlopeButton(cmdSlopeEditTopRight, Properties.Resources.PieceTopRight, cmdSlopeEditTopRight_Click);
            SlopeButton(cmdSlopeEditBottomLeft, Properties.Resources.PieceBottomLeft, cmdSlopeEditBottomLeft_Click);
            SlopeButton(cmdSlopeEditBottomRight, Properties.Resources.PieceBottomRight, cmdSlopeEditBottomRight_Click);
            SlopeButton(cmdLinkSlopeTop, Properties.Resources.LinkH, cmdLinkSlopeTop_Click);
            SlopeButton(cmdLinkSlopeBottom, Properties.Resources.LinkH, cmdLinkSlopeBottom_Click);
            SlopeButton(cmdLinkSlopeLeft, Properties.Resources.LinkV, cmdLinkSlopeLeft_Click);
            SlopeButton(cmdLinkSlopeRight, Properties.Resources.LinkV, cmdLinkSlopeRight_Click);
            var slopeRow = new FlowLayoutPanel { Height = 30, WrapContents = false };
            slopeRow.Controls.AddRange(new Control[] { chkSlopes, cmdSlopeEditTopLeft, cmdLinkSlopeTop, cmdSlopeEditTopRight, cmdLinkSlopeRight,
                cmdSlopeEditBottomRight, cmdLinkSlopeBottom, cmdSlopeEditBottomLeft, cmdLinkSlopeLeft });
            Slider(valSlopeOffset, "Offset", 0, 1000, UnitModes.Distance, "mm", SlopeChanged);
            Slider(valSlopeWidth, "$1185 Width", 0, 1000, UnitModes.Distance, "mm", SlopeChanged);
            Slider(valSlopeHeight, "$1187 Height", -100, 100, UnitModes.Distance, "mm", SlopeChanged);
            Slider(valSlopeAngle, "$1211 Angle", -90, 90, UnitModes.Angle, "°", null);
            valSlopeAngle.Enabled = false;
            foreach (SpinSlider s in new[] { valSlopeOffset, valSlopeWidth, valSlopeHeight })
            {
                s.SliderMouseDown += SlopeMouseDown;
                s.SliderMouseUp += SlopeMouseUp;
            }
            Group(grpThickness, "Slopes", Properties.Resources.PieceComplex, slopeRow, valSlopeOffset, valSlopeWidth, valSlopeHeight, valSlopeAngle);

            // backing bar
            chkBackerBar.Text = "Backing Bar";
            chkBackerBar.Height = 20;
            chkBackerBar.CheckedChanged += BackerBarChanged;
            Slider(valBackerWidth, "$1185 Width", 1, 500, UnitModes.Distance, "mm", BackerBarChanged);
            Slider(valBackerThickness, "$1186 Thickness", 0.1f, 100, UnitModes.Distance, "mm", BackerBarChanged);
            foreach (SpinSlider s in new[] { valBackerWidth, valBackerThickness })
            {
                s.SliderMouseDown += BackingMouseDown;
                s.SliderMouseUp += BackingMouseUp;
            }
            Group(groupBacker, "Backing", Properties.Resources.PieceBacker, chkBackerBar, valBackerWidth, valBackerThickness);

            // T plate
            toolbarTPlate.GripStyle = ToolStripGripStyle.Hidden;
            toolStripLabel1.Text = "Position";
            toolbarTPlate.Items.AddRange(new ToolStripItem[] { toolStripLabel1, cmdTPlateLeft, toolStripSeparator3, cmdTPlateCenter, toolStripSeparator4, cmdTPlateRight, toolStripLabel3 });
            cmdTPlateLeft.Click += cmdTPlateLeft_Click;
            cmdTPlateCenter.Click += cmdTPlateCenter_Click;
            cmdTPlateRight.Click += cmdTPlateRight_Click;
            Slider(valTThickness, "$1186 Thickness", 1, 200, UnitModes.Distance, "mm", TriggerUpdate);
            Slider(valTHeight, "$1187 Height", 1, 1000, UnitModes.Distance, "mm", TriggerUpdate);
            Slider(valTAngle, "$1211 Angle", 10, 170, UnitModes.Angle, "°", TriggerUpdate);
            Slider(valTGap, "Gap", 0, 50, UnitModes.Distance, "mm", TriggerUpdate);
            Group(grpTPlate, "T Plate", Properties.Resources.PieceTPlate, toolbarTPlate, valTThickness, valTHeight, valTAngle, valTGap);

            // T bevels
            pictureBox1.Image = Properties.Resources.PieceTBevelLeft;
            pictureBox2.Image = Properties.Resources.PieceTBevelRight;
            pictureBox1.SizeMode = pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.Size = pictureBox2.Size = new Size(40, 26);
            SlopeButton(chkBevelLock, Properties.Resources.LinkH, chkBevelLock_Click);
            var bevelRow = new FlowLayoutPanel { Height = 30, WrapContents = false };
            bevelRow.Controls.AddRange(new Control[] { pictureBox1, chkBevelLock, pictureBox2 });
            Slider(valTBevelLeftHeight, "Left Height", 0, 200, UnitModes.Distance, "mm", valTBevelLeftHeight_Changed);
            Slider(valTBevelLeftAngle, "Left Angle", 0, 89, UnitModes.Angle, "°", valTBevelLeftAngle_Changed);
            Slider(valTBevelLeftCap, "Left Cap", 0, 50, UnitModes.Distance, "mm", valTBevelLeftCap_Changed);
            Slider(valTBevelRightHeight, "Right Height", 0, 200, UnitModes.Distance, "mm", valTBevelRightHeight_Changed);
            Slider(valTBevelRightAngle, "Right Angle", 0, 89, UnitModes.Angle, "°", valTBevelRightAngle_Changed);
            Slider(valTBevelRightCap, "Right Cap", 0, 50, UnitModes.Distance, "mm", valTBevelRightCap_Changed);
            Group(grpTBevel, "T Bevel", Properties.Resources.PieceTPlateBevel, bevelRow, valTBevelLeftHeight, valTBevelLeftAngle, valTBevelLeftCap,
                valTBevelRightHeight, valTBevelRightAngle, valTBevelRightCap);

            // axial
            Slider(valAxialThickness, "$1186 Thickness", 1, 200, UnitModes.Distance, "mm", valIDODThickness_Changed);
            Slider(valAxialOD, "OD", 10, 5000, UnitModes.Distance, "mm", valOD_Changed);
            Slider(valAxialID, "ID", 1, 5000, UnitModes.Distance, "mm", valID_Changed);
            Slider(valAxialLength, "$1184 Length", 10, 2000, UnitModes.Distance, "mm", TriggerUpdate);
            Slider(valAxialSweep, "Sweep", 1, 360, UnitModes.Angle, "°", TriggerUpdate);
            Slider(valAxialIndexOffset, "$1563 Index Offset", -500, 500, UnitModes.Distance, "mm", TriggerUpdate);
            Group(grpAxial, "$1296 Axial", Properties.Resources.PieceAxial, valAxialThickness, valAxialOD, valAxialID, valAxialLength, valAxialSweep, valAxialIndexOffset);

            // circumferential
            Slider(valCircThickness, "$1186 Thickness", 1, 200, UnitModes.Distance, "mm", valCircThickness_Changed);
            Slider(valCircOD, "OD", 10, 5000, UnitModes.Distance, "mm", valCircOD_Changed);
            Slider(valCircID, "ID", 1, 5000, UnitModes.Distance, "mm", valCircID_Changed);
            Slider(valCircWidth, "$1185 Width", 10, 2000, UnitModes.Distance, "mm", TriggerUpdate);
            Slider(valCircIndexOffset, "$1563 Index Offset", -500, 500, UnitModes.Distance, "mm", TriggerUpdate);
            Group(grpCirc, "Circumferential", Properties.Resources.PieceCircumferential, valCircThickness, valCircOD, valCircID, valCircWidth, valCircIndexOffset);

            // custom
            Slider(valCustomLength, "$1184 Length", 10, 2000, UnitModes.Distance, "mm", TriggerUpdate);
            Group(grpCustom, "$1288 Custom", Properties.Resources.PieceComplex, valCustomLength);

            // Docked controls stack in reverse order of adding: the last one added is on top.
            ClientSize = new Size(400, 600);
            Controls.AddRange(new Control[] { grpCustom, grpCirc, grpAxial, grpThickness, groupBacker, grpTBevel, grpTPlate, grpPlate, grpVelocity, dock1, toolbar });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Piece Properties";
            Load += frmPieceEditor_Load;
            FormClosing += frmPieceEditor_FormClosing;
            Resize += frmPieceEditor_Resize;
            ResumeLayout(false);
            PerformLayout();
        }

        private void Slider(SpinSlider slider, string caption, float min, float max, UnitModes unitMode, string unitLabel, EventHandler changed)
        {
            slider.Text = caption;
            slider.CaptionWidth = 100;
            slider.Format = "0.00";
            slider.Min = min;
            slider.Max = max;
            // Distances may be typed past the slider's range; angles stay within it.
            slider.HardMin = min;
            slider.HardMax = unitMode == UnitModes.Angle ? max : 100000;
            slider.OverrideMax = true;
            slider.Increment = 1;
            slider.UnitMode = unitMode;
            slider.UnitLabel = unitLabel;
            slider.UnitWidth = 45;
            slider.Height = 19;
            if (changed != null) slider.Changed += changed;
            slider.Changed += (s, e) => Document.Changed = true;
        }

        private void ModeButton(DescriptionButton button, string caption, Bitmap image, int index, EventHandler click)
        {
            button.Caption = caption;
            button.Image = image;
            button.CaptionPosition = DescriptionButton.CaptionPositions.Bottom;
            button.BackColor = Color.Transparent;
            button.Location = new Point(3 + index * 78, 3);
            button.Size = new Size(76, 56);
            button.Click += click;
            dock1.Controls.Add(button);
        }

        private void SlopeButton(DescriptionButton button, Bitmap image, EventHandler click)
        {
            button.Caption = "";
            button.Image = image;
            button.Size = new Size(26, 26);
            button.Click += click;
        }

        private static Panel Row(params Control[] controls)
        {
            var row = new Panel { Height = 22 };
            for (int i = controls.Length - 1; i >= 0; i--) row.Controls.Add(controls[i]);
            return row;
        }

        /// <summary>
        /// Fills a group with its rows docked top in the given order and sizes it to fit them.
        /// </summary>
        private static void Group(SYTAREX.UI.Graphite.GroupBox group, string caption, Bitmap glyph, params Control[] rows)
        {
            group.Caption = caption;
            group.Glyph = glyph;
            group.Dock = DockStyle.Top;
            group.Padding = new Padding(4, group.BarHeight + 2, 4, 4);
            int height = group.Padding.Vertical;
            for (int i = rows.Length - 1; i >= 0; i--)
            {
                rows[i].Dock = DockStyle.Top;
                group.Controls.Add(rows[i]);
                height += rows[i].Height;
            }
            group.Height = height;
        }
    }
}
