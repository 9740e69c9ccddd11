/*
 * Keeps a fixed set of static DispatcherTimer instances that callers start, stop, query and retime
 * by MyTimerEnum through the MyTimerPairs dictionary. Starting and stopping set IsEnabled, which
 * for a DispatcherTimer has the same effect as calling Start or Stop. Init passes the caller's
 * read-instruction delegate to InitDispatcherTimer and runs its Init. The timers are created when
 * the class is first touched, and a DispatcherTimer built this way ticks on the dispatcher of the
 * creating thread. The first use should therefore happen on the thread whose dispatcher is meant
 * to run the ticks.
 */
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace ValneRia.SmartMCT.Client
{
    public static class MyTimer
    {        
        private static DispatcherTimer AutoRead = new DispatcherTimer() { Tag = "自动读取仪表信息" };
        private static DispatcherTimer StopAutoRead = new DispatcherTimer() { Tag = "关闭自动读取" };
        private static DispatcherTimer OutputSetup = new DispatcherTimer() { Tag = "输出校准, 其他设置" };
        private static DispatcherTimer Timer_Canshu = new DispatcherTimer() { Tag = "温度变送器， 配电隔离器, 超量程，继电器报警" };
        private static DispatcherTimer Timer_InputCalibration = new DispatcherTimer() { Tag = "输入校准" };
        private static DispatcherTimer Timer2 = new DispatcherTimer() { Tag = "当数据稳定后，停止读写" };

        /// <summary>
        /// Only five timers are registered here, and StopAutoRead is not among them, so StopAll and
        /// the key-based methods never reach it. Any key without an entry makes these methods throw
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<MyTimerEnum, DispatcherTimer> MyTimerPairs = new Dictionary<MyTimerEnum, DispatcherTimer>();

        static MyTimer()
        {
            MyTimerPairs.Add(MyTimerEnum.AutoRead, AutoRead);
            MyTimerPairs.Add(MyTimerEnum.OutputSetup, OutputSetup);
            MyTimerPairs.Add(MyTimerEnum.Timer_Canshu, Timer_Canshu);
            MyTimerPairs.Add(MyTimerEnum.Timer_InputCalibration, Timer_InputCalibration);
            MyTimerPairs.Add(MyTimerEnum.Timer2, Timer2);
        }

        public static void Init(Func<InstructionSetNo, byte[]> GetReadInstructionDataAreaFunc)
        {            
            new InitDispatcherTimer(GetReadInstructionDataAreaFunc).Init();
        }

        public static void Start(MyTimerEnum timerEnum, bool channelChangedAutoRead = false)
        {
            MyTimerPairs[timerEnum].IsEnabled = true;            
        }

        public static void ChangeTimerInterval(MyTimerEnum timerEnum, TimeSpan timeSpan)
        {
            MyTimerPairs[timerEnum].Interval = timeSpan;
        }

        public static bool IsStart(MyTimerEnum timerEnum)
        {
            return MyTimerPairs[timerEnum].IsEnabled;
        }

        /// <summary>
        /// Only the timers passed are disabled; a call with no arguments does nothing.
        /// </summary>
        public static void Stop(params MyTimerEnum[] timerEnum)
        {
            foreach (var item in timerEnum)
            {
                MyTimerPairs[item].IsEnabled = false;
            }            
        }

        public static void StopAll()
        {
            foreach (var item in MyTimerPairs.Keys)
            {
                MyTimerPairs[item].IsEnabled = false;
            }            
        }
    }
}
