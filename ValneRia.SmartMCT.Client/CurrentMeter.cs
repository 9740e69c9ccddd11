/*
 * Shared, mutable record of the connected meter's type, channel count and temperature type;
 * MainWindow's basic-settings reply handler overwrites it and other code reads it.
 */
using ValneRia.SmartMCT.Client.Constants;

namespace ValneRia.SmartMCT.Client
{
    /// <summary>
    /// 当前连接的仪表：由自动读取的基本设置应答识别。
    /// </summary>
    public static class CurrentMeter
    {
        public static MeterType MeterType { get; set; } = MeterType.UnKnown;

        public static SingleOrDualChannel SingleOrDualChannel { get; set; } = SingleOrDualChannel.Single;

        public static TemperatureType TemperatureType { get; set; } = TemperatureType.UnKnown;
    }
}
