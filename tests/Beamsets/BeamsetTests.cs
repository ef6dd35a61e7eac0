/*
 * Checks phased-array beam sets end to end: the beams they trace, their round trip through
 * workspace XML and their forms, lists, galleries and probe bars, reached as a user reaches them.
 * Most tests start from NewProbe, which resets the shared Document to a new piece with one PA
 * probe and no workspace view. The others run on the UI thread through ProgramFixture.OnUI, build
 * a workspace with ProgramFixture.NewWorkspace and drive private controls through
 * ProgramFixture.Field or reflection. Document and Controller are static and every test rewrites
 * them, so each test sets up what it reads before reading it.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MiraRa;
using SYTAREX.UI.Graphite;
using Xunit;
using ZennoRia;
using ZennoRia.Modules.FocalLaw;
using ZennoRia.PA;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects.PhasedArray;
using ZennoRia.UTObjects.PhasedArray.Beamsets;
using ZennoRia.UTObjects.Weld;

namespace Tests.Beamsets
{
	/// <summary>
	/// xUnit runs tests of one collection one after another, which keeps these tests from changing
	/// the static Document and Controller under each other.
	/// </summary>
	[Collection("Program")]
	public class BeamsetTests
	{
		// A PA probe on a new 20 mm plate, left of its V weld.
		// Presses a button of the beam set's form, as the user does, then renders the beam set into a new layer.
		static esgLayer RenderAfterPressing(PABeamset beamset, string button)
		{
			// The form is disposed before the beam set is rendered, so a pressed button counts
			// only if it changed the beam set itself.
			using (var form = (frmBSLinear)beamset.NewBeamsetPropertiesForm())
			{
				// Beamset is set before LoadBeamsetProperties so that the load fills the controls
				// from this beam set.
				form.Beamset = beamset;
				form.LoadBeamsetProperties();
				// PerformClick raises the button's Click as a mouse click would; Field fetches the
				// form's private button by its field name.
				ProgramFixture.Field<ToolStripButton>(form, button).PerformClick();
			}
			// A fresh layer holds only what this beam set draws, so callers can search it for the
			// graphics they expect.
			var layer = new esgLayer("");
			beamset.RenderToLayer(layer);
			return layer;
		}

		// Clone Probe from the probe's tools menu in the full probe bar; returns the copy.
		static PAProbe CloneFromToolsMenu(BeamToolView view)
		{
			// In the full bar the probe is shown by a PAProbeEditPanel, the panel whose tools menu
			// holds Clone Probe.
			ProgramFixture.Field<ToolStripItem>(view, "cmdProbeBarStateFull").PerformClick();
			var panel = ProgramFixture.Field<System.Collections.Generic.List<ProbePanel>>(view.ProbeList, "_panels").OfType<PAProbeEditPanel>().First();
			// menuTools is declared on the ProbeEditPanel base, so it is read through that type;
			// Single throws unless exactly one item's text ends in Clone Probe. The finally block
			// sets the compact bar back even when the click throws.
			try { ((ContextMenuStrip)typeof(ProbeEditPanel).GetField("menuTools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).Items.Cast<ToolStripItem>().Single(i => i.Text.EndsWith("Clone Probe")).PerformClick(); }
			finally { ProgramFixture.Field<ToolStripItem>(view, "cmdProbeBarStateCompact").PerformClick(); }
			// The clone is taken to be the probe added last to Document.Probes.
			return (PAProbe)Document.Probes.Last();
		}

		static PAProbe NewProbe()
		{
			// The ray-trace, beam and table-lookup services are made on the first call only and
			// then kept by Controller for later tests.
			if (Controller.srvRayTrace == null)
			{
				Controller.srvRayTrace = new esgRayTrace();
				Controller.srvBeam = new UTBeam();
				Controller.srvTableLookup = new utTableLookup();
			}
			// Clearing the probes and replacing the piece, drawing info and zonal options keeps
			// one test's probes and beam sets out of the next.
			Document.Probes.Clear();
			Document.CurrentPiece = Document.SubjectPiece = new SubjectPiece();
			Document.DrawingInfo = new WorkspaceInformation();
			Document.ZonalSolverOptions = new ZonalSolverOptions();
			// Called once the new piece is in place and before the probe is added and any beam
			// traced.
			Document.SubjectPiece.UpdateReflectiveGeometries();
			var probe = (PAProbe)Document.AddProbe(ProbeTypes.PA);
			// -25 places the probe on the left of the weld; the zonal tests that use Side Left
			// rely on it.
			probe.FrontPosition = -25;
			return probe;
		}

		[Fact]
		public void SectorialAnglesSpanMinToMaxAndLinearStepsItsAperture()
		{
			PAProbe probe = NewProbe();
			// Four beams from 40 to 70 degrees are three steps of (70 - 40) / 3 = 10 degrees: 40,
			// 50, 60 and 70.
			var sectorial = new PABeamsetSectorial(Document.SubjectPiece, probe) { AngleMin = 40, AngleMax = 70, NumBeams = 4 };
			// Rendering is what fills Beams and each beam's LastRenderedBeamTree.
			sectorial.RenderToLayer(new esgLayer(""));
			Assert.Equal(new double[] { 40, 50, 60, 70 }, sectorial.Beams.Select(b => b.RefractedAngle));
			Assert.All(sectorial.Beams, b => Assert.NotNull(b.LastRenderedBeamTree));

			// ElementStep 2 moves each beam's first element on by two: 1, 3, 5, 7.
			var linear = new PABeamsetLinear(Document.SubjectPiece, probe) { NumBeams = 4, ElementStep = 2 };
			linear.RenderToLayer(new esgLayer(""));
			Assert.Equal(new[] { 1, 3, 5, 7 }, linear.Beams.Select(b => b.StartElement));
			// TxElementUsage keeps one flag per element; 22 are set across the four apertures
			// together, from element 1 to the end of the aperture that starts at 7.
			Assert.Equal(22, linear.TxElementUsage.Count(used => used));
		}

		[Fact]
		public void ALinearShearBeamRefractsAtTheWedgeToItsAngleInTheSteel()
		{
			PAProbe probe = NewProbe();
			var linear = new PABeamsetLinear(Document.SubjectPiece, probe) { RefractedAngle = 60 };
			linear.RenderToLayer(new esgLayer(""));
			// The second leg of the path is the one in the piece; its angle is taken from the normal.
			esgLine leg = linear.Beams[0].LastRenderedBeamTree.GetShearBeamPath().Segment(1);
			// Atan2 of the sideways run over the downward drop gives the angle from the vertical
			// normal; Abs makes the check the same whichever way the beam points. Example: a leg
			// 1.732 across and 1 down gives 60 degrees.
			Assert.InRange(System.Math.Abs(esgMath.Degrees(System.Math.Atan2(leg.End.X - leg.Start.X, leg.Start.Y - leg.End.Y))), 59.5, 60.5);
		}

		[Fact]
		public void BeamsetsSurviveTheWorkspaceXml()
		{
			PAProbe probe = NewProbe();
			// Focus, gate and angle values differ from the defaults so that a value dropped on
			// load would show.
			probe.Beamsets.Add(new PABeamsetSectorial(Document.SubjectPiece, probe) { Label = "S", AngleMin = 35, AngleMax = 65, FocusType = FocusTypes.Depth, FocusLength = 15, GateStart = 3, GateLength = 9 });
			probe.Beamsets.Add(new PABeamsetSpread(Document.SubjectPiece, probe) { Label = "P", AngleStart = 50, AngleEnd = 60, ElementStep = 4 });
			var doc = new XmlDocument();
			XmlElement node = probe.BuildXMLNode(doc);
			// The XPath picks the child Beamset element whose BeamsetType attribute names the
			// sectorial type.
			XmlElement sectorialNode = (XmlElement)node.SelectSingleNode("Beamset[@BeamsetType='utBeamsetSectorial']");
			// The enums are written as numbers: FocusTypes.Depth becomes "1".
			Assert.Equal("1", sectorialNode.GetAttribute("FocusType"));
			Assert.Equal("1", sectorialNode.GetAttribute("VelocityMode"));

			// A new probe is loaded, so every value checked below must come from the XML.
			var loaded = new PAProbe();
			loaded.ParseXMLNode(node);
			var s = (PABeamsetSectorial)loaded.Beamsets[0];
			var p = (PABeamsetSpread)loaded.Beamsets[1];
			// The literals carry the properties' own types: float for focus and gate values,
			// double for the angles.
			Assert.Equal(new object[] { "S", 35.0, 65.0, FocusTypes.Depth, 15f, 3f, 9f }, new object[] { s.Label, s.AngleMin, s.AngleMax, s.FocusType, s.FocusLength, s.GateStart, s.GateLength });
			Assert.Equal(new object[] { "P", 50.0, 60.0, 4 }, new object[] { p.Label, p.AngleStart, p.AngleEnd, p.ElementStep });
		}

		[Fact]
		public void ZonalSolverPlacesABeamOnEachZoneOfAVWeld()
		{
			PAProbe probe = NewProbe();
			// The zonal module must be on for zonal beams to be solved and written to the XML.
			Controller.MODULE_Zonal = true;
			// A weld editor is put on the controller only when none is there yet, and then kept
			// for later tests.
			if (Controller.WeldEditor == null) Controller.WeldEditor = new frmAdvancedWeldEditor();
			// With AutoSolve off the beams are made only by the explicit Solve below; Left matches
			// the probe's place at -25.
			var zonal = new PABeamsetZonal(Document.SubjectPiece, probe) { AutoSolve = false, Side = WeldZone.ZoneSides.Left };
			zonal.Solve();
			var zones = Document.SubjectPiece.AdvancedWeldBevel.LeftZones;
			// Each left zone must have a beam bearing its name and aiming at its target.
			Assert.All(zones, z => Assert.Contains(zonal.Beams, b => b.ZoneName == z.Name && b.Target.Equals(z.Target)));
			Assert.Contains(zonal.Beams, b => b.Valid);

			// The solved beams come back from the workspace XML (the zonal module is on).
			probe.Beamsets.Add(zonal);
			var loaded = new PAProbe();
			loaded.ParseXMLNode(probe.BuildXMLNode(new XmlDocument()));
			var beams = ((PABeamsetZonal)loaded.Beamsets.Single()).Beams;
			// Each beam is reduced to its zone name, transmit angle and receive mode joined, so
			// order and content are compared together.
			Assert.Equal(zonal.Beams.Select(b => b.ZoneName + b.TxInspectionAngle + b.ReceiveMode), beams.Select(b => b.ZoneName + b.TxInspectionAngle + b.ReceiveMode));
		}

		[Fact]
		public void ExportedFocalLawHoldsOneDelayPerActiveElement()
		{
			PAProbe probe = NewProbe();
			var single = new PABeamsetSingle(Document.SubjectPiece, probe) { ApertureElements = 16, FocusType = FocusTypes.HalfPath, FocusLength = 20 };
			using (var options = new frmSaveFocalLaw())
			{
				// LoadBeamset fills the save options from the beam set before the laws are made
				// from them.
				options.LoadBeamset(single);
				LawFile file = FocalLawHelper.MakeFocalLaws(single, options.MyOptions, LawFileVersion.V2, 20);
				FocalLaw law = Assert.Single(file);
				// The single law has one entry for each of the 16 aperture elements.
				Assert.Equal(16, law.Count);
				Assert.All(law, d => Assert.NotEqual(65535, d.TxDelay));
			}
		}

		[Fact]
		public void ARefractedAngleTypedInTheLinearFormIsKept()
		{
			PAProbe probe = NewProbe();
			var linear = new PABeamsetLinear(Document.SubjectPiece, probe) { RefractedAngle = 60 };
			using (var form = (frmBSLinear)linear.NewBeamsetPropertiesForm())
			{
				form.Beamset = linear;
				form.LoadBeamsetProperties();
				// Click into the slider's text, type 55 and press Return.
				var flags = BindingFlags.Instance | BindingFlags.NonPublic;
				var slider = (SpinSlider)typeof(frmBSLinear).GetField("valAngle", flags).GetValue(form);
				typeof(SpinSlider).GetMethod("TextBoxShow", flags).Invoke(slider, null);
				var box = (TextBox)typeof(SpinSlider).GetField("_txtEditBox", flags).GetValue(slider);
				box.Text = "55";
				// Return in the edit box commits the typed text to the slider.
				typeof(SpinSlider).GetMethod("txtEditBox_KeyDown", flags).Invoke(slider, new object[] { box, new KeyEventArgs(Keys.Return) });
				// The value is read from the beam set, with no SaveBeamsetProperties call, so the
				// form must pass it on as it is typed.
				Assert.Equal(55, linear.RefractedAngle);
			}
		}

		[Fact]
		public void ThePAProbePopupOfTheCompactBarOpensOverItsBeamsetList()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				// A beam set is added so that lstBeamsets has a row to lay out.
				probe.Beamsets.Add(new PABeamsetLinear(Document.SubjectPiece, probe));
				// A click on the probe's box in the compact bar opens its popup.
				var panel = ProgramFixture.Field<System.Collections.Generic.List<ProbePanel>>(view.ProbeList, "_panels").OfType<PAProbeReadoutPanel>().Single();
				// OnClick is protected on Control, so it is invoked by reflection as a click on
				// the probe's box.
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { System.EventArgs.Empty });
				// ClosePopover in finally keeps the popup from staying open after a failed
				// assertion.
				try { Assert.True(ProgramFixture.Field<ToolStripDropDown>(panel, "_dropDown").Height > ((PAProbePropertiesPopup)panel.Content).lstBeamsets.Bottom); }
				finally { panel.ClosePopover(); }
			});
		}

		[Fact]
		public void ElementsOffTheTransducerAreRefused()
		{
			PAProbe probe = NewProbe();
			int total = probe.Transducer.TotalElements;
			// Starting four elements before the last with 16 elements runs past the transducer:
			// with N elements, the aperture would end at N + 11.
			var linear = new PABeamsetLinear(Document.SubjectPiece, probe) { StartElement = total - 4, ApertureElements = 16, NumBeams = 1 };
			Assert.False(linear.ValidateElements(false));
			// FitToTransducer brings the aperture back inside; LastElementUsed then equals the
			// last element, so the aperture ends flush against it.
			linear.FitToTransducer();
			Assert.True(linear.ValidateElements(false));
			Assert.Equal(total, linear.LastElementUsed);
		}

		[Fact]
		public void BeamsetListRenamesMovesAndDeletes()
		{
			PAProbe probe = NewProbe();
			var linear = new PABeamsetLinear(Document.SubjectPiece, probe) { Label = "A" };
			var sectorial = new PABeamsetSectorial(Document.SubjectPiece, probe) { Label = "B", AngleMin = 40, AngleMax = 70 };
			probe.Beamsets.Add(linear);
			probe.Beamsets.Add(sectorial);
			using (var list = new BeamsetList { Probe = probe, Size = new System.Drawing.Size(300, 120) })
			using (var bmp = new System.Drawing.Bitmap(300, 120))
			{
				// Layout and drawing to a bitmap give each beam set its BeamsetListItemRegion
				// without showing the list.
				list.DoLayout();
				list.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, 300, 120));
				Assert.True(sectorial.BeamsetListItemRegion.Top > linear.BeamsetListItemRegion.Top);

				list.AutoRenameBeamset(sectorial);
				// The automatic name is built from the type and the angle range.
				Assert.Equal("Sectorial 40°-70° SW", sectorial.Label);
				list.MoveBeamsetUp(sectorial);
				Assert.Same(sectorial, probe.Beamsets[0]);
				// The delete prompt is turned off so no dialog waits for a reply, and set back in
				// finally.
				bool prompt = Controller.Options.PromptDeleteProbe;
				Controller.Options.PromptDeleteProbe = false;
				try { list.DeleteBeamset(linear); }
				finally { Controller.Options.PromptDeleteProbe = prompt; }
				Assert.Equal(new PABeamset[] { sectorial }, probe.Beamsets);
			}
		}
	
		[Fact]
		public void EveryBeamsetFormLoadsAndSavesItsBeamset()
		{
			PAProbe probe = NewProbe();
			Controller.MODULE_Zonal = true;
			if (Controller.WeldEditor == null) Controller.WeldEditor = new frmAdvancedWeldEditor();
			var piece = Document.SubjectPiece;
			// One of each of the seven beam set types, each with its own form type.
			var beamsets = new PABeamset[] { new PABeamsetLinear(piece, probe), new PABeamsetSectorial(piece, probe), new PABeamsetSingle(piece, probe),
				new PABeamsetSpread(piece, probe), new PABeamsetReference(piece, probe), new PABeamsetFMC(piece, probe), new PABeamsetZonal(piece, probe) };
			foreach (PABeamset b in beamsets)
			{
				// Values are set before the form loads, so a load and save through the form must
				// write them back unchanged.
				b.StartElement = 5;
				b.FocusLength = 33;
				var form = b.NewBeamsetPropertiesForm();
				form.Beamset = b;
				form.LoadBeamsetProperties();
				form.SaveBeamsetProperties();
				// UpdateCalculatedProperties runs after the save and must leave the saved values
				// as they are.
				form.UpdateCalculatedProperties();
				Assert.Equal(5f, b.StartElement);
				Assert.Equal(33f, b.FocusLength);
				((System.Windows.Forms.Form)form).Dispose();
			}
		}

		[Fact]
		public void TheBeamStyleMenuOfABeamsetFormShowsItsTexts()
		{
			PAProbe probe = NewProbe();
			using (var form = (Form)new PABeamsetLinear(Document.SubjectPiece, probe).NewBeamsetPropertiesForm())
			{
				// The menu sits in the form's private beamStyle control and is read through both
				// private fields without showing the form.
				var menu = ProgramFixture.Field<ContextMenuStrip>(ProgramFixture.Field<BeamStyle>(form, "beamStyle"), "menuBeamStyle");
				Assert.DoesNotContain(menu.Items.Cast<ToolStripItem>(), item => item.Text.StartsWith("$"));
			}
		}

		[Fact]
		public void EachReferenceBeamsetFromTheAddGalleryTakesTheNextNumber()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				// An existing beam set already holds number 1, so each one added must take the
				// next.
				probe.Beamsets.Add(new PABeamsetReference(Document.SubjectPiece, probe) { Label = "Reference Beamset 1" });
				// One more Reference from the full bar's gallery, one from the side bar's, one from the compact bar's popup.
				foreach (string bar in new[] { "cmdProbeBarStateFull", "cmdProbeBarStateSide", "cmdProbeBarStateCompact" })
				{
					ProgramFixture.Field<ToolStripItem>(view, bar).PerformClick();
					// The full and side bars give a panel that handles OnBeamsetClicked itself;
					// the compact bar gives a readout panel whose popup, opened by a click,
					// handles it.
					object target = ProgramFixture.Field<System.Collections.Generic.List<ProbePanel>>(view.ProbeList, "_panels").Single();
					if (target is PAProbeReadoutPanel panel)
					{
						typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { System.EventArgs.Empty });
						target = panel.Content;
					}
					// OnBeamsetClicked is private; it gets no sender and the gallery entry's name,
					// as a pick in the gallery passes.
					target.GetType().GetMethod("OnBeamsetClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, "Reference" });
				}
				Assert.Equal(new[] { "Reference Beamset 1", "Reference Beamset 2", "Reference Beamset 3", "Reference Beamset 4" }, probe.Beamsets.Select(b => b.Label));
			});
		}

		[Fact]
		public void TheReferenceFormsBeamExitToWeldDimensionIsKeptInTheWorkspace()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				var reference = new PABeamsetReference(Document.SubjectPiece, probe);
				probe.Beamsets.Add(reference);
				// The beam set's form, as a click on its row opens it; its Beam Exit to Weld button is pressed.
				reference.ShowProperties(System.Drawing.Point.Empty);
				var form = Application.OpenForms.OfType<frmBSReference>().First(f => f.Beamset == reference);
				ProgramFixture.Field<ToolStripButton>(form, "cmdShowDimBeamExitWeld").PerformClick();
				form.Close();
				// Saved and opened again, as File > Save and File > Open (and Undo) take the workspace.
				string workspace = Document.WorkspaceXML;
				// The probes are cleared first, so Single proves the reload made exactly one
				// probe.
				Document.Probes.Clear();
				Document.WorkspaceXML = workspace;
				Assert.True(((PAProbe)Document.Probes.Single()).Beamsets.OfType<PABeamsetReference>().Single().ShowBeamExitWeldDim);
			});
		}

		[Fact]
		public void AZonalBeamAddedByHandFollowsTheProbeToTheOtherSide()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				Controller.MODULE_Zonal = true;
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				probe.FrontPosition = -25;
				var zonal = new PABeamsetZonal(Document.SubjectPiece, probe) { AutoSolve = false };
				probe.Beamsets.Add(zonal);
				// The beams are solved with the probe on the left, so the side starts as Left.
				zonal.Solve();
				// The beam set's form, as a click on its row opens it; its Add Beam puts in a beam that has no zone yet.
				zonal.ShowProperties(System.Drawing.Point.Empty);
				var form = Application.OpenForms.OfType<frmBSZonal>().First(f => f.Beamset == zonal);
				// The click handler is private, so it is invoked with no sender.
				typeof(frmBSZonal).GetMethod("cmdAddBeam_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, System.EventArgs.Empty });
				form.Close();
				// The probe is moved across the weld and the side view is drawn again.
				probe.FrontPosition = 25;
				// The beam set's side is only read again when the side view is drawn.
				view.RenderSideView(view.CadSurface.RenderSurface);
				Assert.Equal(WeldZone.ZoneSides.Right, zonal.Side);
				// The beam without a zone must outlast the change of side.
				Assert.Contains(zonal.Beams, b => b.ZoneName == "");
			});
		}

		[Fact]
		public void AZonePickedInTheZonalFormIsAimedAtFromTheProbesSide()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				Controller.MODULE_Zonal = true;
				// A probe right of the weld, facing it.
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				// Mirrored turns the probe to face the weld from the right.
				probe.FrontPosition = 25;
				probe.Mirrored = true;
				var zonal = new PABeamsetZonal(Document.SubjectPiece, probe) { AutoSolve = false };
				probe.Beamsets.Add(zonal);
				zonal.RenderToLayer(new esgLayer(""));
				zonal.Solve();
				// The first beam's zone is changed in the form's grid.
				zonal.ShowProperties(System.Drawing.Point.Empty);
				var form = Application.OpenForms.OfType<frmBSZonal>().First(f => f.Beamset == zonal);
				var grid = ProgramFixture.Field<DataGridView>(form, "dgvBeams");
				grid.ClearSelection();
				grid.Rows[0].Selected = true;
				// Only row 0 is selected before its zone cell is set, so the edit reaches the
				// first beam alone.
				grid.Rows[0].Cells[ProgramFixture.Field<DataGridViewColumn>(form, "clmZoneName").Index].Value = "F3";
				form.Close();
				// F3 is looked up among the right zones, the side the probe stands on.
				WeldZone zone = Document.SubjectPiece.AdvancedWeldBevel.RightZones.Single(z => z.Name == "F3");
				Assert.True(zone.Target.Equals(zonal.Beams[0].Target));
				// The angles must agree to six decimal places.
				Assert.Equal(zone.Angle, zonal.Beams[0].TargetAngle, 6);
			});
		}

		[Fact]
		public void TheReferenceFormsElementPreviewMarksTheFiringElement()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				// Element 10 is the firing element the preview must mark.
				var reference = new PABeamsetReference(Document.SubjectPiece, probe) { StartElement = 10 };
				probe.Beamsets.Add(reference);
				// The beam set's form, as a click on its row opens it; its element preview is drawn.
				reference.ShowProperties(System.Drawing.Point.Empty);
				var form = Application.OpenForms.OfType<frmBSReference>().First(f => f.Beamset == reference);
				var preview = ProgramFixture.Field<ZennoRia.Controls.ElementUsageRenderer>(form, "Preview");
				using (var bmp = new System.Drawing.Bitmap(preview.Width, preview.Height))
				{
					preview.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
					form.Close();
					// The element that fires is marked, as the report's element image marks it.
					Assert.Contains(Enumerable.Range(0, bmp.Width), x => Enumerable.Range(0, bmp.Height).Any(y => bmp.GetPixel(x, y).ToArgb() == System.Drawing.Color.Orange.ToArgb()));
				}
			});
		}
		[Fact]
		public void TheCompactProbePopupClosesAsTheMouseLeavesAfterTheAddBeamsetGalleryIsDismissed()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				view.AddProbe(ProbeTypes.PA, false);
				ProgramFixture.Field<ToolStripItem>(view, "cmdProbeBarStateCompact").PerformClick();
				// A click on the probe's box opens its popup; its Add Beamset opens the gallery, which is dismissed unused.
				var panel = ProgramFixture.Field<System.Collections.Generic.List<ProbePanel>>(view.ProbeList, "_panels").OfType<PAProbeReadoutPanel>().Single();
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { System.EventArgs.Empty });
				var popup = (PAProbePropertiesPopup)panel.Content;
				// The gallery is opened from the popup and then closed without a pick.
				popup.ShowAddBeamset();
				ProgramFixture.Field<ToolStripDropDown>(popup, "_popupAddBeamset").Close();
				// The mouse moves away from the popup, and the popup's watch timer ticks.
				ToolStripDropDown drop = ProgramFixture.Field<ToolStripDropDown>(panel, "_dropDown");
				// The cursor is moved 40 pixels past the drop-down's bottom-right corner, clear of
				// it.
				Cursor.Position = new System.Drawing.Point(drop.Right + 40, drop.Bottom + 40);
				try
				{
					// TimerTick is private on the Popover base, so it is invoked by reflection on
					// the panel; a tick with the mouse outside must close the popup.
					typeof(SYTAREX.UI.Popups.Popover).GetMethod("TimerTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, System.EventArgs.Empty });
					// A closed popup leaves the panel's _dropDown field null.
					Assert.Null(ProgramFixture.Field<ToolStripDropDown>(panel, "_dropDown"));
				}
				finally { panel.ClosePopover(); }
			});
		}
		[Fact]
		public void TheShowBeamsButtonOfTheLinearAndSingleFormsTakesTheBeamsOffTheDrawing()
		{
			PAProbe probe = NewProbe();
			foreach (PABeamset beamset in new PABeamset[] { new PABeamsetLinear(Document.SubjectPiece, probe), new PABeamsetSingle(Document.SubjectPiece, probe) })
			{
				// The Show Beams button is pressed off, as it is on the sectorial beam set's form.
				esgLayer layer = RenderAfterPressing(beamset, "cmdCenterBeams");
				// The beams are still traced, for the A-scan and the focal laws.
				Assert.NotEmpty(beamset.Beams);
				// The beams are still traced after Show Beams is turned off.
				Assert.All(beamset.Beams, b => Assert.NotNull(b.LastRenderedBeamTree));
				// No BeamTree graphic is drawn into the layer.
				Assert.DoesNotContain(layer.Cast<esgGraphic>(), g => g is BeamTree);
			}
		}

		[Fact]
		public void AClonedProbesFMCBeamsetKeepsItsSpreadFactor()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				// Values other than the defaults, so that a copy with defaults would fail.
				probe.Beamsets.Add(new PABeamsetFMC(Document.SubjectPiece, probe) { SpreadFactor = 0.5f, CatchNumBeams = 4 });
				var copy = CloneFromToolsMenu(view);
				Assert.NotSame(probe, copy);
				Assert.Equal(0.5f, ((PABeamsetFMC)copy.Beamsets.Single()).SpreadFactor);
				Assert.Equal(4, ((PABeamsetFMC)copy.Beamsets.Single()).CatchNumBeams);
			});
		}

		[Fact]
		public void TheFocusLinesButtonOfTheSingleFormDrawsTheElementPaths()
		{
			PAProbe probe = NewProbe();
			var single = new PABeamsetSingle(Document.SubjectPiece, probe) { FocusType = FocusTypes.HalfPath, FocusLength = 20 };
			esgLayer layer = RenderAfterPressing(single, "cmdShowFocusLines");
			Assert.Contains(layer.Cast<esgGraphic>(), g => g is esgPolyline);
		}

		[Fact]
		public void AClonedProbesZonalBeamsAreSolvedAgainWhenTheCopysWedgeIsEdited()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				Controller.MODULE_Zonal = true;
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				probe.FrontPosition = -25;
				var original = new PABeamsetZonal(Document.SubjectPiece, probe);
				probe.Beamsets.Add(original);
				// The original is solved before cloning, so the copy starts with solved beams.
				original.Solve();
				var copy = CloneFromToolsMenu(view);
				var zonal = (PABeamsetZonal)copy.Beamsets.Single();
				// The beams before the edit are kept in a list, to compare with those after it.
				var before = zonal.Beams.ToList();
				// The copy's wedge angle is set to 30 in its PA probe properties.
				copy.ShowProbeProperties(System.Drawing.Point.Empty);
				var form = Application.OpenForms.OfType<PAProbePropertiesForm>().Single(f => f.Probe == copy);
				// The wedge angle slider is found by its Name among the form's controls.
				var angle = form.Controls.OfType<SpinSlider>().Single(s => s.Name == "Wedge Angle");
				angle.Value = 30;
				// RaiseChanged is private; it fires the slider's change as a user edit does.
				typeof(SpinSlider).GetMethod("RaiseChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(angle, null);
				form.Hide();
				Assert.NotEmpty(zonal.Beams);
				// No beam after the edit is one of the earlier beams, so they were solved again.
				Assert.DoesNotContain(zonal.Beams, before.Contains);
			});
		}

		[Fact]
		public void EditsInThePAFormsGalleriesAndBeamsetListAreChanges()
		{
			ProgramFixture.OnUI(() =>
			{
				BeamToolView view = ProgramFixture.NewWorkspace();
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				var linear = new PABeamsetLinear(Document.SubjectPiece, probe) { RefractedAngle = 60 };
				probe.Beamsets.Add(linear);
				// Each edit marks the workspace changed, so File > New, Open and closing ask to save it.
				void IsAChange(string edit, System.Action a) { Document.Changed = false; a(); Assert.True(Document.Changed, edit); }
				// Setting Value alone does not fire the change, so RaiseChanged is invoked as
				// well.
				void Slide(SpinSlider slider, float value) { slider.Value = value; typeof(SpinSlider).GetMethod("RaiseChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slider, null); }
				IsAChange("probe properties", () =>
				{
					probe.ShowProbeProperties(System.Drawing.Point.Empty);
					var form = Application.OpenForms.OfType<PAProbePropertiesForm>().Single(f => f.Probe == probe);
					Slide(form.Controls.OfType<SpinSlider>().Single(s => s.Name == "Wedge Velocity"), 2000);
					form.Hide();
				});
				IsAChange("linear form", () =>
				{
					linear.ShowProperties(System.Drawing.Point.Empty);
					var form = Application.OpenForms.OfType<frmBSLinear>().First(f => f.Beamset == linear);
					Slide(ProgramFixture.Field<SpinSlider>(form, "valAngle"), 50);
				});
				// The forms opened above are closed before the bars are switched.
				Controller.CloseParameterForms();
				// A Linear from the full bar's Add Beamset gallery, one from the side bar's, one from the compact bar's popup.
				foreach (string bar in new[] { "cmdProbeBarStateFull", "cmdProbeBarStateSide", "cmdProbeBarStateCompact" })
				{
					ProgramFixture.Field<ToolStripItem>(view, bar).PerformClick();
					object target = ProgramFixture.Field<System.Collections.Generic.List<ProbePanel>>(view.ProbeList, "_panels").Single();
					if (target is PAProbeReadoutPanel panel)
					{
						typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { System.EventArgs.Empty });
						target = panel.Content;
					}
					// Each gallery pick of Linear must mark the workspace changed.
					IsAChange(bar, () => target.GetType().GetMethod("OnBeamsetClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, "Linear" }));
				}
				// A beam set deleted from the full bar's list, no prompt asked.
				ProgramFixture.Field<ToolStripItem>(view, "cmdProbeBarStateFull").PerformClick();
				var full = ProgramFixture.Field<System.Collections.Generic.List<ProbePanel>>(view.ProbeList, "_panels").OfType<PAProbeEditPanel>().Single();
				bool prompt = Controller.Options.PromptDeleteProbe;
				Controller.Options.PromptDeleteProbe = false;
				// The prompt setting and the compact bar are restored in finally, even when the
				// delete fails.
				try { IsAChange("beam set list", () => ProgramFixture.Field<BeamsetList>(full, "lstBeamsets").DeleteBeamset(probe.Beamsets.First())); }
				finally { Controller.Options.PromptDeleteProbe = prompt; ProgramFixture.Field<ToolStripItem>(view, "cmdProbeBarStateCompact").PerformClick(); }
			});
		}

		[Fact]
		public void AnFMCBeamsetCroppedOnceKeepsItsSkipsWhenTheCropIsTakenOff()
		{
			PAProbe probe = NewProbe();
			var fmc = new PABeamsetFMC(Document.SubjectPiece, probe);
			// Renders with the crop type picked in the beam set's Crop menu; returns the legs of the first beam.
			int RenderCropped(PABeamset.CroppingTypeEnum crop)
			{
				using (var form = (frmBSFMC)fmc.NewBeamsetPropertiesForm())
				{
					form.Beamset = fmc;
					form.LoadBeamsetProperties();
					// The menu item is found by its Tag, which holds the crop enum value.
					ProgramFixture.Field<ToolStripDropDownButton>(form, "cmdCropMode").DropDownItems.Cast<ToolStripItem>().Single(i => crop.Equals(i.Tag)).PerformClick();
				}
				fmc.RenderToLayer(new esgLayer(""));
				return fmc.Beams[0].LastRenderedBeamTree.GetShearBeamPath().NumSegments;
			}
			int legs = RenderCropped(PABeamset.CroppingTypeEnum.None);
			RenderCropped(PABeamset.CroppingTypeEnum.Distance);
			// Cropping by distance leaves the beam set with one skip.
			Assert.Equal(1, fmc.NumSkips);
			// Taking the crop off must give the same number of legs as before the crop.
			Assert.Equal(legs, RenderCropped(PABeamset.CroppingTypeEnum.None));
		}

		[Fact]
		public void ACroppedBeamSpreadKeepsTheBeamsSkipCount()
		{
			PAProbe probe = NewProbe();
			var linear = new PABeamsetLinear(Document.SubjectPiece, probe) { RefractedAngle = 60 };
			linear.RenderToLayer(new esgLayer(""));
			// A rendered tree, used as the start of the spread boundaries.
			BeamTree tree = linear.Beams[0].LastRenderedBeamTree;
			// The spread boundaries of a cropped beam are traced long and cut; the beam's own skip count stays.
			var beam = new UTBeam { Skips = 2, CropType = BeamCropTypes.AT_DISTANCE, CurrentWedge = probe.Wedge };
			beam.BeamSpreadBoundaries(ref tree, 5, 5, 5, out BeamTree top, out BeamTree bottom);
			Assert.NotNull(top);
			// Tracing the boundaries must not change the beam's own skip count.
			Assert.Equal(2, beam.Skips);
		}
}
}
