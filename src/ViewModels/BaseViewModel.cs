/*
 * Base for the view models, raising PropertyChanged for data bindings; SetProperty called from a
 * setter fills in that setter's property name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ScanDemo.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set => SetProperty(ref isBusy, value);
        }

        public string Title { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Always assigns and notifies, even when the new value equals the old one.
        /// </summary>
        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            OnPropertyChanged(name);
        }

        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
