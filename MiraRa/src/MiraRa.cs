using System;
using System.Drawing.Drawing2D;
using System.Linq;

namespace MiraRa
{
    public enum esgTools
    {
        Arrow,
        Pan,
        LinkInspector,
        View,
        Selection,
        ZoomIn
    };

    /// <summary>
    /// Specifies which sides of a line feature will be added
    /// </summary>
    public enum LineExtensions
    {
        /// <summary>
        /// The values act as bits even without the Flags attribute: Both is 3, which is Start (1)
        /// OR End (2). A test such as (value &amp; Start) != 0 is therefore true for both Start and
        /// Both.
        /// </summary>
        Start = 1,
        End = 2,
        Both = 3,
        StartAndEnd = Both, InfinitePositive = End, ExtendByDistance = Both
    }

    /// <summary>
    /// Side of line to draw sidewalk and such on
    /// </summary>
    public enum LineSides
    {
        Right,
        Left
    }

    /// <summary>
    /// Orientation for horizontal or vertical sliders
    /// </summary>
    public enum Orientations
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Style of line notches
    /// </summary>
    public enum NotchTypes
    {
        Flat,
        V,
        Straight = Flat
    }

    /// <summary>
    /// Specified when to trim the start/end of a line based
    /// on the heading of the mouse
    /// </summary>
    public enum TrimModes
    {
        TrimStart,
        TrimEnd,
        TrimShortest
    }

    /// <summary>
    /// ScaleBar Units
    /// </summary>
    public enum ScaleUnits
    {
        Metric,
        Imperial,
        mm = Metric, Millimetres = Metric, Inch = Imperial, Inches = Imperial,
        Pixels
    }

    /// <summary>
    /// Specifies whether attached data will be stored in Absolute (world-locked) Length dimensions or Relative (screen-locked)
    /// Length dimensions
    /// </summary>
    public enum TextScaleModes
    {
        World,
        Screen,
        // text grows and shrinks with the view, as world text does
        Zoom = World
    }

    /// <summary>
    /// Specifies if a drawn point is a vertex or control point for an arc
    /// </summary>
    public enum PointTypes
    {
        Vertex,
        Arc,
        Normal = Vertex, Line = Vertex, General = Vertex, CartesianStandard = Vertex, Entry = Vertex, UserInput = Vertex, TopBar = Vertex,
        Bow = Arc, ArcCW = Arc, ArcLocus = Arc
    }

    /// <summary>
    /// Combined members are sums of the single bits, so Target is 5 and can be tested with HasFlag
    /// for both Circle and Cross.
    /// </summary>
    [Flags()]
    public enum MarkerDrawStyles
    {

        Circle = 1,
        Center = 2,
        Cross = 4,
        /// <summary>
        /// Circle (1) plus Cross (4) gives 5, so one value asks for both shapes to be drawn.
        /// </summary>
        Target = Circle + Cross,
        CircleDot = 6
    }

    /// <summary>
    /// Method to place a point using PointPlacement
    /// </summary>
    public enum PointPlacementTypes
    {
        Absolute,
        Relative
    }

    /// <summary>
    /// Method to add polylines to a polygon
    /// </summary>
    public enum PolylineAddMode
    {
        /// <summary>
        /// The values are fixed explicitly, so stored or serialized numbers keep their meaning if
        /// members are reordered.
        /// </summary>
        Normal = 0,
        Explode = 1,
        ExplodeCopy = 2,
        Add = Normal
    }

    /// <summary>
    /// Describes how increasing / decreasing heights affects shear and compression of retaining walls
    /// </summary>
    [Flags()]
    public enum SoundModes
    {
        None = 0,

        Shear = 1,

        Compression = 2,
        COMPRESS = Compression, CompressionWave = Compression, RefractedCompress = Compression,
        SHEAR = Shear, ShearWave = Shear, ReflectedShear = Shear, RefractedShear = Shear,
        FlankRefractor = 4
    }

    /// <summary>
    /// Which type of velocity to alter based on wall heights
    /// </summary>
    public enum VelocityModes
    {
        Longitudinal = 0,

        Shear = 1,

        /// <summary>
        /// This enum is not a bit set. Both is its own value 2, not Longitudinal OR Shear, so
        /// callers must compare against it directly.
        /// </summary>
        Both = 2,
        Long = Longitudinal, Compression = Longitudinal, COMPRESSION = Longitudinal, Compress = Longitudinal, VL = Longitudinal,
        SHEAR = Shear, TransverseOnly = Shear,
        BOTH = Both, All = Both, Combined = Both,
        Shear_Converted = 3,
        CombinedCSR = 4
    };

    public delegate void StatusMessageArgs(string Message);

    public interface IIsPolygon
    {
        /// <summary>
        /// StrokeStep defaults to 1 and sets the spacing used when a feature is converted to
        /// points.
        /// </summary>
        esgPolygon GetPolygon(float StrokeStep = 1F);
    }
    public interface IIsPolyline
    {
        esgPolyline GetPolyline(float StrokeStep = 1F);
    }
    internal interface IPolyHelper
    {
        void AppendPoint();
        void TruncatePoint();
    }
    /// <summary>
    /// Defines how a feature can be Centered
    /// </summary>
    public enum TextAlignmentEnum
    {
        /// <summary>
        /// Placed Top Left
        /// </summary>
        TL = 0,

        /// <summary>
        /// Placed at Top Center
        /// </summary>
        TC = 1,

        /// <summary>
        /// Placed at Top Right
        /// </summary>
        TR = 2,

        /// <summary>
        /// Placed Centered to the left, but no further than the Max Horizontal placement
        /// this centering mode applies to text.
        /// </summary>
        CL = 3,

        /// <summary>
        /// Centered on feauture
        /// </summary>
        CC = 4,

        /// <summary>
        /// CR Centered to the right, but no further than the Max Horizontal placement. This centering type applies to text.
        /// </summary>
        CR = 5,

        /// <summary>
        /// BL Placed on bottom left
        /// </summary>
        BL = 6,

        /// <summary>
        /// BC Placed at bottom center
        /// </summary>
        BC = 7,

        /// <summary>
        /// BR Placed at bottom right
        /// </summary>
        BR = 8,
        TopLeft = TL, TopCenter = TC, Top = TC, TopRight = TR,
        MiddleLeft = CL, CenterLeft = CL, MiddleCenter = CC, Middle = CC, Centered = CC, MiddleRight = CR, CenterRight = CR,
        BottomLeft = BL, BottomCenter = BC, BottomRight = BR
    };

    /// <summary>
    /// Specifes the drrawing mode for the graphics drawn in PolyFlex
    /// </summary>
    public enum NavigationModes
    {
        Pan,
        Window
    }

    /// <summary>
    /// Specifies whether panning and zoom operations will be constrained along a specific axis
    /// </summary>
    public enum OrientationLockModes
    {
        None,
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Specifies the behavior of the mouse wheel zoom
    /// </summary>
    public enum MouseZoomModes
    {
        /// <summary>
        /// zoom to center of mouse
        /// </summary>
        CenterMouse,

        /// <summary>
        /// Zoom to center of screen
        /// </summary>
        CenterScreen,

        /// <summary>
        /// This member disables mouse-wheel zooming entirely.
        /// </summary>
        None,
        AnchoredDolly = CenterMouse, ScaleUponXY = CenterMouse,
        // the wheel scrolls or pans the view instead of zooming
        Scroll = 3,
        Pan = 4
    }

    /// <summary>
    /// An interface for Snap helpers
    /// </summary>
    public interface ISnapHelper
    {

        bool SnapMiddle(esgPoint PointRef, double Tolerance, out esgPoint PointSnap);
        bool SnapNearest(esgPoint PointRef, double Tolerance, out esgPoint PointSnap);
    }

    /// <summary>
    /// Post a progress message
    /// </summary>
    /// <param name="PercentComplete">0-100 percent complete (0.0-1.0)*100</param>
    public delegate void ProgressChangedHandler(int PercentComplete);

    /// <summary>
    /// EventHandler for UUID linked objects that are clicked from a targeting tool
    /// </summary>
    public delegate void UUIDLinkedGraphicClickedDelegate(object Sender, esgGraphic Graphic);
}
