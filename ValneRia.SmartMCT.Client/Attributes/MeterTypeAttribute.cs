/*
 * Field attribute holding a MeterType and a TemperatureType; it may appear once per field and is
 * not inherited.
 */
using ValneRia.SmartMCT.Client.Constants;
using System;

namespace ValneRia.SmartMCT.Client.Attributes
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public  class MeterTypeAttribute : Attribute
    {
        /// <summary>
        /// TemperatureType falls back to UnKnown when only the meter type is given.
        /// </summary>
        public MeterTypeAttribute(MeterType meterType, TemperatureType temperatureType=TemperatureType.UnKnown)
        {
            MeterType = meterType;
            TemperatureType = temperatureType;
        }

        public MeterType MeterType { get; set; }
        public TemperatureType TemperatureType { get; set; }
    }
}
