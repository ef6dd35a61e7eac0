using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;

using SYTAREX.UI.Properties;
using Popup = SYTAREX.UI.Popups.Popup;
using SYTAREX.UI.Plastic.Renderer;

namespace SYTAREX.UI.Plastic.Gallery
{
  /// <summary>
  /// Combo box that shows the caption of the selected gallery item and opens a GalleryDropDown to
  /// choose one.
  /// </summary>
  [Designer(typeof(GalleryComboDesigner))]
  public class GalleryCombo : UserControl
  {
    #region Data

    public bool ReadOnly;
    internal GalleryDropDown _dropDown;
    private GalleryItem _selectedItem = new GalleryItem();
    private bool _blnMouseDown;
    private bool _blnMouseOverButton;

    /// <summary>
    /// Occurs when [changed].
    /// </summary>
    public event SimpleEventHandler Changed;
    #endregion

    public GalleryCombo()
    {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
      InitializeComponent();
      _dropDown = new GalleryDropDown();
      _dropDown.ItemClicked += GalleryItemClicked;
    }

    /// <summary>
    /// The item is looked up by key, then the virtual hook runs before Changed so subclasses update
    /// first.
    /// </summary>
    private void GalleryItemClicked(object sender,string Key)
    {
      _selectedItem = _dropDown.Item(Key);
      OnGalleryItemChanged(Key);
      Invalidate();
      if (Changed!=null) Changed(this);
    }

    /// <summary>
    /// Hook for subclasses, called after the selected item is replaced and before Changed is
    /// raised.
    /// </summary>
    protected virtual void OnGalleryItemChanged(string Key)
    {
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.MaximumSize = new System.Drawing.Size(2000, 21);
      this.MinimumSize = new System.Drawing.Size(21, 21);
      this.Name = "GalleryCombo";
      this.Size = new System.Drawing.Size(150, 21);
      this.ResumeLayout(false);

    }

    #region Properties

    /// <summary> Gets or sets a value indicating whether [show scroll bar]. </summary>
    /// <value> <c> true </c> if [show scroll bar]; otherwise, <c> false </c>. </value>
    ///-------------------------------------------------------------------------------------------------

    public bool ShowScrollBar
    {
      get { return _dropDown.ShowScrollBar; }
      set { _dropDown.ShowScrollBar = value; }
    }

    /// <summary> Gets or sets the selected item. </summary>
    /// <value> The selected item. </value>
    ///-------------------------------------------------------------------------------------------------

    public GalleryItem SelectedItem
    {
      get => _selectedItem;
      set
      {
        _selectedItem = value;
        Invalidate();
      }
    }

    /// <summary> Gets or sets the selected key. </summary>
    /// <value> The selected key. </value>
    ///-------------------------------------------------------------------------------------------------

    public string SelectedKey
    {
      get
      {
        if (_selectedItem == null)
          return "";
        else
          return _selectedItem.Key;
      }
      set
      {
        // Selection goes through a lookup in the drop-down, so keys not present there depend on
        // what Item returns for them.
        _selectedItem = _dropDown.Item(value);
        Invalidate();
      }
    }
    #endregion

    #region Methods

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Shows the drop down. </summary>
    ///-------------------------------------------------------------------------------------------------

    private void ShowDropDown()
    {
      // List height is capped to the height of the screen holding this control so the popup fits
      // on it.
      Screen screen = SYTAREX.Services.sytarexScreen.GetControlScreen(this);

      if (_dropDown.List.Height > screen.Bounds.Height)
      {
        _dropDown.List.Height = screen.Bounds.Height;
      }

      // The scroll bar is only ever switched on here, never off, once content exceeds the visible
      // height.
      if (_dropDown.List.ListHeight > _dropDown.List.Height) _dropDown.ShowScrollBar = true;

      _dropDown.Show(this, 0, Height);
    }

    public GalleryItem AddItem(string Key, string Caption, string Description, Image Image = null, bool Active = true)
    {
      return _dropDown.AddItem(Key, Caption, Description, Image, Active);
    }

    #endregion

    #region Events

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Executes the before drop down action. </summary>
    ///-------------------------------------------------------------------------------------------------

    protected virtual void BeforeDropDown()
    {
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the paint event. </summary>
    /// <param name="e"> Paint event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnPaint(PaintEventArgs e)
    {
      // Same sprite-strip offsets as DropDownListView: 21 pixels per state, 63 for disabled.
      int offset = 0;
      if (Enabled)
      {
        if (_blnMouseOverButton)
        {
          offset = 21;
          if (_blnMouseDown)
            offset = 42;
        }
      }
      else
        offset = 63;

      e.Graphics.DrawImage(Resources.ComboButtonBackground, 0, 0, new Rectangle(0, offset, 3, 21), GraphicsUnit.Pixel);
      e.Graphics.DrawImage(Resources.ComboButtonBackground, Width - 15, 0, new Rectangle(21, offset, 15, 21), GraphicsUnit.Pixel);
      e.Graphics.DrawImage(Resources.ComboButtonBackground, new Rectangle(3, 0, this.Width - 16, 21), new Rectangle(6, offset, 2, 21), GraphicsUnit.Pixel);
      Rectangle rect = ClientRectangle;
      // Text inset by 4 vertically to centre one line in the 21-pixel-high face.
      rect.Inflate(-2, -4);

      // A null selection draws only the button frame with no caption.
      if (_selectedItem != null) e.Graphics.DrawString(_selectedItem.Caption,
                            Font,
                            Brushes.Black,
                            rect);
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the mouse enter event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnMouseEnter(System.EventArgs e)
    {

      base.OnMouseEnter(e);
      _blnMouseOverButton = true;
      Invalidate();
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the mouse leave event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnMouseLeave(System.EventArgs e)
    {

      base.OnMouseLeave(e);
      _blnMouseOverButton = false;
      Invalidate();
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the mouse down event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnMouseDown(MouseEventArgs e)
    {

      base.OnMouseDown(e);
      _blnMouseDown = true;
      Invalidate();
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the mouse up event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnMouseUp(MouseEventArgs e)
    {

      base.OnMouseUp(e);
      _blnMouseDown = false;
      Invalidate();
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the click event. </summary>
    /// <param name="e"> Event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnClick(EventArgs e)
    {
      // Every click opens the drop-down unless ReadOnly is set; there is no toggle-to-close here.
      if (ReadOnly) return;
      ShowDropDown();
    }



    #endregion
  }

  #region Design_Time
  ///-------------------------------------------------------------------------------------------------
  /// <summary> Gallery control designer. </summary>
  ///-------------------------------------------------------------------------------------------------

  internal class GalleryComboDesigner : ControlDesigner
  {
    public override System.Collections.IList SnapLines
    {
      get
      {
        System.Collections.IList snapLines = base.SnapLines;
        // Extra baseline snap line 15 pixels from the top so the designer can align this 21-pixel
        // control with text in labels.
        snapLines.Add(new SnapLine(SnapLineType.Baseline, 15));
        return snapLines;
      }
    }
  }
  #endregion


}
