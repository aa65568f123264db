// Stand-in for Xamarin.Essentials' Connectivity: it reads this machine's own network, or the switch a test sets.
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { None, Internet }

    public static class Connectivity
    {
        static NetworkAccess? networkAccess;

        /// <summary>
        /// Unlike Xamarin.Essentials, this has a setter, and only two values.
        /// </summary>
        public static NetworkAccess NetworkAccess
        {
            get => networkAccess ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None);
            set => networkAccess = value;
        }
    }
}
