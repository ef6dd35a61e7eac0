/*
 * Shows the comma-joined texts of checked items in a fixed-height, skinned combo-like box, and
 * edits that text through a checkbox ListView hosted in a Popup. A click opens the popup below the
 * control, after first checking each list item whose text appears in Value. Each later check
 * change rebuilds Value from the checked items in list order and repaints. The ListView is built
 * once in the constructor and the Popup on the first open, and both are reused afterwards. The
 * hover and press flags only choose which row of the button skin OnPaint draws.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using Popup=SYTAREX.UI.Popups.Popup;
using SYTAREX.UI.Properties;

namespace SYTAREX.UI.Plastic.Gallery
{
  [Designer(typeof(GalleryComboDesigner))]
  public class DropDownListView : UserControl
  {
    #region Data

    /// <summary>
    /// When true a click never opens the drop-down, though a click on an already open drop-down
    /// still closes it.
    /// </summary>
    public bool ReadOnly;
    /// <summary>
    /// Height in pixels given to the list each time the drop-down opens; its width always follows
    /// the control's width.
    /// </summary>
    private int _dropDownHeight = 400;
    private bool _blnMouseDown;
    private bool _blnMouseOverButton;
    private Popup _dropDown;
    private ListView _listView;
    /// <summary>
    /// Starts empty, so nothing is checked on the first open unless a value is assigned first.
    /// </summary>
    private string _value = "";
    #endregion

    #region Generated

    public DropDownListView()
    {
      // UserPaint with double buffering lets OnPaint draw the whole face, and ResizeRedraw
      // repaints it when the width changes, since the stretched middle slice depends on Width.
      SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
      InitializeComponent();
      _listView = new ListView();
      _listView.View = View.List;
      // Checkboxes make the list multi-select: ItemChecked, not selection, drives Value.
      _listView.CheckBoxes = true;
      _listView.ItemChecked += ListItemChecked;
    }

    /// <summary>
    /// Runs for every check change, including ones made by ValueToList, so after any change Value
    /// lists the checked texts in list order.
    /// </summary>
    private void ListItemChecked(object sender, ItemCheckedEventArgs e)
    {
      ListToValue();
      Invalidate();
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      _listView.ItemChecked -= ListItemChecked;
    }

    /// <summary>
    /// Width may range from 21 to 2000 pixels but height is pinned at 21, the row height of the
    /// button skin that OnPaint slices.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.MaximumSize = new System.Drawing.Size(2000, 21);
      this.MinimumSize = new System.Drawing.Size(21, 21);
      this.Name = "DropDownListView";
      this.Size = new System.Drawing.Size(392, 21);
      this.ResumeLayout(false);

    }

    #endregion

    #region Properties

    // Maximum height of the drop down
    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the height of the drop down. </summary>
    ///  Maximum height of the drop down.
    ///  Drop down height.
    ///-------------------------------------------------------------------------------------------------

    public int DropDownHeight
    {
      get => _dropDownHeight;
      set => _dropDownHeight = value;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets the list. </summary>
    /// <value> The list. </value>
    ///-------------------------------------------------------------------------------------------------

    [Browsable(false)]
    public ListView List
    {
      get => _listView;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the value. </summary>
    /// <value> The value. </value>
    ///-------------------------------------------------------------------------------------------------

    public string Value
    {
      get => _value;
      set
      {
        _value = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Appends an unchecked item; it becomes checked only if Value contains exactly this text when
    /// the drop-down next opens.
    /// </summary>
    public void Add(string text)
    {
      List.Items.Add(text);
    }

    /// <summary>
    /// Example: items a, b, c with a and c checked give "a,c"; with none checked the result is the
    /// empty string. Assigning through Value also repaints.
    /// </summary>
    private void ListToValue()
    {
      var lst = new List<string>();
      foreach (ListViewItem li in _listView.Items)
      {
        if (li.Checked) lst.Add(li.Text);
      }

      Value = string.Join(",",lst);
    }

    /// <summary>
    /// Splits on commas and drops empty pieces, so "a,,b" checks a and b and an empty Value
    /// unchecks everything. Matching is exact and case-sensitive, and every item with a matched
    /// text is checked. The split list is taken before the loop, so ItemChecked handlers rewriting
    /// Value during it don't change which items get checked.
    /// </summary>
    private void ValueToList()
    {
      var lst = new List<string>(Value.Split(new [] { ','}, System.StringSplitOptions.RemoveEmptyEntries));
      foreach (ListViewItem li in _listView.Items)
      {
        li.Checked =  lst.Contains(li.Text);
      }
    }

    private void ShowDropDown()
    {
      // Sized on every open, so a resize of the control or a new DropDownHeight takes effect the
      // next time it opens.
      _listView.Size = new Size(Width, _dropDownHeight);
      if (_dropDown == null)
      {
        _dropDown = new Popup(_listView);
      }

      // Syncs checks from Value just before showing, so a Value set in code while closed is
      // reflected.
      ValueToList();
      // Offset (0, Height) puts the popup's top-left corner at the control's bottom-left corner.
      _dropDown.Show(this, 0, Height);
    }

    #endregion

    #region Events

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Raises the paint event. </summary>
    /// <param name="e"> Paint event information. </param>
    ///-------------------------------------------------------------------------------------------------

    protected override void OnPaint(PaintEventArgs e)
    {
      // Picks a 21-pixel row of the skin: 0 normal, 21 hovered, 42 hovered and pressed, 63
      // disabled; a press counts only while hovered.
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

      // Three slices: a 3-pixel left cap, the 15-pixel button taken from skin x 21 and drawn flush
      // right, and a 2-pixel strip from x 6 stretched over the Width-16 pixels between them.
      e.Graphics.DrawImage(Resources.ComboButtonBackground, 0, 0, new Rectangle(0, offset, 3, 21), GraphicsUnit.Pixel);
      e.Graphics.DrawImage(Resources.ComboButtonBackground, Width - 15, 0, new Rectangle(21, offset, 15, 21), GraphicsUnit.Pixel);
      e.Graphics.DrawImage(Resources.ComboButtonBackground, new Rectangle(3, 0, this.Width - 16, 21), new Rectangle(6, offset, 2, 21), GraphicsUnit.Pixel);
      Rectangle rect = ClientRectangle;
      // Example: at the default 392 x 21 the text box becomes (2, 2, 384, 17), keeping clear of
      // the borders; text too long for it ends in an ellipsis.
      rect.Inflate(-2, -2);
      rect.Width -= 4;
      using (StringFormat format = new StringFormat())
      {
        format.Trimming = StringTrimming.EllipsisCharacter;
        e.Graphics.DrawString(_value,
                              Font,
                              Brushes.Black,
                              rect,
                              format);
      }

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

    protected override void OnClick(System.EventArgs e)
    {

      // Acts as a toggle: a click while open closes the popup, otherwise it opens unless ReadOnly.
      // base.OnClick isn't called, so Click subscribers aren't notified.
      if (_dropDown != null && _dropDown.Visible)
      {
        _dropDown.Close();
      }
      else if (!ReadOnly)
      {
        ShowDropDown();
      }
    }



    #endregion
  }
}
