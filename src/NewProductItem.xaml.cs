/*
 * Modal page for entering a new product: it binds a ProductViewModel built from a barcode, or a
 * fixed default, and hands save and photo capture to the view model's commands.
 */
using ScanDemo.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ScanDemo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewProductItem : ContentPage
    {
        /// <summary>
        /// Same object as BindingContext, so the handlers act on the data the page shows.
        /// </summary>
        ProductViewModel vm;

        public NewProductItem()
        {
            InitializeComponent();

            BindingContext = vm = new ProductViewModel("123456789");
        }
        public NewProductItem(string barcode)
        {
            InitializeComponent();

            BindingContext = vm = new ProductViewModel(barcode);
        }
        void Cancel_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync(true);
        }
        void Save_Clicked(object sender, EventArgs e)
        {
            // The save command is issued before the page pops itself off the modal stack.
            vm.saveCommand.Execute(null);
            Navigation.PopModalAsync(true);
        }
        async void btnTakePhoto_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, such as a denied permission, is only logged. A null photo is
                // passed on unchanged.
                var photo = await MediaPicker.CapturePhotoAsync();
                vm.addPhotoCommand.Execute(photo);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"CapturePhotoAsync THREW: {ex.Message}");
            }
        }
    }
}
