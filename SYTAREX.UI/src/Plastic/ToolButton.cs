/*
 * A fixed-height, owner-drawn toolbar button that paints a gradient background, an optional glyph,
 * a caption and an optional drop arrow. It can open a context menu or a hosted control below
 * itself. The mouse handlers record hover, press, the pressed mouse button and the last cursor X
 * in private fields. OnPaint turns those fields into one visual state, and OnClick uses them to
 * decide which event to raise. When the arrow is shown with OnArrow behaviour, a boundary at
 * ArrowX - 4 splits the button into a click area on the left and a drop area on the right, and
 * painting, clicking and dropping all test that same boundary.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
    [DefaultEvent("Click")]
    [ToolboxBitmap("P:\\_Net\\SYTAREX\\sytarexLibrary\\sytarexPlastic\\ToolButton\\Toolbox.png")]
    public class ToolButton : Control, IButtonControl
    {
        #region Events

        /// <summary>
        /// Raised instead of Click when the last press was the right mouse button and a handler is
        /// attached. With no handler, a right click falls through to the normal Click path.
        /// </summary>
        public event EventHandler RightClick;
        /// <summary>
        /// OnClick raises this event with null arguments, and the three-argument constructor
        /// subscribes its handler here.
        /// </summary>
        public event EventHandler Click;
        /// <summary>
        /// Raised in OnMouseDown with the mouse arguments just before the menu is shown, so
        /// handlers can still change the menu's items.
        /// </summary>
        public event EventHandler BeforeDropDownMenu;
        /// <summary>
        /// Raised in OnMouseDown just before the hosted control's popup is shown.
        /// </summary>
        public event EventHandler BeforeDropDownControl;

        #endregion

        #region Constants

        /// <summary>
        /// Visual states that OnPaint resolves from the mouse, check and popup flags;
        /// PaintBackground maps each one to a colour set.
        /// </summary>
        private enum ImageStateEnum
        {
            Normal,
            Hilight,
            Pressed,
            Checked,
            Disabled
        }

        /// <summary>
        /// Used as both the minimum and the maximum height, so the button is always 22 pixels tall;
        /// the caption centring at 11 in OnPaint relies on this height.
        /// </summary>
        private const int BUTTON_HEIGHT = 22;
        private const int PAD_GLYPH_CAPTION = 3;
        /// <summary>
        /// Border width on each side; it feeds ArrowX, the auto-size padding and the gap in
        /// Position.
        /// </summary>
        private const int SIDE_WIDTH = 3;

        #endregion

        #region Public Variables

        /// <summary>
        /// Many names here are aliases with equal values, so only five values are distinct.
        /// PaintBackground tests only for Invisible.
        /// </summary>
        public enum ToolButtonBackground
        {
            Normal,
            Invisible,
            TopCenterBoth,
            tbbToolbar,
            ColorSkin,
            Default = Normal,
            Standard = Normal,
            Themed = Normal,
            Colored = Normal,
            Silver = Normal,
            None = Invisible,
            OnHover = Invisible,
            Latent = Invisible
        }

        /// <summary>
        /// PaintBackground casts these values to ButtonBorders, so each value's number decides
        /// which border set the renderer receives. All names beyond the first four alias RowFull or
        /// a row end.
        /// </summary>
        public enum ToolButtonStyle
        {
            RowStart = 1,
            RowMiddle = 0,
            RowEnd = 2,
            RowFull = 3,
            Left = RowStart,
            Right = RowEnd,
            Single = RowFull,
            Button = RowFull,
            tbButton = RowFull,
            Rectangle = RowFull,
            Flat = RowFull,
            Vista = RowFull,
            GradientUp = RowFull,
            GradientDown = RowFull,
            Image = RowFull,
            ImageAndText = RowFull,
            ImageLabel = RowFull,
            MenuButton = RowFull,
            StickyButton = RowFull,
            StickyLabel = RowFull,
            Slider = RowFull
        }

        /// <summary>
        /// Only Toggle changes behaviour: OnClick flips Checked for it.
        /// </summary>
        public enum ToolButtonType
        {
            Normal,
            Toggle,
            tbAction,
            PushButton = Normal,
            Check = Toggle,
            CheckBox = Toggle,
            CheckButton = Toggle
        }

        /// <summary>
        /// Only Always and OnArrow are tested by name. Always lets a press anywhere open the
        /// drop-down. Every other value opens it only from the arrow strip. Of those, only OnArrow
        /// also stops Click over the arrow and draws the separator.
        /// </summary>
        public enum ToolButtonDropStyle
        {
            Always,
            OnArrow,
            None,
            ShowDropArrow,
            BelowOrRightToolBar,
            tbsShow,
            Default = Always,
            Normal = Always,
            Standard = Always,
            Arrow = OnArrow,
            ShowOnArrow = OnArrow,
            SeperateClick = OnArrow,
            ArrowAndButton = OnArrow
        }

        /// <summary>
        /// OnPaint handles only Center and Right specially; Left and ImageLeftText both draw from
        /// the 4-pixel left inset.
        /// </summary>
        public enum TextAlignments
        {
            Left,
            Center,
            Right,
            ImageLeftText,
            taLeftJustify = Left,
            MiddleCenter = Center
        }

        private ToolButtonBackground _BackgroundStyle = ToolButtonBackground.Normal;

        private bool _blnShowDisabledBackground = true;
        private ToolButtonStyle _ButtonStyle = ToolButtonStyle.RowFull;
        private ToolButtonType _ButtonType = ToolButtonType.Normal;
        private ToolButtonDropStyle _DropArrowBehaviour = ToolButtonDropStyle.Always;
        private TextAlignments _TextAlignment = TextAlignments.Left;
        /// <summary>
        /// Backs Text instead of the base property; painting and auto-size read this field
        /// directly.
        /// </summary>
        private string _strCaption = "";

        #endregion

        #region Private Variables

        private bool _blnChecked;
        private bool _blnMouseDown;
        private bool _blnMouseOver;
        /// <summary>
        /// Set when a press opens a drop-down and cleared by DropDownClosed. While it is true the
        /// button paints as Checked.
        /// </summary>
        private bool _blnPopupVisible;
        private bool _blnShowArrow;

        private Bitmap _bmpButtonGlyph;
        private Bitmap _bmpCustomDraw;
        private DialogResult _dialogResult;
        private Control _DropDownControl;
        private ContextMenuStrip _DropDownMenu;
        /// <summary>
        /// Last cursor X from OnMouseMove. OnPaint and OnClick compare it with ArrowX - 4 to tell a
        /// press on the body from a press on the arrow.
        /// </summary>
        private int _LastX;
        /// <summary>
        /// Button of the most recent press, kept for OnClick, which receives no mouse arguments.
        /// </summary>
        private MouseButtons _MouseButton;
        private SYTAREX.UI.Popups.Popup _Popup;

        #endregion

        #region Constructors

        public ToolButton()
        {
            // This stops the background being painted when resizing, to
            // eliminate flicker
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        /// <summary>
        /// Assigns the fields directly, so no auto-sizing runs here. The handler is added to this
        /// class's Click event.
        /// </summary>
        public ToolButton(string Text, Bitmap Image, EventHandler ClickHandler)
        {
            // This stops the background being painted when resizing, to
            // eliminate flicker
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            _strCaption = Text;
            _bmpButtonGlyph = Image;
            Click += ClickHandler;
        }

        #endregion

        /// <summary>
        /// Equal minimum and maximum heights fix the height; AutoSizeToolbutton later replaces only
        /// MinimumSize.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            DoubleBuffered = true;
            Font = new Font("Tahoma", 8.25f);
            Margin = new Padding(2);
            MaximumSize = new Size(200, BUTTON_HEIGHT);
            MinimumSize = new Size(24, BUTTON_HEIGHT);
            Name = "ToolButton";
            Size = new Size(24, BUTTON_HEIGHT);
            ResumeLayout(false);
        }

        #region Public variables

        [Description("The image that will appear on the tool button.")]
        [Category("Appearance")]
        public Bitmap Image
        {
            get { return _bmpButtonGlyph; }
            set
            {
                _bmpButtonGlyph = value;
                // The resize runs before Invalidate, so the repaint uses the new width.
                if (AutoSize) AutoSizeToolbutton();
                Invalidate();
            }
        }

        [Description("The caption that will appear on the tool button.")]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get { return _strCaption; }
            set
            {
                _strCaption = value;
                if (AutoSize) AutoSizeToolbutton();
                Invalidate();
            }
        }

        /// <summary>
        /// Hides the base property so that a change causes a repaint. The base setter runs first,
        /// so OnPaint sees the new value.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                Invalidate();
            }
        }

        [Description("Specifies is the button should appear checked.")]
        [Category("Appearance")]
        public bool Checked
        {
            get { return _blnChecked; }
            set
            {
                _blnChecked = value;
                Invalidate();
            }
        }

        [Description("Specifies the appearance of the button style.")]
        [Category("Appearance")]
        public ToolButtonStyle ButtonStyle
        {
            get { return _ButtonStyle; }
            set
            {
                _ButtonStyle = value;
                Invalidate();
            }
        }

        [Description("Specifies is the button should appear checked.")]
        [Category("Appearance")]
        public ToolButtonType ButtonType
        {
            get { return _ButtonType; }
            set { _ButtonType = value; }
        }

        public bool ShowArrow
        {
            get { return _blnShowArrow; }
            set
            {
                _blnShowArrow = value;
                if (AutoSize) AutoSizeToolbutton();
                Invalidate();
            }
        }

        public bool ShowDisabledBackground
        {
            get { return _blnShowDisabledBackground; }
            set { _blnShowDisabledBackground = value; }
        }

        public Bitmap CustomDraw
        {
            get { return _bmpCustomDraw; }
            set
            {
                _bmpCustomDraw = value;
                Invalidate();
            }
        }

        public ToolButtonBackground BackgroundStyle
        {
            get { return _BackgroundStyle; }
            set
            {
                _BackgroundStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Each non-null control is wrapped in a new Popup whose Closed event clears the pressed
        /// look. ShowArrow is set through its property, so auto-size and repaint follow. Assigning
        /// null drops the popup and hides the arrow, even if a menu is still assigned.
        /// </summary>
        public Control DropDownControl
        {
            get { return _DropDownControl; }
            set
            {
                _DropDownControl = value;
                ShowArrow = _DropDownControl != null;
                _blnPopupVisible = false;
                if (_DropDownControl != null)
                {
                    _Popup = new SYTAREX.UI.Popups.Popup(_DropDownControl);
                    _Popup.Closed += DropDownClosed;
                }
                else
                {
                    _Popup = null;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// DropDownClosed is subscribed to the menu's Closed event on every non-null assignment.
        /// Clearing the menu hides the arrow and discards the popup only when no drop-down control
        /// remains.
        /// </summary>
        public ContextMenuStrip DropDownMenu
        {
            get { return _DropDownMenu; }
            set
            {
                _DropDownMenu = value;
                ShowArrow = _DropDownMenu != null;
                _blnPopupVisible = false;
                if (_DropDownMenu != null)
                {
                    _DropDownMenu.Closed += DropDownClosed;
                }
                else if (_DropDownControl == null)
                {
                    _Popup = null;
                }
                Invalidate();
            }
        }

        public ToolButtonDropStyle DropArrowBehaviour
        {
            get { return _DropArrowBehaviour; }
            set { _DropArrowBehaviour = value; }
        }

        #endregion

        /// <summary>
        /// Places this button just right of another. A 6-pixel gap (SIDE_WIDTH * 2) is added only
        /// after a RowFull or RowEnd button, so RowStart and RowMiddle neighbours touch and form a
        /// joined row.
        /// </summary>
        public void Position(ToolButton RelativeTo)
        {
            int intGap = 0;
            if (RelativeTo._ButtonStyle == ToolButtonStyle.RowFull || RelativeTo._ButtonStyle == ToolButtonStyle.RowEnd)
                intGap = SIDE_WIDTH * 2;
            Left = RelativeTo.Right + intGap;
        }

        /// <summary>
        /// Left edge of the drop arrow image. For a 60-pixel-wide button it is 60 - 3 - 7 = 50, and
        /// the click/drop boundary and separator sit 4 pixels further left, at 46.
        /// </summary>
        private int ArrowX
        {
            get { return Width - SIDE_WIDTH - 7; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics dc = e.Graphics;
            int offsetX = 4;    // Most inset position - used for the right and middle

            int captionX = offsetX;
            ImageStateEnum State = ImageStateEnum.Normal;
            // Disabled wins over all other states. Hover beats Checked, and Pressed shows only
            // while the cursor is still over the button.
            if (!Enabled)
                State = ImageStateEnum.Disabled;
            else if (_blnMouseOver)
            {
                State = _blnMouseDown ? ImageStateEnum.Pressed : ImageStateEnum.Hilight;
            }
            else if (_blnChecked)
                State = ImageStateEnum.Checked;

            // An open drop-down overrides every other state, Disabled included.
            if (_blnPopupVisible)
                State = ImageStateEnum.Checked;

            // For a press left of the separator under OnArrow, the whole face is painted Hilight
            // first. Then only the body is repainted Pressed through a clip, so the arrow part
            // looks hovered rather than pressed.
            if (State == ImageStateEnum.Pressed &&
                _LastX < ArrowX - 4 &&
                _DropArrowBehaviour == ToolButtonDropStyle.OnArrow)
            {
                // Draw the left side as hilighted
                PaintBackground(dc, ImageStateEnum.Hilight);
                dc.SetClip(new Rectangle(0, 0, ArrowX - 4, Height));
                PaintBackground(dc, ImageStateEnum.Pressed);
                dc.ResetClip();
            }
            else
                PaintBackground(dc, State);

            // Work out the offset precisley
            SizeF SizeCaption = dc.MeasureString(_strCaption, Font);

            // Holds the glyph width, or 0 without a glyph, and is used only for centring.
            int intArrowX = 0;
            if (_bmpButtonGlyph != null)
                intArrowX = _bmpButtonGlyph.Width;

            int CaptionXOffset = 0;
            if (_TextAlignment == TextAlignments.Center)
            {
                // Example: Width 100, glyph 16, caption 40 gives 50 - (16 + 3 + 40) / 2 = 20.5,
                // cast to 20. The glyph goes at 20, and the caption at 4 + 20 + 16 + 3 = 43.
                CaptionXOffset = (int) (Width / 2 - (intArrowX + PAD_GLYPH_CAPTION + SizeCaption.Width) / 2f);
                offsetX = CaptionXOffset;
                captionX += CaptionXOffset;
            }
            else if (_TextAlignment == TextAlignments.Right)
            {
                // Right alignment takes off the glyph and its padding first, since the glyph is
                // added to the caption position below.
                captionX = (int) (Width - SizeCaption.Width) - (_bmpButtonGlyph != null ? intArrowX + PAD_GLYPH_CAPTION : 0);
                offsetX = captionX;
            }

            if (_bmpButtonGlyph != null)
            {
                if (Enabled)
                    dc.DrawImage(_bmpButtonGlyph, offsetX, 3);
                else
                    ControlPaint.DrawImageDisabled(dc, _bmpButtonGlyph, offsetX, 3, Color.Gray);
                captionX += _bmpButtonGlyph.Width + PAD_GLYPH_CAPTION;
            }


            // Centres the text vertically on the 22-pixel height. A 13-pixel-tall caption gives
            // (int)(11 - 6.5) + 1 = 5.
            int captionY = (int) (11f - (SizeCaption.Height / 2f)) + 1;
            if (State == ImageStateEnum.Disabled)
                dc.DrawString(_strCaption, Font, Brushes.Gray, captionX, captionY, StringFormat.GenericTypographic);
            else
                dc.DrawString(_strCaption, Font, Brushes.Black, captionX, captionY, StringFormat.GenericTypographic);

            if (_blnShowArrow)
            {
                Bitmap img = Properties.Resources.PlasticToolButtonDropArrow;
                dc.DrawImage(img, ArrowX, 9);
                // The separator is drawn at the same X that the click and drop tests use as their
                // boundary.
                if (_DropArrowBehaviour == ToolButtonDropStyle.OnArrow)
                {
                    // Draw a separator
                    dc.DrawLine(Pens.LightGray, ArrowX - 4, 2, ArrowX - 4, Height - SIDE_WIDTH);
                }
            }
        }

        /// <summary>
        /// Returns without painting for an idle Invisible button, so its background appears only on
        /// hover, press, check or disable. It also returns for a disabled button when
        /// ShowDisabledBackground is off. Otherwise it fills the whole client area with the state's
        /// gradient, using borders from ButtonStyle.
        /// </summary>
        private void PaintBackground(Graphics dc, ImageStateEnum State)
        {
            if ((State == ImageStateEnum.Normal) && (_BackgroundStyle == ToolButtonBackground.Invisible))
                return;

            if (State == ImageStateEnum.Disabled && !_blnShowDisabledBackground)
                return;

            GradientItemColors Colors;
            // Work out colours
            switch (State)
            {
                case ImageStateEnum.Hilight:
                    Colors = PlasticGradientRenderer.ColorsSelected;
                    break;
                case ImageStateEnum.Pressed:
                    Colors = PlasticGradientRenderer.ColorsPressed;
                    break;
                case ImageStateEnum.Disabled:
                    Colors = PlasticGradientRenderer.ColorsDisabled;
                    break;
                case ImageStateEnum.Checked:
                    Colors = PlasticGradientRenderer.ColorsChecked;
                    break;
                default:
                    Colors = PlasticGradientRenderer.ColorsEnabledNormal;
                    break;
            }

            PlasticGradientRenderer.DrawGradientRectangle(dc, ClientRectangle, Colors, (ButtonBorders) _ButtonStyle);
        }

        /// <summary>
        /// Shared by the menu's and the popup's Closed events. It clears the open flag so the
        /// Checked look ends.
        /// </summary>
        private void DropDownClosed(object sender, EventArgs e)
        {
            _blnPopupVisible = false;
            Invalidate();
        }

        /// <summary>
        /// The base is not called, so only this class's events are raised here. Toggle flips
        /// Checked first, even for a right click. A right press with a RightClick handler stops
        /// there. Otherwise, with the arrow shown and OnArrow set, Click fires only when the last
        /// cursor X lies left of the separator, so a click on the arrow only opens the drop-down.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (_ButtonType == ToolButtonType.Toggle)
            {
                _blnChecked = !_blnChecked;
                Invalidate();
            }

            if (_MouseButton == MouseButtons.Right)
            {
                if (RightClick != null)
                {
                    RightClick(this, null);
                    return;
                }
            }
            if (_blnShowArrow && _DropArrowBehaviour == ToolButtonDropStyle.OnArrow)
            {
                if (_LastX < ArrowX - 4)
                    if (Click != null) Click(this, null);
            }
            else
            {
                if (Click != null) Click(this, null);
            }
            // Re-reads hover from the real cursor position after the click.
            ValidateState();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _blnMouseOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _blnMouseOver = false;
            Invalidate();
        }

        /// <summary>
        /// Records the press for painting and OnClick, then opens a drop-down only where
        /// ValidDropLocation allows. The menu wins when both a menu and a control are set.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _MouseButton = e.Button;
            _blnMouseDown = true;
            Invalidate();
            if (!ValidDropLocation(e)) return;

            if (_DropDownMenu != null)
            {
                if (BeforeDropDownMenu != null) BeforeDropDownMenu(this, e);
                _blnPopupVisible = true;

                // The menu origin is the button's bottom-left corner, converted to screen
                // coordinates and back to this control's coordinates. It is raised 2 pixels so the
                // menu overlaps the bottom border.
                Point DropTopLeft = Parent.PointToScreen(new Point(Left, Bottom));
                DropTopLeft.Y -= 2;
                DropTopLeft = PointToClient(DropTopLeft);
                // Calling the base handler raises MouseLeave without clearing _blnMouseOver.
                base.OnMouseLeave(null);
                _DropDownMenu.Show(this, DropTopLeft, ToolStripDropDownDirection.BelowRight);
                _DropDownMenu.Focus();
            }
            else if (_DropDownControl != null)
            {
                if (BeforeDropDownControl != null) BeforeDropDownControl(this, e);
                base.OnMouseLeave(null);
                _blnPopupVisible = true;
                base.OnMouseLeave(null);
                _Popup.Show(this);
                _Popup.Focus();
            }
        }

        /// <summary>
        /// Closes only the hosted control's popup; a context menu is not closed here.
        /// </summary>
        public void CloseDropDown()
        {
            if (_Popup != null)
                _Popup.Close();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _LastX = e.X;
        }

        /// <summary>
        /// Lets outside code raise MouseLeave; this button's hover flag is left unchanged.
        /// </summary>
        public void Leave()
        {
            base.OnMouseLeave(null);
        }

        /// <summary>
        /// With Always, any X passes. Other behaviours need the press at or right of ArrowX - 4,
        /// which is 46 or more on a 60-pixel button.
        /// </summary>
        private bool ValidDropLocation(MouseEventArgs e)
        {
            if (_DropArrowBehaviour == ToolButtonDropStyle.Always) return true;
            if (e.X >= ArrowX - 4) return true;
            return false;
        }

        /// <summary>
        /// Clears the press, raises MouseLeave through the base, then recomputes hover from the
        /// real cursor position.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _blnMouseDown = false;
            base.OnMouseLeave(null);
            ValidateState();
        }

        #region IButtonControl Members

        /// <summary>
        /// Default-button notifications are ignored; the button paints no default state.
        /// </summary>
        public virtual void NotifyDefault(bool value)
        {
        }

        /// <summary>
        /// Goes through OnClick, so the _MouseButton and _LastX left by the last real press still
        /// decide the right-click path and the arrow test.
        /// </summary>
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        public virtual DialogResult DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        public TextAlignments TextAlignment
        {
            get { return _TextAlignment; }
            set { _TextAlignment = value; }
        }

        #endregion

        /// <summary>
        /// Sets hover from the actual cursor position in screen coordinates instead of the enter
        /// and leave notifications. Any exception during the check leaves hover false.
        /// </summary>
        private void ValidateState()
        {
            // Check whether the mouse still over
            _blnMouseOver = false;
            try
            {
                _blnMouseOver = RectangleToScreen(ClientRectangle).Contains(Control.MousePosition);
            }
            catch
            {
            }

            Invalidate();
        }

        /// <summary>
        /// Minimum width is 6 for the sides, plus the glyph width and 3 pixels of padding, plus the
        /// measured caption, plus 8 for the arrow. Example: a 16-pixel glyph, a 40-pixel caption
        /// and an arrow give 6 + 19 + 40 + 8 = 73. Only MinimumSize changes, so a wider button
        /// keeps its width.
        /// </summary>
        public void AutoSizeToolbutton()
        {
            int offset = SIDE_WIDTH*2;
            // Size the tool button appropriately
            if (_bmpButtonGlyph != null)
                offset += _bmpButtonGlyph.Width + PAD_GLYPH_CAPTION;

            if (_strCaption.Length > 0)
            {
                Graphics g = CreateGraphics();
                offset += (int) g.MeasureString(_strCaption, Font).Width;
                g.Dispose();
            }

            if (_blnShowArrow)
                offset += 8;

            MinimumSize = new Size(offset, BUTTON_HEIGHT);
        }
    }
}
