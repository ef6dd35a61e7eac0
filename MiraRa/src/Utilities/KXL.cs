/*
 * Imports a line-based text drawing file into an esgLayer. Import asks for options, then reads
 * logical lines through ReadLine and splits each one into an upper-case command and a
 * comma-separated parameter string. LINE, ARC and POLYLINE become esgLine, esgArc3pt and
 * esgPolyline or esgPolygon graphics that are added to the layer. ARRAY and MATRIXA only change
 * state that later lines use. An ARRAY must come before any POLYLINE or MATRIXA that relies on its
 * points. That state, the point list and the offset, lives in fields and is not reset between
 * Import calls on the same instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MiraRa;

namespace MiraRa.Utilities
{
    public class KXL
    {
        /// <summary>
        /// Filled by the latest ARRAY line and read by POLYLINE and MATRIXA; it stays null until
        /// the first ARRAY.
        /// </summary>
        private List<esgPoint> lstPoints;
        /// <summary>
        /// Palette that colour indexes in the file select from; valid indexes are 0 to 63.
        /// </summary>
        private Color[] lstColors = new Color[64];
        /// <summary>
        /// Line styles chosen by the file's style index; valid indexes are 0 to 4.
        /// </summary>
        private DashStyle[] lstStyles = new DashStyle[5];
        /// <summary>
        /// Every imported point is passed through Offset with this value. It starts at (0, 0) and
        /// is changed only by MATRIXA.
        /// </summary>
        private esgPoint ptOffset = new esgPoint(0, 0, PointTypes.Vertex);

        /// <summary>
        /// Taken from the options dialog on each Import. It lets style index 1 mark graphics as
        /// Reflective.
        /// </summary>
        private bool _blnSolidReflective = false;

        public KXL()
        {
            InitStyles();
        }

        public bool Import(esgLayer ImportToLayer, string FileName)
        {
            frmKXLImportOptions frmOpts = new frmKXLImportOptions();
            // Cancelling the dialog returns false before the file is opened.
            if (frmOpts.ShowDialog() == DialogResult.Cancel) { return false; }
            this._blnSolidReflective = frmOpts.SolidReflective;

            string Command;
            string strLine;
            FileInfo myFile = new FileInfo(FileName);
            StreamReader myFileReader = null;

            // Open the file
            try
            {
                myFileReader = myFile.OpenText();
            }

            // Trap File not found errors
            catch (FileNotFoundException notFoundEx)
            {
                MessageBox.Show(notFoundEx.FileName + " cannot be found");
                return false;
            }

            // Trap all other IO Exceptions
            catch (Exception err)
            {
                MessageBox.Show(
                    string.Format("An error occured while opening the DXF file:\n\n{0}",
                    err.Message));
                return false;
            }

            // Process each line in the file
            using (myFileReader)
            while (ReadLine(myFileReader, out Command, out strLine))
            {
                // Reset on every line so that ARRAY, MATRIXA, unknown commands and failed lines
                // add nothing.
                esgGraphic lastGraphic = null;

                // Load the graphic and add to the active layer
                try
                {
                    // Commands are matched case-sensitively against upper-case names. Unknown
                    // commands are skipped.
                    switch (Command)
                    {
                        case "LINE":
                            lastGraphic = LoadLine(strLine);
                            break;

                        case "ARRAY":
                            LoadArray(strLine);
                            break;

                        case "MATRIXA":
                            LoadMatrixA(strLine);
                            break;
                        case "POLYLINE":
                            lastGraphic = LoadPolyline(strLine);
                            break;
                        case "ARC":
                            lastGraphic = LoadArc(strLine);
                            break;
                    }
                }
                catch { }

                // Add the graphic to the layer
                if (lastGraphic != null) { ImportToLayer.Add(lastGraphic); }
            }
            // Returns true once the file has been read, even if some lines were dropped.
            return true;
        }

        private esgArc3pt LoadArc(string Parameters)
        {
            string[] Params = Parameters.Split(new char[] { ',' });

            ExtractPoint(Params, 0).Offset(ptOffset);
            Single.Parse(Params[3]); // Radius - cab't be assigned!

            // The centre comes from parameters 0 and 1. Parameters 3, 4 and 5 go to the arc
            // constructor. Colour, style and width are read from 8, 9 and 13 in the same way as
            // LoadLine.
            return new esgArc3pt(ExtractPoint(Params, 0).Offset(ptOffset),
                Single.Parse(Params[3]),
                Single.Parse(Params[4]),
                Single.Parse(Params[5]))
                { Color = this.lstColors[int.Parse(Params[8])], LineStyle = { DashStyle = lstStyles[int.Parse(Params[9])], Width = int.Parse(Params[13]) }, Reflective = (int.Parse(Params[9]) == 1) && _blnSolidReflective };
        }

        private esgLine LoadLine(string Parameters)
        {
            string[] Params = Parameters.Split(new char[] { ',' });

            // Parameters 0-1 give the start point and 3-4 the end point; 2 and 5 are not read.
            // Parameter 8 selects the colour, 9 the style and 13 the width. Reflective is true
            // only when the style index is 1 and the dialog option is on.
            return new esgLine(ExtractPoint(Params, 0).Offset(ptOffset),
                ExtractPoint(Params, 3).Offset(ptOffset),
                GeometryCategories.None)
                { Color = this.lstColors[int.Parse(Params[8])], LineStyle = { Width = int.Parse(Params[13]), DashStyle = lstStyles[int.Parse(Params[9])] }, Reflective = (int.Parse(Params[9]) == 1) && _blnSolidReflective };
        }

        /// <summary>
        /// The vertices come from the last ARRAY line, not from this line's parameters, and each
        /// one is offset by ptOffset.
        /// </summary>
        private esgPolyline LoadPolyline(string Parameters)
        {
            string[] Params = Parameters.Split(new char[] { ',' });

            int NumPoints = int.Parse(Params[2]);

            // No filling, return polyline
            esgPolyline newPolyline = new esgPolyline();
            foreach (esgPoint grp in this.lstPoints)
            {
                newPolyline.Append(grp.Offset(ptOffset));
            }

            // Here colour, style and width are taken from parameters 5, 6 and 10, different
            // positions from LINE and ARC.
            newPolyline.Color = lstColors[int.Parse(Params[5])];
            newPolyline.LineStyle.DashStyle = lstStyles[int.Parse(Params[6])];
            newPolyline.LineStyle.Width = int.Parse(Params[10]);
            newPolyline.Reflective = (int.Parse(Params[6]) == 1) && _blnSolidReflective;

            // When parameter 2 equals 1 the result is an open polyline. Any other value wraps it
            // in a polygon.
            if (NumPoints == 1) { return newPolyline; }

            // With Filling
            esgPolygon newPolygon = new esgPolygon(newPolyline);
            // The fill is an opaque solid colour from parameters 11, 12 and 13 as red, green and
            // blue. Each must be 0 to 255, or Color.FromArgb throws and the line is dropped.
            newPolygon.FillStyle = new SolidBrush(Color.FromArgb(int.Parse(Params[11]), int.Parse(Params[12]), int.Parse(Params[13])));

            return newPolygon;
        }

        private void LoadMatrixA(string Parameters)
        {
            // The parameters are ignored. The last point of the latest ARRAY becomes the offset
            // for every graphic after this line.
            this.ptOffset = lstPoints[lstPoints.Count - 1];
        }

        private void LoadArray(string Parameters)
        {
            LoadPointsList(Parameters);
        }

        private void LoadPointsList(string Parameters)
        {
            // The list is replaced before parsing, so if a value fails to parse, the new list
            // keeps the points read before it.
            lstPoints = new List<esgPoint>();
            string[] Params = ExtractTagValue(Parameters, "{", "}").Split(new char[] { ',' });

            // Values are taken in groups of three, and only the first two of each group become a
            // point. For example, "{1,2,0,3,4,0}" gives (1, 2) and (3, 4).
            for (int i = 0; i < Params.Length; i += 3)
            {
                lstPoints.Add(ExtractPoint(Params, i));
            }
        }

        /// <summary>
        /// Returns the text between the first TagStart and the last TagEng, or "" when either is
        /// missing or the end does not come after the start. For example, "n {1,2,3}" gives
        /// "1,2,3".
        /// </summary>
        private string ExtractTagValue(string Source, string TagStart, string TagEng)
        {
            int tStart = Source.IndexOf(TagStart);
            int tEnd = Source.LastIndexOf(TagEng);
            if (tStart < 0 || tEnd <= tStart) { return ""; }
            Source = Source.Substring(tStart + TagStart.Length);
            return Source.Substring(0, Source.LastIndexOf(TagEng));
        }

        private string[] SplitParameters(string Parameters)
        {
            // Each match is one field, either unquoted or quoted with doubled quotes inside,
            // followed by a comma or the end of a line.
            string pattern = "((?<field>[^\",\\r\\n]+)|\"(?<field>([^\"]|\"\")+)\")(,|(?<rowbreak>\\r\\n|\\n|$))";
            Regex r = new Regex(pattern);
            ArrayList arList = new ArrayList();
            foreach (Match myMatch in r.Matches(Parameters))
            {
                // ToString gives the whole match and not the field group, so every item except the
                // last keeps its trailing comma. For example, "a,b" gives "a," and "b".
                arList.Add(myMatch.ToString());
            }

            return (arList.ToArray(typeof(string)) as string[]);
        }

        private esgPoint ExtractPoint(string[] Parameters, int StartIndex)
        {
            // Reads X and Y from two neighbouring entries using double.Parse, which follows the
            // current culture's number format.
            return new esgPoint(double.Parse(Parameters[StartIndex]), double.Parse(Parameters[StartIndex + 1]), PointTypes.Vertex);
        }

        private bool ReadLine(StreamReader reader, out string Command, out string Parameters)
        {
            StringBuilder sbLine = new StringBuilder();
            Command = "";
            Parameters = "";

            string strBuffer;
            // Blank lines are skipped. Reaching the end of the file here returns false, which ends
            // Import's loop.
            do
            {
                strBuffer = reader.ReadLine();
                if (strBuffer == null) { return false; }
            } while (strBuffer.Length == 0);

            // A trailing backslash joins the next line onto this one. If the file ends in
            // mid-continuation, the text read so far is used.
            while (strBuffer != null && strBuffer.Trim().EndsWith("\\"))
            {
                sbLine.Append(strBuffer.Substring(0, strBuffer.Length - 1).Trim());
                strBuffer = reader.ReadLine();
            }

            sbLine.Append(strBuffer);
            strBuffer = sbLine.ToString();

            if (strBuffer.IndexOf(" ") < 1)
            {
                Command = strBuffer;
            }
            else
            {
                Command = strBuffer.Substring(0, strBuffer.IndexOf(" ")).Trim().ToUpper();
                Parameters = strBuffer.Substring(strBuffer.IndexOf(" ")).Trim();
            }

            return true;
        }

        private void InitStyles()
        {
            this.lstColors = new Color[64];
            // Indexes 24 to 63 form a grey ramp that rises by 4 per step, from 96 to 252.
            this.lstColors[0] = Color.FromArgb(0, 255, 0);
            this.lstColors[1] = Color.FromArgb(255, 0, 0);
            this.lstColors[2] = Color.FromArgb(160, 96, 0);
            this.lstColors[3] = Color.FromArgb(255, 255, 0);
            this.lstColors[4] = Color.FromArgb(0, 255, 255);
            this.lstColors[5] = Color.FromArgb(255, 0, 255);
            this.lstColors[6] = Color.FromArgb(96, 96, 96);
            this.lstColors[7] = Color.FromArgb(0, 0, 255);
            this.lstColors[8] = Color.FromArgb(160, 160, 255);
            this.lstColors[9] = Color.FromArgb(0, 193, 121);
            this.lstColors[10] = Color.FromArgb(181, 223, 223);
            this.lstColors[11] = Color.FromArgb(255, 160, 160);
            this.lstColors[12] = Color.FromArgb(255, 96, 96);
            this.lstColors[13] = Color.FromArgb(160, 160, 160);
            this.lstColors[14] = Color.FromArgb(255, 255, 255);
            this.lstColors[15] = Color.FromArgb(0, 0, 0);
            this.lstColors[16] = Color.FromArgb(0, 128, 0);
            this.lstColors[17] = Color.FromArgb(160, 0, 0);
            this.lstColors[18] = Color.FromArgb(160, 160, 0);
            this.lstColors[19] = Color.FromArgb(255, 160, 0);
            this.lstColors[20] = Color.FromArgb(0, 160, 160);
            this.lstColors[21] = Color.FromArgb(128, 0, 128);
            this.lstColors[22] = Color.FromArgb(255, 0, 128);
            this.lstColors[23] = Color.FromArgb(0, 0, 128);
            this.lstColors[24] = Color.FromArgb(96, 96, 96);
            this.lstColors[25] = Color.FromArgb(100, 100, 100);
            this.lstColors[26] = Color.FromArgb(104, 104, 104);
            this.lstColors[27] = Color.FromArgb(108, 108, 108);
            this.lstColors[28] = Color.FromArgb(112, 112, 112);
            this.lstColors[29] = Color.FromArgb(116, 116, 116);
            this.lstColors[30] = Color.FromArgb(120, 120, 120);
            this.lstColors[31] = Color.FromArgb(124, 124, 124);
            this.lstColors[32] = Color.FromArgb(128, 128, 128);
            this.lstColors[33] = Color.FromArgb(132, 132, 132);
            this.lstColors[34] = Color.FromArgb(136, 136, 136);
            this.lstColors[35] = Color.FromArgb(140, 140, 140);
            this.lstColors[36] = Color.FromArgb(144, 144, 144);
            this.lstColors[37] = Color.FromArgb(148, 148, 148);
            this.lstColors[38] = Color.FromArgb(152, 152, 152);
            this.lstColors[39] = Color.FromArgb(156, 156, 156);
            this.lstColors[40] = Color.FromArgb(160, 160, 160);
            this.lstColors[41] = Color.FromArgb(164, 164, 164);
            this.lstColors[42] = Color.FromArgb(168, 168, 168);
            this.lstColors[43] = Color.FromArgb(172, 172, 172);
            this.lstColors[44] = Color.FromArgb(176, 176, 176);
            this.lstColors[45] = Color.FromArgb(180, 180, 180);
            this.lstColors[46] = Color.FromArgb(184, 184, 184);
            this.lstColors[47] = Color.FromArgb(188, 188, 188);
            this.lstColors[48] = Color.FromArgb(192, 192, 192);
            this.lstColors[49] = Color.FromArgb(196, 196, 196);
            this.lstColors[50] = Color.FromArgb(200, 200, 200);
            this.lstColors[51] = Color.FromArgb(204, 204, 204);
            this.lstColors[52] = Color.FromArgb(208, 208, 208);
            this.lstColors[53] = Color.FromArgb(212, 212, 212);
            this.lstColors[54] = Color.FromArgb(216, 216, 216);
            this.lstColors[55] = Color.FromArgb(220, 220, 220);
            this.lstColors[56] = Color.FromArgb(224, 224, 224);
            this.lstColors[57] = Color.FromArgb(228, 228, 228);
            this.lstColors[58] = Color.FromArgb(232, 232, 232);
            this.lstColors[59] = Color.FromArgb(236, 236, 236);
            this.lstColors[60] = Color.FromArgb(240, 240, 240);
            this.lstColors[61] = Color.FromArgb(244, 244, 244);
            this.lstColors[62] = Color.FromArgb(248, 248, 248);
            this.lstColors[63] = Color.FromArgb(252, 252, 252);

            this.lstStyles = new DashStyle[5];
            // Indexes 0 and 1 both draw solid lines. Index 1 differs only in that it can set
            // Reflective during import.
            this.lstStyles[0] = DashStyle.Solid;
            this.lstStyles[1] = DashStyle.Solid;
            this.lstStyles[2] = DashStyle.Dash;
            this.lstStyles[3] = DashStyle.DashDot;
            this.lstStyles[4] = DashStyle.Dot;
        }
    }
}
