#pragma warning disable 1591

namespace ScanDemo.Views {
    using System;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms.Xaml.Diagnostics;
    
    
    [global::System.ComponentModel.DesignTimeVisible(false)]
    public partial class ItemsPage : global::Xamarin.Forms.ContentPage {
        
        private ScanDemo.ViewModels.ItemsViewModel viewModel;
        
        public ItemsPage() {
            this.InitializeComponent();
            this.BindingContext = this.viewModel = new ScanDemo.ViewModels.ItemsViewModel();
        }
        
        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs args) {
            var item = args.SelectedItem as ScanDemo.Models.Item;
            if (item == null) {
                return;
            } else {
                await this.Navigation.PushAsync(new ItemDetailPage(new ScanDemo.ViewModels.ItemDetailViewModel(item)));
                this.ItemsListView.SelectedItem = null;
            }
        }
        
        private async void AddItem_Clicked(object sender, System.EventArgs e) {
            await this.Navigation.PushModalAsync(new NavigationPage(new NewItemPage()));
        }
        
        protected override void OnAppearing() {
            base.OnAppearing();
            if ((this.viewModel.Items.Count == 0)) {
                this.viewModel.LoadItemsCommand.Execute(null);
            }
        }
    }
}

#pragma warning restore 1591
