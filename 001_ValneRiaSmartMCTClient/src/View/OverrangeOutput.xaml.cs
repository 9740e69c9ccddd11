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
    /// OverrangeOutput.xaml 的交互逻辑
    /// </summary>
    public partial class OverrangeOutput : MeterViewBase
    {

        public MainWindow MainWindow;

        public OverrangeOutput()
        {
            InitializeComponent();
        }
        private void CmdClcsc_Click(object sender, RoutedEventArgs e)
        {
            // The instruction number is set before the timer starts, so it is already in place
            // when the timer is started.
            MainWinParameter.InstructionSetNo = InstructionSetNo.No11_OverrangeWrite0x15;
            ShowMessage(GlobalResource.SettingParameters);
            MyTimer.Start(MyTimerEnum.Timer_Canshu, false);
        }

        public void ShowMessage(string message)
        {
            lblWaiting.Text = message;
        }

        private void txtCalibrationChannel_LostFocus(object sender, RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null)
            {
                return;
            }

            // Parsing uses the current culture. An empty box is left empty with no error. Other
            // text that fails to parse shows an error and is cleared.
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

            // "N3" gives three decimals with group separators, e.g. 1234.5 becomes "1,234.500"
            // under a culture using ',' and '.'. double.TryParse still accepts that text on the
            // next focus loss.
            txt.Text = value.ToString("N3");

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

            // The pattern matches one character. The culture's separator is escaped because '.' is
            // a regex metacharacter.
            var regexStr = canNegativeSign ? "^[-0-9" + Regex.Escape(ss) + "]$" : "^[0-9" + Regex.Escape(ss) + "]$";

            if (Regex.IsMatch(e.Text, regexStr) == false)
            {
                e.Handled = true;
            }
            else
            {
                // A second decimal separator is rejected.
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
                // The whole pasted text must parse with NumberStyles.Any, so group separators,
                // currency symbols or exponents still get through. The LostFocus handler then
                // reformats or rejects them.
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
