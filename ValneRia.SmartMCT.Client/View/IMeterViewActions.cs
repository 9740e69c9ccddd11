namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// 功能界面对仪表连接状态的响应（由定时器通过 MainWinParameter 的动作调用）
    /// </summary>
    public interface IMeterViewActions
    {
        void MeterConnected();

        void MeterInterrupted();
    }
}
