/*
 * Reads and writes the meter's output behaviour for a broken input: the output mode in register
 * 0x15 and the alarm output value in register 0x16. The shared MainWinParameter.InstructionSetNo
 * holds the instruction that Timer_Canshu keeps resending. GetInstructionDataArea builds the bytes
 * for that held instruction. InstructionReplied then moves the held instruction to the next step,
 * or stops the timer, so a read or write runs as a chain: No42 then No43, or No11 then optionally
 * No12. The text-box handlers restrict typed and pasted input to numbers and reformat the value on
 * leaving the box.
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
    /// OverrangeOutput.xaml 的交互逻辑
    /// </summary>
    public partial class OverrangeOutput : MeterViewBase
    {

        public MainWindow MainWindow;

        public OverrangeOutput()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Starts the write chain by holding No11 and starting the timer. The follow-on write of
        /// the value, and the final message, happen in InstructionReplied.
        /// </summary>
        private void CmdClcsc_Click(object sender, RoutedEventArgs e)
        {
            MainWinParameter.InstructionSetNo = InstructionSetNo.No11_OverrangeWrite0x15;
            ShowMessage(GlobalResource.SettingParameters);
            MyTimer.Start(MyTimerEnum.Timer_Canshu, false);
        }

        /// <summary>
        /// 断线输出方式（0x15）：跟随 0、保持 1、报警值 2，与单选按钮的顺序相同。
        /// </summary>
        private RadioButton[] ModeRadioButtons => new[] { rdoFollowMode, rdoHoldMode, rdoAlarmValueOutputMode };

        /// <summary>
        /// No42/No43 读断线输出方式和报警输出值；No11 写方式，No12 以通道一输出单位的格式写报警输出值。
        /// </summary>
        public override byte[] GetInstructionDataArea(InstructionSetNo instructionSetNo)
        {
            switch (instructionSetNo)
            {
                case InstructionSetNo.No42_OverrangeRead0x15:
                    return InstructionDataArea.Read(InstructionControlbytes.InputInterruptedOutputType0x15);
                case InstructionSetNo.No43_OverrangeRead0x16:
                    return InstructionDataArea.Read(InstructionControlbytes.InputInterruptedOutputValue0x16);
                case InstructionSetNo.No11_OverrangeWrite0x15:
                    // FindIndex gives -1 when no button is checked, and Math.Max turns that into
                    // 0, the follow mode. For example, with hold checked the index is 1 and byte 1
                    // is written.
                    var mode = (byte)Math.Max(0, Array.FindIndex(ModeRadioButtons, radioButton => radioButton.IsChecked == true));
                    return InstructionDataArea.Write(InstructionControlbytes.InputInterruptedOutputType0x15, mode);
                case InstructionSetNo.No12_OverrangeWrite0x16:
                    // Only sent after No11 succeeded with the alarm-value mode checked; the value
                    // text is converted by OverrangeValueRegister.
                    return InstructionDataArea.Write(InstructionControlbytes.InputInterruptedOutputValue0x16, InstructionDataArea.OverrangeValueRegister(txtOverrangeOutputValue.Text));
                default:
                    return null;
            }
        }

        /// <summary>
        /// 读方式后读报警输出值，读完停止；写方式为报警值时接着写报警输出值，最后一条显示结果并停止。
        /// </summary>
        public override void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
        {
            switch (instructionSetNo)
            {
                case InstructionSetNo.No42_OverrangeRead0x15:
                    var mode = InstructionDataArea.Value(reply, InstructionControlbytes.InputInterruptedOutputType0x15);
                    // A null or wrong-length reply is ignored without changing the held
                    // instruction, so the next timer tick sends No42 again.
                    if (mode?.Length != 1)
                    {
                        return;
                    }
                    // A mode byte of 3 or more checks no button, but the chain still moves on to
                    // read the value.
                    if (mode[0] < ModeRadioButtons.Length)
                    {
                        ModeRadioButtons[mode[0]].IsChecked = true;
                    }
                    // The next timer tick sends No43 instead of repeating No42.
                    MainWinParameter.InstructionSetNo = InstructionSetNo.No43_OverrangeRead0x16;
                    break;
                case InstructionSetNo.No43_OverrangeRead0x16:
                    var value = InstructionDataArea.Value(reply, InstructionControlbytes.InputInterruptedOutputValue0x16);
                    // The alarm value register must come back as exactly 3 bytes; otherwise No43
                    // stays held and is resent.
                    if (value?.Length != 3)
                    {
                        return;
                    }
                    txtOverrangeOutputValue.Text = InstructionDataArea.ReadOverrangeValue(value);
                    // The value is the last read in the chain, so sending ends here.
                    StopSending();
                    break;
                case InstructionSetNo.No11_OverrangeWrite0x15:
                    bool successful = InstructionDataArea.IsWriteSuccessful(reply);
                    // Only a successful write with the alarm-value mode continues to No12. A
                    // failed write, or follow or hold mode, ends the chain here with the result
                    // message. For example, hold mode plus success shows the success text without
                    // writing 0x16.
                    if (successful && rdoAlarmValueOutputMode.IsChecked == true)
                    {
                        MainWinParameter.InstructionSetNo = InstructionSetNo.No12_OverrangeWrite0x16;
                        break;
                    }
                    StopSending();
                    ShowMessage(InstructionDataArea.WriteResultMessage(successful));
                    break;
                case InstructionSetNo.No12_OverrangeWrite0x16:
                    StopSending();
                    // This overload takes the reply itself rather than a precomputed success flag.
                    ShowMessage(InstructionDataArea.WriteResultMessage(reply));
                    break;
            }
        }

        /// <summary>
        /// Timer_Canshu 每次都重发保持的指令，所以结束时停止它并清掉该指令。
        /// </summary>
        private static void StopSending()
        {
            MyTimer.Stop(MyTimerEnum.Timer_Canshu);
            MainWinParameter.InstructionSetNo = InstructionSetNo.UnKnow;
        }

        public void ShowMessage(string message)
        {
            // Also used by the click handler to show the in-progress text until a reply replaces
            // it.
            lblWaiting.Text = message;
        }

        /// <summary>
        /// Empty text is left as it is. Unparsable text shows the error dialog and is cleared.
        /// Parsed text is rewritten with three decimals and group separators of the current
        /// culture, e.g. 1234.5 becomes "1,234.500" in a culture using comma grouping. No range is
        /// checked here.
        /// </summary>
        private void txtCalibrationChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }

            if (double.TryParse(txt.Text, out var value) == false)
            {
                if (string.IsNullOrEmpty(txt.Text))
                {
                    return;
                }
                new CustomDialog(GlobalResource.DataError).Show();
                txt.Text = "";
                return;
            }

            txt.Text = value.ToString("N3");

        }

        /// <summary>
        /// Each typed chunk must be one character: a digit, the current culture's decimal
        /// separator, or '-' when the box is empty or the caret is at position 0 and the box has no
        /// '-' yet. For example, '-' typed at the start of "12" passes, but at the end it is
        /// blocked. Setting Handled to true drops the input.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }


            // The separator is escaped before it goes into the character class, so a culture's '.'
            // or ',' is matched literally.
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
                // A second decimal separator is dropped when the text already holds one.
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
        /// Non-text clipboard data is always refused. Text must parse as a whole number, but the
        /// single-character typing rules are not applied to it.
        /// </summary>
        private void TextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                // The whole pasted text must parse with the same number styles as the LostFocus
                // handler, which then reformats it.
                if (double.TryParse(e.DataObject.GetData(typeof(string)) as string, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out var result))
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
