/*
 * Shared static helpers: numeric string checks, length formatting in the units chosen in
 * Controller.Options, paths to data files beside the executable, placing one control beside
 * another, and creation of dimension annotations on a drawing layer. The formatting and drawing
 * helpers read Controller.Options on every call, so those options must exist before they are used.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using MiraRa;
using SYTAREX.Services;

namespace ZennoRia
{
    public static class Common
    {
        /// <summary>
        /// Default text scale for the dimension helpers.
        /// </summary>
        public const float SCALE_DIMENSTION = 0.8F;

        /// <summary>
        /// Reports only whether the text parses as an int under the current culture; the parsed
        /// value is discarded, and null or empty text gives false.
        /// </summary>
        public static bool IsInteger(string text)
        {
            int number = 0;
            bool res = int.TryParse(text, out number);
            return res;
        }

        public static bool IsDouble(string text)
        {
            double number = 0;
            bool res = double.TryParse(text, out number);
            return res;
        }

        #region Format
        public static string FormatMeasurement(float Value)
        {
            return FormatMeasurement((double)Value);
        }

        /// <summary>
        /// Value is taken as millimetres. With both unit options on, 25.4 gives "25.40 mm", a line
        /// break, then 1.000". With neither option on, the result is an empty string.
        /// </summary>
        public static string FormatMeasurement(double Value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // If mm
            if (Controller.Options.UnitMM) sb.Append(Value.ToString("0.00 mm"));

            // If inch
            if (Controller.Options.UnitInch)
            {
                // Adds a line break only when millimetre text came first, so inch-only output has
                // no leading break.
                if(sb.Length > 0) sb.Append("\r\n");
                sb.Append((Value / 25.4).ToString("0.000") + "\"");
            }
                

            return sb.ToString();
        }
        #endregion


        #region Common
        public static string CatalogFileSpec()
        {
            // Builds the path from the folder of the running executable.
            return sytarexFileSpec.ExtractPath(Application.ExecutablePath) + "Catalog.mdb";
        }

        public static string HighTempCatalogFileSpec()
        {
            return sytarexFileSpec.ExtractPath(Application.ExecutablePath) + "HighTempData.mdb";
        }


        public static string HighTempSolutionsFolder()
        {
            return sytarexFileSpec.ExtractPath(Application.ExecutablePath) + @"HighTempSolutions\";
        }

        #endregion

        #region Control

        public static void AlignControl(Control theControl, Control Relative)
        {
            // Leaves an 8-pixel gap; only Left changes, so vertical position is kept.
            theControl.Left = Relative.Right + 8;
        }

        #endregion

        #region Drawing
        
        public static esgAngle AddStandleAngleDimenstion(esgPoint Origin, esgPoint RefPoint1, esgPoint RefPoint2, float Scale = SCALE_DIMENSTION, esgLayer Layer = null)
        {
            // Origin is passed as the middle argument, the vertex between the two reference
            // points.
            esgAngle newAngle = new esgAngle(RefPoint1, Origin, RefPoint2);
            newAngle.TextScale = Scale;
            newAngle.Color = Controller.Options.DimensionLineColor;
            newAngle.TextColor = Controller.Options.DimensionTextColor;
            newAngle.BalanceHandles();
			// Layer is optional; when null, the angle is returned without being added anywhere.
			if (Layer != null) Layer.Add(newAngle);

			return newAngle;
        }

        public static esgAngle AddStandleAngleDimenstion(double OriginX, double OriginY, double RefPoint1X, double RefPoint1Y, double RefPoint2X, double RefPoint2Y, float Scale = SCALE_DIMENSTION, esgLayer Layer = null)
		{
		   return AddStandleAngleDimenstion(new esgPoint(OriginX, OriginY), new esgPoint(RefPoint1X, RefPoint1Y), new esgPoint(RefPoint2X, RefPoint2Y), Scale, Layer);
		}

        public static esgDimension AddStandardDimension(esgLayer Layer, double Point1X, double Point1Y, double Point2X, double Point2Y, double BarOffset = 0, string Text = "")
        {
            return AddStandardDimension(Layer, new esgPoint(Point1X, Point1Y), new esgPoint(Point2X, Point2Y), BarOffset, SCALE_DIMENSTION, Text);
        }

        public static esgDimension AddStandardDimension(esgLayer Layer, esgPoint Point1, esgPoint Point2, double BarOffset = 0, float Scale = SCALE_DIMENSTION, string Text = "")
        {
            // Points closer than 0.001 give a default dimension that is not added to Layer.
            if (Point1.Distance(Point2) < 0.001) return new esgDimension();
            
            esgDimension newDim;
            // The sign of BarOffset picks the point order and so which side the bar falls on; zero
            // counts as negative. Its magnitude becomes BarHeight, so -5 swaps the points and
            // gives height 5. The scale passed here is replaced by Scale below.
            if (BarOffset > 0)
                 newDim = new esgDimension(Point1, Point2,0, SCALE_DIMENSTION, "");
            else
                 newDim = new esgDimension(Point2,Point1, 0, SCALE_DIMENSTION, "");
             newDim.Text = Text; 
            newDim.TextScale = Scale ;
            newDim.BarHeight = Math.Abs(BarOffset) ;
            newDim.Color = Controller.Options.DimensionLineColor;
            newDim.TextColor = Controller.Options.DimensionTextColor;

            Layer.Add(newDim);

            return newDim;

        }

        public static esgArcDimension AddArcDimension(esgLayer layer, esgPoint centerPoint, esgPoint startPoint, esgPoint endPoint, double offset, double scale = SCALE_DIMENSTION)
        {
            // The arc dimension gets a white solid fill.
            esgArcDimension arcDimension = new esgArcDimension(centerPoint, startPoint, endPoint)
            {
                HandleHeight = offset,
                Color = Controller.Options.DimensionLineColor,
                TextColor = Controller.Options.DimensionTextColor,
                TextScale = (float)scale,
                FillStyle = new SolidBrush(Color.White)
            };

            layer.Add(arcDimension);

            return arcDimension;
        }

        public static esgPoint ConvertArcLengthToPoint(double arcLength, esgPoint center, double radius)
        {
            // Theta is in radians and is measured from the +Y direction. With radius 10, arc
            // length 0 gives (cx, cy+10), and arc length 15.708 gives about (cx+10, cy).
            var theta = arcLength / radius;

            double px = radius * Math.Sin(theta) + center.X;
            double py = radius * Math.Cos(theta) + center.Y;

            return new esgPoint(px, py);
        }

        #endregion
    }

}
