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

        /// <summary>
        /// 加密保存密码所用的 AES 密钥（32 个字符），由部署方设置。
        /// </summary>
        public static string AesKey => ConfigurationManager.AppSettings["AesKey"];

        /// <summary>
        /// 恢复出厂设置的密码。
        /// </summary>
        public static string ResetFactorySettingsPassword => ConfigurationManager.AppSettings["ResetFactorySettingsPassword"];

        /// <summary>
        /// 保存为出厂设置的密码。
        /// </summary>
        public static string SaveFactorySettingsPassword => ConfigurationManager.AppSettings["SaveFactorySettingsPassword"];
    }
}
