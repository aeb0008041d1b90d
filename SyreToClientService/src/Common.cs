using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SyreToClientService
{
    public class Common
    {
        private static string _hostName;

        private static string HostName
        {
            get
            {
                // The host name is looked up once and cached. An empty result is looked up again
                // on the next call.
                if (!string.IsNullOrEmpty(_hostName))
                    return _hostName;
                _hostName = Dns.GetHostName();
                return _hostName;
            }
        }

        public static string Ip
        {
            get
            {
                // Returns this host's first IPv4 address, or null when resolution fails or the
                // host has none.
                try
                {
                    return Dns.GetHostEntry(HostName).AddressList
                        .First(i => i.AddressFamily == AddressFamily.InterNetwork).ToString();
                }
                catch
                {
                    return null;
                }
            }
        }

        public static string Mac
        {
            get
            {
                // Returns the address of the first Ethernet interface that is up, or null when
                // there is none.
                return (from nic in NetworkInterface.GetAllNetworkInterfaces()
                    where
                        nic.OperationalStatus == OperationalStatus.Up &&
                        nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet
                    select nic.GetPhysicalAddress().ToString()).FirstOrDefault();
            }
        }

        public class OdataPrimitiveTypeResponse
        {
            public string value { get; set; }
        }
    }
}
