/*
 * Extends the spin slider with a choice between typing a value directly (Absolute) and deriving it
 * as a factor times a thickness (T) or diameter (D) value. The T or D value is fetched through the
 * GetFactorVariableValue event each time the value is recomputed. Clicks on the mode button open
 * the mode menu, and clicks on the factor panel open an inline text box or a menu of preset
 * factors. Every path ends in the FactorMode or Factor setter, which recomputes through
 * CalcFactoredValue, and then in RaiseChanged. OnPaint draws the mode icon and, in factored modes,
 * a dimension line and the factor box over the slider area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZennoRia.Properties;
using SYTAREX.UI.Graphite;
using SYTAREX.UI;
using SYTAREX.Services;
using Image = System.Drawing.Image;
using SYTAREX.UI.Plastic;

namespace ZennoRia.Controls
{
    /// <summary>
    /// Spin slider whose value is either typed directly or derived as the factor times a thickness
    /// (T) or diameter (D) value.
    /// </summary>
    public class FactorSpinSlider : SpinSlider
    {
        #region Declarations
        /// <summary>
        /// Handlers receive "T" or "D" and return that variable's current value; with no handler
        /// attached, CalcFactoredValue keeps using the last stored variable value.
        /// </summary>
        public event GetFactorVariableValueDelegate GetFactorVariableValue;

        /// <summary>
        /// The factor defaults to 0.5, and the variable value defaults to 1 until the
        /// GetFactorVariableValue handler supplies one.
        /// </summary>
        private float _fltFactor = 0.5f;
        private float _fltVariableValue = 1;
        /// <summary>
        /// Nothing in this class applies the display mode until FactorMode is first set, so the
        /// display the control starts with comes from the base class.
        /// </summary>
        private FactorModes _FactorMode = FactorModes.Absolute;
        /// <summary>
        /// Set by Escape so that the Leave and LostFocus handlers skip committing; EditFactor
        /// clears it each time the box opens.
        /// </summary>
        private bool _blnFactorEditCancelled = false;
        #endregion

        #region Constructors
        public FactorSpinSlider()
        {
            this.InitializeComponent();
        }
        #endregion

        #region InitializeComponent
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        private SYTAREX.UI.Plastic.PlasticContextMenuStrip mnuMode;
        private System.Windows.Forms.ToolStripMenuItem mnuModeAbsolute;
        private System.Windows.Forms.ToolStripMenuItem mnuModeT;
        private System.Windows.Forms.ToolStripMenuItem mnuModeD;
        private SYTAREX.UI.Plastic.PlasticContextMenuStrip mnuFactor;
        private System.Windows.Forms.ToolStripMenuItem mnuFactorQuarter;
        private System.Windows.Forms.ToolStripMenuItem mnuFactorHalf;
        private System.Windows.Forms.ToolStripMenuItem mnuFactor3Quarter;
        /// <summary>
        /// Not built by InitializeComponent but created lazily by EditFactor, so it stays null
        /// until the first edit and FactorBoxHide must check for that.
        /// </summary>
        private System.Windows.Forms.TextBox _txtEditFactor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuFactor1;
        private System.Windows.Forms.ToolStripMenuItem mnuFactor2;
        private System.Windows.Forms.ToolStripMenuItem mnuFactor3;
        private System.Windows.Forms.ToolStripMenuItem mnuFactor4;
        private System.Windows.Forms.ToolStripMenuItem mnuFactor5;

        /// <summary>
        /// Builds the mode menu and the factor menu; every factor item shares the mnuFactorSelect
        /// handler, which reads the factor from the item's Text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FactorSpinSlider));
            this.mnuMode = new SYTAREX.UI.Plastic.PlasticContextMenuStrip(this.components);
            this.mnuModeAbsolute = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModeT = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModeD = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFactor = new SYTAREX.UI.Plastic.PlasticContextMenuStrip(this.components);
            this.mnuFactorQuarter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFactorHalf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFactor3Quarter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFactor1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFactor2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFactor3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFactor4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFactor5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMode.SuspendLayout();
            this.mnuFactor.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMode
            // 
            this.mnuMode.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.mnuMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuModeAbsolute,
            this.mnuModeT,
            this.mnuModeD});
            this.mnuMode.Name = "mnuMode";
            this.mnuMode.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Renderer2010;
            this.mnuMode.Size = new System.Drawing.Size(190, 70);
            // 
            // mnuModeAbsolute
            // 
            this.mnuModeAbsolute.Image = ((System.Drawing.Image)(resources.GetObject("mnuModeAbsolute.Image")));
            this.mnuModeAbsolute.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuModeAbsolute.Name = "mnuModeAbsolute";
            this.mnuModeAbsolute.Size = new System.Drawing.Size(189, 22);
            this.mnuModeAbsolute.Text = "Absolute Distance";
            this.mnuModeAbsolute.Click += new System.EventHandler(this.mnuModeAbsolute_Click);
            // 
            // mnuModeT
            // 
            this.mnuModeT.Image = ((System.Drawing.Image)(resources.GetObject("mnuModeT.Image")));
            this.mnuModeT.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuModeT.Name = "mnuModeT";
            this.mnuModeT.Size = new System.Drawing.Size(189, 22);
            this.mnuModeT.Text = "Factor of Thickness";
            this.mnuModeT.Click += new System.EventHandler(this.mnuModeT_Click);
            // 
            // mnuModeD
            // 
            this.mnuModeD.Image = ((System.Drawing.Image)(resources.GetObject("mnuModeD.Image")));
            this.mnuModeD.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuModeD.Name = "mnuModeD";
            this.mnuModeD.Size = new System.Drawing.Size(189, 22);
            this.mnuModeD.Text = "Factor of D";
            this.mnuModeD.Click += new System.EventHandler(this.mnuModeD_Click);
            // 
            // mnuFactor
            // 
            this.mnuFactor.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.mnuFactor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFactorQuarter,
            this.mnuFactorHalf,
            this.mnuFactor3Quarter,
            this.toolStripSeparator1,
            this.mnuFactor1,
            this.mnuFactor2,
            this.mnuFactor3,
            this.mnuFactor4,
            this.mnuFactor5});
            this.mnuFactor.Name = "mnuFactor";
            this.mnuFactor.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Renderer2010;
            this.mnuFactor.Size = new System.Drawing.Size(95, 186);
            // 
            // mnuFactorQuarter
            // 
            this.mnuFactorQuarter.Image = ((System.Drawing.Image)(resources.GetObject("mnuFactorQuarter.Image")));
            this.mnuFactorQuarter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFactorQuarter.Name = "mnuFactorQuarter";
            this.mnuFactorQuarter.Size = new System.Drawing.Size(94, 22);
            this.mnuFactorQuarter.Tag = "";
            this.mnuFactorQuarter.Text = ".25";
            this.mnuFactorQuarter.Click += new System.EventHandler(this.mnuFactorSelect);
            // 
            // mnuFactorHalf
            // 
            this.mnuFactorHalf.Image = ((System.Drawing.Image)(resources.GetObject("mnuFactorHalf.Image")));
            this.mnuFactorHalf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFactorHalf.Name = "mnuFactorHalf";
            this.mnuFactorHalf.Size = new System.Drawing.Size(94, 22);
            this.mnuFactorHalf.Tag = "";
            this.mnuFactorHalf.Text = ".5";
            this.mnuFactorHalf.Click += new System.EventHandler(this.mnuFactorSelect);
            // 
            // mnuFactor3Quarter
            // 
            this.mnuFactor3Quarter.Image = ((System.Drawing.Image)(resources.GetObject("mnuFactor3Quarter.Image")));
            this.mnuFactor3Quarter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFactor3Quarter.Name = "mnuFactor3Quarter";
            this.mnuFactor3Quarter.Size = new System.Drawing.Size(94, 22);
            this.mnuFactor3Quarter.Tag = "";
            this.mnuFactor3Quarter.Text = ".75";
            this.mnuFactor3Quarter.Click += new System.EventHandler(this.mnuFactorSelect);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(91, 6);
            // 
            // mnuFactor1
            // 
            this.mnuFactor1.Image = global::ZennoRia.Properties.Resources.Factor1x;
            this.mnuFactor1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFactor1.Name = "mnuFactor1";
            this.mnuFactor1.Size = new System.Drawing.Size(94, 22);
            this.mnuFactor1.Text = "1";
            this.mnuFactor1.Click += new System.EventHandler(this.mnuFactorSelect);
            // 
            // mnuFactor2
            // 
            this.mnuFactor2.Image = global::ZennoRia.Properties.Resources.Factor2x;
            this.mnuFactor2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFactor2.Name = "mnuFactor2";
            this.mnuFactor2.Size = new System.Drawing.Size(94, 22);
            this.mnuFactor2.Text = "2";
            this.mnuFactor2.Click += new System.EventHandler(this.mnuFactorSelect);
            // 
            // mnuFactor3
            // 
            this.mnuFactor3.Image = global::ZennoRia.Properties.Resources.Factor3x;
            this.mnuFactor3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFactor3.Name = "mnuFactor3";
            this.mnuFactor3.Size = new System.Drawing.Size(94, 22);
            this.mnuFactor3.Text = "3";
            this.mnuFactor3.Click += new System.EventHandler(this.mnuFactorSelect);
            // 
            // mnuFactor4
            // 
            this.mnuFactor4.Image = global::ZennoRia.Properties.Resources.Factor4x;
            this.mnuFactor4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFactor4.Name = "mnuFactor4";
            this.mnuFactor4.Size = new System.Drawing.Size(94, 22);
            this.mnuFactor4.Text = "4";
            this.mnuFactor4.Click += new System.EventHandler(this.mnuFactorSelect);
            // 
            // mnuFactor5
            // 
            this.mnuFactor5.Image = global::ZennoRia.Properties.Resources.Factor5x;
            this.mnuFactor5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFactor5.Name = "mnuFactor5";
            this.mnuFactor5.Size = new System.Drawing.Size(94, 22);
            this.mnuFactor5.Text = "5";
            this.mnuFactor5.Click += new System.EventHandler(this.mnuFactorSelect);
            // 
            // FactorSpinSlider
            // 
            this.mnuMode.ResumeLayout(false);
            this.mnuFactor.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion  
        
        #region Public Properties
        /// <summary>
        /// Setting the mode switches the display and, in a factored mode, recomputes the value at
        /// once.
        /// </summary>
        public FactorModes FactorMode { get { return _FactorMode; }
            set 
            {
                // The field is written before UpdateModeState so the recomputation reads the new
                // mode; for example, switching to D queries the handler with "D".
                _FactorMode = value;
                UpdateModeState();
            }
        }

        /// <summary>
        /// Setting the factor recomputes the value, though this does nothing in Absolute mode.
        /// </summary>
        public float Factor { get { return _fltFactor;} 
            set 
            { 
                // In Absolute mode the new factor is only stored, and it takes effect when a
                // factored mode is next selected, because UpdateModeState recomputes then.
                _fltFactor = value;
                CalcFactoredValue();
            }
        }

        #endregion


        #region Private Functions
        private void UpdateModeState()
        {
            if (_FactorMode == FactorModes.Absolute)
                DisplayMode = SpinSliderDisplayModes.SpinCtrlOnly;
            else
            {
                // Factored modes show the slider area too, since the factor panel is drawn over
                // it.
                DisplayMode = SpinSliderDisplayModes.Combined;
                // Recomputing here means a factor changed while in Absolute mode is applied as
                // soon as T or D is chosen.
                CalcFactoredValue();
            }

            Invalidate();
        }

        #endregion

        #region Overriden  Functions

        /// <summary>
        /// Same place and size as the ToggleSpinSlider button, so the two controls line up.
        /// </summary>
        Rectangle RectModeButton()
        {
            // The mode button sits 21 pixels left of the slider and is 18 wide, which leaves a
            // 3-pixel gap before the slider starts.
            return new Rectangle(RectSlider.X - 21, 0, 18, 15);
        }

        Rectangle RectFactorButton()
        {
            // The factor button is 50 wide and the text area within it only 40, so clicks on the
            // right-hand 10 pixels open the menu rather than the editor.
            return new Rectangle(RectSlider.X, 0, 50, RectSlider.Height);
        }
        Rectangle RectFactorText()
        {
            return new Rectangle(RectSlider.X , 0, 40, RectSlider.Height);
        }

        /// <summary>
        /// The draw order matters: the dimension line, then the base control, then the mode button
        /// hover and icon, and last the factor box, so each later layer covers the earlier ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Draw little dimension line
            if (_FactorMode != FactorModes.Absolute)
            {
                Rectangle rect = RectSlider;
                // The dimension line is drawn before the base paint, so the base control is
                // painted over it.
                g.DrawBox(new Rectangle(RectFactorButton().Right,6, rect.Width - 1, 2), 
                    Color.DarkGray, Color.DarkGray, 3f, 1f);
            }

            base.OnPaint(e);
            Rectangle rectMode = RectModeButton();
            
            // Override Hover Draw for toggle
            if (rectMode.Contains(_ptMouse))
            {
                PlasticGradientRenderer.DrawGradientRectangle(g, rectMode,
                    PlasticGradientRenderer.ColorsSelected, ButtonBorders.All);
            }

            // Draw Toggle Button
            if (_FactorMode == FactorModes.T)
            {
                g.DrawImage(SYTAREX.UI.Properties.Resources.T, rectMode.X + 1, rectMode.Y + 1);
            }
            else if (_FactorMode == FactorModes.D)
            {
                g.DrawImage(SYTAREX.UI.Properties.Resources.D, rectMode.X + 1, rectMode.Y + 1);
            }
            else
            {
                g.DrawImage(SYTAREX.UI.Properties.Resources.Dimension, rectMode.X + 1, rectMode.Y + 1);
            }

            // Draw factor panel
            if (_FactorMode != FactorModes.Absolute)
            {
                Rectangle rect = RectFactorButton();

                // Draw box
                g.DrawBox(rect, Color.Gainsboro, Color.DimGray, 7f, 1f);

                // Draw arrow
                g.DrawImage(SYTAREX.UI.Properties.Resources.ArrowCombo, rect.Right - 8, rect.Top + 4);

                using (StringFormat sf = new StringFormat())
                {
                    // With 5 pixels trimmed, the text is centred in the left 45 of the 50 pixels,
                    // keeping it clear of the arrow drawn 8 pixels from the right edge.
                    rect.Width -= 5;
                    sf.Alignment = StringAlignment.Center;

                    // Formats the factor as, for example, 0.5 giving ".5" and 2 giving "2.0".
                    g.DrawString(_fltFactor.ToString(".0#"), this.Font, Brushes.Black, rect, sf);
                }

            }
        }
        #endregion

        #region Event Overrides

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any press on the control hides an open factor edit box.
            FactorBoxHide();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The mode button takes priority; its clicks never reach the base handler.
            if (RectModeButton().Contains(e.Location))
            {
                mnuMode.Show(MousePosition);
            }
            else
            {
                // In Absolute mode no factor panel is drawn, so clicks over the slider area go to
                // the base handler.
                if (_FactorMode != FactorModes.Absolute)
                {
                    // The text area is tested first because it lies inside the button rectangle.
                    if (RectFactorText().Contains(e.Location))
                    {
                        // Returning stops the base handler from also treating the click as a
                        // slider interaction.
                        EditFactor();
                        return;
                    }
                    if (RectFactorButton().Contains(e.Location))
                    {
                        // Reached only for the 10-pixel strip from X + 40 to X + 50 that holds the
                        // arrow.
                        mnuFactor.Show(MousePosition);
                        return;
                    }
                }
                base.OnMouseUp(e);
            }
        }

        protected void FactorBoxHide()
        {
            if (_txtEditFactor != null)
            {
                _txtEditFactor.Visible = false;
            }
        }

        void EditFactor()
        {
            if (_txtEditFactor == null)
            {
                // Create
                _txtEditFactor = new TextBox();
                // The edit box is created once, on first use, and reused afterwards.
                _txtEditFactor.BackColor = Color.FromArgb(214, 214, 214);
                _txtEditFactor.BorderStyle = BorderStyle.None;
                _txtEditFactor.Size = new Size(10, 13);
                _txtEditFactor.TextAlign = HorizontalAlignment.Center;
                _txtEditFactor.Visible = false;
                _txtEditFactor.KeyDown += new KeyEventHandler(_txtEditFactor_KeyDown);
                _txtEditFactor.Leave += new EventHandler(_txtEditFactor_Leave);
                _txtEditFactor.KeyPress += new KeyPressEventHandler(_txtEditFactor_KeyPress);
                // Leave and LostFocus both commit the edit, so one edit can be committed more than
                // once.
                _txtEditFactor.LostFocus += new EventHandler(_txtEditFactor_Leave);
                Controls.Add(_txtEditFactor);
            }

            Rectangle rect = RectFactorText();
            // Inflate also shrinks the height by 2 and moves the box down 1 pixel, so it fits
            // inside the drawn factor box.
            rect.Inflate(-4, -1);
            // Together with Inflate, this narrows the box by 8 and moves it right by 8 in all.
            rect.X += 4;
            _txtEditFactor.Location = rect.Location;
            _txtEditFactor.Size = rect.Size;
            // Seeding with the same format as the painted text means the box opens showing what
            // was displayed, for example ".5".
            _txtEditFactor.Text = _fltFactor.ToString(".0#");
            _blnFactorEditCancelled = false;
            _txtEditFactor.Visible = true;
            // With everything selected, the first keystroke replaces the whole text, which is the
            // case the KeyPress handler lets through early.
            _txtEditFactor.SelectAll();
            _txtEditFactor.Focus();

        }

        // Val Edit Events
        void _txtEditFactor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter commits through the same path as losing focus; the null argument is fine
                // because the Leave handler does not read it.
                _txtEditFactor_Leave(sender, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape hides the box without committing, so the factor keeps its previous value.
                _blnFactorEditCancelled = true;
                _txtEditFactor.Visible = false;
            }
        }

        void _txtEditFactor_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;

            // Ignores most keys
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                (e.KeyChar != 0x27) && (e.KeyChar != 0x22) &&
                (e.KeyChar != 'm') && (e.KeyChar != 'c') &&
                (e.KeyChar != '-') && (e.KeyChar != '.'))
            {
                // Setting Handled rejects the key; digits, control keys, '-', '.', 'm', 'c' and
                // two further character codes pass this filter.
                e.Handled = true;
            }

            // Handles double selection
            if (txtBox.Text.Length == txtBox.SelectionLength)
                return;

            // A second '.' is rejected unless the selection holds the existing '.', which the
            // keystroke will replace; for example, in "1.5" typing '.' with nothing selected is
            // rejected, while with ".5" selected it is accepted.
            if (e.KeyChar == '.')
                if (!txtBox.SelectedText.Contains(".") && txtBox.Text.IndexOf('.') > -1)
                    e.Handled = true;

            // Unlike '.', a '-' is rejected whenever the text already holds one, whatever is
            // selected.
            if (e.KeyChar == '-')
                if (txtBox.Text.IndexOf('-') > -1)
                    e.Handled = true;

        }

        void _txtEditFactor_Leave(object sender, EventArgs e)
        {
            if (_blnFactorEditCancelled)
                return;
            _txtEditFactor.Visible = false;
            // Parsing falls back to 0, which the next check turns into 0.5.
            _fltFactor = SafeDataCaster.ToFloat(_txtEditFactor.Text, 0f);
            // Text that is empty, unparseable or zero falls back to a factor of 0.5.
            if (_fltFactor == 0)
                _fltFactor = 0.5f;
            // Assigning through the property is what recomputes the factored value.
            Factor = _fltFactor;
            FactorBoxHide();
            // Listeners are told only after Factor has recomputed the value, so they read the new
            // result.
            RaiseChanged();
        }
        #endregion

        #region Event Handlers

        private void mnuModeAbsolute_Click(object sender, EventArgs e)
        {
            // The mode is applied first so that RaiseChanged reports the recomputed value.
            FactorMode = FactorModes.Absolute;
            RaiseChanged();
        }

        private void mnuModeT_Click(object sender, EventArgs e)
        {
            FactorMode = FactorModes.T;
            RaiseChanged();
        }

        private void mnuModeD_Click(object sender, EventArgs e)
        {
            FactorMode = FactorModes.D;
            RaiseChanged();
        }

        private void mnuFactorSelect(object sender, EventArgs e)
        {
            ToolStripItem menuItem = (ToolStripItem)sender;
            // The menu text is the factor itself, so each item's Text must stay a plain number.
            Factor = SafeDataCaster.ToFloat(menuItem.Text, 0f);
            RaiseChanged();
            // Repaints the factor box; in Absolute mode CalcFactoredValue returns before its own
            // Invalidate.
            Invalidate();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// In a factored mode, sets the value to the variable value times the factor, for example T
        /// = 20 and factor 0.5 give 10.
        /// </summary>
        public void CalcFactoredValue()
        {
            // Skip if absolute (override slider vals)
            if (_FactorMode == FactorModes.Absolute)
                return;

            // Get variable value as driver
            if (GetFactorVariableValue != null)
            {
                // Any mode other than T or D leaves the stored variable value unchanged.
                if (_FactorMode == FactorModes.T)
                    _fltVariableValue = GetFactorVariableValue("T");
                else if (_FactorMode == FactorModes.D)
                    _fltVariableValue = GetFactorVariableValue("D");
            }

            // Factor
            _fltValue = _fltVariableValue * _fltFactor;

            Invalidate();
        }

        #endregion
        /// <summary>
        /// Takes the variable name, "T" or "D" as called here, and returns the number the factor
        /// multiplies.
        /// </summary>
        public delegate float GetFactorVariableValueDelegate(string Variable);
    }

}
