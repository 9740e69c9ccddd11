/*
 * Hosts one tab per supported meter type, each with its own parameter control. Those tabs and
 * controls are paired with meter types in a static list of ParameterSettingInfo. Switching tabs
 * sets CurrentMeterUC and CurrentSettingModel. GetInstructionDataArea encodes the selected model's
 * channel settings into register writes. When a write succeeds, InstructionReplied copies the
 * written values into MainWinParameter.Channel. A change of meter type in MainWindow
 * re-initialises the control for the current meter.
 */
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Resources;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// ParameterSet.xaml 的交互逻辑
    /// </summary>
    public partial class ParameterSet : MeterViewBase
    {
        #region 自定义数据结构
        /// <summary>
        /// Static, yet assigned again by every constructor, so all instances use the list built
        /// from the most recently created view's controls.
        /// </summary>
        static List<ParameterSettingInfo> MeterParamSettingInfos;
        #endregion

        public ParameterSet()
        {
            InitializeComponent();
            // Each meter type appears once, which LocateToCurrentMeterUI's First lookup depends
            // on.
            MeterParamSettingInfos = new List<ParameterSettingInfo>()
            {
                new ParameterSettingInfo(MeterType.MczFrequency, ParameterSetEnum.MCZFrequency, TabMczFrequency, MczFrequencyUC),
                new ParameterSettingInfo(MeterType.MillivoltResistanceTransmitter, ParameterSetEnum.MillivoltResistanceTransmitter, TabMillivoltResistanceTransmitter, MillivoltResistanceTransmitterUC),
                new ParameterSettingInfo(MeterType.SignalIsolator, ParameterSetEnum.SignalIsolators, TabSignalIsolator, SignalIsolatorUC),
                new ParameterSettingInfo(MeterType.TempTransmitter, ParameterSetEnum.TemperatureTransmitter, TabTemperatureTransmitter, TemperatureTransmitterUC),
            };

            try
            {
                this.Loaded += ParameterSet_Loaded;
            }
            catch
            {
            }
        }

        #region 成员变量
        public MainWindow MainWindow;
        #endregion

        #region 成员属性
        /// <summary>
        /// Set on each tab switch to the control of the selected tab.
        /// </summary>
        public MeterParameterSettingUC CurrentMeterUC;

        public MeterParameterSettingModel CurrentSettingModel { get; private set; }

        /// <summary>
        /// CurrentSettingModel, or the selected tab's model while no tab switch has set it (the
        /// first tab is selected before MainWindow is assigned).
        /// </summary>
        private MeterParameterSettingModel SelectedSettingModel => this.CurrentSettingModel ?? MeterParamSettingInfos.First(info => info.MeterTabItem.IsSelected).MeterUC.Model;
        #endregion

        private void ParameterSet_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps repeated Loaded events from stacking
            // duplicate subscriptions.
            this.MainWindow.CurrentMeterTypeChanged -= this.MainWindow_CurrentMeterTypeChanged;
            this.MainWindow.CurrentMeterTypeChanged += this.MainWindow_CurrentMeterTypeChanged;
        }

        private void MainWindow_CurrentMeterTypeChanged(MeterType meterType, SingleOrDualChannel singleOrDual)
        {

            // The meterType argument is not used; the match is made against
            // CurrentMeter.MeterType. Invoke runs the loop on this view's dispatcher thread and
            // blocks the caller until it finishes.
            this.Dispatcher.Invoke(() =>
            {
                foreach (ParameterSettingInfo info in MeterParamSettingInfos)
                {
                    if (info.MeterType == CurrentMeter.MeterType)
                    {
                        info.MeterUC.InitUI();
                    }
                }
            });
        }

        private void Tc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event, so selections in combo boxes inside the tabs
            // also arrive here. Only changes raised by the TabControl itself are handled.
            if (!(e.Source is TabControl))
            {
                // 不是tabControl的切换
                return;
            }
            this.Dispatcher.Invoke(() =>
            {
                // Selections made before MainWindow is assigned leave CurrentSettingModel null.
                // SelectedSettingModel covers that case.
                if (this.MainWindow == null)
                {
                    // 控件尚未初始化完毕
                    return;
                }
                foreach (var info in MeterParamSettingInfos)
                {
                    TabItem tabItem = info.MeterTabItem;
                    MeterParameterSettingUC uc = info.MeterUC;
                    if (tabItem.IsSelected)
                    {
                        this.CurrentMeterUC = uc;
                        this.CurrentSettingModel = ((MeterParameterViewModel)CurrentMeterUC.DataContext).Model;
                        LogFacade.Debug($"切换仪表：{CurrentSettingModel.InputTypeC1.Description()}", true);
                    }

                    // The loop touches every control, not only the selected one. Only the
                    // millivolt/resistance transmitter shows the two restricted text boxes.
                    if (info.MeterType == MeterType.MillivoltResistanceTransmitter)
                    {
                        uc.RestrictedTxt1.Visibility = Visibility.Visible;
                        uc.RestrictedTxt2.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        uc.RestrictedTxt1.Visibility = Visibility.Collapsed;
                        uc.RestrictedTxt2.Visibility = Visibility.Collapsed;
                    }
                }
            });
        }


        /// <summary>
        /// No5/No7 写通道一、No6/No8 写通道二的输入类型、输出类型和上下限；No5/No6 用温度/频率变送器的
        /// 上下限寄存器，No7/No8 用配电隔离器的。数值取自所选页的模型，按本界面的输入类型格式编码。
        /// </summary>
        public override byte[] GetInstructionDataArea(InstructionSetNo instructionSetNo)
        {
            // The model is read once, so all four writes come from the same tab.
            var m = this.SelectedSettingModel;
            switch (instructionSetNo)
            {
                case InstructionSetNo.No5_ParameterSetting_WriteChannel1:
                case InstructionSetNo.No7_ParameterSetting_WriteChannel1:
                    // No5 writes the lower limit at 0x12 and the upper limit at floor1 + 1, which
                    // is 0x13. No7 uses 0x20 and 0x21.
                    var floor1 = instructionSetNo == InstructionSetNo.No5_ParameterSetting_WriteChannel1 ? InstructionControlbytes.Channel1_MeasureFloor_TempMcz0x12 : InstructionControlbytes.Channel1_MeasureFloor_SignalIsolator0x20;
                    var dataArea = InstructionDataArea.Join(
                        InstructionDataArea.Write(InstructionControlbytes.Channel1_InputType0x02, (byte)m.InputTypeC1),
                        InstructionDataArea.Write(InstructionControlbytes.Channel1_OutputType0x03, (byte)m.Output1TypeC1),
                        InstructionDataArea.Write(floor1, ValueConverter.TextValueToRegister2(m.InputTypeC1.GetValueFormat(), m.LowerValueC1 ?? "")),
                        InstructionDataArea.Write(floor1 + 1, ValueConverter.TextValueToRegister2(m.InputTypeC1.GetValueFormat(), m.UpperValueC1 ?? "")));
                    // 单通道仪表的第二输出是通道二的输出类型寄存器。
                    return CurrentMeter.SingleOrDualChannel == SingleOrDualChannel.Single
                        ? InstructionDataArea.Join(dataArea, InstructionDataArea.Write(InstructionControlbytes.Channel2_OutputType0x83, (byte)m.Output2TypeC1))
                        : dataArea;
                case InstructionSetNo.No6_ParameterSetting_WriteChannel2:
                case InstructionSetNo.No8_ParameterSetting_WriteChannel2:
                    // No6 uses 0x92/0x93 and No8 uses 0xA0/0xA1 for the lower and upper limits.
                    var floor2 = instructionSetNo == InstructionSetNo.No6_ParameterSetting_WriteChannel2 ? InstructionControlbytes.Channel2_MeasureFloor_TempMcz0x92 : InstructionControlbytes.Channel2_MeasureFloor_SignalIsolator0xA0;
                    return InstructionDataArea.Join(
                        InstructionDataArea.Write(InstructionControlbytes.Channel2_InputType0x82, (byte)m.InputTypeC2),
                        InstructionDataArea.Write(InstructionControlbytes.Channel2_OutputType0x83, (byte)m.Output1TypeC2),
                        InstructionDataArea.Write(floor2, ValueConverter.TextValueToRegister2(m.InputTypeC2.GetValueFormat(), m.LowerValueC2 ?? "")),
                        InstructionDataArea.Write(floor2 + 1, ValueConverter.TextValueToRegister2(m.InputTypeC2.GetValueFormat(), m.UpperValueC2 ?? "")));
                default:
                    return null;
            }
        }

        /// <summary>
        /// 写应答：显示结果并停止重发；成功时通道设置改为新值。
        /// </summary>
        public override void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
        {
            // Only the four parameter-write instructions are handled; every other reply is
            // ignored.
            bool channel1 = instructionSetNo == InstructionSetNo.No5_ParameterSetting_WriteChannel1 || instructionSetNo == InstructionSetNo.No7_ParameterSetting_WriteChannel1;
            bool channel2 = instructionSetNo == InstructionSetNo.No6_ParameterSetting_WriteChannel2 || instructionSetNo == InstructionSetNo.No8_ParameterSetting_WriteChannel2;
            if (!channel1 && !channel2)
            {
                return;
            }

            // The timer is stopped whether the write succeeded or not.
            MyTimer.Stop(MyTimerEnum.Timer_Canshu);
            var m = this.SelectedSettingModel;
            bool successful = InstructionDataArea.IsWriteSuccessful(reply);
            var message = InstructionDataArea.WriteResultMessage(successful);
            // The result appears in the message field of the selected model for the channel that
            // was written.
            if (channel1)
            {
                m.ShowMessageC1 = message;
            }
            else
            {
                m.ShowMessageC2 = message;
            }
            // After a failed write, MainWinParameter.Channel keeps its previous settings.
            if (!successful)
            {
                return;
            }

            // Channel 1 maps to Channel[0] and channel 2 to Channel[1]. Input units come from the
            // input type, and output units come from the output-type table.
            var channel = MainWinParameter.Channel[channel1 ? 0 : 1];
            channel.InputTypebyte = channel1 ? m.InputTypeC1 : m.InputTypeC2;
            channel.InputMeasureUnit = channel.InputTypebyte.Unit();
            channel.OutputTypebyte = channel1 ? m.Output1TypeC1 : m.Output1TypeC2;
            channel.OutputMeasureUnit = ParseOutputType_Table2.OutputTypeMeasureUnit((byte)channel.OutputTypebyte);
            channel.LowerValue = channel1 ? m.LowerValueC1 : m.LowerValueC2;
            channel.UpperValue = channel1 ? m.UpperValueC1 : m.UpperValueC2;
            // Matches the extra 0x83 write for single-channel meters: the second output type of
            // channel 1 becomes the output type of Channel[1].
            if (channel1 && CurrentMeter.SingleOrDualChannel == SingleOrDualChannel.Single)
            {
                MainWinParameter.Channel[1].OutputTypebyte = m.Output2TypeC1;
                MainWinParameter.Channel[1].OutputMeasureUnit = ParseOutputType_Table2.OutputTypeMeasureUnit((byte)m.Output2TypeC1);
            }
        }

        /// <summary>
        /// Selects the tab of the current meter, which must be one of the four listed types;
        /// UnKnown returns early. Every control then enables or disables its own inputs from its
        /// own model.
        /// </summary>
        public void LocateToCurrentMeterUI()
        {
            if (CurrentMeter.MeterType == MeterType.UnKnown)
            {
                return;
            }

            MeterParamSettingInfos.Where(a => a.MeterType == CurrentMeter.MeterType).First()
                .MeterTabItem.IsSelected = true;

            foreach (ParameterSettingInfo info in MeterParamSettingInfos)
            {
                info.MeterUC.EnDisableUICtrl((info.MeterUC.DataContext as MeterParameterViewModel).Model);
            }
        }
    }
    /// <summary>
    /// Pairs a meter type and its parameter-set value with the tab and control that edit it. All
    /// members are fixed at construction.
    /// </summary>
    public class ParameterSettingInfo
    {
        #region 成员属性
        public MeterType MeterType { get; private set; }
        public ParameterSetEnum MeterParameterSetEnum { get; private set; }

        public TabItem MeterTabItem { get; private set; }

        public MeterParameterSettingUC MeterUC { get; private set; }
        #endregion

        #region 构造函数
        public ParameterSettingInfo(MeterType meterType, ParameterSetEnum meterParameterSetEnum, TabItem meterTabItem, MeterParameterSettingUC meterUC)
        {
            this.MeterType = meterType;
            this.MeterParameterSetEnum = meterParameterSetEnum;
            this.MeterTabItem = meterTabItem;
            this.MeterUC = meterUC;
        }
        #endregion
    }
}
