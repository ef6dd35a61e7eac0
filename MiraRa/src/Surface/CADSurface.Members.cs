/*
 * Builds the CAD control around its RenderSurface: the constructor runs the designer setup, links
 * the surface back to this control, hosts the material editor in a menu, and wraps the layer,
 * view, tree, snap, display and add-geometry controls in popups. Nearly all properties pass
 * straight through to the RenderSurface, so display and snap state lives there; only the layer and
 * extents setters also redraw. The two menu opening handlers read the clipboard and the selection
 * as each menu opens to show or enable entries. The geometries menu also records the first
 * selected graphic and a handle index for its commands.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MiraRa.Controls;
using MiraRa.Popups;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Popups;

namespace MiraRa
{
	/// <summary>
	/// The part of the CAD control that holds its constructor, the controls its designer pieces
	/// create, its properties and its events.
	/// </summary>
	public partial class CADSurface
	{
		private const float TEXT_SCALE_FACTOR = 10F;

		#region Controls
		private System.ComponentModel.IContainer components;
		public PrintDocument PrintDocument;
		private PlasticContextMenuStrip menuCommands;
		private ToolStripMenuItem cmdZoomFit;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem cmdEditPaste2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem cmdSelectAll;
		private ToolStripMenuItem toolStripMenuItem5;
		private ToolStripMenuItem mnuDisplaySettings;
		private ToolStripMenuItem mnuSnapSettings;
		private ToolStripMenuItem mnuCommandsGeometryInspector;
		private PlasticContextMenuStrip menuGeometries;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem cloneSelectedToolStripMenuItem;
		private ToolStripMenuItem cmdGeometriesDeleteSelected;
		private ToolStripMenuItem cmdEditPaste;
		private ToolStripMenuItem cmdEditCopy;
		private ToolStripMenuItem cmdEditCut;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem mnuAlign;
		private PlasticContextMenuStrip menuAlign;
		private ToolStripMenuItem cmdGeometriesAlignLeft;
		private ToolStripMenuItem cmdGeometriesAlignCenter;
		private ToolStripMenuItem cmdGeometriesAlignRight;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem cmdGeometriesAlignTop;
		private ToolStripMenuItem cmdGeometriesAlignMiddle;
		private ToolStripMenuItem cmdGeometriesAlignBottom;
		private ToolStripMenuItem transformToolStripMenuItem;
		private PlasticContextMenuStrip menuTransform;
		private ToolStripMenuItem cmdGeometriesFlipVertically;
		private ToolStripMenuItem cmdGeometriesFlipHorizontally;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem cmdGeometriesRotateClockwise;
		private ToolStripMenuItem cmdGeometriesRotateCounterClockwise;
		private ToolStripMenuItem cmdGeometriesRotate180;
		private ToolStripMenuItem orderToolStripMenuItem;
		private PlasticContextMenuStrip menuOrdering;
		private ToolStripMenuItem cmdGeometriesMoveToFront;
		private ToolStripMenuItem cmdGeometriesMoveToBack;
		private ToolStripMenuItem cmdGeometriesGroup;
		private ToolStripMenuItem cmdGeometriesUnGroup;
		private ToolStripMenuItem mnuGeometriesResetGeometry;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem cmdGeometriesToLines;
		private ToolStripMenuItem mnuGeometriesSplitSegment;
		private ToolStripMenuItem mnuGeometriesPolylineRemovePoint;
		private ToolStripMenuItem mnuGeometriesPointType;
		private ToolStripMenuItem mnuGeometriesPointTypeVertex;
		private ToolStripMenuItem mnuGeometriesPointTypeArc;
		private ToolStripMenuItem cmdGeometriesClosePolyline;
		private ToolStripMenuItem mnuGeometriesTrimPolyline;
		private ToolStripMenuItem mnuGeometriesMaterial;
		/// <summary>
		/// The material editor is added to this menu by the constructor rather than by the designer
		/// code.
		/// </summary>
		private ContextMenuStrip menuMaterial;
		private ToolStripMenuItem mnuMaterialList;
		private ToolStripMenuItem mnuMaterialSameAsPart;
		private ToolStripSeparator toolStripSeparatorMaterial;
		private ToolStripMenuItem cmdToggleDefect;
		private ToolStripMenuItem cmdToggleRefractive;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem cmdGeometriesChangeImage;
		private ToolStripMenuItem cmdImageExport;
		private ToolStripMenuItem cmdGeometriesProperties;
		private ToolTip toolTips;
		private ContextMenuStrip menuTextScale;
		private ToolStripMenuItem toolStripMenuItem13;
		private ToolStripMenuItem toolStripMenuItem14;
		private ToolStripMenuItem toolStripMenuItem6;
		private ToolStripMenuItem toolStripMenuItem7;
		private ToolStripMenuItem toolStripMenuItem8;
		private ToolStripMenuItem toolStripMenuItem9;
		private ToolStripMenuItem toolStripMenuItem10;
		private ToolStripMenuItem toolStripMenuItem11;
		private ToolStripMenuItem toolStripMenuItem12;
		private ToolStripMenuItem toolStripMenuItem15;
		private ToolStripMenuItem toolStripMenuItem16;
		private ToolStripMenuItem toolStripMenuItem17;
		private ToolStripMenuItem toolStripMenuItem18;
		private ContextMenuStrip menuInteractiveTools;
		private ToolStripMenuItem cmdToolInteractiveRotate;
		private ToolStripMenuItem cmdToolInteractiveMove;
		private ToolStripMenuItem cmdToolEditTrim;
		private ContextMenuStrip menuDimension;
		private ToolStripMenuItem mnuDimLinear;
		private ToolStripMenuItem mnuDimArc;
		private ToolStripMenuItem mnuDimAngle;
		private ToolStripMenuItem mnuDimPoly;
		private ToolStripMenuItem mnuDimCallOut;
		private ToolStripMenuItem cmdDrawLegend;
		private ToolStripMenuItem cmdDrawViewPort;
		private ToolStripMenuItem cmdDrawZone;
		private ContextMenuStrip menuSnapSettings;
		private SYTAREX.UI.SizeablePanel panelGeometryBrowser;
		private PropertyGrid geometryProperties;
		private ToolGroup toolbar;
		private ToolGroup panelAids;
		private PictureBox pictureBox12;
		private ToolButton cmdLockAngle;
		private TextBox txtCalloutID;
		private PictureBox pictureBox9;
		private PictureBox pictureBox10;
		private TextBox txtLocationY;
		private SYTAREX.UI.Graphite.RotationSelector cmdRotateSelected;
		private TextBox txtLocationX;
		private PictureBox pictureBox3;
		private PictureBox pictureBox7;
		private ToolButton cmdLockDistance;
		private PictureBox pictureBox8;
		private TextBox txtLockAngle;
		private TextBox txtHeight;
		private SYTAREX.UI.Style.StyleAlignment alignSelected;
		private TextBox txtWidth;
		private TextBox txtLockDistance;
		private ToolButton cmdClickReletivePoint;
		private SYTAREX.UI.Plastic.LockBar lockSize;
		private ToolGroup panelStyle;
		private PictureBox pictureBox1;
		private Label label3;
		private SYTAREX.UI.Style.StyleFontScale textSize;
		private SYTAREX.UI.Style.StyleLineEnd lineCapEnd;
		private PictureBox pictureBox2;
		private Label label2;
		private SYTAREX.UI.Style.StyleColor textColor;
		private PictureBox pictureBox4;
		private SYTAREX.UI.Style.StyleLineEnd lineCapStart;
		private SYTAREX.UI.Style.StyleColor lineColor;
		private SYTAREX.UI.Style.StyleLineWeight lineWeight;
		private SYTAREX.UI.Style.StyleLineStyle lineStyle;
		private SYTAREX.UI.Style.StyleColor fillColor;
		private PictureBox pictureBox6;
		private Label label1;
		private PictureBox pictureBox5;
		private ToolGroup panelGeometry;
		private PictureBox pictureBox11;
		private ToolButton drawLine;
		private ToolButton drawPieceLine;
		private ToolButton drawPiecePolyline;
		private ToolButton drawPieceArc;
		private ToolButton drawPieceRectangle;
		private ToolButton drawCircleGeometry;
		private ToolButton drawPiecePolygon;
		private ToolButton drawPolyline;
		private ToolButton drawArc;
		private ToolButton drawPieceCircleGeometry;
		private ToolButton drawRectangle;
		private ToolButton drawText;
		private ToolButton drawPolygon;
		private ToolButton drawDimLinear;
		private ToolGroup panelEdit;
		private ToolButton editGeometriesGroup;
		private ToolButton editGeometriesUnGroup;
		private ToolButton cmdAddGeometry;
		private ToolButton editGeometriesPaste;
		private ToolButton editGeometriesCut;
		private ToolButton editGeometriesCopy;
		private ToolButton editGeometriesOrder;
		private ToolButton editGeometriesTransform;
		private ToolButton editGeometriesDelete;
		private ToolButton editGeometriesAlign;
		private ToolButton editGeometriesClone;
		private ToolGroup panelSnap;
		private ToolButton cmdSnapOrtho;
		private ToolButton cmdSnapGrid;
		private ToolButton cmdSnapAlign;
		private ToolButton cmdSnapNearest;
		private ToolButton cmdSnapPoint;
		private ToolButton cmdSnapMidpoint;
		private ToolGroup panelTools;
		private ToolButton cmdGeometryTree;
		private ToolButton cmdShowGeometryBrowser;
		private ToolButton cmdShowCLI;
		private ToolButton cmdToolArrow;
		private ToolButton cmdLayersPopup;
		private ToolButton cmdInteractiveTools;
		private ToolButton cmdDisplaySettings;
		private ToolButton cmdViews;
		private ToolButton cmdSnapSettings;
		private SYTAREX.UI.Popups.SuperTooltip superTooltips;
		private RenderSurface surface;
		private MiraRa.Controls.CLI promptCLI;
		private ToolStripMenuItem cmdGeometriesToPolygon;
		private MaterialProperties material;
		/// <summary>
		/// Each content control is paired with the Popup that wraps it; all of them are built in
		/// the constructor after InitializeComponent.
		/// </summary>
		private LayerList _popupLayersControl;
		private Popup _popupLayerSettings;
		private ViewManager _popupViewManagerControl;
		private Popup _popupStoredViews;
		private GeometryTree _popupGeometryTreeControl;
		private Popup _popupGeometryTree;
		private popupSnapSettings _popupSnapSettingsControl;
		private Popup _popupSnapSettings;
		private popupDisplaySettings _popupDisplaySettingsControl;
		private Popup _popupDisplaySettings;
		private Popup _popupAddGeometry;
		#endregion

		/// <summary>
		/// Set each time the geometries menu opens to the first selected graphic and kept for the
		/// menu's commands after it closes; it keeps its old value when the opening is cancelled.
		/// </summary>
		private esgGraphic objFirstSelected;
		/// <summary>
		/// Handle index found at the last tool position when the geometries menu opened; 0 whenever
		/// the first selected graphic is not a single polyline.
		/// </summary>
		private int intHandleSelected;
		private bool _layerLocked;
		/// <summary>
		/// Starts true; while false, as while LayerLocked is set, the geometries menu is cancelled
		/// as it opens.
		/// </summary>
		private bool _blnEditGeometryMenu = true;
		private bool _showNextGenFeatures;

		#region Events
		public event CommandEnteredDelegate CLICommandEntered;
		public event EventHandler ToolChanged;
		public event GeometriesChangedArgs GeometriesChanged;
		public event StatusMessageArgs Prompt;
		public event StatusMessageArgs PositionChanged;
		public event ProgressChangedHandler ProgressChanged;
		public event EventHandler SelectionsChanged;
		public event EventHandler LayerVisibilityChanged;
		public event EventHandler LayerVisibilityDeleted;
		public event EventHandler LayerAdded;
		public event EventHandler LayerDeleted;
		public event EventHandler LayerEdited;
		/// <summary>
		/// Handlers fill in a MaterialInfo with the material name and sound velocities.
		/// </summary>
		public event GetMaterialInfoArgs GetPieceMaterialInfo;
		public event FormatDimensionArgs FormatDimension;
		public event FormatPolyDimensionArgs FormatPolyDimension;
		public event GeometryDoubleClickDelegate GeometryDoubleClick;
		#endregion

		public CADSurface()
		{
			// Has to run first, since it creates surface, menuMaterial and the other designer
			// controls that the following lines use.
			InitializeComponent();
			// Gives the surface a reference back to this control.
			surface.CADSurface = this;

			material = new MaterialProperties();
			// An edit in the material editor is reported as a geometry change captioned "Material
			// Properties", passed through RaiseGeometriesChanged to the surface.
			material.Changed = delegate { RaiseGeometriesChanged("Material Properties", true); };
			// Wrapping the editor in a ToolStripControlHost lets a whole control sit in the
			// context menu as a single item.
			menuMaterial.Items.Add(new ToolStripControlHost(material));

			// The layer list gets this control itself, and its five layer events are routed to
			// this class's lstLayers_ handlers.
			_popupLayersControl = new LayerList(this);
			_popupLayersControl.LayerVisibilityChanged += lstLayers_LayerVisibilityChanged;
			_popupLayersControl.LayerVisibilityDeleted += lstLayers_LayerVisibilityDeleted;
			_popupLayersControl.LayerAdded += lstLayers_LayerAdded;
			_popupLayersControl.LayerDeleted += lstLayers_LayerDeleted;
			_popupLayersControl.LayerEdited += lstLayers_LayerEdited;
			_popupLayerSettings = new Popup(_popupLayersControl);
			// The view manager, geometry tree, snap settings and display settings controls are
			// given the RenderSurface; the add-geometry control gets both the surface and this
			// control.
			_popupViewManagerControl = new ViewManager(surface);
			_popupStoredViews = new Popup(_popupViewManagerControl);
			_popupGeometryTreeControl = new GeometryTree(surface);
			_popupGeometryTree = new Popup(_popupGeometryTreeControl);
			_popupSnapSettingsControl = new popupSnapSettings(surface);
			_popupSnapSettings = new Popup(_popupSnapSettingsControl);
			_popupDisplaySettingsControl = new popupDisplaySettings(surface);
			_popupDisplaySettings = new Popup(_popupDisplaySettingsControl);
			_popupAddGeometry = new Popup(new popupAddGeometry(surface, this));
		}

		#region Properties
		[Browsable(false)]
		public RenderSurface RenderSurface
		{
			get { return surface; }
		}

		/// <summary>
		/// Hidden from the property grid and from the designer's serializer, so the designer
		/// neither shows nor writes out the layer collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public esgLayers GeometryLayers
		{
			get { return surface.Layers; }
			// Replacing the layers also updates the toolbar and redraws, so the buttons and the
			// picture follow the new set at once.
			set
			{
				surface.Layers = value;
				UpdateToolbarState();
				RefreshDrawing();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public esgLayers Layers
		{
			// Alias for GeometryLayers; setting it takes the same refresh path.
			get { return GeometryLayers; }
			set { GeometryLayers = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public esgRegion Extents
		{
			// Only the setter redraws; the extents themselves are held by the surface.
			get { return surface.Extents; }
			set { surface.Extents = value; RefreshDrawing(); }
		}

		public bool ShowCLI
		{
			// ShowCLI, ShowGeometryInspector and ShowToolbar read and set the Visible flag of
			// their child control directly.
			get { return promptCLI.Visible; }
			set { promptCLI.Visible = value; }
		}

		public bool ShowGeometryInspector
		{
			get { return panelGeometryBrowser.Visible; }
			set { panelGeometryBrowser.Visible = value; }
		}

		public bool ShowToolbar
		{
			get { return toolbar.Visible; }
			set { toolbar.Visible = value; }
		}

		/// <summary>
		/// A locked layer disables the editing panels of the toolbar.
		/// </summary>
		public bool LayerLocked
		{
			// The setter only stores the flag; in this class it is read as the geometries menu
			// opens, which is then cancelled.
			get { return _layerLocked; }
			set { _layerLocked = value; }
		}

		[Browsable(false)]
		public bool PasteEnabled
		{
			// Checked on every call, so it follows the clipboard as it is now; only data stored
			// under this exact format name counts.
			get { return Clipboard.ContainsData("ZennoRia.Selection.XML"); }
		}

		public bool TrialMode { get; set; }

		/// <summary>
		/// These properties keep no state in this class: each reads and writes the same-named
		/// member of the RenderSurface, and unlike Extents none of them redraws here.
		/// </summary>
		public esgGraphic DefaultGraphicProperties { get { return surface.DefaultGraphicProperties; } set { surface.DefaultGraphicProperties = value; } }
		public CrosshairStyles CrosshairStyle { get { return surface.CrosshairStyle; } set { surface.CrosshairStyle = value; } }
		public bool DrawBorder { get { return surface.DrawBorder; } set { surface.DrawBorder = value; } }
		public Color GridColor { get { return surface.GridColor; } set { surface.GridColor = value; } }
		public float GridX { get { return surface.GridX; } set { surface.GridX = value; } }
		public float GridY { get { return surface.GridY; } set { surface.GridY = value; } }
		public MouseZoomModes MouseWheelMode { get { return surface.MouseWheelMode; } set { surface.MouseWheelMode = value; } }
		public int Pad { get { return surface.Pad; } set { surface.Pad = value; } }
		public bool RetainTool { get { return surface.RetainTool; } set { surface.RetainTool = value; } }
		public ScaleUnits ScaleMode { get { return surface.ScaleMode; } set { surface.ScaleMode = value; } }
		public bool SelectionBox { get { return surface.SelectionBox; } set { surface.SelectionBox = value; } }
		public bool ShowAlignmentMarker { get { return surface.ShowAlignmentMarker; } set { surface.ShowAlignmentMarker = value; } }
		public bool ShowAnnotations { get { return surface.ShowAnnotations; } set { surface.ShowAnnotations = value; } }
		public bool ShowAxisLabels { get { return surface.ShowAxisLabels; } set { surface.ShowAxisLabels = value; } }
		public bool ShowCrossHair { get { return surface.ShowCrossHair; } set { surface.ShowCrossHair = value; } }
		public bool ShowGrid { get { return surface.ShowGrid; } set { surface.ShowGrid = value; } }
		public bool ShowGridAxis { get { return surface.ShowGridAxis; } set { surface.ShowGridAxis = value; } }
		public bool ShowImages { get { return surface.ShowImages; } set { surface.ShowImages = value; } }
		public bool ShowRulerMarkers { get { return surface.ShowRulerMarkers; } set { surface.ShowRulerMarkers = value; } }
		public bool ShowRulers { get { return surface.ShowRulers; } set { surface.ShowRulers = value; } }
		public bool ShowViewports { get { return surface.ShowViewports; } set { surface.ShowViewports = value; } }
		public bool SnapAlign { get { return surface.SnapAlign; } set { surface.SnapAlign = value; } }
		public bool SnapGrid { get { return surface.SnapGrid; } set { surface.SnapGrid = value; } }
		public bool SnapMidPoint { get { return surface.SnapMidPoint; } set { surface.SnapMidPoint = value; } }
		public bool SnapNearest { get { return surface.SnapNearest; } set { surface.SnapNearest = value; } }
		public bool SnapOrtho { get { return surface.SnapOrtho; } set { surface.SnapOrtho = value; } }
		public bool SnapPoint { get { return surface.SnapPoint; } set { surface.SnapPoint = value; } }
		#endregion

		public void RaiseGeometriesChanged(string Caption, bool GeometryChanged = true)
		{
			// Forwards to the surface's method of the same name; when only a caption is passed,
			// GeometryChanged is true.
			surface.RaiseGeometriesChanged(Caption, GeometryChanged);
		}

		public void RaisePrompt(string Message)
		{
			// Without subscribers the null-conditional call does nothing.
			Prompt?.Invoke(Message);
		}

		#region Menus
		private void cloneSelectedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The copies land one grid step to the right and down from the originals.
			surface.CloneSelectedGraphics(surface.GridX, -surface.GridY);
			// Example: with GridX 5 and GridY 5 each copy is offset by (5, -5) from its original;
			// the toolbar state is refreshed afterwards for the changed drawing.
			UpdateToolbarState();
		}

		private void menuCommands_Opening(object sender, CancelEventArgs e)
		{
			// Reread each time the menu opens, so the paste item follows the clipboard and the
			// inspector check mark follows the panel's visibility.
			cmdEditPaste2.Enabled = PasteEnabled;
			mnuCommandsGeometryInspector.Checked = ShowGeometryInspector;
		}

		/// <summary>
		/// Shows the entries that fit the selection and remembers the graphic and the handle under
		/// the mouse for the point commands.
		/// </summary>
		private void menuGeometries_Opening(object sender, CancelEventArgs e)
		{
			if (!_blnEditGeometryMenu || _layerLocked)
			{
				// Cancelling keeps the menu from showing, and objFirstSelected and
				// intHandleSelected keep their values from the last accepted opening.
				e.Cancel = true;
				return;
			}
			objFirstSelected = surface.Layers.FirstSelected;
			// Polyline entries need a single selected item; an esgPolygon counts as a polyline
			// because it derives from esgPolyline.
			bool single = surface.Layers.SingleItemSelected;
			bool polyline = single && objFirstSelected is esgPolyline;
			bool image = objFirstSelected is esgImage || objFirstSelected is esgImage2;
			// PointOnHandle is asked with the world position held in the surface's last tool event
			// arguments.
			intHandleSelected = polyline ? ((esgPolyline)objFirstSelected).PointOnHandle(surface._LastToolEventArgs.World, surface) : 0;

			mnuGeometriesSplitSegment.Visible = polyline;
			// Point commands need a handle result above zero, so a 0 from PointOnHandle and the 0
			// set for other graphics both hide them.
			mnuGeometriesPolylineRemovePoint.Visible = polyline && intHandleSelected > 0;
			mnuGeometriesPointType.Visible = polyline && intHandleSelected > 0;
			// A polygon is already closed, so the close command is hidden for it while the other
			// polyline entries stay.
			cmdGeometriesClosePolyline.Visible = polyline && !(objFirstSelected is esgPolygon);
			mnuGeometriesTrimPolyline.Visible = polyline;
			// The image entries check only the type of the first selected graphic, not whether it
			// is the only one selected.
			cmdGeometriesChangeImage.Visible = image;
			cmdImageExport.Visible = image;
			// Converting to lines and the material submenu need only some graphic selected, with
			// no single-selection rule.
			cmdGeometriesToLines.Enabled = objFirstSelected != null;
			mnuGeometriesMaterial.Enabled = objFirstSelected != null;
			cmdEditPaste.Enabled = PasteEnabled;
			// Grouping needs at least two selected graphics.
			cmdGeometriesGroup.Enabled = surface.Layers.CountSelected > 1;
			// Reset appears only for graphics that implement IGeometryReset.
			mnuGeometriesResetGeometry.Visible = objFirstSelected is IGeometryReset;
		}
		#endregion
	}
}
