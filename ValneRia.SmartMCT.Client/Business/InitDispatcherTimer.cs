/*
 * Sets up five DispatcherTimers that poll the meter over the serial link. Init gives each timer a
 * wrapper that logs its runs and catches exceptions, sets it to 300 ms and leaves it stopped.
 * AutoRead and input calibration stamp MainWinParameter.StartTime each time they get past their
 * port check. Timer2 uses that stamp to re-arm both of them half a second later, and the parameter
 * timer stops Timer2. Every handler except Timer2's returns without sending while the serial port
 * is closed.
 */
using System;
using System.Collections.Generic;

using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;

namespace ValneRia.SmartMCT.Client.Business
{
    /// <summary>
    /// Wires the tick handlers of the shared timers. Each tick builds a command into
    /// ParamReference.byteSendArr and queues it by assigning SerialPortUtility.SetSendBytes. Which
    /// command is sent depends on flags in MainWinParameter, so the timers coordinate only through
    /// that shared state.
    /// </summary>
    public class InitDispatcherTimer
    {
        /// <summary>
        /// Every timer uses this interval. Both setup methods apply it, and the input-calibration
        /// tick restores it at the start of each run, so after a 2.5 s wait the following gaps are
        /// 300 ms again.
        /// </summary>
        public static readonly TimeSpan TimerInterval = TimeSpan.FromMilliseconds(300);
        /// <summary>
        /// This lasts for exactly one interval. It is set when a confirm is written while either
        /// channel's input mode index is 1, and the interval reset at the top of the next
        /// input-calibration tick undoes it.
        /// </summary>
        public static readonly TimeSpan TimerIntervalForInputCalibrationAfterConfirmRecover = TimeSpan.FromSeconds(2.5);
        /// <summary>
        /// The constructor's caller supplies this delegate. Every command in this class gets its
        /// data area from it, so the bytes sent for a given instruction number are decided outside
        /// this class.
        /// </summary>
        private readonly Func<InstructionSetNo, byte[]> GetInstructionDataArea;
        /// <summary>
        /// Holds the dictionary instance that MainWinParameter.Channel returned at construction.
        /// AutoRead_CheckInputSignal reads keys 0 and 1 from it; a missing key makes the dictionary
        /// indexer throw, and the tick wrapper logs that.
        /// </summary>
        private Dictionary<int, ChannelValueModel> Channel = MainWinParameter.Channel;

        public InitDispatcherTimer(Func<InstructionSetNo, byte[]> GetReadInstructionDataAreaFunc)
        {
            GetInstructionDataArea = GetReadInstructionDataAreaFunc;
        }

        /// <summary>
        /// Each call adds another handler to each timer's Tick event, so a second call would run
        /// every handler twice per tick. Call it once, after MyTimer.MyTimerPairs holds all five
        /// timers.
        /// </summary>
        public void Init()
        {
            var timerCanShu = MyTimer.MyTimerPairs[MyTimerEnum.Timer_Canshu];
            var timerAutoRead = MyTimer.MyTimerPairs[MyTimerEnum.AutoRead];
            var timerOutputSetup = MyTimer.MyTimerPairs[MyTimerEnum.OutputSetup];
            var timerInputCalibration = MyTimer.MyTimerPairs[MyTimerEnum.Timer_InputCalibration];
            var timerTwo = MyTimer.MyTimerPairs[MyTimerEnum.Timer2];

            // These four timers share the generic wrapper. AutoRead gets its own because it also
            // counts ticks and reports connection state to its view.
            SetTimerTick(timerCanShu, MyTimerEnum.Timer_Canshu, Timer_Canshu_Tick);
            SetTimerTick(timerInputCalibration, MyTimerEnum.Timer_InputCalibration, Timer_InputCalibration_Ticker);
            SetTimerTick(timerOutputSetup, MyTimerEnum.OutputSetup, OutputSetup_Tick);
            SetTimerTick(timerTwo, MyTimerEnum.Timer2, Timer2_Tick);
            SetAutoReadTick(timerAutoRead);
        }

        /// <summary>
        /// Each tick first increments AutoReadTickCount, then runs AutoRead_Tick, then picks the
        /// view callback from the count. The count rises even when the port is closed and
        /// AutoRead_Tick returns early.
        /// </summary>
        private void SetAutoReadTick(System.Windows.Threading.DispatcherTimer AutoRead)
        {
            AutoRead.Tick += (sender, e) =>
            {
                try
                {
                    MainWinParameter.AutoReadTickCount++;
                    LogFacade.Debug("AutoRead Run", true);
                    // An exception from here, such as an unsupported input-sign pair, jumps to the
                    // catch. Both view callbacks are then skipped for this tick, although the
                    // counter has already been incremented.
                    AutoRead_Tick(sender, e);
                    // Counts 1 to 4 get the connected callback. Once the count reaches 5, the
                    // interrupted callback runs on this and every following tick for as long as
                    // the count stays at 5 or more.
                    if (MainWinParameter.AutoReadTickCount >= 5)
                        MainWinParameter.InterruptedAction[FunctionViews.AutoReadView]();
                    else
                        MainWinParameter.ConnectedAction[FunctionViews.AutoReadView]();
                }
                catch (Exception ex)
                {
                    LogFacade.Debug(nameof(AutoRead), ex);
                }
            };

            // Setting the interval and then stopping leaves the timer idle after Init; it runs
            // only once it is started through MyTimer.
            AutoRead.Interval = TimerInterval;
            MyTimer.Stop(MyTimerEnum.AutoRead);
        }

        /// <summary>
        /// Wraps tickAction so that each run is logged and any exception is logged and swallowed.
        /// An exception from one run therefore does not reach the dispatcher, and the next tick
        /// runs as usual.
        /// </summary>
        private void SetTimerTick(System.Windows.Threading.DispatcherTimer dispatcherTimer, MyTimerEnum myTimerEnum, Action<object, EventArgs> tickAction)
        {
            dispatcherTimer.Tick += (sender, e) =>
            {
                try
                {
                    // The input-calibration log line includes the current command type, because
                    // that timer's behaviour depends on it.
                    if (myTimerEnum == MyTimerEnum.Timer_InputCalibration)
                        LogFacade.Debug($"{myTimerEnum} Index:{MainWinParameter.InputCalibrationCmdType} Run", true);
                    else
                        LogFacade.Debug($"{myTimerEnum} Run", true);

                    tickAction(sender, e);
                }
                catch (Exception ex)
                {
                    LogFacade.Debug(myTimerEnum.ToString(), ex);
                }
            };

            dispatcherTimer.Interval = TimerInterval;
            MyTimer.Stop(myTimerEnum);
        }

        /// <summary>
        /// Re-arms auto-read and input calibration once more than 0.5 s has passed since StartTime.
        /// If Timer2 fires 0.3 s and 0.6 s after a stamp, the first tick returns and the second
        /// sets both flags. This handler does not check the serial port.
        /// </summary>
        private void Timer2_Tick(object sender, EventArgs e)
        {
            if ((DateTime.Now - MainWinParameter.StartTime).TotalSeconds <= 0.5)
            {
                return;
            }
            MainWinParameter.IsAutoReadStop = false;
            MainWinParameter.bXiaoZhunShuRu = true;
        }

        /// <summary>
        /// Sets IsAutoReadStop and StartTime before choosing a command, so Timer2 waits at least
        /// another 0.5 s before clearing the flag. Status 0 asks for the basic meter settings, 1
        /// and 4 read values according to the input signal types, and any other status sends
        /// nothing.
        /// </summary>
        private void AutoRead_Tick(object sender, EventArgs e)
        {
            if (!SerialPortUtility.IsOpen)
            {
                return;
            }

            MainWinParameter.IsAutoReadStop = true;
            MainWinParameter.StartTime = DateTime.Now;

            switch (MainWinParameter.Status_Receive)
            {
                case 0:
                    DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No55_ReadMeterBasicSettings));
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    // Status stays 0 here, so while nothing else changes it, each auto-read tick
                    // repeats the basic-settings request.
                    MainWinParameter.Status_Receive = 0;
                    break;
                case 1:
                case 4:
                    AutoRead_CheckInputSignal();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps the signal types of channel 0 and channel 1 to one read instruction:
        /// voltage/voltage gives No56, current/current No57, voltage/current No58, current/voltage
        /// No59, and voltage with no second signal also No56. Any other pair, such as current/none
        /// or none on channel 0, logs a warning and throws. The AutoRead wrapper catches that, so
        /// nothing is sent and Status_Receive is unchanged for that tick.
        /// </summary>
        private void AutoRead_CheckInputSignal()
        {
            var ch0_InputSign = MeterSettings.InputSignType((byte)Channel[0].InputTypebyte);
            var ch1_InputSign = MeterSettings.InputSignType((byte)Channel[1].InputTypebyte);
            InstructionSetNo currentInstructionSetNo;

            if (ch0_InputSign == (int)InputSignType.Voltage && ch1_InputSign == (int)InputSignType.Voltage)
                currentInstructionSetNo = InstructionSetNo.No56;
            else if (ch0_InputSign == (int)InputSignType.Current && ch1_InputSign == (int)InputSignType.Current)
                currentInstructionSetNo = InstructionSetNo.No57;
            else if (ch0_InputSign == (int)InputSignType.Voltage && ch1_InputSign == (int)InputSignType.Current)
                currentInstructionSetNo = InstructionSetNo.No58;
            else if (ch0_InputSign == (int)InputSignType.Current && ch1_InputSign == (int)InputSignType.Voltage)
                currentInstructionSetNo = InstructionSetNo.No59;
            else if (ch0_InputSign == (int)InputSignType.Voltage && ch1_InputSign == (int)InputSignType.None)
                currentInstructionSetNo = InstructionSetNo.No56;
            else
            {
                LogFacade.Warning($"自动读取不支持的{MeterSettings.InputSignType((byte)Channel[0].InputTypebyte)}, {MeterSettings.InputSignType((byte)Channel[1].InputTypebyte)}");
                throw new Exception("自动读取不支持的");
            }

            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(currentInstructionSetNo));
            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
            // Moves the status to 1, so a tick that started at 4 leaves it at 1, and later ticks
            // keep taking this read path until the status changes.
            MainWinParameter.Status_Receive = 1;
        }

        /// <summary>
        /// bWaitShuChu acts as a one-command gate: a tick sends only when the flag is clear, and it
        /// sets the flag before sending. Cold calibration clears the flag on every tick, so that
        /// view can send on each 300 ms tick.
        /// </summary>
        private void OutputSetup_Tick(object sender, EventArgs e)
        {
            if (!SerialPortUtility.IsOpen)
            {
                return;
            }

            if (MainWinParameter.SelectedFunctionView == FunctionViews.ColdCalibration)
                MainWinParameter.bWaitShuChu = false;

            if (MainWinParameter.bWaitShuChu)
                return;

            // The flag is set before the switch, so the gate stays closed even when the branch
            // below sends nothing. For example, OtherSetting with CmdShuChuIndex 4 sends nothing,
            // and later ticks return early until the flag is cleared.
            MainWinParameter.bWaitShuChu = true;

            switch (MainWinParameter.SelectedFunctionView)
            {
                case FunctionViews.OutputCalibration:
                    LogFacade.Debug($"CmdDvAvIndex: {MainWinParameter.SelectedFunctionView}", true);
                    // Sends whatever instruction number MainWinParameter.InstructionSetNo
                    // currently holds, so the choice is made by whatever set that field before
                    // this tick.
                    DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(MainWinParameter.InstructionSetNo));
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    break;
                case FunctionViews.OtherSetting:
                    // Only indexes 5, 6, 7 and 30 produce a frame; every other index sends
                    // nothing.
                    switch (MainWinParameter.CmdShuChuIndex)
                    {
                        case 5:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No28_ResetFactorySettings));
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case 6:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No29_SaveFactorySettings));
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case 7:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No32));
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case 30:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No88));
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                    }
                    break;
                case FunctionViews.ColdCalibration:
                    // Index 1 sends No30 and index 2 sends No31. Then, regardless of the index,
                    // the current InstructionSetNo may add No404 or No401, so one tick can assign
                    // SetSendBytes twice, with the frame rebuilt in between.
                    switch (MainWinParameter.CmdShuChuIndex)
                    {
                        case 1:
                            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No30_ColdCalibrationExternalReadTemperature));
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case 2:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No31_ColdCalibrateEnvironmentTemperature));
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                    }

                    if (MainWinParameter.InstructionSetNo == InstructionSetNo.No404_ColdCalibrationExternalWriteMigrateConfirm)
                    {
                        DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No404_ColdCalibrationExternalWriteMigrateConfirm));
                        SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    }
                    else if (MainWinParameter.InstructionSetNo == InstructionSetNo.No401_ColdCalibrationExternalWriteChannel)
                    {
                        DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No401_ColdCalibrationExternalWriteChannel));
                        SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    }
                    break;
                default:
                    // Any view not listed above, including auto-read and input calibration, gets
                    // No50 each time the gate is open.
                    DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No50_OutputCalibrationRecover));
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    break;
            }
        }

        /// <summary>
        /// Sends parameter-related commands for the selected view. Stopping Timer2 first keeps it
        /// from re-arming auto-read or input calibration until it is started again.
        /// </summary>
        private void Timer_Canshu_Tick(object sender, EventArgs e)
        {
            if (!SerialPortUtility.IsOpen)
            {
                return;
            }

            MyTimer.Stop(MyTimerEnum.Timer2);

            switch (MainWinParameter.SelectedFunctionView)
            {
                case FunctionViews.OtherSetting:
                    // In OtherSetting this timer sends only No101; any other current instruction
                    // sends nothing here.
                    if (MainWinParameter.InstructionSetNo != InstructionSetNo.No101_ReadOtherSettings)
                        break;

                    DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No101_ReadOtherSettings));
                    MainWinParameter.InstructionSetNo = InstructionSetNo.No101_ReadOtherSettings;
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    break;
                case FunctionViews.ParameterSetting:
                    // As with OutputCalibration in OutputSetup_Tick, the current instruction
                    // number is sent as it is, with no check of which number it is.
                    DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(MainWinParameter.InstructionSetNo));
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    break;
                case FunctionViews.RelayAlarm:
                    // Only No13 and No46 to No49 are sent. No13 is built with 8 as the second
                    // argument and the others with 1, and any other instruction sends nothing.
                    // Writing the same value back to InstructionSetNo leaves it unchanged.
                    switch (MainWinParameter.InstructionSetNo)
                    {
                        case InstructionSetNo.No13:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No13));
                            MainWinParameter.InstructionSetNo = InstructionSetNo.No13;
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case InstructionSetNo.No46:
                            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No46));
                            MainWinParameter.InstructionSetNo = InstructionSetNo.No46;
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case InstructionSetNo.No47:
                            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No47));
                            MainWinParameter.InstructionSetNo = InstructionSetNo.No47;
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case InstructionSetNo.No48:
                            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No48));
                            MainWinParameter.InstructionSetNo = InstructionSetNo.No48;
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case InstructionSetNo.No49:
                            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No49));
                            MainWinParameter.InstructionSetNo = InstructionSetNo.No49;
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        default:
                            break;
                    }
                    break;
                case FunctionViews.OverrangeOutput:
                    // The writes No11 and No12 are built with 8 and the reads No42 and No43 with
                    // 1; other instruction numbers send nothing.
                    switch (MainWinParameter.InstructionSetNo)
                    {
                        case InstructionSetNo.No11_OverrangeWrite0x15:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No11_OverrangeWrite0x15));
                            MainWinParameter.InstructionSetNo = InstructionSetNo.No11_OverrangeWrite0x15;
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case InstructionSetNo.No12_OverrangeWrite0x16:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No12_OverrangeWrite0x16));
                            MainWinParameter.InstructionSetNo = InstructionSetNo.No12_OverrangeWrite0x16;
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case InstructionSetNo.No42_OverrangeRead0x15:
                            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No42_OverrangeRead0x15));
                            MainWinParameter.InstructionSetNo = InstructionSetNo.No42_OverrangeRead0x15;
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        case InstructionSetNo.No43_OverrangeRead0x16:
                            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No43_OverrangeRead0x16));
                            MainWinParameter.InstructionSetNo = InstructionSetNo.No43_OverrangeRead0x16;
                            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                            break;
                        default:
                            break;
                    }
                    break;
                // Cold calibration sends nothing from this timer. Its commands come from
                // OutputSetup_Tick.
                case FunctionViews.ColdCalibration:
                default:
                    break;
            }
        }

        /// <summary>
        /// Starts by restoring the 300 ms interval, which ends any 2.5 s wait set by the previous
        /// tick. It then runs only when Timer2 has set bXiaoZhunShuRu and the port is open, and
        /// sends one command chosen by InputCalibrationCmdType and the selected channel.
        /// </summary>
        private void Timer_InputCalibration_Ticker(object sender, EventArgs e)
        {
            MyTimer.ChangeTimerInterval(MyTimerEnum.Timer_InputCalibration, TimerInterval);

            if (!MainWinParameter.bXiaoZhunShuRu || !SerialPortUtility.IsOpen)
            {
                return;
            }

            // Restamping here pushes back Timer2's 0.5 s window, just as AutoRead_Tick does.
            MainWinParameter.StartTime = DateTime.Now;
            Constants.Channel channel = MainWinParameter.InputCalibrationChannel;

            // A pending isWriteCali overrides whatever command type is current. The
            // WriteConfirmCalibration branch clears isWriteCali after sending, but the command
            // type stays WriteConfirmCalibration, so later ticks send the confirm again until the
            // type is changed.
            if (MainWinParameter.isWriteCali && MainWinParameter.InputCalibrationCmdType != InputCalibrationCmdType.WriteConfirmCalibration)
            {
                MainWinParameter.InputCalibrationCmdType = InputCalibrationCmdType.WriteConfirmCalibration;
            }

            switch (MainWinParameter.InputCalibrationCmdType)
            {
                // Reports the view as connected, then requests the basic meter settings, the same
                // request that auto-read sends at status 0.
                case InputCalibrationCmdType.ReadChannelInputSignalMode:
                    MainWinParameter.ConnectedAction[FunctionViews.InputCalibration]();
                    DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No55_ReadMeterBasicSettings));
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    MainWinParameter.InputCalibrationCmdType = InputCalibrationCmdType.ReadChannelInputSignalMode;
                    break;
                case InputCalibrationCmdType.ReadInputValue:
                    // Channel1 reads with No3 and Channel2 with No16.
                    switch (channel)
                    {
                        case Constants.Channel.Channel1:
                            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No3_InputCalibrationChannel1ReadValue));
                            break;
                        case Constants.Channel.Channel2:
                            DataTransferHelper.SetbyteSendArr(0, 1, GetInstructionDataArea(InstructionSetNo.No16_InputCalibrationChannel2ReadValue));
                            break;
                    }
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    MainWinParameter.InputCalibrationCmdType = InputCalibrationCmdType.ReadInputValue;
                    break;
                case InputCalibrationCmdType.WriteChannelRecoverAfterConfirm:
                    switch (channel)
                    {
                        case Constants.Channel.Channel1:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No40_InputCalibrationChannel1RecoverAfterConfirmation));
                            break;
                        case Constants.Channel.Channel2:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No44_InputCalibrationChannel2RecoverAfterConfirmation));
                            break;
                    }
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    MainWinParameter.InputCalibrationCmdType = InputCalibrationCmdType.WriteChannelRecoverAfterConfirm;
                    break;
                case InputCalibrationCmdType.WriteConfirmCalibration:
                    // When either channel's input mode index is 1, the next tick comes 2.5 s later
                    // instead of 300 ms, and the reset at the top of that tick makes this a single
                    // longer gap. Example: a confirm at t=0 with channel 2 at index 1 gives a next
                    // tick at 2.5 s and the one after at 2.8 s.
                    if (MainWinParameter.InputCalibrationChannel1InputModeIndex == 1 || MainWinParameter.InputCalibrationChannel2InputModeIndex == 1)
                    {
                        LogFacade.Debug(MyTimerEnum.Timer_InputCalibration + " 修改为 2.5S", true);
                        MyTimer.ChangeTimerInterval(MyTimerEnum.Timer_InputCalibration, TimerIntervalForInputCalibrationAfterConfirmRecover);
                    }

                    switch (channel)
                    {
                        case Constants.Channel.Channel1:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No4_WriteChannel1Confirm));
                            break;
                        case Constants.Channel.Channel2:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No17_WriteChannel2Confirm));
                            break;
                    }
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    MainWinParameter.InputCalibrationCmdType = InputCalibrationCmdType.WriteConfirmCalibration;
                    MainWinParameter.isWriteCali = false;
                    break;
                // Reports connected, then writes the channel's input type with No2 for Channel1 or
                // No15 for Channel2. The command type is not changed here, so the next ticks
                // repeat this write until something changes it.
                case InputCalibrationCmdType.WriteChannelInputType:
                    MainWinParameter.ConnectedAction[FunctionViews.InputCalibration]();
                    switch (channel)
                    {
                        case Constants.Channel.Channel1:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No2));
                            break;
                        case Constants.Channel.Channel2:
                            DataTransferHelper.SetbyteSendArr(0, 8, GetInstructionDataArea(InstructionSetNo.No15));
                            break;
                    }
                    SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
                    break;
                default:
                    break;
            }
        }
    }
}
