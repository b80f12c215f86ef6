/*
 * A modal page that binds to a fresh AboutViewModel and closes on the button only once the user
 * name differs from the placeholder prompt; otherwise it shows an error.
 */
using ScanDemo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ScanDemo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetProfile : ContentPage
    {
        AboutViewModel viewModel;

        public SetProfile()
        {
            InitializeComponent();
            BindingContext = viewModel = new AboutViewModel();
        }

        async void Button_Clicked(object sender, EventArgs e)
        {
            // The placeholder text counts as no name entered; the match is exact and
            // case-sensitive.
            if (viewModel.UserName.Equals("Please set a Username"))
            {
                ErrorLabel.Text = "Please enter a Username before pressing Continue";
            }
            else
            {
                // Assumes this page was pushed modally.
                await Navigation.PopModalAsync();
            }
        }
    }
}
