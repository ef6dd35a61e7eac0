using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MiraRa;
using Xunit;
using ZennoRia;
using ZennoRia.CalBlock;
using ZennoRia.Controls.Misc_IU;
using ZennoRia.UTObjects.Weld;

namespace Tests.CalBlock
{
	[Collection("Program")]
	public class CalBlockTests
	{
		// The program, started from its own Main.
		static Form App => ProgramFixture.Form;

		// Runs on the program's UI thread; the zonal modules' flags are put back afterwards.
		static void OnUI(Action a)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo error = null;
			var r = App.BeginInvoke((Action)(() =>
			{
				bool zonal = Controller.MODULE_Zonal, calBlock = Controller.MODULE_ZonalCalBlock;
				try { a(); }
				catch (Exception e) { error = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e is TargetInvocationException ? e.InnerException : e); }
				finally
				{
					// The designers are closed and the edits dropped, so the next test starts clean.
					Controller.CloseParameterForms();
					Document.Changed = false;
					Controller.MODULE_Zonal = zonal;
					Controller.MODULE_ZonalCalBlock = calBlock;
				}
			}));
			Assert.True(r.AsyncWaitHandle.WaitOne(60000), "the UI thread did not answer: " + string.Join(" | ", Application.OpenForms.Cast<Form>().Select(f => f.Text + ": " + string.Join(",", f.Controls.Cast<Control>().Select(c => c.Text)))));
			error?.Throw();
		}

		static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);

		// The test's own unlock (as when a key is found) with the zonal modules' flags, then the view's New Workspace.
		static void NewUnlockedWorkspace()
		{
			Controller.View.ActivateLicense();
			Controller.MODULE_Zonal = Controller.MODULE_ZonalCalBlock = true;
			Document.Changed = false;
			((ToolStripItem)typeof(BeamToolView).GetField("cmdFileNewWorkspace", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Controller.View)).PerformClick();
		}

		[Fact]
		public void StandardBlockDrawsAnSdhAndANotchAndKeepsThemInABtcbFile()
		{
			string file = Path.Combine(Path.GetTempPath(), "calblocktest.btcb");
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Controller.ShowStandardCalBlockDesigner(new System.Drawing.Point(0, 0));
				var designer = Controller.StandardCalBlockEditor;
				Call(designer, "TargetItemClicked", null, "SDH");
				Call(designer, "TargetItemClicked", null, "Notch");

				CalBlockPiece block = Document.CalBlock;
				block.AutoThickness = false;
				block.Thickness = 40;
				var sdh = (StandardTargetSDH)block._targets[0];
				sdh.XMode = FactorModes.Absolute;
				sdh.Xabs = 30;
				sdh.Yfactor = 0.25f;
				var notch = (StandardTargetNotch)block._targets[1];
				notch.XMode = FactorModes.Absolute;
				notch.Xabs = 60;
				notch.DepthAbs = 3;

				// The side view spans x -Width/2..Width/2 and y 0..-Thickness; the hole is anchored bottom left, the notch top left.
				var layer = new esgLayer("");
				block.RenderSideView(layer);
				double left = -block.Width / 2;
				var hole = layer.OfType<esgCircle>().Single(g => g.Name == "_SDH");
				Assert.Equal(left + 30, hole.Center.X, 3);
				Assert.Equal(-40 + 0.25 * 40, hole.Center.Y, 3);
				var cut = layer.OfType<esgPolygon>().Single(g => g.Name == "_Notch").BoundingRectangle();
				Assert.Equal(left + 60, (cut.Left + cut.Right) / 2, 3);
				Assert.Equal(3, Math.Abs(cut.Top - cut.Bottom), 3);
				Assert.Equal(0, Math.Max(cut.Top, cut.Bottom), 3);

				// Written the way the designer's Export writes, read back through its Import.
				var doc = new XmlDocument();
				XmlElement root = doc.CreateElement("CalBlock");
				root.AppendChild(block.BuildXMLNode(doc));
				doc.AppendChild(root);
				doc.Save(file);
				Document.New();
				Call(designer, "ImportCalBlock", file);

				Assert.Collection(Document.CalBlock._targets,
					t => Assert.Equal(30, ((StandardTargetSDH)t).X, 3),
					t => Assert.Equal(3, ((StandardTargetNotch)t).Depth, 3));
				Assert.Equal(40, Document.CalBlock.Thickness, 3);
				Assert.Equal(2, designer.Controls.Find("panel", true)[0].Controls.Count);
			});
		}

		[Fact]
		public void AutoBlockFillsTheBlockFromTheTemplateForItsThickness()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Controller.ShowStandardCalBlockDesigner(new System.Drawing.Point(0, 0));
				var designer = Controller.StandardCalBlockEditor;
				Document.CalBlock.AutoThickness = false;
				Document.CalBlock.Thickness = 40;
				Call(designer, "cmdAutoBlock_Click", null, EventArgs.Empty);

				// 38mmT: holes at 1/4T, 1/2T and 3/4T, placed for the block's own thickness, which stays.
				Assert.Equal(40, Document.CalBlock.Thickness, 3);
				Assert.Equal(new[] { 10f, 20f, 30f }, Document.CalBlock._targets.Select(t => ((StandardTargetSDH)t).Y));
				Assert.Equal(3, designer.Controls.Find("panel", true)[0].Controls.Count);
			});
		}

		[Fact]
		public void ZonalBlockForAVWeldHasATargetPerZoneAndKeepsThemInAnEbcbFile()
		{
			string file = Path.Combine(Path.GetTempPath(), "calblocktest.ebcb");
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Document.ZonalCalBlock.VolumetricsBuilder.Enabled = true;
				Document.ZonalCalBlock.VolumetricRootsBuilder.Enabled = true;
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				Assert.True(designer.Visible);
				designer.Generate(true);

				ZonalCalBlock block = Document.ZonalCalBlock;
				esgAdvancedWeldBevel weld = Document.SubjectPiece.AdvancedWeldBevel;
				foreach (WeldZone zone in weld.Zones.Where(z => z.Type != WeldZone.ZoneTypes.Root))
					Assert.Contains(block.AutoZoneTargets, t => t.ZoneName == zone.Name);
				// Root notches sit on the inside surface, cap notches on the outside.
				Assert.Contains(block.AutoZoneTargets, t => t.Type == CalBlockTargetTypes.RootNotch && Math.Abs(t.Y + block.Thickness) < 1e-6);
				Assert.Contains(block.AutoZoneTargets, t => t.Type == CalBlockTargetTypes.CapNotch && t.Y == 0);
				// Upstream targets lie before the joint of the two halves, downstream ones after it.
				Assert.All(block.AllTargets, t => Assert.True(t.Stream == CalBlockSides.Downstream ? t.Position >= block.CenterPosition : t.Position <= block.CenterPosition + 1e-6, t.Name));

				block.Width = 80;
				block.ManualZoneTargets.Add(ZoneTargetBuilder.BuildSDH(block, CalBlockSides.Upstream, "SDH 1", new esgPoint(-12, -5), 2, 30, 5));
				int count = block.AllTargets.Count;
				designer.CopyModelToView();
				designer.CopyViewToModel();
				block.XMLFileSave(file);

				Document.ZonalCalBlock = new ZonalCalBlock();
				designer.Reset();
				Document.ZonalCalBlock.XMLFileLoad(file);
				designer.CopyModelToView();
				designer.Generate(false);

				block = Document.ZonalCalBlock;
				Assert.Equal(80, block.Width, 3);
				Assert.True(block.VolumetricsBuilder.Enabled);
				Assert.Equal(count, block.AllTargets.Count);
				ZoneTarget sdh = Assert.Single(block.ManualZoneTargets);
				Assert.Equal(CalBlockTargetTypes.SideDrilledHole, sdh.Type);
				Assert.Equal(-12, sdh.X, 6);
			});
		}

		[Fact]
		public void SpsSheetIsImportedIntoTargets()
		{
			string sheet = Path.Combine(Path.GetDirectoryName(typeof(CalBlockTests).Assembly.Location), "..", "CalBlock", "SPSTestPiece.xls");
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				Assert.True((bool)Call(designer, "ImportSPSTestPieceParameters", sheet));

				ZonalCalBlock block = Document.ZonalCalBlock;
				Assert.Equal(12.75 * 25.4, Document.SubjectPiece.OD, 2);
				Assert.Equal(20, Document.SubjectPiece.Thickness, 3);
				Assert.Equal("CB-001", block.Details["CalBlockNo"]);
				Assert.Equal(50, block.Width, 3);
				Assert.Equal(5, block.OverlapWidth, 3);
				Assert.Equal(30, block.USWingLength, 3);
				Assert.Equal(20, block.DSCenterLength, 3);

				// A mirrored cap notch pair, one upstream root notch and one downstream fill hole; the TEMP row is skipped.
				Assert.Collection(block.ManualZoneTargets,
					t => { Assert.Equal(CalBlockTargetTypes.CapNotch, t.Type); Assert.Equal(CalBlockSides.Upstream, t.Stream); Assert.Equal(-8, t.X, 6); Assert.Equal(-15, t.Position, 6); Assert.Equal(1.5, t.Depth, 6); },
					t => { Assert.Equal(CalBlockTargetTypes.CapNotch, t.Type); Assert.Equal(CalBlockSides.Downstream, t.Stream); Assert.Equal(8, t.X, 6); Assert.True(t.SymmetricCopy); },
					t => { Assert.Equal(CalBlockTargetTypes.RootNotch, t.Type); Assert.Equal(-4, t.X, 6); Assert.Equal(-20, t.Y, 6); Assert.Equal(1, t.Width, 6); },
					t => { Assert.Equal(CalBlockTargetTypes.Fill, t.Type); Assert.Equal(CalBlockSides.Downstream, t.Stream); Assert.Equal(-10, t.Y, 6); Assert.Equal(60, t.Angle, 6); Assert.Equal(3, t.Width, 6); });
				Assert.True(block.WTStripBuilder.Enabled);
				Assert.Equal(17, block.WTStripBuilder.Depth, 6);
				Assert.Equal(25, block.WTStripBuilder.Length, 6);
				Assert.All(block.ManualZoneTargets, t => Assert.True(t.Manual));

				// As the designer's Open goes on: show, generate. The sheet's rows and its wall-thickness
				// strip; no centre notch that the sheet does not list.
				designer.CopyModelToView();
				designer.Generate(false);
				Assert.Equal(4, block.ManualZoneTargets.Count);
				Assert.Equal(CalBlockTargetTypes.WTStrip, Assert.Single(block.AutoZoneTargets).Type);
			});
		}

		[Fact]
		public void TheSideDrawingAddedFromTheZonalDesignerShowsTheHeatAffectedZone()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Document.ZonalCalBlock.ShowHAZ = true;
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				designer.Generate(true);
				var surface = ProgramFixture.Field<RenderSurface>(designer, "surface");
				Func<int> designerHAZ = () => surface.Layers.AllLayers.Where(l => l != null).SelectMany(l => l.Cast<esgGraphic>()).Count(g => g.Name == "HAZ");
				int before = designerHAZ();

				// The designer's Add to Drawing Set puts a side and a top drawing of the block in the set.
				Call(designer, "cmdAddDrawingSet_Click", designer, EventArgs.Empty);
				Drawing side = Document.DrawingSet.Last(d => d.Name == "Calibration Block - Side");
				Assert.Contains(side.Layers.Graphics, g => g.Name == "HAZ");
				Assert.Equal(before, designerHAZ());
			});
		}

		[Fact]
		public void ABlockFileOpenedInManualModeHoldsEachTargetOnce()
		{
			string file = Path.Combine(Path.GetTempPath(), "calblocktest-manual.ebcb");
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				designer.Generate(true);
				ProgramFixture.Field<ToolStripItem>(designer, "cmdManual").PerformClick();
				int count = Document.ZonalCalBlock.AllTargets.Count;
				Document.ZonalCalBlock.XMLFileSave(file);

				// Read back as the designer's Import reads the file it was given.
				Document.ZonalCalBlock.XMLFileLoad(file);
				designer.CopyModelToView();
				designer.Generate(false);

				Assert.Equal(count, Document.ZonalCalBlock.AllTargets.Count);
			});
			File.Delete(file);
		}

		[Fact]
		public void InTheThreeDViewABlockPositionedFromItsDownstreamEdgeHoldsItsTargets()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				designer.Generate(true);
				ZonalCalBlock block = Document.ZonalCalBlock;
				var dsEdge = ProgramFixture.Field<RadioButton>(designer, "rdoDSEdge");
				dsEdge.Checked = true;
				Assert.Equal(PositionFrom.DS, block.PositionFrom);

				// The designer's 3D button draws the block's sections and its targets into its surface.
				ProgramFixture.Field<ToolStripItem>(designer, "cmd3D").PerformClick();
				var surface = ProgramFixture.Field<RenderSurface>(designer, "surface");
				var targets = block.AllTargets.Select(t => t.SideTarget.Primative ?? t.SideTarget).ToList();
				var sections = surface.Layers.SystemLayer.Cast<esgGraphic>().Where(g => g is esgPolygon && !targets.Contains(g) && g != Document.SubjectPiece.WeldGeometry).ToList();
				double start = sections.Min(g => g.ExtrudeZ), end = sections.Max(g => g.ExtrudeZ + g.ExtrudeDepth);
				Assert.All(targets, g => Assert.InRange(g.ExtrudeZ, start, end));
			});
		}

		[Fact]
		public void AManualTargetStaysInPlaceWhenThePositionsAreMeasuredFromAnotherEdge()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				ZonalCalBlock block = Document.ZonalCalBlock;
				block.AutoPositioning = false;
				designer.CopyModelToView();
				designer.Generate(true);
				ZoneTarget sdh = ZoneTargetBuilder.BuildSDH(block, CalBlockSides.Upstream, "SDH 1", new esgPoint(-12, -5), 2, 30, 5);
				sdh.Manual = true;
				sdh.Position = 100;
				block.ManualZoneTargets.Add(sdh);
				designer.Generate(false);
				double fromUpstreamEdge = sdh.PositionRelative;

				// Each "Position from" choice in turn: the hole keeps its distance from the upstream edge.
				foreach (string choice in new[] { "rdoCenter", "rdoDSEdge", "rdoUSEdge", "rdoDSEdge", "rdoCenter", "rdoUSEdge" })
				{
					ProgramFixture.Field<RadioButton>(designer, choice).Checked = true;
					Assert.Equal(fromUpstreamEdge, sdh.PositionRelative, 6);
				}
				Assert.Equal(100, sdh.Position, 6);
			});
		}

		[Fact]
		public void OverlappedNotchesShareAPlaceOnlyOnePerSurface()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				designer.Generate(true);

				// With Overlap Notches on, a cap notch and a root notch may sit at one place along the block, but two root notches may not.
				ZonalCalBlock block = Document.ZonalCalBlock;
				Assert.True(block.OverlapNotches);
				var notches = block.AllTargets.Where(t => ZoneTargetBuilder.IsTargetNotch(t.Type)).ToList();
				Assert.Contains(notches, t => t.Name == "RT 1.0");
				Assert.All(notches.GroupBy(t => new { t.Stream, t.Position }), g => Assert.Equal(g.Count(), g.Select(t => ZoneTargetBuilder.IsTargetID(t.Type, t.Angle)).Distinct().Count()));
			});
		}

		[Fact]
		public void MiscDimsOffLeavesTheSideDrilledHoleUndimensioned()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				ZonalCalBlock block = Document.ZonalCalBlock;
				block.DisableAllBuilders();
				block.CenterNotchBuilder.Enabled = false;
				block.SDHODBuilder.Enabled = true;
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				designer.Generate(true);
				var surface = ProgramFixture.Field<RenderSurface>(designer, "surface");
				Assert.NotEmpty(surface.CurrentLayer.OfType<esgDimension>());

				// The Misc group's dimensions button, as the Notches and Fills groups' buttons do, hides the group's dimensions in the side view.
				var dims = ProgramFixture.Field<ToolStripButton>(designer, "cmdMiscDimsVisible");
				Assert.True(dims.Checked);
				dims.PerformClick();
				Assert.False(block.MiscDimsVisible);
				Assert.Contains(surface.CurrentLayer.OfType<esgGraphic>(), g => g is esgTargetSideHole);
				Assert.Empty(surface.CurrentLayer.OfType<esgDimension>());
			});
		}

		[Fact]
		public void AnUpstreamSideDrilledHoleHasItsCentrelineDimensionAboveTheBlock()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				ZonalCalBlock block = Document.ZonalCalBlock;
				block.DisableAllBuilders();
				block.SDHODBuilder.Enabled = true;
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				designer.Generate(true);

				// The side view dimensions the hole from the weld centreline with a bar above the outside surface, as for every other target.
				var surface = ProgramFixture.Field<RenderSurface>(designer, "surface");
				esgTargetSideHole hole = surface.CurrentLayer.OfType<esgTargetSideHole>().Single();
				Assert.True(hole.Center.X < 0);
				esgDimension dim = surface.CurrentLayer.OfType<esgDimension>().Single(d => d.Start.Y == d.End.Y);
				Assert.True(new esgLine(dim.Start, dim.End).ParallelLine(-dim.BarHeight).Start.Y > 0);
			});
		}

		[Fact]
		public void WithManualPositioningAPositionTypedInTheTableForAnAutoTargetIsKept()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				designer.Generate(true);
				ProgramFixture.Field<ToolStripItem>(designer, "cmdManual").PerformClick();
				ProgramFixture.Answering(f => f.DialogResult = DialogResult.Yes, () => ProgramFixture.Field<CheckBox>(designer, "chkAutoPositioning").Checked = false);
				ProgramFixture.Field<ToolStripItem>(designer, "cmdTable").PerformClick();

				// The Position cell of the upstream CN 1.0 notch is open to edit without auto positioning; the value typed stays.
				var table = ProgramFixture.Field<DataGridView>(designer, "dgvTargets");
				DataGridViewRow row = table.Rows.Cast<DataGridViewRow>().First(r => ((ZoneTarget)r.DataBoundItem).Name == "CN 1.0" && ((ZoneTarget)r.DataBoundItem).Stream == CalBlockSides.Upstream);
				Assert.False(row.Cells["clmPosition"].ReadOnly);
				table.ClearSelection();
				row.Selected = true;
				table.CurrentCell = row.Cells["clmPosition"];
				row.Cells["clmPosition"].Value = 77.0;
				Assert.Equal(77, Document.ZonalCalBlock.AllTargets.Single(t => t.Name == "CN 1.0" && t.Stream == CalBlockSides.Upstream).PositionRelative, 6);
			});
		}

		[Fact]
		public void InTheTopViewThePositionDimensionsOfBothStreamsStandOutsideTheBlock()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				designer.Generate(true);
				ProgramFixture.Field<ToolStripItem>(designer, "cmdTop").PerformClick();

				// Each target's position is dimensioned from its stream's end with the bar beside the block's outer edge, upstream on the left, downstream on the right.
				ZonalCalBlock block = Document.ZonalCalBlock;
				var surface = ProgramFixture.Field<RenderSurface>(designer, "surface");
				var dims = surface.CurrentLayer.OfType<esgDimension>().Where(d => Math.Abs(Math.Abs(d.Start.X) - block.Width / 2) < 1e-6).ToList();
				Assert.Contains(dims, d => d.Start.X < 0);
				Assert.Contains(dims, d => d.Start.X > 0);
				Assert.All(dims, d => Assert.True(Math.Abs(new esgLine(d.Start, d.End).ParallelLine(-d.BarHeight).Start.X) > block.Width / 2));
			});
		}

		[Fact]
		public void ATofdTipMovedInTheTableShowsItsNewDepth()
		{
			OnUI(() =>
			{
				NewUnlockedWorkspace();
				Document.ZonalCalBlock.TOFDODBuilder.Enabled = true;
				Controller.ShowZonalCalBlockDesigner();
				var designer = Controller.ZonalCalBlockEditor;
				designer.Generate(true);
				ProgramFixture.Field<ToolStripItem>(designer, "cmdManual").PerformClick();
				ProgramFixture.Field<ToolStripItem>(designer, "cmdTable").PerformClick();

				// The TOFD notch's tip is moved from 2 mm to 6 mm under the outside surface; its Depth follows.
				var table = ProgramFixture.Field<DataGridView>(designer, "dgvTargets");
				DataGridViewRow row = table.Rows.Cast<DataGridViewRow>().First(r => ((ZoneTarget)r.DataBoundItem).Name == "TOFD OD");
				Assert.Equal(2, ((ZoneTarget)row.DataBoundItem).Depth, 6);
				table.ClearSelection();
				row.Selected = true;
				table.CurrentCell = row.Cells["clmY"];
				row.Cells["clmY"].Value = -6.0;
				ZoneTarget tofd = Document.ZonalCalBlock.AllTargets.Single(t => t.Name == "TOFD OD");
				Assert.Equal(-6, tofd.Y, 6);
				Assert.Equal(6, tofd.Depth, 6);
			});
		}
	}
}
