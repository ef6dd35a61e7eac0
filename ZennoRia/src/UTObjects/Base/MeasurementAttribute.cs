/*
 * Marks a property or field with a measurement unit and a conversion flag, both kept in public
 * fields set by the constructor.
 */
namespace ZennoRia.UTObjects.Base
{
    using System;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class MeasurementAttribute : Attribute
    {
        public string Unit;
        public Boolean ConvertImperial;

        public MeasurementAttribute(string unit, Boolean convert)
        {
            this.Unit = unit;
            this.ConvertImperial = convert;
        }
    }

}
