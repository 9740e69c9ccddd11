using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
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

            // ClearData casts DataContext back to this view model, so it must stay an
            // AutoReadInfoViewModel.
            AutoReadInfoViewModel vm = new AutoReadInfoViewModel();
            vm.Model = new AutoReadModel();
            this.DataContext = vm;
        }

        public void ClearData()
        {
            var vm = this.DataContext as AutoReadInfoViewModel;
            // A fresh model replaces the old one, and the setter raises Model changed, so every
            // binding shows the empty values at once.
            vm.Model = new AutoReadModel();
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
                RaisePropertyChanged("Model");
            }
        }
    }
}
