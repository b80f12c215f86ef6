/*
 * Drives the Scan tab. scanCommand looks the barcode up in DataStore.Products; when nothing is
 * stored it opens NewProductItem for that barcode modally through Navigation, which must be set
 * before the first scan. Otherwise it shows the product's title, a recycling status and a colour.
 * resetCommand clears the status and colour, sets the prompt text and nulls LastBarCode.
 */
using ScanDemo.Views;
using Xamarin.Forms;

namespace ScanDemo.ViewModels
{
    public class ScanViewModel : BaseViewModel
    {
        public INavigation Navigation { get; set; }
        public string LastBarCode { get; set; }
        public Command<string> scanCommand { get; }
        public Command resetCommand { get; }

        string msgText, statusText;
        public string MsgText { get => msgText; set => SetProperty(ref msgText, value); }
        public string StatusText { get => statusText; set => SetProperty(ref statusText, value); }

        Color resultColor;
        public Color ResultColor { get => resultColor; set => SetProperty(ref resultColor, value); }

        bool isSearching;
        /// <summary>
        /// IsNotSearching is computed from this value, so its change is raised here too.
        /// </summary>
        public bool IsSearching
        {
            get => isSearching;
            set
            {
                SetProperty(ref isSearching, value);
                OnPropertyChanged(nameof(IsNotSearching));
            }
        }
        public bool IsNotSearching => !IsSearching;

        public ScanViewModel()
        {
            scanCommand = new Command<string>(async barcode =>
            {
                IsSearching = true;
                // The barcode must not be null, because a Dictionary rejects a null key.
                App.DataStore.Products.TryGetValue(barcode, out var p);
                IsSearching = false;
                if (p == null)
                {
                    await Navigation.PushModalAsync(new NavigationPage(new NewProductItem(barcode)));
                    return;
                }
                MsgText = p.Title;
                // The flags are tested in this order and the first true one wins, so RecycleAll
                // with NonRecyclable gives "All Recyclable"; with no flag set the result is
                // "Unknown", and the Unknown flag itself is never read.
                StatusText = p.RecycleAll ? "All Recyclable" : p.TrayOnly ? "Tray Only" : p.LidCapOnly ? "Lid or Cap Only"
                    : p.BottleCartonOnly ? "Bottle/Carton Only" : p.NonRecyclable ? "Not Recyclable" : "Unknown";
                // Red only for "Not Recyclable", orange for "Unknown", green for every other
                // status.
                ResultColor = StatusText == "Not Recyclable" ? Color.Red : StatusText == "Unknown" ? Color.Orange : Color.Green;
            });
            resetCommand = new Command(() =>
            {
                LastBarCode = null;
                StatusText = null;
                ResultColor = Color.Default;
                MsgText = "Scan a barcode";
            });
        }
    }
}
