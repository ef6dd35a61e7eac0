/*
 * Builds the designer's zonal calibration block from a test-piece spreadsheet and wires the form's
 * generate, manual and help buttons. The import reads header cells on the first worksheet, checks
 * the pipe size, writes OD and thickness into the document's subject piece, and sets up a new
 * ZonalCalBlock for manual layout. It then assigns that block to both the form field and the
 * document before reading reflector rows, so each row's targets land on the block the document
 * already holds. The button handlers copy the view into the model before generating or changing
 * editability.
 */
using System;
using System.Windows.Forms;
using ZennoRia.CalBlock;
using SYTAREX.Services;
using MiraRa;
using Excel = Microsoft.Office.Interop.Excel;

namespace ZennoRia.CalBlock
{
	public partial class frmZonalCalBlockDesigner : System.Windows.Forms.Form
	{
		#region - Private Methods -

		/// <summary>
		/// Returns false with a message box when the layout check or the size checks fail; returns
		/// true once every listed reflector row has been read, including rows that produced no
		/// target.
		/// </summary>
		private bool ImportSPSTestPieceParameters(string fileName)
		{
			Excel.Application xlApp;
			Excel.Workbook xlWorkBook;
			Excel.Worksheet xlWorkSheet;
			Excel.Range range;
			// Opens the workbook through an Excel automation instance, so Excel must be installed
			// on the machine running the designer.
			xlApp = new Excel.Application();
			// The third argument opens the workbook read-only; the import never writes back to the
			// spreadsheet.
			xlWorkBook = xlApp.Workbooks.Open(fileName, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			// Only the first sheet is read; other sheets in the workbook are ignored.
			xlWorkSheet = xlWorkBook.Sheets[1];

			// Cell A17 acts as a layout marker: the reflector table header must sit on row 17 for
			// the fixed cell addresses below to line up.
			range = xlWorkSheet.Cells[17,1];
			String rstring = SafeDataCaster.ToString(range.Value, "");
			if (rstring != "Reflector Count")
			{
				System.Windows.Forms.MessageBox.Show("This spreadsheet does not conform to the proper IF Settings Config Test Piece Parameters format");
				return false;
			}

			// Header values come from column C, rows 3 to 12; blank or unreadable text cells
			// become empty strings and numeric cells become 0.
			range = xlWorkSheet.Cells[3,3];
			String name = SafeDataCaster.ToString(range.Value, "");
			range = xlWorkSheet.Cells[4,3];
			String project = SafeDataCaster.ToString(range.Value, "");
			range = xlWorkSheet.Cells[5,3];
			String rev = SafeDataCaster.ToString(range.Value, "");
			range = xlWorkSheet.Cells[6,3];
			String date = SafeDataCaster.ToString(range.Value, "");
			range = xlWorkSheet.Cells[7,3];
			Single odin = SafeDataCaster.ToFloat(range.Value, 0);

            // The outside diameter is entered in inches and converted to millimetres, e.g. 12.75
            // in becomes 323.85 mm.
            Single odmm = odin*25.4f;

			range = xlWorkSheet.Cells[8,3];
            Single thicknessin = SafeDataCaster.ToFloat(range.Value, 0);
			range = xlWorkSheet.Cells[9,3];
            Single legin = SafeDataCaster.ToFloat(range.Value, 0);
			range = xlWorkSheet.Cells[10,3];
            Single spacingin = SafeDataCaster.ToFloat(range.Value, 0);
			range = xlWorkSheet.Cells[11,3];
            Single bandin = SafeDataCaster.ToFloat(range.Value, 0);
			range = xlWorkSheet.Cells[12,3];
			Single overlapin = SafeDataCaster.ToFloat(range.Value, 0);

			// A blank OD cell reads as 0 and is rejected here, before anything in the document is
			// changed.
			if (odmm <= 0)
			{
				MessageBox.Show("Pipe OD must be greater than zero", "Cal Block Import");
				return false;
			}

			if (thicknessin <= 0)
			{
				MessageBox.Show("Pipe Thickness must be greater than zero", "Cal Block Import");
				return false;
			}

			// The subject piece is updated and views refreshed before the calibration block is
			// built, so a later failure cannot occur between these writes.
			Document.SubjectPiece.OD = odmm;
			Document.SubjectPiece.Thickness = thicknessin;
			Controller.BroadcastUpdateAllViews();

			ZonalCalBlock zcb = new ZonalCalBlock();
			// All builders are switched off first; only the wall-thickness strip is turned back
			// on, and only by a matching reflector row.
			zcb.DisableAllBuilders();
			zcb.Details["NominalWTMM"] = thicknessin.ToString("0.00");
			zcb.Details["NominalWTInch"] = (thicknessin / 25.4).ToString("0.000");
			zcb.Details["NominalDiaMM"] = (odmm).ToString("0.00");
			zcb.Details["NominalDiaInch"] = ((odmm)/ 25.4).ToString("0.000");
			zcb.Width = bandin;
			// The sheet gives the full overlap, while the block takes half of it, e.g. 10 becomes
			// 5.
			zcb.OverlapWidth = overlapin / 2;
			zcb.AutoLength = false;  // change to Manual
			// Leg length is split into two wings and a central spacing, each halved per side: leg
			// 100 and spacing 20 give wings of 40 and centre lengths of 10.
			zcb.USWingLength = (legin - spacingin) / 2;
			zcb.USCenterLength = spacingin / 2;
			zcb.DSCenterLength = spacingin / 2;
			zcb.DSWingLength = (legin - spacingin) / 2;
			zcb.PositionFrom = PositionFrom.Center;
			zcb.AutoPositioning = false; // change to Manual
			zcb.ShowReportZones = false;
			zcb.ShowReportColors = false;
			zcb.ShowNotchEdgeDims = true;
			zcb.HorizontalTopView = true;
			zcb.ShowUSODPositionDims = true;
			zcb.ShowUSIDPositionDims = false;
			zcb.ShowDSODPositionDims = false;
			zcb.ShowDSIDPositionDims = true;
			// The report frame file name is appended directly to the default template path, so
			// that path must already end with a separator.
			zcb.ReportFrameTemplate = ZonalCalBlock.GetDefaultFrameTemplatePath() + "ZonalCalBlockReportFrame - SPS.btrl";
			zcb.Details["CalBlockNo"] = name;
			zcb.Details["Project"] = project;
			zcb.Details["Rev"] = rev;
			zcb.Details["Date"] = date ;

			// Both references point at the same block object, so targets added in the loop below
			// are visible through the document as well.
			_calBlock = zcb;
			Document.ZonalCalBlock = zcb;

			// Cell B17 holds the reflector count; rows start at 19, so a count of 3 reads rows 19,
			// 20 and 21, and a count of 0 or less reads none.
			range = xlWorkSheet.Cells[17,2];
			Int32 numrows = SafeDataCaster.ToInt(range.Value, 0);
			for (int ir = 19; ir < 19 + numrows; ir++)
			{
                range = xlWorkSheet.Cells[ir, 2];
                string zone = SafeDataCaster.ToString(range.Value, "");
                range = xlWorkSheet.Cells[ir, 3];
                double pstart = SafeDataCaster.ToDouble(range.Value, 0);
                range = xlWorkSheet.Cells[ir, 5];
                double cdia = SafeDataCaster.ToDouble(range.Value, 0);
                range = xlWorkSheet.Cells[ir, 6];
                double cang = SafeDataCaster.ToDouble(range.Value, 0);
                range = xlWorkSheet.Cells[ir, 7];
                double cwid = SafeDataCaster.ToDouble(range.Value, 0);
                range = xlWorkSheet.Cells[ir, 8];
                string cangdir = SafeDataCaster.ToString(range.Value, "");
                range = xlWorkSheet.Cells[ir, 9];
                double cdepth = SafeDataCaster.ToDouble(range.Value, 0);
                range = xlWorkSheet.Cells[ir, 10];
                double crad = SafeDataCaster.ToDouble(range.Value, 0);
                range = xlWorkSheet.Cells[ir, 11];
                double cleng = SafeDataCaster.ToDouble(range.Value, 0);
                range = xlWorkSheet.Cells[ir, 12];
                string sides = SafeDataCaster.ToString(range.Value, "");

                // Rows whose zone is TEMP are skipped entirely and add no target.
                if (zone == "TEMP")
                    continue;

                ZoneTarget targetUS = null;
                ZoneTarget targetDS = null;

				// notch or hole or fbh
				// upstream, downstream, center, mirrored

                bool doUS = false;
                bool doDS = false;
                bool mirror = false;
                // Any side other than Upstream, Downstream or Mirrored leaves both flags false, so
                // no target is built for that row; the strip and side-hole cases still change
                // block settings.
                switch (sides)
                {
                    case "Upstream":
                        doUS = true;
                        break;
                    case "Downstream":
                        doDS = true;
                        break;
                    case "Mirrored":
                        doUS = true;
                        doDS = true;
                        mirror = true;
                        break;
                    default:
                        break;
                }

                // The I-column value doubles as the target diameter unless the reflector kind
                // below replaces it.
                double 
                    diameter = cdepth;
                double
                    draft = 0;                       
                switch (cangdir)
                {
                    case "1 mm Machined Notch":
                    case "2 mm Machined Notch":
                    case "EDM Notch V Bottom":
                    case "EDM Slot":
                    case "Transverse OD Notch":                    
                    case "Transverse ID Notch":                    
                        if (cangdir == "1 mm Machined Notch")
                            diameter = 1;
                        else if (cangdir == "2 mm Machined Notch")
                            diameter = 2;
                        else if (cangdir == "EDM Notch V Bottom")
                        {
                            diameter = 2;
                            draft = 45;
                        }
                        else if (cangdir == "Transverse OD Notch")
                        {
                            cdepth = 2;
                            cang = 0;
                        }
                        else if (cangdir == "Transverse ID Notch")
                        {
                            cdepth = 2;
                            cang = 180;
                        }

                        // Zone prefixes are tested in order RT, CN, TOFD, TR; any other zone falls
                        // through to the generic cap-notch target.
                        if (zone.StartsWith("RT"))
                        {
							// Shifts the root notch sideways by the wall remaining below its depth
							// times the tangent of the negated angle; thickness 10, depth 4, angle
							// 45 gives 6 × tan(-45°) = -6, so the upstream x becomes -pstart + 6.
							double rtoff = ((thicknessin - cdia)*Math.Tan(esgMath.Radians(-cang)));
                            if (doUS)
                                targetUS = ZoneTargetBuilder.BuildRootNotch(
                                    zcb,
                                    CalBlockSides.Upstream,
                                    CalBlockTargetTypes.RootNotch,
                                    zone,
                                    new esgPoint(-pstart - rtoff, -thicknessin),
                                    -cang,
                                    diameter,
                                    cdepth,
                                    crad,
                                    true);
                            if (doDS)
                                targetDS = ZoneTargetBuilder.BuildRootNotch(
                                    zcb,
                                    CalBlockSides.Downstream,
                                    CalBlockTargetTypes.RootNotch,
                                    zone,
                                    new esgPoint(pstart + rtoff, -thicknessin),
                                    -cang,
                                    diameter,
                                    cdepth,
                                    crad,
                                    true);
                        }
                        else if (zone.StartsWith("CN"))
                        {
							// Cap notch offset uses the depth coordinate alone, with the notch
							// placed at y = 0 on the cap surface; depth 4 and angle 45 shift x by
							// 4.
							double cnoff = (cdia)*Math.Tan(esgMath.Radians(cang));
                            if (doUS)
                                targetUS = ZoneTargetBuilder.BuildCapNotch(
                                    zcb,
                                    CalBlockSides.Upstream,
                                    CalBlockTargetTypes.CapNotch,
                                    zone,
                                    new esgPoint(-pstart - cnoff, 0),
                                    cang,
                                    diameter,
                                    cdepth,
                                    crad,
                                    true);
                            if (doDS)
                                targetDS = ZoneTargetBuilder.BuildCapNotch(
                                    zcb,
                                    CalBlockSides.Downstream,
                                    CalBlockTargetTypes.CapNotch,
                                    zone,
                                    new esgPoint(pstart + cnoff, 0),
                                    cang,
                                    diameter,
                                    cdepth,
                                    crad,
                                    true);
                        }
                        else if (zone.StartsWith("TOFD"))
                        {
                            // TOFD targets ignore the E-column depth and are placed at -radius
                            // from the OD, or, when the zone name contains ID, at -(thickness -
                            // radius) with the angle flipped to 180.
                            cdia = -crad;
                            cang = 0;
                            if (zone.Contains("ID"))
                            {
                                cdia = -(thicknessin - crad);
                                cang = 180;
                            }
                            if (doUS)
                                targetUS = ZoneTargetBuilder.BuildTOFD(
                                    zcb,
                                    CalBlockSides.Upstream,
                                    zone,
                                    new esgPoint(-pstart, cdia),
                                    cang,
                                    diameter,
                                    cdepth,
                                    draft);
                            if (doDS)
                                targetDS = ZoneTargetBuilder.BuildTOFD(
                                    zcb,
                                    CalBlockSides.Downstream,
                                    zone,
                                    new esgPoint(pstart, cdia),
                                    cang,
                                    diameter,
                                    cdepth,
                                    draft);
                        }
                        else if (zone.StartsWith("TR"))
                        {
                            // Transverse zones use the same OD/ID placement rule as TOFD but a
                            // different builder.
                            cdia = -crad;
                            cang = 0;
                            if (zone.Contains("ID"))
                            {
                                cdia = -(thicknessin - crad);
                                cang = 180;
                            }
                            if (doUS)
                                targetUS = ZoneTargetBuilder.BuildTransverse(
                                    zcb,
                                    CalBlockSides.Upstream,
                                    zone,
                                    new esgPoint(-pstart, cdia),
                                    cang,
                                    diameter,
                                    cdepth,
                                    true);
                            if (doDS)
                                targetDS = ZoneTargetBuilder.BuildTransverse(
                                    zcb,
                                    CalBlockSides.Downstream,
                                    zone,
                                    new esgPoint(pstart, cdia),
                                    cang,
                                    diameter,
                                    cdepth,
                                    true);
                        }
                        else
                        {
                            // Unrecognised notch zones build a plain cap-notch target that is not
                            // attached to the block and passes false as the final flag.
                            if (doUS)
                                targetUS = ZoneTargetBuilder.BuildTarget(
                                    CalBlockTargetTypes.CapNotch,
                                    CalBlockSides.Upstream,
                                    zone,
                                    -pstart,
                                    -cdia,
                                    diameter,
                                    cdepth,
                                    crad,
                                    cang,
                                    draft,
                                    false);
                            if (doDS)
                                targetDS = ZoneTargetBuilder.BuildTarget(
                                    CalBlockTargetTypes.CapNotch,
                                    CalBlockSides.Downstream,
                                    zone,
                                    pstart,
                                    -cdia,
                                    diameter,
                                    cdepth,
                                    crad,
                                    cang,
                                    draft,
                                    false);
                        }
                        break;
                    case "Flat Bottom Hole":
                        // Hole angles in the sheet are converted as 90 minus the value, e.g. 30
                        // becomes 60.
                        cang = 90 - cang;
                        CalBlockTargetTypes fbhtype = CalBlockTargetTypes.Fill;
                        CalBlockSides fbhside = CalBlockSides.Upstream;
                        // Prefix checks run in order, so an F zone with a nonzero width stays
                        // Fill; only zones not matched by HP or F become Volumetric through width
                        // alone, and those use the Center side. Unmatched zones keep Fill on the
                        // upstream side.
                        if (zone.StartsWith("HP"))
                        {
                            fbhtype = CalBlockTargetTypes.HotPass;
                            fbhside = CalBlockSides.Upstream;
                        } 
                        else if (zone.StartsWith("F"))
                        {
                            fbhtype = CalBlockTargetTypes.Fill;
                            fbhside = CalBlockSides.Upstream;
                        }
                        else if (zone.StartsWith("V") || cwid != 0)
                        {
                            fbhtype = CalBlockTargetTypes.Volumetric;
                            fbhside = CalBlockSides.Center;
                        }
                        else if (zone.StartsWith("CL"))
                        {
                            fbhtype = CalBlockTargetTypes.CenterLine;
                            fbhside = CalBlockSides.Upstream;
                        }
                        else if (zone.StartsWith("CP"))
                        {
                            fbhtype = CalBlockTargetTypes.CrossPenetration;
                            fbhside = CalBlockSides.Upstream;
                        }

                        if (doUS)
                        {
                            // Center is kept for volumetric holes on both sides; every other hole
                            // type is forced to the side being built.
                            if (fbhside != CalBlockSides.Center)
                                fbhside = CalBlockSides.Upstream;
                            targetUS = ZoneTargetBuilder.BuildFBH(
                                zcb,
                                CalBlockSides.Upstream,
                                fbhside,
                                fbhtype,
                                zone,
                                new esgPoint(-pstart, -cdia),
                                cang,
                                diameter);
                        }
                        if (doDS)
                        {
                            if (fbhside != CalBlockSides.Center)
                                fbhside = CalBlockSides.Downstream;
                            targetDS = ZoneTargetBuilder.BuildFBH(
                                zcb,
                                CalBlockSides.Downstream,
                                fbhside,
                                fbhtype,
                                zone,
                                new esgPoint(pstart, -cdia),
                                cang,
                                diameter);
                        }
                        break;
                    // Side holes ignore the sheet's diameter and depth and always use diameter 2
                    // and depth 30.
                    case "Side Hole":
                        diameter = 2;
                        cdepth = 30;
                        if (doUS)                        
                            targetUS = ZoneTargetBuilder.BuildSDH(
                                zcb,
                                CalBlockSides.Upstream,
                                zone,
                                new esgPoint(-pstart, -cdia),
                                diameter,
                                cdepth,
                                crad);
                        if (doDS)
                            targetDS = ZoneTargetBuilder.BuildSDH(
                                zcb,
                                CalBlockSides.Downstream,
                                zone,
                                new esgPoint(pstart, -cdia),
                                diameter,
                                cdepth,
                                crad);

                        // Wings are separated whenever a side-hole row appears, even if its side
                        // produced no target.
                        zcb.SeparateWings = true;
                        break;
                    case "Thickness Strip":
                    case "Wall Thickness":
                        // A thickness row enables the strip whatever its side: depth is thickness
                        // minus the J-column value and length is the I-column value.
                        zcb.WTStripBuilder.Enabled = true;
                        zcb.WTStripBuilder.Depth = thicknessin - crad;
                        zcb.WTStripBuilder.Length = cdepth;
                        break;
                    default:
                        break;
                }

				#region - Positioning -

				// Targets built by the notch, hole or TOFD branches are marked manual and added to
				// the block's manual list; rows of other kinds add nothing here.
				if (targetUS != null)
				{
					targetUS.Manual = true;
					// Length position is negated upstream and used as-is downstream, so K = 50
					// puts targets at -50 and +50.
					targetUS.Position = -cleng;
					zcb.ManualZoneTargets.Add(targetUS);
				}

				if (targetDS != null)
				{
					targetDS.Manual = true;
                    targetDS.Position = cleng;
                    // For mirrored rows only the downstream target is flagged as the symmetric
                    // copy of its upstream partner.
                    if (mirror)
                        targetDS.SymmetricCopy = true;
					zcb.ManualZoneTargets.Add(targetDS);
				}

				#endregion
			}

			return true;
		}

		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the calibration-block help topic from the help file named by the form's help
			// provider.
			Help.ShowHelp(this, this.theHelpProvider.HelpNamespace, @"ZennoRia_CalBlock.htm");
		}

		private void cmdGenerate_Click(object sender, EventArgs e)
		{
			// View edits are copied into the model first so generation works from the current form
			// values.
			CopyViewToModel();
			Generate(true);
		}

		/// <summary>
		/// Switches to automatic mode, then generates with false, unlike the Generate button which
		/// passes true, and refreshes which table cells can be edited.
		/// </summary>
		private void cmdAutoGenerate_Click(object sender, EventArgs e)
		{
			cmdAutoGenerate.Checked = true;
			cmdManual.Checked = false;

			CopyViewToModel();
			Generate(false);
			UpdateTableEditability();
		}

		/// <summary>
		/// Switches to manual mode without regenerating; only the model copy and table editability
		/// change.
		/// </summary>
		private void cmdManual_Click(object sender, EventArgs e)
		{
			cmdAutoGenerate.Checked = false;
			cmdManual.Checked = true;
			CopyViewToModel();
			UpdateTableEditability();
		}

		#endregion 

		#region - Public Methods -

		/// <summary>
		/// Has an empty body, so calling it has no effect on the form.
		/// </summary>
		public void UpdateView()
		{
		}

		#endregion 
	}
}
