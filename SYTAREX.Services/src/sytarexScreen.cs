using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SYTAREX.Services
{
    public static class sytarexScreen
    {
        /// <summary>
        /// The first screen that is not the primary one, else the primary.
        /// </summary>
        public static Screen SecondaryScreen => Screen.AllScreens.FirstOrDefault(s => !s.Primary) ?? Screen.PrimaryScreen;

        public static int MinScreenHeight() => Screen.AllScreens.Min(s => s.Bounds.Height);

        public static Screen GetControlScreen(Control control) => Screen.FromControl(control);

        /// <summary>
        /// Moves and, if needed, shrinks a normal window so that it lies wholly in the working area of its nearest screen.
        /// </summary>
        public static void VerifyScreenBounds(Form form)
        {
            if (form.WindowState != FormWindowState.Normal) return;
            Rectangle area = Screen.FromRectangle(form.Bounds).WorkingArea;
            Rectangle bounds = form.Bounds;
            bounds.Width = Math.Min(bounds.Width, area.Width);
            bounds.Height = Math.Min(bounds.Height, area.Height);
            bounds.X = Math.Max(area.Left, Math.Min(bounds.X, area.Right - bounds.Width));
            bounds.Y = Math.Max(area.Top, Math.Min(bounds.Y, area.Bottom - bounds.Height));
            if (bounds != form.Bounds) form.Bounds = bounds;
        }
    }
}
