/*
 * Backs the Browse list with an observable copy of DataStore.Items. LoadItemsCommand rebuilds the
 * copy from the store, with IsBusy true while it runs. Items saved on NewItemPage arrive through
 * the AddItem message and are appended at once, without a reload.
 */
using System.Collections.ObjectModel;
using ScanDemo.Models;
using ScanDemo.Views;
using Xamarin.Forms;

namespace ScanDemo.ViewModels
{
    public class ItemsViewModel : BaseViewModel
    {
        public ObservableCollection<Item> Items { get; } = new ObservableCollection<Item>();
        public Command LoadItemsCommand { get; }

        public ItemsViewModel()
        {
            Title = "Browse";
            LoadItemsCommand = new Command(() =>
            {
                IsBusy = true;
                Items.Clear();
                foreach (var item in App.DataStore.Items)
                    Items.Add(item);
                IsBusy = false;
            });
            MessagingCenter.Subscribe<NewItemPage, Item>(this, "AddItem", (page, item) => Items.Add(item));
        }
    }
}
