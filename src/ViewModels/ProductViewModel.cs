/*
 * Holds a new Product for one barcode. saveCommand stores it under that barcode, replacing any
 * product already kept there. addPhotoCommand skips a null photo and appends each path after "; ",
 * for example "a.jpg" then "a.jpg; b.jpg", then re-raises Item so bound labels refresh.
 */
using ScanDemo.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ScanDemo.ViewModels
{
    public class ProductViewModel : BaseViewModel
    {
        public Product Item { get; }
        public Command saveCommand { get; }
        public Command<FileResult> addPhotoCommand { get; }

        public ProductViewModel(string barcode)
        {
            Item = new Product { Barcode = barcode };
            saveCommand = new Command(() => App.DataStore.Products[Item.Barcode] = Item);
            addPhotoCommand = new Command<FileResult>(photo =>
            {
                if (photo == null) return;
                Item.Photos = Item.Photos == null ? photo.FullPath : Item.Photos + "; " + photo.FullPath;
                OnPropertyChanged(nameof(Item));
            });
        }
    }
}
