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
using ZennoRia.UTObjects.Traditional;

namespace Tests.Shell
{
	[Collection("Program")]
	public class ShellTests
	{
		static frmApplication _form => ProgramFixture.Form;
		static T Field<T>(object o, string name) => ProgramFixture.Field<T>(o, name);
		static void OnUI(Action a) => ProgramFixture.OnUI(a);

		[Fact]
		public void StartShowsTheViewBehindTheLicencePanel()
		{
			OnUI(() =>
			{
				var view = Controller.View;
				Assert.IsType<frmApplication>(_form);
				Assert.True(_form.Visible);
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

		[Fact]
		public void WorkspaceSavedAndOpenedKeepsPieceAndProbes()
		{
			string file = Path.Combine(Path.GetTempPath(), "shelltest.ebwk");
			OnUI(() =>
			{
				var view = ProgramFixture.NewWorkspace();
				// An edit of the piece as its editor makes it.
				Document.SubjectPiece.Thickness = 31;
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

		[Fact]
		public void OptionUnitsChangeTheReadouts()
		{
			OnUI(() =>
			{
				var options = Controller.Options;
				bool mm = options.UnitMM, inch = options.UnitInch;
				ScaleUnits drawing = options.DrawingUnits;
				try
				{
					options.UnitMM = false;
					options.UnitInch = true;
					options.DrawingUnits = ScaleUnits.Imperial;
					Controller.BroadcastUpdateReadoutUnits();
					Assert.Equal("2.000\"", Common.FormatMeasurement(50.8));
					Assert.Equal(UnitsScales.Inches, RenderSurface.LinearUnits);
					Assert.Equal(UnitsSystem.Imperial, StaticLocalization.UnitSystem);
					Assert.Equal(ScaleUnits.Imperial, Controller.View.CadSurface.ScaleMode);

					options.UnitMM = true;
					options.UnitInch = false;
					options.DrawingUnits = ScaleUnits.Metric;
					Controller.BroadcastUpdateReadoutUnits();
					Assert.Equal("50.80 mm", Common.FormatMeasurement(50.8));
					Assert.Equal(UnitsScales.Millimetres, RenderSurface.LinearUnits);
					Assert.Equal(ScaleUnits.Metric, Controller.View.CadSurface.ScaleMode);
				}
				finally
				{
					options.UnitMM = mm;
					options.UnitInch = inch;
					options.DrawingUnits = drawing;
					Controller.BroadcastUpdateReadoutUnits();
				}
			});
		}
	}
}
