/*
 * Unit tests for the drawing geometry library: hit tests, bounds, ray and curve intersections,
 * transforms, cloning, XML round trips, a least-squares fit, DXF import and export, and ray
 * tracing. Most tests build shapes in world units and compare results with Near, which rounds both
 * values to six decimal places. The DXF import tests go through ImportDxf, which answers the
 * importer's modal units dialog from a timer so the import call can finish. Several tests write
 * fixed files under the temp folder, so they overwrite whatever a previous run left there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using MiraRa;
using MiraRa.Utilities;
using Xunit;

namespace Tests.MiraRa
{
	public class GeometryTests
	{
		/// <summary>
		/// Assert.Equal with a precision of 6 rounds both doubles to six decimals, so differences
		/// below about 5e-7 pass.
		/// </summary>
		static void Near(double expected, double actual) { Assert.Equal(expected, actual, 6); }

		// Imports file through MiraRa's DXF reader, answering its units dialog with the given units entry.
		static esgLayer ImportDxf(string file, int units)
		{
			var layer = new esgLayer("");
			// ImportDXF blocks in a modal dialog, so the answer has to come from a WinForms timer:
			// the dialog's message loop keeps pumping, which lets Tick run while it is open. The
			// timer is therefore started before the import call and disposed only after it
			// returns.
			var accept = new System.Windows.Forms.Timer { Interval = 200 };
			// OpenForms is copied with ToList because setting DialogResult closes the modal form,
			// and closing it while enumerating OpenForms itself could change that collection. A
			// tick that finds no import dialog does nothing.
			accept.Tick += (s, e) => { foreach (var f in System.Windows.Forms.Application.OpenForms.OfType<frmDXFImport>().ToList()) { f.Units.SelectedIndex = units; f.DialogResult = System.Windows.Forms.DialogResult.OK; } };
			accept.Start();
			new DXF().ImportDXF(layer, file);
			accept.Dispose();
			return layer;
		}

		// An L shape: the square notch at the top right is outside.
		static esgPolygon LShape()
		{
			// Seven points, the last repeating the first to close the outline: a 4 by 1 bottom bar
			// and a 1 by 3 left column, so the square from (1,1) to (4,3) is outside.
			return new esgPolygon(new esgPoint(0, 0), new esgPoint(4, 0), new esgPoint(4, 1), new esgPoint(1, 1),
				new esgPoint(1, 3), new esgPoint(0, 3), new esgPoint(0, 0));
		}

		[Fact]
		public void PolygonHitTestAndBoundsFollowTheOutline()
		{
			esgPolygon poly = LShape();
			// (0.5, 2) lies in the left column and (3, 0.5) in the bottom bar; (2, 2) lies in the
			// notch.
			Assert.True(poly.ContainsPoint(new esgPoint(0.5, 2)));
			Assert.True(poly.ContainsPoint(new esgPoint(3, 0.5)));
			Assert.False(poly.ContainsPoint(new esgPoint(2, 2)));
			// (2, 1.05) is 0.05 from the edge (4,1)-(1,1), inside the 0.1 tolerance; (2, 1.5) is
			// 0.5 from that edge and 1 from the edge at x = 1.
			Assert.True(poly.IsPointOnPolygonOutline(new esgPoint(2, 1.05), 0.1));
			Assert.False(poly.IsPointOnPolygonOutline(new esgPoint(2, 1.5), 0.1));

			// The minimum bounding region of the L is 0..4 across and 0..3 up.
			esgRegion box = poly.MBR();
			Near(0, box.Left); Near(4, box.Right); Near(0, box.Bottom); Near(3, box.Top);

			esgPoint exit; int segment;
			// A ray at 0 degrees points along +x. From (0.5, 2) it first meets the edge
			// (1,1)-(1,3) at (1, 2). Counting edges from 0 in point order, that edge is number 3,
			// after (0,0)-(4,0), (4,0)-(4,1) and (4,1)-(1,1).
			Assert.True(poly.IntersectClosestAlongRay(new esgPoint(0.5, 2), 0, out exit, out segment));
			Near(1, exit.X); Near(2, exit.Y);
			Assert.Equal(3, segment);
		}

		[Fact]
		public void EllipseMeetsALineAtBothCrossingsOrNotAtAll()
		{
			// Corners (-2, 1) and (2, -1) give semi-axes a = 2 and b = 1 about the origin.
			esgEllipse ellipse = new esgEllipse(-2, 1, 2, -1);
			esgPoint p1 = esgPoint.EmptyPoint, p2 = esgPoint.EmptyPoint;
			// On y = 0.5, x²/4 + 0.25 = 1, so x² = 3 and the crossings are at -√3 and +√3, the
			// left one returned first.
			Assert.True(ellipse.Intersect(new esgLine(-5, 0.5, 5, 0.5), ref p1, ref p2));
			Near(-Math.Sqrt(3), p1.X); Near(0.5, p1.Y);
			Near(Math.Sqrt(3), p2.X);
			Assert.True(ellipse.OnSegment(ref p2));

			// y = 2 is above the ellipse's top at y = 1, so the line misses it.
			Assert.False(ellipse.Intersect(new esgLine(-5, 2, 5, 2), ref p1, ref p2));

			// At the ellipse's top, (0, 1), the tangent is horizontal, so both ends of the chord
			// lie at y = 1.
			esgLine tangent = ellipse.AngleCord(new esgPoint(0, 1));
			Near(1, tangent.Start.Y); Near(1, tangent.End.Y);
		}

		[Fact]
		public void AnArcOffTheOriginMeetsALineWhereItCrosses()
		{
			// A quarter arc about (5, 0) from 0 to 90 degrees; the line x = 10 crosses its circle at y = +/-8.66,
			// only the upper crossing lying on the arc.
			var arc = new esgArcCenter(new esgPoint(5, 0), 10, 0, 90, ArcDirections.CounterClockwise);
			esgPoint p1 = esgPoint.EmptyPoint, p2 = esgPoint.EmptyPoint;
			// With the circle (x − 5)² + y² = 100, x = 10 gives y² = 75. The 0..90 degree sweep
			// keeps only the positive root.
			Assert.True(arc.Intersect(new esgLine(10, 20, 10, -20), ref p1, ref p2));
			Near(10, p1.X); Near(Math.Sqrt(75), p1.Y);
			// The second crossing at y = -√75 falls outside the arc, so p2 is left invalid instead
			// of being filled in.
			Assert.False(p2.IsValid);
		}

		[Fact]
		public void GraphicsSurviveXmlSaveAndLoadThroughALayer()
		{
			esgLayer layer = new esgLayer("Piece");
			esgPolygon poly = LShape();
			poly.Name = "Block";
			poly.FillStyle = new SolidBrush(Color.FromArgb(255, 200, 10, 10));
			poly.LineDashStyle = DashStyle.Dash;
			poly.Reflective = true;
			poly.VelocityLong = 5.9f;
			esgEllipse ellipse = new esgEllipse(-2, 1, 2, -1);
			ellipse.ExtrudeDepth = 3;
			layer.Add(poly);
			layer.Add(ellipse);
			layer.Add(new esgDimension(0, 0, 10, 0) { NegativeValue = true, LineScale = 0.5f });   // as the program puts on a plate's negative index
			layer.Add(new esgAngle(new esgPoint(0, 0), new esgPoint(0, 5), new esgPoint(5, 5)) { TextLevelled = true, LineScale = 0.5f });   // as the program puts on a weld bevel
			layer.Add(new esgText(Color.Blue, 1, 2, "A") { FontName = "Courier New", ScaleMode = TextScaleModes.Screen });

			// The layer's element is created, attached to the document, then filled by XMLSave.
			// XMLLoad reads the same element back from DocumentElement.
			XmlDocument doc = new XmlDocument();
			XmlElement node = layer.XMLLayerElement(doc);
			doc.AppendChild(node);
			layer.XMLSave(node);

			esgLayer copy = new esgLayer("");
			copy.XMLLoad(doc.DocumentElement);

			// Besides every graphic, the copy must keep the layer's ID and name, and the graphics
			// must come back in the order they were added, which the copy[0]..copy[4] checks
			// depend on.
			Assert.Equal(layer.ID, copy.ID);
			Assert.Equal("Piece", copy.Name);
			Assert.Equal(5, copy.Count);
			esgPolygon p = Assert.IsType<esgPolygon>(copy[0]);
			Assert.Equal("Block", p.Name);
			Assert.Equal(poly.Points.Count, p.Points.Count);
			for (int i = 0; i < poly.Points.Count; i++) Assert.Equal(poly.Points[i], p.Points[i]);
			Assert.True(p.Reflective);
			Assert.Equal(5.9f, p.VelocityLong);
			Assert.Equal(DashStyle.Dash, p.LineDashStyle);
			// The colours are compared by ToArgb because Color equality also compares whether a
			// colour is named, and a loaded colour may differ in that alone.
			Assert.Equal(Color.FromArgb(255, 200, 10, 10).ToArgb(), ((SolidBrush)p.FillStyle).Color.ToArgb());
			esgEllipse e = Assert.IsType<esgEllipse>(copy[1]);
			Near(3, e.ExtrudeDepth);
			// ExtrudeZ, which this test never sets, is expected back as NaN. Width 4 follows from
			// the corners at x = -2 and x = 2.
			Assert.True(double.IsNaN(e.ExtrudeZ));
			Near(4, e.Width);
			Assert.True(Assert.IsType<esgDimension>(copy[2]).NegativeValue);
			Assert.Equal(0.5f, ((esgDimension)copy[2]).LineScale);   // the program draws its piece dimensions with half-size arrows
			Assert.True(Assert.IsType<esgAngle>(copy[3]).TextLevelled);
			Assert.Equal(0.5f, ((esgAngle)copy[3]).LineScale);
			esgText t = Assert.IsType<esgText>(copy[4]);
			Assert.Equal("Courier New", t.FontName);
			Assert.Equal(TextScaleModes.Screen, t.ScaleMode);
		}

		[Fact]
		public void AnOlderWorkspacesRedlinesLoadOnce()
		{
			// Workspaces of older versions keep the side view's graphics loose under a "Redlines" element.
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<Redlines><Line /></Redlines>");
			// The line writes its attributes into the empty Line element that the older-style
			// document already holds.
			new esgLine(0, 0, 10, 5).XMLNodeSave((XmlElement)doc.DocumentElement.FirstChild);

			var layers = new esgLayers();
			layers.XMLLoad(doc.DocumentElement);

			// Single fails if the loose line is loaded twice as well as if it is dropped.
			Assert.Single(layers.Graphics.OfType<esgLine>());
		}

		[Fact]
		public void ArcsAndArcDimensionsAreKeptInACopiedDrawing()
		{
			// The program's drawings take their layers as a copy, which goes through the layers' XML.
			var layers = new esgLayers(new esgLayer("Piece"));
			layers[0].Add(new esgArcCenter(new esgPoint(5, 0), 10, 0, 90, ArcDirections.CounterClockwise));
			layers[0].Add(new esgArcDimension(new esgPoint(0, 0), 20, 30, 60, ArcDirections.CounterClockwise) { Text = "R20", HandleHeight = -13, NegativeValue = true });

			// Clone goes through the layers' XML, so this checks that an arc and an arc dimension,
			// with their text, handle height and sign flag, survive that path.
			esgLayer copy = layers.Clone()[0];

			Assert.Equal(2, copy.Count);
			esgArcCenter arc = Assert.IsType<esgArcCenter>(copy[0]);
			Assert.Equal(new esgPoint(5, 0), arc.Center);
			Near(90, arc.AngleEnd);
			esgArcDimension dimension = Assert.IsType<esgArcDimension>(copy[1]);
			Near(20, dimension.Radius);
			Assert.Equal("R20", dimension.Text);
			Near(-13, dimension.HandleHeight);
			Assert.True(dimension.NegativeValue);
		}

		[Fact]
		public void TransformsOnAGroupMoveItsMembersAndItsBox()
		{
			esgLine a = new esgLine(0, 0, 2, 0), b = new esgLine(0, 0, 0, 1);
			esgGroup group = new esgGroup(new esgGraphic[] { a, b });

			Matrix2 shift = new Matrix2();
			// MatrixOrder.Append applies the translation after any transform the matrix already
			// holds. Here that is the identity, so the matrix simply moves everything by (10, 5).
			shift.Translate(10, 5, MatrixOrder.Append);
			group.Transform(shift);
			Near(10, a.Start.X); Near(5, a.Start.Y); Near(12, a.End.X);
			// After the shift, a runs from (10,5) to (12,5) and b from (10,5) to (10,6). The
			// group's box must follow its members: x 10..12, y 5..6.
			Near(10, group.Left); Near(12, group.Right); Near(5, group.Bottom); Near(6, group.Top);

			// A 90 degree counter-clockwise turn about (10,5) sends a's end (12,5) to (10,7) and
			// b's end (10,6) to (9,5), so the box becomes x 9..10, y 5..7.
			group.Rotate(new esgPoint(10, 5), 90, ArcDirections.CounterClockwise);
			Near(10, a.End.X); Near(7, a.End.Y);
			Near(9, b.End.X); Near(5, b.End.Y);
			Near(9, group.Left); Near(10, group.Right); Near(7, group.Top);
		}

		[Fact]
		public void CalibrationTargetsCopyAsTheirOwnKind()
		{
			// As the calibration block builds its wall-thickness strip and its notches.
			var strip = new esgTargetLine { Start = new esgPoint(5, -10), End = new esgPoint(5, 0), BoreSize = 2 };
			// Clone must return the derived target type, not a plain line.
			Assert.IsType<esgTargetLine>(strip.Clone());
			var notch = new esgTargetNotch { Start = new esgPoint(0, -5), End = new esgPoint(0, -3), BoreSize = 1 };
			esgTargetNotch copy = Assert.IsType<esgTargetNotch>(notch.Clone());
			Assert.Equal(notch.End, copy.End);
		}

		[Fact]
		public void LayerExtentsFollowItsGraphicsWhenRead()
		{
			esgLayer layer = new esgLayer("");
			layer.Add(new esgLine(0, 0, 10, 5));
			// The first line gives a height of 5. Adding a 20-high line must raise it to 20 when
			// Extents is next read.
			Near(5, layer.Extents.Height);
			layer.Add(new esgLine(0, 0, 0, 20));
			Near(20, layer.Extents.Height);
		}

		[Fact]
		public void ArcPassesThroughItsThirdPoint()
		{
			// The third point (140, 10) lies on the chord's perpendicular bisector x = 140, so the
			// arc's midpoint CenterArc is that point itself.
			esgPoint mid = new esgArc3pt(new esgPoint(100, 0), new esgPoint(180, 0), new esgPoint(140, 10)).CenterArc;
			Near(140, mid.X); Near(10, mid.Y);
			// The arc dimension tool's third click drags the same handle.
			var dimension = new esgArc3ptDimension { Start = new esgPoint(100, 0), End = new esgPoint(180, 0) };
			// Handle 2 is the arc's middle handle. Dragging it to (140, 10) must bulge the
			// dimension arc to the same height, 10.
			dimension.MoveHandleTo(null, new esgPoint(140, 10), 2);
			Near(10, dimension.CenterArc.Y);
		}

		[Fact]
		public void LeastSquaresRecoversAnExactQuadratic()
		{
			List<PointD> points = new List<PointD>();
			// Six exact samples of y = 1 + 2x − 0.5x² for x = -2..3, more than the three a
			// degree-2 fit needs.
			for (int x = -2; x <= 3; x++) points.Add(new PointD(x, 1 + 2 * x - 0.5 * x * x));
			// The coefficients come back in ascending powers: constant, then x, then x².
			double[] c = LeastSquares.PolynomialFit(points, 2);
			Near(1, c[0]); Near(2, c[1]); Near(-0.5, c[2]);
		}

		[Fact]
		public void ADxfDrawnInInchesLandsWhereItIsDrawn()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GeometryTests.dxf");
			// A minimal DXF of one LINE on layer 0. Group codes 10/20 give the start (0, 0) and
			// 11/21 the end (1, -2).
			System.IO.File.WriteAllText(file, "0\nSECTION\n2\nENTITIES\n0\nLINE\n8\n0\n10\n0\n20\n0\n11\n1\n21\n-2\n0\nENDSEC\n0\nEOF\n");
			// The import asks for the drawing units: the file is in inches.
			esgLayer layer = ImportDxf(file, 1);

			esgLine line = layer.OfType<esgGroup>().Single().Graphics.OfType<esgLine>().Single();
			Near(0, line.Start.X); Near(0, line.Start.Y);
			// At 25.4 mm per inch the end (1, -2) becomes (25.4, -50.8). The importer wraps what
			// it reads in one group.
			Near(25.4, line.End.X); Near(-50.8, line.End.Y);
		}

		[Fact]
		public void ATallEllipseExportedAsDxfImportsAsDrawn()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GeometryTests.ellipse.dxf");
			var rs = new RenderSurface();
			rs.Layers = new esgLayers(new esgLayer("Piece"));
			// esgEllipse takes left, top, right, bottom, so this ellipse spans x 0..4 and y 0..8
			// around the centre (2, 4).
			rs.CurrentLayer.Add(new esgEllipse(0, 8, 4, 0));   // 4 wide, 8 high
			rs.ExportDXF(file);

			esgLayer layer = ImportDxf(file, 0);

			esgEllipse ellipse = layer.OfType<esgGroup>().Single().Graphics.OfType<esgEllipse>().Single();
			// A major axis along y must keep the ellipse tall: 4 wide and 8 high, not swapped.
			Near(4, ellipse.Width);
			Near(8, ellipse.Height);
			Near(2, ellipse.Center.X); Near(4, ellipse.Center.Y);
		}

		[Fact]
		public void AClosedDxfPolylineImportsClosed()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GeometryTests.polyline.dxf");
			// A closed (flag 70 = 1) 2D POLYLINE of three vertices, as AutoCAD writes it.
			string vertex = "0\nVERTEX\n100\nAcDbEntity\n8\n0\n100\nAcDbVertex\n100\nAcDb2dVertex\n10\n{0}\n20\n{1}\n30\n0\n70\n0\n";
			// Flag 70 = 1 on the POLYLINE marks it closed. The three VERTEX entities end with
			// SEQEND.
			System.IO.File.WriteAllText(file, "0\nSECTION\n2\nENTITIES\n0\nPOLYLINE\n100\nAcDbEntity\n8\n0\n100\nAcDb2dPolyline\n66\n1\n10\n0\n20\n0\n30\n0\n70\n1\n"
				+ string.Format(vertex, 0, 0) + string.Format(vertex, 10, 0) + string.Format(vertex, 10, 5) + "0\nSEQEND\n8\n0\n0\nENDSEC\n0\nEOF\n");
			esgLayer layer = ImportDxf(file, 0);

			esgPolyline outline = layer.OfType<esgGroup>().Single().Graphics.OfType<esgPolyline>().Single();
			// The closed outline comes back with its first point repeated at the end, so three
			// vertices give four points.
			Assert.Equal(new[] { new esgPoint(0, 0), new esgPoint(10, 0), new esgPoint(10, 5), new esgPoint(0, 0) }, outline.Points.ToArray());
		}

		[Fact]
		public void ADxfFileThatIsGoneIsReportedAndNotImported()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GeometryTests.gone.dxf");
			// File.Delete does not throw for a file that is already absent, so the path is sure to
			// be missing.
			System.IO.File.Delete(file);
			var layer = new esgLayer("");
			bool told = false, imported = true;
			// The units are asked first; then the missing file is told in a message box.
			ProgramFixture.Answering(f =>
			{
				// The units dialog is accepted and any message box is recorded and dismissed. The
				// import must then report failure and leave the layer empty.
				if (f is frmDXFImport) f.DialogResult = System.Windows.Forms.DialogResult.OK;
				else if (f.GetType().Name.Contains("MessageBox")) { told = true; f.DialogResult = System.Windows.Forms.DialogResult.OK; }
			}, () => imported = new DXF().ImportDXF(layer, file));

			Assert.False(imported);
			Assert.True(told);
			Assert.Empty(layer);
		}

		[Fact]
		public void ADxfExportedUnderACommaCultureWritesDecimalPoints()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GeometryTests.comma.dxf");
			var rs = new RenderSurface();
			rs.Layers = new esgLayers(new esgLayer("Piece"));
			rs.CurrentLayer.Add(new esgLine(1.5, 2.25, 30, 40.75));
			rs.CurrentLayer.Add(new esgArc3pt(new esgPoint(0, 0), 2.5, 0, 90));
			// The thread's culture is saved and restored in finally, so the comma culture cannot
			// reach later tests even if the export throws.
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				// de-DE formats 1.5 as "1,5". The export must still write decimal points, as DXF
				// requires.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				rs.ExportDXF(file);
			}
			finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

			// Lines are trimmed because DXF writers commonly pad group codes with leading spaces.
			List<string> lines = System.IO.File.ReadAllLines(file).Select(l => l.Trim()).ToList();
			// The search starts at the LINE entity and finds its group code 10. The next eight
			// lines are the code and value pairs of its start and end.
			int start = lines.IndexOf("10", lines.IndexOf("LINE"));
			Assert.Equal(new[] { "10", "1.5", "20", "2.25", "11", "30", "21", "40.75" }, lines.Skip(start).Take(8).ToArray());
			// For an ARC, group code 40 holds the radius, so the line after it must read "2.5".
			Assert.Equal("2.5", lines[lines.IndexOf("40", lines.IndexOf("ARC")) + 1]);
		}

		[Fact]
		public void ABeamLeavingAnArcOfACompositeOutlineMeetsNothingBehindIt()
		{
			// A quarter circle about the origin through (7.0714, 7.0714); the beam starts a hair (0.0011) inside
			// the arc's middle.
			double r = 7.0714 * Math.Sqrt(2);
			var outline = new esgCompositPolyline();
			// PointTypes.Arc marks the middle point as a point the outline curves through, so the
			// outline is one arc from (r, 0) to (0, r), not two straight segments.
			outline.AddPoint(r, 0); outline.AddPoint(7.0714, 7.0714, PointTypes.Arc); outline.AddPoint(0, r);
			var tracer = new esgRayTrace();
			esgPoint hit; esgLine surface;

			// Heading away from the arc, towards the centre, it meets nothing.
			Assert.False(tracer.FindIntersection(tracer.Beam(new esgPoint(7.0706, 7.0706), 225), outline, out hit, out surface));
			Assert.Null(surface);

			// Heading towards the arc, it meets it just ahead.
			Assert.True(tracer.FindIntersection(tracer.Beam(new esgPoint(7.0706, 7.0706), 45), outline, out hit, out surface));
			// At 45 degrees the beam leaves the origin side and meets the arc about 0.0011 ahead,
			// matching the arc's middle to four decimals.
			Assert.Equal(7.0714, hit.X, 4); Assert.Equal(7.0714, hit.Y, 4);
			Assert.NotNull(surface);
		}
	}
}
