using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;

namespace Galdetia.Mobile.Xamarin.Services.General
{
    /// <summary>
    /// The device's network state, from the connectivity plugin.
    /// </summary>
    public class ConnectionService : IConnectionService
    {
        public bool IsConnected => CrossConnectivity.Current.IsConnected;

        /// <summary>
        /// Handlers go straight onto the plugin's event and this class keeps no list, so removing
        /// one needs the same delegate instance.
        /// </summary>
        public event ConnectivityChangedEventHandler ConnectivityChanged
        {
            add => CrossConnectivity.Current.ConnectivityChanged += value;
            remove => CrossConnectivity.Current.ConnectivityChanged -= value;
        }
    }
}
