// Stand-in for Prism.Mvvm.BindableBase: Prism is not served by any package registry reachable
// here. It holds only the member the client calls, RaisePropertyChanged(string).
using System.ComponentModel;

namespace Prism.Mvvm
{
    /// <summary>
    /// Base for bindable models: raises INotifyPropertyChanged.PropertyChanged by property name.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
