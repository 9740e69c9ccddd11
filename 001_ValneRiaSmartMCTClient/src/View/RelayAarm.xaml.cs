using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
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
    /// RelayAarm.xaml 的交互逻辑
    /// </summary>
    public partial class RelayAarm : MeterViewBase
    {

        public MainWindow MainWindow;

        public RelayAarm()
        {
            InitializeComponent();
        }
        private void CmdSendBJ_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ShowMessage(GlobalResource.SettingParameters);
            // The button is disabled here, and nothing in this class enables it again.
            cmdSendBJ0.IsEnabled = false;
            MainWinParameter.InstructionSetNo = InstructionSetNo.No13;
            MyTimer.Start(MyTimerEnum.Timer_Canshu, false);

        }
        private void CboJdbj0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marking the event handled stops SelectionChanged from bubbling on to the handlers of
            // parent elements.
            e.Handled = true;
        }

        private void CboJdbj_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marking the event handled stops SelectionChanged from bubbling on to the handlers of
            // parent elements.
            e.Handled = true;
        }
        public void ShowMessage(string message)
        {
            lblMessage.Text = message;
        }

        private void TxtAlarmBacklash_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each typed chunk is tested on its own, so a lone '.' passes even when the box
            // already holds one. Only '.' is accepted, not the culture's separator.
            // txtAlarmBack_LostFocus catches text that then fails to parse.
            Regex regex = new Regex("^[.][0-9]+$|^[0-9]*[.]{0,1}[0-9]*$");
            e.Handled = !regex.IsMatch((e.Text));
        }
        private void txtCalibrationChannel_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }

            if (double.TryParse(txt.Text, out var value))
            {
                // The value is reformatted before the range check. Out-of-range input shows the
                // error and ends up empty.
                txt.Text = value.ToString("N3");
                // The accepted range is -9999 to 9999, inclusive.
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
                // The power-on delay must be 0 to 99 seconds, inclusive.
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
                // The hysteresis must be 0 to 25, inclusive.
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
                // A minus is allowed only in an empty box, or at the start when the text has none
                // yet.
                canNegativeSign = string.IsNullOrEmpty(txt.Text) || (txt.SelectionStart == 0 && !txt.Text.Contains("-"));
            }

            // A single character is matched, with the culture's decimal separator escaped for the
            // regex.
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

        private void TextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                // Pasted text must parse as a whole number string under NumberStyles.Any. Anything
                // else, including non-text data, cancels the paste.
                if (double.TryParse((string)(e.DataObject.GetData(typeof(String)) as String), NumberStyles.Any, CultureInfo.CurrentCulture, out var result))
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
