/*
 * Finds network modules by UDP broadcast and changes their address settings. USearch_Init binds
 * the receiving client once. USearch_BroadcastStart sends a search command out of every usable
 * IPv4 interface and starts a Listen thread, which parses each reply into a UdpModuleInfo kept in
 * a static list that callers read back by 1-based index. USearch_ConfigModule sends a change
 * command to one listed module and blocks until Listen sees a confirmation or goes quiet. All
 * state is static, and each new operation waits on _is_search_end for the previous listener to
 * finish before reusing the shared receiving client.
 */
namespace lib
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Networking.Host;

    /// <summary>
    /// Parses one reply made of comma-separated fields; fields that are absent stay empty.
    /// </summary>
    public class UdpModuleInfo
    {
        public string AllInfoStr;
        public string NameStr;
        public string IPStr;
        public string MaskStr;
        public string AliasStr;
        public string GatewayStr;
        public string DhcpStr;
        public string MacStr;

        public UdpModuleInfo(string originalUdpCmd)
        {
            this.AllInfoStr = string.Empty;
            this.NameStr = string.Empty;
            this.IPStr = string.Empty;
            this.MaskStr = string.Empty;
            this.AliasStr = string.Empty;
            this.GatewayStr = string.Empty;
            this.DhcpStr = string.Empty;
            this.MacStr = string.Empty;
            if (!string.IsNullOrEmpty(originalUdpCmd))
            {
                this.AllInfoStr = originalUdpCmd;
                string[] strArray = this.AllInfoStr.Split(new char[] { ',' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (strArray[i].Contains(@"Name="))
                    {
                        this.NameStr = strArray[i].Replace(@"Name=", "");
                    }
                    if (strArray[i].Contains(@"Alias="))
                    {
                        this.AliasStr = strArray[i].Replace(@"Alias=", "");
                        if (string.IsNullOrEmpty(this.AliasStr))
                        {
                            // An empty alias is stored as the text "null", which keeps it distinct
                            // from an absent alias, which stays empty.
                            this.AliasStr = "null";
                        }
                    }
                    if (strArray[i].Contains(@"DHCP:"))
                    {
                        // Only a value of exactly Y gives On; any other value, including an empty
                        // one, gives Off.
                        this.DhcpStr = (strArray[i].Replace(@"DHCP:", "") == @"Y") ? "On" : "Off";
                    }
                    if (strArray[i].Contains(@"IP="))
                    {
                        this.IPStr = strArray[i].Replace(@"IP=", "");
                    }
                    if (strArray[i].Contains(@"MASK="))
                    {
                        this.MaskStr = strArray[i].Replace(@"MASK=", "");
                    }
                    if (strArray[i].Contains(@"Gate="))
                    {
                        this.GatewayStr = strArray[i].Replace(@"Gate=", "");
                    }
                    if (strArray[i].Contains(@"mac="))
                    {
                        this.MacStr = strArray[i].Replace(@"mac=", "");
                    }
                }
            }
        }
    }
    public class UdpSearcher
    {
        /// <summary>
        /// True while no listener thread is running; Listen sets it again when it exits, and the
        /// other methods wait on it.
        /// </summary>
        private static bool _is_search_end = false;
        private static bool _StopListen = false;
        /// <summary>
        /// Milliseconds of silence after which Listen stops; USearch_SetOptions sets it.
        /// </summary>
        private static int _quietTimeout = 1000;
        private static int _inist_listen_port = 0;
        private static int _pollInterval = 10;
        /// <summary>
        /// 0 while searching, 1 while waiting for a configuration reply, and -1 when idle; Listen
        /// uses it to decide what to do with each message.
        /// </summary>
        private static int _listenMode = -1;
        private static string ConfigBackStr = string.Empty;
        /// <summary>
        /// Text that a reply's name or alias must contain for the reply to be listed; an empty
        /// string matches every reply.
        /// </summary>
        private static string M_SearcMatchStr = string.Empty;
        private static Thread _listenThread;
        private static UdpClient udpClient_Received;
        private static UdpClient udpClient_Send;
        /// <summary>
        /// Created by USearch_Init, filled by the Listen thread and read by the getters, so the
        /// getters throw if called before initialization.
        /// </summary>
        private static List<UdpModuleInfo> udpModuleInfoList;
        public static bool IsUdpInited = false;

        /// <summary>
        /// Returns 0 after binding the receiving client on the given port on all local addresses.
        /// It returns -1 if binding fails or a client already exists. Setting _is_search_end lets
        /// the first search start without waiting.
        /// </summary>
        public static int USearch_Init(int iListenPort)
        {
            int num = -1;
            try
            {
                if (udpClient_Received == null)
                {
                    _inist_listen_port = iListenPort;
                    udpModuleInfoList = new List<UdpModuleInfo>();
                    udpClient_Received = new UdpClient(new IPEndPoint(IPAddress.Any, _inist_listen_port));
                    _is_search_end = true;
                    num = 0;
                }
            }
            catch (Exception)
            {
                num = -1;
            }
            return num;
        }

        /// <summary>
        /// Setting _StopListen ends the Listen loop, and closing the client makes a receive in
        /// progress throw, which Listen catches. Clearing IsUdpInited makes the next scan
        /// initialize again.
        /// </summary>
        public static void USearch_Close()
        {
            try
            {
                _StopListen = true;
                IsUdpInited = false;
                if (udpClient_Received != null)
                {
                    udpClient_Received.Close();
                }
                udpClient_Received = null;
                _listenThread = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on its own thread and polls every _pollInterval ms instead of blocking, so
        /// _StopListen and the quiet timeout are checked between datagrams. However the loop ends,
        /// including through an exception, it resets _listenMode and sets _is_search_end so that
        /// waiting callers can continue.
        /// </summary>
        private static void Listen()
        {
            int quietMs = 0;
            try
            {
                IPEndPoint remoteEP = new IPEndPoint(0L, 0);
                while (!_StopListen)
                {
                    if (udpClient_Received == null)
                    {
                        break;
                    }
                    if (udpClient_Received.Available > 0)
                    {
                        byte[] bytes = udpClient_Received.Receive(ref remoteEP);
                        char[] trimChars = new char[] { '\r', '\n' };
                        string message = Encoding.ASCII.GetString(bytes).Trim(trimChars);
                        if (!string.IsNullOrEmpty(message))
                        {
                            // In configuration mode the confirmation ends the listener at once and
                            // leaves its text in ConfigBackStr for USearch_ConfigModule.
                            if ((_listenMode == 1) && message.Contains("Alias=Configure Back"))
                            {
                                ConfigBackStr = message;
                                break;
                            }
                            if (_listenMode == 0)
                            {
                                UdpModuleInfo item = new UdpModuleInfo(message);
                                if (item.NameStr.Contains(M_SearcMatchStr) || item.AliasStr.Contains(M_SearcMatchStr))
                                {
                                    bool isDuplicate = false;
                                    foreach (UdpModuleInfo stored in udpModuleInfoList)
                                    {
                                        // A reply already stored, or one that a stored text ends
                                        // with, counts as a repeat, so a module that answers more
                                        // than one broadcast is listed only once.
                                        if (stored.AllInfoStr.EndsWith(message))
                                        {
                                            isDuplicate = true;
                                        }
                                    }
                                    if (!isDuplicate)
                                    {
                                        udpModuleInfoList.Add(item);
                                    }
                                }
                            }
                            // Any received datagram resets the quiet timer, so the search lasts
                            // until _quietTimeout milliseconds pass with nothing arriving.
                            if (!_is_search_end)
                            {
                                quietMs = 0;
                            }
                        }
                    }
                    else
                    {
                        Thread.Sleep(_pollInterval);
                        if (!_is_search_end)
                        {
                            // Only sleeps count toward silence, and messages that are empty after
                            // trimming do not reset it. With the 10 ms poll and a 3000 ms timeout,
                            // the loop ends on the 301st empty poll, when quietMs reaches 3010.
                            quietMs += _pollInterval;
                            if (quietMs > _quietTimeout)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            _listenMode = -1;
            _is_search_end = true;
        }

        /// <summary>
        /// Returns 0 once the search is under way, -1 when no IPv4 interface is up, and -99 on any
        /// exception, for example before USearch_Init or with an address that cannot be parsed.
        /// </summary>
        public static int USearch_BroadcastStart(string sBoardCastIP, int iSearchPort, string sCommand)
        {
            int num = -1;
            try
            {
                // Waits for any earlier listener to finish so that it does not share the receiving
                // client with the new one.
                while (!_is_search_end)
                {
                    Thread.Sleep(10);
                }
                _listenMode = 0;
                udpModuleInfoList.Clear();
                // Discards at most one pending datagram left from earlier traffic.
                if (udpClient_Received.Available > 0)
                {
                    IPEndPoint remoteEP = new IPEndPoint(0L, 0);
                    udpClient_Received.Receive(ref remoteEP);
                }
                string[] strArray = LocalAddressResolver.GetIPv4Addresses();
                if (strArray.Length != 0)
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(sCommand);
                    IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(sBoardCastIP), iSearchPort);
                    // Uses one socket per local address, bound to that address with broadcast
                    // enabled, so the command goes out of every interface. An interface that fails
                    // is skipped and its socket closed.
                    foreach (string str in strArray)
                    {
                        Socket socket = null;
                        try
                        {
                            IPEndPoint localEP = new IPEndPoint(IPAddress.Parse(str), 0);
                            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                            socket.ReceiveTimeout = 100;
                            socket.Bind(localEP);
                            // Each iteration closes and replaces the client, so only the last one is
                            // kept for USearch_BroadcastStop to close.
                            udpClient_Send?.Close();
                            udpClient_Send = new UdpClient();
                            udpClient_Send.Client = socket;
                            udpClient_Send.EnableBroadcast = true;
                            udpClient_Send.Send(bytes, bytes.Length, endPoint);
                        }
                        catch (Exception)
                        {
                            socket?.Close();
                        }
                    }
                    // The listener starts after sending, but the receiving client is already
                    // bound, so replies that arrive first wait in its buffer. Clearing
                    // _is_search_end here makes USearch_GetState report 1 right away.
                    _is_search_end = false;
                    _StopListen = false;
                    _listenThread = new Thread(Listen);
                    _listenThread.Start();
                    num = 0;
                }
                else
                {
                    num = -1;
                }
            }
            catch (Exception)
            {
                num = -99;
            }
            return num;
        }

        /// <summary>
        /// Returns 1 after closing the last sending client and 0 when there is none; the listener
        /// keeps running.
        /// </summary>
        public static int USearch_BroadcastStop()
        {
            int num = 0;
            try
            {
                udpClient_Send.Close();
                udpClient_Send = null;
                num = 1;
            }
            catch (Exception)
            {
                num = 0;
            }
            return num;
        }

        public static int USearch_GetCount()
        {
            return udpModuleInfoList.Count;
        }

        /// <summary>
        /// NodeIndex is 1-based, with valid values from 1 to USearch_GetCount(). A value above the
        /// count returns -1 and leaves the ref arguments unchanged.
        /// </summary>
        public static int USearch_GetModuleInfo(int NodeIndex, ref string sName, ref string sAlias, ref string sIP, ref string sMask, ref string sGate, ref string sMac, ref string sDhcp)
        {
            int num = -1;
            int index = NodeIndex - 1;
            if (index < udpModuleInfoList.Count)
            {
                sName = udpModuleInfoList[index].NameStr;
                sAlias = udpModuleInfoList[index].AliasStr;
                sIP = udpModuleInfoList[index].IPStr;
                sMask = udpModuleInfoList[index].MaskStr;
                sGate = udpModuleInfoList[index].GatewayStr;
                sMac = udpModuleInfoList[index].MacStr;
                sDhcp = udpModuleInfoList[index].DhcpStr;
                num = 0;
            }
            return num;
        }

        public static int USearch_GetUdpModuleInfo(int NodeIndex, ref UdpModuleInfo refUdpModuleInfo)
        {
            int num = -1;
            int index = NodeIndex - 1;
            if (index < udpModuleInfoList.Count)
            {
                // Hands out the stored object itself, so changes the caller makes show up in the
                // list.
                refUdpModuleInfo = udpModuleInfoList[index];
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Sends only the settings that differ from the stored entry to the module's current IP and
        /// waits for the reply. It returns 0 for Ret=Y and 1 for Ret=N. It returns -9 when there is
        /// nothing to send, -2 when no reply came before the quiet timeout, -111 when the reply
        /// names another MAC, -1 on an exception, and -99 when the reply has the MAC but neither
        /// result.
        /// </summary>
        public static int USearch_ConfigModule(int NodeIndex, string sIP, string sMask, string sGate, string sMac, string sDhcp, string sAlias)
        {
            int num = -99;
            int index = NodeIndex - 1;
            string ipStr = string.Empty;
            StringBuilder builder = new StringBuilder("UDP ADDR mac=" + sMac + ",");
            StringBuilder builder2 = new StringBuilder();
            if ((index < udpModuleInfoList.Count) && (udpModuleInfoList[index].MacStr == sMac))
            {
                ipStr = udpModuleInfoList[index].IPStr;
                if (udpModuleInfoList[index].AliasStr != sAlias)
                {
                    builder2.Append("Alias=" + sAlias + ",");
                }
                if (udpModuleInfoList[index].IPStr != sIP)
                {
                    builder2.Append("IP=" + sIP + ",");
                }
                if (udpModuleInfoList[index].MaskStr != sMask)
                {
                    builder2.Append("MASK=" + sMask + ",");
                }
                if (udpModuleInfoList[index].GatewayStr != sGate)
                {
                    builder2.Append("Gate=" + sGate + ",");
                }
                if (udpModuleInfoList[index].DhcpStr != sDhcp)
                {
                    // sDhcp is compared with the On/Off text that the parser stores; any value
                    // other than On sends DHCP:N.
                    if (sDhcp == @"On")
                    {
                        builder2.Append("DHCP:Y,");
                    }
                    else
                    {
                        builder2.Append("DHCP:N,");
                    }
                }
            }
            if (builder2.Length == 0)
            {
                return -9;
            }
            builder.Append(builder2.ToString() + "*");
            try
            {
                while (!_is_search_end)
                {
                    Thread.Sleep(10);
                }
                _listenMode = 1;
                if (udpClient_Received.Available > 0)
                {
                    IPEndPoint remoteEP = new IPEndPoint(0L, 0);
                    udpClient_Received.Receive(ref remoteEP);
                }
                _StopListen = false;
                // Set before the listener starts and before sending so the wait below lasts until
                // it exits, either on a confirmation or on the quiet timeout, however fast the
                // module replies.
                _is_search_end = false;
                _listenThread = new Thread(Listen);
                _listenThread.Start();
                byte[] bytes = Encoding.ASCII.GetBytes(builder.ToString());
                // Sent directly to the module's address rather than broadcast, on the same port
                // that UdpHelper's scan searches.
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(ipStr), 57188);
                udpClient_Send?.Close();
                udpClient_Send = new UdpClient();
                ConfigBackStr = string.Empty;
                udpClient_Send.Send(bytes, bytes.Length, endPoint);
                while (!_is_search_end)
                {
                    Thread.Sleep(10);
                }
                udpClient_Send.Close();
                if (string.IsNullOrEmpty(ConfigBackStr))
                {
                    return -2;
                }
                if (ConfigBackStr.Contains(sMac))
                {
                    if (ConfigBackStr.Contains("Ret=Y"))
                    {
                        num = 0;
                    }
                    if (ConfigBackStr.Contains("Ret=N"))
                    {
                        num = 1;
                    }
                }
                else
                {
                    num = -111;
                }
            }
            catch (Exception)
            {
                num = -1;
            }
            return num;
        }

        public static int USearch_GetState()
        {
            if (_is_search_end)
            {
                return 0;
            }
            return 1;
        }

        public static int USearch_SetOptions(ulong searchtimeout, int findNumber, string searchMatchStr)
        {
            // searchtimeout is in milliseconds; the round trip through text throws
            // OverflowException for values above int.MaxValue.
            _quietTimeout = int.Parse(searchtimeout.ToString());
            M_SearcMatchStr = searchMatchStr;
            return 1;
        }
    }
}
