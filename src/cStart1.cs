using System.Linq;
using System.Net.NetworkInformation;

namespace Esta14
{
    class cStart1
    {
        /// <summary>
        /// The MAC address of the first network interface that is up, "" when there is none.
        /// </summary>
        public string getMacAdd()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return nic == null ? "" : nic.GetPhysicalAddress().ToString();
        }
    }
}
