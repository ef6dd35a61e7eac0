/*
 * Carries one mouse event to a tool in several coordinate forms: raw pixel X and Y, the world
 * point, the snapped world point and, optionally, the view point, plus button, click count and
 * wheel delta.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MiraRa
{
    //Mouse information passed to the tools, in view, world and snapped coordinates.
    public class ToolEventArgs
    {
        public MouseButtons Button;
        public int Clicks;
        public int Delta;
        public esgPoint Snap;
        public esgPoint World;
        public int X;
        public int Y;
        /// <summary>
        /// Neither constructor sets ModifierKeys, so it stays Keys.None unless the caller assigns
        /// it afterwards.
        /// </summary>
        public Keys ModifierKeys;
        public PointF View = PointF.Empty;

        public ToolEventArgs(MouseButtons button, int clicks, int x, int y, int delta, esgPoint World, esgPoint Snap)
        {
            Button = button;
            Clicks = clicks;
            X = x;
            Y = y;
            Delta = delta;
            this.World = World;
            this.Snap = Snap;
        }

        /// <summary>
        /// Same as the first constructor but also records the view point, turned into a PointF
        /// through an explicit cast from esgPoint.
        /// </summary>
        public ToolEventArgs(MouseButtons button, int clicks, int x, int y, int delta, esgPoint World, esgPoint Snap, esgPoint View)
        {
            Button = button;
            Clicks = clicks;
            X = x;
            Y = y;
            Delta = delta;
            this.World = World;
            this.Snap = Snap;
            this.View = (PointF)View;
        }
    }
}
