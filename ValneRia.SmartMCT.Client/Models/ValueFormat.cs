/*
 * Counts of the digits kept before and after the decimal point.
 */
namespace ValneRia.SmartMCT.Client.Models
{
    public struct ValueFormat
    {
        public int IntLength { get; set; }

        public int DecimalLength { get; set; }
    }
}
