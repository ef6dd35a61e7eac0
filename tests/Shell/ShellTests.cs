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
	public class ShellTests
	{
		// The program starts once, from its own Main on its own thread; the tests act on that thread.
		static readonly Lazy<frmApplication> App = new Lazy<frmApplication>(() =>
		{
			var thread = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			// Main's Shown handler runs the licence check, which starts the HASP timer.
			for (int i = 0; i < 600 && !(Controller.View != null && Timer(Controller.View, "timerHASPCheck").Enabled); i++) Thread.Sleep(100);
			return (frmApplication)Controller.View.FindForm();
		});

		static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		static System.Windows.Forms.Timer Timer(BeamToolView v, string name) => Field<System.Windows.Forms.Timer>(v, name);

		// Runs on the program's UI thread; a modal box left open fails the test instead of hanging it.
		static void OnUI(Action a)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo error = null;
			var r = App.Value.BeginInvoke((Action)(() => { try { a(); } catch (Exception e) { error = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e); } }));
			Assert.True(r.AsyncWaitHandle.WaitOne(60000), "the UI thread did not answer: " + string.Join(" | ", Application.OpenForms.Cast<Form>().Select(f => f.Text + ": " + string.Join(",", f.Controls.Cast<Control>().Select(c => c.Text)))));
			error?.Throw();
		}

		// The test's own unlock, the way the view unlocks when a key is found; earlier tests' edits are dropped
		// so that File New asks nothing.
		static BeamToolView Unlocked()
		{
			Controller.View.ActivateLicense();
			Document.Changed = false;
			return Controller.View;
		}

		[Fact]
		public void StartShowsTheViewBehindTheLicencePanel()
		{
			OnUI(() =>
			{
				var view = Controller.View;
				Assert.IsType<frmApplication>(App.Value);
				Assert.True(App.Value.Visible);
				Assert.Contains(view, App.Value.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())));
				view.DoVerifyLicense();
				Assert.Single(view.Controls.OfType<HardLocked>());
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
				var view = Unlocked();
				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				// An edit of the piece as its editor makes it.
				Document.SubjectPiece.Thickness = 31;
				Controller.UpdateParameterViews();
				view.AddProbe(ProbeTypes.PA, false);
				view.AddProbe(ProbeTypes.UT, false);
				view.WorkspaceSave(file);

				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
				Assert.Empty(Document.Probes);
				Assert.NotEqual(31, Document.SubjectPiece.Thickness);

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
				var view = Unlocked();
				Field<ToolStripItem>(view, "cmdFileNewWorkspace").PerformClick();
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
