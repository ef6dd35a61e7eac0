/*
 * Line entity whose hidden-line passes draw in the entity's own Color with depth testing off, so
 * segments behind other geometry still show. The constructors only forward to the Eyeshot Line
 * base, and both overrides wrap the base hidden-line drawing in an OpenGL attribute push and pop.
 */
using System.Runtime.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using OpenGL;

namespace ES3DViewport
{
    internal class BeamLine : Line
    {
        /// <summary>
        /// Mask for gl.PushAttrib that saves the current color, so gl.PopAttrib undoes the color
        /// set during drawing.
        /// </summary>
        private const int CurrentBit = 0x00000001;
        /// <summary>
        /// Capability switched off around the base call so the depth buffer does not hide the line.
        /// </summary>
        private const int DepthTest = 0x0B71;

        public BeamLine(double x1, double y1, double x2, double y2) : base(x1, y1, x2, y2)
        {
        }

        public BeamLine(Plane sketchPlane, double x1, double y1, double x2, double y2) : base(sketchPlane, x1, y1, x2, y2)
        {
        }

        public BeamLine(Plane sketchPlane, Point2D startPoint, Point2D endPoint) : base(sketchPlane, startPoint, endPoint)
        {
        }

        public BeamLine(double x1, double y1, double z1, double x2, double y2, double z2) : base(x1, y1, z1, x2, y2, z2)
        {
        }

        public BeamLine(Point3D start, Point3D end) : base(start, end)
        {
        }

        public BeamLine(Segment2D seg) : base(seg)
        {
        }

        public BeamLine(Segment3D seg) : base(seg)
        {
        }

        protected BeamLine(Line another) : base(another)
        {
        }

        public BeamLine(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        /// <summary>
        /// The push comes before the color change and the pop comes last, so later entities get the
        /// earlier color back.
        /// </summary>
        protected override void DrawHiddenLines(DrawParams data)
        {
            gl.PushAttrib(CurrentBit);
            gl.Color3ub(Color.R, Color.G, Color.B);
            gl.Disable(DepthTest);
            base.DrawHiddenLines(data);
            gl.Enable(DepthTest);
            gl.PopAttrib();
        }
        protected override void DrawHiddenLinesFast(DrawParams data)
        {
            gl.PushAttrib(CurrentBit);
            gl.Color3ub(Color.R, Color.G, Color.B);
            gl.Disable(DepthTest);
            base.DrawHiddenLines(data);
            gl.Enable(DepthTest);
            gl.PopAttrib();
        }
    }
}
