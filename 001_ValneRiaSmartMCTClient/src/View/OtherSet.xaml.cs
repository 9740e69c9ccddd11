using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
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
        private void CmdSendHF_Click(object sender, RoutedEventArgs e)
        {
            // The TabIndex set in the XAML tells the two password buttons apart: cmdSendHF0 has 0
            // and cmdSendHF1 has 1. Changing the tab order changes which password is checked and
            // which command is sent.
            int iTag = (sender as Control).TabIndex;
            if (iTag == 0 && txtHF0.Text.Trim() != "000000")
            {
                new CustomDialog(GlobalResource.PasswordErrorMessage).Show();

                return;
            }
            if (iTag == 1 && txtHF1.Text.Trim() != "666666")
            {
                new CustomDialog(GlobalResource.PasswordErrorMessage).Show();
                return;
            }

            // This gives command index 5 for the first button and 6 for the second. The address
            // send uses 7 and pairing uses 30.
            MainWinParameter.CmdShuChuIndex = 5 + iTag;
            MainWinParameter.bWaitShuChu = false;
            //启动定时器
            MyTimer.Start(MyTimerEnum.OutputSetup);

        }

        private void CmdYiPei_Click(object sender, RoutedEventArgs e)
        {
            MainWinParameter.CmdShuChuIndex = 30;
            MainWinParameter.OtherSettingSelectedChannel = (SingleOrDualChannel)(cboTongdao.SelectedIndex == 0 ? (byte)SingleOrDualChannel.First : (byte)SingleOrDualChannel.Second);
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
            MainWinParameter.bWaitShuChu = false;
            MainWinParameter.CmdShuChuIndex = 7;
            MyTimer.Start(MyTimerEnum.OutputSetup);
        }
        #endregion

        #region 属性变化响应
        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null) return;
            // Only whole numbers from 0 to 65535 are kept. Any other non-empty text shows an error
            // and resets the box to "01".
            if (int.TryParse(tb.Text, out int data))
            {
                // Reformatting drops leading zeros, so "007" becomes "7".
                tb.Text = data.ToString();
                if (data >= 0 && data <= 0xFFFF) return;
                new CustomDialog(GlobalResource.DataError).Show();
                tb.Text = "01";
                return;
            }
            // An empty box is left empty and no error dialog is shown.
            if (string.IsNullOrEmpty(tb.Text))
            {
                return;
            }
            new CustomDialog(GlobalResource.DataError).Show();
            tb.Text = "01";
        }

        private void TextBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            if (!(sender is TextBox))
                return;

            string regex;

            regex = @"^[0-9]$";
            // Each typed chunk must be one digit, so a minus sign or a separator can never be
            // typed here.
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
