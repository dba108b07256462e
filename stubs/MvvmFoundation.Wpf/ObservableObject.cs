// Stand-in for the MvvmFoundation.Wpf package, which is not served: only the ObservableObject
// members that this project calls (the PropertyChanged event and RaisePropertyChanged).
using System.ComponentModel;

namespace MvvmFoundation.Wpf
{
    /// <summary>
    /// Base class that tells data bindings when a property changed.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
