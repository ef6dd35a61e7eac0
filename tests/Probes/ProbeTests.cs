/*
 * Exercises the probe model of the running program: saving and reloading probes through the
 * workspace XML, cloning, the side-view geometry of wedges and transducers, beam refraction and
 * mode conversion, the PA wedge catalog and its picker, and the compact and full probe bars. The
 * document is shared by the whole run, so each test clears Document.Probes or opens a new
 * workspace before adding probes, and Dispose clears them again after every test. Tests that drive
 * forms run their body on the program's UI thread through ProgramFixture.OnUI. Tests that switch
 * the probe bar to compact or change units switch them back in a finally block.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MiraRa;
using Xunit;
using ZennoRia;
using ZennoRia.Misc_Forms;
using ZennoRia.Modules.FocalLaw;
using ZennoRia.PA;
using ZennoRia.TOFD;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects.Traditional;

namespace Tests.Probes
{
	/// <summary>
	/// Joining the Program collection gives these tests the one ProgramFixture and its running
	/// program, and keeps them from running alongside other tests in that collection.
	/// </summary>
	[Collection("Program")]
	public class ProbeTests : IDisposable
	{
		// The document is shared by the whole run: leave it without probes.
		public void Dispose() => Document.Probes.Clear();

		/// <summary>
		/// Reads an instance field by name, public or not. GetField returns null for an unknown
		/// name, so a misspelt name ends in a NullReferenceException rather than a default value.
		/// </summary>
		static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		/// <summary>
		/// Calls the protected Control.OnClick so the control's Click handlers run as on a real
		/// click, with no mouse and no need for the control to be on screen.
		/// </summary>
		static void Click(Control c) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });

		// Clicks the catalog tile of partNo in the wedge picker once it is open.
		static EventHandler PickInPicker(string partNo, Action<int> listed) => (s, e) =>
		{
			// The open forms are copied to a list first, because Close removes a form from
			// Application.OpenForms while the loop is still walking it.
			foreach (frmVisualWedgePicker f in Application.OpenForms.OfType<frmVisualWedgePicker>().ToList())
			{
				// The tile list is searched in all children, and [0] throws if the picker has no
				// control named flowList.
				var tiles = f.Controls.Find("flowList", true)[0].Controls.OfType<WedgePickerPreview>().ToList();
				// Reports the tile count each time the handler runs, so the caller keeps the count
				// from the last pass.
				listed(tiles.Count);
				var tile = tiles.FirstOrDefault(t => t.PartNo == partNo);
				// With no tile for the part number the picker is closed, so the modal ImportWedge
				// call returns and the test fails on its assertions instead of hanging.
				if (tile == null) f.Close();
				else Click(tile);
			}
		};

		/// <summary>
		/// Serialises each probe into a throwaway XmlDocument and keeps only the outer XML strings,
		/// so probe lists taken before and after a reload can be compared as plain string arrays.
		/// </summary>
		static string[] ProbesXml()
		{
			var doc = new XmlDocument();
			return Document.Probes.Select(p => p.BuildXMLNode(doc).OuterXml).ToArray();
		}

		[Fact]
		public void ProbesSurviveTheWorkspaceXml()
		{
			// Clearing first makes the three probes added below the whole list, which the type and
			// order checks rely on.
			Document.Probes.Clear();
			var pa = (PAProbe)Document.AddProbe(ProbeTypes.PA);
			pa.Name = "PA 1";
			pa.FrontPosition = -35.5f;
			pa.SidePosition = 4;
			pa.Wedge.Angle = 39;
			pa.Wedge.PartNumber = "W-39";
			pa.Transducer.TotalElements = 32;
			var ut = (UTProbe)Document.AddProbe(ProbeTypes.UT);
			ut.Mirrored = true;
			ut.FrontPosition = 25;
			ut.Wedge.Angle = 45;
			ut.Transducer.Frequency = 2.25f;
			var tofd = (TOFDProbe)Document.AddProbe(ProbeTypes.TOFD);
			tofd.CrossoverDepth = 14;
			tofd.ShowLocusCurve = true;
			// The probes' own XML is taken before the round trip, so the later comparison covers
			// every serialised property, not only the few checked one by one.
			string[] saved = ProbesXml();

			// Reading WorkspaceXML serialises the whole document; after clearing the probes,
			// assigning it back has to rebuild them from that text alone.
			string workspace = Document.WorkspaceXML;
			Document.Probes.Clear();
			Document.WorkspaceXML = workspace;

			// Types and order are compared: a reload has to give each probe back as its own
			// subclass, in the order it was added.
			Assert.Equal(new[] { typeof(PAProbe), typeof(UTProbe), typeof(TOFDProbe) }, Document.Probes.Select(p => p.GetType()));
			Assert.Equal(saved, ProbesXml());
			var pa2 = (PAProbe)Document.Probes[0];
			// The reloaded probe keeps the ID of the one saved, unlike a clone, which gets a new
			// ID.
			Assert.Equal(pa.ID, pa2.ID);
			Assert.Equal("PA 1", pa2.Name);
			Assert.Equal(39f, pa2.Wedge.Angle);
			Assert.Equal(32, pa2.Transducer.TotalElements);
			Assert.True(Document.Probes[1].Mirrored);
			Assert.Equal(2.25f, Document.Probes[1].Transducer.Frequency);
			Assert.Equal(14f, ((TOFDProbe)Document.Probes[2]).CrossoverDepth);
		}

		/// <summary>
		/// Runs once plain and once mirrored, so the expected points are written with pa.Flip and
		/// the same assertions hold both ways.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void SideViewPlacesWedgeAndTransducerAtTheProbe(bool mirrored)
		{
			Document.Probes.Clear();
			var pa = (PAProbe)Document.AddProbe(ProbeTypes.PA);
			pa.FrontPosition = 30;
			pa.Mirrored = mirrored;
			var layer = new esgLayer("side");
			pa.RenderSideView(layer, true);

			// The wedge's front bottom is the probe's position, the back lies Length behind it.
			var wedge = (esgPolygon)layer.Single(g => g.Name == "WedgeOutline");
			// The expected positions are built from FrontPositionWithOffset, not FrontPosition,
			// because the outline is drawn at the offset position.
			double front = pa.FrontPositionWithOffset;
			Assert.Equal(front, wedge.Points[0].X, 4);
			Assert.Equal(0, wedge.Points[0].Y, 4);
			// The back point lies Length away from the front, on the side chosen by the sign of
			// Flip.
			Assert.Equal(front - pa.Wedge.Length * pa.Flip, wedge.Points[1].X, 4);
			// The transducer face starts on the wedge, Xt ahead of the back and Z up.
			var transducer = (esgPolygon)layer.Single(g => g.Name == "TransducerOutline");
			esgLine face = pa.Transducer.TransducerBaseline();
			// The face starts Length minus Xt from the front, which is Xt ahead of the back, and
			// at height Z above the contact face.
			Assert.Equal(front - (pa.Wedge.Length - pa.Wedge.Xt) * pa.Flip, face.Start.X, 4);
			Assert.Equal(pa.Wedge.Z, face.Start.Y, 4);
			// The outline's points are not compared by index; any point within 1e-4 of the face's
			// end counts.
			Assert.Contains(transducer.Points, p => p.Distance(face.End) < 1e-4);

			// Dragging the side view moves the probe, and its outline goes with it.
			var view = new esgProbeSideView(pa);
			esgPoint[] before = view.BoundingPoints();
			// Moving the handle 5 to the right of the drawn front moves the probe by 5:
			// FrontPosition goes from 30 to 35 and FrontY takes the handle's Y of 2.
			view.MoveHandle = new esgPoint(front + 5, 2);
			Assert.Equal(35f, pa.FrontPosition);
			Assert.Equal(2f, pa.FrontY);
			// The first bounding point is taken again after the move, so the view reads the
			// probe's new position rather than a stored copy.
			Assert.Equal(before[0].X + 5, view.BoundingPoints()[0].X, 4);
		}

		[Fact]
		public void UTWedgeFrontFollowsTheProbe()
		{
			Document.Probes.Clear();
			var ut = (UTProbe)Document.AddProbe(ProbeTypes.UT);
			ut.FrontPosition = 12;
			var layer = new esgLayer("side");
			ut.RenderSideView(layer, true);
			// Takes the first geometry in the layer as the wedge outline, so the check depends on
			// the outline being drawn first.
			var outline = (esgPolygon)layer.First();
			// Unmirrored, the wedge lies behind the probe, so its rightmost point is the front
			// position.
			Assert.Equal(ut.FrontPositionWithOffset, outline.Points.Max(p => p.X), 4);
			ut.Mirrored = true;
			// After mirroring, the outline is taken straight from the wedge without rendering
			// again, and its leftmost point has to be the front.
			Assert.Equal(ut.FrontPositionWithOffset, ut.Wedge.SideViewOutline().Points.Min(p => p.X), 4);
		}

		[Fact]
		public void AnImmersionBeamRefractsFromTheWaterIntoThePiece()
		{
			Document.Probes.Clear();
			var ut = (UTProbe)Document.AddProbe(ProbeTypes.UT);
			ut.WedgeMode = ProbeWedgeModes.Immersion;
			ut.Wedge.Angle = 10;
			ut.FrontY = 20;
			// The leg after the water path goes down into the piece as shear, at Snell's angle from the normal.
			esgLine leg = ut.CalculateBeam().GetShearBeamPath().Segment(1);
			// Snell's law with 1.48 in the place of the incident velocity: sin(out) =
			// VelocityShear / 1.48 × sin(10°), turned back into degrees.
			double snell = esgMath.Degrees(Math.Asin(Document.SubjectPiece.VelocityShear / 1.48 * Math.Sin(esgMath.Radians(10))));
			Assert.True(leg.End.Y < leg.Start.Y);
			// Atan2 of the horizontal run over the downward drop gives the angle from the vertical
			// normal; Abs makes it hold whichever way the leg runs, within half a degree of
			// Snell's angle.
			Assert.InRange(Math.Abs(esgMath.Degrees(Math.Atan2(leg.End.X - leg.Start.X, leg.Start.Y - leg.End.Y))), snell - 0.5, snell + 0.5);
		}

		[Fact]
		public void CloneIsIndependent()
		{
			Document.Probes.Clear();
			var pa = (PAProbe)Document.AddProbe(ProbeTypes.PA);
			pa.Name = "Original";
			pa.FrontPosition = 10;
			var clone = (PAProbe)pa.Clone();

			// A clone gets its own ID while the name, position and other settings are copied over.
			Assert.NotEqual(pa.ID, clone.ID);
			Assert.Equal("Original", clone.Name);
			Assert.Equal(10f, clone.FrontPosition);
			// The clone's wedge and transducer point back to the clone, not to the probe they were
			// copied from.
			Assert.Same(clone, clone.Wedge.Probe);
			Assert.Same(clone, clone.Transducer.Probe);
			clone.FrontPosition = 50;
			clone.Wedge.Angle = 55;
			clone.Transducer.TotalElements = 8;
			Assert.Equal(10f, pa.FrontPosition);
			// The original's wedge angle was never set, so it still has the value a new PA probe
			// starts with, untouched by the clone's change to 55.
			Assert.Equal(36f, pa.Wedge.Angle);
			Assert.NotEqual(8, pa.Transducer.TotalElements);

			// The TOFD clone is checked the same way, including its own CrossoverDepth and wedge.
			var tofd = (TOFDProbe)Document.AddProbe(ProbeTypes.TOFD);
			tofd.CrossoverDepth = 7;
			var tofdClone = (TOFDProbe)tofd.Clone();
			tofdClone.CrossoverDepth = 3;
			tofdClone.Wedge.Angle = 70;
			Assert.Equal(7f, tofd.CrossoverDepth);
			Assert.NotEqual(70f, tofd.Wedge.Angle);
		}

		[Fact]
		public void WedgePickerListsTheCatalogAndLoadsThePickedWedge()
		{
			// The expected rows are read straight from the catalog file with its schema,
			// independent of the Controller's loading path.
			string catalog = Common.CatalogFileSpec();
			var expected = new DataSet();
			expected.ReadXml(catalog, XmlReadMode.ReadSchema);
			DataTable rows = expected.Tables["PAWedges"];

			DataTable table = Controller.GetCatalogTable("PAWedges");
			Assert.Equal(rows.Rows.Count, table.Rows.Count);
			// Part numbers are compared as ordered sequences, so the Controller's table must keep
			// the file's row order as well as its count.
			Assert.Equal(rows.Rows.Cast<DataRow>().Select(r => r["PartNo"]), table.Rows.Cast<DataRow>().Select(r => r["PartNo"]));

			Document.Probes.Clear();
			var pa = (PAProbe)Document.AddProbe(ProbeTypes.PA);
			// Picks the first wedge steeper than 30 degrees, so the loaded angle differs from the
			// angle a new probe starts with.
			DataRow pick = rows.Rows.Cast<DataRow>().First(r => Convert.ToDouble(r["Angle"]) > 30);
			int listed = -1;
			EventHandler click = PickInPicker((string)pick["PartNo"], n => listed = n);
			Action pickOne = () =>
			{
				// Idle fires while the modal picker's message loop is waiting, so the click runs
				// once the picker is open. It is removed in finally so no later test inherits it.
				Application.Idle += click;
				// ImportWedge blocks until the picker closes, either through the tile click or
				// through the close in PickInPicker.
				try { frmVisualWedgePicker.ImportWedge(pa.Wedge, ""); }
				finally { Application.Idle -= click; }
			};
			// The picker opens over the main view, on its thread when the program runs.
			if (Controller.View != null && Controller.View.IsHandleCreated && Controller.View.InvokeRequired) Controller.View.Invoke(pickOne);
			else pickOne();

			// The picker shows one tile for each catalog row.
			Assert.Equal(rows.Rows.Count, listed);
			Assert.Equal(pick["PartNo"], pa.Wedge.PartNumber);
			Assert.Equal(Convert.ToSingle(pick["Angle"]), pa.Wedge.Angle);
			Assert.Equal(Convert.ToSingle(pick["Length"]), pa.Wedge.Length);
			Assert.Equal(Convert.ToSingle(pick["Z"]), pa.Wedge.Z);
			// The catalog's velocity is 1000 times the wedge's: a catalog value of 2330 has to
			// load as 2.33.
			Assert.Equal(Convert.ToSingle(pick["Velocity"]) / 1000f, pa.Wedge.Velocity, 4);
		}

		[Fact]
		public void EveryCatalogWedgeCarriesTheArrayAndGivesFocalLaws()
		{
			Document.Probes.Clear();
			var pa = (PAProbe)Document.AddProbe(ProbeTypes.PA);
			// The filter skips rows with an angle of 0 or less; every other catalog wedge is
			// loaded in turn into the same probe.
			foreach (DataRowView row in new DataView(Controller.GetCatalogTable("PAWedges"), "Angle > 0", "", DataViewRowState.CurrentRows))
			{
				pa.Wedge.LoadCatalog(row);
				// The array's face runs up the slope within the wedge's length and height.
				var outline = pa.Wedge.SideViewOutline().Points;
				esgLine face = pa.Transducer.TransducerBaseline();
				foreach (esgPoint p in new[] { face.Start, face.End })
				{
					// The face's X must lie within the outline's horizontal extent, with 1e-3 of
					// slack for rounding.
					Assert.InRange(p.X, outline.Min(o => o.X) - 1e-3, outline.Max(o => o.X) + 1e-3);
					Assert.InRange(p.Y, 0, pa.Wedge.Height);
				}
				// A single beamset with a 16-element aperture is built on each wedge so that focal
				// laws can be made from it.
				var single = new PABeamsetSingle(Document.SubjectPiece, pa) { ApertureElements = 16 };
				// The options form is used only to fill MyOptions from the beamset, and using
				// disposes it after each wedge.
				using (var options = new frmSaveFocalLaw())
				{
					options.LoadBeamset(single);
					// A single beamset has to give exactly one focal law for each catalog wedge.
					Assert.Single(FocalLawHelper.MakeFocalLaws(single, options.MyOptions, LawFileVersion.V2, 20));
				}
			}
		}

		[Fact]
		public void ABeamRefractsIntoDrawnGeometryByTheVelocitiesSetOnIt()
		{
			// The path is set inside the UI-thread lambda and read after OnUI returns, once the
			// lambda has run.
			esgPolyline path = null;
			ProgramFixture.OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				Document.Probes.Clear();
				var ut = (UTProbe)Document.AddProbe(ProbeTypes.UT);
				ut.FrontPosition = -60;
				// A piece polygon whose material has half the piece's velocities, as the material menu sets them.
				var region = new esgPolygon(new esgPoint(-90, -5), new esgPoint(-10, -5), new esgPoint(-10, -15), new esgPoint(-90, -15), new esgPoint(-90, -5))
					{ Reflective = true, Refractive = true, VelocityShear = Document.SubjectPiece.VelocityShear / 2, VelocityLong = Document.SubjectPiece.VelocityLong / 2 };
				// The region is added to the piece's current geometry layer and the side view is
				// rendered before the beam is traced. It is removed again afterwards, since the
				// document is shared.
				Document.SubjectPiece.SideViewGeometryLayers.CurrentLayer.Add(region);
				view.RenderSideView(view.CadSurface.RenderSurface);
				path = ut.CalculateBeam().GetShearBeamPath();
				Document.SubjectPiece.SideViewGeometryLayers.CurrentLayer.Remove(region);
			});
			// Entering the region at y = -5, the beam bends toward the normal: sin(in) = 2 sin(out).
			Func<esgLine, double> fromNormal = l => esgMath.Radians(Math.Abs(esgMath.Degrees(Math.Atan2(l.End.X - l.Start.X, l.Start.Y - l.End.Y))));
			esgLine inPiece = path.Segment(1), inRegion = path.Segment(2);
			Assert.Equal(-5, inRegion.Start.Y, 3);
			// With half the velocity, sin(out) = sin(in) / 2: a leg at 45° (sin 0.707) should
			// continue at about 20.7° (sin 0.354), checked to two decimal places.
			Assert.Equal(Math.Sin(fromNormal(inPiece)) / 2, Math.Sin(fromNormal(inRegion)), 2);
		}

		[Fact]
		public void TheCompactProbeBarsOptionsMenuShowsItsTexts()
		{
			var texts = new System.Collections.Generic.List<string>();
			ProgramFixture.OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// Switches the probe bar to compact; finally switches it back to full so later
				// tests find the usual layout.
				Field<ToolStripItem>(view, "cmdProbeBarStateCompact").PerformClick();
				try
				{
					view.AddProbe(ProbeTypes.UT, false);
					// A click on the probe's readout opens its popover.
					var panel = Field<ProbeList>(view, "probeList").Controls.OfType<ProbeReadoutPanel>().Single();
					Click(panel);
					// The options menu is a non-public field of the popover's content, read with
					// reflection.
					var menu = (ContextMenuStrip)typeof(ProbePropertiesPopup).GetField("menuOptions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel.Content);
					texts.AddRange(menu.Items.OfType<ToolStripMenuItem>().Select(i => i.Text));
					panel.ClosePopover();
				}
				finally { Field<ToolStripItem>(view, "cmdProbeBarStateFull").PerformClick(); }
			});
			Assert.Contains("Mirror Probe", texts);
			// No item text may still start with "$", which would mean a coded string was left
			// unlocalised.
			Assert.DoesNotContain(texts, t => t.StartsWith("$"));
		}

		[Fact]
		public void AModeConvertedBeamReflectsAtTheSpeedOfItsNewMode()
		{
			Document.Probes.Clear();
			// Reflective geometries are updated before the beamset renders, so the back wall is
			// there to reflect from.
			Document.SubjectPiece.UpdateReflectiveGeometries();
			var pa = (PAProbe)Document.AddProbe(ProbeTypes.PA);
			pa.FrontPosition = -60;
			var single = new PABeamsetSingle(Document.SubjectPiece, pa) { RefractedAngle = 30, VelocityMode = VelocityModes.Shear_Converted, NumSkips = 3 };
			// Rendering fills each beam's LastRenderedBeamTree; the nodes below are read from that
			// tree.
			single.RenderToLayer(new esgLayer(""));
			// Shear down to the back wall, converted to longitudinal on the way up, back to shear on the way down.
			BeamNode down = single.Beams[0].LastRenderedBeamTree.RootNode.RefractCompressNode.RefractShearNode;
			BeamNode up = down.ReflectCompressNode, downAgain = up.ReflectShearNode;
			// Angle from the vertical in degrees, from the absolute slope dx/dy between two nodes.
			Func<BeamNode, BeamNode, double> fromNormal = (a, b) => esgMath.Degrees(Math.Atan(Math.Abs((b.Point.X - a.Point.X) / (b.Point.Y - a.Point.Y))));
			// The first shear leg and the one after the longitudinal leg must match to one decimal
			// place, since each mode leaves the wall at the angle its own velocity gives.
			Assert.Equal(fromNormal(single.Beams[0].LastRenderedBeamTree.RootNode.RefractCompressNode, down), fromNormal(up, downAgain), 1);
		}

		[Fact]
		public void TheCompactTOFDPopoverShowsItsDepthsInInches()
		{
			var shown = new System.Collections.Generic.List<string>();
			ProgramFixture.OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var options = Controller.Options;
				Field<ToolStripItem>(view, "cmdProbeBarStateCompact").PerformClick();
				try
				{
					// Both unit flags are set and then broadcast, so open readouts switch to
					// inches before the probe and its popover are created.
					options.UnitMM = false;
					options.UnitInch = true;
					Controller.BroadcastUpdateReadoutUnits();
					var tofd = (TOFDProbe)view.AddProbe(ProbeTypes.TOFD, false);
					tofd.CrossoverDepth = 12.7f;
					var panel = Field<ProbeList>(view, "probeList").Controls.OfType<ProbeReadoutPanel>().Single();
					Click(panel);
					foreach (string name in new[] { "valCrossoverDepth", "valWedgeElevation", "valBackwallDepth" })
					{
						var spin = Field<SYTAREX.UI.Graphite.SpinSlider>(panel.Content, name);
						// Each slider is shown in its display unit to two decimals: the back
						// wall's 20 mm is 20 / 25.4 = 0.787, shown as "0.79 IN".
						shown.Add(spin.ScaleValue.ToString("0.00") + " " + spin.UnitLabel);
					}
					panel.ClosePopover();
				}
				finally
				{
					// Millimetres are put back and broadcast in finally, so a failed assertion
					// cannot leave the shared program in inches.
					options.UnitMM = true;
					options.UnitInch = false;
					Controller.BroadcastUpdateReadoutUnits();
					Field<ToolStripItem>(view, "cmdProbeBarStateFull").PerformClick();
				}
			});
			// 12.7 mm is half an inch; the elevation is 0 and the back wall 20 mm.
			Assert.Equal(new[] { "0.50 IN", "0.00 IN", "0.79 IN" }, shown);
		}

		[Fact]
		public void AProbeMovedInTheProbeBarIsSavedBeforeNew()
		{
			ProgramFixture.OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// The full probe bar is the one with a ProbePanel holding valFrontPosition.
				Field<ToolStripItem>(view, "cmdProbeBarStateFull").PerformClick();
				view.AddProbe(ProbeTypes.UT, false);
				// Cleared after adding the probe, so only the slider edit below can mark the
				// document as changed.
				Document.Changed = false;
				var position = Field<SYTAREX.UI.Graphite.SpinSlider>(Field<ProbeList>(view, "probeList").Controls.OfType<ProbePanel>().Single(), "valFrontPosition");
				position.Value = 30;
				// Raises the slider's change through its non-public method, as an edit by the user
				// does, so the probe and the document take the new value.
				typeof(SYTAREX.UI.Graphite.SpinSlider).GetMethod("RaiseChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(position, null);
				// Answers the save prompt of File > New with Cancel.
				ProgramFixture.Answering(f => { if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.Cancel; },
					() => Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick());
				// The probe is still there at 30 only if the edit marked the document changed,
				// File > New prompted, and Cancel kept the workspace.
				Assert.Equal(30f, Assert.Single(Document.Probes).FrontPosition);
			});
		}
	}
}
