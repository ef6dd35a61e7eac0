/*
 * A rounded, gradient-filled container panel with an optional caption strip along its bottom edge
 * and an options button in the strip's right corner. The caption can be renamed in place, and the
 * panel can show itself in a popup. OnPaint draws the fill, caption and border according to Style.
 * The mouse handlers keep a three-valued options-button state that also picks a frame from a
 * sprite image. A double-click in the caption opens a borderless TextBox over it, and
 * ShowToolGroupPopup moves the control into a popup that puts it back on closing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
    /// <summary>
    /// The parent-control designer lets child controls be dropped onto the group at design time.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public class ToolGroup : UserControl
    {

        #region Constants
        /// <summary>
        /// Height of the caption strip at the bottom edge.
        /// </summary>
        private const int HEIGHT_CAPTION = 16;
        #endregion

        #region Private Variables

        /// <summary>
        /// Parent the group had before moving into its popup; PopupClosing restores it.
        /// </summary>
        private Control _Parent;
        private SYTAREX.UI.Popups.Popup popup;
        /// <summary>
        /// Location saved when the popup opens; PopupClosing restores it.
        /// </summary>
        private Point _Location;

        #endregion

        #region Events

        /// <summary>
        /// Raised with null arguments when the left button is released over the options button.
        /// </summary>
        public event EventHandler OptionsClicked;
        public event EventHandler CaptionChanged;
        /// <summary>
        /// Raised when the control is first loaded, after its handle is created.
        /// </summary>
        public event EventHandler Load;

        #endregion

        #region Event Overrides

        /// <summary>
        /// Office2010 fills the plain rectangle and strokes each side with lines. The other styles
        /// fill and outline a rounded path of radius 3, inset one pixel on the right and bottom.
        /// The path is built only in those branches and reused for their border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = InterpolationMode.High;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            GraphicsPath path = null;

            // Paint Background Style
            if (_Style == ToolGroupStyles.Office2010)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, Color.White, Color.FromArgb(229, 233, 238), 90f))
                {
                    e.Graphics.FillRectangle(brush, this.ClientRectangle);
                }
            }
            else if (_Style == ToolGroupStyles.Office2007)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, Color.FromArgb(240, 243, 247), Color.FromArgb(237, 243, 244), 90f))
                {
                    path = GraphicsExtenders.GetRoundedRect(new RectangleF(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3);
                    e.Graphics.FillPath(brush, path);
                }
            }
            else
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, _FillGradientStart, _FillGradientEnd, 90f))
                {
                    path = GraphicsExtenders.GetRoundedRect(new RectangleF(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3);
                    e.Graphics.FillPath(brush, path);
                }
            }


            // Paint caption light gray Gradient
            // Paint button icon for editing options
            if (_blnShowCaption)
            {

                // The caption strip sits at the bottom; Office2010 draws its text without the grey
                // gradient behind it.
                RectangleF rect = CaptionRectangle();

                if (_Style != ToolGroupStyles.Office2010)
                {
                    using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.FromArgb(222, 226, 238), Color.FromArgb(179, 185, 199), 90f))
                    {
                        e.Graphics.FillRectangle(brush, rect);
                    }
                }
                using (StringFormat format = GraphicsExtenders.FormatFromContentAlignment(_TextAlignment))
                {

                    // The shadow is the same text in white, offset one pixel down and right, and
                    // drawn first so the dark text lies over it.
                    if (_blnTextShadow)
                    {
                        RectangleF ShadowRect = new RectangleF(rect.X + 1, rect.Y + 1, rect.Width, rect.Height);
                        e.Graphics.DrawString(_strText, this.Font, new SolidBrush(Color.White), ShadowRect, format);
                    }

                    e.Graphics.DrawString(_strText, this.Font, new SolidBrush(Color.FromArgb(64, 64, 64)), rect, format);
                }

                if (_blnShowOptionButton)
                {
                    Rectangle optionButton = RectOptionButton();
                    // The sprite stacks 15x14 frames vertically, and the source row is state * 14.
                    // Example: 0 away, 1 hovered, 2 with the left button held, so a held button
                    // reads y 28.
                    e.Graphics.DrawImage(Properties.Resources.ToolGroupMoreButton, optionButton, 0, _intOptionButtonState * 14, 15, 14, GraphicsUnit.Pixel);
                }
            }


            // Stroke
            if (_Style == ToolGroupStyles.Office2010)
            {
                // White line on the left
                e.Graphics.DrawLine(Pens.White, 0, 0, 0, this.Height);

                // gray on all the other sides
                e.Graphics.DrawLine(new Pen(Color.FromArgb(182, 186, 191)), 0, 0, this.Width, 0);
                e.Graphics.DrawLine(new Pen(Color.FromArgb(139, 144, 151)), 0, this.Height - 1, this.Width, this.Height - 1);
                // The right edge uses a vertical gradient between the top and bottom stroke
                // colours.
                using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, Color.FromArgb(182, 186, 191), Color.FromArgb(139, 144, 151), 90))
                {
                    e.Graphics.DrawLine(new Pen(brush), this.Width - 1, 0, this.Width - 1, this.Height);
                }
            }
            else
            {
                e.Graphics.DrawPath(new Pen(_ColorBorder), path);
            }
        }
        /// <summary>
        /// Recomputes the options-button state on every move; UpdateOptionButtonState repaints only
        /// when the value changes.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int intNewOptionButtonState = 0;
            if (RectOptionButton().Contains(e.Location))
            {
                if ((e.Button == MouseButtons.Left))
                    intNewOptionButtonState = 2;
                else
                    intNewOptionButtonState = 1;
            }
            UpdateOptionButtonState(intNewOptionButtonState);
        }
        /// <summary>
        /// Resets the options button when focus leaves the group.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            UpdateOptionButtonState(0);
        }
        /// <summary>
        /// Passes the base load on to this class's Load event.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Load != null) Load(this, e);
        }
        /// <summary>
        /// Also stores the press location, because OnDoubleClick receives no coordinates.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int intNewOptionButtonState = 0;
            if (RectOptionButton().Contains(e.Location))
            {
                if ((e.Button == MouseButtons.Left))
                    intNewOptionButtonState = 2;
                else
                    intNewOptionButtonState = 1;
            }
            _ptMouseDown = e.Location;
            UpdateOptionButtonState(intNewOptionButtonState);
        }
        /// <summary>
        /// OptionsClicked needs only the left-button release to land over the button; the press may
        /// have started elsewhere.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (RectOptionButton().Contains(e.Location))
            {
                if ((e.Button == MouseButtons.Left))
                {
                    if (OptionsClicked != null)
                        OptionsClicked(this, null);
                }
            }
            UpdateOptionButtonState(0);
        }
        /// <summary>
        /// Renaming starts only when it is allowed and the press that began the double-click lay in
        /// the caption strip.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (_blnAllowRename)
            {
                if (CaptionRectangle().Contains(_ptMouseDown))
                {
                    StartRename();
                }
            }
        }

        #endregion

        #region Public Variables

        private ToolGroupStyles _Style = ToolGroupStyles.Office2007;
        private Color _FillGradientStart = Color.White;
        private Color _FillGradientEnd = Color.FromArgb(234, 237, 241);
        private Color _ColorBorder = Color.DarkGray;
        /// <summary>
        /// Protected, so subclasses can set it directly; doing that skips the repaint that Text's
        /// setter performs.
        /// </summary>
        protected string _strText = "ToolGroup";
        private bool _blnShowCaption = true;
        private bool _blnShowOptionButton = true;
        private bool _blnAllowRename = true;
        private ContentAlignment _TextAlignment = ContentAlignment.MiddleCenter;
        private bool _blnTextShadow;


        #endregion

        #region Private Variables

        /// <summary>
        /// Created on the first rename and reused after that.
        /// </summary>
        private TextBox _txtEditBox = null;
        /// <summary>
        /// 0, 1 or 2 as set by the mouse handlers; it doubles as the sprite row index.
        /// </summary>
        private int _intOptionButtonState = 0;
        /// <summary>
        /// Last press location, which is the input for the caption hit test on double-click.
        /// </summary>
        private Point _ptMouseDown = Point.Empty;

        #endregion

        #region Constructors

        public ToolGroup()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ContainerControl, true);
            InitializeComponent();
            if (Load != null) Load(this, null);
        }

        #endregion

        private void InitializeComponent()
        {
            this.Font = new Font("Tahoma", 8, FontStyle.Bold);
        }

        #region Renaming

        /// <summary>
        /// Shows EditBox within Caption Area
        /// </summary>
        public void StartRename()
        {
            // Styling, handlers and parenting are applied only when the box is first created.
            if (_txtEditBox == null)
            {
                _txtEditBox = new TextBox();
                _txtEditBox.BackColor = Color.Gainsboro;
                _txtEditBox.BorderStyle = BorderStyle.None;
                _txtEditBox.Size = new Size(10, 13);
                _txtEditBox.TextAlign = HorizontalAlignment.Center;
                _txtEditBox.Visible = false;
                _txtEditBox.KeyDown += new KeyEventHandler(txtEditBox_KeyDown);
                _txtEditBox.Leave += new EventHandler(txtEditBox_Leave);
                Controls.Add(_txtEditBox);
            }

            // Fits the box one pixel inside the caption strip. On a 100x60 group the strip is (0,
            // 43, 99, 16) and the box is (1, 44, 97, 14).
            RectangleF rect = CaptionRectangle();
            Rectangle rectTextBox = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
            rectTextBox.Inflate(-1, -1);
            _txtEditBox.Location = rectTextBox.Location;
            _txtEditBox.Size = rectTextBox.Size;
            _txtEditBox.Text = _strText;
            _txtEditBox.Visible = true;
            _txtEditBox.SelectAll();
            _txtEditBox.Focus();
        }

        /// <summary>
        /// Losing focus hides the box without saving, the same as Escape.
        /// </summary>
        private void txtEditBox_Leave(object sender, EventArgs e)
        {
            _txtEditBox.Visible = false;
        }

        /// <summary>
        /// Enter stores the edited text in the backing field, raises CaptionChanged and hides the
        /// box. Escape hides it and keeps the old caption.
        /// </summary>
        private void txtEditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                _strText = _txtEditBox.Text;
                if (CaptionChanged != null)
                    CaptionChanged(this, null);
                _txtEditBox.Visible = false;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                _txtEditBox.Visible = false;
            }
        }

        #endregion

        #region Painting

        /// <summary>
        /// A 16-high strip that ends one pixel above the bottom edge and one pixel short of the
        /// right edge.
        /// </summary>
        private RectangleF CaptionRectangle()
        {
            return (RectangleF)new Rectangle(0, this.Height - HEIGHT_CAPTION-1, this.Width - 1, HEIGHT_CAPTION);
        }
        /// <summary>
        /// A 15x14 box in the bottom-right corner; on a 100x60 group it is (84, 45, 15, 14).
        /// </summary>
        private Rectangle RectOptionButton()
        {
            return new Rectangle(this.Width - 16, (this.Height - 1) - 14, 15, 14);
        }
        /// <summary>
        /// Repaints only when the state actually changes, so mouse moves inside one region cost
        /// nothing.
        /// </summary>
        private void UpdateOptionButtonState(int NewOptionButtonState)
        {
            if (NewOptionButtonState != _intOptionButtonState)
            {
                _intOptionButtonState = NewOptionButtonState;
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public override string Text
        {
            get { return _strText; }
            set
            {
                _strText = value;
                Invalidate();
            }
        }
        public bool ShowCaption
        {
            get { return _blnShowCaption; }
            set
            {
                _blnShowCaption = value;
                Invalidate();
            }
        }
        public Color BorderColor
        {
            get { return _ColorBorder; }
            set
            {
                _ColorBorder = value;
                Invalidate();
            }
        }
        public Color FillGradientEnd
        {
            get { return _FillGradientEnd; }
            set
            {
                _FillGradientEnd = value;
                Invalidate();
            }
        }
        public Color FillGradientStart
        {
            get { return _FillGradientStart; }
            set
            {
                _FillGradientStart = value;
                Invalidate();
            }
        }
        public bool ShowOptionButton
        {
            get { return _blnShowOptionButton; }
            set
            {
                _blnShowOptionButton = value;
                Invalidate();
            }
        }
        public ToolGroupStyles Style
        {
            get { return _Style; }
            set
            {
                _Style = value;
                Invalidate();
            }
        }
        public bool AllowRename
        {
            get { return _blnAllowRename; }
            set { _blnAllowRename = value; }
        }
        public ContentAlignment TextAlign
        {
            get { return _TextAlignment; }
            set
            {
                _TextAlignment = value;
                Invalidate();
            }
        }
        public bool TextShadow
        {
            get { return _blnTextShadow; }
            set { _blnTextShadow = value; }
        }
        #endregion

        #region ToolGroup Popup

        /// <summary>
        /// The location is saved only when no popup is showing, so a call while it is open does not
        /// overwrite the original. The screen point comes from the current parent before the popup
        /// takes the control. The parent is captured just before showing so PopupClosing can put
        /// the group back.
        /// </summary>
        public void ShowToolGroupPopup()
        {
            if (popup == null || !popup.Visible) _Location = Location;
            Point TopLeft = Parent.PointToScreen(Location);

            if (popup == null)
            {
                popup = new SYTAREX.UI.Popups.Popup(this);
                popup.Closing += PopupClosing;
            }
            else
                popup.Content = this;
            if (!popup.Visible)
            {
                _Parent = Parent;
                popup.Show(TopLeft);
            }
        }
        /// <summary>
        /// Reparents the group and restores its saved location as the popup begins to close.
        /// </summary>
        private void PopupClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            Parent = _Parent;
            Location = _Location;
        }

        #endregion

        /// <summary>
        /// OnPaint tests only Office2010 and Office2007. Custom, Horizontal and Vista all fill with
        /// the FillGradientStart and FillGradientEnd colours.
        /// </summary>
        public enum ToolGroupStyles
        {
            Office2007,
            Office2010,
            Custom,
            Horizontal,
            Vista
        }

    }
}
