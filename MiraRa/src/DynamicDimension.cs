using System.Drawing;
using System.Drawing.Drawing2D;
using SYTAREX.UI.Style;
using SYTAREX.Services;

namespace MiraRa
{
    public class DynamicDimension
    {
        public esgPoint Start = esgPoint.EmptyPoint;
        public esgPoint End = esgPoint.EmptyPoint;
        public DymanicDimensionPointProjections StartProjection;
        public DymanicDimensionPointProjections EndProjection;


        /// <summary>
        /// Only ends set to OrginalLocation are copied before drawing.
        /// </summary>
        public virtual void Draw(MiraRa.RenderSurface Surface, Graphics dc)
        {
            if(StartProjection == DymanicDimensionPointProjections.OrginalLocation)
            {
                _dimLinear.Start = Start;
            }
            if (EndProjection == DymanicDimensionPointProjections.OrginalLocation)
            {
                _dimLinear.End = End;
            }

            _dimLinear.Draw(Surface, dc);

        }

        /// <summary>
        /// Held per instance. An end that is not copied in Draw keeps
        /// whatever this instance last left there.
        /// </summary>
        public esgDimension _dimLinear = new esgDimension();


    }

}
