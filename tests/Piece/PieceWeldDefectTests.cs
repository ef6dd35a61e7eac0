/*
 * Drives the workspace program through its forms, toolbar items and document model to check the
 * weld bevel geometry, how the piece, weld and indications survive workspace and piece files, how
 * they render in the side view, and that each kind of edit makes File > New ask to save. Every UI
 * test runs its body through ProgramFixture.OnUI and starts from NewWorkspace, because Controller
 * and Document are shared by all tests. The xUnit "Program" collection keeps these tests from
 * running in parallel with each other. Tests that open the indication table click its toggle again
 * at the end, and tests that change the piece type or module flags reset them, so later tests find
 * the default state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiraRa;
using Xunit;
using ZennoRia;
using ZennoRia.Defects;
using ZennoRia.UTObjects.Weld;

namespace Tests.Piece
{
	[Collection("Program")]
	public class PieceWeldDefectTests
	{
		/// <summary>
		/// Tests use this to reach a form's controls and other members by the name they are
		/// declared with.
		/// </summary>
		static T Field<T>(object o, string name) => ProgramFixture.Field<T>(o, name);
		static void OnUI(Action a) => ProgramFixture.OnUI(a);
		static BeamToolView NewWorkspace() => ProgramFixture.NewWorkspace();

		[Fact]
		public void VWeldRegionsAndZonesOnA20mmPlate()
		{
			// A fresh SubjectPiece is used, not Document's, so this test needs no workspace. The
			// asserted numbers show its plate is 20 thick, with y = 0 at the top face and y = -20
			// at the bottom.
			var piece = new SubjectPiece();
			var weld = esgAdvancedWeldBevel.VTypeStandard();
			weld.BuildWeldBevel(piece);

			// Root 2 high from the bottom, V hot pass 2.12 above it, upper fill up to the surface.
			Assert.Equal(-20, weld.Root.PointBottom.Y, 4);
			Assert.Equal(2, weld.Root.CalculatedHeight, 4);
			Assert.Equal(2.12, weld.HotPass.CalculatedHeight, 4);
			Assert.Equal(0, weld.UpperFill.PointTop.Y, 4);
			// The two lower regions together give the minimum height: 2 (root) + 2.12 (hot pass) =
			// 4.12.
			Assert.Equal(4.12f, weld.MinHeight, 4);
			// The outline is mirrored about X = 0.
			Assert.Equal(weld.LeftPoints.Count, weld.RightPoints.Count);
			// The first left point negated equals the last right point, so the right outline runs
			// in the reverse order of the left one.
			Assert.Equal(-weld.LeftPoints[0].X, weld.RightPoints.Last().X, 4);

			// One root notch, a volumetric root zone and face zones no longer than their limits.
			Assert.Single(weld.Zones, z => z.Type == WeldZone.ZoneTypes.Root);
			Assert.Contains(weld.Zones, z => z.Type == WeldZone.ZoneTypes.VolumetricRoot);
			// Every zone target must lie inside the plate, from -20 to 0, with a 0.0001 margin for
			// rounding.
			Assert.All(weld.Zones, z => Assert.InRange(z.Target.Y, -20.0001, 0.0001));
			Assert.All(weld.Zones.Where(z => z.Type == WeldZone.ZoneTypes.Fill), z => Assert.True(z.Length <= weld.FillZoneMaxLength + 1e-6));
		}

		[Fact]
		public void EditorsSetPieceAndWeldWhichSurviveTheWorkspaceFile()
		{
			string file = Path.Combine(Path.GetTempPath(), "piecetest.ebwk");
			OnUI(() =>
			{
				var view = NewWorkspace();
				// PerformButtonClick clicks the button part of the split button, not its
				// drop-down. Here it opens the piece editor.
				Field<ToolStripSplitButton>(view, "cmdPieceType").PerformButtonClick();
				var pieceEditor = Controller.PieceEditor;
				Assert.True(pieceEditor.Visible);
				Field<SYTAREX.UI.Graphite.SpinSlider>(pieceEditor, "valPlateThickness").Value = 25;
				// The editor's non-public change handler is called by reflection with a null
				// sender to pass the slider's 25 on to the piece.
				pieceEditor.GetType().GetMethod("valPlateThickness_Changed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pieceEditor, new object[] { null, EventArgs.Empty });
				Assert.Equal(25, Document.SubjectPiece.Thickness);

				Field<ToolStripItem>(view, "cmdWeldProperties").PerformClick();
				Assert.True(Controller.WeldEditor.Visible);
				// Picking the first weld type rebuilds the bevel for the new thickness, so its
				// root bottom now sits at -25 rather than -20.
				Field<ToolStripDropDownButton>(Controller.WeldEditor, "cmdWeldType").DropDownItems[0].PerformClick();
				var weld = Document.SubjectPiece.AdvancedWeldBevel;
				Assert.Equal(-25, weld.Root.PointBottom.Y, 4);
				// Overlap is set on the model after the rebuild, so its survival depends only on
				// the workspace file.
				weld.TopCap.Overlap = 3.5f;
				var zones = weld.Zones.Select(z => z.Name).ToList();
				Assert.NotEmpty(zones);

				view.WorkspaceSave(file);
				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				view.WorkspaceOpen(file);
				var loaded = Document.SubjectPiece.AdvancedWeldBevel;
				// NotSame proves the bevel was rebuilt from the file and is not the object that
				// File > New left in place.
				Assert.NotSame(weld, loaded);
				Assert.Equal(25, Document.SubjectPiece.Thickness);
				Assert.Equal(weld.UpperFill.Angle, loaded.UpperFill.Angle);
				Assert.Equal(weld.Root.GapWidth, loaded.Root.GapWidth);
				Assert.Equal(3.5f, loaded.TopCap.Overlap);
				// The zone names are compared in order, so the zones must load in the sequence
				// they were saved.
				Assert.Equal(zones, loaded.Zones.Select(z => z.Name));
				Assert.Equal(weld.Points.Count, loaded.Points.Count);
			});
			File.Delete(file);
		}

		[Fact]
		public void FractionalZoneDepthsOfTheWeldSurviveTheWorkspace()
		{
			OnUI(() =>
			{
				NewWorkspace();
				var weld = Document.SubjectPiece.AdvancedWeldBevel;
				// Fractional values check that the round trip through the workspace XML keeps them
				// exactly, without rounding them to whole numbers.
				weld.TopVolDepth = 2.5;
				weld.BottomVolDepth = 3.25;
				weld.CapZoneDepth = 1.5;
				weld.HotPassAngle = 47.5;
				string workspace = Document.WorkspaceXML;
				NewWorkspace();
				// Assigning the XML string loads it in memory, so no file is written.
				Document.WorkspaceXML = workspace;

				var loaded = Document.SubjectPiece.AdvancedWeldBevel;
				Assert.NotSame(weld, loaded);
				Assert.Equal(2.5, loaded.TopVolDepth);
				Assert.Equal(3.25, loaded.BottomVolDepth);
				Assert.Equal(1.5, loaded.CapZoneDepth);
				Assert.Equal(47.5, loaded.HotPassAngle);
			});
		}

		[Fact]
		public void NewAfterAnEditInThePieceEditorAsksToSaveIt()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				Field<ToolStripSplitButton>(view, "cmdPieceType").PerformButtonClick();
				// Types 25 into the editor's Thickness, which the slider hands on as its change.
				var thickness = Field<SYTAREX.UI.Graphite.SpinSlider>(Controller.PieceEditor, "valPlateThickness");
				thickness.Value = 25;
				// RaiseChanged is called by reflection, so the slider fires its change event as it
				// would after typing.
				thickness.GetType().GetMethod("RaiseChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(thickness, null);
				// Answers the save prompt of File > New with Cancel.
				ProgramFixture.Answering(f => { if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.Cancel; },
					() => Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick());
				// If no prompt appeared, File > New would reset the thickness. Still finding 25
				// shows that the prompt came up and that Cancel stopped the new workspace.
				Assert.Equal(25, Document.SubjectPiece.Thickness);
			});
		}

		[Fact]
		public void AnExportedPieceImportsAtItsOwnWidth()
		{
			string file = Path.Combine(Path.GetTempPath(), "piecetest.xml");
			OnUI(() =>
			{
				NewWorkspace();
				// As at the program's start, before any workspace file is opened.
				Controller.CurrentSchemaVersion = 0;
				Document.SubjectPiece.Width = 300;
				// The piece editor's Export and Import write and read the piece file so.
				Document.SubjectPiece.XMLFileSave(file);
				// The width is changed before loading, so 300 can only come back from the file.
				Document.SubjectPiece.Width = 100;
				Document.SubjectPiece.XMLFileLoad(file);
				Assert.Equal(300, Document.SubjectPiece.Width);
			});
			File.Delete(file);
		}

		[Fact]
		public void AnExportedPieceImportsInItsOwnPieceType()
		{
			string file = Path.Combine(Path.GetTempPath(), "piecetest-mode.xml");
			OnUI(() =>
			{
				NewWorkspace();
				Document.SubjectPiece.PieceMode = PieceTypeEnum.Axial;
				Document.SubjectPiece.XMLFileSave(file);
				Document.SubjectPiece.PieceMode = PieceTypeEnum.Plate;
				Document.SubjectPiece.XMLFileLoad(file);
				Assert.Equal(PieceTypeEnum.Axial, Document.SubjectPiece.PieceMode);
				// The piece is reset so that later tests do not start in Axial mode.
				NewWorkspace();
			});
			File.Delete(file);
		}

		[Fact]
		public void WithSlopesOffNoFaceOfThePlateIsStepped()
		{
			OnUI(() =>
			{
				NewWorkspace();
				var piece = Document.SubjectPiece;
				// The chained assignment sets all four slope heights to 5.
				piece.SlopeTopLeftHeight = piece.SlopeTopRightHeight = piece.SlopeBottomLeftHeight = piece.SlopeBottomRightHeight = 5;
				// The faces outside the slopes' offset, as reflectors.
				Func<double[]> faceYs = () => piece.ReflectiveGeometry().OfType<esgPolyline>().SelectMany(p => p.Points)
					.Where(p => Math.Abs(p.X) > piece.SlopeTopLeftOffset + 0.5).Select(p => p.Y).ToArray();

				piece.SlopesShow = true;
				// With slopes shown, the top face rises to y = 5 and the bottom face drops to
				// -Thickness - 5.
				Assert.Contains(5.0, faceYs().Select(y => Math.Round(y, 4)));
				Assert.Contains(-piece.Thickness - 5.0, faceYs().Select(y => Math.Round(y, 4)));

				piece.SlopesShow = false;
				// With slopes off, every face point must lie between -Thickness and 0, within
				// 1e-4.
				Assert.All(faceYs(), y => Assert.InRange(y, -piece.Thickness - 1e-4, 1e-4));
				NewWorkspace();
			});
		}

		[Fact]
		public void NewAfterImportingAPieceFileAsksToSaveIt()
		{
			string file = Path.Combine(Path.GetTempPath(), "piecetest-import.xml");
			OnUI(() =>
			{
				var view = NewWorkspace();
				Document.SubjectPiece.Thickness = 33;
				Document.SubjectPiece.XMLFileSave(file);
				// The new workspace resets the thickness, so 33 afterwards must come from the
				// imported file.
				NewWorkspace();
				Field<ToolStripSplitButton>(view, "cmdPieceType").PerformButtonClick();

				// Types the file's name into the editor's Import dialog and clicks Open, then answers
				// the save prompt of File > New with Cancel.
				ProgramFixture.Answering(f =>
				{
					if (f.GetType().Name.Contains("MessageBox")) { f.DialogResult = DialogResult.Cancel; return; }
					var controls = f.Controls.Cast<Control>().ToList();
					// The check for the exact ComboBox type skips subclasses. The second plain
					// combo box found gets the file name.
					controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = file;
					controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
				}, () =>
				{
					Field<ToolStripItem>(Controller.PieceEditor, "cmdImportPiece").PerformClick();
					Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				});
				Assert.Equal(33, Document.SubjectPiece.Thickness);
			});
			File.Delete(file);
		}

		[Fact]
		public void ConvertingASimplePieceToCustomKeepsItsOutline()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				// The outline is taken before the conversion and is compared against the custom
				// geometry afterwards.
				esgRectangle plate = Document.SubjectPiece.BoundingRectangle();

				// Answers the menu's warning with OK.
				ProgramFixture.Answering(f => { if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.OK; },
					() => Field<ToolStripItem>(view, "cmdToolConvertSimplePieceToCustom").PerformClick());

				Assert.Equal(PieceTypeEnum.Custom, Document.SubjectPiece.PieceMode);
				var custom = new esgRectangle();
				// Folding every line's bounds into an initially empty rectangle gives the overall
				// extent of the converted outline.
				foreach (var g in Document.SubjectPiece.SideViewGeometryLayers.CurrentLayer.OfType<esgLine>())
					custom = esgRectangle.MergeBoundingRectangles(custom, g.BoundingRectangle());
				Assert.Equal(plate.Left, custom.Left, 4);
				Assert.Equal(plate.Right, custom.Right, 4);
				Assert.Equal(plate.Top, custom.Top, 4);
				Assert.Equal(plate.Bottom, custom.Bottom, 4);
			});
		}

		[Fact]
		public void NewAfterConvertingASimplePieceAsksToSaveIt()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				// Answers the menu's warning with OK and the save prompt of File > New with Cancel.
				ProgramFixture.Answering(f => { if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = f.Text == "Save Workspace" ? DialogResult.Cancel : DialogResult.OK; }, () =>
				{
					Field<ToolStripItem>(view, "cmdToolConvertSimplePieceToCustom").PerformClick();
					Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				});
				Assert.Equal(PieceTypeEnum.Custom, Document.SubjectPiece.PieceMode);
			});
		}

		[Fact]
		public void NewAfterPickingAPieceTypeAsksToSaveIt()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				// Picks Axial in the piece-type gallery, as its list hands on the click.
				var gallery = Field<ToolStripSplitButton>(view, "cmdPieceType").DropDown;
				// The gallery's non-public click handler is invoked with a null sender and the
				// item text "Axial".
				gallery.GetType().GetMethod("ListItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gallery, new object[] { null, "Axial" });
				// Answers the save prompt of File > New with Cancel.
				ProgramFixture.Answering(f => { if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.Cancel; },
					() => Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick());
				Assert.Equal(PieceTypeEnum.Axial, Document.SubjectPiece.PieceMode);
			});
		}

		[Fact]
		public void DefectsRoundTripThroughAnEbiFileAndRenderAtTheirCoordinates()
		{
			var defects = new DefectCollection();
			// The constructor's numbers map to X1, X2, Y1, Y2, Z1, Z2 and MaxAmplitude, as the
			// later assertion reads them back.
			defects.Add(new Defect("I1", -5, 5, 2, 6, 10, 30, 72.5, "Crack"));
			// The column label is renamed before saving, which checks that the .ebi file carries
			// column settings as well as rows.
			defects.Columns[0].Label = "Start X";
			string file = Path.Combine(Path.GetTempPath(), "defects_test.ebi");
			// The file is written before any workspace exists, so only the load inside OnUI puts
			// the indication into Document.
			defects.XMLFileSave(file);

			OnUI(() =>
			{
				var view = NewWorkspace();
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
				Assert.True(Controller.DefectEditor.Visible);
				Document.Defects.XMLFileLoad(file);
				Defect d = Assert.Single(Document.Defects);
				Assert.Equal(new[] { -5.0, 5, 2, 6, 10, 30, 72.5 }, new[] { d.X1, d.X2, d.Y1, d.Y2, d.Z1, d.Z2, d.MaxAmplitude });
				Assert.Equal("Crack", d.Classification);
				Assert.Equal("Start X", Document.Defects.Columns[0].Label);

				// The table's Add puts a default indication 0..5 deep; depth runs down from y = 0.
				Field<ToolStripItem>(Controller.DefectEditor, "cmdAdd").PerformClick();
				// The two indications are the loaded one and the default one.
				Assert.Equal(2, Document.Defects.Count);
				view.RenderSideView(view.CadSurface.RenderSurface);
				var boxes = view.CadSurface.RenderSurface.Layers.SystemLayer.OfType<esgRectangle>()
					.Select(b => new[] { b.Left, b.Right, b.Top, b.Bottom }).ToList();
				// Y1 = 2 and Y2 = 6 render as Top -2 and Bottom -6, with X -5..5 kept as it is.
				Assert.Contains(new[] { -5.0, 5, -2, -6 }, boxes);
				// The default indication spans X -5..5 and depth 0..5, which renders as Top 0 and
				// Bottom -5.
				Assert.Contains(new[] { -5.0, 5, 0, -5 }, boxes);
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
			});
			File.Delete(file);
		}

		[Fact]
		public void AnIndicationMadeFromGeometryCarriesItsOutlineWhenMoved()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
				var table = Controller.DefectEditor;
				// A box 2..6 across and 4..9 deep is selected in the side view and made an indication.
				var box = new esgRectangle(2, -4, 6, -9);
				view.CadSurface.Layers.CurrentLayer.Add(box);
				box.Selected = true;
				Field<ToolStripItem>(table, "cmdMakeFromGeometry").PerformClick();
				// Types 14 into the width slider's Center, which the slider hands on as its change.
				var center = Field<SYTAREX.UI.Graphite.SpinSlider>(Field<DefectDimension>(table, "defectWidth"), "valCenter");
				center.Value = 14;
				center.GetType().GetMethod("RaiseChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(center, null);
				// Moving the centre keeps the width. The box is 4 wide, so a centre of 14 gives X1
				// = 14 - 2 = 12 and X2 = 16.
				Assert.Equal(12, Assert.Single(Document.Defects).X1);
				view.RenderSideView(view.CadSurface.RenderSurface);
				var outline = view.CadSurface.RenderSurface.Layers.SystemLayer.OfType<esgRectangle>().Single();
				// The outline moves with the indication, while its depth of 4..9 stays the same.
				Assert.Equal(new[] { 12.0, 16, -4, -9 }, new[] { outline.Left, outline.Right, outline.Top, outline.Bottom });
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
			});
		}

		[Fact]
		public void NewAfterAnEditInTheIndicationTableAsksToSaveIt()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				Document.Defects.Add(new Defect("I1", -5, 5, 2, 6, 10, 30, 72.5, "Crack"));
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
				// Types -8 into the indication's X1 cell.
				var grid = Field<DataGridView>(Controller.DefectEditor, "gridDefects");
				// The cell at index 2 is the one the final assertion reads back as X1.
				grid.CurrentCell = grid.Rows[0].Cells[2];
				grid.BeginEdit(true);
				grid.EditingControl.Text = "-8";
				grid.EndEdit();
				// Answers the save prompt of File > New with Cancel.
				ProgramFixture.Answering(f => { if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.Cancel; },
					() => Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick());
				// As with the other prompt tests, the edited -8 surviving the cancelled File > New
				// shows that the edit marked the workspace as changed.
				Assert.Equal(-8, Assert.Single(Document.Defects).X1);
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
			});
		}

		[Fact]
		public void EachIndicationSliderShowsTheValueOfTheColumnItIsNamedFor()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				var defect = new Defect("I1", -5, 5, 2, 6, 10, 30, 72.5, "Crack");
				Document.Defects.Add(defect);
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
				// Selects the indication's row.
				var grid = Field<DataGridView>(Controller.DefectEditor, "gridDefects");
				grid.ClearSelection();
				grid.Rows[0].Selected = true;
				// The start and end fields of the X, Y and Z sliders, each captioned with its column's name.
				var ends = Field<Panel>(Controller.DefectEditor, "pnlSliders").Controls.OfType<DefectDimension>()
					.SelectMany(d => d.Controls.OfType<SYTAREX.UI.Graphite.SpinSlider>()).Where(s => s.Name == "valStart" || s.Name == "valEnd").ToList();
				// Sorting the captions checks that there is exactly one start field and one end
				// field for each of X, Y and Z, whatever order the panel holds them in.
				Assert.Equal(new[] { "X1", "X2", "Y1", "Y2", "Z1", "Z2" }, ends.Select(s => s.Text).OrderBy(t => t));
				// Reflection reads the Defect property named by each caption, so the X1 field must
				// show -5, the Z2 field 30, and so on.
				Assert.All(ends, s => Assert.Equal((double)typeof(Defect).GetProperty(s.Text).GetValue(defect), s.Value));
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
			});
		}

		[Fact]
		public void ColumnsDialogClosesAndItsChangesShowInTheTable()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
				var table = Controller.DefectEditor;
				// Renames the Classification column and trims its picklist in the dialog, then closes it as the user would.
				var timer = new Timer { Interval = 100 };
				timer.Tick += (s, e) =>
				{
					var dialog = Application.OpenForms.OfType<frmDefectColumnsTable>().FirstOrDefault(f => f.Visible);
					if (dialog == null) return;
					timer.Stop();
					var grid = Field<DataGridView>(dialog, "dataGridView");
					// Row 6 is the Classification column. Its picklist is entered as one
					// comma-separated string.
					grid.Rows[6].Cells["Label"].Value = "Kind";
					grid.Rows[6].Cells["Picklist"].Value = "Crack, Slag";
					dialog.Close();
				};
				timer.Start();
				// The finally block disposes the timer even if the click throws.
				try { Field<ToolStripButton>(table, "cmdColumns").PerformClick(); }
				finally { timer.Dispose(); }

				// After the dialog closes, both the main form and the table must be enabled again,
				// and the table must still be showing.
				Assert.True(view.FindForm().Enabled && table.Enabled && table.Visible);
				var column = Field<DataGridView>(table, "gridDefects").Columns.OfType<DataGridViewComboBoxColumn>().Single();
				Assert.Equal("Kind", column.HeaderText);
				// "Crack, Slag" must become two trimmed items in the grid's only combo-box column.
				Assert.Equal(new[] { "Crack", "Slag" }, column.Items.Cast<string>());
				Field<ToolStripButton>(view, "cmdShowDefectTable").PerformClick();
			});
		}

		[Fact]
		public void NewAfterAnEditInTheWeldEditorAsksToSaveIt()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				Field<ToolStripItem>(view, "cmdWeldProperties").PerformClick();
				// Types 3 into the root panel's Gap Width, which the slider hands on as its change.
				var root = Field<Control>(Controller.WeldEditor, "regionList").Controls.Cast<Control>().Single(c => c.GetType().Name == "WeldBevelRegionParamsRoot");
				var gap = Field<SYTAREX.UI.Graphite.SpinSlider>(root, "valGap");
				gap.Value = 3;
				gap.GetType().GetMethod("RaiseChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gap, null);
				// Answers the save prompt of File > New with Cancel.
				ProgramFixture.Answering(f => { if (f.GetType().Name.Contains("MessageBox")) f.DialogResult = DialogResult.Cancel; },
					() => Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick());
				Assert.Equal(3, Document.SubjectPiece.AdvancedWeldBevel.Root.GapWidth);
			});
		}

		[Fact]
		public void AManualZoneInAThickenedPieceKeepsItsDepth()
		{
			OnUI(() =>
			{
				var view = NewWorkspace();
				// The zonal module is switched on here and switched off in the finally block,
				// because Controller is shared with later tests.
				Controller.MODULE_Zonal = true;
				try
				{
					// The plate is made 30 thick in the piece editor, then a zone is added 25 deep in the weld editor.
					Field<ToolStripSplitButton>(view, "cmdPieceType").PerformButtonClick();
					var thickness = Field<SYTAREX.UI.Graphite.SpinSlider>(Controller.PieceEditor, "valPlateThickness");
					thickness.Value = 30;
					thickness.GetType().GetMethod("RaiseChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(thickness, null);
					Field<ToolStripItem>(view, "cmdWeldProperties").PerformClick();
					ProgramFixture.Answering(f =>
					{
						// Forms other than the manual-zone dialog are left alone.
						if (!(f is frmAddManualZone dialog)) return;
						// Each combo gets both its tag and its displayed text.
						Field<SYTAREX.UI.Graphite.SpinCombo>(dialog, "valType").ValueTag = WeldZone.ZoneTypes.Fill;
						Field<SYTAREX.UI.Graphite.SpinCombo>(dialog, "valType").Value = "Fill";
						Field<SYTAREX.UI.Graphite.SpinCombo>(dialog, "valSide").ValueTag = WeldZone.ZoneSides.Left;
						Field<SYTAREX.UI.Graphite.SpinCombo>(dialog, "valSide").Value = "Left";
						Field<SYTAREX.UI.Graphite.SpinSlider>(dialog, "valY").Value = -25;
						Field<SYTAREX.UI.Graphite.SpinSlider>(dialog, "valLength").Value = 3;
						Field<SYTAREX.UI.Plastic.ToolButton>(dialog, "cmdOK").PerformClick();
					}, () => Field<ToolStripItem>(Controller.WeldEditor, "cmdAddZone").PerformClick());
					// The new zone must keep its target at -25 in the 30-thick plate and not be
					// moved when the weld is laid out again.
					Assert.Equal(-25, Document.SubjectPiece.AdvancedWeldBevel.GetZoneByName("New Manual Zone").TargetY, 4);
				}
				finally { Controller.MODULE_Zonal = false; }
			});
		}
	}
}
