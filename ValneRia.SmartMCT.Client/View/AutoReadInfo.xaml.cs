/*
 * Shows a meter's basic settings and live measurements for two channels, read from
 * MainWinParameter.Channel entries 0 and 1. The view owns an AutoReadInfoViewModel as its
 * DataContext, and every refresh writes into that view model's AutoReadModel. A reply to
 * instruction set No55 fills in the input and output type descriptions, the ranges and the
 * software version. Replies to No56 through No59 refresh only the measured and output values.
 * Meter connect and interrupt events set or clear a status text.
 */
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.Resources;
using System.Windows;
using System.Windows.Controls;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// AutoReadInfo.xaml 的交互逻辑
    /// </summary>
    public partial class AutoReadInfo : MeterViewBase
    {
        public MainWindow MainWindow;
        public AutoReadInfo()
        {
            this.InitializeComponent();

            AutoReadInfoViewModel vm = new AutoReadInfoViewModel();
            vm.Model = new AutoReadModel();
            this.DataContext = vm;
        }

        public void ClearData()
        {
            var vm = this.DataContext as AutoReadInfoViewModel;
            // Swapping in a fresh model makes the Model setter raise PropertyChanged, so every
            // bound field is re-read at once and shows the model's initial values.
            vm.Model = new AutoReadModel();
        }

        public override void MeterConnected()
        {
            tbSmartMCTInterrupted.Text = "";
        }

        public override void MeterInterrupted()
        {
            tbSmartMCTInterrupted.Text = GlobalResource.MeterInterrupted;
        }

        /// <summary>
        /// 基本设置（No55）与测量值（No56-No59）的应答已写入 MainWinParameter.Channel，在此显示。
        /// </summary>
        public override void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
        {
            var model = ((AutoReadInfoViewModel)this.DataContext).Model;
            // The channel list must hold at least two entries before any reply arrives, or the
            // indexing throws.
            var c1 = MainWinParameter.Channel[0];
            var c2 = MainWinParameter.Channel[1];
            if (instructionSetNo == InstructionSetNo.No55_ReadMeterBasicSettings)
            {
                model.InputSignalTypeC1 = c1.InputTypebyte.InputTypeDescription();
                model.OutputSignalTypeC1 = ParseOutputType_Table2.OutputTypeDescription(c1.OutputTypebyte);
                model.LowerValueC1 = c1.LowerValue;
                model.UpperValueC1 = c1.UpperValue;
                model.InputSignalTypeC2 = c2.InputTypebyte.InputTypeDescription();
                model.OutputSignalTypeC2 = ParseOutputType_Table2.OutputTypeDescription(c2.OutputTypebyte);
                model.LowerValueC2 = c2.LowerValue;
                model.UpperValueC2 = c2.UpperValue;
                model.SoftwareVersion = MainWinParameter.versionNumber;
            }
            else if (instructionSetNo >= InstructionSetNo.No56 && instructionSetNo <= InstructionSetNo.No59)
            {
                // The range test relies on enum order. Any reply numbered from No56 to No59
                // refreshes all four values, not just the one that replied.
                model.MeasureDataC1 = c1.MeasureDataToDisplay;
                model.OutputDataC1 = c1.OutputDataToDisplay;
                model.MeasureDataC2 = c2.MeasureDataToDisplay;
                model.OutputDataC2 = c2.OutputDataToDisplay;
            }
        }

    }
    public class AutoReadInfoViewModel : ModelBase
    {
        private AutoReadModel _autoReadModel;
        public AutoReadModel Model
        {
            get { return _autoReadModel; }
            set
            {
                _autoReadModel = value;
                // Without this notification, bindings keep showing the old model after ClearData
                // replaces it.
                RaisePropertyChanged("Model");
            }
        }
    }
}
