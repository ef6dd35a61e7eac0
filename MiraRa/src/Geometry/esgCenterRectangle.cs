using System.Drawing;
using MiraRa.Properties;

namespace MiraRa
{
    /// <summary>
    /// A rectangle drawn from its centre: the dragged corner is mirrored about Center.
    /// </summary>
    public class esgCenterRectangle : esgRectangle
    {
        public esgCenterRectangle() : base()
        {
        }

        public override string GeometryTypeName { get { return "CenterRectangle"; } }

        public override esgGraphic Clone()
        {
            esgCenterRectangle clone = new esgCenterRectangle();
            clone.Copy(this);
            return clone;
        }

        // Sets one corner; the opposite corner goes to the mirror point about Center.
        public esgPoint DrawHandlePoint
        {
            set
            {
                esgPoint c = Center;
                Start = new esgPoint(2 * c.X - value.X, 2 * c.Y - value.Y);
                End = new esgPoint(value.X, value.Y);
                SetUpABC();
                Invalidate();
            }
        }
    }
}
