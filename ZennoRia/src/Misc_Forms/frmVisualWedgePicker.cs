/*
 * Shows rows of the "PAWedges" catalog table as clickable preview thumbnails and loads the picked
 * row into a caller's PAWedge. ImportWedge must set _wedge and the internal filter before LoadList
 * runs, because LoadList takes _wedge.Probe and filters rows with Where. Every filter change
 * rebuilds the whole list. Clicking a preview copies its row into _wedge and closes the form with
 * OK. A debugger-only button writes an XML cell grid covering each listed wedge's side outline.
 * The static seenPoints set drops repeated coordinates within one file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using SYTAREX.Services;
using SYTAREX.UI;
using SYTAREX.UI.Graphite;
using SYTAREX.UI.Services;
using ZennoRia.PA;

using MiraRa;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Numerics;


namespace ZennoRia.Misc_Forms
{
    public partial class frmVisualWedgePicker : Form
    {
        /// <summary>
        /// Loaded once in the constructor; each rebuild filters a new DataView over it, so the
        /// table itself is never changed.
        /// </summary>
        DataTable _tableWedges;
        /// <summary>
        /// Supplies the Probe for preview wedges and receives the clicked row; left untouched on
        /// Cancel.
        /// </summary>
        PAWedge _wedge;
        /// <summary>
        /// Extra RowFilter text appended after the user's criteria with "and"; an empty string adds
        /// nothing.
        /// </summary>
        string _InternalFilter = "";
    

        public frmVisualWedgePicker()
        {
            InitializeComponent();
            InitFilterBuilder();
            // The XML export button is visible only while a debugger is attached.
            this.toolStripButton1.Visible = Debugger.IsAttached;
            _tableWedges = Controller.GetCatalogTable("PAWedges");
        }

        public string InternalFilter
        {
            get { return _InternalFilter; }
            set { _InternalFilter = value; }
        }
 
        void InitFilterBuilder()
        {
            // Registers the searchable fields with their types, then opens criteria rows for
            // PartNo and Manufacturer.
            filterBuilder.ClearFields();
            filterBuilder.AddField("PartNo", FieldTypes.Char);
            filterBuilder.AddField("Angle", FieldTypes.Number);
            filterBuilder.AddField("Height", FieldTypes.Number);
            filterBuilder.AddField("Length", FieldTypes.Number);
            filterBuilder.AddField("Velocity", FieldTypes.Number);
            filterBuilder.AddField("Manufacturer", FieldTypes.Char);
          

            filterBuilder.AddCriteria("PartNo");
            filterBuilder.AddCriteria("Manufacturer");
        }

        void filterBuilder_FilterHightChanged(object Sender)
        {
            // Resizes the top-docked filter area to fit its criteria; flowList fills the space
            // left below it.
            filterBuilder.Height = filterBuilder.FilterHeight;
        }
      
        void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        void cmdImport_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        void lstTable_DoubleClick(object sender, EventArgs e)
        {
            cmdImport_Click(sender, e);


        }

        void filterBuilder_Changed(object sender)
        {
            // Any criteria change clears and redraws every preview.
            LoadList();
        }

      

        #region Method/Functions

        
        /// <summary>
        /// Blocks until the dialog closes. The caller sees the result only through the wedge passed
        /// in, which changes only when a preview is clicked.
        /// </summary>
        public static void ImportWedge(PAWedge wedge, string  InternalFilter )
        {
                using (frmVisualWedgePicker f = new frmVisualWedgePicker())
                {
                    f._wedge = wedge;
                    f._InternalFilter = InternalFilter;
                    f.LoadList();
                    f.ShowDialog(Controller.View);
                 
                }
            }

        string Where()
        {
            
            // Combines both filters, so builder text X and internal filter Y give "X and Y". An
            // empty builder gives Y alone, and an empty internal filter gives the trimmed builder
            // text.
            string s = filterBuilder.Where.Trim();

            if (_InternalFilter.Length > 0)
            {
                if (s.Length > 0) s += " and ";
                s += _InternalFilter;
            }

            return s;


        }

        
        public void LoadList() 
        {
            

            flowList.SuspendLayout();
            flowList.Controls.Clear();
            
            // One scratch wedge is reloaded for each row. Each item keeps only its row and
            // rendered bitmap, and the caller's wedge stays unchanged while the list is built.
            PAWedge wedge = new PAWedge( _wedge.Probe);;
            RenderSurface renderSurface = new RenderSurface();
            try
            {
                // Previews are drawn at 400x200 and shrunk to 150x100 thumbnails in RenderPreview.
                renderSurface.Size = new Size(400, 200);
                DataView dv = new DataView(_tableWedges);
                dv.RowFilter = Where();
                      
                foreach (DataRowView drv in dv )   
                {
                  
                    // Rows whose PartNo is blank after trimming get no preview.
                    if (drv.GetString("PartNo", "").Trim().Length > 0)
                    {
                        wedge.LoadCatalog(drv);
                        WedgePickerPreview  item = new WedgePickerPreview(drv , RenderPreview(renderSurface, wedge));
                        item.Click += new EventHandler(WedgeItemClicked);
                        flowList.Controls.Add(item);
                    }
                }
            }
            finally
            {
                // The shared surface is disposed even if loading or rendering a row throws.
                if (renderSurface != null)
                    ((IDisposable)(renderSurface)).Dispose();
            }
            // Layout was suspended while items were added, so the panel arranges them once here.
            flowList.ResumeLayout(true);
            flowList.PerformLayout();
 

        }

        void  WedgeItemClicked(object sender   , EventArgs e)
        {
            WedgePickerPreview  item = (WedgePickerPreview  )sender;
            // _dr is the row view the item was built from; loading it into the caller's wedge is
            // the dialog's result.
            this._wedge.LoadCatalog(item._dr );
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The surface is shared across calls, so its layers are cleared first. Only the outline is
        /// drawn, zoomed to its extents, into a surface-sized bitmap that is then reduced to a
        /// 150x100 thumbnail.
        /// </summary>
        Bitmap RenderPreview(RenderSurface renderSurface , PAWedge wedge)
        {

            
                //set up for rendering
                Bitmap originalImage = new Bitmap(renderSurface.Width, renderSurface.Height);
                renderSurface.Layers.Clear();


                esgPolygon wedgeOutLine = wedge.RawWedgeOutline();

                wedgeOutLine.FillStyle = Brushes.LightGray;
                wedgeOutLine.LineStyle = new Pen(Color.DimGray,4.0f);
                renderSurface.DrawBorder = false;

                
                renderSurface.CurrentLayer.Add(wedgeOutLine);
                renderSurface.Zoom(renderSurface.LayerExtents , true , 1.0f );                      

                using (Graphics graphics = Graphics.FromImage(originalImage))
                {
                    renderSurface.Render(graphics, false, false);
                }

                return originalImage.BuildThumbnail(150, 100, false ,  2);

        }

        void frmVisualWedgePicker_Load(object sender, EventArgs e)
        {

            StaticLocalization.LocalizeControls(this, null);

        }

        /// <summary>
        /// Static and shared by every call; ExportWedgeGridXML replaces it at the start of each
        /// export, so duplicates are tracked per file.
        /// </summary>
        static HashSet<PointD> seenPoints = new HashSet<PointD>();

        public static void MakeNode(esgPolygon poly, XmlDocument docCatalog , XmlElement nodeCatalog, double x , double y)
        {
            // MakeCells mirrors each grid step into four quadrants, so points on the axes can be
            // produced more than once.
            if (seenPoints.Contains(new PointD(x, y)))
                return;
            else
                seenPoints.Add(new PointD(x, y));


            // Each cell is a "C" element with T and V set to "0". Its coordinates are written with
            // the current culture's number format.
            XmlElement nn = docCatalog.CreateElement("C");
            nn.AddAttribute("T" , "0");
            nn.AddAttribute("V", "0");
            nn.AddAttribute("X" ,x.ToString());
            nn.AddAttribute("Y" ,y.ToString());

            nodeCatalog.AppendChild(nn);
        }


        public static void MakeCells(esgPolygon poly, XmlDocument doc, XmlElement parent, double gridSpacing)
        {
          
            // Bounds are padded by 5 and the negative side uses the absolute minimum. With X from
            // -10 to 20, Y from 0 to 8 and spacing 1, we get minX 15, maxX 25, minY 5 and maxY 13.
            // Cells then span x from -14 to 24 and y from -4 to 12.
            double minX = Math.Abs( poly.Points.Min(p => p.X)) + 5.0;
            double minY = Math.Abs(poly.Points.Min(p => p.Y)) + 5.0;
            double maxX = poly.Points.Max(p => p.X )  + 5.0;
            double maxY = poly.Points.Max(p => p.Y )  + 5.0;

            double x = 0.0;
            double y = 0.0;
          

            do
            {
                // y restarts at zero for each column; both loops run while the step is at most the
                // larger of the two bounds for that axis.
                y = 0.0;
                do
                {
                    if (x < maxX && y < maxY)
                        MakeNode(poly, doc, parent, x, y);
                    if (x < minX && y < maxY)
                        MakeNode(poly, doc, parent, -x, y);
                    if (x < minX && y < minY)
                        MakeNode(poly, doc, parent, -x, -y);
                    if (x < maxX && y < minY)
                        MakeNode(poly, doc, parent, x, -y);

                    y += gridSpacing;
                }
                while (y <= minY || y <= maxY);
                x += gridSpacing;
            }
            while (x <= minX || x <= maxX);
 
        }

        public static void ExportWedgeGridXML(esgPolygon poly, string partno, double gridSpacing , string fileName = "")
        {
            // Starts a fresh duplicate set so points from an earlier export do not suppress cells
            // in this file.
            seenPoints = new HashSet<PointD>();

            XmlDocument doc = new XmlDocument();

             XmlElement catalog = doc.CreateElement("Cells");
            doc.AppendChild(catalog);
            catalog.AddAttribute("WedgePartNo", partno);
            catalog.AddAttribute("TemperaturePiece", 0);
            catalog.AddAttribute("TemperatureAir", 0);
            catalog.AddAttribute("GridType", "Square");
            catalog.AddAttribute("SpacingX", gridSpacing);
            catalog.AddAttribute("SpacingY", gridSpacing);

            MakeCells(poly, doc, catalog, gridSpacing);

            // An empty fileName means c:\temp\<partno>.xml.
            if (fileName == "")
              fileName = @"c:\temp\" + partno + ".xml";

            doc.Save(fileName);
        }

        void ExportEmptyXMLCells()
        {
            PAWedge wedge = new PAWedge(_wedge.Probe);
            DataView dv = new DataView(_tableWedges);
            dv.RowFilter = Where();

            foreach (DataRowView drv in dv)
            {

                if (drv.GetString("PartNo", "").Trim().Length > 0)
                {
                    wedge.LoadCatalog(drv);


                    esgPolygon poly = wedge.SideViewOutline();

                    Matrix2 m = new Matrix2();

                    // Shifts the side outline so its second vertex sits at x = 0, which fixes
                    // where the grid origin falls; a vertex at X 12.5 moves every point by -12.5.
                    m.Translate((float)-poly.Points[1].X, 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
                    poly.Transform(m);
                    String partno = drv.GetString("PartNo", "").Trim();

                    // Writes one file per listed part number with a spacing of 1.0.
                    ExportWedgeGridXML(poly, partno, 1.0);
                }
            }
        }


        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            ExportEmptyXMLCells();
        }

        void ExportHighTempSolutionXML(PAWedge wedge, string partno, double gridSpacing)
        {
            
            // Writes the wedge width, the raw outline points and a cell grid over the shifted side
            // outline under one HighTempSolution root. The fixed file name means each call
            // overwrites the previous output.
            System.Xml.XmlDocument doc = new XmlDocument();

            XmlElement catalog = doc.CreateElement("HighTempSolution");
            catalog.AddAttribute("TemperaturePiece" , 0);
            catalog.AddAttribute("TemperatureAir", 0);
            catalog.AddAttribute("CellSize", gridSpacing);
            catalog.AddAttribute("WedgePartNo", partno);
         
            doc.AppendChild(catalog);


            XmlElement wedgeGeometry = doc.CreateElement("WedgeGeometryPolygon");
            wedgeGeometry.AddAttribute("WedgeWidth" , wedge.Width);
            catalog.AppendChild(wedgeGeometry);

            foreach (esgPoint point in wedge.RawWedgeOutline().Points)
            {
                XmlElement pointNode = doc.CreateElement("Point");
                pointNode.AddAttribute("X" , point.X);
                pointNode.AddAttribute("Y" , point.Y);
                wedgeGeometry.AppendChild(pointNode);
            }
                

            XmlElement tempCells = doc.CreateElement("TemperatureCells");
            catalog.AppendChild(tempCells);


            esgPolygon poly = wedge.SideViewOutline();

                    Matrix2 m = new Matrix2();

                    // Same origin shift as the export loop: the second outline vertex is moved to
                    // x = 0.
                    m.Translate((float)-poly.Points[1].X, 0.0f, System.Drawing.Drawing2D.MatrixOrder.Append);
                    poly.Transform(m);
           
            MakeCells(poly, doc, tempCells, gridSpacing);

            // Saved to a fixed path, so each call replaces the previous file.
            doc.Save(@"C:\temp\FFFFFF.xml");


        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
