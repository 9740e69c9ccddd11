namespace ValneRia.SmartMCT.Client.Properties
{
    /// <summary>
    /// 界面文本资源（RM.resx）的强类型访问类；public，供 XAML 的 x:Static 使用。
    /// </summary>
    public class RM
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ValneRia.SmartMCT.Client.Properties.RM", typeof(RM).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// 无数据
        /// </summary>
        public static string NoData => ResourceManager.GetString("NoData", resourceCulture);

        /// <summary>
        /// 无
        /// </summary>
        public static string None => ResourceManager.GetString("None", resourceCulture);

        /// <summary>
        /// 无信号
        /// </summary>
        public static string NoSignal => ResourceManager.GetString("NoSignal", resourceCulture);

        /// <summary>
        /// (空)
        /// </summary>
        public static string Empty => ResourceManager.GetString("Empty", resourceCulture);

        /// <summary>
        /// 正在设置参数...
        /// </summary>
        public static string SettingParameters => ResourceManager.GetString("SettingParameters", resourceCulture);

        /// <summary>
        /// 正在校准...
        /// </summary>
        public static string Calibrating => ResourceManager.GetString("Calibrating", resourceCulture);

        /// <summary>
        /// 正在写入校准值...
        /// </summary>
        public static string CalibrateWriting => ResourceManager.GetString("CalibrateWriting", resourceCulture);

        /// <summary>
        /// 正在写入迁移值...
        /// </summary>
        public static string MigrateWriting => ResourceManager.GetString("MigrateWriting", resourceCulture);

        /// <summary>
        /// 数据错误，请重新输入
        /// </summary>
        public static string DataError => ResourceManager.GetString("DataError", resourceCulture);

        /// <summary>
        /// 密码错误
        /// </summary>
        public static string PasswordErrorMessage => ResourceManager.GetString("PasswordErrorMessage", resourceCulture);

        /// <summary>
        /// 密码错误
        /// </summary>
        public static string WrongPassword => ResourceManager.GetString("WrongPassword", resourceCulture);

        /// <summary>
        /// 密码修改成功
        /// </summary>
        public static string PasswordChangeSuccessful => ResourceManager.GetString("PasswordChangeSuccessful", resourceCulture);

        /// <summary>
        /// 两次输入的新密码不一致
        /// </summary>
        public static string NewPasswordMismatch => ResourceManager.GetString("NewPasswordMismatch", resourceCulture);

        /// <summary>
        /// 旧密码验证失败
        /// </summary>
        public static string OldPasswordValidationError => ResourceManager.GetString("OldPasswordValidationError", resourceCulture);

        /// <summary>
        /// 密码验证
        /// </summary>
        public static string PasswordValidate => ResourceManager.GetString("PasswordValidate", resourceCulture);

        /// <summary>
        /// 此操作需要验证密码
        /// </summary>
        public static string OperationNeedValidation => ResourceManager.GetString("OperationNeedValidation", resourceCulture);

        /// <summary>
        /// 密码
        /// </summary>
        public static string Password => ResourceManager.GetString("Password", resourceCulture);

        /// <summary>
        /// 确认
        /// </summary>
        public static string Confirm => ResourceManager.GetString("Confirm", resourceCulture);

        /// <summary>
        /// 报警方式
        /// </summary>
        public static string AlarmType => ResourceManager.GetString("AlarmType", resourceCulture);

        /// <summary>
        /// 报警值
        /// </summary>
        public static string ValueAddress => ResourceManager.GetString("ValueAddress", resourceCulture);

        /// <summary>
        /// 报警回差
        /// </summary>
        public static string AlarmHysteresis => ResourceManager.GetString("AlarmHysteresis", resourceCulture);

        /// <summary>
        /// 上电报警延时
        /// </summary>
        public static string PoweronaAlarmDelay => ResourceManager.GetString("PoweronaAlarmDelay", resourceCulture);

        /// <summary>
        /// 秒
        /// </summary>
        public static string s => ResourceManager.GetString("s", resourceCulture);

        /// <summary>
        /// 报警方法
        /// </summary>
        public static string AlarmMethod => ResourceManager.GetString("AlarmMethod", resourceCulture);

        /// <summary>
        /// 单独设置
        /// </summary>
        public static string SETTINGONLY => ResourceManager.GetString("SETTINGONLY", resourceCulture);

        /// <summary>
        /// 与模式
        /// </summary>
        public static string ANDMODE => ResourceManager.GetString("ANDMODE", resourceCulture);

        /// <summary>
        /// 或模式
        /// </summary>
        public static string ORMODE => ResourceManager.GetString("ORMODE", resourceCulture);

        /// <summary>
        /// 报警动作
        /// </summary>
        public static string AlarmAction => ResourceManager.GetString("AlarmAction", resourceCulture);

        /// <summary>
        /// 上限报警
        /// </summary>
        public static string HiAlr => ResourceManager.GetString("HiAlr", resourceCulture);

        /// <summary>
        /// 下限报警
        /// </summary>
        public static string LoAlr => ResourceManager.GetString("LoAlr", resourceCulture);

        /// <summary>
        /// 区间外报警
        /// </summary>
        public static string Outside => ResourceManager.GetString("Outside", resourceCulture);

        /// <summary>
        /// 区间内报警
        /// </summary>
        public static string Inside => ResourceManager.GetString("Inside", resourceCulture);

        /// <summary>
        /// 断线报警
        /// </summary>
        public static string LoLeak => ResourceManager.GetString("LoLeak", resourceCulture);

        /// <summary>
        /// 发送
        /// </summary>
        public static string Query => ResourceManager.GetString("Query", resourceCulture);

        /// <summary>
        /// 跟随模式
        /// </summary>
        public static string FollowingMode => ResourceManager.GetString("FollowingMode", resourceCulture);

        /// <summary>
        /// 保持模式
        /// </summary>
        public static string HoldMode => ResourceManager.GetString("HoldMode", resourceCulture);

        /// <summary>
        /// 报警值输出
        /// </summary>
        public static string AlarmValueOutputMode => ResourceManager.GetString("AlarmValueOutputMode", resourceCulture);

        /// <summary>
        /// 发送
        /// </summary>
        public static string Calculate => ResourceManager.GetString("Calculate", resourceCulture);

        /// <summary>
        /// 仪表通讯中断
        /// </summary>
        public static string MeterInterrupted => ResourceManager.GetString("MeterInterrupted", resourceCulture);

        /// <summary>
        /// 设置成功
        /// </summary>
        public static string WriteSucceeded => ResourceManager.GetString("WriteSucceeded", resourceCulture);

        /// <summary>
        /// 设置失败
        /// </summary>
        public static string WriteFailed => ResourceManager.GetString("WriteFailed", resourceCulture);
    }
}
