/*
 * Changes the application password, which is kept in user settings as text encrypted with
 * AESParser and ClientSettings.AesKey. The entered old password is encrypted with that key and
 * compared with the stored value. When the stored value is empty, the advanced permission password
 * is accepted as the old password instead. The new password must match its confirmation before it
 * is encrypted, saved and the window closed. Each outcome is reported in a CustomDialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ValneRia.SmartMCT.Client.Common;
namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// ChangePasswordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChangePasswordWindow : PopupWindowBase
    {
        internal static string AesKey => ClientSettings.AesKey;

        public ChangePasswordWindow()
        {
            InitializeComponent();
        }
        private void BtnChange_Click(object sender, RoutedEventArgs e)
        {
            var advancedPsd = ClientSettings.AdvancedPermissionPassword;
            var psdCurrent = ValneRia.SmartMCT.Client.Properties.Settings.Default.Password;

            var psdOld = this.oldPassword.Password.ToString();
            var psdNew = this.NewPassword.Password.ToString();
            var psdReNew = this.ReNewPassword.Password.ToString();
            // Passwords are never decrypted: the typed text is encrypted and compared with the
            // stored value. Because && binds tighter than ||, the second branch applies only when
            // no password is stored.
            if ((psdCurrent == AESParser.Encrypt(psdOld, AesKey)) ||
                psdCurrent == "" && psdOld == advancedPsd)
            {
                // On a mismatch the stored password stays unchanged and the window stays open for
                // another try.
                if (psdNew == psdReNew)
                {
                    Client.Properties.Settings.Default.Password = AESParser.Encrypt(psdNew, AesKey);
                    // Save persists the new value; without it the change would last only for the
                    // current session.
                    Client.Properties.Settings.Default.Save();

                    new CustomDialog(GlobalResource.PasswordChangeSuccessful).Show();
                    this.Close();
                }
                else
                {
                    new CustomDialog(GlobalResource.NewPasswordMismatch).Show();
                }
            }
            else
            {
                new CustomDialog(GlobalResource.OldPasswordValidationError).Show();
            }
        }
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void DockPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove may only be called while the left button is down, so other mouse moves are
            // ignored.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            DragMove();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
