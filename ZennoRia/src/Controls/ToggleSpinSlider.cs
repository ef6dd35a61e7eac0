/*
 * Adds an on/off toggle button to SpinSlider, drawn 21 pixels to the left of the slider area.
 * OnPaint positions the button and draws it with ImageOn or ImageOff. A mouse press inside the
 * button flips Toggled and calls RaiseChanged. Hit-testing uses the rectangle position set by the
 * most recent paint.
 */
using System;
using System.Linq;
using SYTAREX.UI.Graphite;
using SYTAREX.UI;
using System.Drawing;
using System.Windows.Forms;
using SYTAREX.UI.Plastic;

namespace ZennoRia.Controls
{
    public class ToggleSpinSlider : SpinSlider
    {
        #region Declarations
        private Rectangle rectToggle;
        private Image _imageOn;
        private Image _imageOff;
        private bool _blnToggled = false;
        #endregion

        #region Constructors
        public ToggleSpinSlider()
            
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public Properties
        public Image ImageOn { get { return _imageOn; } set { _imageOn = value; } }
        public Image ImageOff { get { return _imageOff; } set { _imageOff = value; } }
        /// <summary>
        /// Setting Toggled directly neither repaints the control nor calls RaiseChanged; only a
        /// click does both.
        /// </summary>
        public bool Toggled { get { return _blnToggled; } set { _blnToggled = value; } }
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MouseDown += new MouseEventHandler(ToggleSpinSlider_MouseDown);
            this.ResumeLayout(false);

            // Create dims toggle rect
            this.rectToggle = new Rectangle(0, 0, 18, 15);
        }
        #endregion

        #region Overriden  Functions
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            // The button is repositioned from the base RectSlider on every paint. For example,
            // with RectSlider.X = 100 the 18-pixel-wide button spans x 79 to 96, leaving a 3-pixel
            // gap before the slider. Before the first paint it stays at (0, 0).
            rectToggle.Location = new Point(RectSlider.X - 21, 0);

            // DrawImage throws on a null image, so ImageOn and ImageOff must both be set before
            // the control first paints.
            if (_blnToggled)
            {
                PlasticGradientRenderer.DrawGradientRectangle(g, rectToggle,
                    PlasticGradientRenderer.ColorsSelected, ButtonBorders.All);
                e.Graphics.DrawImage(_imageOn, rectToggle);
            }
            else
            {
                PlasticGradientRenderer.DrawGradientRectangle(g, rectToggle,
                    PlasticGradientRenderer.ColorsEnabledNormal, ButtonBorders.All);
                e.Graphics.DrawImage(_imageOff, rectToggle);
            }
        }
        #endregion

        #region Event Overrides
        private void ToggleSpinSlider_MouseDown(object sender, MouseEventArgs e)
        {
            if (rectToggle.Contains(e.Location ))
            {
                _blnToggled = !_blnToggled;
                RaiseChanged();
            }
        }
        #endregion
    }
}
