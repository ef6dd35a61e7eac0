/*
 * Holds one gallery row: a key, a bold caption, a wrapped regular description, an optional padded
 * image, a tag and an optional click action. Client stores the row's position and size. Its height
 * is recomputed by SetHeight whenever Image, ImagePad or Width is set; the Caption and Desciption
 * setters don't recompute it, so a text change reaches the height only when one of those three is
 * set again. Paint draws the row at Client shifted vertically by a caller-supplied offset,
 * choosing a hover, pressed, selected or plain background. Dispose disposes the image, so the item
 * owns whatever Image it is given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Plastic.Renderer;


namespace SYTAREX.UI.Plastic.Gallery
{
  public class GalleryItem: IDisposable
  {
    #region Data
    private object _tag;

    /// <summary>
    /// Click action passed in at construction; GalleryList invokes it in place of raising its
    /// ItemClicked event.
    /// </summary>
    internal EventHandler OnClick=null;
    
    private string _strKey = "";
    
    private Image _imgImage;
    
    private string _strCaption = "";
    
    private string _strDesciption = "";
    
    /// <summary>
    /// Space in pixels kept around the image: the width on both the left and right, the height both
    /// above and below.
    /// </summary>
    private Size _sizeImagePad = new Size(0, 0);

    /// <summary>
    /// Inactive items can still get the selected fill, but never the hover or pressed gradient.
    /// </summary>
    private bool _blnActive = true;

    /// <summary>
    /// Layout box: X and Y are positions within the whole list, Width is the row width and Height
    /// is derived by SetHeight; it starts at 32 x 32.
    /// </summary>
    internal Rectangle Client = new Rectangle(0, 0, 32, 32);

    private Color _BackColor=Color.White;
    #endregion

    #region Generated

    public GalleryItem()
    {
    }

    public GalleryItem(string Key, string Caption, string Descrtiption, Image Image=null, bool Active = true, 
      object Tag=null, EventHandler OnClick = null)
    {
      _strKey = Key;
      _strCaption = Caption;
      _strDesciption = Descrtiption;
      // Assigned through the property after the texts, so the SetHeight it triggers measures the
      // real caption and description at the default 32-pixel width.
      this.Image = Image;
      _BackColor = BackColor;
      _blnActive = Active;
      _tag = Tag;
      this.OnClick = OnClick;
    }
    #endregion

    #region Properties

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the tag. </summary>
    /// <value> The tag. </value>
    ///-------------------------------------------------------------------------------------------------

    public object Tag
    {
      get => _tag;
      set => _tag = value;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the image. </summary>
    /// <value> The image. </value>
    ///-------------------------------------------------------------------------------------------------

    public Image Image
    {
      get => _imgImage;
      set
      {
        _imgImage = value;
        // Recomputes Client.Height, since the image sets both the height of the image band and the
        // width left for the description to wrap in.
        SetHeight();
      }
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the caption. </summary>
    /// <value> The caption. </value>
    ///-------------------------------------------------------------------------------------------------

    public string Caption
    {
      get => _strCaption;
      set => _strCaption = value;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the desciption. </summary>
    /// <value> The desciption. </value>
    ///-------------------------------------------------------------------------------------------------

    public string Desciption
    {
      get => _strDesciption;
      set => _strDesciption = value;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the image pad. </summary>
    /// <value> The image pad. </value>
    ///-------------------------------------------------------------------------------------------------

    public Size ImagePad
    {
      get => _sizeImagePad;
      set
      {
        _sizeImagePad = value;
        SetHeight();
      }
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the key. </summary>
    /// <value> The key. </value>
    ///-------------------------------------------------------------------------------------------------

    public string Key
    {
      get => _strKey;
      set => _strKey = value;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the width. </summary>
    /// <value> The width. </value>
    ///-------------------------------------------------------------------------------------------------

    public int Width
    {
      get => Client.Width;
      set
      {
        // Width is stored before SetHeight so the text is measured against the new width.
        Client.Width = value;
        SetHeight();
      }
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Gets or sets the color of the back. </summary>
    /// <value> The color of the back. </value>
    ///-------------------------------------------------------------------------------------------------

    public Color BackColor
    {
      get => _BackColor;
      set => _BackColor = value;
    }


    #endregion

    #region Methods

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Sets the height. </summary>
    ///-------------------------------------------------------------------------------------------------

    internal void SetHeight()
    {
      // The height is the larger of the text block and the padded image. Example: a 32-pixel-tall
      // image with pad height 3 gives 38; a caption 13 high plus a description 26 high gives 13 +
      // 26 + 6 = 45, so the row is 45.
      int contentHeight = 0;
      int imgHeight = 0;
      if (_imgImage != null) imgHeight = _imgImage.Height + _sizeImagePad.Height * 2;
      using (Font regular = new Font("Tahoma", 8f))
      {
        using (Font bold = new Font(regular, FontStyle.Bold))
        {
          // A throwaway Label supplies a Graphics for MeasureString; both are disposed once
          // measuring is done.
          Label l = new Label();
          Graphics g = l.CreateGraphics();
          // The caption is measured in bold at the full row width, wrapping onto more lines if it
          // is longer.
          SizeF title = g.MeasureString(_strCaption, bold, Client.Width);
          SizeF body;
          // The description wraps in the width Paint draws it in: the width left after the image
          // and both pads, less the 4-pixel right margin.
          if (_imgImage != null)
            body = g.MeasureString(_strDesciption, regular, Client.Width - _sizeImagePad.Width * 2 - _imgImage.Width - 4);
          else
            body = g.MeasureString(_strDesciption, regular, Client.Width - 4);

          contentHeight = (int)(title.Height + body.Height)+6;
          g.Dispose();
          l.Dispose();
        }
      }
      Client.Height = (contentHeight > imgHeight) ? contentHeight : imgHeight;
    }

    ///-------------------------------------------------------------------------------------------------
    /// <summary> Paints.</summary>
    ///-------------------------------------------------------------------------------------------------

    public void Paint(PaintEventArgs e, bool MouseOver, bool MouseDown, Color BackColor,
      Color SeperatorColor, bool Selected, bool ShowSelectionHilight, int OffsetY)
    {

      // OffsetY is applied only when drawing, so Client stays in list coordinates while the row
      // moves with scrolling.
      Rectangle TargetRect = new Rectangle(
        0,Client.Y+OffsetY, 
        Client.Width, Client.Height);

      Brush br = Brushes.Black;

      // Hover highlighting takes precedence over the selected fill; it needs an active item with
      // highlighting enabled, and MouseDown switches it to the pressed colors.
      if (MouseOver && _blnActive && ShowSelectionHilight)
      {
        if (MouseDown)
          PlasticGradientRenderer.DrawGradientRectangle(e.Graphics, TargetRect,
            PlasticGradientRenderer.ColorsPressed, ButtonBorders.Full);
        else
          PlasticGradientRenderer.DrawGradientRectangle(e.Graphics, TargetRect,
            PlasticGradientRenderer.ColorsSelected, ButtonBorders.Full);
      }
      else
      {
        // Selected rows get a royal blue fill with white text; other rows take the background
        // color passed in, which the list may alternate per row.
        if (Selected)
        {

          e.Graphics.FillRectangle(System.Drawing.Brushes.RoyalBlue, TargetRect);
          br = Brushes.White;
        }
        else
        {
          e.Graphics.FillRectangle(new SolidBrush(BackColor), TargetRect);
        }
      }
      int imgWidth = 0;
      if (_imgImage != null)
      {
        e.Graphics.DrawImage(_imgImage, TargetRect.X + _sizeImagePad.Width, TargetRect.Y + _sizeImagePad.Height);
        // imgWidth becomes the indent of all text: the image width plus padding on both sides, or
        // 0 without an image.
        imgWidth = _imgImage.Width + _sizeImagePad.Width*2;
      }
      using (Font regular = new Font("Tahoma", 8f))
      {
        using (Font bold = new Font(regular, FontStyle.Bold))
        {
          SizeF title = e.Graphics.MeasureString(_strCaption, bold, TargetRect.Width);
          // An empty caption skips all text, so a description is drawn only when a caption exists.
          if (_strCaption.Length>0)
          {
            e.Graphics.DrawString(_strCaption, bold, br, TargetRect.X + imgWidth, TargetRect.Y + 2);
            if (_strDesciption.Length>0)
            {
              // The description starts below the caption's measured height and stops 4 pixels
              // short of the right edge.
              Rectangle r = new Rectangle(TargetRect.X + imgWidth, TargetRect.Y + 2, TargetRect.Width - imgWidth - 4, TargetRect.Height - 4);
              r.Y += (int)title.Height;
              r.Height -= (int)title.Height;
              e.Graphics.DrawString(_strDesciption, regular, br, r);
            }

          }
        }
      }

      // Color.Empty means no separator; otherwise a one-pixel line is drawn along the row's last
      // pixel row.
      if (SeperatorColor!=Color.Empty)
      {
        e.Graphics.DrawLine(new Pen(SeperatorColor),TargetRect.X,TargetRect.Bottom-1,TargetRect.Right,TargetRect.Bottom-1);
      }

    }
    #endregion

    #region IDisposable

    /// <summary>
    /// Disposes the image given to the item, so one Image shouldn't be shared by items that are
    /// disposed separately.
    /// </summary>
    public void Dispose()
    {
      if (_imgImage != null)
      {
        _imgImage.Dispose();
      }
    }
    #endregion
  }
}
