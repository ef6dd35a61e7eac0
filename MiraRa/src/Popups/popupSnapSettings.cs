/*
 * A popup panel that shows the snap settings of a RenderSurface and writes user changes straight
 * back to it. LoadSettings must be called to copy the surface's toggle flags, snap tolerance and
 * ortho tolerance into the controls; until then the controls show designer defaults. Each toggle
 * button's click handler copies its Checked state to the matching surface setting. Text changes in
 * the two tolerance fields are parsed and written back, and input that fails to parse is ignored.
 * The snap tolerance is shown in display units, divided by the surface's scale factor on load and
 * multiplied by it on edit.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System;

using SYTAREX.Services;
using SYTAREX.UI.Plastic;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;



namespace MiraRa.Popups
{
	public class popupSnapSettings : System.Windows.Forms.UserControl
    {
        RenderSurface _renderBox;
        /// <summary>
        /// Surface value of one display unit, set by LoadSettings; it stays 1 until then, so edits
        /// made before loading are written unscaled.
        /// </summary>
        double fltDistanceFactor = 1;
        /// <summary>
        /// Lower bound for the written snap tolerance, lowered to 0.01 by LoadSettings in Imperial
        /// mode.
        /// </summary>
        float _fltMinScale = 0.1f;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolButton cmdSnapNearest;
        private ToolButton cmdSnapMidpoint;
        private ToolButton cmdSnapOrtho;
        private ToolButton cmdSnapGrid;
        private ToolButton cmdSnapPoint;
        private SYTAREX.UI.Graphite.GroupBox groupBox1;
        private SYTAREX.UI.Popups.SuperTooltip superTooltips;
        private Label label1;
        private SYTAREX.UI.Graphite.GroupBox groupBox2;
        private Label label3;
        private Label label2;
        private Label lblSnapTolerance;
        private MaskedTextBox txtSnapTolerance;
        private Label label4;
        private Label label5;
        private Label label6;
        private ComboBox cboOrthoTolerance;
        private Label label7;
        private ToolButton cmdSnapAlign;

        public popupSnapSettings(RenderSurface renderBox)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            _renderBox = renderBox;
            

            // Add any constructor code after InitializeComponent call
        }

        public void LoadSettings()
        {
            
            // Whole numbers are shown unless the scale mode is Imperial, which shows two decimals.
            string strFormatString = "0";

            // Format string
            if (_renderBox.ScaleMode == ScaleUnits.Imperial)
            {
                strFormatString = "0.00";
                _fltMinScale = 0.01f;
            }
            // Example: if this returns 2 and SnapTolerance is 10, the text box shows 5.
            fltDistanceFactor = _renderBox.ScaleDistanceValue(1);

            cmdSnapOrtho.Checked = _renderBox._blnSnapOrtho;
            cmdSnapGrid.Checked = _renderBox._blnSnapGrid;
            cmdSnapMidpoint.Checked = _renderBox._blnSnapMidPoint;
            cmdSnapNearest.Checked = _renderBox._blnSnapNearest;
            cmdSnapPoint.Checked = _renderBox._blnSnapPoint;
            cmdSnapAlign.Checked = _renderBox._blnSnapAlignment;

            // Setting Text fires txtSnapTolerance_TextChanged, which parses the rounded text and
            // writes it back. With format "0", a factor of 2 and a tolerance of 7.2, the box shows
            // "4" (from 3.6), and SnapTolerance becomes 8.
            txtSnapTolerance.Text = (_renderBox.SnapTolerance / fltDistanceFactor).ToString(strFormatString);
            lblSnapTolerance.Text = string.Format("Tolerance ({0})", _renderBox.ScaleMode);

            // This also fires cboOrthoTolerance_TextChanged, which writes the parsed value back to
            // OrthoTolerance.
            cboOrthoTolerance.Text = _renderBox.OrthoTolerance.ToString();
        }
		private void cmdSnapGrid_Click(object sender, System.EventArgs e)
		{
			// Unlike the other toggles, this goes through the SnapGrid property rather than the
			// field read in LoadSettings.
			_renderBox.SnapGrid = cmdSnapGrid.Checked;
		}

        private void cmdSnapOrtho_Click(object sender, EventArgs e)
        {
            _renderBox._blnSnapOrtho = cmdSnapOrtho.Checked;
        }
        
        private void cmdSnapPoint_Click(object sender, EventArgs e)
        {
            _renderBox._blnSnapPoint = cmdSnapPoint.Checked;
        }

        private void cmdSnapMidpoint_Click(object sender, EventArgs e)
        {
            _renderBox._blnSnapMidPoint = cmdSnapMidpoint.Checked;
        }

        private void cmdSnapNearest_Click(object sender, EventArgs e)
        {
            _renderBox._blnSnapNearest = cmdSnapNearest.Checked;
        }

        private void popupSnapSettings_Load(object sender, EventArgs e)
        {
            try
            {
                sytarexLocalization loc = new sytarexLocalization();
                // The locale file sits in the startup directory, and the locale name comes from
                // app settings with "English" as the default. Any failure leaves the designer
                // captions in place.
                loc.LoadLocale(System.Windows.Forms.Application.StartupPath + @"\" + "ZenroTix.xmloc", sytarexRegistry.AppSetting.Load("Locale", "English"));
                loc.LocalizeControls(this, null);
                loc.LocalizeComponents(components);
            }
            catch (System.Exception)
            {
            	
            }
        }

        private void txtSnapTolerance_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Example: typing "2.5" with a factor of 2 stores 5. Empty or partial text fails
                // to parse and leaves the previous value.
                _renderBox.SnapTolerance = (float)(float.Parse(txtSnapTolerance.Text) * fltDistanceFactor);
                // Example: "0" stores 0.1, or 0.01 in Imperial, and the text box keeps showing
                // "0".
                if (_renderBox.SnapTolerance < _fltMinScale) _renderBox.SnapTolerance = _fltMinScale;

            }
            catch
            {
            }
        }

        private void cboOrthoTolerance_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any typed integer is accepted, not only the listed items.
                _renderBox.OrthoTolerance = int.Parse(cboOrthoTolerance.Text);
            }
            catch
            {
            }
        }

        private void cmdSnapAlign_Click(object sender, System.EventArgs e)
        {
            _renderBox._blnSnapAlignment = cmdSnapAlign.Checked;
        }




        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components, including the tooltip provider, are released only on an
            // explicit dispose.
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new SYTAREX.UI.Graphite.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboOrthoTolerance = new System.Windows.Forms.ComboBox();
            this.cmdSnapOrtho = new SYTAREX.UI.Plastic.ToolButton();
            this.cmdSnapGrid = new SYTAREX.UI.Plastic.ToolButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new SYTAREX.UI.Graphite.GroupBox();
            this.lblSnapTolerance = new System.Windows.Forms.Label();
            this.txtSnapTolerance = new System.Windows.Forms.MaskedTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdSnapAlign = new SYTAREX.UI.Plastic.ToolButton();
            this.cmdSnapNearest = new SYTAREX.UI.Plastic.ToolButton();
            this.cmdSnapPoint = new SYTAREX.UI.Plastic.ToolButton();
            this.cmdSnapMidpoint = new SYTAREX.UI.Plastic.ToolButton();
            this.superTooltips = new SYTAREX.UI.Popups.SuperTooltip(this.components);
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox2
            //
            this.groupBox2.BarHeight = 18;
            this.groupBox2.Caption = "$1467 Global Snap Settings";
            this.groupBox2.ClientColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Collapsed = false;
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cboOrthoTolerance);
            this.groupBox2.Controls.Add(this.cmdSnapOrtho);
            this.groupBox2.Controls.Add(this.cmdSnapGrid);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.DrawOptions = ((SYTAREX.UI.Graphite.GroupBox.DrawFlags)((SYTAREX.UI.Graphite.GroupBox.DrawFlags.Caption | SYTAREX.UI.Graphite.GroupBox.DrawFlags.Fill)));
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox2.Glyph = null;
            this.groupBox2.Location = new System.Drawing.Point(0, 156);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
            this.groupBox2.Size = new System.Drawing.Size(197, 99);
            this.groupBox2.Style = SYTAREX.UI.Graphite.GroupBoxStyles.Hybrid;
            this.groupBox2.TabIndex = 59;
            this.superTooltips.SetToolTipImage(this.groupBox2, null);
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(88, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(137, 13);
            this.label6.TabIndex = 59;
            this.label6.Text = "$1470 Tolerance (degrees)";
            this.superTooltips.SetToolTipImage(this.label6, null);
            //
            // cboOrthoTolerance
            //
            this.cboOrthoTolerance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOrthoTolerance.FormattingEnabled = true;
            this.cboOrthoTolerance.Items.AddRange(new object[] {
            "10",
            "30",
            "45",
            "90"});
            this.cboOrthoTolerance.Location = new System.Drawing.Point(38, 73);
            this.cboOrthoTolerance.Name = "cboOrthoTolerance";
            this.cboOrthoTolerance.Size = new System.Drawing.Size(44, 21);
            this.cboOrthoTolerance.TabIndex = 60;
            this.cboOrthoTolerance.Text = "360";
            this.superTooltips.SetToolTipImage(this.cboOrthoTolerance, null);
            this.cboOrthoTolerance.TextChanged += new System.EventHandler(this.cboOrthoTolerance_TextChanged);
            //
            // cmdSnapOrtho
            //
            this.cmdSnapOrtho.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdSnapOrtho.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Default;
            this.cmdSnapOrtho.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Flat;
            this.cmdSnapOrtho.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Toggle;
            this.cmdSnapOrtho.Checked = false;
            this.cmdSnapOrtho.CustomDraw = null;
            this.cmdSnapOrtho.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapOrtho.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.SeperateClick;
            this.cmdSnapOrtho.DropDownControl = null;
            this.cmdSnapOrtho.DropDownMenu = null;
            this.cmdSnapOrtho.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapOrtho.Image = global::MiraRa.Properties.Resources.SnapOrtho;
            this.cmdSnapOrtho.Location = new System.Drawing.Point(4, 48);
            this.cmdSnapOrtho.Margin = new System.Windows.Forms.Padding(2);
            this.cmdSnapOrtho.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapOrtho.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapOrtho.Name = "cmdSnapOrtho";
            this.cmdSnapOrtho.ShowArrow = false;
            this.cmdSnapOrtho.ShowDisabledBackground = true;
            this.cmdSnapOrtho.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapOrtho.TabIndex = 55;
            this.cmdSnapOrtho.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.ImageLeftText;
            this.superTooltips.SetToolTipImage(this.cmdSnapOrtho, null);
            this.cmdSnapOrtho.Click += new System.EventHandler(this.cmdSnapOrtho_Click);
            //
            // cmdSnapGrid
            //
            this.cmdSnapGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdSnapGrid.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Default;
            this.cmdSnapGrid.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Flat;
            this.cmdSnapGrid.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Toggle;
            this.cmdSnapGrid.Checked = false;
            this.cmdSnapGrid.CustomDraw = null;
            this.cmdSnapGrid.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapGrid.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.SeperateClick;
            this.cmdSnapGrid.DropDownControl = null;
            this.cmdSnapGrid.DropDownMenu = null;
            this.cmdSnapGrid.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapGrid.Image = global::MiraRa.Properties.Resources.SnapGrid;
            this.cmdSnapGrid.Location = new System.Drawing.Point(4, 22);
            this.cmdSnapGrid.Margin = new System.Windows.Forms.Padding(2);
            this.cmdSnapGrid.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapGrid.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapGrid.Name = "cmdSnapGrid";
            this.cmdSnapGrid.ShowArrow = false;
            this.cmdSnapGrid.ShowDisabledBackground = true;
            this.cmdSnapGrid.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapGrid.TabIndex = 53;
            this.cmdSnapGrid.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.ImageLeftText;
            this.superTooltips.SetToolTipImage(this.cmdSnapGrid, null);
            this.cmdSnapGrid.Click += new System.EventHandler(this.cmdSnapGrid_Click);
            //
            // label4
            //
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label4.Location = new System.Drawing.Point(35, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 22);
            this.label4.TabIndex = 58;
            this.label4.Text = "$1468 Snap to Grid";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.superTooltips.SetToolTipImage(this.label4, null);
            //
            // label5
            //
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label5.Location = new System.Drawing.Point(35, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 22);
            this.label5.TabIndex = 58;
            this.label5.Text = "$1469 Orthographic Snap";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.superTooltips.SetToolTipImage(this.label5, null);
            //
            // groupBox1
            //
            this.groupBox1.BarHeight = 18;
            this.groupBox1.Caption = "$1461 Geometry Snap Settings";
            this.groupBox1.ClientColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Collapsed = false;
            this.groupBox1.Controls.Add(this.lblSnapTolerance);
            this.groupBox1.Controls.Add(this.txtSnapTolerance);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmdSnapAlign);
            this.groupBox1.Controls.Add(this.cmdSnapNearest);
            this.groupBox1.Controls.Add(this.cmdSnapPoint);
            this.groupBox1.Controls.Add(this.cmdSnapMidpoint);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.DrawOptions = SYTAREX.UI.Graphite.GroupBox.DrawFlags.Caption;
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Glyph = null;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 20, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(197, 156);
            this.groupBox1.Style = SYTAREX.UI.Graphite.GroupBoxStyles.Hybrid;
            this.groupBox1.TabIndex = 58;
            this.superTooltips.SetToolTipImage(this.groupBox1, null);
            //
            // lblSnapTolerance
            //
            this.lblSnapTolerance.AutoSize = true;
            this.lblSnapTolerance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSnapTolerance.Location = new System.Drawing.Point(55, 132);
            this.lblSnapTolerance.Name = "lblSnapTolerance";
            this.lblSnapTolerance.Size = new System.Drawing.Size(114, 13);
            this.lblSnapTolerance.TabIndex = 60;
            this.lblSnapTolerance.Text = "$1466 Tolerance (mm)";
            this.superTooltips.SetToolTipImage(this.lblSnapTolerance, null);
            //
            // txtSnapTolerance
            //
            this.txtSnapTolerance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSnapTolerance.Location = new System.Drawing.Point(5, 129);
            this.txtSnapTolerance.Name = "txtSnapTolerance";
            this.txtSnapTolerance.Size = new System.Drawing.Size(44, 21);
            this.txtSnapTolerance.TabIndex = 59;
            this.txtSnapTolerance.Text = "5";
            this.txtSnapTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.superTooltips.SetToolTipImage(this.txtSnapTolerance, null);
            this.txtSnapTolerance.TextChanged += new System.EventHandler(this.txtSnapTolerance_TextChanged);
            //
            // label7
            //
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label7.Location = new System.Drawing.Point(34, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 22);
            this.label7.TabIndex = 58;
            this.label7.Text = "$1465 Snap Alignment";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.superTooltips.SetToolTipImage(this.label7, null);
            //
            // label3
            //
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label3.Location = new System.Drawing.Point(33, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 22);
            this.label3.TabIndex = 58;
            this.label3.Text = "$1464 Snap to Nearest";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.superTooltips.SetToolTipImage(this.label3, null);
            //
            // label2
            //
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label2.Location = new System.Drawing.Point(33, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 22);
            this.label2.TabIndex = 58;
            this.label2.Text = "$1463 Snap to Mid Point";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.superTooltips.SetToolTipImage(this.label2, null);
            //
            // label1
            //
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.Location = new System.Drawing.Point(33, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 22);
            this.label1.TabIndex = 58;
            this.label1.Text = "$1462 Snap to Points";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.superTooltips.SetToolTipImage(this.label1, null);
            //
            // cmdSnapAlign
            //
            this.cmdSnapAlign.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdSnapAlign.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Default;
            this.cmdSnapAlign.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Flat;
            this.cmdSnapAlign.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Toggle;
            this.cmdSnapAlign.Checked = false;
            this.cmdSnapAlign.CustomDraw = null;
            this.cmdSnapAlign.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapAlign.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.SeperateClick;
            this.cmdSnapAlign.DropDownControl = null;
            this.cmdSnapAlign.DropDownMenu = null;
            this.cmdSnapAlign.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapAlign.Image = global::MiraRa.Properties.Resources.SnapAlign;
            this.cmdSnapAlign.Location = new System.Drawing.Point(4, 100);
            this.cmdSnapAlign.Margin = new System.Windows.Forms.Padding(2);
            this.cmdSnapAlign.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapAlign.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapAlign.Name = "cmdSnapAlign";
            this.cmdSnapAlign.ShowArrow = false;
            this.cmdSnapAlign.ShowDisabledBackground = true;
            this.cmdSnapAlign.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapAlign.TabIndex = 57;
            this.cmdSnapAlign.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.ImageLeftText;
            this.superTooltips.SetToolTipImage(this.cmdSnapAlign, null);
            this.cmdSnapAlign.Click += new System.EventHandler(this.cmdSnapAlign_Click);
            //
            // cmdSnapNearest
            //
            this.cmdSnapNearest.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdSnapNearest.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Default;
            this.cmdSnapNearest.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Flat;
            this.cmdSnapNearest.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Toggle;
            this.cmdSnapNearest.Checked = false;
            this.cmdSnapNearest.CustomDraw = null;
            this.cmdSnapNearest.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapNearest.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.SeperateClick;
            this.cmdSnapNearest.DropDownControl = null;
            this.cmdSnapNearest.DropDownMenu = null;
            this.cmdSnapNearest.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapNearest.Image = global::MiraRa.Properties.Resources.SnapLine;
            this.cmdSnapNearest.Location = new System.Drawing.Point(4, 74);
            this.cmdSnapNearest.Margin = new System.Windows.Forms.Padding(2);
            this.cmdSnapNearest.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapNearest.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapNearest.Name = "cmdSnapNearest";
            this.cmdSnapNearest.ShowArrow = false;
            this.cmdSnapNearest.ShowDisabledBackground = true;
            this.cmdSnapNearest.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapNearest.TabIndex = 57;
            this.cmdSnapNearest.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.ImageLeftText;
            this.superTooltips.SetToolTip(this.cmdSnapNearest, "$1370 Snap to Nearest");
            this.superTooltips.SetToolTipImage(this.cmdSnapNearest, null);
            this.cmdSnapNearest.Click += new System.EventHandler(this.cmdSnapNearest_Click);
            //
            // cmdSnapPoint
            //
            this.cmdSnapPoint.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdSnapPoint.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Default;
            this.cmdSnapPoint.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Flat;
            this.cmdSnapPoint.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Toggle;
            this.cmdSnapPoint.Checked = false;
            this.cmdSnapPoint.CustomDraw = null;
            this.cmdSnapPoint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapPoint.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.SeperateClick;
            this.cmdSnapPoint.DropDownControl = null;
            this.cmdSnapPoint.DropDownMenu = null;
            this.cmdSnapPoint.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapPoint.Image = global::MiraRa.Properties.Resources.SnapPoint;
            this.cmdSnapPoint.Location = new System.Drawing.Point(4, 22);
            this.cmdSnapPoint.Margin = new System.Windows.Forms.Padding(2);
            this.cmdSnapPoint.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapPoint.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapPoint.Name = "cmdSnapPoint";
            this.cmdSnapPoint.ShowArrow = false;
            this.cmdSnapPoint.ShowDisabledBackground = true;
            this.cmdSnapPoint.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapPoint.TabIndex = 54;
            this.cmdSnapPoint.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.ImageLeftText;
            this.superTooltips.SetToolTip(this.cmdSnapPoint, "$1339 Snap to Points");
            this.superTooltips.SetToolTipImage(this.cmdSnapPoint, null);
            this.cmdSnapPoint.Click += new System.EventHandler(this.cmdSnapPoint_Click);
            //
            // cmdSnapMidpoint
            //
            this.cmdSnapMidpoint.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdSnapMidpoint.BackgroundStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonBackground.Default;
            this.cmdSnapMidpoint.ButtonStyle = SYTAREX.UI.Plastic.ToolButton.ToolButtonStyle.Flat;
            this.cmdSnapMidpoint.ButtonType = SYTAREX.UI.Plastic.ToolButton.ToolButtonType.Toggle;
            this.cmdSnapMidpoint.Checked = false;
            this.cmdSnapMidpoint.CustomDraw = null;
            this.cmdSnapMidpoint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSnapMidpoint.DropArrowBehaviour = SYTAREX.UI.Plastic.ToolButton.ToolButtonDropStyle.SeperateClick;
            this.cmdSnapMidpoint.DropDownControl = null;
            this.cmdSnapMidpoint.DropDownMenu = null;
            this.cmdSnapMidpoint.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSnapMidpoint.Image = global::MiraRa.Properties.Resources.SnapMidPoint;
            this.cmdSnapMidpoint.Location = new System.Drawing.Point(4, 48);
            this.cmdSnapMidpoint.Margin = new System.Windows.Forms.Padding(2);
            this.cmdSnapMidpoint.MaximumSize = new System.Drawing.Size(200, 22);
            this.cmdSnapMidpoint.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdSnapMidpoint.Name = "cmdSnapMidpoint";
            this.cmdSnapMidpoint.ShowArrow = false;
            this.cmdSnapMidpoint.ShowDisabledBackground = true;
            this.cmdSnapMidpoint.Size = new System.Drawing.Size(24, 22);
            this.cmdSnapMidpoint.TabIndex = 56;
            this.cmdSnapMidpoint.TextAlignment = SYTAREX.UI.Plastic.ToolButton.TextAlignments.ImageLeftText;
            this.superTooltips.SetToolTip(this.cmdSnapMidpoint, "$1369 Snap to Mid-Point");
            this.superTooltips.SetToolTipImage(this.cmdSnapMidpoint, null);
            this.cmdSnapMidpoint.Click += new System.EventHandler(this.cmdSnapMidpoint_Click);
            this.superTooltips.InitialDelay = 2000;
            this.superTooltips.ShowDelay = 5000;
            //
            // popupSnapSettings
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "popupSnapSettings";
            this.Size = new System.Drawing.Size(197, 256);
            this.superTooltips.SetToolTipImage(this, null);
            this.Load += new System.EventHandler(this.popupSnapSettings_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
