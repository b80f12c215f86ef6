/*
 * Shows items from a view model in a list, opens a detail page for a selected item and a modal
 * page for adding one, and loads the items when the page appears with none.
 */
namespace ScanDemo.Views {
    using System;
    using System.ComponentModel;
    using ScanDemo.Models;
    using ScanDemo.ViewModels;
    using Xamarin.Forms;
    
    
    [DesignTimeVisible(false)]
    public partial class ItemsPage : ContentPage {
        
        private ItemsViewModel viewModel;
        
        public ItemsPage() {
            this.InitializeComponent();
            // Keeps the same view model in a field so OnAppearing checks the list the bindings
            // show.
            this.BindingContext = this.viewModel = new ItemsViewModel();
        }
        
        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs args) {
            var item = args.SelectedItem as Item;
            if (item == null) {
                return;
            } else {
                await this.Navigation.PushAsync(new ItemDetailPage(new ItemDetailViewModel(item)));
                // Clearing the selection lets the same item be picked again; the handler runs once
                // more with null and returns early.
                this.ItemsListView.SelectedItem = null;
            }
        }
        
        private async void AddItem_Clicked(object sender, EventArgs e) {
            await this.Navigation.PushModalAsync(new NavigationPage(new NewItemPage()));
        }
        
        protected override void OnAppearing() {
            base.OnAppearing();
            // Loads only when empty, so coming back from a pushed page keeps the current list.
            if (this.viewModel.Items.Count == 0) {
                this.viewModel.LoadItemsCommand.Execute(null);
            }
        }
    }
}
