using System.Configuration;

namespace ValneRia.SmartMCT.Client
{
    /// <summary>
    /// 客户端配置（App.config 的 appSettings）
    /// </summary>
    public static class ClientSettings
    {
        /// <summary>
        /// 未修改过密码时接受的高级权限密码；未配置时为空。
        /// </summary>
        public static string AdvancedPermissionPassword => ConfigurationManager.AppSettings["AdvancedPermissionPassword"] ?? string.Empty;
    }
}
