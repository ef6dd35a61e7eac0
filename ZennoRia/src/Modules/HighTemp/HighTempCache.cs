/*
 * Keeps an in-memory list of high-temperature wedge objects and, on a miss, builds one from a
 * catalog database. Get searches the list newest-first by part number and exact air and piece
 * temperatures, then clones any hit for the requesting probe. With create set, it falls back to
 * LoadBestTemperatureSolution. That method reads the catalog rows for the part, picks the nearest
 * air and nearest piece temperatures independently, loads the matching cell XML and fills
 * temperature and velocity grids through BuildInterpolationGrids. The new object is attached to
 * the probe's wedge and appended to the list.
 */
using ZennoRia.PA;
using MiraRa;
using MiraRa.Utilities;
using SYTAREX.Services;
using SYTAREX.UI;
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ZennoRia.Modules.HighTemp {
    public static class HighTempCache {
        static int MaxItems = 10;
        static List<HighTempWedgeObject> _addOrder = new List<HighTempWedgeObject>();
        /// <summary>
        /// An object already in the list is removed and re-added at the end, so each object appears
        /// once and the most recently added is last, which Get relies on.
        /// </summary>
        public static void Add(HighTempWedgeObject obj) {
            if (_addOrder.Contains(obj)) {
                _addOrder.Remove(obj);
            }
            _addOrder.Add(obj);
        }

        public static bool Get(PAProbe probe, string partNo, double airTemp, double pieceTemp,
            out HighTempWedgeObject obj, bool create = false) {
            // Temperatures are compared with exact equality, so 20.0 and 20.01 do not match.
            // Reverse makes the newest matching entry win.
            obj = _addOrder
                .Where(o => o.HighTempProperties.AirTemperature == airTemp
                && o.HighTempProperties.PieceTemperature == pieceTemp
                && o.HighTempProperties.WedgePartNo == partNo)
                .Reverse().FirstOrDefault();
            if (obj != null)
                obj = obj.CloneForNewProbe(probe);
            // On a miss, the built object arrives through the out parameter. Its properties hold
            // the requested temperatures, not the nearest catalog ones.
            if (obj == null && create) {
                LoadBestTemperatureSolution(probe, partNo, (float)airTemp, (float)pieceTemp, out var tgrid, out var vgrid,
                    out obj);
            }
            return obj != null;
        }

        /// <summary>
        /// Returns every catalog row for all parts; callers filter it themselves.
        /// </summary>
        public static DataTable GetHighTempTable() {
            DataTable dt = new DataTable();
            using (OleDbConnection cn = Controller.GetHighTempCatalogConnection()) {
                OleDbCommand cmd = new OleDbCommand("select PartNo, TempAir, TempPiece from HighTempCells", cn);
                OleDbDataReader rdr = cmd.ExecuteReader();
                dt.Load(rdr);
            }
            return dt;
        }
        private static XmlElement LoadCatalogCellData(string PartNo, float AirTemp, float PieceTemp) {
            using (OleDbConnection cn = Controller.GetHighTempCatalogConnection()) {
                // The part number goes through the positional "?" parameter. Temperatures are
                // formatted with the invariant culture so the decimal separator is always a
                // period. The method returns null when no row matches.
                var strSQL = $"select CellData from HighTempCells where PartNo=? and TempAir={AirTemp.ToString(CultureInfo.InvariantCulture)} and TempPiece={PieceTemp.ToString(CultureInfo.InvariantCulture)}";
                OleDbCommand cmd = new OleDbCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@PartNo", (object)PartNo ?? string.Empty);
                OleDbDataReader rdr = cmd.ExecuteReader();
                if (!rdr.Read())
                    return null;
                var xml = new XmlDocument();
                xml.LoadXml(rdr.GetString(0));
                return (XmlElement)xml.SelectSingleNode($"//Cells");
            }
        }

        public static bool LoadBestTemperatureSolution(PAProbe probe, string WedgePartNo, float AirTemp, float PieceTemp,
            out InterpolationGrid temperatureGrid, out InterpolationGrid velocityGrid, out HighTempWedgeObject wedgeObject) {
            temperatureGrid = velocityGrid = null;
            wedgeObject = null;
            var dtAir = float.NaN;
            var dtPiece = float.NaN;
            // Apostrophes are doubled because the value is embedded in a DataView filter string
            // literal, so O'Neil becomes 'O''Neil'.
            var filterPartNo = (WedgePartNo ?? string.Empty).Replace("'", "''");
            DataTable dt = GetHighTempTable();
            DataView dv = new DataView(dt);
            dv.RowFilter = $"PartNo='{filterPartNo}'";
            // Air and piece temperatures are chosen independently and ties keep the earlier row.
            // For example, rows (20,100) and (50,150) with a request of (45,110) give air 50 and
            // piece 100. That pair need not exist as a row, in which case the lookup returns null
            // and the method returns false.
            foreach (DataRowView drv in dv) {
                if (float.IsNaN(dtAir)) dtAir = drv.GetFloat("TempAir", 0);
                else if (Math.Abs(drv.GetFloat("TempAir", 0) - AirTemp) < Math.Abs(dtAir - AirTemp))
                    dtAir = drv.GetFloat("TempAir", 0);
                if (float.IsNaN(dtPiece)) dtPiece = drv.GetFloat("TempPiece", 0);
                else if (Math.Abs(drv.GetFloat("TempPiece", 0) - PieceTemp) < Math.Abs(dtPiece - PieceTemp))
                    dtPiece = drv.GetFloat("TempPiece", 0);
            }
            // dtAir stays NaN only when the part has no rows; whenever it is set, dtPiece is set
            // too.
            if (!float.IsNaN(dtAir)) {
                dv.RowFilter = $"PartNo='{filterPartNo}' and TempAir={dtAir.ToString(CultureInfo.InvariantCulture)} and TempPiece={dtPiece.ToString(CultureInfo.InvariantCulture)}";
                var cells = LoadCatalogCellData(WedgePartNo, dtAir, dtPiece);
                // Only cell data whose GridType attribute is "Square" is turned into grids;
                // anything else leads to false.
                if (cells != null && cells.HasAttribute("GridType") && cells.GetAttribute("GridType") == "Square") {
                    // build the interpolation grids
                    BuildInterpolationGrids(probe, cells, out temperatureGrid, out velocityGrid);
                    var props = new HighTempWedgeObject.HighTempWedgeObjectProperties {
                        AirTemperature = AirTemp, 
                        PieceTemperature = PieceTemp, 
                        WedgePartNo = WedgePartNo
                    };
                    wedgeObject = new HighTempWedgeObject(probe, null, velocityGrid, temperatureGrid, props);
                    // The object is also stored on the probe's wedge and flagged for back tracing
                    // before it is cached.
                    probe.Wedge.HighTempWedgeObject = wedgeObject;
                    probe.Wedge.HighTempWedgeObject.useForBackTrace = true;
                    HighTempCache.Add (probe.Wedge.HighTempWedgeObject);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Bounds come from every element child, while values are read only from "C" children.
        /// </summary>
        private static void BuildInterpolationGrids(PAProbe probe, XmlElement cells, out InterpolationGrid temperatureGrid, out InterpolationGrid velocityLongGrid) {
            temperatureGrid = null;
            velocityLongGrid = null;
            var minX = double.MaxValue;
            var maxX = double.MinValue;
            var minY = double.MaxValue;
            var maxY = double.MinValue;
            var xfrm = new Matrix2();
            foreach (var nd in cells) {
                if (nd is XmlElement) {
                    var cell = nd as XmlElement;
                    var x = cell.GetAttributeDouble("X", 0);
                    var y = cell.GetAttributeDouble("Y", 0);
                    minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
                    minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
                }
            }
            var spcX = cells.GetAttributeDouble("SpacingX", 1);
            var spcY = cells.GetAttributeDouble("SpacingY", 1);
            // A missing spacing defaults to 1. X from 0 to 9.5 with spacing 2 gives ceil(4.75)+1 =
            // 6 points.
            var sizeX = (int)Math.Ceiling((maxX - minX) / spcX) + 1;
            var sizeY = (int)Math.Ceiling((maxY - minY) / spcY) + 1;

            // The wedge side outline is moved by the inverse back-bottom transform, and both grids
            // share it.
            var poly = probe.Wedge.SideViewOutline();
            poly.Transform(probe.GetBackBottomTransformMatrixInverse());
            temperatureGrid = new InterpolationGrid (spcX, spcY, sizeX, sizeY, minX, minY, maxX, maxY, xfrm, poly, 10);
            velocityLongGrid  = new InterpolationGrid (spcX, spcY, sizeX, sizeY, minX, minY, maxX, maxY, xfrm, poly, 10);
            var tempCells = new List<TemperatureCell>();
            foreach (var nd in cells.SelectNodes("C")) {
                if (nd is XmlElement) {
                    var cell = nd as XmlElement;
                    var x = cell.GetAttributeDouble("X", 0);
                    var y = cell.GetAttributeDouble("Y", 0);
                    var T = cell.GetAttributeDouble("T", 0);
                    var V = cell.GetAttributeDouble("V", 0);
                    temperatureGrid.SetValue(x, y, T);
                    // V is stored divided by 1000, so 2330 becomes 2.33.
                    velocityLongGrid.SetValue(x, y, V / 1000);
                }
            }
            temperatureGrid.SetUnknownValues(null);
            velocityLongGrid.SetUnknownValues(null);
        }


    }
}
