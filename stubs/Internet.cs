// Stand-in for the Internet.Connection helper library, which no package registry serves:
// tells whether this machine has a network.
using System.Net.NetworkInformation;

namespace Internet
{
    public class Connection
    {
        /// <summary>True when a network interface other than the loopback is up.</summary>
        public bool State()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
