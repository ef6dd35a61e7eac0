/*
 * A tool-strip drop-down button that shows the current color as a swatch next to an optional glyph
 * and edits it through a palette hosted in a Popup. Opening the drop-down copies the color into
 * the palette and sizes it. The palette then calls back through IColorPicker: ColorPreview sets
 * the color being tried, ColorChanged commits the preview, ColorReset reverts to the committed
 * color, and AlphaChanged applies a new alpha to it. When the popup closes, the color is set back
 * to the last committed value, the button image is rebuilt and Changed is raised.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYTAREX.UI.Properties;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Style;
using static SYTAREX.UI.Style.StyleColor;

namespace SYTAREX.UI.Plastic.Renderer
{
  public class ToolStripColorPicker:ToolStripDropDownButton, IColorPicker
  {
    private bool _blnShowNone = false;
    /// <summary>
    /// Gets or sets the none flag.
    /// </summary>
    /// <value>The none flag.</value>
    public bool ShowNone
    {
      get { return _blnShowNone; }
      set { _blnShowNone = value; }
    }

    private bool _blnShowAlpha=false;
    /// <summary>
    /// Gets or sets the alpha flag.
    /// </summary>
    /// <value>The alpha flag.</value>
    public bool ShowAlpha
    {
      get { return _blnShowAlpha; }
      set 
      {
        _blnShowAlpha = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Color.Empty is drawn as a crossed box, meaning no color.
    /// </summary>
    private Color _Color=Color.BlueViolet;
    /// <summary>
    /// Gets or sets the color.
    /// </summary>
    /// <value>The color.</value>
    public Color Color
    {
      get => _Color;
      set 
      { 
        _Color = value;
        ConstructImage();
      }
    }

    /// <summary>
    /// With a glyph the button image is 32 x 16, with the glyph on the left and the swatch on the
    /// right; with a null glyph it is 16 x 16.
    /// </summary>
    private Bitmap _bmpGlyph = Resources.SMStyleColor;
    /// <summary>
    /// Gets or sets the glyph.
    /// </summary>
    /// <value>The glyph.</value>
    public Bitmap Glyph
    {
      get { return _bmpGlyph; }
      set 
      { 
        _bmpGlyph = value;
        ConstructImage();
      }
    }

    private sytarexColorPickerPalette _Palette;
    private Popup _popup;
    private ColorPreviewStyles _PreviewStyle;
    /// <summary>
    /// Gets or sets the color preview style.
    /// </summary>
    /// <value>The color preview style.</value>
    public ColorPreviewStyles PreviewStyle
    {
      get => _PreviewStyle;
      set
      {
        _PreviewStyle = value;
        Invalidate();
      }
    
    }
    /// <summary>
    /// Last committed color; popup_Closed restores it, so a previewed color that was never
    /// committed is dropped.
    /// </summary>
    private Color _OldColor;
    
    /// <summary>
    /// Occurs when [changed].
    /// </summary>
    public event SimpleEventHandler Changed;

    public ToolStripColorPicker() => Init();
    public ToolStripColorPicker(SimpleEventHandler ChangedDelegate)
    {
      Init();
      Changed += ChangedDelegate;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && _Palette !=null)
      {
        // The palette's back-reference is cleared before the palette is disposed.
        _Palette._Parent = null;
        _Palette.Dispose();
      }
      if (disposing && _popup != null) _popup.Dispose();
      base.Dispose(disposing);
    }

    private void Init()
    {
      DisplayStyle = ToolStripItemDisplayStyle.Image;
      _Palette = new sytarexColorPickerPalette(this);
      _popup = new Popup(_Palette);
      _popup.Closed += popup_Closed;
      DropDown = _popup;
      ConstructImage();
    }

    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.ToolStripItem.DropDownShow" /> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
    protected override void OnDropDownShow(EventArgs e)
    {
      // The alpha control holds transparency rather than opacity, as 255 minus A: opaque colors
      // show 0, and Color.Empty also shows 0.
      if (_Color == Color.Empty) _Palette.Alpha.Value = 0; else _Palette.Alpha.Value = 255 - _Color.A;
      _OldColor = _Color;
      _Palette.PreviewColor = _Color;
      _Palette.ShowAlpha = _blnShowAlpha;
      _Palette.ShowNone = _blnShowNone;
      // Palette height is 103, plus 15 for the alpha row and 13 for the None option; with both
      // shown it is 131. Setting MinimumSize and MaximumSize to the same size pins that height.
      int h = 103;
      if (_blnShowAlpha) h += 15;
      if (_blnShowNone) h += 13;
      _Palette.Size = _Palette.MinimumSize = _Palette.MaximumSize = new Size(_Palette.Width,h);
      _Palette.Size = _Palette.Size;
      // The popup is resized after the palette so it fits the new height before the base class
      // shows it.
      _popup.ResizeContents();
      base.OnDropDownShow(e);
    }

    /// <summary>
    /// Constructs the image.
    /// </summary>
    private void ConstructImage()
    {
      Bitmap bmp;
      if (_bmpGlyph==null)
        bmp = new Bitmap(16, 16);
      else 
        bmp = new Bitmap(32, 16);

      using (Graphics g = Graphics.FromImage(bmp))
      {
        // For a 32 x 16 bitmap whose bounds start at the origin, the swatch is (13, 3, 17, 10).
        Rectangle bounds = bmp.GetRectBounds();
        Rectangle rect = new Rectangle(bounds.X+13, bounds.Y+3, bounds.Width-15, bounds.Height- 6);
        // Enabled is read only here, so the image reflects the state it had when last built; when
        // disabled, only the grayed glyph is drawn, with no swatch.
        if (Enabled)
        {

          if (_bmpGlyph != null) g.DrawImage(_bmpGlyph,0,3);
          if (_Color == Color.Empty)
          {       
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawLine(Pens.Black,rect.Left, rect.Top, rect.Right, rect.Bottom);
            g.DrawLine(Pens.Black, rect.Left, rect.Bottom, rect.Right, rect.Top);

          }
          else
          {
            using (SolidBrush sb = new SolidBrush(Color.FromArgb(255, _Color)))
            {
              // With alpha shown, a checker pattern is overlaid by the translucent color, then the
              // left half is repainted opaque, so both versions appear side by side.
              if (_blnShowAlpha)
              {
                using (TextureBrush b = new TextureBrush(Resources.TransPat))
                {
                  g.FillRectangle(b,rect);
                  Rectangle rect1 = rect;
                  rect1.Width /= 2;
                  g.FillRectangle(new SolidBrush(_Color),rect);
                  g.FillRectangle(sb,rect1);
                }
              }
              else
              {
                g.FillRectangle(sb,rect);
              }

            }
          }

          g.DrawRectangle(Pens.SlateGray,rect);
        }
        else
        {
          if (_bmpGlyph != null) ControlPaint.DrawImageDisabled(g, _bmpGlyph,0,3, Color.Gray);
        }

      }
      Image = bmp;
    }

    private void popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
      // Closing always reverts to the committed color and raises Changed, even when nothing
      // changed.
      _Color = _OldColor;
      ConstructImage();
      if (Changed != null) Changed(this);
    }

    #region IColorPicker

    public void ColorChanged()
    {
      _OldColor = _Palette.PreviewColor;
    }

    public void ColorReset()
    {
      _Color = _OldColor;
      ConstructImage();
    }

    public void ColorPreview()
    {
      // The image isn't rebuilt here, so a preview only updates _Color.
      _Color = _Palette.PreviewColor;
    }

    public void AlphaChanged()
    {
      byte a = _Palette.PreviewColor.A;
      // The alpha comes from the preview but the RGB from the committed color, and both fields
      // take the result.
      _Color = _OldColor = Color.FromArgb(a,_OldColor);
      ConstructImage();
    }

    #endregion

  }
}
