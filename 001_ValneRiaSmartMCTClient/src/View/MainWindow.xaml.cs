using System;
using System.Linq;
using System.Windows;
using ValneRia.SmartMCT.Client.Constants;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 仪表类型或单双通道变化时触发（参数设置界面监听）
        /// </summary>
        public event Action<MeterType, SingleOrDualChannel> CurrentMeterTypeChanged;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 控件名末尾的数字，如 cmdShuRuXZ3 为 3。
        /// </summary>
        public static int GetIndexFromControlName(string controlName)
        {
            return int.Parse(new string(controlName.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray()));
        }
    }
}
