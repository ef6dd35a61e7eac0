/*
 * Shows an animated busy indicator as a 48 by 48 picture box, with the image chosen by Style; the
 * constructor and every Style assignment both run Init to load the matching image.
 */
using SYTAREX.UI.Properties;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace SYTAREX.UI.Plastic
{
    [ToolboxBitmap(@"P:\SYTAREX\Library\UI\Plastic\ProgressSpinner\ProgressSpinner.toolbox.png")]
    public class ProgressSpinner : PictureBox
    {
        private ProgressSpinnerStyles _style = ProgressSpinnerStyles.Circle;

        public ProgressSpinner()
        {
            // Setting minimum and maximum to the same size pins the control at 48 by 48.
            base.MinimumSize = base.MaximumSize = this.Size = new Size(48, 48);
            Init();
        }

        public ProgressSpinnerStyles Style
        {
            get { return this._style; }
            set
            {
                this._style = value;
                // The image is reloaded on every assignment, even when the style does not change.
                this.Init();
            }
        }

        void Init()
        {
            // The current image is disposed and cleared before a new one is chosen.
            if (this.Image != null)
            {
                this.Image.Dispose();
                this.Image = null;
            }
            // A style value outside the three named ones leaves Image null, so nothing is drawn.
            if (this._style == ProgressSpinnerStyles.Circle)
                this.Image = Resources.animatedCircle;
            else if (this._style == ProgressSpinnerStyles.Bars)
                this.Image = Resources.animatedBars;
            else if (this._style == ProgressSpinnerStyles.Ring)
                this.Image = Resources.animatedRing;
        }

        public enum ProgressSpinnerStyles
        {
            Circle, Bars, Ring
        }
    }


}
