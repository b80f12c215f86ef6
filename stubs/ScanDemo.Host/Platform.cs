// Stand-in for the phone's platform (Android or iOS), which does not run here: the plain services
// that Xamarin.Forms asks the platform for, with no screen. Application.Properties are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ScanDemo.Host
{
    public static class Platform
    {
        // What the app saved with SavePropertiesAsync; a new App reads it back, as after a restart.
        public static Dictionary<string, object> SavedProperties { get; } = new Dictionary<string, object>();

        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IDeserializer, Deserializer>();
        }

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
            public string RuntimePlatform => "ScanDemo.Host";
            /// <summary>
            /// Runs the action at once on the calling thread; Xamarin.Forms platforms queue it onto
            /// the UI thread.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();
            public Ticker CreateTicker() => throw new NotSupportedException();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            /// <summary>
            /// Returns the input unchanged, where the platform services return a hash of it.
            /// </summary>
            public string GetHash(string input) => input;
            public string GetMD5Hash(string input) => input;
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 10 + 4 * (int)size;
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => Console.WriteLine($"open {uri}");
            /// <summary>
            /// Throws, where the platform services repeat the callback for as long as it returns
            /// true.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
            public void QuitApplication() { }
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class Deserializer : IDeserializer
        {
            public Task<IDictionary<string, object>> DeserializePropertiesAsync() =>
                Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>(SavedProperties));

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                SavedProperties.Clear();
                foreach (var pair in properties)
                    SavedProperties[pair.Key] = pair.Value;
                return Task.CompletedTask;
            }
        }
    }
}
