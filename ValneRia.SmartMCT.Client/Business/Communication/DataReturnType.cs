namespace ValneRia.SmartMCT.Client.Business.Communication
{
    /// <summary>
    /// 应答数据域的类型
    /// </summary>
    public enum DataReturnType
    {
        /// <summary>
        /// 读应答：每块为 2 字节ID + 寄存器值
        /// </summary>
        ReadReturn,

        /// <summary>
        /// 写应答：每块为 2 字节ID + 1 字节状态（00 表示写入成功）
        /// </summary>
        WriteReturn
    }
}
