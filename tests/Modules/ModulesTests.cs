using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MiraRa;
using Xunit;
using ZennoRia;
using ZennoRia.Modules.HighTemp;
using ZennoRia.PA;
using ZennoRia.Reporting;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;
using ZennoRia.UTObjects.Traditional;

namespace Tests.Modules
{
	[Collection("Program")]
	public class ModulesTests
	{
		// The tests act on the program's main view, on its UI thread, in a new workspace after the test's own unlock.
		static void OnView(Action<BeamToolView> a) => ProgramFixture.OnUI(() => a(ProgramFixture.NewWorkspace()));

		// Builds the report of a template whose footer holds tags in the report window's preview, as the
		// report window does, and returns the report's HTML.
		// A UT probe on a straight (0°) delay wedge, longitudinal, and the chart of the A-scan window that the probe
		// panel's "A Scan" item opens, with the module the test's own call unlocks.
		static ZennoRia.AScan.AScanChart OpenAScanOfAStraightProbe(BeamToolView view, out UTProbe probe)
		{
			probe = (UTProbe)view.AddProbe(ProbeTypes.UT, false);
			probe.Wedge.Angle = 0;
			probe.VelocityMode = VelocityModes.Longitudinal;
			Controller.RequestRender();
			Controller.MODULE_AScan = true;
			Controller.AttachAScan(probe);
			return Field<ZennoRia.AScan.AScanChart>(Controller.FormAScan, "chart");
		}

		static string BuildReport(string tags)
		{
			var template = new XmlDocument();
			template.LoadXml("<ReportTemplate><Footer><![CDATA[" + tags + " ]]></Footer></ReportTemplate>");
			using (var form = new Form())
			{
				var preview = new ReportPreview { Dock = DockStyle.Fill };
				form.Controls.Add(preview);
				form.Show();
				preview.BuildReport(template);
			}
			return File.ReadAllText(Controller.TempPath() + "report.htm");
		}

		static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

		private static PAProbe AddPAProbeWithLinearBeamset(string wedgePartNo)
		{
			var probe = (PAProbe)Controller.View.AddProbe(ProbeTypes.PA, false);
			probe.Name = "PA North";
			DataView wedges = new DataView(Controller.GetCatalogTable("PAWedges"));
			wedges.RowFilter = "PartNo='" + wedgePartNo + "'";
			probe.Wedge.LoadCatalog(wedges[0]);
			var beamset = new PABeamsetLinear(Document.SubjectPiece, probe) { Label = "LW 60" };
			probe.Beamsets.Add(beamset);
			return probe;
		}

		[Fact]
		public void AScanOfAUTProbeShowsTheBackWallEchoAtTheTimeOfItsPath()
		{
			OnView(view =>
			{
				// A straight (0°) delay wedge on the 20 mm plate, longitudinal; then the same probe in contact.
				UTProbe probe;
				var chart = OpenAScanOfAStraightProbe(view, out probe);
				double plateTime = Document.SubjectPiece.Thickness / Document.SubjectPiece.VelocityLong;
				double expected = 2 * (probe.FirstBeamLength() / probe.Wedge.Velocity + plateTime) * 1000;
				float[] samples, contact;
				try
				{
					chart.ZeroOffset = 0;
					chart.Render();
					samples = chart.AScan.Samples;
					probe.WedgeMode = ProbeWedgeModes.Contact;
					Controller.RequestRender();
					chart.Render();
					contact = chart.AScan.Samples;
				}
				finally { Controller.FormAScan.Close(); }

				// The first echo after the transmitted pulse: down and back through wedge and plate.
				Func<float[], int> firstEcho = t => Enumerable.Range(chart.PulseWidth, t.Length - chart.PulseWidth).FirstOrDefault(i => t[i] > 0);
				Assert.InRange(firstEcho(samples), expected - 20, expected + 20);
				Assert.InRange(firstEcho(contact), 2 * plateTime * 1000 - 20, 2 * plateTime * 1000 + 20);
			});
		}

		[Fact]
		public void TheProbePanelsSoundFieldItemsSetUpAndRunTheVisualizations()
		{
			OnView(view =>
			{
				var ut = view.AddProbe(ProbeTypes.UT, false);
				AddPAProbeWithLinearBeamset("PA-R36-55S");
				Field<ToolStripItem>(view, "cmdProbeBarStateFull").PerformClick();
				Controller.RequestRender();
				Controller.MODULE_SoundField = true;
				try
				{
					// The tool drop-down of each probe's panel, as the user opens it.
					foreach (var panel in Field<System.Collections.Generic.List<ProbePanel>>(view.ProbeList, "_panels"))
					{
						var menu = (ContextMenuStrip)typeof(ProbeEditPanel).GetField("menuTools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
						string item = panel.Probe == ut ? "Pressure Map" : "Wave Animation";
						menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
						var visualization = Field<ZennoRia.Modules.Visualizations.BeamPathVisualizationBase>(Controller._VisualizationManager, "_runningSender");
						Assert.Equal(item.Replace(" ", ""), visualization.GetType().Name);
						Assert.Equal(2, Field<System.Collections.IDictionary>(visualization, "SolidGeometries").Count);
					}
				}
				finally
				{
					Controller._VisualizationManager.CancelCurrent();
					Field<ToolStripItem>(view, "cmdProbeBarStateCompact").PerformClick();
				}
			});
		}

		[Fact]
		public void HighTempWedgeVelocitiesFollowThePieceTemperatureInTheCatalog()
		{
			OnView(view =>
			{
				var probe = AddPAProbeWithLinearBeamset("PA-H38-55S-HT");
				Controller.MODULE_HighTemp = true;
				Controller.AttachHighTempWedge(probe);
				var form = Controller.FormHighTempWedge;

				// Apply at 20 / 100 °C, then at 20 / 190 °C (the catalog's nearest is 200 °C); the
				// piece velocity dialog that Apply opens is confirmed as it stands.
				var confirm = new System.Windows.Forms.Timer { Interval = 50 };
				confirm.Tick += (s, e) => { foreach (var f in Application.OpenForms.OfType<frmTemperatureVelocities>().ToList()) f.DialogResult = DialogResult.OK; };
				confirm.Start();
				HighTempWedgeObject at100, at190;
				try
				{
					Field<NumericUpDown>(form, "numPiece").Value = 100;
					Field<Button>(form, "cmdApply").PerformClick();
					at100 = probe.Wedge.HighTempWedgeObject;
					Field<NumericUpDown>(form, "numPiece").Value = 190;
					Field<Button>(form, "cmdApply").PerformClick();
					at190 = probe.Wedge.HighTempWedgeObject;
				}
				finally
				{
					confirm.Dispose();
					form.Close();
				}

				Assert.True(probe.RenderHighTemp);
				// The catalog's cells at the wedge's back bottom: 100 °C / 2354 m/s, and 200 °C / 2234 m/s.
				var backBottom = new esgPoint(0, 0);
				Assert.Equal(100, at100.Temperatures.CalcValue(backBottom), 1);
				Assert.Equal(200, at190.Temperatures.CalcValue(backBottom), 1);
				Assert.Equal(2.354, at100.VelocitiesComp.CalcValue(backBottom), 3);
				Assert.Equal(2.234, at190.VelocitiesComp.CalcValue(backBottom), 3);

				// A wedge the catalog has no cells for gets none.
				HighTempWedgeObject none;
				Assert.False(HighTempCache.Get(probe, "PA-R36-55S", 20, 100, out none, true));
			});
		}

		[Fact]
		public void ReportFromTheStandardTemplateNamesThePAProbeAndItsBeamset()
		{
			OnView(view =>
			{
				File.Delete(Controller.TempPath() + "report.htm");
				AddPAProbeWithLinearBeamset("PA-R36-55S");

				// File > Report: the window builds the report from the first template when it loads.
				Field<ToolStripItem>(view, "mnuFileReport").PerformClick();
				Application.OpenForms.OfType<ZennoRia.Modules.Reports.frmReport>().Single().Close();

				string html = File.ReadAllText(Controller.TempPath() + "report.htm");
				Assert.Contains("Phased Array Probe: PA North", html);
				Assert.Contains("Linear Beamset: LW 60", html);
				Assert.Contains("PA-R36-55S", html);
			});
		}

		[Fact]
		public void ReportPieceImageShowsThePiece()
		{
			OnView(view =>
			{
				File.Delete(Controller.TempPath() + "report.htm");
				Field<ToolStripItem>(view, "mnuFileReport").PerformClick();
				Application.OpenForms.OfType<ZennoRia.Modules.Reports.frmReport>().Single().Close();

				// The Piece section's screen image: inside its frame, the drawn piece is not all white.
				string html = File.ReadAllText(Controller.TempPath() + "report.htm");
				string piece = html.Substring(html.IndexOf("<h2>Piece</h2>"));
				string src = System.Text.RegularExpressions.Regex.Match(piece, "class='noprint' src='([^']+)'").Groups[1].Value;
				using (var image = new System.Drawing.Bitmap(src))
					Assert.Contains(Enumerable.Range(0, image.Width * image.Height), i => i % image.Width > 2 && i % image.Width < image.Width - 3
						&& i / image.Width > 2 && i / image.Width < image.Height - 3 && image.GetPixel(i % image.Width, i / image.Width).ToArgb() != System.Drawing.Color.White.ToArgb());
			});
		}

		[Fact]
		public void TheReportOfAnAxialPieceHoldsItsPieceSectionWithItsOD()
		{
			OnView(view =>
			{
				// The piece-type gallery's Axial, then the Report button.
				view.SetPieceMode(PieceTypeEnum.Axial);
				Document.SubjectPiece.OD = 273.1f;
				Field<ToolStripItem>(view, "mnuFileReport").PerformClick();
				Application.OpenForms.OfType<ZennoRia.Modules.Reports.frmReport>().Single().Close();

				string html = File.ReadAllText(Controller.TempPath() + "report.htm");
				Assert.Contains("<td>273.1</td>", html.Substring(html.IndexOf("<h2>Piece</h2>")));
			});
		}

		[Fact]
		public void TheReportDrawsAZonalBeamOnAPieceWithASimpleWeld()
		{
			string file = Path.Combine(Path.GetTempPath(), "report-simpleweld.xml");
			OnView(view =>
			{
				File.Delete(Controller.TempPath() + "report.htm");
				// A piece file whose weld is a simple bevel, not an advanced one, imported as the piece editor does.
				Document.SubjectPiece.XMLFileSave(file);
				var doc = new XmlDocument();
				doc.Load(file);
				((XmlElement)doc.SelectSingleNode("//WeldGeometry")).RemoveAttribute("Type");
				doc.Save(file);
				Document.SubjectPiece.XMLFileLoad(file);
				Assert.False(Document.SubjectPiece.HasAdvancedWeld);

				// A zonal beam set with a beam added by hand, then File > Report.
				Controller.MODULE_Zonal = true;
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				var zonal = new PABeamsetZonal(Document.SubjectPiece, probe) { AutoSolve = false, Label = "ZN 1" };
				probe.Beamsets.Add(zonal);
				zonal.AddBeam();
				Field<ToolStripItem>(view, "mnuFileReport").PerformClick();
				Application.OpenForms.OfType<ZennoRia.Modules.Reports.frmReport>().Single().Close();

				// The beam's picture follows the beam set's heading.
				string html = File.ReadAllText(Controller.TempPath() + "report.htm");
				string beamset = html.Substring(html.IndexOf("Zonal Beamset: ZN 1"));
				Assert.Contains("class='noprint'", beamset);
				Assert.DoesNotContain("[[BeamPreview", beamset);
			});
			File.Delete(file);
		}

		[Fact]
		public void TDScanExportHoldsTheProbeAndBeamsetValues()
		{
			string file = Path.Combine(Path.GetTempPath(), "modules_test.tdsx");
			OnView(view =>
			{
				var probe = AddPAProbeWithLinearBeamset("PA-R36-55S");
				var beamset = (PABeamsetLinear)probe.Beamsets[0];

				// The view's export, as its menu item runs it once the file dialog has a name.
				typeof(BeamToolView).GetMethod("TDScanExportConfiguration", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
					.Invoke(view, new object[] { file });

				var doc = new XmlDocument();
				doc.Load(file);
				var xmlProbe = (XmlElement)doc.SelectSingleNode("/TDScanExchange/Probes/Probe");
				Assert.Equal("PA North", xmlProbe.GetAttribute("Name"));
				Assert.Equal("PA-R36-55S", ((XmlElement)xmlProbe.SelectSingleNode("Wedge")).GetAttribute("Name"));
				Assert.Equal(probe.Transducer.TotalElements.ToString(), ((XmlElement)xmlProbe.SelectSingleNode("Transducer")).GetAttribute("Elements_X"));
				var xmlBeamset = (XmlElement)xmlProbe.SelectSingleNode("LinearBeamset");
				Assert.Equal("LW 60", xmlBeamset.GetAttribute("Name"));
				Assert.Equal(beamset.ApertureElements.ToString(), xmlBeamset.GetAttribute("ApertureElements"));
				Assert.Equal(beamset.RefractedAngle.ToString(), xmlBeamset.GetAttribute("RefractedAngle"));
				var weld = (XmlElement)doc.SelectSingleNode("/TDScanExchange/Weld");
				Assert.Equal(Document.SubjectPiece.WeldGeometry.RootGapWidth.ToString(), weld.GetAttribute("RootGapWidth"));
			});
		}

		[Fact]
		public void AnUnsupportedFilterOnAManyBeamBeamsetIsReportedOnceForTheWholeExport()
		{
			OnView(view =>
			{
				var beamset = AddPAProbeWithLinearBeamset("PA-R36-55S").Beamsets[0];
				beamset.FilterType = "Band Pass";
				var shown = new System.Collections.Generic.List<string>();
				using (var options = new ZennoRia.Modules.FocalLaw.frmSaveFocalLaw())
				{
					options.LoadBeamset(beamset);
					ProgramFixture.Answering(f => { shown.Add(f.GetType().Name); f.DialogResult = DialogResult.OK; },
						() => Assert.True(ZennoRia.Modules.FocalLaw.FocalLawHelper.MakeFocalLaws(beamset, options.MyOptions, LawFileVersion.LX1000, 20).Count > 1));
				}
				Assert.Equal(new[] { "frmInvalidSettingsMessage" }, shown);
			});
		}

		[Fact]
		public void PieceVelocitiesSetInTheFocalLawOptionsOutlastTheNextUndoStep()
		{
			OnView(view =>
			{
				var probe = AddPAProbeWithLinearBeamset("PA-H38-55S-HT");
				probe.RenderHighTemp = true;
				// The options dialog of Export Focal Laws: high temperature, with new piece velocities.
				using (var options = new ZennoRia.Modules.FocalLaw.frmSaveFocalLaw())
				{
					options.LoadBeamset(probe.Beamsets[0]);
					ProgramFixture.Answering(f =>
					{
						Field<SYTAREX.UI.Graphite.SpinSlider>(f, "valVelocityLong").Value = 5.5f;
						Field<SYTAREX.UI.Graphite.SpinSlider>(f, "valVelocityShear").Value = 3.1f;
						Field<RadioButton>(f, "rdoHighTemp").Checked = true;
						Field<Button>(f, "btnSave").PerformClick();
					}, () => Assert.Equal(DialogResult.OK, options.ShowDialog()));
				}

				// The next edit's undo step keeps them in the piece.
				Controller.UndoSnapshot("Move Probe");
				Assert.Equal(5.5, Document.SubjectPiece.VelocityLong, 3);
				Assert.Equal(3.1, Document.SubjectPiece.VelocityShear, 3);
			});
		}

		[Fact]
		public void TheFocalLawOptionsShowThePieceVelocitiesAsVelocities()
		{
			OnView(view =>
			{
				var probe = AddPAProbeWithLinearBeamset("PA-H38-55S-HT");
				probe.RenderHighTemp = true;
				using (var options = new ZennoRia.Modules.FocalLaw.frmSaveFocalLaw())
				{
					options.LoadBeamset(probe.Beamsets[0]);
					options.Show();
					// Each velocity slider of the high-temperature panel says mm/µs and steps by 0.1, as the piece editor's do.
					foreach (string name in new[] { "valVelocityLong", "valVelocityShear" })
					{
						var slider = Field<SYTAREX.UI.Graphite.SpinSlider>(options, name);
						Assert.Equal("mm/µs", slider.UnitLabel);
						Assert.Equal(0.1f, slider.Increment);
					}
					options.Close();
				}
			});
		}

		[Fact]
		public void AScanEchoIsAsLongAsThePulseWidthTheWindowShowsForTheProbesFrequency()
		{
			OnView(view =>
			{
				// A 2.5 MHz probe on a straight delay wedge: the window opens with a 500 / 2.5 = 200 ns pulse.
				var probe = (UTProbe)view.AddProbe(ProbeTypes.UT, false);
				probe.Wedge.Angle = 0;
				probe.VelocityMode = VelocityModes.Longitudinal;
				probe.Transducer.Frequency = 2.5f;
				Controller.RequestRender();
				Controller.MODULE_AScan = true;
				Controller.AttachAScan(probe);
				var chart = Field<ZennoRia.AScan.AScanChart>(Controller.FormAScan, "chart");
				float shown = Field<SYTAREX.UI.Graphite.SpinSlider>(Controller.FormAScan, "spinPulseWidth").Value;
				float[] samples = chart.AScan.Samples;
				Controller.FormAScan.Close();

				// The back-wall echo spans the pulse width shown on the slider.
				int first = Enumerable.Range(1, samples.Length - 1).First(i => samples[i] > 0 && samples[i - 1] == 0);
				int last = Enumerable.Range(first, 400).Last(i => samples[i] > 0);
				Assert.Equal(200, shown);
				Assert.InRange(last - first + 1, shown - 5, shown);
			});
		}

		[Fact]
		public void AScanCombinedOnTheDistanceAxisIsReadAtTheVelocityOfTheCheckedButton()
		{
			OnView(view =>
			{
				// A compression probe; the window shows Combined, then the Distance axis.
				var probe = (UTProbe)view.AddProbe(ProbeTypes.UT, false);
				probe.VelocityMode = VelocityModes.Longitudinal;
				Controller.RequestRender();
				Controller.MODULE_AScan = true;
				Controller.AttachAScan(probe);
				var form = Controller.FormAScan;
				var shear = Field<SYTAREX.UI.Plastic.ToolButton>(form, "cmdShearVelocity");
				double velocity;
				try
				{
					Field<ToolStripMenuItem>(form, "mnuDisplayModeCombined").PerformClick();
					Field<ToolStripMenuItem>(form, "mnuTimeAxisDistance").PerformClick();
					velocity = Field<ZennoRia.AScan.AScanChart>(form, "chart").Velocity;
				}
				finally { form.Close(); }

				// The Shear button, pressed from the start, can be used and sets the axis velocity.
				Assert.True(shear.Checked && shear.Enabled);
				Assert.Equal(Document.SubjectPiece.VelocityShear, velocity, 3);
			});
		}

		[Fact]
		public void AReportTopViewportLeavesOutTheLayersItHides()
		{
			OnView(view =>
			{
				// A green box on its own top-view layer, which a printed top viewport hides.
				var marks = new esgLayer("Marks");
				marks.Add(new esgRectangle(-40, 10, 40, 60) { FillStyle = new System.Drawing.SolidBrush(System.Drawing.Color.Lime), LineColor = System.Drawing.Color.Lime });
				Document.SubjectPiece.TopViewGeometryLayers.Add(marks);
				var viewport = new esgViewPort(-100, -20, 100, 120);
				viewport.LayerStates.SetLayerVisible(marks.ID, false);
				Document.SubjectPiece.TopViewGeometryLayers.ViewportLayer.Add(viewport);

				// The report window's preview, with a template that prints the top viewports.
				string html = BuildReport("[[DrawingViewsTop]]");
				string src = System.Text.RegularExpressions.Regex.Match(html, "class='noprint' src='([^']+)'").Groups[1].Value;
				using (var image = new System.Drawing.Bitmap(src))
					Assert.DoesNotContain(Enumerable.Range(0, image.Width * image.Height), i => image.GetPixel(i % image.Width, i / image.Width).ToArgb() == System.Drawing.Color.Lime.ToArgb());
				// The main top view still shows the layer.
				Assert.True(marks.Visible);
			});
		}

		[Fact]
		public void AReportPrintsTheViewportsLeftForPrintingWithoutItsTags()
		{
			OnView(view =>
			{
				// Two side and two top viewports; the last of each is not for printing.
				foreach (var layers in new[] { Document.SubjectPiece.SideViewGeometryLayers, Document.SubjectPiece.TopViewGeometryLayers })
				{
					layers.ViewportLayer.Add(new esgViewPort(-100, -20, 100, 20));
					layers.ViewportLayer.Add(new esgViewPort(-50, -20, 50, 20) { PrintView = false });
				}

				string html = BuildReport("[[DrawingViewsSide]] [[DrawingViewsTop]]");
				// One image for each printed viewport, and no tag text left over.
				Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(html, "class='noprint'").Count);
				Assert.DoesNotContain("[[", html);
			});
		}

		[Fact]
		public void TheIndicationTablesDrawingLeavesTheLinesDrawnOnTheTopViewWhereTheyAre()
		{
			OnView(view =>
			{
				// A line drawn on the top view, then the indication table's Add Drawing button.
				var layer = new esgLayer("Layer 1");
				var line = new esgLine(0, 10, 30, 10);
				layer.Add(line);
				Document.SubjectPiece.TopViewGeometryLayers.Add(layer);
				Field<ToolStripButton>(Controller.DefectEditor, "cmdAddDrawingset").PerformClick();

				// The drawing holds the line above the side view; the top view keeps it at y = 10.
				var drawing = Document.DrawingSet.CurrentDrawing;
				Assert.Contains(drawing.Layers.SelectMany(l => l).OfType<esgLine>(), l => l.Start.X == 0 && l.End.X == 30 && l.Start.Y > 10);
				Assert.Equal(10, line.Start.Y);
			});
		}

		[Fact]
		public void AReportsFullDrawingLeavesTheLinesDrawnOnTheTopViewWhereTheyAre()
		{
			OnView(view =>
			{
				// A line drawn on the top view's layer, then a report with the full drawing.
				var line = new esgLine(0, 10, 30, 10);
				Document.SubjectPiece.TopViewGeometryLayers.CurrentLayer.Add(line);
				BuildReport("[[DrawingFull]]");

				Assert.Equal(10, line.Start.Y);
			});
		}

		[Fact]
		public void AScanEchoesAreDampedByTheAttenuationTheWindowShows()
		{
			OnView(view =>
			{
				UTProbe probe;
				var chart = OpenAScanOfAStraightProbe(view, out probe);
				var attenuation = Field<SYTAREX.UI.Graphite.SpinSlider>(Controller.FormAScan, "spinMaterialAttenuationPercent");
				float shown = attenuation.Value;
				float[] opened, after;
				try
				{
					opened = chart.AScan.Samples;
					// The attenuation slider one notch up and back down with the mouse wheel.
					var wheel = typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic);
					wheel.Invoke(attenuation, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120) });
					wheel.Invoke(attenuation, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120) });
					after = chart.AScan.Samples;
				}
				finally { Controller.FormAScan.Close(); }

				// Back at the value it opened with, the slider gives the echoes the window opened with.
				Assert.Equal(shown, attenuation.Value);
				Assert.Equal(after.Max(), opened.Max(), 4);
			});
		}

		[Fact]
		public void AScanEchoOfASingleProbeKeepsItsHeightWhenShapeSpreadIsTicked()
		{
			OnView(view =>
			{
				UTProbe probe;
				var chart = OpenAScanOfAStraightProbe(view, out probe);
				var shape = Field<SYTAREX.UI.Graphite.SpinCheckbox>(Controller.FormAScan, "chkShapeReflections");
				float[] plain, shaped;
				try
				{
					plain = chart.AScan.Samples;
					// A click on the Shape Spread box.
					var box = (System.Drawing.Rectangle)shape.GetType().GetMethod("RectCheckBox", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shape, null);
					var click = new MouseEventArgs(MouseButtons.Left, 1, box.X + box.Width / 2, box.Y + box.Height / 2, 0);
					typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shape, new object[] { click });
					typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shape, new object[] { click });
					shaped = chart.AScan.Samples;
				}
				finally { Controller.FormAScan.Close(); }

				// The probe hands the chart one beam, the centre of its spread, so its echoes keep their height.
				Assert.True(chart.ShapeSpread);
				Func<float[], float> echo = t => t.Skip(chart.PulseWidth).Max();
				Assert.True(echo(plain) > 0);
				Assert.Equal(echo(plain), echo(shaped), 4);
			});
		}

		[Fact]
		public void AReportShowsTheWorkspaceInformationAsTyped()
		{
			OnView(view =>
			{
				// The project number and part ID as typed in the workspace information window.
				Document.DrawingInfo.ProjectNo = "0815";
				Document.DrawingInfo.PartID = "12.345";
				string html = BuildReport("[[ProjectNo]] / [[PartID]]");
				Assert.Contains("0815 / 12.345", html);
			});
		}

		[Fact]
		public void AScanNoiseIsDrawnAtTheLevelTheNoiseSliderShows()
		{
			OnView(view =>
			{
				Controller.MODULE_AScan = true;
				Controller.AttachAScan((UTProbe)view.AddProbe(ProbeTypes.UT, false));
				float shown = Field<SYTAREX.UI.Graphite.SpinSlider>(Controller.FormAScan, "valGrass").Value;
				float drawn = Field<ZennoRia.AScan.AScanChart>(Controller.FormAScan, "chart").Grass;
				Controller.FormAScan.Close();

				// The chart's noise is the percentage the Noise slider shows when the window opens.
				Assert.Equal(shown, drawn);
			});
		}

		[Fact]
		public void AScanOfASecondProbeOpenedInTheWindowTakesThatProbesPulseWidth()
		{
			OnView(view =>
			{
				// The window open on a 5 MHz probe, then the A Scan of a 2.5 MHz probe.
				Controller.MODULE_AScan = true;
				Controller.AttachAScan((UTProbe)view.AddProbe(ProbeTypes.UT, false));
				var second = (UTProbe)view.AddProbe(ProbeTypes.UT, false);
				second.Transducer.Frequency = 2.5f;
				Controller.AttachAScan(second);
				float shown = Field<SYTAREX.UI.Graphite.SpinSlider>(Controller.FormAScan, "spinPulseWidth").Value;
				int used = Field<ZennoRia.AScan.AScanChart>(Controller.FormAScan, "chart").PulseWidth;
				Controller.FormAScan.Close();

				// 500 / 2.5 = 200 ns, on the slider and in the chart.
				Assert.Equal(200, shown);
				Assert.Equal(200, used);
			});
		}

		[Fact]
		public void AScanDistanceAxisIsReadAtTheVelocityOfTheWaveModeChosenInTheWindow()
		{
			OnView(view =>
			{
				// A shear probe on the Distance axis, then the window's Compression display mode.
				var probe = (UTProbe)view.AddProbe(ProbeTypes.UT, false);
				probe.VelocityMode = VelocityModes.Shear;
				Controller.RequestRender();
				Controller.MODULE_AScan = true;
				Controller.AttachAScan(probe);
				var form = Controller.FormAScan;
				var chart = Field<ZennoRia.AScan.AScanChart>(form, "chart");
				double velocity, axisEnd;
				float range;
				try
				{
					Field<ToolStripMenuItem>(form, "mnuTimeAxisDistance").PerformClick();
					Field<ToolStripMenuItem>(form, "mnuDisplayModeCompession").PerformClick();
					velocity = chart.Velocity;
					axisEnd = chart.TimebaseMax / 1000.0 * chart.Velocity;
					range = Field<SYTAREX.UI.Graphite.SpinSlider>(form, "spinRange").Value;
				}
				finally { form.Close(); }

				// The axis converts at the compression velocity and ends at the range the Range slider shows.
				Assert.Equal(Document.SubjectPiece.VelocityLong, velocity, 3);
				Assert.Equal(range, axisEnd, 0);
			});
		}

		[Fact]
		public void AScanOfASecondProbeKeepsItsWaveModeWhenTheFirstProbeChangesItsOwn()
		{
			OnView(view =>
			{
				// The window opened on a shear probe, then on a second shear probe; then the first is made compression.
				var first = (UTProbe)view.AddProbe(ProbeTypes.UT, false);
				var second = (UTProbe)view.AddProbe(ProbeTypes.UT, false);
				first.VelocityMode = VelocityModes.Shear;
				second.VelocityMode = VelocityModes.Shear;
				Controller.MODULE_AScan = true;
				Controller.AttachAScan(first);
				Controller.AttachAScan(second);
				try { first.VelocityMode = VelocityModes.Longitudinal; }
				finally { Controller.FormAScan.Close(); }

				Assert.Equal(VelocityModes.Shear, second.VelocityMode);
			});
		}

		[Fact]
		public void FocalLawsOfAZonalBeamsetCarryTheWaveModeAndFocusOfEachZoneBeam()
		{
			OnView(view =>
			{
				// A zonal beam set solved on the V weld: its zone beams are compression beams, focused at half path.
				Controller.MODULE_Zonal = true;
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				probe.FrontPosition = -25;
				var zonal = new PABeamsetZonal(Document.SubjectPiece, probe) { AutoSolve = false };
				probe.Beamsets.Add(zonal);
				zonal.Solve();
				LawFile laws;
				using (var options = new ZennoRia.Modules.FocalLaw.frmSaveFocalLaw())
				{
					options.LoadBeamset(zonal);
					laws = ZennoRia.Modules.FocalLaw.FocalLawHelper.MakeFocalLaws(zonal, options.MyOptions, LawFileVersion.LX1000, 20);
				}

				// The first zone beam's law: the compression velocity, and its half path projected onto depth, in µm.
				var beam = zonal.Beams[0];
				Assert.Equal((int)(Document.SubjectPiece.VelocityLong * 1000), laws[0].PieceVelocity);
				Assert.Equal((int)(beam.FocusLength * Math.Cos(esgMath.Radians(beam.Beams[0].RefractedAngle)) * 1000), laws[0].FocalDepth);
			});
		}

		[Fact]
		public void APitchCatchFocalLawWaitsLongestOnTheCatchElementsTheBeamReachesFirst()
		{
			OnView(view =>
			{
				// A linear beam set whose beam, after its skip, is caught by a mirrored probe across the weld.
				var send = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				var receive = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				send.FrontPosition = -10;
				receive.Mirrored = true;
				receive.FrontPosition = 10;
				var beamset = new PABeamsetLinear(Document.SubjectPiece, send) { RefractedAngle = 45, NumBeams = 1, StartElement = 20, NumSkips = 2, IgnoreWeld = true, ShowCatch = true };
				send.Beamsets.Add(beamset);
				Controller.RequestRender();
				LawFile laws;
				using (var options = new ZennoRia.Modules.FocalLaw.frmSaveFocalLaw())
				{
					options.LoadBeamset(beamset);
					laws = ZennoRia.Modules.FocalLaw.FocalLawHelper.MakeFocalLaws(beamset, options.MyOptions, LawFileVersion.LX1000, 20);
				}

				// The receive delays focus on the point where the beam leaves the piece, as a transmit law's do:
				// the catch elements at the aperture's ends, reached last, wait least.
				var rx = laws[0].Where(d => d.RxDelay != 65535).Select(d => d.RxDelay).ToList();
				Assert.Equal(16, rx.Count);
				Assert.True(rx.First() < rx.Max() && rx.Last() < rx.Max(), string.Join(" ", rx));

				// The beam is caught on lower elements than it is sent on. The law holds every element from the first
				// catch element to the last send element, and its header names that span: law element 1 is the
				// first catch element, and the first element that transmits is the beam's first send element.
				var beam = beamset.Beams[0];
				Assert.True(beam.CatchElementStart < beam.StartElement, beam.CatchElementStart + ".." + beam.CatchElementEnd);
				Assert.Equal(beam.EndElement - beam.CatchElementStart + 1, laws[0].Count);
				Assert.Equal(laws[0].Count, laws[0].NumElements);
				Assert.Equal(new[] { beam.CatchElementStart, beam.CatchElementStart }, new[] { laws[0].TXFirstElement, laws[0].RXFirstElement });
				Assert.Equal(beam.StartElement, laws[0].TXFirstElement + laws[0].First(d => d.TxDelay != 65535).Element - 1);
			});
		}

		[Fact]
		public void AWaveAnimationsFrontReachesAPointOfTheWedgeAtItsTimeOfFlight()
		{
			ProbeBase probe = null;
			ZennoRia.Modules.Visualizations.WaveAnimation animation = null;
			OnView(view =>
			{
				// The UT probe panel's Wave Animation item, as the user clicks it.
				probe = view.AddProbe(ProbeTypes.UT, false);
				Field<ToolStripItem>(view, "cmdProbeBarStateFull").PerformClick();
				Controller.RequestRender();
				Controller.MODULE_SoundField = true;
				var panel = Field<System.Collections.Generic.List<ProbePanel>>(view.ProbeList, "_panels").Single(p => p.Probe == probe);
				var menu = (ContextMenuStrip)typeof(ProbeEditPanel).GetField("menuTools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
				menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Wave Animation").PerformClick();
				animation = Field<ZennoRia.Modules.Visualizations.WaveAnimation>(Controller._VisualizationManager, "_runningSender");
			});
			// The calculation runs in its background worker.
			for (int i = 0; i < 600 && !Field<bool>(animation, "_complete"); i++) Thread.Sleep(100);
			ProgramFixture.OnUI(() =>
			{
				try
				{
					// Each wedge point 4 to 9 mm from the element is loudest at its time of flight (2.4 mm/µs), the
					// pulse's own 0.1 to 0.2 µs later, on the window's µs scale.
					var wedge = (ZennoRia.Modules.Visualizations.BeamPathVisualizationBase.ImgBackGround)Field<System.Collections.IDictionary>(animation, "SolidGeometries")[probe.Wedge];
					foreach (var index in wedge.grid0.AllGridIndices.Where(i => wedge.grid0.ValueKnownAtIndex(i)))
					{
						double distance = wedge.grid0._gridValues[index.X, index.Y];
						if (distance < 4 || distance > 9) continue;
						int frame = Enumerable.Range(0, animation.NumFrames).OrderBy(f => -Math.Abs(wedge.grids[f].GetValueByIndex(index.X, index.Y))).First();
						double time = frame * animation.EndPosition / (animation.NumFrames - 1);
						Assert.InRange(time, distance / probe.Wedge.Velocity, distance / probe.Wedge.Velocity + 0.4);
					}
				}
				finally
				{
					Controller._VisualizationManager.CancelCurrent();
					Field<ToolStripItem>(Controller.View, "cmdProbeBarStateCompact").PerformClick();
				}
			});
		}
	}
}
