/*
 * Renders a zonal calibration block's printed report one page at a time from PrintDocument events.
 * The BeginPrint handler clears the progress state. Each PrintPage call draws the report frame,
 * then the first section whose flag is still false, in this order: bevel-profile page, overlay
 * page, top view, target pages, target table. A section method sets its own flag when it is
 * finished, and HasMorePages stays true until all five flags are set; only the target section can
 * span several pages, tracked by _numTargetsPrinted. Each drawing is built on a RenderSurface,
 * often from sub-surfaces copied into images, then rendered to the page Graphics at a quarter page
 * scale.
 */
using ZennoRia.UTObjects.Weld;
using MiraRa;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace ZennoRia.CalBlock
{
    /// <summary>
    /// Holds the state for one print run of one ZonalCalBlock: the section flags, the count of
    /// targets already drawn, the target grid size, and the current PrintDocument and event
    /// arguments. printDocument_BeginPrint resets this state and PrintDocument_PrintPage advances
    /// it, so an instance drives one run at a time.
    /// </summary>
    class ZonalCalBlockReport
    {
        /// <summary>
        /// Supplies every value the report draws: the frame template and detail fields, the target
        /// lists, the colour, weld, HAZ and zone switches, the revision history and the disclaimer
        /// text.
        /// </summary>
        private ZonalCalBlock _zonalCalBlock;

        /// <summary>
        /// Multiplier between page units and drawing units. PrintPage sets Graphics.PageScale to
        /// 0.25, so a coordinate multiplied by 4 lands on the same physical spot. The frame
        /// template, the page size and the target images are all scaled by it.
        /// </summary>
        private const int _SCALE = 4;

        /// <summary>
        /// Target grid size. Both defaults are overwritten from the page and frame size on every
        /// PrintPage call, before AddTargets reads them.
        /// </summary>
        private int _numTargetsPerRow = 4;
        private int _numTargetsPerColumn = 2;

        /// <summary>
        /// Smallest target cell, in printable-rectangle units. It decides how many cells fit across
        /// and down a page, and integer division drops any remainder.
        /// </summary>
        private const int minTargetWidth = 300;
        private const int minTargetHeight = 400;

        /// <summary>
        /// Completion flags, one per report section, checked in this order by PrintPage. Each
        /// section method sets its own flag. AddTargets sets its flag only once _numTargetsPrinted
        /// reaches the length of the target list.
        /// </summary>
        private bool _page1Printed;
        private bool _page2Printed;
        private bool _topPrinted;
        private bool _targetsPrinted;
        private bool _tablePrinted;

        /// <summary>
        /// Index of the next target in SymmetricTargets to draw. It carries across pages, so each
        /// target page continues where the previous one stopped.
        /// </summary>
        private int _numTargetsPrinted;

        /// <summary>
        /// Both are set at the start of each PrintPage call. IsPreview and GetPrintableRectangle
        /// read them, so neither gives a usable result before the first page is requested.
        /// </summary>
        private PrintDocument _document;
        private PrintPageEventArgs _printArgs;

        /// <summary>
        /// Page count shown in the frame through the _TotalPages detail field. It is recomputed on
        /// every page from the target count and the grid size.
        /// </summary>
        private int _totalPages = 0;
        /// <summary>
        /// Incremented once per PrintPage call and reset in BeginPrint, so during a call it holds
        /// the 1-based number of the page being drawn.
        /// </summary>
        private int _currentPage = 0;

        /// <summary>
        /// Only stores the block. Nothing is measured or drawn until the print events fire.
        /// </summary>
        public ZonalCalBlockReport(ZonalCalBlock zonalCalBlock)
        {
            _zonalCalBlock = zonalCalBlock;
        }

        /// <summary>
        /// False before the first page is printed, because _document is still null. After that it
        /// reports whether the print controller of the last sender is a preview controller. It
        /// chooses the coordinate handling in GetPrintableRectangle and is passed to the Mono
        /// page-scale helper.
        /// </summary>
        public bool IsPreview
        {
            get { return _document != null && _document.PrintController.IsPreview; }
        }

        /// <summary>
        /// Matches PrintEventHandler, so it can be attached to PrintDocument.BeginPrint. Clearing
        /// every flag and counter makes the next PrintPage call start again at the first section.
        /// Without this reset, a second run on the same instance would find all flags set and end
        /// after a page holding only the frame.
        /// </summary>
        public void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            _page1Printed = false;
            _page2Printed = false;
            _topPrinted = false;
            _targetsPrinted = false;
            _tablePrinted = false;
            // _totalPages is not reset here because every PrintPage call recomputes it before use.
            _currentPage = 0;
            _numTargetsPrinted = 0;
        }

        /// <summary>
        /// Matches PrintPageEventHandler. Each call lays out one physical page: it measures the
        /// printable area, sizes the target grid, updates the page-number fields, renders the
        /// frame, renders the next unfinished section, and reports whether more pages remain.
        /// </summary>
        public void PrintDocument_PrintPage(Object sender, PrintPageEventArgs e)
        {
            // A quarter page scale makes each world unit a quarter of a page unit. This is why the
            // sizes below are multiplied by _SCALE.
            e.Graphics.PageScale = 0.25f;

            // Stored before GetPrintableRectangle and IsPreview are used, because both read these
            // fields.
            _document = (PrintDocument)sender;
            _printArgs = e;
            // Correction factor for Mono, computed with the same 0.25 scale. It is applied only
            // when the Mono runtime is detected below.
            float monoScale = MiraRa.Printing.PrintPreviewDialog.MonoPageScale(e.Graphics, IsPreview, 0.25f);

            // Printable rectangle in page units, converted to drawing units by _SCALE. Example: a
            // width of 1069 gives totalWidth 4276, and a left edge of 85 gives marginLeft 340. The
            // cast to int happens before the multiplication.
            var printRectangle = GetPrintableRectangle();
            int totalWidth = (int)printRectangle.Width * _SCALE;
            int totalHeight = (int)printRectangle.Height * _SCALE;
            int marginLeft = (int)printRectangle.Left * _SCALE;
            int marginTop = (int)printRectangle.Top * _SCALE;

            // Throwaway surface: this pass only measures the frame height so the content area can
            // be sized, and its drawing is discarded. It runs before the page-number fields are
            // updated for this page.
            double frameHeight = AddFrame(new RenderSurface(), totalWidth / _SCALE, totalHeight / _SCALE);
            // Content height left under the frame, in drawing units. surface2 uses the same
            // expression for its height, so the two must change together. Example: totalHeight
            // 3304 and frameHeight 100 give 3304 - 400 = 2904.
            int remainingHeight = totalHeight - (int)frameHeight * _SCALE;
            
            // Number of cells that fit at minimum size, never fewer than one. Example: 4276 / 4 =
            // 1069, and 1069 / 300 gives 3 per row. For height, 2904 / 4 = 726, and 726 / 400
            // gives 1 per column.
            _numTargetsPerRow = Math.Max(1, totalWidth / _SCALE / minTargetWidth);
            _numTargetsPerColumn = Math.Max(1, remainingHeight / _SCALE / minTargetHeight);
            
            // calcuate the total number of pages depending on the number of targets
            ZoneTarget[] targetList = _zonalCalBlock.SymmetricTargets.ToArray();
            // Cast to double so the division keeps its fraction. Example: 7 targets with 3 cells
            // per page give 2.33, rounded up to 3 target pages. With no targets the result is 0.
            double numberOfPagesForTargets = (double)targetList.Length / (_numTargetsPerRow * _numTargetsPerColumn);
            var roundedPagesForTargets = (int)Math.Ceiling(numberOfPagesForTargets);

            // total pages = (number of target pages) + (profile, zones & history) + (overlays) + (top view) + (table)
            _totalPages = roundedPagesForTargets + 4;
            
            // increment the current page
            _currentPage++;
            
            // Written into the block's Details before AddFrame runs on the real surface. AddFrame
            // passes Details to SetFields, so the frame shows these page numbers.
            _zonalCalBlock.Details["_TotalPages"] = _totalPages.ToString();
            _zonalCalBlock.Details["_CurrentPage"] = _currentPage.ToString();

            // Frame surface spanning the whole printable area, in drawing units. It is rendered
            // first, and the section content is drawn over it afterwards.
            var surface = new RenderSurface();
            surface.ShowRulers = false;
            surface.Width = totalWidth;
            surface.Height = totalHeight;
            AddFrame(surface, totalWidth / _SCALE, totalHeight / _SCALE);
            
            // Discards any earlier transform and moves the origin to the printable area's corner,
            // expressed in drawing units to match the 0.25 page scale.
            e.Graphics.ResetTransform();
            e.Graphics.TranslateTransform(marginLeft, marginTop);
            
            // Extents must be current before ZoomFit, which fits the frame drawing to the surface
            // anchored at its top-left.
            surface.CurrentLayer.RefreshExtents();
            surface.ZoomFit(FitAlignment.TopLeft);
            // Mono.Runtime is a type that exists only on the Mono runtime, so this scale is
            // appended only there, after the translation.
            if (Type.GetType("Mono.Runtime") != null) e.Graphics.ScaleTransform(monoScale, monoScale, MatrixOrder.Append);
            surface.Render(e.Graphics, false, false);
            
            // Content surface for this page's section: the full width, and the height left under
            // the frame.
            var surface2 = new RenderSurface();
            surface2.ShowRulers = false;
            surface2.Width = totalWidth;
            // Same expression as remainingHeight: the total height less the frame height times
            // _SCALE.
            surface2.Height = totalHeight - (int)frameHeight * _SCALE;

            // Only one section is drawn per page. The first unfinished one in report order is
            // chosen, and its method sets the flag. If every flag is already set, only the frame
            // is drawn.
            if (_page1Printed == false)
            {
                AddPage1(surface2);
            }
            else if (_page2Printed == false)
            {
                AddPage2(surface2);
            }
            else if (_topPrinted == false)
            {
                AddTopView(surface2);
            }
            else if (_targetsPrinted == false)
            {
                AddTargets(surface2);
            }
            else if (_tablePrinted == false)
            {
                AddTable(surface2);
            }

            // The transform is reset again because the frame render and the Mono scale changed it.
            // The section is drawn from the same origin as the frame.
            e.Graphics.ResetTransform();
            e.Graphics.TranslateTransform(marginLeft, marginTop);

            // A padding of 40 is kept around the section content when it is zoomed to fit its
            // surface.
            surface2.Pad = 40;
            surface2.ZoomFit(FitAlignment.TopLeft, 0, true);
            if (Type.GetType("Mono.Runtime") != null) e.Graphics.ScaleTransform(monoScale, monoScale, MatrixOrder.Append);
            surface2.Render(e.Graphics, false, false);
            
            // More pages are requested until all five sections report done. After a call to
            // AddTargets its flag stays false while targets remain, so the same branch runs again
            // on the next page.
            e.HasMorePages = !(_page1Printed && _page2Printed && _topPrinted && _targetsPrinted && _tablePrinted);
        }
        
        /// <summary>
        /// Loads the frame template into layers, fills the logo and Details fields, scales the
        /// layers by _SCALE about the origin, moves their lower-left extent to (0,0), and adds them
        /// and a border rectangle to the surface. It returns the template's scaled height. If the
        /// import fails it returns 0 and adds nothing, not even the border.
        /// </summary>
        private double AddFrame(RenderSurface surface, int width, int height)
        {
            // A fresh esgLayers instance per call, so the measuring call and the drawing call in
            // PrintPage each import their own copy of the template.
            esgLayers layers = new esgLayers();
            if (!layers.Import(_zonalCalBlock.ReportFrameTemplate, true)) return 0;
            // The returned path is passed straight to SetLogoField, so the template's logo field
            // points at the copied logo.
            string logoPath = Reporting.ReportService.CopyCompanyLogo();
            layers.SetLogoField(logoPath);
            layers.SetFields(_zonalCalBlock.Details);
            
            // Scaling happens before the extents are read, so the move and the returned height use
            // the scaled size.
            layers.Scale(new esgPoint(0, 0), _SCALE);
            layers.RefreshExtents();
            // Shifting by minus the left and bottom extents puts the template's lower-left corner
            // at the origin. The extents are refreshed again so the returned height reflects the
            // moved layers.
            layers.Move(-layers.Extents.Left, -layers.Extents.Bottom, surface);
            layers.RefreshExtents();

            surface.Layers.AddRange(layers);
            // Border sized from the unscaled width and height passed by the caller. It is added to
            // whatever layer is current after the template layers are appended.
            surface.CurrentLayer.Add(new esgRectangle(0, 0, width, height));
            return layers.Extents.Height;
        }

        /// <summary>
        /// Builds the first report page in two columns, with y running down from 0 into negative
        /// values. The left column stacks the bevel profile, an optional zones table, an optional
        /// revision history and the disclaimer. The right column holds a volumetrics view over a
        /// fills view. Each view is drawn on its own surface, zoomed to fit, copied to an image and
        /// stretched into its rectangle.
        /// </summary>
        private void AddPage1(RenderSurface surface)
        {
            int width = surface.Width;
            int height = surface.Height;

            // Cloned so the fill can be removed for a colourless report without editing the
            // document's own bevel. This one clone is added to the profile, volumetrics and fills
            // views.
            esgWeldBevel weldBevel = (esgWeldBevel)Document.SubjectPiece.AdvancedWeldBevel.Clone();

            if (_zonalCalBlock.ShowReportColors == false)
                weldBevel.FillStyle = null;

            // Default split used when zones are hidden and there is no revision history: 90%
            // profile and 10% disclaimer. The branches below pick the fractions, and each split
            // adds up to the full height.
            double advancedProfileSection = height * 0.9;
            double zonesSection = height * 0;
            double revisionHistorySection = height * 0;
            double disclaimerSection = height * 0.1;
            
            // Split table: zones and history give 45/35/10/10; zones only give 50/40/0/10; history
            // only gives 80/0/10/10; neither keeps the 90/0/0/10 default.
            if (_zonalCalBlock.ShowReportZones)
            {
                if (_zonalCalBlock.RevisionHistories.Count > 0)
                {
                    advancedProfileSection = height * 0.45;
                    zonesSection = height * .35;
                    revisionHistorySection = height * .10;
                    disclaimerSection = height * .10;
                }
                else
                {
                    advancedProfileSection = height * 0.5;
                    zonesSection = height * 0.4;
                    revisionHistorySection = height * 0;
                    disclaimerSection = height * .10;
                }
            }
            else
            {
                if (_zonalCalBlock.RevisionHistories.Count > 0)
                {
                    advancedProfileSection = height * .8;
                    zonesSection = height * 0;
                    revisionHistorySection = height * .1;
                    disclaimerSection = height * .10;
                }
                else
                {
                    // no need to set the advancedProfileSection because that's always the same (ignoring zone view)
                    zonesSection = height * 0;
                    revisionHistorySection = height * 0;
                    disclaimerSection = height * .10;
                }
            }

            double advancedProfileTop = 0;
            // The profile area runs from 0 down its share, shortened by 140. Example: height 2904
            // with zones and history gives a share of 1306.8, a bottom of -1166.8 and a height of
            // 1166.8.
            double advancedProfileBottom = advancedProfileTop - advancedProfileSection + 140;
            double advancedProfileHeight = Math.Abs(advancedProfileBottom - advancedProfileTop);

            // A section with a zero share has its top and bottom collapsed onto the previous
            // bottom, so no gap is added. Otherwise it starts 70 below the previous bottom.
            // Example continued: the zones top is -1236.8 and the bottom is -2253.2.
            double zonesTop = advancedProfileBottom;
            double zonesBottom = zonesTop - zonesSection;
            double zonesHeight = 0;
            if (zonesSection > 0)
            {
                zonesTop = advancedProfileBottom - 70;
                zonesBottom = zonesTop - zonesSection;
                zonesHeight = Math.Abs(zonesBottom - zonesTop);
            }

            // Revision history follows the same rule: it collapses onto the zones bottom when its
            // share is zero, and otherwise starts 70 below it.
            double revisionHistoryTop = zonesBottom;
            double revisionHistoryBottom = zonesBottom;
            double revisionHistoryHeight = 0;
            if (revisionHistorySection > 0)
            {
                revisionHistoryTop = zonesBottom - 70;
                revisionHistoryBottom = revisionHistoryTop - revisionHistorySection;
                revisionHistoryHeight = Math.Abs(revisionHistoryBottom - revisionHistoryTop);
            }

            // The disclaimer always starts 70 below whichever section came last.
            double disclaimerTop = revisionHistoryBottom - 70;
            double disclaimerBottom = disclaimerTop - disclaimerSection;
            double disclaimerHeight = Math.Abs(disclaimerBottom - disclaimerTop);

            // The left column runs from 0 to 30 short of the page's middle. The right column runs
            // from 30 past the middle to the full width. Titles are centred at a quarter and at
            // three quarters of the width.
            double volumetricsAndFillsLeft = 0;
            double leftTitleX = width * .25;
            double volumetricsAndFillsRight = width * .5 - 30;

            double vaf2Left = width * .5 + 30;
            double rightTitleX = width * .75;
            double vaf2Right = width;

            double vaf2ToVaf1Width = vaf2Right - vaf2Left;
            double vaf2Top = 0;
            // Each half of the right column takes half the height less 35, with a 70 gap between
            // them. Example: height 2904 gives the first half 0 to -1417 and the second -1487 to
            // -2904, so together they end at exactly minus the height.
            double vaf1Bottom = vaf2Top - height * .5 + 35;
            double vaf2Height = Math.Abs(vaf2Top - vaf1Bottom);

            double vaf1BottomPos = vaf1Bottom - 70;
            double vaf1BottomNeg = vaf1BottomPos - height * .5 + 35;
            double vaf1BottomHeight = Math.Abs(vaf1BottomNeg - vaf1BottomPos);

            // Each section gets a title and a grey rule at its top edge. The picture is then
            // placed starting from the same y.
            surface.CurrentLayer.Add(new esgText(Color.Black, leftTitleX, advancedProfileTop, "Bevel Profile", TextAlignmentEnum.Middle, 0, 15));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, volumetricsAndFillsLeft, advancedProfileTop, volumetricsAndFillsRight, advancedProfileTop));

                var ps1 = new RenderSurface() { ShowRulers = false };
                // Profile view: the weld profile with HAZ as configured, plus the bevel clone. It
                // is zoomed to fit with padding before it is copied to an image.
                Document.SubjectPiece.RenderWeldProfile(ps1.CurrentLayer, true, _zonalCalBlock.ShowHAZ, false, _zonalCalBlock.ShowReportColors);
                ps1.CurrentLayer.Add(weldBevel);
                ps1.ZoomFit(padding: true);
                // CopyImage is given the rectangle's size in drawing units. Start and End then
                // stretch the image over that rectangle on the page surface.
                var pic1 = ps1.CopyImage((int)volumetricsAndFillsRight, (int)advancedProfileHeight);
                pic1.Start = new esgPoint(volumetricsAndFillsLeft, advancedProfileTop);
                pic1.End = new esgPoint(volumetricsAndFillsRight, (int)advancedProfileBottom);
                surface.CurrentLayer.Add(pic1);

                // The zones table is drawn only when ShowReportZones is set, matching the zero
                // share given to zones in the split above.
                if (_zonalCalBlock.ShowReportZones)
                {
                    surface.CurrentLayer.Add(new esgText(Color.Black, leftTitleX, zonesTop, "Zones", TextAlignmentEnum.Middle, 0, 15));
                    surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, volumetricsAndFillsLeft, zonesTop, volumetricsAndFillsRight, zonesTop));

                    var zoneSurface = new RenderSurface() { ShowRulers = false };

                    // The table uses its own small units: rows 5 high and five columns 20 wide,
                    // scaled later by ZoomFit. Header text is centred at y -2.5, and column
                    // dividers run from 0 to -5.
                    var zoneLabelWidth = 5d;
                    
                    var zoneColumnWidth = 20d;
                    var angleColumnWidth = 20d;
                    var lengthColumnWidth = 20d;
                    var heightColumnWidth = 20d;
                    var depthColumnWidth = 20d;

                    var zoneLeft = 0d;
                    var angleLeft = zoneLeft + zoneColumnWidth;
                    var lengthLeft = angleLeft + angleColumnWidth;
                    var heightLeft = lengthLeft + lengthColumnWidth;
                    var depthLeft = heightLeft + heightColumnWidth;

                    zoneSurface.CurrentLayer.Add(new esgText(Color.Black, zoneLeft + zoneColumnWidth / 2, -zoneLabelWidth / 2, "Zone", TextAlignmentEnum.MiddleCenter, 0, 1));
                    zoneSurface.CurrentLayer.Add(new esgText(Color.Black, angleLeft + angleColumnWidth / 2, -zoneLabelWidth / 2, "Angle", TextAlignmentEnum.MiddleCenter, 0, 1));
                    zoneSurface.CurrentLayer.Add(new esgText(Color.Black, lengthLeft + lengthColumnWidth / 2, -zoneLabelWidth / 2, "Length", TextAlignmentEnum.MiddleCenter, 0, 1));
                    zoneSurface.CurrentLayer.Add(new esgText(Color.Black, heightLeft + heightColumnWidth / 2, -zoneLabelWidth / 2, "Height", TextAlignmentEnum.MiddleCenter, 0, 1));
                    zoneSurface.CurrentLayer.Add(new esgText(Color.Black, depthLeft + depthColumnWidth / 2, -zoneLabelWidth / 2, "Depth", TextAlignmentEnum.MiddleCenter, 0, 1));

                    zoneSurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, angleLeft, 0, angleLeft, -zoneLabelWidth));
                    zoneSurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, lengthLeft, 0, lengthLeft, -zoneLabelWidth));
                    zoneSurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, heightLeft, 0, heightLeft, -zoneLabelWidth));
                    zoneSurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, depthLeft, 0, depthLeft, -zoneLabelWidth));

                    // The row index starts at 1 because row 0 is the header. Example: zone 1's
                    // text sits at y -7.5, its dividers run from -5 to -10, and its top rule is at
                    // -5.
                    var zoneCount = 1;
                    // Rows are read from the document's bevel rather than the clone. An empty zone
                    // list leaves only the header row.
                    foreach (var zone in Document.SubjectPiece.AdvancedWeldBevel.Zones)
                    {
                        zoneSurface.CurrentLayer.Add(new esgText(Color.Black, zoneLeft + zoneColumnWidth / 2, -zoneLabelWidth * zoneCount - zoneLabelWidth / 2, zone.Name, TextAlignmentEnum.MiddleCenter, 0, 1));
                        // A degree sign is appended to the angle label. The other labels are
                        // printed as the zone supplies them.
                        zoneSurface.CurrentLayer.Add(new esgText(Color.Black, angleLeft + angleColumnWidth / 2, -zoneLabelWidth * zoneCount - zoneLabelWidth / 2, zone.AngleLabel + "°", TextAlignmentEnum.MiddleCenter, 0, 1));
                        zoneSurface.CurrentLayer.Add(new esgText(Color.Black, lengthLeft + lengthColumnWidth / 2, -zoneLabelWidth * zoneCount - zoneLabelWidth / 2, zone.LengthLabel, TextAlignmentEnum.MiddleCenter, 0, 1));
                        zoneSurface.CurrentLayer.Add(new esgText(Color.Black, heightLeft + heightColumnWidth / 2, -zoneLabelWidth * zoneCount - zoneLabelWidth / 2, zone.HeightLabel, TextAlignmentEnum.MiddleCenter, 0, 1));
                        zoneSurface.CurrentLayer.Add(new esgText(Color.Black, depthLeft + depthColumnWidth / 2, -zoneLabelWidth * zoneCount - zoneLabelWidth / 2, zone.DepthLabel, TextAlignmentEnum.MiddleCenter, 0, 1));

                        zoneSurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, angleLeft, -zoneLabelWidth * zoneCount, angleLeft, -zoneLabelWidth * (zoneCount + 1)));
                        zoneSurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, lengthLeft, -zoneLabelWidth * zoneCount, lengthLeft, -zoneLabelWidth * (zoneCount + 1)));
                        zoneSurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, heightLeft, -zoneLabelWidth * zoneCount, heightLeft, -zoneLabelWidth * (zoneCount + 1)));
                        zoneSurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, depthLeft, -zoneLabelWidth * zoneCount, depthLeft, -zoneLabelWidth * (zoneCount + 1)));

                        // The rule at the top of each zone row spans all five columns, from 0 to
                        // 100.
                        zoneSurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, 0, -zoneLabelWidth * zoneCount, depthLeft + depthColumnWidth, -zoneLabelWidth * zoneCount));
                        zoneCount++;
                    }

                    // Here ZoomFit is called without padding, unlike the other views on this page.
                    zoneSurface.ZoomFit();
                    // The image width matches the left column and the height matches the zones
                    // share, so the fit decides how large the rows print.
                    var pic4 = zoneSurface.CopyImage((int)volumetricsAndFillsRight, (int)zonesHeight);
                    pic4.Start = new esgPoint(volumetricsAndFillsLeft, zonesTop);
                    pic4.End = new esgPoint(volumetricsAndFillsRight, zonesBottom);
                    surface.CurrentLayer.Add(pic4);
                }

                // The history block is drawn only when there are entries, matching its non-zero
                // share in the split.
                if (_zonalCalBlock.RevisionHistories.Count > 0)
                {
                    surface.CurrentLayer.Add(new esgText(Color.Black, leftTitleX, revisionHistoryTop, "Revision History", TextAlignmentEnum.Middle, 0, 15));
                    surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, volumetricsAndFillsLeft, revisionHistoryTop, volumetricsAndFillsRight, revisionHistoryTop));

                    var revisionHistorySurface = new RenderSurface() { ShowRulers = false };

                    // Rows are 5 high, with columns 10, 80, 20 and 20 wide. So Rev spans x 0 to
                    // 10, Description 10 to 90, Author 90 to 110 and Date 110 to 130.
                    var labelWidth = 5d;
                    
                    var revColumnWidth = 10d;
                    var descriptionColumnWidth = 80d;
                    var authorColumnWidth = 20d;
                    var dateColumnWidth = 20d;

                    var revLeft = 0d;
                    var descriptionLeft = revLeft + revColumnWidth;
                    var authorLeft = descriptionLeft + descriptionColumnWidth;
                    var dateLeft = authorLeft + authorColumnWidth;

                    // labelTop (-5) is the header's lower edge, and the header text is centred
                    // halfway to it at -2.5.
                    var labelTop = -labelWidth;
                    var rectangleTextTop = labelTop / 2;
                    
                    revisionHistorySurface.CurrentLayer.Add(new esgText(Color.Black, revLeft + revColumnWidth / 2, rectangleTextTop, "Rev", TextAlignmentEnum.MiddleCenter, 0, 1));
                    revisionHistorySurface.CurrentLayer.Add(new esgText(Color.Black, descriptionLeft + descriptionColumnWidth / 2, rectangleTextTop, "Description", TextAlignmentEnum.MiddleCenter, 0, 1));
                    revisionHistorySurface.CurrentLayer.Add(new esgText(Color.Black, authorLeft + authorColumnWidth / 2, rectangleTextTop, "Author", TextAlignmentEnum.MiddleCenter, 0, 1));
                    revisionHistorySurface.CurrentLayer.Add(new esgText(Color.Black, dateLeft + dateColumnWidth / 2, rectangleTextTop, "Date", TextAlignmentEnum.MiddleCenter, 0, 1));

                    // The rule under the header spans the full table width, 0 to 130.
                    revisionHistorySurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, 0, labelTop, dateLeft + dateColumnWidth, labelTop));

                    // Header dividers run from 0 to -10, two rows deep, before the loop.
                    // Full-height dividers are added once the row count is known.
                    revisionHistorySurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, descriptionLeft, 0, descriptionLeft, labelTop * 2));
                    revisionHistorySurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, authorLeft, 0, authorLeft, labelTop * 2));
                    revisionHistorySurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, dateLeft, 0, dateLeft, labelTop * 2));

                    var revCount = 1;
                    foreach (var history in _zonalCalBlock.RevisionHistories)
                    {
                        // The Rev column prints the entry's 1-based position in RevisionHistories,
                        // not a value stored on the entry. Example: the second entry's text sits
                        // at -12.5 and its lower rule at -15.
                        revisionHistorySurface.CurrentLayer.Add(new esgText(Color.Black, revLeft + revColumnWidth / 2, rectangleTextTop - labelWidth * revCount, revCount.ToString(), TextAlignmentEnum.MiddleCenter, 0, 1));
                        revisionHistorySurface.CurrentLayer.Add(new esgText(Color.Black, descriptionLeft + descriptionColumnWidth / 2, rectangleTextTop - labelWidth * revCount, history.Description, TextAlignmentEnum.MiddleCenter, 0, 1));
                        revisionHistorySurface.CurrentLayer.Add(new esgText(Color.Black, authorLeft + authorColumnWidth / 2, rectangleTextTop - labelWidth * revCount, history.Author, TextAlignmentEnum.MiddleCenter, 0, 1));
                        revisionHistorySurface.CurrentLayer.Add(new esgText(Color.Black, dateLeft + dateColumnWidth / 2, rectangleTextTop - labelWidth * revCount, history.Date, TextAlignmentEnum.MiddleCenter, 0, 1));
                        revisionHistorySurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, 0, labelTop - labelWidth * revCount, dateLeft + dateColumnWidth, labelTop - labelWidth * revCount));
                        revCount++;
                    }

                    // After the loop revCount is one past the entry count, so with two entries
                    // these dividers run from -5 down to -20.
                    revisionHistorySurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, descriptionLeft, labelTop, descriptionLeft, -labelWidth * (revCount + 1)));
                    revisionHistorySurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, authorLeft, labelTop, authorLeft, -labelWidth * (revCount + 1)));
                    revisionHistorySurface.CurrentLayer.Add(new esgLine(Color.Gray, 1, dateLeft, labelTop, dateLeft, -labelWidth * (revCount + 1)));

                    revisionHistorySurface.ZoomFit(padding: true);
                    var pic5 = revisionHistorySurface.CopyImage((int)volumetricsAndFillsRight, (int)revisionHistoryHeight);
                    pic5.Start = new esgPoint(volumetricsAndFillsLeft, revisionHistoryTop);
                    pic5.End = new esgPoint(volumetricsAndFillsRight, revisionHistoryBottom);
                    surface.CurrentLayer.Add(pic5);
                }

                surface.CurrentLayer.Add(new esgText(Color.Black, leftTitleX, disclaimerTop, "Disclaimer", TextAlignmentEnum.Middle, 0, 15));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, volumetricsAndFillsLeft, disclaimerTop, volumetricsAndFillsRight, disclaimerTop));

                var ps4 = new RenderSurface() { ShowRulers = false };

                // The disclaimer text sits in a fixed 130-wide box, and ZoomFit then scales it
                // into the disclaimer rectangle. The box outline is white, so on a white page it
                // does not show.
                var disclaimerLabel = new esgTextBox(0, -8, 130, -30);
                disclaimerLabel.Text = _zonalCalBlock.ReportDisclaimer;
                disclaimerLabel.LineColor = Color.White;
                disclaimerLabel.TextScale = 1f;
                
                ps4.CurrentLayer.Add(disclaimerLabel);
                ps4.ZoomFit(padding: true);
                var pic8 = ps4.CopyImage((int)volumetricsAndFillsRight, (int)disclaimerHeight);
                pic8.Start = new esgPoint(volumetricsAndFillsLeft, disclaimerTop);
                pic8.End = new esgPoint(volumetricsAndFillsRight, disclaimerBottom);
                surface.CurrentLayer.Add(pic8);

            // The right column is drawn for every combination of the zone and history settings.
            surface.CurrentLayer.Add(new esgText(Color.Black, rightTitleX, vaf2Top, "Volumetrics", TextAlignmentEnum.Middle, 0, 15));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, vaf2Left, vaf2Top, vaf2Right, vaf2Top));

                var ps5 = new RenderSurface() { ShowRulers = false };

                // BuildTargets(false) is called before every RenderSide call in this file, once
                // for each view that draws targets.
                _zonalCalBlock.BuildTargets(false);
                if (_zonalCalBlock.ShowWeld)
                {
                    ps5.CurrentLayer.Add(weldBevel);
                }
                if (_zonalCalBlock.ShowHAZ)
                {
                    Document.SubjectPiece.RenderHAZToLayer(ps5.CurrentLayer, false, _zonalCalBlock.ShowReportColors);
                }

                // Dash-dot-dot vertical line at x 0, from y 1 down to -(Thickness + 1), so it
                // reaches one unit past both faces of the wall. The same line object is reused in
                // the fills view below.
                var wethAreaDiv5 = new esgLine(0, 1, 0, -Document.SubjectPiece.Thickness - 1);
                wethAreaDiv5.LineDashStyle = DashStyle.DashDotDot;
                ps5.CurrentLayer.Add(wethAreaDiv5);
                
                // Only volumetric targets are included, with all four dimension groups switched
                // on.
                _zonalCalBlock.RenderSide(ps5, clToStartDims: true, surfaceToStartDims: true, angleDims: true, widthDims: true,
                    includeNotches: false, includeFills: false, includeVolumetrics: true,
                    includeTOFD: false, includeTransverse: false, includeMisc: false, includeSlot: false
                );
                // ZoomFit with padding runs before CopyImage, as for every view on this page, so
                // the image frames the whole drawing.
                ps5.ZoomFit(padding: true);
                var pic9 = ps5.CopyImage((int)vaf2ToVaf1Width, (int)vaf2Height);
                pic9.Start = new esgPoint(vaf2Left, vaf2Top);
                pic9.End = new esgPoint(vaf2Right, vaf1Bottom);
                surface.CurrentLayer.Add(pic9);

                surface.CurrentLayer.Add(new esgText(Color.Black, rightTitleX, vaf1BottomPos, "Fills", TextAlignmentEnum.Middle, 0, 15));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, vaf2Left, vaf1BottomPos, vaf2Right, vaf1BottomPos));

                var ps6 = new RenderSurface() { ShowRulers = false };

                // Targets are built again before the fills view, as before each RenderSide call.
                _zonalCalBlock.BuildTargets(false);
                if (_zonalCalBlock.ShowWeld)
                {
                    ps6.CurrentLayer.Add(weldBevel);
                }
                if (_zonalCalBlock.ShowHAZ)
                {
                    Document.SubjectPiece.RenderHAZToLayer(ps6.CurrentLayer, false, _zonalCalBlock.ShowReportColors);
                }

                ps6.CurrentLayer.Add(wethAreaDiv5);

                // Same set-up as the volumetrics view, but only fill targets are drawn, into the
                // lower half of the right column.
                _zonalCalBlock.RenderSide(ps6, clToStartDims: true, surfaceToStartDims: true, angleDims: true, widthDims: true,
                    includeNotches: false, includeFills: true, includeVolumetrics: false,
                    includeTOFD: false, includeTransverse: false, includeMisc: false, includeSlot: false
                );
                ps6.ZoomFit(padding: true);
                var pic10 = ps6.CopyImage((int)vaf2ToVaf1Width, (int)vaf1BottomHeight);
                pic10.Start = new esgPoint(vaf2Left, vaf1BottomPos);
                pic10.End = new esgPoint(vaf2Right, vaf1BottomNeg);
                surface.CurrentLayer.Add(pic10);
            
            // Marks the first section done, so the next PrintPage call moves on to AddPage2.
            _page1Printed = true;
        }
    
        /// <summary>
        /// Builds the second page as four quadrants. Each quadrant is a side view of the bevel with
        /// one group of targets: notches top-left, miscellaneous bottom-left, TOFD and transverse
        /// top-right, and every target type bottom-right. The vertical split matches AddPage1's
        /// right column: half the height less 35 each, with a 70 gap, so the lower quadrants end at
        /// minus the height.
        /// </summary>
        private void AddPage2(RenderSurface surface)
        {
            int width = surface.Width;
            int height = surface.Height;

            // Colour handling matches AddPage1: the fill is cleared on this clone, which all four
            // views share.
            esgWeldBevel weldBevel = (esgWeldBevel)Document.SubjectPiece.AdvancedWeldBevel.Clone();

            if (_zonalCalBlock.ShowReportColors == false)
                weldBevel.FillStyle = null;

            // Example: height 2904 gives the upper row 0 to -1417 and the lower row -1487 to
            // -2904. With width 4000 the left column ends at 1970 and the right column starts at
            // 2030.
            double topY = 0;
            double afterTop1Y = topY - height * .5 + 35;
            double afterTop1Height = Math.Abs(afterTop1Y - topY);

            double secondTopY = afterTop1Y - 70;
            double afterTop2Y = secondTopY - height * .5 + 35;
            double afterTop2Height = Math.Abs(afterTop2Y - secondTopY);

            double middleSectionX = 0;

            double middleX = width * .25;
            double middleLastX = width * .5 - 30;
            double middleWidth = Math.Abs(middleLastX - middleSectionX);

            double rightX = width * .5 + 30;
            double rightTitleX = width * .75;
            double rightLastX = width;
            double rightWidth = Math.Abs(rightLastX - rightX);

            surface.CurrentLayer.Add(new esgText(Color.Black, middleX, topY, "Notches, Hot Passes, & Center Lines", TextAlignmentEnum.Middle, 0, 15));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, middleSectionX, topY, middleLastX, topY));

                var ps = new RenderSurface() { ShowRulers = false };
                _zonalCalBlock.BuildTargets(false);
                if (_zonalCalBlock.ShowWeld)
                {
                    ps.CurrentLayer.Add(weldBevel);
                }
                if (_zonalCalBlock.ShowHAZ)
                {
                    Document.SubjectPiece.RenderHAZToLayer(ps.CurrentLayer, false, _zonalCalBlock.ShowReportColors);
                }

                // Centre line at x 0, one unit beyond both faces. This single object is added to
                // all four views.
                var wethAreaDiv3 = new esgLine(0, 1, 0, -Document.SubjectPiece.Thickness - 1);
                wethAreaDiv3.LineDashStyle = DashStyle.DashDotDot;
                ps.CurrentLayer.Add(wethAreaDiv3);
                // Notches only, with all four dimension groups on.
                _zonalCalBlock.RenderSide(ps, clToStartDims: true, surfaceToStartDims: true, angleDims: true, widthDims: true,
                    includeNotches: true, includeFills: false, includeVolumetrics: false,
                    includeTOFD: false, includeTransverse: false, includeMisc: false, includeSlot: false
                );

                ps.ZoomFit(padding: true);
                var pic = ps.CopyImage((int)middleWidth, (int)afterTop1Height);
                pic.Start = new esgPoint(middleSectionX, topY);
                pic.End = new esgPoint(middleLastX, afterTop1Y);
                surface.CurrentLayer.Add(pic);

            surface.CurrentLayer.Add(new esgText(Color.Black, middleX, secondTopY, "Miscellaneous", TextAlignmentEnum.Middle, 0, 15));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, middleSectionX, secondTopY, middleLastX, secondTopY));

                var ps2 = new RenderSurface() { ShowRulers = false };
                _zonalCalBlock.BuildTargets(false);
                if (_zonalCalBlock.ShowWeld)
                {
                    ps2.CurrentLayer.Add(weldBevel);
                }
                if (_zonalCalBlock.ShowHAZ)
                {
                    Document.SubjectPiece.RenderHAZToLayer(ps2.CurrentLayer, false, _zonalCalBlock.ShowReportColors);
                }

                ps2.CurrentLayer.Add(wethAreaDiv3);
                // Miscellaneous targets only, with the same dimensions as the notch view.
                _zonalCalBlock.RenderSide(ps2, clToStartDims: true, surfaceToStartDims: true, angleDims: true, widthDims: true,
                    includeNotches: false, includeFills: false, includeVolumetrics: false,
                    includeTOFD: false, includeTransverse: false, includeMisc: true, includeSlot: false
                );

                ps2.ZoomFit(padding: true);
                var pic2 = ps2.CopyImage((int)middleWidth, (int)afterTop2Height);
                pic2.Start = new esgPoint(middleSectionX, secondTopY);
                pic2.End = new esgPoint(middleLastX, afterTop2Y);
                surface.CurrentLayer.Add(pic2);

            surface.CurrentLayer.Add(new esgText(Color.Black, rightTitleX, topY, "TOFD & Transverse", TextAlignmentEnum.Middle, 0, 15));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, rightX, topY, rightLastX, topY));

                var ps3 = new RenderSurface() { ShowRulers = false };
                _zonalCalBlock.BuildTargets(false);
                if (_zonalCalBlock.ShowWeld)
                {
                    ps3.CurrentLayer.Add(weldBevel);
                }
                if (_zonalCalBlock.ShowHAZ)
                {
                    Document.SubjectPiece.RenderHAZToLayer(ps3.CurrentLayer, false, _zonalCalBlock.ShowReportColors);
                }

                ps3.CurrentLayer.Add(wethAreaDiv3);
                // TOFD and transverse targets together, with the same dimensions, placed in the
                // right column's upper half.
                _zonalCalBlock.RenderSide(ps3, clToStartDims: true, surfaceToStartDims: true, angleDims: true, widthDims: true,
                    includeNotches: false, includeFills: false, includeVolumetrics: false,
                    includeTOFD: true, includeTransverse: true, includeMisc: false, includeSlot: false
                );
                ps3.ZoomFit(padding: true);
                var pic3 = ps3.CopyImage((int)rightWidth, (int)afterTop1Height);
                pic3.Start = new esgPoint(rightX, topY);
                pic3.End = new esgPoint(rightLastX, afterTop1Y);
                surface.CurrentLayer.Add(pic3);

            surface.CurrentLayer.Add(new esgText(Color.Black, rightTitleX, secondTopY, "Complete Overlay", TextAlignmentEnum.Middle, 0, 15));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, rightX, secondTopY, rightLastX, secondTopY));

                var ps4 = new RenderSurface() { ShowRulers = false };
                _zonalCalBlock.BuildTargets(false);
                if (_zonalCalBlock.ShowWeld)
                {
                    ps4.CurrentLayer.Add(weldBevel);
                }
                if (_zonalCalBlock.ShowHAZ)
                {
                    Document.SubjectPiece.RenderHAZToLayer(ps4.CurrentLayer, false, _zonalCalBlock.ShowReportColors);
                }

                ps4.CurrentLayer.Add(wethAreaDiv3);
                // The complete overlay turns every target group on, including slots, which no
                // other view on this page shows. It turns every dimension group off.
                _zonalCalBlock.RenderSide(ps4, clToStartDims: false, surfaceToStartDims: false, angleDims: false, widthDims: false,
                    includeNotches: true, includeFills: true, includeVolumetrics: true,
                    includeTOFD: true, includeTransverse: true, includeMisc: true, includeSlot: true
                );
                ps4.ZoomFit(padding: true);
                var pic4 = ps4.CopyImage((int)rightWidth, (int)afterTop2Height);
                pic4.Start = new esgPoint(rightX, secondTopY);
                pic4.End = new esgPoint(rightLastX, afterTop2Y);
                surface.CurrentLayer.Add(pic4);

                // Marks the overlay page done, so the next page renders the top view.
                _page2Printed = true;
        }

        /// <summary>
        /// The whole top view is drawn by the block itself using the report-colour setting, and it
        /// always takes one page.
        /// </summary>
        private void AddTopView(RenderSurface surface)
        {
            _zonalCalBlock.RenderTop(surface, true, _zonalCalBlock.ShowReportColors);
            _topPrinted = true;
        }

        /// <summary>
        /// Fills one page with a grid of target cells, continuing from _numTargetsPrinted. Cells
        /// are laid out row by row, left to right, and AddTarget draws each one at its offset. The
        /// section flag is set once the last target has been drawn, so an empty list finishes on
        /// its first call.
        /// </summary>
        private void AddTargets(RenderSurface surface)
        {
            int currentTargetOnPage = 0;
            // Cell sizes are in unscaled units: the content surface is divided by _SCALE and then
            // by the grid. Example: a 4276 by 2904 surface with a 3 by 1 grid gives cells 356 wide
            // and 726 high.
            int frameWidth = surface.Width / _SCALE;
            int frameHeight = surface.Height / _SCALE;
            int targetFrameWidth = frameWidth / _numTargetsPerRow;
            int targetFrameHeight = frameHeight / _numTargetsPerColumn;
            // This is the same list PrintPage counted pages from, so the page count and this loop
            // agree on the number of targets.
            ZoneTarget[] targetList = _zonalCalBlock.SymmetricTargets.ToArray();

            // Limits the page to one grid's worth of targets or the end of the list. Example: 7
            // targets, 3 per page and 6 already printed give min(7, 9) = 7, so the last page draws
            // one target.
            int lastTargetNumber = Math.Min(targetList.Length, _numTargetsPrinted + _numTargetsPerRow * _numTargetsPerColumn);
            for (int i = _numTargetsPrinted; i < lastTargetNumber; i++)
            {
                ZoneTarget target = targetList[i];
                // The column is the remainder and the row is the quotient of the page-local index.
                // Example: with 3 per row, index 4 goes to column 1, row 1, one cell right and one
                // cell down.
                int xOffset = currentTargetOnPage % _numTargetsPerRow * targetFrameWidth;
                int yOffset = (int)Math.Floor((double)(currentTargetOnPage / _numTargetsPerRow)) * targetFrameHeight;

                AddTarget(surface, target, targetFrameWidth, targetFrameHeight, xOffset, yOffset);

                currentTargetOnPage++;
                // Advanced for each target, so a later page starts with the next one.
                _numTargetsPrinted++;
            }

            // Equality is reached only once every target has been drawn, because the loop stops at
            // the list length.
            if (_numTargetsPrinted == targetList.Length)
                _targetsPrinted = true;
        }

        /// <summary>
        /// Draws one target cell at the origin on a fresh layer, then moves the layer to the grid
        /// offset. The cell has a name and type strip at the top, a top view and an overlap view in
        /// the middle, and a measurement table at the bottom. WTStrip targets, side-drilled holes
        /// and all other targets each get their own views and values.
        /// </summary>
        private void AddTarget(RenderSurface surface, ZoneTarget target, int targetFrameWidth, int targetFrameHeight, int xOffset, int yOffset)
        {
            // A new layer per target ensures the final Move shifts only this cell and not the
            // cells already drawn on the surface.
            var layer = new esgLayer("");
            surface.Layers.Add(layer);

            int nameSectionHeight = 40;
            int infoSectionHeight = 175;
            // The space left after the name strip (40) and the info table (175) is split 75/25
            // between the two views. Example: a cell 726 high leaves 511, giving a top view of 383
            // and an overlap view of 127 after truncation.
            int topViewHeight = (int)((targetFrameHeight - nameSectionHeight - infoSectionHeight) * 0.75);
            int overlapViewHeight = (int)((targetFrameHeight - nameSectionHeight - infoSectionHeight) * 0.25);

            // target table frame
            layer.Add(new esgRectangle(0, 0, targetFrameWidth, -targetFrameHeight));
            // The cell border spans 0 to minus the cell height. Horizontal rules mark the end of
            // the name strip, the end of the top view and the info table's header row, and a
            // vertical rule splits the name strip in half.
            layer.Add(new esgLine(0, -nameSectionHeight, targetFrameWidth, -nameSectionHeight));
            layer.Add(new esgLine(0, -(nameSectionHeight + topViewHeight), targetFrameWidth, -(nameSectionHeight + topViewHeight)));
            layer.Add(new esgLine(0, -targetFrameHeight + (infoSectionHeight - 25), targetFrameWidth, -targetFrameHeight + (infoSectionHeight - 25)));
            layer.Add(new esgLine(targetFrameWidth * .5, 0, targetFrameWidth * .5, -nameSectionHeight));

            // The name is centred in the left half of the strip and the type in the right half,
            // near three quarters of the width.
            layer.Add(new esgText(Color.Black, targetFrameWidth / 4, -20, target.Name, TextAlignmentEnum.MiddleCenter, 0, 6));
            layer.Add(new esgText(Color.Black, targetFrameWidth / 1.33, -20, target.Type.ToString(), TextAlignmentEnum.MiddleCenter, 0, 6));
            
            // target details section
            layer.Add(new esgLine(0, -targetFrameHeight + infoSectionHeight, targetFrameWidth, -targetFrameHeight + infoSectionHeight));
            // Info table rules are 25 apart, from the table top at -height + 175 down to -height +
            // 25. This gives one header row and six value rows.
            layer.Add(new esgLine(0, -targetFrameHeight + (infoSectionHeight - 25), targetFrameWidth, -targetFrameHeight + (infoSectionHeight - 25)));
            layer.Add(new esgLine(0, -targetFrameHeight + (infoSectionHeight - 50), targetFrameWidth, -targetFrameHeight + (infoSectionHeight - 50)));
            layer.Add(new esgLine(0, -targetFrameHeight + (infoSectionHeight - 75), targetFrameWidth, -targetFrameHeight + (infoSectionHeight - 75)));
            layer.Add(new esgLine(0, -targetFrameHeight + (infoSectionHeight - 100), targetFrameWidth, -targetFrameHeight + (infoSectionHeight - 100)));
            layer.Add(new esgLine(0, -targetFrameHeight + (infoSectionHeight - 125), targetFrameWidth, -targetFrameHeight + (infoSectionHeight - 125)));
            layer.Add(new esgLine(0, -targetFrameHeight + (infoSectionHeight - 150), targetFrameWidth, -targetFrameHeight + (infoSectionHeight - 150)));

            // These four types get three columns, with Actual covering the right half. All other
            // types get four columns, with separate US and DS actual columns.
            if (target.Type == CalBlockTargetTypes.TOFD || target.Type == CalBlockTargetTypes.Transverse ||
                target.Type == CalBlockTargetTypes.Slot || target.Type == CalBlockTargetTypes.Center)
            {
                // Rules at a quarter and at half the width separate Measurement, Nominal and
                // Actual.
                layer.Add(new esgLine(targetFrameWidth * .25, -(targetFrameHeight - infoSectionHeight), targetFrameWidth * .25, -targetFrameHeight));
                layer.Add(new esgLine(targetFrameWidth * .5, -(targetFrameHeight - infoSectionHeight), targetFrameWidth * .5, -targetFrameHeight));

                // Column headings sit 12 below the info table's top edge, centred in their
                // columns.
                layer.Add(new esgText(Color.Black, targetFrameWidth * .125, -(targetFrameHeight - infoSectionHeight) - 12, "Measurement", TextAlignmentEnum.MiddleCenter, 0, 4));
                layer.Add(new esgText(Color.Black, targetFrameWidth * .375, -(targetFrameHeight - infoSectionHeight) - 12, "Nominal", TextAlignmentEnum.MiddleCenter, 0, 4));
                layer.Add(new esgText(Color.Black, targetFrameWidth * .75, -(targetFrameHeight - infoSectionHeight) - 12, "Actual", TextAlignmentEnum.MiddleCenter, 0, 4));
            }
            else
            {
                layer.Add(new esgLine(targetFrameWidth * .25, -(targetFrameHeight - infoSectionHeight), targetFrameWidth * .25, -targetFrameHeight));
                layer.Add(new esgLine(targetFrameWidth * .5, -(targetFrameHeight - infoSectionHeight), targetFrameWidth * .5, -targetFrameHeight));
                layer.Add(new esgLine(targetFrameWidth * .75, -(targetFrameHeight - infoSectionHeight), targetFrameWidth * .75, -targetFrameHeight));

                layer.Add(new esgText(Color.Black, targetFrameWidth * .125, -(targetFrameHeight - infoSectionHeight) - 12, "Measurement", TextAlignmentEnum.MiddleCenter, 0, 4));
                layer.Add(new esgText(Color.Black, targetFrameWidth * .375, -(targetFrameHeight - infoSectionHeight) - 12, "Nominal", TextAlignmentEnum.MiddleCenter, 0, 4));
                layer.Add(new esgText(Color.Black, targetFrameWidth * .625, -(targetFrameHeight - infoSectionHeight) - 12, "US Actual", TextAlignmentEnum.MiddleCenter, 0, 4));
                layer.Add(new esgText(Color.Black, targetFrameWidth * .875, -(targetFrameHeight - infoSectionHeight) - 12, "DS Actual", TextAlignmentEnum.MiddleCenter, 0, 4));
            }

            // Hole targets label the fourth row Diameter and other targets label it Width. The
            // other five row labels are the same for both.
            if (ZoneTargetBuilder.IsTargetHole(target.Type))
            {
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 25), "Location", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 50), "Depth", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 75), "Angle", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 100), "Diameter", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 125), "Length", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 150), "Position", TextAlignmentEnum.BottomLeft, 0, 4));
            }
            else
            {
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 25), "Location", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 50), "Depth", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 75), "Angle", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 100), "Width", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 125), "Length", TextAlignmentEnum.BottomLeft, 0, 4));
                layer.Add(new esgText(Color.Black, 0, -targetFrameHeight + (infoSectionHeight - 150), "Position", TextAlignmentEnum.BottomLeft, 0, 4));
            }
            
            // Three kinds of drawing follow: WTStrip, side-drilled hole, and a general branch for
            // the remaining targets that reads its geometry from the target's side target.
            if (target.Type == CalBlockTargetTypes.WTStrip)
            {
                var wtStripTopView = new RenderSurface() { ShowRulers = false };

                wtStripTopView.Width = targetFrameWidth;
                wtStripTopView.Height = topViewHeight;

                // Cross-section of the pipe wall. Both circles share a centre one OD radius below
                // the origin, so the OD circle touches y 0 at x 0 and the ID circle lies Thickness
                // inside it.
                double odRadius = Document.SubjectPiece.OD / 2f;
                double idRadius = odRadius - Document.SubjectPiece.Thickness;

                var center = new esgPoint(0, -odRadius);
                var odCircle = new esgCircle(center, odRadius);
                var idCircle = new esgCircle(center, idRadius);

                // The strip edge lies at depth -Depth, Length long and centred on x 0.
                var targetLine = new esgLine(-target.Length / 2, -target.Depth, target.Length / 2, -target.Depth);
                wtStripTopView.CurrentLayer.Add(targetLine);

                // The left edge runs outward along the radius through the strip's start and is cut
                // off where it meets the OD circle; the first intersection point becomes its end.
                var topLeftAngle = center.Angle(targetLine.Start);
                var leftLine = new esgLine(targetLine.Start, targetLine.Start.Project(Document.SubjectPiece.Thickness, topLeftAngle));
                var iLeft = esgPoint.EmptyPoint;
                var iLeft2 = esgPoint.EmptyPoint;
                odCircle.Intersect(leftLine, ref iLeft, ref iLeft2);
                leftLine.End = iLeft;
                wtStripTopView.CurrentLayer.Add(leftLine);

                // The right edge drops straight down one wall thickness from the strip's other end
                // and is cut off at the ID circle.
                var rightLine = new esgLine((double)target.Length / 2, -target.Depth, (double)target.Length / 2, -target.Depth - Document.SubjectPiece.Thickness);
                var iRight = esgPoint.EmptyPoint;
                var iRight2 = esgPoint.EmptyPoint;
                idCircle.Intersect(rightLine, ref iRight, ref iRight2);
                rightLine.End = iRight;
                wtStripTopView.CurrentLayer.Add(rightLine);

                // Both arcs start 5 degrees before the right edge's angle. The ID arc ends at that
                // edge and the OD arc ends at the left edge's angle, outlining the section.
                double targetWidthAngle = center.Angle(rightLine.End);
                var idArc = new esgArc3pt(center, idRadius, targetWidthAngle - 5, targetWidthAngle);
                wtStripTopView.CurrentLayer.Add(idArc);

                var odArc = new esgArc3pt(center, odRadius, targetWidthAngle - 5, topLeftAngle);
                wtStripTopView.CurrentLayer.Add(odArc);

                var rightCenterEdgeLine = new esgLine(odArc.End, idArc.End);
                rightCenterEdgeLine.LineDashStyle = DashStyle.Dash;
                rightCenterEdgeLine.LineColor = Color.LightGray;
                wtStripTopView.CurrentLayer.Add(rightCenterEdgeLine);

                // Dimensions in this view use half text and line scale with units suppressed. The
                // depth dimension runs along x 0 from -Depth to the top surface.
                var depthDim = new esgDimension(0, -target.Depth, 0, 0, 0.8f);
                depthDim.BarHeight = 0;
                depthDim.TextScale = 0.5f;
                depthDim.LineScale = 0.5f;
                depthDim.SuppressUnit = true;

                wtStripTopView.CurrentLayer.Add(depthDim);

                var lengthDimBot = new esgDimension(targetLine.Start, targetLine.End, 0, 0.8f);
                lengthDimBot.BarHeight = -3;
                lengthDimBot.TextScale = 0.5f;
                lengthDimBot.LineScale = 0.5f;
                lengthDimBot.SuppressUnit = true;
                wtStripTopView.CurrentLayer.Add(lengthDimBot);

                // The width dimension runs from the OD arc's start to the strip's start, and its
                // length is printed in the first value row.
                var widthDim = new esgDimension(odArc.Start, targetLine.Start, 0, 0.8f);
                widthDim.BarHeight = -3;
                widthDim.TextScale = 0.5f;
                widthDim.LineScale = 0.5f;
                widthDim.SuppressUnit = true;
                wtStripTopView.CurrentLayer.Add(widthDim);

                // Angle marker at the strip's start. One arm, 8 long, points back toward the
                // circle centre along the left edge's radius; the other points toward angle 0. Its
                // sweep becomes the angle value printed below.
                var targetWidth = new esgAngle();
                targetWidth.Center = targetLine.Start;

                targetWidth.Start = targetLine.Start.Project(8, topLeftAngle - 180);
                targetWidth.End = targetLine.Start.Project(8, 0);
                targetWidth.TextScale = 0.5f;
                targetWidth.LineScale = 0.5f;
                wtStripTopView.CurrentLayer.Add(targetWidth);
                
                // Non-Z blocks are mirrored about the origin. The dimensions are added before the
                // flip, so they mirror with the geometry.
                if (!_zonalCalBlock.ZBlock)
                    wtStripTopView.CurrentLayer.FlipH(new esgPoint(0, 0));

                wtStripTopView.ZoomFit(padding: true);
                // The image is rendered at _SCALE times the cell's size in pixels, then stretched
                // over the top-view band of the cell.
                var picTopWT = wtStripTopView.CopyImage(targetFrameWidth * _SCALE, topViewHeight * _SCALE);
                picTopWT.Start = new esgPoint(0, -nameSectionHeight);
                picTopWT.End = new esgPoint(targetFrameWidth, -(nameSectionHeight + topViewHeight));
                layer.Add(picTopWT);

                // A fresh surface replaces the top-view one for the overlap view below it.
                wtStripTopView = new RenderSurface() { ShowRulers = false };

                wtStripTopView.Width = targetFrameWidth;
                wtStripTopView.Height = overlapViewHeight;
                
                // add the overlap indication line system
                var overlapLeftX = -_zonalCalBlock.OverlapWidth - 10;
                // The overlap box runs from -(OverlapWidth + 10) to OverlapWidth across, and from
                // 0 to Length + 10 along the weld. The left edge and the line at Length + 10 are
                // dashed grey; the top, the right edge and the line at Length are solid.
                var overlapRightX = _zonalCalBlock.OverlapWidth;

                var overlapBottomY1 = target.Length + 10;

                var targetOverlapLine = new esgLine(overlapLeftX, overlapBottomY1, overlapRightX, overlapBottomY1);
                targetOverlapLine.LineDashStyle = DashStyle.Dash;
                targetOverlapLine.LineColor = Color.LightGray;
                wtStripTopView.CurrentLayer.Add(targetOverlapLine);

                var overlapTopY = 0;

                var targetOverlapTopLine = new esgLine(overlapLeftX, overlapTopY, overlapRightX, overlapTopY);
                wtStripTopView.CurrentLayer.Add(targetOverlapTopLine);

                var targetOverlapLeftLine = new esgLine(overlapLeftX, overlapTopY, overlapLeftX, overlapBottomY1);
                targetOverlapLeftLine.LineDashStyle = DashStyle.Dash;
                targetOverlapLeftLine.LineColor = Color.LightGray;
                wtStripTopView.CurrentLayer.Add(targetOverlapLeftLine);

                var targetOverlapRightLine = new esgLine(overlapRightX, overlapTopY, overlapRightX, overlapBottomY1);
                wtStripTopView.CurrentLayer.Add(targetOverlapRightLine);

                // The solid line at exactly Length closes the strip's extent. The dimension on the
                // right edge measures the same 0 to Length span.
                var targetOverlapBottomLine = new esgLine(overlapRightX, target.Length, overlapLeftX, target.Length);
                wtStripTopView.CurrentLayer.Add(targetOverlapBottomLine);

                // This dimension uses scale 2, four times the top view's 0.5, with its text
                // parallel to the dimension line.
                var targetOverlapMidDim = new esgDimension(overlapRightX, 0, overlapRightX, target.Length, 0.8f);
                targetOverlapMidDim.BarHeight = -3;
                targetOverlapMidDim.SuppressUnit = true;
                targetOverlapMidDim.TextScale = 2;
                targetOverlapMidDim.LineScale = 2;
                targetOverlapMidDim.TextPosition = esgDimension.TextPositions.Parallel;
                
                wtStripTopView.CurrentLayer.Add(targetOverlapMidDim);

                // Weld centre line at x 0, spanning the whole view height.
                var midWeldLine = new esgLine(0, 0, 0, overlapBottomY1);
                midWeldLine.LineDashStyle = DashStyle.DashDotDot;
                wtStripTopView.CurrentLayer.Add(midWeldLine);

                if (_zonalCalBlock.ShowWeld)
                {
                    // The weld band spans the weld geometry's top-left x to its top-right x over
                    // the view height. With colours on it takes the weld fill and a fully
                    // transparent pen, and its two side lines are added separately so its edges
                    // still show.
                    var targetOverlapWeldRect = new esgRectangle(Document.SubjectPiece.WeldGeometry.TopLeftPoint.X, 0, Document.SubjectPiece.WeldGeometry.TopRightPoint.X, target.Length + 10);
                    
                    if (_zonalCalBlock.ShowReportColors == true)
                    {
                        targetOverlapWeldRect.FillStyle = Document.SubjectPiece.WeldGeometry.FillStyle;
                        targetOverlapWeldRect.LineStyle = new Pen(Color.FromArgb(0, 0, 0, 0));
                    }

                    wtStripTopView.CurrentLayer.Add(targetOverlapWeldRect);

                    var targetOverlapWeldLine1 = new esgLine(targetOverlapWeldRect.BottomLeft, targetOverlapWeldRect.TopLeft);
                    wtStripTopView.CurrentLayer.Add(targetOverlapWeldLine1);

                    var targetOverlapWeldLine2 = new esgLine(targetOverlapWeldRect.BottomRight, targetOverlapWeldRect.TopRight);
                    wtStripTopView.CurrentLayer.Add(targetOverlapWeldLine2);
                }

                if (_zonalCalBlock.ShowHAZ)
                {
                    // The HAZ band widens the weld band by HAZWidth on each side and reuses the
                    // weld's fill style.
                    var targetOverlapHAZRect = new esgRectangle(Document.SubjectPiece.WeldGeometry.TopLeftPoint.X - Document.SubjectPiece.HAZWidth, 0, Document.SubjectPiece.WeldGeometry.TopRightPoint.X + Document.SubjectPiece.HAZWidth, target.Length + 10);
                    
                    if (_zonalCalBlock.ShowReportColors == true)
                    {
                        targetOverlapHAZRect.FillStyle = Document.SubjectPiece.WeldGeometry.FillStyle;
                        targetOverlapHAZRect.LineStyle = new Pen(Color.FromArgb(0, 0, 0, 0));
                    }

                    wtStripTopView.CurrentLayer.Add(targetOverlapHAZRect);
                }

                // Mirrored for non-Z blocks, as in the top view, after every element has been
                // added.
                if (!_zonalCalBlock.ZBlock)
                    wtStripTopView.CurrentLayer.FlipH(new esgPoint(0, 0));

                wtStripTopView.ZoomFit(padding: true);
                var picTopOverlap = wtStripTopView.CopyImage(targetFrameWidth * _SCALE, overlapViewHeight * _SCALE);
                picTopOverlap.Start = new esgPoint(0, -(nameSectionHeight + topViewHeight));
                picTopOverlap.End = new esgPoint(targetFrameWidth, -(nameSectionHeight + topViewHeight + overlapViewHeight));
                layer.Add(picTopOverlap);

                // Values come from the drawn geometry where possible: the width dimension's length
                // and the angle marker's sweep, both taken as absolute values. The fourth row
                // shows half the block width plus the overlap width.
                var positioningLabel = $"{Math.Abs(widthDim.Length):0.00}mm";
                var angleLabel = $"{Math.Abs(targetWidth.Sweep):0.0}°";
                var overlapLabel = $"{Math.Abs(_zonalCalBlock.Width / 2 + _zonalCalBlock.OverlapWidth):0.00}mm";
                var lengthLabel = $"{target.Length:0.00}mm";
                var depthLabel = $"{target.Depth:0.00}mm";
                string xLabel = "";
                // When positions are measured from the centre, the last row shows
                // |CenterPosition|; otherwise it shows 0.00mm.
                if (_zonalCalBlock.PositionFrom == PositionFrom.Center)
                    xLabel = $"{Math.Abs(_zonalCalBlock.CenterPosition):0.00}mm";
                else
                    xLabel = $"{0:0.00}mm";

                // Values start 3 right of the quarter-width column rule and 3 below each row line.
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 25) - 3, positioningLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 50) - 3, depthLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 75) - 3, angleLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 100) - 3, overlapLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 125) - 3, lengthLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 150) - 3, xLabel, TextAlignmentEnum.BottomLeft, 0, 5));
            }
            else if (target.Type == CalBlockTargetTypes.SideDrilledHole)
            {
                // add the side drilled hole top view
                var holeTopView = new RenderSurface() { ShowRulers = false };
                
                holeTopView.Width = targetFrameWidth;
                holeTopView.Height = topViewHeight;

                // Same pipe cross-section as the WTStrip view: a shared centre one OD radius below
                // the origin.
                double odRadius = Document.SubjectPiece.OD / 2f;
                double idRadius = odRadius - Document.SubjectPiece.Thickness;

                var center = new esgPoint(0, -odRadius);

                // Half the target length is treated as an arc length on the OD and converted to
                // degrees either side of 90. Example: OD 200 (radius 100) and length 20 give 10 /
                // 628.3 × 360 = 5.73°, so the angles are 84.27° and 95.73°.
                var beginAngle = 90 - target.Length / 2 / (odRadius * 2 * Math.PI) * 360;
                var endAngle = 90 + target.Length / 2 / (odRadius * 2 * Math.PI) * 360;

                // The depth line and the begin-angle radius are built only to be intersected and
                // are not added to the layer. Their crossing becomes the hole's start point.
                var topLine = new esgLine(-target.Length, -target.Depth, target.Length, -target.Depth);
                topLine.Reflective = true;

                var rightTopRadius = new esgLine(center.Project(idRadius, beginAngle), center.Project(odRadius, beginAngle));
                rightTopRadius.Reflective = true;

                esgPoint iRightTop;
                topLine.Intersect(rightTopRadius, out iRightTop);

                // The end-angle radius is drawn solid. A dashed grey copy 3 degrees further out,
                // and arcs that extend 3 degrees past both angles, frame the section.
                var rightBotRadius = new esgLine(center.Project(idRadius, endAngle), center.Project(odRadius, endAngle));
                rightBotRadius.Reflective = true;
                holeTopView.CurrentLayer.Add(rightBotRadius);

                var rightBotExtendedRadius = new esgLine(center.Project(idRadius, endAngle + 3), center.Project(odRadius, endAngle + 3));
                rightBotExtendedRadius.LineDashStyle = DashStyle.Dash;
                rightBotExtendedRadius.LineColor = Color.LightGray;
                holeTopView.CurrentLayer.Add(rightBotExtendedRadius);

                var idArc = new esgArc3pt(center, idRadius, beginAngle - 3, endAngle + 3);
                holeTopView.CurrentLayer.Add(idArc);

                var odArc = new esgArc3pt(center, odRadius, beginAngle - 3, endAngle + 3);
                holeTopView.CurrentLayer.Add(odArc);

                var rightCenterEdgeLine = new esgLine(odArc.End, idArc.End);
                rightCenterEdgeLine.LineDashStyle = DashStyle.Dash;
                rightCenterEdgeLine.LineColor = Color.LightGray;
                holeTopView.CurrentLayer.Add(rightCenterEdgeLine);

                // A flat hole drawn from the computed start point at angle 180, with the target's
                // width as its bore. UpdateDynamics is called before the dimensions below read the
                // hole's Start, End and TopLine points.
                var holeFlat = new esgTargetFlatHole();
                holeFlat.StartPoint = iRightTop;
                holeFlat.Angle = 180;
                holeFlat.BoreSize = target.Width;
                holeFlat.Selectable = false;
                holeFlat.Reflective = true;
                holeFlat.UpdateDynamics(holeTopView);
                
                holeTopView.CurrentLayer.Add(holeFlat);

                var depthDim2 = new esgDimension(0, 0, 0, -target.Depth, 0.8f);
                depthDim2.BarHeight = -1;
                depthDim2.TextScale = 0.5f;
                depthDim2.LineScale = 0.5f;
                depthDim2.SuppressUnit = true;
                depthDim2.TextPosition = esgDimension.TextPositions.Parallel;
                holeTopView.CurrentLayer.Add(depthDim2);

                // Hole length, outer length to the end radius, and two widths to the end radius
                // are drawn with bar heights 3, 3, 5 and 7.
                var lengthDim = new esgDimension(holeFlat.Start, holeFlat.End, 0, 0.8f);
                lengthDim.BarHeight = 3;
                lengthDim.TextScale = 0.5f;
                lengthDim.LineScale = 0.5f;
                lengthDim.SuppressUnit = true;
                holeTopView.CurrentLayer.Add(lengthDim);

                var outerLengthDim = new esgDimension(holeFlat.TopLine.End, rightBotRadius.End, 0, 0.8f);
                outerLengthDim.BarHeight = 3;
                outerLengthDim.TextScale = 0.5f;
                outerLengthDim.LineScale = 0.5f;
                outerLengthDim.SuppressUnit = true;
                holeTopView.CurrentLayer.Add(outerLengthDim);

                var width1Dim = new esgDimension(holeFlat.End, rightBotRadius.End, 0, 0.8f);
                width1Dim.BarHeight = 5;
                width1Dim.TextScale = 0.5f;
                width1Dim.LineScale = 0.5f;
                width1Dim.SuppressUnit = true;
                holeTopView.CurrentLayer.Add(width1Dim);

                var width2Dim = new esgDimension(holeFlat.TopLine.Start, rightBotRadius.End, 0, 0.8f);
                width2Dim.BarHeight = 7;
                width2Dim.TextScale = 0.5f;
                width2Dim.LineScale = 0.5f;
                width2Dim.SuppressUnit = true;
                holeTopView.CurrentLayer.Add(width2Dim);

                // Angle marker at the hole's end. One arm points opposite the end-angle direction
                // and the other points toward angle 0.
                var targetWidth = new esgAngle();
                targetWidth.Center = holeFlat.End;

                targetWidth.Start = holeFlat.End.Project(8, endAngle - 180);
                targetWidth.End = holeFlat.End.Project(8, 0);
                targetWidth.TextScale = 0.5f;
                holeTopView.CurrentLayer.Add(targetWidth);

                // Arc dimensions on the OD: one from the end angle to the top at 90°, and one from
                // the end angle to the begin angle with a taller handle.
                var odCamArc = new esgArcDimension(center, odRadius, endAngle, 90, ArcDirections.CounterClockwise);
                odCamArc.HandleHeight = 3;
                odCamArc.LineColor = Controller.Options.DimensionLineColor;
                odCamArc.TextScale = 0.5f;

                holeTopView.CurrentLayer.Add(odCamArc);

                // A dashed line as long as width1Dim starts at the flaw arc's end and points
                // opposite the begin angle.
                double otherFlawLength = width1Dim.Length;
                var odFlawArc = new esgArcDimension(center, odRadius, endAngle, beginAngle, ArcDirections.CounterClockwise);
                odFlawArc.HandleHeight = 6;
                odFlawArc.LineColor = Controller.Options.DimensionLineColor;
                odFlawArc.TextScale = 0.5f;
                holeTopView.CurrentLayer.Add(odFlawArc);

                var otherFlawLine = new esgLine(odFlawArc.End, odFlawArc.End.Project(otherFlawLength, beginAngle + 180));
                otherFlawLine.LineColor = Controller.Options.DimensionLineColor;
                otherFlawLine.LineDashStyle = DashStyle.Dash;
                holeTopView.CurrentLayer.Add(otherFlawLine);

                // The sweep is read before any flip, so the printed angle comes from the unflipped
                // drawing.
                double targetAngle = targetWidth.Sweep;

                // Downstream holes are mirrored, and the hole is updated again so its derived
                // points follow the flipped layer. The Z-block mirror below comes after this one,
                // so a downstream target on a non-Z block is flipped twice.
                if (target.Stream == CalBlockSides.Downstream)
                {
                    holeTopView.CurrentLayer.FlipH();
                    holeFlat.UpdateDynamics(holeTopView);
                }

                if (!_zonalCalBlock.ZBlock)
                    holeTopView.CurrentLayer.FlipH(new esgPoint(0, 0));

                holeTopView.ZoomFit(padding: true);
                // Rendered at _SCALE times the top-view band's size and stretched over it.
                var picTopSideHole = holeTopView.CopyImage(targetFrameWidth * _SCALE, topViewHeight * _SCALE);
                picTopSideHole.Start = new esgPoint(0, -nameSectionHeight);
                picTopSideHole.End = new esgPoint(targetFrameWidth, -(nameSectionHeight + topViewHeight));
                layer.Add(picTopSideHole);


                // Fresh surface for the overlap band.
                holeTopView = new RenderSurface() { ShowRulers = false };

                holeTopView.Width = targetFrameWidth;
                holeTopView.Height = overlapViewHeight;

                // The overlap view needs the side target as an esgTargetSideHole. Any other type
                // throws InvalidCastException here.
                var holeSideDrilled = (esgTargetSideHole)target.SideTarget;

                // The top-down hole shape is a separate object copied from the side hole's
                // settings.
                var holeSideDrilledTop = new esgTargetSideHoleTop();
                holeSideDrilledTop.Copy(holeSideDrilled);
                holeTopView.CurrentLayer.Add(holeSideDrilledTop);

                double holeTop, holeBottom;

                // Upstream holes run from Position forward by Length, and other holes run back by
                // Length, each with 10 extra at both ends. Example: Position 50 and Length 20 give
                // 40 to 80 upstream and 20 to 60 otherwise.
                if (target.Stream == CalBlockSides.Upstream)
                {
                    // The diameter dimension sits 2 right of the hole's edge, across its extrude
                    // depth. The size dimension sits 2 past the far extrude face for upstream
                    // holes and 2 past the near face otherwise.
                    var holeDia = new esgDimension(holeSideDrilled.Center.X + target.Width / 2 + 2, holeSideDrilled.ExtrudeZ + holeSideDrilled.ExtrudeDepth, holeSideDrilled.Center.X + target.Width / 2 + 2, holeSideDrilled.ExtrudeZ, 0.8f);
                    holeDia.SuppressUnit = true;
                    holeDia.BarHeight = 6;
                    holeDia.TextScale = 2;
                    holeDia.LineScale = 2;
                    holeDia.TextPosition = esgDimension.TextPositions.Parallel;
                    holeTopView.CurrentLayer.Add(holeDia);

                    var holeSize = new esgDimension(holeSideDrilled.Center.X - target.Width / 2, holeSideDrilled.ExtrudeZ + holeSideDrilled.ExtrudeDepth + 2, holeSideDrilled.Center.X + target.Width / 2, holeSideDrilled.ExtrudeZ + holeSideDrilled.ExtrudeDepth + 2, 0.8f);
                    holeSize.SuppressUnit = true;
                    holeSize.BarHeight = 6;
                    holeSize.TextScale = 2;
                    holeSize.LineScale = 2;
                    holeTopView.CurrentLayer.Add(holeSize);

                    // holeTop and holeBottom bound the dashed overlap lines, the weld and HAZ
                    // bands, and the centre line.
                    holeTop = (target.Position - 10);
                    holeBottom = target.Position + target.Length + 10;

                    // Upstream, the solid lines are the line across the view at the target
                    // position and the edge at OverlapWidth from holeTop to the position. The
                    // other edges are dashed grey, including an edge 10 further out below the
                    // position.
                    var targetOverlapLine = new esgLine(-_zonalCalBlock.OverlapWidth - 10, holeTop, _zonalCalBlock.OverlapWidth, holeTop);
                    targetOverlapLine.LineDashStyle = DashStyle.Dash;
                    targetOverlapLine.LineColor = Color.LightGray;
                    holeTopView.CurrentLayer.Add(targetOverlapLine);

                    var targetOverlapLine2 = new esgLine(-_zonalCalBlock.OverlapWidth - 10, holeBottom, _zonalCalBlock.OverlapWidth + 10, holeBottom);
                    targetOverlapLine2.LineDashStyle = DashStyle.Dash;
                    targetOverlapLine2.LineColor = Color.LightGray;
                    holeTopView.CurrentLayer.Add(targetOverlapLine2);

                    var targetOverlapLine3 = new esgLine(-_zonalCalBlock.OverlapWidth - 10, holeTop, -_zonalCalBlock.OverlapWidth - 10, holeBottom);
                    targetOverlapLine3.LineDashStyle = DashStyle.Dash;
                    targetOverlapLine3.LineColor = Color.LightGray;
                    holeTopView.CurrentLayer.Add(targetOverlapLine3);

                    // The line at target.Position is solid and runs from -(OverlapWidth + 10) to
                    // OverlapWidth + 10.
                    var targetOverlapLine4 = new esgLine(-_zonalCalBlock.OverlapWidth - 10, target.Position, _zonalCalBlock.OverlapWidth + 10, target.Position);
                    holeTopView.CurrentLayer.Add(targetOverlapLine4);

                    var targetOverlapLine5 = new esgLine(_zonalCalBlock.OverlapWidth, holeTop, _zonalCalBlock.OverlapWidth, target.Position);
                    holeTopView.CurrentLayer.Add(targetOverlapLine5);

                    var targetOverlapLine6 = new esgLine(_zonalCalBlock.OverlapWidth + 10, target.Position, _zonalCalBlock.OverlapWidth + 10, holeBottom);
                    targetOverlapLine6.LineDashStyle = DashStyle.Dash;
                    targetOverlapLine6.LineColor = Color.LightGray;
                    holeTopView.CurrentLayer.Add(targetOverlapLine6);
                }
                else
                {
                    var holeDia = new esgDimension(holeSideDrilled.Center.X + target.Width / 2 + 2, holeSideDrilled.ExtrudeZ, holeSideDrilled.Center.X + target.Width / 2 + 2, holeSideDrilled.ExtrudeZ + holeSideDrilled.ExtrudeDepth, 0.8f);
                    holeDia.SuppressUnit = true;
                    holeDia.BarHeight = 6;
                    holeDia.TextScale = 2;
                    holeDia.LineScale = 2;
                    holeDia.TextPosition = esgDimension.TextPositions.Parallel;
                    holeTopView.CurrentLayer.Add(holeDia);

                    var holeSize = new esgDimension(holeSideDrilled.Center.X - target.Width / 2, holeSideDrilled.ExtrudeZ + 2, holeSideDrilled.Center.X + target.Width / 2, holeSideDrilled.ExtrudeZ + 2, 0.8f);
                    holeSize.SuppressUnit = true;
                    holeSize.BarHeight = 6;
                    holeSize.TextScale = 2;
                    holeSize.LineScale = 2;
                    holeTopView.CurrentLayer.Add(holeSize);

                    holeTop = (target.Position - target.Length - 10);
                    holeBottom = target.Position + 10;

                    // Mirror of the upstream set: the solid edge is at -OverlapWidth, running from
                    // the position to holeBottom, and the dashed edge 10 further out runs from
                    // holeTop to the position.
                    var targetOverlapLine = new esgLine(-_zonalCalBlock.OverlapWidth, holeBottom, _zonalCalBlock.OverlapWidth + 10, holeBottom);
                    targetOverlapLine.LineDashStyle = DashStyle.Dash;
                    targetOverlapLine.LineColor = Color.LightGray;
                    holeTopView.CurrentLayer.Add(targetOverlapLine);

                    var targetOverlapLine2 = new esgLine(-_zonalCalBlock.OverlapWidth - 10, holeTop, _zonalCalBlock.OverlapWidth + 10, holeTop);
                    targetOverlapLine2.LineDashStyle = DashStyle.Dash;
                    targetOverlapLine2.LineColor = Color.LightGray;
                    holeTopView.CurrentLayer.Add(targetOverlapLine2);

                    var targetOverlapLine3 = new esgLine(_zonalCalBlock.OverlapWidth + 10, holeTop, _zonalCalBlock.OverlapWidth + 10, holeBottom);
                    targetOverlapLine3.LineDashStyle = DashStyle.Dash;
                    targetOverlapLine3.LineColor = Color.LightGray;
                    holeTopView.CurrentLayer.Add(targetOverlapLine3);

                    var targetOverlapLine4 = new esgLine(-_zonalCalBlock.OverlapWidth - 10, target.Position, _zonalCalBlock.OverlapWidth + 10, target.Position);
                    holeTopView.CurrentLayer.Add(targetOverlapLine4);

                    var targetOverlapLine5 = new esgLine(-_zonalCalBlock.OverlapWidth, target.Position, -_zonalCalBlock.OverlapWidth, holeBottom);
                    holeTopView.CurrentLayer.Add(targetOverlapLine5);

                    var targetOverlapLine6 = new esgLine(-_zonalCalBlock.OverlapWidth - 10, holeTop, -_zonalCalBlock.OverlapWidth - 10, target.Position);
                    targetOverlapLine6.LineDashStyle = DashStyle.Dash;
                    targetOverlapLine6.LineColor = Color.LightGray;
                    holeTopView.CurrentLayer.Add(targetOverlapLine6);
                }

                // Weld centre line spanning holeTop to holeBottom.
                var midWeldLine = new esgLine(0, holeTop, 0, holeBottom);
                midWeldLine.LineDashStyle = DashStyle.DashDotDot;
                holeTopView.CurrentLayer.Add(midWeldLine);

                if (_zonalCalBlock.ShowWeld)
                {
                    // Weld band over holeTop to holeBottom, with the same colour rules as the
                    // WTStrip view.
                    var targetOverlapWeldRect = new esgRectangle(Document.SubjectPiece.WeldGeometry.TopLeftPoint.X, holeTop, Document.SubjectPiece.WeldGeometry.TopRightPoint.X, holeBottom);
                    
                    if (_zonalCalBlock.ShowReportColors == true)
                    {
                        targetOverlapWeldRect.FillStyle = Document.SubjectPiece.WeldGeometry.FillStyle;
                        targetOverlapWeldRect.LineStyle = new Pen(Color.FromArgb(0, 0, 0, 0));
                    }

                    holeTopView.CurrentLayer.Add(targetOverlapWeldRect);

                    var targetOverlapWeldLine1 = new esgLine(targetOverlapWeldRect.BottomLeft, targetOverlapWeldRect.TopLeft);
                    holeTopView.CurrentLayer.Add(targetOverlapWeldLine1);

                    var targetOverlapWeldLine2 = new esgLine(targetOverlapWeldRect.BottomRight, targetOverlapWeldRect.TopRight);
                    holeTopView.CurrentLayer.Add(targetOverlapWeldLine2);
                }

                if (_zonalCalBlock.ShowHAZ)
                {
                    var targetOverlapHAZRect = new esgRectangle(Document.SubjectPiece.WeldGeometry.TopLeftPoint.X - Document.SubjectPiece.HAZWidth, holeTop, Document.SubjectPiece.WeldGeometry.TopRightPoint.X + Document.SubjectPiece.HAZWidth, holeBottom);
                    
                    if (_zonalCalBlock.ShowReportColors == true)
                    {
                        targetOverlapHAZRect.FillStyle = Document.SubjectPiece.WeldGeometry.FillStyle;
                        targetOverlapHAZRect.LineStyle = new Pen(Color.FromArgb(0, 0, 0, 0));
                    }

                    holeTopView.CurrentLayer.Add(targetOverlapHAZRect);
                }

                if (!_zonalCalBlock.ZBlock)
                    holeTopView.CurrentLayer.FlipH(new esgPoint(0, 0));

                holeTopView.ZoomFit(padding: true);
                // Rendered at _SCALE times the overlap band's size and stretched over it.
                var picTopSideHole2 = holeTopView.CopyImage(targetFrameWidth * _SCALE, overlapViewHeight * _SCALE);
                picTopSideHole2.Start = new esgPoint(0, -(nameSectionHeight + topViewHeight));
                picTopSideHole2.End = new esgPoint(targetFrameWidth, -(nameSectionHeight + topViewHeight + overlapViewHeight));

                layer.Add(picTopSideHole2);

                // The first row comes from the outer length dimension, the angle from the sweep
                // captured before flipping, and the fourth row from the target's own width.
                var positioningLabel = $"{Math.Abs(outerLengthDim.Length):0.00}mm";
                var angleLabel = $"{targetAngle:0.0}°";
                var widthLabel = $"{Math.Abs(target.Width):0.00}mm";
                var lengthLabel = $"{target.Length:0.00}mm";
                var depthLabel = $"{target.Depth:0.00}mm";
                var xLabel = "";
                // For centre-referenced positions, the distance between Position and
                // CenterPosition is printed. Otherwise PositionRelative is printed as is.
                if (_zonalCalBlock.PositionFrom == PositionFrom.Center)
                    xLabel = $"{Math.Abs(target.Position - _zonalCalBlock.CenterPosition):0.00}mm";
                else
                    xLabel = $"{target.PositionRelative:0.00}mm";

                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 25) - 3, positioningLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 50) - 3, depthLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 75) - 3, angleLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 100) - 3, widthLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 125) - 3, lengthLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 150) - 3, xLabel, TextAlignmentEnum.BottomLeft, 0, 5));

                // Tolerance texts sit at x 40, 13 below each of the first five row lines. The last
                // row has none.
                layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 38), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 63), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 88), "± 1.0°", TextAlignmentEnum.BottomLeft, 0, 3));
                layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 113), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 138), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
            }
            else
            {
                // GetSideTargetGeo returns the side target's geometry through out parameters. Only
                // locationLength, overlapLocationLength and corDistance are read below.
                double startPointX, endPointX, topLineLength, extrudeDepth, extrudeZ, topRightLineAngle, topLeftLineAngle, corLength, topLeftCorLength, topLeftCorToRightLength, topLeftCorToRightTargetLength, overlapWidth, targetLength, locationLength, overlapLocationLength, corDistance;
                target.GetSideTargetGeo(out startPointX, out endPointX, out topLineLength, out extrudeDepth, out extrudeZ, out topRightLineAngle, out topLeftLineAngle, out corLength, out topLeftCorLength, out topLeftCorToRightLength, out topLeftCorToRightTargetLength, out overlapWidth, out targetLength, out locationLength, out overlapLocationLength, out corDistance);

                string lengthLabel;

                // Exact equality test: when the location length equals the overlap width, the
                // overlap location length is shown instead.
                if (Math.Abs(locationLength) == _zonalCalBlock.OverlapWidth)
                    lengthLabel = $"{Math.Abs(overlapLocationLength):0.00}mm";
                else
                    lengthLabel = $"{Math.Abs(locationLength):0.00}mm";

                string positionLabel;
                if (_zonalCalBlock.PositionFrom == PositionFrom.Center)
                    positionLabel = $"{Math.Abs(target.Position - _zonalCalBlock.CenterPosition):0.00}mm";
                else
                    positionLabel = $"{target.PositionRelative:0.00}mm";

                // 90 stays 90, and other angles are reduced modulo 90. Example: 135 gives 45, 180
                // gives 0 and 60 stays 60. A negative angle keeps its sign under C#'s % operator.
                double angle = target.Angle == 90 ? 90 : (target.Angle % 90);
                string angleLabel = $"{angle:0.0}";
                angleLabel = $"{angleLabel}°";
                string widthLabel = $"{target.Width:0.00}mm";
                // The Length row prints the target's Length, and the second row prints
                // corDistance.
                string topRightWidthLabel = $"{target.Length:0.00}mm";
                string cor = $"{corDistance:0.00}mm";
                
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight  + (infoSectionHeight - 25) - 3, lengthLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 50) - 3, cor, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 75) - 3, angleLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 100) - 3, widthLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 125) - 3, topRightWidthLabel, TextAlignmentEnum.BottomLeft, 0, 5));
                layer.Add(new esgText(Color.Black, targetFrameWidth * 0.25 + 3, -targetFrameHeight + (infoSectionHeight - 150) - 3, positionLabel, TextAlignmentEnum.BottomLeft, 0, 5));

                // Tolerances are chosen by the side target's type. Notches differ from flat and
                // side holes in the first, second, fourth and fifth rows, and any other type gets
                // no tolerance text.
                switch (target.SideTarget)
                {
                    case esgTargetNotch _:
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 38), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 63), "± 0.1mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 88), "± 1.0°", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 113), "± 0.5mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 138), "± 0.5mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        break;
                    case esgTargetFlatHole _:
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 38), "± 0.1mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 63), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 88), "± 1.0°", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 113), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 138), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        break;
                    case esgTargetSideHole _:
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 38), "± 0.1mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 63), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 88), "± 1.0°", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 113), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        layer.Add(new esgText(Color.Black, 40, -targetFrameHeight + (infoSectionHeight - 138), "± 0.2mm", TextAlignmentEnum.BottomLeft, 0, 3));
                        break;
                }


                // add the notch or flat bottom top view
                var notchTopView = new RenderSurface() { ShowRulers = false };

                // Top band: a cross-section of the side target with its dimensions, the weld
                // bevel, HAZ, the block edges and the centre line.
                notchTopView.Width = targetFrameWidth;
                notchTopView.Height = topViewHeight;

                // Adds a copy of the target's SideTarget object to this surface, so the flip below
                // leaves the target's own geometry untouched.
                notchTopView.CurrentLayer.Add(target.SideTarget.Clone());
                // Side target dimensions are rendered into the same layer, so they mirror with it.
                target.RenderSideDims(notchTopView.CurrentLayer);

                if (_zonalCalBlock.ShowWeld)
                {
                    // A new clone each time, with its fill cleared when colours are off, so the
                    // document's bevel is not modified.
                    esgWeldBevel weldOrientationLayer = (esgWeldBevel)Document.SubjectPiece.AdvancedWeldBevel.Clone();

                    if (_zonalCalBlock.ShowReportColors == false)
                        weldOrientationLayer.FillStyle = null;

                    notchTopView.CurrentLayer.Add(weldOrientationLayer);
                }

                if (_zonalCalBlock.ShowHAZ)
                {
                    Document.SubjectPiece.RenderHAZToLayer(notchTopView.CurrentLayer, false, _zonalCalBlock.ShowReportColors);
                }

                _zonalCalBlock.RenderEdges(notchTopView.CurrentLayer, -1, -1);

                var weldAreaDiv = new esgLine(0, 1, 0, -Document.SubjectPiece.Thickness - 1);
                weldAreaDiv.LineDashStyle = DashStyle.DashDotDot;
                notchTopView.CurrentLayer.Add(weldAreaDiv);

                // Mirrored for non-Z blocks after every element, including the cloned side target,
                // is in place.
                if (!_zonalCalBlock.ZBlock)
                    notchTopView.CurrentLayer.FlipH(new esgPoint(0, 0));

                notchTopView.ZoomFit(padding: true);
                var picTopNotch = notchTopView.CopyImage(targetFrameWidth * _SCALE, topViewHeight * _SCALE);
                picTopNotch.Start = new esgPoint(0, -nameSectionHeight);
                picTopNotch.End = new esgPoint(targetFrameWidth, -(nameSectionHeight + topViewHeight));
                
                layer.Add(picTopNotch);
                
                // Second surface for the overlap band below the top view.
                notchTopView = new RenderSurface() { ShowRulers = false };

                notchTopView.Width = targetFrameWidth;
                notchTopView.Height = overlapViewHeight;
                
                // add the overlap indication line system
                double yBottom = target.Position + 10;
                // The default band is Position ± 10. Notches replace it with their own extrude
                // edges ± 5, while flat holes keep it.
                double yTop = target.Position - 10;

                // Notches and flat holes are drawn as top-down shapes copied from the side target.
                // Any other side target type adds no shape or dimension in this block.
                if (target.SideTarget is esgTargetNotch)
                {
                    var targetNotch = (esgTargetNotch)target.SideTarget;
                    var targetNotchTop = new esgTargetNotchTop();
                    targetNotchTop.Copy(targetNotch);
                    notchTopView.CurrentLayer.Add(targetNotchTop);
                
                    var targetLeftX = Math.Min(targetNotch.TopLine.Start.X, targetNotch.TopLine.End.X);
                    var targetRightX = Math.Max(targetNotch.TopLine.Start.X, targetNotch.TopLine.End.X);

                    // The top and back edges have the same value, ExtrudeZ minus half the depth;
                    // the bottom edge is ExtrudeZ plus half.
                    var ExtrudeTopEdge = targetNotch.ExtrudeZ - targetNotch.ExtrudeDepth / 2;
                    var ExtrudeBottomEdge = targetNotch.ExtrudeZ + targetNotch.ExtrudeDepth / 2;
                    var extrudeBackEdge = targetNotch.ExtrudeZ - targetNotch.ExtrudeDepth / 2;

                    yBottom = ExtrudeBottomEdge + 5;
                    yTop = ExtrudeTopEdge - 5;

                    // Length dimension 1 out from the notch's right side, and width dimension 1
                    // below its bottom edge.
                    var notchLength = new esgDimension(targetRightX + 1, ExtrudeBottomEdge, targetRightX + 1, ExtrudeTopEdge, 0.8f);
                    notchLength.SuppressUnit = true;
                    notchLength.BarHeight = 3;
                    notchLength.TextScale = 1;
                    notchLength.LineScale = 1;
                    notchLength.TextPosition = esgDimension.TextPositions.Parallel;
                    notchTopView.CurrentLayer.Add(notchLength);

                    var notchWidth = new esgDimension(targetLeftX, ExtrudeBottomEdge + 1, targetRightX, ExtrudeBottomEdge + 1, 0.8f);
                    notchWidth.SuppressUnit = true;
                    notchWidth.BarHeight = 3;
                    notchWidth.TextScale = 1;
                    notchWidth.LineScale = 1;
                    notchTopView.CurrentLayer.Add(notchWidth);

                    // Radiused notches get one extra dimension. Transverse ones get an orientation
                    // span, widened by half the length on both sides, just above the back edge.
                    // Others get a radius span on the left, extended by half the top line's width
                    // past both edges.
                    if (targetNotch.Radiused == true)
                    {
                        if (target.Type == CalBlockTargetTypes.Transverse)
                        {
                            var notchOrient = new esgDimension(targetLeftX - target.Length / 2, extrudeBackEdge - 1, targetRightX + target.Length / 2, extrudeBackEdge - 1, 0.8f);
                            notchOrient.SuppressUnit = true;
                            notchOrient.BarHeight = -3;
                            notchOrient.TextScale = 1;
                            notchOrient.LineScale = 1;
                            notchTopView.CurrentLayer.Add(notchOrient);
                        }
                        else
                        {
                            var notchRadius = new esgDimension(targetLeftX - 1, ExtrudeBottomEdge + targetNotch.TopLine.Width / 2, targetLeftX - 1, ExtrudeTopEdge - targetNotch.TopLine.Width / 2, 0.8f);
                            notchRadius.SuppressUnit = true;
                            notchRadius.BarHeight = -3;
                            notchRadius.TextScale = 1;
                            notchRadius.LineScale = 1;
                            notchRadius.TextPosition = esgDimension.TextPositions.Parallel;
                            notchTopView.CurrentLayer.Add(notchRadius);
                        }
                    }
                }
                else if (target.SideTarget is esgTargetFlatHole)
                {
                    var targetFlat = (esgTargetFlatHole)target.SideTarget;
                    var targetFlatTop = new esgTargetFlatHoleTop();
                    targetFlatTop.Copy(targetFlat);
                    notchTopView.CurrentLayer.Add(targetFlatTop);

                    // Flat holes get a single dimension across their extrude depth, placed half
                    // the target width to the right of the hole's end x.
                    var flatBottomRadius = new esgDimension(targetFlat.End.X + target.Width / 2, targetFlat.ExtrudeZ + targetFlat.ExtrudeDepth / 2, targetFlat.End.X + target.Width / 2, targetFlat.ExtrudeZ - targetFlat.ExtrudeDepth / 2, 0.8f);
                    flatBottomRadius.SuppressUnit = true;
                    flatBottomRadius.BarHeight = 3;
                    flatBottomRadius.TextScale = 1;
                    flatBottomRadius.LineScale = 1;
                    flatBottomRadius.TextPosition = esgDimension.TextPositions.Parallel;
                    notchTopView.CurrentLayer.Add(flatBottomRadius);
                }

                // Centre line over the band, from yTop to yBottom.
                var targetOverlapLine = new esgLine(0, yTop, 0, yBottom);
                targetOverlapLine.LineDashStyle = DashStyle.DashDotDot;
                notchTopView.CurrentLayer.Add(targetOverlapLine);

                // The overlap box spans ±OverlapWidth. For centre-section targets the right edge
                // moves out to at least 5 past the side target's end, and that edge is dashed
                // instead of solid.
                var overlapLeftX = -_zonalCalBlock.OverlapWidth;
                var overlapRightX = _zonalCalBlock.OverlapWidth;

                // Cast to esgTargetLine, so a centre-section side target of an unrelated type
                // throws here.
                if(target.Section == CalBlockSides.Center)
                    overlapRightX = Math.Max(overlapRightX, ((esgTargetLine)target.SideTarget).End.X + 5);

                var topBackLine = new esgLine(overlapLeftX, yBottom, overlapRightX, yBottom);
                topBackLine.LineDashStyle = DashStyle.Dash;
                topBackLine.LineColor = Color.LightGray;
                notchTopView.CurrentLayer.Add(topBackLine);

                var topFrontLine = new esgLine(overlapLeftX, yTop, overlapRightX, yTop);
                topFrontLine.LineDashStyle = DashStyle.Dash;
                topFrontLine.LineColor = Color.LightGray;
                notchTopView.CurrentLayer.Add(topFrontLine);

                var topLeftLine = new esgLine(overlapLeftX, yTop, overlapLeftX, yBottom);
                topLeftLine.LineDashStyle = DashStyle.Dash;
                topLeftLine.LineColor = Color.LightGray;
                notchTopView.CurrentLayer.Add(topLeftLine);

                var topRightLine = new esgLine(overlapRightX, yTop, overlapRightX, yBottom);
                notchTopView.CurrentLayer.Add(topRightLine);

                if (target.Section == CalBlockSides.Center)
                {
                    topRightLine.LineDashStyle = DashStyle.Dash;
                    topRightLine.LineColor = Color.LightGray;
                }

                // The weld and HAZ bands follow the same rules as in the other overlap views, over
                // yTop to yBottom.
                if (_zonalCalBlock.ShowWeld)
                {
                    var targetOverlapWeldRect = new esgRectangle(Document.SubjectPiece.WeldGeometry.TopLeftPoint.X, yTop, Document.SubjectPiece.WeldGeometry.TopRightPoint.X, yBottom);
                    
                    if (_zonalCalBlock.ShowReportColors == true)
                    {
                        targetOverlapWeldRect.FillStyle = Document.SubjectPiece.WeldGeometry.FillStyle;
                        targetOverlapWeldRect.LineStyle = new Pen(Color.FromArgb(0, 0, 0, 0));
                    }
                    
                    notchTopView.CurrentLayer.Add(targetOverlapWeldRect);

                    var targetOverlapWeldLine1 = new esgLine(targetOverlapWeldRect.BottomLeft, targetOverlapWeldRect.TopLeft);
                    notchTopView.CurrentLayer.Add(targetOverlapWeldLine1);

                    var targetOverlapWeldLine2 = new esgLine(targetOverlapWeldRect.BottomRight, targetOverlapWeldRect.TopRight);
                    notchTopView.CurrentLayer.Add(targetOverlapWeldLine2);
                }

                if (_zonalCalBlock.ShowHAZ)
                {
                    var targetOverlapHAZRect = new esgRectangle(Document.SubjectPiece.WeldGeometry.TopLeftPoint.X - Document.SubjectPiece.HAZWidth, yTop, Document.SubjectPiece.WeldGeometry.TopRightPoint.X + Document.SubjectPiece.HAZWidth, yBottom);
                    
                    if (_zonalCalBlock.ShowReportColors == true)
                    {
                        targetOverlapHAZRect.FillStyle = Document.SubjectPiece.WeldGeometry.FillStyle;
                        targetOverlapHAZRect.LineStyle = new Pen(Color.FromArgb(0, 0, 0, 0));
                    }

                    notchTopView.CurrentLayer.Add(targetOverlapHAZRect);
                }

                if (!_zonalCalBlock.ZBlock)
                    notchTopView.CurrentLayer.FlipH(new esgPoint(0, 0));

                notchTopView.ZoomFit(padding: true);
                // Rendered at _SCALE times the overlap band's size and stretched across it.
                var picTopTarget = notchTopView.CopyImage(targetFrameWidth * _SCALE, overlapViewHeight * _SCALE);
                picTopTarget.Start = new esgPoint(0, -(nameSectionHeight + topViewHeight));
                picTopTarget.End = new esgPoint(targetFrameWidth, -(nameSectionHeight + topViewHeight + overlapViewHeight));
                
                layer.Add(picTopTarget);
            }

            // Moves the finished cell into its grid slot. Rows are offset downward, so y is
            // negated.
            layer.Move(xOffset, -yOffset);
        }
        
        /// <summary>
        /// Draws one table row per target in AllTargetsOrdered, with a header row and grey column
        /// rules, all on one surface. A single call sets the section flag, so the whole table goes
        /// on one page however many targets there are.
        /// </summary>
        private void AddTable(RenderSurface surface)
        {
            // Rows are 5 high. The column widths give left edges 0, 30, 60, 85, 110, 130, 150,
            // 170, 190, 210, 230, 250 and 275, so the table ends at x 295.
            double labelWidth = 5;
            double nameColumnWidth = 30;
            double typeColumnWidth = 30;
            double streamColumnWidth = 25;
            double sectionColumnWidth = 25;
            double positionColumnWidth = 20;
            double x_colWidth = 20;
            double y_colWidth = 20;
            double width_colWidth = 20;
            double length_colWidth = 20;
            double depth_colWidth = 20;
            double angle_colWidth = 20;
            double notchAngle_colWidth = 25;
            double isRadiused_colWidth = 20;

            double nameLeft = 0;
            double typeLeft = nameLeft + nameColumnWidth;
            double streamLeft = typeLeft + typeColumnWidth;
            double sectionLeft = streamLeft + streamColumnWidth;
            double positionLeft = sectionLeft + sectionColumnWidth;
            double x_left = positionLeft + positionColumnWidth;
            double y_left = x_left + x_colWidth;
            double width_left = y_left + y_colWidth;
            double length_left = width_left + width_colWidth;
            double depth_left = length_left + length_colWidth;
            double angle_left = depth_left + depth_colWidth;
            double notchAngle_left = angle_left + angle_colWidth;
            double isRadiused_left = notchAngle_left + notchAngle_colWidth;

            // Header text at scale 1.2 is centred in the 5-high header row at y -2.5; row text
            // uses scale 1.
            surface.CurrentLayer.Add(new esgText(Color.Black, nameLeft + nameColumnWidth / 2, -labelWidth / 2, "Name", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, typeLeft + typeColumnWidth / 2, -labelWidth / 2, "Type", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, streamLeft + streamColumnWidth / 2, -labelWidth / 2, "Stream", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, sectionLeft + sectionColumnWidth / 2, -labelWidth / 2, "Section", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, positionLeft + positionColumnWidth / 2, -labelWidth / 2, "Position", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, x_left + x_colWidth / 2, -labelWidth / 2, "X", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, y_left + y_colWidth / 2, -labelWidth / 2, "Y", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, width_left + width_colWidth / 2, -labelWidth / 2, "Width", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, length_left + length_colWidth / 2, -labelWidth / 2, "Length", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, depth_left + depth_colWidth / 2, -labelWidth / 2, "Depth", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, angle_left + angle_colWidth / 2, -labelWidth / 2, "Angle", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, notchAngle_left + notchAngle_colWidth / 2, -labelWidth / 2, "Notch Angle", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            surface.CurrentLayer.Add(new esgText(Color.Black, isRadiused_left + isRadiused_colWidth / 2, -labelWidth / 2, "Radiused", TextAlignmentEnum.MiddleCenter, 0, 1.2f));
            

            // Header column rules start at each column's left edge except the first and run from 0
            // to -5.
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, typeLeft, 0, typeLeft, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, streamLeft, 0, streamLeft, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, sectionLeft, 0, sectionLeft, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, positionLeft, 0, positionLeft, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, x_left, 0, x_left, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, y_left, 0, y_left, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, width_left, 0, width_left, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, length_left, 0, length_left, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, depth_left, 0, depth_left, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, angle_left, 0, angle_left, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, notchAngle_left, 0, notchAngle_left, -labelWidth));
            surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, isRadiused_left, 0, isRadiused_left, -labelWidth));

            // Row 0 is the header. Row n's text is centred at -5n - 2.5, and its top rule is at
            // -5n.
            int count = 1;
            foreach (var tgt in _zonalCalBlock.AllTargetsOrdered)
            {
                surface.CurrentLayer.Add(new esgText(Color.Black, nameLeft + nameColumnWidth / 2, -labelWidth * count - labelWidth / 2, tgt.Name, TextAlignmentEnum.MiddleCenter, 0, 1));
                surface.CurrentLayer.Add(new esgText(Color.Black, typeLeft + typeColumnWidth / 2, -labelWidth * count - labelWidth / 2, tgt.Type.ToString(), TextAlignmentEnum.MiddleCenter, 0, 1));
                surface.CurrentLayer.Add(new esgText(Color.Black, streamLeft + streamColumnWidth / 2, -labelWidth * count - labelWidth / 2, tgt.Stream.ToString(), TextAlignmentEnum.MiddleCenter, 0, 1));
                surface.CurrentLayer.Add(new esgText(Color.Black, sectionLeft + sectionColumnWidth / 2, -labelWidth * count - labelWidth / 2, tgt.Section.ToString(), TextAlignmentEnum.MiddleCenter, 0, 1));
                // In these custom numeric formats, m and ° have no special meaning and are copied
                // as literal characters, so 12.5 prints as 12.50mm.
                surface.CurrentLayer.Add(new esgText(Color.Black, positionLeft + positionColumnWidth / 2, -labelWidth * count - labelWidth / 2, $"{tgt.PositionRelative:0.00mm}", TextAlignmentEnum.MiddleCenter, 0, 1));
                surface.CurrentLayer.Add(new esgText(Color.Black, x_left + x_colWidth / 2, -labelWidth * count - labelWidth / 2, $"{tgt.X:0.00mm}", TextAlignmentEnum.MiddleCenter, 0, 1));
                surface.CurrentLayer.Add(new esgText(Color.Black, y_left + y_colWidth / 2, -labelWidth * count - labelWidth / 2, $"{tgt.Y:0.00mm}", TextAlignmentEnum.MiddleCenter, 0, 1));
                surface.CurrentLayer.Add(new esgText(Color.Black, width_left + width_colWidth / 2, -labelWidth * count - labelWidth / 2, $"{tgt.Width:0.00mm}", TextAlignmentEnum.MiddleCenter, 0, 1));
                surface.CurrentLayer.Add(new esgText(Color.Black, length_left + length_colWidth / 2, -labelWidth * count - labelWidth / 2, $"{tgt.Length:0.00mm}", TextAlignmentEnum.MiddleCenter, 0, 1));
                surface.CurrentLayer.Add(new esgText(Color.Black, depth_left + depth_colWidth / 2, -labelWidth * count - labelWidth / 2, $"{tgt.Depth:0.00mm}", TextAlignmentEnum.MiddleCenter, 0, 1));
                surface.CurrentLayer.Add(new esgText(Color.Black, angle_left + angle_colWidth / 2, -labelWidth * count - labelWidth / 2, $"{tgt.Angle:0.0°}", TextAlignmentEnum.MiddleCenter, 0, 1));

                // The notch angle is printed only for notch types other than the enum's default
                // value. The Radiused column is filled for every notch type.
                if (ZoneTargetBuilder.IsTargetNotch(tgt.Type) && tgt.Type != default(CalBlockTargetTypes))
                    surface.CurrentLayer.Add(new esgText(Color.Black, notchAngle_left + notchAngle_colWidth / 2, -labelWidth * count - labelWidth / 2, $"{tgt.NotchAngle:0.0°}", TextAlignmentEnum.MiddleCenter, 0, 1));
                
                if (ZoneTargetBuilder.IsTargetNotch(tgt.Type))
                { 
                    surface.CurrentLayer.Add(new esgText(Color.Black, isRadiused_left + isRadiused_colWidth / 2, -labelWidth * count - labelWidth / 2, tgt.Radiused ? "Yes" : "No", TextAlignmentEnum.MiddleCenter, 0, 1));
                }

                // Row rules run from -5n to -5(n+1) at the same x positions as the header rules.
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, typeLeft, -labelWidth * count, typeLeft, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, streamLeft, -labelWidth * count, streamLeft, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, sectionLeft, -labelWidth * count, sectionLeft, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, positionLeft, -labelWidth * count, positionLeft, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, x_left, -labelWidth * count, x_left, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, y_left, -labelWidth * count, y_left, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, width_left, -labelWidth * count, width_left, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, length_left, -labelWidth * count, length_left, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, depth_left, -labelWidth * count, depth_left, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, angle_left, -labelWidth * count, angle_left, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, notchAngle_left, -labelWidth * count, notchAngle_left, -labelWidth * (count + 1)));
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, isRadiused_left, -labelWidth * count, isRadiused_left, -labelWidth * (count + 1)));
                // Each row's top rule spans the full table width to 295. No rule is drawn above
                // the header.
                surface.CurrentLayer.Add(new esgLine(Color.Gray, 1, 0, -labelWidth * count, isRadiused_left + isRadiused_colWidth, -labelWidth * count));

                count++;
            }

            // Fits the table to its surface; PrintPage fits it again with padding before
            // rendering.
            surface.ZoomFit();
            _tablePrinted = true;
        }

        /// <summary>
        /// Computes the drawing area in page units from the current call's page settings and
        /// margins. It also translates the Graphics origin, differently for preview and printer
        /// output. It returns the margin area clipped to the printable area, shrunk by one unit in
        /// width and height.
        /// </summary>
        private RectangleF GetPrintableRectangle()
        {
            // Reads the page settings from the stored PrintPage arguments, so it only works after
            // PrintPage has stored them.
            RectangleF printableArea = _printArgs.PageSettings.PrintableArea;
            // Mono leaves PrintableArea empty; the whole (portrait) paper stands in for it there.
            if (printableArea.IsEmpty) printableArea = new RectangleF(0, 0, _printArgs.PageSettings.PaperSize.Width, _printArgs.PageSettings.PaperSize.Height);

            // This rectangle's coordinates are in hundredths of an inch.
            RectangleF printableRectangle = new RectangleF(
                _printArgs.PageSettings.Landscape ? printableArea.Y : printableArea.X,
                _printArgs.PageSettings.Landscape ? printableArea.X : printableArea.Y,
                _printArgs.PageSettings.Landscape ? printableArea.Height : printableArea.Width,
                _printArgs.PageSettings.Landscape ? printableArea.Width : printableArea.Height);

            // Apply the same translation to the PageBounds.
            if (IsPreview)
                _printArgs.Graphics.TranslateTransform(printableRectangle.X - _printArgs.MarginBounds.X,
                    printableRectangle.Y - _printArgs.MarginBounds.Y);
            else
                _printArgs.Graphics.TranslateTransform(-_printArgs.MarginBounds.X,
                    -_printArgs.MarginBounds.Y);

            // Now, to compute the parts outside the margins, transform
            // both printableRectangle and margins into the same coordinate
            // system...

            Rectangle pageRect = Rectangle.Truncate(printableRectangle);
            // Truncated page rectangle less one unit each way. Only its left and top are used, to
            // offset the result for printer output.
            pageRect.Width -= 1;
            pageRect.Height -= 1;
            // The visible area is the margin bounds clipped to the printable area. Example: a
            // printableRectangle of (15, 20, 1060, 810) and margin bounds (100, 100, 900, 650)
            // give (100, 100, 899, 649) after truncation and the one-unit shrink.
            RectangleF visibleRect = _printArgs.MarginBounds;
            visibleRect.Intersect(printableRectangle);
            Rectangle intersectRect = Rectangle.Truncate(visibleRect);
            intersectRect.Width -= 1;
            intersectRect.Height -= 1;

            // For printer output the result is shifted by the printable area's corner. Example
            // continued: it becomes (85, 80, 899, 649), while a preview keeps (100, 100, 899,
            // 649).
            if (!IsPreview)
                intersectRect.Offset(-pageRect.Left, -pageRect.Top);

            // Rectangle converts implicitly to RectangleF for the return value.
            return intersectRect;
        }
    }
}
