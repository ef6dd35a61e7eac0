/*
 * A WinForms control that lays out string options side by side as boxes and lets the user pick one
 * by clicking. LayoutItems measures each caption in bold and gives each item a rectangle. OnPaint
 * draws from those rectangles, and the mouse handlers record the cursor point that both painting
 * and click hit-testing use. The selected item can be placed first, or the other options can be
 * shown only while the mouse is over the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYTAREX.UI.Graphite
{
  ///<summary>Control that shows a row of option items, each a slide button type.</summary>
  ///<remarks>Only a single option may be selected at any time, that item is rendered
  ///differently when active than the other options. The control will note mouse open
  ///the other options with a hilight color.</remarks>
  public class RowList : Control
  {
    List<RowListItem> _items = new List<RowListItem> ();
    /// <summary>
    /// PointF.Empty means the mouse is not over the control; OnPaint and OnMouseClick both test for
    /// it.
    /// </summary>
    PointF _ptMouse = PointF.Empty;
    /// <summary>
    /// Null means no selection; otherwise it refers to an element of _items.
    /// </summary>
    RowListItem _selectedItem;
    Color _colorNormal = Color.AliceBlue;
    Color _colorHilight = Color.FromArgb (255, 220, 80);
    Color _colorSelected = Color.FromArgb (255, 185, 40);
    bool _showSelectedFirst = true;
    bool _hideInactiveOptions = false;
    bool _allowEmptySelection = false;
    public RowList ()
    {
      SetStyle (ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
        ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
      InitializeComponent ();
    }

    public Color ColorNormal
    {
      get { return _colorNormal; }
      set { _colorNormal = value; }
    }
    public Color ColorHilight
    {
      get { return _colorHilight; }
      set { _colorHilight = value; }
    }
    public Color ColorSelected
    {
      get { return _colorSelected; }
      set { _colorSelected = value; }
    }

    public void AddItem (string Caption)
    {
      // The key and caption are the same string. AddItem does not call LayoutItems, so a new item
      // keeps an empty region, and is neither sized nor clickable, until LayoutItems runs.
      _items.Add (new RowListItem (Caption, Caption));
    }
    public void AddItem (string Key, string Caption)
    {
      _items.Add (new RowListItem (Caption, Key));
    }

    public string SelectedItem
    {
      // An empty string is returned when nothing is selected.
      get { if (_selectedItem == null) return ""; else return _selectedItem.Key; }
      set
      {
        // An unknown key leaves nothing selected, and with duplicate keys the first match wins.
        // Setting this does not raise Changed.
        _selectedItem = null;
        foreach (RowListItem item in _items)
        {
          if (item.Key == value)
          {
            _selectedItem = item;
            break;
          }
        }
        LayoutItems ();
      }
    }

    public bool ShowSelectedFirst
    {
      get { return _showSelectedFirst; }
      set { _showSelectedFirst = value; LayoutItems (); }
    }

    public bool HideInactiveOptions
    {
      get { return _hideInactiveOptions; }
      set { _hideInactiveOptions = value; LayoutItems (); }
    }

    public bool AllowEmptySelection
    {
      get { return _allowEmptySelection; }
      set { _allowEmptySelection = value; }
    }

    public event SimpleEventHandler Changed;

    /// <summary>
    /// Put the option items in a layout row
    /// </summary>
    public void LayoutItems ()
    {
      int x = 0;
      // This Graphics is used only to measure caption widths.
      Graphics G = Graphics.FromHwnd (this.Handle);
      using (Font F = new Font (this.Font, FontStyle.Bold))
      {
        // The selected item takes the first slot. For example, a 50-pixel caption gets a region
        // from 0 to 58, and the next item starts at x = 64.
        if (_selectedItem != null && (_showSelectedFirst || _hideInactiveOptions))
        {
          _selectedItem.region = new RectangleF (0, 0, G.MeasureString (_selectedItem.Caption, F).Width + 8, this.Height);
          x += (int) _selectedItem.region.Width + 6;
        }

        foreach (RowListItem item in _items)
        {
          // The selected item already has its slot at the front, so it is skipped here.
          if ((_showSelectedFirst || _hideInactiveOptions) && _selectedItem == item)
            continue;
          item.region = new RectangleF (x, 0, G.MeasureString (item.Caption, F).Width + 8, this.Height);
          x += (int) item.region.Width + 6;
        }
      }
      Invalidate ();
    }

    protected override void OnPaint (PaintEventArgs e)
    {
      base.OnPaint (e);
      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      using (Font F = new Font (Font, FontStyle.Bold))
      {
        using (StringFormat ST = new StringFormat ())
        {
          ST.LineAlignment = StringAlignment.Center;
          // When inactive options are hidden and the mouse is away, only the selected caption is
          // drawn across the whole client area, with a border. Nothing is drawn if there is no
          // selection.
          if (_hideInactiveOptions && _ptMouse.IsEmpty)
          {
            if (_selectedItem != null)
            {
              e.Graphics.DrawString (_selectedItem.Caption, F, Brushes.Black, this.ClientRectangle, ST);
              Rectangle rc = this.ClientRectangle;
              // Shrinking by one keeps the right and bottom edges of the outline inside the client
              // area.
              rc.Width--;
              rc.Height--;
              e.Graphics.DrawRectangle (Pens.DimGray, rc);
            }
            return;
          }
          ST.Alignment = StringAlignment.Center;
          foreach (RowListItem item in _items)
          {
            // Only the selected item is drawn in bold; hovered and normal items use the control's
            // regular font.
            if (item == _selectedItem)
            {
              e.Graphics.DrawBox (item.region, _colorSelected, Color.DarkOrange, 4, 1);
              e.Graphics.DrawString (item.Caption, F, Brushes.Black, item.region, ST);
            }
            else if (!_ptMouse.IsEmpty && item.region.Contains (_ptMouse))
            {
              e.Graphics.DrawBox (item.region, _colorHilight, Color.DarkOrange, 4, 1);
              e.Graphics.DrawString (item.Caption, this.Font, Brushes.Black, item.region, ST);
            }
            else
            {
              e.Graphics.DrawBox (item.region, _colorNormal, Color.LightGray, 4, 1);
              e.Graphics.DrawString (item.Caption, this.Font, Brushes.Black, item.region, ST);
            }
          }
        }
      }
    }

    protected override void OnMouseMove (MouseEventArgs e)
    {
      base.OnMouseMove (e);
      // Repainting on every move lets the hover highlight follow the cursor.
      _ptMouse = e.Location;
      Invalidate ();
    }

    protected override void OnMouseLeave (EventArgs e)
    {
      base.OnMouseLeave (e);
      _ptMouse = PointF.Empty;
      Invalidate ();
    }

    protected override void OnMouseClick (MouseEventArgs e)
    {
      base.OnMouseClick (e);
      RowListItem previous = _selectedItem;
      // With empty selection allowed, a click that hits no item clears the selection; otherwise
      // the previous item stays selected.
      if (_allowEmptySelection) _selectedItem = null;
      if (!_ptMouse.IsEmpty)
      {
        foreach (RowListItem item in _items)
        {
          if (item.region.Contains (_ptMouse))
          {
            _selectedItem = item;
            // Changed fires on every hit, even when the clicked item was already selected.
            if (Changed != null) Changed (this);
            break;
          }
        }
      }
      // This covers a click that cleared a selection: with A selected and empty selection allowed,
      // a click in a gap sets null and raises Changed once.
      if (_selectedItem == null && previous != null && Changed != null) Changed (this);
      LayoutItems ();
    }

    public void Clear ()
    {
      // Clearing does not raise Changed.
      _selectedItem = null;
      _items.Clear ();
      Invalidate ();
    }

    /// <summary>
    /// Keys are yielded in insertion order. The result is an enumerator rather than an enumerable,
    /// so callers step it with MoveNext.
    /// </summary>
    public IEnumerator<string> GetKeyItems ()
    {
      foreach (RowListItem item in _items)
      {
        yield return item.Key;
      }
    }

    protected override void Dispose (bool disposing)
    {
      base.Dispose (disposing);
    }

    private void InitializeComponent ()
    {
    }
  }

  /// <summary>
  /// Holds an option's key and caption, plus the rectangle that LayoutItems writes and that
  /// painting and hit-testing read.
  /// </summary>
  class RowListItem
  {
    internal RectangleF region;
    internal string Key = "";
    internal string Caption = "";

    public RowListItem (string caption, string key)
    {
      this.Caption = caption;
      this.Key = key;
    }
  }
}
