/*
 * Holds the workspace's indications as a binding list, together with the indication table's
 * columns and the display flags, and moves all of it to and from a "DefectCollection" XML element.
 * The constructor and XMLLoad both go through Reset, so a collection always starts from the six
 * axis columns plus Classification and the default flags before any stored values are applied.
 * XMLSave writes the flags, then a Columns element, then one Defect element per indication, and
 * XMLLoad reads them back in that order. The file methods wrap that element in a document of its
 * own, and GetReflectiveGeometries turns the visible indications into reflective side-view
 * graphics.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using MiraRa;
using SYTAREX.Services;

namespace ZennoRia.Defects
{
    /// <summary>
    /// The workspace's indications, bound to the defect table, with the table's columns and
    /// the display flags. Saved as a "DefectCollection" element, in the workspace or in an .ebi
    /// file.
    /// </summary>
    public class DefectCollection : BindingList<Defect>
    {
        public DefectCollection()
        {
            // Reset assigns Columns, so Columns is never null after construction.
            Reset();
        }

        public List<DefectColumn> Columns { get; set; }
        public bool Visible { get; set; }
        public bool Reflective { get; set; }
        public bool DimensionPositionVisible { get; set; }
        public bool DimensionSizeVisible { get; set; }
        public bool AnnotationVisible { get; set; }

        /// <summary>
        /// Empties the collection and restores the default columns and flags.
        /// </summary>
        public void Reset()
        {
            // Clear on a BindingList raises a list-changed reset, so a bound table drops its rows
            // here.
            Clear();
            Visible = true;
            Reflective = false;
            DimensionPositionVisible = false;
            DimensionSizeVisible = false;
            AnnotationVisible = false;
            // A new list on each Reset, so column edits made on one collection never reach another
            // collection, and they do not outlive a Reset.
            Columns = DefaultColumns();
        }

        private static List<DefectColumn> DefaultColumns()
        {
            var columns = new List<DefectColumn>();
            // Six Double columns, one per box coordinate, each named and labelled after its Defect
            // property and all shown.
            foreach (string axis in new[] { "X1", "X2", "Y1", "Y2", "Z1", "Z2" })
                columns.Add(new DefectColumn(DefectColumn.DefectColumnType.Double, axis, axis, true));
            var classification = new DefectColumn(DefectColumn.DefectColumnType.List, "Classification", "Classification", true);
            // A single comma-separated string; a PickList stored in the XML replaces it on load.
            classification.PickList = "Crack, Porosity, Slag, Lack of Fusion, Incomplete Penetration";
            columns.Add(classification);
            return columns;
        }

        /// <summary>
        /// Clones of the visible indications' side-view graphics that beams reflect off.
        /// </summary>
        public esgLayer GetReflectiveGeometries()
        {
            var layer = new esgLayer("");
            foreach (Defect d in this)
            {
                if (!d.Visible) continue;
                // Hidden indications were skipped above. With its default argument,
                // SideViewGraphic gives DefectGeometry moved to the indication's X1/-Y1 corner
                // when there is one, and the box otherwise; Reflective is set on what Clone
                // returns.
                esgGraphic g = d.SideViewGraphic().Clone();
                g.Reflective = true;
                layer.Add(g);
            }
            return layer;
        }

        public XmlElement XMLSave(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("DefectCollection");
            node.AddAttribute("Visible", Visible);
            node.AddAttribute("Reflective", Reflective);
            node.AddAttribute("DimensionPositionVisible", DimensionPositionVisible);
            node.AddAttribute("DimensionSizeVisible", DimensionSizeVisible);
            node.AddAttribute("AnnotationVisible", AnnotationVisible);

            XmlElement columnsNode = doc.CreateElement("Columns");
            // Only Name, Label, Show and PickList are written; on load, Type and UnitMode always
            // come from the default columns.
            foreach (DefectColumn c in Columns)
            {
                XmlElement cNode = doc.CreateElement("Column");
                cNode.AddAttribute("Name", c.Name);
                cNode.AddAttribute("Label", c.Label);
                cNode.AddAttribute("Show", c.Show);
                cNode.AddAttribute("PickList", c.PickList);
                columnsNode.AppendChild(cNode);
            }
            node.AppendChild(columnsNode);

            // The Defect elements are direct children next to Columns; XMLLoad picks them out by
            // element name.
            foreach (Defect d in this) node.AppendChild(d.BuildXMLNode(doc));
            return node;
        }

        /// <summary>
        /// Replaces the indications by those in the node. Stored labels, pick lists and Show
        /// flags are applied to the columns of the same name.
        /// </summary>
        public void XMLLoad(XmlElement node)
        {
            // Reset first, so the previous indications are gone and any flag or column missing
            // from the node keeps its default.
            Reset();
            Visible = node.GetAttributeBool("Visible", true);
            Reflective = node.GetAttributeBool("Reflective", false);
            DimensionPositionVisible = node.GetAttributeBool("DimensionPositionVisible", false);
            DimensionSizeVisible = node.GetAttributeBool("DimensionSizeVisible", false);
            AnnotationVisible = node.GetAttributeBool("AnnotationVisible", false);

            XmlElement columnsNode = node.FindNode("Columns", false);
            if (columnsNode != null)
            {
                foreach (XmlElement cNode in columnsNode.ChildNodes)
                {
                    // Stored columns are matched by Name. A stored "Z1" with Show="false" hides
                    // the default Z1 column, a stored name with no default column is ignored, and
                    // default columns that were not stored stay as they are.
                    DefectColumn c = Columns.Find(col => col.Name == cNode.GetAttributeString("Name"));
                    if (c == null) continue;
                    // Each attribute falls back to the column's current value when it is absent.
                    c.Label = cNode.GetAttributeString("Label", c.Label);
                    c.Show = cNode.GetAttributeBool("Show", c.Show);
                    c.PickList = cNode.GetAttributeString("PickList", c.PickList);
                }
            }

            foreach (XmlNode child in node.ChildNodes)
            {
                // Only elements named "Defect" become indications; each Add raises its own
                // list-changed event.
                if (child is XmlElement && child.Name == "Defect") Add(Defect.FromXMLNode((XmlElement)child));
            }
        }

        public void XMLFileSave(string fileSpec)
        {
            var doc = new XmlDocument();
            // The collection element is the document's root.
            doc.AppendChild(XMLSave(doc));
            doc.Save(fileSpec);
        }

        public void XMLFileLoad(string fileSpec)
        {
            var doc = new XmlDocument();
            // With no resolver, loading fetches no external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(fileSpec);
            // When the file has no DefectCollection element, XMLLoad is not called and the
            // collection keeps its current contents.
            XmlElement node = doc.FindNode("DefectCollection");
            if (node != null) XMLLoad(node);
        }
    }
}
