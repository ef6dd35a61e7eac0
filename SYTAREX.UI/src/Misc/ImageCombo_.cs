/*
 * Owner-drawn combo box. Each entry is drawn as an optional image followed by text. ImageComboItem
 * carries the text, and either its own Bitmap or an index into the combo's ImageList. It also
 * holds an optional bold mark, a colour and a tag. Other item types are drawn from ToString with
 * the same text offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc
{
    [ToolboxBitmap(@"P:\SYTAREX\Library\UI\Misc\ImageCombo\ImageCombo.toolbox.png")]
    public class ImageCombo : ComboBox
    {
        private ImageList imgs = new ImageList();

        public ImageCombo()
        {
            // OwnerDrawFixed makes the control raise OnDrawItem for every row and for the edit
            // area. Without it, the override below is never called.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageList ImageList
        {
            get
            {
                return imgs;
            }
            set
            {
                imgs = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Index -1 is the closed edit area. Its text is indented by the selected item's Bitmap
            // width, so a selected item with no Bitmap would fail on i.Image.Width. For any other
            // item the indent is the ImageList's image width.
            if (e.Index < 0)
            {
                if (SelectedItem != null && SelectedItem.GetType() == typeof(ImageComboItem))
                {
                    ImageComboItem i = (ImageComboItem)SelectedItem;
                    e.Graphics.DrawString(Text, e.Font, new System.Drawing.SolidBrush(e.ForeColor), e.Bounds.Left + i.Image.Width, e.Bounds.Top);
                }
                else
                    e.Graphics.DrawString(Text, e.Font, new System.Drawing.SolidBrush(e.ForeColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
            }
            else
            {
                // The check is on the exact type, so subclasses of ImageComboItem fall to the
                // plain ToString branch.
                if (Items[e.Index].GetType() == typeof(ImageComboItem))
                {
                    ImageComboItem i = (ImageComboItem)Items[e.Index];
                    // Transparent is the item's "no colour" value and means the control's default
                    // foreground is used.
                    System.Drawing.Color color = i.ForeColor != System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Transparent) ? i.ForeColor : e.ForeColor;
                    // Marked items get a new bold copy of the row font for this draw.
                    System.Drawing.Font font = i.Mark ? new System.Drawing.Font(e.Font, System.Drawing.FontStyle.Bold) : e.Font;

                    // use Image property
                    if (i.Image != null)
                    {
                        // An item's own Bitmap takes priority over ImageIndex. In all three
                        // branches the text starts at the ImageList's image width, whether or not
                        // an image was drawn.
                        e.Graphics.DrawImage(i.Image, e.Bounds.Left, e.Bounds.Top);
                        e.Graphics.DrawString(i.Text, font, new System.Drawing.SolidBrush(color),
                            e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
                    }
                    // use ImageIndex property
                    else if (i.ImageIndex != -1)
                    {
                        // ImageIndex -1 means no list image. Any other value is passed to
                        // ImageList.Draw as is.
                        ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, i.ImageIndex);
                        e.Graphics.DrawString(i.Text, font, new System.Drawing.SolidBrush(color),
                            e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
                    }
                    else
                        e.Graphics.DrawString(i.Text, font, new System.Drawing.SolidBrush(color),
                            e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
                }
                else
                    e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, new System.Drawing.SolidBrush(e.ForeColor), e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
            }
        }
    }


    /// <summary>
    /// Plain data holder for one ImageCombo row. Nothing here repaints the combo, so changes show
    /// at its next redraw.
    /// </summary>
    public class ImageComboItem
    {
        private System.Drawing.Bitmap img;
        /// <summary>
        /// Transparent is the default and tells OnDrawItem to use the combo's own foreground
        /// colour.
        /// </summary>
        private System.Drawing.Color forecolor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Transparent);
        /// <summary>
        /// -1 means the item takes no image from the combo's ImageList.
        /// </summary>
        private int imageindex = -1;
        private bool mark;
        private object tag;
        private string text;

        public ImageComboItem()
        {
        }

        public ImageComboItem(string Text)
        {
            text = Text;
        }

        public ImageComboItem(string Text, int ImageIndex)
        {
            text = Text;
            imageindex = ImageIndex;
        }

        public ImageComboItem(string Text, System.Drawing.Bitmap Image)
        {
            text = Text;
            img = Image;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark)
        {
            text = Text;
            imageindex = ImageIndex;
            mark = Mark;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, System.Drawing.Color ForeColor)
        {
            text = Text;
            imageindex = ImageIndex;
            mark = Mark;
            forecolor = ForeColor;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, System.Drawing.Color ForeColor, object Tag)
        {
            text = Text;
            imageindex = ImageIndex;
            mark = Mark;
            forecolor = ForeColor;
            tag = Tag;
        }

        public System.Drawing.Color ForeColor
        {
            get
            {
                return forecolor;
            }
            set
            {
                forecolor = value;
            }
        }

        public int ImageIndex
        {
            get
            {
                return imageindex;
            }
            set
            {
                imageindex = value;
            }
        }

        public System.Drawing.Bitmap Image
        {
            get
            {
                return img;
            }
            set
            {
                img = value;
            }
        }

        public bool Mark
        {
            get
            {
                return mark;
            }
            set
            {
                mark = value;
            }
        }

        public object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// The combo's Text and non-owner-drawn uses show this value, which is null when no text
        /// was given.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }

}
