/*
 * A Windows Forms control that paints a caption on the left and a skinned value box to its right,
 * which can open a drop-down menu. When units are shown, a gap of UnitWidth is left at the right
 * edge. RectSpinner gives the box bounds and is used both for painting and for click hit-testing,
 * so the two always agree. Choosing a menu item sets ValueTag and then Value, and raises Changed.
 * Setting Value or ValueTag directly repaints but does not raise Changed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SYTAREX.UI.Properties;
using System.Drawing.Text;


namespace SYTAREX.UI.Graphite
{
	public class SpinCombo : UserControl
	{
		private const int PAD = 2;
		private const int SPIN_HEIGHT = 15;
		private const int SPIN_WIDTH = 10;





		/// <summary>
		/// Normal and Graphite are aliases of Edit, so there are only two distinct modes. Readout
		/// ignores clicks and paints the box without a button.
		/// </summary>
		public enum SpinComboDisplayModes
		{
			Edit = 0,
			Readout = 1,
			Normal = Edit,
			Graphite = Edit
		}

		#region Properties

		[
		Browsable(true),
		EditorBrowsable(EditorBrowsableState.Always),
		Bindable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override string Text
		{
			// Never null: Mono cannot create the window with a null caption.
			get { return _strText ?? ""; }
			set { _strText = value; }
		}
		private string _strText;

		[
		Description("Specifies the value."),
		Category("Data")
		]
		public string Value
		{
			get { return _strValue; }
			set
			{
				// An unchanged string returns early, which skips the repaint.
				if (value == _strValue) return;
				_strValue = value;
				Invalidate();
			}
		} private string _strValue = "";

		public object ValueTag
		{
			get { return _objValueTag; }
			set
			{
				// For object operands this compares references, so an equal but distinct object
				// still runs the menu lookup below.
				if (value == _objValueTag) return;
				_objValueTag = value;
				bool blnFnd = false;
				foreach (ToolStripItem oItem in MenuItems)
				{
					// Tag and value are matched by their ToString text, so an int Tag 5 matches
					// the value "5". The first match wins.
					if ((value != null) && (oItem.Tag != null) && (oItem.Tag.ToString() == value.ToString()))
					{
						Value = oItem.Text;
						blnFnd = true;
						break;
					}
				}
				// With no matching item, the value's own text is shown, and null shows an empty
				// box.
				if (!blnFnd) {
					if (value == null) Value = "";
					else Value = value.ToString();
				}
				Invalidate();
			}
		} private object _objValueTag = "";

		public ContentAlignment TextAlign
		{
			get { return _TextAlign; }
			set
			{
				_TextAlign = value;
				Invalidate();
			}
		} private ContentAlignment _TextAlign = ContentAlignment.MiddleLeft;

		public ContentAlignment ValueTextAlign
		{
			get { return _ValueTextAlign; }
			set
			{
				_ValueTextAlign = value;
				Invalidate();
			}
		} private ContentAlignment _ValueTextAlign = ContentAlignment.MiddleCenter;

		#endregion

		#region Drop-Down

		public ToolStripItemCollection MenuItems
		{
			get
			{
				if (menu == null) {
					menu = new ContextMenuStrip();
				}
				return menu.Items;
			}
			set
			{
				// Items added here are not hooked to MenuItemClicked by this class, unlike those
				// from AddMenuItem.
				if (value == null) return;
				menu.Items.Clear();
				menu.Items.AddRange(value);
			}
		}

		public ContextMenuStrip DropDownMenu
		{
			get
			{
				if (menu == null) {
					menu = new ContextMenuStrip();
				}
				return menu;
			}
		}

		private ContextMenuStrip menu = new ContextMenuStrip();
		#endregion

		#region Display Properties
		/// <summary>
		/// This setter and the other display-property setters do not invalidate, so a change shows
		/// only on the next repaint.
		/// </summary>
		public int SpinWidth
		{
			get { return _intSpinWidth; }
			set
			{
				_intSpinWidth = value;
			}
		} private int _intSpinWidth = 61;

		public int UnitWidth
		{
			get { return _intUnitWidth; }
			set
			{
				_intUnitWidth = value;
			}
		} private int _intUnitWidth = 45;


		public bool ShowUnits
		{
			get { return _blnShowUnits; }
			set
			{
				_blnShowUnits = value;
			}
		} private bool _blnShowUnits = true;

		public SpinComboDisplayModes DisplayMode
		{
			get { return _Mode; }
			set { _Mode = value; }
		} private SpinComboDisplayModes _Mode = SpinComboDisplayModes.Edit;
		#endregion

		public SpinCombo()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor
					| ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// Equal minimum and maximum heights pin the control to the skin height of 15 pixels.
			this.MinimumSize = new Size(100, SPIN_HEIGHT);
			this.MaximumSize = new Size(99100, SPIN_HEIGHT);

			this.Padding = new Padding(0, 0, 47, 0);

			menu.Name = "menu";
			menu.ShowImageMargin = false;
			menu.ShowItemToolTips = false;

		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.menu = new ContextMenuStrip(this.components);
			this.SuspendLayout();
			// 
			// menu
			// 
			this.menu.Name = "menu";
			this.menu.ShowImageMargin = false;
			this.menu.ShowItemToolTips = false;
			this.menu.Size = new System.Drawing.Size(108, 92);
			this.ResumeLayout(false);

		}

		#region Overridden Control Events

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			Bitmap OBJIMAGE;

			// A disabled control uses the readout skin in either mode.
			if (Enabled) {
				if (_Mode == SpinComboDisplayModes.Readout)
					OBJIMAGE = Properties.Resources.SpinLabeNoButtonlBG;
				else
					OBJIMAGE = Properties.Resources.SpinLabelDropDown;
			} else {
				OBJIMAGE = Properties.Resources.SpinLabelReadout;
			}

			Rectangle rSpinner = RectSpinner;
			// The caption fills from x 0 to 2 pixels left of the box.
			Rectangle rText = new Rectangle(0, 0, rSpinner.Left - PAD, rSpinner.Height);
				using (StringFormat FrmtText = GraphicsExtenders.FormatFromContentAlignment(_TextAlign))
					using (StringFormat FrmtValue = GraphicsExtenders.FormatFromContentAlignment(_ValueTextAlign)) {
						if (Enabled) {
							g.DrawString(Text, this.Font, Brushes.Black, (RectangleF)rText, FrmtText);
						} else {
							g.DrawString(Text, this.Font, Brushes.DimGray, (RectangleF)rText, FrmtText);
						}

						// The box is drawn in three slices from the skin. A 1-pixel source column
						// is stretched between the caps, and then 10-pixel caps go on each end.
						// With width 61, that is a 10-pixel cap, a 41-pixel middle and a 10-pixel
						// cap.
						g.DrawImage(OBJIMAGE, new Rectangle(rSpinner.Left + SPIN_WIDTH, 0, rSpinner.Width - 20, SPIN_HEIGHT), new Rectangle(SPIN_WIDTH, 0, 1, SPIN_HEIGHT), GraphicsUnit.Pixel);
						g.DrawImage(OBJIMAGE, new Rectangle(rSpinner.Left, 0, SPIN_WIDTH, SPIN_HEIGHT), new Rectangle(0, 0, SPIN_WIDTH, SPIN_HEIGHT), GraphicsUnit.Pixel);
						g.DrawImage(OBJIMAGE, new Rectangle(rSpinner.Right - SPIN_WIDTH, 0, SPIN_WIDTH, SPIN_HEIGHT), new Rectangle(12, 0, SPIN_WIDTH, SPIN_HEIGHT), GraphicsUnit.Pixel);

						if (Enabled) {
							// The value is inset 4 pixels on each side. A disabled control draws
							// no value.
							rSpinner.Inflate(-4, 0);
							g.DrawString(_strValue, this.Font, Brushes.Black, (RectangleF)rSpinner, FrmtValue);
						}
					}
		}

		private Rectangle RectSpinner
		{
			get
			{
				// For example, with Width 300 and units shown, X is 300-45-61-2 = 192. Without
				// units, X is 237.
				if (_blnShowUnits)
					return new Rectangle((this.Width - _intUnitWidth) - _intSpinWidth - PAD, 0, _intSpinWidth, SPIN_HEIGHT);
				else return new Rectangle(this.Width - _intSpinWidth - PAD, 0, _intSpinWidth, SPIN_HEIGHT);
			}
		}

		public event EventHandler Changed;

		protected override void OnMouseClick(MouseEventArgs e)
		{
			// Readout returns before base, so the MouseClick event is not raised either.
			if (_Mode == SpinComboDisplayModes.Readout) return;
			base.OnMouseClick(e);
			Rectangle rSpinner = RectSpinner;
			if (rSpinner.Contains(e.Location)) {
				// The menu opens just below the box's left edge, in screen coordinates.
				menu.Show(this.PointToScreen(new Point(rSpinner.X, rSpinner.Bottom)));
			}
		}

		#endregion

		private void MenuItemClicked(object sender, EventArgs e)
		{
			ToolStripItem oItem = (ToolStripItem)sender;


			// Re-picking the displayed item does nothing and raises no Changed.
			if (oItem.Text == Value) return;
			// ValueTag's lookup may pick another item that shares the same tag text. Setting Value
			// afterwards forces the clicked item's text.
			ValueTag = oItem.Tag;
			Value = oItem.Text;
			Invalidate();
			if (Changed != null) Changed(this, new EventArgs());

		}

		/// <summary>
		/// The click handler is attached here. A null Tag makes ValueTag null before Value is set
		/// to the item text.
		/// </summary>
		public ToolStripMenuItem AddMenuItem(string Name, object Tag = null)
{
	ToolStripMenuItem mi = new ToolStripMenuItem(Name, null, MenuItemClicked);
	mi.Tag = Tag;
	menu.Items.Add(mi);
	return mi;
}
}
}
