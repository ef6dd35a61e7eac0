/*
 * Row of color pickers, each with an icon, plus a buffer-level slider, that adapts to a beam
 * render style. Setting BeamStyle stores the mode and runs SetMode, which shows only the pickers
 * that style uses and then calls the Load handler to relocalize and lay the visible items out left
 * to right. Edits in any picker or the slider pass through PropChanged to this control's Changed
 * event. In solid mode a line color edit is first copied into the end color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZennoRia;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;

namespace ZennoRia
    {
    [DefaultEvent("Changed")]
    public partial class ColorProps : UserControl
        {
        #region Events and Overloads
        /// <summary>
        /// Raised with the child control's event arguments whenever a picker or the slider reports
        /// a change.
        /// </summary>
        public event EventHandler Changed;
        #endregion Events and Overloads

        #region Events and Members
       
        /// <summary>
        /// Backing value for BeamStyle; ColorLine_Changed also reads it to decide whether the end
        /// color follows the line color.
        /// </summary>
        BeamRenderStyle _Mode;
        
        #endregion Events and Members

        #region Constructors and Destructors
        public ColorProps()
            {
            InitializeComponent();
            }
        #endregion Constructors and Destructors

        #region Properties and Indexers
        public BeamRenderStyle BeamStyle
            {
            get
                {
                return _Mode;
                }
            set
                {
                _Mode = value;
                // The mode is reapplied on every set, even with an unchanged value, so visibility
                // and layout are rebuilt each time.
                SetMode( _Mode );
                }
            }
        public Color TextColor
            { get { return this.ColorText.Color; } set { this.ColorText.Color = value; } }

        public Color LineColor
            { get { return this.ColorLine.Color; } set { this.ColorLine.Color = value; } }

        public Color LineToColor
            { get { return this.ColorToLine.Color; } set { this.ColorToLine.Color = value; } }

        public Color FillColor
            { get { return this.ColorFill.Color; } set { this.ColorFill.Color = value; } }

        /// <summary>
        /// The slider holds a float from 0 to 100; the getter truncates, so a slider value of 42.7
        /// reads back as 42.
        /// </summary>
        public int BufferLevel
            { get { return (int)this.LevelBuffer.Value; } set { this.LevelBuffer.Value = (float)value; } }

        /// <summary>
        /// Each Show property hides or shows a picker together with its icon, and the getter
        /// reports only the picker. WinForms Visible reads false while this control or a parent is
        /// hidden, so a getter can return false right after being set true.
        /// </summary>
        public bool ShowLineColor
            {
            get 
                { return this.ColorLine.Visible; }
            set 
                { 
                this.ColorLine.Visible = value;
                this.imgLineColor.Visible = value;
                }
            }
        public bool ShowLineToColor
            {
            get
                { return this.ColorToLine.Visible; }
            set
                {
                this.ColorToLine.Visible = value;
                this.imgLineToColor.Visible = value;
                }
            }
        public bool ShowTextColor
            {
            get { return this.ColorText.Visible; }
            set
                {
                this.ColorText.Visible = value;
                this.imgTextColor.Visible = value;
                }
            }
        public bool ShowFillColor
            {
            get
                { return this.ColorFill.Visible; }
            set
                {
                this.ColorFill.Visible = value;
                this.imgFillColor.Visible = value;
                }
            }
        public bool ShowBufferLevel
            {
            get
                { return this.LevelBuffer.Visible; }
            set
                {
                this.LevelBuffer.Visible = value;
                this.imgBufferLevel.Visible = value;
                }
            }
        #endregion Properties and Indexers

        #region Methods

        /*-----------------------------------------------------------------------------------*/
        // APPLY MODE - based on the beam visualization style
        /*-----------------------------------------------------------------------------------*/
        private void SetMode( BeamRenderStyle mode )
            {
            // Only the end color and fill pickers change here; line color, text color and the
            // slider keep whatever their Show properties last set. Solid mode copies the line
            // color into the hidden end picker so both colors match.
            switch (mode)
                {
                case BeamRenderStyle.SolidBeam:
                    ShowLineToColor = false;
                    ShowFillColor = false;
                    ColorToLine.Color = ColorLine.Color;
                    break;
                case BeamRenderStyle.GradientBeam:
                    ShowLineToColor = true;
                    ShowFillColor = false;
                    break;
                case BeamRenderStyle.Coverage:
                    ShowLineToColor = false;
                    ShowFillColor = true;
                    break;
                case BeamRenderStyle.ColorList:
                    ShowLineToColor = false;
                    ShowFillColor = false;
                    break;
                }
            // Reruns localization and LayoutOptions so the items still visible close up over the
            // hidden ones.
            this.ColorProps_Load( null, null );
            }
        #endregion Methods
        #region Events Handlers
        private void PropChanged( object sender, EventArgs e )
            {
            if ( Changed != null )
                Changed( this, e );
            }
        #endregion

        #region Layout

        private void LayoutOptions()
            {
            // Items go in a fixed order: text, line, end color, fill, buffer; hidden items keep
            // their old positions. Starting at -8 puts the first visible icon at x 0, since each
            // icon sits 8 pixels after the previous item's right edge. Example with text hidden:
            // the line icon lands at 0, its picker at 17 and ends at 67, so the next icon starts
            // at 75.
            int pos = -8;
            // These checks use WinForms visibility, which is false until this control and its
            // parents are shown; the Load handler reruns the layout then.
            if ( this.ColorText.Visible )
                {
                this.imgTextColor.Left  = pos + 8;
                this.ColorText.Left     = this.imgTextColor.Right + 1;
                pos = this.ColorText.Right;
                }

            if ( this.ColorLine.Visible )
                {
                this.imgLineColor.Left  = pos + 8;
                this.ColorLine.Left     = this.imgLineColor.Right + 1;
                pos = this.ColorLine.Right;
                }

            if ( this.ColorToLine.Visible )
                {
                this.imgLineToColor.Left  = pos + 8;
                this.ColorToLine.Left     = this.imgLineToColor.Right + 1;
                pos = this.ColorToLine.Right; 
                }

            if ( this.ColorFill.Visible )
                {
                this.imgFillColor.Left  = pos + 8;
                // The fill picker sits 2 pixels after its icon, one more than the other pickers.
                this.ColorFill.Left     = this.imgFillColor.Right + 2;
                pos = this.ColorFill.Right;
                }

            if ( LevelBuffer.Visible )
                {
                this.imgBufferLevel.Left    = pos + 8;
                // The slider is placed last, so pos is not advanced after it.
                this.LevelBuffer.Left       = this.imgBufferLevel.Right + 1;
                }
            }
        #endregion

        private void ColorProps_Load( object sender, EventArgs e )
            {
            // Localization failures are ignored so the layout below still runs.
            try 
                {
                StaticLocalization.LocalizeControls( this, null );
                StaticLocalization.LocalizeComponents( components );
                }
            catch { }
            
            LayoutOptions();
            }

        private void ColorLine_Changed( object sender, EventArgs e )
            {
            // In solid mode the hidden end picker is kept equal to the line color, so both colors
            // read back the same.
            if (_Mode == BeamRenderStyle.SolidBeam)
                ColorToLine.Color = ColorLine.Color;
            PropChanged( sender, e );
            }
        }
    }
