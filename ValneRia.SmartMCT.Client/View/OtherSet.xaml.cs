/*
 * Edits a meter's address, communication settings and meter configuration, and sends the factory
 * reset and factory save commands. Each button handler stores a command index in
 * MainWinParameter.CmdShuChuIndex, clears MainWinParameter.bWaitShuChu and starts the OutputSetup
 * timer. GetInstructionDataArea then builds the request from whatever the controls hold at the
 * moment it is called. InstructionReplied fills the controls from a read reply and shows the
 * result of each write in the label next to its button.
 */
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Common;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// OtherSet.xaml 的交互逻辑
    /// </summary>
    public partial class OtherSet : MeterViewBase
    {
        public OtherSet()
        {
            InitializeComponent();
        }

        public MainWindow MainWindow;
        #region 按键响应
        /// <summary>
        /// The two factory buttons share this handler and are told apart by TabIndex. Tab 0 is
        /// checked against the reset password and tab 1 against the save password. Each check
        /// compares the trimmed text exactly.
        /// </summary>
        private void CmdSendHF_Click(object sender, RoutedEventArgs e)
        {
            int iTag = (sender as Control).TabIndex;
            if (iTag == 0 && txtHF0.Text.Trim() != ClientSettings.ResetFactorySettingsPassword)
            {
                new CustomDialog(GlobalResource.PasswordErrorMessage).Show();

                return;
            }
            if (iTag == 1 && txtHF1.Text.Trim() != ClientSettings.SaveFactorySettingsPassword)
            {
                new CustomDialog(GlobalResource.PasswordErrorMessage).Show();
                return;
            }

            // Tab 0 gives command index 5 and tab 1 gives 6. bWaitShuChu is cleared before the
            // timer starts, so the first tick finds no wait flag set.
            MainWinParameter.CmdShuChuIndex = 5 + iTag;
            MainWinParameter.bWaitShuChu = false;
            //启动定时器
            MyTimer.Start(MyTimerEnum.OutputSetup);

        }

        /// <summary>
        /// Writes the meter configuration for the channel chosen in cboTongdao. Index 0 means the
        /// first channel, and any other index means the second.
        /// </summary>
        private void CmdYiPei_Click(object sender, RoutedEventArgs e)
        {
            MainWinParameter.CmdShuChuIndex = 30;
            MainWinParameter.OtherSettingSelectedChannel = cboTongdao.SelectedIndex == 0 ? SingleOrDualChannel.First : SingleOrDualChannel.Second;
            MainWinParameter.bWaitShuChu = false;
            //启动定时器
            MyTimer.Start(MyTimerEnum.OutputSetup);
        }

        /// <summary>
        /// 发送 通讯地址 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdSendPort_Click(object sender, RoutedEventArgs e)
        {
            // Same sequence as the other buttons, with command index 7. The address and
            // communication values are read from the controls only later, when the data area is
            // built.
            MainWinParameter.bWaitShuChu = false;
            MainWinParameter.CmdShuChuIndex = 7;
            MyTimer.Start(MyTimerEnum.OutputSetup);
        }
        #endregion

        #region 指令与应答
        /// <summary>
        /// No101 读地址、通讯设置和仪表配置；No28/No29 恢复/保存出厂设置命令；No88 写仪表配置；
        /// No32 写地址和通讯设置。
        /// </summary>
        public override byte[] GetInstructionDataArea(InstructionSetNo instructionSetNo)
        {
            switch (instructionSetNo)
            {
                // One read request covers three registers: address, communication setting and
                // meter configuration. InstructionReplied decodes all three from the same reply.
                case InstructionSetNo.No101_ReadOtherSettings:
                    return InstructionDataArea.Read(InstructionControlbytes.MeterAddress0x01, InstructionControlbytes.CommunicationSetting0x11, InstructionControlbytes.SetMeterSettings0x19);
                case InstructionSetNo.No28_ResetFactorySettings:
                    return InstructionDataArea.Write(InstructionControlbytes.ResetFactorySettings0x18, InstructionDataArea.Command);
                case InstructionSetNo.No29_SaveFactorySettings:
                    return InstructionDataArea.Write(InstructionControlbytes.SaveFactorySettings0x17, InstructionDataArea.Command);
                case InstructionSetNo.No88:
                    // Reverses the mapping in CmdYiPei_Click: Second becomes index 1 and anything
                    // else becomes 0. The channel index therefore round-trips with the one that
                    // ReadMeterConfiguration returns.
                    var channelIndex = MainWinParameter.OtherSettingSelectedChannel == SingleOrDualChannel.Second ? 1 : 0;
                    // A combo box with nothing selected falls back to LED and Common, so the
                    // configuration byte can always be built.
                    return InstructionDataArea.Write(InstructionControlbytes.SetMeterSettings0x19, InstructionDataArea.MeterConfiguration(channelIndex,
                        (MeterDisplayType)(cboLCD.SelectedValue ?? MeterDisplayType.LED), (ConditionerType)(cboTliq.SelectedValue ?? ConditionerType.Common)));
                case InstructionSetNo.No32:
                    // Writes the address and the communication setting in one joined data area.
                    // The stop bits are sent as the combo box index, the same form in which
                    // ReadCommunicationSetting hands them back.
                    return InstructionDataArea.Join(
                        InstructionDataArea.Write(InstructionControlbytes.MeterAddress0x01, DataTransferHelper.SetTwoByteArr2013(txtAddress.Text.Trim())),
                        InstructionDataArea.Write(InstructionControlbytes.CommunicationSetting0x11, InstructionDataArea.CommunicationSetting(
                            (BaudRates)(cboPort.SelectedValue ?? BaudRates.Rate9600), (OddEvenValidationPlace)(cboXiao.SelectedValue ?? OddEvenValidationPlace.None), cboTing.SelectedIndex)));
                default:
                    // Any instruction number this view does not build returns null.
                    return null;
            }
        }

        public override void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
        {
            // The result message is worked out once before the switch, although the read case does
            // not use it.
            var message = InstructionDataArea.WriteResultMessage(reply);
            switch (instructionSetNo)
            {
                case InstructionSetNo.No101_ReadOtherSettings:
                    // Stops the Timer_Canshu timer and resets the pending instruction number to
                    // UnKnow once the read reply arrives.
                    MyTimer.Stop(MyTimerEnum.Timer_Canshu);
                    MainWinParameter.InstructionSetNo = InstructionSetNo.UnKnow;
                    var address = InstructionDataArea.Value(reply, InstructionControlbytes.MeterAddress0x01);
                    // The two address bytes are printed as hex, the spaces are removed, and the
                    // result is parsed as a decimal number. Bytes 0x01 0x23 become "0123" and then
                    // 123. A byte with a letter digit, such as 0x1A, fails the parse and leaves
                    // the controls as they were.
                    if (address?.Length == 2 && int.TryParse(StringUtil.ToHexString(address).Replace(" ", ""), out int addressValue))
                    {
                        txtAddress.Text = addressValue.ToString();
                        lblYiAds.Text = "地址：" + addressValue;
                    }
                    var communication = InstructionDataArea.Value(reply, InstructionControlbytes.CommunicationSetting0x11);
                    // Each section is applied only if its register is in the reply with the
                    // expected length. A missing or short value leaves those controls unchanged.
                    if (communication?.Length == 1)
                    {
                        InstructionDataArea.ReadCommunicationSetting(communication[0], out BaudRates bandRate, out OddEvenValidationPlace parity, out int stopBitsIndex);
                        cboPort.SelectedValue = bandRate;
                        cboXiao.SelectedValue = parity;
                        cboTing.SelectedIndex = stopBitsIndex;
                    }
                    var configuration = InstructionDataArea.Value(reply, InstructionControlbytes.SetMeterSettings0x19);
                    if (configuration?.Length == 1)
                    {
                        InstructionDataArea.ReadMeterConfiguration(configuration[0], out int channelIndex, out MeterDisplayType display, out ConditionerType conditioner);
                        cboTongdao.SelectedIndex = channelIndex;
                        cboLCD.SelectedValue = display;
                        cboTliq.SelectedValue = conditioner;
                    }
                    break;
                case InstructionSetNo.No28_ResetFactorySettings:
                    lblHF0.Text = message;
                    break;
                case InstructionSetNo.No29_SaveFactorySettings:
                    lblHF1.Text = message;
                    break;
                case InstructionSetNo.No88:
                    lblYiPei.Text = message;
                    break;
                case InstructionSetNo.No32:
                    lblPort.Text = message;
                    break;
            }
        }
        #endregion

        #region 属性变化响应
        /// <summary>
        /// Normalises a typed address, so "007" becomes "7". A number outside 0 to 0xFFFF, or any
        /// text that is not a number, shows an error and is replaced with "01". Empty text is left
        /// as it is.
        /// </summary>
        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null) return;
            if (int.TryParse(tb.Text, out int data))
            {
                tb.Text = data.ToString();
                if (data >= 0 && data <= 0xFFFF) return;
                new CustomDialog(GlobalResource.DataError).Show();
                tb.Text = "01";
                return;
            }
            if (string.IsNullOrEmpty(tb.Text))
            {
                return;
            }
            new CustomDialog(GlobalResource.DataError).Show();
            tb.Text = "01";
        }

        /// <summary>
        /// Accepts a piece of typed text only if it is a single digit 0–9. Longer composed text is
        /// rejected as a whole.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
                return;

            string regex;

            regex = @"^[0-9]$";
            if (!Regex.IsMatch(e.Text, regex))
            {
                e.Handled = true;
                return;
            }
            e.Handled = false;
        }
        #endregion
    }
}
