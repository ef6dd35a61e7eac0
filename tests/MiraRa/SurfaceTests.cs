/*
 * Tests of the CAD control and its render surface, driven as a user would: typed command-line
 * input goes to the active tool, and mouse moves and clicks go through the control's protected
 * handlers, invoked by reflection at the view pixel of a world point. Other tests click
 * context-menu items, read private fields through ProgramFixture, and cover DXF, KXL and focal-law
 * files and the A-scan chart. Two later classes join the "Program" collection and run in a fresh
 * workspace through ProgramFixture.OnUI, checking that undo reverses layer edits. Static state
 * such as RenderSurface.LinearUnits is restored in finally blocks, and fixed temp file names are
 * overwritten on each run.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiraRa;
using Xunit;

namespace Tests.MiraRa
{
	public class SurfaceTests
	{
		// Hands typed text to the active tool with the parameter the command line was last given,
		// as the CAD control does when Enter is pressed in its command line.
		static void Type(CADSurface cad, string text)
		{
			// The control must hold exactly one command-line child. Its Parameter is passed along
			// with the text, so the tool sees the same prompt state that Enter would give it.
			var cli = cad.Controls.OfType<global::MiraRa.Controls.CLI>().Single();
			cad.RenderSurface.ActiveTool.OnCLICommand(text, cli.Parameter);
		}

		[Fact]
		public void TypedLineLandsInCurrentLayer()
		{
			using (var cad = new CADSurface { Size = new Size(400, 300) })
			{
				cad.RenderSurface.DrawLine();
				Type(cad, "2,3");
				Type(cad, "10,5");   // at the angle prompt a point is the end, relative to the start
				var line = Assert.IsType<esgLine>(Assert.Single(cad.RenderSurface.CurrentLayer));
				Assert.Equal(new esgPoint(2, 3), line.Start);
				Assert.Equal(new esgPoint(12, 8), line.End);
				Assert.False(line.InEdit);
			}
		}

		// The surface's own mouse handler, as the mouse gives it a move, press or release.
		static void Mouse(RenderSurface rs, string handler, esgPoint world, MouseButtons button = MouseButtons.None)
		{
			// The world point is converted to view pixels and rounded to whole pixels, because
			// MouseEventArgs takes integer coordinates.
			PointF view = rs.TransWorldToView(world);
			var e = new MouseEventArgs(button, 1, (int)System.Math.Round(view.X), (int)System.Math.Round(view.Y), 0);
			// The handler is looked up on Control, but Invoke on a virtual method still dispatches
			// to the surface's own override.
			typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(rs, new object[] { e });
		}

		[Fact]
		public void ARemovePointWithTheMouseOffEveryPointLeavesThePolyline()
		{
			using (var cad = new CADSurface { Size = new Size(400, 300) })
			{
				var rs = cad.RenderSurface;
				var pline = new esgPolyline();
				pline.AddPoint(new esgPoint(0, 0));
				pline.AddPoint(new esgPoint(50, 0));
				pline.AddPoint(new esgPoint(50, 40));
				rs.CurrentLayer.Add(pline);
				// ZoomFit brings every point of the polyline into the 400 by 300 view, so the
				// world points used below map to real pixels.
				rs.ZoomFit(FitAlignment.Center, 0, false, true);
				pline.Selected = true;
				// Right-click on the middle point opens the menu with Remove Point; the mouse then
				// crosses the drawing, off every point, before the entry is clicked.
				Mouse(rs, "OnMouseMove", new esgPoint(50, 0));
				// Calling OnOpening runs the menu's Opening handlers, which decide from the point
				// under the mouse whether Remove Point is available.
				typeof(ToolStripDropDown).GetMethod("OnOpening", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(rs.MenuGeometries, new object[] { new System.ComponentModel.CancelEventArgs() });
				var remove = rs.MenuGeometries.Items["mnuGeometriesPolylineRemovePoint"];
				Assert.True(remove.Available);
				// The mouse leaves the points before the click. The test expects nothing to be
				// removed, so the polyline keeps all three points.
				Mouse(rs, "OnMouseMove", new esgPoint(25, 20));
				remove.PerformClick();
				Assert.Equal(3, pline.Points.Count);
			}
		}

		[Fact]
		public void DraggingTheEndOfAFlatSelectionStretchesItAlongItsLine()
		{
			using (var cad = new CADSurface { Size = new Size(800, 600) })
			{
				var rs = cad.RenderSurface;
				// Two lines end to end on one horizontal line, both selected: the selection box has no height.
				var left = new esgLine(0, 0, 40, 0);
				var right = new esgLine(40, 0, 100, 0);
				rs.CurrentLayer.Add(left);
				rs.CurrentLayer.Add(right);
				// The vertical line gives the extents a height, so ZoomFit can frame a drawing
				// whose selected part is flat.
				rs.CurrentLayer.Add(new esgLine(200, -60, 200, 60));
				rs.ZoomFit(FitAlignment.Center, 0, false, true);
				left.Selected = true;
				right.Selected = true;
				// The right end of the box is dragged 50 further right, then 60 back towards the left end.
				Mouse(rs, "OnMouseMove", new esgPoint(100, 0));
				Mouse(rs, "OnMouseDown", new esgPoint(100, 0), MouseButtons.Left);
				// Dragging the right end from 100 to 150 stretches the selection by 1.5 about its
				// left end at 0, so the joint at 40 moves to 60. Precision 0 allows for pixel
				// rounding.
				Mouse(rs, "OnMouseMove", new esgPoint(150, 0), MouseButtons.Left);
				Assert.Equal(150, right.End.X, 0);
				Assert.Equal(60, left.End.X, 0);
				Assert.Equal(0, right.End.Y, 6);
				// Back at 90 the stretch is 0.9 of the original, so the joint lands at 36. The
				// left start and every y must stay at 0.
				Mouse(rs, "OnMouseMove", new esgPoint(90, 0), MouseButtons.Left);
				Mouse(rs, "OnMouseUp", new esgPoint(90, 0), MouseButtons.Left);
				Assert.Equal(90, right.End.X, 0);
				Assert.Equal(36, left.End.X, 0);
				Assert.Equal(0, left.Start.X, 6);
				Assert.Equal(0, left.Start.Y, 6);
			}
		}

		[Fact]
		public void AnArcCommandWithItsRadiusTakesTheDisplayUnitsAsTheRadiusPromptDoes()
		{
			var units = RenderSurface.LinearUnits;
			try
			{
				// LinearUnits is static and shared by every surface. It is set here and restored
				// in finally so other tests keep their units.
				RenderSurface.LinearUnits = SYTAREX.UI.UnitsScales.Imperial;
				using (var cad = new CADSurface { Size = new Size(400, 300) })
				{
					var rs = cad.RenderSurface;
					// The whole command at once, then the same arc typed at the prompts: inches.
					rs.DrawArc("0,0 10,0 8");
					rs.DrawArc();
					Type(cad, "0,0");
					Type(cad, "10,0");
					Type(cad, "8");
					var arcs = rs.CurrentLayer.OfType<esgArc3pt>().ToList();
					Assert.Equal(2, arcs.Count);
					// With imperial units, 8 means 8 inches, or 203.2 mm. arcs[1] is the arc built
					// at the prompts and arcs[0] the one from the whole command.
					Assert.Equal(8 * 25.4, arcs[1].Radius, 6);
					Assert.Equal(8 * 25.4, arcs[0].Radius, 6);
				}
			}
			finally
			{
				RenderSurface.LinearUnits = units;
			}
		}

		[Fact]
		public void ASideHoleKeepsItsTypedCentreWhileTheMouseMovesAtTheRadiusPrompt()
		{
			using (var cad = new CADSurface { Size = new Size(400, 300) })
			{
				var rs = cad.RenderSurface;
				rs.CurrentLayer.Add(new esgLine(0, 0, 100, 50));
				rs.ZoomFit(FitAlignment.Center, 0, false, true);
				rs.DrawTargetSideHole();
				Type(cad, "20,30");
				// The mouse moves while the radius is being asked. The typed centre (20, 30) must
				// not follow it, and the typed 3 sets the radius.
				Mouse(rs, "OnMouseMove", new esgPoint(60, 10));
				Type(cad, "3");
				var hole = Assert.Single(rs.CurrentLayer.OfType<esgTargetSideHole>());
				Assert.Equal(new esgPoint(20, 30), hole.Center);
				Assert.Equal(3, hole.Radius, 6);
			}
		}

		[Fact]
		public void TypedEllipseEndIsMeasuredFromItsTypedStart()
		{
			using (var cad = new CADSurface { Size = new Size(400, 300) })
			{
				// RetainTool keeps the ellipse tool active after an ellipse is finished, so the
				// next typed text starts a new one.
				cad.RenderSurface.RetainTool = true;
				cad.RenderSurface.DrawEllipse();
				Type(cad, "50,60");
				// The second point is relative, so the first ellipse runs from (50,60) to (55,65).
				Type(cad, "5,5");   // the tool starts again for the next ellipse
				// Both points on one line: (2,3), then (2,3) + (10,5) = (12,8). ElementAt(1) picks
				// this second ellipse.
				Type(cad, "2,3 10,5");
				var ellipse = cad.RenderSurface.CurrentLayer.OfType<esgEllipse>().ElementAt(1);
				Assert.Equal(new esgPoint(2, 3), ellipse.Start);
				Assert.Equal(new esgPoint(12, 8), ellipse.End);
			}
		}

		[Fact]
		public void LockedWidthKeepsTheTypedValue()
		{
			using (var cad = new CADSurface { Size = new Size(400, 300) })
			{
				var lockSize = ProgramFixture.Field<SYTAREX.UI.Plastic.LockBar>(cad, "lockSize");
				lockSize.Checked = true;
				// With the lock on and a ratio of 3, typing a width of 10 must leave "10" in place
				// and set the height to 10 / 3 ≈ 3.33.
				lockSize.LockRatio = 3;
				var width = ProgramFixture.Field<TextBox>(cad, "txtWidth");
				width.Text = "10";
				Assert.Equal("10", width.Text);
				Assert.Equal(3.33, double.Parse(ProgramFixture.Field<TextBox>(cad, "txtHeight").Text), 2);
			}
		}

		[Fact]
		public void TravelTimeUsesTheVelocityOfEachSegmentsEnd()
		{
			// The root has no velocity; each segment's velocity is held by its end node.
			var path = new BeamNodePath(null, new List<BeamNode> {
				new BeamNode(new esgPoint(0, 0)),
				new BeamNode(new esgPoint(0, -10)) { Velocity = 2 },
				new BeamNode(new esgPoint(0, -30)) { Velocity = 4 },
			});
			// Segment times are 10 / 2 = 5 and 20 / 4 = 5, each using the velocity of the
			// segment's end node, for a total of 10.
			Assert.Equal(10, path.CalcTravelTime(), 6);
			// With this array the overload is expected to return the same 10.
			Assert.Equal(10, path.CalcTravelTime(new[] { 0, 1 }), 6);
		}

		[Fact]
		public void ZoomFitFramesTheExtents()
		{
			var rs = new RenderSurface { Size = new Size(200, 100) };
			rs.CurrentLayer.Add(new esgLine(0, 0, 100, 100));
			// Only a 100 by 100 line lies in the 200 by 100 view: scale 1, and the spare 100
			// pixels of width are split as 50 on each side.
			rs.ZoomFit(FitAlignment.Center, 0, false, true);
			// 100 high fills the height; the wider view centres the drawing
			Assert.Equal(1, rs.TransformScale, 6);
			PointF topLeft = rs.TransWorldToView(new esgPoint(0, 100));
			Assert.Equal(50f, topLeft.X, 3);
			Assert.Equal(0f, topLeft.Y, 3);
			// The view's bottom-right pixel (200, 100) maps back to world x = 200 − 50 = 150, y =
			// 0.
			Assert.Equal(new esgPoint(150, 0), rs.TransViewToWorld(200, 100));
		}

		[Fact]
		public void AClickBesideALineSelectsIt()
		{
			var rs = new RenderSurface { Size = new Size(200, 100) };
			var line = new esgLine(0, 0, 100, 100);
			rs.CurrentLayer.Add(line);
			rs.ZoomFit(FitAlignment.Center, 0, false, true);
			// The arrow tool's press and release, 2 pixels beside the line's middle.
			PointF view = rs.TransWorldToView(new esgPoint(50, 50));
			esgPoint world = rs.TransViewToWorld((int)view.X + 2, (int)view.Y);
			// The tool event carries the view pixel, the world point twice and the pixel again as
			// an esgPoint. The world point is rebuilt from the offset pixel, so it lies 2 pixels
			// beside the line.
			var click = new ToolEventArgs(MouseButtons.Left, 1, (int)view.X + 2, (int)view.Y, 0, world, world, new esgPoint((int)view.X + 2, (int)view.Y));
			rs.ActiveTool.OnMouseDown(click);
			rs.ActiveTool.OnMouseUp(click);
			// A press and release within the pick distance must select the line without a drag.
			Assert.True(line.Selected);
		}

		[Fact]
		public void ADimensionSnapsToThePiecesCorners()
		{
			// The program draws the piece into the system layer.
			var rs = new RenderSurface { Size = new Size(400, 200) };
			// The line lies only in the system layer, so the snap has to search that layer as well
			// as the drawn ones.
			rs.Layers.SystemLayer.Add(new esgLine(0, 0, 100, 0));
			rs.ZoomFit(FitAlignment.Center, 0, false, true);
			rs.SnapPoint = true;
			// DrawDimLinear makes the dimension tool active. Each click then goes through the
			// surface's own move, press and release handlers, snapping to the nearest corner.
			rs.DrawDimLinear();
			// The surface's own mouse handling: a move, press and release about 1 mm from each corner.
			foreach (var near in new[] { new esgPoint(1, 1), new esgPoint(99, 1) })
				foreach (string handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
					Mouse(rs, handler, near, MouseButtons.Left);
			// The dimension lands in the current layer, not the system layer, with its ends
			// snapped exactly to (0,0) and (100,0).
			var dimension = Assert.Single(rs.CurrentLayer.OfType<esgDimension>());
			Assert.Equal(new esgPoint(0, 0), dimension.Start);
			Assert.Equal(new esgPoint(100, 0), dimension.End);
		}

		[Fact]
		public void AGroupFlippedWithTheSelectionKeepsItsBoxOnItsMembers()
		{
			using (var cad = new CADSurface())
			{
				// An imported DXF comes in as a group.
				var group = new esgGroup(new esgGraphic[] { new esgLine(10, 0, 20, 0), new esgLine(10, 0, 10, 5) });
				cad.RenderSurface.CurrentLayer.Add(group);
				cad.RenderSurface.CurrentLayer.Add(new esgLine(-30, 0, -20, 5));
				// The selection spans x -30..20, so its middle is -5 and the flip maps x to -10 −
				// x.
				cad.RenderSurface.SelectAll();
				// Right-click > Transform > Flip Horizontally flips the selection about its middle, x = -5.
				var transform = (ToolStripMenuItem)cad.RenderSurface.MenuGeometries.Items["transformToolStripMenuItem"];
				transform.DropDownItems["cmdGeometriesFlipHorizontally"].PerformClick();
				// The group's first line starts at 10, so it flips to -20. Its far end at 20 goes
				// to -30, and the group's box must become -30..-20.
				Assert.Equal(-20, group.Graphics.OfType<esgLine>().First().Start.X, 6);
				Assert.Equal(-30, group.Left, 6);
				Assert.Equal(-20, group.Right, 6);
			}
		}

		[Fact]
		public void ExportingAPictureToAFolderThatIsNotThereIsReported()
		{
			using (var cad = new CADSurface())
			{
				// The picture must be selected for the Export Picture menu entry to act on it.
				var image = new esgImage(0, 10, 10, 0, new Bitmap(4, 4));
				cad.RenderSurface.CurrentLayer.Add(image);
				image.Selected = true;
				// The folder named in this path is expected not to exist, so saving into it fails.
				string file = Path.Combine(Path.GetTempPath(), "SurfaceTests.gone", "picture.png");
				bool told = false;
				// Right-click > Export Picture: the name is typed in the save dialog, then the failure is told.
				ProgramFixture.Answering(f =>
				{
					if (f.Text == "Save Image As")
					{
						// In the save dialog the file name goes into the one combo box whose text
						// is empty, and then Save is clicked.
						f.Controls.OfType<ComboBox>().Single(c => c.Text == "").Text = file;
						f.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
					}
					else if (f.GetType().Name.Contains("MessageBox")) { told = true; f.DialogResult = DialogResult.OK; }
				}, () => cad.RenderSurface.MenuGeometries.Items["cmdImageExport"].PerformClick());
				Assert.True(told);
			}
		}

		[Fact]
		public void UnGroupInALayerThatIsNotCurrentLeavesNoGroupBehind()
		{
			using (var cad = new CADSurface())
			{
				var piece = cad.RenderSurface.CurrentLayer;
				var group = new esgGroup(new esgGraphic[] { new esgLine(10, 0, 20, 0), new esgLine(10, 0, 10, 5) });
				piece.Add(group);
				cad.RenderSurface.Layers.Add(new esgLayer("Layer 2"));
				// Making the second layer current leaves the group in a layer that is no longer
				// current.
				cad.RenderSurface.Layers.CurrentLayer = cad.RenderSurface.Layers[1];
				group.Selected = true;   // a click selects in any visible layer
				cad.RenderSurface.MenuGeometries.Items["cmdGeometriesUnGroup"].PerformClick();
				// Ungrouping must put the group's two lines back into the group's own layer, with
				// no group left there.
				Assert.Equal(2, piece.Count);
				Assert.All(piece, g => Assert.IsType<esgLine>(g));
			}
		}

		[Fact]
		public void ConvertToLinesInALayerThatIsNotCurrentReplacesTheShape()
		{
			using (var cad = new CADSurface())
			{
				var piece = cad.RenderSurface.CurrentLayer;
				cad.RenderSurface.Layers.Add(new esgLayer("Layer 2"));
				cad.RenderSurface.Layers.CurrentLayer = cad.RenderSurface.Layers[1];
				// A shape, then a group, as an imported DXF comes in.
				foreach (var shape in new esgGraphic[] { new esgRectangle(new esgPoint(0, 0), new esgPoint(10, 5)),
					new esgGroup(new esgGraphic[] { new esgRectangle(new esgPoint(20, 0), new esgPoint(30, 5)) }) })
				{
					// Each shape is added, selected and converted in turn. After the first pass
					// the rectangle is gone, so the second pass converts only the group.
					piece.Add(shape);
					shape.Selected = true;
					cad.RenderSurface.MenuGeometries.Items["cmdGeometriesToLines"].PerformClick();
				}
				// Each rectangle becomes four lines, eight in all, in the shape's own layer. The
				// current layer must stay empty.
				Assert.Equal(8, piece.Count);
				Assert.All(piece, g => Assert.IsType<esgLine>(g));
				Assert.Empty(cad.RenderSurface.Layers[1]);
			}
		}

		[Fact]
		public void CloneSelectedCopiesALegendAndAZoneAsThemselves()
		{
			using (var cad = new CADSurface())
			{
				var rs = cad.RenderSurface;
				// Dimensions > Legend, then a click where the legend goes.
				ProgramFixture.Field<ToolStripMenuItem>(cad, "cmdDrawLegend").PerformClick();
				// The click's world point (5, 5) places the legend. The pixel fields are left at
				// 0.
				var click = new ToolEventArgs(MouseButtons.Left, 1, 0, 0, 0, new esgPoint(5, 5), new esgPoint(5, 5), new esgPoint(0, 0));
				rs.ActiveTool.OnMouseDown(click);
				rs.ActiveTool.OnMouseUp(click);
				rs.CurrentLayer.Add(new esgZone { Start = new esgPoint(0, 0), End = new esgPoint(10, 0), Label = "Z1" });
				rs.SelectAll();
				rs.MenuGeometries.Items["cloneSelectedToolStripMenuItem"].PerformClick();
				// Clones are appended after the originals in selection order, and each keeps its
				// own type name.
				Assert.Equal(new[] { "Legend", "Zone", "Legend", "Zone" }, rs.CurrentLayer.Select(g => g.GeometryTypeName));
				Assert.Equal("Z1", ((esgZone)rs.CurrentLayer[3]).Label);
			}
		}

		[Fact]
		public void CloneSelectedCopiesAViewportAsAViewport()
		{
			using (var cad = new CADSurface())
			{
				var rs = cad.RenderSurface;
				// The viewport's Text and its PrintView flag, false here, must carry over to the
				// clone.
				rs.CurrentLayer.Add(new esgViewPort(0, 0, 10, 5) { Text = "Top", PrintView = false, Selected = true });
				rs.MenuGeometries.Items["cloneSelectedToolStripMenuItem"].PerformClick();
				var clone = Assert.IsType<esgViewPort>(rs.CurrentLayer[1]);
				Assert.Equal("Top", clone.Text);
				Assert.False(clone.PrintView);
			}
		}

		[Fact]
		public void RightClickMenusShowTheirTexts()
		{
			// The drawing's texts ship beside the program; here the runner is the program.
			string texts = Path.Combine(Path.GetDirectoryName(typeof(CADSurface).Assembly.Location), "ZenroTix.xmloc");
			// Copy overwrites any earlier copy, so the texts file sits beside the test runner,
			// where the control looks for it.
			File.Copy(texts, Path.Combine(Application.StartupPath, "ZenroTix.xmloc"), true);
			using (var cad = new CADSurface())
			{
				// CreateControl builds the handle so that the menu texts are loaded before they
				// are read.
				cad.CreateControl();
				Assert.Equal("Zoom Fit", cad.RenderSurface.MenuCommands.Items["cmdZoomFit"].Text);
				// No geometry menu item may still show a text that starts with "$".
				Assert.DoesNotContain(cad.RenderSurface.MenuGeometries.Items.Cast<ToolStripItem>(), item => item.Text.StartsWith("$"));
			}
		}

		[Fact]
		public void AddGeometryTooltipsNameTheirOwnTools()
		{
			using (var cad = new CADSurface())
			{
				// The popup of the Add Geometry button, loaded as it is when first shown.
				var popup = ProgramFixture.Field<SYTAREX.UI.Popups.Popup>(cad, "_popupAddGeometry").Content;
				// The popup's content is created as it would be when first shown, so its tooltips
				// are registered.
				popup.CreateControl();
				var tips = ProgramFixture.Field<SYTAREX.UI.Popups.SuperTooltip>(popup, "superTooltips");
				// Tip reads the tooltip registered for a named button on the popup.
				string Tip(string button) => tips.GetToolTip(ProgramFixture.Field<Control>(popup, button));
				// The viewport button's tip must end with its own name, and the image and V-notch
				// tips must not mention the viewport or dimension tools.
				Assert.EndsWith("Draw Viewport", Tip("cmdDrawViewPort"));
				Assert.DoesNotContain("Viewport", Tip("cmdDrawImage"));
				Assert.DoesNotContain("Dimension", Tip("drawVNotch"));
			}
		}

		[Fact]
		public void ZoomFitTakesInTheSystemLayer()
		{
			var rs = new RenderSurface { Size = new Size(200, 100) };
			// Only the system layer holds a graphic, so ZoomFit must include that layer to frame
			// anything.
			rs.Layers.SystemLayer.Add(new esgLine(0, 0, 100, -100));
			rs.ZoomFit(FitAlignment.Center, 0, false, true);
			// Scale 1 with 50 spare pixels on each side maps the view's bottom middle (100, 100)
			// to world (50, -100).
			Assert.Equal(new esgPoint(50, -100), rs.TransViewToWorld(100, 100));
		}

		[Fact]
		public void KxlLineKeepsItsWidthAndDash()
		{
			string file = Path.Combine(Path.GetTempPath(), "SurfaceTests.kxl");
			// colour 15, style 2 (dashed), width 2
			File.WriteAllText(file, "LINE 0,0,0,10,0,0,0,0,15,2,0,0,0,2\n");
			var layer = new esgLayer("");
			// The KXL importer shows an options dialog modally. As with DXF, a timer answers it,
			// started before Import and disposed after it returns.
			var accept = new Timer { Interval = 200 };
			accept.Tick += (s, e) => { foreach (var f in Application.OpenForms.OfType<frmKXLImportOptions>().ToList()) f.DialogResult = DialogResult.OK; };
			accept.Start();
			new global::MiraRa.Utilities.KXL().Import(layer, file);
			accept.Dispose();

			var line = Assert.IsType<esgLine>(Assert.Single(layer));
			// The width and dash style from the KXL record must reach the line.
			Assert.Equal(2f, line.LineWidth);
			Assert.Equal(DashStyle.Dash, line.LineDashStyle);
		}

		[Fact]
		public void AScanPlotsTheLargestSampleOfEachPixel()
		{
			// Across 400 pixels, 100000 samples give 250 samples per pixel. Pixel 200 starts at
			// sample 50000, so both echo samples fall within one pixel.
			var samples = new float[100000];
			samples[50001] = 0.3f;
			samples[50002] = -0.78f;   // a 2 ns echo between the samples a pixel starts at
			using (var chart = new AScanVisualizer { Size = new Size(400, 200), Gain = 0, SmoothingMode = SmoothingMode.None, AScan = new AScanData(samples) })
			using (var bmp = new Bitmap(400, 200))
			{
				chart.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 200));
				// lowest is the last row that holds any pure blue pixel, the bottom of the plotted
				// trace.
				int lowest = Enumerable.Range(0, 200).Last(y => Enumerable.Range(0, 400).Any(x => bmp.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb()));
				// the chart's middle is y 90 and half its height 70: -0.78 plots at 144.6
				Assert.InRange(lowest, 143, 146);
			}
		}

		[Fact]
		public void LayerExportedAsDxfReadsBack()
		{
			string file = Path.Combine(Path.GetTempPath(), "SurfaceTests.dxf");
			var layer = new esgLayer("Piece");
			layer.Add(new esgLine(1, 2, 30, 40));
			var rs = new RenderSurface();
			rs.Layers = new esgLayers(layer);
			// Export, then import through the DXF reader, answering its units dialog from a timer
			// as the other DXF tests do.
			rs.ExportDXF(file);

			var back = new esgLayer("Back");
			// the import asks for the drawing units first: accept the default (mm)
			var accept = new Timer { Interval = 200 };
			accept.Tick += (s, e) => { foreach (var f in Application.OpenForms.OfType<frmDXFImport>().ToList()) f.DialogResult = DialogResult.OK; };
			accept.Start();
			bool ok = new DXF().ImportDXF(back, file);
			accept.Dispose();

			Assert.True(ok);
			// The import wraps what it reads in a group. The one line inside must keep both ends
			// exactly.
			var lines = back.OfType<esgGroup>().Single().Graphics.OfType<esgLine>().ToList();
			var l = Assert.Single(lines);
			Assert.Equal(new esgPoint(1, 2), l.Start);
			Assert.Equal(new esgPoint(30, 40), l.End);
		}

		static LawFile TwoElementLaw()
		{
			var file = new LawFile();
			// One law with two elements. The second element's delays hold 65535, and the file must
			// write them out as given.
			var law = new FocalLaw { Frequency = 1000, Cycles = 1, SumGain = 22, Mode = 1, RAngle = 450, NumElements = 2, TXFirstElement = 1, RXFirstElement = 1 };
			law.Add(new Delay { Element = 1, TxDelay = 10, RxDelay = 12, Voltage = 45, PulseWidth = 100 });
			law.Add(new Delay { Element = 2, TxDelay = 65535, RxDelay = 65535, Voltage = 45, PulseWidth = 100 });
			file.Add(law);
			return file;
		}

		static string[] Save(LawFile file, LawFileVersion version)
		{
			string path = Path.Combine(Path.GetTempPath(), "SurfaceTests.law");
			// The true argument allows overwriting, so every save replaces the same temp file
			// before it is read back.
			file.SaveLawFile(path, version, true);
			return File.ReadAllLines(path);
		}

		[Fact]
		public void LawFileWritesEveryElement()
		{
			string[] lx1000 = Save(TwoElementLaw(), LawFileVersion.LX1000);
			// LX1000 writes a header line, one line of law values, then one line per element
			// holding the element number and its two delays.
			Assert.Equal(new[] { "LX1000\t1", "2\t1000\t1\t22\t1\t0\t450\t0\t0\t0\t0\t0\t0\t0\t1\t1\t2", "1\t10\t12", "2\t65535\t65535" }, lx1000);

			string[] lx2000 = Save(TwoElementLaw(), LawFileVersion.LX2000);
			// LX2000 adds columns to each element line, holding 0, the voltage 45 and the pulse
			// width 100 after the delays.
			Assert.Equal("1\t10\t12\t0\t45\t100", lx2000[2]);

			string[] v2 = Save(TwoElementLaw(), LawFileVersion.V2);
			Assert.Equal("V2\t1", v2[0]);
			// V2 writes the law's values as name=value lines, including the delay count.
			Assert.Contains("RAngle=450", v2);
			Assert.Contains("Delays=2", v2);
		}

		[Fact]
		public void LawFileKeepsAnExistingFileWithoutOverwrite()
		{
			// GetTempFileName creates an empty file, so the path already exists.
			string path = Path.GetTempFileName();
			// With overwrite false, saving must throw IOException and leave the existing file's
			// content empty.
			Assert.Throws<IOException>(() => TwoElementLaw().SaveLawFile(path, LawFileVersion.LX1000, false));
			Assert.Equal("", File.ReadAllText(path));
		}
	}

	// The A-scan chart as the program's A-scan window holds it.
	[Collection("Program")]
	public class AScanWindowTests
	{
		[Fact]
		public void TheAScanWindowsGainSliderRedrawsTheTrace()
		{
			// The results are copied out of the OnUI delegate into these locals and asserted after
			// it returns.
			int redraws = 0, asked = 0;
			float gain = 0;
			ProgramFixture.OnUI(() =>
			{
				// A fresh workspace with one UT probe, whose A-scan is attached to the A-scan
				// window.
				var probe = (ZennoRia.UTObjects.Traditional.UTProbe)ProgramFixture.NewWorkspace().AddProbe(ZennoRia.ProbeTypes.UT, false);
				ZennoRia.Controller.RequestRender();
				ZennoRia.Controller.MODULE_AScan = true;
				ZennoRia.Controller.AttachAScan(probe);
				var form = ZennoRia.Controller.FormAScan;
				var chart = ProgramFixture.Field<ZennoRia.AScan.AScanChart>(form, "chart");
				var spin = ProgramFixture.Field<SYTAREX.UI.Graphite.SpinSlider>(form, "spinGain");
				// Each Invalidated event counts as a redraw request from the chart.
				chart.Invalidated += delegate { redraws++; };
				// The slider moved from 20 to 30 dB, raising Changed as a drag does.
				spin.Value = 30;
				// RaiseChanged is non-public and is invoked by reflection after Value is set, so
				// the window's Changed handler runs.
				typeof(SYTAREX.UI.Graphite.SpinSlider).GetMethod("RaiseChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(spin, null);
				gain = chart.Gain;
				asked = redraws;
				form.Close();
			});
			// The chart's gain must follow the slider to 30, and the chart must have asked to
			// redraw at least once.
			Assert.Equal(30, gain);
			Assert.True(asked > 0);
		}
	}

	// The drawing's layers as the program's main view holds them.
	[Collection("Program")]
	public class DrawingLayerTests
	{
		[Fact]
		public void UndoAfterRenamingALayerBringsBackItsName()
		{
			string before = null, after = null;
			ProgramFixture.OnUI(() =>
			{
				var cad = ProgramFixture.NewWorkspace().CadSurface;
				// The layers button opens the popup holding the layer list, whose controls are
				// then read from private fields.
				ProgramFixture.Field<SYTAREX.UI.Plastic.ToolButton>(cad, "cmdLayersPopup").PerformClick();
				var list = ProgramFixture.Field<global::MiraRa.Controls.LayerList>(cad, "_popupLayersControl");
				before = cad.Layers.CurrentLayer.Name;
				// The Rename button, a new name typed into its box and Enter.
				ProgramFixture.Field<ToolStripButton>(list, "cmdRename").PerformClick();
				var box = ProgramFixture.Field<TextBox>(list, "txtRename");
				box.Text = before + " renamed";
				// OnKeyDown with Return commits the name typed into the rename box.
				typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
				// The popup is closed before the undo, as a user's click elsewhere would close it.
				ProgramFixture.Field<ToolStripDropDown>(cad, "_popupLayerSettings").Close();
				// One undo step must restore the name read before the rename.
				ZennoRia.Controller.View.PerformUndo(1);
				after = cad.Layers.CurrentLayer.Name;
			});
			Assert.Equal(before, after);
		}

		[Fact]
		public void UndoAfterMovingGeometriesToAnotherLayerPutsThemBack()
		{
			int[] counts = null;
			ProgramFixture.OnUI(() =>
			{
				var cad = ProgramFixture.NewWorkspace().CadSurface;
				var line = new esgLine(0, 0, 10, 0);
				cad.Layers.CurrentLayer.Add(line);
				cad.Layers.Add(new esgLayer("Layer 2"));
				// The snapshot records the state with the line in the first layer. The move that
				// follows is the step the undo reverses.
				ZennoRia.Controller.UndoSnapshot("Line drawn");
				// The line selected, the second layer made current, then the Move Geometries button.
				line.Selected = true;
				cad.Layers.CurrentLayer = cad.Layers[1];
				ProgramFixture.Field<SYTAREX.UI.Plastic.ToolButton>(cad, "cmdLayersPopup").PerformClick();
				var list = ProgramFixture.Field<global::MiraRa.Controls.LayerList>(cad, "_popupLayersControl");
				// Move Geometries moves the selected line into the current layer, which is the
				// second layer here.
				ProgramFixture.Field<ToolStripButton>(list, "cmdMoveGeometries").PerformClick();
				ProgramFixture.Field<ToolStripDropDown>(cad, "_popupLayerSettings").Close();
				ZennoRia.Controller.View.PerformUndo(1);
				counts = cad.Layers.Select(l => l.Count).ToArray();
			});
			// After the undo the line is back in the first layer and the second layer still
			// exists, empty.
			Assert.Equal(new[] { 1, 0 }, counts);   // the line back in the first layer, the second still there
		}

		[Fact]
		public void UndoAfterLockingALayerKeepsTheEditBeforeIt()
		{
			int count = 0;
			bool locked = true;
			ProgramFixture.OnUI(() =>
			{
				var cad = ProgramFixture.NewWorkspace().CadSurface;
				var layer = cad.Layers.CurrentLayer;
				layer.Add(new esgLine(0, 0, 10, 0));
				ZennoRia.Controller.UndoSnapshot("Line drawn");
				ProgramFixture.Field<SYTAREX.UI.Plastic.ToolButton>(cad, "cmdLayersPopup").PerformClick();
				var list = ProgramFixture.Field<global::MiraRa.Controls.LayerList>(cad, "_popupLayersControl");
				// A click on the lock icon of the first row, below the list's toolbar.
				int y = ProgramFixture.Field<ToolStrip>(list, "toolbar").Height + 5;
				typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 30, y, 0) });
				ProgramFixture.Field<ToolStripDropDown>(cad, "_popupLayerSettings").Close();
				// The lock must take effect before the undo, so the undo has something to reverse.
				// Afterwards the layer must be unlocked and the line drawn earlier still present.
				Assert.True(layer.Locked);
				ZennoRia.Controller.View.PerformUndo(1);
				count = cad.Layers.CurrentLayer.Count;
				locked = cad.Layers.CurrentLayer.Locked;
			});
			Assert.Equal(1, count);
			Assert.False(locked);
		}
	}
}
