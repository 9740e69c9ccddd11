/*
 * Runs the meter client window: it opens and closes the serial port, swaps function views in
 * ccView and routes traffic both ways. MyTimer calls GetInstructionDataArea for each instruction.
 * That method records the instruction as pendingInstruction, builds the data area itself for
 * basic-settings and measurement reads, and asks the selected view for everything else.
 * SerialPortReceived validates each frame, pairs it with pendingInstruction and posts it to
 * InstructionReplied on the UI thread. InstructionReplied updates the shared channel models and
 * CurrentMeter, then hands the reply to the selected view. The Load view stands in while a view's
 * timers wait for the first reply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Business.Communication;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.Resources;
using ValneRia.SmartMCT.IO;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑：打开串口，切换功能界面，组装指令数据域并把仪表应答交给当前界面。
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 仪表类型或单双通道变化时触发（参数设置界面监听）
        /// </summary>
        public event Action<MeterType, SingleOrDualChannel> CurrentMeterTypeChanged;

        /// <summary>
        /// Each view is created once together with the window, so its fields survive view switches
        /// and closing and reopening the port.
        /// </summary>
        private readonly AutoReadInfo autoReadInfo = new AutoReadInfo();
        private readonly ParameterSet parameterSet = new ParameterSet();
        private readonly InputCalibrate inputCalibrate = new InputCalibrate();
        private readonly OutputCalibrate outputCalibrate = new OutputCalibrate();
        private readonly ColdCalibrate coldCalibrate = new ColdCalibrate();
        private readonly RelayAlarm relayAlarm = new RelayAlarm();
        private readonly OverrangeOutput overrangeOutput = new OverrangeOutput();
        private readonly OtherSet otherSet = new OtherSet();
        private readonly Load load = new Load();
        /// <summary>
        /// Load and functions without a screen have no entry. The timer actions below use
        /// TryGetValue and get null for them, while ShowView and InstructionReplied index directly
        /// by SelectedFunctionView.
        /// </summary>
        private readonly Dictionary<FunctionViews, MeterViewBase> views;

        /// <summary>
        /// 数据域函数最后组装的指令，即等待应答的指令。
        /// </summary>
        private InstructionSetNo pendingInstruction;
        /// <summary>
        /// True only while the list selection is being set back after a refused password, so
        /// SelectionChanged ignores that change instead of running its checks again.
        /// </summary>
        private bool isChangingView;
        /// <summary>
        /// The single open debug window, or null when none is open; its Closed handler resets it.
        /// </summary>
        private DebugWindow debugWindow;

        public MainWindow()
        {
            InitializeComponent();

            // The views and the nested parameter tabs get the window reference before any timer or
            // reply can reach them; Load is not given one.
            autoReadInfo.MainWindow = this;
            parameterSet.MainWindow = this;
            parameterSet.TemperatureTransmitterUC.MainWindow = this;
            parameterSet.SignalIsolatorUC.MainWindow = this;
            parameterSet.MczFrequencyUC.MainWindow = this;
            parameterSet.MillivoltResistanceTransmitterUC.MainWindow = this;
            inputCalibrate.MainWindow = this;
            outputCalibrate.MainWindow = this;
            coldCalibrate.MainWindow = this;
            relayAlarm.MainWindow = this;
            overrangeOutput.MainWindow = this;
            otherSet.MainWindow = this;

            views = new Dictionary<FunctionViews, MeterViewBase>
            {
                { FunctionViews.AutoReadView, autoReadInfo },
                { FunctionViews.ParameterSetting, parameterSet },
                { FunctionViews.InputCalibration, inputCalibrate },
                { FunctionViews.OutputCalibration, outputCalibrate },
                { FunctionViews.ColdCalibration, coldCalibrate },
                { FunctionViews.RelayAlarm, relayAlarm },
                { FunctionViews.OverrangeOutput, overrangeOutput },
                { FunctionViews.OtherSetting, otherSet },
            };

            // 定时器在 UI 线程触发这些动作；没有界面的功能（主窗口、Load）不做任何事。仪表通讯中断时 Load 让位于界面，显示中断提示。
            foreach (FunctionViews functionView in Enum.GetValues(typeof(FunctionViews)))
            {
                // The out variable is declared inside the loop, so each lambda captures its own
                // view, and a null view turns the call into a no-op.
                views.TryGetValue(functionView, out MeterViewBase view);
                MainWinParameter.ConnectedAction[functionView] = () => Dispatcher.Invoke(() => view?.MeterConnected());
                MainWinParameter.InterruptedAction[functionView] = () => Dispatcher.Invoke(() =>
                {
                    if (ccView.Content == load)
                    {
                        // Passing false makes ShowView pick the real view even when timers are
                        // still running.
                        ShowView(MainWinParameter.SelectedFunctionView, false);
                    }
                    view?.MeterInterrupted();
                });
            }

            // The receive and error callbacks are registered before any port opens, so the first
            // frame received already has a handler.
            SerialPortUtility.Initialize(SerialPortReceived, SerialPortError);
            // GetInstructionDataArea becomes MyTimer's data-area builder, and building a data area
            // is how pendingInstruction gets set.
            MyTimer.Init(GetInstructionDataArea);

            RefreshPortNames();
            // This first selection goes through LstViews_SelectionChanged. ccView.Content is still
            // null, so the same-view check there does not skip it, and with no port open the view
            // is shown directly.
            lstViews.SelectedValue = FunctionViews.AutoReadView;
        }

        /// <summary>
        /// 控件名末尾的数字，如 cmdShuRuXZ3 为 3。
        /// </summary>
        public static int GetIndexFromControlName(string controlName)
        {
            // Takes the run of digits at the end of the name and parses it. For example,
            // cmdShuRuXZ12 reversed yields the digits 21, which reversed again give 12. A name
            // with no trailing digits gives an empty string, and int.Parse throws.
            return int.Parse(new string(controlName.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray()));
        }

        #region 串口
        private void RefreshPortNames()
        {
            // The previous selection is restored after the list is replaced. If that port is gone,
            // the first port is chosen; with no ports, nothing is selected.
            var selected = cmbPorts.SelectedItem;
            cmbPorts.ItemsSource = SerialPortUtility.GetPortNames();
            cmbPorts.SelectedItem = selected;
            if (cmbPorts.SelectedIndex < 0 && cmbPorts.Items.Count > 0)
            {
                cmbPorts.SelectedIndex = 0;
            }
        }

        private void CmbPorts_DropDownOpened(object sender, EventArgs e)
        {
            if (!SerialPortUtility.IsOpen)
            {
                RefreshPortNames();
            }
        }

        private void BtnOpenPort_Click(object sender, RoutedEventArgs e)
        {
            // With no port selected, the click does nothing.
            if (!(cmbPorts.SelectedItem is string portName))
            {
                return;
            }

            // 打开串口从自动读取开始，先识别仪表，其它界面的指令才有通道的输入输出类型与单位。
            lstViews.SelectedValue = FunctionViews.AutoReadView;
            try
            {
                // If Open throws, the error is logged and shown and the buttons stay in the closed
                // state. The switch to AutoReadView made above stays in effect.
                SerialPortUtility.Open(portName);
            }
            catch (Exception ex)
            {
                LogFacade.Debug("打开串口 " + portName, ex);
                new CustomDialog(ex.Message).Show();
                return;
            }

            LogFacade.Debug("打开串口 " + portName, true);
            btnOpenPort.IsEnabled = false;
            cmbPorts.IsEnabled = false;
            btnClosePort.IsEnabled = true;
            tbPortState.Text = portName;
            // Zeroes the auto-read tick count; SerialPortReceived also zeroes it on every valid
            // reply.
            MainWinParameter.AutoReadTickCount = 0;
            // Timers must start before ShowView, because ShowView picks Load only when some timer
            // is already enabled.
            StartViewTimers(MainWinParameter.SelectedFunctionView);
            ShowView(MainWinParameter.SelectedFunctionView, true);
        }

        /// <summary>
        /// 显示界面；等待仪表且界面正在读仪表时先显示 Load，仪表应答后再显示界面。
        /// </summary>
        private void ShowView(FunctionViews functionView, bool waitForMeter)
        {
            // For example, after opening the port on AutoReadView the AutoRead timer is running,
            // so Load shows until the first valid reply. With no timer enabled, the view is shown
            // at once.
            ccView.Content = waitForMeter && MyTimer.MyTimerPairs.Values.Any(timer => timer.IsEnabled) ? (object)load : views[functionView];
        }

        private void BtnClosePort_Click(object sender, RoutedEventArgs e)
        {
            ClosePort();
        }

        private void ClosePort()
        {
            // Output calibration is left through LeaveOutputCalibrationRecover while the timers
            // and the port are still up; switching away from that view does the same.
            if (MainWinParameter.SelectedFunctionView == FunctionViews.OutputCalibration)
            {
                outputCalibrate.LeaveOutputCalibrationRecover();
            }
            MyTimer.StopAll();
            SerialPortUtility.ClosePort();
            autoReadInfo.ClearData();
            btnOpenPort.IsEnabled = true;
            cmbPorts.IsEnabled = true;
            btnClosePort.IsEnabled = false;
            tbPortState.Text = "";
            // Shows the selected view directly, replacing Load if it was showing.
            ccView.Content = views[MainWinParameter.SelectedFunctionView];
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // ClosePort also runs when no port was ever opened. It stops the timers and clears the
            // auto-read data before the application shuts down.
            ClosePort();
            Application.Current.Shutdown();
        }

        private void SerialPortError(string message)
        {
            LogFacade.Warning("串口错误：" + message);
        }

        /// <summary>
        /// 串口应答（线程池线程）：检查帧，按等待应答的指令解析数据域，交给 UI 线程。
        /// </summary>
        private void SerialPortReceived(string hexText)
        {
            // The pending instruction is read once up front, so parsing and the UI callback use
            // the same value even if a timer builds another instruction meanwhile. A reply is
            // attributed to whichever instruction was built last.
            var instructionSetNo = pendingInstruction;
            // Blank text, or a frame that fails the header, trailer, length or checksum checks, is
            // logged and dropped and never reaches a view.
            if (string.IsNullOrWhiteSpace(hexText) || !InstructionHelper.TryGetDataArea(StringUtil.String2ByteArr(hexText.Trim()), out byte[] dataArea))
            {
                LogFacade.Warning("应答帧无效，已丢弃：" + hexText);
                return;
            }

            // Only a valid frame resets the tick count; an invalid frame leaves it unchanged.
            MainWinParameter.AutoReadTickCount = 0;
            // InstructionDataArea.IsRead decides the parsing: read instructions get ReadReturn and
            // all others get WriteReturn.
            var reply = new DataArea(InstructionDataArea.IsRead(instructionSetNo) ? DataReturnType.ReadReturn : DataReturnType.WriteReturn, dataArea);
            LogFacade.Debug($"应答 {instructionSetNo}：{Environment.NewLine}{reply}", true);
            // BeginInvoke queues the handler on the UI thread without blocking the serial receive
            // callback.
            Dispatcher.BeginInvoke(new Action(() => InstructionReplied(instructionSetNo, reply)));
        }

        private void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
        {
            try
            {
                // The first reply replaces the Load placeholder with the selected view.
                if (ccView.Content == load)
                {
                    ccView.Content = views[MainWinParameter.SelectedFunctionView];
                }

                if (instructionSetNo == InstructionSetNo.No55_ReadMeterBasicSettings)
                {
                    BasicSettingsReplied(reply);
                }
                else if (instructionSetNo >= InstructionSetNo.No56 && instructionSetNo <= InstructionSetNo.No59)
                {
                    MeasureDataReplied(reply);
                }

                // The selected view gets every reply, No55 and No56–No59 included, after the
                // shared models have been updated above.
                views[MainWinParameter.SelectedFunctionView].InstructionReplied(instructionSetNo, reply);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed here, so they do not escape the dispatcher
                // callback.
                LogFacade.Debug("应答处理 " + instructionSetNo, ex);
            }
        }
        #endregion

        #region 界面切换
        private void LstViews_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Ignores the change made while a refused selection is being set back, and any
            // selection that is not a FunctionViews value.
            if (isChangingView || !(lstViews.SelectedValue is FunctionViews functionView))
            {
                return;
            }

            var previous = MainWinParameter.SelectedFunctionView;
            // Selecting the view already shown does nothing once ccView has content.
            if (ccView.Content != null && functionView == previous)
            {
                return;
            }

            // The password check runs before anything else changes. On refusal, the list goes back
            // to the previous view, and isChangingView stops the re-entrant SelectionChanged from
            // acting.
            if (!PasswordAccepted(functionView))
            {
                isChangingView = true;
                lstViews.SelectedValue = previous;
                isChangingView = false;
                return;
            }

            if (previous == FunctionViews.OutputCalibration)
            {
                outputCalibrate.LeaveOutputCalibrationRecover();
            }

            // Timers stop before SelectedFunctionView changes, because GetInstructionDataArea
            // passes most instructions to the view chosen by that value.
            MyTimer.StopAll();
            MainWinParameter.SelectedFunctionView = functionView;
            LogFacade.Debug("切换界面：" + functionView, true);

            try
            {
                // Setup failures in these views are logged, and the switch still goes ahead.
                switch (functionView)
                {
                    case FunctionViews.ParameterSetting:
                        parameterSet.LocateToCurrentMeterUI();
                        break;
                    case FunctionViews.InputCalibration:
                        inputCalibrate.InitUI();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFacade.Debug("进入界面 " + functionView, ex);
            }

            // Load stays up across a switch made while it was showing, provided the new view
            // starts a timer. Otherwise the new view appears at once.
            bool waitForMeter = ccView.Content == load;
            StartViewTimers(functionView);
            ShowView(functionView, waitForMeter);

            if (functionView == FunctionViews.ParameterSetting)
            {
                // The tabs subscribe to CurrentMeterTypeChanged when they load, so a meter identified
                // before then is announced again once they have: the tab shows its current settings.
                Dispatcher.BeginInvoke(new Action(() => CurrentMeterTypeChanged?.Invoke(CurrentMeter.MeterType, CurrentMeter.SingleOrDualChannel)), DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Only the three calibration views ask for a password. A dialog result that is not true
        /// (false or null) refuses the switch.
        /// </summary>
        private bool PasswordAccepted(FunctionViews functionView)
        {
            switch (functionView)
            {
                case FunctionViews.InputCalibration:
                    return inputCalibrate.PasswordValidate() == true;
                case FunctionViews.OutputCalibration:
                    return outputCalibrate.PasswordValidate() == true;
                case FunctionViews.ColdCalibration:
                    return coldCalibrate.PasswordValidate() == true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// 启动界面自己不启动的定时器，从界面的第一条读指令开始。
        /// </summary>
        private void StartViewTimers(FunctionViews functionView)
        {
            // With no open port, no timer starts, and ShowView then shows the view itself.
            if (!SerialPortUtility.IsOpen)
            {
                return;
            }

            // Views with no case here, ParameterSetting among them, start no timer in this method.
            switch (functionView)
            {
                case FunctionViews.AutoReadView:
                    // Auto-read starts in state 0; BasicSettingsReplied moves it to state 1 once
                    // the limits match the input types.
                    MainWinParameter.Status_Receive = 0;
                    MyTimer.Start(MyTimerEnum.AutoRead);
                    break;
                case FunctionViews.RelayAlarm:
                    // Each view driven by Timer_Canshu is given its first read instruction before
                    // the timer starts.
                    MainWinParameter.InstructionSetNo = InstructionSetNo.No46;
                    MyTimer.Start(MyTimerEnum.Timer_Canshu);
                    break;
                case FunctionViews.OverrangeOutput:
                    MainWinParameter.InstructionSetNo = InstructionSetNo.No42_OverrangeRead0x15;
                    MyTimer.Start(MyTimerEnum.Timer_Canshu);
                    break;
                case FunctionViews.OtherSetting:
                    MainWinParameter.InstructionSetNo = InstructionSetNo.No101_ReadOtherSettings;
                    MyTimer.Start(MyTimerEnum.Timer_Canshu);
                    break;
                case FunctionViews.ColdCalibration:
                    // Cold calibration runs on the OutputSetup timer, with no instruction,
                    // CmdShuChuIndex reset to 1 and bWaitShuChu cleared.
                    MainWinParameter.InstructionSetNo = InstructionSetNo.UnKnow;
                    MainWinParameter.CmdShuChuIndex = 1;
                    MainWinParameter.bWaitShuChu = false;
                    MyTimer.Start(MyTimerEnum.OutputSetup);
                    break;
                case FunctionViews.InputCalibration:
                    // Input calibration starts from ReadChannelInputSignalMode, with isWriteCali
                    // cleared and bXiaoZhunShuRu set, and runs both Timer_InputCalibration and
                    // Timer2.
                    MainWinParameter.InputCalibrationCmdType = InputCalibrationCmdType.ReadChannelInputSignalMode;
                    MainWinParameter.isWriteCali = false;
                    MainWinParameter.bXiaoZhunShuRu = true;
                    MyTimer.Start(MyTimerEnum.Timer_InputCalibration);
                    MyTimer.Start(MyTimerEnum.Timer2);
                    break;
            }
        }
        #endregion

        #region 指令数据域
        /// <summary>
        /// 定时器的数据域函数：自动读取的指令在此组装，其余交给当前界面。
        /// </summary>
        public byte[] GetInstructionDataArea(InstructionSetNo instructionSetNo)
        {
            // Recorded before the data area is built, so a reply arriving afterwards is paired
            // with this instruction.
            pendingInstruction = instructionSetNo;
            switch (instructionSetNo)
            {
                case InstructionSetNo.No55_ReadMeterBasicSettings:
                    // Register order: channel 1 input and output type, then channel 1's limit
                    // registers for its stored input type, the same for channel 2, and finally the
                    // software version.
                    return InstructionDataArea.Read(new[] { InstructionControlbytes.Channel1_InputType0x02, InstructionControlbytes.Channel1_OutputType0x03 }
                        .Concat(InstructionDataArea.LimitRegisters(MainWinParameter.Channel[0].InputTypebyte, Channel.Channel1))
                        .Concat(new[] { InstructionControlbytes.Channel2_InputType0x82, InstructionControlbytes.Channel2_OutputType0x83 })
                        .Concat(InstructionDataArea.LimitRegisters(MainWinParameter.Channel[1].InputTypebyte, Channel.Channel2))
                        .Concat(new[] { InstructionControlbytes.SoftwareVersion0x27 }).ToArray());
                case InstructionSetNo.No56:
                case InstructionSetNo.No57:
                case InstructionSetNo.No58:
                case InstructionSetNo.No59:
                    // 四条指令读取相同的寄存器；信号类型只决定选用哪一条，数值按各通道输入类型解码。
                    return InstructionDataArea.Read(InstructionControlbytes.Channel1_MeasureData0x04, InstructionControlbytes.Channel1_OutputData0x07,
                        InstructionControlbytes.Channel2_MeasureData0x84, InstructionControlbytes.Channel2_OutputData0x87);
            }

            // Any other instruction goes to the selected view; a null result is logged and
            // replaced by an empty data area.
            var dataArea = views[MainWinParameter.SelectedFunctionView].GetInstructionDataArea(instructionSetNo);
            if (dataArea == null)
            {
                LogFacade.Warning($"{MainWinParameter.SelectedFunctionView} 没有指令 {instructionSetNo} 的数据域");
                return new byte[0];
            }
            return dataArea;
        }
        #endregion

        #region 基本设置与测量值
        /// <summary>
        /// No55 应答：两通道的输入、输出类型与上下限，识别仪表类型与单双通道。
        /// </summary>
        private void BasicSettingsReplied(DataArea reply)
        {
            // Stays true only if both channels returned 3-byte lower and upper values for the
            // registers their stored input types select.
            bool limitsMatch = true;
            for (int i = 0; i < 2; i++)
            {
                var channel = i == 0 ? Channel.Channel1 : Channel.Channel2;
                // A channel 2 register is the channel 1 register plus 0x80; for example, input
                // type 0x02 becomes 0x82.
                var offset = (byte)(i == 0 ? 0x00 : 0x80);
                var model = MainWinParameter.Channel[i];
                var inputType = InstructionDataArea.Value(reply, (InstructionControlbytes)(0x02 + offset));
                var outputType = InstructionDataArea.Value(reply, (InstructionControlbytes)(0x03 + offset));
                // A missing or wrongly sized value leaves the model's previous input or output
                // type in place.
                if (inputType?.Length == 1)
                {
                    model.InputTypebyte = (InputTypeValues)inputType[0];
                    model.InputMeasureUnit = model.InputTypebyte.Unit();
                }
                if (outputType?.Length == 1)
                {
                    model.OutputTypebyte = (OutputTypeValues)outputType[0];
                    model.OutputMeasureUnit = ParseOutputType_Table2.OutputTypeMeasureUnit(outputType[0]);
                }

                // 上下限寄存器随输入类型而定；读到的不是当前输入类型的寄存器时，下一次再读基本设置。
                var limitRegisters = InstructionDataArea.LimitRegisters(model.InputTypebyte, channel);
                // For example, if this reply has just changed channel 1's input type, its limit
                // registers differ from the ones requested, no 3-byte values are found, and
                // limitsMatch turns false.
                var lower = InstructionDataArea.Value(reply, limitRegisters[0]);
                var upper = InstructionDataArea.Value(reply, limitRegisters[1]);
                if (lower?.Length == 3 && upper?.Length == 3)
                {
                    model.LowerValue = DisplayValue(model.InputTypebyte, lower);
                    model.UpperValue = DisplayValue(model.InputTypebyte, upper);
                }
                else
                {
                    limitsMatch = false;
                }
            }

            // The version is updated only from a 3-byte value; otherwise the previous one stays.
            var version = InstructionDataArea.Value(reply, InstructionControlbytes.SoftwareVersion0x27);
            if (version?.Length == 3)
            {
                MainWinParameter.versionNumber = DataTransferHelper.GetSoftwareVersion(version);
            }

            // Meter type and temperature type come from channel 1's input type alone, and a
            // temperature type is recognised only for temperature transmitters.
            var meterType = ParseInputType_Table1.MeterTypeRecognition((byte)MainWinParameter.Channel[0].InputTypebyte);
            var temperatureType = meterType == MeterType.TempTransmitter
                ? ParseInputType_Table1.TemperatureTypeRecognition((byte)MainWinParameter.Channel[0].InputTypebyte)
                : TemperatureType.UnKnown;
            // Channel 2 decides the channel count: an input type with an unknown unit means
            // Single, and anything else means Dual.
            var singleOrDual = MeterSettings.InputSignType((byte)MainWinParameter.Channel[1].InputTypebyte) == (int)InputSignType.None
                ? SingleOrDualChannel.Single
                : SingleOrDualChannel.Dual;
            // The temperature type is stored on every reply, but the change event fires only when
            // the meter type or channel count differs, so repeated identical replies raise
            // nothing.
            CurrentMeter.TemperatureType = temperatureType;
            if (meterType != CurrentMeter.MeterType || singleOrDual != CurrentMeter.SingleOrDualChannel)
            {
                CurrentMeter.MeterType = meterType;
                CurrentMeter.SingleOrDualChannel = singleOrDual;
                CurrentMeterTypeChanged?.Invoke(meterType, singleOrDual);
            }

            // Status_Receive is left unchanged when the limits did not match or when a view other
            // than AutoReadView is selected.
            if (limitsMatch && MainWinParameter.SelectedFunctionView == FunctionViews.AutoReadView)
            {
                MainWinParameter.Status_Receive = 1;
            }
        }

        /// <summary>
        /// No56-No59 应答：两通道的测量值与输出值。
        /// </summary>
        private void MeasureDataReplied(DataArea reply)
        {
            for (int i = 0; i < 2; i++)
            {
                var offset = (byte)(i == 0 ? 0x00 : 0x80);
                var model = MainWinParameter.Channel[i];
                var measure = InstructionDataArea.Value(reply, (InstructionControlbytes)(0x04 + offset));
                var output = InstructionDataArea.Value(reply, (InstructionControlbytes)(0x07 + offset));
                // Each display text is updated only when a 3-byte value arrived; otherwise the
                // previous text stays.
                if (measure?.Length == 3)
                {
                    model.MeasureDataToDisplay = DisplayValue(model.InputTypebyte, measure);
                }
                if (output?.Length == 3)
                {
                    string unit = "";
                    // OneDecePoint fills unit through the ref argument, and the unit is dropped
                    // when the output unit is UnKnow.
                    var value = DataTransferHelper.OneDecePoint(model.OutputMeasureUnit, output, ref unit);
                    model.OutputDataToDisplay = value + (model.OutputMeasureUnit == MeasureUnit.UnKnow ? "" : unit);
                }
            }
        }

        /// <summary>
        /// 按当前界面的数值格式解码，去掉前导零并加上单位；无数据等标识原样返回。
        /// </summary>
        public static string DisplayValue(InputTypeValues inputType, byte[] value)
        {
            // The converter gets a copy, so the reply's own bytes stay untouched whatever it does
            // with its array.
            var text = ValueConverter.ReadReturnToDisplay2(inputType, (byte[])value.Clone());
            // Text that does not parse as a number is returned unchanged, without a unit.
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number))
            {
                return text;
            }
            var unit = inputType.Unit();
            // Reformatting through decimal drops leading zeros but keeps the scale; for example,
            // 0012.50 becomes 12.50. The unit text is the unit's Description attribute.
            return number.ToString(CultureInfo.InvariantCulture) + (unit == MeasureUnit.UnKnow ? "" : unit.GetEnumDescription());
        }
        #endregion

        private void BtnDebugWindow_Click(object sender, RoutedEventArgs e)
        {
            // A second click only brings the open window to the front.
            if (debugWindow != null)
            {
                debugWindow.Activate();
                return;
            }
            debugWindow = new DebugWindow { Owner = this };
            LogFacade.SetDebugWindow(debugWindow);
            // Closing clears both the field and LogFacade's reference, so the next click creates a
            // new window.
            debugWindow.Closed += (s, args) =>
            {
                debugWindow = null;
                LogFacade.SetDebugWindow(null);
            };
            debugWindow.Show();
        }
    }
}
