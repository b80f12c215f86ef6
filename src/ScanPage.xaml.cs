/*
 * Code-behind for a scanning page that makes a ScanViewModel its binding context, gives it the
 * page's Navigation, and passes each new scanned text, or a fixed test code from a button, to the
 * view model's scan command, running the reset command whenever the page appears.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ScanDemo.ViewModels;
using ZXing;


namespace ScanDemo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanPage : ContentPage
    {
        private ScanViewModel viewModel;
        public ScanPage()
        {
            InitializeComponent();

            BindingContext = viewModel = new ScanViewModel();
            viewModel.Navigation = this.Navigation;

        }

        public void scanView_OnScanResult(Result result)
        {
            // A repeat of the last scanned text is ignored, so a barcode that stays in view runs
            // the scan command only once.
            if (result.Text == viewModel.LastBarCode) return;
            viewModel.LastBarCode = result.Text;
            viewModel.scanCommand.Execute(result.Text);
        }

        private void TestButton_Clicked(object sender, EventArgs e)
        {
            viewModel.scanCommand.Execute("9781841313054");
        }

        protected override void OnAppearing()
        {
            viewModel.resetCommand.Execute(null);
            base.OnAppearing();


        }
    }
}
