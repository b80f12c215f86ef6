/*
 * Runs the whole app without a screen: each test builds and starts a new App and works its pages
 * as a user would, by typing into entries, clicking buttons, activating toolbar items and passing
 * barcodes to the scanner view. Pages are reached by tab index, by the top modal, or by walking
 * logical children. App.DataStore is static and Platform.SavedProperties is shared, so the tests
 * run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ScanDemo.Host;
using ScanDemo.Models;
using ScanDemo.ViewModels;
using ScanDemo.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using ZXing;
using ZXing.Net.Mobile.Forms;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScanDemo.Tests
{
    public class AppTests
    {
        public AppTests()
        {
            Platform.Init();
            // A new App reads these properties back, and a name left over from an earlier test
            // would stop SetProfile from opening.
            Platform.SavedProperties.Clear();
        }

        /// <summary>
        /// Follows the host's start-up order, so SetProfile is already on the modal stack when this
        /// returns, unless a name was saved.
        /// </summary>
        static App Start()
        {
            var app = new App();
            app.SendStart();
            app.MainPage.SendAppearing();
            return app;
        }

        /// <summary>
        /// Index 0 is Scan, 1 Browse and 2 Settings; each tab is a NavigationPage whose root page
        /// is returned.
        /// </summary>
        static T Tab<T>(App app, int index) where T : Page => (T)((NavigationPage)((TabbedPage)app.MainPage).Children[index]).RootPage;

        static IReadOnlyList<Page> Modals(App app) => app.MainPage.Navigation.ModalStack;

        /// <summary>
        /// Fits pages pushed inside a NavigationPage, as NewProductItem is, but not SetProfile,
        /// which is pushed bare.
        /// </summary>
        static T Modal<T>(App app) where T : Page => (T)((NavigationPage)Modals(app).Last()).CurrentPage;

        /// <summary>
        /// Yields the element first and then its logical descendants depth-first, so First and
        /// ElementAt follow the page's layout order.
        /// </summary>
        static IEnumerable<T> All<T>(Element element) =>
            new[] { element }.OfType<T>().Concat(((IElementController)element).LogicalChildren.SelectMany(All<T>));

        /// <summary>
        /// Activate runs the item's handler as a tap would; Single throws when no item, or more
        /// than one, has the text.
        /// </summary>
        static void Tap(Page page, string text) => ((IMenuItemController)page.ToolbarItems.Single(item => item.Text == text)).Activate();

        /// <summary>
        /// The scanner view passes the result on only while it is scanning, so a scan can be
        /// ignored; the tests use this to see when the page is listening.
        /// </summary>
        static ScanPage Scan(App app, string barcode)
        {
            var page = Tab<ScanPage>(app, 0);
            page.FindByName<ZXingScannerView>("scanView").ReportScanResult(new Result(barcode, null, null, BarcodeFormat.EAN_13));
            return page;
        }

        /// <summary>
        /// After this disappear-and-appear cycle the page shows "Scan a barcode" again and handles
        /// a barcode it has already seen.
        /// </summary>
        static ScanPage ShowScanPageAgain(App app)
        {
            var page = Tab<ScanPage>(app, 0);
            page.SendDisappearing();
            page.SendAppearing();
            return page;
        }

        /// <summary>
        /// Scanning a barcode that is not stored opens NewProductItem; the first Entry holds the
        /// barcode, so the title goes in the second. A null flag leaves every box clear, and
        /// nothing is stored until the caller taps Save.
        /// </summary>
        static NewProductItem AddProduct(App app, string barcode, string title, string flag)
        {
            Scan(app, barcode);
            var page = Modal<NewProductItem>(app);
            All<Entry>(page).ElementAt(1).Text = title;
            if (flag != null)
                page.FindByName<CheckBox>(flag).IsChecked = true;
            return page;
        }

        [Fact]
        public void StartShowsTheTabsAndSetProfileUntilANameIsKept()
        {
            var app = Start();
            Assert.Equal(new[] { "Scan", "Browse", "Settings" }, ((TabbedPage)app.MainPage).Children.Select(tab => tab.Title));
            Assert.IsType<SetProfile>(Assert.Single(Modals(app)));

            // The edit saves the name, so the second App reads it back and opens no modal.
            All<Entry>(Tab<SettingsPage>(app, 2)).Single().Text = "Ana";
            Assert.Empty(Modals(Start()));
        }

        [Fact]
        public void SetProfileNeedsANameAndTheSettingsTabShowsIt()
        {
            var app = Start();
            var profile = (SetProfile)Modals(app).Single();
            var continueButton = All<Button>(profile).Single();

            // With an empty name the form stays open and shows the error.
            continueButton.SendClicked();
            Assert.Equal("Please enter a Username before pressing Continue", profile.FindByName<Label>("ErrorLabel").Text);
            Assert.Single(Modals(app));

            All<Entry>(profile).Single().Text = "Ana";
            continueButton.SendClicked();
            Assert.Empty(Modals(app));
            // The name reaches the saved properties and the Settings tab, which was built before
            // it was entered.
            Assert.Equal("Ana", Platform.SavedProperties["UserName"]);
            Assert.Equal("Ana", All<Entry>(Tab<SettingsPage>(app, 2)).Single().Text);
        }

        [Fact]
        public void SettingsEditsTheNameAndLearnMoreOpensTheWebPage()
        {
            var app = Start();
            var settings = Tab<SettingsPage>(app, 2);
            Assert.Equal("Settings", settings.Title);

            All<Entry>(settings).Single().Text = "Bo";
            // The entry edit reaches app.Properties at once.
            Assert.Equal("Bo", app.Properties["UserName"]);

            // Device.OpenUri ends in Platform's OpenUriAction, which prints the URI; the console
            // is restored even if the click throws.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try { All<Button>(settings).Single().SendClicked(); }
            finally { Console.SetOut(console); }
            Assert.Contains("open https://xamarin.com", output.ToString());
        }

        [Fact]
        public void ScanningAKnownProductTellsHowToRecycleItUntilReset()
        {
            var app = Start();
            // Save closes the form, leaving only the SetProfile modal opened by Start.
            Tap(AddProduct(app, "111", "Jam jar", "LidOnly"), "Save");
            Assert.Single(Modals(app));

            // The first scan of 111 opened the form, so the page must reappear before 111 is
            // handled again.
            var page = ShowScanPageAgain(app);
            Assert.Equal("Scan a barcode", page.Title);
            Scan(app, "111");
            Assert.Equal("Jam jar", page.Title);
            Assert.Equal("Lid or Cap Only", page.FindByName<Label>("textLabel").Text);
            Assert.Equal(Color.Green, page.FindByName<Label>("textLabel").TextColor);
            Assert.True(page.FindByName<Label>("textLabel").IsVisible);
        }

        /// <summary>
        /// Each case ticks one named box and expects the status and colour from ScanViewModel's
        /// flag order; the colour is read by name from Color's static fields.
        /// </summary>
        [Theory]
        [InlineData("AllRecyclable", "All Recyclable", "Green")]
        [InlineData("TrayOnly", "Tray Only", "Green")]
        [InlineData("BottleOnly", "Bottle/Carton Only", "Green")]
        [InlineData("NotRecyclable", "Not Recyclable", "Red")]
        [InlineData("Unknown", "Unknown", "Orange")]
        public void EachFlagGivesItsStatusAndColour(string flag, string status, string colour)
        {
            var app = Start();
            Tap(AddProduct(app, "222", "Box", flag), "Save");
            ShowScanPageAgain(app);
            var label = Scan(app, "222").FindByName<Label>("textLabel");
            Assert.Equal(status, label.Text);
            Assert.Equal(typeof(Color).GetField(colour).GetValue(null), label.TextColor);
        }

        [Fact]
        public void ScanningAnUnknownProductOpensNewProductItemWithItsBarcode()
        {
            var app = Start();
            var page = AddProduct(app, "333", "Tin", null);
            // The form opens with the scanned barcode already filled in.
            Assert.Equal("333", All<Entry>(page).First().Text);
            Assert.Equal(new[] { "Cancel", "Save" }, page.ToolbarItems.Select(item => item.Text));
        }

        [Fact]
        public void CancelSavesNothingAndTheSameCodeIsIgnoredUntilReset()
        {
            var app = Start();
            Tap(AddProduct(app, "444", "Can", "AllRecyclable"), "Cancel");
            Assert.Single(Modals(app));

            // A second scan of the same code is ignored and opens no form.
            Scan(app, "444");
            Assert.Single(Modals(app));

            // Once the page reappears, the unsaved code opens the form again.
            ShowScanPageAgain(app);
            Scan(app, "444");
            Assert.IsType<NewProductItem>(Modal<NewProductItem>(app));
        }

        [Fact]
        public void APhotoIsShownAtOnceAndSavedWithTheProduct()
        {
            var app = Start();
            var page = AddProduct(app, "555", "Bottle", "BottleOnly");
            var viewModel = (ProductViewModel)page.BindingContext;
            page.FindByName<Button>("btnTakePhoto").SendClicked();
            // A null photo is ignored, so the label stays empty.
            viewModel.addPhotoCommand.Execute(null);
            Assert.Null(page.FindByName<Label>("txtPhotos").Text);

            // The two paths are joined with "; " and shown before any save, because the command
            // re-raises Item.
            viewModel.addPhotoCommand.Execute(new FileResult("/photos/a.jpg"));
            viewModel.addPhotoCommand.Execute(new FileResult("/photos/b.jpg"));
            Assert.Equal("/photos/a.jpg; /photos/b.jpg", page.FindByName<Label>("txtPhotos").Text);

            Tap(page, "Save");
            // Save keeps the same Product object, photos included, under its barcode.
            Assert.Equal("/photos/a.jpg; /photos/b.jpg", App.DataStore.Products["555"].Photos);
        }

        static Item[] ItemsShown(ItemsPage page) => ((IEnumerable<Item>)page.FindByName<ListView>("ItemsListView").ItemsSource).ToArray();

        /// <summary>
        /// Opens NewItemPage from the Browse tab's Add item, fills both fields, then taps the
        /// toolbar item named by button.
        /// </summary>
        static void AddItem(App app, string text, string description, string button)
        {
            Tap(Tab<ItemsPage>(app, 1), "Add");
            var page = Modal<NewItemPage>(app);
            page.FindByName<Entry>("TextEntry").Text = text;
            page.FindByName<Editor>("DescriptionEditor").Text = description;
            Tap(page, button);
        }

        [Fact]
        public void NewItemsAreAddedToTheListAtOnceAndCancelAddsNothing()
        {
            var app = Start();
            AddItem(app, "One", "first", "Save");
            AddItem(app, "Two", "second", "Save");
            AddItem(app, "Three", "third", "Cancel");

            Assert.Empty(Modals(app).Skip(1));
            Assert.Equal(new[] { "One", "Two" }, ItemsShown(Tab<ItemsPage>(app, 1)).Select(item => item.Text));
            // Save updates the shown list through the AddItem message as well as DataStore.Items;
            // Cancel adds to neither.
            Assert.Equal(new[] { "One", "Two" }, App.DataStore.Items.Select(item => item.Text));
        }

        [Fact]
        public void BrowseLoadsTheStoredItemsWhenItAppearsEmptyAndOnRefresh()
        {
            var app = Start();
            AddItem(app, "One", "first", "Save");
            // A newly built page starts with an empty list, although the store already holds an
            // item.
            var page = new ItemsPage();
            Assert.Equal("Browse", page.Title);
            Assert.Empty(ItemsShown(page));

            page.SendAppearing();
            Assert.Equal(new[] { "One" }, ItemsShown(page).Select(item => item.Text));
            var list = page.FindByName<ListView>("ItemsListView");
            // A refresh reloads the list without duplicating the item and ends with IsRefreshing
            // false.
            list.BeginRefresh();
            Assert.Single(ItemsShown(page));
            Assert.False(list.IsRefreshing);
        }

        [Fact]
        public void TappingAnItemShowsItsDetail()
        {
            var app = Start();
            AddItem(app, "One", "first", "Save");
            AddItem(app, "Two", "second", "Save");
            var browse = Tab<ItemsPage>(app, 1);
            var list = browse.FindByName<ListView>("ItemsListView");
            // Selecting an item pushes its detail page onto the tab's stack and clears the
            // selection.
            list.SelectedItem = ItemsShown(browse)[1];

            var detail = Assert.IsType<ItemDetailPage>(browse.Navigation.NavigationStack.Last());
            // The detail page shows the item's text, then its description.
            Assert.Equal(new[] { "Two", "second" }, All<Label>(detail).Select(label => label.Text));
            Assert.Null(list.SelectedItem);
        }
    }
}
