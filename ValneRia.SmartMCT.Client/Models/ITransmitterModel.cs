namespace ValneRia.SmartMCT.Client.Models
{
    /// <summary>
    /// 变送器通道一的参数设置
    /// </summary>
    public interface ITransmitterModelC1
    {
    }

    /// <summary>
    /// 变送器通道二的参数设置
    /// </summary>
    public interface ITransmitterModelC2
    {
    }
}
