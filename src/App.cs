/*
 * Builds one in-memory DataStore and a three-tab main page, each tab a NavigationPage wrapping its
 * root page and carrying the tab title. When the app starts without a saved UserName property, it
 * opens SetProfile modally over the tabs.
 */
using ScanDemo.Services;
using ScanDemo.Views;
using Xamarin.Forms;

namespace ScanDemo
{
    public class App : Application
    {
        /// <summary>
        /// Replaced each time an App is built, so every page reads the store of the most recent
        /// App.
        /// </summary>
        public static DataStore DataStore { get; private set; }

        public App()
        {
            DataStore = new DataStore();
            MainPage = new TabbedPage
            {
                Children = { Tab(new ScanPage(), "Scan"), Tab(new ItemsPage(), "Browse"), Tab(new SettingsPage(), "Settings") }
            };
        }

        static NavigationPage Tab(Page page, string title) => new NavigationPage(page) { Title = title };

        protected override void OnStart()
        {
            // Same key that AboutViewModel.UserName writes, so once a name is saved and reloaded
            // the modal is skipped.
            if (!Properties.ContainsKey(nameof(ViewModels.AboutViewModel.UserName)))
                MainPage.Navigation.PushModalAsync(new SetProfile());
        }
    }
}
