/*
 * Code-behind for the settings page, which adds no behavior beyond loading its markup.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ScanDemo.ViewModels;

namespace ScanDemo.Views
{
    [DesignTimeVisible(false)]
    public partial class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            // Builds the XAML layout, which creates the AboutViewModel that its bindings read.
            InitializeComponent();
        }
    }
}
