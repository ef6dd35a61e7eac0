/*
 * Shows the subject piece's compression and shear velocities in two spin sliders, filled in the
 * constructor after the controls are built and localized. Either button writes the slider values
 * back to Document.SubjectPiece, so the caller tells the normal-temperature and high-temperature
 * choices apart only by DialogResult: Cancel or OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoRia.Modules.HighTemp
{
    public partial class frmFocalLawTemperatureVelocities : Form
	{
        private SYTAREX.UI.Graphite.SpinSlider valVelocityLong;
        private Label lblDescription;
        private SYTAREX.UI.Graphite.SpinSlider valVelocityShear;
        private SYTAREX.UI.Popups.SuperTooltip tooltip;
        private PictureBox pictureBox1;
        private Button btnNormalTemperatures;
        private Button btnHighTemp;

		public frmFocalLawTemperatureVelocities()
		{
			// 
			// Required for Windows Form Designer support
			// 
			InitializeComponent();
			SYTAREX.UI.Services.StaticLocalization.LocalizeControls(this, tooltip);

            // This must come after InitializeComponent, because the sliders exist only once it has
            // run.
            valVelocityLong.Value = Document.SubjectPiece.VelocityLong;
            valVelocityShear.Value = Document.SubjectPiece.VelocityShear;
        }

        private void btnNormalTemperatures_Click(object sender, EventArgs e)
        {
            Document.SubjectPiece.VelocityLong = valVelocityLong.Value;
            Document.SubjectPiece.VelocityShear = valVelocityShear.Value;
            // Cancel still keeps the velocities written above; it only marks the
            // normal-temperature choice.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnHighTemp_Click(object sender, EventArgs e)
        {
            Document.SubjectPiece.VelocityLong = valVelocityLong.Value;
            Document.SubjectPiece.VelocityShear = valVelocityShear.Value;
            this.DialogResult = DialogResult.OK;
        }

        private void valVelocityLong_Changed(object sender, EventArgs e)
        {

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void valVelocityShear_Changed(object sender, EventArgs e)
        {

        }
    }
}
