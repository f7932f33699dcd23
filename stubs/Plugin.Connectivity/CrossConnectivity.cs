// Stand-in for Plugin.Connectivity.CrossConnectivity: whether the device is on a network, and a change
// event raised when this machine's network comes or goes. Off a device the device's network is a setting,
// the DEVICE_CONNECTED environment variable: "false" is not connected, anything else (or unset) is
// connected, as the server may be on this very machine, which a machine with no network up still reaches.
using System;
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

            public bool IsConnected => !string.Equals(Environment.GetEnvironmentVariable("DEVICE_CONNECTED"), "false", StringComparison.OrdinalIgnoreCase);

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
