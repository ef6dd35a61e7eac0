/*
 * A Label that keeps its caption in its own field and sets its height to fit that text wrapped at
 * the current client width. It re-measures whenever Text is assigned or the control is resized.
 * Painting runs the base Label painting first, then draws the caption anti-aliased across the
 * client rectangle.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace SYTAREX.UI.Misc {
  class WrapLabel : Label {
    private string _Text = "Caption";

    public WrapLabel()
      : base() {
      SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

    }

    /// <summary>
    /// The string that will be displayed as the caption on the item
    /// </summary>
    [Description("The caption that will appear on the tool button."), Category("Appearance"), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
    public override string Text {
      get {
        return _Text;
      }
      set {
        _Text = value;
        AutoSize();
        Invalidate();

      }
    }

    /// <summary>
    /// Measures the caption wrapped to ClientRectangle.Width and truncates the measured height, so
    /// 31.7 becomes 31; the width is left unchanged.
    /// </summary>
    private void AutoSize() {
      using (Graphics g = this.CreateGraphics()) {
        using (StringFormat sf = new StringFormat()) {
          sf.Trimming = StringTrimming.Word;
          SizeF sizeText = g.MeasureString(_Text, this.Font, this.ClientRectangle.Width);
          this.Height = (int)sizeText.Height;
        }
      }
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      Graphics g = e.Graphics;
      g.SmoothingMode = SmoothingMode.AntiAlias;
      // The caption wraps within the client rectangle using the current ForeColor and Font.
      g.DrawString(_Text, Font, new SolidBrush(ForeColor), (RectangleF)this.ClientRectangle);

    }


    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      AutoSize();

    }



  }
}
