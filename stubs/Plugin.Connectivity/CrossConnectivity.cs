// Stand-in for Plugin.Connectivity.CrossConnectivity: whether this machine has a network up, and a
// change event raised when that changes.
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new MachineConnectivity();

        private class MachineConnectivity : IConnectivity
        {
            private ConnectivityChangedEventHandler _connectivityChanged;

            public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();

            public event ConnectivityChangedEventHandler ConnectivityChanged
            {
                add
                {
                    if (_connectivityChanged == null)
                    {
                        NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
                    }
                    _connectivityChanged += value;
                }
                remove
                {
                    _connectivityChanged -= value;
                    if (_connectivityChanged == null)
                    {
                        NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
                    }
                }
            }

            private void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
            {
                _connectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = e.IsAvailable });
            }
        }
    }
}
