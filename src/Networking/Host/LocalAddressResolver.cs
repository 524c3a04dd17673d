/*
 * Finds this machine's IPv4 addresses in two ways. GetLocalIpAddress asks the operating system
 * which local address it would route through. GetIPv4Addresses lists the addresses of every
 * interface that is up, and it feeds the per-interface broadcasts of the UDP searcher.
 */
namespace Networking.Host
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;

    internal class LocalAddressResolver
    {
        public static string GetLocalIpAddress()
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
            {
                try
                {
                    // Connecting a datagram socket sends nothing; it only picks a route, which
                    // fills LocalEndPoint with the outgoing interface's address. A failure is
                    // swallowed, and the null check below then returns null.
                    socket.Connect("8.8.8.8", 0xFFFA);
                }
                catch (Exception)
                {
                }
                IPEndPoint localEndPoint = socket.LocalEndPoint as IPEndPoint;
                if ((localEndPoint == null) || (localEndPoint.Address == null))
                {
                    return null;
                }
                return localEndPoint.Address.ToString();
            }
        }

        public static string[] GetIPv4Addresses()
        {
            List<string> list = new List<string>();
            string ipAddress = string.Empty;
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if ((networkInterface.Supports(NetworkInterfaceComponent.IPv4) && (networkInterface.OperationalStatus == OperationalStatus.Up)))
                {
                    foreach (UnicastIPAddressInformation information in networkInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (information.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ipAddress = information.Address.ToString();
                            // Skips link-local addresses, which a host gives itself when DHCP
                            // fails; the test is a text match, so any address containing it is
                            // dropped.
                            if (!ipAddress.Contains("169.254."))
                            {
                                list.Add(ipAddress);
                            }
                        }
                    }
                }
            }
            return list.ToArray();
        }
    }
}
