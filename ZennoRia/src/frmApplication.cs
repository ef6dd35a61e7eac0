/*
 * Hosts the main window around the beam tool view. It restores and saves window and application
 * settings, and lets the view veto closing while changes are unsaved. It also shows the workspace
 * file in the title bar and runs a one-shot automatic update check from a timer.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using SYTAREX.UI.WebUpdate;
using static SYTAREX.Services.Utility;
using SYTAREX.Services;
using static SYTAREX.Services.sytarexRegistry;
using SYTAREX.UI;

namespace ZennoRia
{
    public partial class frmApplication : Form
    {
        public frmApplication()
        {
            InitializeComponent();
        }

        #region FormLoad/Resize/Move
        private void frmApplication_Load(object sender, EventArgs e)
        {
            // Window placement is restored before the view loads its application settings.
            FormSetting.Load(this);
            FormSetting.InitMainForm(this, true);                        
            
            Controller.View.LoadAppSettings();
        }

        private void FormRestore()
        {
            SYTAREX.Services.sytarexScreen.VerifyScreenBounds(this);
        }

        private void frmApplication_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false result from SaveChanges cancels the close, and settings are saved only when
            // it returns true.
            if (!Controller.View.SaveChanges())
            {
                e.Cancel = true;
            }
            else
            {
                FormSetting.Save(this);
                Controller.View.SaveDisplaySettings();
                Controller.View.SaveAppSettings();
                // Exit raises this event again; .NET ignores the nested Exit, Mono would recurse.
                if (e.CloseReason != CloseReason.ApplicationExitCall) Application.Exit();
            }            
        }

        private void viewBeamTool_WorkspaceChanged(string FileSpec)
        {
            this.Text = FileSpec;
        }

        private void timerAutoUpdateCheck_Tick(object sender, EventArgs e)
        {
            // The timer disables itself first, so the check runs once each time the timer is
            // enabled.
            timerAutoUpdateCheck.Enabled = false;
            AutoUpdateCheck();
        }

        public void AutoUpdateCheck()
        {
            // Does nothing when automatic checks are turned off in the options.
            if (!Controller.Options.AutoUpdateCheck) return;            

            string URL = AppSetting.Load("UpdateURL", "http://updates.example/beamtool7.xml");
            sytarexWebUpdate Update = new sytarexWebUpdate(Application.ProductName, Application.ProductVersion, URL, "-u", UpdateCompareLevel.Minor);

            Update.UpdateDownloadAttribute = "URLHL";
                        
            // Skipped under a debugger. A non-numeric AutoUpdateDays setting makes int.Parse
            // throw; that error, like any failure of the check, is only printed to debug output.
            try
            {
                if (!Debugger.IsAttached)
                    Update.AutoUpdateCheck(this, int.Parse(AppSetting.Load("AutoUpdateDays", "5")));
            }

            catch (Exception ex)
            {
                Debug.Print(ex.Message);
            }
        }
        #endregion
    }
}
