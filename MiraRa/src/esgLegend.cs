/*
 * Draws a legend box anchored at Start. It lists, under an optional heading, the captions of every
 * dimension-type geometry on visible layers that has a LegendID. Each Draw rebuilds the list,
 * measures it, draws it and resets End to the world point under the text's lower-right corner.
 * End, ViewRectangle and the hit area therefore follow the text size as of the last draw. Only
 * Start is editable, through the single handle. Text, scale, colour and the layer filter are saved
 * to and loaded from XML attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using SYTAREX.Services;

namespace MiraRa
{
    class esgLegend : esgLine, IGeometryText
    {
        protected Color _TextColor = Color.Green;
        /// <summary>
        /// Scales the font: at 1 the font size is three world units converted to pixels.
        /// </summary>
        internal float _TextScale = 1f;
        protected internal string _Text = "";
        /// <summary>
        /// AllLayers lists captions from every visible layer; any other value lists only geometries
        /// on the legend's own layer.
        /// </summary>
        private FromLayers _LegendLayers;
        public override string GeometryTypeName
        {
            get { return "Legend"; }
        }
        public override Bitmap GeometryGlyph
        {
            get { return MiraRa.Properties.Resources.ToolDrawLegend; }
        }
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
        public FromLayers LegendLayers
        {
            get { return _LegendLayers; }
            set { _LegendLayers = value; }
        }
        public override esgGraphic Clone()
        {
            // The legend's own fields are set in the initializer, and the rest comes from Copy.
            esgLegend clone = new esgLegend { _Text = _Text, _TextScale = _TextScale, _TextColor = _TextColor, _LegendLayers = _LegendLayers };
            clone.Copy(this);
            return clone;
        }

        public override int HandleCount
        {
            get
            {
                return 1;
            }
        }
        public override esgPoint GetHandle(int handleNumber, double Scale)
        {
            // Whatever the handle number, the one handle is Start.
            return Start;
        }

        protected internal override void CreateInteractiveRegion(RenderSurface Surface)
        {
            AreaPath = new System.Drawing.Drawing2D.GraphicsPath();
            AreaPath.AddRectangle(ViewRectangle(Surface));
            AreaRegion = new System.Drawing.Region(AreaPath);
        }
        public System.Drawing.Rectangle ViewRectangle(RenderSurface Surface)
        {
            // Normalises the view corners so the rectangle starts at the smaller X and Y and is
            // truncated to whole pixels. For example, Start at view (100,50) and End at (40,80)
            // give (40,50) sized 60 by 30.
            PointF ptStart = Surface.TransWorldToView(Start);
            PointF ptEnd = Surface.TransWorldToView(End);

            PointF ptTopLeft= new PointF();
            if (ptStart.X < ptEnd.X)
            {
                ptTopLeft.X = ptStart.X;
            }
            else
            {
                ptTopLeft.X = ptEnd.X;
            }
            if (ptStart.Y < ptEnd.Y)
            {
                ptTopLeft.Y = ptStart.Y;
            }
            else
            {
                ptTopLeft.Y = ptEnd.Y;
            }

            return new Rectangle((int)ptTopLeft.X, (int)ptTopLeft.Y, (int)Math.Abs(ptEnd.X - ptStart.X), (int)Math.Abs(ptEnd.Y - ptStart.Y));
        }
        public override Cursor GetHandleCursor(int handleNumber)
        {
            return Cursors.SizeAll;
        }
        public override esgPoint OrthoRefPoint(int Handle)
        {
            return esgPoint.EmptyPoint;
        }
        public override void MoveHandleTo(RenderSurface Surface,esgPoint point, int handleNumber)
        {
            // Only Start moves; End is recomputed from the text on the next Draw.
            Start = point;
            Invalidate();
        }
        public override void Draw(RenderSurface Surface, System.Drawing.Graphics dc)
        {
            // The legend's own layer, used by the same-layer filter below.
            esgLayer DrawLayer = Surface.Layers.GetGeometryLayer(this);
            using (StringFormat format = new StringFormat())
            {
                string Caption = "";
                List<string> Captions = new List<string>();
                foreach (esgLayer objLayer in Surface.Layers)
                {
                    if (objLayer.Visible)
                    {
                       foreach (esgGraphic objGeometry in objLayer)
                       {
                            // Each geometry that implements IDimensionCaption and has a non-empty
                            // LegendID adds one "ID - caption" line.
                            if ((objGeometry is IDimensionCaption) && (objGeometry as IDimensionCaption).LegendID.Length >0)
                            {
                                if(LegendLayers== FromLayers.AllLayers || Surface.Layers.GetGeometryLayer(objGeometry) == DrawLayer)
                                {
                                    Captions.Add(string.Format("{0} - {1}",
                                        (objGeometry as IDimensionCaption).LegendID,
                                        (objGeometry as IDimensionCaption).DimensionCaption(Surface)));
                                }
                            }
                       }
                    }
                }
                if (Captions.Count > 0)
                {
                    // Lines are sorted as whole strings, so "A10" comes before "A2".
                    Captions.Sort();
                    Caption = string.Join("\r\n", Captions);
                }
                if (_Text.Length > 0)
                {
                    // The heading goes above the list; with no captions, the result is the heading
                    // followed by an empty line.
                    Caption = string.Format("{0}\r\n{1}", _Text, Caption);
                }


                PointF ptStart = Surface.TransWorldToView(Start);
                PointF ptEnd;
                if (Caption.Length > 0)
                {
                    // Font pixel size is pixels per world unit times three times TextScale. An 800
                    // pixel wide surface showing 400 world units at scale 1 gives a 6 pixel font.
                    using (Font objFont = new Font("Arial Unicode MS", (float)(Surface.Width / Surface.Extents.Width) * (_TextScale * 3), System.Drawing.GraphicsUnit.Pixel)) 
                    {
                        SizeF sz = dc.MeasureString(Caption, objFont);
                        ptEnd = new PointF(ptStart.X + sz.Width, ptStart.Y + sz.Height);
                        dc.DrawString(Caption, objFont, new SolidBrush(_TextColor), ptStart.X, ptStart.Y, format);
                        // End becomes the world point under the lower-right corner of the measured
                        // text.
                        End = Surface.TransViewToWorld(ptEnd);
                    }
                }
                else
                {
                    // With nothing to show, a fixed box is used, with End offset from Start by +20
                    // in X and -5 in Y.
                    End = new esgPoint(Start.X + 20, Start.Y - 5, PointTypes.Vertex);
                    ptEnd = Surface.TransWorldToView(End);
                }
                if (_Hilighted)
                {
                    // The highlight and the frame use the same extent, so they coincide.
                    dc.DrawRectangle(HilightPen, ptStart.X, ptStart.Y, ptEnd.X - ptStart.X, ptEnd.Y - ptStart.Y);
                }
                dc.DrawRectangle(LineStyle, ptStart.X, ptStart.Y, ptEnd.X - ptStart.X, ptEnd.Y - ptStart.Y);
                Invalidate();
            }
        }
        public override void XMLNodeSave(XmlElement Node)
        {
            base.XMLNodeSave(Node);
            Node.AddAttribute("Text", _Text);
            Node.AddAttribute("TextScale", _TextScale);
            Node.AddAttribute("TextColor", _TextColor);
            Node.AddAttribute("LegendLayers", (int)_LegendLayers);
        }
        public override void XMLNodeLoad(XmlElement Node)
        {
            base.XMLNodeLoad(Node);
            _Text = Node.GetAttribute("Text");
            // A missing TextScale loads as the default of 1.
            _TextScale = Node.GetAttributeFloat("TextScale", 1f);
            _TextColor = Node.GetAttributeColor("TextColor");
            // A missing LegendLayers value falls back to AllLayers.
            _LegendLayers = (FromLayers)Node.GetAttributeInt("LegendLayers", (int)FromLayers.AllLayers);
        }

    }
}
