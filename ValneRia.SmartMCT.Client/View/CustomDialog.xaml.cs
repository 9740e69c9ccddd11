/*
 * Modal message window with a single text line: the constructor sets the text, either button
 * closes it, and dragging with the left button held moves it. Show hides Window.Show rather than
 * overriding it, so it applies only when called through a CustomDialog reference.
 */
using System.Windows;
using System.Windows.Input;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// CustomDialog.xaml 的交互逻辑
    /// </summary>
    public partial class CustomDialog : Window
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="str">警告/弹出内容</param>
        public CustomDialog(string str)
        {
            this.InitializeComponent();
            this.tb_content.Text = str;
        }

        /// <summary>
        /// 警告确认按钮Click响应事件
        /// </summary>
        /// <param name="sender">CloseBtn</param>
        /// <param name="e"></param>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 拖拽视窗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DockPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            this.DragMove();
        }

        /// <summary>
        /// 提示窗显示方式 Modal
        /// </summary>
        public new void Show()
        {
            // Runs on the UI dispatcher so it can be called from any thread; Invoke blocks the
            // caller until the dialog, owned by the main window, is closed.
            Application.Current.Dispatcher.Invoke(new System.Action(() =>
            {
                this.Owner = Application.Current.MainWindow;
                this.ShowDialog();
            }));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
