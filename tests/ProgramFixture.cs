using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SYTAREX.Services;
using Xunit;
using ZennoRia;

namespace Tests
{
	// The program, started once per run from its own Main on its own STA thread; every test class that
	// touches the shared Controller/Document is in the "Program" collection and acts on this one.
	public class ProgramFixture : IDisposable
	{
		public static frmApplication Form { get; private set; }
		readonly Thread _thread;

		public ProgramFixture()
		{
			// The program reads its data files beside its executable, under the runner the runner's own
			// folder: put the shipped ones there, as the installer puts them beside the program.
			string from = Path.GetDirectoryName(typeof(Controller).Assembly.Location);
			foreach (string f in new[] { "Catalog.mdb", "HighTempData.mdb", "ZenroTix.xmloc" })
				File.Copy(Path.Combine(from, f), Path.Combine(Application.StartupPath, f), true);
			foreach (string d in new[] { "CalblockTemplates", "Report Templates" })
			{
				Directory.CreateDirectory(Path.Combine(Application.StartupPath, d));
				foreach (string f in Directory.GetFiles(Path.Combine(from, d)))
					File.Copy(f, Path.Combine(Application.StartupPath, d, Path.GetFileName(f)), true);
			}
			// No tips window waits at this start.
			sytarexRegistry.AppSetting.SaveBool("ShowTipsOnStartup", false);
			_thread = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
			_thread.SetApartmentState(ApartmentState.STA);
			_thread.IsBackground = true;
			_thread.Start();
			// The view's OnLoad ends with the first undo snapshot; Main's Shown handler then runs the licence check.
			for (int i = 0; i < 600 && !(Controller.UndoManager != null && Controller.View.FindForm() is Form f && f.Visible && f.IsHandleCreated); i++) Thread.Sleep(100);
			Form = (frmApplication)Controller.View.FindForm();
			OnUI(() => { });
		}

		public static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

		// Runs a on the program's UI thread; a modal box left open fails the test instead of hanging it.
		public static void OnUI(Action a)
		{
			ExceptionDispatchInfo error = null;
			var r = Form.BeginInvoke((Action)(() =>
			{
				try { a(); }
				catch (Exception e) { error = ExceptionDispatchInfo.Capture(e is TargetInvocationException ? e.InnerException : e); }
				// The editors and module windows a test opened are closed, as the user would close them.
				try { Controller.CloseParameterForms(); }
				catch (Exception e) { error = error ?? ExceptionDispatchInfo.Capture(e); }
			}));
			if (!r.AsyncWaitHandle.WaitOne(60000))
			{
				string open = string.Join(" | ", Application.OpenForms.Cast<Form>().Where(f => f.Modal).Select(f => f.GetType().Name + " " + f.Text));
				// The modal boxes are closed so that the next test finds the UI thread free.
				Form.BeginInvoke((Action)(() => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.DialogResult = DialogResult.Cancel; }));
				Assert.Fail("the UI thread did not answer; open modal forms: " + open);
			}
			error?.Throw();
		}

		// Runs a on the UI thread while every modal form that opens is answered by answer, as the user
		// would answer it.
		public static void Answering(Action<Form> answer, Action a)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) answer(f); };
			timer.Start();
			try { a(); }
			finally { timer.Dispose(); }
		}

		// The test's own unlock, the way the view unlocks when a key is found, then File > New; the previous
		// test's workspace is dropped unsaved, as the user would answer the prompt with No.
		public static BeamToolView NewWorkspace()
		{
			Controller.View.ActivateLicense();
			Document.Changed = false;
			Field<ToolStripItem>(Controller.View, "cmdFileNewWorkspace").PerformClick();
			return Controller.View;
		}

		public void Dispose()
		{
			Form.BeginInvoke((Action)(() => { Document.Changed = false; Form.Close(); }));
			_thread.Join(10000);
		}
	}

	[CollectionDefinition("Program")]
	public class ProgramCollection : ICollectionFixture<ProgramFixture> { }
}
