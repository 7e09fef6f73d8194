// Stand-in for the device side of Xamarin.Essentials' Connectivity, for the stand-in device: the
// device turns the network off and on with SetNetworkAccess, which raises ConnectivityChanged as the
// phone does. NetworkAccess keeps the package's numeric values.
using System;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access) => NetworkAccess = access;

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public static NetworkAccess NetworkAccess { get; private set; } = NetworkAccess.Internet;

        public static void SetNetworkAccess(NetworkAccess access)
        {
            if (access != NetworkAccess)
            {
                NetworkAccess = access;
                ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(access));
            }
        }
    }
}
