/*
 * Draws a row of element bars in one of two views. The usage view shows gray bars, blue where a Tx
 * element is used and green where an Rx element is used, splitting a bar when both are used. The
 * marker view shows black bars with an orange marker at a possibly fractional position. The
 * control repaints when its arrays or marker change, and the static RenderUsage overloads draw the
 * same views into a new bitmap of at least a minimum size. Both views share one layout: shrink the
 * bars until the row fits, cap their width, add a gap of half a bar, centre the row and label its
 * ends 1 and N.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ZennoRia.Controls
{
    public class ElementUsageRenderer : System.Windows.Forms.Control
    {


        /// <summary>
        /// The counts mirror the array lengths; the array setters and the
        /// NumTxElements/NumRxElements setters keep each count in step with its array.
        /// </summary>
        private int _intTxElements = 0;
        private int _intRxElements = 0;
        private bool[] _ablnTxElements = new bool[0];
        private bool[] _ablnRxElements = new bool[0];

        private ElementUsageRenderModes _renderMode = ElementUsageRenderModes.Usage;

        public enum ElementUsageRenderModes
        {
            Usage,
            Marker
        }

        /// <summary>
        /// 1-based marker position for Marker mode; a fractional value such as 2.5 places the
        /// marker halfway between the second and third bars, because the offset is (MarkerElement -
        /// 1) separators from the first bar.
        /// </summary>
        private float _fltMarkerElement = 1;

        public ElementUsageRenderer()
        {
            // ResizeRedraw is needed because the layout depends on the current width and height.
            // Double buffering with all painting in WM_PAINT draws off-screen first, so the
            // layered fills below do not flicker.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        public bool [] TxElements
        {
            get
            {
                return _ablnTxElements;
            }
            set
            {
                // The value must not be null, since its Length is read to reset the count before
                // repainting.
                _ablnTxElements = value;
                _intTxElements = _ablnTxElements.Length;
                this.Invalidate();
            }
        }
        public bool[] RxElements
        {
            get
            {
                return _ablnRxElements;
            }
            set
            {
                _ablnRxElements = value;
                _intRxElements = _ablnRxElements.Length;
                this.Invalidate();
            }
        }
        public ElementUsageRenderModes RenderMode
        {
            get
            {
                return _renderMode;
            }
            set
            {
                _renderMode = value;
            }
        }
        public float MarkerElement
        {
            get 
            {
                return _fltMarkerElement;
            }
            set 
            {
                _fltMarkerElement = value;
                this.Invalidate();
            }
        }
        public int NumTxElements
        {
            get { return _intTxElements; }
            set
            {
                _intTxElements = value;
                // A new bool array starts all false, so every element reads as unused.
                _ablnTxElements = new bool[value];
                for (int i = 0; i < value; i++)
                {
                    _ablnTxElements[0] = false;
                }

                
                }
        }
        public int NumRxElements
        {
            get { return _intRxElements; }
            set
            {
                _intRxElements = value;
                _ablnRxElements = new bool[value];
                for (int i = 0; i < value; i++)
                {
                    _ablnRxElements[0] = false;
                }
  
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Marker mode draws one bar per Tx element, ignores the Rx array and works at scale 1;
            // usage mode first fills with the control's BackColor.
            if (_renderMode == ElementUsageRenderModes.Marker)
                DoRenderMarker(e.Graphics, ClientRectangle, this.Width, this.Height, 1, _intTxElements, _fltMarkerElement);
            else
                DoRender(e.Graphics, ClientRectangle, this.Width, this.Height, 1, this.BackColor, ref _ablnTxElements, ref _ablnRxElements);
        }




        /// <summary>
        /// Layout limits in pixels before scaling: bars at least 1 wide, at most 5 wide once
        /// fitted, and at least 5 tall; DoRender uses the same minimums as literals.
        /// </summary>
        private static int MINELEMENTWIDTH = 1;
        private static int MAXELEMENTWIDTH = 5;
        private static int MINELEMENTHEIGHT = 5;

        /// <summary>
        /// Minimum width is 90 px, or 2 px per element when that is larger; 60 elements give 120.
        /// </summary>
        public static int GetMinWidth(int numElements)
        {
            int width = (int)Math.Max(90f, numElements * 2);

            return width;
        }
        /// <summary>
        /// A fixed minimum height of 30 px, shared by both RenderUsage overloads.
        /// </summary>
        public static int GetMinHeight()
        {
            int height = 30;
            return height;
        }


        /// <summary>
        /// Produces a bitmap of Width*Scale by Height*Scale on white. When a scaled dimension is
        /// below its minimum, the unscaled Width or Height is replaced by that minimum. The caller
        /// owns the returned bitmap.
        /// </summary>
        public static Bitmap RenderUsage(int Width, int Height, int Scale, bool [] ablnTxElementUsage, bool[] ablnRxElementUsage )
        {
            if ((Width * Scale) < GetMinWidth(ablnTxElementUsage.Length))
                Width = GetMinWidth(ablnTxElementUsage.Length);
            if ((Height * Scale) < GetMinHeight())
                Height = GetMinHeight();
            Bitmap bitResult = new Bitmap(Width * Scale, Height * Scale);

            using (Graphics g = Graphics.FromImage(bitResult))
            {
                
                DoRender(g, new Rectangle(new Point(0,0),bitResult.Size), Width, Height, Scale, Color.White, ref ablnTxElementUsage, ref ablnRxElementUsage  );
            }

            return bitResult;
        }

        /// <summary>
        /// Sizing matches the other overload, but this draws the marker view for TotalElements bars
        /// and fills no background.
        /// </summary>
        public static Bitmap RenderUsage(int Width, int Height, int Scale, int TotalElements, float MarkerElement)
        {
            if ((Width * Scale) < GetMinWidth(TotalElements))
                Width = GetMinWidth(TotalElements);
            if ((Height * Scale) < GetMinHeight())
                Height = GetMinHeight();
            Bitmap bitResult = new Bitmap(Width * Scale, Height * Scale);

            using (Graphics g = Graphics.FromImage(bitResult))
            {
                DoRenderMarker(g, new Rectangle(new Point(0, 0), bitResult.Size), Width, Height, Scale, TotalElements, MarkerElement);
            }

            return bitResult;
        }
        public static void DoRenderMarker(Graphics g, Rectangle Bounds, int Width, int Height, int Scale, int TotalElements, float MarkerElement)
        {
            // With no elements nothing is drawn, which also avoids dividing by zero below.
            if (TotalElements == 0)
                return;
            
            // Two thirds of the scaled width is shared among the elements with integer division;
            // Width 100, Scale 1 and 10 elements give 66 / 10 = 6. The bar height leaves 20 px for
            // the numbers, so Height 30 gives 10.
            int intMaxElementWidth = (int)Math.Max(MINELEMENTWIDTH, (float)((Width * Scale * 2 / 3) / TotalElements));
            int intElementHeight = (int)Math.Max(MINELEMENTHEIGHT, (float)(Height * Scale - 20 /* for numbers*/));

            using (Font ftNumbers = new Font("Tahoma", 8 * Scale))
            {
                using (StringFormat sfNumbers = new StringFormat())
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    int intElementWidth = intMaxElementWidth;
                    int intSeparatorWidth = intElementWidth;

                    // Bars shrink by 1 px until the gapless row fits Bounds, stopping at 0; in the
                    // example 6 × 10 = 60 already fits. The width is then capped at 5 px per unit
                    // of Scale, so 6 becomes 5.
                    while (intSeparatorWidth * TotalElements > Bounds.Width && intElementWidth > 0 )
                    {
                        intElementWidth -= 1;
                        intSeparatorWidth = intElementWidth;
                    }
                    if (intElementWidth > (MAXELEMENTWIDTH * Scale))
                        intElementWidth = (MAXELEMENTWIDTH * Scale);

                    // The gap is half the bar width rounded down, at least 1, so 5 gives 2. It is
                    // dropped when there are fewer than 2 scaled pixels per element. The next loop
                    // narrows the gap until every bar plus gap fits; here 7 × 10 = 70 fits.
                    int intWidthToBeUsed = (int)Math.Max(1, (float)intElementWidth / 2);
                    if ( TotalElements * 2 > Width * Scale)
                        intWidthToBeUsed = 0;

                    intSeparatorWidth = intWidthToBeUsed + intElementWidth;
                    while (intSeparatorWidth * TotalElements > Bounds.Width)
                    {
                        intWidthToBeUsed--;
                        intSeparatorWidth = (intWidthToBeUsed + intElementWidth);
                    }

                    // The row is centred and shifted right by half a gap: (100 / 2 - 70 / 2) + 2 /
                    // 2 = 16.
                    int intX = (Bounds.Width / 2 - (intSeparatorWidth * TotalElements) / 2) + intWidthToBeUsed / 2;

                    SizeF sizeText = g.MeasureString("0", ftNumbers);
                    // Bars plus one line of text are centred vertically, with the numbers just
                    // below the bars.
                    int intY = (int)((Bounds.Height / 2 - (intElementHeight + sizeText.Height) / 2));

                    sfNumbers.Alignment = StringAlignment.Near;
                    // The "1" label starts one gap left of the first bar.
                    g.DrawString("1", ftNumbers, Brushes.DimGray, intX - intWidthToBeUsed, intY + intElementHeight, sfNumbers);

                    for (int i = 0; i < TotalElements ; i++)
                    {
                     	g.FillRectangle(Brushes.Black, intX, intY, intElementWidth, intElementHeight);
                        intX += intSeparatorWidth;
                    }

                    sfNumbers.Alignment = StringAlignment.Far;
                    // After the loop, intX is one separator past the last bar, and the count is
                    // right-aligned to that point.
                    g.DrawString(TotalElements.ToString(), ftNumbers, Brushes.DimGray, intX, intY + intElementHeight, sfNumbers);

                    // This repeats the row start from the layout above and adds (MarkerElement -
                    // 1) separators; MarkerElement 1 gives 15 + 0 + 1 = 16, the first bar.
                    float fltMarkerX = (Bounds.Width / 2 - (intSeparatorWidth * TotalElements) / 2) + (float)((MarkerElement -1) * intSeparatorWidth)+ intWidthToBeUsed / 2;

                    // The marker is half a bar wide (at least 1), inset a quarter bar, and reaches
                    // 5 px beyond the bars at top and bottom. With bars 5 wide, it spans x 17 to
                    // 19 inside the bar at 16 to 21.
                    g.FillRectangle(Brushes.Orange, fltMarkerX + intElementWidth / 4, intY - 5, Math.Max(1,intElementWidth /2), intElementHeight + 10);
                }
            }
        }

        /// <summary>
        /// Uses the same layout steps as DoRenderMarker on a BackColor background. An empty Tx
        /// array leaves only the background, and the Tx length alone sets how many bars appear.
        /// </summary>
        protected static void DoRender(Graphics g, Rectangle Bounds, int Width, int Height, int Scale, Color BackColor, ref bool[] ablnTxElementUsage, ref bool[] ablnRxElementUsage )
        {
            g.FillRectangle(new SolidBrush(BackColor), Bounds);

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            int intTotalTxElements = ablnTxElementUsage.Length;
            int intTotalRxElements = ablnRxElementUsage.Length;

            if (intTotalTxElements == 0)
                return;

            // The float division is truncated: 66 / 10 = 6.6 becomes 6. The bar height reserves 15
            // px per unit of Scale for the numbers, so Height 30 at Scale 1 gives 15.
            int intMaxElementWidth = (int)Math.Max(1f, (float)(Width * Scale * 2 / 3) / intTotalTxElements);
            int intElementHeight = (int)Math.Max(5f, Height * Scale - 15 * Scale /* for numbers*/);

            int intElementWidth = intMaxElementWidth;
            int intSeparatorWidth = intElementWidth;

            while (intSeparatorWidth * intTotalTxElements > Bounds.Width)
            {
                intElementWidth -= 1;
                intSeparatorWidth = intElementWidth;
            }

            if (intElementWidth > (MAXELEMENTWIDTH * Scale))
                intElementWidth = (MAXELEMENTWIDTH * Scale);

            int intWidthToBeUsed = (int)Math.Max(1, (float)intElementWidth / 2);
            if (intTotalTxElements * 2 > Width * Scale)
                intWidthToBeUsed = 0;

            intSeparatorWidth = intWidthToBeUsed + intElementWidth;
            while (intSeparatorWidth * intTotalTxElements > Bounds.Width)
            {
                intWidthToBeUsed--;
                intSeparatorWidth = (intWidthToBeUsed + intElementWidth);
            }

            int intX = (Bounds.Width / 2 - (intSeparatorWidth * intTotalTxElements) / 2)  + intWidthToBeUsed /2;

            using (Font ftNumbers = new Font("Tahoma", 8 * Scale))
            {
                SizeF sizeText = g.MeasureString("0", ftNumbers);

                int intY = (int)((Bounds.Height / 2 - ((intElementHeight + sizeText.Height) / 2)));

                // When Rx data exist, half the bar height is set aside, so a position used by both
                // Tx and Rx shows blue over its top half and green over its bottom half.
                int intHeightUsedbyNumbersX2 = 0;
                if (intTotalRxElements > 0)
                    intHeightUsedbyNumbersX2 = intElementHeight / 2;

                using (StringFormat sfNumbers = new StringFormat())
                {
                    sfNumbers.Alignment = StringAlignment.Near;
                    g.DrawString("1", ftNumbers, Brushes.DimGray, intX - intWidthToBeUsed, intY + intElementHeight, sfNumbers);

                    // Drawing is layered: gray for every bar, then blue over used Tx positions,
                    // then green for Rx.
                    for (int i = 0; i < intTotalTxElements; i++)
                    {
                        g.FillRectangle(Brushes.DarkGray, intX + i * intSeparatorWidth, intY, intElementWidth, intElementHeight);
                    }

                    for (int i = 0; i < intTotalTxElements; i++)
                    {
                        if (ablnTxElementUsage[i])
                            g.FillRectangle(Brushes.Blue, intX + i * intSeparatorWidth, intY, intElementWidth, intElementHeight);
                    }

                    // Indexes the Tx array with Rx positions, so only positions present in both
                    // arrays are drawn.
                    for (int i = 0; i < Math.Min(intTotalRxElements, intTotalTxElements); i++)
                    {
                        if (ablnRxElementUsage[i])
                            if (ablnTxElementUsage[i])
                                g.FillRectangle(Brushes.Green, intX + i * intSeparatorWidth, intY + intHeightUsedbyNumbersX2, intElementWidth, intElementHeight - intHeightUsedbyNumbersX2);
                            else
                                g.FillRectangle(Brushes.Green, intX + i * intSeparatorWidth, intY, intElementWidth, intElementHeight);
                    }

                    sfNumbers.Alignment = StringAlignment.Far;
                    // The count label is right-aligned to the end of the row, one separator past
                    // the last bar.
                    g.DrawString(intTotalTxElements.ToString(), ftNumbers, Brushes.DimGray, intX + intSeparatorWidth * intTotalTxElements, intY + intElementHeight, sfNumbers);

                    // With Rx data, a legend is centred below the row on the same line as the end
                    // labels: "Tx" is right-aligned to end at the middle and "Rx" is left-aligned
                    // to start there.
                    if (intHeightUsedbyNumbersX2 > 0)
                    {
                        g.DrawString("▪ Tx ", ftNumbers, Brushes.Blue, Bounds.Width / 2, intY + intElementHeight, sfNumbers);
                        sfNumbers.Alignment = StringAlignment.Near;
                        g.DrawString(" ▪ Rx", ftNumbers, Brushes.Green, Bounds.Width / 2, intY + intElementHeight, sfNumbers);
                    }
                }
            }
        }
    }
}
