/*
 * Edits a zonal calibration block in a Windows Forms dialog. The constructor prepares the target
 * grid and subscribes to the weld editor's ZonesChanged event, and Dispose removes that
 * subscription again. CopyModelToView fills the form from Document.ZonalCalBlock: it caches the
 * block in _calBlock and copies its size, layout, target builders, visibility toggles, positioning
 * options, display options and the offset matrix into the controls. _initializing is raised for
 * the whole copy and cleared only after UpdateVisibility, so anything that reads it during the
 * copy sees it set.
 */
using System;
using System.ComponentModel;
using MiraRa;
using System.Windows.Forms;
using ES3DViewport;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Popups;
namespace ZennoRia.CalBlock
{
    /// <summary>
    /// A form to edit cal blocks
    /// </summary>
    public partial class frmZonalCalBlockDesigner : Form
    {
        #region constructor

        /// <summary>
        /// A form to edit cal blocks
        /// </summary>
        public frmZonalCalBlockDesigner()
        {
            // The designer-created controls must exist before anything below touches them, so this
            // call has to come first.
            InitializeComponent();
            // The side-drilled-hole targets reuse the notch parameter control, so its width field
            // is relabelled to read as a diameter; the OD and ID controls are each relabelled.
            sideDrilledHoleODParams.valWidth.Text = "Diameter";
            sideDrilledHoleIDParams.valWidth.Text = "Diameter";
            // With auto-generation off, the grid shows only the columns defined in the designer
            // and does not add one per property of the bound items.
            dgvTargets.AutoGenerateColumns = false;
            // Enum.GetValues returns every value of the enum, so the type combo lists all target
            // types and never needs updating when one is added.
            clmType.DataSource = Enum.GetValues(typeof(CalBlockTargetTypes));
            // The section and stream columns both draw their choices from the same CalBlockSides
            // enum.
            clmSection.DataSource = Enum.GetValues(typeof(CalBlockSides));
            clmStream.DataSource = Enum.GetValues(typeof(CalBlockSides));
            // The form subscribes to an event on a longer-lived editor, so the editor keeps a
            // reference to this form until Dispose removes the handler.
            Controller.WeldEditor.ZonesChanged += objWeldEditor_ZonesChanged;
            // Runs after the subscription, so zone changes from here on go through
            // objWeldEditor_ZonesChanged.
            SetZonesColumn();
            // The render surface starts with the View tool as its default before the toolbar state
            // is first set.
            surface.DefaultTool = esgTools.View;
            UpdateToolbarState();
        }

        /// <summary>
        /// Releases the designer components and detaches the ZonesChanged handler from the weld
        /// editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and only if any were
            // created.
            if (disposing && components != null)
                components.Dispose();
            
            // Runs whatever the value of disposing, so the weld editor drops its delegate to this
            // form even when the components are not released. The handler must not be subscribed
            // anywhere else without a matching removal here.
            Controller.WeldEditor.ZonesChanged -= objWeldEditor_ZonesChanged;
            // Called last, after this form's own cleanup, as the Dispose pattern requires.
            base.Dispose(disposing);
        }

        #endregion

        #region fields

        /// <summary>
        /// The block being edited, taken from Document.ZonalCalBlock each time CopyModelToView
        /// runs; the form holds no block until that first call.
        /// </summary>
        ZonalCalBlock _calBlock;
        ESViewport viewport3D;
        /// <summary>
        /// True only while CopyModelToView is copying model values into the controls.
        /// </summary>
        bool _initializing;

        /// <summary>
        /// Fields from here to the end of the region hold designer-created controls.
        /// </summary>
        private SYTAREX.UI.Plastic.PlasticToolStrip toolBar;
        private ToolStripButton cmdSide;
        private ToolStripButton cmd3D;
        private Panel panelParameters;
        /// <summary>
        /// Each parameter group has a header toolbar with a collapse label, a caption label and,
        /// for most groups, buttons that show the targets and their dimensions.
        /// </summary>
        protected SYTAREX.UI.Graphite.GroupBox groupMisc;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarMisc;
        private ToolStripLabel cmdCollapseMisc;
        private ToolStripLabel lblMisc;
        protected SYTAREX.UI.Graphite.GroupBox groupTransverse;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarTransverse;
        private ToolStripLabel cmdCollapseTransverse;
        private ToolStripLabel labelTransverse;
        protected SYTAREX.UI.Graphite.GroupBox groupTOFD;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarTOFD;
        private ToolStripLabel cmdCollapseTOFD;
        private ToolStripLabel lblTOFD;
        protected SYTAREX.UI.Graphite.GroupBox groupVolumetrics;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarVolumetrics;
        private ToolStripLabel cmdCollapseVolumetrics;
        private ToolStripLabel lblVolumetrics2;
        protected SYTAREX.UI.Graphite.GroupBox groupFills;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarFills;
        private ToolStripLabel cmdCollapseFills;
        private ToolStripLabel lblFills2;
        protected SYTAREX.UI.Graphite.GroupBox groupNotches;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarNotches;
        private ToolStripLabel cmdCollapseNotches;
        private ToolStripLabel lblNotches;
        protected SYTAREX.UI.Graphite.GroupBox groupDimensions;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarDimensions;
        private ToolStripLabel cmdCollapseDimensions;
        private ToolStripLabel lblDimensions;
        /// <summary>
        /// Block width; the value comes from _calBlock.Width in CopyModelToView.
        /// </summary>
        private SYTAREX.UI.Graphite.SpinSlider valWidth;
        private SYTAREX.UI.Graphite.SpinSlider valOverlapWidth;
        private RenderSurface surface;
        private ToolStripButton cmdToolZoomFit;
        private ToolStripButton cmdToolWindow;
        private ToolStripButton cmdToolZoomIn;
        private ToolStripButton cmdToolZoomOut;
        private ToolStripButton cmdFileReport;
        /// <summary>
        /// One parameter control per target builder on the block. Each is filled by
        /// CopyObjectToControls from the builder with the matching name.
        /// </summary>
        private ZoneTargetParamsNotchNoDepth centerNotchParams;
        private ZoneTargetParamsNotch rootNotchHAZParams;
        private ZoneTargetParamsNotch rootNotch15Params;
        private ZoneTargetParamsNotch rootNotch10Params;
        private ZoneTargetParamsNotch rootNotch05Params;
        private ZoneTargetParamsNotch capNotchHAZParams;
        private ZoneTargetParamsNotch capNotch10Params;
        private ZoneTargetParamsNotch capNotch05Params;
        private ZoneTargetParamsFill rootFillsParams;
        private ZoneTargetParamsFillWithAngle hotPassParams;
        private ZoneTargetParamsFill fillsParams;
        private ZoneTargetParamsVolumetric volumetricRootsParams;
        private ZoneTargetParamsVolumetric volumetricsParams;
        private ZoneTargetParamsTofd TOFDODParams;
        private ZoneTargetParamsNotch transIDParams;
        private ZoneTargetParamsNotch transODParams;
        private ZoneTargetParamsNotchNoWidth wtStripParams;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton cmdRotaryPositions;
        private ToolStripButton cmdTop;
        protected SYTAREX.UI.Graphite.GroupBox groupPositioning;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarPositioning;
        private ToolStripLabel cmdCollapsePositioning;
        private ToolStripLabel lblPositioning;
        private ToolStripButton cmdNotchesDimsVisible;
        private ToolStripButton cmdNotchesVisisble;
        private CheckBox chkOverlapVolumetrics;
        private CheckBox chkOverlapFills;
        private CheckBox chkOverlapNotches;
        private CheckBox chkSymmetrical;
        private ToolStripButton cmdMiscDimsVisible;
        private ToolStripButton cmdMiscVisible;
        private ToolStripButton cmdTransverseDimsVisible;
        private ToolStripButton cmdTransverseVisible;
        private ToolStripButton cmdTOFDDimsVisible;
        private ToolStripButton cmdTOFDVisible;
        private ToolStripButton cmdVolumetricsDimsVisible;
        private ToolStripButton cmdVolumetricsVisible;
        private ToolStripButton cmdFillsDimsVisible;
        private ToolStripButton cmdFillsVisible;
        private SYTAREX.UI.Graphite.SpinSlider valOverlapVolumetricsThreshold;
        private SYTAREX.UI.Graphite.SpinSlider valOverlapFillsThreshold;
        private ToolStripButton cmdDetails;
        private ToolStripLabel toolStripLabel4;
        private ToolStripButton cmdShow;
        private ToolStripButton cmdTable;
        private Panel panelDetails;
        /// <summary>
        /// The grid of individual targets, fed through bsTargets, with columns defined in the
        /// designer because automatic column generation is turned off.
        /// </summary>
        private SYTAREX.UI.DataGridView.DataGridViewDoubleBuffered dgvTargets;
        private BindingSource bsTargets;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton cmdAddManual;
        private ToolStripButton cmdRemoveManual;
        private SYTAREX.UI.Popups.SuperTooltip toolTipProvider;
        private ToolStripLabel toolStripLabel5;
        private ToolStripButton cmdOpenCalBlock;
        private ToolStripButton cmdSaveCalBlock;
        private SaveFileDialog dlgFileExport;
        private OpenFileDialog dlgFileImport;
        /// <summary>
        /// These two notch controls are used for side-drilled holes; the constructor relabels their
        /// width field as a diameter.
        /// </summary>
        private ZoneTargetParamsNotch sideDrilledHoleIDParams;
        private ZoneTargetParamsNotch sideDrilledHoleODParams;
        private ToolStripLabel toolStripLabel6;
        private ToolStripButton cmdHelp;
        private HelpProvider theHelpProvider;
        private Label lblDSCenterLength;
        private SYTAREX.UI.Graphite.SpinSlider valDSCenterLength;
        private Label lblUSCenterLength;
        private Label lblUSWingLength;
        private SYTAREX.UI.Graphite.SpinSlider valUSCenterLength;
        private SYTAREX.UI.Graphite.SpinSlider valUSWingLength;
        private CheckBox chkAutoLength;
        private Label lblDSWingLength;
        private SYTAREX.UI.Graphite.SpinSlider valDSWingLength;
        protected SYTAREX.UI.Graphite.GroupBox groupDisplay;
        private CheckBox chkSeparateWings;
        private CheckBox chkShowDSIDPositionDims;
        private CheckBox chkShowHAZ;
        private CheckBox chkShowWeld;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarDisplay;
        private ToolStripLabel cmdCollapseGeneral;
        private ToolStripLabel lblDisplay;
        private Label label13;
        /// <summary>
        /// The txt boxes named after two target kinds hold the spacing between those kinds. Only
        /// one ordering of each pair exists, so the 28 boxes cover the upper triangle of the offset
        /// matrix.
        /// </summary>
        private TextBox txtEdgeEdge;
        private TextBox txtEdgeWing;
        private TextBox txtEdgeWT;
        private TextBox txtEdgeTrans;
        private TextBox txtEdgeCenter;
        private TextBox txtEdgeFBH;
        private TextBox txtEdgeNotch;
        private Label lblEdge2;
        private TextBox txtFBHFBH;
        private TextBox txtCenterCenter;
        private TextBox txtCenterFBH;
        private TextBox txtTransTrans;
        private TextBox txtTransCenter;
        private TextBox txtTransFBH;
        private TextBox txtWTWT;
        private TextBox txtWTTrans;
        private TextBox txtWTCenter;
        private TextBox txtWTFBH;
        private TextBox txtNotchNotch;
        private TextBox txtFBHNotch;
        private TextBox txtCenterNotch;
        private TextBox txtTransNotch;
        private TextBox txtWTNotch;
        private TextBox txtWingWing;
        private TextBox txtWingWT;
        private TextBox txtWingTrans;
        private TextBox txtWingCenter;
        private TextBox txtWingFBH;
        private TextBox txtWingNotch;
        private Label lblWing;
        private Label lblWT;
        private Label lblTrans;
        private Label lblCenter;
        private Label lblFBH;
        private Label lblNotch;
        private Label lblNotch2;
        private Label lblFBH2;
        private Label lblCenter2;
        private Label lblTrans2;
        private Label lblWT2;
        private Label lblWing2;
        private Label lblSpacing;
        private Label lblPositionFrom;
        /// <summary>
        /// Three radio buttons choose the reference for positioning: upstream edge, centre or
        /// downstream edge.
        /// </summary>
        private RadioButton rdoUSEdge;
        private RadioButton rdoCenter;
        private CheckBox chkAutoPositioning;
        private Panel panelPositionOffsets;
        private CheckBox chkShowNotchEdgeDims;
        private CheckBox chkHorizonalTopView;
        private SYTAREX.UI.Graphite.SpinSlider valThickness;
        private SYTAREX.UI.Graphite.SpinSlider valOD;
        private Label lblLayout;
        private RadioButton rdoSBlock;
        private RadioButton rdoZBlock;
        private ToolStripButton cmdCloneManual;
        private ZoneTargetParamsTofd TOFDIDParams;
        private ZoneTargetParamsTofd TOFDOD2Params;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private CheckBox chkSeparateStreams;
        private TextBox txtDownstreamLabel;
        private Label label2;
        private TextBox txtUpstreamLabel;
        private Label label1;
        private ToolStripLabel toolStripLabel7;
        private ToolStripButton cmdAutoGenerate;
        private ToolStripButton cmdGenerate;
        private ToolStripLabel toolStripLabel8;
        private CheckBox chkShowDSODPositionDims;
        private Label label3;
        private CheckBox chkShowUSIDPositionDims;
        private CheckBox chkShowUSODPositionDims;
        private ToolStripLabel toolStripLabel9;
        private ToolStripButton cmdManual;
        private RadioButton rdoDSEdge;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        /// <summary>
        /// Grid columns bound to target properties. The type, section and stream combos get their
        /// lists in the constructor.
        /// </summary>
        private DataGridViewTextBoxColumn clmName;
        private DataGridViewComboBoxColumn clmZoneName;
        private DataGridViewComboBoxColumn clmType;
        private DataGridViewComboBoxColumn clmStream;
        private DataGridViewComboBoxColumn clmSection;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmPosition;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmX;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmY;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmWidth;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmLength;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmDepth;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmAngle;
        private SYTAREX.UI.DataGridView.DataGridViewNumericUpDownColumn clmNotchAngle;
        private DataGridViewCheckBoxColumn clmRadiused;
        protected SYTAREX.UI.Graphite.GroupBox groupSlots;
        private SYTAREX.UI.Plastic.PlasticToolStrip toolbarSlots;
        private ToolStripLabel cmdCollapseSlots;
        private ToolStripLabel lblSlots;
        private ToolStripButton cmdSlotsDimsVisible;
        private ToolStripButton cmdSlotsVisible;
        protected SYTAREX.UI.Graphite.GroupBox groupMountingBracket;
        private SYTAREX.UI.Plastic.PlasticToolStrip plasticToolStrip1;
        private ToolStripLabel cmdCollapseMounting;
        private ToolStripLabel toolStripLabel10;
        /// <summary>
        /// Mounting bracket editor; it receives the whole block rather than a single builder.
        /// </summary>
        private ZennoRia.Modules.CalBlock.Zonal.MountingBracket mountingBracket1;
        /// <summary>
        /// Designer container of non-visual components, released in Dispose when disposing is true.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region methods

        /// <summary>
        /// Copy cal block parameters to view
        /// </summary>
        public void CopyModelToView()
        {

            // The block is fetched again on every call, so calling this again after the document
            // switches blocks points the form at the new block.
            _calBlock = Document.ZonalCalBlock;
            // Raised right after the block is cached and before any control is changed. If a step
            // below throws, the flag stays true, because it is cleared only at the end.
            _initializing = true;
            // The auto-generate and manual buttons are always set opposite to each other, so
            // exactly one of them is checked.
            cmdAutoGenerate.Checked = _calBlock.AutoGenerate;
            cmdManual.Checked = !_calBlock.AutoGenerate;

            //size & position

            valWidth.Value = (float)_calBlock.Width;
            // Each numeric model value is cast to float because the sliders take float values.
            valOverlapWidth.Value = (float)_calBlock.OverlapWidth;

            // The auto-length checkbox comes before the four section lengths, which are copied in
            // upstream-to-downstream order: wing, centre, centre, wing.
            chkAutoLength.Checked = _calBlock.AutoLength;
            valUSWingLength.Value = (float)_calBlock.USWingLength;
            valUSCenterLength.Value = (float)_calBlock.USCenterLength;
            valDSCenterLength.Value = (float)_calBlock.DSCenterLength;
            valDSWingLength.Value = (float)_calBlock.DSWingLength;

            //dimensions

            rdoZBlock.Checked = _calBlock.ZBlock;
            // Like the generation buttons, the Z and S layout radios are set as complements, so
            // exactly one is checked.
            rdoSBlock.Checked = !_calBlock.ZBlock;

            // The mounting bracket editor pulls its values from the whole block.
            mountingBracket1.CopyModelToControls(_calBlock);

            //target matrices
            centerNotchParams.CopyObjectToControls(_calBlock.CenterNotchBuilder);
            // Each target-type control receives its own builder object from the block. The builder
            // fields each control edits are those its CopyObjectToControls reads.
            capNotch05Params.CopyObjectToControls(_calBlock.CapNotch05Builder);
            capNotch10Params.CopyObjectToControls(_calBlock.CapNotch10Builder);
            capNotchHAZParams.CopyObjectToControls(_calBlock.CapNotchHazBuilder);
            rootNotch05Params.CopyObjectToControls(_calBlock.RootNotch05Builder);
            rootNotch10Params.CopyObjectToControls(_calBlock.RootNotch10Builder);
            rootNotch15Params.CopyObjectToControls(_calBlock.RootNotch15Builder);
            rootNotchHAZParams.CopyObjectToControls(_calBlock.RootNotchHazBuilder);
            fillsParams.CopyObjectToControls(_calBlock.FillsBuilder);
            hotPassParams.CopyObjectToControls(_calBlock.HotPassBuilder);
            rootFillsParams.CopyObjectToControls(_calBlock.RootFillsBuilder);
            volumetricsParams.CopyObjectToControls(_calBlock.VolumetricsBuilder);
            volumetricRootsParams.CopyObjectToControls(_calBlock.VolumetricRootsBuilder);
            // Three TOFD builders, two on the OD side and one on the ID side, each go to a
            // separate TOFD control.
            TOFDODParams.CopyObjectToControls(_calBlock.TOFDODBuilder);
            TOFDOD2Params.CopyObjectToControls(_calBlock.TOFDOD2Builder);
            TOFDIDParams.CopyObjectToControls(_calBlock.TOFDIDBuilder);
            transODParams.CopyObjectToControls(_calBlock.TransODBuilder);
            transIDParams.CopyObjectToControls(_calBlock.TransIDBuilder);
            wtStripParams.CopyObjectToControls(_calBlock.WTStripBuilder);
            // The side-drilled-hole builders go into the notch-style controls that the constructor
            // relabelled.
            sideDrilledHoleODParams.CopyObjectToControls(_calBlock.SDHODBuilder);
            sideDrilledHoleIDParams.CopyObjectToControls(_calBlock.SDHIDBuilder);

            //notches
            cmdNotchesVisisble.Checked = _calBlock.NotchesVisible;
            // Every target group has a pair of toggles, one for the targets and one for their
            // dimensions, copied from separate flags on the block.
            cmdNotchesDimsVisible.Checked = _calBlock.NotchesDimsVisible;
            //fills
            cmdFillsVisible.Checked = _calBlock.FillsVisible;
            // Fills toggles.
            cmdFillsDimsVisible.Checked = _calBlock.FillsDimsVisible;
            //volumetrics
            cmdVolumetricsVisible.Checked = _calBlock.VolumetricsVisible;
            // Volumetrics toggles.
            cmdVolumetricsDimsVisible.Checked = _calBlock.VolumetricsDimsVisible;
            //TOFD
            cmdTOFDVisible.Checked = _calBlock.TOFDVisible;
            // TOFD toggles.
            cmdTOFDDimsVisible.Checked = _calBlock.TOFDDimsVisible;
            //Transverse
            cmdTransverseVisible.Checked = _calBlock.TransverseVisible;
            // Transverse toggles.
            cmdTransverseDimsVisible.Checked = _calBlock.TransverseDimsVisible;
            //Misc
            cmdMiscVisible.Checked = _calBlock.MiscVisible;
            // Misc toggles.
            cmdMiscDimsVisible.Checked = _calBlock.MiscDimsVisible;
            //slots
            cmdSlotsVisible.Checked = _calBlock.SlotVisible;
            // Slot toggles; the model's property names use the singular Slot.
            cmdSlotsDimsVisible.Checked = _calBlock.SlotDimsVisible;

            //positioning
            rdoCenter.Checked = _calBlock.PositionFrom == PositionFrom.Center;
            // Each radio is checked only if PositionFrom equals its value. For Center, US and DS
            // exactly one is checked; any other value leaves all three unchecked.
            rdoUSEdge.Checked = _calBlock.PositionFrom == PositionFrom.US;
            // Downstream edge as the positioning reference.
            rdoDSEdge.Checked = _calBlock.PositionFrom == PositionFrom.DS;
            // Positioning options are copied together with the overlap rules.
            chkAutoPositioning.Checked = _calBlock.AutoPositioning;
            // Symmetrical placement flag.
            chkSymmetrical.Checked = _calBlock.Symmetrical;
            // Notches have only an on/off overlap flag, without a threshold.
            chkOverlapNotches.Checked = _calBlock.OverlapNotches;
            chkOverlapFills.Checked = _calBlock.OverlapFills;
            // The fills overlap threshold is copied whether or not overlap of fills is enabled, so
            // it is kept while the checkbox is off.
            valOverlapFillsThreshold.Value = (float)_calBlock.OverlapFillsThreshold;
            chkOverlapVolumetrics.Checked = _calBlock.OverlapVolumetrics;
            // The same goes for the volumetrics threshold, which is copied even when volumetric
            // overlap is off.
            valOverlapVolumetricsThreshold.Value = (float)_calBlock.OverlapVolumetricsThreshold;

            //display
            chkShowWeld.Checked = _calBlock.ShowWeld;
            // HAZ display flag.
            chkShowHAZ.Checked = _calBlock.ShowHAZ;
            // Position dimensions have four separate flags: upstream or downstream, each on the OD
            // or ID surface.
            chkShowUSODPositionDims.Checked = _calBlock.ShowUSODPositionDims;
            chkShowUSIDPositionDims.Checked = _calBlock.ShowUSIDPositionDims;
            chkShowDSODPositionDims.Checked = _calBlock.ShowDSODPositionDims;
            chkShowDSIDPositionDims.Checked = _calBlock.ShowDSIDPositionDims;
            chkShowNotchEdgeDims.Checked = _calBlock.ShowNotchEdgeDims;
            // SeparateWings and SeparateStreams are separate display flags on the block.
            chkSeparateWings.Checked = _calBlock.SeparateWings;
            chkSeparateStreams.Checked = _calBlock.SeparateStreams;
            // The model property is spelled HorizontalTopView, while the checkbox field is spelled
            // chkHorizonalTopView.
            chkHorizonalTopView.Checked = _calBlock.HorizontalTopView;

            // The stream label texts are assigned as they are stored on the block.
            txtUpstreamLabel.Text = _calBlock.UpstreamLabel;
            txtDownstreamLabel.Text = _calBlock.DownstreamLabel;
            // The Show toolbar button mirrors ShowOnMainSurface.
            cmdShow.Checked = _calBlock.ShowOnMainSurface;

            // PositionOffsets is indexed first by one simple target type and then by another. Rows
            // run Edge, WingEdge, WTStrip, Transverse, Center, FlatBottomHole, Notch, and each row
            // reads one type fewer: 7, 6, 5, 4, 3, 2 and 1 entries, 28 in all. Each pair is read
            // in one order only, for example [Edge][Notch] but never [Notch][Edge].
            txtEdgeNotch.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Notch].ToString();
            txtEdgeFBH.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.FlatBottomHole].ToString();
            txtEdgeCenter.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Center].ToString();
            txtEdgeTrans.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Transverse].ToString();
            txtEdgeWT.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.WTStrip].ToString();
            txtEdgeWing.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.WingEdge].ToString();
            txtEdgeEdge.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Edge][CalBlockSimpleTargetTypes.Edge].ToString();
            // Wing-edge row: six entries, from Notch through WingEdge.
            txtWingNotch.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Notch].ToString();
            txtWingFBH.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.FlatBottomHole].ToString();
            txtWingCenter.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Center].ToString();
            txtWingTrans.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.Transverse].ToString();
            txtWingWT.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.WTStrip].ToString();
            txtWingWing.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WingEdge][CalBlockSimpleTargetTypes.WingEdge].ToString();
            // WT strip row: five entries, from Notch through WTStrip.
            txtWTNotch.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Notch].ToString();
            txtWTFBH.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.FlatBottomHole].ToString();
            txtWTCenter.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Center].ToString();
            txtWTTrans.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.Transverse].ToString();
            txtWTWT.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.WTStrip][CalBlockSimpleTargetTypes.WTStrip].ToString();
            // Transverse row: four entries, from Notch through Transverse.
            txtTransNotch.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Notch].ToString();
            txtTransFBH.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.FlatBottomHole].ToString();
            txtTransCenter.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Center].ToString();
            txtTransTrans.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Transverse][CalBlockSimpleTargetTypes.Transverse].ToString();
            // Centre row: three entries, from Notch through Center.
            txtCenterNotch.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Notch].ToString();
            txtCenterFBH.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.FlatBottomHole].ToString();
            txtCenterCenter.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Center][CalBlockSimpleTargetTypes.Center].ToString();
            // Flat-bottom-hole row: two entries, FBH to notch and FBH to FBH.
            txtFBHNotch.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.Notch].ToString();
            txtFBHFBH.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.FlatBottomHole][CalBlockSimpleTargetTypes.FlatBottomHole].ToString();
            // Notch row: a single entry, the notch-to-notch offset.
            txtNotchNotch.Text = _calBlock.PositionOffsets[CalBlockSimpleTargetTypes.Notch][CalBlockSimpleTargetTypes.Notch].ToString();
            // Runs after every toggle and option has been copied, while _initializing is still
            // true.
            UpdateVisibility();
            // Cleared only after every control and UpdateVisibility are done, so the whole copy
            // runs with the flag set.
            _initializing = false;

        }

        #endregion
    }
}
