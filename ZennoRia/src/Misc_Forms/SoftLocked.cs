/*
 * Shows a centered notice with Activate and Purchase License buttons. On Activate it asks the
 * license manager from Controller for an activation level. A Full level only stores the serial
 * number in the machine registry. Any other level sets Controller.TrialMode, shows the trial
 * dialog when the level is Trial, and then asks a parent BeamToolView to activate the license.
 * Resizing keeps the panel in the middle of the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Numerics;

using ZennoRia.PA;
using MiraRa;
using SYTAREX.Services;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;
using sytarexSoftLicense;
using Microsoft.Win32;


namespace ZennoRia.Misc_Forms
{
    public partial class SoftLocked : UserControl
    {
        public SoftLocked()
        {
            InitializeComponent();
            StaticLocalization.LocalizeControls(this, tooltip);
        }

     
   

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Centers the panel with integer math: a 1567x770 control and a 656x144 panel put its
            // corner at (783 - 328, 385 - 72) = (455, 313).
            panel.Location = new Point(this.Width / 2 - panel.Width / 2, this.Height / 2 - panel.Height / 2);
        }

        private void cmdActivate_Click(object sender, EventArgs e)
        {
            var l = Controller.GetLicenseManager();
            SoftLicense.ActivationLevels t = l.Active(false);
            if (t== SoftLicense.ActivationLevels.Full)
            { 
                try
                {
                    // Only the serial number is written here. Any exception from the write is
                    // ignored, so the click still ends normally.
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DorvaVio\ZennoRia\Setup", "SerialNumber", l.SerialNumber ); //put the serial number in the operating registry (but not the activation code
                }
                catch
                {
 
                }
             
            }
            else
            {
                // A level other than Full or Trial leaves TrialMode false and skips the dialog.
                Controller.TrialMode = (t == SoftLicense.ActivationLevels.Trial);
                if (Controller.TrialMode)
                {
                    using (frmTrial f = new frmTrial())
                    {
                        DateTime d;
                        int days = 0;
                        // When the extended trial is active, d is its end date and days the count
                        // left. TrialMode is then set back to false even though the level was
                        // Trial.
                        if (l.FullTrialPeriodActive(out d , out days))
                        {
                            f.Title.Text = "ZennoRia is currently running in Extended Trial Mode.";
                            f.Description.Text = @"ZennoRia will run un-restricted for 10 days if a network connection is available.  After 10 days ZennoRia will switch to limited mode.";
                            f.TrialState.Text = string.Format("Extended trial mode valid until {0:MMMM d, yyyy}. {1} days remaining." , d , days);
                            Controller.TrialMode = false;
                        }
                        else
                        {

                            // Only the state line is set here; the title and description stay as
                            // frmTrial sets them.
                            f.TrialState.Text = string.Format("Extended trial mode expired on {0:MMMM d, yyyy}. ", d);
                        }
                     
                        f.ShowDialog(this);
                    }
                }

                // Reached for every non-Full level, after any trial dialog has been closed.
                if (this.Parent is BeamToolView)
                {
                    (this.Parent as BeamToolView).ActivateLicense();
                }
            }
        }


        private void cmdPurchaseLicense_Click(object sender, EventArgs e)
        {
            Utility.OpenURL("http://www.vendor.example/purchase.html");
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
