/*
 * A decimal Min/Max pair that InputTypeValuesExtension returns as a range.
 */
namespace ValneRia.SmartMCT.Client.Models
{
    public struct MaxMinLimit
    {
        public decimal Max { get; set; }

        public decimal Min { get; set; }
    }
}
