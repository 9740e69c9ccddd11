/*
 * Five public fields grouped as one record, with no behaviour or validation.
 */
namespace ValneRia.SmartMCT.Client.Models
{
    public class InputCalibrationInstruction
    {
        public string Display;
        public int TransInputType;
        public int RegisterAddress;
        public string ReconData;
        public int ReconDecPoint;
    }
}
