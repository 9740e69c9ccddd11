using ValneRia.SmartMCT.Client.Attributes;
using System;
using System.ComponentModel;

namespace ValneRia.SmartMCT.Client.Constants
{
    /// <summary>
    /// 波特率枚举
    /// </summary>
    public enum BaudRates
    {
        /// <summary>
        /// 2400
        /// </summary>
        [Description("2400")]
        Rate2400,
        /// <summary>
        /// 4800 
        /// </summary>
        [Description("4800")]
        Rate4800,
        /// <summary>
        /// 9600
        /// </summary>
        [Description("9600")]
        Rate9600,
        /// <summary>
        /// 19200
        /// </summary>
        [Description("19200")]
        Rate19200,
        /// <summary>
        /// 38400
        /// </summary>
        [Description("38400")]
        Rate38400,
        /// <summary>
        /// 57600
        /// </summary>
        [Description("57600")]
        Rate57600,
        /// <summary>
        /// 115200
        /// </summary>
        [Description("115200")]
        Rate115200
    }

    /// <summary>
    /// 校验位枚举
    /// </summary>
    public enum OddEvenValidationPlace
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0x00,

        /// <summary>
        /// 奇校验
        /// </summary>
        Odd = 0x08,

        /// <summary>
        /// 偶校验
        /// </summary>
        Even = 0x10
    }

   

    /// <summary>
    /// 功能类型
    /// </summary>
    public enum FunctionViews
    {
        /// <summary>
        /// 主程序
        /// </summary>
        MainWindow = -1,

        /// <summary>
        /// 自动读取界面
        /// </summary>
        [Description("自动读取")]
        AutoReadView = 0,

        /// <summary>
        /// 输入指令
        /// </summary>
        [Description("输入校准")]
        InputCalibration = 1,

        /// <summary>
        /// 输出指令
        /// </summary>
        [Description("输出校准")]
        OutputCalibration = 2,

        /// <summary>
        /// 其他设置
        /// </summary>
        [Description("其他设置")]
        OtherSetting = 3,

        /// <summary>
        /// 冷端校准
        /// </summary>
        [Description("冷端校准")]
        ColdCalibration = 4,

        /// <summary>
        /// 参数设置
        /// </summary>
        [Description("参数设置")]
        ParameterSetting = 5,
        /// <summary>
        /// 继电器
        /// </summary>
        [Description("继电器报警")]
        RelayAlarm = 6,
        /// <summary>
        /// 过量程输出
        /// </summary>
        [Description("过量程输出")]
        OverrangeOutput = 7,
        /// <summary>
        /// Load 负载甄别
        /// </summary>
        Load = 8

    }

    /// <summary>
    /// 我的定时器枚举值
    /// </summary>
    public enum MyTimerEnum
    {
        /// <summary>
        /// 0 表示自动读取定时器
        /// </summary>
        AutoRead = 0,

        /// <summary>
        /// 1输出数值设置
        /// </summary>
        OutputSetup = 1,

        /// <summary>
        /// 2参数设置界面
        /// </summary>
        Timer_Canshu,

        /// <summary>
        /// 3输入校准界面
        /// </summary>
        Timer_InputCalibration,

        /// <summary>
        /// 4
        /// </summary>
        Timer2
    }

    /// <summary>
    /// 仪表显示类型
    /// </summary>
    public enum MeterDisplayType
    {
        /// <summary>
        /// LED显示
        /// </summary>
        LED = 0,

        /// <summary>
        /// LCD显示
        /// </summary>
        LCD = 2
    }

    /// <summary>
    /// 通道
    /// </summary>
    public enum Channel
    {   /// <summary>
        /// 未知
        /// </summary>
        UnKnow,
        /// <summary>
        /// 通道1
        /// </summary>
        Channel1 = 1,
        /// <summary>
        /// 通道2
        /// </summary>
        Channel2 = 2
    }

    /// <summary>
    /// 输入校准指令类型
    /// </summary>
    public enum InputCalibrationCmdType
    {
        /// <summary>
        /// 读取当前通道所处的输入大小量程
        /// </summary>
        ReadChannelInputSignalMode = 0,

        /// <summary>
        /// 读取当前输入值
        /// </summary>
        ReadInputValue,

        /// <summary>
        /// 写入放弃/返回设定确认/恢复设定确认
        /// </summary>
        WriteChannelRecoverAfterConfirm,

        /// <summary>
        /// 写入确认打标
        /// </summary>
        WriteConfirmCalibration,

        /// <summary>
        /// 写入选择输入通道通道选择
        /// </summary>
        WriteChannelInputType,

        /// <summary>
        /// AD校准（确认校准前的状态，定时器按 isWriteCali 发送确认）
        /// </summary>
        ADCalibration,

        /// <summary>
        /// 400Ω 量程的AD校准
        /// </summary>
        ADCalibrationOf400R
    }

    /// <summary>
    /// 输入校准量程
    /// </summary>
    public enum InputCalibrationMode
    {
        /// <summary>
        /// 20mA
        /// </summary>
        [InstructionControlbyte(Channel.Channel1, InstructionControlbytes.Channel1_Input20mA0x0C)]
        [InstructionControlbyte(Channel.Channel2, InstructionControlbytes.Channel2_Input20mA0x8C)]
        Input20mA = 0,

        /// <summary>
        /// 20mV
        /// </summary>
        [InstructionControlbyte(Channel.Channel1, InstructionControlbytes.Channel1_Input20mV0x0A)]
        [InstructionControlbyte(Channel.Channel2, InstructionControlbytes.Channel2_Input20mV0x8A)]
        Input20mV = 1,

        /// <summary>
        /// 70mV
        /// </summary>
        [InstructionControlbyte(Channel.Channel1, InstructionControlbytes.Channel1_Input20mV0x0A)]
        [InstructionControlbyte(Channel.Channel2, InstructionControlbytes.Channel2_Input20mV0x8A)]
        Input70mV = 2,

        /// <summary>
        /// 100mV
        /// </summary>
        [InstructionControlbyte(Channel.Channel1, InstructionControlbytes.Channel1_Input20mV0x0A)]
        [InstructionControlbyte(Channel.Channel2, InstructionControlbytes.Channel2_Input20mV0x8A)]
        Input100mV = 3,

        /// <summary>
        /// 400Ω
        /// </summary>
        [InstructionControlbyte(Channel.Channel1, InstructionControlbytes.Channel1_Input400Ω0x09)]
        [InstructionControlbyte(Channel.Channel2, InstructionControlbytes.Channel2_Input400Ω0x89)]
        Input400Ω = 4,

        /// <summary>
        /// 5V
        /// </summary>
        [InstructionControlbyte(Channel.Channel1, InstructionControlbytes.Channel1_Input5V0x0D)]
        [InstructionControlbyte(Channel.Channel2, InstructionControlbytes.Channel2_Input5V0x8D)]
        Input5V = 5,

        /// <summary>
        /// 10V
        /// </summary>
        [InstructionControlbyte(Channel.Channel1, InstructionControlbytes.Channel1_Input5V0x0D)]
        [InstructionControlbyte(Channel.Channel2, InstructionControlbytes.Channel2_Input5V0x8D)]
        Input10V = 6
    }

    /// <summary>
    /// 测量单位
    /// </summary>
    public enum MeasureUnit
    {
        /// <summary>
        /// UnKnow
        /// </summary>
        [Description("UnKnow")] UnKnow = 0,

        /// <summary>
        /// ℃
        /// </summary>
        [Description("℃")] DegreesCelsius = 1,

        /// <summary>
        /// Ω
        /// </summary>
        [Description("Ω")] Ohm = 2,

        /// <summary>
        /// kΩ
        /// </summary>
        [Description("kΩ")] KiloOhm = 3,

        /// <summary>
        /// mA
        /// </summary>
        [Description("mA")] MilliAmpere = 4,

        /// <summary>
        /// V
        /// </summary>
        [Description("V")] Volt = 5,

        /// <summary>
        /// mV
        /// </summary>
        [Description("mV")] MilliVolt = 6,

        /// <summary>
        /// Hz
        /// </summary>
        [Description("Hz")] Hertz = 7,
        /// <summary>
        /// %
        /// </summary>
        [Description("%")]
        PercentSign = 8

    }

    /// <summary>
    /// 指令控制位枚举
    /// </summary>
    public enum InstructionControlbytes : byte
    {
        /// <summary>
        /// 仪表地址
        /// </summary>
        [Description("仪表地址0x01")]
        MeterAddress0x01 = 0x01,

        /// <summary>
        /// 通道一输入类型
        /// </summary>
        [Description("通道一输入类型0x02")]
        Channel1_InputType0x02 = 0x02,

        /// <summary>
        /// 通道一输出类型
        /// </summary>
        [Description("通道一输出类型0x03")]
        Channel1_OutputType0x03 = 0x03,

        /// <summary>
        /// 通道一测量数据
        /// </summary>
        [Description("通道一测量数据0x04")]
        Channel1_MeasureData0x04 = 0x04,

        /// <summary>
        /// 通道一输出数据
        /// </summary>
        [Description("通道一输出数据0x07")]
        Channel1_OutputData0x07 = 0x07,

        /// <summary>
        /// 通道一输入400欧姆
        /// </summary>
        [Description("400Ω输入0x09")]
        [MeasureUnit(MeasureUnit.Ohm)]
        Channel1_Input400Ω0x09 = 0x09,

        /// <summary>
        /// 通道一输入20mv
        /// </summary>
        [Description("20mV输入0x0A")]
        [MeasureUnit(MeasureUnit.MilliVolt)]
        Channel1_Input20mV0x0A = 0x0A,

        /// <summary>
        /// 环境温度
        /// </summary>
        [Description("环境温度0x0B")]
        EnvironmentTemp0x0B = 0x0B,

        /// <summary>
        /// 上电报警延时
        /// </summary>
        [Description("上电报警延时0x0B")]
        PowerOnAlarmDelay0x0B = 0x0B,

        /// <summary>
        /// 通道一输入20mA
        /// </summary>
        [Description("20mA输入0x0C")]
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        Channel1_Input20mA0x0C = 0x0C,

        /// <summary>
        /// 通道一输入5v
        /// </summary>
        [Description("5V输入0x0D")]
        [MeasureUnit(MeasureUnit.Volt)]
        Channel1_Input5V0x0D = 0x0D,

        /// <summary>
        /// 冷端校准外置选择通道
        /// </summary>
        [Description("冷端校准外置选择通道0x0E")]
        EnvironmentTempSetChannel0x0E = 0x0E,

        /// <summary>
        /// 通道一测量数据小数点
        /// </summary>
        [Description("通道一输出数据小数点 0x0F")]
        Channel1_MeasureDataDotRight0x0F = 0x0F,

        /// <summary>
        /// 输出校准值-确认校准
        /// </summary>
        [Description("输出校准值-确认校准 0x10")]
        OutputCalibrationConfirm0x10 = 0x10,

        /// <summary>
        /// 报警回差
        /// </summary>
        [Description("报警回差0x11")]
        AlarmBacklash0x11 = 0x11,

        /// <summary>
        /// 通讯设置
        /// </summary>
        [Description("通讯设置0x11")]
        CommunicationSetting0x11 = 0x11,

        /// <summary>
        /// 通道一测量下限
        /// </summary>
        [Description("通道一测量下限0x12")]
        Channel1_MeasureFloor_TempMcz0x12 = 0x12,

        /// <summary>
        /// 通道一测量上限
        /// </summary>
        [Description("温度变送器，频率变送器 通道一测量上限0x13")]
        Channel1_MeasureTop_TempMcz0x13 = 0x13,

        /// <summary>
        /// 输出校准类型
        /// </summary>
        [Description("输出校准类型设置 0x14")]
        OutputCalibrationType0x14 = 0x14,

        /// <summary>
        /// Selects how the output behaves when the input line is broken. The member has no summary,
        /// so the Description text is the only label shown for it.
        /// </summary>
        [Description("输入断线输出方式0x15")]
        InputInterruptedOutputType0x15 = 0x15,

        /// <summary>
        /// 报警输出值
        /// </summary>
        [Description("报警输出值0x16")]
        InputInterruptedOutputValue0x16 = 0x16,

        /// <summary>
        /// Command code for saving the current settings as the factory settings. Its value sits
        /// between the 0x16 and 0x19 codes and must match the device's code exactly.
        /// </summary>
        [Description("保存出厂设置命令0x17")]
        SaveFactorySettings0x17 = 0x17,

        /// <summary>
        /// Command code for restoring the factory settings. Together with 0x17, this writes or
        /// replaces persisted device settings, not just a live reading.
        /// </summary>
        [Description("恢复出厂设置命令0x18")]
        ResetFactorySettings0x18 = 0x18,

        /// <summary>
        /// Command code for the meter configuration. Unlike the channel codes, it has no
        /// 0x80-offset Channel 2 counterpart, so it is not split per channel.
        /// </summary>
        [Description("仪表配置0x19")]
        SetMeterSettings0x19 = 0x19,

        /// <summary>
        /// 通道1测量下限
        /// </summary>
        [Description("通道一测量下限0x20")]
        Channel1_MeasureFloor_SignalIsolator0x20 = 0x20,

        /// <summary>
        /// 通道一测量上限
        /// </summary>
        [Description("通道一测量上限0x21")]
        Channel1_MeasureTop_SignalIsolator0x21 = 0x21,

        /// <summary>
        /// 冷端校准外置确认迁移结果
        /// </summary>
        [Description("冷端校准-外置-迁移结果确认")]
        MigrateConfirm0x22 = 0x22,

        /// <summary>
        /// 报警寄存器
        /// </summary>
        [Read(0, 3)]
        [Write(3, 1)]
        [Description("通道一 报警方式和值")]
        Channel1_AlarmTypeAndValue0x24 = 0x24,

        /// <summary>
        /// 仪表软件版本
        /// </summary>
        [Description("仪表软件版本0x27")]
        SoftwareVersion0x27 = 0x27,

        /// <summary>
        /// 通道二输入类型
        /// </summary>
        [Description("通道二输入类型0x82")]
        Channel2_InputType0x82 = 0x82,

        /// <summary>
        /// 通道二输出类型
        /// </summary>
        [Description("通道二输出类型0x83")]
        Channel2_OutputType0x83 = 0x83,

        /// <summary>
        /// 通道二测量数据
        /// </summary>
        [Description("通道二测量数据0x84 ")]
        Channel2_MeasureData0x84 = 0x84,

        /// <summary>
        /// 通道二输出数据
        /// </summary>
        [Description("通道二输出数据0x87 ")]
        Channel2_OutputData0x87 = 0x87,

        /// <summary>
        /// 通道二输入400欧姆
        /// </summary>
        [Description("400Ω输入0x89")]
        [MeasureUnit(MeasureUnit.Ohm)]
        Channel2_Input400Ω0x89 = 0x89,

        /// <summary>
        /// 通道二输入20mv
        /// </summary>
        [Description("20mV输入0x8A")]
        [MeasureUnit(MeasureUnit.MilliVolt)]
        Channel2_Input20mV0x8A = 0x8A,

        /// <summary>
        /// 通道二输入20mA
        /// </summary>
        [Description("20mA输入0x8C")]
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        Channel2_Input20mA0x8C = 0x8C,

        /// <summary>
        /// 通道二输入5v
        /// </summary>
        [Description("5V输入0x8D")]
        [MeasureUnit(MeasureUnit.Volt)]
        Channel2_Input5V0x8D = 0x8D,

        /// <summary>
        /// 通道二测量数据小数点
        /// </summary>
        [Description("通道二输出数据小数点0x8F")]
        Channel2_MeasureDataDotRight0x8F = 0x8F,

        /// <summary>
        /// 通道二测量下限
        /// </summary>
        [Description("温度变送器，频率变送器  通道二测量下限0x92")]
        Channel2_MeasureFloor_TempMcz0x92 = 0x92,

        /// <summary>
        /// 通道二测量上限
        /// </summary>
        [Description("温度变送器，频率变送器 通道二测量上限0x93")]
        Channel2_MeasureTop_TempMcz0x93 = 0x93,

        /// <summary>
        /// 通道2测量下限
        /// </summary>
        [Description("配电隔离器 通道二测量下限0xA0")]
        Channel2_MeasureFloor_SignalIsolator0xA0 = 0xA0,

        /// <summary>
        /// 通道2测量上限
        /// </summary>
        [Description("配电隔离器 通道二测量上限0xA1")]
        Channel2_MeasureTop_SignalIsolator0xA1 = 0xA1,

        /// <summary>
        /// 报警输出
        /// </summary>
        [Description("通道二 报警方式和值")]
        Channel2_AlarmTypeAndValue0xA4 = 0xA4
    }

    /// <summary>
    /// 输入类型
    /// </summary>
    public enum InputTypeValues : byte
    {
        /// <summary>
        /// 无
        /// </summary>
        [MeterType(MeterType.UnKnown, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.UnKnow)]
        Input0x00_None = 0x00,

        /// <summary>
        ///  Type K 输入
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input70mV)]
        [Description("Type K (NiCr-Ni) IEC60584")]
        Input0x01_K = 0x01,

        /// <summary>
        ///  Type E
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input70mV)]
        [Description("Type E (NiCr-CuNi) IEC60584")]
        Input0x02_E = 0x02,

        /// <summary>
        ///  Type S
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [Description("Type S (PtRh10-Pt) IEC60584")]
        [InputCalibrationMode(InputCalibrationMode.Input20mV)]
        Input0x03_S = 0x03,

        /// <summary>
        ///  Type B
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input20mV, InputCalibrationMode.Input70mV)]
        [Description("Type B (PtRh30-PtRh6) IEC60584")]
        Input0x04_B = 0x04,

        /// <summary>
        ///  Type J
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input70mV)]
        [Description("Type J (Fe-CuNi) IEC60584")]
        Input0x05_J = 0x05,

        /// <summary>
        ///  Type T
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input70mV)]
        [Description("Type T (Cu-CuNi) IEC60584")]
        Input0x06_T = 0x06,

        /// <summary>
        ///  Type R
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [Description("Type R (PtRh13-Pt) IEC60584")]
        [InputCalibrationMode(InputCalibrationMode.Input20mV)]
        Input0x07_R = 0x07,

        /// <summary>
        ///  Type N
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input20mV, InputCalibrationMode.Input70mV)]
        [Description("Type N (NiCrSi-NiSi) IEC60584")]
        Input0x08_N = 0x08,

        /// <summary>
        ///  Type Pt100
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.ThermalResistor)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input400Ω)]
        [Description("Pt100 IEC60751, α=0.00385")]
        Input0x09_PT100 = 0x09,

        /// <summary>
        ///  Type Cu100
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.ThermalResistor)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input400Ω)]
        [Description("Cu100 GOST6651, α=0.00428")]
        Input0x0A_CU100 = 0x0A,

        /// <summary>
        /// Cu50
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.ThermalResistor)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input400Ω)]
        [Description("Cu50 GOST6651, α=0.00428")]
        Input0x0B_CU50 = 0x0B,

        /// <summary>
        /// Uses the same "Cu100 GOST6651" text as 0x0A; only the α value (0.00426 versus 0.00428)
        /// tells the two apart in a list built from Description. It is calibrated on the 400Ω range
        /// like the other resistance inputs.
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.ThermalResistor)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input400Ω)]
        [Description("Cu100 GOST6651, α=0.00426")]
        Input0x0C_BA1 = 0x0C,

        /// <summary>
        /// Uses the same "Cu50 GOST6651" text as 0x0B, told apart only by α=0.00426. Editing either
        /// Description so that the two match would make the entries impossible to tell apart for
        /// the user.
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.ThermalResistor)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input400Ω)]
        [Description("Cu50 GOST6651, α=0.00426")]
        Input0x0D_BA2 = 0x0D,

        /// <summary>
        ///  0-10mA
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        [InputCalibrationMode(InputCalibrationMode.Input20mA)]
        [Description("0-10mA")]
        Input0x0E_0_10mA = 0x0E,

        /// <summary>
        ///  4-20MA
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        [InputCalibrationMode(InputCalibrationMode.Input20mA)]
        [Description("4-20mA")]
        Input0x0F_4_20mA = 0x0F,

        /// <summary>
        ///  0-5V
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.Volt)]
        [InputCalibrationMode(InputCalibrationMode.Input5V)]
        [Description("0-5V")]
        Input0x10_0_5V = 0x10,

        /// <summary>
        /// 1-5V
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.Volt)]
        [InputCalibrationMode(InputCalibrationMode.Input5V)]
        [Description("1-5V")]
        Input0x11_1_5V = 0x11,

        /// <summary>
        ///  0-20mA
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        [InputCalibrationMode(InputCalibrationMode.Input20mA)]
        [Description("0-20mA")]
        Input0x12_0_20mA = 0x12,

        /// <summary>
        ///  0-20mV
        /// </summary>
        [MeterType(MeterType.MillivoltResistanceTransmitter, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.MilliVolt)]
        [InputCalibrationMode(InputCalibrationMode.Input20mV)]
        [Description("0-20mV")]
        Input0x13_0_20mV = 0x13,

        /// <summary>
        ///  0-70mV
        /// </summary>
        [MeterType(MeterType.MillivoltResistanceTransmitter, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.MilliVolt)]
        [InputCalibrationMode(InputCalibrationMode.Input70mV)]
        [Description("0-70mV")]
        Input0x14_0_70mV = 0x14,

        /// <summary>
        ///  0-100mV
        /// </summary>
        [MeterType(MeterType.MillivoltResistanceTransmitter, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.MilliVolt)]
        [InputCalibrationMode(InputCalibrationMode.Input100mV)]
        [Description("0-100mV")]
        Input0x15_0_100mV = 0x15,

        /// <summary>
        ///  0-50kHz
        /// </summary>
        [MeterType(MeterType.MczFrequency, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.Hertz)]
        [Description("0-50KHz")]
        Input0x16_0_50kHz = 0x16,

        /// <summary>
        ///  Pt100x
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.ThermalResistor)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input400Ω)]
        [Description("Pt100 GOST6651, α=0.00391")]
        Input0x17_Pt100X = 0x17,

        /// <summary>
        ///  Pt1000
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.ThermalResistor)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input400Ω)]
        [Description("Pt1000 IEC60751, α=0.00385")]
        Input0x18_Pt1000 = 0x18,

        /// <summary>
        ///  0-10V
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.Volt)]
        [InputCalibrationMode(InputCalibrationMode.Input10V)]
        [Description("0-10V")]
        Input0x19_0_10V = 0x19,

        /// <summary>
        ///  0-10KΩ
        /// </summary>
        [MeterType(MeterType.MillivoltResistanceTransmitter, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.PercentSign)]
        [InputCalibrationMode(InputCalibrationMode.Input400Ω)]
        [Description("0-10kΩ")]
        Input0x1A_0_10kΩ = 0x1A,

        /// <summary>
        ///  Type C (W5Re-W26Re) IEC60584
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input20mV)]
        [Description("Type C (W5Re-W26Re) IEC60584")]
        Input0x1B_WuLai5_WuLai26 = 0x1B,

        /// <summary>
        ///  Type D (W3Re-W25Re) ASTM E988-96
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input20mV)]
        [Description("Type D (W3Re-W25Re) ASTM E988-96")]
        Input0x1C_WuLai3_WuLai25 = 0x1C,

        /// <summary>
        ///  -10mA-10mA
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        [InputCalibrationMode(InputCalibrationMode.Input20mA)]
        [Description("-10mA-10mA")]
        Input0x1D_10mA_10mA = 0x1D,

        /// <summary>
        ///  -20mA-20mA
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        [InputCalibrationMode(InputCalibrationMode.Input20mA)]
        [Description("-20mA-20mA")]
        Input0x1E_20mA_20mA = 0x1E,

        /// <summary>
        ///  -5v-5v
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.Volt)]
        [InputCalibrationMode(InputCalibrationMode.Input5V)]
        [Description("-5V-5V")]
        Input0x1F_5V_5V = 0x1F,

        /// <summary>
        ///  -10v-10v
        /// </summary>
        [MeterType(MeterType.SignalIsolator, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.Volt)]
        [InputCalibrationMode(InputCalibrationMode.Input10V)]
        [Description("-10V-10V")]
        Input0x20_10V_10V = 0x20,

        /// <summary>
        ///  0-400Ω
        /// </summary>
        [MeterType(MeterType.MillivoltResistanceTransmitter, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.Ohm)]
        [InputCalibrationMode(InputCalibrationMode.Input400Ω)]
        [Description("0-400Ω")]
        Input0x21_0_400Ω = 0x21,

        /// <summary>
        /// Type L (NiCr-CuNi) GOST R8.585
        /// </summary>
        [MeterType(MeterType.TempTransmitter, TemperatureType.Thermocouple)]
        [MeasureUnit(MeasureUnit.DegreesCelsius)]
        [InputCalibrationMode(InputCalibrationMode.Input70mV)]
        [Description("Type L (NiCr-CuNi) GOST R8.585")]
        Input0x27_L = 0x27,

        /// <summary>
        ///  无数据
        /// </summary>
        [MeterType(MeterType.UnKnown, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.UnKnow)]
        Input0x80_NoData = 0x80,

        /// <summary>
        ///  无信号
        /// </summary>
        [MeterType(MeterType.UnKnown, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.UnKnow)]
        Input0xAA_NoSignal = 0xAA,

        /// <summary>
        ///  无
        /// </summary>
        [MeterType(MeterType.UnKnown, TemperatureType.UnKnown)]
        [MeasureUnit(MeasureUnit.UnKnow)]
        Input0xFF_None = 0xFF,
    }

    /// <summary>
    /// 输出类型
    /// </summary>
    public enum OutputTypeValues : byte
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("None")]
        Output0x00_None = 0x00,

        /// <summary>
        ///  0-10mA
        /// </summary>
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        [Description("0-10mA")]
        Output0x01_0_10mA = 0x01,

        /// <summary>
        ///  4-20mA
        /// </summary>
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        [Description("4-20mA")]
        Output0x02_4_20mA = 0x02,

        /// <summary>
        /// Codes 0x03 and 0x04 have no member here. A received byte of 3 or 4 still casts to
        /// OutputTypeValues but matches no named field, so any lookup of its Description or
        /// MeasureUnit attribute finds nothing.
        /// </summary>
        [MeasureUnit(MeasureUnit.MilliAmpere)]
        [Description("0-20mA")]
        Output0x05_0_20mA = 0x05,

        /// <summary>
        /// 无信号
        /// </summary>
        [Description("NoSignal")]
        Output0xAA_NoSignal = 0xAA,

        /// <summary>
        ///  无
        /// </summary>
        [Description("None")]
        Output0xFF_None = 0xFF
    }

    /// <summary>
    /// 输入输入设备类型
    /// </summary>
    public  enum MeterType
    {
        /// <summary>
        ///  未知或识别失败
        /// </summary>
        [Description("未知或识别失败")]
        UnKnown = -1,

        /// <summary>
        /// 温度变送器
        /// </summary>
        [Description("温度变送器")] 
        TempTransmitter = 0,
        /// <summary>
        /// 配电隔离器
        /// </summary>
        [Description("配电隔离器")] 
        SignalIsolator = 1,
        /// <summary>
        /// 频率变送器
        /// </summary>
        [Description("频率变送器")]
        MczFrequency =2,

        /// <summary>
        /// 毫伏/电阻变送器
        /// </summary>
        [Description("毫伏/电阻变送器")]
        MillivoltResistanceTransmitter=3

    }

    /// <summary>
    /// 冷端类型
    /// </summary>
    public enum ConditionerType
    {
        /// <summary>
        ///  13&14/15&16
        /// </summary>
        Common = 0x0000,

        /// <summary>
        ///  特殊型号冷端外置特殊校正
        /// </summary>
        SpecialConditioner = 0x0004
    }

    /// <summary>
    /// 温度变送器类型
    /// </summary>
    public enum TemperatureType
    {
        /// <summary>
        /// 未知/非温度变送器
        /// </summary>
        [Description("未知")]
        UnKnown = 0,

        /// <summary>
        /// 热电偶
        /// </summary>
        [Description("热电偶")]
        Thermocouple = 1,

        /// <summary>
        /// 热电阻
        /// </summary>
        [Description("热电阻")]
        ThermalResistor = 2
    }

    /// <summary>
    /// 单/双通道；First/Second 为仪表配置中选择的通道
    /// </summary>
    public enum SingleOrDualChannel : byte
    {
        /// <summary>
        /// 单通道
        /// </summary>
        Single = 0,

        /// <summary>
        /// 双通道
        /// </summary>
        Dual = 1,

        /// <summary>
        /// 通道一
        /// </summary>
        First = 2,

        /// <summary>
        /// 通道二
        /// </summary>
        Second = 3
    }

    /// <summary>
    /// 参数设置页面
    /// </summary>
    public enum ParameterSetEnum
    {
        /// <summary>
        /// 温度变送器
        /// </summary>
        TemperatureTransmitter = 0,

        /// <summary>
        /// 配电隔离器
        /// </summary>
        SignalIsolators = 1,

        /// <summary>
        /// 频率变送器
        /// </summary>
        MCZFrequency = 2,

        /// <summary>
        /// 毫伏/电阻变送器
        /// </summary>
        MillivoltResistanceTransmitter = 3
    }

    /// <summary>
    /// 报警方式（报警寄存器 0x24/0xA4 的首字节）
    /// </summary>
    public enum AlarmType : byte
    {
        /// <summary>
        /// 上限报警
        /// </summary>
        [Description("上限报警")]
        HiAlr = 0,

        /// <summary>
        /// 下限报警
        /// </summary>
        [Description("下限报警")]
        LoAlr = 1,

        /// <summary>
        /// 区间外报警
        /// </summary>
        [Description("区间外报警")]
        Outside = 2,

        /// <summary>
        /// 区间内报警
        /// </summary>
        [Description("区间内报警")]
        Inside = 3,

        /// <summary>
        /// 断线报警
        /// </summary>
        [Description("断线报警")]
        LoLeak = 4
    }

    /// <summary>
    /// 输入信号类型，决定自动读取使用的指令
    /// </summary>
    public enum InputSignType
    {
        /// <summary>
        /// 电压（及电阻、温度等非电流输入）
        /// </summary>
        Voltage = 0,

        /// <summary>
        /// 电流
        /// </summary>
        Current = 1,

        /// <summary>
        /// 无输入
        /// </summary>
        None = 2
    }
}
