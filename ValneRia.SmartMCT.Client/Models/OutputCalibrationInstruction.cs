namespace ValneRia.SmartMCT.Client.Models
{
    /// <summary>
    /// 输出指令集，也可用于电阻输入校准
    /// </summary>
    public class OutputCalibrationInstruction
    {
        /// <summary>
        /// These are public fields, not properties, so WPF bindings will not see them.
        /// </summary>
        public int ZeroCalib;//00 0C 0000 
        public byte SatisCalib;//00 0D 00FF
        /// <summary>
        /// Held as int, so a value written as fffffc18 in hex is stored as -1000.
        /// </summary>
        public int SatisNext;//00 0F fffffc18
    }
}
