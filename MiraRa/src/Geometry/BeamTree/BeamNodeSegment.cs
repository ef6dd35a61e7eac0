/*
 * Defines the abstract contract for one segment of a beam tree. Subclasses supply the segment's
 * geometry (straight-line test, polyline, angles, velocities and points at both ends, and whether
 * it has an end) and its travel time, either in full or up to a distance inside the segment.
 */
namespace MiraRa.Geometry.BeamTree
{
    /// <summary>
    /// 螽损粽点代表了一段宽度相同，速度相同的波。它所代表的几何有：
    /// 发生偏离前，原始边界的部分；发生偏离点的延长线；两点之间
    /// 的某段LineString；原始边界中会发生偏离的部分（捐活）。
    /// </summary>
    internal abstract class BeamNodeSegment
    {
        #region Properties & Fields
        private esgGraphic _geometry;
        private BeamNode _startNode;
        #endregion

        #region 几何特性
        public abstract bool IsStraightLine();
        public abstract esgPolyline GetPolyline();
        public abstract double StartAngle { get; }
        public abstract double StartVelocity { get; }
        public abstract esgPoint StartPoint { get; }
        public abstract double EndAngle { get; }
        public abstract double EndVelocity { get; }
        public abstract esgPoint EndPoint { get;  }
        public abstract bool HasEnd { get; }
        #endregion

        #region 物理特性
        /// <summary>
        /// The wave mode is not stored per segment; it is read from the start node, so segments
        /// sharing a start node report the same mode.
        /// </summary>
        public SoundModes WaveMode {
            get { return _startNode.SoundMode; }
        }
        public abstract double TravelTime();
        public abstract double TravelTimeTo(double distanceInSegment, object distanceFunc);
        #endregion
    }
}
