/*
 * Builds an HTML report from an XML template and shows it in an embedded WebBrowser, rendering
 * every drawing the report needs to PNG files through a hidden RenderSurface. BuildReport walks
 * named child sections of the template in a fixed order. It fills each section's text with
 * ReportService.FillHTML against the matching document object and swaps [[...]] placeholder tags
 * for img markup made by the Replace... helpers and GeneratePreviewImgHtml. Those helpers share
 * the one render surface, so a caller must clear and draw into its layer and set the zoom before
 * the export, which captures whatever the surface holds at that moment. Once all sections are
 * joined, ProcessDrawingTags handles the whole-drawing tags, the page is saved as report.htm in
 * the temp folder and loaded into the browser, and the public methods expose the browser's print,
 * save and copy commands. AvailableFields instead fills the browser with a list of reflected
 * property and field names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MiraRa;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
using ZennoRia.UTObjects.Weld;
using ZennoRia.UTObjects.Traditional;
using ZennoRia.PA;
using ZennoRia.UTObjects;
using ZennoRia.TOFD;
using SYTAREX.Services;
using SYTAREX.UI.Services;
using SYTAREX.UI.HTML;

namespace ZennoRia.Reporting
{
	public class ReportPreview : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Used as the default image width for probe previews and as the default maximum height for
		/// the whole-drawing and viewport images.
		/// </summary>
		private const int PREVIEW_WIDTH = 600;
		/// <summary>
		/// Each pattern matches a tag and, lazily, whatever follows its name up to the first
		/// closing brackets, so a tag may carry options such as [[Preview:300,200]], which the
		/// helpers read from the text after the first colon. Because "." does not match a newline,
		/// a tag split across lines is not found. The two opening brackets must come directly
		/// before the name, so [[Preview never matches inside [[BeamPreview or
		/// [[IndicationPreviewSide.
		/// </summary>
		private const string REGEX_PREVIEW = @"\[\[Preview(.*?)\]\]"; 
		private const string REGEX_BEAMPREVIEW = @"\[\[BeamPreview(.*?)\]\]";
		private const string REGEX_FULL = @"\[\[DrawingFull(.*?)\]\]";
		private const string REGEX_SIDE = @"\[\[DrawingSide(.*?)\]\]";
        private const string REGEX_SIDEVIEWS = @"\[\[DrawingViewsSide(.*?)\]\]";
        private const string REGEX_TOP = @"\[\[DrawingTop(.*?)\]\]";
        private const string REGEX_TOPVIEWS = @"\[\[DrawingViewsTop(.*?)\]\]";
        private const string REGEX_INDICATIONPREVIEWSIDE = @"\[\[IndicationPreviewSide(.*?)\]\]";
        private const string REGEX_INDICATIONPREVIEWTOP = @"\[\[IndicationPreviewTop(.*?)\]\]";
        private const string TAG_SIDE = @"[[DrawingSide]]";
        /// <summary>
        /// Plain tags without options, appended after each viewport image so that the next viewport
        /// of the same view can replace them in turn.
        /// </summary>
        private const string TAG_VIEWSSIDE = @"[[DrawingViewsSide]]";
        private const string TAG_TOP = @"[[DrawingTop]]";
        private const string TAG_VIEWTOP = @"[[DrawingViewsTop]]";
        /// <summary>
        /// Replaced by a pair of element-usage bitmaps rendered by the beamset itself rather than
        /// by the render surface.
        /// </summary>
        private const string REGEX_ELEMENTUSAGE = @"\[\[ElementUsageImage(.*?)\]\]";
  
		/// <summary>
		/// Hidden off-screen drawing surface. Its current layer, layer collection and zoom are
		/// scratch state reused by every preview and drawing export in this class.
		/// </summary>
		private RenderSurface renderPreview;
		/// <summary>
		/// Holds the finished report; all printing, saving and clipboard commands go through this
		/// control.
		/// </summary>
		private System.Windows.Forms.WebBrowser htmlPreview;
		/// <summary>
		/// Status panel with the generating message, shown only while BuildReport runs.
		/// </summary>
		private System.Windows.Forms.Panel panelStatus;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.IContainer components = null;		
	
		/// <summary>
		/// Sets up the designer controls, then adjusts the surface padding and localizes the status
		/// text.
		/// </summary>
		public ReportPreview()
		{
			InitializeComponent();

			BackColor = Color.White;

			try
			{
			}
			catch {}

            renderPreview.Pad = 5;
			// Overrides the designer's label text with the localized string for this key.
			label1.Text = StaticLocalization.GetLocalizedString("$2103 Generating Report  ...");
		}

		~ReportPreview()
		{
			try
			{				
			}
			catch {}
		}

        /// <summary>
        /// Setting this makes the browser load the given markup directly instead of navigating to a
        /// file.
        /// </summary>
        public String DocumentText
        {
            get { return htmlPreview.DocumentText; }
            set { htmlPreview.DocumentText = value; }
        }

        /// <summary>
        /// Reads from the browser's live DOM, so a document must already have been loaded before
        /// this is called.
        /// </summary>
        public String InnerHTML
        {
            get
            {
                return htmlPreview.Document.Body.InnerHtml;
            }
        }
        
		/// <summary>
		/// Produces a reference page of the names and types that these objects expose, for writing
		/// templates. The page is built in memory and handed to the browser without writing to
		/// disk.
		/// </summary>
		public void AvailableFields()
		{
            HTMLBuilder HTML = new HTMLBuilder();
            HTML.HTML();
            HTML.Body();
            // Links the stylesheet beside the executable through a file URL; backslashes in the
            // startup path become forward slashes so the URL is well formed.
            HTML.Head("Field Summary", "file:///" + System.Windows.Forms.Application.StartupPath.Replace(@"\", "/") + "/styles.css");
            HTML.H1("Field Summary");

			/// Create some temporary objects to ensure all fields are
			/// retrieved properly.
			PAProbe Probe = new PAProbe();
            SubjectPiece SubjectPiece = new SubjectPiece();
			PAWedge Wedge = new PAWedge(Probe);
			PATransducer Transducer = new PATransducer(Probe);
			PABeamsetLinear BeamsetLinear = new PABeamsetLinear(SubjectPiece, Probe);
			PABeamsetSectorial BeamsetSectorial = new PABeamsetSectorial(SubjectPiece, Probe);
            PABeamsetSingle BeamsetSingle = new PABeamsetSingle(SubjectPiece, Probe);
            PABeamsetReference BeamsetReference = new PABeamsetReference(SubjectPiece, Probe);

            // Each object gets its own heading and list, in the order of these calls.
            AddObjectFields(HTML, SubjectPiece);
			AddObjectFields(HTML, Probe);
			AddObjectFields(HTML, Wedge);
			AddObjectFields(HTML, Transducer);
			AddObjectFields(HTML, BeamsetLinear);
			AddObjectFields(HTML, BeamsetSectorial);
			AddObjectFields(HTML, BeamsetSingle);
            AddObjectFields(HTML, BeamsetReference);

            HTML.Body_();
            HTML.HTML_();

            // Replaces whatever the browser was showing, including a previously built report.
            htmlPreview.DocumentText = HTML.ToString();
        }

        /// <summary>
        /// Writes the runtime type's name as a heading, then one list item per property and per
        /// field with the full name of its type, such as "System.Double".
        /// </summary>
        private void AddObjectFields(HTMLBuilder HTML, object SourceObject)
        {
            Type T = SourceObject.GetType();

            HTML.H2(T.Name);
            HTML.ListUnOrdered();

            // Without binding flags, GetProperties and GetFields return only public members, so
            // non-public state never appears in the list.
            foreach (System.Reflection.PropertyInfo P in T.GetProperties())
            {
                HTML.ListItem(P.Name + "  (" + P.PropertyType + ")");
            }

            foreach (System.Reflection.FieldInfo F in T.GetFields())
            {
                HTML.ListItem(F.Name + "  (" + F.FieldType + ")");
            }

            HTML.ListUnOrdered_();
        }

		/// <summary>
		/// Path.GetTempFileName creates a unique empty file in the temp folder and returns its
		/// path; appending ".png" gives a distinct name on each call, so images written during one
		/// report never overwrite each other.
		/// </summary>
		private string GetNextImageName()
		{
			return string.Format("{0}.png", Path.GetTempFileName());
		}

		/// <summary>
		/// Makes the template folder's images available beside report.htm, which is saved in the
		/// same temp folder, so relative image references in templates resolve to these copies.
		/// </summary>
		private void CopySupportFiles()
		{
			/// The report service copies the company logo the same way
			/// we copy support files. This means that the company logo
			/// is moved to the temp path upon report generation.
			ReportService.CopyCompanyLogo();

			// Only these four image extensions are copied; other files in the template folder stay
			// where they are.
			CopySupportFileType("*.jpg");
			CopySupportFileType("*.png");
			CopySupportFileType("*.bmp");
			CopySupportFileType("*.gif");
		}

		/// <summary>
		/// Copies each file in the template folder that matches the given pattern into the temp
		/// folder, keeping its file name.
		/// </summary>
		private void CopySupportFileType(string FileType)
		{
			/// Try to copy all of the support files into the temp
			/// directory, removing the read-only from any overwritten
			/// files.
			foreach(string sFileName in Directory.GetFiles(Controller.ReportTemplatePath(), FileType))
			{
				try
				{
					// TempPath is joined directly to the file name, so it is expected to end with
					// a separator, as the report file name in BuildReport also expects.
					string sDestinationFile = Controller.TempPath() + sytarexFileSpec.ExtractFullName(sFileName);

					// File.Copy with overwrite fails on a read-only destination, so the flag is
					// cleared first on any earlier copy.
					if (File.Exists(sDestinationFile))
					{
						FileInfo fi = new FileInfo(sDestinationFile);
						fi.IsReadOnly = false;
					}

					// A failure on one file is swallowed by the catch below and the loop goes on
					// with the next file.
					File.Copy(sFileName, sDestinationFile, true);
				}
				catch {}
			}
		}

		/// <summary>
		/// Assembles the report section by section and shows it; the work runs synchronously on the
		/// calling thread. Each section is looked up by name as a child element of the template
		/// root and skipped when absent, and the output order follows this method, not the
		/// template. Every preview repeats the same steps: clear SaveLayer, draw into it, zoom,
		/// then call a Replace... helper that exports the surface and substitutes the tag.
		/// </summary>
		public void BuildReport(XmlDocument Template)
		{
            Document.SubjectPiece.SideViewGeometryLayers.LayerStates.DebugStates();

			// Swaps the browser for the status panel; Refresh repaints at once so the panel shows
			// before the long build keeps the message loop busy.
			htmlPreview.Visible = false;
			panelStatus.Visible = true;
			this.Refresh();

			int iColorBlocks = 0;
			// The document's first child is taken as the root, and SelectSingleNode with a bare
			// name returns only the first child element of that name.
			XmlNode Node, TemplateRoot = Template.FirstChild;
			String sStyles = "";

			// Save off the current layer so we can restore it at the end of the routine
			esgLayer SaveLayer = renderPreview.Layers.CurrentLayer;

			/// This is the logic used to give the report access to all of the
			/// support files and images needed to build the report.
			CopySupportFiles();

			// Reused for each section's filled text before it is written to the builder.
			string HTML;

			HTMLBuilder hTML = new HTMLBuilder();
			// Fixed name, so each build overwrites the previous report in the temp folder.
			string sReportFileName = Controller.TempPath() + "report.htm";

			// The Styles text, if any, goes into the page head; an empty string is used otherwise.
			Node = TemplateRoot.SelectSingleNode("Styles");
			if (Node != null) sStyles = Node.InnerText;
			hTML.HTMLStart("", sStyles);

			// Filled twice, first from DrawingInfo and then from SubjectPiece, so header tags of
			// both objects are resolved.
			Node = TemplateRoot.SelectSingleNode("Header");
			if (Node != null)
			{
				HTML = ReportService.FillHTML(Node.InnerText, Document.DrawingInfo);
				HTML = ReportService.FillHTML(HTML, Document.SubjectPiece);
				hTML.WriteLine(HTML);
			}

            // Picks the piece section by piece mode: Custom uses PieceCustom, Axial uses
            // PieceIDOD, Circumferential uses PieceCircumferential, and any other mode uses Piece.
            if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Custom)
                Node = TemplateRoot.SelectSingleNode("PieceCustom");
            else if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Axial)
                Node = TemplateRoot.SelectSingleNode("PieceIDOD");
            else if (Document.SubjectPiece.PieceMode == PieceTypeEnum.Circumferential)
                Node = TemplateRoot.SelectSingleNode("PieceCircumferential");
            else
                Node = TemplateRoot.SelectSingleNode("Piece");

            if (Node != null)
			{
                // InnerText includes the text of child elements, so dropping the Slopes child
                // removes its text from the section. The removal changes the passed template
                // document itself.
                if (!Document.SubjectPiece.SlopesShow)
                {
                    XmlNode SlopesNode = Node.SelectSingleNode("Slopes");
                    if (SlopesNode != null)
                        Node.RemoveChild(SlopesNode);
                }

				HTML = ReportService.FillHTML(Node.InnerText, Document.SubjectPiece);
				// A preview tag in the piece section gets the simple side view of the piece, 400
				// by 300 unless the tag gives a size.
				if (HTMLContainsPreviewTag(HTML, REGEX_PREVIEW))
				{
					SaveLayer.Clear();
					Document.SubjectPiece.RenderSideViewSimple(SaveLayer);
					renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);
					ReplacePreviewTag(ref HTML, 400, 300, REGEX_PREVIEW);
				}
				hTML.WriteLine(HTML);
			}

			Node = TemplateRoot.SelectSingleNode("Weld");
			// Custom pieces get no weld section even when the template has one.
			if ((Node != null) && (Document.SubjectPiece.PieceMode != PieceTypeEnum.Custom)  )
			{
                // An advanced bevel, when present, supplies the weld fields instead of the plain
                // weld geometry.
                if (Document.SubjectPiece.HasAdvancedWeld)
                    HTML = ReportService.FillHTML(Node.InnerText, Document.SubjectPiece.AdvancedWeldBevel);				
                else 
                    HTML = ReportService.FillHTML(Node.InnerText, Document.SubjectPiece.WeldGeometry);

				if (HTMLContainsPreviewTag(HTML, REGEX_PREVIEW))
				{
					SaveLayer.Clear();
                    Document.SubjectPiece.RenderWeldProfile(SaveLayer, true, true, false, true);
					renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);
					ReplacePreviewTag(ref HTML, 400, 300, REGEX_PREVIEW);
				}
				hTML.WriteLine(HTML);
			}

            // The zones section appears only with an advanced bevel whose ShowZones is set; its
            // preview draws the weld geometry and then the zones, 500 by 400 by default.
            if (Document.SubjectPiece.HasAdvancedWeld)
            {
                esgAdvancedWeldBevel AWB = Document.SubjectPiece.AdvancedWeldBevel;

                Node = TemplateRoot.SelectSingleNode("Zones");
                if ((Node != null) && AWB.ShowZones)
                {
                    HTML = ReportService.FillHTML(Node.InnerText, AWB);
                    if (HTMLContainsPreviewTag(HTML, REGEX_PREVIEW))
                    {
                        SaveLayer.Clear();
                        SaveLayer.Add(Document.SubjectPiece.WeldGeometry);
                        AWB.AddWeldZonesToLayer(SaveLayer, true);
                        renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);
                        ReplacePreviewTag(ref HTML, 500, 400, REGEX_PREVIEW);
                    }
                    hTML.WriteLine(HTML);
                }

            }

			// Probes hidden from the drawing are left out of the report together with their wedge,
			// transducer and beamset sections.
			foreach (ProbeBase Probe in Document.Probes)
			{
                if (Probe.DisplayOnDrawing)
                {
                    // The probe kinds are tested in this order and only the first matching branch
                    // runs.
                    if (Probe is PAProbe)
                    {
                        PAProbe PA = (PAProbe)Probe;

                        Node = TemplateRoot.SelectSingleNode("PAProbe");
                        if (Node != null)
                        {
                            HTML = ReportService.FillHTML(Node.InnerText, PA);

                            // Without a wedge the preview tag is stripped instead of rendered.
                            if (PA.HasWedge)
                            {
                                if (HTMLContainsPreviewTag(HTML, REGEX_PREVIEW))
                                {
                                    SaveLayer.Clear();
                                    PA.RenderPreview(SaveLayer);
                                    // No ZoomFit is made here; the export is called with ZoomToFit
                                    // set. The negative default height reaches ExportToFile and
                                    // the img height attribute unchanged unless the tag supplies a
                                    // size.
                                    ReplacePreviewTag(ref HTML, PREVIEW_WIDTH, -400, REGEX_PREVIEW);
                                }
                            }
                            else
                            {
                                HTML = Regex.Replace(HTML, REGEX_PREVIEW, "");
                            }

                            hTML.WriteLine(HTML);
                        }

                        // The wedge section is written only when the probe has one; the transducer
                        // section follows in either case.
                        if (PA.HasWedge)
                        {
                            Node = TemplateRoot.SelectSingleNode("PAWedge");
                            if (Node != null)
                                hTML.WriteLine(ReportService.FillHTML(Node.InnerText, PA.Wedge));
                        }

                        Node = TemplateRoot.SelectSingleNode("PATransducer");
                        if (Node != null)
                            hTML.WriteLine(ReportService.FillHTML(Node.InnerText, PA.Transducer));

                        // Beamsets are written in the probe's order, skipping any that are hidden
                        // from the drawing.
                        foreach (PABeamset Beamset in PA.Beamsets)
                        {
                            if (!Beamset.DisplayOnDrawing)
                                continue;
                    
                            // Cleared so that a beamset kind with no template section writes an
                            // empty string instead of the previous section's text.
                            HTML = "";

                            // Zonal beamsets write their own section and then one section per
                            // visible beam; the other kinds write a single section each.
                            if (Beamset is PABeamsetZonal)
                            {
                                PABeamsetZonal PAZBS = Beamset as PABeamsetZonal;

                                Node = TemplateRoot.SelectSingleNode("BeamsetZonal");
                                if (Node != null)
                                {
                                    HTML = ReportService.FillHTML(Node.InnerText, PAZBS);
                                    hTML.WriteLine(HTML);

                                    foreach (PABeamZonal Beam in PAZBS.Beams)
                                    {
                                        if (!Beam.DisplayOnDrawing)
                                            continue;

                                        XmlNode BeamNode = TemplateRoot.SelectSingleNode("BeamZonal");
                                        // Beams not in pulse-echo mode use the BeamZonalPC
                                        // section; if that section is absent, nothing is written
                                        // for the beam.
                                        if (Beam.ReceiveMode != PAReceiveModes.PulseEcho)
                                            BeamNode = TemplateRoot.SelectSingleNode("BeamZonalPC");

                                        if (BeamNode != null)
                                        {
                                            HTML = BeamNode.InnerText;
                                            // The colour block and element-usage tags are replaced
                                            // in the raw template text, so FillHTML receives img
                                            // markup in their place.
                                            AddColorBlock(ref HTML, "[[BeamColorStart]]", Beam.BeamColorStart, ref iColorBlocks);
                                            ReplaceElementUsageTag(Beam, ref HTML);
                                            HTML = ReportService.FillHTML(HTML, Beam);

                                            // Beam preview order: piece outline, probe side view,
                                            // this beam, then the weld zones. The probe is drawn
                                            // in a separate layer first so that its extents can
                                            // later define the ZoomProbe region.
                                            if (HTMLContainsPreviewTag(HTML, REGEX_BEAMPREVIEW))
                                            {
                                                SaveLayer.Clear();
                                                Document.SubjectPiece.RenderSideViewSimple(SaveLayer);
                                                esgLayer TempLayer = new esgLayer("");
                                                PA.RenderSideView(TempLayer, true);
                                                TempLayer.CopyGraphicsToLayer(SaveLayer);
                                                TempLayer.RefreshExtents();
                                                Beam.RenderToLayer(SaveLayer);
                                                // The weld zones go into a separate layer so their
                                                // extents can serve as the weld region for
                                                // "ZoomWeld" and "ZoomProbe". A simple weld has no
                                                // zones; its own outline is the weld region then, as
                                                // for the other beamsets.
                                                esgLayer WeldLayer = new esgLayer("");
                                                if (Document.SubjectPiece.HasAdvancedWeld)
                                                    Document.SubjectPiece.AdvancedWeldBevel.AddWeldZonesToLayer(WeldLayer, false);
                                                WeldLayer.CopyGraphicsToLayer(SaveLayer);                                                
                                                WeldLayer.RefreshExtents();
                                                renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);
                                                // Default size 300 by 200. With an advanced bevel
                                                // the zones' extents are the weld region; otherwise
                                                // a region built from the weld geometry is used.
                                                ReplaceBeamPreviewTag(ref HTML, 300, 200,
                                                    TempLayer.Extents,
                                                    Document.SubjectPiece.HasAdvancedWeld ? WeldLayer.Extents : new esgRegion(Document.SubjectPiece.WeldGeometry),
                                                    REGEX_BEAMPREVIEW);
                                            }

                                            hTML.WriteLine(HTML);                                       
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Each known kind has its own section name and colour property; an
                                // unknown kind, or a missing section, leaves HTML empty.
                                if (Beamset is PABeamsetLinear)
                                {
                                    Node = TemplateRoot.SelectSingleNode("BeamsetLinear");
                                    if (Node != null)
                                    {
                                        HTML = Node.InnerText;
                                        AddColorBlock(ref HTML, "[[BeamColorStart]]",
                                            (Beamset as PABeamsetLinear).BeamColorStart,
                                            ref iColorBlocks);
                                        ReplaceElementUsageTag(Beamset, ref HTML);
                                        HTML = ReportService.FillHTML(HTML, Beamset as PABeamsetLinear);
                                    }
                                }
                                else if (Beamset is PABeamsetSectorial)
                                {
                                    Node = TemplateRoot.SelectSingleNode("BeamsetSectorial");
                                    if (Node != null)
                                    {
                                        HTML = Node.InnerText;
                                        AddColorBlock(ref HTML, "[[BeamColorStart]]",
                                            (Beamset as PABeamsetSectorial).BeamColorStart,
                                            ref iColorBlocks);
                                        ReplaceElementUsageTag(Beamset, ref HTML);
                                        HTML = ReportService.FillHTML(HTML, Beamset as PABeamsetSectorial);
                                    }
                                }
                                else if (Beamset is PABeamsetSingle)
                                {
                                    Node = TemplateRoot.SelectSingleNode("BeamsetSingle");
                                    if (Node != null)
                                    {
                                        HTML = Node.InnerText;
                                        AddColorBlock(ref HTML, "[[BeamColorStart]]",
                                            (Beamset as PABeamsetSingle).BeamColorStart,
                                            ref iColorBlocks);
                                        ReplaceElementUsageTag(Beamset, ref HTML);
                                        HTML = ReportService.FillHTML(HTML, Beamset as PABeamsetSingle);
                                    }
                                }
                                else if (Beamset is PABeamsetReference)
                                {
                                    Node = TemplateRoot.SelectSingleNode("BeamsetReference");
                                    if (Node != null)
                                    {
                                        HTML = Node.InnerText;
                                        AddColorBlock(ref HTML, "[[BeamColorStart]]",
                                            (Beamset as PABeamsetReference).BeamColorStart,
                                            ref iColorBlocks);
                                        ReplaceElementUsageTag(Beamset, ref HTML);
                                        HTML = ReportService.FillHTML(HTML, Beamset as PABeamsetReference);
                                    }
                                }
                                else if (Beamset is PABeamsetSpread)
                                {
                                    Node = TemplateRoot.SelectSingleNode("BeamsetSpread");
                                    if (Node != null)
                                    {
                                        HTML = Node.InnerText;
                                        AddColorBlock(ref HTML, "[[BeamColorStart]]",
                                            (Beamset as PABeamsetSpread).BeamColorStart,
                                            ref iColorBlocks);
                                        ReplaceElementUsageTag(Beamset, ref HTML);
                                        HTML = ReportService.FillHTML(HTML, Beamset as PABeamsetSpread);
                                    }
                                }

                                // Same preview as for zonal beams, except the whole beamset is
                                // drawn and the weld region always comes from the plain weld
                                // geometry.
                                if (HTMLContainsPreviewTag(HTML, REGEX_BEAMPREVIEW))
                                {
                                    SaveLayer.Clear();
                                    Document.SubjectPiece.RenderSideViewSimple(SaveLayer);
                                    esgLayer TempLayer = new esgLayer("");
                                    PA.RenderSideView(TempLayer, true);
                                    TempLayer.CopyGraphicsToLayer(SaveLayer);
                                    TempLayer.RefreshExtents();
                                    Beamset.RenderToLayer(SaveLayer);
                                    esgRegion WeldRegion = new esgRegion(Document.SubjectPiece.WeldGeometry);
                                    renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);
                                    ReplaceBeamPreviewTag(ref HTML, 300, 200,
                                        TempLayer.Extents,
                                        WeldRegion,
                                        REGEX_BEAMPREVIEW);
                                }

                                // Written even when HTML is empty.
                                hTML.WriteLine(HTML);                                
                            }
                        }
                    }
                    else if (Probe is TOFDProbe)
                    {
                        // A TOFD probe's preview is rendered without a wedge check, and its beam
                        // preview shows all of its beamsets at once.
                        TOFDProbe TO = (TOFDProbe)Probe;

                        Node = TemplateRoot.SelectSingleNode("TOFDProbe");
                        if (Node != null)
                        {
                            HTML = ReportService.FillHTML(Node.InnerText, TO);

                            if (HTMLContainsPreviewTag(HTML, REGEX_PREVIEW))
                            {
                                SaveLayer.Clear();
                                TO.RenderPreview(SaveLayer);
                                ReplacePreviewTag(ref HTML, PREVIEW_WIDTH, -400, REGEX_PREVIEW);
                            }

                            if (HTMLContainsPreviewTag(HTML, REGEX_BEAMPREVIEW))
                            {
                                SaveLayer.Clear();
                                Document.SubjectPiece.RenderSideViewSimple(SaveLayer);
                                esgLayer TempLayer = new esgLayer("");
                                TO.RenderSideView(TempLayer, true);
                                TempLayer.CopyGraphicsToLayer(SaveLayer);
                                TempLayer.RefreshExtents();
                                TO.AddBeamsetsToDrawing(SaveLayer);
                                esgRegion WeldRegion = new esgRegion(Document.SubjectPiece.WeldGeometry);
                                renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);
                                ReplaceBeamPreviewTag(ref HTML, 300, 200,
                                    TempLayer.Extents,
                                    WeldRegion,
                                    REGEX_BEAMPREVIEW);
                            }

                            hTML.WriteLine(HTML);
                        }

                        // TOFD probes reuse the UT wedge and transducer sections, and the wedge
                        // section is written without checking HasWedge.
                        Node = TemplateRoot.SelectSingleNode("UTWedge");
                        if (Node != null)
                            hTML.WriteLine(ReportService.FillHTML(Node.InnerText, TO.Wedge));

                        Node = TemplateRoot.SelectSingleNode("UTTransducer");
                        if (Node != null)
                            hTML.WriteLine(ReportService.FillHTML(Node.InnerText, TO.Transducer));
                    }
                    else if (Probe is UTProbe)
                    {
                        // Same flow as the PA branch for the probe section, with a beam preview
                        // added and UT sections for the wedge and transducer.
                        UTProbe UT = (UTProbe)Probe;

                        Node = TemplateRoot.SelectSingleNode("UTProbe");
                        if (Node != null)
                        {
                            HTML = ReportService.FillHTML(Node.InnerText, UT);

                            if (UT.HasWedge)
                            {
                                if (HTMLContainsPreviewTag(HTML, REGEX_PREVIEW))
                                {
                                    SaveLayer.Clear();
                                    UT.RenderPreview(SaveLayer);
                                    ReplacePreviewTag(ref HTML, PREVIEW_WIDTH, -400, REGEX_PREVIEW);
                                }
                            }
                            else
                            {
                                HTML = Regex.Replace(HTML, REGEX_PREVIEW, "");
                            }

                            if (HTMLContainsPreviewTag(HTML, REGEX_BEAMPREVIEW))
                            {
                                SaveLayer.Clear();
                                Document.SubjectPiece.RenderSideViewSimple(SaveLayer);
                                esgLayer TempLayer = new esgLayer("");
                                UT.RenderSideView(TempLayer, true);
                                TempLayer.CopyGraphicsToLayer(SaveLayer);
                                TempLayer.RefreshExtents();
                                UT.AddBeamsetsToDrawing(SaveLayer);
                                esgRegion WeldRegion = new esgRegion(Document.SubjectPiece.WeldGeometry);
                                renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);
                                ReplaceBeamPreviewTag(ref HTML, 300, 200,
                                    TempLayer.Extents,
                                    WeldRegion,
                                    REGEX_BEAMPREVIEW);
                            }

                            hTML.WriteLine(HTML);
                        }

                        if (UT.HasWedge)
                        {
                            Node = TemplateRoot.SelectSingleNode("UTWedge");
                            if (Node != null)
                                hTML.WriteLine(ReportService.FillHTML(Node.InnerText, UT.Wedge));
                        }

                        Node = TemplateRoot.SelectSingleNode("UTTransducer");
                        if (Node != null)
                            hTML.WriteLine(ReportService.FillHTML(Node.InnerText, UT.Transducer));
                    }
                }
			}
			
			// The summary section is filled against the whole defect collection, ahead of the
			// per-defect sections.
			Node = TemplateRoot.SelectSingleNode("Indications");
			if (Node != null)
			{
				HTML = ReportService.FillHTML(Node.InnerText, Document.Defects);
				hTML.WriteLine(HTML);
			}

            // One Indication section per defect, in collection order; the same template node is
            // filled again for each.
            foreach (Defects.Defect Defect in Document.Defects)
			{
				Node = TemplateRoot.SelectSingleNode("Indication");
				if (Node != null)
				{
					HTML = ReportService.FillHTML(Node.InnerText, Defect);

                    // Side and top previews are independent; both may appear in one section, each
                    // cleared and drawn in turn on the shared layer.
                    if (HTMLContainsPreviewTag(HTML, REGEX_INDICATIONPREVIEWSIDE))
                    {
                        SaveLayer.Clear();
                        Document.SubjectPiece.RenderSideViewSimple(SaveLayer);
                        Defect.RenderSideView(SaveLayer, false, false, false, false);
                        renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);
                        ReplaceIndicationPreviewTag(ref HTML, 300, 200, REGEX_INDICATIONPREVIEWSIDE);
                    }

                    if (HTMLContainsPreviewTag(HTML, REGEX_INDICATIONPREVIEWTOP))
                    {
                        SaveLayer.Clear();
                        Document.SubjectPiece.RenderTopView(SaveLayer);
                        Defect.RenderTopView(SaveLayer, false, false, false);
                        renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);
                        ReplaceIndicationPreviewTag(ref HTML, 300, 200, REGEX_INDICATIONPREVIEWTOP);
                    }
                    
                    hTML.WriteLine(HTML);
				}
			}

            // Filled from DrawingInfo and SubjectPiece, like the header.
            Node = TemplateRoot.SelectSingleNode("Footer");
			if (Node != null)
			{
				HTML = ReportService.FillHTML(Node.InnerText, Document.DrawingInfo);
				HTML = ReportService.FillHTML(HTML, Document.SubjectPiece);
				hTML.WriteLine(HTML);
			}
			
			// Whole-drawing tags are processed on the joined text, so they may sit in any section.
			// This has to come after all section previews, because the drawing builders replace
			// the surface's layer collection that SaveLayer was taken from.
			HTML = hTML.Text;
			ProcessDrawingTags(ref HTML);
			hTML.Text = HTML;
            // Replaced in every section at once.
            hTML.Replace("[[WorkspaceFileName]]", Controller.View.mstrFileName);

			hTML.HTMLEnd();
			// The page is written to disk and the browser navigates to that file, so the images
			// referenced by their temp-file paths load from disk.
			hTML.Save(sReportFileName);

			htmlPreview.Navigate(sReportFileName);

			panelStatus.Visible = false;
			htmlPreview.Visible = true;

            Document.SubjectPiece.SideViewGeometryLayers.LayerStates.DebugStates();            
            // Viewport rendering above loads per-viewport layer states. This puts the stored
            // side- and top-view states back on the document's layers before the main view is
            // redrawn.
            Document.SubjectPiece.SideViewGeometryLayers.LayerStates.LoadLayerStates(Document.SubjectPiece.SideViewGeometryLayers);
            Document.SubjectPiece.TopViewGeometryLayers.LayerStates.LoadLayerStates(Document.SubjectPiece.TopViewGeometryLayers);
            // Asks for a redraw of the main view with the restored layer states.
            Controller.RequestRender();
		}

        #region Template Processing Routines


        /// <summary>
        /// True when the pattern occurs at least once in the text.
        /// </summary>
        private bool HTMLContainsPreviewTag(String HTML, string pattern = REGEX_PREVIEW)
        {
            return Regex.Matches(HTML, pattern).Count > 0;
        }

        /// <summary>
        /// Replaces every occurrence of the pattern with one export of the current surface. Only
        /// the first occurrence's options are read; a token containing a comma sets width and
        /// height, and other tokens are ignored.
        /// </summary>
        private void ReplacePreviewTag(ref String HTML,
            int DefaultWidth, int DefaultMaxHeight, string pattern = REGEX_PREVIEW)
        {
            bool ZoomToFit = true;

            Match m = Regex.Match(HTML, pattern);
            String sTag = m.ToString();
            
            try
            {
                if (sTag.Contains(":"))
                {
                    // For "[[Preview:300,200]]" the text after the colon, without the closing
                    // brackets, is "300,200", which splits into width 300 and height 200.
                    String sSub = sTag.Substring(sTag.IndexOf(":")+1).Replace("]]", "");                

                    foreach (string s in sSub.Split(new char[] { ';' }))
                    {
                        if (s.Contains(","))
                        {
                            String[] sSizes = s.Split(new char[] { ',' });
                            // A parse failure is swallowed by the catch and ends option parsing,
                            // keeping what was already set: "300,x" sets width 300, then height
                            // keeps its default.
                            DefaultWidth = Int32.Parse(sSizes[0]);
                            DefaultMaxHeight = Int32.Parse(sSizes[1]);
                        }
                    }
                }
            }
            catch { }

            // Regenerate the HTML string with the proper image region 
            // replacing the original region.

            String sRet = GeneratePreviewImgHtml(DefaultWidth, DefaultMaxHeight, ZoomToFit);
            // Every occurrence receives the same image markup, sized by the first occurrence's
            // options.
            HTML = Regex.Replace(HTML, pattern, sRet);
        }

        /// <summary>
        /// Like ReplacePreviewTag, but also understands ZoomProbe and ZoomWeld tokens, which set
        /// the surface zoom to a region instead of letting the export fit. Tokens are separated by
        /// semicolons and compared exactly, so "[[BeamPreview:400,250;ZoomWeld]]" yields a 400 by
        /// 250 image zoomed on the weld.
        /// </summary>
        private void ReplaceBeamPreviewTag(ref String HTML,
            int DefaultWidth, int DefaultMaxHeight, esgRegion probeRegion, esgRegion weldRegion, string pattern = REGEX_PREVIEW)
        {
            bool ZoomToFit = true;
            
            Match m = Regex.Match(HTML, pattern);
            String sTag = m.ToString();

            try
            {
                if (sTag.Contains(":"))
                {
                    String sSub = sTag.Substring(sTag.IndexOf(":") + 1).Replace("]]", "");

                    foreach (string s in sSub.Split(new char[] { ';' }))
                    {
                        if (s.Contains(","))
                        {
                            String[] sSizes = s.Split(new char[] { ',' });
                            DefaultWidth = Int32.Parse(sSizes[0]);
                            DefaultMaxHeight = Int32.Parse(sSizes[1]);
                        }
                        else if (s == "ZoomProbe")
                        {
                            // The fit region is the union of the probe and weld extents, padded by
                            // 1 before zooming.
                            esgRegion fitRegion = new esgRegion();
                            fitRegion.UpdateExtents(probeRegion);
                            fitRegion.UpdateExtents(weldRegion);
                            fitRegion.Pad(1);
                            renderPreview.Zoom(fitRegion, true, 1.0f);
                            // Keeps the export from refitting and undoing this zoom. When both
                            // zoom tokens appear, each zooms in turn and the later one decides the
                            // view.
                            ZoomToFit = false;
                        }
                        else if (s == "ZoomWeld")
                        {
                            // Weld region alone, padded by 1.
                            esgRegion fitRegion = new esgRegion();
                            fitRegion.UpdateExtents(weldRegion);
                            fitRegion.Pad(1);
                            renderPreview.Zoom(fitRegion, true, 1.0f);
                            ZoomToFit = false;
                        }
                    }
                }    
            }
            catch { }

            // Without a zoom token, the export fits the drawing that the caller already
            // zoom-fitted.
            String sRet = GeneratePreviewImgHtml(DefaultWidth, DefaultMaxHeight, ZoomToFit);           
            HTML = Regex.Replace(HTML, pattern, sRet);
        }

        /// <summary>
        /// Same parsing as ReplacePreviewTag, used for indication previews, which BuildReport sizes
        /// 300 by 200 by default.
        /// </summary>
        private void ReplaceIndicationPreviewTag(ref String HTML,
            int DefaultWidth, int DefaultMaxHeight, string pattern = REGEX_PREVIEW)
        {
            bool ZoomToFit = true;

            Match m = Regex.Match(HTML, pattern);
            String sTag = m.ToString();

            try
            {
                if (sTag.Contains(":"))
                {
                    String sSub = sTag.Substring(sTag.IndexOf(":") + 1).Replace("]]", "");

                    foreach (string s in sSub.Split(new char[] { ';' }))
                    {
                        if (s.Contains(","))
                        {
                            String[] sSizes = s.Split(new char[] { ',' });
                            DefaultWidth = Int32.Parse(sSizes[0]);
                            DefaultMaxHeight = Int32.Parse(sSizes[1]);
                        }
                    }
                }
            }
            catch { }

            // Regenerate the HTML string with the proper image region 
            // replacing the original region.

            String sRet = GeneratePreviewImgHtml(DefaultWidth, DefaultMaxHeight, ZoomToFit);
            HTML = Regex.Replace(HTML, pattern, sRet);
        }

        /// <summary>
        /// Renders the beamset's element-usage picture directly, at 1x and 4x, and swaps every
        /// ElementUsageImage tag for the pair. Called for every beam or beamset section that
        /// BuildReport writes, whether or not the section contains the tag; without the tag the
        /// images are still written to disk. Default size 400 by 60.
        /// </summary>
        private void ReplaceElementUsageTag(PABeamset beamset, ref String HTML,
            int DefaultWidth = 400, int DefaultMaxHeight = 60)
        {
            // As in the other helpers, only the first match's options are parsed, and only a comma
            // token is recognized.
            Match m = Regex.Match(HTML, REGEX_ELEMENTUSAGE);
            String sTag = m.ToString();

            try
            {
                if (sTag.Contains(":"))
                {
                    String sSub = sTag.Substring(sTag.IndexOf(":") + 1).Replace("]]", "");

                    foreach (string s in sSub.Split(new char[] { ';' }))
                    {
                        if (s.Contains(","))
                        {
                            String[] sSizes = s.Split(new char[] { ',' });
                            DefaultWidth = Int32.Parse(sSizes[0]);
                            DefaultMaxHeight = Int32.Parse(sSizes[1]);
                        }
                    }
                }
            }
            catch { }

            // Regenerate the HTML string with the proper image region 
            // replacing the original region.

            DefaultWidth = Math.Max(DefaultWidth, ZennoRia.Controls.ElementUsageRenderer.GetMinWidth(beamset.TxElementUsage.Length));
            DefaultMaxHeight = Math.Max(DefaultMaxHeight, ZennoRia.Controls.ElementUsageRenderer.GetMinHeight());

            // create both regular and high resolution (4x) versions of the images
            string fileName = GetNextImageName();
            // By here width and height are at least the renderer's minimums, the width minimum
            // depending on the length of TxElementUsage; a tag asking for less is enlarged.
            Bitmap image = beamset.RenderElementUsage(DefaultWidth, DefaultMaxHeight, 1);
            image.Save(fileName);

            string fileName4x = GetNextImageName();
            // The 4x bitmap is shown with the same width and height attributes as the 1x one,
            // giving four times the pixel density where it is used.
            Bitmap image4x = beamset.RenderElementUsage(DefaultWidth, DefaultMaxHeight, 4);
            image4x.Save(fileName4x);

            // Screen shows only the noprint image and print shows only the noscreen image, so the
            // browser displays the 1x copy and prints the 4x copy.
            string style = "<style type='text/css'>@media print { img.noprint { display: none; } } @media screen { img.noscreen { display: none; } }</style>";
            string sRet = String.Format("<img class='noprint' src='{0}' width='{2}' height='{3}' /><img class='noscreen' src='{1}' width='{2}' height='{3}' />{4}",
                fileName, fileName4x, DefaultWidth, DefaultMaxHeight, style);
            HTML = Regex.Replace(HTML, REGEX_ELEMENTUSAGE, sRet);
        }

        /// <summary>
        /// Exports the surface twice, at the requested size and at four times it, and returns two
        /// img tags plus the style block that chooses between them. For 300 by 200 the files are
        /// 300 by 200 and 1200 by 800 pixels, both shown as 300 by 200.
        /// </summary>
        private String GeneratePreviewImgHtml(int DefaultWidth, int DefaultMaxHeight, bool ZoomToFit)
        {
            String sTemp = GetNextImageName();
            String sTemp4 = GetNextImageName();

            // Viewport display is switched off before export and is not switched back on here.
            renderPreview.ShowViewports = false;

            // Save the regular and high resolution versions of the images
            renderPreview.ExportToFile(sTemp, DefaultWidth, DefaultMaxHeight, ZoomToFit);
            renderPreview.ExportToFile(sTemp4, DefaultWidth * 4, DefaultMaxHeight * 4, ZoomToFit);

            // The style block follows every image pair; repeated copies have the same effect as
            // one.
            String Style = "<style type='text/css'>@media print { img.noprint { display: none; } } @media screen { img.noscreen { display: none; } }</style>";

            return String.Format("<img class='noprint' src='{0}' width='{2}' height='{3}' /><img class='noscreen' src='{1}' width='{2}' height='{3}' />{4}", sTemp, sTemp4, DefaultWidth, DefaultMaxHeight, Style);
        }

        /// <summary>
        /// Replaces each occurrence of Tag with a small rounded swatch of the given colour saved as
        /// its own file. BlockCount is only incremented; nothing here reads it.
        /// </summary>
        private void AddColorBlock(ref String HTML, String Tag, Color Color, ref int BlockCount)
        {
            if (HTML.Contains(Tag))
            {
                BlockCount++;

                String sBlockName = GetNextImageName();
                // 30 by 16 pixels. The rectangle spans one pixel less than the size so its right
                // and bottom edges stay inside the bitmap, with a corner radius of 4.
                Bitmap _Bitmap = new Bitmap(30, 16);

                Graphics g = Graphics.FromImage(_Bitmap);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                System.Drawing.Extended.ExtendedGraphics eMap = new System.Drawing.Extended.ExtendedGraphics(g);

                eMap.FillRoundRectangle(new System.Drawing.SolidBrush(Color),
                    0, 0, _Bitmap.Size.Width - 1, _Bitmap.Size.Height - 1, 4);

                _Bitmap.Save(sBlockName);
                g.Dispose();

                // string.Replace substitutes every occurrence, so duplicate tags share one file.
                HTML = HTML.Replace(Tag, "<img src=\"" + sBlockName + "\" >");
            }
        }

        #endregion Template Processing Routines

        /// <summary>
        /// These four dialogs act on whatever the browser currently shows, normally the last built
        /// report.
        /// </summary>
        public void ShowPageSetupDialog()
		{
			htmlPreview.ShowPageSetupDialog();
		}

		public void ShowPrintPreviewDialog()
		{
			htmlPreview.ShowPrintPreviewDialog();
		}

		public void ShowSaveAsDialog()
		{
			htmlPreview.ShowSaveAsDialog();
		}

		public void ShowPrintDialog()
		{
			htmlPreview.ShowPrintDialog();
		}
		
		/// <summary>
		/// Selects the whole page, copies it, and clears the selection so the view is left as it
		/// was.
		/// </summary>
		public void CopyReportToClipboard()
		{
            htmlPreview.Document.ExecCommand("SelectAll", false, null);
			htmlPreview.Document.ExecCommand("Copy", false, null);
            htmlPreview.Document.ExecCommand("Unselect", false, null);
		}

		private void ReportPreview_Load(object sender, System.EventArgs e)
		{
			try
			{				
			}
			catch {}
        }		

        /// <summary>
        /// Runs the five whole-drawing builders in this order with grid and axis hidden. Each
        /// builder returns at once when its tag is absent and otherwise ends by giving the surface
        /// a new empty layer collection, so the next builder starts clean.
        /// </summary>
        private void ProcessDrawingTags(ref String HTML)
        {
            renderPreview.ShowGrid = false;
            renderPreview.ShowGridAxis = false;
            BuildDrawingImageFull(ref HTML);
            BuildDrawingImageSide(ref HTML);
            BuildDrawingImageSideViews(ref HTML);
            BuildDrawingImageTop(ref HTML);
            BuildDrawingImageTopViews(ref HTML);
        }
        
        /// <summary>
        /// Stacks the top view under the side view in one image. The top view is rendered first and
        /// its current layer cloned, with the system layer, into drawingLayer; the side view is
        /// then rendered and fitted with Top alignment, and drawingLayer is moved so that its top
        /// edge sits on the bottom of the surface's extents after that fit.
        /// </summary>
        private void BuildDrawingImageFull(ref String HTML)
		{
            if (Regex.Matches(HTML, REGEX_FULL).Count == 0)
                return;

            // Cleared before every render in these builders.
            Controller.ReflectiveGeometries = null;

            // Prepare render back surface            
            esgLayer drawingLayer = new esgLayer("");

            Controller.RenderTopView(renderPreview);
            renderPreview.Layers.Visible = true;

            drawingLayer.Append(new esgLayers(renderPreview.Layers.CurrentLayer).Clone());
            drawingLayer.Append(renderPreview.Layers.SystemLayer);
            drawingLayer.Visible = true;

            Controller.RenderSideView(renderPreview);
            renderPreview.Layers.Visible = true;

            renderPreview.ZoomFit(FitAlignment.Top, 0, true, true);
            drawingLayer.RefreshExtents();
            esgRegion extents1 = renderPreview.Extents;
            // The shift is the surface bottom minus the drawing's top: with a top of 50 and a
            // bottom of -20 it is -70, so the moved top edge lands on -20.
            double MoveY = -(drawingLayer.Extents.Top - extents1.Bottom);
            drawingLayer.Move(0, MoveY, null);

            drawingLayer.RefreshExtents();
            // Appended to the system layer so it is part of the surface's layers for the fit and
            // export below.
            renderPreview.Layers.SystemLayer.Append(drawingLayer);

            renderPreview.ZoomFit(FitAlignment.AutoFit, 0, true, true);

			// 800 by 600 by default; ReplaceDrawingTag reads a width, or a width and height, from
			// the tag.
			ReplaceDrawingTag(REGEX_FULL, ref HTML, 800, PREVIEW_WIDTH, String.Empty);
                        
            // Discards everything drawn for this image before the next builder runs.
            renderPreview.Layers = new esgLayers();
            
		}

        /// <summary>
        /// Side view only, fitted by the export.
        /// </summary>
        private void BuildDrawingImageSide(ref String HTML)
        {
            if (Regex.Matches(HTML, REGEX_SIDE).Count == 0)
                return;
            
            Controller.ReflectiveGeometries = null;
            Controller.RenderSideView(renderPreview);
            renderPreview.Layers.Visible = true;
            ReplaceDrawingTag(REGEX_SIDE, ref HTML, 800, PREVIEW_WIDTH, String.Empty);
            renderPreview.Layers = new esgLayers();
        }

        /// <summary>
        /// Top view only, fitted by the export.
        /// </summary>
        private void BuildDrawingImageTop(ref String HTML)
        {
            if (Regex.Matches(HTML, REGEX_TOP).Count == 0)
                return;

            Controller.ReflectiveGeometries = null;
            Controller.RenderTopView(renderPreview);
            renderPreview.Layers.Visible = true;
            ReplaceDrawingTag(REGEX_TOP, ref HTML, 800, PREVIEW_WIDTH, String.Empty);
            renderPreview.Layers = new esgLayers();
        }

        /// <summary>
        /// Emits one captioned image per printable top-view viewport, all at the place of the tag.
        /// Each viewport that is not last replaces the tag with its image, caption and a fresh
        /// plain tag, which the next printable viewport replaces in turn.
        /// </summary>
        private void BuildDrawingImageTopViews(ref String HTML)
        {
            if (Regex.Matches(HTML, REGEX_TOPVIEWS).Count == 0)
                return;

            // With no viewports the tag is dropped at once and the loop below does nothing.
            if (Document.SubjectPiece.TopViewGeometryLayers.ViewportLayer.Count < 1)
                RemoveDrawingTag(REGEX_TOPVIEWS, ref HTML);
            
            foreach (esgViewPort vp in Document.SubjectPiece.TopViewGeometryLayers.ViewportLayer)
           {
                if (vp.PrintView)
                {
                    Controller.ReflectiveGeometries = null;
                    Controller.RenderTopView(renderPreview);
                    // Applies the viewport's stored layer states to the freshly rendered layers,
                    // so each image shows the layers that viewport holds.
                    vp.LoadLayerStates(renderPreview.Layers);

                    // Matches the surface's aspect ratio to the viewport's by changing the width
                    // at a fixed height before zooming to it; passing ZoomToFit false below keeps
                    // that zoom for the export.
                    renderPreview.Width = (int)(renderPreview.Height * (vp.Width / vp.Height));
                    renderPreview.Zoom(vp);

                    string sHTML = String.Format("<TABLE style='WIDTH: 800px' border=0><TBODY><TR><TD><DIV style='MARGIN: 0cm' align=center><FONT color=#000000 size=2>{0}</FONT></DIV></TD></TR></TBODY></TABLE>", vp.Text);

                    // The plain re-added tag carries no options, so a size in the original tag
                    // applies only to the first printed viewport; later ones use 800 by 600.
                    if (vp == Document.SubjectPiece.TopViewGeometryLayers.ViewportLayer[Document.SubjectPiece.TopViewGeometryLayers.ViewportLayer.Count - 1])
                        ReplaceDrawingTag(REGEX_TOPVIEWS, ref HTML, 800, PREVIEW_WIDTH, sHTML, false);
                    else
                        ReplaceDrawingTag(REGEX_TOPVIEWS, ref HTML, 800, PREVIEW_WIDTH, sHTML + TAG_VIEWTOP, false);                        
                }
            }
            // Removes the tag put back when the last viewport is not printed.
            RemoveDrawingTag(REGEX_TOPVIEWS, ref HTML);

            renderPreview.Layers = new esgLayers();
        }

        /// <summary>
        /// Same chaining as BuildDrawingImageTopViews, for side-view viewports.
        /// </summary>
        private void BuildDrawingImageSideViews(ref String HTML)
        {
            if (Regex.Matches(HTML, REGEX_SIDEVIEWS).Count == 0)
                return;

            if (Document.SubjectPiece.SideViewGeometryLayers.ViewportLayer.Count < 1)
                RemoveDrawingTag(REGEX_SIDEVIEWS, ref HTML);

            foreach (esgViewPort vp in Document.SubjectPiece.SideViewGeometryLayers.ViewportLayer)
            {
                if (vp.PrintView)
                {
                    Controller.ReflectiveGeometries = null;
                    Controller.RenderSideView(renderPreview);

                    vp.LoadLayerStates(renderPreview.Layers);

                    renderPreview.Width = (int)(renderPreview.Height * (vp.Width / vp.Height));
                    renderPreview.Zoom(vp);

                    string sHTML = String.Format("<TABLE style='WIDTH: 800px' border=0><TBODY><TR><TD><DIV style='MARGIN: 0cm' align=center><FONT color=#000000 size=2>{0}</FONT></DIV></TD></TR></TBODY></TABLE>", vp.Text);

                    if (vp == Document.SubjectPiece.SideViewGeometryLayers.ViewportLayer[Document.SubjectPiece.SideViewGeometryLayers.ViewportLayer.Count - 1])
                        ReplaceDrawingTag(REGEX_SIDEVIEWS, ref HTML, 800, PREVIEW_WIDTH, sHTML, false);
                    else
                        ReplaceDrawingTag(REGEX_SIDEVIEWS, ref HTML, 800, PREVIEW_WIDTH, sHTML + TAG_VIEWSSIDE, false);
                }
            }
            // Removes the plain tag left behind when the last viewport is not printable.
            RemoveDrawingTag(REGEX_SIDEVIEWS, ref HTML);
            
            renderPreview.Layers = new esgLayers();
        }

        /// <summary>
        /// Parses the first match's options as a width, or a width and height:
        /// "[[DrawingSide:500]]" sets width 500 and keeps the height, "[[DrawingSide:500,400]]"
        /// sets both. A value that is not a number is swallowed by the catch and the earlier values
        /// stay. Every occurrence of the tag receives the image.
        /// </summary>
        private void ReplaceDrawingTag(string Tag, ref String HTML, int DefaultWidth, int DefaultMaxHeight,String ReAddTag, bool ZoomToFit=true)
        {
            Match m = Regex.Match(HTML, Tag);
            String sTag = m.ToString();

            try
            {
                if (sTag.Contains(":"))
                {
                    String sSub = sTag.Substring(sTag.IndexOf(":") + 1).Replace("]]", "");
                    if (sSub.Contains(","))
                    {
                        String[] sSizes = sSub.Split(new char[] { ',' });
                        DefaultWidth = Int32.Parse(sSizes[0]);
                        DefaultMaxHeight = Int32.Parse(sSizes[1]);
                    }
                    else
                        DefaultWidth = Int32.Parse(sSub);
                }
            }
            catch { }

            // Regenerate the HTML string with the proper image region 
            // replacing the original region.

            String sRet = GeneratePreviewImgHtml(DefaultWidth, DefaultMaxHeight, ZoomToFit);
            // ReAddTag goes after the image so that a later call for the same pattern finds a tag
            // again.
            if (ReAddTag.Length > 0)
                HTML = Regex.Replace(HTML, Tag, sRet + ReAddTag);
            else
                HTML = Regex.Replace(HTML, Tag, sRet);
        }

        /// <summary>
        /// Removes every occurrence of the tag, along with any options it carries.
        /// </summary>
        private void RemoveDrawingTag(string Tag, ref String HTML)
        {
            HTML = Regex.Replace(HTML, Tag, String.Empty);           
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container only on explicit disposal, then defers
			// to the base control.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportPreview));
            this.renderPreview = new MiraRa.RenderSurface();
            this.htmlPreview = new System.Windows.Forms.WebBrowser();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // renderPreview
            // 
            this.renderPreview.CurrentTool = MiraRa.esgTools.ZoomIn;
            this.renderPreview.BackColor = System.Drawing.Color.White;
            this.renderPreview.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.renderPreview.DrawBorder = true;
            this.renderPreview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.renderPreview.Location = new System.Drawing.Point(96, 144);
            this.renderPreview.Name = "renderPreview";
            this.renderPreview.ShowAlignmentMarker = false;
            this.renderPreview.ShowAnnotations = true;
            this.renderPreview.ShowImages = true;
            this.renderPreview.ShowCrossHair = false;
            this.renderPreview.ShowGrid = false;
            this.renderPreview.ShowGridAxis = false;
            this.renderPreview.ShowRulers = false;
            this.renderPreview.Size = new System.Drawing.Size(430, 231);
            this.renderPreview.TabIndex = 5;
            this.renderPreview.Visible = false;
            // 
            // htmlPreview
            // 
            this.htmlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlPreview.Location = new System.Drawing.Point(0, 0);
            this.htmlPreview.MinimumSize = new System.Drawing.Size(20, 20);
            this.htmlPreview.Name = "htmlPreview";
            this.htmlPreview.Size = new System.Drawing.Size(701, 423);
            this.htmlPreview.TabIndex = 4;
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = System.Drawing.Color.White;
            this.panelStatus.Controls.Add(this.label1);
            this.panelStatus.Controls.Add(this.pictureBox1);
            this.panelStatus.Location = new System.Drawing.Point(6, 6);
            this.panelStatus.Margin = new System.Windows.Forms.Padding(6);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(252, 44);
            this.panelStatus.TabIndex = 6;
            this.panelStatus.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(41, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Generating Report  ...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 6);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ReportPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelStatus);
            this.Controls.Add(this.renderPreview);
            this.Controls.Add(this.htmlPreview);
            this.Name = "ReportPreview";
            this.Size = new System.Drawing.Size(701, 423);
            this.Load += new System.EventHandler(this.ReportPreview_Load);
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
		
	}
}
