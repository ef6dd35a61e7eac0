/*
 * A container control for a toolbar strip. It paints either a stretched image background with
 * slate-gray lines along the top and bottom, or a vertical gradient between two settable colours
 * with an optional separator line on the side facing the rest of the form. LayoutTools rearranges
 * the ToolButton children that are not anchored to the right: it orders them by Left and chains
 * each one to the button before it. Other children and right-anchored buttons are left where they
 * are.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SYTAREX.UI.Plastic
{
    #region Markup

    // The parent-control designer lets other controls be dropped into the dock at design time.
    [System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    [System.Drawing.ToolboxBitmap(@"P:\SYTAREX\Library\UI\Plastic\Dock\Dock.toolbox.png")]

    #endregion

    public class Dock : System.Windows.Forms.Control
    {

        private bool _blnLookPlastic;
        private bool _blnShowSeperator;
        private Color _colorFrom = Color.FromArgb(197, 197, 197);
        private Color _colorTo = Color.FromArgb(150, 150, 150);

        public Dock()
        {
            // ContainerControl marks the dock as a holder of child controls, and ResizeRedraw
            // repaints the full background on every size change.
            SetStyle(System.Windows.Forms.ControlStyles.ContainerControl | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.DoubleBuffered = true;
            this.Name = "sytarexMetalDock";
            this.Size = new System.Drawing.Size(269, 68);
            this.ResumeLayout(false);
        }

        public Color ColorFrom
        {
            get { return _colorFrom; }
            set
            {
                _colorFrom = value;
                Invalidate();
            }
        }

        public bool Plastic
        {
            get { return _blnLookPlastic; }
            set
            {
                _blnLookPlastic = value;
                Invalidate();
            }
        }

        public Color ColorTo
        {
            get { return _colorTo; }
            set
            {
                _colorTo = value;
                Invalidate();
            }
        }

        public bool ShowSeperator
        {
            get { return _blnShowSeperator; }
            set
            {
                _blnShowSeperator = value;
                Invalidate();
            }
        }

        public void LayoutTools()
        {
            #region Layout Tools

            // reset toolbox buttons is right aligned and not alone

            ToolButton objPrevious = null;
            ToolButton objCurrent = null;

            System.Collections.Generic.List<ToolButton> lstTools = new System.Collections.Generic.List<ToolButton>();

            foreach (Control objCtl in Controls)
            {
                if (objCtl is ToolButton)
                {
                    // Right-anchored buttons are skipped, so they keep their own position.
                    if (!((objCtl.Anchor & AnchorStyles.Right) == AnchorStyles.Right))
                    {
                        objCurrent = (ToolButton)objCtl;
                        // Insert in order of Left; buttons sharing the same Left keep their
                        // order in Controls.
                        int intIndex = lstTools.Count;
                        // Insertion sort from the end of the list: buttons with Lefts 50, 10 and
                        // 30, in Controls order, end up ordered 10, 30, 50.
                        while (intIndex > 0 && lstTools[intIndex - 1].Left > objCurrent.Left) { intIndex--; }
                        lstTools.Insert(intIndex, objCurrent);
                    }
                }
            }

            foreach (ToolButton objTool in lstTools)
            {
                if (objPrevious == null)
                {
                    // The first button gets a left margin equal to its top margin.
                    objTool.Left = objTool.Top;
                }
                else
                {
                    // Each later button is placed through Position with the previous one, so the
                    // sorted order sets the chain.
                    objTool.Position(objPrevious);
                }

                objPrevious = objTool;
            }

            #endregion
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // Exceptions while painting are caught and ignored.
            try
            {
                Graphics dc = e.Graphics;
                // Paint background in awesome plastic style
                if (_blnLookPlastic)
                {
                    Bitmap bmp = Properties.Resources.PlasticDockBG;
                    // Only a 1 by 88 pixel column of the image is read and stretched over the
                    // whole control, so the background looks the same at any width.
                    dc.DrawImage(bmp, new Rectangle(0, 0, Width, Height), new Rectangle(0, 0, 1, 88), GraphicsUnit.Pixel);
                    dc.DrawLine(Pens.SlateGray, 0, 0, Width, 0);
                    dc.DrawLine(Pens.SlateGray, 0, Height - 1, Width, Height - 1);
                }
                else
                {
                    // Paint the background

                    Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
                    // Vertical mode runs from ColorFrom at the top to ColorTo at the bottom.
                    Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(r, _colorFrom, _colorTo, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(brush, r);

                    // Seperation line on top or bottom of toolbar
                    if (_blnShowSeperator)
                    {
                        // The separator goes on the edge facing the rest of the form, at the
                        // bottom when docked to the top and at the top when docked to the bottom;
                        // other dock styles draw none.
                        if (this.Dock == System.Windows.Forms.DockStyle.Top)
                        { dc.DrawLine(Pens.Black, 0, r.Height - 1, r.Width, r.Height - 1); }
                        else if (this.Dock == System.Windows.Forms.DockStyle.Bottom)
                        { dc.DrawLine(Pens.Black, 0, 0, r.Width, 0); }
                    }
                }
            }

            catch
            {
            }
        }
    }
}
