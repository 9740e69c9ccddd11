/*
 * Edits the relay alarm settings: the alarm type and value of both channels, the alarm backlash,
 * and the power-on alarm delay with its method and action choices. Reading runs as a chain No46,
 * No47, No48, No49, driven by Timer_Canshu resending whatever MainWinParameter.InstructionSetNo
 * holds. Each reply handler moves the held instruction on, and the last one stops the timer.
 * Writing uses the single instruction No13, whose data area joins four register writes. The alarm
 * type and value are also kept in MainWinParameter.Channel, updated on each read and after a
 * successful write. Lost-focus handlers check each box against its allowed range.
 */
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.Business;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// RelayAlarm.xaml 的交互逻辑
    /// </summary>
    public partial class RelayAlarm : MeterViewBase
    {

        public MainWindow MainWindow;

        public RelayAlarm()
        {
            InitializeComponent();
            // 报警回差可选 0 到 25。XAML 的处理程序已将事件标为已处理，所以这里也接收已处理的事件。
            cmbAlarmBacklash.ItemsSource = Enumerable.Range(0, 26).ToArray();
            cmbAlarmBacklash.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler((sender, e) =>
            {
                // SelectedItem is null while the selection is cleared, and then the text box keeps
                // its current value.
                if (cmbAlarmBacklash.SelectedItem != null)
                {
                    // The text box, not the combo box, is the source of the backlash value written
                    // by No13, so the two are kept in step here.
                    txtAlarmBacklash.Text = cmbAlarmBacklash.SelectedItem.ToString();
                }
            }), true);
        }

        /// <summary>
        /// The array position is the method index written to and read from the power-on alarm delay
        /// register, so the button order must match the meter's coding.
        /// </summary>
        private RadioButton[] MethodRadioButtons => new[] { rdoSettingOnly, rdoAndMode, rdoOrMode };

        /// <summary>
        /// The array position is the action index stored in the same register as the method, so
        /// this order must also match the meter's coding.
        /// </summary>
        private RadioButton[] ActionRadioButtons => new[] { rdoHiAlr, rdoLoAlr, rdoOutside, rdoInside, rdoLoLeak };

        /// <summary>
        /// No46/No47 读两通道的报警寄存器（0x24/0xA4），No48 读报警回差（0x11），No49 读上电报警延时（0x0B）；
        /// No13 写这四个寄存器，报警值按本界面格式。
        /// </summary>
        public override byte[] GetInstructionDataArea(InstructionSetNo instructionSetNo)
        {
            switch (instructionSetNo)
            {
                case InstructionSetNo.No46:
                    return InstructionDataArea.Read(InstructionControlbytes.Channel1_AlarmTypeAndValue0x24);
                case InstructionSetNo.No47:
                    return InstructionDataArea.Read(InstructionControlbytes.Channel2_AlarmTypeAndValue0xA4);
                case InstructionSetNo.No48:
                    return InstructionDataArea.Read(InstructionControlbytes.AlarmBacklash0x11);
                case InstructionSetNo.No49:
                    return InstructionDataArea.Read(InstructionControlbytes.PowerOnAlarmDelay0x0B);
                case InstructionSetNo.No13:
                    // Join puts the four write segments into one data area in this order: channel
                    // 1 alarm, channel 2 alarm, backlash, power-on delay. A null combo selection
                    // is written as HiAlr. Each alarm value is encoded with its own channel's
                    // input type byte. The backlash uses a two-digit integer format. A method or
                    // action group with nothing checked is written as index 0.
                    return InstructionDataArea.Join(
                        InstructionDataArea.Write(InstructionControlbytes.Channel1_AlarmTypeAndValue0x24,
                            InstructionDataArea.AlarmRegister((AlarmType)(cboJdbj0.SelectedValue ?? AlarmType.HiAlr), MainWinParameter.Channel[0].InputTypebyte, txtJdbj0.Text)),
                        InstructionDataArea.Write(InstructionControlbytes.Channel2_AlarmTypeAndValue0xA4,
                            InstructionDataArea.AlarmRegister((AlarmType)(cboJdbj1.SelectedValue ?? AlarmType.HiAlr), MainWinParameter.Channel[1].InputTypebyte, txtJdbj1.Text)),
                        InstructionDataArea.Write(InstructionControlbytes.AlarmBacklash0x11,
                            ValueConverter.TextValueToRegister2(new ValueFormat { IntLength = 2 }, txtAlarmBacklash.Text)),
                        InstructionDataArea.Write(InstructionControlbytes.PowerOnAlarmDelay0x0B, InstructionDataArea.PowerOnAlarmDelayRegister(
                            Math.Max(0, Array.FindIndex(MethodRadioButtons, radioButton => radioButton.IsChecked == true)),
                            Math.Max(0, Array.FindIndex(ActionRadioButtons, radioButton => radioButton.IsChecked == true)),
                            txtPowerOnAlarmDelay.Text)));
                default:
                    return null;
            }
        }

        /// <summary>
        /// 每条读应答填入界面并转到下一条，最后一条停止定时器；写应答显示结果并恢复发送按钮。
        /// </summary>
        public override void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
        {
            switch (instructionSetNo)
            {
                case InstructionSetNo.No46:
                case InstructionSetNo.No47:
                    // No46 maps to channel 0 and No47 to channel 1. The rest of the case picks
                    // that channel's register, controls and cached entry.
                    int index = instructionSetNo == InstructionSetNo.No46 ? 0 : 1;
                    // Timer_Canshu resends the held read, so a reply is taken only for the register it holds.
                    var alarm = InstructionDataArea.Value(reply, index == 0 ? InstructionControlbytes.Channel1_AlarmTypeAndValue0x24 : InstructionControlbytes.Channel2_AlarmTypeAndValue0xA4);
                    // A null reply or one not 3 bytes long keeps the same read held, so it is
                    // resent.
                    if (alarm?.Length != 3)
                    {
                        return;
                    }
                    var channel = MainWinParameter.Channel[index];
                    // Decoding depends on the channel's InputTypebyte, so that must already be set
                    // before this reply arrives.
                    channel.AlarmData = InstructionDataArea.ReadAlarmRegister(alarm, channel.InputTypebyte, out AlarmType alarmType);
                    channel.AlarmType = alarmType;
                    (index == 0 ? cboJdbj0 : cboJdbj1).SelectedValue = alarmType;
                    (index == 0 ? txtJdbj0 : txtJdbj1).Text = channel.AlarmData;
                    (index == 0 ? lblBJDW0 : lblBJDW1).Text = channel.InputMeasureUnitString;
                    // Channel 1 moves on to channel 2, and channel 2 moves on to the backlash
                    // read.
                    MainWinParameter.InstructionSetNo = index == 0 ? InstructionSetNo.No47 : InstructionSetNo.No48;
                    break;
                case InstructionSetNo.No48:
                    var backlash = InstructionDataArea.Value(reply, InstructionControlbytes.AlarmBacklash0x11);
                    if (backlash?.Length != 1)
                    {
                        return;
                    }
                    // The hex text of the backlash byte is parsed as a decimal integer. When it
                    // doesn't parse, both controls keep their old values and the chain still moves
                    // on to No49.
                    if (int.TryParse(StringUtil.ToHexString(backlash), out int backlashValue))
                    {
                        txtAlarmBacklash.Text = backlashValue.ToString();
                        // The items are boxed ints 0 to 25, so an int read from the meter can
                        // select its matching item.
                        cmbAlarmBacklash.SelectedItem = backlashValue;
                    }
                    MainWinParameter.InstructionSetNo = InstructionSetNo.No49;
                    break;
                case InstructionSetNo.No49:
                    var delay = InstructionDataArea.Value(reply, InstructionControlbytes.PowerOnAlarmDelay0x0B);
                    if (delay?.Length != 3)
                    {
                        return;
                    }
                    // The register yields the delay text plus two indexes into the method and
                    // action button arrays.
                    txtPowerOnAlarmDelay.Text = InstructionDataArea.ReadPowerOnAlarmDelayRegister(delay, out int methodIndex, out int actionIndex);
                    // An index past the end of an array leaves that button group as it was.
                    if (methodIndex < MethodRadioButtons.Length)
                    {
                        MethodRadioButtons[methodIndex].IsChecked = true;
                    }
                    if (actionIndex < ActionRadioButtons.Length)
                    {
                        ActionRadioButtons[actionIndex].IsChecked = true;
                    }
                    // This is the last read of the chain, so the timer stops and the held
                    // instruction is cleared.
                    MyTimer.Stop(MyTimerEnum.Timer_Canshu);
                    MainWinParameter.InstructionSetNo = InstructionSetNo.UnKnow;
                    break;
                case InstructionSetNo.No13:
                    // Stopping first keeps the timer from resending No13 after a reply, whether
                    // the write succeeded or failed.
                    MyTimer.Stop(MyTimerEnum.Timer_Canshu);
                    MainWinParameter.InstructionSetNo = InstructionSetNo.UnKnow;
                    bool successful = InstructionDataArea.IsWriteSuccessful(reply);
                    ShowMessage(InstructionDataArea.WriteResultMessage(successful));
                    // The send button comes back after any reply, successful or not.
                    cmdSendBJ0.IsEnabled = true;
                    if (successful)
                    {
                        // Only a successful write updates the cached channel alarm, using the
                        // values as typed, with a null selection stored as HiAlr.
                        MainWinParameter.Channel[0].AlarmType = (AlarmType)(cboJdbj0.SelectedValue ?? AlarmType.HiAlr);
                        MainWinParameter.Channel[0].AlarmData = txtJdbj0.Text;
                        MainWinParameter.Channel[1].AlarmType = (AlarmType)(cboJdbj1.SelectedValue ?? AlarmType.HiAlr);
                        MainWinParameter.Channel[1].AlarmData = txtJdbj1.Text;
                    }
                    break;
            }
        }
        /// <summary>
        /// Holds No13 so the next timer tick builds the joined write from the current controls; the
        /// reply is handled in InstructionReplied.
        /// </summary>
        private void CmdSendBJ_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ShowMessage(GlobalResource.SettingParameters);
            // The button is disabled here until the meter answers the write.
            cmdSendBJ0.IsEnabled = false;
            MainWinParameter.InstructionSetNo = InstructionSetNo.No13;
            MyTimer.Start(MyTimerEnum.Timer_Canshu, false);

        }
        /// <summary>
        /// Marking the routed event handled stops it from bubbling to ancestor elements.
        /// </summary>
        private void CboJdbj0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Same as the handler above, for the other alarm type combo box.
        /// </summary>
        private void CboJdbj_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
        }
        public void ShowMessage(string message)
        {
            lblMessage.Text = message;
        }

        /// <summary>
        /// Only the newly typed text is checked, not the whole box: digits with at most one '.'
        /// pass, e.g. "5" or ".", while '-' and letters are blocked.
        /// </summary>
        private void TxtAlarmBacklash_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("^[.][0-9]+$|^[0-9]*[.]{0,1}[0-9]*$");
            e.Handled = !regex.IsMatch((e.Text));
        }
        /// <summary>
        /// Allowed range is -9999 to 9999. The text is reformatted with "N3" before the range
        /// check, so 12.5 becomes "12.500", while 12345 shows the error dialog and is cleared.
        /// Empty text is left alone.
        /// </summary>
        private void txtCalibrationChannel_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }

            if (double.TryParse(txt.Text, out var value))
            {
                txt.Text = value.ToString("N3");
                if (value < -9999 || value > 9999)
                {
                    new CustomDialog(GlobalResource.DataError).Show();
                    txt.Text = "";
                }
            }
            else
            {
                if (string.IsNullOrEmpty(txt.Text))
                {
                    return;
                }
                new CustomDialog(GlobalResource.DataError).Show();
                txt.Text = "";
            }

        }
        /// <summary>
        /// Allowed range is 0 to 99. A parsed value is shown with three decimals, and a value
        /// outside the range shows the error dialog and is cleared.
        /// </summary>
        private void txtAlarmDelay_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }

            if (double.TryParse(txt.Text, out var value))
            {
                txt.Text = value.ToString("N3");
                if (value < 0 || value > 99)
                {
                    new CustomDialog(GlobalResource.DataError).Show();
                    txt.Text = "";
                }
            }
            else
            {
                if (string.IsNullOrEmpty(txt.Text))
                {
                    return;
                }
                new CustomDialog(GlobalResource.DataError).Show();
                txt.Text = "";
            }

        }
        /// <summary>
        /// Allowed range is 0 to 25, the same as the backlash combo box list. A parsed value
        /// outside it shows the error dialog and is cleared.
        /// </summary>
        private void txtAlarmBack_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }

            if (double.TryParse(txt.Text, out var value))
            {
                txt.Text = value.ToString("N3");
                if (value < 0 || value > 25)
                {
                    new CustomDialog(GlobalResource.DataError).Show();
                    txt.Text = "";
                }
            }
            else
            {
                if (string.IsNullOrEmpty(txt.Text))
                {
                    return;
                }
                new CustomDialog(GlobalResource.DataError).Show();
                txt.Text = "";
            }

        }

        /// <summary>
        /// Same single-character rule as in OverrangeOutput: a digit, one decimal separator of the
        /// current culture, or a leading '-' when the box has none.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }


            string ss = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            bool canNegativeSign = false;

            if (e.Text == "-")
            {
                canNegativeSign = string.IsNullOrEmpty(txt.Text) || (txt.SelectionStart == 0 && !txt.Text.Contains("-"));
            }

            var regexStr = canNegativeSign ? "^[-0-9" + Regex.Escape(ss) + "]$" : "^[0-9" + Regex.Escape(ss) + "]$";

            if (Regex.IsMatch(e.Text, regexStr) == false)
            {
                e.Handled = true;
            }
            else
            {
                if (e.Text == ss && txt.Text.Contains(ss))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

        }

        /// <summary>
        /// NumberStyles.Any accepts more forms than the lost-focus parse, for example parentheses
        /// or a currency symbol. Pasted text of that kind is kept here but shows the error dialog
        /// and is cleared when the box loses focus.
        /// </summary>
        private void TextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                if (double.TryParse(e.DataObject.GetData(typeof(string)) as string, NumberStyles.Any, CultureInfo.CurrentCulture, out var result))
                {
                    return;
                }
                else
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

    }
}
