/*
 * Declares contracts that let a provider supply trace geometry and take over ray refraction, along
 * with shared enums and a change-notification delegate. A caller asks an IRayTrackBlackBoxProvider
 * through UseBlackBox whether to use it for a given correction, then gets the tracer from
 * GetBlackBox. The delegate passes a caption, a changed flag and the affected graphics.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection.Emit;
using MiraRa.Utilities;

namespace MiraRa
{
    /// <summary>
    /// Aliased names share values: Sweep and ExtrudeAroundLine are 0, ExtrudeAndTransform and
    /// ModelAndWorldAndOutline are 1, Translate and Translate2D are 2, AffectContour is 3 and Y is
    /// 4, so a switch cannot give an alias pair separate cases.
    /// </summary>
    public enum ExtrudeTransformMode { Sweep, ExtrudeAndTransform, ExtrudeAroundLine = Sweep, ModelAndWorldAndOutline = ExtrudeAndTransform, Translate, Translate2D = Translate, AffectContour, Y };
    public delegate void GeometriesChanged2Args(
     object sender, string Caption, bool GeometryChanged, IEnumerable<esgGraphic> graphics);
    public interface IIsRaytraceGeometryProvider
    {
        esgGraphic ConstructRayTraceGeometry();
    }
    public interface IRayTrackBlackBoxProvider
    {
        /// <summary>
        /// Lets a provider decide, per beam correction, whether to take over refraction.
        /// </summary>
        bool UseBlackBox(BeamCorrection correction);
        Utilities.IRayTraceRefractBlackBox GetBlackBox();
    }
    public enum RulerTicStyles { Center, Left, Right };
}

namespace MiraRa.Utilities
{
    public interface IRayTraceRefractBlackBox
    {
        /// <summary>
        /// The default of 9999 for the parallel angles serves as a sentinel for no value given.
        /// </summary>
        BeamNode TraceIncomingRay(esgRayTrace rayTracer, BeamNode Origin, BeamNode currentNode, double incomingRayAngle,
                        int depth, Stack<esgGraphic> geometryStack, double firstSkipOverrideRefractionAngleShear,
                        double firstSkipOverrideRefractionAngleCompression, float OriginVelocity, SoundModes WaveMode,
                        double parallelAngleCompression = 9999, double parallelAngleShear = 9999, BeamCorrection correction = null);
        /// <summary>
        /// Unlike TraceIncomingRay, returns the node through outNode and reports success as the
        /// result.
        /// </summary>
        bool TraceInternalRay(out BeamNode outNode, esgRayTrace rayTracer, BeamNode Origin, double incomingRayAngle, int depth, Stack<esgGraphic> geometryStack, double firstSkipOverrideRefractionAngleShear, double firstSkipOverrideRefractionAngleCompression, float OriginVelocity, SoundModes WaveMode, double parallelAngleCompression = 9999, double parallelAngleShear = 9999, BeamCorrection correction = null);
        double GetVelocityAtPoint(esgPoint point, SoundModes soundMode);
        double GetVelocityAtExitPoint(esgPoint point, double angle, SoundModes soundMode);
    }
}
