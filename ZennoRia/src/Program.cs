using System;
using System.Windows.Forms;
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using ZennoRia.UTObjects;
using ZennoRia.UTObjects.Base;

namespace ZennoRia
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			// Before anything touches Controller, whose static fields create controls.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// As the libraries do: a missing locale file leaves the coded strings.
			try
			{
				StaticLocalization.LoadLocale(Application.StartupPath + "\\ZennoRia.xmloc", sytarexRegistry.AppSetting.Load("Locale", "English"));
			}
			catch (Exception)
			{
			}

			// UTBeam's field initialiser copies srvRayTrace, so the ray tracer comes first.
			Controller.srvRayTrace = new esgRayTrace();
			Controller.srvBeam = new UTBeam();
			Controller.srvTableLookup = new utTableLookup();

			var form = new frmApplication();
			form.Shown += (sender, e) =>
			{
				// The view is known once it has loaded.
				Application.AddMessageFilter(Controller.View);
				// The view's timer would first check the licence 20 s later.
				Controller.View.DoVerifyLicense();
				form.timerAutoUpdateCheck.Enabled = true;
				// The tips come up as Help > Application Tips shows them, unless "Show tips on startup" was unticked.
				if (sytarexRegistry.AppSetting.LoadBool("ShowTipsOnStartup", true))
					Controller.View.cmdHelpApplicationTips_Click(sender, e);
			};
			Application.Run(form);
		}
	}
}
