/*
 * Gives code the same prompt texts that XAML binds to. Each property reads RM again on every
 * access and caches nothing, so the text follows RM.Culture at the moment it is read.
 */
using ValneRia.SmartMCT.Client.Properties;

namespace ValneRia.SmartMCT.Client
{
    /// <summary>
    /// 代码中使用的提示文本，与 XAML 一样取自 RM 资源。
    /// </summary>
    public static class GlobalResource
    {
        public static string NoData => RM.NoData;
        public static string None => RM.None;
        public static string NoSignal => RM.NoSignal;
        public static string Empty => RM.Empty;
        public static string SettingParameters => RM.SettingParameters;
        public static string Calibrating => RM.Calibrating;
        public static string CalibrateWriting => RM.CalibrateWriting;
        public static string MigrateWriting => RM.MigrateWriting;
        public static string DataError => RM.DataError;
        /// <summary>
        /// PasswordErrorMessage and WrongPassword read two separate resource keys, so their texts
        /// can differ even though both currently say the same thing.
        /// </summary>
        public static string PasswordErrorMessage => RM.PasswordErrorMessage;
        public static string WrongPassword => RM.WrongPassword;
        public static string PasswordChangeSuccessful => RM.PasswordChangeSuccessful;
        public static string NewPasswordMismatch => RM.NewPasswordMismatch;
        public static string OldPasswordValidationError => RM.OldPasswordValidationError;
        public static string MeterInterrupted => RM.MeterInterrupted;
        public static string WriteSucceeded => RM.WriteSucceeded;
        public static string WriteFailed => RM.WriteFailed;
    }
}
