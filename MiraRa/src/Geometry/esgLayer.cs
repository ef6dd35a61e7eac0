/*
 * Holds one drawing layer as an ordered list of graphics, with a name, an ID and visibility and
 * lock flags. Selection, deletion and reordering work from each graphic's Selected flag, while
 * Move, Rotate and the flips act on every graphic whether selected or not. XML saving is split in
 * two: XMLLayerElement builds the layer element with its attributes, and XMLSave writes the
 * graphics under whatever node it is given. XMLLoad reads those attributes back, then rebuilds the
 * graphics through a static table that maps element names to constructors. Extents are computed
 * afresh on each read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using SYTAREX.Services;

namespace MiraRa
{
    /// <summary>
    /// A named, ordered list of graphics (first drawn first). Saved as a "Layer" element whose
    /// children are named by each graphic's GeometryTypeName.
    /// </summary>
    public class esgLayer : List<esgGraphic>
    {
        public string Name = "";
        /// <summary>
        /// A new GUID string per instance, so layers differ by ID unless XMLLoad overwrites it from
        /// a file.
        /// </summary>
        public string ID = Guid.NewGuid().ToString();
        public bool Visible = true;
        /// <summary>
        /// Within this class Locked is only saved and loaded, while LockImages also changes what
        /// SelectAll does.
        /// </summary>
        public bool Locked;
        public bool LockImages;

        /// <summary>
        /// Rebuilt from scratch by RefreshExtents on every call; nothing else here reads it.
        /// </summary>
        private esgRegion _extents = esgRegion.Empty;

        // XML tag (GeometryTypeName) -> constructor of the graphic it loads.
        private static readonly Dictionary<string, Func<esgGraphic>> _factory = new Dictionary<string, Func<esgGraphic>>
        {
            { "Line", () => new esgLine() }, { "Rectangle", () => new esgRectangle() }, { "Rectangle2", () => new esgRectangle2() },
            { "CenterRectangle", () => new esgCenterRectangle() }, { "Ellipse", () => new esgEllipse() }, { "Circle", () => new esgCircle() },
            { "Marker", () => new esgMarker() }, { "TextBox", () => new esgTextBox() }, { "Text", () => new esgText() },
            { "Polyline", () => new esgPolyline() }, { "Polygon", () => new esgPolygon() }, { "CompositPolyline", () => new esgCompositPolyline() },
            { "CompositPolygon", () => new esgCompositPolygon() }, { "CardinalPolyline", () => new esgCardinalSpline() }, { "Curve", () => new esgCurve() },
            { "Dimension", () => new esgDimension() }, { "PolyDimension", () => new esgPolyDimension() }, { "ArcDimension", () => new esgArc3ptDimension() },
            { "Arc3pt", () => new esgArc3pt() }, { "Angle", () => new esgAngle() }, { "Symbol", () => new esgSymbol() },
            { "Bitmap", () => new esgImage() }, { "Bitmap2", () => new esgImage2() }, { "CallOut", () => new esgCallOut() },
            { "Arrow", () => new esgArrow() }, { "Legend", () => new esgLegend() }, { "RulerLine", () => new esgRulerLine() },
            { "FieldBox", () => new esgFieldBox() }, { "Viewport", () => new esgViewPort() }, { "Zone", () => new esgZone() },
            { "TargetNotch", () => new esgTargetNotch() }, { "TargetFlatHole", () => new esgTargetFlatHole() }, { "TargetSideHole", () => new esgTargetSideHole() },
            { "ArcCenter", () => new esgArcCenter(new esgPoint(), 0, 0, 0, ArcDirections.Clockwise) },
            { "Arc Dimension", () => new esgArcDimension(new esgPoint(), 0, 0, 0, ArcDirections.Clockwise) },
            { "Group", () => new esgGroup("") },
        };

        public esgLayer(string Name)
        {
            // A null name is stored as the empty string.
            this.Name = Name ?? "";
        }

        public esgRegion Extents
        {
            // Every read rescans all graphics, so reading it in a loop repeats the full scan.
            get { return RefreshExtents(); }
        }

        public esgRegion RefreshExtents()
        {
            // Starts from esgRegion.Empty and widens by each graphic, so an empty layer returns
            // esgRegion.Empty.
            _extents = esgRegion.Empty;
            foreach (esgGraphic g in this)
                _extents.UpdateExtents(g);
            return _extents;
        }

        #region Graphics

        public int CountSelected
        {
            get
            {
                int n = 0;
                foreach (esgGraphic g in this)
                    if (g.Selected) n++;
                return n;
            }
        }

        public esgGraphic FirstSelected
        {
            // The lowest-index selected graphic, which is the one drawn first, or null when none
            // is selected.
            get { return Find(g => g.Selected); }
        }

        public esgLine AddLine(double StartX, double StartY, double EndX, double EndY)
        {
            esgLine line = new esgLine(StartX, StartY, EndX, EndY);
            Add(line);
            return line;
        }

        public esgLine AddLine(esgPoint Start, esgPoint End, Pen Pen)
        {
            esgLine line = new esgLine(Pen, Start, End);
            Add(line);
            return line;
        }

        public void Append(IEnumerable<esgGraphic> Graphics)
        {
            // The same instances are added, not copies.
            AddRange(Graphics);
        }

        // Adds the graphics of every layer in Layers.
        public void Append(esgLayers Layers)
        {
            // Graphics end up shared with the source layers, which keep them, so moving or editing
            // one through either list affects both.
            foreach (esgLayer layer in Layers)
                AddRange(layer);
        }

        // Adds this layer's graphics (the same instances) to Target.
        public void CopyGraphicsToLayer(esgLayer Target)
        {
            Target.AddRange(this);
        }

        // Takes every graphic out of Source and adds it here.
        public void MoveGeometries(esgLayer Source)
        {
            // Without this guard AddRange would duplicate the list and Clear would then leave this
            // layer empty.
            if (Source == this) return;
            // Source order is kept and the graphics go after the existing ones, so they are drawn
            // on top.
            AddRange(Source);
            Source.Clear();
        }

        public void SelectAll()
        {
            // With LockImages set, images are actively unselected rather than skipped, so a
            // previously selected esgImage or esgImage2 loses its selection.
            foreach (esgGraphic g in this)
                g.Selected = !(LockImages && (g is esgImage || g is esgImage2));
        }

        public void UnselectAll()
        {
            foreach (esgGraphic g in this)
                g.Selected = false;
        }

        public void ClearSelection()
        {
            // Same effect as UnselectAll.
            UnselectAll();
        }

        // Adds several graphics in order.
        public void Add(params esgGraphic[] Graphics)
        {
            // A call to Add with a single graphic also resolves here in its expanded form, with
            // the same result as List.Add.
            AddRange(Graphics);
        }

        // Normal adds the polyline itself; Explode adds its segments, ExplodeCopy copies of them.
        public void Add(esgPolyline Polyline, PolylineAddMode Mode)
        {
            if (Mode == PolylineAddMode.Normal)
            {
                // The polyline is added as one graphic.
                Add(Polyline);
                return;
            }
            // Otherwise the polyline itself is not added: one with 3 segments adds 3 lines, and
            // one with none adds nothing.
            for (int i = 0; i < Polyline.NumSegments; i++)
            {
                esgLine segment = Polyline.SegmentGraphic(i);
                // For Explode the lines are whatever SegmentGraphic returns, while ExplodeCopy
                // adds clones of them.
                if (Mode == PolylineAddMode.ExplodeCopy) segment = (esgLine)segment.Clone();
                Add(segment);
            }
        }

        public void DeleteSelected()
        {
            RemoveAll(g => g.Selected);
        }

        public void MoveSelectionToBack()
        {
            // FindAll keeps the relative order, so [A, B*, C, D*] becomes [B, D, A, C], with the
            // selected graphics drawn first and therefore behind the rest.
            List<esgGraphic> sel = FindAll(g => g.Selected);
            RemoveAll(g => g.Selected);
            InsertRange(0, sel);
        }

        public void MoveSelectedToFront()
        {
            // Same split as MoveSelectionToBack, but appended: [A, B*, C, D*] becomes [A, C, B,
            // D].
            List<esgGraphic> sel = FindAll(g => g.Selected);
            RemoveAll(g => g.Selected);
            AddRange(sel);
        }

        public void Move(double X, double Y, RenderSurface Surface = null)
        {
            // Surface is passed through unchanged and may be null.
            foreach (esgGraphic g in this)
                g.Move(X, Y, Surface);
        }

        public void Rotate(esgPoint RefPoint, double Angle)
        {
            // The direction argument is always CounterClockwise.
            foreach (esgGraphic g in this)
                g.Rotate(RefPoint, Angle, ArcDirections.CounterClockwise);
        }

        // Flips about the centre of the layer's extents.
        public void FlipH()
        {
            // The centre comes from freshly recomputed extents; an empty layer has nothing to
            // flip.
            FlipH(RefreshExtents().Center);
        }

        public void FlipH(esgPoint Center)
        {
            foreach (esgGraphic g in this)
                g.FlipH(Center);
        }

        public void FlipV()
        {
            // No overload takes a centre; the extents centre is always used.
            esgPoint center = RefreshExtents().Center;
            foreach (esgGraphic g in this)
                g.FlipV(center);
        }

        #endregion

        #region Fields

        public List<esgFieldBox> GetFields()
        {
            List<esgFieldBox> fields = new List<esgFieldBox>();
            // Only the top-level members of this list are tested.
            foreach (esgGraphic g in this)
                if (g is esgFieldBox) fields.Add((esgFieldBox)g);
            return fields;
        }

        public List<string> GetFieldNames()
        {
            List<string> names = new List<string>();
            // Distinct names in first-seen order; null and empty names are left out.
            foreach (esgFieldBox f in GetFields())
                if (!string.IsNullOrEmpty(f.FieldName) && !names.Contains(f.FieldName)) names.Add(f.FieldName);
            return names;
        }

        public void SetFields(Dictionary<string, string> keyValuePairs)
        {
            string value;
            // Keys match under the dictionary's own comparer, and every box sharing a name gets
            // the value. Boxes with no key keep their value, and a null name is skipped because
            // TryGetValue throws on a null key.
            foreach (esgFieldBox f in GetFields())
                if (f.FieldName != null && keyValuePairs.TryGetValue(f.FieldName, out value)) f.FieldValue = value;
        }

        // A field box named "CompanyLogo" is replaced by the image file at imagePath, in the same box.
        public void SetLogoField(string imagePath)
        {
            // A missing path or file returns silently, leaving the layer unchanged.
            if (string.IsNullOrEmpty(imagePath) || !System.IO.File.Exists(imagePath)) return;
            for (int i = 0; i < Count; i++)
            {
                esgFieldBox f = this[i] as esgFieldBox;
                // The match ignores case, and a null FieldName compares unequal, so it is skipped.
                if (f == null || string.Compare(f.FieldName, "CompanyLogo", true) != 0) continue;
                esgImage logo = new esgImage();
                logo.Start = f.Start;
                logo.End = f.End;
                // The file is read once per matching box. Copying into a new Bitmap lets the
                // loaded Image be disposed, which releases the file lock Image.FromFile holds.
                using (Image img = Image.FromFile(imagePath))
                    logo.Image.Image = new Bitmap(img);
                // The logo takes the box's index, so draw order is kept and the field box is
                // dropped.
                this[i] = logo;
            }
        }

        #endregion

        #region XML / SVG

        // The layer element with its attributes; the caller appends it.
        public XmlElement XMLLayerElement(XmlNode ParentNode)
        {
            // ParentNode may be the document itself or any node in it.
            XmlDocument doc = ParentNode as XmlDocument ?? ParentNode.OwnerDocument;
            XmlElement node = doc.CreateElement("Layer");
            node.SetAttribute("ID", ID);
            node.SetAttribute("LayerName", Name);
            node.AddAttribute("Visible", Visible);
            node.AddAttribute("Locked", Locked);
            node.AddAttribute("LockImages", LockImages);
            return node;
        }

        // Writes each valid graphic as a child element of ParentNode.
        public void XMLSave(XmlNode ParentNode)
        {
            XmlDocument doc = ParentNode as XmlDocument ?? ParentNode.OwnerDocument;
            foreach (esgGraphic g in this)
            {
                // Graphics that are not valid are dropped silently, so a save and reload can yield
                // fewer graphics.
                if (!g.IsValid()) continue;
                // Encoding escapes characters not allowed in XML names, e.g. the space in a name
                // like "Arc Dimension" becomes _x0020_. XMLAppend decodes it so the factory key
                // matches again.
                XmlElement node = doc.CreateElement(XmlConvert.EncodeLocalName(g.GeometryTypeName));
                g.XMLNodeSave(node);
                ParentNode.AppendChild(node);
            }
        }

        // Replaces the contents (and the layer attributes present on the node).
        public void XMLLoad(XmlNode ParentNode)
        {
            // Old graphics are dropped even when the node has no graphic children.
            Clear();
            XmlElement el = ParentNode as XmlElement;
            if (el != null)
            {
                // A missing ID or LayerName keeps the current value, and a non-element ParentNode
                // skips all attribute reading.
                if (el.HasAttribute("ID")) ID = el.GetAttribute("ID");
                if (el.HasAttribute("LayerName")) Name = el.GetAttribute("LayerName");
                Visible = el.GetAttributeBool("Visible", true);
                Locked = el.GetAttributeBool("Locked", false);
                LockImages = el.GetAttributeBool("LockImages", false);
            }
            XMLAppend(ParentNode);
        }

        // Adds the graphics stored under ParentNode; unknown element names are skipped.
        public void XMLAppend(XmlNode ParentNode)
        {
            Func<esgGraphic> create;
            // Existing graphics are kept, and the new ones are added after them in document order.
            foreach (XmlNode child in ParentNode.ChildNodes)
            {
                XmlElement el = child as XmlElement;
                // Text, comment and unknown-name nodes are skipped without error.
                if (el == null || !_factory.TryGetValue(XmlConvert.DecodeName(el.Name), out create)) continue;
                esgGraphic g = create();
                // Each graphic restores its own state from its element before it is added.
                g.XMLNodeLoad(el);
                Add(g);
            }
            RefreshExtents();
        }

        public XmlElement SVGElement(XmlDocument doc)
        {
            XmlElement g = doc.CreateElement("g");
            // The layer name becomes the group id as is.
            g.SetAttribute("id", Name);
            // A hidden layer still writes all its graphics, with the group marked hidden.
            if (!Visible) g.SetAttribute("visibility", "hidden");
            foreach (esgGraphic graphic in this)
            {
                XmlElement el = graphic.SVGElement(doc);
                // Graphics that produce no SVG are left out, and the group is returned without
                // being appended to doc.
                if (el != null) g.AppendChild(el);
            }
            return g;
        }

        #endregion
    }
}
