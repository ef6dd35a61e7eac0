/*
 * A vertical slider built on MiniTracker. It keeps a 20x11 thumb centred horizontally and turns
 * the vertical mouse position into a percentage through the base class. It then places the thumb
 * from that percentage. Painting uses the themed "Trackbar" parts when theme data opens, and
 * otherwise draws a sunken 3D groove with a plain button.
 */
using System;
using SYTAREX.UI.OS;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc {
  public class VMiniTracker : MiniTracker {

    public VMiniTracker() {
      _tracker.Bounds.Size = new System.Drawing.Size(20, 11);
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
      base.OnPaint(e);
      IntPtr hTheme = Win32.OpenThemeData2(this.Handle, "Trackbar");
      if (hTheme != IntPtr.Zero) {
        IntPtr hDC = e.Graphics.GetHdc();
        Win32.RECT r = new Win32.RECT(
          this.Width / 2 - 2,
          _tracker.Bounds.Height / 2,
          4,
          this.Height - _tracker.Bounds.Height
        );
        Win32.DrawThemeBackground2(hTheme, hDC, 1, 1, ref r); //background
        r = (Win32.RECT)_tracker.Bounds;
        Win32.DrawThemeBackground2(hTheme, hDC, 8, 1 + (int)_tracker.State, ref r); //thumb
        Win32.CloseThemeData2(hTheme);
        e.Graphics.ReleaseHdc(hDC);
      }
      else {
        ControlPaint.DrawBorder3D(e.Graphics, this.Width / 2 - 2, _tracker.Bounds.Height / 2, 4, this.Height - _tracker.Bounds.Height, Border3DStyle.SunkenOuter, Border3DSide.All);
        ControlPaint.DrawButton(e.Graphics, _tracker.Bounds, ButtonState.Normal);
      }
    }

    protected override void OnSizeChanged(EventArgs e) {
      _tracker.Bounds.X = (this.Width - _tracker.Bounds.Width) / 2;
      base.OnSizeChanged(e);
    }

    protected override bool SetValue(int x, int y) {
      // The travel is Height minus twice the thumb height, and it must be positive. Otherwise no
      // value is set and false is returned. With Height 100 and thumb 11 the travel is 78, and y =
      // 50 passes 50 - 5 + 1 = 46 to SetPercentage.
      if (this.Height <= _tracker.Bounds.Height * 2)
        return false;

      if (this.SetPercentage(y - _tracker.Bounds.Height / 2 + 1, this.Height - _tracker.Bounds.Height * 2)) {
        // ValueChanged is raised only when SetPercentage returns true.
        this.RaiseValueChanged();
      }
      return true;
    }

    protected override void UpdateTrackerPosition() {
      // This is the inverse of SetValue: the thumb's top sits half a thumb plus one below the
      // control top, offset by the percentage of the same 78-pixel travel.
      _tracker.Bounds.Y = _tracker.Bounds.Height / 2 + 1 + GetPercentage(this.Height - _tracker.Bounds.Height * 2);
    }
  }
}
