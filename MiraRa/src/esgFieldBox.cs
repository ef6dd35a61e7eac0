/*
 * Draws a rectangle that can show a bold caption above a value line, and keeps the caption, field
 * name, field value, text color and text size with the shape. Clone and Copy carry all of these
 * fields over the frame that the base rectangle copies. XMLNodeSave and XMLNodeLoad store every
 * one of them except the scale factor as element attributes. Scale folds each resize into a factor
 * that Draw multiplies into the font size. Draw builds its own normalized view rectangle from the
 * two world corners on every call, while CreateInteractiveRegion takes the hit area from the base
 * ViewRectangle.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using SYTAREX.Services;

namespace MiraRa
{
    public class esgFieldBox : esgRectangle, IGeometryText
    {
        protected Color _TextColor = Color.Black;
        protected float _TextScale = 1f;

        protected string _Caption = "Caption";
        protected string _FieldName = "";
        protected string _FieldValue = "";
        /// <summary>
        /// Running product of the horizontal factors passed to Scale, starting at 1. Draw
        /// multiplies it into both font sizes, so a box scaled by 2 and then by 1.5 draws its text
        /// 3 times the base size.
        /// </summary>
        private double _Scale = 1.0;
        /// <summary>
        /// Starts true, and a missing ShowCaption attribute also loads as true. When false, the
        /// caption is neither drawn nor measured, so the value text starts at the top of the box.
        /// </summary>
        private bool _ShowCaption = true;

        #region "Properties"

        public override string GeometryTypeName
        {
            get
            {
                return "FieldBox";
            }
        }

        public override Bitmap GeometryGlyph
        {
            get
            {
                return Properties.Resources.GeometryFieldBox;
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// A blank field box is created and Copy fills in the base rectangle data and every text
        /// setting, so later edits to the clone's strings, color and scales leave this box
        /// unchanged.
        /// </summary>
        public override esgGraphic Clone()
        {
            var o = new esgFieldBox();
            o.Copy(this);
            return o;
        }

        public void Copy(esgFieldBox Source)
        {
            base.Copy(Source);
            _TextColor = Source._TextColor;
            _TextScale = Source._TextScale;

            _Caption = Source._Caption;
            _FieldName = Source._FieldName;
            _FieldValue = Source._FieldValue;
            _Scale = Source._Scale;
            _ShowCaption = Source._ShowCaption;
        }

        #endregion
        #region "IEditableText"

        public Color TextColor
        {
            get
            {
                return _TextColor;
            }
            set
            {
                _TextColor = value;
            }
        }

        public float TextScale
        {
            get
            {
                return _TextScale;
            }
            set
            {
                _TextScale = value;
            }
        }
        #endregion

        #region "IGeometryText"

        [CategoryAttribute("Field")]
        public string Caption 
        { 
            get 
            {
                return _Caption;
            } 
            set
            {
                 _Caption = value;
            }
        }

        [CategoryAttribute("Field")]
        public string FieldName
        {
            get
            {
                return _FieldName;
            }
            set
            {
                _FieldName = value;
            }
        }

        [CategoryAttribute("Field")]
        public string FieldValue
        {
            get
            {
                return _FieldValue;
            }
            set
            {
                _FieldValue = value;
            }
        }

        [CategoryAttribute("Field")]
        public bool ShowCaption
        {
            get
            {
                return _ShowCaption;
            }
            set
            {
                _ShowCaption = value;
            }
        }
        #endregion

        // Creates the interactive region of the drawing.
        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            // The hit area is rebuilt from ViewRectangle on every call, so it matches the surface
            // passed in rather than an earlier one.
            AreaPath = new GraphicsPath();
            AreaPath.AddRectangle(ViewRectangle(Surface));
            AreaRegion = new Region(AreaPath);
        }

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            // Both corners are moved into view space, and the smaller X and the smaller Y become
            // the top-left, so the corners may be placed in any order. For example, start (100,50)
            // and end (20,80) give a rectangle at (20,50) that is 80 wide and 30 high.
            var ptStart = Surface.TransWorldToView(Start);
            var ptEnd = Surface.TransWorldToView(End);

            PointF viewPoint;
            viewPoint = new PointF();
            
            if (ptStart.X < ptEnd.X)
            {
                viewPoint.X = ptStart.X;
            }
            else
            {
                viewPoint.X = ptEnd.X;
            }
            
            if (ptStart.Y < ptEnd.Y)
            {
                viewPoint.Y = ptStart.Y;
            }
            else
            {
                viewPoint.Y = ptEnd.Y;
            }

            var viewSize = new SizeF(Math.Abs(ptEnd.X - ptStart.X), Math.Abs(ptEnd.Y - ptStart.Y));

            var viewRect = new RectangleF(viewPoint.X, viewPoint.Y, viewSize.Width, viewSize.Height);

            // The fill is painted before the size check below, so even a box too small for text
            // still shows its fill.
            if (FillStyle != null)
            {
                dc.FillRectangle(FillStyle, viewRect);
            }
            // Text, outline, highlight and the selection mark are drawn only when the box is more
            // than 2 view pixels in both directions. A smaller box shows nothing but its fill.
            if (viewRect.Width > 2f && viewRect.Height > 2)
            {
                var sizeTitleString = new SizeF();

                if (!string.IsNullOrWhiteSpace(_Caption) && _ShowCaption)
                {
                    // The pixel size follows the zoom ratio of surface width to world extent
                    // width. With Width 800 and Extents.Width 200 the ratio is 4, and with
                    // TextScale 1 and _Scale 1 the caption is 4 × 3 = 12 pixels.
                    using (var font = new Font("Arial Unicode MS", ((float)Surface.Width / (float)Surface.Extents.Width) * (3f * _TextScale * (float)_Scale), FontStyle.Bold, GraphicsUnit.Pixel))
                    {
                        dc.DrawString(_Caption, font, new SolidBrush(_TextColor), viewRect);
                        // The caption is measured without a layout width, and the size stays zero
                        // when no caption is drawn. The value text therefore moves down by one
                        // unwrapped caption line, or not at all.
                        sizeTitleString = dc.MeasureString(_Caption, font);
                    }
                }

                // An empty value falls back to the field name in braces, so FieldName "Total" with
                // no FieldValue shows "{Total}". When the resulting string is empty or whitespace,
                // no value text is drawn.
                string s = _FieldValue;
                if (string.IsNullOrEmpty(s) && !string.IsNullOrEmpty(_FieldName))
                {
                    s = "{" + _FieldName + "}";
                }
                if (!string.IsNullOrWhiteSpace(s))
                {
                    using (var font = new Font("Arial Unicode MS", ((float)Surface.Width / (float)Surface.Extents.Width) * (3f * _TextScale * (float)_Scale), GraphicsUnit.Pixel))
                    {
                        // The value's layout area starts below the caption and is shortened by the
                        // same height, so its bottom stays at the bottom of the box.
                        viewRect.Y += sizeTitleString.Height;
                        viewRect.Height -= sizeTitleString.Height;
                        dc.DrawString(s, font, new SolidBrush(_TextColor), viewRect);
                    }
                }

                // The highlight outline goes down first and the line style outline is drawn over
                // it on the same rectangle. The dashed gray selection outline is drawn last, on
                // top of both.
                if (_Hilighted)
                {
                    dc.DrawRectangle(HilightPen, viewPoint.X, viewPoint.Y, viewSize.Width, viewSize.Height);
                }
                dc.DrawRectangle(LineStyle, viewPoint.X, viewPoint.Y, viewSize.Width, viewSize.Height);

                if (Selected)
                {
                    using (var penGray = new Pen(Color.Gray))
                    {
                        penGray.DashStyle = DashStyle.Dash;
                        dc.DrawRectangle(penGray, viewPoint.X, viewPoint.Y, viewSize.Width, viewSize.Height);
                    }
                }
            }

        }

        #region "IXMLNodeObject"

        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("Caption", _Caption);
            Node.AddAttribute("FieldName", _FieldName);
            Node.AddAttribute("FieldValue", _FieldValue);
            // The attribute named Scale holds the text scale, not the factor built up by Scale
            // calls.
            Node.AddAttribute("Scale", _TextScale);
            Node.AddAttribute("TextColor", _TextColor);
            Node.AddAttribute("ShowCaption", _ShowCaption);
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so absent
            // text fields load as empty strings rather than null.
            _Caption = Node.GetAttribute("Caption");
            _FieldName = Node.GetAttribute("FieldName");
            _FieldValue = Node.GetAttribute("FieldValue");
            // A missing Scale attribute loads as 1.
            _TextScale = Node.GetAttributeFloat("Scale", 1f);
            _TextColor = Node.GetAttributeColor("TextColor");
            _ShowCaption = Node.GetAttributeBool("ShowCaption", true);
        }
        public override void Scale(esgPoint RefPoint, double ScaleX, double ScaleY)
        {
            // The base class moves the frame first, and only then is the text factor updated.
            base.Scale(RefPoint, ScaleX, ScaleY);
            // Only ScaleX is kept. It is multiplied into the previous factors, as the frame is.
            _Scale *= ScaleX;
        }
        #endregion

    }

}
