/*
 * Holds one row of an info tip: a caption with either a fixed text value or a numeric value stored
 * in metric units and shown converted and formatted for a chosen unit system. The numeric
 * constructor calls UpdateUnitState, which picks the divisor, number format and unit label for the
 * unit kind and system. ValueString and ScaleValue read those choices, and UnitString returns the
 * label. Text items skip that setup, so their UnitString is null.
 */
using System;
using System.Drawing;
using SYTAREX.UI.Services;

namespace SYTAREX.UI.Popups
{
    internal class InfoTipItem
    {

        public string Caption = "";
        /// <summary>
        /// Changing Units or System after construction does not change the scale, format or label
        /// until UpdateUnitState is called again.
        /// </summary>
        public UnitsSystem System;
        public UnitModes Units = UnitModes.Distance;
        public float Value;
        public string StringValue = string.Empty;
        public Bitmap Image;

            #region Private Members

            private string _format;
            private string _strUnits;
            /// <summary>
            /// Divisor from the stored metric Value to the shown value; 25.4 turns millimetres into
            /// inches.
            /// </summary>
            private float _fltScaleFactor = 1;
            private bool _isString = false;

            #endregion 


        public InfoTipItem(string Caption, float Value, UnitModes Units, UnitsSystem System = UnitsSystem.Metric, Bitmap Image = null)
        {
            this.Caption = Caption;
            this.Value = Value;
            this.Units = Units;
            this.System = System;
            this.Image = Image;
            this.UpdateUnitState();
        }

        public InfoTipItem(string Caption, string Value, Bitmap Image = null)
        {
            this.Caption = Caption;
            this.StringValue = Value;
            this.Image = Image;
            this._isString = true;
        }

        public String ValueString
        {
            get
            {
                if(_isString)
                    return StringValue;
                else
                    return ScaleValue.ToString(_format);
            }
        }

        public float ScaleValue
        {
            get
            {
                
                // Temperature is converted by formula, not by the scale factor: 100 °C shows as
                // 100 × 1.8 + 32 = 212 °F. For UseStatic, this branch and the temperature case in
                // UpdateUnitState follow StaticLocalization.UnitSystem.
                if (this.Units == UnitModes.Temperature && (this.System == UnitsSystem.Imperial
                    || (this.System == UnitsSystem.UseStatic && StaticLocalization.UnitSystem == UnitsSystem.Imperial)))
                {
                    return Value * 1.8f + 32f;
                }
                else
                    return Value / _fltScaleFactor;
            }
            // Inverse of the getter, storing the metric value: 212 °F gives (212 − 32) × 0.5555556
            // ≈ 100 °C, and 1.00 IN with factor 25.4 gives 25.4 mm.
            set {
                if (this.Units == UnitModes.Temperature && (this.System == UnitsSystem.Imperial
                    || (this.System == UnitsSystem.UseStatic && StaticLocalization.UnitSystem == UnitsSystem.Imperial)))
                {
                    Value = (value - 32f) * 0.5555556f;
                }
                else
                {
                    Value = value * _fltScaleFactor;
                }
            }
        }

        public String UnitString
        {
            get
            {
                return this._strUnits;
            }
        }

        public void UpdateUnitState()
        {
            // Distance and velocity test only for Imperial, so UseStatic takes the metric branch
            // here. A Units value that matches no branch leaves the format null and the factor at
            // 1.
            if (this.Units == UnitModes.Distance)
            {
                if (this.System == UnitsSystem.Imperial)
                {
                    // There are 25.4 mm per inch, so a stored 50.8 mm shows as 2.00 IN.
                    this._fltScaleFactor = 25.4f;
                    this._format = "0.00";
                    this._strUnits = "IN";
                }
                else
                {
                    this._fltScaleFactor = 1f;
                    this._format = "0.00";
                    this._strUnits = "mm";
                }
            }
            else if (this.Units == UnitModes.Velocity)
            {
                if (this.System == UnitsSystem.Imperial)
                {
                    this._fltScaleFactor = 25.4f;
                    this._format = "0.000";
                    this._strUnits = "IN/µs";
                }
                else
                {
                    this._fltScaleFactor = 1f;
                    this._format = "0.000";
                    this._strUnits = "mm/µs";
                }
            }
            else if (this.Units == UnitModes.Quantity)
            {
                this._fltScaleFactor = 1f;
                this._format = "0";
                this._strUnits = "";
            }
            else if (this.Units == UnitModes.Angle)
            {
                this._fltScaleFactor = 1f;
                this._format = "0.00";
                this._strUnits = "°";
            }
            else if (this.Units == UnitModes.Frequency)
            {
                this._fltScaleFactor = 1f;
                this._format = "0.##";
                this._strUnits = "MHz";
            }
            else if (this.Units == UnitModes.Time)
            {
                this._fltScaleFactor = 1f;
                this._format = "0";
                this._strUnits = "µs";
            }
            else if (this.Units == UnitModes.Percent)
            {
                this._fltScaleFactor = 1f;
                this._format = "0.00";
                this._strUnits = "%";
            }
            else if (this.Units == UnitModes.Temperature)
            {
                if (this.System == UnitsSystem.Imperial
                    || (this.System == UnitsSystem.UseStatic && StaticLocalization.UnitSystem == UnitsSystem.Imperial))
                {
                    this._fltScaleFactor = 25.4f;
                    this._format = "0.0";
                    this._strUnits = "°F";
                }
                else
                {
                    this._fltScaleFactor = 1f;
                    this._format = "0.0";
                    this._strUnits = "°C";
                }
            }
        }
    }
}
