/*
 * Debug window whose constructor swallows any exception from InitializeComponent, so a failed XAML
 * load yields a window with incomplete content rather than an error.
 */
using ValneRia.SmartMCT.Client.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// DebugWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DebugWindow : Window
    {
        public DebugWindow()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception)
            {
            }

        }

    }
}
