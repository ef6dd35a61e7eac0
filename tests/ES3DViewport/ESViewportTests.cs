/*
 * Tests that an ESViewport turns 2D drawing layers into a 3D scene, and that its DXF export and
 * import agree. Each scene test builds esgLayer geometry and loads it with LoadDrawing, calling
 * SetupRevolve first when the piece should be revolved. It then reads the meshes and lines back
 * from the viewport's single ViewportLayout child. The DXF tests hook Application.Idle to close
 * the import's units dialog with OK, and unhook it and delete the temp file in finally. The second
 * class runs on the program's UI thread through ProgramFixture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ES3DViewport;
using MiraRa;
using Xunit;
using ZennoRia;

namespace Tests.ES3DViewport
{
	public class ESViewportTests
	{
		/// <summary>
		/// Single throws unless the viewport holds exactly one ViewportLayout. The returned
		/// Entities list is live, so each call sees the scene as it is now.
		/// </summary>
		static List<Entity> Scene(ESViewport vp)
		{
			return vp.Controls.OfType<ViewportLayout>().Single().Entities;
		}

		/// <summary>
		/// Formats with the current culture, so the expected strings hold only for whole numbers
		/// such as "10, 1, 0".
		/// </summary>
		static string Xyz(Point3D p)
		{
			return p.X + ", " + p.Y + ", " + p.Z;
		}

		/// <summary>
		/// A 10 by 5 rectangle extruded 4 deep, starting 2 from the floor, so its solid spans 2 to
		/// 6 along the depth axis.
		/// </summary>
		static esgRectangle Block()
		{
			return new esgRectangle(0, 0, 10, 5) { ExtrudeDepth = 4, ExtrudeZ = 2, ExtrudeFrom = ExtrudeFromModes.Floor };
		}

		[Fact]
		public void ExtrudedRectangleAndBeamLandAtDrawingCoordinates()
		{
			esgLayer layer = new esgLayer("L");
			layer.Add(Block());
			BeamTree beam = new BeamTree(new esgPoint(0, 10, PointTypes.Normal)) { ExtrudeZ = 1, ExtrudeFrom = ExtrudeFromModes.Floor };
			beam.RootNode.RefractShearNode = new BeamNode(new esgPoint(10, 0, PointTypes.Normal));
			layer.Add(beam);

			using (ESViewport vp = new ESViewport())
			{
				vp.LoadDrawing(layer);

				// Drawing X/Y become scene X/Z; the depth runs along Y from ExtrudeZ to ExtrudeZ + depth.
				Mesh mesh = Scene(vp).OfType<Mesh>().Single();
				// Rounding to 9 digits absorbs floating error: ExtrudeZ 2 and ExtrudeZ plus depth
				// 4 give exactly 2 and 6.
				Assert.Equal(new[] { 2.0, 6.0 }, mesh.Vertices.Select(v => Math.Round(v.Y, 9)).Distinct().OrderBy(y => y));
				Assert.Equal(new[] { "0,0", "0,5", "10,0", "10,5" }, mesh.Vertices.Select(v => Math.Round(v.X, 9) + "," + Math.Round(v.Z, 9)).Distinct().OrderBy(s => s));

				// One line per node: the root's own zero-length line, then child to parent, moved by ExtrudeZ.
				Line[] beams = Scene(vp).OfType<Line>().ToArray();
				Assert.Equal(2, beams.Length);
				// The child node at drawing (10, 0) maps to scene (10, 1, 0), with ExtrudeZ 1 as
				// Y. Its parent at (0, 10) maps to (0, 1, 10).
				Assert.Equal("10, 1, 0 -> 0, 1, 10", Xyz(beams[1].StartPoint) + " -> " + Xyz(beams[1].EndPoint));
			}
		}

		[Fact]
		public void RevolvedPieceTurnsTheProfileSixtyDegreesEachWayAboutTheAxis()
		{
			esgLayer layer = new esgLayer("L");
			layer.Add(Block());

			using (ESViewport vp = new ESViewport())
			{
				// SetupRevolve comes before LoadDrawing so the mesh is built revolved. The
				// centre's drawing y of -20 becomes scene z -20.
				vp.SetupRevolve(new esgPoint(0, -20, PointTypes.Normal));
				vp.LoadDrawing(layer);

				Point3D[] pts = Scene(vp).OfType<Mesh>().Single().Vertices;
				// Revolved about the X axis through (0, 0, -20): X and the distance to the axis stay.
				Assert.All(pts, p => Assert.Contains(Math.Round(p.X, 9), new[] { 0.0, 10.0 }));
				// Distance to the axis is sqrt(Y² + (Z+20)²). The rectangle's drawing y values of
				// 0 and 5 give radii 20 and 25.
				Assert.Equal(new[] { 20.0, 25.0 }, pts.Select(p => Math.Round(Math.Sqrt(p.Y * p.Y + (p.Z + 20) * (p.Z + 20)), 9)).Distinct().OrderBy(r => r));
				// The angle about the axis is measured from +Z towards +Y, in degrees.
				double[] angles = pts.Select(p => Math.Atan2(p.Y, p.Z + 20) * 180 / Math.PI).ToArray();
				Assert.Equal(-60, angles.Min(), 9);
				Assert.Equal(60, angles.Max(), 9);
			}
		}

		[Fact]
		public void RevolveTurnsATranslatedPieceByItsOffsetAlongTheCircumference()
		{
			esgRectangle block = Block();
			block.ExtrudeTransformMode = ExtrudeTransformMode.Translate;
			// The revolve centre is 20 from the origin: 10*pi is a quarter of that circumference.
			block.ExtrudeZ = 10 * Math.PI;
			esgLayer layer = new esgLayer("L");
			layer.Add(block);

			using (ESViewport vp = new ESViewport())
			{
				vp.SetupRevolve(new esgPoint(0, -20, PointTypes.Normal));
				vp.LoadDrawing(layer);

				// The corner (0, 0, 0) turns 90 degrees about the axis through (0, 0, -20).
				Point3D[] pts = Scene(vp).OfType<Mesh>().Single().Vertices;
				// The corner sits at radius 20 above the centre. Turned 90 degrees about the X
				// axis, it lands at (0, -20, -20).
				Assert.Contains(pts, p => p.DistanceTo(new Point3D(0, -20, -20)) < 1e-9);
			}
		}

		[Fact]
		public void DxfFileEntitiesLandInTheFirstLayer()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dxf");
			// Group-code pairs of a minimal DXF ENTITIES section on layer "0": a line from (1, 2)
			// to (3, 4), a circle, an arc and a three-vertex polyline.
			File.WriteAllText(file, string.Join("\n", new[] {
				"0", "SECTION", "2", "ENTITIES",
				"0", "LINE", "8", "0", "10", "1", "20", "2", "11", "3", "21", "4",
				"0", "CIRCLE", "8", "0", "10", "5", "20", "5", "40", "2",
				"0", "ARC", "8", "0", "10", "0", "20", "0", "40", "3", "50", "0", "51", "90",
				"0", "LWPOLYLINE", "8", "0", "90", "3", "70", "0", "10", "0", "20", "0", "10", "4", "20", "0", "10", "4", "20", "4",
				"0", "ENDSEC", "0", "EOF", "" }));
			// Answers the units dialog with its default, millimetres.
			EventHandler answer = (s, e) => { foreach (Form f in Application.OpenForms.OfType<frmDXFImport>().ToList()) f.DialogResult = DialogResult.OK; };
			// Removed again in finally, so later tests' dialogs are not answered by this handler.
			Application.Idle += answer;
			try
			{
				esgLayers layers = new esgLayers();
				using (ESViewport vp = new ESViewport())
					vp.ImportAutodesk(layers, file);

				// The import puts all shapes in one esgGroup in the first layer. The circle comes
				// back as an esgEllipse and the arc as an esgArc3pt.
				esgGraphic[] shapes = layers[0].OfType<esgGroup>().Single().Graphics.ToArray();
				Assert.Equal(new[] { typeof(esgLine), typeof(esgEllipse), typeof(esgArc3pt), typeof(esgPolyline) }, shapes.Select(g => g.GetType()));
				esgLine line = (esgLine)shapes[0];
				Assert.Equal(new[] { 1.0, 2, 3, 4 }, new[] { line.Start.X, line.Start.Y, line.End.X, line.End.Y });
			}
			finally
			{
				Application.Idle -= answer;
				File.Delete(file);
			}
		}

		[Fact]
		public void DxfExportIsReadBackByTheDxfImport()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dxf");
			esgLayers drawing = new esgLayers(new esgLayer(""));
			drawing[0].Add(new esgLine(1, 2, 3, 4));
			drawing[0].Add(Block());
			EventHandler answer = (s, e) => { foreach (Form f in Application.OpenForms.OfType<frmDXFImport>().ToList()) f.DialogResult = DialogResult.OK; };
			Application.Idle += answer;
			try
			{
				esgLayers layers = new esgLayers();
				using (ESViewport vp = new ESViewport())
				{
					vp.ExportAutodesk(drawing, file);
					vp.ImportAutodesk(layers, file);
				}

				// The line, then the rectangle as its four sides.
				esgGroup group = layers[0].OfType<esgGroup>().Single();
				// One line plus the rectangle's four sides make 5 graphics.
				Assert.Equal(5, group.Graphics.Count);
				esgLine line = (esgLine)group.Graphics.First();
				Assert.Equal(new[] { 1.0, 2, 3, 4 }, new[] { line.Start.X, line.Start.Y, line.End.X, line.End.Y });
				esgRectangle box = group.BoundingRectangle();
				Assert.Equal(new[] { 0.0, 0, 10, 5 }, new[] { box.Left, box.Bottom, box.Right, box.Top }.Select(v => Math.Round(v, 6)));
			}
			finally
			{
				Application.Idle -= answer;
				File.Delete(file);
			}
		}
	}

	/// <summary>
	/// The xUnit collection keeps these tests from running in parallel with the other tests that
	/// share the program fixture.
	/// </summary>
	[Collection("Program")]
	public class ESViewportProgramTests
	{
		[Fact]
		public void AProbeOnACircumferentialPieceSitsAtItsSidePositionIn3D()
		{
			ProgramFixture.OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var gallery = ProgramFixture.Field<ToolStripSplitButton>(view, "cmdPieceType").DropDown;
				// Invoking the gallery's non-public click handler with "Circumferential" selects
				// that piece type as a user click would.
				gallery.GetType().GetMethod("ListItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gallery, new object[] { null, "Circumferential" });
				var probe = Document.AddProbe(ProbeTypes.UT);
				probe.SidePosition = 20;
				try
				{
					ProgramFixture.Field<ToolStripItem>(view, "cmdView3D").PerformClick();

					// The 20 wide wedge, 20 along the OD of 250, lies between 10 and 30 along the
					// circumference about the pipe axis 125 below the surface, not over 120 degrees of it.
					Mesh wedge = ProgramFixture.Field<ESViewport>(view, "viewport3D").Controls.OfType<ViewportLayout>().Single().Entities.OfType<Mesh>().First();
					// Arc length is the angle about the pipe axis times the radius 125. The 0.01
					// margins absorb rounding at 10 and 30.
					Assert.All(wedge.Vertices, p => Assert.InRange(Math.Abs(Math.Atan2(p.Y, p.Z + 125)) * 125, 9.99, 30.01));
				}
				finally
				{
					// Restores the side view and clears the probes, so the shared Document is left
					// as the other tests expect.
					ProgramFixture.Field<ToolStripItem>(view, "cmdViewSide").PerformClick();
					Document.Probes.Clear();
				}
			});
		}
	}
}
