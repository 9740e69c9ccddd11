/*
 * Code-behind for the cold-end temperature calibration view, which has an internal page and an
 * external page (chosen by a tab) that share one device instruction flow. The button and selection
 * handlers shown do not talk to the device. They record requests in the shared MainWinParameter
 * state by clearing bWaitShuChu, changing CmdShuChuIndex and, for channel and migration writes,
 * setting InstructionSetNo. GetInstructionDataArea then builds the data area for a given
 * instruction number, and InstructionReplied shows the read temperature or the write outcome on
 * both pages. The remaining handlers filter and format numeric input, and PasswordValidate gates
 * advanced access behind a cached password check.
 */
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// ColdCalibrate.xaml 的交互逻辑
    /// </summary>
    public partial class ColdCalibrate : MeterViewBase
    {
        public MainWindow MainWindow;
        public ColdCalibrate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Starts an environment-temperature write: both message boxes show the writing notice and
        /// CmdShuChuIndex is set to 2, which the write reply in InstructionReplied returns to 1.
        /// Unlike the migrate and channel handlers, it leaves InstructionSetNo unchanged.
        /// </summary>
        private void CmdSendWD_Click(object sender, RoutedEventArgs e)
        {
            this.InternalShowMessage(GlobalResource.CalibrateWriting);
            this.ExternalShowMessage(GlobalResource.CalibrateWriting);
            MainWinParameter.bWaitShuChu = false;
            MainWinParameter.CmdShuChuIndex = 2;
        }

        /// <summary>
        /// No30 读环境温度（0x0B）；No31 以本界面格式写入内置页的 txtWD1 或外置页的 tbCalibrationResult；
        /// No401 写外置通道（0x0E）；No404 写迁移结果（0x22）。
        /// </summary>
        public override byte[] GetInstructionDataArea(InstructionSetNo instructionSetNo)
        {
            // The value format comes from the first channel's input type and is used for every
            // text-to-register conversion below, whichever channel is selected.
            var format = MainWinParameter.Channel[0].InputTypebyte.GetValueFormat();
            switch (instructionSetNo)
            {
                case InstructionSetNo.No30_ColdCalibrationExternalReadTemperature:
                    return InstructionDataArea.Read(InstructionControlbytes.EnvironmentTemp0x0B);
                case InstructionSetNo.No31_ColdCalibrateEnvironmentTemperature:
                    // The value written comes from the external page's result box when its tab is
                    // selected, otherwise from the internal page's txtWD1.
                    var text = TabTemperatureExternal.IsSelected ? tbCalibrationResult.Text : txtWD1.Text;
                    return InstructionDataArea.Write(InstructionControlbytes.EnvironmentTemp0x0B, ValueConverter.TextValueToRegister2(format, text));
                case InstructionSetNo.No401_ColdCalibrationExternalWriteChannel:
                    // SelectedIndex 1 maps to Channel2; any other index, including -1 when nothing
                    // is selected, maps to Channel1.
                    var channel = cmbSelectChannel.SelectedIndex == 1 ? Channel.Channel2 : Channel.Channel1;
                    return InstructionDataArea.Write(InstructionControlbytes.EnvironmentTempSetChannel0x0E, (byte)channel);
                case InstructionSetNo.No404_ColdCalibrationExternalWriteMigrateConfirm:
                    return InstructionDataArea.Write(InstructionControlbytes.MigrateConfirm0x22, ValueConverter.TextValueToRegister2(format, tbMigrateResult.Text));
                // Instructions this view does not handle yield null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// 读应答显示温度；写应答在两页显示结果并结束该次写入，回到读温度。
        /// </summary>
        public override void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
        {
            switch (instructionSetNo)
            {
                case InstructionSetNo.No30_ColdCalibrationExternalReadTemperature:
                    var value = InstructionDataArea.Value(reply, InstructionControlbytes.EnvironmentTemp0x0B);
                    // A reply whose value is missing or not exactly three bytes is ignored,
                    // leaving the previous temperature on screen.
                    if (value?.Length != 3)
                    {
                        return;
                    }
                    string unit = "";
                    // Formatted as degrees Celsius with the decimal choice from cmbDecimalSelect;
                    // the same string fills both pages and is stored as ColdEndTemperature, while
                    // the unit output is not used.
                    var temperature = DataTransferHelper.OneDecePointCeL(MeasureUnit.DegreesCelsius, value, cmbDecimalSelect.SelectedIndex, ref unit);
                    txtWD0.Text = temperature;
                    tbEnvTemp.Text = temperature;
                    MainWinParameter.ColdEndTemperature = temperature;
                    break;
                case InstructionSetNo.No31_ColdCalibrateEnvironmentTemperature:
                case InstructionSetNo.No401_ColdCalibrationExternalWriteChannel:
                case InstructionSetNo.No404_ColdCalibrationExternalWriteMigrateConfirm:
                    var message = InstructionDataArea.WriteResultMessage(reply);
                    this.InternalShowMessage(message);
                    this.ExternalShowMessage(message);
                    MainWinParameter.CmdShuChuIndex = 1;
                    // Clears the pending instruction only when it is still the one just answered,
                    // so a request set by another handler while this write was in flight is not
                    // lost.
                    if (MainWinParameter.InstructionSetNo == instructionSetNo)
                    {
                        MainWinParameter.InstructionSetNo = InstructionSetNo.UnKnow;
                    }
                    break;
            }
        }

        public void InternalShowMessage(string message)
        {
            txtMsg.Text = message;
        }


        public void ExternalShowMessage(string message)
        {
            txtMsgExternal.Text = message;
        }

        /// <summary>
        /// 冷量计温度内部/外部冷量选择切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColdEndCalibration_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MainWinParameter.bWaitShuChu = false;
        }

        /// <summary>
        /// 标定值写入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCalibrationConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.CmdSendWD_Click(null, null);//标定写入
        }
        /// <summary>
        /// 迁移值写入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMigrateConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Queues the migration write: GetInstructionDataArea turns tbMigrateResult into the
            // No404 data area, and its reply clears InstructionSetNo again if nothing newer
            // replaced it.
            MainWinParameter.CmdShuChuIndex = -1;
            this.ExternalShowMessage(GlobalResource.MigrateWriting);
            MainWinParameter.bWaitShuChu = false;
            MainWinParameter.InstructionSetNo = InstructionSetNo.No404_ColdCalibrationExternalWriteMigrateConfirm;
        }
        /// <summary>
        /// 通道号切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmbSelectChannel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Every selection change queues a No401 write of the channel chosen by
            // cmbSelectChannel.SelectedIndex.
            MainWinParameter.CmdShuChuIndex = -1;
            this.ExternalShowMessage(GlobalResource.SettingParameters);
            MainWinParameter.bWaitShuChu = false;
            MainWinParameter.InstructionSetNo = InstructionSetNo.No401_ColdCalibrationExternalWriteChannel;
        }


        /// <summary>
        ///  密码验证
        /// </summary>
        public bool? PasswordValidate()
        {
            // Once a password check has succeeded the flag stays true, so later calls return true
            // without showing the dialog.
            if (MainWinParameter.ColdIsAdvancedPermission)
            {
                return true;
            }
            else
            {
                PasswordValidationWindow passwordValidationWindow = new PasswordValidationWindow { Owner = Application.Current.MainWindow };
                // The dialog result is stored in the shared flag, so a failed check leaves it
                // false and the next call asks again.
                MainWinParameter.ColdIsAdvancedPermission = passwordValidationWindow.ShowDialog().Value;
                return MainWinParameter.ColdIsAdvancedPermission;
            }
        }

        /// <summary>
        /// 输入标定结果框的失去焦点事件 数值格式化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCalibrationChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(sender is TextBox))
            {
                return;
            }
            // Parsed with the current culture and rewritten with three decimals and group
            // separators; under en-US, for example, "1234.5" becomes "1,234.500".
            if (double.TryParse(((TextBox)sender).Text, out double value))
            {
                ((TextBox)sender).Text = value.ToString("N3");
            }
            else
            {
                // An empty box is left empty; any other unparsable text shows a modal error dialog
                // and is then cleared.
                if (string.IsNullOrEmpty(((TextBox)sender).Text))
                {
                    return;
                }
                new CustomDialog(GlobalResource.DataError).Show();
                ((TextBox)sender).Text = "";
            }
        }

        /// <summary>
        /// TextBox输入校验 防止注入non-digit强转exception
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
            {
                return;
            }
            //判断输入小数点(选择小数点分隔符)  .  
            var pointChar = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // A minus sign is accepted only as the first character: when the box is empty, or the
            // caret is at position 0 and no '-' is present yet. With "12" and the caret at 0,
            // typing "-" gives "-12".
            bool isNegativeInput = false;
            if (e.Text == "-")
            {
                isNegativeInput = ((string.IsNullOrEmpty(((TextBox)sender).Text) ||
               (((TextBox)sender).SelectionStart == 0 && !((TextBox)sender).Text.Contains("-"))));
            }

            // The pattern matches exactly one digit, decimal separator or (when allowed) minus
            // sign, so any longer composition text is rejected as a whole.
            string pattern = !isNegativeInput ? "^[0-9" + System.Text.RegularExpressions.Regex.Escape(pointChar) + "]$" : "^[-0-9" + System.Text.RegularExpressions.Regex.Escape(pointChar) + "]$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(e.Text, pattern))
            {
                e.Handled = true;
                return;
            }
            else
            {
                // Rejects a second decimal separator anywhere in the box, even if the first one is
                // selected for replacement.
                if (e.Text == pointChar && ((TextBox)sender).Text.Contains(pointChar))
                {
                    //不能连续输入两个小数点...123.45.8不成立
                    e.Handled = true;
                    return;
                }
                e.Handled = false;
            }
        }

        /// <summary>
        /// 输入框的粘贴事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {

            // Pasted text must parse as a whole number with the same number styles as the
            // LostFocus handler; non-text data is always refused.
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                // Pasting bypasses the per-character checks above, so anything double.TryParse
                // accepts with these styles gets in. For example, "1e3" is accepted, and LostFocus
                // then turns it into "1,000.000" under en-US.
                if (!double.TryParse(e.DataObject.GetData(typeof(string)) as string,
                    System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
                    System.Globalization.CultureInfo.CurrentCulture, out var _))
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
