/*
 * Exposes current connectivity as a boolean, plus the plugin's change event for subscribers.
 */
using Plugin.Connectivity.Abstractions;

namespace Galdetia.Mobile.Xamarin.Services.General.Contracts
{
    public interface IConnectionService
    {
        bool IsConnected { get; }

        event ConnectivityChangedEventHandler ConnectivityChanged;
    }
}
