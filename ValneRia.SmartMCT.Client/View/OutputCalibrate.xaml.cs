/*
 * Runs output zero and full-scale calibration for two channels. A start button checks one of the
 * four radio buttons, records CurrentChannel and calls GoCalibration with that start instruction.
 * GoCalibration stores the instruction in MainWinParameter and starts the OutputSetup timer. The
 * confirm button later picks its confirm instruction from whichever radio button is checked, and
 * GetInstructionDataArea encodes the value typed for it in that channel's output-unit format.
 * Replies are shown in lblMessage, and LeaveOutputCalibrationRecover sends the recover write when
 * the view is left.
 */
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.ViewModel;
using ValneRia.SmartMCT.Client.Business;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// OutputCalibrate.xaml 的交互逻辑
    /// </summary>
    public partial class OutputCalibrate : MeterViewBase
    {
        public OutputCalibrate()
        {
            InitializeComponent();
            // The unit labels are refreshed on every Loaded event, so they follow any change to
            // the channel output units made elsewhere.
            this.Loaded += (sender, e) => ShowOutputUnits();
        }

        /// <summary>
        /// 单位标签显示各通道的输出单位
        /// </summary>
        private void ShowOutputUnits()
        {
            // The zero and full labels of a channel always show the same unit.
            lblChannel1ZeroCaliUnit.Text = lblChannel1FullCaliUnit.Text = MainWinParameter.Channel[0].OutputMeasureUnitString;
            lblChannel2ZeroCaliUnit.Text = lblChannel2FullCaliUnit.Text = MainWinParameter.Channel[1].OutputMeasureUnitString;
        }

        #region 成员变量
        public MainWindow MainWindow;
        #endregion

        #region 公共方法
        public void ShowMessage(string message)
        {
            // Every message, whether success, failure or progress, is drawn in the same fixed RGB
            // colour.
            this.lblMessage.Foreground = new SolidColorBrush(Color.FromRgb(245, 166, 35));
            this.lblMessage.Text = message;
        }
        #endregion

        #region 输出校准
        /// <summary>
        /// Set by each start-calibration click to the channel being calibrated.
        /// </summary>
        public Channel CurrentChannel { get; private set; }
        /// <summary>
        /// 离开本界面时发送一次 No50，使仪表退出输出校准；直接发送，不经定时器，
        /// 因此下一个界面残留的命令不会随之发出。
        /// </summary>
        public void LeaveOutputCalibrationRecover()
        {
            // With no open port or no MainWindow assigned, nothing is sent.
            if (!SerialPortUtility.IsOpen || MainWindow == null)
            {
                return;
            }
            MyTimer.Stop(MyTimerEnum.OutputSetup);
            // The recover data area is requested through MainWindow rather than built by this view
            // directly. It is placed into ParamReference.byteSendArr, which is then handed to
            // SerialPortUtility.SetSendBytes. The buffer must be filled before that assignment.
            DataTransferHelper.SetbyteSendArr(0, 8, MainWindow.GetInstructionDataArea(InstructionSetNo.No50_OutputCalibrationRecover));
            SerialPortUtility.SetSendBytes = ParamReference.byteSendArr;
        }

        /// <summary>
        /// 开始零点/满度校准写输出校准类型（0x14）；确认写入外部仪表读到的值（0x10，输出单位的格式）；
        /// No50 写入校准类型的恢复值。
        /// </summary>
        public override byte[] GetInstructionDataArea(InstructionSetNo instructionSetNo)
        {
            switch (instructionSetNo)
            {
                case InstructionSetNo.No18_ZeroCalibrationChannel1:
                    // The calibration-type value depends on the channel and a flag: false means
                    // zero and true means full scale.
                    return InstructionDataArea.Write(InstructionControlbytes.OutputCalibrationType0x14, InstructionDataArea.OutputCalibrationType(Channel.Channel1, false));
                case InstructionSetNo.No20_FullCalibrationChannel1:
                    return InstructionDataArea.Write(InstructionControlbytes.OutputCalibrationType0x14, InstructionDataArea.OutputCalibrationType(Channel.Channel1, true));
                case InstructionSetNo.No23_ZeroCalibrationChannel2:
                    return InstructionDataArea.Write(InstructionControlbytes.OutputCalibrationType0x14, InstructionDataArea.OutputCalibrationType(Channel.Channel2, false));
                case InstructionSetNo.No25_FullCalibrationChannel2:
                    return InstructionDataArea.Write(InstructionControlbytes.OutputCalibrationType0x14, InstructionDataArea.OutputCalibrationType(Channel.Channel2, true));
                case InstructionSetNo.No19_ZeroCalibrationChannel1Confirm:
                    // Channel index 0 serves both channel-one boxes and index 1 both channel-two
                    // boxes. The text is read when the data area is built, not when confirm is
                    // clicked.
                    return ConfirmDataArea(0, txtZeroCalibrationChannel1.Text);
                case InstructionSetNo.No21_FullCalibrationChannel1Confirm:
                    return ConfirmDataArea(0, txtFullCalibrationChannel1.Text);
                case InstructionSetNo.No24_ZeroCalibrationChannel2Confirm:
                    return ConfirmDataArea(1, txtZeroCalibrationChannel2.Text);
                case InstructionSetNo.No26_FullCalibrationChannel2Confirm:
                    return ConfirmDataArea(1, txtFullCalibrationChannel2.Text);
                case InstructionSetNo.No50_OutputCalibrationRecover:
                    return InstructionDataArea.Write(InstructionControlbytes.OutputCalibrationType0x14, InstructionDataArea.Recover);
                default:
                    return null;
            }
        }

        private static byte[] ConfirmDataArea(int channelIndex, string text)
        {
            // The output unit of the channel sets the number format used to turn the text into
            // register bytes.
            var format = MainWinParameter.Channel[channelIndex].OutputMeasureUnit.GetValueFormat();
            return InstructionDataArea.Write(InstructionControlbytes.OutputCalibrationConfirm0x10, ValueConverter.TextValueToRegister2(format, text));
        }

        public override void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
        {
            // Relies on the numeric order of InstructionSetNo. Any member whose value lies between
            // No18 and No26, plus No50, gets its write result shown.
            if (instructionSetNo >= InstructionSetNo.No18_ZeroCalibrationChannel1 && instructionSetNo <= InstructionSetNo.No26_FullCalibrationChannel2Confirm
                || instructionSetNo == InstructionSetNo.No50_OutputCalibrationRecover)
            {
                ShowMessage(InstructionDataArea.WriteResultMessage(reply));
            }
        }
        /// <summary>
        /// Shows the calibrating message before the timer starts. An exception is logged under the
        /// module name and swallowed, which leaves that message on screen.
        /// </summary>
        public void GoCalibration(InstructionSetNo instructionSetNo)
        {
            const string module = "输出校准";
            try
            {
                this.ShowMessage(GlobalResource.Calibrating);

                MainWinParameter.bWaitShuChu = false;
                MainWinParameter.InstructionSetNo = instructionSetNo;
                //启动输出校准定时器
                MyTimer.Start(MyTimerEnum.OutputSetup);

            }
            catch (Exception ex)
            {
                LogFacade.Debug(module, ex);
            }
        }

        private void BtnZeroCalibrationChannel1_Click(object sender, RoutedEventArgs e)
        {
            // The checked radio button records which confirm instruction the confirm button will
            // send later.
            this.opnSel0.IsChecked = true;
            this.CurrentChannel = Channel.Channel1;
            GoCalibration(InstructionSetNo.No18_ZeroCalibrationChannel1);
        }

        private void BtnFullCalibrationChannel1_Click(object sender, RoutedEventArgs e)
        {
            this.opnSel1.IsChecked = true;
            this.CurrentChannel = Channel.Channel1;
            GoCalibration(InstructionSetNo.No20_FullCalibrationChannel1);
        }

        private void BtnZeroCalibrationChannel2_Click(object sender, RoutedEventArgs e)
        {
            this.opnSel2.IsChecked = true;
            this.CurrentChannel = Channel.Channel2;
            GoCalibration(InstructionSetNo.No23_ZeroCalibrationChannel2);
        }

        private void BtnFullCalibrationChannel2_Click(object sender, RoutedEventArgs e)
        {
            this.opnSel3.IsChecked = true;
            this.CurrentChannel = Channel.Channel2;
            GoCalibration(InstructionSetNo.No25_FullCalibrationChannel2);
        }

        private void BtnOutputCalibrationConfirm_Click(object sender, RoutedEventArgs e)
        {
            // The first checked radio button wins. If none is checked,
            // MainWinParameter.InstructionSetNo keeps whatever it last held, and GoCalibration
            // sends that again.
            if (opnSel0.IsChecked.GetValueOrDefault())
            {
                MainWinParameter.InstructionSetNo = InstructionSetNo.No19_ZeroCalibrationChannel1Confirm;
            }
            else if (opnSel1.IsChecked.GetValueOrDefault())
            {
                MainWinParameter.InstructionSetNo = InstructionSetNo.No21_FullCalibrationChannel1Confirm;
            }
            else if (opnSel2.IsChecked.GetValueOrDefault())
            {
                MainWinParameter.InstructionSetNo = InstructionSetNo.No24_ZeroCalibrationChannel2Confirm;
            }
            else if (opnSel3.IsChecked.GetValueOrDefault())
            {
                MainWinParameter.InstructionSetNo = InstructionSetNo.No26_FullCalibrationChannel2Confirm;
            }

            GoCalibration(MainWinParameter.InstructionSetNo);
        }
        #endregion

        /// <summary>
        /// Once a password check succeeds, the result is cached in
        /// MainWinParameter.OutputIsAdvancedPermission and no dialog appears again. After a failed
        /// check, the next call shows the modal dialog again, owned by the application main window.
        /// </summary>
        public bool? PasswordValidate()
        {
            if (MainWinParameter.OutputIsAdvancedPermission)
            {
                return true;
            }

            var view = new PasswordValidationWindow();
            view.Owner = Application.Current.MainWindow;
            MainWinParameter.OutputIsAdvancedPermission = view.ShowDialog().Value;
            return MainWinParameter.OutputIsAdvancedPermission;
        }

        #region 属性变化响应
        /// <summary>
        /// Reformats a valid number with three decimals in the current culture, so 1234.5 may
        /// become "1,234.500". The default Double.TryParse styles allow thousands separators, so
        /// this text parses again. Empty text is kept, and anything else shows an error and clears
        /// the box.
        /// </summary>
        private void txtCalibrationChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null) return;
            if (Double.TryParse(tb.Text, out double data))
            {
                tb.Text = data.ToString("N3");
                return;
            }
            if (string.IsNullOrEmpty(tb.Text))
            {
                return;
            }
            new CustomDialog(GlobalResource.DataError).Show();
            tb.Text = "";
        }

        private void TextBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            if (!(sender is TextBox textBox))
                return;
            // The decimal separator comes from the current culture, so "." or "," is accepted
            // depending on the system settings.
            var decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool containsNegativeChar = false;
            if (e.Text == "-")
            {
                // A minus sign is accepted only in an empty box, or with the caret at position 0
                // when the text has no minus yet.
                containsNegativeChar = string.IsNullOrEmpty(textBox.Text) || (textBox.SelectionStart == 0 && !textBox.Text.Contains("-"));
            }
            // Each piece of typed text must be exactly one character: a digit, the separator or an
            // allowed minus.
            string regex = !containsNegativeChar ? $@"^[0-9{Regex.Escape(decimalSeparator)}]$" : $@"^[-0-9{Regex.Escape(decimalSeparator)}]$";

            if (!Regex.IsMatch(e.Text, regex))
            {
                e.Handled = true;
                return;
            }

            // 现已经有小数点了，不再输入小数点
            if (e.Text == decimalSeparator && textBox.Text.Contains(decimalSeparator))
            {
                e.Handled = true;
                return;
            }

            e.Handled = false;
        }

        private void TextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = e.DataObject.GetData(typeof(String)) as String;
                // Pasted text is checked as a whole, not character by character, with the same
                // number styles as the LostFocus parse, which reformats whatever gets through.
                if (!Double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double output))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                // Anything pasted that is not text is refused.
                e.CancelCommand();
            }
        }
        #endregion
    }
}
