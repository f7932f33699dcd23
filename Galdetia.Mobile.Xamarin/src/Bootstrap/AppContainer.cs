using System.Reflection;
using Autofac;
using Galdetia.Mobile.Xamarin.Services.Data;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Services.General;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;

namespace Galdetia.Mobile.Xamarin.Bootstrap
{
    /// <summary>
    /// The app's container: the settings, navigation, dialog and connection services, the REST
    /// services and every view model (a new one on each resolve).
    /// </summary>
    public static class AppContainer
    {
        private static IContainer _container;

        public static void RegisterDependencies()
        {
            var builder = new ContainerBuilder();

            // Single instances: every resolve of these gets the same object.
            builder.RegisterType<AppSettings>().As<IAppSettings>().SingleInstance();
            builder.RegisterType<NavigationService>().As<INavigationService>().SingleInstance();
            builder.RegisterType<DialogService>().As<IDialogService>().SingleInstance();
            builder.RegisterType<ConnectionService>().As<IConnectionService>().SingleInstance();
            builder.RegisterType<GenericRepository>().As<IGenericRepository>().SingleInstance();

            // REST services, one line each.
            builder.RegisterType<AnalysisService>().As<IAnalysisService>();
            // No lifetime is given for these, so each resolve builds a new instance.
            builder.RegisterType<AuthenticationService>().As<IAuthenticationService>();
            builder.RegisterType<AvailabilityService>().As<IAvailabilityService>();
            builder.RegisterType<BarcodeService>().As<IBarcodeService>();
            builder.RegisterType<BinService>().As<IBinService>();
            builder.RegisterType<CompanyService>().As<ICompanyService>();
            builder.RegisterType<CustomerService>().As<ICustomerService>();
            builder.RegisterType<DriverService>().As<IDriverService>();
            builder.RegisterType<ServerSettingsService>().As<IServerSettingsService>();
            builder.RegisterType<WarehouseService>().As<IWarehouseService>();
            builder.RegisterType<StockService>().As<IStockService>();
            builder.RegisterType<TransactionService>().As<ITransactionService>();
            builder.RegisterType<SalesOrdersService>().As<ISalesOrdersService>();
            builder.RegisterType<PurchaseOrdersService>().As<IPurchaseOrdersService>();
            builder.RegisterType<SupplierService>().As<ISupplierService>();
            builder.RegisterType<InternalAreasService>().As<IInternalAreasService>();

            // Every concrete ViewModelBase subclass in this assembly is registered as its own
            // type. Each resolve builds a new one, so view model state does not carry over between
            // pages.
            builder.RegisterAssemblyTypes(typeof(AppContainer).GetTypeInfo().Assembly)
                .Where(t => t.IsSubclassOf(typeof(ViewModelBase)) && !t.IsAbstract);

            // Resolve cannot work until this has run, since _container is null before then.
            _container = builder.Build();
        }

        public static T Resolve<T>()
        {
            // Autofac throws here if T, or anything T depends on, is not registered.
            return _container.Resolve<T>();
        }
    }
}
