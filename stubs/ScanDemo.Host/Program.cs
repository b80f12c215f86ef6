// Stand-in for the phone's platform project: starts the app, shows what it shows as text, and hands
// each argument to the Scan page's scanner as a barcode, as the camera would.
using System;
using System.Linq;
using Xamarin.Forms;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace ScanDemo.Host
{
    static class Program
    {
        static void Main(string[] args)
        {
            Platform.Init();
            var app = new App();
            app.SendStart();
            app.MainPage.SendAppearing();
            var tabs = (TabbedPage)app.MainPage;
            Console.WriteLine("tabs: " + string.Join(", ", tabs.Children.Select(tab => tab.Title)));
            PrintModals(app, 0);
            var scanPage = ((NavigationPage)tabs.Children[0]).RootPage;
            foreach (var barcode in args)
            {
                var opened = app.MainPage.Navigation.ModalStack.Count;
                scanPage.FindByName<ZXingScannerView>("scanView").ReportScanResult(new Result(barcode, null, null, BarcodeFormat.EAN_13));
                Console.WriteLine($"scanned {barcode}: title \"{scanPage.Title}\", status \"{scanPage.FindByName<Label>("textLabel").Text}\"");
                PrintModals(app, opened);
            }
        }

        static void PrintModals(Application app, int from)
        {
            foreach (var page in app.MainPage.Navigation.ModalStack.Skip(from))
                Console.WriteLine("opened: " + (page is NavigationPage nav ? nav.CurrentPage : page).GetType().Name);
        }
    }
}
