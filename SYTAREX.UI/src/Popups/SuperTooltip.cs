/*
 * An extender component that adds ToolTip and ToolTipImage properties to Controls and
 * ToolStripItems and shows them in a popup after the mouse hovers. Setting a tip registers the
 * component in a table keyed by component and hooks its mouse enter, leave and down events. Enter
 * records the hovered component and starts the initial-delay timer; its tick fills the shared
 * content control and opens the popup, and the show-delay timer later hides it. Leave or a mouse
 * press hides it at once. Each tip text is split into a title line and a description, which
 * SuperTipContent measures and paints.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using SYTAREX.UI.Services;

#region SuperTooltip Classes

namespace SYTAREX.UI.Popups
{
    /// <summary>
    /// The ProvideProperty attributes let the designer show ToolTip and ToolTipImage on each
    /// component; they are backed by the Get/Set method pairs below.
    /// </summary>
    [ProvideProperty("ToolTip", typeof(Component))]
    [ProvideProperty("ToolTipImage", typeof(Component))]
    [ToolboxBitmap("P:\\SYTAREX\\Library\\UI\\Popups\\SuperTip\\Toolbox.png")]
	public class SuperTooltip: System.ComponentModel.Component, IExtenderProvider, ILocalize
	{
		#region Private Vars
        /// <summary>
        /// Maps each extended component to its ToolTipInfo. Holding an entry also means the
        /// component's three mouse handlers are attached.
        /// </summary>
        private Hashtable		    _components;
        /// <summary>
        /// The component that is hovered or being shown. HideTooltip sets it back to null.
        /// </summary>
        private Component		    _ctlCurrent = null;
        
        /// <summary>
        /// A single content control and a single popup are reused for every tip.
        /// </summary>
        private SuperTipContent	    _tipContent;
        private Popup			    _tipPopup;
        #endregion

        #region Control Vars
        private IContainer          components = null;

        private Timer timerInitialDelay;
        private Timer timerShowDelay;
        #endregion

        public SuperTooltip()
        {
            InitializeComponent();
            Initialize();
        }

        public SuperTooltip(IContainer container) : this()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            if (container != null)
                container.Add(this);

            Initialize();
        }

        /// <summary>
        /// The popup neither takes focus nor closes itself, so hiding depends only on the timers
        /// and mouse events.
        /// </summary>
        private void Initialize()
		{
			_components = new Hashtable();
			
			_tipContent = new SuperTipContent();
			_tipPopup = new Popup(_tipContent);
			_tipPopup.FocusOnOpen = false;
            _tipPopup.AutoClose = false;
		}

        /// <summary>
        /// Hides and drops the popup on every call, whatever the disposing flag is. Exceptions from
        /// the base Dispose are swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (_tipPopup != null)
            {
                _tipPopup.Hide();
                _tipPopup = null;
            }

            try { base.Dispose(disposing); }
            catch { }

        }

        [DefaultValue("")]
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual string GetToolTip(Component control)
		{
			string		strTipText = "";

            if (control != null && control is IDynamicTipProvider)
            {
                return (control as IDynamicTipProvider).DynamicTip();
            }


            if (_components.Contains(control))
                strTipText = ((ToolTipInfo)_components[control]).TipText.Replace("\r\n","\n");

			return strTipText;
		}

        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual void SetToolTip(Component control, string text)
		{
			ToolTipInfo	tipInfo = GetToolTipInfo(control);
			tipInfo.TipText = text.Replace("\r\n", "\n");
		}

        /// <summary>
        /// Unhooks the same three handlers that GetToolTipInfo attached, including MouseDown, which
        /// is wired to ControlMouseLeave.
        /// </summary>
        public virtual void RemoveTip(Component control)
        {
            if (_components.Contains(control))
            {
                if (control is Control)
                {
                    (control as Control).MouseEnter -= new EventHandler(ControlMouseEnter);
                    (control as Control).MouseLeave -= new EventHandler(ControlMouseLeave);
                    (control as Control).MouseDown  -= new MouseEventHandler(ControlMouseLeave);
                }
                else if (control is ToolStripItem)
                {
                    (control as ToolStripItem).MouseEnter -= new EventHandler(ControlMouseEnter);
                    (control as ToolStripItem).MouseLeave -= new EventHandler(ControlMouseLeave);
                    (control as ToolStripItem).MouseDown  -= new MouseEventHandler(ControlMouseLeave);
                }

                _components.Remove(control);
            }
        }

        public virtual Bitmap GetToolTipImage(Component control)
		{
			Bitmap	img = null;

            if (_components.Contains(control))
                img = ((ToolTipInfo)_components[control]).Image;

			return img;
		}

        /// <summary>
        /// A null image is ignored, so it neither clears an existing image nor registers the
        /// component.
        /// </summary>
        public virtual void SetToolTipImage(Component control, Bitmap Image)
		{
			if (Image == null)
				return;

			ToolTipInfo	tipInfo = GetToolTipInfo(control);
			tipInfo.Image = Image;
		}

        /// <summary>
        /// Creates entries lazily and is the only place that attaches handlers, so each component
        /// is hooked once. MouseDown goes to the leave handler, so clicking a component hides its
        /// tip.
        /// </summary>
        private ToolTipInfo GetToolTipInfo(Component control)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}

			ToolTipInfo	tip;

            if (!_components.ContainsKey(control))
            {
                tip = new ToolTipInfo("");
                _components.Add(control, tip);

                if (control is Control)
                {
                    (control as Control).MouseEnter += new EventHandler(ControlMouseEnter);
                    (control as Control).MouseLeave += new EventHandler(ControlMouseLeave);
                    (control as Control).MouseDown  += new MouseEventHandler(ControlMouseLeave);
                }
                else if (control is ToolStripItem)
                {
                    (control as ToolStripItem).MouseEnter += new EventHandler(ControlMouseEnter);
                    (control as ToolStripItem).MouseLeave += new EventHandler(ControlMouseLeave);
                    (control as ToolStripItem).MouseDown  += new MouseEventHandler(ControlMouseLeave);
                }
            }
			else
				tip = (ToolTipInfo)_components[control];

			return tip;
		}

        private void ControlMouseLeave(object sender, EventArgs e)
		{
            HideTooltip();
		}

        /// <summary>
        /// Does not show the tip directly; the initial-delay tick does that after InitialDelay
        /// milliseconds.
        /// </summary>
        private void ControlMouseEnter(object sender, EventArgs e)
		{
            _ctlCurrent = (Component)sender;
            timerInitialDelay.Enabled = true;
        }

		private void ShowTooltip()
		{
            // Starting the show timer first means it runs even if no popup opens below, and its
            // tick then calls HideTooltip.
            timerShowDelay.Enabled = true;

            ToolTipInfo	tipInfo;

            // A dynamic tip is used only when it is non-empty. Otherwise the stored entry is used.
            if (_ctlCurrent is IDynamicTipProvider && (_ctlCurrent as IDynamicTipProvider).DynamicTip().Length > 0)
            {
                tipInfo = new ToolTipInfo((_ctlCurrent as IDynamicTipProvider).DynamicTip());
            }
            else
            {
                tipInfo = (ToolTipInfo)_components[_ctlCurrent];
            }

            // Empty text means no popup is shown for this component.
            if (tipInfo.TipText.Length == 0)
                return;

			_tipContent.Title = tipInfo.Title;
			_tipContent.Image = tipInfo.Image;
			_tipContent.Description = tipInfo.Description;
            // The hovered component's width is passed as the minimum width, so the tip is at least
            // as wide as the component.
            if (_ctlCurrent is Control)     _tipContent.AutoSize(((Control)_ctlCurrent).Width);
            if (_ctlCurrent is ToolStripItem) _tipContent.AutoSize(((ToolStripItem)_ctlCurrent).Bounds.Width);
			// The popup is resized after the content's final AutoSize so that it fits the computed
			// size.
			_tipPopup.ResizeContents();

            if (_ctlCurrent is Control) _tipPopup.Show((Control)_ctlCurrent);
            if (_ctlCurrent is ToolStripItem)
            {
                ToolStripItem CTL = _ctlCurrent as ToolStripItem;


                // Item bounds are relative to the owning strip, so the item's bottom-left corner
                // is converted to screen coordinates to place the popup just below the item.
                Point P = CTL.Owner.PointToScreen(new Point(CTL.Bounds.Left, CTL.Bounds.Bottom));
                _tipPopup.Show(P.X, P.Y);
            }
                
        }

        /// <summary>
        /// Stopping both timers keeps a pending show tick from opening the popup after the mouse
        /// has left.
        /// </summary>
        public void HideTooltip()
        {
            timerInitialDelay.Enabled = false;
            timerShowDelay.Enabled = false;

            _ctlCurrent = null;
            if (_tipPopup != null)
            {
                if (_tipPopup.Visible)
                {
                    _tipPopup.Hide();
                    _tipPopup.Close();
                }
            }
        }

        #region IExtender Provider Implementation
        /// <summary>
        /// Accepts exactly the two types that GetToolTipInfo knows how to hook.
        /// </summary>
        public bool CanExtend(object extendee)
		{
            if (extendee is Control || extendee is ToolStripItem)
            {
                return true;
            }

			return false;
		}
		#endregion

        /// <summary>
        /// Hover time before showing, in milliseconds (1000 by default).
        /// </summary>
        public int InitialDelay
        {
            get { return timerInitialDelay.Interval; }
            set { timerInitialDelay.Interval = value; }
        }

        /// <summary>
        /// Time the tip stays visible, in milliseconds (10000 by default).
        /// </summary>
        public int ShowDelay
        {
            get { return timerShowDelay.Interval; }
            set { timerShowDelay.Interval = value; }
        }

        private void timerInitialDelay_Tick(object sender, EventArgs e)
        {
            // Disabling the timer in its own tick makes it fire once per hover.
            timerInitialDelay.Enabled = false;
            ShowTooltip();
        }

        private void timerShowDelay_Tick(object sender, EventArgs e)
        {
            timerShowDelay.Enabled = false;
            HideTooltip();
        }

        public void ShowTip(Point Location, string Title, string Body, Bitmap Image)
        {
            ShowTip(Location, Title, Body, Image, -1);
        }

        /// <summary>
        /// Shows free-standing content at Location without touching _ctlCurrent. A Width of zero or
        /// less skips AutoSize(Width), which keeps the sizing done by the property setters.
        /// </summary>
        public void ShowTip(Point Location, string Title, string Body, Bitmap Image, int Width)
        {
            _tipContent.Title = Title;
            _tipContent.Image = Image;
            _tipContent.Description = Body;
            if (Width > 0)
                _tipContent.AutoSize(Width);

            _tipPopup.ResizeContents();
            _tipPopup.Show(Location);
        }

        void ILocalize.Localize(global::SYTAREX.UI.Services.sytarexLocalization Service)
        {
            // Replaces each stored text with its localized string, which splits title and
            // description again through the setter. Dynamic tips are not affected.
            foreach (ToolTipInfo Tip in _components.Values)
            {
                Tip.TipText = Service.GetLocalizedString(Tip.TipText);
            }
        }

        /// <summary>
        /// Drops entries and unhooks their mouse handlers through RemoveTip.
        /// </summary>
        public void RemoveControls(Control.ControlCollection controlsToRemove)
        {
            // Only the collection's direct members are checked; nested child controls are not.
            foreach (Control Control in controlsToRemove)
                if (_components.ContainsKey(Control))
                    RemoveTip(Control);
                
        }

        /// <summary>
        /// Drops entries and unhooks their mouse handlers through RemoveTip.
        /// </summary>
        public void Clear()
        {
            // The keys are copied first because RemoveTip removes entries from the table, which
            // would break enumeration over the live Keys collection.
            foreach (Component key in new ArrayList(_components.Keys))
                RemoveTip(key);
            _components.Clear();

        }

        /// <summary>
        /// Shows a registered component's tip at once, skipping the initial delay. The show timer
        /// still hides it after ShowDelay.
        /// </summary>
        public void ShowTip(Component item)
        {
            _ctlCurrent = item;
            ShowTooltip();

        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerInitialDelay = new System.Windows.Forms.Timer(this.components);
            this.timerShowDelay = new System.Windows.Forms.Timer(this.components);
            // 
            // timerInitialDelay
            // 
            this.timerInitialDelay.Interval = 1000;
            this.timerInitialDelay.Tick += new System.EventHandler(this.timerInitialDelay_Tick);
            // 
            // timerShowDelay
            // 
            this.timerShowDelay.Interval = 10000;
            this.timerShowDelay.Tick += new System.EventHandler(this.timerShowDelay_Tick);

        }
	}
    #endregion

    #region ToolTipInfo Class
    /// <summary>
    /// Holds one component's tip text, the title and description derived from it, and an optional
    /// image.
    /// </summary>
    internal class ToolTipInfo
	{
		private string		_strToolTip = "";

		public string		Description = "";
		public Bitmap		Image = null;
		public string		Title = "";

		public ToolTipInfo(string TipText)
		{
			this.TipText = TipText;
		}

		public string TipText
		{
			get
			{
				return _strToolTip;
			}
			set
			{
				// Line breaks are normalized to CRLF, and the first CRLF splits the text. For
				// example, "Save\nWrites file" gives Title "Save" and Description "Writes file".
				_strToolTip = value.Replace("\n", "\r\n");

                if (_strToolTip.Contains("\r\n"))
                {
                    Title = _strToolTip.Substring(0, _strToolTip.IndexOf("\r\n"));

                    Description = _strToolTip.Substring(_strToolTip.IndexOf("\r\n") + 2).Replace("\n", "\r\n");
                       
                }
                else
                {
                    // Single-line text becomes the title only.
                    Title = _strToolTip;
                    Description = "";
                }
            }
		}
	}
    #endregion

    #region SuperTip Content Control
    /// <summary>
    /// Paints the bold title, an optional image below it and the wrapped description on a gradient.
    /// AutoSize fixes the control's size to fit them.
    /// </summary>
    internal class SuperTipContent: System.Windows.Forms.UserControl
	{
		#region Private Vars
		/// <summary>
		/// PAD is the margin in pixels around the text. PAD_IMG is the extra height and width
		/// reserved beyond the image.
		/// </summary>
		private const int		PAD = 6;
		private const int		PAD_IMG = 28;

		private Bitmap			_bmpImage = null;
		private string			_strDescription = "Description";
		private string			_strTitle = "Title";
		#endregion

		#region Properties
		public string Title
		{
			get
			{
				return _strTitle;
			}
			// Each setter resizes and repaints. Setting title, image and description in turn
			// therefore runs AutoSize three times with no width hint before ShowTooltip applies
			// the component width.
			set
			{
				_strTitle = value;
				AutoSize();
				this.Invalidate();
			}
		}

        public string Description
        {
            get
            {
                return _strDescription;
            }
            set
            {
                _strDescription = value;
                AutoSize();
                this.Invalidate();
            }
        }

        public Bitmap Image
        {
            get
            {
                return _bmpImage;
            }
            set
            {
                _bmpImage = value;
                AutoSize();
                this.Invalidate();
            }
        }
        #endregion

        #region Control Vars
        private System.ComponentModel.IContainer components = null;
        #endregion

        public SuperTipContent()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
        }

        private void SuperTipContent_Paint(object sender, PaintEventArgs e)
        {
            // The rectangle is shrunk by one pixel so the outline's right and bottom edges fall
            // inside the control.
            Rectangle	clip = e.ClipRectangle;
			clip.Width -= 1;
			clip.Height -= 1;

            LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, this.Height), Color.White, Color.FromArgb(228, 228, 240));
            e.Graphics.FillRectangle(brush, clip);

			e.Graphics.DrawRectangle(new Pen(Color.FromArgb(118,118,118)), clip);

            using (SolidBrush forebrush = new SolidBrush(Color.FromArgb(50, 50, 50)))
            {
                using (Font AFont = new Font("Tahoma", 9, System.Drawing.FontStyle.Bold))
                {
                    e.Graphics.DrawString(_strTitle, AFont, forebrush, PAD, PAD);
                }
                // The description area starts 16 pixels below the title, or at PAD when there is
                // no title. Its width comes from MinimumSize, which AutoSize keeps equal to Size.
                RectangleF	rect = new RectangleF(PAD, PAD + 16, MinimumSize.Width - (PAD * 2), MinimumSize.Height);
			if (string.IsNullOrEmpty(_strTitle))
			{
				rect.Y = PAD;
			}
			if (_bmpImage != null)
			{
				// The text moves right past the image and narrows by the image width plus PAD.
				// This matches the image width plus 6 that AutoSize subtracts when it measures the
				// wrapped height.
				rect.X += _bmpImage.Width + 3;
                    rect.Width -= _bmpImage.Width + PAD;
                    e.Graphics.DrawImage(_bmpImage, PAD, PAD + 16);
                }

                using (Font AFont = new Font("Tahoma", 8))
                {
                    e.Graphics.DrawString(_strDescription, AFont, forebrush, rect);
                }
            }
        }

        #region Auto Size Feature
        public void AutoSize()
		{
			AutoSize(-1);
		}

        /// <summary>
        /// Computes a fixed size from the content. The base is 50x50, or 200 wide with a
        /// description, plus the image width. The width is then raised to ParentSize and to the
        /// title width plus 2*PAD, and the height starts as the title height plus 2*PAD. For
        /// example, a title measuring 80x14 with ParentSize 120 gives 120x26.
        /// </summary>
        public void AutoSize(int ParentSize)
        {
            Size	ctlSize = new Size(50, 50);

            if (!string.IsNullOrEmpty(_strDescription))
                ctlSize = new Size(200, 50);

            if (_bmpImage != null)
            {
                ctlSize.Width += _bmpImage.Width;
            }

            if (ParentSize > ctlSize.Width)
                ctlSize.Width = ParentSize;

            using (Font AFont = new Font("Tahoma", 9, System.Drawing.FontStyle.Bold))
            {
                Size szHead = new Size(50, 0);

                if (!string.IsNullOrEmpty(_strTitle))
                    szHead = TextRenderer.MeasureText(_strTitle, AFont);

                szHead.Width += (PAD * 2);

                if (ctlSize.Width < szHead.Width)
                    ctlSize.Width = szHead.Width;

                ctlSize.Height = szHead.Height + (PAD * 2);
            }

            if (!string.IsNullOrEmpty(_strDescription))
            {
                // With a description the width is at least 255. Its wrapped height is measured at
                // the same column width that Paint uses.
                if (ctlSize.Width < 255)
                    ctlSize.Width = 255;

                using (Font AFont = new Font("Tahoma", 8))
                {
                    using (Graphics G = this.CreateGraphics())
                    {
                        SizeF	szDesc;

                        if (_bmpImage != null)
                            szDesc = G.MeasureString(_strDescription, AFont, ctlSize.Width - PAD - PAD - 6 - _bmpImage.Width);
                        else
                            szDesc = G.MeasureString(_strDescription, AFont, ctlSize.Width - PAD - PAD);

                        // The fractional measured height is truncated, and PAD is added below the
                        // text.
                        ctlSize.Height += (int)szDesc.Height + PAD;
                    }
                }
            }

            if (_bmpImage != null)
            {
                // The height is kept large enough for the image plus PAD_IMG.
                if (ctlSize.Height < _bmpImage.Height + PAD_IMG)
                    ctlSize.Height =  _bmpImage.Height + PAD_IMG;

                if (ctlSize.Width < _bmpImage.Width + PAD_IMG)
                    ctlSize.Width = (_bmpImage.Width) + ctlSize.Width + PAD_IMG;
            }

            // Setting MinimumSize and MaximumSize equal locks the control to the computed size.
            MinimumSize = ctlSize;
            MaximumSize = ctlSize;
            Size = ctlSize;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try { base.Dispose(disposing); }
            catch { }
        }

        /// <summary>
        /// Fixed pixel constants are used unscaled because AutoScaleMode is None. The 300x120 size
        /// applies only until AutoSize first runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(300, 32);
            this.Name = "SuperTipContent";
            this.Size = new System.Drawing.Size(300, 120);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SuperTipContent_Paint);
            this.ResumeLayout(false);

        }
	}
	#endregion
}
