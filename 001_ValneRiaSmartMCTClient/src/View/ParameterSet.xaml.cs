using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using ValneRia.SmartMCT.Client.Common;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// ParameterSet.xaml 的交互逻辑
    /// </summary>
    public partial class ParameterSet : MeterViewBase
    {
        #region 自定义数据结构
        /// <summary>
        /// This list is static but rebuilt by every constructor, so it always holds the controls of
        /// the most recently created instance.
        /// </summary>
        static List<ParameterSettingInfo> MeterParamSettingInfos;
        #endregion

        public ParameterSet()
        {
            InitializeComponent();
            // The order here differs from the tab order in the XAML. Lookups go by MeterType and
            // use First, so each meter type must appear only once.
            MeterParamSettingInfos = new List<ParameterSettingInfo>()
            {
                new ParameterSettingInfo(MeterType.MczFrequency, ParameterSetEnum.MCZFrequency, TabMczFrequency, MczFrequencyUC),
                new ParameterSettingInfo(MeterType.MillivoltResistanceTransmitter, ParameterSetEnum.MillivoltResistanceTransmitter, TabMillivoltResistanceTransmitter, MillivoltResistanceTransmitterUC),
                new ParameterSettingInfo(MeterType.SignalIsolator, ParameterSetEnum.SignalIsolators, TabSignalIsolator, SignalIsolatorUC),
                new ParameterSettingInfo(MeterType.TempTransmitter, ParameterSetEnum.TemperatureTransmitter, TabTemperatureTransmitter, TemperatureTransmitterUC),
            };

            try
            {
                // MainWindow is a public field that the constructor does not set. The subscription
                // therefore waits for Loaded, where MainWindow is dereferenced.
                this.Loaded += ParameterSet_Loaded;
            }
            catch
            {
            }
        }

        #region 成员变量
        public MainWindow MainWindow;
        #endregion

        #region 成员属性
        public MeterParameterSettingUC CurrentMeterUC;

        public MeterParameterSettingModel CurrentSettingModel { get; private set; }
        #endregion

        private void ParameterSet_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once. Removing the handler before adding it keeps a single
            // subscription.
            this.MainWindow.CurrentMeterTypeChanged -= this.MainWindow_CurrentMeterTypeChanged;
            this.MainWindow.CurrentMeterTypeChanged += this.MainWindow_CurrentMeterTypeChanged;
        }

        private void MainWindow_CurrentMeterTypeChanged(MeterType meterType, SingleOrDualChannel singleOrDual)
        {

            // Invoke runs the body on the UI thread and waits for it to finish. The event's
            // arguments are ignored, and only CurrentMeter's type decides which control is
            // reinitialised.
            this.Dispatcher.Invoke(() =>
            {
                foreach (ParameterSettingInfo info in MeterParamSettingInfos)
                {
                    if (info.MeterType == CurrentMeter.MeterType)
                    {
                        info.MeterUC.InitUI();
                    }
                }
            });
        }

        private void Tc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors inside the tabs, such as combo boxes.
            // Only changes whose source is a TabControl are handled here.
            if (!(e.Source is TabControl))
            {
                // 不是tabControl的切换
                return;
            }
            this.Dispatcher.Invoke(() =>
            {
                if (this.MainWindow == null)
                {
                    // 控件尚未初始化完毕
                    return;
                }
                foreach (var info in MeterParamSettingInfos)
                {
                    TabItem tabItem = info.MeterTabItem;
                    MeterParameterSettingUC uc = info.MeterUC;
                    if (tabItem.IsSelected)
                    {
                        this.CurrentMeterUC = uc;
                        this.CurrentSettingModel = ((MeterParameterViewModel)CurrentMeterUC.DataContext).Model;
                        LogFacade.Debug($"切换仪表：{CurrentSettingModel.InputTypeC1.Description()}", true);
                    }

                    // Every control's restricted-text visibility is reset on each tab switch. Only
                    // the millivolt/resistance control ever shows it.
                    if (info.MeterType == MeterType.MillivoltResistanceTransmitter)
                    {
                        uc.RestrictedTxt1.Visibility = Visibility.Visible;
                        uc.RestrictedTxt2.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        uc.RestrictedTxt1.Visibility = Visibility.Collapsed;
                        uc.RestrictedTxt2.Visibility = Visibility.Collapsed;
                    }
                }
            });
        }


        public void LocateToCurrentMeterUI()
        {
            if (CurrentMeter.MeterType == MeterType.UnKnown)
            {
                return;
            }

            // First throws if the meter type has no entry, which is why UnKnown returns early
            // above. If the tab was not already selected, selecting it raises Tc_SelectionChanged,
            // which updates CurrentMeterUC.
            MeterParamSettingInfos.Where(a => a.MeterType == CurrentMeter.MeterType).First()
                .MeterTabItem.IsSelected = true;

            // Every meter control is refreshed against its own model, not only the selected one.
            foreach (ParameterSettingInfo info in MeterParamSettingInfos)
            {
                info.MeterUC.EnDisableUICtrl((info.MeterUC.DataContext as MeterParameterViewModel).Model);
            }
        }
    }
    /// <summary>
    /// Links a meter type to its parameter enum, tab and settings control. All four are set once in
    /// the constructor.
    /// </summary>
    public class ParameterSettingInfo
    {
        #region 成员属性
        public MeterType MeterType { get; private set; }
        public ParameterSetEnum MeterParameterSetEnum { get; private set; }

        public TabItem MeterTabItem { get; private set; }

        public MeterParameterSettingUC MeterUC { get; private set; }
        #endregion

        #region 构造函数
        public ParameterSettingInfo(MeterType meterType, ParameterSetEnum meterParameterSetEnum, TabItem meterTabItem, MeterParameterSettingUC meterUC)
        {
            this.MeterType = meterType;
            this.MeterParameterSetEnum = meterParameterSetEnum;
            this.MeterTabItem = meterTabItem;
            this.MeterUC = meterUC;
        }
        #endregion
    }
}
