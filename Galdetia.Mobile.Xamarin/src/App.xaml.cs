/*
 * Bootstraps the application: it registers dependencies, resolves settings and navigation from the
 * container, and picks a barcode scanner handler by device make. It also ties scanner receivers
 * and a server settings refresh to the start, sleep and resume lifecycle events.
 */
using System.Threading.Tasks;
using Acr.UserDialogs.Infrastructure;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        private INavigationService _navigationSvc;
        private IAppSettings _appSettings;
        private IServerSettingsService _serverSettingsSvc;

        public IScannerHandler ScannerHandler { get; private set; }

        public App()
        {
            InitializeComponent();
            InitializeApp();
            InitializeScannerHandler();
            InitializeNavigation();
        }

        private void InitializeApp()
        {
            // Registration must come first, because every AppContainer.Resolve call here and in
            // InitializeNavigation depends on it.
            AppContainer.RegisterDependencies();
            _appSettings = AppContainer.Resolve<IAppSettings>();
            _serverSettingsSvc = AppContainer.Resolve<IServerSettingsService>();
        }

        private void InitializeScannerHandler()
        {
            // The default DeviceMake value selects the DataWedge handler, and any other make
            // selects the Opticon handler.
            ScannerHandler = AppRuntime.DEVICE_MAKE.Value == default(Common.Constants.DeviceMake)
                ? (IScannerHandler)DependencyService.Get<IDataWedgeHandler>()
                : DependencyService.Get<IOpticonHandler>();
        }

        private async Task InitializeNavigation()
        {
            _navigationSvc = AppContainer.Resolve<INavigationService>();
            await _navigationSvc.InitializeAsync();
        }

        protected async override void OnStart()
        {
            base.OnStart();
            ScannerHandler.EnableDataWedge(true);
            await RefreshServerSettingsAsync();
        }

        protected override void OnSleep()
        {
            base.OnSleep();
            // Receivers are dropped while the app sleeps and registered again in OnResume, before
            // settings are refreshed.
            ScannerHandler.UnregisterReceivers();
        }

        protected async override void OnResume()
        {
            base.OnResume();
            ScannerHandler.RegisterReceivers();
            await RefreshServerSettingsAsync();
        }

        private async Task RefreshServerSettingsAsync()
        {
            try
            {
                // With no server URL configured, the stored ServerSettings are left unchanged.
                if (!string.IsNullOrEmpty(_appSettings.ServerUrlSetting))
                {
                    _appSettings.ServerSettings = await _serverSettingsSvc.GetSettingsAsync();
                }
            }
            catch (System.Exception e)
            {
                // A failed fetch is only logged, tagged with the package name. The previous
                // ServerSettings are kept, and the exception does not escape the async void
                // lifecycle handlers.
                Log.Error(AppInfo.PackageName, e.Message);
            }
        }
    }
}
