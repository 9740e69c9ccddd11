using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// PasswordValidationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PasswordValidationWindow : PopupWindowBase
    {
        public Action ConfirmedAction;
        public PasswordValidationWindow()
        {
            InitializeComponent();
        }
        private void BtnPasswordValidate_Click(object sender, RoutedEventArgs e)
        {
            // The stored setting is the password encrypted as ChangePasswordWindow stores it, so the
            // typed text is encrypted with the same key before the comparison.
            string passwordStr = Properties.Settings.Default.Password;
            string input = password.Password.ToString();

            // A match is accepted. When no password is stored, the advanced-permission
            // password is accepted instead. Otherwise the window stays open and shows a message.
            if (passwordStr == AESParser.Encrypt(input, ChangePasswordWindow.AesKey))
            {
                // Setting DialogResult closes the window. This works only when the window was
                // opened with ShowDialog.
                DialogResult = true;
            }else if (passwordStr == "" && input == ClientSettings.AdvancedPermissionPassword)
            {
                DialogResult = true;
            }
            else
            {
                tbMsg.Text = GlobalResource.WrongPassword;
            }
        }
        private void DockPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left button is down, so it is guarded here.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
