/*
 * Shows which add-on modules are licensed by copying Controller's MODULE flags into the
 * AddOnStatus panels and showing HASP.HASPService.KeyID in the status strip. LoadFeatures is the
 * one place that copies the flags into the panels. Load, Refresh and the add-key handler each call
 * it after the flags may have changed. The serial label opens a menu that copies that ID.
 */
using System;
using System.Windows.Forms;
using SYTAREX.UI.Services;
using SYTAREX.UI.HTML;
using SYTAREX.UI.Dialogs;

namespace ZennoRia.Misc_Forms
{
    public partial class frmAddOnManager : Form
    {		
		public frmAddOnManager()
        {
            InitializeComponent();

            StaticLocalization.LocalizeControls(this, tooltip);

            //adjust form height
            int newheight = this.Height - this.ClientRectangle.Height;
            foreach (Control ctl in this.Controls)
            {
                if (ctl.Enabled)
                    newheight += ctl.Height;
            }
            this.Height = newheight;
        }
		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

        private void frmAddOnManager_Load(object sender, EventArgs e)
        {
            LoadFeatures();

            // Replaces the designer's localized label text.
            lblSerial.Text = "HASP # : ";
            cmdAddFeatureKey.Visible = false;
            txtSerial.Text = HASP.HASPService.KeyID;
        }

        void AddOnStateChanged(object Sender)
        {
        }

        void cmdRefresh_Click(object sender, EventArgs e)
        {
            Application.UseWaitCursor = true;
            cmdClose.Enabled = false;
            cmdRefresh.Enabled = false;
            // Repaints now so the disabled buttons show before the blocking call below.
            this.Refresh();

            // Controller re-reads the features first, so LoadFeatures then reads the new flags.
            Controller.RefreshActiveSoftwareFeatures();

            LoadFeatures();
            cmdClose.Enabled = true;
            cmdRefresh.Enabled = true;
            Application.UseWaitCursor = false;
        }

        void LoadFeatures()
        {
            addOnZonal.IsActive = Controller.MODULE_Zonal;
            addOnAScan.IsActive = Controller.MODULE_AScan;
            addOnCalBlock.IsActive = Controller.MODULE_ZonalCalBlock;
            addOnHighTemp.IsActive = Controller.MODULE_HighTemp;
            addOnSPS.IsActive = Controller.MODULE_SPS;

            // The SPS panel is hidden when unlicensed, while the other panels stay visible and
            // only show as inactive.
            addOnSPS.Visible = Controller.MODULE_SPS;
        }

        private void cmdSupport_Click(object sender, EventArgs e)
        {
            HTMLMessageBox.Show("<p>To purchase add-on modules or get support, please contact Corvane Instruments @ (555) 010-0199 </p>" +
                "<p>or email <a href=\"mailto:beamtool@corvane.example\">beamtool@corvane.example</a></p>" +
                "<p>or visit us online @ <a href=\"http://www.corvane.example/Software/ZennoRia\">corvane.example</a></p>",
                "Support", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void cmdAddFeatureKey_Click(object sender, EventArgs e)
        {
            string val = null;
            InputBox.ShowDialog("Add Feature Key", "Enter the feature key:", ref val, "", "Add Key", "Cancel");
            // A cancelled or blank entry changes nothing.
            if (string.IsNullOrEmpty(val))
                return;

            sytarexSoftLicense.SoftLicense lic = Controller.GetLicenseManager();
            lic.AddSoftwareFeatureToCache(val);
            // InitAddOns must rebuild the MODULE flags from the cache before LoadFeatures reads
            // them.
            Controller.InitAddOns();
            LoadFeatures();

        }

		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Any clipboard exception is swallowed, so a failed copy does nothing.
				Clipboard.Clear();
				Clipboard.SetText(txtSerial.Text);
			}
            catch
            {
            }
		}

		private void txtSerial_MouseDown(object sender, MouseEventArgs e)
		{
			// Any mouse button opens the menu at the cursor.
			menuSerial.Show(Cursor.Position);
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, helpProvider.HelpNamespace, "Add-Ons.html");
		}

		private void frmAddOnManager_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Help.ShowHelp(this, helpProvider.HelpNamespace, "Add-Ons.html");
		}

    }
}
