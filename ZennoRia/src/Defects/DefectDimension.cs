/*
 * A WinForms user control that edits one span through four linked number spinners (start, end,
 * size, center) and a horizontal scale scrollbar that shows the same span. Whichever input the
 * user changes, its handler rebuilds the others from it. Size is end minus start, center is their
 * midpoint, and the scrollbar gets start and end cut to integers. The public Start, End and Center
 * setters use the same formulas so that code can drive the control too. Each handler ends by
 * raising Changed, after all parts agree again.
 */
using SYTAREX.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRia.Defects
{
    public class DefectDimension : UserControl
    {
        private SYTAREX.UI.Graphite.ScaleScrollBarH position;
        private SYTAREX.UI.Graphite.SpinSlider valStart;
        private SYTAREX.UI.Graphite.SpinSlider valSize;
        private SYTAREX.UI.Graphite.SpinSlider valEnd;
        private SYTAREX.UI.Graphite.SpinSlider valCenter;



        private Bitmap _Glyph = null;
        /// <summary>
        /// Public field that backs TopBorderColor; OnPaint reads it on every repaint.
        /// </summary>
        public Color _topBorderColor = Color.Black;
        public DefectDimension()
        {
            InitializeComponent();
        }

        #region "Properties"
        /// <summary>
        /// Raised by each change handler only after every spinner and the scrollbar have been
        /// brought back in line.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// The getter reads only valStart, while the setter writes the limit to every part, so all
        /// of them share one range.
        /// </summary>
        public float MinValue
        {
            get
            {
                return valStart.Min;
            }
            set
            {
                valStart.Min = value;
                valEnd.Min = value;
                valCenter.Min = value;
                // Size is a length, so its lower limit stays 0 even when MinValue is negative.
                valSize.Min = 0;
                // The scrollbar works in integers, and the cast drops the fraction toward zero, so
                // 2.7 becomes 2.
                position.Min = (int)value;
            }
        }

        public float MaxValue
        {
            get
            {
                return valStart.Max;
            }
            set
            {

                valStart.Max = value;
                valEnd.Max = value;
                valCenter.Max = value;
                valSize.Max = value;
                position.Max = (int)value;
            }
        }

        public string StartText
        {
            get
            {
                return valStart.Text;
            }
            set
            {
                valStart.Text = value;
            }
        }

        public string EndText
        {
            get
            {
                return valEnd.Text;
            }
            set
            {
                valEnd.Text = value;
            }
        }

        public string SizeText
        {
            get
            {
                return valSize.Text;
            }
            set
            {
                valSize.Text = value;
            }
        }



        public float Start
        {
            get
            {
                return valStart.Value;
            }
            set
            {
                valStart.Value = value;
                // End stays fixed here: with end 60, setting start to 20 gives size 40 and center
                // 40.
                valSize.Value = valEnd.Value - valStart.Value;
                valCenter.Value = (valEnd.Value + valStart.Value) / 2;
                position.Start = (int)valStart.Value;
            }
        }

        public float End
        {
            get
            {
                return valEnd.Value;
            }
            set
            {
                valEnd.Value = value;
                valSize.Value = valEnd.Value - valStart.Value;
                valCenter.Value = (valEnd.Value + valStart.Value) / 2;
                position.End = (int)valEnd.Value;

            }
        }

        public float Center
        {
            get
            {
                return valCenter.Value;
            }
            set
            {
                valCenter.Value = value;
                // Size stays fixed and both ends move: with size 40, setting center to 50 gives
                // start 30 and end 70.
                valStart.Value = valCenter.Value - valSize.Value / 2;
                valEnd.Value = valCenter.Value + valSize.Value / 2;
                position.Start = (int)valStart.Value;
                position.End = (int)(valStart.Value + valSize.Value);

            }
        }

        public Bitmap Glyph
        {
            get { return _Glyph; }
            set { _Glyph = value; }
        }

        public Color TopBorderColor
        {
            get { return _topBorderColor; }
            set { _topBorderColor = value; }
        }
        #endregion

        #region "Events"

        /// <summary>
        /// Scrollbar drag: start and end come from the scrollbar's integer values, so after a drag
        /// the spinners hold whole numbers.
        /// </summary>
        private void position_Changed(object Sender)
        {
            valStart.Value = position.Start;
            valEnd.Value = position.End;
            valSize.Value = position.End - position.Start;
            valCenter.Value = (valEnd.Value + valStart.Value) / 2;

            if (Changed != null)
                Changed(this, new EventArgs());
        }

        /// <summary>
        /// A new start leaves end in place; size and center follow it, and only the scrollbar's
        /// start mark moves.
        /// </summary>
        private void valStart_Changed(object sender, EventArgs e)
        {
            valSize.Value = valEnd.Value - valStart.Value;
            valCenter.Value = (valEnd.Value + valStart.Value) / 2;

            position.Start = (int)valStart.Value;

            if (Changed != null)
                Changed(this, new EventArgs());
        }

        private void valEnd_Changed(object sender, EventArgs e)
        {
            valSize.Value = valEnd.Value - valStart.Value;
            valCenter.Value = (valEnd.Value + valStart.Value) / 2;

            position.End = (int)valEnd.Value;
            if (Changed != null)
                Changed(this, new EventArgs());
        }

        /// <summary>
        /// A new size grows or shrinks the span from a fixed start: start 10 and size 30 give end
        /// 40 and center 25.
        /// </summary>
        private void valSize_Changed(object sender, EventArgs e)
        {
            valEnd.Value = valStart.Value + valSize.Value;
            valCenter.Value = (valEnd.Value + valStart.Value) / 2;

            position.End = (int)(valStart.Value + valSize.Value);

            if (Changed != null)
                Changed(this, new EventArgs());
        }

        /// <summary>
        /// A new center moves the whole span and keeps its size: size 20 and center 50 give start
        /// 40 and end 60.
        /// </summary>
        private void valCenter_Changed(object sender, EventArgs e)
        {
            valStart.Value = valCenter.Value - valSize.Value / 2;
            valEnd.Value = valCenter.Value + valSize.Value / 2;

            position.Start = (int)valStart.Value;
            position.End = (int)(valStart.Value + valSize.Value);

            if (Changed != null)
                Changed(this, new EventArgs());
        }

        /// <summary>
        /// Places the center and size spinners on either side of the control's horizontal middle, 8
        /// pixels from it. At width 626, size starts at 321 and center at 166, given center's width
        /// of 139.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            valSize.Left = Width / 2 + 8;
            valCenter.Left = Width / 2 - valCenter.Width - 8;
        }

        /// <summary>
        /// The glyph, if set, is drawn at (2,2); a one-pixel line in TopBorderColor is then drawn
        /// across the top edge, over anything drawn there before.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_Glyph != null)
            {
                e.Graphics.DrawImage(_Glyph, 2, 2);
            }

            e.Graphics.DrawLine(new Pen(_topBorderColor), 0, 0, Width, 0);
        }

        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.position = new SYTAREX.UI.Graphite.ScaleScrollBarH();
            this.valStart = new SYTAREX.UI.Graphite.SpinSlider();
            this.valSize = new SYTAREX.UI.Graphite.SpinSlider();
            this.valEnd = new SYTAREX.UI.Graphite.SpinSlider();
            this.valCenter = new SYTAREX.UI.Graphite.SpinSlider();
            this.SuspendLayout();
            // 
            // position
            // 
            this.position.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.position.End = 60;
            this.position.Length = 50;
            this.position.Location = new System.Drawing.Point(41, 3);
            this.position.Max = 100;
            this.position.Min = 0;
            this.position.Name = "position";
            this.position.Padding = new System.Windows.Forms.Padding(32, 0, 0, 0);
            this.position.Size = new System.Drawing.Size(582, 10);
            this.position.Start = 10;
            this.position.TabIndex = 0;
            this.position.Text = "scaleScrollBarH1";
            this.position.Changed += new SYTAREX.UI.SimpleEventHandler(this.position_Changed);
            // 
            // valStart
            // 
            this.valStart.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Right;
            this.valStart.CaptionWidth = 50;
            this.valStart.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Normal;
            this.valStart.FillVisible = true;
            this.valStart.Format = "0.00";
            this.valStart.Glyph = null;
            this.valStart.HardMax = 1E+07F;
            this.valStart.HardMin = -1E+07F;
            this.valStart.HideDisabledText = false;
            this.valStart.Increment = 1F;
            this.valStart.Key = null;
            this.valStart.Location = new System.Drawing.Point(40, 17);
            this.valStart.Max = 100F;
            this.valStart.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valStart.Min = 0F;
            this.valStart.MinimumSize = new System.Drawing.Size(80, 15);
            this.valStart.Name = "valStart";
            this.valStart.OverrideMax = true;
            this.valStart.ScaleValue = 0F;
            this.valStart.ShowDisabledValue = true;
            this.valStart.Size = new System.Drawing.Size(120, 15);
            this.valStart.TabIndex = 1;
            this.valStart.Text = "X1";
            this.valStart.TicSpace = 0F;
            this.valStart.UnitLabel = "mm";
            this.valStart.UnitMode = SYTAREX.UI.UnitModes.All;
            this.valStart.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valStart.UnitWidth = 25;
            this.valStart.Value = 0F;
            this.valStart.ValueCM = 0F;
            this.valStart.ValueDM = 0F;
            this.valStart.ValueFT = 0F;
            this.valStart.ValueIN = 0F;
            this.valStart.ValueM = 0F;
            this.valStart.ValueMM = 0F;
            this.valStart.Changed += new System.EventHandler(this.valStart_Changed);
            // 
            // valSize
            // 
            this.valSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.valSize.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Right;
            this.valSize.CaptionWidth = 100;
            this.valSize.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Normal;
            this.valSize.FillVisible = true;
            this.valSize.Format = "0.00";
            this.valSize.Glyph = null;
            this.valSize.HardMax = 1E+07F;
            this.valSize.HardMin = -1E+07F;
            this.valSize.HideDisabledText = false;
            this.valSize.Increment = 1F;
            this.valSize.Key = null;
            this.valSize.Location = new System.Drawing.Point(302, 17);
            this.valSize.Max = 100F;
            this.valSize.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valSize.Min = 0F;
            this.valSize.MinimumSize = new System.Drawing.Size(80, 15);
            this.valSize.Name = "valSize";
            this.valSize.OverrideMax = true;
            this.valSize.ScaleValue = 0F;
            this.valSize.ShowDisabledValue = true;
            this.valSize.Size = new System.Drawing.Size(144, 15);
            this.valSize.TabIndex = 1;
            this.valSize.Text = "X1";
            this.valSize.TicSpace = 0F;
            this.valSize.UnitLabel = "mm";
            this.valSize.UnitMode = SYTAREX.UI.UnitModes.All;
            this.valSize.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valSize.UnitWidth = 25;
            this.valSize.Value = 0F;
            this.valSize.ValueCM = 0F;
            this.valSize.ValueDM = 0F;
            this.valSize.ValueFT = 0F;
            this.valSize.ValueIN = 0F;
            this.valSize.ValueM = 0F;
            this.valSize.ValueMM = 0F;
            this.valSize.Changed += new System.EventHandler(this.valSize_Changed);
            // 
            // valEnd
            // 
            this.valEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.valEnd.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Right;
            this.valEnd.CaptionWidth = 100;
            this.valEnd.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Normal;
            this.valEnd.FillVisible = true;
            this.valEnd.Format = "0.00";
            this.valEnd.Glyph = null;
            this.valEnd.HardMax = 1E+07F;
            this.valEnd.HardMin = -1E+07F;
            this.valEnd.HideDisabledText = false;
            this.valEnd.Increment = 1F;
            this.valEnd.Key = null;
            this.valEnd.Location = new System.Drawing.Point(476, 17);
            this.valEnd.Max = 100F;
            this.valEnd.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valEnd.Min = 0F;
            this.valEnd.MinimumSize = new System.Drawing.Size(80, 15);
            this.valEnd.Name = "valEnd";
            this.valEnd.OverrideMax = true;
            this.valEnd.ScaleValue = 0F;
            this.valEnd.ShowDisabledValue = true;
            this.valEnd.Size = new System.Drawing.Size(135, 15);
            this.valEnd.TabIndex = 1;
            this.valEnd.Text = "X2";
            this.valEnd.TicSpace = 0F;
            this.valEnd.UnitLabel = "mm";
            this.valEnd.UnitMode = SYTAREX.UI.UnitModes.All;
            this.valEnd.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valEnd.UnitWidth = 25;
            this.valEnd.Value = 0F;
            this.valEnd.ValueCM = 0F;
            this.valEnd.ValueDM = 0F;
            this.valEnd.ValueFT = 0F;
            this.valEnd.ValueIN = 0F;
            this.valEnd.ValueM = 0F;
            this.valEnd.ValueMM = 0F;
            this.valEnd.Changed += new System.EventHandler(this.valEnd_Changed);
            // 
            // valCenter
            // 
            this.valCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.valCenter.CaptionAlignment = SYTAREX.UI.CaptionAlignments.Right;
            this.valCenter.CaptionWidth = 100;
            this.valCenter.DisplayMode = SYTAREX.UI.Graphite.SpinSlider.SpinSliderDisplayModes.Normal;
            this.valCenter.FillVisible = true;
            this.valCenter.Format = "0.00";
            this.valCenter.Glyph = null;
            this.valCenter.HardMax = 1E+07F;
            this.valCenter.HardMin = -1E+07F;
            this.valCenter.HideDisabledText = false;
            this.valCenter.Increment = 1F;
            this.valCenter.Key = null;
            this.valCenter.Location = new System.Drawing.Point(175, 17);
            this.valCenter.Max = 100F;
            this.valCenter.MaximumSize = new System.Drawing.Size(99100, 15);
            this.valCenter.Min = 0F;
            this.valCenter.MinimumSize = new System.Drawing.Size(80, 15);
            this.valCenter.Name = "valCenter";
            this.valCenter.OverrideMax = true;
            this.valCenter.ScaleValue = 0F;
            this.valCenter.ShowDisabledValue = true;
            this.valCenter.Size = new System.Drawing.Size(139, 15);
            this.valCenter.TabIndex = 2;
            this.valCenter.Text = "$1953 Center";
            this.valCenter.TicSpace = 0F;
            this.valCenter.UnitLabel = "mm";
            this.valCenter.UnitMode = SYTAREX.UI.UnitModes.All;
            this.valCenter.UnitSystem = SYTAREX.UI.UnitsSystem.Metric;
            this.valCenter.UnitWidth = 25;
            this.valCenter.Value = 0F;
            this.valCenter.ValueCM = 0F;
            this.valCenter.ValueDM = 0F;
            this.valCenter.ValueFT = 0F;
            this.valCenter.ValueIN = 0F;
            this.valCenter.ValueM = 0F;
            this.valCenter.ValueMM = 0F;
            this.valCenter.Changed += new System.EventHandler(this.valCenter_Changed);
            // 
            // DefectDimension
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.valCenter);
            this.Controls.Add(this.valSize);
            this.Controls.Add(this.valEnd);
            this.Controls.Add(this.valStart);
            this.Controls.Add(this.position);
            this.Name = "DefectDimension";
            this.Size = new System.Drawing.Size(626, 41);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
