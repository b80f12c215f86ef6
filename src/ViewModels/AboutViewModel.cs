/*
 * Settings view model that keeps the user name in the application properties and saves them, so a
 * newly built App can read the name back. Every instance listens for the UserName message and
 * re-raises the property, so all live bindings refresh when any instance sets it.
 */
using System;
using Xamarin.Forms;

namespace ScanDemo.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public Command OpenWebCommand { get; }

        public AboutViewModel()
        {
            Title = "Settings";
            OpenWebCommand = new Command(() => Device.OpenUri(new Uri("https://xamarin.com")));
            MessagingCenter.Subscribe<AboutViewModel>(this, nameof(UserName), sender => OnPropertyChanged(nameof(UserName)));
        }

        public string UserName
        {
            // Without a stored name the getter returns the prompt text instead.
            get => Application.Current.Properties.TryGetValue(nameof(UserName), out var name) ? (string)name : "Please set a Username";
            set
            {
                // An unchanged value is neither saved again nor broadcast.
                if (value == UserName) return;
                Application.Current.Properties[nameof(UserName)] = value;
                Application.Current.SavePropertiesAsync();
                MessagingCenter.Send(this, nameof(UserName));
            }
        }
    }
}
