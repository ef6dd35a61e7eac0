/*
 * End-to-end tests that drive the running program through its menus, dialogs and controls on its
 * UI thread, each test through ProgramFixture.OnUI and most of them after
 * ProgramFixture.NewWorkspace, so they start from an empty, unlocked workspace. Modal dialogs are
 * answered either by ProgramFixture.Answering or by a local WinForms timer. The timer's ticks run
 * on the UI thread while the dialog's modal loop pumps messages. Private controls and handlers are
 * reached by reflection through Field and GetMethod. Round-trip tests save to a temp file, press
 * File > New, reopen the file and check that the value survived. Units changed by a test are put
 * back in finally blocks, so later tests in the shared program see the original units.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiraRa;
using SYTAREX.UI;
using SYTAREX.UI.Services;
using Xunit;
using ZennoRia;
using ZennoRia.Misc_Forms;
using ZennoRia.PA;
using ZennoRia.UTObjects.Instrument;
using ZennoRia.UTObjects.Traditional;

namespace Tests.Shell
{
	/// <summary>
	/// Joins every other class in the "Program" collection on the one running program, so xUnit
	/// runs these tests one after another rather than in parallel.
	/// </summary>
	[Collection("Program")]
	public class ShellTests
	{
		/// <summary>
		/// Short forwards to the fixture, so the tests read as calls on the main form and its UI
		/// thread.
		/// </summary>
		static frmApplication _form => ProgramFixture.Form;
		static T Field<T>(object o, string name) => ProgramFixture.Field<T>(o, name);
		static void OnUI(Action a) => ProgramFixture.OnUI(a);

		/// <summary>
		/// Runs the licence check by hand. It then expects the HardLocked panel at child index 0,
		/// the front of the z-order, filling the view, with the drawing surface hidden and the main
		/// menu disabled.
		/// </summary>
		[Fact]
		public void StartShowsTheViewBehindTheLicencePanel()
		{
			OnUI(() =>
			{
				var view = Controller.View;
				Assert.IsType<frmApplication>(_form);
				Assert.True(_form.Visible);
				// Searches only the form's own controls and their direct children, so the view
				// must sit no deeper than one container below the form.
				Assert.Contains(view, _form.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())));
				view.DoVerifyLicense();
				// The licence panel covers the whole view.
				var locked = Assert.Single(view.Controls.OfType<HardLocked>());
				Assert.Equal(0, view.Controls.GetChildIndex(locked));
				Assert.Equal(DockStyle.Fill, locked.Dock);
				Assert.False(view.CadSurface.Visible);
				Assert.False(Field<MenuStrip>(view, "menuMain").Enabled);
			});
		}

		/// <summary>
		/// Thickness 31 and a PA then a UT probe are saved. New must reset to no probes and
		/// thickness 20. Reopening must bring back 31 (to 3 places), the probes in their saved
		/// order, the file name and an unchanged flag.
		/// </summary>
		[Fact]
		public void WorkspaceSavedAndOpenedKeepsPieceAndProbes()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest.ebwk");
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// An edit of the piece as its editor makes it.
				Document.SubjectPiece.Thickness = 31;
				// Pushes the new thickness to the open parameter views, as an editor does after an
				// edit.
				Controller.UpdateParameterViews();
				view.AddProbe(ProbeTypes.PA, false);
				view.AddProbe(ProbeTypes.UT, false);
				view.WorkspaceSave(file);

				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				Assert.Empty(Document.Probes);
				Assert.Equal(20, Document.SubjectPiece.Thickness);

				view.WorkspaceOpen(file);
				Assert.Equal(31, Document.SubjectPiece.Thickness, 3);
				Assert.Collection(Document.Probes, p => Assert.IsType<PAProbe>(p), p => Assert.IsType<UTProbe>(p));
				Assert.Equal(file, view.mstrFileName);
				Assert.False(Document.Changed);
			});
		}

		/// <summary>
		/// Opens a file that is not a workspace over a saved one and answers the error box with OK.
		/// The open workspace, the caption and the unchanged flag must all survive. Save must then
		/// rewrite the first file with identical text, which shows the remembered file name did not
		/// move to the bad file.
		/// </summary>
		[Fact]
		public void AFailedOpenKeepsTheWorkspaceAndItsFile()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest-kept.ebwk"), bad = Path.Combine(Path.GetTempPath(), "notes.ebwk");
			File.WriteAllText(bad, "notes");
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				view.AddProbe(ProbeTypes.UT, false);
				view.WorkspaceSave(file);
				// Taken before the failed open, to compare the caption and a second save against.
				string saved = File.ReadAllText(file), caption = _form.Text;

				// Answers the open's error message with OK.
				ProgramFixture.Answering(f => { if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.OK; }, () => view.WorkspaceOpen(bad));

				Assert.IsType<UTProbe>(Assert.Single(Document.Probes));
				Assert.Equal(caption, _form.Text);
				Assert.False(Document.Changed);
				Field<ToolStripItem>(view, "mnuFileSaveWorkspace").PerformClick();
				Assert.Equal(saved, File.ReadAllText(file));
			});
		}

		/// <summary>
		/// File &gt; New must close the standard cal block designer opened in the old workspace,
		/// leaving the controller's reference null.
		/// </summary>
		[Fact]
		public void NewClosesTheCalBlockDesignerOfTheOldWorkspace()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				Controller.ShowStandardCalBlockDesigner(new System.Drawing.Point(0, 0));
				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				Assert.Null(Controller.StandardCalBlockEditor);
			});
		}

		/// <summary>
		/// Show Grid ticked in the drawing's properties dialog must reach the surface at once. It
		/// must still be stored on the drawing after ActivateDrawing is called with no argument.
		/// </summary>
		[Fact]
		public void DrawingPropertiesApplyShowGridToTheDrawing()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// A drawing named d, added to the set and made current so the Drawings menu acts
				// on it.
				var drawing = new ZennoRia.Drawing("d", "", false, false, false);
				Document.DrawingSet.Add(drawing);
				view.ActivateDrawing(drawing);

				// Ticks Show Grid in the properties dialog and presses OK.
				ProgramFixture.Answering(f => { if (f is frmDrawingProperties) { ((CheckBox)f.Controls.Find("ShowGrid", true)[0]).Checked = true; f.DialogResult = DialogResult.OK; } },
					() => Field<ToolStripItem>(view, "mnuDrawingSetProperties").PerformClick());

				Assert.True(view.CadSurface.ShowGrid);
				view.ActivateDrawing();
				Assert.True(drawing.ShowGrid);
			});
		}

		/// <summary>
		/// Turns the grid on at the surface, then renames the drawing in its properties dialog,
		/// whose Show Grid box is left untouched; the grid must not switch back off.
		/// </summary>
		[Fact]
		public void RenamingADrawingKeepsTheGridItShows()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var drawing = new ZennoRia.Drawing("d", "", false, false, false);
				Document.DrawingSet.Add(drawing);
				view.ActivateDrawing(drawing);
				// The grid turned on in the drawing surface's display settings, then the drawing renamed in its properties.
				view.CadSurface.ShowGrid = true;
				ProgramFixture.Answering(f => { if (f is frmDrawingProperties) { f.Controls.Find("Name", true)[0].Text = "Plan"; f.DialogResult = DialogResult.OK; } },
					() => Field<ToolStripItem>(view, "mnuDrawingSetProperties").PerformClick());

				Assert.True(view.CadSurface.ShowGrid);
			});
		}

		/// <summary>
		/// Add, Properties and Remove are clicked in that order under one answerer that OKs every
		/// modal form. The flag is cleared before each click, so each command must set it by
		/// itself. The drawing added first is the one removed, which leaves the set empty.
		/// </summary>
		[Fact]
		public void AddingEditingOrRemovingADrawingIsAChange()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// Answers the drawing's properties and the delete question with OK.
				ProgramFixture.Answering(f => f.DialogResult = DialogResult.OK, () =>
				{
					foreach (string command in new[] { "mnuDrawingSetAdd", "mnuDrawingSetProperties", "mnuDrawingSetRemove" })
					{
						Document.Changed = false;
						Field<ToolStripItem>(view, command).PerformClick();
						// The command's name is the assertion message, so a failure says which
						// step did not mark the change.
						Assert.True(Document.Changed, command);
					}
				});
				Assert.Empty(Document.DrawingSet);
			});
		}

		/// <summary>
		/// Adding a drawing while the 3D view is shown must bring the drawing surface back: the new
		/// drawing is current, the surface itself is the topmost child at its own centre, and Zoom
		/// In is enabled.
		/// </summary>
		[Fact]
		public void ADrawingAddedIn3DViewShowsOnTheDrawingSurface()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				Field<ToolStripItem>(view, "cmdView3D").PerformClick();

				// Drawings > Add Drawing..., named and answered with OK.
				ProgramFixture.Answering(f => { if (f is frmDrawingProperties) { f.Controls.Find("Name", true)[0].Text = "Sketch"; f.DialogResult = DialogResult.OK; } },
					() => Field<ToolStripItem>(view, "mnuDrawingSetAdd").PerformClick());

				Assert.Equal("Sketch", Document.DrawingSet.CurrentDrawing.Name);
				// Centre of the surface in the view's client coordinates: its Left and Top plus
				// half its width and height. GetChildAtPoint returns the topmost child there.
				var middle = new System.Drawing.Point(view.CadSurface.Left + view.CadSurface.Width / 2, view.CadSurface.Top + view.CadSurface.Height / 2);
				Assert.Same(view.CadSurface, view.GetChildAtPoint(middle));
				Assert.True(Field<ToolStripItem>(view, "cmdToolZoomIn").Enabled);
			});
		}

		/// <summary>
		/// The view's message filter must take a wheel message addressed to the focused probe bar
		/// and zoom the drawing when the pointer is over it.
		/// </summary>
		[Fact]
		public void TheWheelOverTheTopOfTheDrawingZoomsIt()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var rs = view.CadSurface.RenderSurface;
				double scale = rs.ScaleFactor;
				// The pointer 30 px below the drawing's top edge, the keyboard focus in the probe bar: Mono
				// hands the wheel to the focused control, with the position within the window under the pointer.
				var inside = new System.Drawing.Point(rs.Width / 2, 30);
				Cursor.Position = rs.PointToScreen(inside);
				// wParam carries 120 in its high word. lParam packs the point with Y in the high
				// 16 bits and X in the low: a surface 800 px wide gives X 400 and Y 30, so lParam
				// is 30 * 65536 + 400.
				var wheel = Message.Create(view.ProbeList.Handle, 0x020A, (IntPtr)(120 << 16), (IntPtr)(inside.Y << 16 | inside.X));
				// True means the filter consumed the message; the scale factor must then have
				// grown.
				Assert.True(view.PreFilterMessage(ref wheel));
				Assert.True(rs.ScaleFactor > scale);
			});
		}

		/// <summary>
		/// New pressed while a drawing is current must leave the rulers on, as they were set on the
		/// workspace surface before the drawing was activated.
		/// </summary>
		[Fact]
		public void NewFromADrawingKeepsTheWorkspaceRulers()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				view.CadSurface.ShowRulers = true;
				var drawing = new ZennoRia.Drawing("d", "", false, false, false);
				Document.DrawingSet.Add(drawing);
				view.ActivateDrawing(drawing);
				// Cleared so that New asks nothing about the added drawing.
				Document.Changed = false;
				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				Assert.True(view.CadSurface.ShowRulers);
			});
		}

		/// <summary>
		/// The grid turned on at the current drawing's surface must be written into the workspace
		/// and come back on the single drawing after New and reopen.
		/// </summary>
		[Fact]
		public void TheGridTurnedOnInADrawingIsKeptInTheWorkspace()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest-drawing.ebwk");
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var drawing = new ZennoRia.Drawing("d", "", false, false, false);
				Document.DrawingSet.Add(drawing);
				view.ActivateDrawing(drawing);
				// The grid turned on in the drawing surface's display settings, then saved.
				view.CadSurface.ShowGrid = true;
				view.WorkspaceSave(file);

				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				view.WorkspaceOpen(file);
				Assert.True(Assert.Single(Document.DrawingSet).ShowGrid);
			});
			File.Delete(file);
		}

		/// <summary>
		/// Exports the default piece from the top view to DXF through the real save dialog. It then
		/// checks that the Y values in the file span exactly 0 to 100.
		/// </summary>
		[Fact]
		public void TheTopViewExportsItsOwnPieceToDxf()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest-top.dxf");
			// Deleted first, so a file left from an earlier run cannot satisfy the read below.
			File.Delete(file);
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				Field<ToolStripItem>(view, "cmdViewTop").PerformClick();
				// File > Export > DXF: the file's name typed into the save dialog, the export's options answered with OK.
				ProgramFixture.Answering(f =>
				{
					if (f is frmExportDXF) { f.DialogResult = DialogResult.OK; return; }
					var controls = f.Controls.Cast<Control>().ToList();
					// The second ComboBox of exactly that type (subclasses are left out by the
					// type test) is taken as the file name box. This depends on the control order
					// of the dialog the platform draws.
					controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = file;
					controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
				}, () => Field<ToolStripItem>(view, "cmdFileExportDXF").PerformClick());
			});
			// The plate's top view runs along its 100 mm length (Y 0 to 100), its side view 20 mm down.
			string[] dxf = File.ReadAllLines(file);
			// A DXF file is pairs of lines, a group code followed by its value. Codes 20 and 21
			// hold the Y of a first and a second point, so each value is the line after its code.
			// The range stops one short, so i + 1 stays inside the file.
			var ys = Enumerable.Range(0, dxf.Length - 1).Where(i => dxf[i].Trim() == "20" || dxf[i].Trim() == "21")
				.Select(i => double.Parse(dxf[i + 1], System.Globalization.CultureInfo.InvariantCulture)).ToList();
			Assert.Equal(100, ys.Max(), 3);
			Assert.Equal(0, ys.Min(), 3);
			File.Delete(file);
		}

		/// <summary>
		/// Imports a CSV profile through the open dialog. It must land as one polyline on the
		/// current layer, named after the header's first field, and mark the workspace changed.
		/// </summary>
		[Fact]
		public void AnImportedCreaformProfileIsAChange()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest-profile.csv");
			// The header gives the name, then four X,Y points: a 10 by 5 rectangle below the X
			// axis.
			File.WriteAllLines(file, new[] { "Profile,", "0,0", "10,0", "10,-5", "0,-5" });
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// Types the file's name into the open dialog and clicks Open.
				ProgramFixture.Answering(f =>
				{
					var controls = f.Controls.Cast<Control>().ToList();
					controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = file;
					controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
				}, () => Field<ToolStripItem>(view, "mnuFileImportCreaform").PerformClick());

				Assert.Equal("Profile", view.CadSurface.Layers.CurrentLayer.OfType<esgPolyline>().Single().Name);
				Assert.True(Document.Changed);
			});
			File.Delete(file);
		}

		/// <summary>
		/// One timer drives the Instrument dialog. The first pass types the model and the bad
		/// voltage "abc" and queues OK, a later tick answers the warning, and the next pass types
		/// 200. The dialog's label captions are read on each pass.
		/// </summary>
		[Fact]
		public void InstrumentDialogRefusesABadVoltageAndListsTheModel()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// Empties the saved instrument list, so the model typed here is the one the list
				// starts with afterwards.
				SYTAREX.Services.sytarexRegistry.AppSetting.Save("Instruments", "");
				bool warned = false, pressing = false;
				string[] captions = null;
				// Enters Voltage "abc" and presses OK, answers the warning, then enters 200 and presses OK.
				var user = new System.Windows.Forms.Timer { Interval = 100 };
				user.Tick += (s, e) =>
				{
					// A message box is checked before the dialog under it, so the warning is
					// answered before the dialog is touched again.
					var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
					var dlg = Application.OpenForms.OfType<frmInstrumentInfo>().FirstOrDefault();
					if (box != null) { warned = true; box.DialogResult = DialogResult.OK; }
					else if (dlg != null && !pressing)
					{
						captions = dlg.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<Label>().Select(l => l.Text).ToArray();
						dlg.Controls.Find("InstrumentModel", true)[0].Text = "Model 17";
						dlg.Controls.Find("Voltage", true)[0].Text = warned ? "200" : "abc";
						// Pressed after the tick, so that the warning it raises is answered by the next one.
						pressing = true;
						// The pressing flag stops later ticks from typing into the dialog again
						// until this queued press has run and cleared it.
						dlg.BeginInvoke((Action)(() => { pressing = false; dlg.DialogResult = DialogResult.OK; }));
					}
				};
				user.Start();
				// PerformButtonClick fires the split button's main part, not its drop-down. It
				// returns once the dialog closes, and the timer is disposed even if the click
				// throws.
				try { ((ToolStripSplitButton)Field<ToolStripItem>(view, "cmdInstrument")).PerformButtonClick(); }
				finally { user.Dispose(); }

				Assert.True(warned);
				Assert.Equal("200", Document.DrawingInfo.Voltage);
				Assert.StartsWith("Model 17", SYTAREX.Services.sytarexRegistry.AppSetting.Load("Instruments", ""));
				Assert.Contains("Instrument PA Channels", captions);
			});
		}

		/// <summary>
		/// In compact probe bar mode, a UT probe's readout panel must relabel its front position
		/// slider to IN when inches are broadcast. Units, display mode and bar state are restored
		/// in finally.
		/// </summary>
		[Fact]
		public void CompactProbeBarReadoutsFollowTheUnits()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var options = Controller.Options;
				var mode = view.ProbeList.DisplayMode;
				bool mm = options.UnitMM, inch = options.UnitInch;
				try
				{
					Field<ToolStripItem>(view, "cmdProbeBarStateCompact").PerformClick();
					view.AddProbe(ProbeTypes.UT, false);
					options.UnitMM = false;
					options.UnitInch = true;
					Controller.BroadcastUpdateReadoutUnits();
					// Single also proves the compact bar holds exactly one readout panel for the
					// one probe.
					var panel = view.ProbeList.Controls.OfType<ZennoRia.UTObjects.Base.ProbeReadoutPanel>().Single();
					Assert.Equal("IN", Field<SYTAREX.UI.Graphite.SpinSlider>(panel, "valFrontPosition").UnitLabel);
				}
				finally
				{
					options.UnitMM = mm;
					options.UnitInch = inch;
					Controller.BroadcastUpdateReadoutUnits();
					view.ProbeList.DisplayMode = mode;
					view.UpdateProbeListState();
				}
			});
		}

		/// <summary>
		/// Undo starts disabled in a fresh workspace. A TOFD probe added enables it, Undo removes
		/// the probe and Redo puts it back.
		/// </summary>
		[Fact]
		public void UndoRestoresTheStateBeforeAnEdit()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var undo = Field<ToolStripItem>(view, "mnuEditUndo");
				Assert.False(undo.Enabled);

				view.AddProbe(ProbeTypes.TOFD, false);
				Assert.Single(Document.Probes);
				Assert.True(undo.Enabled);
				undo.PerformClick();
				Assert.Empty(Document.Probes);

				Field<ToolStripItem>(view, "mnuEditRedo").PerformClick();
				Assert.Single(Document.Probes);
			});
		}

		/// <summary>
		/// A recent-workspace entry clicked with unsaved changes, and Cancel given on the save
		/// prompt, must leave the open workspace, its probe and its changed flag as they were.
		/// </summary>
		[Fact]
		public void ARecentWorkspaceAnsweredCancelKeepsTheOpenOne()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest-recent.ebwk");
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				view.WorkspaceSave(file);
				// Added after the save, so the workspace has unsaved changes and the prompt
				// appears.
				view.AddProbe(ProbeTypes.UT, false);

				// Answers the save prompt with Cancel.
				ProgramFixture.Answering(f => { if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.Cancel; },
					() => Field<ToolStripMenuItem>(view, "cmdFilesRecentWorkspaces").DropDownItems[0].PerformClick());

				Assert.IsType<UTProbe>(Assert.Single(Document.Probes));
				Assert.True(Document.Changed);
			});
		}

		/// <summary>
		/// The admin screen size command must size the form to 1024 by 768; the original size is
		/// put back whatever happens.
		/// </summary>
		[Fact]
		public void AdminScreenSizeResizesTheWindow()
		{
			OnUI(() =>
			{
				var size = _form.Size;
				try
				{
					Field<ToolStripItem>(ProgramFixture.NewWorkspace(), "cmdAdminScreen1024x768").PerformClick();
					Assert.Equal(new System.Drawing.Size(1024, 768), _form.Size);
				}
				finally { _form.Size = size; }
			});
		}

		// Runs a with inches chosen in Options, as their OK applies them, and puts the units back after.
		static void InInches(Action a)
		{
			// Readout units and drawing units are set together and broadcast before a runs. The
			// three saved values are then restored and broadcast again, so a failed assertion
			// inside a cannot leave inches behind.
			var options = Controller.Options;
			bool mm = options.UnitMM, inch = options.UnitInch;
			ScaleUnits drawing = options.DrawingUnits;
			try
			{
				options.UnitMM = false;
				options.UnitInch = true;
				options.DrawingUnits = ScaleUnits.Imperial;
				Controller.BroadcastUpdateReadoutUnits();
				a();
			}
			finally
			{
				options.UnitMM = mm;
				options.UnitInch = inch;
				options.DrawingUnits = drawing;
				Controller.BroadcastUpdateReadoutUnits();
			}
		}

		/// <summary>
		/// In inches, 50.8 mm reads 2.000" (50.8 / 25.4), and the render surface, localisation and
		/// drawing surface are all imperial. Switching back to mm and metric must then read 50.80
		/// mm.
		/// </summary>
		[Fact]
		public void OptionUnitsChangeTheReadouts()
		{
			OnUI(() => InInches(() =>
			{
				Assert.Equal("2.000\"", Common.FormatMeasurement(50.8));
				Assert.Equal(UnitsScales.Inches, RenderSurface.LinearUnits);
				Assert.Equal(UnitsSystem.Imperial, StaticLocalization.UnitSystem);
				Assert.Equal(ScaleUnits.Imperial, Controller.View.CadSurface.ScaleMode);

				var options = Controller.Options;
				options.UnitMM = true;
				options.UnitInch = false;
				options.DrawingUnits = ScaleUnits.Metric;
				Controller.BroadcastUpdateReadoutUnits();
				Assert.Equal("50.80 mm", Common.FormatMeasurement(50.8));
				Assert.Equal(UnitsScales.Millimetres, RenderSurface.LinearUnits);
				Assert.Equal(ScaleUnits.Metric, Controller.View.CadSurface.ScaleMode);
			}));
		}

		/// <summary>
		/// Opens the cal block properties and adds a Notch target by calling the designer's private
		/// menu handler with a null sender and "Notch". It then checks that the notch editor's
		/// depth slider relabels to IN.
		/// </summary>
		[Fact]
		public void TheStandardCalBlockDesignersOpenTargetFollowsTheUnits()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				Field<ToolStripItem>(view, "cmdCalBlockProperties").PerformClick();
				var designer = Controller.StandardCalBlockEditor;
				// Add Target > Notch, then inches chosen in Options.
				typeof(ZennoRia.CalBlock.frmStandardCalBlockDesigner).GetMethod("TargetItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(designer, new object[] { null, "Notch" });
				// The new target's editor is taken as the first control in the designer's panel.
				var notch = designer.Controls.Find("panel", true)[0].Controls[0];
				InInches(() => Assert.Equal("IN", Field<SYTAREX.UI.Graphite.SpinSlider>(notch, "valDepth").UnitLabel));
			});
		}

		/// <summary>
		/// Draws a line, fits it in view and opens the geometry inspector. It selects the line with
		/// an arrow-tool click at its midpoint, then sets Reflective through the grid. The edit
		/// must reach the line, mark a change and name an undo step. The inspector is toggled off
		/// again in finally.
		/// </summary>
		[Fact]
		public void AnEditInTheGeometryInspectorIsAChange()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var rs = view.CadSurface.RenderSurface;
				var line = new esgLine(0, 0, 100, 50);
				rs.Layers.CurrentLayer.Add(line);
				rs.ZoomFit(FitAlignment.Center, 0, false, true);
				rs.MenuCommands.Items["mnuCommandsGeometryInspector"].PerformClick();
				try
				{
					// The arrow tool's click on the line shows it in the inspector.
					var view50 = rs.TransWorldToView(new esgPoint(50, 25));
					// One left press carrying the same point as view pixels, as world coordinates
					// twice, and as truncated view coordinates; it is sent as both the down and
					// the up.
					var click = new ToolEventArgs(MouseButtons.Left, 1, (int)view50.X, (int)view50.Y, 0, new esgPoint(50, 25), new esgPoint(50, 25), new esgPoint((int)view50.X, (int)view50.Y));
					rs.ActiveTool.OnMouseDown(click);
					rs.ActiveTool.OnMouseUp(click);
					var grid = Field<PropertyGrid>(view.CadSurface, "geometryProperties");
					Assert.Same(line, grid.SelectedObject);

					// The grid's own entry takes the typed value, as its editor hands it on.
					GridItem root = grid.SelectedGridItem;
					while (root.Parent != null) root = root.Parent;
					// After climbing to the root, searches two levels down, the categories and
					// then their entries, for the one labelled Reflective.
					GridItem reflective = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == "Reflective");
					// GridItem's SetValue is reached by reflection, so the value goes through the
					// grid's own entry and the undo caption it produces can be checked.
					reflective.GetType().GetMethod("SetValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(reflective, new object[] { true, null });
					Assert.True(line.Reflective);
					Assert.True(Document.Changed);
					Assert.Equal("Geometry Reflective (True)", Controller.UndoManager.UndoCaption);
				}
				finally { rs.MenuCommands.Items["mnuCommandsGeometryInspector"].PerformClick(); }
			});
		}

		/// <summary>
		/// Opens the wedge picker for a PA probe and types HT into the Part No filter on the first
		/// tick. On the tenth tick, about a second later, it reads the part numbers of the shown
		/// tiles and closes the picker, which lets ImportWedge return.
		/// </summary>
		[Fact]
		public void WedgePickerListsTheWedgesOfTheTypedFilter()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var pa = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				string[] listed = null;
				int ticks = 0;
				// Types "HT" into the picker's Part No filter, then reads the tiles and closes the picker.
				var user = new System.Windows.Forms.Timer { Interval = 100 };
				user.Tick += (s, e) =>
				{
					foreach (var f in Application.OpenForms.OfType<frmVisualWedgePicker>().ToList())
					{
						if (ticks++ == 0)
							f.filterBuilder.Controls.OfType<SYTAREX.UI.Graphite.FilterBuilderItem>().Single(i => i.FieldName == "PartNo").Controls.OfType<ComboBox>().Single().Text = "HT";
						else if (ticks == 10)
						{
							listed = f.Controls.Find("flowList", true)[0].Controls.OfType<WedgePickerPreview>().Select(t => t.PartNo).ToArray();
							f.Close();
						}
					}
				};
				user.Start();
				try { frmVisualWedgePicker.ImportWedge(pa.Wedge, ""); }
				finally { user.Dispose(); }

				// Exactly one wedge, in this order, must be listed for the HT filter.
				Assert.Equal(new[] { "PA-H38-55S-HT" }, listed);
			});
		}

		/// <summary>
		/// Builds focal laws for a PA single beamset whose filter type is Band Pass, using the save
		/// dialog's options. Every modal form that opens is recorded and OKed, and exactly one
		/// frmInvalidSettingsMessage must appear.
		/// </summary>
		[Fact]
		public void AnUnsupportedBeamsetFilterIsReportedOnce()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
				var single = new PABeamsetSingle(Document.SubjectPiece, probe) { FilterType = "Band Pass" };
				var shown = new System.Collections.Generic.List<string>();
				// The dialog is built only to load the beamset and hand over its options, and the
				// using block disposes it.
				using (var options = new ZennoRia.Modules.FocalLaw.frmSaveFocalLaw())
				{
					options.LoadBeamset(single);
					// Answers each message with OK.
					ProgramFixture.Answering(f => { shown.Add(f.GetType().Name); f.DialogResult = DialogResult.OK; },
						() => ZennoRia.Modules.FocalLaw.FocalLawHelper.MakeFocalLaws(single, options.MyOptions, LawFileVersion.V2, 20));
				}
				Assert.Equal(new[] { "frmInvalidSettingsMessage" }, shown);
			});
		}

		/// <summary>
		/// In inches, a defect row's amplitude stays a plain percentage while its X2 converts, and
		/// a PA probe's properties form shows the element pitch in inches.
		/// </summary>
		[Fact]
		public void InInchesTheIndicationAmplitudeStaysAPercentAndProbeFieldsSayInches()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				InInches(() =>
				{
					Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
					Field<ToolStripItem>(Controller.DefectEditor, "cmdAdd").PerformClick();
					var row = Field<DataGridView>(Controller.DefectEditor, "gridDefects").Rows[0];
					// 50 % is shown as 50.00, while the 5 mm X2 is shown as 0.1969 in.
					Assert.Equal("50.00", row.Cells[1].FormattedValue);
					Assert.Equal("0.1969", row.Cells[3].FormattedValue);
					Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();

					var probe = (PAProbe)view.AddProbe(ProbeTypes.PA, false);
					probe.ShowProbeProperties(new System.Drawing.Point(0, 0));
					var form = Application.OpenForms.OfType<PAProbePropertiesForm>().Single(f => f.Probe == probe);
					var pitch = form.Controls.OfType<SYTAREX.UI.Graphite.SpinSlider>().Single(s => s.Name == "Element Pitch");
					form.Hide();
					// ScaleValue must be the millimetre pitch divided by 25.4, to 4 places: a 0.6
					// mm pitch would read 0.0236.
					Assert.Equal(probe.Transducer.ElementPitch / 25.4f, pitch.ScaleValue, 4);
					Assert.Equal("IN", pitch.UnitLabel);
				});
			});
		}

		/// <summary>
		/// A UT probe named Imported is written out as probe XML, and a new workspace is started.
		/// The file is then imported through the open dialog. Undo must remove the probe, and Redo
		/// must bring back a probe with the same name.
		/// </summary>
		[Fact]
		public void UndoAndRedoOfAProbeSetImportKeepTheImportedProbe()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest-undo.btps");
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var ut = view.AddProbe(ProbeTypes.UT, false);
				ut.Name = "Imported";
				var doc = new System.Xml.XmlDocument();
				doc.AppendChild(ut.BuildXMLNode(doc));
				doc.Save(file);
				// Drops the workspace that holds the source probe, so the imported probe is the
				// only one.
				ProgramFixture.NewWorkspace();

				// Types the file's name into the open dialog and clicks Open.
				ProgramFixture.Answering(f =>
				{
					var controls = f.Controls.Cast<Control>().ToList();
					controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = file;
					controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
				}, () => Field<ToolStripItem>(view, "probeToolStripMenuItem").PerformClick());
				Assert.Equal("Imported", Assert.Single(Document.Probes).Name);

				Field<ToolStripItem>(view, "mnuEditUndo").PerformClick();
				Assert.Empty(Document.Probes);
				Field<ToolStripItem>(view, "mnuEditRedo").PerformClick();
				Assert.Equal("Imported", Assert.Single(Document.Probes).Name);
			});
		}

		/// <summary>
		/// The base material thickness typed into Document Info as "25 mm" must come back as the
		/// same text after save, New and reopen.
		/// </summary>
		[Fact]
		public void TheDocumentInfosBaseMaterialThicknessIsKeptInTheWorkspace()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest-info.ebwk");
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// Types the thickness into File > Document Info and presses OK.
				ProgramFixture.Answering(f => { if (f is frmWorkspaceInfo) { f.Controls.Find("BaseMaterialThickness", true)[0].Text = "25 mm"; f.DialogResult = DialogResult.OK; } },
					() => Field<ToolStripItem>(view, "cmdFileDocInfo").PerformClick());
				view.WorkspaceSave(file);

				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				view.WorkspaceOpen(file);
				Assert.Equal("25 mm", Document.DrawingInfo.BaseMaterialThickness);
			});
			File.Delete(file);
		}

		/// <summary>
		/// Voltage 200 and averaging 4, set in the Instrument dialog, must come back after save,
		/// New and reopen; voltage is compared as text and averaging as a number.
		/// </summary>
		[Fact]
		public void TheInstrumentsPulserSettingsAreKeptInTheWorkspace()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest-instrument.ebwk");
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// Types the voltage and the averaging into the Instrument dialog and presses OK.
				ProgramFixture.Answering(f =>
				{
					if (!(f is frmInstrumentInfo)) return;
					f.Controls.Find("Voltage", true)[0].Text = "200";
					f.Controls.Find("Averaging", true)[0].Text = "4";
					f.DialogResult = DialogResult.OK;
				}, () => ((ToolStripSplitButton)Field<ToolStripItem>(view, "cmdInstrument")).PerformButtonClick());
				view.WorkspaceSave(file);

				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				view.WorkspaceOpen(file);
				Assert.Equal("200", Document.DrawingInfo.Voltage);
				Assert.Equal(4, Document.DrawingInfo.Averaging);
			});
			File.Delete(file);
		}

		/// <summary>
		/// Lock Images is set through the display settings popup by ticking its button and calling
		/// its click handler directly. It must be back on the render surface's layers after save,
		/// New and reopen.
		/// </summary>
		[Fact]
		public void LockImagesIsKeptInTheWorkspace()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest-lockimages.ebwk");
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				view.CadSurface.Layers.CurrentLayer.Add(new esgLine(0, 0, 100, 50));
				// Lock Images ticked in the drawing surface's display settings, then saved.
				using (var settings = new global::MiraRa.Popups.popupDisplaySettings(view.CadSurface.RenderSurface))
				{
					Field<SYTAREX.UI.Plastic.ToolButton>(settings, "cmdLockImages").Checked = true;
					settings.GetType().GetMethod("cmdLockImages_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(settings, new object[] { null, EventArgs.Empty });
				}
				view.WorkspaceSave(file);

				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				view.WorkspaceOpen(file);
				Assert.True(view.CadSurface.RenderSurface.Layers.LockImages);
			});
			File.Delete(file);
		}

		/// <summary>
		/// Lays out a print page with side and top views straight into a fresh render surface. The
		/// line drawn at X 50 must span the top-view plate rectangle, and the line in the piece's
		/// own layer must keep its bottom at 0.
		/// </summary>
		[Fact]
		public void APrintedTopViewKeepsItsDrawnGeometryWithThePiece()
		{
			OnUI(() =>
			{
				ProgramFixture.NewWorkspace();
				esgLine drawn = Document.SubjectPiece.TopViewGeometryLayers.CurrentLayer.AddLine(50, 0, 50, 100);
				// The print page of the piece with both views, as File > Print lays it out; the form is not
				// built, because its page settings need an installed printer.
				var print = (PrintDrawings)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(PrintDrawings));
				var page = new ZennoRia.Printing.PrintPageOptions { ShowSideView = true, ShowTopView = true };
				var surface = new RenderSurface();
				typeof(PrintDrawings).GetMethod("RenderDrawing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(print, new object[] { surface, Document.SubjectPiece, page, null });

				// The top view is moved up above the side view, the drawn line with the plate's outline.
				var top = surface.Layers[0];
				// Of the rectangles on the first layer, the leftmost is taken as the plate in the
				// top view.
				var plate = top.OfType<esgRectangle>().OrderBy(r => r.Left).First();
				// Exactly one line may have its left edge at 50: the one drawn from (50,0) to
				// (50,100).
				var printed = Assert.Single(top.OfType<esgLine>(), l => l.BoundingRectangle().Left == 50).BoundingRectangle();
				Assert.Equal(plate.Bottom, printed.Bottom, 4);
				Assert.Equal(plate.Top, printed.Top, 4);
				// The line drawn on the top view stays where it was drawn.
				Assert.Equal(0, drawn.BoundingRectangle().Bottom, 4);
			});
		}

		/// <summary>
		/// Zoom Window on a standalone CAD window: a drag from a quarter to three quarters of the
		/// surface must raise the scale factor by more than 1.5 times.
		/// </summary>
		[Fact]
		public void TheCadWindowsZoomWindowButtonZoomsToTheDraggedWindow()
		{
			OnUI(() =>
			{
				using (var window = new CADWindow())
				{
					window.Show();
					var rs = window.Drawing.RenderSurface;
					double scale = rs.ScaleFactor;
					Field<ToolStripButton>(window, "cmdToolWindow").PerformClick();
					Assert.IsType<esgToolWindow>(rs.ActiveTool);

					// A drag over the middle half of the drawing zooms in on it.
					var mouse = typeof(Control).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic);
					// Finds Control's protected OnMouseDown, OnMouseMove and OnMouseUp by name and
					// by their single MouseEventArgs parameter, and invokes them on the render
					// surface. The button count is 0 for the up event and 1 for the others.
					Action<string, int, int> send = (name, x, y) => mouse.Single(m => m.Name == name && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(MouseEventArgs))
						.Invoke(rs, new object[] { new MouseEventArgs(MouseButtons.Left, name == "OnMouseUp" ? 0 : 1, x, y, 0) });
					send("OnMouseDown", rs.Width / 4, rs.Height / 4);
					send("OnMouseMove", rs.Width * 3 / 4, rs.Height * 3 / 4);
					send("OnMouseUp", rs.Width * 3 / 4, rs.Height * 3 / 4);
					// The dragged window is half the surface's width and height, so fitting it to
					// the surface should about double the scale.
					Assert.True(rs.ScaleFactor > scale * 1.5);
				}
			});
		}

		/// <summary>
		/// A piece type picker added to the view is opened with a simulated mouse down. A click on
		/// the drop-down's Axial button must set the piece mode, show Axial on the picker and raise
		/// Changed exactly once.
		/// </summary>
		[Fact]
		public void APieceTypeChosenInThePickersDropDownShowsOnThePicker()
		{
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				var picker = new ZennoRia.Controls.DropDown.PieceType.PieceTypePicker();
				// Hosted in the view for the duration of the clicks, then taken out again before
				// the checks.
				view.Controls.Add(picker);
				int changed = 0;
				picker.Changed += (s, e) => changed++;
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
				var dropDown = Field<ZennoRia.Controls.DropDown.PieceType.PieceTypeDropDown>(picker, "_FocusDropDown");
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(dropDown, "cmdAxial"), new object[] { EventArgs.Empty });
				view.Controls.Remove(picker);
				Assert.Equal(PieceTypeEnum.Axial, Document.SubjectPiece.PieceMode);
				Assert.Equal(PieceTypeEnum.Axial, picker.PieceType);
				Assert.Equal(1, changed);
			});
		}
	}
}
