/*
 * Shows a print preview of a piece, its calibration block, their printable viewports and the
 * document's drawings, and prints them in landscape under a caption frame. On load, InitPreviews
 * fills the left panel with one option control per candidate page. UpdatePreviews then renders
 * thumbnails and collects the ticked pages into _printPages. For each print pass, BeginPrint
 * resets the page counter, and PrintPage renders each page from its option's Tag through
 * RenderDrawing or the drawing's own layers. PrintPage then draws the caption frame from the
 * template over it. Page navigation only moves the preview's StartPage, and the toolbar state
 * follows it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using SYTAREX.Services;
using SYTAREX.UI.Popups;
using SYTAREX.UI.Services;
using MiraRa;
using AppSetting = SYTAREX.Services.sytarexRegistry.AppSetting;

namespace ZennoRia
{
	public class PrintDrawings : Form
	{
		/// <summary>
		/// Pages are laid out at four times page resolution, and PrintPage sets Graphics.PageScale
		/// to 0.25 to bring them back to size. A 1000-unit printable width becomes a 4000-unit
		/// surface that prints 1000 units wide.
		/// </summary>
		private const int _SCALE = 4;
		/// <summary>
		/// Path of the caption frame template that is imported afresh for every printed page.
		/// </summary>
		private string _frameTemplate = null;

		/// <summary>
		/// Field values for the caption template, read from the document's drawing info. PrintPage
		/// adds _TotalPages, _CurrentPage and _DrawingName before each page is drawn.
		/// </summary>
		private Dictionary<string, string> _fields;

		private PrintPreviewControl Preview;
		private PrintDocument printDocument;
		/// <summary>
		/// Option controls whose PrintPage is set, in the order they print. UpdatePreviews rebuilds
		/// this list, and PrintPage indexes it by _currentPage.
		/// </summary>
		private List<Printing.PrintPageOptions> _printPages = new List<ZennoRia.Printing.PrintPageOptions>();

		/// <summary>
		/// Page count taken at BeginPrint and after each UpdatePreviews. PrintPage stops when
		/// _currentPage reaches it.
		/// </summary>
		private int _totalPages = 0;
		/// <summary>
		/// Zero-based index of the page PrintPage draws next; BeginPrint resets it for every
		/// preview or print pass.
		/// </summary>
		private int _currentPage = 0;

		private System.ComponentModel.IContainer components = null;

		public PrintDrawings()
		{
			InitializeComponent();

			_frameTemplate = CalBlock.ZonalCalBlock.GetDefaultFrameTemplatePath() + @"PrintCaptionBlock.btrl";
			// Fields are read once here, so values changed in the document while the form is open
			// do not reach the caption.
			_fields = Munger.GetObjectData(Document.DrawingInfo, true, true);

			printDocument = new PrintDocument();
			printDocument.BeginPrint += new PrintEventHandler(printDocument_BeginPrint);
			printDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
			// Margins are in hundredths of an inch. With OriginAtMargins, the page graphics start
			// at the top-left margin corner.
			printDocument.DefaultPageSettings.Landscape = true;
			printDocument.DefaultPageSettings.Margins.Top = 25;
			printDocument.DefaultPageSettings.Margins.Bottom = 25;
			printDocument.DefaultPageSettings.Margins.Left = 25;
			printDocument.DefaultPageSettings.Margins.Right = 25;
			printDocument.OriginAtMargins = true;
			// Mono's preview draws each page on an image of the paper as it stands (portrait), whatever Landscape says.
			printDocument.QueryPageSettings += (s, e) => { if (IsPreview) MiraRa.Printing.PrintPreviewDialog.TurnLandscapePaper(e.PageSettings); };

			// Localizes control texts, such as the "$1063 Print" style captions set in
			// InitializeComponent.
			StaticLocalization.LocalizeControls(this, tooltip);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The order matters: the option controls must exist before UpdatePreviews can walk the
			// panel to build the page list and thumbnails.
			InitPreviews();
			UpdatePreviews();
			RefreshPrintPreview();
		}

		/// <summary>
		/// Stores the subject and calibration block choices under the same keys InitPreviews reads.
		/// The "FrontView" keys hold the ShowSideView flags.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			AppSetting.SaveBool("PrintSubjectInclude", pageSubject.PrintPage);
			AppSetting.SaveBool("PrintSubjectShowFrontView", pageSubject.ShowSideView);
			AppSetting.SaveBool("PrintSubjectShowTopView", pageSubject.ShowTopView);
			AppSetting.SaveBool("PrintSubjectShowProbes", pageSubject.ShowProbes);
			AppSetting.SaveBool("PrintCalBlockInclude", pageCalBlock.PrintPage);
			AppSetting.SaveBool("PrintCalBlockShowFrontView", pageCalBlock.ShowSideView);
			AppSetting.SaveBool("PrintCalBlockShowTopView", pageCalBlock.ShowTopView);
			AppSetting.SaveBool("PrintCalBlockShowProbes", pageCalBlock.ShowProbes);
		}

		private void RefreshPrintPreview()
		{
			// Assigning the document makes the preview control run a full print pass through
			// BeginPrint and PrintPage.
			Preview.Document = printDocument;
			UpdateToolbarState();
		}

		private void printDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			_currentPage = 0;
			_totalPages = _printPages.Count;
			// The caption template shows this value as the total page count on every page.
			_fields["_TotalPages"] = _totalPages.ToString();
		}

		private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			// With no selected pages, nothing is drawn and the pass ends at once.
			if (_printPages == null || _printPages.Count == 0)
			{
				e.HasMorePages = false;
			}
			else
			{
				Printing.PrintPageOptions printDrawingOptions = _printPages[_currentPage];

				// PageScale 0.25 undoes the _SCALE factor. The value from MonoPageScale is applied
				// further down only when the Mono runtime is present.
				e.Graphics.PageScale = 0.25f;
				float monoScale = MiraRa.Printing.PrintPreviewDialog.MonoPageScale(e.Graphics, IsPreview, 0.25f);
				// GetPrintableRectangle reads the page arguments from this field, so it must be
				// set first; it also translates e.Graphics.
				_printArgs = e;
				RectangleF pb = GetPrintableRectangle();
				// Each value is truncated to whole units before scaling; a width of 1000.7 gives
				// 4000.
				int width = (int)pb.Width * _SCALE;
				int height = (int)pb.Height * _SCALE;
				int x = (int)pb.Left * _SCALE;
				int y = (int)pb.Top * _SCALE;

				RenderSurface layoutRenderer = new RenderSurface();
				layoutRenderer.ShowRulers = false;
				layoutRenderer.Width = width;
				layoutRenderer.Height = height;
				int absWidth = width / _SCALE;
				int absHeight = height / _SCALE;

				// Builds the caption frame from the template, fills in its logo and fields, scales
				// it by _SCALE, and moves it so its left and bottom extents sit at the origin.
				esgLayers printLayers = new esgLayers();
				printLayers.Import(_frameTemplate, true);
				string logoBytes = Reporting.ReportService.CopyCompanyLogo();
				printLayers.SetLogoField(logoBytes);
				// Page numbers are shown one-based.
				_fields["_CurrentPage"] = (_currentPage + 1).ToString();
				_fields["_DrawingName"] = printDrawingOptions.Caption;
				printLayers.SetFields(_fields);
				printLayers.Scale(new esgPoint(0, 0), _SCALE);
				printLayers.RefreshExtents();
				printLayers.Move(-printLayers.Extents.Left, -printLayers.Extents.Bottom, layoutRenderer);
				printLayers.RefreshExtents();
				layoutRenderer.Layers.AddRange(printLayers);

				// If the scaled caption is wider than the page, the page frame is widened to the
				// caption's right edge, and its height grows by the same ratio. The caption height
				// shrinks by the inverse ratio. With absWidth 1000 and Right 1250, height is
				// multiplied by 1.25 and captionHeight by 0.8.
				int captionHeight = (int)printLayers.Extents.Height;
				int printDrawingWidth = absWidth;
				int printDrawingHeight = absHeight;
				if (absWidth < printLayers.Extents.Right)
				{
					printDrawingWidth = (int)printLayers.Extents.Right;
					printDrawingHeight = (int)(printDrawingHeight * (printLayers.Extents.Right / absWidth));
					captionHeight = (int)(captionHeight * (absWidth / printLayers.Extents.Right));
				}
				// Frame around the whole page on the layout surface.
				layoutRenderer.CurrentLayer.Add(new esgRectangle(0, 0, printDrawingWidth, printDrawingHeight));

				RenderSurface drawingRenderer = new RenderSurface();
				drawingRenderer.ShowRulers = false;
				drawingRenderer.Width = width;
				// The drawing area is the page height less the caption height in scaled units, so
				// the drawing does not run under the caption.
				drawingRenderer.Height = height - (captionHeight * _SCALE);
				Bitmap printBitmap;

				// The subject and calibration block entries are matched by instance. Viewport and
				// drawing entries are recognized by the type of their Tag.
				if (printDrawingOptions == pageSubject)
				{
					RenderDrawing(drawingRenderer, Document.SubjectPiece, pageSubject);

					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(x, y);
					drawingRenderer.Pad = 40;
					drawingRenderer.ZoomFit(FitAlignment.TopLeft, 0, true, true);
				}
				else if (printDrawingOptions == pageCalBlock)
				{
					RenderDrawing(drawingRenderer, Document.CalBlock, pageCalBlock);

					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(x, y);
					drawingRenderer.Pad = 40;
					drawingRenderer.ZoomFit(FitAlignment.TopLeft, 0, true, true);
				}
				else if (printDrawingOptions.Tag is Drawing)
				{
					Drawing drawing = (Drawing)printDrawingOptions.Tag;
					drawingRenderer.Layers.AddRange(drawing.Layers);

					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(x, y);
					drawingRenderer.Pad = 40;
					drawingRenderer.ZoomFit(FitAlignment.TopLeft, 0, true, true);
				}
				else if (printDrawingOptions.Tag is KeyValuePair<string, esgViewPort>)
				{
					KeyValuePair<string, esgViewPort> kv = (KeyValuePair<string, esgViewPort>)printDrawingOptions.Tag;
					string type = kv.Key;
					esgViewPort viewPort = kv.Value;

					switch (type)
					{
						case "PieceSide":
						case "PieceTop": RenderDrawing(drawingRenderer, Document.SubjectPiece, printDrawingOptions, viewPort); break;
						case "BlockSide":
						case "BlockTop": RenderDrawing(drawingRenderer, Document.CalBlock, printDrawingOptions, viewPort); break;
					}

					e.Graphics.ResetTransform();
					e.Graphics.TranslateTransform(x, y);
					drawingRenderer.Pad = 40;
				}

				// The drawing is rendered to a bitmap the size of the surface and drawn back 1:1
				// in page units, which PageScale then reduces by four.
				printBitmap = new Bitmap(drawingRenderer.Width, drawingRenderer.Height);
				using (Graphics gr = Graphics.FromImage(printBitmap))
				{
					drawingRenderer.Render(gr, false, false);
				}
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				if (Type.GetType("Mono.Runtime") != null) e.Graphics.ScaleTransform(monoScale, monoScale, MatrixOrder.Append);
				e.Graphics.DrawImage(printBitmap, new Rectangle(0, 0, drawingRenderer.Width, drawingRenderer.Height), new Rectangle(0, 0, printBitmap.Width, printBitmap.Height), GraphicsUnit.Pixel);
				printBitmap.Dispose();
				// The transform is reset so that the caption layer is placed from the same origin
				// as the drawing.
				e.Graphics.ResetTransform();
				e.Graphics.TranslateTransform(x, y);

				printLayers.CurrentLayer.RefreshExtents();
				// The caption surface is fit to its content at the top left and drawn over the
				// drawing.
				layoutRenderer.ZoomFit(FitAlignment.TopLeft, 0, false, true);
				if (Type.GetType("Mono.Runtime") != null) e.Graphics.ScaleTransform(monoScale, monoScale, MatrixOrder.Append);
				layoutRenderer.Render(e.Graphics, false, false);

				_currentPage++;

				// The pass ends after the last entry in _printPages.
				e.HasMorePages = _currentPage != _totalPages;

				if (!e.HasMorePages)
				{
					// When the page count drops below the shown page, StartPage is pulled back to
					// the last existing page.
					if (Preview.StartPage >= _totalPages && _totalPages > 0)
					{
						Preview.StartPage = _totalPages - 1; // Needed since the pages auto-adjust
					}

					Controller.View.ActivateDrawing(Controller.View._ActiveDrawing);
					UpdateToolbarState(); // Reactivate these buttons again
				}
			}
		}

		private void cmdPageLast_Click(object sender, EventArgs e)
		{
			// With no pages this sets -1; UpdateToolbarState disables this button when StartPage
			// is already at or past the last page.
			Preview.StartPage = _totalPages - 1;
		}

		private void cmdPageFirst_Click(object sender, EventArgs e)
		{
			Preview.StartPage = 0;
		}

		private void cmdPagePrevious_Click(object sender, EventArgs e)
		{
			if (Preview.StartPage > 0)
			{
				Preview.StartPage--;
			}
		}

		private void cmdPageNext_Click(object sender, EventArgs e)
		{
			// No upper bound is checked here. The button is enabled only while StartPage is below
			// the last page.
			Preview.StartPage++;
			UpdateToolbarState();
		}

		private void cmdPrint_Click(object sender, EventArgs e)
		{
			PrintDialog pDialog = new PrintDialog();
			pDialog.Document = Preview.Document;
			if (pDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The job uses the same document as the preview, so BeginPrint restarts the page
				// count for the real print.
				Preview.Document.PrintController = new StandardPrintController(); // the preview leaves its own controller on the document
				MiraRa.Printing.PrintPreviewDialog.TurnLandscapePaper(Preview.Document.DefaultPageSettings); // Mono lays the page out turned, and its print job turns it again
				Preview.Document.Print();
			}
		}

		private void cmdPageSetup_Click(object sender, EventArgs e)
		{
			PageSetupDialog ps = new PageSetupDialog();
			ps.Document = printDocument;
			ps.ShowDialog(this);
			// Page settings can change the page size, so thumbnails, the page list and the preview
			// are rebuilt.
			UpdatePreviews();
		}

		private void UpdateToolbarState()
		{
			if (_totalPages == 0)
			{
				txtPage.Text = "-";
			}
			else
			{
				// StartPage is zero-based, so the label shows, for example, "1 of 3" on the first
				// page.
				txtPage.Text = string.Format("{0} of {1}", Preview.StartPage + 1, _totalPages);
			}

			cmdPageNext.Enabled = cmdPageLast.Enabled = Preview.StartPage < (_totalPages - 1);
			cmdPageFirst.Enabled = cmdPagePrevious.Enabled = Preview.StartPage > 0;
		}

		/// <summary>
		/// Adds option controls to the panel in this order: subject piece, its viewports,
		/// calibration block, its viewports, then each drawing. Each one is brought to front, so
		/// Controls lists them in reverse order. The subject and block options take their flags
		/// from saved settings, defaulting to true.
		/// </summary>
		private void InitPreviews()
		{
			panelDrawings.Controls.Add(pageSubject);
			pageSubject.BringToFront();

			pageSubject.PrintPage = AppSetting.LoadBool("PrintSubjectInclude", true);
			pageSubject.ShowSideView = AppSetting.LoadBool("PrintSubjectShowFrontView", true);
			pageSubject.ShowTopView = AppSetting.LoadBool("PrintSubjectShowTopView", true);
			pageSubject.ShowProbes = AppSetting.LoadBool("PrintSubjectShowProbes", true);

			//#0 - Piece
			List<KeyValuePair<string, esgViewPort>> viewports = new List<KeyValuePair<string, esgViewPort>>();
			// Only viewports flagged PrintView become pages below; each keeps its side or top
			// origin in the key.
			foreach (esgViewPort viewport in Document.SubjectPiece.SideViewGeometryLayers.ViewportLayer) { viewports.Add(new KeyValuePair<string, esgViewPort>("PieceSide", viewport)); }
			foreach (esgViewPort viewport in Document.SubjectPiece.TopViewGeometryLayers.ViewportLayer) { viewports.Add(new KeyValuePair<string, esgViewPort>("PieceTop", viewport)); }

			//#1 - Viewports of the piece
			foreach (KeyValuePair<string,esgViewPort> entry in viewports)
			{
				string type = entry.Key;
				esgViewPort viewport = entry.Value;

				if (viewport.PrintView)
				{
					Printing.PrintPageOptions option = new Printing.PrintPageOptions();
					option.Tag = entry;
					option.Dock = DockStyle.Top;
					option.Caption = string.IsNullOrEmpty(viewport.Text) ? "Viewport" : viewport.Text;
					option.ShowPrintOptions = false;

					panelDrawings.Controls.Add(option);
					option.BringToFront();

					// The key sets which view the viewport renders from, as the key contains
					// either "Side" or "Top".
					option.ShowSideView = type.Contains("Side");
					option.ShowTopView = type.Contains("Top");

					// A viewport page is ticked by default only if the subject piece page shows
					// the same view.
					option.PrintPage = option.ShowSideView && pageSubject.ShowSideView || option.ShowTopView && pageSubject.ShowTopView;
				}
			}

			panelDrawings.Controls.Add(pageCalBlock);
			pageCalBlock.BringToFront();

			pageCalBlock.PrintPage = AppSetting.LoadBool("PrintCalBlockInclude", true);
			pageCalBlock.ShowSideView = AppSetting.LoadBool("PrintCalBlockShowFrontView", true);
			pageCalBlock.ShowTopView = AppSetting.LoadBool("PrintCalBlockShowTopView", true);
			pageCalBlock.ShowProbes = AppSetting.LoadBool("PrintCalBlockShowProbes", true);

			//#0 - Calibration block
			viewports = new List<KeyValuePair<string, esgViewPort>>();
			foreach (esgViewPort viewport in Document.CalBlock.SideViewGeometryLayers.ViewportLayer) { viewports.Add(new KeyValuePair<string, esgViewPort>("BlockSide", viewport)); }
			foreach (esgViewPort viewport in Document.CalBlock.TopViewGeometryLayers.ViewportLayer) { viewports.Add(new KeyValuePair<string, esgViewPort>("BlockTop", viewport)); }

			//#1 - Viewports of the calibration block
			foreach (KeyValuePair<string, esgViewPort> entry in viewports)
			{
				string type = entry.Key;
				esgViewPort viewport = entry.Value;

				if (viewport.PrintView)
				{
					Printing.PrintPageOptions option = new Printing.PrintPageOptions();
					option.Tag = entry;
					option.Dock = DockStyle.Top;
					option.Caption = string.IsNullOrEmpty(viewport.Text) ? "Viewport" : viewport.Text;
					option.ShowPrintOptions = false;

					panelDrawings.Controls.Add(option);
					option.BringToFront();

					option.ShowSideView = type.Contains("Side");
					option.ShowTopView = type.Contains("Top");

					// Unlike subject viewports, calibration block viewports are ticked only if the
					// calibration block page is also saved as included.
					option.PrintPage = (option.ShowSideView && pageCalBlock.ShowSideView || option.ShowTopView && pageCalBlock.ShowTopView) && AppSetting.LoadBool("PrintCalBlockInclude", true);
				}
			}

			// Drawing pages start with the option control's default PrintPage value, which is not
			// set here.
			foreach (Drawing drawing in Document.DrawingSet)
			{
				Printing.PrintPageOptions option = new Printing.PrintPageOptions();
				option.Dock = DockStyle.Top;
				option.Caption = drawing.Name;
				option.DrawingID = drawing._ID;
				option.ShowPrintOptions = false;
				option.Tag = drawing;

				panelDrawings.Controls.Add(option);
				option.BringToFront();
			}

			// A one-pixel line docked under the last option; it is not a PrintPageOptions, so
			// UpdatePreviews skips it.
			Panel divide = new Panel();
			divide.BorderStyle = BorderStyle.FixedSingle;
			divide.Dock = DockStyle.Top;
			divide.Height = 1;
			panelDrawings.Controls.Add(divide);
			divide.BringToFront();
		}

		/// <summary>
		/// Renders the surface at its full size, optionally fitting it first, and shrinks the image
		/// to the requested thumbnail size. Viewport pages pass zoom false so their viewport zoom
		/// is kept.
		/// </summary>
		private Bitmap RenderSurfaceThumbnail(RenderSurface renderSurface, int width, int height, bool zoom = true)
		{
			Bitmap viewportImage = new Bitmap(renderSurface.Width, renderSurface.Height);
			if (zoom) renderSurface.ZoomFit(FitAlignment.TopLeft, 0, true, true);
			using (Graphics gr = Graphics.FromImage(viewportImage))
			{
				renderSurface.Render(gr, false, true);
			}

			return SYTAREX.UI.GraphicsExtenders.BuildThumbnail(viewportImage, width, height, false, 4);
		}

		private void UpdatePreviews()
		{
			// Walks the panel's controls, renders a thumbnail for each option control, and
			// collects the ticked ones into _printPages.
			_printPages.Clear();
			foreach (Control ctrl in panelDrawings.Controls)
			{
				if (ctrl is Printing.PrintPageOptions)
				{
					Printing.PrintPageOptions po = (Printing.PrintPageOptions)ctrl;

					using (RenderSurface preRenderer = new RenderSurface())
					{
						// Every surface starts at the subject option's preview size; drawing
						// entries resize to their own preview.
						preRenderer.Size = pageSubject.preview.Size;

						if (po == pageSubject)
						{
							RenderDrawing(preRenderer, Document.SubjectPiece, pageSubject);

							pageSubject.preview.Image = RenderSurfaceThumbnail(preRenderer, pageSubject.preview.Width, pageSubject.preview.Height, true);
						}
						else if (po == pageCalBlock)
						{
							RenderDrawing(preRenderer, Document.CalBlock, pageCalBlock);

							pageCalBlock.preview.Image = RenderSurfaceThumbnail(preRenderer, pageSubject.preview.Width, pageSubject.preview.Height, true);
						}
						else if (po.Tag is Drawing)
						{
							Drawing drawing = (Drawing)po.Tag;
							preRenderer.Size = po.preview.Size;
							preRenderer.Layers = drawing.Layers;
							preRenderer.ZoomFit(FitAlignment.TopLeft, 0, true, true);

							po.preview.Image = RenderSurfaceThumbnail(preRenderer, po.preview.Width, po.preview.Height, true);
						}
						else if (po.Tag is KeyValuePair<string, esgViewPort>)
						{
							KeyValuePair<string, esgViewPort> kv = (KeyValuePair<string, esgViewPort>)po.Tag;
							string type = kv.Key;
							esgViewPort viewPort = kv.Value;

							switch (type)
							{
								case "PieceSide":
								case "PieceTop": RenderDrawing(preRenderer, Document.SubjectPiece, po, viewPort); break;
								case "BlockSide":
								case "BlockTop": RenderDrawing(preRenderer, Document.CalBlock, po, viewPort); break;
							}

							po.preview.Image = RenderSurfaceThumbnail(preRenderer, po.preview.Width, po.preview.Height, false);
						}
					}

					// Controls lists the options in reverse order of addition, so inserting at the
					// head restores the order InitPreviews added them in.
					if (po.PrintPage) _printPages.Insert(0, po);
				}
			}

			_totalPages = _printPages.Count;

			// Re-activates the view's current active drawing after the thumbnails have been
			// rendered through the shared view.
			Controller.View.ActivateDrawing(Controller.View._ActiveDrawing);
			RefreshPrintPreview();
		}

		/// <summary>
		/// Renders the piece's side and/or top view through the shared view and stacks them on one
		/// surface. The surface's layers are then replaced with only these two layers.
		/// Document.CurrentPiece is switched to the piece for the render and restored afterwards.
		/// When a viewport is given, the surface is zoomed to it.
		/// </summary>
		private void RenderDrawing(RenderSurface renderSurface, UTObjects.Base.PieceBase piece, Printing.PrintPageOptions options, esgViewPort view = null)
		{
			UTObjects.Base.PieceBase oldPiece = Document.CurrentPiece;
			Document.CurrentPiece = piece;

			esgLayer geometryLayer = new esgLayer("");
			esgLayer annotationLayer = new esgLayer("");
			if (options.ShowSideView)
			{
				Controller.ReflectiveGeometries = null;
				Controller.View.RenderSideView(renderSurface, options.ShowProbes);
				// The view's output is taken from the system layer, then the piece's side-view
				// geometry layers are appended.
				geometryLayer.MoveGeometries(renderSurface.Layers.SystemLayer);
				geometryLayer.Append(piece.SideViewGeometryLayers);
			}

			if (options.ShowTopView)
			{
				Controller.ReflectiveGeometries = null;
				Controller.View.RenderTopView(renderSurface, options.ShowProbes);
				annotationLayer.MoveGeometries(renderSurface.Layers.SystemLayer);
				annotationLayer.Append(piece.TopViewGeometryLayers.Clone());

				// When both views are shown, the top view is shifted by the side view's height so
				// the two do not overlap.
				if (options.ShowSideView)
				{
					geometryLayer.RefreshExtents();
					annotationLayer.Move(0, geometryLayer.Extents.Height);
				}
			}

			Document.CurrentPiece = oldPiece;

			// A new layer set drops anything the view render left on the surface; only the two
			// built layers remain.
			renderSurface.Layers = new esgLayers();

			annotationLayer.ClearSelection();
			geometryLayer.ClearSelection();
			renderSurface.Layers.Add(annotationLayer);
			renderSurface.Layers.Add(geometryLayer);

			if (view != null) renderSurface.Zoom(view);
		}

		/// <summary>
		/// Any change to an option rebuilds thumbnails, the page list and the preview.
		/// </summary>
		public void PageOptionsChanged(ZennoRia.Printing.PrintPageOptions printPageOptions)
		{
			UpdatePreviews();
		}

		/// <summary>
		/// True while the document is driven by a preview controller, as during a
		/// PrintPreviewControl pass; false without a document.
		/// </summary>
		public bool IsPreview
		{
			get
			{
				if (printDocument != null) return printDocument.PrintController.IsPreview;
				else return false;
			}
		}

		/// <summary>
		/// Returns the area inside both the margins and the printable area, in page units, for the
		/// page in _printArgs. It also translates _printArgs.Graphics so drawing lines up with that
		/// area, with a different shift for preview and for printing. Landscape swaps the axes of
		/// the portrait printable area.
		/// </summary>
		private RectangleF GetPrintableRectangle()
		{
			// The printable area of the page.
			RectangleF pa = _printArgs.PageSettings.PrintableArea;
			// Mono leaves PrintableArea empty; the whole (portrait) paper stands in for it there.
			if (pa.IsEmpty) pa = new RectangleF(0, 0, _printArgs.PageSettings.PaperSize.Width, _printArgs.PageSettings.PaperSize.Height);

			// Calculate the print rectangle in print coordinates.
			RectangleF r = new RectangleF(_printArgs.PageSettings.Landscape ? pa.Y : pa.X,
				_printArgs.PageSettings.Landscape ? pa.X : pa.Y,
				_printArgs.PageSettings.Landscape ? pa.Height : pa.Width,
				_printArgs.PageSettings.Landscape ? pa.Width : pa.Height);

			// Translate coordinates for the value of Printer.Graphics.IsPreview.
			if (IsPreview)
				_printArgs.Graphics.TranslateTransform(r.X - _printArgs.MarginBounds.X, r.Y - _printArgs.MarginBounds.Y);
			else
				_printArgs.Graphics.TranslateTransform(-_printArgs.MarginBounds.X, -_printArgs.MarginBounds.Y);

			// The printable area in whole units.
			Rectangle iRect = Rectangle.Truncate(r);
			// Shrinking by one keeps the far edges of a whole-unit rectangle inside the area.
			iRect.Width--;
			iRect.Height--;

			// Return the intersection of the margin bounds and the printable area.
			RectangleF rPage = _printArgs.MarginBounds;
			// If the margins and the printable area do not overlap, the intersection is empty.
			rPage.Intersect(r);
			Rectangle rPageAbs = Rectangle.Truncate(rPage);
			rPageAbs.Width--;
			rPageAbs.Height--;
			// On a printer, the result is shifted by the printable area's offset to match the
			// translation applied above.
			if (!IsPreview) rPageAbs.Offset(-iRect.Left, -iRect.Top);
			return rPageAbs;
		}

		private void Preview_StartPageChanged(object sender, EventArgs e)
		{
			UpdateToolbarState();
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container that holds the tooltip component.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the toolbar, the left option panel with the subject and calibration block
		/// options, and the preview control. It also wires the toolbar buttons and the preview's
		/// StartPageChanged to their handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Preview = new System.Windows.Forms.PrintPreviewControl();
			this.panelDrawings = new System.Windows.Forms.Panel();
			this.pageCalBlock = new ZennoRia.Printing.PrintPageOptions();
			this.pageSubject = new ZennoRia.Printing.PrintPageOptions();
			this.plasticToolStrip2 = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.toolbar = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.cmdPrint = new System.Windows.Forms.ToolStripButton();
			this.cmdPageSetup = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cmdPageFirst = new System.Windows.Forms.ToolStripButton();
			this.cmdPagePrevious = new System.Windows.Forms.ToolStripButton();
			this.txtPage = new System.Windows.Forms.ToolStripLabel();
			this.cmdPageNext = new System.Windows.Forms.ToolStripButton();
			this.cmdPageLast = new System.Windows.Forms.ToolStripButton();
			this.cmdClose = new System.Windows.Forms.ToolStripButton();
			this.statusbar = new SYTAREX.UI.Plastic.PlasticStatusStrip();
			this.miniToolStrip = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.plasticToolStrip1 = new SYTAREX.UI.Plastic.PlasticToolStrip();
			this.tooltip = new SYTAREX.UI.Popups.SuperTooltip(this.components);
			this.panelDrawings.SuspendLayout();
			this.toolbar.SuspendLayout();
			this.SuspendLayout();
			// Preview
			this.Preview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Preview.Location = new System.Drawing.Point(245, 30);
			this.Preview.Name = "Preview";
			this.Preview.Size = new System.Drawing.Size(895, 769);
			this.Preview.TabIndex = 3;
			this.tooltip.SetToolTipImage(this.Preview, null);
			this.Preview.UseAntiAlias = true;
			this.Preview.StartPageChanged += new System.EventHandler(this.Preview_StartPageChanged);
			// panelDrawings
			this.panelDrawings.AutoScroll = true;
			this.panelDrawings.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelDrawings.Controls.Add(this.plasticToolStrip2);
			this.panelDrawings.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelDrawings.Location = new System.Drawing.Point(0, 0);
			this.panelDrawings.Name = "panelDrawings";
			this.panelDrawings.Size = new System.Drawing.Size(245, 799);
			this.panelDrawings.TabIndex = 2;
			this.tooltip.SetToolTipImage(this.panelDrawings, null);
			// pageCalBlock
			this.pageCalBlock.Caption = "Calibration Block";
			this.pageCalBlock.Dock = System.Windows.Forms.DockStyle.Top;
			this.pageCalBlock.DrawingID = null;
			this.pageCalBlock.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pageCalBlock.Location = new System.Drawing.Point(0, 230);
			this.pageCalBlock.Name = "pageCalBlock";
			this.pageCalBlock.PrintPage = true;
			this.pageCalBlock.ShowPrintOptions = true;
			this.pageCalBlock.ShowProbes = true;
			this.pageCalBlock.ShowSideView = true;
			this.pageCalBlock.ShowTopView = true;
			this.pageCalBlock.Size = new System.Drawing.Size(245, 200);
			this.pageCalBlock.TabIndex = 1;
			this.tooltip.SetToolTipImage(this.pageCalBlock, null);
			// pageSubject
			this.pageSubject.Caption = "Subject Piece";
			this.pageSubject.Dock = System.Windows.Forms.DockStyle.Top;
			this.pageSubject.DrawingID = null;
			this.pageSubject.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pageSubject.Location = new System.Drawing.Point(0, 30);
			this.pageSubject.Name = "pageSubject";
			this.pageSubject.PrintPage = true;
			this.pageSubject.ShowPrintOptions = true;
			this.pageSubject.ShowProbes = true;
			this.pageSubject.ShowSideView = true;
			this.pageSubject.ShowTopView = true;
			this.pageSubject.Size = new System.Drawing.Size(245, 200);
			this.pageSubject.TabIndex = 0;
			this.tooltip.SetToolTipImage(this.pageSubject, null);
			// plasticToolStrip2
			this.plasticToolStrip2.AutoSize = false;
			this.plasticToolStrip2.ClickThrough = true;
			this.plasticToolStrip2.Font = new System.Drawing.Font("Calibri", 10F);
			this.plasticToolStrip2.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.plasticToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.plasticToolStrip2.Location = new System.Drawing.Point(0, 0);
			this.plasticToolStrip2.Name = "plasticToolStrip2";
			this.plasticToolStrip2.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Renderer2007;
			this.plasticToolStrip2.OverrideBackground = false;
			this.plasticToolStrip2.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.plasticToolStrip2.ShowButtonAlways = false;
			this.plasticToolStrip2.ShowDropButtonAlways = false;
			this.plasticToolStrip2.Size = new System.Drawing.Size(245, 30);
			this.plasticToolStrip2.SuppressHighlighting = false;
			this.plasticToolStrip2.TabIndex = 2;
			this.plasticToolStrip2.Text = "plasticToolStrip2";
			this.tooltip.SetToolTipImage(this.plasticToolStrip2, null);
			// toolbar
			this.toolbar.AutoSize = false;
			this.toolbar.ClickThrough = true;
			this.toolbar.Font = new System.Drawing.Font("Calibri", 10F);
			this.toolbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdPrint,
            this.cmdPageSetup,
            this.toolStripLabel1,
            this.cmdPageFirst,
            this.cmdPagePrevious,
            this.txtPage,
            this.cmdPageNext,
            this.cmdPageLast,
            this.cmdClose});
			this.toolbar.Location = new System.Drawing.Point(245, 0);
			this.toolbar.Name = "toolbar";
			this.toolbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Renderer2007;
			this.toolbar.OverrideBackground = false;
			this.toolbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.toolbar.ShowButtonAlways = false;
			this.toolbar.ShowDropButtonAlways = false;
			this.toolbar.Size = new System.Drawing.Size(895, 30);
			this.toolbar.SuppressHighlighting = false;
			this.toolbar.TabIndex = 0;
			this.toolbar.Text = "plasticToolStrip1";
			this.tooltip.SetToolTipImage(this.toolbar, null);
			// cmdPrint
			this.cmdPrint.Image = global::ZennoRia.Properties.Resources.Print;
			this.cmdPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Size = new System.Drawing.Size(93, 22);
			this.cmdPrint.Text = "$1063 Print";
			this.tooltip.SetToolTipImage(this.cmdPrint, null);
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// cmdPageSetup
			this.cmdPageSetup.Image = global::ZennoRia.Properties.Resources.FilePageSetup;
			this.cmdPageSetup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdPageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdPageSetup.Name = "cmdPageSetup";
			this.cmdPageSetup.Size = new System.Drawing.Size(129, 22);
			this.cmdPageSetup.Text = "$1397 Page Setup";
			this.tooltip.SetToolTipImage(this.cmdPageSetup, null);
			this.cmdPageSetup.Click += new System.EventHandler(this.cmdPageSetup_Click);
			// toolStripLabel1
			this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(29, 22);
			this.toolStripLabel1.Text = "       ";
			this.tooltip.SetToolTipImage(this.toolStripLabel1, null);
			// cmdPageFirst
			this.cmdPageFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmdPageFirst.Image = global::ZennoRia.Properties.Resources.MoveFirst;
			this.cmdPageFirst.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdPageFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdPageFirst.Name = "cmdPageFirst";
			this.cmdPageFirst.Size = new System.Drawing.Size(23, 22);
			this.cmdPageFirst.Text = "toolStripButton3";
			this.tooltip.SetToolTipImage(this.cmdPageFirst, null);
			this.cmdPageFirst.Click += new System.EventHandler(this.cmdPageFirst_Click);
			// cmdPagePrevious
			this.cmdPagePrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmdPagePrevious.Image = global::ZennoRia.Properties.Resources.MovePrevious;
			this.cmdPagePrevious.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdPagePrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdPagePrevious.Name = "cmdPagePrevious";
			this.cmdPagePrevious.Size = new System.Drawing.Size(23, 22);
			this.cmdPagePrevious.Text = "toolStripButton4";
			this.tooltip.SetToolTipImage(this.cmdPagePrevious, null);
			this.cmdPagePrevious.Click += new System.EventHandler(this.cmdPagePrevious_Click);
			// txtPage
			this.txtPage.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.txtPage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.txtPage.Name = "txtPage";
			this.txtPage.Size = new System.Drawing.Size(12, 22);
			this.txtPage.Text = "-";
			this.tooltip.SetToolTipImage(this.txtPage, null);
			// cmdPageNext
			this.cmdPageNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmdPageNext.Image = global::ZennoRia.Properties.Resources.MoveNext;
			this.cmdPageNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdPageNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdPageNext.Name = "cmdPageNext";
			this.cmdPageNext.Size = new System.Drawing.Size(23, 22);
			this.cmdPageNext.Text = "toolStripButton5";
			this.tooltip.SetToolTipImage(this.cmdPageNext, null);
			this.cmdPageNext.Click += new System.EventHandler(this.cmdPageNext_Click);
			// cmdPageLast
			this.cmdPageLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmdPageLast.Image = global::ZennoRia.Properties.Resources.MoveLast;
			this.cmdPageLast.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdPageLast.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdPageLast.Name = "cmdPageLast";
			this.cmdPageLast.Size = new System.Drawing.Size(23, 22);
			this.cmdPageLast.Text = "toolStripButton6";
			this.tooltip.SetToolTipImage(this.cmdPageLast, null);
			this.cmdPageLast.Click += new System.EventHandler(this.cmdPageLast_Click);
			// cmdClose
			this.cmdClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.cmdClose.Image = global::ZennoRia.Properties.Resources.FileExit;
			this.cmdClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.cmdClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(95, 22);
			this.cmdClose.Text = "$1514 Close";
			this.tooltip.SetToolTipImage(this.cmdClose, null);
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// statusbar
			this.statusbar.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.statusbar.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.statusbar.Location = new System.Drawing.Point(0, 775);
			this.statusbar.Name = "statusbar";
			this.statusbar.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Renderer2007;
			this.statusbar.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.statusbar.ShowButtonAlways = false;
			this.statusbar.ShowDropButtonAlways = false;
			this.statusbar.Size = new System.Drawing.Size(1140, 24);
			this.statusbar.TabIndex = 1;
			this.statusbar.Text = "plasticStatusStrip1";
			this.tooltip.SetToolTipImage(this.statusbar, null);
			this.statusbar.Visible = false;
			// miniToolStrip
			this.miniToolStrip.AutoSize = false;
			this.miniToolStrip.CanOverflow = false;
			this.miniToolStrip.ClickThrough = true;
			this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.miniToolStrip.Font = new System.Drawing.Font("Calibri", 10F);
			this.miniToolStrip.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.miniToolStrip.Location = new System.Drawing.Point(3, 6);
			this.miniToolStrip.Name = "miniToolStrip";
			this.miniToolStrip.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Renderer2007;
			this.miniToolStrip.OverrideBackground = false;
			this.miniToolStrip.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.miniToolStrip.ShowButtonAlways = false;
			this.miniToolStrip.ShowDropButtonAlways = false;
			this.miniToolStrip.Size = new System.Drawing.Size(245, 30);
			this.miniToolStrip.SuppressHighlighting = false;
			this.miniToolStrip.TabIndex = 3;
			this.tooltip.SetToolTipImage(this.miniToolStrip, null);
			// plasticToolStrip1
			this.plasticToolStrip1.AutoSize = false;
			this.plasticToolStrip1.ClickThrough = true;
			this.plasticToolStrip1.Font = new System.Drawing.Font("Calibri", 10F);
			this.plasticToolStrip1.GripMargin = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.plasticToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.plasticToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.plasticToolStrip1.Name = "plasticToolStrip1";
			this.plasticToolStrip1.OfficeRendererStyle = SYTAREX.UI.Plastic.OfficeRendererStyles.Renderer2007;
			this.plasticToolStrip1.OverrideBackground = false;
			this.plasticToolStrip1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.plasticToolStrip1.ShowButtonAlways = false;
			this.plasticToolStrip1.ShowDropButtonAlways = false;
			this.plasticToolStrip1.Size = new System.Drawing.Size(245, 30);
			this.plasticToolStrip1.SuppressHighlighting = false;
			this.plasticToolStrip1.TabIndex = 3;
			this.plasticToolStrip1.Text = "plasticToolStrip1";
			this.tooltip.SetToolTipImage(this.plasticToolStrip1, null);
			// tooltip
			this.tooltip.InitialDelay = 1000;
			this.tooltip.ShowDelay = 10000;
			// PrintDrawings
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1140, 799);
			this.ControlBox = false;
			this.Controls.Add(this.Preview);
			this.Controls.Add(this.toolbar);
			this.Controls.Add(this.panelDrawings);
			this.Controls.Add(this.statusbar);
			this.MinimizeBox = false;
			this.Name = "PrintDrawings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "$2102 Print Drawings";
			this.tooltip.SetToolTipImage(this, null);
			this.panelDrawings.ResumeLayout(false);
			this.toolbar.ResumeLayout(false);
			this.toolbar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Page arguments of the page being drawn, set by PrintPage just before
		/// GetPrintableRectangle reads them.
		/// </summary>
		private PrintPageEventArgs _printArgs;
		private SYTAREX.UI.Plastic.PlasticToolStrip toolbar;
		private SYTAREX.UI.Plastic.PlasticStatusStrip statusbar;

		private System.Windows.Forms.ToolStripButton cmdPrint;
		private System.Windows.Forms.ToolStripButton cmdPageSetup;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripButton cmdPageFirst;
		private System.Windows.Forms.ToolStripButton cmdPagePrevious;
		private System.Windows.Forms.ToolStripButton cmdPageNext;
		private System.Windows.Forms.ToolStripButton cmdPageLast;
		private System.Windows.Forms.ToolStripLabel txtPage;
		private System.Windows.Forms.ToolStripButton cmdClose;
		private SYTAREX.UI.Plastic.PlasticToolStrip miniToolStrip;
		private System.Windows.Forms.Panel panelDrawings;
		/// <summary>
		/// Fixed option control for the calibration block page; PrintPage and UpdatePreviews
		/// recognize it by reference.
		/// </summary>
		private ZennoRia.Printing.PrintPageOptions pageCalBlock;
		/// <summary>
		/// Fixed option control for the subject piece page. Its preview size is also used for the
		/// calibration block thumbnail.
		/// </summary>
		private ZennoRia.Printing.PrintPageOptions pageSubject;
		private SYTAREX.UI.Plastic.PlasticToolStrip plasticToolStrip1;
		private SYTAREX.UI.Plastic.PlasticToolStrip plasticToolStrip2;
		private SYTAREX.UI.Popups.SuperTooltip tooltip;
	}
}
