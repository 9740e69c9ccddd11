/*
 * Field attribute holding one MeasureUnit value; it may appear only once per field and is not
 * inherited.
 */
using ValneRia.SmartMCT.Client.Constants;
using System;

namespace ValneRia.SmartMCT.Client.Attributes
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class MeasureUnitAttribute : Attribute
    {
        public MeasureUnitAttribute(MeasureUnit measureUnit)
        {
            MeasureUnit=measureUnit;
        }


        public MeasureUnit MeasureUnit { get; set; }
    }
}
