/*
 * Runs one blocking discovery scan on top of UdpSearcher. do_scan initializes the searcher once on
 * port 54321 and filters replies by DeviceName with a 3000 ms quiet timeout. It then broadcasts
 * the search command to SearchAddress on port 57188 and reads each module as the found count
 * grows, until the listener has finished.
 */
namespace lib
{
    using System.Collections.Generic;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;

    public class UdpHelper
    {
        public static string DeviceName = @"NexusCore";
        /// <summary>
        /// Where the search is sent: the UDP_SEARCH_ADDRESS environment setting, or the broadcast
        /// address when it is not set.
        /// </summary>
        public static string SearchAddress = System.Environment.GetEnvironmentVariable("UDP_SEARCH_ADDRESS") ?? "255.255.255.255";
        public static List<string> U_Name = new List<string>();
        public static List<string> U_Alias = new List<string>();
        public static List<string> ScanIps = new List<string>();
        public static List<string> U_Mask = new List<string>();
        public static List<string> U_Gateway = new List<string>();
        public static List<string> U_MAC = new List<string>();
        public static List<int> ScanDhcp = new List<int>();
        public static List<int> U_Index = new List<int>();

        public static void do_scan(bool stop_Broadcast)
        {
            U_Name.Clear();
            U_Alias.Clear();
            ScanIps.Clear();
            U_Mask.Clear();
            U_Gateway.Clear();
            U_MAC.Clear();
            ScanDhcp.Clear();
            U_Index.Clear();
            try
            {
                int result;
                if (!UdpSearcher.IsUdpInited)
                {
                    result = UdpSearcher.USearch_Init(54321);
                    if (result != 0)
                    {
                        return;
                    }
                    UdpSearcher.IsUdpInited = true;
                }

                UdpSearcher.USearch_SetOptions(3000UL, 0, DeviceName);
                Thread.Sleep(100);

                result = UdpSearcher.USearch_BroadcastStart(SearchAddress, 57188, "UDP SEARCH address");
                if (result < 0)
                {
                    // -1 means no IPv4 interface is up, so the user is shown a message; other
                    // failures return silently.
                    if (result == -1)
                    {
                        MessageBox.Show("TimTutor Run-Time Error '12': Please check your netwrok, donot found tne network device!");
                    }
                    return;
                }

                int readCount = 0;
                int foundCount;
                int idlePolls = 0;
                // Reads one new entry per 200 ms pass. Once nothing new is found and the listener
                // has ended, idlePolls counts the passes and is never reset, so the loop stops on
                // the fourth such pass, about 800 ms after the listener stops.
                while (true)
                {
                    foundCount = UdpSearcher.USearch_GetCount();
                    if (readCount < foundCount)
                    {
                        readCount++;
                        result = ReadModuleInfo(readCount);
                        if (result < 0)
                        {
                            // A failed read is undone and stops the scan, so the same index is not
                            // retried.
                            readCount--;
                            break;
                        }
                        Thread.Sleep(200);
                        continue;
                    }
                    Thread.Sleep(200);
                    if (UdpSearcher.USearch_GetState() != 1)
                    {
                        idlePolls++;
                    }
                    if (idlePolls > 3)
                    {
                        break;
                    }
                }
                // Closing the sending client is optional; the receiving client stays bound for the
                // next scan.
                if (stop_Broadcast)
                {
                    UdpSearcher.USearch_BroadcastStop();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes back only the status from USearch_GetModuleInfo: 0 when the 1-based index is in
        /// the list, and a negative value otherwise.
        /// </summary>
        private static int ReadModuleInfo(int index)
        {
            int num;
            string sName = string.Empty;
            string sIP = string.Empty;
            string sMask = string.Empty;
            string sAlias = string.Empty;
            string sGate = string.Empty;
            string sDhcp = string.Empty;
            string sMac = string.Empty;
            num = UdpSearcher.USearch_GetModuleInfo(index, ref sName, ref sAlias, ref sIP, ref sMask, ref sGate, ref sMac, ref sDhcp);
            if (num < 0)
            {
                return num;
            }
            return 0;
        }
    }
}
