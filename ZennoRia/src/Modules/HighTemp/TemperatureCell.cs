/*
 * Represents one cell of a temperature field as a refractive polygon that carries a temperature, a
 * sound velocity and a density. The outline is a parallelogram whose height and edge length are
 * both Size, with the top edge shifted sideways by slopeWidth. It can be built from its
 * bottom-left corner or from its centre, and Center recovers the centre from a diagonal. A cell is
 * filled with a palette colour for its temperature unless a FillStyle is set. Values come from a
 * tab-separated import line or from several XML layouts with different attribute names;
 * XMLNodeSave and XMLNodeLoad form the round-trip pair.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using MiraRa;
using SYTAREX.Services;

namespace ZennoRia.Modules.HighTemp
{
    internal class TemperatureCell : esgPolygon
    {
        internal esgPoint ptImport;

        public override string GeometryTypeName { get { return "TemperatureCell"; } }
        public override System.Drawing.Bitmap GeometryGlyph { get { return ZennoRia.Properties.Resources.Gate; } }


        [Category("HighTemp")]
        public float Temperatured { get { return _Temperature; } set { _Temperature = value; } }
        /// <summary>
        /// Defaults to 21, but every XML loader here falls back to 0 when its temperature attribute
        /// is missing.
        /// </summary>
        public float _Temperature = 21; 

        [Category("HighTemp")]
        public override float Velocity
        {
            get { return _Velocity; }
            // Setting Velocity also sets the shear and longitudinal velocities, keeping all three
            // equal.
            set { _Velocity = value; _VelocityShear = value; _VelocityLong = value; }
        }
        private float _Velocity = 5.9f;

        [Category("HighTemp")]
        public float Density { get { return _Density; } set { _Density = value; } }
        public  float _Density = 0; 

        public TemperatureCell(esgPoint BottomLeft, double Size, double slopeWidth)
        {
            ConstructCellBottomLeft(BottomLeft, Size, slopeWidth);
            Refractive = true;
            FillStyle = null;
        }

        /// <summary>
        /// Walks the outline from the bottom-left corner and back to it. With corner (0,0), Size 2
        /// and slopeWidth 1 the points are (0,0), (1,2), (3,2), (2,0), (0,0), with the start
        /// repeated to close the shape.
        /// </summary>
        void ConstructCellBottomLeft(esgPoint BottomLeft, double Size, double slopeWidth)
        {
            AddPoint(BottomLeft);
            Points.Add(BottomLeft.Offset(slopeWidth, Size));
            AddPoint(LastPoint.Offset(Size, 0));
            Points.Add(LastPoint.Offset(-slopeWidth, -Size));
            AddPoint(LastPoint.Offset(-Size, 0));
        }

        public TemperatureCell(double Size, esgPoint Center, double slopeWidth)
        {
            ConstructCellCenter(Center, Size, slopeWidth);
            Refractive = true;
        }

        void ConstructCellCenter(esgPoint Center, double Size, double slopeWidth)
        {
            // Moves from the centre to the bottom-left corner: centre (1.5,1) with Size 2 and
            // slopeWidth 1 gives (0,0), the same corner that produces (0,0), (1,2), (3,2), (2,0),
            // (0,0).
            Center = Center.Offset((Size + slopeWidth) / -2, Size / -2);
            AddPoint(Center);
            Points.Add(Center.Offset(slopeWidth, Size));
            AddPoint(LastPoint.Offset(Size, 0));
            Points.Add(LastPoint.Offset(-slopeWidth, -Size));
            AddPoint(LastPoint.Offset(-Size, 0));
            FillStyle = null;
        }

        /// <summary>
        /// Creates a cell with no outline points; the Clone methods fill it through Copy.
        /// </summary>
        public TemperatureCell()
        {
            Refractive = true;
        }

        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            PointF[] pts_out1 = Surface.TransWorldToView(Points);

            // Fewer than two points draw nothing. A null FillStyle fills with the temperature
            // colour and draws no outline; otherwise FillStyle fills the cell and LineStyle
            // outlines it.
            if (pts_out1.Length > 1)
            {
                if (FillStyle == null)
                    dc.FillPolygon(new SolidBrush(TemperaturePaletteService.ValueColor(_Temperature)), pts_out1);
                else
                {
                    dc.FillPolygon(FillStyle, pts_out1);
                    dc.DrawPolygon(LineStyle, pts_out1);
                }
            }
        }

        protected internal virtual GraphicsPath ConstructPath(RenderSurface Surface)
        {
            GraphicsPath path = new GraphicsPath();

            if (Points.Count <= 0)
            {
                return path;
            }

            esgPoint p0, p1;

            p0 = Points[0];
            path.StartFigure();
            for (int i = 1; i < Points.Count; i++)
            {
                p1 = Points[i];
                // An ArcCW point also uses up the next point: the arc runs through p0, Points[i +
                // 1] and Points[i], and i then skips past that next point, so an ArcCW point must
                // never be the last one. Any other point type becomes a straight line.
                if (Points[i].PointType == PointTypes.Line)
                    path.AddLine(Surface.TransWorldToView(p0), Surface.TransWorldToView(p1));
                else if (Points[i].PointType == PointTypes.ArcCW)
                {
                    esgArc3pt.AddArcToAreaPath(Surface, path, new esgArc3pt(p0, Points[i + 1], Points[i]));
                    i++;
                }
                else
                    path.AddLine(Surface.TransWorldToView(p0), Surface.TransWorldToView(p1));
                p0 = Points[i];
            }

            return path;
        }

        protected override void CreateInteractiveRegion(RenderSurface Surface)
        {
            // The path is closed here so the region covers the whole cell.
            AreaPath = ConstructPath(Surface);
            AreaPath.CloseFigure();
            AreaRegion = new Region(AreaPath);
        }

        public TemperatureCell Clone()
        {
            TemperatureCell newA = new TemperatureCell();
            newA.Copy(this);
            return newA;
        }

        public TemperatureCell Clone(double X, double Y)
        {
            TemperatureCell newA = new TemperatureCell();
            newA.Copy(this);
            newA.Move(X, Y, null);
            return newA;
        }

        #region XML Methods

        public XmlNode XMLNode(XmlDocument doc)
        {
            // Writes the same centre that Center returns; density is left out, and the attribute
            // names here differ from those used by XMLNodeSave.
            XmlElement n = doc.CreateElement("Cell");
            n.AddAttribute("Temp", _Temperature);
            n.AddAttribute("Velocity", _Velocity);

            esgLine ln = new esgLine(FirstPoint, Points[2]);
            n.AddAttribute("CenterX", ln.Center.X);
            n.AddAttribute("CenterY", ln.Center.Y);

            return n;
        }

        /// <summary>
        /// Points[2] is the corner diagonally opposite the first point, so the midpoint of that
        /// diagonal is the cell centre; this needs at least three points.
        /// </summary>
        public override esgPoint Center
        {
            get
            {
                esgLine ln = new esgLine(FirstPoint, Points[2]);
                return ln.Center;
            }
        }

        public bool ParseImport(string buffer)
        {
            // {X}{\t}{Y}{\t}{T}{\t}{V}{\t}{D}
            try
            {
                // A line with fewer than five fields throws inside the try and returns false, but
                // fields parsed before the failure keep their new values. Any field that does not
                // parse is read with 0 passed as the fallback. The point goes only to ptImport and
                // does not move the outline, and velocity is written to the backing field, so the
                // shear and longitudinal speeds stay as they were.
                string[] parts = buffer.Split('\t');
                ptImport = new esgPoint(SafeDataCaster.ToDouble(parts[0], 0), SafeDataCaster.ToDouble(parts[1], 0));
                _Temperature = SafeDataCaster.ToFloat(parts[2], 0);
                _Velocity = SafeDataCaster.ToFloat(parts[3], 0);
                _Density = SafeDataCaster.ToFloat(parts[4], 0);
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print("!!TemperatureCell.ParseImport - {0}", e.Message);
                return false;
            }

            return true;
        }

        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("Velocity", _Velocity);
            Node.AddAttribute("Density", _Density);
            Node.AddAttribute("Temperature", _Temperature);
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            // Missing attributes read as 0. _Velocity is assigned directly, so unlike XmlLoadCell
            // this does not update the shear and longitudinal speeds.
            _Velocity = Node.GetAttributeFloat("Velocity", 0.0f);
            _Density = Node.GetAttributeFloat("Density", 0.0f);
            _Temperature = Node.GetAttributeFloat("Temperature", 0.0f);
        }

        /*** Stuff for handling result data ****/
        public void XmlLoadResult(XmlElement Node)
        {
            // Reads values onto an existing cell; X and Y go only to ptImport and the outline is
            // not rebuilt.
            ptImport = new esgPoint(Node.GetAttributeDouble("X", 0), Node.GetAttributeDouble("Y", 0));
            _Velocity = Node.GetAttributeFloat("Velocity", 0.0f);
            _Density = Node.GetAttributeFloat("Density", 0.0f);
            _Temperature = Node.GetAttributeFloat("Temperature", 0.0f);
        }

        public void XmlLoadCell(XmlElement Node, double Size, double slopeWidth)
        {
            ptImport = new esgPoint(Node.GetAttributeDouble("X", 0), Node.GetAttributeDouble("Y", 0));
            Velocity = Node.GetAttributeFloat("Velocity", 0.0f);
            _Density = Node.GetAttributeFloat("Density", 0.0f);
            _Temperature = Node.GetAttributeFloat("Temperature", 0.0f);
            // The outline is built around the imported X and Y, so Size and slopeWidth set the
            // cell's shape.
            ConstructCellCenter(ptImport, Size, slopeWidth);
            Refractive = true;
        }

        public void XmlLoadCatalog(XmlElement Node, double Size, double slopeWidth)
        {
            ptImport = new esgPoint(Node.GetAttributeDouble("X", 0), Node.GetAttributeDouble("Y", 0));
            // Catalog entries use the short names V and T and carry no density, so _Density keeps
            // its current value.
            Velocity = Node.GetAttributeFloat("V", 0.0f);
            _Temperature = Node.GetAttributeFloat("T", 0.0f);
            ConstructCellCenter(ptImport, Size, slopeWidth);
            Refractive = true;
        }

        #endregion
    }
}
