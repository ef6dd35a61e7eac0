/*
 * Edits the pen, fill, text, symbol, image-transparency and arc-fill style of drawing graphics in
 * a dialog with a live preview. LoadGraphics copies values from a set of graphics into the style
 * controls and shows only the panels those graphics use. It then calls SetHeight, which stacks the
 * visible panels and resizes the window. Every control's change event calls Preview, which redraws
 * sample shapes from the current control values through BuildPen and BuildBrush. UpdateGraphic
 * writes those values onto one graphic per call. LoadGraphics should run before the form loads,
 * because the Load handler draws the first preview from the panel state it sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SYTAREX.UI.Style;
using SYTAREX.UI.Services;
using SYTAREX.UI.Plastic;
using SYTAREX.Services;


namespace MiraRa.Tools
{
    /// <summary>
    /// Style editor for selected graphics. The caller fills it with LoadGraphics, shows it, and
    /// writes the edits back with UpdateGraphic, on OK or from the Apply event.
    /// </summary>
    public class frmProperties : Form
    {
        /// <summary>
        /// The text scale is shown as tenths, so a scale of 1.2 appears as "12" and "12" is read
        /// back as 1.2.
        /// </summary>
        private const int TEXT_SCALE_FACTOR = 10;

        /// <summary>
        /// Preview-only image built from the last image graphic that LoadGraphics saw. Preview
        /// resets its Alpha from the slider on each redraw.
        /// </summary>
        private esgImage2 _previewImage;
        /// <summary>
        /// Arc fill mode shared by LoadGraphics, the two arc buttons and UpdateGraphic. If no arc
        /// was loaded, it keeps the enum's zero value, and UpdateGraphic still writes that value to
        /// any esgArc3pt it is given.
        /// </summary>
        private esgArc3pt.ArcFillMode _fillMode;

        /// <summary>
        /// Owns the designer components, including menuTextScale. Dispose releases it and the Load
        /// handler localizes it.
        /// </summary>
        private IContainer components;
        private RenderSurface PreviewBox;
        private Label label5;
        private StyleColor FillColor;
        private Button cmdCancel;
        private Button cmdOK;
        private StyleColor TextColor;
        private Label label12;
        private StyleSymbolCombo cboSymbol;
        private Label label4;
        private Label label3;
        private Label label2;
        private StyleLineStyle LineStyle;
        private StyleLineEnd LineCapStart;
        private StyleLineWeight LineWeight;
        private StyleLineEnd LineCapEnd;
        private GroupBox panelLine;
        private Label label1;
        private StyleColor LineColor;
        private GroupBox panelFill;
        private GroupBox panelText;
        private Label label6;
        private GroupBox panelSymbol;
        private StyleColor SymbolColor;
        private Label label7;
        private ToolButton TextScale;
        private ContextMenuStrip menuTextScale;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        private Button cmdApply;
        private GroupBox panelImage;
        private StyleLevelSlider ImageAlpha;
        private Label label9;
        private ToolButton cmdArcFillCord;
        private ToolButton cmdArcFillRadius;
        private CheckBox chkFill;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem13;

        #region "Constructors"

        /// <summary>
        /// Only builds the controls and wires their events. The first preview is drawn in the Load
        /// handler.
        /// </summary>
        public frmProperties()
        {
            InitializeComponent();
            
        }
        #endregion

        #region "Events"
        /// <summary>
        /// Raised by the Apply button while the dialog stays open, so the owner can call
        /// UpdateGraphic without closing it.
        /// </summary>
        public event EventHandler Apply;
        #endregion
        #region "Preview Graphic"
        /// <summary>
        /// Rebuilds the whole preview on every change: layers are cleared, one sample shape is
        /// added per visible panel around the origin, then the view is zoomed to fit.
        /// </summary>
        private void Preview(object sender, EventArgs e)
        {

            // Without this clear, each change would stack another copy of every sample shape.
            PreviewBox.Layers.Clear();

            // _previewImage is set only when LoadGraphics found an image, which is also the only
            // place panelImage is made visible.
            if (panelImage.Visible)
            {
                _previewImage.Selected = false;
                _previewImage.Locked = true;
                // Copying the slider value here on every redraw is how slider moves show in the
                // preview.
                _previewImage.Alpha = ImageAlpha.Value;
                
                PreviewBox.Layers.CurrentLayer.Add(_previewImage);
            }
            // Built even when the line panel is hidden, because the rectangle below takes its pen.
            esgLine L = new esgLine(-30, 0, 30, 0 );
            
            L.LineStyle = BuildPen();
            if (panelLine.Visible)
            {
                PreviewBox.Layers.CurrentLayer.Add(L);
            }

            if (panelFill.Visible)
            {
                // A 30 by 20 box centred on the origin, inside the 60-unit sample line.
                esgRectangle R = new esgRectangle(-15, 10, 15, -10);
                // The rectangle uses the same pen as the line, so line edits show on both. It is
                // filled only while chkFill is checked.
                R.LineStyle = L.LineStyle;
                if (chkFill.Checked)
                {
                    R.FillStyle = BuildBrush();
                }
                PreviewBox.Layers.CurrentLayer.Add(R);

            }
            if (panelText.Visible)
            {

                esgText T = new esgText(TextColor.Color, 0, 0, "Text", TextAlignmentEnum.CC);
                // Parsed with the current culture. float.Parse throws FormatException on text that
                // is not a number, but the menu only supplies whole numbers.
                T.Scale = (float.Parse(TextScale.Text) / TEXT_SCALE_FACTOR);
                
                PreviewBox.Layers.CurrentLayer.Add(T);

            }


            // Must come after all shapes are added so the fit covers them all.
            PreviewBox.ZoomFit(FitAlignment.Center, 0, true, true);
            
        }
        #endregion
        #region "Public Functions"

        /// <summary>
        /// Builds a new Pen on each call from the colour, weight, dash style and both cap controls.
        /// Preview and UpdateGraphic each call it, so every graphic gets its own Pen.
        /// </summary>
        public Pen BuildPen()
        {

            Pen P = new Pen(LineColor.Color, LineWeight.LineWeight);
            P.DashStyle = LineStyle.LineStyle;
            P.StartCap = LineCapStart.LineCapStyle;
            P.EndCap = LineCapEnd.LineCapStyle;
            return P;
        }
        /// <summary>
        /// Always a SolidBrush, which matches the SolidBrush cast that LoadGraphics applies to
        /// fills it reads back.
        /// </summary>
        public Brush BuildBrush()
        {

            return new SolidBrush(FillColor.Color);

        }
        /// <summary>
        /// Panels are the union over all graphics. Each control ends with the value of the last
        /// graphic that supplies it. A fill brush is expected to be a SolidBrush, because the cast
        /// throws otherwise.
        /// </summary>
        public void LoadGraphics(IEnumerable<esgGraphic> Graphics)
        {
            
            // Hides the type panels first so that only the graphics passed in decide which ones
            // show.
            panelLine.Visible = false;
            panelFill.Visible = false;
            panelText.Visible = false;
            panelSymbol.Visible = false;
            cmdArcFillCord.Visible = false;
            cmdArcFillRadius.Visible = false;
            // A provisional position only; SetHeight sets the final Top when the panel is visible.
            panelImage.Top = panelLine.Top;



            // The loop runs once per graphic. Visibility flags only ever turn on here, which
            // builds the union of panels.
            foreach (esgGraphic G in Graphics)
            {
                if (G.LineStyle != null)
                {
                    // Pen values are copied field by field, so the last graphic with a pen wins
                    // each control.
                    LineColor.Color = G.LineStyle.Color;
                    LineStyle.LineStyle = G.LineStyle.DashStyle;
                    LineWeight.LineWeight = G.LineStyle.Width;
                    LineCapStart.LineCapStyle = G.LineStyle.StartCap;
                    LineCapEnd.LineCapStyle = G.LineStyle.EndCap;
                }
                if (G.FillStyle != null)
                {
                    chkFill.Checked = true;
                    SolidBrush s = (SolidBrush) G.FillStyle;
                    FillColor.Color = s.Color;

                }

                // Kept outside the else-if chain so that a text graphic still reaches its
                // type-specific branch below.
                if (G is IGeometryText)
                {
                    panelText.Visible = true;
                    IGeometryText T = (IGeometryText)G;
                    TextColor.Color = T.TextColor;
                    // The "0" format rounds away anything finer than a tenth. For example, a scale
                    // of 1.2 shows as "12", and that is what UpdateGraphic parses back.
                    TextScale.Text = ((T.TextScale * TEXT_SCALE_FACTOR).ToString("0"));
                }

                // esgImage2 is tested first so such a graphic is cloned, while a plain esgImage is
                // wrapped in a new esgImage2.
                if (G is esgImage2)
                {
                    _previewImage = (esgImage2)G.Clone();
                    // Moves the copy to the origin so it sits with the other preview shapes, and
                    // the source graphic is not touched.
                    _previewImage.MoveHandleTo(null, new esgPoint(0,0,PointTypes.Vertex), ParentOffsetModes.None);
                    panelImage.Visible = true;
                    ImageAlpha.Value = _previewImage.Alpha;
                }
                else if (G is esgImage)
                {
                    _previewImage = new esgImage2((esgImage)G);
                    _previewImage.MoveHandleTo(null, new esgPoint(0, 0, PointTypes.Vertex), ParentOffsetModes.None);
                    panelImage.Visible = true;
                    ImageAlpha.Value = _previewImage.Alpha;
                }
                else if (G is esgTextBox)
                {
                    panelLine.Visible = true;
                    panelFill.Visible = true;
                }
                else if (G is esgSymbol)
                {
                    esgSymbol Sym = (esgSymbol)G;
                    panelSymbol.Visible = true;
                    // Provisional position; SetHeight overwrites it when it stacks the panels.
                    panelSymbol.Top = panelLine.Top;
                    cboSymbol.SelectedFont = Sym.FontName;
                    cboSymbol.SelectedChar = Sym.Symbol;
                    SymbolColor.Color = Sym.Color;

                }
                else if (G is esgArc3pt)
                {
                    panelLine.Visible = true;
                    panelFill.Visible = true;
                    cmdArcFillCord.Visible = true;
                    cmdArcFillRadius.Visible = true;
                    // Only the last arc's mode survives when several arcs are loaded.
                    _fillMode = ((esgArc3pt)G).FillMode;
                    
                }
                else if (G is esgDimension)
                {
                    panelLine.Visible = true;
                }
                else if (G is esgAngle)
                {
                    panelLine.Visible = true;
                }
                else if (G is esgRectangle || G is esgRectangle2 || G is esgCircle || G is esgPolygon || G is esgCompositPolygon || G is esgEllipse)
                {
                    panelLine.Visible = true;
                    panelFill.Visible = true;

                }
                else
                {
                    // Any graphic type not matched above gets only the line panel.
                    panelLine.Visible = true;
                }
            }

            // Syncs the arc toggles with the loaded _fillMode before the form is sized.
            UpdateToggles();
            SetHeight();
        }
        /// <summary>
        /// Y stacks the panels from 0. panelLine keeps its designer position and only reserves its
        /// height plus 15. With the line and fill panels visible: fill Top = 66 + 15 = 81, and the
        /// next panel's Top = 81 + 43 + 5 = 129. A panel that is not visible takes no space.
        /// </summary>
        private void SetHeight()
        {
            int Y = 0;

            if (panelLine.Visible)
            {
                Y += panelLine.Height + 15;
            }
            if (panelFill.Visible)
            {
                panelFill.Top = Y;
                Y += panelFill.Height + 5;
                
            }
            if (panelText.Visible)
            {
                panelText.Top = Y;
                Y += panelText.Height + 5;
            }
            if (panelSymbol.Visible)
            {
                panelSymbol.Top = Y;
                Y += panelSymbol.Height + 5;
            }
            if (panelImage.Visible)
            {
                panelImage.Top = Y;
                Y += panelImage.Height + 5;
            }

            // Adds the window frame to the client height so the client area holds the panels,
            // preview and buttons.
            this.Height = Y + (this.Height - ClientSize.Height) + PreviewBox.Height + cmdOK.Height + (this.Height - this.ClientRectangle.Height) + 5;
        }

        /// <summary>
        /// Always replaces the pen and fill on every graphic, whatever panels were shown.
        /// </summary>
        public void UpdateGraphic(esgGraphic Graphic)
        {
            Graphic.AreaPath = null;
            // The pen is replaced even when the line panel was hidden, which resets a symbol's or
            // image's pen to the line controls.
            Graphic.LineStyle = BuildPen();

            // Clearing chkFill removes any existing fill from the graphic.
            if (chkFill.Checked)
            {
                  Graphic.FillStyle = BuildBrush();
            } else
            {
                 Graphic.FillStyle = null;
            }


            if (Graphic is IGeometryText)
            {
                (Graphic as IGeometryText).TextColor = TextColor.Color;
                (Graphic as IGeometryText).TextScale = (float.Parse(TextScale.Text) / TEXT_SCALE_FACTOR);
            }

            if (Graphic is esgSymbol)
            {
                esgSymbol Sym = (esgSymbol)Graphic;
                Sym.FontName = cboSymbol.SelectedFont;
                Sym.Symbol = cboSymbol.SelectedChar;
                // Runs after the new pen is set on the symbol, so the symbol colour overrides the
                // line colour.
                Sym.LineStyle.Color = SymbolColor.Color;
            }
            // These type tests are separate ifs, so each matching type receives the slider value.
            if (Graphic is esgImage)
            {
                ((esgImage)Graphic).Alpha = ImageAlpha.Value;
            }
            if (Graphic is esgImage2)
            {
                ((esgImage2)Graphic).Alpha = ImageAlpha.Value;
            }
            // Uses the mode set by LoadGraphics or by the arc buttons.
            if (Graphic is esgArc3pt)
            {
                (Graphic as esgArc3pt).FillMode = _fillMode;
            }

        }

        #endregion

        #region "Form Controls"
        /// <summary>
        /// Loads captions from a locale file beside the executable, using the stored Locale setting
        /// with "English" as the default. This runs before the first layout and preview.
        /// </summary>
        private void frmProperties_Load(object sender, EventArgs e)
        {
            sytarexLocalization Locale = new sytarexLocalization();
            Locale.LoadLocale(Application.StartupPath + "\\ZenroTix.xmloc", sytarexRegistry.AppSetting.Load("Locale", "English"));
            Locale.LocalizeControls(this, null);
            Locale.LocalizeComponents(this.components);
            // Drawn once at load; later redraws come from the controls' change events.
            SetHeight();
            Preview(null, null);
            
        }
        /// <summary>
        /// Cancel is handled by the designer, through cmdCancel's DialogResult.Cancel. OK sets its
        /// result here.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Hidden rather than closed, so the caller can still read the controls through
            // UpdateGraphic.
            this.Hide();
        }
        /// <summary>
        /// Shared Click handler for every item in menuTextScale, so the sender is always one of
        /// those items.
        /// </summary>
        private void SetTextScale(object sender, EventArgs e)
        {
            // The menu item's text becomes the scale, so "24" gives a scale of 2.4.
            TextScale.Text = (sender as ToolStripMenuItem).Text;
            Preview(null, null);
        }

        /// <summary>
        /// Raised only when there are subscribers. The dialog stays open and DialogResult is not
        /// set.
        /// </summary>
        private void cmdApply_Click(object sender, EventArgs e)
        {
            if (this.Apply != null)
            {
                this.Apply(this, e);
            }
        }

        /// <summary>
        /// Each arc button sets the shared mode, re-syncs both toggles and redraws.
        /// </summary>
        private void cmdArcFillCord_Click(object sender, EventArgs e)
        {
            _fillMode = esgArc3pt.ArcFillMode.Cord;
            UpdateToggles();
            Preview(null, null);
        }

        private void cmdArcFillRadius_Click(object sender, EventArgs e)
        {
            _fillMode = esgArc3pt.ArcFillMode.Radius;
            UpdateToggles();
            Preview(null, null);
        }
        /// <summary>
        /// Keeps exactly one arc fill button checked, matching _fillMode.
        /// </summary>
        private void UpdateToggles()
        {
            cmdArcFillCord.Checked = _fillMode == esgArc3pt.ArcFillMode.Cord;
            cmdArcFillRadius.Checked = _fillMode == esgArc3pt.ArcFillMode.Radius;
        }
        #endregion

        #region "Designer"
        /// <summary>
        /// Disposes the designer container when disposing. Base.Dispose then releases the form's
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires each style control's change event to
        /// Preview. The designer state here sets the starting values: panelImage hidden, a text
        /// scale of "5" (which reads as 0.5), a black 1-unit solid line and an alpha of 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProperties));
            this.label5 = new Label();
            this.cmdCancel = new Button();
            this.cmdOK = new Button();
            this.label12 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.panelLine = new GroupBox();
            this.LineCapStart = new StyleLineEnd();
            this.label1 = new Label();
            this.LineCapEnd = new StyleLineEnd();
            this.LineStyle = new StyleLineStyle();
            this.LineColor = new StyleColor();
            this.LineWeight = new StyleLineWeight();
            this.panelFill = new GroupBox();
            this.chkFill = new CheckBox();
            this.cmdArcFillRadius = new ToolButton();
            this.cmdArcFillCord = new ToolButton();
            this.FillColor = new StyleColor();
            this.panelText = new GroupBox();
            this.TextScale = new ToolButton();
            this.menuTextScale = new ContextMenuStrip(this.components);
            this.toolStripMenuItem14 = new ToolStripMenuItem();
            this.toolStripMenuItem13 = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripMenuItem();
            this.toolStripMenuItem7 = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripMenuItem();
            this.toolStripMenuItem9 = new ToolStripMenuItem();
            this.toolStripMenuItem10 = new ToolStripMenuItem();
            this.toolStripMenuItem11 = new ToolStripMenuItem();
            this.toolStripMenuItem12 = new ToolStripMenuItem();
            this.label6 = new Label();
            this.TextColor = new StyleColor();
            this.panelSymbol = new GroupBox();
            this.SymbolColor = new StyleColor();
            this.label7 = new Label();
            this.cboSymbol = new StyleSymbolCombo();
            this.cmdApply = new Button();
            this.panelImage = new GroupBox();
            this.ImageAlpha = new StyleLevelSlider();
            this.label9 = new Label();
            this.PreviewBox = new RenderSurface();
            this.panelLine.SuspendLayout();
            this.panelFill.SuspendLayout();
            this.panelText.SuspendLayout();
            this.menuTextScale.SuspendLayout();
            this.panelSymbol.SuspendLayout();
            this.panelImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(6, 19);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "$1491 Color";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(294, 484);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 14;
            this.cmdCancel.Text = "$1359 Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdOK.Location = new Point(12, 484);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(75, 23);
            this.cmdOK.TabIndex = 15;
            this.cmdOK.Text = "$1358 OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new Point(184, 19);
            this.label12.Name = "label12";
            this.label12.Size = new Size(90, 13);
            this.label12.TabIndex = 19;
            this.label12.Text = "$1496 Text Scale";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(184, 42);
            this.label4.Name = "label4";
            this.label4.Size = new Size(64, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "$1493 Caps";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(6, 42);
            this.label3.Name = "label3";
            this.label3.Size = new Size(74, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "$1492 Weight";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(184, 21);
            this.label2.Name = "label2";
            this.label2.Size = new Size(64, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "$1381 Style";
            // 
            // panelLine
            // 
            this.panelLine.Controls.Add(this.label4);
            this.panelLine.Controls.Add(this.LineCapStart);
            this.panelLine.Controls.Add(this.label1);
            this.panelLine.Controls.Add(this.LineCapEnd);
            this.panelLine.Controls.Add(this.label2);
            this.panelLine.Controls.Add(this.label3);
            this.panelLine.Controls.Add(this.LineStyle);
            this.panelLine.Controls.Add(this.LineColor);
            this.panelLine.Controls.Add(this.LineWeight);
            this.panelLine.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panelLine.ForeColor = SystemColors.ActiveCaption;
            this.panelLine.Location = new Point(12, 12);
            this.panelLine.Name = "panelLine";
            this.panelLine.Size = new Size(357, 66);
            this.panelLine.TabIndex = 25;
            this.panelLine.TabStop = false;
            this.panelLine.Text = "$1490 Line Style";
            // 
            // LineCapStart
            // 
            this.LineCapStart.BackColor = Color.Transparent;
            this.LineCapStart.Glyph = null;
            this.LineCapStart.LineCapStyle = LineCap.RoundAnchor;
            this.LineCapStart.Location = new Point(231, 42);
            this.LineCapStart.MaximumSize = new Size(100, 15);
            this.LineCapStart.MinimumSize = new Size(18, 15);
            this.LineCapStart.Name = "LineCapStart";
            this.LineCapStart.PreviewStyle = StyleLineEnd.LineCapModes.Start;
            this.LineCapStart.Size = new Size(54, 15);
            this.LineCapStart.TabIndex = 12;
            this.LineCapStart.Changed += new EventHandler(this.Preview);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "$1491 Color";
            // 
            // LineCapEnd
            // 
            this.LineCapEnd.BackColor = Color.Transparent;
            this.LineCapEnd.Glyph = null;
            this.LineCapEnd.LineCapStyle = LineCap.RoundAnchor;
            this.LineCapEnd.Location = new Point(291, 42);
            this.LineCapEnd.MaximumSize = new Size(100, 15);
            this.LineCapEnd.MinimumSize = new Size(18, 15);
            this.LineCapEnd.Name = "LineCapEnd";
            this.LineCapEnd.PreviewStyle = StyleLineEnd.LineCapModes.End;
            this.LineCapEnd.Size = new Size(54, 15);
            this.LineCapEnd.TabIndex = 13;
            this.LineCapEnd.Changed += new EventHandler(this.Preview);
            // 
            // LineStyle
            // 
            this.LineStyle.BackColor = Color.Transparent;
            this.LineStyle.Glyph = null;
            this.LineStyle.LineStyle = DashStyle.Solid;
            this.LineStyle.Location = new Point(231, 21);
            this.LineStyle.MaximumSize = new Size(200, 15);
            this.LineStyle.MinimumSize = new Size(18, 15);
            this.LineStyle.Name = "LineStyle";
            this.LineStyle.Size = new Size(114, 15);
            this.LineStyle.TabIndex = 15;
            this.LineStyle.Changed += new EventHandler(this.Preview);
            // 
            // LineColor
            // 
            this.LineColor.Color = Color.Black;
            this.LineColor.Glyph = null;
            this.LineColor.Location = new Point(53, 21);
            this.LineColor.MaximumSize = new Size(200, 15);
            this.LineColor.MinimumSize = new Size(18, 15);
            this.LineColor.Name = "LineColor";
            this.LineColor.PreviewStyle = StyleColor.ColorPreviewStyles.ColorBox;
            this.LineColor.ShowAlpha = true;
            this.LineColor.ShowNone = false;
            this.LineColor.Size = new Size(114, 15);
            this.LineColor.TabIndex = 9;
            this.LineColor.Changed += new EventHandler(this.Preview);
            // 
            // LineWeight
            // 
            this.LineWeight.Glyph = null;
            this.LineWeight.LineWeight = 1F;
            this.LineWeight.Location = new Point(53, 42);
            this.LineWeight.MaximumSize = new Size(200, 15);
            this.LineWeight.MinimumSize = new Size(18, 15);
            this.LineWeight.Name = "LineWeight";
            this.LineWeight.Size = new Size(114, 15);
            this.LineWeight.TabIndex = 14;
            this.LineWeight.Changed += new EventHandler(this.Preview);
            // 
            // panelFill
            // 
            this.panelFill.Controls.Add(this.chkFill);
            this.panelFill.Controls.Add(this.cmdArcFillRadius);
            this.panelFill.Controls.Add(this.cmdArcFillCord);
            this.panelFill.Controls.Add(this.FillColor);
            this.panelFill.Controls.Add(this.label5);
            this.panelFill.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panelFill.Location = new Point(12, 84);
            this.panelFill.Name = "panelFill";
            this.panelFill.Size = new Size(357, 43);
            this.panelFill.TabIndex = 26;
            this.panelFill.TabStop = false;
            // 
            // chkFill
            // 
            this.chkFill.AutoSize = true;
            this.chkFill.ForeColor = SystemColors.ActiveCaption;
            this.chkFill.Location = new Point(8, 0);
            this.chkFill.Name = "chkFill";
            this.chkFill.Size = new Size(120, 18);
            this.chkFill.TabIndex = 13;
            this.chkFill.Text = "$1494 Fill Style";
            this.chkFill.UseVisualStyleBackColor = true;
            this.chkFill.Click += new EventHandler(this.Preview);
            // 
            // cmdArcFillRadius
            // 
            this.cmdArcFillRadius.BackColor = Color.Transparent;
            this.cmdArcFillRadius.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
            this.cmdArcFillRadius.ButtonStyle = ToolButton.ToolButtonStyle.Right;
            this.cmdArcFillRadius.ButtonType = ToolButton.ToolButtonType.Normal;
            this.cmdArcFillRadius.Checked = false;
            this.cmdArcFillRadius.CustomDraw = null;
            this.cmdArcFillRadius.DialogResult = DialogResult.None;
            this.cmdArcFillRadius.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
            this.cmdArcFillRadius.DropDownControl = null;
            this.cmdArcFillRadius.DropDownMenu = null;
            this.cmdArcFillRadius.Font = new Font("Tahoma", 8.25F);
            this.cmdArcFillRadius.Image = MiraRa.Properties.Resources.ArcFillRadius;
            this.cmdArcFillRadius.Location = new Point(197, 15);
            this.cmdArcFillRadius.Margin = new Padding(2);
            this.cmdArcFillRadius.MaximumSize = new Size(200, 22);
            this.cmdArcFillRadius.MinimumSize = new Size(24, 22);
            this.cmdArcFillRadius.Name = "cmdArcFillRadius";
            this.cmdArcFillRadius.ShowArrow = false;
            this.cmdArcFillRadius.ShowDisabledBackground = true;
            this.cmdArcFillRadius.Size = new Size(24, 22);
            this.cmdArcFillRadius.TabIndex = 12;
            this.cmdArcFillRadius.Text = "ToolButton1";
            this.cmdArcFillRadius.TextAlignment = ToolButton.TextAlignments.Left;
            this.cmdArcFillRadius.Click += new EventHandler(this.cmdArcFillRadius_Click);
            // 
            // cmdArcFillCord
            // 
            this.cmdArcFillCord.BackColor = Color.Transparent;
            this.cmdArcFillCord.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
            this.cmdArcFillCord.ButtonStyle = ToolButton.ToolButtonStyle.Left;
            this.cmdArcFillCord.ButtonType = ToolButton.ToolButtonType.Normal;
            this.cmdArcFillCord.Checked = false;
            this.cmdArcFillCord.CustomDraw = null;
            this.cmdArcFillCord.DialogResult = DialogResult.None;
            this.cmdArcFillCord.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
            this.cmdArcFillCord.DropDownControl = null;
            this.cmdArcFillCord.DropDownMenu = null;
            this.cmdArcFillCord.Font = new Font("Tahoma", 8.25F);
            this.cmdArcFillCord.Image = MiraRa.Properties.Resources.ArcFillCord;
            this.cmdArcFillCord.Location = new Point(173, 15);
            this.cmdArcFillCord.Margin = new Padding(2);
            this.cmdArcFillCord.MaximumSize = new Size(200, 22);
            this.cmdArcFillCord.MinimumSize = new Size(24, 22);
            this.cmdArcFillCord.Name = "cmdArcFillCord";
            this.cmdArcFillCord.ShowArrow = false;
            this.cmdArcFillCord.ShowDisabledBackground = true;
            this.cmdArcFillCord.Size = new Size(24, 22);
            this.cmdArcFillCord.TabIndex = 11;
            this.cmdArcFillCord.Text = "ToolButton1";
            this.cmdArcFillCord.TextAlignment = ToolButton.TextAlignments.Left;
            this.cmdArcFillCord.Click += new EventHandler(this.cmdArcFillCord_Click);
            // 
            // FillColor
            // 
            this.FillColor.Color = Color.White;
            this.FillColor.Glyph = null;
            this.FillColor.Location = new Point(56, 19);
            this.FillColor.MaximumSize = new Size(200, 15);
            this.FillColor.MinimumSize = new Size(18, 15);
            this.FillColor.Name = "FillColor";
            this.FillColor.PreviewStyle = StyleColor.ColorPreviewStyles.ColorBox;
            this.FillColor.ShowAlpha = true;
            this.FillColor.ShowNone = false;
            this.FillColor.Size = new Size(111, 15);
            this.FillColor.TabIndex = 9;
            this.FillColor.Changed += new EventHandler(this.Preview);
            // 
            // panelText
            // 
            this.panelText.Controls.Add(this.TextScale);
            this.panelText.Controls.Add(this.label12);
            this.panelText.Controls.Add(this.label6);
            this.panelText.Controls.Add(this.TextColor);
            this.panelText.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panelText.ForeColor = SystemColors.ActiveCaption;
            this.panelText.Location = new Point(12, 133);
            this.panelText.Name = "panelText";
            this.panelText.Size = new Size(357, 42);
            this.panelText.TabIndex = 27;
            this.panelText.TabStop = false;
            this.panelText.Text = "$1495 Text Style";
            // 
            // TextScale
            // 
            this.TextScale.BackColor = Color.Transparent;
            this.TextScale.BackgroundStyle = ToolButton.ToolButtonBackground.Normal;
            this.TextScale.ButtonStyle = ToolButton.ToolButtonStyle.Single;
            this.TextScale.ButtonType = ToolButton.ToolButtonType.Normal;
            this.TextScale.Checked = false;
            this.TextScale.CustomDraw = null;
            this.TextScale.DialogResult = DialogResult.None;
            this.TextScale.DropArrowBehaviour = ToolButton.ToolButtonDropStyle.Normal;
            this.TextScale.DropDownControl = null;
            this.TextScale.DropDownMenu = this.menuTextScale;
            this.TextScale.Font = new Font("Tahoma", 8.25F);
            this.TextScale.Image = null;
            this.TextScale.Location = new Point(231, 15);
            this.TextScale.Margin = new Padding(2);
            this.TextScale.MaximumSize = new Size(200, 22);
            this.TextScale.MinimumSize = new Size(24, 22);
            this.TextScale.Name = "TextScale";
            this.TextScale.ShowArrow = true;
            this.TextScale.ShowDisabledBackground = true;
            this.TextScale.Size = new Size(45, 22);
            this.TextScale.TabIndex = 20;
            this.TextScale.Text = "5";
            this.TextScale.TextAlignment = ToolButton.TextAlignments.Left;
            // 
            // menuTextScale
            // 
            this.menuTextScale.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem14,
            this.toolStripMenuItem13,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10,
            this.toolStripMenuItem11,
            this.toolStripMenuItem12});
            this.menuTextScale.Name = "menuTextScale";
            this.menuTextScale.Size = new Size(87, 290);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new Size(86, 22);
            this.toolStripMenuItem14.Text = "6";
            this.toolStripMenuItem14.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new Size(86, 22);
            this.toolStripMenuItem13.Text = "4";
            this.toolStripMenuItem13.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(86, 22);
            this.toolStripMenuItem2.Text = "8";
            this.toolStripMenuItem2.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(86, 22);
            this.toolStripMenuItem3.Text = "10";
            this.toolStripMenuItem3.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(86, 22);
            this.toolStripMenuItem4.Text = "12";
            this.toolStripMenuItem4.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new Size(86, 22);
            this.toolStripMenuItem5.Text = "14";
            this.toolStripMenuItem5.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new Size(86, 22);
            this.toolStripMenuItem6.Text = "16";
            this.toolStripMenuItem6.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new Size(86, 22);
            this.toolStripMenuItem7.Text = "18";
            this.toolStripMenuItem7.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new Size(86, 22);
            this.toolStripMenuItem8.Text = "20";
            this.toolStripMenuItem8.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new Size(86, 22);
            this.toolStripMenuItem9.Text = "24";
            this.toolStripMenuItem9.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new Size(86, 22);
            this.toolStripMenuItem10.Text = "28";
            this.toolStripMenuItem10.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new Size(86, 22);
            this.toolStripMenuItem11.Text = "32";
            this.toolStripMenuItem11.Click += new EventHandler(this.SetTextScale);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new Size(86, 22);
            this.toolStripMenuItem12.Text = "48";
            this.toolStripMenuItem12.Click += new EventHandler(this.SetTextScale);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(6, 19);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "$1491 Color";
            // 
            // TextColor
            // 
            this.TextColor.Color = Color.White;
            this.TextColor.Glyph = null;
            this.TextColor.Location = new Point(56, 19);
            this.TextColor.MaximumSize = new Size(200, 15);
            this.TextColor.MinimumSize = new Size(18, 15);
            this.TextColor.Name = "TextColor";
            this.TextColor.PreviewStyle = StyleColor.ColorPreviewStyles.ColorBox;
            this.TextColor.ShowAlpha = true;
            this.TextColor.ShowNone = false;
            this.TextColor.Size = new Size(111, 15);
            this.TextColor.TabIndex = 9;
            this.TextColor.Changed += new EventHandler(this.Preview);
            // 
            // panelSymbol
            // 
            this.panelSymbol.Controls.Add(this.SymbolColor);
            this.panelSymbol.Controls.Add(this.label7);
            this.panelSymbol.Controls.Add(this.cboSymbol);
            this.panelSymbol.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panelSymbol.ForeColor = SystemColors.ActiveCaption;
            this.panelSymbol.Location = new Point(12, 229);
            this.panelSymbol.Name = "panelSymbol";
            this.panelSymbol.Size = new Size(357, 137);
            this.panelSymbol.TabIndex = 28;
            this.panelSymbol.TabStop = false;
            this.panelSymbol.Text = "$1499 Symbol Style";
            // 
            // SymbolColor
            // 
            this.SymbolColor.Color = Color.White;
            this.SymbolColor.Glyph = null;
            this.SymbolColor.Location = new Point(56, 21);
            this.SymbolColor.MaximumSize = new Size(200, 15);
            this.SymbolColor.MinimumSize = new Size(18, 15);
            this.SymbolColor.Name = "SymbolColor";
            this.SymbolColor.PreviewStyle = StyleColor.ColorPreviewStyles.ColorBox;
            this.SymbolColor.ShowAlpha = true;
            this.SymbolColor.ShowNone = false;
            this.SymbolColor.Size = new Size(111, 15);
            this.SymbolColor.TabIndex = 9;
            this.SymbolColor.Changed += new EventHandler(this.Preview);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(6, 21);
            this.label7.Name = "label7";
            this.label7.Size = new Size(65, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "$1491 Color";
            // 
            // cboSymbol
            // 
            this.cboSymbol.FontNames = new string[] {
            "Wingdings",
            "Wingdings 2",
            "Wingdings 3"};
            this.cboSymbol.Location = new Point(81, 42);
            this.cboSymbol.Name = "cboSymbol";
            this.cboSymbol.SelectedChar = '\0';
            this.cboSymbol.SelectedFont = "";
            this.cboSymbol.Size = new Size(193, 89);
            this.cboSymbol.TabIndex = 23;
            this.cboSymbol.Changed += new EventHandler(this.Preview);
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdApply.Location = new Point(93, 484);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new Size(75, 23);
            this.cmdApply.TabIndex = 30;
            this.cmdApply.Text = "$1488 Apply";
            this.cmdApply.UseVisualStyleBackColor = true;
            this.cmdApply.Click += new EventHandler(this.cmdApply_Click);
            // 
            // panelImage
            // 
            this.panelImage.Controls.Add(this.ImageAlpha);
            this.panelImage.Controls.Add(this.label9);
            this.panelImage.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panelImage.ForeColor = SystemColors.ActiveCaption;
            this.panelImage.Location = new Point(12, 181);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new Size(357, 42);
            this.panelImage.TabIndex = 31;
            this.panelImage.TabStop = false;
            this.panelImage.Text = "$1497 Image Style";
            this.panelImage.Visible = false;
            // 
            // ImageAlpha
            // 
            this.ImageAlpha.BackColor = Color.Transparent;
            this.ImageAlpha.GradientImage = ((Bitmap)(resources.GetObject("ImageAlpha.GradientImage")));
            this.ImageAlpha.Location = new Point(77, 19);
            this.ImageAlpha.Max = 1F;
            this.ImageAlpha.MaximumSize = new Size(500, 15);
            this.ImageAlpha.Min = 0F;
            this.ImageAlpha.MinimumSize = new Size(25, 15);
            this.ImageAlpha.Name = "ImageAlpha";
            this.ImageAlpha.Size = new Size(268, 15);
            this.ImageAlpha.TabIndex = 11;
            this.ImageAlpha.Value = 1F;
            this.ImageAlpha.Change += new EventHandler(this.Preview);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new Point(6, 19);
            this.label9.Name = "label9";
            this.label9.Size = new Size(106, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "$1498 Transparency";
            // 
            // PreviewBox
            // 
            this.PreviewBox.CurrentTool = esgTools.Arrow;
            this.PreviewBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PreviewBox.BackColor = Color.White;
            this.PreviewBox.ConstrainAngle = false;
            this.PreviewBox.ConstrainAngleTo = 0F;
            this.PreviewBox.ConstrainDistance = false;
            this.PreviewBox.ConstrainDistanceTo = 0D;
            this.PreviewBox.CrosshairStyle = CrosshairStyles.Small;
            this.PreviewBox.Cursor = Cursors.SizeAll;
            this.PreviewBox.DefaultTool = esgTools.Arrow;
            this.PreviewBox.DrawBorder = true;
            this.PreviewBox.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.PreviewBox.Location = new Point(12, 373);
            this.PreviewBox.MenuCommands = null;
            this.PreviewBox.MenuGeometries = null;
            this.PreviewBox.MouseWheelMode = MouseZoomModes.CenterScreen;
            this.PreviewBox.Name = "PreviewBox";
            this.PreviewBox.OrthoTolerance = 45F;
            this.PreviewBox.RetainTool = false;
            this.PreviewBox.ScaleMode = ScaleUnits.Metric;
            this.PreviewBox.SelectionBox = false;
            this.PreviewBox.ShowAlignmentMarker = false;
            this.PreviewBox.ShowAnnotations = true;
            this.PreviewBox.ShowCrossHair = false;
            this.PreviewBox.ShowGrid = false;
            this.PreviewBox.ShowGridAxis = false;
            this.PreviewBox.ShowImages = true;
            this.PreviewBox.ShowRulerMarkers = true;
            this.PreviewBox.ShowRulers = false;
            this.PreviewBox.ShowViewports = true;
            this.PreviewBox.Size = new Size(357, 105);
            this.PreviewBox.SnapGrid = true;
            this.PreviewBox.SnapMidPoint = false;
            this.PreviewBox.SnapNearest = false;
            this.PreviewBox.SnapOrtho = false;
            this.PreviewBox.SnapPoint = false;
            this.PreviewBox.TabIndex = 1;
            // 
            // frmProperties
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(381, 519);
            this.Controls.Add(this.panelImage);
            this.Controls.Add(this.panelText);
            this.Controls.Add(this.cmdApply);
            this.Controls.Add(this.panelSymbol);
            this.Controls.Add(this.panelFill);
            this.Controls.Add(this.panelLine);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.PreviewBox);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmProperties";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "$1489 Geometry Properties";
            this.Load += new EventHandler(this.frmProperties_Load);
            this.panelLine.ResumeLayout(false);
            this.panelLine.PerformLayout();
            this.panelFill.ResumeLayout(false);
            this.panelFill.PerformLayout();
            this.panelText.ResumeLayout(false);
            this.panelText.PerformLayout();
            this.menuTextScale.ResumeLayout(false);
            this.panelSymbol.ResumeLayout(false);
            this.panelSymbol.PerformLayout();
            this.panelImage.ResumeLayout(false);
            this.panelImage.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
