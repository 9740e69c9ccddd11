/*
 * Attribute holding a NumOfDecimalPlaces value; it has no AttributeUsage, so the default targets
 * and single use apply.
 */
using ValneRia.SmartMCT.Client.Constants;
using System;

namespace ValneRia.SmartMCT.Client.Attributes
{
   public class NumOfDecimalPlacesAttribute : Attribute
    {
        public NumOfDecimalPlacesAttribute(NumOfDecimalPlaces numOfDecimalPlaces)
        {
            this.NumOfDecimalPlaces = numOfDecimalPlaces;
        }

        public NumOfDecimalPlaces NumOfDecimalPlaces { get; set; }
    }
}
