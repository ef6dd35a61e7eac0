/*
 * Rectangle that marks a viewport on the drawing, with a label tab above its top-left corner and
 * its own set of layer visibilities. Each constructor gives it a new UUID, and its LayerStates is
 * named with a fresh GUID. Draw paints the outline and the label and caches the tab rectangle in
 * rectText. PointInInteractiveRegion accepts a hit on either that tab or the rectangle region, so
 * the tab can only be hit after a draw. SaveLayerStates snapshots the layers into LayerStates and
 * LoadLayerStates hands them back, while the XML methods store the text, print flag and layer
 * states with the base data.
 */
using MiraRa.Views;
using SYTAREX.UI;
using System;
using System.Drawing;
using System.Xml;
using SYTAREX.Services;


namespace MiraRa
{
    public class esgViewPort : esgRectangle, IEditableText
    {

        /// <summary>
        /// View-space rectangle of the label tab from the last Draw. It stays empty until then, and
        /// an empty rectangle contains no point.
        /// </summary>
        private RectangleF rectText;

        public string _Text = "Viewport";

        public bool PrintView = true;
        public bool Show = true;

        public LayerStates LayerStates = new LayerStates($"{nameof(esgViewPort)} {Guid.NewGuid()}");

        public esgViewPort()
        {
            InitUUID();
        }

        public esgViewPort(Color Color, float Weight, double StartX, double StartY, double EndX, double EndY)
            : base(Color, Weight, StartX, StartY, EndX, EndY)
        {
            InitUUID();
        }

        public esgViewPort(double StartX, double StartY, double EndX, double EndY)
            : base(StartX, StartY, EndX, EndY)
        {
            InitUUID();
        }
        public esgViewPort(esgPoint Start, esgPoint End)
            : base(Start, End)
        {
            InitUUID();
        }
        public esgViewPort(Color Color, float Weight, esgPoint Start, esgPoint End)
            : base(Color, Weight, Start, End)
        {
            InitUUID();
        }

        public esgViewPort(RectangleF rect)
        {
            InitUUID();
        }

        private void InitUUID()
        {
            UUID = Guid.NewGuid().ToString();
        }


        /// <summary>
        /// The copy is a viewport with this one's Text, PrintView, Show and layer states, kept in its
        /// own LayerStates.
        /// </summary>
        public override esgGraphic Clone()
        {
            var o = new esgViewPort { _Text = _Text, PrintView = PrintView, Show = Show };
            // Each layer state is copied by ID and visibility into the clone's own collection, so
            // later changes to one viewport's visibilities do not reach the other.
            foreach (LayerState s in LayerStates.Values) o.LayerStates.SetLayerVisible(s.LayerID, s.Visible);
            // Copy runs last to bring over the rectangle geometry and the base properties.
            o.Copy(this);
            return o;
        }

        public void Copy(esgRectangle Source)
        {
            base.Copy(Source);
        }

        #region "Properties"

        public override string GeometryTypeName
        {
            get
            {
                return "Viewport";
            }
        }

        public override Bitmap GeometryGlyph
        {
            get
            {
                return Properties.Resources.Viewport;
            }
        }

        #endregion

        #region "Methods"

        public override void Draw(RenderSurface Surface, Graphics dc)
        {
            if (!Show) return;   // If the viewport is not set to "show" then don't draw it.

            // An unselected viewport is drawn at alpha 50 out of 255, and selection or editing
            // makes it opaque.
            var opacity = 50;

            if (Selected || InEdit) 
                opacity = 255;

            var vr = ViewRectangle(Surface);

            dc.DrawRectangle(new Pen(Color.FromArgb(opacity,Color.Black)), vr.X, vr.Y, vr.Width, vr.Height);

            // Only try to draw the text it is actually a start and end point
            if( Start == End) return;

            using (var format = new StringFormat())
            using (var font = new Font("Tahoma", 8.0f, FontStyle.Bold))
            {
                format.Alignment = StringAlignment.Center;

                var textSize = dc.MeasureString(_Text, font);
                // The tab is padded by 2 pixels in height and 6 in width. A caption measuring 50
                // by 13 makes a 56 by 15 tab whose bottom edge sits on the top edge of the
                // rectangle.
                textSize.Height += 2;
                textSize.Width += 6;

                rectText = new RectangleF(vr.X, vr.Y - textSize.Height , textSize.Width, textSize.Height);

                // The tab uses the same alpha as the outline, and the white text is centered
                // across it.
                dc.DrawTab(rectText, Color.FromArgb(opacity,Color.Black), 4);

                dc.DrawString(_Text, font, Brushes.White, rectText, format);
            }
            
        }

        public void ConstructViewport(esgPoint ptStart, esgPoint ptEnd)
        {
            Start = ptStart;
            End = ptEnd;
        }

        public override bool PointInInteractiveRegion(esgPoint PointView, RenderSurface Surface)
        {
            // The region is rebuilt on each test so it matches the given surface. The tab check
            // uses rectText from the last draw.
            CreateInteractiveRegion(Surface);

            if (AreaRegion == null)
                return false;

            // HitTest for textRect;
            try
            {
                // A point on the label tab counts as a hit even though the tab lies outside the
                // rectangle region.
                if (rectText.Contains((PointF)PointView))
                    return true;

                return AreaRegion.IsVisible((Point)PointView);
            }
            catch { }

            return false;
        }

        #endregion
      

        #region "IEditableText"

        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
            }
        }
#endregion

        #region "IXMLNodeObject"

        public void SaveLayerStates(esgLayers Layers)
        {
            // The collection is cleared before one state per layer is added, so layers that no
            // longer exist leave no entries behind.
            this.LayerStates.Clear();
            foreach (esgLayer layer in Layers)
            {
                this.LayerStates.Add(new LayerState(layer));
            }
        }

        public void LoadLayerStates(esgLayers Layers)
        {
            this.LayerStates.LoadLayerStates(Layers);
        }



        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);

            Node.AddAttribute("Text", _Text);
            // PrintView is stored under its own property name, and the same name is read back on
            // load.
            Node.AddAttribute(nameof(PrintView), PrintView);
            
            // add in LayerStates to XML
            LayerStates.XMLSave(Node);
        }

        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);

            this._Text = Node.GetAttribute("Text");
            // A missing PrintView attribute loads as true, matching the field's initial value.
            this.PrintView = Node.GetAttributeBool(nameof(PrintView),true);

            // restore LayerStates from XML
            LayerStates.XMLLoad(Node);
        }

        #endregion
    }
}
