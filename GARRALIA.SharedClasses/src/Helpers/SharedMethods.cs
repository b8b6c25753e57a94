using System.Net.NetworkInformation;

namespace GARRALIA.SharedClasses.Helpers
{
    public static class SharedMethods
    {
        /// <summary>
        /// True when a network connection other than the loopback is up.
        /// </summary>
        public static bool TestNetworkConnection()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
