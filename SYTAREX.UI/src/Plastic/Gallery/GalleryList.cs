using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic.Gallery
{
  /// <summary>
  /// Owner-drawn scrolling list of GalleryItems with hover tracking, optional selection and
  /// alternating row colours.
  /// </summary>
  public class GalleryList : UserControl
  {
    public event ItemClickedHandler ItemClicked;
    public event SimpleEventHandler SelectionChanged;

    #region Data
    /// <summary>
    /// Adding items does not re-layout; LayoutList or a resize is needed before positions are
    /// correct.
    /// </summary>
    internal Collection<GalleryItem> _colItems = new Collection<GalleryItem>();
    private GalleryItem _itemSelected;

    private Size _sizeImagePad = new Size(3, 3);
    private bool _blnMouseDown;

    internal bool _blnAlternatingBackground =false;
    private bool _blnBackColorOdd;

    private Color _colorAlternateRow = Color.WhiteSmoke;
    private Color _colorSeperator = Color.Empty;
        
    private bool _blnAllowSelection = false;
    private bool _blnShowScrollBar = false;

    private GalleryItem _selectedItem=null;
    private bool _blnShowSelectionHilight = true;

    private int _intListHeight = 0;

    private VScrollBar scrollBar;
    #endregion


    #region Generated

    public GalleryList()
    {
      SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
        ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      scrollBar = new System.Windows.Forms.VScrollBar();
      this.SuspendLayout();
      // 
      // scrollBar
      // 
      scrollBar.Dock = System.Windows.Forms.DockStyle.Right;
      scrollBar.Location = new System.Drawing.Point(270, 0);
      scrollBar.Name = "scrollBar";
      scrollBar.Size = new System.Drawing.Size(17, 164);
      scrollBar.TabIndex = 0;
      scrollBar.Visible = false;
      scrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(scrollBar_Scroll);
      scrollBar.ValueChanged += new System.EventHandler(scrollBar_ValueChanged);
      this.Controls.Add(scrollBar);
      this.Name = "GalleryList";
      this.Size = new System.Drawing.Size(287, 164);
      this.ResumeLayout(false);

    }
    #endregion


    #region Properties

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets the gallery items. </summary>
    /// <value> The gallery items. </value>
    ///-------------------------------------------------------------------------------------------------

    [DesignerSerializationVisibilityAttribute(
      DesignerSerializationVisibility.Content)]
    public Collection<GalleryItem> Items
    {
      get => _colItems;
    }

    /// <summary> Gets or sets the image padding. </summary>
    /// <value> The image padding. </value>
    ///-------------------------------------------------------------------------------------------------

    public Size ImagePadding
    {
      get => _sizeImagePad;
      set
      {
        _sizeImagePad = value;
        LayoutList();
        Invalidate();
      }
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets the height of the list. </summary>
    /// <value> The height of the list. </value>
    ///-------------------------------------------------------------------------------------------------

    public int ListHeight
    {
      get
      {
        // An empty list reports 32 so a drop-down still has some height.
        if (_colItems.Count == 0)
          return 32;
        else
        {
          // Reading this property re-lays out every item, which re-measures their text.
          LayoutItems();
          return _intListHeight;
        }
      }
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary>
    /// Gets or sets the color of the alternating back.
    /// </summary>
    /// <value> The color of the alternating back. </value>
    ///-------------------------------------------------------------------------------------------------

    public Color AlternateRowColor
    {
      get => _colorAlternateRow;
      set => _colorAlternateRow = value;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the color of the seperator. </summary>
    /// <value> The color of the seperator. </value>
    ///-------------------------------------------------------------------------------------------------

    public Color SeperatorColor
    {
      get => _colorSeperator;
      set => _colorSeperator = value;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets a value indicating whether [allow selection]. </summary>
    /// <value> <c> true </c> if [allow selection]; otherwise, <c> false </c>. </value>
    ///-------------------------------------------------------------------------------------------------

    public bool AllowSelection
    {
      get => _blnAllowSelection;
      set => _blnAllowSelection = value;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the selected item. </summary>
    /// <value> The selected item. </value>
    ///-------------------------------------------------------------------------------------------------

    public GalleryItem SelectedItem
    {
      get => _selectedItem;
      set => _selectedItem = value;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets a value indicating whether [show selection hilight]. </summary>
    /// <value>
    /// <c> true </c> if [show selection hilight]; otherwise, <c> false </c>.
    /// </value>
    ///-------------------------------------------------------------------------------------------------

    public bool ShowSelectionHilight
    {
      get => _blnShowSelectionHilight;
      set => _blnShowSelectionHilight = value;
    }

    /// <summary> Gets or sets a value indicating whether [show scroll bar]. </summary>
    /// <value> <c> true </c> if [show scroll bar]; otherwise, <c> false </c>. </value>
    ///-------------------------------------------------------------------------------------------------

    public bool ShowScrollBar
    {
      get { return _blnShowScrollBar; }
      set 
      { 
        _blnShowScrollBar = value;
        LayoutList();
      }
    }
    #endregion

    #region Methods

    /// <summary> Clears this object to its blank/initial state. </summary>
    ///-------------------------------------------------------------------------------------------------

    public void Clear()
    {
      _selectedItem = null;
      _itemSelected = null;
      Items.Clear();
      Invalidate();
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Adds an item. </summary>
    /// <param name="Key"> The key. </param>
    /// <param name="Caption"> The caption. </param>
    /// <param name="Descrtiption"> The descrtiption. </param>
    /// <param name="Image"> The image. </param>
    /// <param name="Active"> (Optional) True to active. </param>
    /// <param name="Tag"> (Optional) the tag. </param>
    /// <param name="OnClick"> (Optional) Click action. </param>
    /// <returns> A GalleryItem. </returns>
    ///-------------------------------------------------------------------------------------------------

    public GalleryItem AddItem(string Key, string Caption, string Descrtiption, Image Image, bool Active = true,
      object Tag = null, EventHandler OnClick = null)
    {
      GalleryItem item = new GalleryItem(Key, Caption, Descrtiption, Image, Active, Tag, OnClick);

      _colItems.Add(item);
      return item;
    }

    public void AddItem(GalleryItem item)
    {
      _colItems.Add(item);
    }

    public void LayoutList()
    {
      // Items with no layout need no scroll range, only the bar's visibility.
      if (_colItems.Count == 0)
      {
        scrollBar.Value = 0;
        scrollBar.Visible = _blnShowScrollBar;
        return;
      }

      LayoutItems();

      if (_blnShowScrollBar)
      {
        scrollBar.Visible = true;
        // Range covers the full content height; the page size is the control height and a small
        // step is 32 pixels.
        if (_intListHeight > ClientSize.Height)
        {
          scrollBar.Enabled = true;
          scrollBar.Maximum = _intListHeight;
          scrollBar.LargeChange = this.Height;
          scrollBar.SmallChange = 32;
        }
        else
        {
          scrollBar.Value = 0;
          scrollBar.Enabled = false;
        }
      }
      else
      {
        scrollBar.Value = 0;
        scrollBar.Visible = false;
      }


      Invalidate();

    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Layout items. </summary>
    ///-------------------------------------------------------------------------------------------------

    internal void LayoutItems()
    {
      int w = ClientSize.Width;

      _intListHeight = 0;

      foreach (var item in _colItems)
      {
        item.Client.X = 0;
        item.Client.Y = _intListHeight;
        // Items are narrowed by the bar width whenever the bar is shown, even if it is disabled.
        item.Width = (_blnShowScrollBar ? w - scrollBar.Width : w);
        item.ImagePad = _sizeImagePad;
        _intListHeight += item.Client.Height;
      }

      // 2 extra pixels at the bottom of the content height.
      _intListHeight += 2;
    }

    #endregion

    #region Events

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the resize event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      LayoutList();

    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the paint event. </summary>
    /// <param name="e"> Paint event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
      Color BackColor = Color.White;
      // Parity restarts on every paint so the first row is always white.
      _blnBackColorOdd = false;
      e.Graphics.FillRectangle(Brushes.White, ClientRectangle);
      foreach (GalleryItem item in _colItems)
      {
        if (_blnAlternatingBackground)
        {
          _blnBackColorOdd = !_blnBackColorOdd;
          if (_blnBackColorOdd)
            BackColor = Color.White;
          else
            BackColor = _colorAlternateRow;
        }
        // _itemSelected is the row under the mouse; _selectedItem is the clicked selection.
        item.Paint(e, item==_itemSelected, _blnMouseDown, BackColor, _colorSeperator, 
          _selectedItem==item , _blnShowSelectionHilight, -scrollBar.Value);
      }

    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the mouse move event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {

      // Skips the search while still over the hovered item; this test adds the scroll position to the pointer.
      if (_itemSelected != null && _itemSelected.Client.Contains(e.X, e.Y + scrollBar.Value)) 
        return;

      Rectangle targetRect = new Rectangle(0, 0, Width, 32);

      foreach (GalleryItem item in _colItems)
      {
        // Hit testing subtracts the scroll position, matching the offset used when painting.
        targetRect.Y = item.Client.Y - scrollBar.Value;
        targetRect.Height = item.Client.Height;
        if (targetRect.Contains(e.Location))
        {
          _itemSelected = item;
          Invalidate();
          return;
        }

      }
      if (_itemSelected != null)
      {
        _itemSelected = null;
        Invalidate();
      }

    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the mouse leave event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnMouseLeave(System.EventArgs e)
    {

      base.OnMouseLeave(e);
      _itemSelected = null;
      Invalidate();
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the mouse down event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {

      base.OnMouseDown(e);
      _blnMouseDown = true;
      if (_itemSelected != null) Invalidate();
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the mouse up event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {

      base.OnMouseUp(e);
      _blnMouseDown = false;
      if (_itemSelected != null) Invalidate();
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the click event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnClick(EventArgs e)
    {

      base.OnClick(e);
      // With selection on, a click outside any item clears the selection and still raises
      // SelectionChanged.
      if (_blnAllowSelection)
      {
        _selectedItem = _itemSelected;
        if (SelectionChanged != null) SelectionChanged(this);
        Invalidate();
      }

      if (_itemSelected!=null)
      {
        // An item's own click handler replaces the ItemClicked event rather than adding to it.
        if (_itemSelected.OnClick != null)
        {
          _itemSelected.OnClick(_itemSelected, null);
        }
        else
        if (ItemClicked != null) ItemClicked(_itemSelected, _itemSelected.Key);
      }
    }

    #endregion

    private void scrollBar_ValueChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Repaints on scroll; painting reads the bar value directly.
    /// </summary>
    private void scrollBar_Scroll(object sender, ScrollEventArgs e) => Invalidate();
  }
}
