/*
 * Edits the shape, size and material of the document's subject piece in five modes: plate, T,
 * axial, circumferential and custom. Each control's change handler writes into
 * Document.SubjectPiece and then calls TriggerUpdate, which copies every slider back into the
 * model, clears Controller.ReflectiveGeometries and broadcasts the change. CopyModelToView fills
 * every group's controls whatever the mode, while CopyViewToModel writes shared fields first and
 * then lets the current mode's controls overwrite them. UpdatePieceModeState shows only the groups
 * for the model's mode and resizes the form to fit them. Slope editing keeps one selected corner
 * in _SlopeEditMode and shows that corner's values in one shared set of sliders.
 */
using System;
using System.Windows.Forms;
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;
using ZennoRia.Controls;

namespace ZennoRia
{
    public partial class frmPieceEditor : SYTAREX.UI.TransparentMoveForm
    {
        /// <summary>
        /// Several model properties have one slider in each mode group: thickness, OD, ID, width,
        /// length and index offset. CopyModelToView fills every copy, but CopyViewToModel reads
        /// only the current mode's copy, so the other copies can hold stale values.
        /// </summary>
        private SYTAREX.UI.Graphite.SpinSlider valPlateThickness;
        private SYTAREX.UI.Popups.SuperTooltip toolTipProvider;
        /// <summary>
        /// InitVelocityMenu fills this menu during Load with one item per material, and each item
        /// carries its Material in Tag.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextVelocity;
        /// <summary>
        /// Load points both file dialogs at Controller.DataPath before first use.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog dlgFileExport;
        private System.Windows.Forms.OpenFileDialog dlgFileImport;
        private SYTAREX.UI.Graphite.SpinSlider valPlateIndexOffset;
        private SYTAREX.UI.Graphite.SpinSlider valVelocityLong;
        private SYTAREX.UI.Graphite.SpinSlider valVelocityShear;
        private SYTAREX.UI.Graphite.SpinSlider valPlateLength;
        private SYTAREX.UI.Graphite.SpinSlider valPlateWidth;
        private SYTAREX.UI.Graphite.GroupBox grpVelocity;
        private SYTAREX.UI.Graphite.GroupBox grpPlate;
        private SYTAREX.UI.Graphite.SpinSlider valAxialOD;
        private SYTAREX.UI.Graphite.SpinSlider valAxialID;
        private SYTAREX.UI.Graphite.GroupBox grpAxial;
        private SYTAREX.UI.Graphite.SpinSlider valAxialSweep;
        private SYTAREX.UI.Graphite.SpinSlider valAxialLength;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton cmdImportPiece;
        private System.Windows.Forms.ToolStripButton cmdExportPiece;
        private System.Windows.Forms.ToolStripDropDownButton cmdVelocity;
        private System.Windows.Forms.ToolStripButton cmdHelp;
        /// <summary>
        /// The help keyword on this provider is set by mode in Load and again in
        /// UpdatePieceModeState. cmdHelp_Click uses only its HelpNamespace.
        /// </summary>
        protected System.Windows.Forms.HelpProvider theHelpProvider;
        private SYTAREX.UI.Graphite.SpinSlider valAxialThickness;
        private System.Windows.Forms.ToolStripLabel toolStripSeparator1;
        private SYTAREX.UI.Graphite.GroupBox grpCustom;
        private SYTAREX.UI.Graphite.SpinSlider valCustomLength;
        private SYTAREX.UI.Graphite.GroupBox grpThickness;
        private SYTAREX.UI.Plastic.DescriptionButton cmdSlopeEditTopLeft;
        private SYTAREX.UI.Graphite.SpinSlider valSlopeOffset;
        private SYTAREX.UI.Plastic.DescriptionButton cmdSlopeEditBottomRight;
        private SYTAREX.UI.Plastic.DescriptionButton cmdSlopeEditBottomLeft;
        private SYTAREX.UI.Plastic.DescriptionButton cmdSlopeEditTopRight;
        private SYTAREX.UI.Graphite.SpinSlider valSlopeHeight;
        private SYTAREX.UI.Graphite.SpinSlider valSlopeWidth;
        private SYTAREX.UI.Plastic.DescriptionButton cmdLinkSlopeRight;
        private SYTAREX.UI.Plastic.DescriptionButton cmdLinkSlopeLeft;
        private SYTAREX.UI.Plastic.DescriptionButton cmdLinkSlopeBottom;
        private SYTAREX.UI.Plastic.DescriptionButton cmdLinkSlopeTop;
        /// <summary>
        /// These two toggles are loaded from the model's ShowPieceThickness and ShowIndexOffset in
        /// CopyModelToView. CopyViewToModel does not write them back.
        /// </summary>
        private System.Windows.Forms.ToolStripButton cmdPieceThickness;
        private System.Windows.Forms.ToolStripButton cmdPieceIndexOffset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private SYTAREX.UI.Graphite.SpinSlider valSlopeAngle;
        private SYTAREX.UI.Graphite.SpinSlider valAxialIndexOffset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMaterialName;
        private SYTAREX.UI.Graphite.GroupBox grpCirc;
        private SYTAREX.UI.Graphite.SpinSlider valCircIndexOffset;
        private SYTAREX.UI.Graphite.SpinSlider valCircThickness;
        private SYTAREX.UI.Graphite.SpinSlider valCircWidth;
        private SYTAREX.UI.Graphite.SpinSlider valCircOD;
        private SYTAREX.UI.Graphite.SpinSlider valCircID;
        private SYTAREX.UI.Plastic.Dock dock1;
        private SYTAREX.UI.Plastic.DescriptionButton modePlate;
        private SYTAREX.UI.Plastic.DescriptionButton modeCustom;
        private SYTAREX.UI.Plastic.DescriptionButton modeCircumferential;
        private SYTAREX.UI.Plastic.DescriptionButton modeAxial;
        private SYTAREX.UI.Graphite.GroupBox groupBacker;
        private SYTAREX.UI.Graphite.SpinSlider valBackerWidth;
        private SYTAREX.UI.Graphite.SpinSlider valBackerThickness;
        private System.Windows.Forms.CheckBox chkBackerBar;
        private System.Windows.Forms.CheckBox chkSlopes;
        private SYTAREX.UI.Graphite.GroupBox grpTPlate;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarTPlate;
        /// <summary>
        /// The three T-plate side buttons act as one choice. CopyModelToView checks exactly one of
        /// them, and CopyViewToModel tests Left, then Right, and treats anything else as Center.
        /// </summary>
        private System.Windows.Forms.ToolStripButton cmdTPlateRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton cmdTPlateCenter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton cmdTPlateLeft;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private SYTAREX.UI.Graphite.SpinSlider valTThickness;
        private SYTAREX.UI.Graphite.SpinSlider valTHeight;
        private SYTAREX.UI.Graphite.SpinSlider valTGap;
        private SYTAREX.UI.Graphite.SpinSlider valTAngle;
        private SYTAREX.UI.Graphite.GroupBox grpTBevel;
        private SYTAREX.UI.Plastic.DescriptionButton chkBevelLock;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private SYTAREX.UI.Graphite.SpinSlider valTBevelRightCap;
        private SYTAREX.UI.Graphite.SpinSlider valTBevelLeftCap;
        private SYTAREX.UI.Graphite.SpinSlider valTBevelLeftHeight;
        private SYTAREX.UI.Graphite.SpinSlider valTBevelRightHeight;
        private SYTAREX.UI.Graphite.SpinSlider valTBevelRightAngle;
        private SYTAREX.UI.Graphite.SpinSlider valTBevelLeftAngle;
        private SYTAREX.UI.Plastic.DescriptionButton modeT;

        /// <summary>
        /// Picks which corner's offset, width and height the shared slope sliders show and edit. It
        /// starts at TopLeft and changes only through the four corner buttons.
        /// </summary>
        private SlopeEditModes _SlopeEditMode = SlopeEditModes.TopLeft;
        /// <summary>
        /// Holds the designer components. Load passes it to LocalizeComponents so that non-control
        /// components get localized text as well.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls. Values and the mode layout are applied later, in the Load
        /// handler.
        /// </summary>
        public frmPieceEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This property is write-only and sets the weld geometry's Mirror flag directly. It does
        /// not call TriggerUpdate, so no change is broadcast from here.
        /// </summary>
        public bool MirrorWeld
        {
            set { Document.SubjectPiece.WeldGeometry.Mirror = value; }
        }

        #region Event Handlers

        private void frmPieceEditor_Load(object sender, EventArgs e)
        {
            // Any mode not listed, including T, falls to the default branch: index offset is
            // disabled and the custom help page is chosen. UpdatePieceModeState runs later in Load
            // and re-enables index offset for every mode except Custom, so T ends up enabled.
            switch (Document.SubjectPiece.PieceMode)
            {
                case PieceTypeEnum.Plate:
                    theHelpProvider.SetHelpKeyword(this, "Piece Configuration.html");
                    cmdPieceIndexOffset.Enabled = true;
                    break;
                case PieceTypeEnum.Axial:
                    theHelpProvider.SetHelpKeyword(this, "Axial Piece Configuration.html");
                    cmdPieceIndexOffset.Enabled = true;
                    break;
                case PieceTypeEnum.Circumferential:
                    theHelpProvider.SetHelpKeyword(this, "Circumferential Piece Configuration.html");
                    cmdPieceIndexOffset.Enabled = true;
                    break;
                default:
                    theHelpProvider.SetHelpKeyword(this, "Custom Piece Configuration.html");
                    cmdPieceIndexOffset.Enabled = false;
                    break;
            }
            // Any exception in these setup steps is caught and discarded. The steps after the
            // failing one are skipped, and no message is shown.
            try
            {
                StaticLocalization.LocalizeControls(this, toolTipProvider);
				StaticLocalization.LocalizeComponents(components);
                // The axial and custom groups are moved onto the plate group's position, so
                // whichever group is shown sits in the same place. When hidden, they keep this
                // location once UpdatePieceModeState sets their Dock to None.
                grpAxial.Location = grpPlate.Location;
                grpCustom.Location = grpPlate.Location;
                UpdateView();
                // The layout is built here for the piece's current mode. This sets
                // the index-offset button, the toolbar buttons and the group visibility after the
                // switch above has run.
                UpdatePieceModeState(Document.SubjectPiece.PieceMode);
                // Trial mode disables import and export, but this only affects whether they are
                // enabled. Whether they are visible is still set by mode in UpdatePieceModeState.
                if (Controller.TrialMode)
                {
                    cmdImportPiece.Enabled = false;
                    cmdExportPiece.Enabled = false;
                }
                dlgFileImport.InitialDirectory = Controller.DataPath;
                dlgFileExport.InitialDirectory = Controller.DataPath;
                // Runs once per load because InitVelocityMenu appends items and never clears the
                // menu.
                InitVelocityMenu(contextVelocity);
                // Sending the controls' state to the model and broadcasting it lets other views
                // reflect the piece as loaded. The null sender and args are not read by
                // TriggerUpdate.
                TriggerUpdate(null, null);
            }
            catch { }
        }

        /// <summary>
        /// Call this after the display units change, so every slider shows its value in the new
        /// units.
        /// </summary>
        public void UpdateReadoutUnits()
        {
            UpdateReadoutUnits(this);
        }

        /// <summary>
        /// Walks the control tree depth first and descends into every child before checking the
        /// control itself. Each SpinSlider found at any depth gets UpdateUnitState and then
        /// Invalidate, so it repaints with the new units.
        /// </summary>
        public void UpdateReadoutUnits(Control Parent)
        {
            foreach (Control C in Parent.Controls)
            {
                UpdateReadoutUnits(C);
                if (C is SpinSlider)
                {
                    (C as SpinSlider).UpdateUnitState();
                    (C as SpinSlider).Invalidate();
                }
            }
        }

        /// <summary>
        /// Adds one item per entry of MaterialsHelper.GetMergedMaterialsList(), with the material
        /// name as text and the Material in Tag. Every call appends another full set of items and
        /// click handlers.
        /// </summary>
        public void InitVelocityMenu(ContextMenuStrip ContextMenu)
        {
            ToolStripItem ThisItem;
            foreach (Material Mat in MaterialsHelper.GetMergedMaterialsList())
            {
                ThisItem = ContextMenu.Items.Add(Mat.Name);
                ThisItem.Tag = Mat;
                ThisItem.Click += new EventHandler(VelocityItemClick);
            }
        }

        /// <summary>
        /// If the item's Tag is not a Material, no values change, but TriggerUpdate still runs and
        /// re-sends the current view.
        /// </summary>
        private void VelocityItemClick(object sender, EventArgs e)
        {
            ToolStripItem ThisItem = (ToolStripItem)sender;
            Material ThisMat = ThisItem.Tag as Material;
            if (ThisMat != null)
            {
                valVelocityLong.Value = ThisMat.VelocityLong;
                valVelocityShear.Value = ThisMat.VelocityShear;
                txtMaterialName.Text = ThisMat.Name;
            }
            TriggerUpdate(sender, e);
        }

        /// <summary>
        /// The model's PieceMode should already be set to Mode before this call. TriggerUpdate, the
        /// help keyword at the end and CopyViewToModel all branch on
        /// Document.SubjectPiece.PieceMode, not on this parameter.
        /// </summary>
        public void UpdatePieceModeState(PieceTypeEnum Mode)
        {
            // Only Custom hides import and export and disables the index-offset toggle. Every
            // other mode, T included, shows and enables them.
            bool HasProbeMenu = Mode != PieceTypeEnum.Custom;
            cmdImportPiece.Visible = HasProbeMenu;
            cmdExportPiece.Visible = HasProbeMenu;
            cmdPieceIndexOffset.Enabled = HasProbeMenu;

            // T mode shows both T groups plus the plate group, because CopyViewToModel takes a T
            // piece's thickness, width and length from the plate sliders. The thickness and backer
            // groups are shown only in Plate mode.
            grpTBevel.Visible = grpTPlate.Visible = (Mode == PieceTypeEnum.T);
            grpThickness.Visible = (Mode == PieceTypeEnum.Plate);
            grpPlate.Visible = ((Mode == PieceTypeEnum.Plate) || (Mode == PieceTypeEnum.T));
            groupBacker.Visible = (Mode == PieceTypeEnum.Plate);

            grpAxial.Visible = (Mode == PieceTypeEnum.Axial);
            // Only the visible one of the axial, circumferential and custom groups is docked to
            // the top. The hidden ones go back to Dock None at their assigned location.
            grpAxial.Dock = (Mode == PieceTypeEnum.Axial ? System.Windows.Forms.DockStyle.Top : System.Windows.Forms.DockStyle.None);

            grpCirc.Visible = (Mode == PieceTypeEnum.Circumferential);
            grpCirc.Dock = (Mode == PieceTypeEnum.Circumferential ? System.Windows.Forms.DockStyle.Top : System.Windows.Forms.DockStyle.None);

            grpCustom.Visible = (Mode == PieceTypeEnum.Custom);
            grpCustom.Dock = (Mode == PieceTypeEnum.Custom ? System.Windows.Forms.DockStyle.Top : System.Windows.Forms.DockStyle.None);

            // Exactly one mode button ends up checked. Each test compares against a different enum
            // value.
            modePlate.Checked = (Mode == PieceTypeEnum.Plate);
            modeAxial.Checked = (Mode == PieceTypeEnum.Axial);
            modeCircumferential.Checked = (Mode == PieceTypeEnum.Circumferential);
            modeCustom.Checked = (Mode == PieceTypeEnum.Custom);
            modeT.Checked = (Mode == PieceTypeEnum.T);

            // BringToFront changes the z-order of these groups, and the z-order sets their
            // stacking and, for docked controls, the order they are laid out. The group glyph is
            // also swapped between the plain-plate and T-plate images.
            if ((Mode == PieceTypeEnum.Plate))
            {
                groupBacker.BringToFront();
                grpThickness.BringToFront();
                grpPlate.Glyph = Properties.Resources.PieceSimple;
            }
            else if (Mode == PieceTypeEnum.T)
            {
                grpPlate.BringToFront();
                grpTPlate.BringToFront();
                grpTBevel.BringToFront();
                grpPlate.Glyph = Properties.Resources.PieceTPlatePiece;
            }
            // The client height is fitted to the lowest bottom edge among the visible top-level
            // controls, and the frame size is kept. For example, with Height 600 and
            // ClientSize.Height 570 the frame is 30. If the lowest visible control ends at 420,
            // the new Height is 600 - 570 + 420 = 450.
            int MaxHeight = 0;
            foreach (Control C in Controls)
            {
                if (C.Visible && C.Bottom > MaxHeight) MaxHeight = C.Bottom;
            }
            Height = Height - ClientSize.Height + MaxHeight;
            toolbar.ResumeLayout();
            PerformLayout();
            // The view is copied into the model for the new mode and broadcast first. The weld is
            // rescaled next, and only then is the selected slope corner loaded back into the slope
            // sliders.
            TriggerUpdate(null, null);
            Document.SubjectPiece.ScaleWeld();
            UpdateSlopeState();

            // Refresh to remove blue outline
            toolbar.Refresh();
            // The help page is chosen from the model's mode, not from Mode. T and Custom both get
            // the custom page.
            if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Plate)
                theHelpProvider.SetHelpKeyword(this, "Piece Configuration.html");
            else if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial)
                theHelpProvider.SetHelpKeyword(this, "Axial Piece Configuration.html");
            else if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Circumferential)
                theHelpProvider.SetHelpKeyword(this, "Circumferential Piece Configuration.html");
            else
                theHelpProvider.SetHelpKeyword(this, "Custom Piece Configuration.html");

        }

        #endregion

        #region Control Changes

        /// <summary>
        /// The view is copied first, so listeners notified by the broadcast read the updated model.
        /// The cached ReflectiveGeometries is cleared before that broadcast.
        /// </summary>
        private void TriggerUpdate(object sender, EventArgs e)
        {
            CopyViewToModel();
            Controller.ReflectiveGeometries = null;
            Controller.BroadcastPieceParameterChanged();
        }

        /// <summary>
        /// Thickness is set on the model, and the model's resulting OD and ID are read back into
        /// the axial sliders. The weld is then rescaled before TriggerUpdate copies the whole view,
        /// which writes Thickness again from the current mode's slider.
        /// </summary>
        private void valPlateThickness_Changed(object sender, EventArgs e)
        {
            Document.SubjectPiece.Thickness = valPlateThickness.Value;
            valAxialOD.Value = Document.SubjectPiece.OD;
            valAxialID.Value = Document.SubjectPiece.ID;
            Document.SubjectPiece.ScaleWeld();
            TriggerUpdate(sender, e);
        }

        /// <summary>
        /// This is the axial-group version of the thickness handler. Only the axial OD and ID
        /// sliders are refreshed, from whatever the model reports after the new thickness.
        /// </summary>
        private void valIDODThickness_Changed(object sender, EventArgs e)
        {
            Document.SubjectPiece.Thickness = valAxialThickness.Value;
            valAxialOD.Value = Document.SubjectPiece.OD;
            valAxialID.Value = Document.SubjectPiece.ID;
            Document.SubjectPiece.ScaleWeld();
            TriggerUpdate(sender, e);
        }

        /// <summary>
        /// The new OD is applied on trial. If the model's resulting ID drops below the ID slider's
        /// HardMin, for example an ID of 0.5 against a HardMin of 1, both the model and the slider
        /// go back to the saved OD and nothing is broadcast. Otherwise the ID slider is refreshed,
        /// the weld is rescaled and the change is broadcast.
        /// </summary>
        private void valOD_Changed(object sender, EventArgs e)
        {
            float Temp = Document.SubjectPiece.OD;
            Document.SubjectPiece.OD = valAxialOD.Value;
            if (Document.SubjectPiece.ID < valAxialID.HardMin)
            {
                Document.SubjectPiece.OD = Temp;
                valAxialOD.Value = Temp;
            }
            else
            {
                valAxialID.Value = Document.SubjectPiece.ID;
                Document.SubjectPiece.ScaleWeld();
                TriggerUpdate(sender, e);
            }
        }

        /// <summary>
        /// Unlike the OD handler, this sets ID with no HardMin check. It then reads the model's
        /// resulting OD back into the OD slider.
        /// </summary>
        private void valID_Changed(object sender, EventArgs e)
        {
            Document.SubjectPiece.ID = valAxialID.Value;
            valAxialOD.Value = Document.SubjectPiece.OD;
            Document.SubjectPiece.ScaleWeld();
            TriggerUpdate(sender, e);
        }

        /// <summary>
        /// Width cannot go below the model's PieceWidth. For example, with PieceWidth 40 an entry
        /// of 30 is pushed back to 40 before the view is copied into the model.
        /// </summary>
        private void valPlateWidth_Changed(object sender, EventArgs e)
        {
            if (valPlateWidth.Value < Document.SubjectPiece.PieceWidth) valPlateWidth.Value = Document.SubjectPiece.PieceWidth;
            TriggerUpdate(sender, e);
        }

        /// <summary>
        /// This is the circumferential-group version of the thickness handler. It refreshes only
        /// the circumferential OD and ID sliders.
        /// </summary>
        private void valCircThickness_Changed(object sender, EventArgs e)
        {
            Document.SubjectPiece.Thickness = valCircThickness.Value;
            valCircOD.Value = Document.SubjectPiece.OD;
            valCircID.Value = Document.SubjectPiece.ID;
            Document.SubjectPiece.ScaleWeld();
            TriggerUpdate(sender, e);
        }

        /// <summary>
        /// This uses the same revert-on-HardMin rule as valOD_Changed, tested against the
        /// circumferential ID slider's HardMin.
        /// </summary>
        private void valCircOD_Changed(object sender, EventArgs e)
        {
            float Temp = Document.SubjectPiece.OD;
            Document.SubjectPiece.OD = valCircOD.Value;
            if (Document.SubjectPiece.ID < valCircID.HardMin)
            {
                Document.SubjectPiece.OD = Temp;
                valCircOD.Value = Temp;
            }
            else
            {
                valCircID.Value = Document.SubjectPiece.ID;
                Document.SubjectPiece.ScaleWeld();
                TriggerUpdate(sender, e);
            }
        }

        /// <summary>
        /// Like valID_Changed, this has no lower-limit check. It refreshes the circumferential OD
        /// slider from the model.
        /// </summary>
        private void valCircID_Changed(object sender, EventArgs e)
        {
            Document.SubjectPiece.ID = valCircID.Value;
            valCircOD.Value = Document.SubjectPiece.OD;
            Document.SubjectPiece.ScaleWeld();
            TriggerUpdate(sender, e);
        }

        /// <summary>
        /// The file is loaded straight into the model, and the document is marked changed. Views
        /// are refreshed through BroadcastUpdateAllViews rather than by calling CopyModelToView
        /// here.
        /// </summary>
        private void cmdOpenProbe_Click(object sender, EventArgs e)
        {
            if (dlgFileImport.ShowDialog() == DialogResult.OK)
            {
                Document.SubjectPiece.XMLFileLoad(dlgFileImport.FileName);
                Document.Changed = true;
                Controller.BroadcastUpdateAllViews();
            }
        }

        /// <summary>
        /// The view is copied to the model before saving, so the file holds the sliders' current
        /// values even if no change handler has yet written them.
        /// </summary>
        private void cmdSaveProbe_Click(object sender, EventArgs e)
        {
            if (dlgFileExport.ShowDialog() == DialogResult.OK)
            {
                CopyViewToModel();
                Document.SubjectPiece.XMLFileSave(dlgFileExport.FileName);
            }
        }

        /// <summary>
        /// An undo snapshot is taken on every close attempt. A close by the user is cancelled: the
        /// form is hidden and focus goes to Owner, which must be set. Other close reasons let the
        /// form close.
        /// </summary>
        private void frmPieceEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            Controller.UndoSnapshot(string.Format("Edits to Piece"));
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Hide();
                e.Cancel = true;
                Owner.Focus();
            }
        }

        #endregion

        #region Model and View Copying

        private void CopyViewToModel()
        {
            CopyViewToModel(Document.SubjectPiece);
        }

        /// <summary>
        /// Fields shared by all modes are written first, including Thickness, Length and
        /// IndexOffset from the plate sliders. The mode branch then overwrites them from that
        /// mode's own sliders, so Plate and T keep the plate values and Custom keeps plate
        /// thickness and index offset. Backer, slope and show toggles are not written here. The
        /// branches follow the given piece's PieceMode.
        /// </summary>
        public void CopyViewToModel(SubjectPiece SubjectPiece)
        {
            SubjectPiece.Thickness = valPlateThickness.Value;
            SubjectPiece.IndexOffset = valPlateIndexOffset.Value;
            SubjectPiece.MaterialName = txtMaterialName.Text;
            SubjectPiece.VelocityLong = valVelocityLong.Value;
            SubjectPiece.VelocityShear = valVelocityShear.Value;
            SubjectPiece.Length = valPlateLength.Value;
            SubjectPiece.TAngle = valTAngle.Value;
            SubjectPiece.THeight = valTHeight.Value;
            SubjectPiece.TThickness = valTThickness.Value;
            SubjectPiece.TBevelLeftAngle = valTBevelLeftAngle.Value;
            SubjectPiece.TBevelLeftHeight = valTBevelLeftHeight.Value;
            SubjectPiece.TBevelLeftCap = valTBevelLeftCap.Value;
            SubjectPiece.TBevelRightAngle = valTBevelRightAngle.Value;
            SubjectPiece.TBevelRightHeight = valTBevelRightHeight.Value;
            SubjectPiece.TBevelRightCap = valTBevelRightCap.Value;
            SubjectPiece.TBevelLock = chkBevelLock.Checked;
            SubjectPiece.TGap = valTGap.Value;

            if ((SubjectPiece.PieceMode == PieceTypeEnum.Plate) || (SubjectPiece.PieceMode == PieceTypeEnum.T))
            {
                SubjectPiece.Thickness = valPlateThickness.Value;
                SubjectPiece.Width = valPlateWidth.Value;
                SubjectPiece.Length = valPlateLength.Value;
            }
            else if (SubjectPiece.PieceMode == PieceTypeEnum.Axial)
            {
                SubjectPiece.Thickness = valAxialThickness.Value;
                SubjectPiece.Length = valAxialLength.Value;
                SubjectPiece.IndexOffset = valAxialIndexOffset.Value;
                SubjectPiece.OD = valAxialOD.Value;
                SubjectPiece.Sweep = valAxialSweep.Value;
            }
            else if (SubjectPiece.PieceMode == PieceTypeEnum.Circumferential)
            {
                SubjectPiece.Thickness = valCircThickness.Value;
                SubjectPiece.IndexOffset = valCircIndexOffset.Value;
                SubjectPiece.OD = valCircOD.Value;
                SubjectPiece.Width = valCircWidth.Value;
            }
            else
                SubjectPiece.Length = valCustomLength.Value;
            // The T-plate side is written only in T mode. Other modes keep whatever side the model
            // already has.
            if (SubjectPiece.PieceMode == PieceTypeEnum.T)
            {
                if (cmdTPlateLeft.Checked)
                    SubjectPiece.TPlateSide = TPlateSides.Left;
                else if (cmdTPlateRight.Checked)
                    SubjectPiece.TPlateSide = TPlateSides.Right;
                else
                    SubjectPiece.TPlateSide = TPlateSides.Center;
            }
        }

        public void CopyModelToView()
        {
            CopyModelToView(Document.SubjectPiece);
        }

        /// <summary>
        /// Every group is filled regardless of mode, so switching modes later shows values that
        /// already match the model.
        /// </summary>
        public void CopyModelToView(SubjectPiece SubjectPiece)
        {
            valVelocityLong.Value = SubjectPiece.VelocityLong;
            valVelocityShear.Value = SubjectPiece.VelocityShear;
            txtMaterialName.Text = SubjectPiece.MaterialName;
            valPlateThickness.Value = SubjectPiece.Thickness;
            valPlateLength.Value = SubjectPiece.Length;
            valPlateIndexOffset.Value = SubjectPiece.IndexOffset;
            valPlateWidth.Value = SubjectPiece.Width;
            valTAngle.Value = SubjectPiece.TAngle;
            valTHeight.Value = SubjectPiece.THeight;
            valTThickness.Value = SubjectPiece.TThickness;
            valTBevelLeftAngle.Value = SubjectPiece.TBevelLeftAngle;
            valTBevelLeftHeight.Value = SubjectPiece.TBevelLeftHeight;
            valTBevelLeftCap.Value = SubjectPiece.TBevelLeftCap;
            valTBevelRightAngle.Value = SubjectPiece.TBevelRightAngle;
            valTBevelRightHeight.Value = SubjectPiece.TBevelRightHeight;
            valTBevelRightCap.Value = SubjectPiece.TBevelRightCap;
            chkBevelLock.Checked = SubjectPiece.TBevelLock;
            valTGap.Value = SubjectPiece.TGap;

            valBackerWidth.Value = SubjectPiece.BackerBarWidth;
            valBackerThickness.Value = SubjectPiece.BackerBarThickness;
            chkBackerBar.Checked = Document.SubjectPiece.BackerBarShow;
            chkSlopes.Checked = Document.SubjectPiece.SlopesShow;

            valAxialThickness.Value = SubjectPiece.Thickness;
            valAxialID.Value = SubjectPiece.ID;
            valAxialOD.Value = SubjectPiece.OD;
            valAxialLength.Value = SubjectPiece.Length;
            valAxialSweep.Value = SubjectPiece.Sweep;
            valAxialIndexOffset.Value = SubjectPiece.IndexOffset;

            valCircThickness.Value = SubjectPiece.Thickness;
            valCircID.Value = SubjectPiece.ID;
            valCircOD.Value = SubjectPiece.OD;
            valCircWidth.Value = SubjectPiece.Width;
            valCircIndexOffset.Value = SubjectPiece.IndexOffset;

            valCustomLength.Value = SubjectPiece.Length;

            cmdPieceThickness.Checked = SubjectPiece.ShowPieceThickness;
            cmdPieceIndexOffset.Checked = SubjectPiece.ShowIndexOffset;
            // All three side buttons are cleared first, so exactly one stays checked. Any side
            // other than Left or Right checks Center.
            cmdTPlateLeft.Checked = false;
            cmdTPlateRight.Checked = false;
            cmdTPlateCenter.Checked = false;
            if (SubjectPiece.TPlateSide == TPlateSides.Left)
                cmdTPlateLeft.Checked = true;
            else if (SubjectPiece.TPlateSide == TPlateSides.Right)
                cmdTPlateRight.Checked = true;
            else
                cmdTPlateCenter.Checked = true;
        }

        #endregion

        private void frmPieceEditor_Resize(object sender, EventArgs e)
        {
            // Refresh to remove blue outline
            toolbar.Refresh();
        }

        /// <summary>
        /// Opens the topic for the model's current mode straight from the help namespace. T falls
        /// through to the custom page.
        /// </summary>
        private void cmdHelp_Click(object sender, EventArgs e)
        {
            PieceTypeEnum Mode = Document.SubjectPiece.PieceMode;
            if (Mode == PieceTypeEnum.Plate)
                Help.ShowHelp(this, theHelpProvider.HelpNamespace, "Piece Configuration.html");
            else if (Mode == PieceTypeEnum.Axial)
                Help.ShowHelp(this, theHelpProvider.HelpNamespace, "Axial Piece Configuration.html");
            else if (Mode == PieceTypeEnum.Circumferential)
                Help.ShowHelp(this, theHelpProvider.HelpNamespace, "Circumferential Piece Configuration.html");
            else
                Help.ShowHelp(this, theHelpProvider.HelpNamespace, "Custom Piece Configuration.html");
        }

        /// <summary>
        /// The matching corner button is checked, and the selected corner's offset, width and
        /// height are loaded from the model into the shared sliders. The four link toggles are
        /// refreshed from the model, and the angle readout is recomputed last from the sliders just
        /// loaded.
        /// </summary>
        private void UpdateSlopeState()
        {
            cmdSlopeEditTopLeft.Checked = (_SlopeEditMode == SlopeEditModes.TopLeft);
            cmdSlopeEditTopRight.Checked = (_SlopeEditMode == SlopeEditModes.TopRight);
            cmdSlopeEditBottomLeft.Checked = (_SlopeEditMode == SlopeEditModes.BottomLeft);
            cmdSlopeEditBottomRight.Checked = (_SlopeEditMode == SlopeEditModes.BottomRight);

            if (_SlopeEditMode == SlopeEditModes.TopLeft)
            {
                valSlopeOffset.Value = Document.SubjectPiece.SlopeTopLeftOffset;
                valSlopeWidth.Value = Document.SubjectPiece.SlopeTopLeftWidth;
                valSlopeHeight.Value = Document.SubjectPiece.SlopeTopLeftHeight;
            }
            else if (_SlopeEditMode == SlopeEditModes.TopRight)
            {
                valSlopeOffset.Value = Document.SubjectPiece.SlopeTopRightOffset;
                valSlopeWidth.Value = Document.SubjectPiece.SlopeTopRightWidth;
                valSlopeHeight.Value = Document.SubjectPiece.SlopeTopRightHeight;
            }
            else if (_SlopeEditMode == SlopeEditModes.BottomLeft)
            {
                valSlopeOffset.Value = Document.SubjectPiece.SlopeBottomLeftOffset;
                valSlopeWidth.Value = Document.SubjectPiece.SlopeBottomLeftWidth;
                valSlopeHeight.Value = Document.SubjectPiece.SlopeBottomLeftHeight;
            }
            else if (_SlopeEditMode == SlopeEditModes.BottomRight)
            {
                valSlopeOffset.Value = Document.SubjectPiece.SlopeBottomRightOffset;
                valSlopeWidth.Value = Document.SubjectPiece.SlopeBottomRightWidth;
                valSlopeHeight.Value = Document.SubjectPiece.SlopeBottomRightHeight;
            }
            cmdLinkSlopeTop.Checked = Document.SubjectPiece.SlopeLinkTop;
            cmdLinkSlopeBottom.Checked = Document.SubjectPiece.SlopeLinkBottom;
            cmdLinkSlopeLeft.Checked = Document.SubjectPiece.SlopeLinkLeft;
            cmdLinkSlopeRight.Checked = Document.SubjectPiece.SlopeLinkRight;
            UpdateReadouts();
        }

        /// <summary>
        /// Each corner button sets the selected corner and reloads the shared sliders from the
        /// model. The model itself is not changed here.
        /// </summary>
        private void cmdSlopeEditTopLeft_Click(object sender, EventArgs e)
        {
            _SlopeEditMode = SlopeEditModes.TopLeft;
            UpdateSlopeState();
        }

        private void cmdSlopeEditTopRight_Click(object sender, EventArgs e)
        {
            _SlopeEditMode = SlopeEditModes.TopRight;
            UpdateSlopeState();
        }

        private void cmdSlopeEditBottomLeft_Click(object sender, EventArgs e)
        {
            _SlopeEditMode = SlopeEditModes.BottomLeft;
            UpdateSlopeState();
        }

        private void cmdSlopeEditBottomRight_Click(object sender, EventArgs e)
        {
            _SlopeEditMode = SlopeEditModes.BottomRight;
            UpdateSlopeState();
        }

        /// <summary>
        /// The angle is not stored. It is derived each time from the width and height sliders
        /// through esgMath.Angle, so it changes only when UpdateSlopeState runs.
        /// </summary>
        private void UpdateReadouts()
        {
            valSlopeAngle.Value = (float)esgMath.Angle((double)valSlopeWidth.Value, (double)valSlopeHeight.Value);
        }

        /// <summary>
        /// Each copy helper copies offset, width and height from one corner to a corner sharing its
        /// side, in one direction only. They change only the model: they neither refresh the slope
        /// sliders nor broadcast, so UpdateSlopeState and TriggerUpdate are needed afterwards for
        /// the change to show.
        /// </summary>
        private void CopyTopLeftFromTopRight()
        {
            Document.SubjectPiece.SlopeTopLeftOffset = Document.SubjectPiece.SlopeTopRightOffset;
            Document.SubjectPiece.SlopeTopLeftWidth = Document.SubjectPiece.SlopeTopRightWidth;
            Document.SubjectPiece.SlopeTopLeftHeight = Document.SubjectPiece.SlopeTopRightHeight;
        }

        private void CopyTopLeftFromBottomLeft()
        {
            Document.SubjectPiece.SlopeTopLeftOffset = Document.SubjectPiece.SlopeBottomLeftOffset;
            Document.SubjectPiece.SlopeTopLeftWidth = Document.SubjectPiece.SlopeBottomLeftWidth;
            Document.SubjectPiece.SlopeTopLeftHeight = Document.SubjectPiece.SlopeBottomLeftHeight;
        }

        private void CopyTopRightFromTopLeft()
        {
            Document.SubjectPiece.SlopeTopRightOffset = Document.SubjectPiece.SlopeTopLeftOffset;
            Document.SubjectPiece.SlopeTopRightWidth = Document.SubjectPiece.SlopeTopLeftWidth;
            Document.SubjectPiece.SlopeTopRightHeight = Document.SubjectPiece.SlopeTopLeftHeight;
        }

        private void CopyTopRightFromBottomRight()
        {
            Document.SubjectPiece.SlopeTopRightOffset = Document.SubjectPiece.SlopeBottomRightOffset;
            Document.SubjectPiece.SlopeTopRightWidth = Document.SubjectPiece.SlopeBottomRightWidth;
            Document.SubjectPiece.SlopeTopRightHeight = Document.SubjectPiece.SlopeBottomRightHeight;
        }

        /// <summary>
        /// Copies the top-right corner onto the bottom-right one. This is the reverse of
        /// CopyTopRightFromBottomRight.
        /// </summary>
        private void CopyBottomRightFromTopRight()
        {
            Document.SubjectPiece.SlopeBottomRightOffset = Document.SubjectPiece.SlopeTopRightOffset;
            Document.SubjectPiece.SlopeBottomRightWidth = Document.SubjectPiece.SlopeTopRightWidth;
            Document.SubjectPiece.SlopeBottomRightHeight = Document.SubjectPiece.SlopeTopRightHeight;
        }

        private void CopyBottomRightFromBottomLeft()
        {
            Document.SubjectPiece.SlopeBottomRightOffset = Document.SubjectPiece.SlopeBottomLeftOffset;
            Document.SubjectPiece.SlopeBottomRightWidth = Document.SubjectPiece.SlopeBottomLeftWidth;
            Document.SubjectPiece.SlopeBottomRightHeight = Document.SubjectPiece.SlopeBottomLeftHeight;
        }

        /// <summary>
        /// Copies the bottom-right corner onto the bottom-left one. This is the reverse of
        /// CopyBottomRightFromBottomLeft.
        /// </summary>
        private void CopyBottomLeftFromBottomRight()
        {
            Document.SubjectPiece.SlopeBottomLeftOffset = Document.SubjectPiece.SlopeBottomRightOffset;
            Document.SubjectPiece.SlopeBottomLeftWidth = Document.SubjectPiece.SlopeBottomRightWidth;
            Document.SubjectPiece.SlopeBottomLeftHeight = Document.SubjectPiece.SlopeBottomRightHeight;
        }

        private void CopyBottomLeftFromTopLeft()
        {
            Document.SubjectPiece.SlopeBottomLeftOffset = Document.SubjectPiece.SlopeTopLeftOffset;
            Document.SubjectPiece.SlopeBottomLeftWidth = Document.SubjectPiece.SlopeTopLeftWidth;
            Document.SubjectPiece.SlopeBottomLeftHeight = Document.SubjectPiece.SlopeTopLeftHeight;
        }
    }
}
