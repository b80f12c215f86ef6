/*
 * Modal form for a new browse item. It binds to itself, so its fields fill the Item property
 * directly. Save adds the item to DataStore.Items, sends the AddItem message that ItemsViewModel
 * appends from, and closes the form; Cancel only closes it.
 */
using System;
using ScanDemo.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ScanDemo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewItemPage : ContentPage
    {
        public Item Item { get; } = new Item();

        public NewItemPage()
        {
            InitializeComponent();
            BindingContext = this;
        }

        async void Cancel_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        async void Save_Clicked(object sender, EventArgs e)
        {
            App.DataStore.Items.Add(Item);
            MessagingCenter.Send(this, "AddItem", Item);
            await Navigation.PopModalAsync();
        }
    }
}
