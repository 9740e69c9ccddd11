/*
 * Keeps application-wide mutable state as static members of one class, so every caller reads and
 * writes the same values without creating or passing instances. Besides plain flags, strings and
 * counters, it holds lookup tables built when the type loads. There are two output calibration
 * entries keyed 0 and 1, and seven input calibration entries keyed 0 to 6 that pair display text
 * with a register address. There are also two channel value models keyed 0 and 1. Nothing here
 * synchronises access, and the lock object offered for the instruction set number takes effect
 * only if callers hold it themselves.
 */
using System.Collections.Generic;
using ValneRia.SmartMCT.Client.Constants;
using System;

namespace ValneRia.SmartMCT.Client.Models
{
    /// <summary>
    /// Being static, its state lasts for the whole process and is shared by all threads. The field
    /// initializers run once, before first use, and values change only when some caller assigns
    /// them.
    /// </summary>
    public static class MainWinParameter
    {
        public static bool ColdEndTemperatureDefaulted { get; set; } = false;
        /// <summary>
        /// 大师密码输入通道当前操作的指令套编号 InstructionSetNoEnum
        /// 默认第1套，这样正常流程操作时指令套不需要重置
        /// 当执行大师初始化操作时设置为总指令套编号
        /// </summary>
        private static InstructionSetNo _instructionSetNo;
        public static string strReceive { get; set; }
        public static DateTime StartTime { get; set; }
        /// <summary>
        /// Public field rather than a property, so it can be overwritten or passed by ref. It holds
        /// the string "0" until something assigns it.
        /// </summary>
        public static string versionNumber = "0";
        /// <summary>
        /// 是否拥有高级权限
        /// </summary>
        public static bool IsAdvancedPermission { get; set; } = false;
        public static bool OutputIsAdvancedPermission { get; set; } = false;
        public static bool ColdIsAdvancedPermission { get; set; } = false;
        public static string ColdEndTemperature { get; set; }
        public static SingleOrDualChannel OtherSettingSelectedChannel { get; set; }
        /// <summary>
        /// Public field that starts false and is never set from inside this class.
        /// </summary>
        public static bool IsInputCalibrateAlreadyReadInputTypes = false;
        /// <summary>
        /// 页面上输入类型索引
        /// </summary>
        public static int InputCalibrationChannel1InputModeIndex { get; set; }
        /// <summary>
        /// 页面上输入类型索引
        /// </summary>
        public static int InputCalibrationChannel2InputModeIndex { get; set; }
        /// <summary>
        /// 改标志用于在通讯线程的指令和当前指令套是否一致，如果不一致则回到读通道类型。
        /// </summary>
        public static int SuperManner { get; set; }     
        
        /// <summary>
        /// Plain pass-through to the private backing field. Neither the getter nor the setter takes
        /// InstructionSetNoLock, so the lock only helps if every caller holds it around its own
        /// access.
        /// </summary>
        public static InstructionSetNo InstructionSetNo 
        {
            get
            {
                return _instructionSetNo;
            }
            set
            {
                _instructionSetNo = value;
            }
        }
        /// <summary>
        /// Lock token for code that guards InstructionSetNo. Holding it has no effect on the
        /// property unless all other accessors hold it too.
        /// </summary>
        public static object InstructionSetNoLock = new object();
        public static string SuperData { get; set; }
        /// <summary>
        /// Fixed length of four, with every element false at start. An index of 4 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static bool[] bSetOK = new bool[4];
        public static bool First_AutoRead { get; set; }
        public static bool bLoginShuChuXZ { get; set; }
        public static bool IsAutoReadStop { get; set; }
        public static bool bXiaoZhunShuRu { get; set; }

        /// <summary>
        /// 输入校准第1入口
        /// </summary>
        public static Dictionary<int, OutputCalibrationInstruction> OutputCalibrationInstructionSets = new Dictionary<int, OutputCalibrationInstruction>() { { 0, new OutputCalibrationInstruction() }, { 1, new OutputCalibrationInstruction() } };
        /// <summary>
        /// 输入校准第2入口
        /// </summary>
        public static readonly Dictionary<int, InputCalibrationInstruction> InputCalibrationInstructionSets = new Dictionary<int, InputCalibrationInstruction>()
        {
            { 0,  new InputCalibrationInstruction() { Display = "20mA输入", RegisterAddress = 12 } },
            { 1,  new InputCalibrationInstruction() { Display = "20mV输入", TransInputType = 3, RegisterAddress = 10 } },
            { 2,  new InputCalibrationInstruction() { Display = "70mV输入", TransInputType = 1, RegisterAddress = 10 } },
            { 3,  new InputCalibrationInstruction() { Display = "100mV输入", RegisterAddress = 10 } },
            { 4,  new InputCalibrationInstruction() { Display = "400Ω输入", RegisterAddress = 9 } },
            { 5,  new InputCalibrationInstruction() { Display = "5V输入", RegisterAddress = 13 } },
            { 6,  new InputCalibrationInstruction() { Display = "10V输入", RegisterAddress = 13 } },
        };
        public static bool bWaitCanshu { get; set; }
        public static bool bWaitShuChu { get; set; }
        /// <summary>
        /// Starts at 0. As an int, incrementing past int.MaxValue in an unchecked context wraps to
        /// a negative number.
        /// </summary>
        public static int AutoReadTickCount { get; set; } = 0;
        public static bool isWriteCali { get; set; }

        public static int Status_Receive { get; set; }
        /// <summary>
        /// 0: 会一直发0x00指令查询当前状态；1：正在等待登陆，可接受控制密码登陆和大师密码登陆；2：正在等待配置，可接受大师密码登陆指令；3，正在登陆输出校准状态，可接受输出校准指令；4，正在登陆输出校准登陆状态，继续发送输出校准登陆指令；6：正在登陆输入电阻校准，指令编码遵循通道定义；7：等待大师密码输入指令；
        /// </summary>
        public static int CmdShuChuIndex { get; set; }
        /// <summary>
        /// 0:表示还没有设置， 1表示以超连成功登录大师密码
        /// </summary>
        public static int Status_Chaolianchen { get; set; }
        public static ParameterSetEnum ParameterSetTab { get; set; }
        public static FunctionViews SelectedFunctionView { get; set; }

        public static InputCalibrationCmdType InputCalibrationCmdType { get; set; }
        public static Channel InputCalibrationChannel { get; set; }

        /// <summary>
        /// Starts empty. Calling Add with a key that is already present throws ArgumentException,
        /// while the indexer setter replaces the stored callback. The public setter also allows
        /// swapping in a whole new dictionary.
        /// </summary>
        public static Dictionary<FunctionViews, Action> InterruptedAction { get; set; } = new Dictionary<FunctionViews, Action>();
        /// <summary>
        /// Same shape as InterruptedAction and likewise starts empty, so a lookup for a view nobody
        /// registered throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<FunctionViews, Action> ConnectedAction { get; set; } = new Dictionary<FunctionViews, Action>();
        /// <summary>
        /// Public mutable field holding exactly two entries, keys 0 and 1, each a fresh
        /// ChannelValueModel. Indexing with any other key throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, ChannelValueModel> Channel = new Dictionary<int, ChannelValueModel>() {
            { 0, new ChannelValueModel() },
            { 1, new ChannelValueModel() }
        };
    }
}
